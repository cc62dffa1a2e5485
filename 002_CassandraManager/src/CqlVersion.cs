/*
 * Holds a three-part CQL version and answers feature-level checks against it. The parts are set
 * only in the constructors through private setters, so an instance doesn't change afterwards. The
 * static fields name common versions, and ToString joins the three parts with a table separator.
 */
using System;

public sealed class CqlVersion
{
    private int major;
    private int minor;
    private int build;

    public CqlVersion() : this(0, 0, 0)
    {
    }

    public CqlVersion(int major, int minor, int build)
    {
        SetMajor(major);
        SetMinor(minor);
        SetBuild(build);
    }

    /// <summary>
    /// System.Version reports Build as -1 when built from two parts, so new Version(3, 4) gives
    /// build -1 here.
    /// </summary>
    public CqlVersion(Version version)
    {
        SetMajor(version.Major);
        SetMinor(version.Minor);
        SetBuild(version.Build);
    }

    public static CqlVersion V0 = new CqlVersion(0, 0, 0);
    public static CqlVersion V3_0 = new CqlVersion(3, 0, 0);
    public static CqlVersion V3_1 = new CqlVersion(3, 1, 0);
    public static CqlVersion V3_3 = new CqlVersion(3, 3, 0);
    public static CqlVersion V3_4 = new CqlVersion(3, 4, 0);
    public static CqlVersion V3_4_5 = new CqlVersion(3, 4, 5);

    public bool IsV3OrLater()
    {
        return GetMajor() >= 3;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so any major above 3 passes and major 3 needs the minor
    /// threshold. Example: 3.2.9 passes IsV3_2OrLater but fails IsV3_3OrLater, and 4.0.0 passes
    /// every check; the build number is never consulted.
    /// </summary>
    public bool IsV3_1OrLater()
    {
        return GetMajor() > 3 || GetMajor() == 3 && GetMinor() >= 1;
    }

    public bool IsV3_2OrLater()
    {
        return GetMajor() > 3 || GetMajor() == 3 && GetMinor() >= 2;
    }

    public bool IsV3_3OrLater()
    {
        return GetMajor() > 3 || GetMajor() == 3 && GetMinor() >= 3;
    }

    public bool IsV3_4OrLater()
    {
        return GetMajor() > 3 || GetMajor() == 3 && GetMinor() >= 4;
    }

    public override string ToString()
    {
        string separator = EmbeddedStringTable.GetString(1324673714);
        return $"{GetMajor()}{separator}{GetMinor()}{separator}{GetBuild()}";
    }

    public int GetMajor()
    {
        return major;
    }

    private void SetMajor(int value)
    {
        major = value;
    }

    public int GetMinor()
    {
        return minor;
    }

    private void SetMinor(int value)
    {
        minor = value;
    }

    public int GetBuild()
    {
        return build;
    }

    private void SetBuild(int value)
    {
        build = value;
    }
}
