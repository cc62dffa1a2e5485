using System.Text;

namespace ALRATO.Utils {
/// <summary>
/// contains some static functions to quote and dequote strings.
/// </summary>
public static class StringUtil {
/// <summary>
/// places the quote char around the string; each quote char inside it is doubled.
/// </summary>
public static string QuoteString(string s, char quoteChar) {
string quote = new string(quoteChar, 1);
return quote + (s ?? string.Empty).Replace(quote, quote + quote) + quote;
}

public static string QuoteStringDouble(string s) {
return QuoteString(s, '"');
}

/// <summary>
/// removes the quote chars around a quoted string and turns each doubled quote char inside it into one.
/// a string that does not start with the quote char is returned as it is.
/// </summary>
public static string DequoteString(string s, char quoteChar) {
if (string.IsNullOrEmpty(s) || s[0] != quoteChar)
return s;
var result = new StringBuilder(s.Length);
for (int i = 1; i < s.Length; i++) {
char c = s[i];
if (c == quoteChar) {
if (i + 1 < s.Length && s[i + 1] == quoteChar) {
i++;
} else {
break;
}
}
result.Append(c);
}
return result.ToString();
}
} // class StringUtil
} // namespace
