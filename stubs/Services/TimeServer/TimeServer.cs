// Stand-in for the network time server: it serves this machine's clock in UTC.
using System;

public static class TimeServer
{
    public static DateTime UtcNow() => DateTime.UtcNow;
}
