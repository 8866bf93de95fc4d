// Stand-in for the device's local notifications: keeps the scheduled ones by id (a new one replaces the old) and logs them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotifications
{
    public class Notification
    {
        public DateTime fireTimeUtc;
        public string title;
        public string message;
        public int repeatSeconds;
    }

    static readonly Dictionary<int, Notification> scheduled = new Dictionary<int, Notification>();

    public static IReadOnlyDictionary<int, Notification> Scheduled => scheduled;

    public static void Schedule(int id, int delaySeconds, string title, string message, int repeatSeconds)
    {
        var n = new Notification { fireTimeUtc = DateTime.UtcNow.AddSeconds(delaySeconds), title = title, message = message, repeatSeconds = repeatSeconds };
        scheduled[id] = n;
        Debug.Log("Notification " + id + " at " + n.fireTimeUtc.ToString("u") + (repeatSeconds > 0 ? " every " + repeatSeconds + " s" : "") + ": " + title + " / " + message);
    }
}
