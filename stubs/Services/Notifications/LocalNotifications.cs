// Stand-in for the device's local notifications: logs each one scheduled.
using System;
using UnityEngine;

public static class LocalNotifications
{
    public static void Schedule(int id, int delaySeconds, string title, string message, int repeatSeconds) =>
        Debug.Log("Notification " + id + " at " + DateTime.UtcNow.AddSeconds(delaySeconds).ToString("u") + (repeatSeconds > 0 ? " every " + repeatSeconds + " s" : "") + ": " + title + " / " + message);
}
