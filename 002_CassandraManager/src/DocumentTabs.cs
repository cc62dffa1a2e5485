using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

/// <summary>
/// The main window's strip of open views: one tab per registered panel, which the tab hosts.
/// Changes made through the model raise no handlers; the user's choices do.
/// </summary>
internal sealed class DocumentTabs : TabControl, IToolbarModel
{
	private readonly INodeSource next = new BarItemCommand(new BarButtonItem());
	private readonly INodeSource previous = new BarItemCommand(new BarButtonItem());
	private readonly INodeSource closeAll = new BarItemCommand(new BarButtonItem());
	private readonly INodeSource closeOthers = new BarItemCommand(new BarButtonItem());
	private ContextHandler3 groupHandlers;
	private ItemHandler2 menuHandlers;
	private bool updating;

	/// <summary>
	/// A view has opened: its panel gets a tab and is placed in it.
	/// </summary>
	public void AddButton(IPanelHost button)
	{
		TabPage page = new TabPage(button.GetName());
		page.Tag = button;
		this.Change(() => base.TabPages.Add(page));
		button.SetTag(page);
	}

	/// <summary>
	/// The active view has changed: its tab is selected.
	/// </summary>
	public void RemoveButton(IPanelHost button)
	{
		TabPage page = this.Find(button);
		if (page != null)
		{
			this.Change(() => base.SelectedTab = page);
		}
	}

	/// <summary>
	/// The view's name has changed: its tab shows the new one.
	/// </summary>
	public void AddSeparator(IPanelHost separator)
	{
		TabPage page = this.Find(separator);
		if (page != null)
		{
			page.Text = separator.GetName();
		}
	}

	/// <summary>
	/// The view has closed: its tab goes.
	/// </summary>
	public void RemoveSeparator(IPanelHost separator)
	{
		TabPage page = this.Find(separator);
		if (page != null)
		{
			this.Change(() =>
			{
				// Mono's strip keeps the index of a selected last tab after removing it and then
				// fails to paint; the tab before it is selected first.
				int index = base.TabPages.IndexOf(page);
				if (index == base.SelectedIndex && index == base.TabCount - 1)
				{
					base.SelectedIndex = index - 1;
				}
				base.TabPages.Remove(page);
			});
		}
	}

	public INodeSource GetButtons() => this.next;

	public INodeSource GetSeparators() => this.previous;

	public INodeSource GetMenus() => this.closeAll;

	public INodeSource GetGroups() => this.closeOthers;

	public void AddGroup(ContextHandler3 handler) => this.groupHandlers += handler;

	public void RemoveGroup(ContextHandler3 handler) => this.groupHandlers -= handler;

	public void AddMenu(ItemHandler2 handler) => this.menuHandlers += handler;

	public void RemoveMenu(ItemHandler2 handler) => this.menuHandlers -= handler;

	private TabPage Find(IPanelHost host)
	{
		foreach (TabPage page in base.TabPages)
		{
			if (page.Tag == host)
			{
				return page;
			}
		}
		return null;
	}

	private void Change(Action change)
	{
		this.updating = true;
		try
		{
			change();
		}
		finally
		{
			this.updating = false;
		}
	}

	/// <summary>
	/// The user picked a tab: its view becomes the active one.
	/// </summary>
	protected override void OnSelectedIndexChanged(EventArgs e)
	{
		base.OnSelectedIndexChanged(e);
		if (!this.updating && base.SelectedTab?.Tag is IPanelHost host)
		{
			this.menuHandlers?.Invoke(host);
		}
	}

	/// <summary>
	/// A middle click on a tab hands its view to the group handlers, which close it.
	/// </summary>
	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		for (int i = 0; i < base.TabCount && e.Button == MouseButtons.Middle; i++)
		{
			if (base.GetTabRect(i).Contains(e.Location) && base.TabPages[i].Tag is IPanelHost host)
			{
				this.groupHandlers?.Invoke(host);
				return;
			}
		}
	}

	/// <summary>
	/// Ctrl+Tab and Ctrl+Shift+Tab run the next and previous commands; Ctrl+F4, the shortcut that
	/// the "CloseAllTabs" entry shows, runs the close-all command.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (keyData == (Keys.Control | Keys.F4))
		{
			this.closeAll.Execute();
			return true;
		}
		if (keyData == (Keys.Control | Keys.Tab))
		{
			this.next.Execute();
			return true;
		}
		if (keyData == (Keys.Control | Keys.Shift | Keys.Tab))
		{
			this.previous.Execute();
			return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}
}
