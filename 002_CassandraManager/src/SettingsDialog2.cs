/*
 * A DevExpress dialog with a name box, two combo boxes, four check boxes, a code editor panel and
 * an extra button. The binder constructor wraps each control in a binding object, and callers
 * reach these through the public getters. The parameterless constructor only builds the controls,
 * so every binding stays null. When the dialog is shown, focus goes to the type combo with its
 * text selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

internal sealed class SettingsDialog2 : BaseDialog, IOptionsSource, IEntityBase {
	private ControlBinding textBinding;
	private IStringListStore comboBinding;
	private IStringListStore secondComboBinding;
	private ControlBinding memoBinding;
	/// <summary>
	/// These bindings are readonly and are set only by the binder constructor.
	/// </summary>
	private readonly CheckBinding firstCheckBinding;
	private readonly CheckBinding secondCheckBinding;
	private readonly CheckBinding thirdCheckBinding;
	private readonly CheckBinding fourthCheckBinding;
	private readonly INodeSource buttonBinding;
	private IContainer components;
	private LabelControl nameLabel;
	public TextEdit NameEdit;
	private LabelControl typeLabel;
	private ComboBoxEdit typeCombo;
	private ContentPanelControl codeEditor;
	private LabelControl codeLabel;
	private LabelControl sourceLabel;
	private CheckEdit secondCheck;
	private CheckEdit firstCheck;
	private SimpleButton actionButton;
	private CheckEdit fourthCheck;
	private CheckEdit thirdCheck;
	private ComboBoxEdit sourceCombo;

	public SettingsDialog2() => this.InitializeComponent();

	/// <summary>
	/// InitializeComponent must run first, because each binding takes a control that it creates.
	/// </summary>
	public SettingsDialog2(ControlBinder binder, Form owner) : base(binder, owner) {
		this.InitializeComponent();
		this.SetTextBinding(binder.BindText(this.NameEdit, null));
		this.SetComboBinding(binder.BindCombo(this.sourceCombo, null));
		this.SetSecondComboBinding(binder.BindCombo(this.typeCombo, null));
		this.firstCheckBinding = binder.BindCheck(this.firstCheck, null);
		this.secondCheckBinding = binder.BindCheck(this.secondCheck, null);
		this.thirdCheckBinding = binder.BindCheck(this.thirdCheck, null);
		this.fourthCheckBinding = binder.BindCheck(this.fourthCheck, null);
		this.SetMemoBinding(binder.BindField(this.codeEditor, null));
		this.buttonBinding = binder.BindSimpleButton(this.actionButton);
	}

	/// <summary>
	/// The initial title set in InitializeComponent is the non-editing string.
	/// </summary>
	public void UpdateTitle(bool editing) =>
		this.Text = editing ? EmbeddedStringTable.GetString(1324699560) : EmbeddedStringTable.GetString(1324699576);

	/// <summary>
	/// Items are appended to the type combo without clearing it, so a repeated call adds
	/// duplicates.
	/// </summary>
	public void AddListItems(IEnumerable<string> items) {
		foreach (string item in items)
			this.typeCombo.Properties.Items.Add(item);
	}

	private void OnShown(object sender, EventArgs e) {
		this.typeCombo.SelectAll();
		this.typeCombo.Focus();
	}

	[SpecialName]
	public ControlBinding GetTextBinding() => this.textBinding;
	private void SetTextBinding(ControlBinding binding) => this.textBinding = binding;
	[SpecialName]
	public IStringListStore GetComboBinding() => this.comboBinding;
	private void SetComboBinding(IStringListStore binding) => this.comboBinding = binding;
	[SpecialName]
	public IStringListStore GetSecondComboBinding() => this.secondComboBinding;
	private void SetSecondComboBinding(IStringListStore binding) => this.secondComboBinding = binding;
	[SpecialName]
	public ControlBinding GetMemoBinding() => this.memoBinding;
	private void SetMemoBinding(ControlBinding binding) => this.memoBinding = binding;
	[SpecialName]
	public CheckBinding GetFirstCheckBinding() => this.firstCheckBinding;
	[SpecialName]
	public CheckBinding GetSecondCheckBinding() => this.secondCheckBinding;
	[SpecialName]
	public CheckBinding GetThirdCheckBinding() => this.thirdCheckBinding;
	[SpecialName]
	public CheckBinding GetFourthCheckBinding() => this.fourthCheckBinding;
	[SpecialName]
	public INodeSource GetButtonBinding() => this.buttonBinding;

	/// <summary>
	/// Disposes the component container, if one exists, before the base form disposes.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null)
			this.components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds and places every control. Each BeginInit and SuspendLayout call at the start is
	/// matched by an EndInit and ResumeLayout at the end, so layout runs once after all properties
	/// are set. The right button is made the cancel button, and OnShown is hooked here.
	/// </summary>
	private void InitializeComponent() {
		this.nameLabel = new LabelControl();
		this.NameEdit = new TextEdit();
		this.typeLabel = new LabelControl();
		this.sourceLabel = new LabelControl();
		this.codeLabel = new LabelControl();
		this.typeCombo = new ComboBoxEdit();
		this.codeEditor = new ContentPanelControl();
		this.firstCheck = new CheckEdit();
		this.secondCheck = new CheckEdit();
		this.actionButton = new SimpleButton();
		this.fourthCheck = new CheckEdit();
		this.thirdCheck = new CheckEdit();
		this.sourceCombo = new ComboBoxEdit();
		this.ButtonPanel.BeginInit();
		this.ButtonPanel.SuspendLayout();
		this.ContentPanel.BeginInit();
		this.ContentPanel.SuspendLayout();
		this.NameEdit.Properties.BeginInit();
		this.typeCombo.Properties.BeginInit();
		this.firstCheck.Properties.BeginInit();
		this.secondCheck.Properties.BeginInit();
		this.fourthCheck.Properties.BeginInit();
		this.thirdCheck.Properties.BeginInit();
		this.sourceCombo.Properties.BeginInit();
		this.SuspendLayout();
		this.ButtonPanel.Appearance.BackColor = SystemColors.Control;
		this.ButtonPanel.Appearance.Options.UseBackColor = true;
		this.ButtonPanel.Controls.Add(this.actionButton);
		this.ButtonPanel.Location = new Point(0, 339);
		this.ButtonPanel.Margin = new Padding(3, 5, 3, 5);
		this.ButtonPanel.Size = new Size(622, 50);
		this.ButtonPanel.Controls.SetChildIndex(this.RightButton, 0);
		this.ButtonPanel.Controls.SetChildIndex(this.LeftButton, 0);
		this.ButtonPanel.Controls.SetChildIndex(this.actionButton, 0);
		this.ContentPanel.Controls.Add(this.sourceCombo);
		this.ContentPanel.Controls.Add(this.fourthCheck);
		this.ContentPanel.Controls.Add(this.thirdCheck);
		this.ContentPanel.Controls.Add(this.secondCheck);
		this.ContentPanel.Controls.Add(this.firstCheck);
		this.ContentPanel.Controls.Add(this.typeCombo);
		this.ContentPanel.Controls.Add(this.codeEditor);
		this.ContentPanel.Controls.Add(this.codeLabel);
		this.ContentPanel.Controls.Add(this.sourceLabel);
		this.ContentPanel.Controls.Add(this.typeLabel);
		this.ContentPanel.Controls.Add(this.nameLabel);
		this.ContentPanel.Controls.Add(this.NameEdit);
		this.ContentPanel.Margin = new Padding(3, 5, 3, 5);
		this.ContentPanel.Size = new Size(622, 339);
		this.LeftButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.LeftButton.Appearance.Options.UseFont = true;
		this.LeftButton.Location = new Point(454, 14);
		this.LeftButton.Margin = new Padding(3, 4, 3, 4);
		this.RightButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.RightButton.Appearance.Options.UseFont = true;
		this.RightButton.DialogResult = DialogResult.Cancel;
		this.RightButton.Location = new Point(535, 14);
		this.RightButton.Margin = new Padding(3, 4, 3, 4);
		this.nameLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.nameLabel.AutoSizeMode = LabelAutoSizeMode.None;
		this.nameLabel.Location = new Point(14, 94);
		this.nameLabel.Margin = new Padding(3, 4, 3, 4);
		this.nameLabel.Name = EmbeddedStringTable.GetString(1324649274);
		this.nameLabel.Size = new Size(117, 25);
		this.nameLabel.TabIndex = 6;
		this.nameLabel.Text = EmbeddedStringTable.GetString(1324699547);
		this.NameEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.NameEdit.Location = new Point(138, 92);
		this.NameEdit.Margin = new Padding(3, 4, 3, 4);
		this.NameEdit.Name = EmbeddedStringTable.GetString(1324699342);
		this.NameEdit.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.NameEdit.Properties.Appearance.Options.UseFont = true;
		this.NameEdit.Size = new Size(471, 25);
		this.NameEdit.TabIndex = 7;
		this.typeLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.typeLabel.AutoSizeMode = LabelAutoSizeMode.None;
		this.typeLabel.Location = new Point(14, 20);
		this.typeLabel.Margin = new Padding(3, 4, 3, 4);
		this.typeLabel.Name = EmbeddedStringTable.GetString(1324699530);
		this.typeLabel.Size = new Size(117, 25);
		this.typeLabel.TabIndex = 0;
		this.typeLabel.Text = EmbeddedStringTable.GetString(1324699516);
		this.sourceLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.sourceLabel.AutoSizeMode = LabelAutoSizeMode.None;
		this.sourceLabel.Location = new Point(14, 129);
		this.sourceLabel.Margin = new Padding(3, 4, 3, 4);
		this.sourceLabel.Name = EmbeddedStringTable.GetString(1324699503);
		this.sourceLabel.Size = new Size(117, 25);
		this.sourceLabel.TabIndex = 8;
		this.sourceLabel.Text = EmbeddedStringTable.GetString(1324699457);
		this.codeLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.codeLabel.AutoSizeMode = LabelAutoSizeMode.None;
		this.codeLabel.Location = new Point(14, 165);
		this.codeLabel.Margin = new Padding(3, 4, 3, 4);
		this.codeLabel.Name = EmbeddedStringTable.GetString(1324699440);
		this.codeLabel.Size = new Size(117, 25);
		this.codeLabel.TabIndex = 10;
		this.codeLabel.Text = EmbeddedStringTable.GetString(1324659427);
		this.typeCombo.Location = new Point(138, 18);
		this.typeCombo.Margin = new Padding(3, 4, 3, 4);
		this.typeCombo.Name = EmbeddedStringTable.GetString(1324699424);
		this.typeCombo.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.typeCombo.Properties.Appearance.Options.UseFont = true;
		this.typeCombo.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.typeCombo.Properties.AppearanceDropDown.Options.UseFont = true;
		this.typeCombo.Properties.Buttons.AddRange(new EditorButton[1] {
			new EditorButton(ButtonPredefines.Combo)
		});
		this.typeCombo.Properties.DropDownRows = 15;
		this.typeCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
		this.typeCombo.Size = new Size(280, 25);
		this.typeCombo.TabIndex = 1;
		this.codeEditor.BackColor = SystemColors.ControlLightLight;
		this.codeEditor.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10f);
		this.codeEditor.SetLineNumbersVisible(false);
		this.codeEditor.Location = new Point(138, 165);
		this.codeEditor.Margin = new Padding(5);
		this.codeEditor.Name = EmbeddedStringTable.GetString(1324699410);
		this.codeEditor.SetReadOnlyState(false);
		this.codeEditor.SetText(string.Empty);
		this.codeEditor.Size = new Size(470, 159);
		this.codeEditor.TabIndex = 11;
		this.firstCheck.Location = new Point(135, 57);
		this.firstCheck.Margin = new Padding(3, 4, 3, 4);
		this.firstCheck.Name = EmbeddedStringTable.GetString(1324699394);
		this.firstCheck.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.firstCheck.Properties.Appearance.Options.UseFont = true;
		this.firstCheck.Properties.Caption = EmbeddedStringTable.GetString(1324695796);
		this.firstCheck.Size = new Size(115, 21);
		this.firstCheck.TabIndex = 2;
		this.secondCheck.Location = new Point(256, 57);
		this.secondCheck.Margin = new Padding(3, 4, 3, 4);
		this.secondCheck.Name = EmbeddedStringTable.GetString(1324695784);
		this.secondCheck.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.secondCheck.Properties.Appearance.Options.UseFont = true;
		this.secondCheck.Properties.Caption = EmbeddedStringTable.GetString(1324695772);
		this.secondCheck.Size = new Size(115, 21);
		this.secondCheck.TabIndex = 3;
		this.actionButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.actionButton.Appearance.Options.UseFont = true;
		this.actionButton.Image = ImageResources4.GetBitmap17();
		this.actionButton.Location = new Point(12, 14);
		this.actionButton.Margin = new Padding(3, 4, 3, 4);
		this.actionButton.Name = EmbeddedStringTable.GetString(1324699158);
		this.actionButton.Size = new Size(110, 25);
		this.actionButton.TabIndex = 6;
		this.actionButton.Text = EmbeddedStringTable.GetString(1324699143);
		this.fourthCheck.Location = new Point(495, 57);
		this.fourthCheck.Margin = new Padding(3, 4, 3, 4);
		this.fourthCheck.Name = EmbeddedStringTable.GetString(1324695730);
		this.fourthCheck.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.fourthCheck.Properties.Appearance.Options.UseFont = true;
		this.fourthCheck.Properties.Caption = EmbeddedStringTable.GetString(1324695716);
		this.fourthCheck.Size = new Size(115, 21);
		this.fourthCheck.TabIndex = 5;
		this.thirdCheck.Location = new Point(377, 57);
		this.thirdCheck.Margin = new Padding(3, 4, 3, 4);
		this.thirdCheck.Name = EmbeddedStringTable.GetString(1324695706);
		this.thirdCheck.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.thirdCheck.Properties.Appearance.Options.UseFont = true;
		this.thirdCheck.Properties.Caption = EmbeddedStringTable.GetString(1324695665);
		this.thirdCheck.Size = new Size(115, 21);
		this.thirdCheck.TabIndex = 4;
		this.sourceCombo.Location = new Point(138, 125);
		this.sourceCombo.Margin = new Padding(3, 4, 3, 4);
		this.sourceCombo.Name = EmbeddedStringTable.GetString(1324695651);
		this.sourceCombo.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.sourceCombo.Properties.Appearance.Options.UseFont = true;
		this.sourceCombo.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		this.sourceCombo.Properties.AppearanceDropDown.Options.UseFont = true;
		this.sourceCombo.Properties.Buttons.AddRange(new EditorButton[1] {
			new EditorButton(ButtonPredefines.Combo)
		});
		this.sourceCombo.Properties.DropDownRows = 15;
		this.sourceCombo.Size = new Size(472, 25);
		this.sourceCombo.TabIndex = 9;
		this.AutoScaleDimensions = new SizeF(7f, 16f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.RightButton;
		this.ClientSize = new Size(622, 389);
		this.Margin = new Padding(3, 5, 3, 5);
		this.Name = EmbeddedStringTable.GetString(1324695637);
		this.Text = EmbeddedStringTable.GetString(1324699576);
		this.Shown += new EventHandler(this.OnShown);
		this.ButtonPanel.EndInit();
		this.ButtonPanel.ResumeLayout(false);
		this.ContentPanel.EndInit();
		this.ContentPanel.ResumeLayout(false);
		this.NameEdit.Properties.EndInit();
		this.typeCombo.Properties.EndInit();
		this.firstCheck.Properties.EndInit();
		this.secondCheck.Properties.EndInit();
		this.fourthCheck.Properties.EndInit();
		this.thirdCheck.Properties.EndInit();
		this.sourceCombo.Properties.EndInit();
		this.ResumeLayout(false);
	}
}
