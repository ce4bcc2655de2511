/*
 * Formats countdowns to a server-time deadline into TextMeshPro text once per frame, and invokes a
 * callback when the deadline passes.
 */
using UnityEngine;
using System;
using System.Collections;
using common;
using TMPro;

public class TimeService
{

	private ServerTime serverTime;

	public TimeService(ServerTime serverTime) {
		this.serverTime = serverTime;
	}

    public IEnumerator Timer_Routine(long unixMs, TextMeshProUGUI text, Action callback) {
		while (true)
		{
			// With 95,500 ms left, the ceiling gives 96 s, which displays as "1:36". The text
			// turns red in the last 30 seconds.
			float deltaMs = unixMs - serverTime.NowMs;
			int timeInSeconds = (int)Mathf.Ceil(deltaMs / 1000f);
			int min = (int)(timeInSeconds / 60f);
			int sec = (int)(timeInSeconds % 60f);
			text.text = string.Format("{0}:{1}", min, sec.ToString().PadLeft(2, '0'));
			if (min <= 0 && sec <= 30) {
				text.color = Color.red;
			}
			if (deltaMs <= 0)
			{
				// The callback runs once, on the first frame at or past the deadline, and then the
				// coroutine ends.
				callback();
				break;
			}
			yield return null;
		}
    }

	public IEnumerator TimerSeconds_Routine(long unixMs, TextMeshProUGUI text, Action callback)
	{
		while (true)
		{
			float deltaMs = unixMs - serverTime.NowMs;
			int timeInSeconds = (int)Mathf.Ceil(deltaMs / 1000f);
			// Only the seconds part is shown, so 75 s remaining displays "15".
			int sec = (int)(timeInSeconds % 60f);
			text.text = sec.ToString();
			if (deltaMs <= 0)
			{
				callback();
				break;
			}
			yield return null;
		}
	}

	public float GetTimeUntilSeconds(long endTimeMs) {
		float deltaMs = endTimeMs - serverTime.NowMs;
		float timeInSeconds = deltaMs / 1000f;
		// Also returns only the seconds within the current minute, as a fraction. For example,
		// 75,500 ms gives 15.5.
		return timeInSeconds % 60;
	}

}
