/*
 * Turns the time left until an end timestamp, or a given TimeSpan, into display text: a
 * zero-padded countdown, localized day/hour/minute phrases, or an hours:minutes form. The current
 * time comes from ClockTime, and both times are converted from Unix milliseconds before
 * subtracting. Unit words come from LocalisationRepository keys, with the singular form used only
 * for a count of exactly 1.
 */
using common;
using UnityEngine;

public class TimeFormatHelper {

	public static string ConvertTimeToCountDownFormat(long endTimeMS, ClockTime clockTime) {
		var nowTime = DateUtils.UnixMsToDateTime(clockTime.GetCurrentTimeLongMs());
		var endTime = DateUtils.UnixMsToDateTime(endTimeMS);

		System.TimeSpan span = endTime.Subtract(nowTime);
		// Each field is a span component padded to two digits, with hours in the range 0–23; days
		// are not part of the output.
		return span.Hours.ToString("D2")+":"+span.Minutes.ToString("D2")+":"+span.Seconds.ToString("D2");
	}

  public static string FormatTimeSpanText(long endTimeMS, LocalisationRepository localisation, ClockTime clockTime, bool useShortTxt = true)
  {
    var nowTime = DateUtils.UnixMsToDateTime(clockTime.GetCurrentTimeLongMs());
    var endTime = DateUtils.UnixMsToDateTime(endTimeMS);

    System.TimeSpan span = endTime.Subtract(nowTime);
    return FormatTimeSpanText(span, localisation, useShortTxt);
  }

  /// <summary>
  /// Shows the two largest units present: days with optional hours (minutes dropped), hours with
  /// optional minutes, else minutes alone, else seconds. For example, 1 day 3 h 20 min gives "1 day
  /// 3 hours", and 2 h 5 min gives "2 hours 5 minutes".
  /// </summary>
  public static string FormatTimeSpanText(System.TimeSpan span, LocalisationRepository localisation, bool useShortTxt = true)
  {
    var result = "";

    var days = span.Days;
    var hours = span.Hours;
    // hoursText is chosen up front and reused by both the day branch and the hour branch.
    var hoursText = hours == 1 ? localisation.GetTranslation("TimeFormatHour") : localisation.GetTranslation("TimeFormatHours"); 

    if (days > 0)
    {
      var dayLabel = GetDaysLabel(localisation, days, useShortTxt);

      if (hours > 0)
      {
        result = string.Format("{0} {1} {2} {3}", days, dayLabel, hours, hoursText);
      }
      else
      {
        result = string.Format("{0} {1}", days, dayLabel);
      }
    }
    else if (hours > 0) {
    	result = string.Format("{0} {1}", hours, hoursText);

    	var minutes = span.Minutes;
      if (minutes > 0)
      {
      	result += string.Format(" {0}", FormatTimeSpanTextMinutes(minutes, localisation));
      }
    }
    else if (span.Minutes > 0)
    {
      result = FormatTimeSpanTextMinutes(span.Minutes, localisation);
    }
    else
    {
      result = string.Format("{0} {1}", span.Seconds, localisation.GetTranslation("TimeFormatSeconds"));
    }

    return result;
  }

  static string FormatTimeSpanTextMinutes(int numberOfMinutes, LocalisationRepository localisation)
  {
    var result = "";

    if (numberOfMinutes == 1)
    {
      result = string.Format("{0} {1}", numberOfMinutes, localisation.GetTranslation("TimeFormatMinute"));
    }
    else
    {
      result = string.Format("{0} {1}", numberOfMinutes, localisation.GetTranslation("TimeFormatMinutes"));
    }

    return result;
  }

	public static string FormatTimeSpan(System.TimeSpan span, LocalisationRepository localisation) {
		var result = "";

		// From one minute up, this shows total hours without splitting off days, e.g. 26 h 7 min
		// gives "26:07"; below one minute it shows seconds.
		if (span.TotalMinutes >= 1.0)
		{
			result = string.Format("{0}:{1}", Mathf.FloorToInt((float)span.TotalHours), span.Minutes.ToString("D2"));
		}
		else
		{
      result = string.Format("{0} {1}", span.Seconds, localisation.GetTranslation("TimeFormatSeconds"));
		}

		return result;
	}

  /// <summary>
  /// The short and long forms each have a singular key and a plural key.
  /// </summary>
  static string GetDaysLabel(LocalisationRepository localisation, int days, bool useShortText)
  {
    string result;

    if (days == 1)
    {
      if (useShortText)
      {
        result = localisation.GetTranslation("TimeFormatDay_Short");        
      }
      else
      {
        result = localisation.GetTranslation("TimeFormatDay");
      }
    }
    else
    {
      if (useShortText)
      {
        result = localisation.GetTranslation("TimeFormatDays_Short");
      }
      else
      {
        result = localisation.GetTranslation("TimeFormatDays");
      }
    }

    return result;
  }
}
