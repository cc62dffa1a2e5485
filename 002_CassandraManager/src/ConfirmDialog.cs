/*
 * Lets callers switch whether the designer-built OK and Cancel buttons carry a dialog result.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

sealed partial class ConfirmDialog : StatusPanel
{
    public ConfirmDialog()
    {
        InitializeComponent();
    }

    public bool IsBlocking()
    {
        // Only OkButton is read, because SetAccepted always sets both buttons together.
        return OkButton.DialogResult == DialogResult.None;
    }

    public void SetAccepted(bool isBlocking)
    {
        OkButton.DialogResult = isBlocking ? DialogResult.None : DialogResult.OK;
        CancelButton.DialogResult = isBlocking ? DialogResult.None : DialogResult.Cancel;
    }
}
