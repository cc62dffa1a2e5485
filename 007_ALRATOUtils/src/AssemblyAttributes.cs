using System;
using System.Globalization;

namespace ALRATO.Utils {
/// <summary>
/// Represents the date with which an assembly was build (using the US format, MM/dd/yyyy).
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
public class AssemblyBuildDateAttribute : Attribute {
private readonly DateTime m_DateTime;
public AssemblyBuildDateAttribute(string value) {
// The text must be exactly two-digit month, two-digit day and four-digit year separated by '/';
// any other shape throws FormatException.
m_DateTime = DateTime.ParseExact(value, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None);
}
public DateTime DateTime { get { return m_DateTime; } }
}

[AttributeUsage(AttributeTargets.Assembly)]
public class AssemblyBuildVersionAttribute : Attribute {
private readonly Version m_Version;
public AssemblyBuildVersionAttribute(int major, int minor, int build) {
// The revision is always 0.
m_Version = new Version(major, minor, build, 0);
}
public Version Version { get { return m_Version; } }
}
} // namespace
