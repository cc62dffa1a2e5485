/*
 * True for "retry" in any case, or exactly "R"; null gives false.
 */
using System;

internal static class StringChecks
{
	public static bool IsAffirmative(string value)
	{
		if (value != null)
		{
			return value.ToLowerInvariant() == "retry" || value == "R";
		}
		return false;
	}
}
