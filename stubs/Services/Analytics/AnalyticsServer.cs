// Stand-in for the analytics service: keeps the events it receives and logs them.
using System.Collections.Generic;
using UnityEngine;

public static class AnalyticsServer
{
    static readonly List<string> received = new List<string>();

    public static IReadOnlyList<string> Received => received;

    public static void Send(string evt)
    {
        received.Add(evt);
        Debug.Log("Analytics: " + evt);
    }
}
