/*
 * Designer layout for a TabbedDialog subclass: it only sizes, places and sets fonts on controls
 * inherited from the base, adding no behavior.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#nullable disable

internal class PreviewDialog : TabbedDialog
{
  private IContainer components;

  public PreviewDialog() => this.InitializeComponent();

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    ((ISupportInitialize) this.footerPanel).BeginInit();
    this.footerPanel.SuspendLayout();
    this.firstTabPage.SuspendLayout();
    ((ISupportInitialize) this.sidePicture).BeginInit();
    ((ISupportInitialize) this.contentPanel).BeginInit();
    this.contentPanel.SuspendLayout();
    ((ISupportInitialize) this.tabControl).BeginInit();
    this.tabControl.SuspendLayout();
    this.SuspendLayout();
    this.firstPageLabel.Appearance.Font = new Font("Tahoma", 10f);
    this.firstPageLabel.AutoSizeMode = LabelAutoSizeMode.Default;
    this.firstPageLabel.Margin = new Padding(4);
    ((Control) this.firstPageLabel).Size = new Size(154, 16);
    this.firstPageLabel.Text = "×ыэър ы÷хщъш :";
    this.thirdButton.Appearance.Font = new Font("Tahoma", 10f);
    this.thirdButton.Appearance.Options.UseFont = true;
    ((Control) this.thirdButton).Location = new Point(191, 13);
    ((Control) this.thirdButton).Size = new Size(75, 25);
    this.footerButton.Appearance.Font = new Font("Tahoma", 10f);
    this.footerButton.Appearance.Options.UseFont = true;
    ((Control) this.footerButton).Size = new Size(75, 25);
    this.secondaryButton.Appearance.Font = new Font("Tahoma", 10f);
    this.secondaryButton.Appearance.Options.UseFont = true;
    ((Control) this.secondaryButton).Location = new Point(110, 13);
    ((Control) this.secondaryButton).Size = new Size(75, 25);
    this.fourthButton.Appearance.Font = new Font("Tahoma", 10f);
    this.fourthButton.Appearance.Options.UseFont = true;
    ((Control) this.fourthButton).Location = new Point(272, 13);
    ((Control) this.fourthButton).Margin = new Padding(3, 3, 3, 3);
    ((Control) this.fourthButton).Size = new Size(75, 25);
    ((Control) this.footerPanel).Location = new Point(0, 407);
    ((Control) this.footerPanel).Margin = new Padding(4);
    ((Control) this.footerPanel).Size = new Size(665, 50);
    ((Control) this.firstTabPage).Margin = new Padding(4);
    this.firstTabPage.Size = new Size(483, 358);
    ((Control) this.sidePicture).Location = new Point(2, 2);
    ((Control) this.sidePicture).Margin = new Padding(4);
    ((Control) this.sidePicture).Size = new Size(178, 358);
    this.sidePicture.SizeMode = PictureBoxSizeMode.Normal;
    ((Control) this.contentPanel).Margin = new Padding(4);
    ((Control) this.contentPanel).Size = new Size(665, 362);
    ((Control) this.tabControl).Location = new Point(180, 2);
    ((Control) this.tabControl).Margin = new Padding(4);
    ((Control) this.tabControl).Size = new Size(483, 358);
    ((Control) this.secondTabPage).Margin = new Padding(4);
    this.secondTabPage.Size = new Size(433, 360);
    this.primaryButton.Appearance.Font = new Font("Tahoma", 10f);
    this.primaryButton.Appearance.Options.UseFont = true;
    ((Control) this.primaryButton).Location = new Point(29, 13);
    ((Control) this.primaryButton).Size = new Size(75, 25);
    this.titleLabel.Appearance.Font = new Font("Tahoma", 10f);
    ((Control) this.titleLabel).Margin = new Padding(4);
    ((Control) this.titleLabel).Padding = new Padding(20, 18, 20, 18);
    ((Control) this.titleLabel).Size = new Size(600, 45);
    this.countLabel.Appearance.Font = new Font("Tahoma", 10f);
    ((Control) this.countLabel).Location = new Point(600, 0);
    ((Control) this.countLabel).Margin = new Padding(4);
    this.ClientSize = new Size(665, 457);
    this.Margin = new Padding(4);
    this.Name = "_btns";
    ((ISupportInitialize) this.footerPanel).EndInit();
    this.footerPanel.ResumeLayout(false);
    this.firstTabPage.ResumeLayout(false);
    this.firstTabPage.PerformLayout();
    ((ISupportInitialize) this.sidePicture).EndInit();
    ((ISupportInitialize) this.contentPanel).EndInit();
    this.contentPanel.ResumeLayout(false);
    ((ISupportInitialize) this.tabControl).EndInit();
    this.tabControl.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
