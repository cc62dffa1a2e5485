/*
 * Empty WinForms user control with a light background and a fixed 229 by 78 size.
 */
using System.Windows.Forms;

internal class StatusPanel : UserControl
{
    public StatusPanel()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        SuspendLayout();

        BackColor = System.Drawing.SystemColors.ControlLightLight;
        Name = EmbeddedStringTable.GetString(1324677281);

        Size = new System.Drawing.Size(229, 78);

        ResumeLayout(false);
    }
}
