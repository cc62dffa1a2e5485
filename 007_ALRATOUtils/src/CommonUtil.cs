using System;

namespace ALRATO.Utils
{
/// <summary>
/// contains some static utility-functions.
/// </summary>
public static class CommonUtil
{
/// <summary>
/// Parses the given version string (e.g. 1.2.3.4) and returns a Version object.
/// remarks:
/// - the given string should ONLY consists valid numeric parts (0-9) delimited with a '.'
/// </summary>
/// <param name="versionStr">the version string to parse</param>
public static Version ParseVersion(string versionStr)
{
// Each call takes one part off the front. Missing parts become 0, e.g. "1.2" gives 1.2.0.0.
var major = parsePart(ref versionStr);
var minor = parsePart(ref versionStr);
var build = parsePart(ref versionStr);
var revision = parsePart(ref versionStr);
return new Version(major, minor, build, revision);
}
public static string GetVersionStr(Version version)
{
var result = $"{version.Major}.{version.Minor}";
if ((version.Build != 0) || (version.Revision != 0))
{
result += $".{version.Build}";
}
if (version.Revision != 0)
{
result += $".{version.Revision}";
}
return result;
}

private static int parsePart(ref string s)
{
int dot = s.IndexOf(".", StringComparison.InvariantCulture);
string part = (dot == -1) ? s : s.Substring(0, dot);
// A part that fails to parse is not removed, so every later part also reads 0: "1.x.3" gives
// 1.0.0.0.
if (!int.TryParse(part, out var result))
{
return 0;
}

// Min keeps the last part, which has no dot after it, from removing past the end.
s = s.Remove(0, Math.Min(s.Length, part.Length + 1));
return result;
}
} // class CommonUtil
} // namespace
