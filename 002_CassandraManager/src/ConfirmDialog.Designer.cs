using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

sealed partial class ConfirmDialog
{
    private System.ComponentModel.IContainer components;
    public SimpleButton OkButton;
    public SimpleButton CancelButton;
    public SimpleButton ActionButton;

    protected override void Dispose(bool isDisposing)
    {
        if (isDisposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(isDisposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDialog));
        ActionButton = new SimpleButton();
        CancelButton = new SimpleButton();
        OkButton = new SimpleButton();
        SuspendLayout();
        // 
        // btnAction
        // 
        resources.ApplyResources(ActionButton, "btnAction");
        ActionButton.Name = "btnAction";
        // 
        // btnCancel
        // 
        resources.ApplyResources(CancelButton, "btnCancel");
        CancelButton.DialogResult = DialogResult.Cancel;
        CancelButton.Name = "btnCancel";
        // 
        // btnOK
        // 
        resources.ApplyResources(OkButton, "btnOK");
        OkButton.DialogResult = DialogResult.OK;
        OkButton.Name = "btnOK";
        // 
        // DialogBackup
        // 
        resources.ApplyResources(this, "$this");
        Controls.Add(ActionButton);
        Controls.Add(CancelButton);
        Controls.Add(OkButton);
        Name = "DialogBackup";
        Load += (sender, e) => { };
        ResumeLayout(false);
    }
}
