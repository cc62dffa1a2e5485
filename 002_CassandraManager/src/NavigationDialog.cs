using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

/// <summary>
/// Dialog whose pages are listed in a navigation tree on the left; the selected page shows on the
/// right, above a bottom row of buttons. Derived dialogs add their pages to tabControl.
/// </summary>
internal class NavigationDialog : BaseDialog2
{
	private IContainer components;
	private readonly TreeView pageTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = BorderStyle.None };
	protected PanelControl bottomPanel;
	protected PanelControl buttonsPanel;
	protected SplitContainerControl mainSplitContainer;
	protected PanelControl navigationTree;
	protected PanelControl contentPanel;
	protected ImageCollection pageImages;
	protected XtraTabControl tabControl;
	protected XtraTabPage firstTabPage;
	protected SimpleButton primaryButton;
	protected SimpleButton secondaryButton;
	protected SimpleButton thirdButton;

	protected NavigationDialog()
	{
		InitializeComponent();
		pageTree.AfterSelect += (sender, e) => tabControl.SelectedTabPage = e.Node?.Tag as XtraTabPage;
	}

	/// <summary>
	/// Lists every page of tabControl in the navigation tree, which then replaces the tab headers.
	/// </summary>
	protected void fvv()
	{
		tabControl.ShowTabHeader = DefaultBoolean.False;
		pageTree.Nodes.Clear();
		foreach (XtraTabPage page in tabControl.TabPages)
		{
			pageTree.Nodes.Add(new TreeNode(page.Text) { Tag = page });
		}
	}

	/// <summary>
	/// Shows the given page and marks its node in the navigation tree.
	/// </summary>
	protected void fvw(XtraTabPage page)
	{
		tabControl.SelectedTabPage = page;
		foreach (TreeNode node in pageTree.Nodes)
		{
			if (node.Tag == page)
			{
				pageTree.SelectedNode = node;
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		bottomPanel = new PanelControl();
		buttonsPanel = new PanelControl();
		primaryButton = new SimpleButton();
		secondaryButton = new SimpleButton();
		thirdButton = new SimpleButton();
		mainSplitContainer = new SplitContainerControl();
		navigationTree = new PanelControl();
		contentPanel = new PanelControl();
		pageImages = new ImageCollection(components);
		tabControl = new XtraTabControl();
		firstTabPage = new XtraTabPage();
		SuspendLayout();
		bottomPanel.Dock = DockStyle.Bottom;
		bottomPanel.Height = 50;
		bottomPanel.Controls.Add(buttonsPanel);
		buttonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		buttonsPanel.Dock = DockStyle.Right;
		buttonsPanel.Width = 306;
		buttonsPanel.Controls.Add(primaryButton);
		buttonsPanel.Controls.Add(secondaryButton);
		buttonsPanel.Controls.Add(thirdButton);
		primaryButton.Size = secondaryButton.Size = thirdButton.Size = new System.Drawing.Size(75, 25);
		primaryButton.Location = new System.Drawing.Point(57, 11);
		primaryButton.Text = EmbeddedStringTable.GetString(1324672029);
		primaryButton.TabIndex = 0;
		secondaryButton.Location = new System.Drawing.Point(138, 11);
		secondaryButton.Text = EmbeddedStringTable.GetString(1324672037);
		secondaryButton.TabIndex = 1;
		thirdButton.Location = new System.Drawing.Point(219, 11);
		thirdButton.Text = EmbeddedStringTable.GetString(1324672503);
		thirdButton.TabIndex = 2;
		mainSplitContainer.Dock = DockStyle.Fill;
		mainSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel1;
		mainSplitContainer.SplitterPosition = 170;
		mainSplitContainer.Panel1.Controls.Add(navigationTree);
		mainSplitContainer.Panel2.Controls.Add(contentPanel);
		navigationTree.Dock = DockStyle.Fill;
		navigationTree.Controls.Add(pageTree);
		contentPanel.Dock = DockStyle.Fill;
		contentPanel.Controls.Add(tabControl);
		tabControl.Dock = DockStyle.Fill;
		tabControl.Images = pageImages;
		tabControl.TabPages.Add(firstTabPage);
		tabControl.SelectedTabPage = firstTabPage;
		Controls.Add(mainSplitContainer);
		Controls.Add(bottomPanel);
		ResumeLayout(false);
	}
}
