/*
 * A code editor form set to JavaScript highlighting, with an image list loaded from embedded
 * resources and owned by the components container.
 */
using FastColoredTextBoxNS;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class CodeEditorForm : CodeEditor
{
    private IContainer components;
    private System.Windows.Forms.ImageList imageList;
    public CodeEditorForm()
    {
        InitializeComponent();
        // The language is set after InitializeComponent so the editor already exists.
        GetEditor().Language = FastColoredTextBoxNS.Language.JS;
    }

    protected override void Dispose(bool disposing)
    {
        // The image list is disposed along with the container it was registered with.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeEditorForm));
        imageList = new System.Windows.Forms.ImageList(components);
        SuspendLayout();
        imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(EmbeddedStringTable.GetString(1324642780));
        imageList.TransparentColor = System.Drawing.Color.Transparent;
        imageList.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324648979));
        imageList.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324649063));
        Name = EmbeddedStringTable.GetString(1324642751);
        ResumeLayout(false);
    }
}
