using System.Windows.Forms;

/// <summary>
/// Dialog with a list of pages on the left, the selected page on the right and a row of three
/// buttons (OK, Cancel, Help) at the bottom. Subclasses add their pages to the tab control; fvv
/// fills the list from them after InitializeComponent.
/// </summary>
internal class AppForm : BaseDialog2
{
	private System.ComponentModel.IContainer components;
	private ListBox pageList;
	protected DevExpress.XtraEditors.PanelControl fvg;
	protected DevExpress.XtraEditors.PanelControl fvh;
	protected DevExpress.XtraEditors.PanelControl fvi;
	protected DevExpress.XtraEditors.PanelControl fvj;
	protected DevExpress.Utils.ImageCollection fvk;
	protected DevExpress.XtraTab.XtraTabControl fvl;
	protected DevExpress.XtraTab.XtraTabPage fvm;
	protected DevExpress.XtraEditors.PanelControl fvn;
	protected DevExpress.XtraEditors.SimpleButton fvo;
	protected DevExpress.XtraEditors.SimpleButton fvp;
	protected DevExpress.XtraEditors.SimpleButton fvq;

	public AppForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Lists the pages by their text and hides the tab headers, so pages change through the list.
	/// </summary>
	protected void fvv()
	{
		pageList.Items.Clear();
		foreach (DevExpress.XtraTab.XtraTabPage page in fvl.TabPages)
		{
			pageList.Items.Add(page.Text);
		}
		fvl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
		pageList.SelectedIndex = pageList.Items.Count > 0 ? 0 : -1;
	}

	private void OnPageSelected(object sender, System.EventArgs e)
	{
		if (pageList.SelectedIndex >= 0)
		{
			fvl.SelectedTabPage = fvl.TabPages[pageList.SelectedIndex];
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
		components = new System.ComponentModel.Container();
		fvg = new DevExpress.XtraEditors.PanelControl();
		fvh = new DevExpress.XtraEditors.PanelControl();
		fvi = new DevExpress.XtraEditors.PanelControl();
		fvj = new DevExpress.XtraEditors.PanelControl();
		fvk = new DevExpress.Utils.ImageCollection(components);
		fvl = new DevExpress.XtraTab.XtraTabControl();
		fvm = new DevExpress.XtraTab.XtraTabPage();
		fvn = new DevExpress.XtraEditors.PanelControl();
		fvo = new DevExpress.XtraEditors.SimpleButton();
		fvp = new DevExpress.XtraEditors.SimpleButton();
		fvq = new DevExpress.XtraEditors.SimpleButton();
		pageList = new ListBox();
		SuspendLayout();
		fvg.Dock = DockStyle.Bottom;
		fvg.Name = "pnlBtn";
		fvg.Controls.Add(fvn);
		fvn.Dock = DockStyle.Right;
		fvn.Name = "pnlButtons";
		fvn.Controls.Add(fvo);
		fvn.Controls.Add(fvp);
		fvn.Controls.Add(fvq);
		fvo.Name = "btnOK";
		fvo.Size = new System.Drawing.Size(75, 25);
		fvo.Text = "OK";
		fvp.DialogResult = DialogResult.Cancel;
		fvp.Name = "btnCancel";
		fvp.Size = new System.Drawing.Size(75, 25);
		fvp.Text = "Cancel";
		fvq.Name = "btnHelp";
		fvq.Size = new System.Drawing.Size(75, 25);
		fvq.Text = "Help";
		fvh.Dock = DockStyle.Fill;
		fvh.Name = "pnlSetup";
		fvh.Controls.Add(fvi);
		fvh.Controls.Add(fvj);
		fvi.Dock = DockStyle.Fill;
		fvi.Name = "pnlPage";
		fvi.Controls.Add(fvl);
		fvj.Dock = DockStyle.Left;
		fvj.Name = "pnlList";
		fvj.Controls.Add(pageList);
		pageList.Dock = DockStyle.Fill;
		pageList.IntegralHeight = false;
		pageList.SelectedIndexChanged += OnPageSelected;
		fvl.Dock = DockStyle.Fill;
		fvl.Images = fvk;
		fvl.Name = "tabs";
		fvl.TabPages.Add(fvm);
		fvm.Name = "pageFirst";
		Controls.Add(fvh);
		Controls.Add(fvg);
		ResumeLayout(false);
	}
}
