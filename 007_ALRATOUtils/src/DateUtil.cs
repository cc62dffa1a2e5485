using System;

namespace ALRATO.Utils {
/// <summary>
/// contains some static utility functions related to System.DateTime class.
/// </summary>
public static class DateUtil {
/// <summary>
/// This is the same check as DataUtil.HasTimePart: sub-millisecond ticks are ignored.
/// </summary>
public static bool HasTimePart(DateTime value) {
return (value.Hour != 0 || value.Minute != 0 || value.Second != 0 || value.Millisecond != 0);
}
} // class DateUtil
} // namespace
