using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;

/// <summary>
/// The configuration reader.
/// </summary>
internal sealed partial class ConfigReader : IValueParser
{
    /// <summary>
    /// The reader.
    /// </summary>
    private readonly ITextParser reader;

    /// <summary>
    /// The protection protocol.
    /// </summary>
    private readonly IStringFormatter protectionProtocol;

    /// <summary>
    /// Initializes a new instance of the ConfigReader class.
    /// </summary>
    /// <param name="reader">The reader.</param>
    /// <param name="protectionProtocol">The protection protocol.</param>
    public ConfigReader(ITextParser reader, IStringFormatter protectionProtocol)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324663516));
        }

        this.reader = reader;
        this.protectionProtocol = protectionProtocol;
    }

    /// <summary>
    /// Handle the sub-entries.
    /// </summary>
    /// <param name="handler">The handler.</param>
    /// <param name="address">The address.</param>
    /// <param name="mandatory">A value indicating whether it is mandatory.</param>
    public void SaveRow(IPageSink handler, string address, bool mandatory = false)
    {
        int startIndex;
        int count;

        // A range that is missing or cannot be parsed is silently skipped, unless mandatory is
        // set.
        if (!this.reader.TryParseRange(address, out startIndex, out count))
        {
            if (mandatory)
            {
                throw new UnknownValueException(address);
            }

            return;
        }

        try
        {
            handler.Notify(this, startIndex);
        }
        finally
        {
            // Rollback runs even if the handler throws, so the reader's position is restored for
            // the caller's next lookups.
            this.reader.Rollback();
        }
    }

    /// <summary>
    /// Get the decimal by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <returns>The result value.</returns>
    public decimal GetDecimal(string address)
    {
        string value;
        if (!this.reader.TryParseName(address, out value))
        {
            throw new ConfigurationException4(address);
        }

        return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Get the GUID by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <returns>The result value.</returns>
    public Guid GetGuid(string address)
    {
        return new Guid(this.GetString(address, false));
    }

    /// <summary>
    /// Get the collection by address.
    /// </summary>
    /// <typeparam name="T">The T type.</typeparam>
    /// <param name="collection">The collection.</param>
    /// <param name="address">The address.</param>
    public void SaveRows<T>(System.Collections.Generic.IList<T>
        collection, string address) where T : IPageSink, new()
    {
        // The collection is cleared first, so a missing range leaves it empty rather than
        // unchanged.
        collection.Clear();
        int startIndex, count;
        if
        (
            !this.reader.TryParseRange(address, out startIndex, out count)
        )
        {
            return;
        }

        try
        {
            for (int i = 0; i < count; i++)
            {
                T newObject = new T();
                // Element i is read from the address derived from i. Each SaveRow call rolls back
                // its own step, and this method rolls back the range.
                SaveRow(newObject, IntegerText.ToPrefixedText(i), false);

                collection.Add(newObject);
            }
        }
        finally
        {
            this.reader.Rollback();
        }
    }

    /// <summary>
    /// Get the value collection by address.
    /// </summary>
    /// <param name="collection">The collection.</param>
    /// <param name="address">The address.</param>
    public void SaveNames(System.Collections.Generic.IList<
        string> collection, string address)
    {
        collection.Clear();
        int startIndex, count;
        if
        (
            !this.reader.TryParseRange(address, out startIndex, out count)
        )
        {
            return;
        }

        try
        {
            for (int i = 0; i < count; i++)
            {
                // A missing element is stored as an empty string, so the collection always ends up
                // with exactly count entries.
                string value = this.GetText(IntegerText
                    .ToPrefixedText(i), string.Empty, false);
                collection.Add(value);
            }
        }
        finally
        {
            this.reader.Rollback();
        }
    }

    /// <summary>
    /// Try get the string by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The value read.</param>
    /// <param name="decrypt">A value indicating whether it shall be decrypted.</param>
    /// <returns>The result value.</returns>
    public bool TryGetString(string address, ref string @default, bool decrypt = false)
    {
        string result;
        if (!this.reader.TryParseName(address, out result))
        {
            return false;
        }

        // A null value is returned as-is, even when decrypt is requested.
        if (decrypt && result != null)
        {
            if (this.protectionProtocol == null)
            {
                // Decryption is requested but no protector was supplied, and the constructor
                // allows that protector to be null.
                throw new AppFailureException();
            }

            // Only values the protector recognises as reserved are unprotected. Anything else is
            // returned as stored.
            @default = this.protectionProtocol.IsReserved(result)
                ? this.protectionProtocol.Unprotect(result)
                : result;
        }
        else
        {
            @default = result;
        }

        return true;
    }

    /// <summary>
    /// Get the string by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The default.</param>
    /// <param name="decrypt">A value indicating whether it shall be decrypted.</param>
    /// <returns>The result value.</returns>
    public string GetText(string address, string @default, bool decrypt = false)
    {
        string result = string.Empty;
        if (!this.TryGetString(address, ref result, decrypt))
        {
            return @default;
        }

        return result;
    }

    /// <summary>
    /// Get the string by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="decrypt">A value indicating whether it shall be decrypted.</param>
    /// <returns>The result value.</returns>
    public string GetString(string address, bool decrypt = false)
    {
        string result = string.Empty;
        if (!this.TryGetString(address, ref result, decrypt))
        {
            throw new ConfigurationException4(address);
        }

        return result;
    }

    /// <summary>
    /// Try get the int32 by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The value read.</param>
    /// <returns>The result value.</returns>
    public bool TryGetInt(string address, ref int @default)
    {
        string result;
        if (!this.reader.TryParseName(address, out result))
        {
            return false;
        }

        // A present but non-numeric value throws FormatException, and a value out of range throws
        // OverflowException. Neither returns false.
        @default = Convert.ToInt32(result, CultureInfo.InvariantCulture);
        return true;
    }

    /// <summary>
    /// Get the int32 by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <returns>The result value.</returns>
    public int GetInt(string address)
    {
        int result = 0;
        if (!this.TryGetInt(address, ref result))
        {
            throw new ConfigurationException4(address);
        }

        return result;
    }

    // The typed reads share GetNumber: a missing address gives the default.
    public int GetInt(string address, int @default) => this.GetNumber(address, @default);
    public uint GetUInt(string address, uint @default) => this.GetNumber(address, @default);
    public long GetLong(string address, long @default) => this.GetNumber(address, @default);
    public short GetShort(string address, short @default) => this.GetNumber(address, @default);
    public byte GetByte(string address, byte @default) => this.GetNumber(address, @default);

    /// <summary>
    /// Get a number by address.
    /// </summary>
    /// <typeparam name="T">The type.</typeparam>
    /// <param name="address">The address.</param>
    /// <param name="default">The default.</param>
    /// <returns>The result value.</returns>
    private T GetNumber<T>(string address, T @default)
    {
        string result;
        if (!this.reader.TryParseName(address, out result))
        {
            return @default;
        }

        // Only the listed integer types are supported. Any other T throws, even when the value is
        // present.
        Type type = typeof(T);
        if (type == typeof(byte))
        {
            return (T)((object)Convert.ToByte(result, CultureInfo.InvariantCulture));
        }

        if (type == typeof(short))
        {
            return (T)((object)Convert.ToInt16(result, CultureInfo.InvariantCulture));
        }

        if (type == typeof(int))
        {
            return (T)((object)Convert.ToInt32(result, CultureInfo.InvariantCulture));
        }

        if (type == typeof(long))
        {
            return (T)((object)Convert.ToInt64(result, CultureInfo.InvariantCulture));
        }

        if (type == typeof(ushort))
        {
            return (T)((object)Convert.ToUInt16(result, CultureInfo.InvariantCulture));
        }

        if (type == typeof(uint))
        {
            return (T)((object)Convert.ToUInt32(result, CultureInfo.InvariantCulture));
        }

        if (type == typeof(ulong))
        {
            return (T)((object)Convert.ToUInt64(result, CultureInfo.InvariantCulture));
        }

        throw new UnexpectedTypeException(type);
    }

    /// <summary>
    /// Try get the double by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The value read.</param>
    /// <returns>The result value.</returns>
    public bool TryGetDouble(string address, ref double @default)
    {
        string result;
        if (!this.reader.TryParseName(address, out result))
        {
            return false;
        }

        @default = Convert.ToDouble(result, CultureInfo.InvariantCulture);
        return true;
    }

    /// <summary>
    /// Get the boolean by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <returns>The result value.</returns>
    public bool GetFlag(string address)
    {
        bool result = false;
        if (!this.TryGetFlag(address, ref result))
        {
            throw new ConfigurationException4(address);
        }

        return result;
    }

    /// <summary>
    /// Try get the boolean by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The value read.</param>
    /// <returns>The result value.</returns>
    public bool TryGetFlag(string address, ref bool @default)
    {
        int num = 0;
        if (!this.TryGetInt(address, ref num))
        {
            return false;
        }

        // Only exactly 1 reads as true. For example, 0, 2 and -1 all read as false.
        @default = num == 1;
        return true;
    }

    /// <summary>
    /// Get the boolean by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The default.</param>
    /// <returns>The result value.</returns>
    public bool GetFlag(string address, bool @default)
    {
        bool result = false;
        if (!this.TryGetFlag(address, ref result))
        {
            return @default;
        }

        return result;
    }

    /// <summary>
    /// Get the color by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The default.</param>
    /// <returns>The result value.</returns>
    public Color GetColor(string address, Color @default)
    {
        int result = 0;
        if (!this.TryGetInt(address, ref result))
        {
            return @default;
        }

        // The integer is taken as packed ARGB. For example, -16777216 (0xFF000000) is opaque
        // black.
        return Color.FromArgb(result);
    }

    /// <summary>
    /// Try get the datetime by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The value read.</param>
    /// <returns>The result value.</returns>
    public bool TryGetDate(string address, ref DateTime @default)
    {
        return this.TryGetDate(address, HiddenText.ToDateFormat(EmbeddedStringTable.GetString(1324663497)), ref
            @default);
    }

    /// <summary>
    /// Get the datetime by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The default.</param>
    /// <returns>The result value.</returns>
    public DateTime GetDateOr(string address, DateTime @default)
    {
        DateTime result = new DateTime();
        // This overload uses a different format string from TryGetDate(address, ref), so the two
        // may accept different stored texts.
        if (!this.TryGetDate(address, HiddenText.ToDateFormat(EmbeddedStringTable.GetString(1324666167))
            , ref result))
        {
            return @default;
        }

        return result;
    }

    /// <summary>
    /// Get the datetime by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <returns>The result value.</returns>
    public DateTime GetDate(string address)
    {
        DateTime result = new DateTime();
        if (!this.TryGetDate(address, ref result))
        {
            throw new ConfigurationException4(address);
        }

        return result;
    }

    /// <summary>
    /// Get the datetime by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The default.</param>
    /// <returns>The result value.</returns>
    public DateTime GetDate(string address, DateTime @default)
    {
        DateTime result = new DateTime();
        if (!this.TryGetDate(address, ref result))
        {
            return @default;
        }

        return result;
    }

    /// <summary>
    /// Gets the time span by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The default.</param>
    /// <returns>The result value.</returns>
    public TimeSpan GetTimeSpan(string address, TimeSpan @default)
    {
        // The stored value is read as ticks of 100 ns, so 10000000 is one second.
        return new TimeSpan(this.GetLong(address, @default.Ticks));
    }

    /// <summary>
    /// Get the enum by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="default">The enum type.</param>
    /// <returns>The result value.</returns>
    public int GetEnumValue(string address, Type @default)
    {
        string result;
        // A missing or empty value yields 0 rather than an error. Parsing ignores case, and an
        // unknown name throws.
        if (!this.reader.TryParseName(address, out result) || result.Length <= 0)
        {
            return 0;
        }

        return (int)Enum.Parse(@default, result, true);
    }

    /// <summary>
    /// Get the enum by address.
    /// </summary>
    /// <typeparam name="TEnum">The Enum type.</typeparam>
    /// <param name="address">The address.</param>
    /// <param name="default">The default.</param>
    /// <returns>The result value.</returns>
    public TEnum GetEnumValue<TEnum>(string address, TEnum @default)
    {
        string result;
        if (this.reader.TryParseName(address, out result) && result.Length > 0)
        {
            try
            {
                // The name is matched ignoring case. A name that does not parse falls back to the
                // default instead of throwing.
                return (TEnum)Enum.Parse(typeof(TEnum), result, true);
            }
            catch (ArgumentException)
            {
            }
        }

        return @default;
    }

    /// <summary>
    /// Get the enum by address.
    /// </summary>
    /// <typeparam name="TEnum">The Enum type.</typeparam>
    /// <param name="address">The address.</param>
    /// <returns>The result value.</returns>
    public TEnum GetEnumValue<TEnum>(string address)
    {
        string result;
        if (!this.reader.TryParseName(address, out result) || result.Length <= 0)
        {
            throw new ConfigurationException4(address);
        }

        return (TEnum)Enum.Parse(typeof(TEnum), result, true);
    }

    /// <summary>
    /// Try get the datetime by address.
    /// </summary>
    /// <param name="address">The address.</param>
    /// <param name="format">The format.</param>
    /// <param name="default">The value read.</param>
    /// <returns>The result value.</returns>
    private bool TryGetDate(string address, string format, ref DateTime @default)
    {
        string result;
        if (!this.reader.TryParseName(address, out result))
        {
            return false;
        }

        DateTime dateTime;
        // The exact format is tried first. If that fails, the value falls back to a general
        // invariant-culture parse, which throws FormatException when it cannot parse.
        if (DateTime.TryParseExact(result, format, CultureInfo.InvariantCulture,
            DateTimeStyles.None, out dateTime))
        {
            @default = dateTime;
        }
        else
        {
            @default = Convert.ToDateTime(result, CultureInfo.InvariantCulture);
        }

        return true;
    }
}
