using System;
using System.Windows.Forms;

/// <summary>
/// Asks for one line of text under a prompt. OK (the left button) stays disabled while the text is
/// empty, unless empty text is allowed.
/// </summary>
internal sealed class InputDialog : ButtonDialog
{
	private readonly DevExpress.XtraEditors.LabelControl promptLabel;
	private readonly DevExpress.XtraEditors.TextEdit valueEdit;
	private bool allowEmpty;

	public InputDialog(Form owner) : base(owner)
	{
		promptLabel = new DevExpress.XtraEditors.LabelControl();
		promptLabel.Location = new System.Drawing.Point(12, 14);
		valueEdit = new DevExpress.XtraEditors.TextEdit();
		valueEdit.Location = new System.Drawing.Point(12, 40);
		valueEdit.Width = 480;
		valueEdit.EditValueChanged += OnValueChanged;
		ContentPanel.Controls.Add(promptLabel);
		ContentPanel.Controls.Add(valueEdit);
		LeftButton.DialogResult = DialogResult.OK;
		RightButton.DialogResult = DialogResult.Cancel;
		AcceptButton = LeftButton;
		CancelButton = RightButton;
	}

	public void SetAllowEmpty(bool value)
	{
		allowEmpty = value;
		UpdateButtons();
	}

	/// <summary>
	/// value is replaced only when the dialog is accepted.
	/// </summary>
	public bool PromptForValue(string caption, string prompt, ref string value)
	{
		Text = caption;
		promptLabel.Text = prompt;
		valueEdit.Text = value;
		UpdateButtons();
		if (ShowDialogOwned() != DialogResult.OK)
		{
			return false;
		}
		value = valueEdit.Text;
		return true;
	}

	private void OnValueChanged(object sender, EventArgs e)
	{
		UpdateButtons();
	}

	private void UpdateButtons()
	{
		LeftButton.Enabled = allowEmpty || !string.IsNullOrEmpty(valueEdit.Text);
	}
}
