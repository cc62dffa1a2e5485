using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

sealed class OptionsPanel : StatusPanel {
    private IContainer components;
    private LabelControl titleLabel;
    private PathEditor topTextEditor;
    private CheckEdit topCheckBox;
    private PathEditor bottomTextEditor;
    private LabelControl bottomLabel;
    private CheckEdit bottomCheckBox;
    private LabelControl noteLabel;


    public OptionsPanel() {
        InitializeComponent();
    }


    public TextEdit GetTopText() {
        return topTextEditor.GetPathEditor();
    }

    public CheckEdit GetTopCheckBox() {
        return topCheckBox;
    }

    public TextEdit GetBottomText() {
        return bottomTextEditor.GetPathEditor();
    }

    public LabelControl GetBottomLabel() {
        return bottomLabel;
    }

    public CheckEdit GetBottomCheckBox() {
        return bottomCheckBox;
    }

    public LabelControl GetNoteLabel() {
        return noteLabel;
    }
    
    
    protected override void Dispose(bool a) {
        if (a && components != null) {
            components.Dispose();
        }
        
        base.Dispose(a);
    }

    private void InitializeComponent() {
        titleLabel = new LabelControl();
        topCheckBox = new CheckEdit();
        bottomLabel = new LabelControl();
        bottomCheckBox = new CheckEdit();
        noteLabel = new LabelControl();
        bottomTextEditor = new PathEditor();
        topTextEditor = new PathEditor();
        ((ISupportInitialize)topCheckBox.Properties).BeginInit();
        ((ISupportInitialize)bottomCheckBox.Properties).BeginInit();
        SuspendLayout();
        // 
        // titleLabel
        // 
        titleLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        titleLabel.Location = new System.Drawing.Point(14, 16);
        titleLabel.Margin = new System.Windows.Forms.Padding(5);
        titleLabel.Name = EmbeddedStringTable.GetString(1324639481);
        titleLabel.Size = new System.Drawing.Size(54, 16);
        titleLabel.TabIndex = 0;
        titleLabel.Text = EmbeddedStringTable.GetString(1324639466);
        // 
        // topCheckBox
        // 
        topCheckBox.Location = new System.Drawing.Point(12, 76);
        topCheckBox.Margin = new System.Windows.Forms.Padding(5);
        topCheckBox.Name = EmbeddedStringTable.GetString(1324639452);
        topCheckBox.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        topCheckBox.Properties.Appearance.Options.UseFont = true;
        topCheckBox.Properties.Caption = EmbeddedStringTable.GetString(1324639438);
        topCheckBox.Size = new System.Drawing.Size(523, 21);
        topCheckBox.TabIndex = 3;
        // 
        // bottomLabel
        // 
        bottomLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        bottomLabel.Location = new System.Drawing.Point(40, 111);
        bottomLabel.Margin = new System.Windows.Forms.Padding(5);
        bottomLabel.Name = EmbeddedStringTable.GetString(1324639377);
        bottomLabel.Size = new System.Drawing.Size(41, 16);
        bottomLabel.TabIndex = 4;
        bottomLabel.Text = EmbeddedStringTable.GetString(1324639361);
        // 
        // bottomCheckBox
        // 
        bottomCheckBox.Location = new System.Drawing.Point(12, 45);
        bottomCheckBox.Margin = new System.Windows.Forms.Padding(5);
        bottomCheckBox.Name = EmbeddedStringTable.GetString(1324639374);
        bottomCheckBox.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        bottomCheckBox.Properties.Appearance.Options.UseFont = true;
        bottomCheckBox.Properties.Caption = EmbeddedStringTable.GetString(1324639333);
        bottomCheckBox.Size = new System.Drawing.Size(649, 21);
        bottomCheckBox.TabIndex = 2;
        // 
        // noteLabel
        // 
        noteLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        noteLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
        noteLabel.Location = new System.Drawing.Point(14, 140);
        noteLabel.Margin = new System.Windows.Forms.Padding(5);
        noteLabel.Name = EmbeddedStringTable.GetString(1324639298);
        noteLabel.Size = new System.Drawing.Size(647, 32);
        noteLabel.TabIndex = 6;
        noteLabel.Text = EmbeddedStringTable.GetString(1324639281);
        // 
        // bottomTextEditor
        // 
        bottomTextEditor.BackColor = System.Drawing.SystemColors.ControlLightLight;
        bottomTextEditor.SetPath(string.Empty);
        bottomTextEditor.SetFilter(EmbeddedStringTable.GetString(1324639621));
        bottomTextEditor.SetInitialDirectory(string.Empty);
        bottomTextEditor.Location = new System.Drawing.Point(131, 107);
        bottomTextEditor.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        bottomTextEditor.Name = EmbeddedStringTable.GetString(1324639576);
        bottomTextEditor.SetSaveMode(true);
        bottomTextEditor.Size = new System.Drawing.Size(530, 23);
        bottomTextEditor.TabIndex = 5;
        // 
        // topTextEditor
        // 
        topTextEditor.BackColor = System.Drawing.SystemColors.ControlLightLight;
        topTextEditor.SetPath(string.Empty);
        topTextEditor.SetFilter(EmbeddedStringTable.GetString(1324677847));
        topTextEditor.SetInitialDirectory(string.Empty);
        topTextEditor.Location = new System.Drawing.Point(131, 12);
        topTextEditor.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        topTextEditor.Name = EmbeddedStringTable.GetString(1324639560);
        topTextEditor.SetSaveMode(false);
        topTextEditor.Size = new System.Drawing.Size(530, 23);
        topTextEditor.TabIndex = 1;
        // 
        // OptionsPanel
        // 
        Controls.Add(noteLabel);
        Controls.Add(bottomCheckBox);
        Controls.Add((System.Windows.Forms.Control)bottomTextEditor);
        Controls.Add(bottomLabel);
        Controls.Add(topCheckBox);
        Controls.Add((System.Windows.Forms.Control)topTextEditor);
        Controls.Add(titleLabel);
        Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        Name = EmbeddedStringTable.GetString(1324639549);
        Size = new System.Drawing.Size(973, 341);
        ((ISupportInitialize)topCheckBox.Properties).EndInit();
        ((ISupportInitialize)bottomCheckBox.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
