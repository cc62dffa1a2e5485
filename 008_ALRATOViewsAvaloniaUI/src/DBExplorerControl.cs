using Avalonia.Controls;
using ALRATO.MVP.Views.DBExplorerTree;

namespace ALRATO.Views.AvaloniaUI
{
	/// <summary>
	/// The database explorer tree at the left of the main form.
	/// </summary>
	public class DBExplorerControl : UserControl, IDBExplorerTreeView
	{
		private readonly TreeView mTree = new TreeView();

		public DBExplorerControl()
		{
			Content = mTree;
		}

		/// <summary>
		/// F3: moves the keyboard to the tree, where typing a name selects the item.
		/// </summary>
		public void Find()
		{
			mTree.Focus();
		}

		/// <summary>
		/// The tree takes its theme from the window that ThemeManager styled, so nothing is left to do.
		/// </summary>
		public void ApplyVisualTheme()
		{
		}
	}

	/// <summary>
	/// The panel under the explorer tree that shows details of the active item.
	/// </summary>
	public class DBExplorerDetailsControl : UserControl, IDBExplorerDetailsView
	{
	}
}
