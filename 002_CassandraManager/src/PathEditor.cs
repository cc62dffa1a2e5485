/*
 * A path text box paired with a browse button that opens either a save or an open file dialog,
 * depending on the saveMode flag, and writes the chosen file back into the text box. The setters
 * keep the filter, default extension and starting folder the same in both dialogs. The getters
 * read from whichever dialog the current mode selects.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#nullable disable

internal sealed class PathEditor : StatusPanel {
  private bool saveMode;
  private IContainer components;
  private SimpleButton browseButton;
  private OpenFileDialog openFileDialog;
  private SaveFileDialog saveFileDialog;

  public TextEdit pathEditor;

  public PathEditor()
  {
    this.InitializeComponent();
    // Mirrors the text box's enabled state onto the browse button, as the next handler does for
    // visibility.
    this.pathEditor.EnabledChanged += (EventHandler) ((sender, _) => this.browseButton.Enabled = this.pathEditor.Enabled);
    this.pathEditor.VisibleChanged += new EventHandler(this.OnPathEditorVisibleChanged);
  }

  private void OnPathEditorVisibleChanged(object sender, EventArgs _) => this.browseButton.Visible = this.pathEditor.Visible;

  public TextEdit GetPathEditor() => this.pathEditor;

  public string GetPath() => this.pathEditor.Text;

  public void SetPath(string value) {
    this.pathEditor.Text = value;
    // An empty path keeps the dialogs' current starting folders.
    if (value == string.Empty) {
      return;
    }
    try {
      // Multi-selected paths are stored joined by ';', so only the first entry sets the folder:
      // "C:\a\x.cql;C:\b\y.cql" starts both dialogs in C:\a. A string of only separators falls
      // back to the whole value.
      string str = ((IEnumerable<string>) value.Split(new char[1]
      {
       ';'
      }, StringSplitOptions.RemoveEmptyEntries)).FirstOrDefault<string>() ?? value;
      this.openFileDialog.InitialDirectory = Path.GetDirectoryName(str);
      this.saveFileDialog.InitialDirectory = this.openFileDialog.InitialDirectory;
    }
    catch (ArgumentException) {}
    catch (PathTooLongException) {}
  }

  public string GetFilter() => this.saveMode ? this.saveFileDialog.Filter : this.openFileDialog.Filter;

  public void SetFilter(string value) {
    this.openFileDialog.Filter = HiddenText.ToFilter(value);
    this.saveFileDialog.Filter = HiddenText.ToFilter(value);
  }

  public string GetDefaultExt() => this.saveMode ? this.saveFileDialog.DefaultExt : this.openFileDialog.DefaultExt;

  public void SetDefaultExt(string value) {
    this.openFileDialog.DefaultExt = value;
    this.saveFileDialog.DefaultExt = value;
  }

  public bool IsSaveMode() => this.saveMode;

  /// <summary>
  /// The browse button's icon changes to show which dialog the next click will open.
  /// </summary>
  public void SetSaveMode(bool value) {
    this.saveMode = value;
    this.browseButton.Image = (Image) (this.saveMode ? ImageResources3.ErrorIcon() : ImageResources3.InfoIcon());
  }

  public string GetInitialDirectory() => this.saveMode ? this.saveFileDialog.InitialDirectory : this.openFileDialog.InitialDirectory;

  public void SetInitialDirectory(string value) {
    this.openFileDialog.InitialDirectory = value;
    this.saveFileDialog.InitialDirectory = value;
  }

  /// <summary>
  /// Only the open dialog supports this, so it has no effect in save mode.
  /// </summary>
  [DefaultValue(false)]
  public bool MultiSelect {
    get => this.openFileDialog.Multiselect;
    set => this.openFileDialog.Multiselect = value;
  }

  protected override void Dispose(bool disposing) {
    if (disposing && this.components != null) {
      this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// The click handler first copies the current text into both dialogs' FileName. A cancelled
  /// dialog leaves the text untouched. With multi-select, the chosen files are joined by ';', the
  /// same format SetPath splits.
  /// </summary>
  private void InitializeComponent() {
    this.openFileDialog = new OpenFileDialog();
    this.saveFileDialog = new SaveFileDialog();
    this.browseButton = new SimpleButton();
    this.pathEditor = new TextEdit();
    ((ISupportInitialize) this.pathEditor.Properties).BeginInit();
    this.SuspendLayout();
    this.openFileDialog.Filter = "All Files (*)|*|.CQL files (*.cql)|*.cql|SQL files (*.sql)|*.sql|Database files (*.mdb)|*.mdb";
    this.saveFileDialog.OverwritePrompt = false;
    this.browseButton.Appearance.Font = new Font("Tahoma", 10f);
    this.browseButton.Appearance.Options.UseFont = true;
    this.browseButton.CausesValidation = false;
    this.browseButton.Dock = DockStyle.Right;
    this.browseButton.Image = (Image) ImageResources3.InfoIcon();
    this.browseButton.ImageLocation = ImageLocation.MiddleCenter;
    this.browseButton.Location = new Point(409, 0);
    this.browseButton.Name = "simpleButtonDir";
    this.browseButton.Size = new Size(21, 25);
    this.browseButton.TabIndex = 14;
    this.browseButton.Click += (EventHandler) ((_, _) => {
      if (this.pathEditor.Text != string.Empty) {
        this.openFileDialog.FileName = this.pathEditor.Text;
        this.saveFileDialog.FileName = this.pathEditor.Text;
      }
      if (this.saveMode) {
        if (this.saveFileDialog.ShowDialog() != DialogResult.OK) {
          return;
        }
        this.pathEditor.Text = this.saveFileDialog.FileName;
      }
      else {
        if (this.openFileDialog.ShowDialog() != DialogResult.OK) {
          return;
        }
        if (this.openFileDialog.Multiselect) {
          System.Text.StringBuilder stringBuilder = new();
          foreach (string fileName in this.openFileDialog.FileNames) {
            if (stringBuilder.Length != 0) {
              stringBuilder.Append(';');
            }
            stringBuilder.Append(fileName);
          }
          this.pathEditor.Text = stringBuilder.ToString();
        }
        else {
          this.pathEditor.Text = this.openFileDialog.FileName;
        }
      }
    });
    this.pathEditor.Dock = DockStyle.Fill;
    this.pathEditor.EditValue = (object) string.Empty;
    this.pathEditor.Location = new Point(0, 0);
    this.pathEditor.Name = "textEditDir";
    this.pathEditor.Properties.Appearance.Font = new Font("Tahoma", 10f);
    this.pathEditor.Properties.Appearance.Options.UseFont = true;
    this.pathEditor.Properties.Appearance.Options.UseTextOptions = true;
    this.pathEditor.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
    this.pathEditor.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
    this.pathEditor.Properties.AppearanceFocused.Options.UseTextOptions = true;
    this.pathEditor.Properties.AppearanceFocused.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
    this.pathEditor.Properties.AppearanceFocused.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
    this.pathEditor.Properties.AutoHeight = false;
    this.pathEditor.Size = new Size(409, 25);
    this.pathEditor.TabIndex = 15;
    this.Controls.Add((Control) this.pathEditor);
    this.Controls.Add((Control) this.browseButton);
    this.Name = "Dirs";
    this.Size = new Size(430, 25);
    ((ISupportInitialize) this.pathEditor.Properties).EndInit();
    this.ResumeLayout(false);
  }
}
