/*
 * Turns arbitrary text into a C# identifier: each character that is not a letter, digit or
 * underscore becomes '_', and a leading digit gets an extra '_' in front. The class-name variant
 * can also upper-case the first character.
 */
using System;
using System.Linq;
using System.Text;

namespace ALRATO.Utils {
/// <summary>
/// contains some static utility functions related to C# code generation.
/// </summary>
public static class CSharpUtil {
public static string GetLegalVariableName(string name) {
return GetLegal(name);
}

public static string GetLegalClassName(string name, bool useNamingRule) {
string result = GetLegal(name);
if (useNamingRule) {
if (result.Length > 0) {
result = new string(result[0], 1).ToUpperInvariant() + result.Substring(1);
}
}
return result;
}

private static string GetLegal(string s) {
StringBuilder result = new StringBuilder();
bool first = true;
foreach (char c in s) {
if (first) {
// Only the first character is checked here, so "1a-b" becomes "_1a_b"; an empty input stays empty.
if (char.IsDigit(c)) {
result.Append('_');
}
first = false;
}
if (char.IsLetterOrDigit(c) || (c == '_')) {
result.Append(c);
} else {
result.Append('_');
}
}
return result.ToString();
}
} // class CsharpUtil
} // namespace
