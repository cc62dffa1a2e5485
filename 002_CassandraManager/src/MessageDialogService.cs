/*
 * Wraps one MessageDialog owned by the active form. ShowMessage creates the dialog, the other
 * members read or change it, and Close hides it and clears the reference.
 */
using System.Windows.Forms;

internal sealed class MessageDialogService : ILogger
{
    private MessageDialog dialog;

    public MessageDialogService()
    {
    }

    public void ShowMessage(string text, string buttonText = "OK", string caption = "Information")
    {
        // Each call builds a new dialog and replaces the stored reference without closing the
        // earlier dialog.
        MessageDialog newDialog = new MessageDialog(Form.ActiveForm) { Text = caption };
        newDialog.LeftButton.Text = buttonText;
        this.dialog = newDialog;
        this.dialog.ShowProgress(text);
    }

    /// <summary>
    /// Every member except ShowMessage dereferences the field, so ShowMessage must run first, and
    /// again after Close.
    /// </summary>
    public void Close()
    {
        this.dialog.HideAndClose();
        this.dialog = null;
    }

    public string GetResult()
    {
        return this.dialog.GetMessage();
    }

    public void SetTitle(string value)
    {
        this.dialog.SetMessage(value);
    }

    public string GetName()
    {
        return this.dialog.Text;
    }

    public void SetName(string value)
    {
        this.dialog.Text = value;
    }
}
