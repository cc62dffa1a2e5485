using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

// ReSharper disable once CheckNamespace
internal sealed partial class EntryEditor
{
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private PanelControl modePanel = null;
    private PanelControl entryPanel = null;
    private TreeList entryList = null;
    private TreeListColumn entryColumn = null;
    private SimpleButton removeButton = null;
    private SimpleButton addButton = null;
    public SpinEdit Port = null;
    private LabelControl portLabel = null;
    public ComboBoxEdit entryCombo = null;
    private LabelControl entryLabel = null;
    public ComboBoxEdit modeCombo = null;
    private LabelControl modeLabel = null;
    private PanelControl filePanel = null;
    private SimpleButton browseButton = null;
    public TextEdit FilePath = null;
    public LabelControl filePathLabel = null;
    private PanelControl optionsPanel = null;
    private LabelControl timeoutUnitLabel = null;
    public SpinEdit Timeout = null;
    private LabelControl timeoutLabel = null;
    public CheckEdit UseCredentials = null;
    public LabelControl passwordLabel = null;
    public TextEdit Password = null;
    public LabelControl userNameLabel = null;
    public TextEdit UserName = null;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    public ComboBoxEdit SecondaryCombo;
    private LabelControl secondaryLabel;

    private void InitializeComponent()
    {
        modePanel = new PanelControl();
        modeCombo = new ComboBoxEdit();
        modeLabel = new LabelControl();
        entryPanel = new PanelControl();
        entryList = new TreeList();
        entryColumn = new TreeListColumn();
        removeButton = new SimpleButton();
        addButton = new SimpleButton();
        Port = new SpinEdit();
        portLabel = new LabelControl();
        entryCombo = new ComboBoxEdit();
        entryLabel = new LabelControl();
        filePanel = new PanelControl();
        browseButton = new SimpleButton();
        FilePath = new TextEdit();
        filePathLabel = new LabelControl();
        optionsPanel = new PanelControl();
        timeoutUnitLabel = new LabelControl();
        Timeout = new SpinEdit();
        timeoutLabel = new LabelControl();
        UseCredentials = new CheckEdit();
        passwordLabel = new LabelControl();
        Password = new TextEdit();
        userNameLabel = new LabelControl();
        UserName = new TextEdit();
        openFileDialog = new OpenFileDialog();
        SecondaryCombo = new ComboBoxEdit();
        secondaryLabel = new LabelControl();
        ((System.ComponentModel.ISupportInitialize)(modePanel)).BeginInit();
        modePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(modeCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(entryPanel)).BeginInit();
        entryPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)entryList).BeginInit();
        ((System.ComponentModel.ISupportInitialize)Port.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)entryCombo.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)filePanel).BeginInit();
        filePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)FilePath.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)optionsPanel).BeginInit();
        optionsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)Timeout.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)UseCredentials.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)Password.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)UserName.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)SecondaryCombo.Properties).BeginInit();
        SuspendLayout();
        // 
        // modePanel
        // 
        modePanel.BorderStyle = BorderStyles.NoBorder;
        modePanel.Controls.Add(modeCombo);
        modePanel.Controls.Add(modeLabel);
        modePanel.Dock = DockStyle.Top;
        modePanel.Location = new Point(0, 0);
        modePanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        modePanel.LookAndFeel.UseDefaultLookAndFeel = false;
        modePanel.Name = EmbeddedStringTable.GetString(1324711207);
        modePanel.Size = new Size(405, 33);
        modePanel.TabIndex = 0;
        // 
        // modeCombo
        // 
        modeCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        modeCombo.EditValue = string.Empty;
        modeCombo.Location = new Point(96, 0);
        modeCombo.Margin = new Padding(4);
        modeCombo.Name = EmbeddedStringTable.GetString(1324711196);
        modeCombo.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        modeCombo.Properties.Appearance.Options.UseFont = true;
        modeCombo.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        modeCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        modeCombo.Size = new Size(309, 25);
        modeCombo.TabIndex = 1;
        modeCombo.SelectedIndexChanged += OnModeChanged;
        // 
        // modeLabel
        // 
        modeLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        modeLabel.Location = new Point(0, 4);
        modeLabel.Margin = new Padding(4);
        modeLabel.Name = EmbeddedStringTable.GetString(1324711673);
        modeLabel.Size = new Size(61, 16);
        modeLabel.TabIndex = 2;
        modeLabel.Text = EmbeddedStringTable.GetString(1324711662);
        // 
        // entryPanel
        // 
        entryPanel.BorderStyle = BorderStyles.NoBorder;
        entryPanel.Controls.Add(entryList);
        entryPanel.Controls.Add(removeButton);
        entryPanel.Controls.Add(addButton);
        entryPanel.Controls.Add(Port);
        entryPanel.Controls.Add(portLabel);
        entryPanel.Controls.Add(entryCombo);
        entryPanel.Controls.Add(entryLabel);
        entryPanel.Dock = DockStyle.Top;
        entryPanel.Location = new Point(0, 33);
        entryPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        entryPanel.LookAndFeel.UseDefaultLookAndFeel = false;
        entryPanel.Name = EmbeddedStringTable.GetString(1324711617);
        entryPanel.Size = new Size(405, 158);
        entryPanel.TabIndex = 1;
        // 
        // entryList
        // 
        entryList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        entryList.Appearance.HeaderPanel.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        entryList.Appearance.HeaderPanel.Options.UseFont = true;
        entryList.Appearance.Row.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        entryList.Appearance.Row.Options.UseFont = true;
        entryList.Columns.AddRange(new[] { entryColumn });
        entryList.Location = new Point(64, 31);
        entryList.Name = EmbeddedStringTable.GetString(1324711631);
        entryList.OptionsBehavior.Editable = false;
        entryList.OptionsMenu.EnableColumnMenu = false;
        entryList.OptionsMenu.EnableFooterMenu = false;
        entryList.OptionsSelection.EnableAppearanceFocusedCell = false;
        entryList.OptionsView.ShowColumns = false;
        entryList.OptionsView.ShowIndicator = false;
        entryList.OptionsView.ShowRoot = false;
        entryList.Size = new Size(273, 94);
        entryList.TabIndex = 10;
        entryList.FocusedNodeChanged += OnFocusedNodeChanged;
        // 
        // entryColumn
        // 
        entryColumn.Caption = EmbeddedStringTable.GetString(1324671879);
        entryColumn.FieldName = EmbeddedStringTable.GetString(1324671879);
        entryColumn.MinWidth = 33;
        entryColumn.Name = EmbeddedStringTable.GetString(1324711613);
        entryColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
        entryColumn.Visible = true;
        entryColumn.VisibleIndex = 0;
        entryColumn.Width = 215;
        // 
        // removeButton
        // 
        removeButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        removeButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        removeButton.Appearance.Options.UseFont = true;
        removeButton.Location = new Point(344, 31);
        removeButton.Name = EmbeddedStringTable.GetString(1324711595);
        removeButton.Size = new Size(61, 25);
        removeButton.TabIndex = 11;
        removeButton.Text = EmbeddedStringTable.GetString(1324711577);
        removeButton.Click += (sender, e) =>
        {
            if (entryList.FocusedNode == null) return;

            suppressFocusUpdate = true;
            try
            {
                var node = entryList.FocusedNode.NextNode ?? entryList.FocusedNode.PrevNode;
                entryList.DeleteNode(entryList.FocusedNode);
                entryList.SetFocusedNode(node);
            }
            finally
            {
                suppressFocusUpdate = false;
            }
            NotifyChanged();
            itemsChanged?.Invoke();
        };
        // 
        // addButton
        // 
        addButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        addButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        addButton.Appearance.Options.UseFont = true;
        addButton.Location = new Point(344, 0);
        addButton.Name = EmbeddedStringTable.GetString(1324711556);
        addButton.Size = new Size(61, 25);
        addButton.TabIndex = 9;
        addButton.Text = EmbeddedStringTable.GetString(1324673550);
        addButton.Click += OnAddClick;
        // 
        // Port
        // 
        Port.EditValue = 9160m;
        Port.Location = new Point(64, 132);
        Port.Margin = new Padding(4);
        Port.Name = EmbeddedStringTable.GetString(1324711537);
        Port.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        Port.Properties.Appearance.Options.UseFont = true;
        Port.Properties.Buttons.AddRange(new[] { new EditorButton() });
        Port.Properties.IsFloatValue = false;
        Port.Properties.Mask.EditMask = EmbeddedStringTable.GetString(1324650866);
        Port.Properties.MaxValue = 60000;
        Port.Properties.MinValue = 1;
        Port.Size = new Size(100, 25);
        Port.TabIndex = 13;
        Port.ValueChanged += OnValueChanged;
        // 
        // portLabel
        // 
        portLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        portLabel.Location = new Point(0, 135);
        portLabel.Margin = new Padding(4);
        portLabel.Name = EmbeddedStringTable.GetString(1324643778);
        portLabel.Size = new Size(23, 16);
        portLabel.TabIndex = 12;
        portLabel.Text = EmbeddedStringTable.GetString(1324643761);
        // 
        // entryCombo
        // 
        entryCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        entryCombo.EditValue = string.Empty;
        entryCombo.Location = new Point(64, 0);
        entryCombo.Margin = new Padding(4);
        entryCombo.Name = EmbeddedStringTable.GetString(1324711520);
        entryCombo.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        entryCombo.Properties.Appearance.Options.UseFont = true;
        entryCombo.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        entryCombo.Size = new Size(273, 25);
        entryCombo.TabIndex = 8;
        entryCombo.SelectedIndexChanged += OnEntryTextChanged;
        entryCombo.EditValueChanged += OnEntryTextChanged;
        // 
        // entryLabel
        // 
        entryLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        entryLabel.Location = new Point(0, 3);
        entryLabel.Margin = new Padding(4);
        entryLabel.Name = EmbeddedStringTable.GetString(1324643839);
        entryLabel.Size = new Size(25, 16);
        entryLabel.TabIndex = 7;
        entryLabel.Text = EmbeddedStringTable.GetString(1324643818);
        // 
        // filePanel
        // 
        filePanel.BorderStyle = BorderStyles.NoBorder;
        filePanel.Controls.Add(browseButton);
        filePanel.Controls.Add(FilePath);
        filePanel.Controls.Add(filePathLabel);
        filePanel.Dock = DockStyle.Top;
        filePanel.Location = new Point(0, 191);
        filePanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        filePanel.LookAndFeel.UseDefaultLookAndFeel = false;
        filePanel.Name = EmbeddedStringTable.GetString(1324711507);
        filePanel.Size = new Size(405, 62);
        filePanel.TabIndex = 2;
        // 
        // browseButton
        // 
        browseButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        browseButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        browseButton.Appearance.Options.UseFont = true;
        browseButton.CausesValidation = false;
        browseButton.Image = ImageResources4.GetBitmap15();
        browseButton.ImageLocation = ImageLocation.MiddleCenter;
        browseButton.Location = new Point(383, 34);
        browseButton.Name = EmbeddedStringTable.GetString(1324705414);
        browseButton.Size = new Size(22, 23);
        browseButton.TabIndex = 18;
        browseButton.Click += OnBrowseClick;
        // 
        // FilePath
        // 
        FilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        FilePath.Location = new Point(0, 34);
        FilePath.Name = EmbeddedStringTable.GetString(1324711503);
        FilePath.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        FilePath.Properties.Appearance.Options.UseFont = true;
        FilePath.Size = new Size(383, 25);
        FilePath.TabIndex = 17;
        FilePath.EditValueChanged += OnValueChanged;
        // 
        // filePathLabel
        // 
        filePathLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        filePathLabel.AutoSizeMode = LabelAutoSizeMode.None;
        filePathLabel.Location = new Point(0, 8);
        filePathLabel.Name = EmbeddedStringTable.GetString(1324711471);
        filePathLabel.Size = new Size(140, 20);
        filePathLabel.TabIndex = 19;
        filePathLabel.Text = EmbeddedStringTable.GetString(1324711435);
        // 
        // optionsPanel
        // 
        optionsPanel.BorderStyle = BorderStyles.NoBorder;
        optionsPanel.Controls.Add(SecondaryCombo);
        optionsPanel.Controls.Add(secondaryLabel);
        optionsPanel.Controls.Add(timeoutUnitLabel);
        optionsPanel.Controls.Add(Timeout);
        optionsPanel.Controls.Add(timeoutLabel);
        optionsPanel.Controls.Add(UseCredentials);
        optionsPanel.Controls.Add(passwordLabel);
        optionsPanel.Controls.Add(Password);
        optionsPanel.Controls.Add(userNameLabel);
        optionsPanel.Controls.Add(UserName);
        optionsPanel.Dock = DockStyle.Top;
        optionsPanel.Location = new Point(0, 253);
        optionsPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        optionsPanel.LookAndFeel.UseDefaultLookAndFeel = false;
        optionsPanel.Name = EmbeddedStringTable.GetString(1324711911);
        optionsPanel.Size = new Size(405, 161);
        optionsPanel.TabIndex = 3;
        // 
        // timeoutUnitLabel
        // 
        timeoutUnitLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        timeoutUnitLabel.Location = new Point(204, 104);
        timeoutUnitLabel.Margin = new Padding(4);
        timeoutUnitLabel.Name = EmbeddedStringTable.GetString(1324711890);
        timeoutUnitLabel.Size = new Size(46, 16);
        timeoutUnitLabel.TabIndex = 22;
        timeoutUnitLabel.Text = EmbeddedStringTable.GetString(1324711874);
        // 
        // Timeout
        // 
        Timeout.EditValue = 20m;
        Timeout.Location = new Point(134, 100);
        Timeout.Margin = new Padding(4);
        Timeout.Name = EmbeddedStringTable.GetString(1324711856);
        Timeout.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        Timeout.Properties.Appearance.Options.UseFont = true;
        Timeout.Properties.Buttons.AddRange(new[] { new EditorButton() });
        Timeout.Properties.IsFloatValue = false;
        Timeout.Properties.Mask.EditMask = EmbeddedStringTable.GetString(1324711853);
        Timeout.Properties.MaxValue = 1000;
        Timeout.Properties.MinValue = 1;
        Timeout.Size = new Size(62, 25);
        Timeout.TabIndex = 21;
        Timeout.EditValueChanged += OnValueChanged;
        // 
        // timeoutLabel
        // 
        timeoutLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        timeoutLabel.Location = new Point(0, 104);
        timeoutLabel.Margin = new Padding(4);
        timeoutLabel.Name = EmbeddedStringTable.GetString(1324711831);
        timeoutLabel.Size = new Size(105, 16);
        timeoutLabel.TabIndex = 20;
        timeoutLabel.Text = EmbeddedStringTable.GetString(1324711820);
        // 
        // UseCredentials
        // 
        UseCredentials.Location = new Point(0, 8);
        UseCredentials.Name = EmbeddedStringTable.GetString(1324711778);
        UseCredentials.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        UseCredentials.Properties.Appearance.Options.UseFont = true;
        UseCredentials.Properties.Caption = EmbeddedStringTable.GetString(1324711744);
        UseCredentials.Size = new Size(236, 21);
        UseCredentials.TabIndex = 15;
        UseCredentials.EditValueChanged += OnValueChanged;
        // 
        // passwordLabel
        // 
        passwordLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        passwordLabel.Location = new Point(30, 70);
        passwordLabel.Margin = new Padding(4);
        passwordLabel.Name = EmbeddedStringTable.GetString(1324644249);
        passwordLabel.Size = new Size(55, 16);
        passwordLabel.TabIndex = 18;
        passwordLabel.Text = EmbeddedStringTable.GetString(1324643703);
        // 
        // Password
        // 
        Password.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        Password.Location = new Point(110, 67);
        Password.Margin = new Padding(4);
        Password.Name = EmbeddedStringTable.GetString(1324711739);
        Password.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        Password.Properties.Appearance.Options.UseFont = true;
        Password.Properties.PasswordChar = '*';
        Password.Size = new Size(295, 25);
        Password.TabIndex = 19;
        Password.EditValueChanged += OnValueChanged;
        // 
        // userNameLabel
        // 
        userNameLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        userNameLabel.Location = new Point(30, 39);
        userNameLabel.Margin = new Padding(4);
        userNameLabel.Name = EmbeddedStringTable.GetString(1324644298);
        userNameLabel.Size = new Size(26, 16);
        userNameLabel.TabIndex = 16;
        userNameLabel.Text = EmbeddedStringTable.GetString(1324644282);
        // 
        // UserName
        // 
        UserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        UserName.Location = new Point(110, 35);
        UserName.Margin = new Padding(4);
        UserName.Name = EmbeddedStringTable.GetString(1324711726);
        UserName.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        UserName.Properties.Appearance.Options.UseFont = true;
        UserName.Size = new Size(295, 25);
        UserName.TabIndex = 17;
        UserName.EditValueChanged += OnValueChanged;
        // 
        // openFileDialog
        // 
        openFileDialog.DefaultExt = EmbeddedStringTable.GetString(1324730523);
        openFileDialog.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324711681));
        // 
        // SecondaryCombo
        // 
        SecondaryCombo.EditValue = string.Empty;
        SecondaryCombo.Location = new Point(134, 133);
        SecondaryCombo.Margin = new Padding(4);
        SecondaryCombo.Name = EmbeddedStringTable.GetString(1324728908);
        SecondaryCombo.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        SecondaryCombo.Properties.Appearance.Options.UseFont = true;
        SecondaryCombo.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        SecondaryCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        SecondaryCombo.Size = new Size(271, 25);
        SecondaryCombo.TabIndex = 23;
        SecondaryCombo.SelectedIndexChanged += OnValueChanged;
        // 
        // secondaryLabel
        // 
        secondaryLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        secondaryLabel.Location = new Point(0, 137);
        secondaryLabel.Margin = new Padding(4);
        secondaryLabel.Name = EmbeddedStringTable.GetString(1324708051);
        secondaryLabel.Size = new Size(97, 16);
        secondaryLabel.TabIndex = 24;
        secondaryLabel.Text = EmbeddedStringTable.GetString(1324708042);
        // 
        // EntryEditor
        // 
        AutoScaleDimensions = new SizeF(8F, 16F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.Transparent;
        Controls.Add(optionsPanel);
        Controls.Add(filePanel);
        Controls.Add(entryPanel);
        Controls.Add(modePanel);
        Font = new Font(EmbeddedStringTable.GetString(1324672742), 10F);
        Margin = new Padding(4);
        Name = EmbeddedStringTable.GetString(1324708002);
        Size = new Size(405, 418);
        ((System.ComponentModel.ISupportInitialize)modePanel).EndInit();
        modePanel.ResumeLayout(false);
        modePanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)modeCombo.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)entryPanel).EndInit();
        entryPanel.ResumeLayout(false);
        entryPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)entryList).EndInit();
        ((System.ComponentModel.ISupportInitialize)Port.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)entryCombo.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)filePanel).EndInit();
        filePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)FilePath.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)optionsPanel).EndInit();
        optionsPanel.ResumeLayout(false);
        optionsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)Timeout.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)UseCredentials.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)Password.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)UserName.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)SecondaryCombo.Properties).EndInit();
        ResumeLayout(false);
    }
}
