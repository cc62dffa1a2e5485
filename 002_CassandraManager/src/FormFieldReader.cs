using System;

/// <summary>
/// Helper library for MessageBoxes on desktop
/// </summary>
internal sealed class FormFieldReader : IKeyedLookup
{
	public FormFieldReader()
	{
	}

	/// <summary>
	/// Shows a yes/no/cancel question dialog
	/// </summary>
	public PromptResult Ask(string message)
	{
		MessageDialog4 dialog = new MessageDialog4(System.Windows.Forms.Form.ActiveForm);

		return getResult(dialog.ShowYesNoCancel(message));
	}

	/// <summary>
	/// Shows a yes/no confirmation dialog
	/// </summary>
	public bool Confirm(string message)
	{
		MessageDialog4 dialog = new MessageDialog4(System.Windows.Forms.Form.ActiveForm);

		return dialog.ConfirmYesNo(message);
	}

	/// <summary>
	/// Converts the dialog choice to a prompt result
	/// </summary>
	private static PromptResult getResult(DialogChoice state)
	{
		switch (state)
		{
			case DialogChoice.No: return PromptResult.No;
			case DialogChoice.Yes: return PromptResult.Yes;
			case DialogChoice.OK: return PromptResult.OK;
		}

		throw new ArgumentOutOfRangeException();
	}
}
