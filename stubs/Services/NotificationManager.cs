// Stand-in for the local-notification plug-in: it prints what the device would schedule.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon
	{
		Bell
	}

	public static class NotificationManager
	{
		public static void SendWithAppIcon (TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
		{
			Console.WriteLine ("[Notification] in " + delay + ": " + title + " - " + message + " (" + smallIcon + ", " + smallIconColor + ")");
		}
	}
}
