/*
 * Serializes objects into an ILifecycle element writer by acting as the IPropertyBag that each
 * IPageSink fills in. SetObject opens an element tagged with the object's PriorityAttribute value,
 * lets the object write its properties back into this writer, and closes the element, so nested
 * objects recurse. Lists become a numbered element holding one child per item. Scalar values are
 * turned into invariant-culture text, and the numeric setters can omit zeros.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Writes property values as elements to an element writer.
/// </summary>
internal sealed class SerializingWriter : IPropertyBag
{
    /// <summary>
    /// Day, month and year only, so SetTimestamp drops the time of day.
    /// </summary>
    internal const string TimestampFormat = "dd.MM.yyyy";

    private readonly ILifecycle _cl;
    private readonly IStringFormatter _documentSaver;

    /// <summary>
    /// Creates the writer.
    /// </summary>
    /// <param name="lifecycle">The element writer</param>
    /// <param name="documentSaver">The formatter for encoded values</param>
    /// <exception cref="ArgumentNullException">If the element writer is null</exception>
    public SerializingWriter(ILifecycle lifecycle, IStringFormatter documentSaver)
    {
        if (lifecycle == null)
        {
            throw new ArgumentNullException(nameof(lifecycle));
        }

        // documentSaver may be null; it is needed only when encoded text is written.
        _cl = lifecycle;
        _documentSaver = documentSaver;
    }

    /// <inheritdoc />
    public void SetObject(string key, IPageSink value)
    {
        // Types without a PriorityAttribute get class id 0.
        GetTypePriority(value.GetType(), out int classId);

        _cl.StartElement(key, classId);
        // Accept writes the object's properties through this writer between StartElement and
        // EndElement, which must stay paired.
        value.Accept(this);

        _cl.EndElement();
    }

    /// <inheritdoc />
    public void SetObjectList<T>(string key, IList<T> value) where T : IPageSink
    {
        // The count is written before the items, and each item's key comes from
        // IntegerText.ToPrefixedText of its index.
        _cl.WriteNumberedElement(key, value.Count);

        for (int i = 0; i < value.Count; i++)
        {
            SetObject(IntegerText.ToPrefixedText(i), value[i]);
        }

        _cl.CloseNumberedElement();
    }

    /// <inheritdoc />
    public void SetStringList(string key, IList<string> value)
    {
        _cl.WriteNumberedElement(key, value.Count);

        for (int i = 0; i < value.Count; i++)
        {
            SetText(IntegerText.ToPrefixedText(i), value[i]);
        }

        _cl.CloseNumberedElement();
    }

    /// <inheritdoc />
    public void SetText(string key, string value, bool isEncoded = false)
    {
        // Encoding applies only to non-null values; a null value is written as-is even when
        // isEncoded is true.
        if (isEncoded && value != null)
        {
            if (_documentSaver == null)
            {
                // Asking for encoding without a formatter fails here rather than writing unencoded
                // text.
                throw new AppFailureException();
            }

            _cl.WriteElementText(key, _documentSaver.EscapeValue(value));
            return;
        }

        _cl.WriteElementText(key, value);
    }

    /// <inheritdoc />
    public void SetTextWithFlags(string key, string value, bool appendMissing, bool isEncoded = false)
    {
        // When appendMissing is true, an empty string is omitted, and value must then be non-null.
        if (!appendMissing || value.Length > 0)
        {
            SetText(key, value, isEncoded);
        }
    }

    /// <inheritdoc />
    public void SetNumber(string key, int value, bool appendDefault)
    {
        // When appendDefault is true, a zero is not written at all; the same rule holds for the
        // other numeric setters.
        if (!appendDefault || value != 0)
        {
            SolvePrimitiveObject(key, value);
        }
    }

    /// <inheritdoc />
    public void SetUnsignedNumber(string key, uint value, bool appendDefault)
    {
        if (!appendDefault || value != 0)
        {
            SolvePrimitiveObject(key, value);
        }
    }

    /// <inheritdoc />
    public void SetLargeNumber(string key, long value, bool appendDefault)
    {
        if (!appendDefault || value != 0)
        {
            SolvePrimitiveObject(key, value);
        }
    }

    /// <inheritdoc />
    public void SetDouble(string key, double value, bool appendDefault)
    {
        if (!appendDefault || value != 0)
        {
            SetText(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <inheritdoc />
    public void SetBool(string key, bool value)
    {
        // Booleans are always written as 1 or 0, never omitted.
        SetNumber(key, value ? 1 : 0, false);
    }

    /// <inheritdoc />
    public void SetColor(string key, System.Drawing.Color value)
    {
        // Stored as signed ARGB, so opaque red is written as -65536.
        SetNumber(key, value.ToArgb(), false);
    }

    /// <inheritdoc />
    public void SetDate(string key, DateTime value)
    {
        SetText(key, value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
    }

    /// <inheritdoc />
    public void SetTimestamp(string key, DateTime value)
    {
        SetText(key, value.ToString(TimestampFormat, CultureInfo.InvariantCulture));
    }

    /// <inheritdoc />
    public void SetDuration(string key, TimeSpan value)
    {
        // Stored as 100-nanosecond ticks and always written, so one second becomes 10000000.
        SetLargeNumber(key, value.Ticks, false);
    }

    /// <inheritdoc />
    public void SetValue(string key, object value)
    {
        SetText(key, value.ToString());
    }

    /// <inheritdoc />
    public void SetDecimal(string key, decimal value)
    {
        SetText(key, value.ToString(CultureInfo.InvariantCulture));
    }

    /// <inheritdoc />
    public void SetId(string key, Guid value)
    {
        SetText(key, value.ToString());
    }

    /// <inheritdoc />
    public void SetGeneric<T>(string key, T value)
    {
        // A bool goes through SetBool; numbers through SolvePrimitiveObject.
        if (value is bool flag)
        {
            SetBool(key, flag);
        }
        else
        {
            SolvePrimitiveObject(key, value);
        }
    }

    /// <summary>
    /// Solves object with int value
    /// </summary>
    /// <param name="key">Object key</param>
    /// <param name="value">Object value</param>
    private void SolvePrimitiveObject(string key, object value)
    {
        // Only the signed and unsigned 16-, 32- and 64-bit integer types are accepted; byte,
        // double or string values throw, and this also applies to values passed through
        // SetGeneric.
        if (value is short)
        {
            _cl.WriteElementText(key, ((short)value).ToString(CultureInfo.InvariantCulture));
        }
        else if (value is int)
        {
            _cl.WriteElementText(key, ((int)value).ToString(CultureInfo.InvariantCulture));
        }
        else if (value is long)
        {
            _cl.WriteElementText(key, ((long)value).ToString(CultureInfo.InvariantCulture));
        }
        else if (value is ushort)
        {
            _cl.WriteElementText(key, ((ushort)value).ToString(CultureInfo.InvariantCulture));
        }
        else if (value is uint)
        {
            _cl.WriteElementText(key, ((uint)value).ToString(CultureInfo.InvariantCulture));
        }
        else if (value is ulong)
        {
            _cl.WriteElementText(key, ((ulong)value).ToString(CultureInfo.InvariantCulture));
        }
        else
        {
            throw new UnexpectedTypeException(value);
        }
    }

    /// <summary>
    /// Retrieve priority attribute id
    /// </summary>
    /// <param name="type">The type</param>
    /// <param name="id">The out attribute id</param>
    private static void GetTypePriority(Type type, out int id)
    {
        Object[] attributes = type.GetCustomAttributes(typeof(PriorityAttribute), false);
        // Only the first PriorityAttribute declared on the type itself is used; inherit is false,
        // so attributes on base types are ignored.
        id = attributes.Length > 0 ? ((PriorityAttribute)attributes[0]).GetPriority() : 0;
    }
}
