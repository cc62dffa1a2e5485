/*
 * A StatusPanel with a DevExpress text box and a docked button. Clicking the button opens a folder
 * browser that starts at the current text when that text is not empty, and writes the chosen
 * folder back. GetPath and SetPath read and write the text directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

internal sealed class FolderPathEditor : StatusPanel
{
    private IContainer components;
    public TextEdit PathEdit;
    private SimpleButton browseButton;
    private FolderBrowserDialog folderBrowserDialog;

    public FolderPathEditor()
    {
        InitializeComponent();
        folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
    }

    public TextEdit GetPathEdit()
    {
        return PathEdit;
    }

    public string GetPath()
    {
        return PathEdit.Text;
    }

    public void SetPath(string path)
    {
        PathEdit.Text = path;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        browseButton = new SimpleButton();
        PathEdit = new TextEdit();
        folderBrowserDialog = new FolderBrowserDialog();
        ((ISupportInitialize)(PathEdit.Properties)).BeginInit();
        SuspendLayout();

        browseButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        browseButton.Appearance.Options.UseFont = true;
        browseButton.CausesValidation = false;
        browseButton.Dock = DockStyle.Right;
        browseButton.Image = ImageResources3.WarningIcon();
        browseButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        browseButton.Location = new System.Drawing.Point(409, 0);
        browseButton.Name = EmbeddedStringTable.GetString(1324677784);
        browseButton.Size = new System.Drawing.Size(21, 25);
        browseButton.TabIndex = 14;
        browseButton.Click += delegate
                                  {
                                      if (PathEdit.Text != string.Empty)
                                      {
                                          folderBrowserDialog.SelectedPath = PathEdit.Text;
                                      }
                                      if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                                      {
                                          PathEdit.Text =
                                              folderBrowserDialog.SelectedPath;
                                      }
                                  };

        PathEdit.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        PathEdit.Location = new System.Drawing.Point(0, 0);
        PathEdit.Name = EmbeddedStringTable.GetString(1324677766);
        PathEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        PathEdit.Properties.Appearance.Options.UseFont = true;
        PathEdit.Size = new System.Drawing.Size(409, 25);
        PathEdit.TabIndex = 13;

        folderBrowserDialog.ShowNewFolderButton = false;

        Controls.Add(browseButton);
        Controls.Add(PathEdit);
        Name = EmbeddedStringTable.GetString(1324677751);
        Size = new System.Drawing.Size(430, 25);
        ((ISupportInitialize)(PathEdit.Properties)).EndInit();
        ResumeLayout(false);
    }
}
