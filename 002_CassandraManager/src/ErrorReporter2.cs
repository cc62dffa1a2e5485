using System;
using System.Windows.Forms;

/// <summary>
/// Every dialog is owned by Form.ActiveForm, which is null when no form of this application has
/// focus.
/// </summary>
internal sealed class ErrorReporter2 : IErrorReporter
{
    public void ShowError(Exception exception)
    {
        var dialog = new MessageDialog5(Form.ActiveForm);
        dialog.ShowMessage(exception);
    }

    public void ShowError(string message)
    {
        var dialog = new MessageDialog5(Form.ActiveForm);
        dialog.ShowMessage(message);
    }

    public void ShowError(string message, string details)
    {
        var dialog = new MessageDialog5(Form.ActiveForm);
        // Message and details are joined by a fixed separator into one text.
        dialog.ShowMessage(message + EmbeddedStringTable.GetString(1324691883) + details);
    }

    public bool Confirm(string message, string caption, string option)
    {
        var dialog = new MessageDialog5(Form.ActiveForm);
        return dialog.Ask(message, caption, option);
    }
}
