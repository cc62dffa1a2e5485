/*
 * Shows errors and yes/no questions in message dialogs owned by whichever form is active at the
 * time of the call. Exceptions show only their message, and the three-argument overload joins
 * message and details with a fixed separator.
 */
using System;
using System.Windows.Forms;

internal sealed class ErrorReporter2 : IErrorReporter
{
    public void ReportError(Exception exception)
    {
        var dialog = new MessageDialog(Form.ActiveForm);
        dialog.ShowError(exception.Message);
    }

    public void ReportError(string message)
    {
        var dialog = new MessageDialog(Form.ActiveForm);
        dialog.ShowError(message);
    }

    public void ReportError(string message, string details)
    {
        var dialog = new MessageDialog(Form.ActiveForm);
        dialog.ShowError(message + EmbeddedStringTable.GetString(1324691883) + details);
    }

    public bool Confirm(string message, string caption, string option)
    {
        var dialog = new MessageDialog4(Form.ActiveForm);
        dialog.Text = caption;
        return dialog.ConfirmYesNo(message);
    }
}
