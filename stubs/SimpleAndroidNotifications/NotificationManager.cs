// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications). There is no
// Android notification service here: a notification is accepted and nothing is scheduled.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Clock
    }

    public static class NotificationManager
    {
        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
        }
    }
}
