using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Page with a coloured header (name, version and path), the available themes on the left, the
/// picked ones on the right and the action buttons. Subclasses give the images of the theme groups.
/// </summary>
internal abstract class BaseEditView : UserControl, IFormContext
{
	protected PanelControl headerPanel;
	protected PictureEdit rbTheme8;
	protected LabelControl rbTheme9;
	protected LabelControl rbTheme10;
	protected LabelControl rbTheme20;
	protected LabelControl pbAssigned;
	protected Panel pnlButton;
	protected PanelControl panelContainer;
	protected PanelControl panelControl1;
	protected PanelControl panelControl2;
	protected LabelControl panelControl3;
	protected PanelControl panelViewer;
	protected ItemsView leftItemsView;
	protected ItemsView rightItemsView;
	protected SimpleButton primaryButton;
	protected SimpleButton secondaryButton;
	private SimpleButton browseButton;
	private SimpleButton helpButton;
	private SimpleButton resetButton;
	private SimpleButton closeButton;
	private CheckEdit firstCheck;
	private CheckEdit secondCheck;
	private readonly ConfigSource nameSource;
	private readonly ConfigSource versionSource;
	private readonly ConfigSource pathSource;
	private readonly INodeSource browseAction;
	private readonly INodeSource helpAction;
	private readonly INodeSource resetAction;
	private readonly INodeSource applyAction;
	private readonly INodeSource cancelAction;
	private readonly INodeSource closeAction;
	private readonly CheckBinding firstCheckBinding;
	private readonly CheckBinding secondCheckBinding;
	private ItemAddedHandler itemAdded;
	private NodeHandler itemRemoved;
	private Color? color;

	protected BaseEditView()
	{
		InitializeComponent();
	}

	protected BaseEditView(ControlBinder binder)
		: this()
	{
		nameSource = binder.GetControlState(rbTheme10);
		versionSource = binder.GetControlState(rbTheme9);
		pathSource = binder.GetControlState(rbTheme20);
		browseAction = binder.BindSimpleButton(browseButton);
		helpAction = binder.BindSimpleButton(helpButton);
		resetAction = binder.BindSimpleButton(resetButton);
		applyAction = binder.BindSimpleButton(primaryButton);
		cancelAction = binder.BindSimpleButton(secondaryButton);
		closeAction = binder.BindSimpleButton(closeButton);
		firstCheckBinding = binder.BindCheck(firstCheck, null);
		secondCheckBinding = binder.BindCheck(secondCheck, null);
	}

	/// <summary>
	/// Image shown beside a theme of the given group; null for none.
	/// </summary>
	protected abstract Image GetNodeImage(string key);

	/// <summary>
	/// Restores the header and list colours of the current look.
	/// </summary>
	public virtual void ReapplyAppearance()
	{
		headerPanel.Appearance.BackColor = SystemColors.ActiveCaption;
		leftItemsView.SetBackColor(SystemColors.Window);
		rightItemsView.SetBackColor(SystemColors.Window);
	}

	/// <summary>
	/// Redraws both theme lists.
	/// </summary>
	protected void RefreshView()
	{
		leftItemsView.Invalidate();
		rightItemsView.Invalidate();
	}

	public void SetDescription(string text)
	{
		panelControl3.Text = text;
	}

	// The presenter knows only the themes of its latest refresh, so picked ones of an earlier
	// refresh go too.
	public void SetThemes(IEnumerable<ThemeOption> themes)
	{
		leftItemsView.Items.Clear();
		rightItemsView.Items.Clear();
		foreach (ThemeOption theme in themes)
		{
			leftItemsView.Items.Add(theme);
		}
		RefreshView();
	}

	// The start page's presenter passes ViewModel.IsFieldRequired (three connections or fewer), so
	// the page stays usable: only the cursor shows it.
	public void SetBusy(bool busy)
	{
		Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
	}

	public ConfigSource GetNameSource() => nameSource;

	public ConfigSource GetVersionSource() => versionSource;

	public ConfigSource GetPathSource() => pathSource;

	public INodeSource GetBrowseAction() => browseAction;

	public INodeSource GetHelpAction() => helpAction;

	public INodeSource GetResetAction() => resetAction;

	public INodeSource GetApplyAction() => applyAction;

	public INodeSource GetCancelAction() => cancelAction;

	public CheckBinding GetFirstCheck() => firstCheckBinding;

	public CheckBinding GetSecondCheck() => secondCheckBinding;

	public INodeSource GetCloseAction() => closeAction;

	public void AddItemAdded(ItemAddedHandler handler) => itemAdded += handler;

	public void RemoveItemAdded(ItemAddedHandler handler) => itemAdded -= handler;

	public void AddNodeHandler(NodeHandler handler) => itemRemoved += handler;

	public void RemoveNodeHandler(NodeHandler handler) => itemRemoved -= handler;

	void IPanelHost.Show() => Show();

	void IPanelHost.Hide() => Hide();

	public void SetEnabled(bool enabled) => Enabled = enabled;

	// The tab strip hands over its page: the view fills it, as ShortcutHostControl does.
	public void SetTag(object tag)
	{
		Dock = DockStyle.Fill;
		Parent = (Control)tag;
	}

	public string GetName() => Name;

	public void SetName(string name) => Name = name;

	public string GetTitle() => pbAssigned.Text;

	public void SetTitle(string title) => pbAssigned.Text = title;

	public Image GetIcon() => rbTheme8.Image;

	public Color? GetColor() => color;

	public void SetColor(Color? value)
	{
		color = value;
		headerPanel.Appearance.BackColor = value ?? SystemColors.ActiveCaption;
	}

