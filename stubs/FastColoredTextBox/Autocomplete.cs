// Stand-in for FastColoredTextBox's autocomplete menu and items, written from this project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
	public enum CompareResult
	{
		Hidden,
		Visible,
		VisibleAndSelected
	}

	public class SelectedEventArgs : EventArgs
	{
		public AutocompleteItem Item { get; internal set; }
		public FastColoredTextBox Tb { get; internal set; }
	}

	// Gives the items for the fragment before the caret; force is true when the user asked for the menu.
	public interface IAutocompleteItemProvider
	{
		IEnumerator<AutocompleteItem> GetItemEnumerator(string text, bool force);
	}

	public class AutocompleteItem
	{
		public AutocompleteItem()
		{
		}

		public AutocompleteItem(string text) : this(text, -1)
		{
		}

		public AutocompleteItem(string text, int imageIndex, string menuText = null)
		{
			Text = text;
			ImageIndex = imageIndex;
			MenuText = menuText;
		}

		public string Text { get; set; }
		public string MenuText { get; set; }
		public string ToolTipTitle { get; set; }
		public string ToolTipText { get; set; }
		public int ImageIndex { get; set; } = -1;
		public AutocompleteMenu Parent { get; internal set; }
		public virtual Color ForeColor { get; set; } = Color.Empty;

		public virtual CompareResult Compare(string fragmentText) =>
			Text.StartsWith(fragmentText, StringComparison.InvariantCultureIgnoreCase) && Text != fragmentText ? CompareResult.VisibleAndSelected : CompareResult.Hidden;

		public virtual string GetTextForReplace() => Text;

		public virtual void OnSelected(AutocompleteMenu popupMenu, SelectedEventArgs e)
		{
		}

		public override string ToString() => MenuText ?? Text;
	}

	// The list shown below the caret; it never takes the focus, the editor's keys drive it.
	public class AutocompleteListView : ListBox
	{
		internal IAutocompleteItemProvider provider;
		internal IEnumerable<AutocompleteItem> source = new AutocompleteItem[0];

		public AutocompleteListView()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			IntegralHeight = false;
			TabStop = false;
			Visible = false;
		}

		public ImageList ImageList { get; set; }

		public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items)
		{
			source = items;
			provider = null;
		}

		public void SetAutocompleteItems(IAutocompleteItemProvider itemProvider)
		{
			provider = itemProvider;
		}

		internal IEnumerable<AutocompleteItem> GetItems(string fragment, bool force)
		{
			if (provider == null) return source;
			List<AutocompleteItem> list = new List<AutocompleteItem>();
			using (IEnumerator<AutocompleteItem> e = provider.GetItemEnumerator(fragment, force))
				while (e.MoveNext()) list.Add(e.Current);
			return list;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (e.Index < 0) return;
			e.DrawBackground();
			AutocompleteItem item = (AutocompleteItem)Items[e.Index];
			int x = e.Bounds.X + 2;
			if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
			{
				e.Graphics.DrawImage(ImageList.Images[item.ImageIndex], x, e.Bounds.Y);
				x += ImageList.ImageSize.Width + 2;
			}
			Color color = (e.State & DrawItemState.Selected) != 0 || item.ForeColor.A == 0 ? e.ForeColor : item.ForeColor;
			TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(x, e.Bounds.Y), color);
		}
	}

	public class AutocompleteMenu : IDisposable
	{
		private readonly ToolTip toolTip = new ToolTip();
		private bool typed;
		private bool inserting;

		public AutocompleteMenu(FastColoredTextBox tb)
		{
			Tb = tb;
			Items.Font = tb.Font;
			Items.Click += (s, e) => { OnSelecting(); Tb.Focus(); };
			Items.SelectedIndexChanged += (s, e) => ShowToolTip();
			tb.KeyDown += OnKeyDown;
			tb.KeyPress += (s, e) => typed = !char.IsControl(e.KeyChar) || e.KeyChar == '\b';
			tb.TextChanged += OnTextChanged;
			tb.MouseDown += (s, e) => Close();
			tb.LostFocus += (s, e) => { if (!Items.Focused) Close(); };
		}

		public FastColoredTextBox Tb { get; }
		public AutocompleteListView Items { get; } = new AutocompleteListView();
		public Range Fragment { get; private set; }
		public string SearchPattern { get; set; } = @"[\w\.]";
		public int MinFragmentLength { get; set; } = 2;
		public bool AllowTabKey { get; set; }
		public Size MaximumSize { get; set; } = new Size(300, 200);
		public ImageList ImageList { get => Items.ImageList; set => Items.ImageList = value; }
		public bool Visible => Items.Visible;

		public void Show(bool forced) => Show(forced, false);

		// Opens the menu again at the caret, even with nothing typed yet.
		public void ShowSnippets() => Show(false, true);

		// Lists the items whose Compare keeps them for the fragment before the caret.
		private void Show(bool forced, bool anyLength)
		{
			Place caret = Tb.Selection.Start;
			Fragment = new Range(Tb, Tb.GetRange(caret, caret).GetFragment(SearchPattern).Start, caret);
			string text = Fragment.Text;
			Items.Items.Clear();
			if (!forced && !anyLength && text.Length < MinFragmentLength)
			{
				Close();
				return;
			}
			int selected = -1;
			foreach (AutocompleteItem item in Items.GetItems(text, forced))
			{
				item.Parent = this;
				CompareResult result = item.Compare(text);
				if (result == CompareResult.Hidden) continue;
				Items.Items.Add(item);
				if (result == CompareResult.VisibleAndSelected && selected < 0) selected = Items.Items.Count - 1;
			}
			if (Items.Items.Count == 0)
			{
				Close();
				return;
			}
			Items.SelectedIndex = Math.Max(0, selected);
			Control host = Tb.Parent;
			if (host == null) return;
			if (Items.Parent != host) host.Controls.Add(Items);
			Point p = Tb.GetPositionFromCharIndex(Tb.SelectionStart);
			Items.Bounds = new Rectangle(Tb.Left + p.X, Tb.Top + p.Y + Tb.Font.Height + 2, MaximumSize.Width, Math.Min(MaximumSize.Height, Items.ItemHeight * Items.Items.Count + 4));
			Items.Visible = true;
			Items.BringToFront();
			ShowToolTip();
		}

		public void Close()
		{
			Items.Visible = false;
			toolTip.Hide(Items);
		}

		// Replaces the fragment with the chosen item's text, then lets the item act.
		public void OnSelecting()
		{
			AutocompleteItem item = Items.SelectedItem as AutocompleteItem;
			if (item == null) return;
			Close();
			inserting = true;
			try
			{
				Tb.Selection = Fragment;
				Tb.InsertText(item.GetTextForReplace());
			}
			finally
			{
				inserting = false;
			}
			item.OnSelected(this, new SelectedEventArgs { Item = item, Tb = Tb });
		}

		private void ShowToolTip()
		{
			AutocompleteItem item = Items.SelectedItem as AutocompleteItem;
			if (!Items.Visible || string.IsNullOrEmpty(item?.ToolTipText)) return;
			toolTip.ToolTipTitle = item.ToolTipTitle ?? string.Empty;
			toolTip.Show(item.ToolTipText, Items, Items.Width + 3, 0, 3000);
		}

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			if (typed && !inserting) Show(false);
			typed = false;
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space && e.Control)
				Show(true);
			else if (!Visible)
				return;
			else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.PageUp)
			{
				int step = e.KeyCode == Keys.Down ? 1 : e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.PageDown ? 10 : -10;
				Items.SelectedIndex = Math.Max(0, Math.Min(Items.Items.Count - 1, Items.SelectedIndex + step));
			}
			else if (e.KeyCode == Keys.Enter || (e.KeyCode == Keys.Tab && AllowTabKey))
				OnSelecting();
			else if (e.KeyCode == Keys.Escape)
				Close();
			else
				return;
			e.Handled = e.SuppressKeyPress = true;
		}

		public void Dispose()
		{
			Items.Dispose();
			toolTip.Dispose();
		}
	}
}
