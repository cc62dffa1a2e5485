/*
 * A small dialog holding a name text box and a search combo. The constructor wraps each in a
 * binding from the binder, returned as the filter bar and search bar. SetExpanded chooses the form
 * title and which control gets focus with its text selected when the form is shown.
 * SetFilterValues replaces the combo's items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

internal sealed class PromptForm : BaseDialog, IFilterPanel, IEntityBase
{
	private ControlBinding nameBinding;

	private ControlBinding searchBarBinding;

	private bool isExpanded;

	private System.ComponentModel.IContainer components;

	private DevExpress.XtraEditors.LabelControl nameLabel;

	public DevExpress.XtraEditors.TextEdit NameEdit;

	private DevExpress.XtraEditors.ComboBoxEdit searchCombo;

	private DevExpress.XtraEditors.LabelControl searchLabel;

	/// <summary>
	/// This constructor creates no bindings, so both binding getters return null on an instance
	/// made this way.
	/// </summary>
	public PromptForm() => InitializeComponent();

	public PromptForm(ControlBinder binder, Form owner) : base(binder, owner)
	{
		InitializeComponent();
		SetNameBinding(binder.BindText(NameEdit, null));
		SetSearchBarBinding(binder.BindCombo(searchCombo, null));
	}

	private void OnShown(object sender, EventArgs eventArgs)
	{
		if (!isExpanded)
		{
			NameEdit.Focus();
			NameEdit.SelectAll();
		}
		else
		{
			searchCombo.Focus();
			searchCombo.SelectAll();
		}
	}

	public ControlBinding GetFilterBar()
	{
		return nameBinding;
	}

	private void SetNameBinding(ControlBinding binding)
	{
		nameBinding = binding;
	}

	public ControlBinding GetSearchBar()
	{
		return searchBarBinding;
	}

	private void SetSearchBarBinding(ControlBinding binding)
	{
		searchBarBinding = binding;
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
		nameLabel = new LabelControl();
		NameEdit = new TextEdit();
		searchLabel = new LabelControl();
		searchCombo = new ComboBoxEdit();
		((ISupportInitialize)ButtonPanel).BeginInit();
		ButtonPanel.SuspendLayout();
		((ISupportInitialize)ContentPanel).BeginInit();
		ContentPanel.SuspendLayout();
		((ISupportInitialize)NameEdit.Properties).BeginInit();
		((ISupportInitialize)searchCombo.Properties).BeginInit();
		base.SuspendLayout();
		ButtonPanel.Appearance.BackColor = SystemColors.Control;
		ButtonPanel.Appearance.Options.UseBackColor = true;
		ButtonPanel.Location = new Point(0, 112);
		ButtonPanel.Margin = new Padding(3, 5, 3, 5);
		ButtonPanel.Size = new Size(622, 50);
		ContentPanel.Controls.Add(searchCombo);
		ContentPanel.Controls.Add(searchLabel);
		ContentPanel.Controls.Add(nameLabel);
		ContentPanel.Controls.Add(NameEdit);
		ContentPanel.Margin = new Padding(3, 5, 3, 5);
		ContentPanel.Size = new Size(622, 112);
		LeftButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		LeftButton.Appearance.Options.UseFont = true;
		LeftButton.Location = new Point(454, 14);
		LeftButton.Margin = new Padding(3, 4, 3, 4);
		RightButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		RightButton.Appearance.Options.UseFont = true;
		RightButton.DialogResult = DialogResult.Cancel;
		RightButton.Location = new Point(535, 14);
		RightButton.Margin = new Padding(3, 4, 3, 4);
		nameLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		nameLabel.AutoSizeMode = LabelAutoSizeMode.None;
		nameLabel.Location = new Point(14, 26);
		nameLabel.Margin = new Padding(3, 4, 3, 4);
		nameLabel.Name = EmbeddedStringTable.GetString(1324649274);
		nameLabel.Size = new Size(117, 25);
		nameLabel.TabIndex = 0;
		nameLabel.Text = EmbeddedStringTable.GetString(1324699516);
		NameEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		NameEdit.Location = new Point(138, 25);
		NameEdit.Margin = new Padding(3, 4, 3, 4);
		NameEdit.Name = EmbeddedStringTable.GetString(1324699342);
		NameEdit.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		NameEdit.Properties.Appearance.Options.UseFont = true;
		NameEdit.Size = new Size(471, 25);
		NameEdit.TabIndex = 0;
		searchLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		searchLabel.AutoSizeMode = LabelAutoSizeMode.None;
		searchLabel.Location = new Point(14, 62);
		searchLabel.Margin = new Padding(3, 4, 3, 4);
		searchLabel.Name = EmbeddedStringTable.GetString(1324699289);
		searchLabel.Size = new Size(117, 25);
		searchLabel.TabIndex = 11;
		searchLabel.Text = EmbeddedStringTable.GetString(1324699268);
		searchCombo.Location = new Point(138, 60);
		searchCombo.Margin = new Padding(3, 4, 3, 4);
		searchCombo.Name = EmbeddedStringTable.GetString(1324696612);
		searchCombo.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		searchCombo.Properties.Appearance.Options.UseFont = true;
		searchCombo.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
		searchCombo.Properties.AppearanceDropDown.Options.UseFont = true;
		searchCombo.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		searchCombo.Properties.DropDownRows = 14;
		searchCombo.Size = new Size(336, 25);
		searchCombo.TabIndex = 1;
		base.AutoScaleDimensions = new SizeF(7f, 16f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.CancelButton = RightButton;
		base.ClientSize = new Size(622, 162);
		base.Margin = new Padding(3, 5, 3, 5);
		base.Name = EmbeddedStringTable.GetString(1324696598);
		base.Text = EmbeddedStringTable.GetString(1324696645);
		base.Shown += new EventHandler(OnShown);
		((ISupportInitialize)ButtonPanel).EndInit();
		ButtonPanel.ResumeLayout(false);
		((ISupportInitialize)ContentPanel).EndInit();
		ContentPanel.ResumeLayout(false);
		((ISupportInitialize)NameEdit.Properties).EndInit();
		((ISupportInitialize)searchCombo.Properties).EndInit();
		base.ResumeLayout(false);
	}

	public void SetExpanded(bool expanded)
	{
		isExpanded = expanded;
		base.Text = (isExpanded ? EmbeddedStringTable.GetString(1324696629) : EmbeddedStringTable.GetString(1324696645));
	}

	public void SetFilterValues(IEnumerable<string> values)
	{
		searchCombo.Properties.Items.Clear();
		foreach (string item in values)
		{
			searchCombo.Properties.Items.Add(item);
		}
		// The drop-down shows as many rows as there are items, replacing the designer's 14; an
		// empty list sets zero.
		searchCombo.Properties.DropDownRows = searchCombo.Properties.Items.Count;
	}
}
