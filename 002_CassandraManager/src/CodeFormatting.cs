/*
 * Stateless string helpers that quote, escape and rewrite text for generated code and literals.
 * QuoteString does the quoting: QuoteIfNeeded and QuoteIfSpecial call it only when a test on the
 * text passes, and QuoteLiteral always does. The other methods rewrite characters one at a time
 * into a StringBuilder. Quote marks, prefixes, format strings and terminators all come from
 * EmbeddedStringTable, so the exact output depends on those entries. None of the methods keeps
 * state, so they can be called in any order.
 */
using MongoDB.Bson;
using System;
using System.Text;

static class CodeFormatting {
    /// <summary>
    /// Each double quote gets a table prefix placed before it, then the whole text is wrapped in
    /// the same table string on both sides; an empty input yields just the two wrappers.
    /// </summary>
    public static string QuoteString(string a) {
        StringBuilder builder = new StringBuilder();
        foreach (char ch in a) {
            if (ch == '"') {
                builder.Append(EmbeddedStringTable.GetString(1324730728) + ch.ToString());
            } else {
                builder.Append(ch);
            }
        }
        return EmbeddedStringTable.GetString(1324665170) + builder.ToString() + EmbeddedStringTable.GetString(1324665170);
    }

    /// <summary>
    /// Quotes as soon as one character is not a letter, digit or underscore, so "my_col2" is
    /// returned as is while "my col" is quoted; an empty string comes back unchanged.
    /// </summary>
    public static string QuoteIfNeeded(string a) {
        foreach (char ch in a) {
            if (!char.IsLetterOrDigit(ch) && ch != '_')
                return QuoteString(a);
        }
        return a;
    }

    /// <summary>
    /// Quotes only when the text contains either of two table substrings; any other character
    /// passes through unquoted.
    /// </summary>
    public static string QuoteIfSpecial(string a) {
        if (a.IndexOf(EmbeddedStringTable.GetString(1324675284)) != -1 || a.IndexOf(EmbeddedStringTable.GetString(1324673714)) != -1)
            return QuoteString(a);
        return a;
    }

    public static string EncodeLiteral(string a) {
        return TextUtil.QuoteDouble(a);
    }

    /// <summary>
    /// Only the first character must be a letter or underscore and is replaced by an underscore
    /// otherwise; later characters only have '$' replaced. Example: "9a$b" becomes "_a_b", while
    /// "a-b" keeps its hyphen; an empty name gives an empty result.
    /// </summary>
    public static string SanitizeIdentifier(string name) {
        StringBuilder builder = new StringBuilder();
        char ch;
        bool first = true;
        foreach (char current in name) {
            ch = current;
            if (first) {
                if (!char.IsLetter(ch) && ch != '_') {
                    builder.Append("_");
                } else {
                    builder.Append(ch);
                }
                first = false;
            } else {
                if (ch == '$') {
                    builder.Append("_");
                } else {
                    builder.Append(ch);
                }
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// The rule is the reverse of SanitizeIdentifier: '$' is replaced only in first position and
    /// '.' only after it, so "$x.y.z" becomes "_x_y_z", while a leading dot and any later '$' are
    /// kept.
    /// </summary>
    public static string SanitizeNamespace(string name) {
        StringBuilder builder = new StringBuilder();
        char ch;
        bool first = true;
        foreach (char current in name) {
            ch = current;
            if (first) {
                if (ch == '$') {
                    builder.Append("_");
                } else {
                    builder.Append(ch);
                }
                first = false;
            } else {
                if (ch == '.') {
                    builder.Append("_");
                } else {
                    builder.Append(ch);
                }
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// Exact, case-sensitive comparison with a table string; a null argument yields false.
    /// </summary>
    public static bool IsDefaultValue(string a) {
        return a == EmbeddedStringTable.GetString(1324730704);
    }

    public static bool IsAlternateValue(string a) {
        return a == EmbeddedStringTable.GetString(1324730688);
    }

    /// <summary>
    /// Each of the seven listed characters becomes a table prefix followed by its character code,
    /// formatted with a table format string; every other character is copied unchanged.
    /// </summary>
    public static string EscapeUnsafeChars(string a) {
        StringBuilder builder = new StringBuilder();
        foreach (char ch in a) {
            switch (ch) {
                case '"':
                case '%':
                case '&':
                case '/':
                case ':':
                case '?':
                case '@':
                    builder.Append($"{EmbeddedStringTable.GetString(1324730700)}{((int)ch).ToString(EmbeddedStringTable.GetString(1324666601))}");
                    break;
                default:
                    builder.Append(ch);
                    break;
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// Uses the same character set and the same encoding as EscapeUnsafeChars.
    /// </summary>
    public static string EscapeUnsafeCharsLegacy(string a) {
        StringBuilder builder = new StringBuilder();
        foreach (char ch in a) {
            switch (ch) {
                case '"':
                case '%':
                case '&':
                case '/':
                case ':':
                case '?':
                case '@':
                    builder.Append($"{EmbeddedStringTable.GetString(1324730700)}{((int)ch).ToString(EmbeddedStringTable.GetString(1324666601))}");
                    break;
                default:
                    builder.Append(ch);
                    break;
            }
        }
        return builder.ToString();
    }

    public static string QuoteLiteral(string text) {
        return QuoteString(text);
    }

    /// <summary>
    /// Trailing spaces, tabs, CR and LF are trimmed first, so a terminator followed by a newline
    /// still counts as present; the table terminator is added only when the text ends with neither
    /// accepted ending. An empty input becomes just the terminator.
    /// </summary>
    public static string NormalizeTerminator(string text) {
        string result = text.TrimEnd(new[] { ' ', '\r', '\n', '\t', });
        if (!result.EndsWith(EmbeddedStringTable.GetString(1324676363)) && !result.EndsWith(EmbeddedStringTable.GetString(1324673698))) {
            result += EmbeddedStringTable.GetString(1324676363);
        }
        return result;
    }
}
