/*
 * Answers feature questions from two version numbers. Most checks compare the primary version's
 * packed value against a fixed threshold, and a few compare its major and minor parts exactly. A
 * separate group tests the secondary version, and the Supports methods are named aliases for those
 * checks. A shared default instance holds empty versions for both.
 */
using CassandraManager;
using System;

internal sealed class VersionChecks
{
    private readonly VersionNumber _primaryVersion;
    private readonly VersionNumber _secondaryVersion;

    /// <summary>
    /// Both versions are required; a missing secondary version is expressed with
    /// VersionNumber.Empty(), not with null.
    /// </summary>
    internal VersionChecks(VersionNumber primaryVersion, VersionNumber secondaryVersion)
    {
        _primaryVersion = primaryVersion ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324713142));
        _secondaryVersion = secondaryVersion ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324713123));
    }

    private static readonly VersionChecks NotSupported = new(VersionNumber.Empty(), VersionNumber.Empty());

    internal bool IsAtLeastV1_02() => GetPrimaryVersion().ToPackedValue() >= 1020000;

    internal bool IsAtLeastV2() => GetPrimaryVersion().ToPackedValue() >= 2000000;

    /// <summary>
    /// Exact checks use Major and Minor rather than the packed value, so they are false for any
    /// other minor release of the same major version.
    /// </summary>
    internal bool IsExactly2_0() => GetPrimaryVersion().Major() == 2 && GetPrimaryVersion().Minor() == 0;

    internal bool IsAtLeastV2_01() => GetPrimaryVersion().ToPackedValue() >= 2010000;

    internal bool IsExactly2_1() => GetPrimaryVersion().Major() == 2 && GetPrimaryVersion().Minor() == 1;

    internal bool IsAtLeastV2_02() => GetPrimaryVersion().ToPackedValue() >= 2020000;

    internal bool IsAtLeastV3() => GetPrimaryVersion().ToPackedValue() >= 3000000;

    internal bool IsAtLeastV4() => GetPrimaryVersion().ToPackedValue() >= 4000000;

    internal bool IsAtLeastV4_01() => GetPrimaryVersion().ToPackedValue() >= 4010000;

    internal bool IsAtLeastV4_02() => GetPrimaryVersion().ToPackedValue() >= 4020000;

    internal bool IsAtLeastV5() => GetPrimaryVersion().ToPackedValue() >= 5000000;

    internal bool IsAtLeastV5_01() => GetPrimaryVersion().ToPackedValue() >= 5010000;

    internal bool SupportsV5Features() => IsAtLeastV5();

    internal bool SupportsV2010Features() => IsAtLeastV2_01();

    internal bool SupportsV2010Extras() => IsAtLeastV2_01();

    internal bool SupportsV3Features() => IsAtLeastV3();

    internal bool SupportsV3Extras() => IsAtLeastV3();

    internal bool SupportsV3Rendering() => IsAtLeastV3();

    internal bool SupportsV3Storage() => IsAtLeastV3();

    internal bool SupportsV2020Features() => IsAtLeastV2_02();

    /// <summary>
    /// The only Supports method that reads the secondary version.
    /// </summary>
    internal bool SupportsV6080Features() => IsSecondaryAtLeastV6_08();

    internal bool IsSecondaryAtLeastV6() => GetSecondaryVersion().ToPackedValue() >= 6000000;

    internal bool IsSecondaryAtLeastV6_07() => GetSecondaryVersion().ToPackedValue() >= 6070000;

    internal bool IsSecondaryAtLeastV6_08() => GetSecondaryVersion().ToPackedValue() >= 6080000;

    internal bool IsSecondaryAtLeastV6_09() => GetSecondaryVersion().ToPackedValue() >= 6090000;

    /// <summary>
    /// Shows the primary version only.
    /// </summary>
    public override string ToString() => GetPrimaryVersion().ToString();

    internal VersionNumber GetPrimaryVersion() => _primaryVersion;

    internal VersionNumber GetSecondaryVersion() => _secondaryVersion;

    /// <summary>
    /// Reference comparison: false only when the stored secondary is the very object that
    /// VersionNumber.Empty() returns, not merely an equal value.
    /// </summary>
    internal bool HasSecondaryVersion() => !ReferenceEquals(GetSecondaryVersion(), VersionNumber.Empty());

    /// <summary>
    /// Every caller gets the same instance, built once from two empty versions.
    /// </summary>
    internal static VersionChecks GetDefault() => NotSupported;
}
