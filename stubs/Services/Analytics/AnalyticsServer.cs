// Stand-in for the analytics service: logs the events it receives.
using UnityEngine;

public static class AnalyticsServer
{
    public static void Send(string evt) => Debug.Log("Analytics: " + evt);
}
