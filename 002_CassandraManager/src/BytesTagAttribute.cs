/*
 * Attribute carrying a byte array, allowed once per target and not inherited; the single-byte
 * constructor wraps its value in a one-element array.
 */
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
[Tag]
internal sealed class BytesTagAttribute : Attribute
{
    public readonly byte[] Bytes;

    public BytesTagAttribute(byte value)
    {
        Bytes = new byte[] { value };
    }

    public BytesTagAttribute(byte[] values)
    {
        Bytes = values;
    }
}
