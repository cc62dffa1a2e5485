/*
 * Stores a four-part version number, formats it as text without a zero revision, and packs it into
 * one integer.
 */
using System;
using System.Text;

#pragma warning disable CA1416

namespace CassandraManager;

internal sealed class VersionNumber
{
  private static readonly VersionNumber empty = new VersionNumber(0, 0, 0, 0);
  private int major;
  private int minor;
  private int build;
  private int revision;

  internal VersionNumber(int majorValue, int minorValue, int buildValue, int revisionValue)
  {
    this.SetMajor(majorValue);
    this.SetMinor(minorValue);
    this.SetBuild(buildValue);
    this.SetRevision(revisionValue);
  }

  /// <summary>
  /// System.Version reports -1 for an unset build or revision, and those values are copied here
  /// unchanged.
  /// </summary>
  internal VersionNumber(Version version)
  {
    this.SetMajor(version.Major);
    this.SetMinor(version.Minor);
    this.SetBuild(version.Build);
    this.SetRevision(version.Revision);
  }

  /// <summary>
  /// A zero revision selects the three-part format. Any other revision, including -1, selects the
  /// four-part one.
  /// </summary>
  public override string ToString() => this.Revision() != 0 ? string.Format(EmbeddedStringTable.GetString(1324724349), (object) this.Major(), (object) this.Minor(), (object) this.Build(), (object) this.Revision()) : string.Format(EmbeddedStringTable.GetString(1324724363), (object) this.Major(), (object) this.Minor(), (object) this.Build());

  internal int Major() => this.major;

  private void SetMajor(int value) => this.major = value;

  internal int Minor() => this.minor;

  private void SetMinor(int value) => this.minor = value;

  internal int Build() => this.build;

  private void SetBuild(int value) => this.build = value;

  internal int Revision() => this.revision;

  private void SetRevision(int value) => this.revision = value;

  internal int ToPackedValue() => ((this.Major() * 100 + this.Minor()) * 100 + this.Build()) * 100 + this.Revision();

  internal static VersionNumber Empty() => VersionNumber.empty;
}
