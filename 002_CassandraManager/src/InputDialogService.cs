/*
 * Shows an input dialog owned by the active form and returns the result of PromptForValue, which
 * receives value by reference.
 */
using System.Windows.Forms;

internal sealed class InputDialogService : InputService
{
    public InputDialogService()
    {
    }

    public bool TryMatch(string caption, string prompt, ref string value, bool allowEmpty = false)
    {
        // Form.ActiveForm is null when no form of the application is active.
        InputDialog dialog = new InputDialog(Form.ActiveForm);
        dialog.SetAllowEmpty(allowEmpty);
        return dialog.PromptForValue(caption, prompt, ref value);
    }
}
