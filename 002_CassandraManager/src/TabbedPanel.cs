/*
 * A control holding one borderless XtraTabControl with a single page, anchored on all sides so it
 * resizes with the panel. The public fields let callers fill it.
 */
using DevExpress.XtraTab;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#nullable disable

internal sealed class TabbedPanel : ShortcutHostControl {
  private IContainer components;

  public XtraTabControl tabControl;

  public XtraTabPage tabPage;

  public TabbedPanel() => this.InitializeComponent();

  protected override void Dispose(bool disposing) {
    if (disposing && this.components != null) {
      this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    this.tabControl = new XtraTabControl();
    this.tabPage = new XtraTabPage();
    ((ISupportInitialize) this.tabControl).BeginInit();
    this.tabControl.SuspendLayout();
    this.SuspendLayout();
    this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.tabControl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
    this.tabControl.HeaderOrientation = TabOrientation.Horizontal;
    this.tabControl.Location = new Point(9, 9);
    this.tabControl.Name = "TabBtnsModern";
    this.tabControl.PaintStyleName = "DefaultNoBorders";
    this.tabControl.SelectedTabPage = this.tabPage;
    this.tabControl.Size = new Size(445, 328);
    this.tabControl.TabIndex = 0;
    this.tabControl.TabPages.AddRange(new XtraTabPage[1]
    {
      this.tabPage
    });
    this.tabPage.Name = "_btns";
    this.tabPage.Size = new Size(439, 302);
    this.tabPage.Text = "Btns";
    this.Controls.Add((Control) this.tabControl);
    this.Name = "Btns";
    this.Size = new Size(461, 343);
    ((ISupportInitialize) this.tabControl).EndInit();
    this.tabControl.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
