using System;

namespace ALRATO.Utils
{
/// <summary>
/// These compare doubles with an absolute tolerance.
/// </summary>
public class MathUtil
{
/// <summary>
/// Compares two Double value for equality with tolerance correction. 
/// </summary>
/// <param name="value1">The first Double to compare.</param>
/// <param name="value2">The second Double to compare.</param>
/// <returns>true if the two values are equal</returns>
public static bool DoubleAreEqual(double value1, double value2)
{
// The tolerance is a fixed absolute 1e-10, so for large magnitudes this acts like exact equality.
return DoubleAreEqual(value1, value2, 0.0000000001);
}

public static bool IsMinValue(double value)
{
return DoubleAreEqual(value, Double.MinValue);
}

/// <summary>
/// Compares two Double value for equality with tolerance correction. 
/// </summary>
/// <param name="value1">The first Double to compare.</param>
/// <param name="value2">The second Double to compare.</param>
/// <param name="tolerance">a tolerance value to use in the comparsion. 
/// two values within a range of 'tolerance' will be evaluated as equally. e.g. 0.0000000001</param>
/// <returns>true if the two values are equal</returns>
public static bool DoubleAreEqual(double value1, double value2, double tolerance)
{
// The comparison is strict, so a difference exactly equal to the tolerance counts as unequal. A
// zero tolerance makes every pair unequal, and NaN is never equal. A negative tolerance acts as
// its absolute value.
return (Math.Abs(value1 - value2) < Math.Abs(tolerance)); // returns true if the doubles are the same 
}
} // class MathUtil
} // namespace
