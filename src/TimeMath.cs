/*
 * Date arithmetic helpers. The differences are signed and negative when later precedes earlier,
 * and IsZeroTicks detects the default DateTime.
 */
using System;

internal static class TimeMath
{
    public static double MillisecondsBetween(DateTime later, DateTime earlier)
    {
        return (later - earlier).TotalMilliseconds;
    }

    public static double MinutesBetween(DateTime later, DateTime earlier)
    {
        return (later - earlier).TotalMinutes;
    }

    public static bool IsZeroTicks(DateTime value)
    {
        return value.Ticks == 0L;
    }
}
