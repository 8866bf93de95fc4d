/// <summary>
/// Local notifications.
/// </summary>
public static class PushController
{
	/// <summary>
	/// Schedules a notification delaySeconds from now with title and message; id identifies it
	/// and repeatSeconds repeats it (0 for once).
	/// </summary>
	public static void ScheduleLocalNotification(int delaySeconds, string title, string message, int id, int repeatSeconds)
	{
		LocalNotifications.Schedule(id, delaySeconds, title, message, repeatSeconds);
	}
}
