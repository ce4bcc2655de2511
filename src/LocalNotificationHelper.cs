/*
 * Schedules an Android local notification the given number of minutes ahead, titled with the app's
 * product name and shown with a clock icon.
 */
using Assets.SimpleAndroidNotifications;
using System;
using UnityEngine;

public class LocalNotificationHelper {

	public static void ScheduleLocalNotification(int minutes, string bodyText) {
		NotificationManager.SendWithAppIcon(TimeSpan.FromMinutes(minutes), Application.productName, bodyText, new Color(242.0f / 255.0f, 55.0f / 255.0f, 65.0f / 255.0f), NotificationIcon.Clock);
	}
}
