/*
 * Holds a pair of non-null reference values. The constructor checks both arguments and throws
 * ArgumentNullException before storing either one, and the setters are private, so neither value
 * can be replaced from outside this class.
 */
using System;

internal class PairBase<TFirst, TSecond> : IResultPair<TFirst, TSecond>
    where TFirst : class
    where TSecond : class
{
    private TFirst _first;
    private TSecond _second;

    protected PairBase(TFirst first, TSecond second)
    {
        if (first == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659990));
        }
        if (second == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659971));
        }
        SetFirst(first);
        SetSecond(second);
    }

    public TFirst GetFirst()
    {
        return _first;
    }

    private void SetFirst(TFirst first)
    {
        _first = first;
    }

    public TSecond GetSecond()
    {
        return _second;
    }

    private void SetSecond(TSecond second)
    {
        _second = second;
    }
}
