/*
 * Schedules one local notification with the alert text three hours after the game pauses, and
 * cancels every scheduled local notification when it resumes.
 */
using UnityEngine;

/// <summary>
/// The reminder sent while the game is paused.
/// </summary>
public class HanNekoNotification
{
	/// <summary>
	/// 3 × 60 × 60 = 10,800 seconds.
	/// </summary>
	private static double notificationDelay = 3 * 60 * 60;
	private static string notificationText = "ネコが街に出てきたよ！";

	public static void SetNotification(bool isPause)
	{
		if (isPause)
		{
			LocalNotification notification = new LocalNotification();
			notification.fireDate = System.DateTime.Now.AddSeconds(notificationDelay);
			notification.alertBody = notificationText;
			NotificationServices.ScheduleLocalNotification(notification);
		}
		else
		{
			NotificationServices.CancelAllLocalNotifications();
		}
	}
}
