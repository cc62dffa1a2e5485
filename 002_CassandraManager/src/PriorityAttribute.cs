/*
 * Class-level attribute that carries an integer priority, set once by its constructor and read
 * with GetPriority.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
sealed class PriorityAttribute : Attribute
{
    private int _index;

    public PriorityAttribute(int index)
    {
        SetPriority(index);
    }

    public int GetPriority()
    {
        return _index;
    }

    private void SetPriority(int value)
    {
        _index = value;
    }
}
