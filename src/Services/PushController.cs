using UnityEngine;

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
		// FILL: schedule through the local-notifications stand-in.
		Debug.Log("Push " + id + " in " + delaySeconds + " s: " + title + " / " + message);
	}
}
