using System.Drawing;

/// <summary>
/// Icons of the tree nodes and menu entries. The art is not in the first commit, so every icon is
/// one blank 16x16 placeholder.
/// </summary>
internal static class IconCatalog
{
	private static readonly Bitmap placeholder = new Bitmap(16, 16);

	/// <summary>
	/// The bundled update feed: none ships, so the cached or downloaded feed is used.
	/// </summary>
	internal static string GetDefaultName() => string.Empty;

	internal static Bitmap FilterIcon() => placeholder;
	internal static Bitmap GetActiveSessionIcon() => placeholder;
	internal static Bitmap GetClusterInfoIcon() => placeholder;
	internal static Bitmap GetConnectedIcon() => placeholder;
	internal static Bitmap GetConnectionImage() => placeholder;
	internal static Bitmap GetDeleteIcon() => placeholder;
	internal static Bitmap GetDisconnectedIcon() => placeholder;
	internal static Bitmap GetFieldIcon() => placeholder;
	internal static Bitmap GetFileIcon() => placeholder;
	internal static Bitmap GetFilterIcon() => placeholder;
	internal static Bitmap GetFolderIcon() => placeholder;
	internal static Bitmap GetFolderImage() => placeholder;
	internal static Bitmap GetHandlerIcon() => placeholder;
	internal static Bitmap GetHistoryIcon() => placeholder;
	internal static Bitmap GetItemImage() => placeholder;
	internal static Bitmap GetKeyspaceIcon() => placeholder;
	internal static Bitmap GetLayerIcon() => placeholder;
	internal static Bitmap GetListIcon() => placeholder;
	internal static Bitmap GetNodeIcon() => placeholder;
	internal static Bitmap GetObjectIcon() => placeholder;
	internal static Bitmap GetOpenIcon() => placeholder;
	internal static Bitmap GetPageIcon() => placeholder;
	internal static Bitmap GetProjectIcon() => placeholder;
	internal static Bitmap GetSecondaryIcon() => placeholder;
	internal static Bitmap GetSelectionIcon() => placeholder;
	internal static Bitmap GetSessionIcon() => placeholder;
	internal static Bitmap GetSourceIcon() => placeholder;
	internal static Bitmap GetStatusIcon() => placeholder;
	internal static Bitmap GetTableImage() => placeholder;
	internal static Bitmap GetTypeIcon() => placeholder;
	internal static Bitmap ImageIcon() => placeholder;
	internal static Bitmap fwl() => placeholder;
	internal static Bitmap fwm() => placeholder;
	internal static Bitmap fwq() => placeholder;
	internal static Bitmap fws() => placeholder;
	internal static Bitmap fxg() => placeholder;
	internal static Bitmap fxh() => placeholder;
	internal static Bitmap fyh() => placeholder;
}
