using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// View of the activation page: a title, the licence text, a bar of the remaining days and two
/// links (purchase and re-check) above the continue and exit buttons.
/// </summary>
internal sealed class FormEditor : BaseDialog, IFormEditor, IEntityBase
{
	private readonly INodeSource primaryPage;
	private readonly INodeSource secondaryPage;
	private IContainer components;
	private LabelControl lblHeader;
	private MemoEdit txtFooter;
	private ProgressBar pbDays;
	private HyperlinkLabelControl lnkPrimary;
	private HyperlinkLabelControl lnkSecondary;

	public FormEditor()
	{
		InitializeComponent();
	}

	public FormEditor(ControlBinder binder, Form owner)
		: base(binder, owner)
	{
		InitializeComponent();
		primaryPage = binder.BindHyperlink(lnkPrimary);
		secondaryPage = binder.BindHyperlink(lnkSecondary);
	}

	public void SetHeader(string text)
	{
		lblHeader.Text = text;
	}

	public void SetFooter(string text)
	{
		txtFooter.Text = text;
	}

	/// <summary>
	/// The bar shows value out of total days; a total of 0 leaves it empty.
	/// </summary>
	public void SetSize(int total, int value)
	{
		pbDays.Maximum = Math.Max(total, 0);
		pbDays.Value = Math.Max(0, Math.Min(value, pbDays.Maximum));
	}

	/// <summary>
	/// The compact page leaves the days bar out.
	/// </summary>
	public void SetCompact(bool compact)
	{
		pbDays.Visible = !compact;
	}

	public INodeSource GetPrimaryPage()
	{
		return primaryPage;
	}

	public INodeSource GetSecondaryPage()
	{
		return secondaryPage;
	}

	private void InitializeComponent()
	{
		lblHeader = new LabelControl();
		txtFooter = new MemoEdit();
		pbDays = new ProgressBar();
		lnkPrimary = new HyperlinkLabelControl();
		lnkSecondary = new HyperlinkLabelControl();
		((ISupportInitialize)ButtonPanel).BeginInit();
		((Control)ButtonPanel).SuspendLayout();
		((ISupportInitialize)ContentPanel).BeginInit();
		((Control)ContentPanel).SuspendLayout();
		((ISupportInitialize)txtFooter.Properties).BeginInit();
		((Control)this).SuspendLayout();
		((Control)ButtonPanel).Location = new Point(0, 300);
		((Control)ButtonPanel).Size = new Size(540, 50);
		((Control)ContentPanel).Controls.Add((Control)lblHeader);
		((Control)ContentPanel).Controls.Add((Control)txtFooter);
		((Control)ContentPanel).Controls.Add(pbDays);
		((Control)ContentPanel).Controls.Add((Control)lnkPrimary);
		((Control)ContentPanel).Controls.Add((Control)lnkSecondary);
		((Control)ContentPanel).Size = new Size(540, 300);
		((Control)LeftButton).Location = new Point(370, 14);
		((Control)RightButton).Location = new Point(451, 14);
		((BaseButton)RightButton).DialogResult = DialogResult.Cancel;
		lblHeader.Appearance.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
		((Control)lblHeader).Location = new Point(15, 15);
		((Control)lblHeader).Name = "lblHeader";
		((Control)lblHeader).Size = new Size(510, 22);
		((Control)txtFooter).Location = new Point(15, 45);
		((Control)txtFooter).Name = "txtFooter";
		txtFooter.Properties.ReadOnly = true;
		((Control)txtFooter).Size = new Size(510, 180);
		pbDays.Location = new Point(15, 235);
		pbDays.Name = "pbDays";
		pbDays.Size = new Size(510, 18);
		((Control)lnkPrimary).Location = new Point(15, 270);
		((Control)lnkPrimary).Name = "lnkPrimary";
		((Control)lnkPrimary).Size = new Size(240, 16);
		((Control)lnkSecondary).Location = new Point(285, 270);
		((Control)lnkSecondary).Name = "lnkSecondary";
		((Control)lnkSecondary).Size = new Size(240, 16);
		((Form)this).CancelButton = (IButtonControl)RightButton;
		((Form)this).ClientSize = new Size(540, 350);
		((Control)this).Name = "FormEditor";
		((ISupportInitialize)ButtonPanel).EndInit();
		((Control)ButtonPanel).ResumeLayout(false);
		((ISupportInitialize)ContentPanel).EndInit();
		((Control)ContentPanel).ResumeLayout(false);
		((ISupportInitialize)txtFooter.Properties).EndInit();
		((Control)this).ResumeLayout(false);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
