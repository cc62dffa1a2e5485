using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The main window: the shell's main menu, the object explorer on the left and the strip of open
/// views. Closing asks the shell first; the window closes once the shell has closed.
/// </summary>
internal sealed class MainForm : ThemedForm, IViewHandler
{
	private readonly MenuStrip menu = new MenuStrip();
	private readonly TabControl tabs;
	private readonly SearchableTreePanel explorer;
	private readonly IBlockStore store;
	private readonly StatusStrip status = new StatusStrip();
	private readonly ToolStripStatusLabel statusText = new ToolStripStatusLabel();
	private readonly ToolStripProgressBar progress = new ToolStripProgressBar();
	private TransferState transferState = new TransferState();
	private CloseHandler3 closing;
	private CloseHandler3 closed;
	private ContextHandler context;
	private bool deactivated;
	private bool inClosing;

	public MainForm(IBlockStore store, IToolbarModel documents)
	{
		base.Size = new Size(1024, 700);
		base.StartPosition = FormStartPosition.CenterScreen;
		this.store = store;
		this.tabs = (TabControl)documents;
		this.tabs.Dock = DockStyle.Fill;
		this.statusText.Spring = true;
		this.statusText.TextAlign = ContentAlignment.MiddleLeft;
		this.status.Items.AddRange(new ToolStripItem[] { this.statusText, this.progress });
		base.Controls.Add(this.tabs);
		// The object explorer follows the block store through its binder; the nodes loaded before
		// this window was made are added to it first, in the store's order.
		SearchableTreePanel explorer = this.explorer = new SearchableTreePanel();
		IEditorCommands commands = explorer;
		commands.Undo();
		IDocumentNode previous = null;
		foreach (IDocumentNode root in store.GetRecords())
		{
			commands.SwapItems(root, previous);
			previous = root;
		}
		commands.Select(store.GetFirstRecord());
		commands.ApplyFormat(store.GetFirstRecord()?.GetFormat());
		commands.Redo();
		new ModelBinder(store, explorer);
		explorer.Dock = DockStyle.Left;
		explorer.Width = 280;
		base.Controls.Add(new Splitter { Dock = DockStyle.Left });
		base.Controls.Add(explorer);
		base.Controls.Add(this.status);
		base.Controls.Add(this.menu);
		base.MainMenuStrip = this.menu;
	}

	public new void Activate()
	{
		this.deactivated = false;
		base.Show();
		base.Activate();
	}

	/// <summary>
	/// The shell has closed: the window closes too, unless it is already closing.
	/// </summary>
	public void Deactivate()
	{
		this.deactivated = true;
		if (!this.inClosing)
		{
			base.Close();
		}
	}

	public void SetItems(ItemList2 items)
	{
		this.menu.Items.Clear();
		foreach (MenuItem item in items)
		{
			if (item.IsVisible())
			{
				this.menu.Items.Add(this.CreateMenuItem(item));
			}
		}
	}

	private ToolStripMenuItem CreateMenuItem(MenuItem item)
	{
		ToolStripMenuItem menuItem = new ToolStripMenuItem(item.GetDisplayName(), item.GetIcon());
		menuItem.Tag = item;
		if (item.HasChildren())
		{
			// An entry is enabled when the node selected in the explorer offers it in its own menu
			// or the entry accepts that node.
			menuItem.DropDownOpening += delegate
			{
				IDocumentNode node = this.store.GetFirstRecord();
				foreach (ToolStripItem child in menuItem.DropDownItems)
				{
					if (child.Tag is MenuItem entry && !entry.HasChildren())
					{
						child.Enabled = (node != null && node.GetStyle(entry).IsFound()) || entry.CanAccept(node);
					}
				}
			};
			foreach (MenuItem child in item.GetChildren())
			{
				if (child.IsVisible())
				{
					// An expanded entry begins a group, as in the explorer's menus.
					if (child.IsExpanded() && menuItem.DropDownItems.Count != 0)
					{
						menuItem.DropDownItems.Add(new ToolStripSeparator());
					}
					menuItem.DropDownItems.Add(this.CreateMenuItem(child));
				}
			}
		}
		else
		{
			menuItem.Click += delegate
			{
				this.context?.Invoke(item);
			};
		}
		return menuItem;
	}

	/// <summary>
	/// The shell's active node is the one selected in the object explorer.
	/// </summary>
	public void SetDocument(IDocumentNode node)
	{
		if (node != null)
		{
			((IEditorCommands)this.explorer).Select(node);
		}
	}

	public void SetTitle(string title)
	{
		this.Text = title;
	}

	public void BeginUpdate()
	{
		base.SuspendLayout();
	}

	public void EndUpdate()
	{
		base.ResumeLayout(true);
	}

	public void AppendLog(string text)
	{
		this.statusText.Text = text;
	}

	public void SetProgress(int value)
	{
		this.progress.Value = Math.Max(this.progress.Minimum, Math.Min(this.progress.Maximum, value));
	}

	/// <summary>
	/// The shell is busy while cancelling is possible; the window shows the wait cursor.
	/// </summary>
	public void SetCancelEnabled(bool enabled)
	{
		base.UseWaitCursor = enabled;
	}

	public TransferState GetTransferState()
	{
		return this.transferState;
	}

	public void SetTransferState(TransferState state)
	{
		this.transferState = state;
	}

	public void AddClosing(CloseHandler3 handler)
	{
		this.closing += handler;
	}

	public void RemoveClosing(CloseHandler3 handler)
	{
		this.closing -= handler;
	}

	public void AddClosed(CloseHandler3 handler)
	{
		this.closed += handler;
	}

	public void RemoveClosed(CloseHandler3 handler)
	{
		this.closed -= handler;
	}

	public void AddContextHandler(ContextHandler handler)
	{
		this.context += handler;
	}

	public void RemoveContextHandler(ContextHandler handler)
	{
		this.context -= handler;
	}

	/// <summary>
	/// The closing handlers ask the shell to close; if it stays open (a handler is attached and
	/// the shell did not deactivate this view) the window stays open too.
	/// </summary>
	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		if (!this.deactivated && this.closing != null)
		{
			this.inClosing = true;
			try
			{
				this.closing();
			}
			finally
			{
				this.inClosing = false;
			}
			e.Cancel = !this.deactivated;
		}
		base.OnFormClosing(e);
	}

	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		this.closed?.Invoke();
		base.OnFormClosed(e);
	}
}
