/*
 * Formats identifiers and text literals for query statements and reads a few values back out of
 * text. NeedsQuoting decides whether an identifier can stand bare, and QuoteIdentifier adds
 * quoting only when that test fails. The quoting helpers wrap text in a chosen quote character and
 * double any copy of it inside, while the Unescape methods hand the reverse step to
 * TextUtil.Unquote. The remaining static helpers are independent of each other. They sanitize or
 * truncate names to 48 characters, render string maps as literals, turn a span into an epoch-based
 * time, and pull a three-part Version from text.
 */
using System;

// ReSharper disable CheckNamespace

internal sealed class CqlText
{
    /// <summary>
    /// No DateTimeKind is given, so the kind is Unspecified. The DateTimeOffset constructor in
    /// FromTimeSpan therefore applies the local machine's offset rather than UTC.
    /// </summary>
    public static DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0);

    public static string Prefix = EmbeddedStringTable.GetString(1324676410);
    public static string Suffix = EmbeddedStringTable.GetString(1324676374);
    /// <summary>
    /// NeedsQuoting looks keys up in lower-case form, so an entry only ever matches if it is stored
    /// in lower case, and the empty-string values are never read. Each key must be distinct: a
    /// duplicate makes the collection initializer throw during type initialization, which leaves
    /// every member of the class unusable.
    /// </summary>
    private static readonly System.Collections.Generic.SortedList<string, string> ReservedWords = new System.Collections.Generic.SortedList<string, string>(){{ EmbeddedStringTable.GetString(1324676851), string.Empty }, { EmbeddedStringTable.GetString(1324676861), string.Empty }, { EmbeddedStringTable.GetString(1324676839), string.Empty }, { EmbeddedStringTable.GetString(1324676819), string.Empty }, { EmbeddedStringTable.GetString(1324676831), string.Empty }, { EmbeddedStringTable.GetString(1324676809), string.Empty }, { EmbeddedStringTable.GetString(1324676787), string.Empty }, { EmbeddedStringTable.GetString(1324676799), string.Empty }, { EmbeddedStringTable.GetString(1324676350), string.Empty }, { EmbeddedStringTable.GetString(1324676777), string.Empty }, { EmbeddedStringTable.GetString(1324676761), string.Empty }, { EmbeddedStringTable.GetString(1324676741), string.Empty }, { EmbeddedStringTable.GetString(1324676330), string.Empty }, { EmbeddedStringTable.GetString(1324674842), string.Empty }, { EmbeddedStringTable.GetString(1324676313), string.Empty }, { EmbeddedStringTable.GetString(1324676721), string.Empty }, { EmbeddedStringTable.GetString(1324676728), string.Empty }, { EmbeddedStringTable.GetString(1324676715), string.Empty }, { EmbeddedStringTable.GetString(1324676700), string.Empty }, { EmbeddedStringTable.GetString(1324676682), string.Empty }, { EmbeddedStringTable.GetString(1324676295), string.Empty }, { EmbeddedStringTable.GetString(1324676662), string.Empty }, { EmbeddedStringTable.GetString(1324676648), string.Empty }, { EmbeddedStringTable.GetString(1324676277), string.Empty }, { EmbeddedStringTable.GetString(1324676631), string.Empty }, { EmbeddedStringTable.GetString(1324676610), string.Empty }, { EmbeddedStringTable.GetString(1324676259), string.Empty }, { EmbeddedStringTable.GetString(1324676623), string.Empty }, { EmbeddedStringTable.GetString(1324677112), string.Empty }, { EmbeddedStringTable.GetString(1324677098), string.Empty }, { EmbeddedStringTable.GetString(1324676270), string.Empty }, { EmbeddedStringTable.GetString(1324677082), string.Empty }, { EmbeddedStringTable.GetString(1324677063), string.Empty }, { EmbeddedStringTable.GetString(1324677043), string.Empty }, { EmbeddedStringTable.GetString(1324677050), string.Empty }, { EmbeddedStringTable.GetString(1324676148), string.Empty }, { EmbeddedStringTable.GetString(1324677030), string.Empty }, { EmbeddedStringTable.GetString(1324676250), string.Empty }, { EmbeddedStringTable.GetString(1324677013), string.Empty }, { EmbeddedStringTable.GetString(1324677022), string.Empty }, { EmbeddedStringTable.GetString(1324677000), string.Empty }, { EmbeddedStringTable.GetString(1324676985), string.Empty }, { EmbeddedStringTable.GetString(1324676969), string.Empty }, { EmbeddedStringTable.GetString(1324676949), string.Empty }, { EmbeddedStringTable.GetString(1324676129), string.Empty }, { EmbeddedStringTable.GetString(1324676929), string.Empty }, { EmbeddedStringTable.GetString(1324676913), string.Empty }, { EmbeddedStringTable.GetString(1324676138), string.Empty }, { EmbeddedStringTable.GetString(1324676898), string.Empty }, { EmbeddedStringTable.GetString(1324676881), string.Empty }, { EmbeddedStringTable.GetString(1324676867), string.Empty }, { EmbeddedStringTable.GetString(1324665077), string.Empty }, { EmbeddedStringTable.GetString(1324665084), string.Empty }, { EmbeddedStringTable.GetString(1324665063), string.Empty }, { EmbeddedStringTable.GetString(1324665041), string.Empty }, { EmbeddedStringTable.GetString(1324665053), string.Empty }, { EmbeddedStringTable.GetString(1324665034), string.Empty }, { EmbeddedStringTable.GetString(1324665021), string.Empty }, { EmbeddedStringTable.GetString(1324665007), string.Empty }, { EmbeddedStringTable.GetString(1324664989), string.Empty }, { EmbeddedStringTable.GetString(1324664968), string.Empty }, { EmbeddedStringTable.GetString(1324664951), string.Empty }, { EmbeddedStringTable.GetString(1324664930), string.Empty }, { EmbeddedStringTable.GetString(1324664913), string.Empty }, { EmbeddedStringTable.GetString(1324676116), string.Empty }, { EmbeddedStringTable.GetString(1324664924), string.Empty }, { EmbeddedStringTable.GetString(1324664906), string.Empty }, { EmbeddedStringTable.GetString(1324664890), string.Empty }, { EmbeddedStringTable.GetString(1324676228), string.Empty }, { EmbeddedStringTable.GetString(1324676209), string.Empty }, { EmbeddedStringTable.GetString(1324676167), string.Empty }, { EmbeddedStringTable.GetString(1324664870), string.Empty }, { EmbeddedStringTable.GetString(1324664849), string.Empty }, { EmbeddedStringTable.GetString(1324664861), string.Empty }, { EmbeddedStringTable.GetString(1324664841), string.Empty }, { EmbeddedStringTable.GetString(1324665334), string.Empty }, { EmbeddedStringTable.GetString(1324665312), string.Empty }, { EmbeddedStringTable.GetString(1324665322), string.Empty }, { EmbeddedStringTable.GetString(1324665303), string.Empty }, { EmbeddedStringTable.GetString(1324665284), string.Empty }, { EmbeddedStringTable.GetString(1324665267), string.Empty }, { EmbeddedStringTable.GetString(1324665277), string.Empty }, { EmbeddedStringTable.GetString(1324665254), string.Empty }, { EmbeddedStringTable.GetString(1324665234), string.Empty }, { EmbeddedStringTable.GetString(1324676193), string.Empty }, { EmbeddedStringTable.GetString(1324665246), string.Empty }, { EmbeddedStringTable.GetString(1324676202), string.Empty }, { EmbeddedStringTable.GetString(1324676184), string.Empty }, { EmbeddedStringTable.GetString(1324665229), string.Empty }, { EmbeddedStringTable.GetString(1324665209), string.Empty }, { EmbeddedStringTable.GetString(1324665186), string.Empty }};
    private static readonly string Label = EmbeddedStringTable.GetString(1324676363);

    /// <summary>
    /// Empty input returns false, so QuoteIdentifier hands back an empty identifier unquoted.
    /// </summary>
    public static bool NeedsQuoting(string identifier)
    {
        if (identifier.Length == 0)
        {
            return false;
        }
        // Quoting is forced by any upper-case letter, a reserved word or a leading digit. For
        // example, "users" stays bare, but "Users" and "2col" both need quoting.
        bool result = identifier.ToLowerInvariant() != identifier || ReservedWords.ContainsKey(identifier.ToLowerInvariant()) || char.IsNumber(identifier[0]);
        // The loop does not stop at the first bad character. Any character outside ASCII letters,
        // digits and underscore forces quoting, e.g. the hyphen in "my-col", a space or "é".
        foreach (char c in identifier)
        {
            if (!IsIdentifierChar(c))
            {
                result = true;
            }
        }
        return result;
    }

    public static string QuoteIdentifier(string identifier)
    {
        if (!NeedsQuoting(identifier))
        {
            return identifier;
        }
        // The ten extra characters of capacity leave room for the two wrapping markers and a few
        // doubled quotes without the builder having to grow.
        var builder = new System.Text.StringBuilder(identifier.Length + 10);
        foreach (char c in identifier)
        {
            builder.Append(c);
            // Each embedded double quote is written twice, so my"col becomes my""col before the
            // wrapping markers are added.
            if (c == '"')
            {
                builder.Append(c);
            }
        }
        return EmbeddedStringTable.GetString(1324665170) + builder.ToString() + EmbeddedStringTable.GetString(1324665170);
    }

    public static string QuoteIdentifier(string owner, string name)
    {
        // Owner and name are tested separately, so only the part that needs quoting gets it, and a
        // table separator joins the two parts.
        return QuoteIdentifier(owner) + EmbeddedStringTable.GetString(1324673714) + QuoteIdentifier(name);
    }

    public static string NormalizeIdentifier(string identifier)
    {
        string unescaped = UnescapeDoubleQuotes(identifier);
        // If unquoting changed the text, that result is kept with its case intact. Otherwise the
        // text is folded to lower case, so MyTable becomes mytable.
        return unescaped != identifier ? unescaped : unescaped.ToLowerInvariant();
    }

    public static string QuoteString(string text)
    {
        // Unlike QuoteIdentifier, this always wraps the text, even when it is a plain lower-case
        // word.
        return Quote(text, '"');
    }

    public static string QuoteString(string owner, string name)
    {
        return QuoteString(owner) + EmbeddedStringTable.GetString(1324673714) + QuoteString(name);
    }

    public static string QuoteSingle(string text)
    {
        // Embedded single quotes are doubled, so O'Brien becomes 'O''Brien'.
        return Quote(text, '\'');
    }

    public static string EnsureQuoted(string text)
    {
        // Text is wrapped unless it both starts and ends with the table marker. Markers inside the
        // text are not doubled here, unlike in QuoteString.
        return !text.StartsWith(EmbeddedStringTable.GetString(1324665178)) || !text.EndsWith(EmbeddedStringTable.GetString(1324665178)) ? EmbeddedStringTable.GetString(1324665178) + text + EmbeddedStringTable.GetString(1324665178) : text;
    }

    public static string EnsureSingleQuoted(string text)
    {
        // The length test stops a lone apostrophe from counting as already quoted. QuoteSingle
        // turns it into four apostrophes instead. Text that is already wrapped is returned without
        // checking the quotes inside it.
        return text.Length >= 2 && text[0] == '\'' && text[text.Length - 1] == '\'' ? text : QuoteSingle(text);
    }

    public static string UnescapeDoubleQuotes(string text)
    {
        return TextUtil.Unquote(text, '"');
    }

    public static string UnescapeSingleQuotes(string text)
    {
        return TextUtil.Unquote(text, '\'');
    }

    /// <summary>
    /// Only ASCII characters pass, so any accented or other non-ASCII letter makes NeedsQuoting
    /// return true.
    /// </summary>
    private static bool IsIdentifierChar(char c)
    {
        return c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '_';
    }

    private static string Quote(string text, char quote)
    {
        // The Replace call is skipped when the quote character is absent. Otherwise a"b becomes
        // "a""b".
        return text.IndexOf(quote) != -1 ? string.Concat(quote.ToString(), text.Replace(new string(quote, 1), new string(quote, 2)), quote.ToString()) : string.Concat(quote.ToString(), text, quote.ToString());
    }

    /// <summary>
    /// Reads at most the first 48 characters and maps each one that is not a letter, digit or
    /// underscore to an underscore, so "my table!" becomes "my_table_". char.IsLetterOrDigit
    /// accepts non-ASCII letters such as é. The output length is always the smaller of 48 and the
    /// input length.
    /// </summary>
    public static string SanitizeIdentifier(string name)
    {
        var builder = new System.Text.StringBuilder();
        for (int i = 0; i < Math.Min(48, name.Length); i++)
        {
            char c = name[i];
            if (c == '_' || char.IsLetterOrDigit(c))
            {
                builder.Append(c);
            }
            else
            {
                builder.Append('_');
            }
        }
        return builder.ToString();
    }

    public static string TruncateName(string name)
    {
        // Uses the same 48-character limit as SanitizeIdentifier but keeps the characters
        // unchanged.
        return name.Length > 48 ? name.Substring(0, 48) : name;
    }

    public static DateTimeOffset FromTimeSpan(TimeSpan span)
    {
        // The span is read as an offset from Epoch, so a span of one day gives 1970-01-02 00:00.
        return new DateTimeOffset(Epoch.AddMilliseconds(span.TotalMilliseconds));
    }

    /// <summary>
    /// Entries are joined by bare commas, each as a single-quoted key, a table separator and a
    /// single-quoted value. An empty map yields {}. The entry order is the dictionary's enumeration
    /// order.
    /// </summary>
    public static string FormatMap(System.Collections.Generic.IDictionary<string, string> map)
    {
        var builder = new System.Text.StringBuilder();
        builder.Append('{');
        bool first = true;
        foreach (System.Collections.Generic.KeyValuePair<string, string> pair in map)
        {
            if (!first)
            {
                builder.Append(',');
            }
            builder.Append($"{QuoteSingle(pair.Key)}{EmbeddedStringTable.GetString(1324665157)}{QuoteSingle(pair.Value)}");
            first = false;
        }
        builder.Append('}');
        return builder.ToString();
    }

    public static bool IsSpecialValue(string text, bool extended)
    {
        // A match is either an exact match or a prefix match against table strings. When extended
        // is true, one more prefix and one more exact value also count.
        return text == EmbeddedStringTable.GetString(1324665165) || text.StartsWith(EmbeddedStringTable.GetString(1324665144)) || (extended && text.StartsWith(EmbeddedStringTable.GetString(1324665126))) || (extended && text == EmbeddedStringTable.GetString(1324665107));
    }

    public static Version ParseVersion(string text)
    {
        var match = System.Text.RegularExpressions.Regex.Match(text, EmbeddedStringTable.GetString(1324665090));
        // The regex must have at least three capture groups besides the whole match, or the method
        // returns null.
        if (!match.Success || match.Groups.Count < 4)
        {
            return null;
        }
        // Each part is parsed with the invariant culture. A group whose value does not fit in an
        // int makes the method return null rather than throw.
        if (!int.TryParse(match.Groups[1].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int major))
        {
            return null;
        }
        if (!int.TryParse(match.Groups[2].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int minor))
        {
            return null;
        }
        if (!int.TryParse(match.Groups[3].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int build))
        {
            return null;
        }
        // The three-part constructor leaves Revision at -1.
        return new Version(major, minor, build);
    }

    public static string GetLabel()
    {
        return Label;
    }
}
