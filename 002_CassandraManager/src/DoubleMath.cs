using System;

/// <summary>
/// The double comparison handler.
/// </summary>
internal sealed class DoubleMath
{
    public DoubleMath()
    {
    }

    /// <summary>
    /// Compare the double values.
    /// </summary>
    /// <param name="a">The a.</param>
    /// <param name="as">The as.</param>
    /// <returns>The result value.</returns>
    public static bool NearlyEqual(double a, double @as)
    {
        // The default tolerance of 1e-10 is absolute, not relative. For example, 0.1 + 0.2 versus
        // 0.3 differs by about 5.5e-17 and counts as equal.
        return NearlyEqual(a, @as, 1e-10);
    }

    /// <summary>
    /// Determine whether the value is the minimum double value.
    /// </summary>
    /// <param name="a">The a.</param>
    /// <returns>The result value.</returns>
    public static bool IsMinValue(double a)
    {
        // For large positive a, a - MinValue overflows to +Infinity, and the result is false.
        return NearlyEqual(a, double.MinValue);
    }

    /// <summary>
    /// Compare the double values.
    /// </summary>
    /// <param name="a">The a.</param>
    /// <param name="as">The as.</param>
    /// <param name="by">The tolerance.</param>
    /// <returns>The result value.</returns>
    public static bool NearlyEqual(double a, double @as, double by)
    {
        // The comparison is strict, so a difference exactly equal to the tolerance is not equal.
        // The sign of the tolerance is ignored.
        return Math.Abs(a - @as) < Math.Abs(by);
    }
}
