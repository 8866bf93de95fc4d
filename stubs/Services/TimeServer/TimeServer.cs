// Stand-in for the network time server: it serves the machine's clock in UTC as it was at the start, moved on by the
// simulated time (the engine's clock), so that game timers run out in simulated time.
using System;
using UnityEngine;

public static class TimeServer
{
    static readonly DateTime start = DateTime.UtcNow;

    public static DateTime UtcNow() => start.AddSeconds(Time.realtimeSinceStartup);
}
