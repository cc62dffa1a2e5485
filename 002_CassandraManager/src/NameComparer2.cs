/*
 * Orders keys by name using invariant-culture comparison, so the order does not depend on the
 * current culture.
 */
using System.Collections.Generic;

internal sealed class NameComparer2<T> : IComparer<T> where T : TextKey
{
    public int Compare(T x, T y)
    {
        return string.Compare(x.GetName(), y.GetName(), System.StringComparison.InvariantCulture);
    }
}
