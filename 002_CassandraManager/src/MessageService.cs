/*
 * Opens message dialogs owned by the form that is active at call time. FormatThree shows an
 * informational message under a caller-given title. FormatTwo shows an error under a title taken
 * from the embedded string table.
 */
using System.Windows.Forms;

internal sealed class MessageService : INavigator
{
    public MessageService()
    {
    }

    public void FormatThree(string message, string buttonText = "OK", string title = "Information")
    {
        var dialog = new MessageDialog(Form.ActiveForm) { Text = title };
        dialog.LeftButton.Text = buttonText;
        dialog.ShowProgress(message);
    }

    public void FormatTwo(string message, string buttonText = "OK")
    {
        var dialog = new MessageDialog(Form.ActiveForm) { Text = EmbeddedStringTable.GetString(1324692062) };
        dialog.LeftButton.Text = buttonText;
        dialog.ShowError(message);
    }
}
