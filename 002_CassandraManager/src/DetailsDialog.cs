using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class DetailsDialog : BaseDialog, IListEditor, IEntityBase
{
	private INodeSource page;
	private ControlBinding cursor;
	private IContainer components;
	private LabelControl lblComment;
	private MemoEdit txtValue;
	private LabelControl lblValue;
	private SimpleButton btnDefault;

	public DetailsDialog()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Binds the Default button and the memo editor through the binder; the parameterless
	/// constructor binds neither, so GetPage and GetCursor stay null there.
	/// </summary>
	public DetailsDialog(ControlBinder binder, Form owner)
		: base(binder, owner)
	{
		InitializeComponent();
		SetPage(binder.BindSimpleButton(btnDefault));
		SetCursor(binder.BindText(txtValue, null));
	}

	/// <summary>
	/// Right-aligns Cancel 15 pixels from the panel edge, then places Default and Save leftwards
	/// with 6-pixel gaps; the order matters because each position depends on the previous one.
	/// </summary>
	protected override void LayoutButtons()
	{
		((Control)RightButton).Left = ((Control)ButtonPanel).Width - ((Control)RightButton).Width - 15;
		((Control)btnDefault).Left = ((Control)RightButton).Left - ((Control)btnDefault).Width - 6;
		((Control)LeftButton).Left = ((Control)btnDefault).Left - ((Control)LeftButton).Width - 6;
	}
	
	public void SetCaption(string caption)
	{
		// Overrides the title set during initialization; calling it with "Table" gives "Table void
		// comment".
		this.Text = string.Format("{0} void comment", caption);
	}

	/// <summary>
	/// Puts focus in the editor once the form is shown, when focus calls take effect.
	/// </summary>
	private void OnDialogShown(object sender, EventArgs e)
	{
		((Control)txtValue).Focus();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public INodeSource GetPage()
	{
		return page;
	}

	private void SetPage(INodeSource value)
	{
		page = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public ControlBinding GetCursor()
	{
		return cursor;
	}

	private void SetCursor(ControlBinding value)
	{
		cursor = value;
	}

	private void InitializeComponent()
	{
		lblComment = new LabelControl();
		lblValue = new LabelControl();
		txtValue = new MemoEdit();
		btnDefault = new SimpleButton();
		((ISupportInitialize)ButtonPanel).BeginInit();
		((Control)ButtonPanel).SuspendLayout();
		((ISupportInitialize)ContentPanel).BeginInit();
		((Control)ContentPanel).SuspendLayout();
		((ISupportInitialize)txtValue.Properties).BeginInit();
		((Control)this).SuspendLayout();
		((Control)ButtonPanel).Controls.Add((Control)btnDefault);
		((Control)ButtonPanel).Location = new Point(0, 216);
		((Control)ButtonPanel).Size = new Size(540, 50);
		((Control)ButtonPanel).Controls.SetChildIndex((Control)RightButton, 0);
		((Control)ButtonPanel).Controls.SetChildIndex((Control)LeftButton, 0);
		((Control)ButtonPanel).Controls.SetChildIndex((Control)btnDefault, 0);
		((Control)ContentPanel).Controls.Add((Control)txtValue);
		((Control)ContentPanel).Controls.Add((Control)lblValue);
		((Control)ContentPanel).Controls.Add((Control)lblComment);
		((Control)ContentPanel).Size = new Size(540, 216);
		LeftButton.Appearance.Font = new Font("Segoe UI", 10f);
		((BaseStyleControl)LeftButton).Appearance.Options.UseFont = true;
		((Control)LeftButton).Location = new Point(289, 14);
		((Control)LeftButton).Text = "Save";
		RightButton.Appearance.Font = new Font("Segoe UI", 10f);
		((BaseStyleControl)RightButton).Appearance.Options.UseFont = true;
		((BaseButton)RightButton).DialogResult = DialogResult.Cancel;
		((Control)RightButton).Location = new Point(451, 14);
		((Control)RightButton).TabIndex = 2;
		lblComment.Appearance.Font = new Font("Segoe UI", 10f);
		((Control)lblComment).Location = new Point(15, 20);
		((Control)lblComment).Name = "lblComment";
		((Control)lblComment).Size = new Size(406, 16);
		((Control)lblComment).TabIndex = 3;
		((Control)lblComment).Text = "Enter comment.";
		lblValue.Appearance.Font = new Font("Segoe UI", 10f);
		((Control)lblValue).Location = new Point(15, 49);
		((Control)lblValue).Name = "lblValue";
		((Control)lblValue).Size = new Size(78, 16);
		((Control)lblValue).TabIndex = 4;
		((Control)lblValue).Text = "Value string";
		((Control)txtValue).Location = new Point(15, 71);
		((Control)txtValue).Name = "txtValue";
		txtValue.Properties.Appearance.Font = new Font("Segoe UI", 10f);
		txtValue.Properties.Appearance.Options.UseFont = true;
		((Control)txtValue).Size = new Size(511, 132);
		((Control)txtValue).TabIndex = 0;
		btnDefault.Appearance.Font = new Font("Segoe UI", 10f);
		((BaseStyleControl)btnDefault).Appearance.Options.UseFont = true;
		((Control)btnDefault).Location = new Point(370, 14);
		((Control)btnDefault).Name = "btnDefault";
		((Control)btnDefault).Size = new Size(75, 25);
		((Control)btnDefault).TabIndex = 1;
		((Control)btnDefault).Text = "Default";
		((Form)this).CancelButton = (IButtonControl)RightButton;
		((Form)this).ClientSize = new Size(540, 266);
		Font = new Font("Tahoma", 10f);
		((Control)this).Name = "frmVoidComment";
		Text = "Save";
		Shown += OnDialogShown;
		((ISupportInitialize)ButtonPanel).EndInit();
		((Control)ButtonPanel).ResumeLayout(false);
		((ISupportInitialize)ContentPanel).EndInit();
		((Control)ContentPanel).ResumeLayout(false);
		((Control)ContentPanel).PerformLayout();
		((ISupportInitialize)txtValue.Properties).EndInit();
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
