/*
 * Integer setting that passes a table-string name and 2048 to its base, allowed only under certain
 * version combinations.
 */
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using FastColoredTextBoxNS;

#pragma warning disable CA1416

namespace CassandraManager;

internal sealed class ProtectedPathRule : IntegerSetting
{
  internal ProtectedPathRule()
    : base(EmbeddedStringTable.GetString(1324715401), 2048)
  {
  }

  internal ProtectedPathRule(ProtectedPathRule other)
    : base((IntegerSetting) other)
  {
  }

  /// <summary>
  /// Since &amp;&amp; binds tighter than ||, this is allowed when there is no secondary version and
  /// the main one is below V4, or whenever the secondary version is at least V6.
  /// </summary>
  internal override bool IsAllowed(VersionChecks checks) => !checks.HasSecondaryVersion() && !checks.IsAtLeastV4() || checks.IsSecondaryAtLeastV6();
}
