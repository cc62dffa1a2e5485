/*
 * Orders TextKey items by GetName with an invariant-culture, case-sensitive comparison. Null names
 * sort before other names, but a null item throws when its name is read.
 */
using System;
using System.Collections.Generic;

internal sealed class NameComparer<T> : IComparer<T> where T : TextKey
{
	public NameComparer()
	{
	}

	public int Compare(T x, T y)
	{
		return string.Compare(x.GetName(), y.GetName(), StringComparison.InvariantCulture);
	}
}
