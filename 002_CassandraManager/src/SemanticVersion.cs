/*
 * Holds a major.minor.patch version with an optional suffix and a preview flag, parsed from dotted
 * text. Parse splits on dots and dashes and accepts only three or four parts. It then rejects a
 * result whose major part is not positive. Most threshold checks compare the major, minor and
 * patch fields directly. The numeric checks and Min go through ToNumber, which packs the three
 * fields into one integer. ToString rebuilds the text form without the preview flag.
 */
using System;

internal sealed class SemanticVersion
{
    public SemanticVersion() : this(0,0,0,false,string.Empty) { }
    public SemanticVersion(int major, int minor, int patch, bool preview, string suffix="")
    {
        if (suffix==null)
            throw new ArgumentNullException(nameof(suffix));
        this.major=major;
        this.minor=minor;
        this.patch=patch;
        this.preview=preview;
        this.suffix=suffix;
    }
    public static SemanticVersion Release6 = new SemanticVersion(6, 0, 0, false, string.Empty);
    public static SemanticVersion Release5 = new SemanticVersion(5, 0, 0, false, string.Empty);
    public static SemanticVersion Release4_4 = new SemanticVersion(4, 4, 0, false, string.Empty);
    public static SemanticVersion Release4_2 = new SemanticVersion(4, 2, 0, false, string.Empty);
    public static SemanticVersion Release4_1 = new SemanticVersion(4, 1, 0, false, string.Empty);
    public static SemanticVersion Release4_0 = new SemanticVersion(4, 0, 0, false, string.Empty);
    public static SemanticVersion Release3_2 = new SemanticVersion(3, 2, 0, false, string.Empty);
    public static SemanticVersion Release3_6 = new SemanticVersion(3, 6, 0, false, string.Empty);
    public static SemanticVersion Release4_0Default = new SemanticVersion(4, 0, 0, false, string.Empty);
    public static SemanticVersion Parse(string text, bool preview)
    {
        // Split is called on text directly, so text must not be null. Dots and dashes are both
        // separators, so "4.0.5-beta" gives four parts with "beta" as the suffix. A suffix
        // containing another dot or dash yields five or more parts and returns null.
        string[] parts=text.Split(new char[] { '.', '-' });
        string suffix;
        if (parts.Length==4)
            suffix=parts[3];
        else if (parts.Length==3)
            suffix=string.Empty;
        else
            return null;

        // Each part goes through TextUtil.ParseIntOrDefault with 0 as the fallback. The result is
        // then rejected only when its major part ends up 0 or less.
        SemanticVersion version=new(TextUtil.ParseIntOrDefault(parts[0],0),TextUtil.ParseIntOrDefault(parts[1],0),TextUtil.ParseIntOrDefault(parts[2],0),preview,suffix);
        if (version.GetMajor() <= 0)
            return null;
        return version;
    }
    /// <summary>
    /// Compares only ToNumber, so suffix and preview flag play no part. On equal numbers it returns
    /// this.
    /// </summary>
    public SemanticVersion Min(SemanticVersion other) => ToNumber() > other.ToNumber() ? other : this;
    public bool IsPreview() => this.preview;
    /// <summary>
    /// Every IsAtLeast check is inclusive. Here the minor test against 0 only excludes a negative
    /// minor, which the constructor does not forbid.
    /// </summary>
    public bool IsAtLeast2_0() => GetMajor() > 2 || GetMajor() == 2 && !(GetMinor() < 0);
    public bool IsAtLeast2_2() => GetMajor() > 2 || GetMajor() == 2 && !(GetMinor() < 2);
    public bool IsAtLeast2_4() => GetMajor() > 2 || GetMajor() == 2 && !(GetMinor() < 4);
    public bool IsAtLeast2_5() => GetMajor() > 2 || GetMajor() == 2 && !(GetMinor() < 5);
    public bool IsAtLeast2_6() => GetMajor() > 2 || GetMajor() == 2 && !(GetMinor() < 6);
    public bool IsAtLeast2_8() => GetMajor() > 2 || GetMajor() == 2 && !(GetMinor() < 8);
    public bool IsAtLeast3_0() => GetMajor() >= 3;
    public bool IsAtLeast3_2() => GetMajor() > 3 || GetMajor() == 3 && !(GetMinor() < 2);
    public bool IsAtLeast3_4() => GetMajor() > 3 || GetMajor() == 3 && !(GetMinor() < 4);
    public bool IsAtLeast3_6() => GetMajor() > 3 || GetMajor() == 3 && !(GetMinor() < 6);
    /// <summary>
    /// Example: 3.6.4 passes IsAtLeast3_6 but fails here, because minor equals 6 and patch 4 is
    /// below 5. 3.7.0 passes through the minor-above-6 branch.
    /// </summary>
    public bool IsAtLeast3_6_5() => GetMajor() > 3 || (GetMajor() == 3 && (GetMinor() > 6 || (GetMinor() == 6 && !(GetPatch() < 5))));
    public bool IsAtLeast4_0() => GetMajor() >= 4;
    public bool IsAtLeast4_0_5() => GetMajor() > 4 || (GetMajor() == 4 && (GetMinor() > 0 || (GetMinor() == 0 && !(GetPatch() < 5))));
    public bool IsAtLeast4_1() => (GetMajor() > 4 || (GetMajor()==4 && (!(GetMinor() < 1))));
    public bool IsAtLeast4_2() => (GetMajor() > 4 || (GetMajor()==4 && (!(GetMinor() < 2))));
    public bool IsAtLeast4_4() => (GetMajor() > 4 || (GetMajor()==4 && (!(GetMinor() < 4))));
    public bool IsAtLeast5_0() => GetMajor() >= 5;
    public bool IsAtLeast6_0() => GetMajor() >= 6;
    /// <summary>
    /// For 100.2 this and IsExactly100_2 are true, while IsAtLeast100_10 is false because minor 2
    /// is below 10.
    /// </summary>
    public bool IsAtLeast100_2() => GetMajor() > 100 || (GetMajor() == 100 && (!(GetMinor() < 2)));
    public bool IsAtLeast100() => GetMajor() >= 100;
    public bool IsAtLeast100_10() => GetMajor() > 100 || (GetMajor() == 100 && (!(GetMinor() < 10)));
    public bool IsExactly100_2() => GetMajor() == 100 && GetMinor() == 2;
    public bool SupportsLegacyPath() => IsAtLeast3_2();
    public bool SupportsModernPath() => IsAtLeast3_4();
    public bool SupportsExtendedPath() => IsAtLeast3_4();
    public bool SupportsStandardPath() => IsAtLeast3_4();
    public bool IsBeforeFive() => !IsAtLeast5_0();
    /// <summary>
    /// 3.2.9 packs to (3*100+2)*100+9 = 30209, so this means 3.2.9 or later.
    /// </summary>
    public bool IsAtLeast30209() => ToNumber() >= 30209;
    public bool IsAtLeast30600() => ToNumber() >= 30600;
    public bool IsAtLeast50000() => ToNumber() >= 50000;
    public bool IsAtLeast50000Alt() => ToNumber() >= 50000;
    public bool IsAtLeast3_6Alias() => IsAtLeast3_6();
    public override string ToString()
    {
        // The suffix is added after a dash only when it is not empty. The preview flag never
        // appears, so parsing this text back needs the flag passed separately.
        string text=$"{GetMajor()}.{GetMinor()}.{GetPatch()}";
        if (GetSuffix()!=string.Empty)
            text+="-"+GetSuffix();
        return text;
    }
    public int GetMajor() => this.major;
    public int GetMinor() => this.minor;
    public int GetPatch() => this.patch;
    public string GetSuffix() => this.suffix;
    public string FormatVersion() => ToString();
    /// <summary>
    /// Packing assumes minor and patch stay below 100. For example, 3.100.0 gives (300+100)*100 =
    /// 40000, the same as 4.0.0.
    /// </summary>
    public int ToNumber() => (this.major*100+this.minor)*100+this.patch;

    private readonly bool preview;
    private readonly int major;
    private readonly int minor;
    private readonly int patch;
    private readonly string suffix;
}