	/// <summary>
	/// Double-clicking a theme moves it to the other list and tells the handlers: added when it
	/// goes right, removed when it goes back.
	/// </summary>
	private void OnItemDoubleClick(object sender, EventArgs e)
	{
		ItemsView from = (ItemsView)sender;
		if (!(from.SelectedItem is ThemeOption theme))
		{
			return;
		}
		ItemsView to = from == leftItemsView ? rightItemsView : leftItemsView;
		from.Items.Remove(theme);
		to.Items.Add(theme);
		if (to == rightItemsView)
		{
			itemAdded?.Invoke(theme);
		}
		else
		{
			itemRemoved?.Invoke(theme);
		}
	}

	private void OnDrawItem(object sender, DrawItemEventArgs e)
	{
		if (e.Index < 0)
		{
			return;
		}
		ItemsView view = (ItemsView)sender;
		ThemeOption theme = (ThemeOption)view.Items[e.Index];
		e.DrawBackground();
		Image image = GetNodeImage(theme.GetName());
		int x = e.Bounds.X + 2;
		if (image != null)
		{
			e.Graphics.DrawImage(image, x, e.Bounds.Y + 1, 16, 16);
			x += 20;
		}
		TextRenderer.DrawText(e.Graphics, theme.GetName(), e.Font, new Point(x, e.Bounds.Y + 2), e.ForeColor);
	}

	private void InitializeComponent()
	{
		headerPanel = new PanelControl();
		rbTheme8 = new PictureEdit();
		rbTheme9 = new LabelControl();
		rbTheme10 = new LabelControl();
		rbTheme20 = new LabelControl();
		pbAssigned = new LabelControl();
		pnlButton = new Panel();
		panelContainer = new PanelControl();
		panelControl1 = new PanelControl();
		panelControl2 = new PanelControl();
		panelControl3 = new LabelControl();
		panelViewer = new PanelControl();
		leftItemsView = new ItemsView();
		rightItemsView = new ItemsView();
		primaryButton = new SimpleButton();
		secondaryButton = new SimpleButton();
		browseButton = new SimpleButton();
		helpButton = new SimpleButton();
		resetButton = new SimpleButton();
		closeButton = new SimpleButton();
		firstCheck = new CheckEdit();
		secondCheck = new CheckEdit();
		SuspendLayout();
		headerPanel.Dock = DockStyle.Top;
		headerPanel.Size = new Size(720, 80);
		headerPanel.Controls.AddRange(new Control[] { rbTheme8, pbAssigned, rbTheme10, rbTheme9, rbTheme20, pnlButton });
		rbTheme8.Location = new Point(10, 10);
		rbTheme8.Size = new Size(64, 64);
		pbAssigned.Location = new Point(82, 10);
		pnlButton.Size = new Size(420, 25);
		pnlButton.Controls.AddRange(new Control[] { browseButton, helpButton, resetButton, closeButton });
		// Each button is captioned with what the action bound to it does (RemoteConfigLoader): the
		// entry it runs, the address it opens, or the activation page's title for the same address.
		IValueFormatter texts = new TextTemplate();
		browseButton.Text = new TextKeyedItem().GetDisplayName();
		browseButton.SetBounds(0, 0, 100, 25);
		helpButton.Text = new OpenStep().GetDisplayName();
		helpButton.SetBounds(105, 0, 100, 25);
		resetButton.Text = texts.GetBaseUrl();
		resetButton.SetBounds(210, 0, 100, 25);
		closeButton.Text = browseButton.Text;
		closeButton.SetBounds(315, 0, 100, 25);
		panelViewer.Dock = DockStyle.Fill;
		panelViewer.Controls.Add(panelControl1);
		panelViewer.Controls.Add(panelControl2);
		panelControl1.Dock = DockStyle.Fill;
		panelControl1.Controls.Add(leftItemsView);
		panelControl2.Dock = DockStyle.Right;
		panelControl2.Controls.Add(rightItemsView);
		panelControl2.Controls.Add(panelControl3);
		panelControl2.Controls.AddRange(new Control[] { primaryButton, secondaryButton, firstCheck, secondCheck });
		panelControl3.Dock = DockStyle.Top;
		// One choice: the loader's two toggles start as opposites, so the boxes are one radio pair.
		foreach (CheckEdit check in new[] { firstCheck, secondCheck })
		{
			check.Dock = DockStyle.Bottom;
			check.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			check.Properties.RadioGroupIndex = 1;
		}
		primaryButton.Dock = DockStyle.Bottom;
		primaryButton.Text = texts.GetCopyright();
		secondaryButton.Dock = DockStyle.Bottom;
		secondaryButton.Text = EmbeddedStringTable.GetString(1324661693);
		foreach (ItemsView view in new[] { leftItemsView, rightItemsView })
		{
			view.Dock = DockStyle.Fill;
			view.DrawMode = DrawMode.OwnerDrawFixed;
			view.ItemHeight = 20;
			view.IntegralHeight = false;
			view.DrawItem += OnDrawItem;
			view.DoubleClick += OnItemDoubleClick;
		}
		panelContainer.Dock = DockStyle.Fill;
		panelContainer.Controls.Add(panelViewer);
		panelContainer.Controls.Add(headerPanel);
		Controls.Add(panelContainer);
		ResumeLayout(false);
	}

	/// <summary>
	/// List of themes drawn with their group images.
	/// </summary>
	protected sealed class ItemsView : ListBox
	{
		// The page colours may carry an alpha below 255.
		public ItemsView()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		public void SetBackColor(Color value)
		{
			BackColor = value;
		}
	}
}
