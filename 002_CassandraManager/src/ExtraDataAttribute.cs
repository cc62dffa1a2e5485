/*
 * Attribute allowed once per property that holds an optional object value, null when built without
 * one.
 */
using System;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
internal sealed class ExtraDataAttribute : Attribute
{
    private readonly object _value;

    public ExtraDataAttribute()
    {
        _value = null;
    }

    public ExtraDataAttribute(object value)
    {
        _value = value;
    }

    public object GetValue()
    {
        return _value;
    }
}
