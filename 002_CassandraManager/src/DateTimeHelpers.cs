/*
 * Tests a DateTime for a nonzero time of day, and places a TimeSpan's clock part on 1 January
 * 1970, dropping whole days.
 */
using System;

internal static class DateTimeHelpers
{
    public static bool HasTimePart(DateTime value)
    {
        return value.Hour != 0 || value.Minute != 0 || value.Second != 0 || value.Millisecond != 0;
    }

    public static DateTime FromTimeSpan(TimeSpan value)
    {
        return new DateTime(1970, 1, 1, value.Hours, value.Minutes, value.Seconds, value.Milliseconds);
    }
}
