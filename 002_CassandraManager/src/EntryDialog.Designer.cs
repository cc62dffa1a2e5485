internal partial class EntryDialog
{
    private System.ComponentModel.IContainer components = null;


    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    #region Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        nameLabel = new DevExpress.XtraEditors.LabelControl();
        valueEdit = new DevExpress.XtraEditors.TextEdit();
        legacyCheck = new DevExpress.XtraEditors.CheckEdit();
        nodeLabel = new DevExpress.XtraEditors.LabelControl();
        nodeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        sshCheck = new DevExpress.XtraEditors.CheckEdit();
        sslCheck = new DevExpress.XtraEditors.CheckEdit();
        switchModeButton = new DevExpress.XtraEditors.SimpleButton();
        importButton = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(ButtonPanel)).BeginInit();
        ButtonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(ContentPanel)).BeginInit();
        ContentPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(valueEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(legacyCheck.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(nodeCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(sshCheck.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(sslCheck.Properties)).BeginInit();
        SuspendLayout();
        // 
        // ButtonPanel
        // 
        ButtonPanel.Appearance.BackColor = System.Drawing.SystemColors.Control;
        ButtonPanel.Appearance.Options.UseBackColor = true;
        ButtonPanel.Controls.Add(importButton);
        ButtonPanel.Controls.Add(switchModeButton);
        ButtonPanel.Location = new System.Drawing.Point(0, 171);
        ButtonPanel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        ButtonPanel.Size = new System.Drawing.Size(622, 50);
        ButtonPanel.Controls.SetChildIndex(RightButton, 0);
        ButtonPanel.Controls.SetChildIndex(LeftButton, 0);
        ButtonPanel.Controls.SetChildIndex(switchModeButton, 0);
        ButtonPanel.Controls.SetChildIndex(importButton, 0);
        // 
        // ContentPanel
        // 
        ContentPanel.Controls.Add(sslCheck);
        ContentPanel.Controls.Add(sshCheck);
        ContentPanel.Controls.Add(nodeCombo);
        ContentPanel.Controls.Add(nodeLabel);
        ContentPanel.Controls.Add(legacyCheck);
        ContentPanel.Controls.Add(nameLabel);
        ContentPanel.Controls.Add(valueEdit);
        ContentPanel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        ContentPanel.Size = new System.Drawing.Size(622, 171);
        // 
        // LeftButton
        // 
        LeftButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        LeftButton.Appearance.Options.UseFont = true;
        LeftButton.Location = new System.Drawing.Point(409, 14);
        LeftButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        LeftButton.Size = new System.Drawing.Size(120, 25);
        LeftButton.TabIndex = 1;
        LeftButton.Text = "确定";
        // 
        // RightButton
        // 
        RightButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        RightButton.Appearance.Options.UseFont = true;
        RightButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        RightButton.Location = new System.Drawing.Point(535, 14);
        RightButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        RightButton.TabIndex = 2;
        // 
        // nameLabel
        // 
        nameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        nameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        nameLabel.Location = new System.Drawing.Point(14, 26);
        nameLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        nameLabel.Name = "nameLabel";
        nameLabel.Size = new System.Drawing.Size(117, 25);
        nameLabel.TabIndex = 0;
        nameLabel.Text = "会话名";
        // 
        // valueEdit
        // 
        valueEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        valueEdit.Location = new System.Drawing.Point(138, 25);
        valueEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        valueEdit.Name = "valueEdit";
        valueEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        valueEdit.Properties.Appearance.Options.UseFont = true;
        valueEdit.Size = new System.Drawing.Size(471, 25);
        valueEdit.TabIndex = 0;
        // 
        // legacyCheck
        // 
        legacyCheck.Location = new System.Drawing.Point(135, 96);
        legacyCheck.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        legacyCheck.Name = "legacyCheck";
        legacyCheck.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        legacyCheck.Properties.Appearance.Options.UseFont = true;
        legacyCheck.Properties.Caption = "仅显示 for cassandra 3.11.2 及以下的版本";
        legacyCheck.Size = new System.Drawing.Size(377, 21);
        legacyCheck.TabIndex = 2;
        // 
        // nodeLabel
        // 
        nodeLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        nodeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        nodeLabel.Location = new System.Drawing.Point(14, 62);
        nodeLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        nodeLabel.Name = "nodeLabel";
        nodeLabel.Size = new System.Drawing.Size(117, 25);
        nodeLabel.TabIndex = 11;
        nodeLabel.Text = "连接到节点";
        // 
        // nodeCombo
        // 
        nodeCombo.Location = new System.Drawing.Point(138, 60);
        nodeCombo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        nodeCombo.Name = "nodeCombo";
        nodeCombo.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        nodeCombo.Properties.Appearance.Options.UseFont = true;
        nodeCombo.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Segoe UI", 10F);
        nodeCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        nodeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        nodeCombo.Properties.DropDownRows=14;
        nodeCombo.Size = new System.Drawing.Size(241, 25);
        nodeCombo.TabIndex = 1;
        // 
        // sshCheck
        // 
        sshCheck.Location = new System.Drawing.Point(135, 129);
        sshCheck.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        sshCheck.Name = "sshCheck";
        sshCheck.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        sshCheck.Properties.Appearance.Options.UseFont = true;
        sshCheck.Properties.Caption = "启用SSH端口转发";
        sshCheck.Size = new System.Drawing.Size(156, 21);
        sshCheck.TabIndex = 3;
        // 
        // sslCheck
        // 
        sslCheck.Location = new System.Drawing.Point(350, 129);
        sslCheck.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        sslCheck.Name = "sslCheck";
        sslCheck.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        sslCheck.Properties.Appearance.Options.UseFont = true;
        sslCheck.Properties.Caption = "启用SSL";
        sslCheck.Size = new System.Drawing.Size(258, 21);
        sslCheck.TabIndex = 4;
        // 
        // switchModeButton
        // 
        switchModeButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        switchModeButton.Appearance.Options.UseFont = true;
        switchModeButton.Image = ImageResources4.GetBitmap17();
        switchModeButton.Location = new System.Drawing.Point(12, 14);
        switchModeButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        switchModeButton.Name = "switchModeButton";
        switchModeButton.Size = new System.Drawing.Size(120, 25);
        switchModeButton.TabIndex = 3;
        switchModeButton.Text = "切换用户模式";
        // 
        // importButton
        // 
        importButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        importButton.Appearance.Options.UseFont = true;
        importButton.Location = new System.Drawing.Point(283, 14);
        importButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        importButton.Name = "importButton";
        importButton.Size = new System.Drawing.Size(120, 25);
        importButton.TabIndex = 0;
        importButton.Text = "导入连接";
        // 
        // EntryDialog
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = RightButton;
        ClientSize = new System.Drawing.Size(622, 221);
        Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        Name = "EntryDialog";
        Text = EmbeddedStringTable.GetString(1324699387);
        Shown += EntryDialog_Shown;
        ((System.ComponentModel.ISupportInitialize)(ButtonPanel)).EndInit();
        ButtonPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(ContentPanel)).EndInit();
        ContentPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(valueEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(legacyCheck.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(nodeCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(sshCheck.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(sslCheck.Properties)).EndInit();
        ResumeLayout(false);
    }



    private DevExpress.XtraEditors.LabelControl nameLabel;
    public DevExpress.XtraEditors.TextEdit valueEdit;
    private DevExpress.XtraEditors.CheckEdit legacyCheck;
    private DevExpress.XtraEditors.ComboBoxEdit nodeCombo;
    private DevExpress.XtraEditors.LabelControl nodeLabel;
    private DevExpress.XtraEditors.CheckEdit sshCheck;
    private DevExpress.XtraEditors.CheckEdit sslCheck;
    private DevExpress.XtraEditors.SimpleButton switchModeButton;
    private DevExpress.XtraEditors.SimpleButton importButton;
    #endregion
}
