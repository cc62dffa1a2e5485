/*
 * Holds connection inputs for server, port, user name, password, key file and key password, with
 * get/set pairs that read and write the editors directly. Changes to the server, user name and
 * password editors all go through OnEditValueChanged, which passes the changed editor to the
 * handlers added with AddSettingsChangedHandler. The use-key-file check switches which credential
 * controls are enabled. Both password editors show asterisks through a display-text handler.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

internal sealed class ConnectionSettingsPanel : StatusPanel
{
    /// <summary>
    /// Stays null until a handler is added. It is changed only by the compare-exchange loops below.
    /// </summary>
    private ObjectHandler settingsChanged;
    private System.ComponentModel.IContainer components;
    public DevExpress.XtraEditors.SpinEdit PortEdit;
    public DevExpress.XtraEditors.ComboBoxEdit ServerComboBox;
    public DevExpress.XtraEditors.TextEdit UserNameEdit;
    public DevExpress.XtraEditors.TextEdit PasswordEdit;
    public DevExpress.XtraEditors.LabelControl UserNameLabel;
    public DevExpress.XtraEditors.LabelControl PasswordLabel;
    public DevExpress.XtraEditors.LabelControl ServerLabel;
    public DevExpress.XtraEditors.LabelControl PortLabel;
    private DevExpress.XtraEditors.SimpleButton browseKeyFileButton;
    public DevExpress.XtraEditors.TextEdit KeyFileEdit;
    private OpenFileDialog keyFileDialog;
    public DevExpress.XtraEditors.LabelControl KeyFileLabel;
    public DevExpress.XtraEditors.CheckEdit UseKeyFileCheck;
    public DevExpress.XtraEditors.LabelControl KeyPasswordLabel;
    public DevExpress.XtraEditors.TextEdit KeyPasswordEdit;

    public ConnectionSettingsPanel()
    {
        InitializeComponent();
        // OnMaskedCustomDisplayText masks only the display text, so both mask characters start as
        // '*' to keep the text masked while editing. SetPasswordVisible can later clear them.
        PasswordEdit.Properties.PasswordChar = '*';
        KeyPasswordEdit.Properties.PasswordChar = '*';
        // The check-changed handler fires only on later changes, so this call applies the initial
        // checkbox state.
        UpdateAuthenticationControls();
    }

    public void SetPasswordVisible(bool visible)
    {
        // With '\0' the text is readable while editing, and '*' hides it again. The same setting
        // is used for both password editors.
        char passwordChar = visible ? '\0' : '*';
        PasswordEdit.Properties.PasswordChar = passwordChar;
        KeyPasswordEdit.Properties.PasswordChar = passwordChar;
    }

    private void RaiseSettingsChanged(object sender)
    {
        // With no handlers the field is null and nothing is raised. The sender is the editor whose
        // value changed.
        settingsChanged?.Invoke(sender);
    }

    private void OnEditValueChanged(object sender, EventArgs e)
    {
        RaiseSettingsChanged(sender);
    }

    public string GetServerAddress()
    {
        return ServerComboBox.Text;
    }

    public void SetServerAddress(string address)
    {
        ServerComboBox.Text = address;
    }

    public System.Collections.Generic.IEnumerable<string> GetServerHistory()
    {
        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
        // Items is enumerated as a CollectionBase, and each item is cast to string, so a
        // non-string item would throw InvalidCastException. The result is a new list, so later
        // changes to the combo box don't affect it.
        foreach (object item in (System.Collections.CollectionBase)(object)ServerComboBox.Properties.Items)
        {
            list.Add((string)item);
        }
        return (System.Collections.Generic.IEnumerable<string>)list;
    }

    public void SetServerHistory(System.Collections.Generic.IEnumerable<string> servers)
    {
        // Clearing first makes the given sequence replace the history. Duplicates and order are
        // kept as supplied.
        ServerComboBox.Properties.Items.Clear();
        foreach (string item in servers)
        {
            ServerComboBox.Properties.Items.Add((object)item);
        }
    }

    public int GetPort()
    {
        // PortEdit is set up with IsFloatValue false and a range of 1 to 70000, so the decimal
        // converts to a whole number.
        return (int)PortEdit.Value;
    }

    public void SetPort(int port)
    {
        PortEdit.Value = (decimal)port;
    }

    public string GetUserName()
    {
        return UserNameEdit.Text;
    }

    public void SetUserName(string userName)
    {
        UserNameEdit.Text = userName;
    }

    public string GetPassword()
    {
        return PasswordEdit.Text;
    }

    public void SetPassword(string password)
    {
        PasswordEdit.Text = password;
    }

    private void OnUseKeyFileChanged(object sender, EventArgs e)
    {
        UpdateAuthenticationControls();
    }

    private void OnMaskedCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
    {
        // A null or non-string value shows as empty. For example, "secret" has length 6 and
        // displays as "******".
        int length = ((e.Value is string text) ? text.Length : 0);
        e.DisplayText = new string('*', length);
    }

    private void UpdateAuthenticationControls()
    {
        // Key-file mode and password mode exclude each other. When the box is checked, the key
        // file, key password and browse controls are enabled and the password controls are
        // disabled, and the reverse when it is unchecked.
        PasswordLabel.Enabled = !UseKeyFileCheck.Checked;
        PasswordEdit.Enabled = !UseKeyFileCheck.Checked;
        KeyFileLabel.Enabled = UseKeyFileCheck.Checked;
        KeyFileEdit.Enabled = UseKeyFileCheck.Checked;
        KeyPasswordLabel.Enabled = UseKeyFileCheck.Checked;
        KeyPasswordEdit.Enabled = UseKeyFileCheck.Checked;
        browseKeyFileButton.Enabled = UseKeyFileCheck.Checked;
    }

    private void OnBrowseKeyFileClick(object sender, EventArgs e)
    {
        // When a path is already entered, the dialog starts from it; otherwise the dialog keeps
        // its previous FileName.
        if (KeyFileEdit.Text != string.Empty)
        {
            keyFileDialog.FileName = KeyFileEdit.Text;
        }
        // Cancelling leaves the current path unchanged.
        if (keyFileDialog.ShowDialog() == DialogResult.OK)
        {
            KeyFileEdit.Text = keyFileDialog.FileName;
        }
    }

    public void AddSettingsChangedHandler(ObjectHandler handler)
    {
        // Lock-free add: combine with the value just read and store the result only if the field
        // still holds that value. If another thread replaced it in between, CompareExchange
        // returns the newer list and the loop retries, so no concurrent add is lost.
        ObjectHandler current = settingsChanged;
        ObjectHandler expected;
        do
        {
            expected = current;
            ObjectHandler combined = (ObjectHandler)System.Delegate.Combine((System.Delegate)(object)expected, (System.Delegate)(object)handler);
            current = System.Threading.Interlocked.CompareExchange<ObjectHandler>(ref settingsChanged, combined, expected);
        }
        while ((object)current != (object)expected);
    }

    public void RemoveSettingsChangedHandler(ObjectHandler handler)
    {
        ObjectHandler current = settingsChanged;
        ObjectHandler expected;
        do
        {
            expected = current;
            // Delegate.Remove takes out the last matching entry and returns null once no handlers
            // remain. The field then becomes null and raising does nothing.
            ObjectHandler remaining = (ObjectHandler)System.Delegate.Remove((System.Delegate)(object)expected, (System.Delegate)(object)handler);
            current = System.Threading.Interlocked.CompareExchange<ObjectHandler>(ref settingsChanged, remaining, expected);
        }
        while ((object)current != (object)expected);
    }

    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so it stays null and this check skips it.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and places the controls between BeginInit/EndInit on each editor's properties. It
    /// also wires events: value changes on server, user name and password go to OnEditValueChanged,
    /// the check goes to OnUseKeyFileChanged, and both password editors get the masking display
    /// handler. The port starts at 22 with an integer range of 1 to 70000.
    /// </summary>
    private void InitializeComponent()
    {
        ServerLabel = new LabelControl();
        ServerComboBox = new ComboBoxEdit();
        PortLabel = new LabelControl();
        UserNameLabel = new LabelControl();
        UserNameEdit = new TextEdit();
        PasswordLabel = new LabelControl();
        PasswordEdit = new TextEdit();
        PortEdit = new SpinEdit();
        browseKeyFileButton = new SimpleButton();
        KeyFileEdit = new TextEdit();
        KeyFileLabel = new LabelControl();
        UseKeyFileCheck = new CheckEdit();
        keyFileDialog = new OpenFileDialog();
        KeyPasswordLabel = new LabelControl();
        KeyPasswordEdit = new TextEdit();
        ((System.ComponentModel.ISupportInitialize)(object)ServerComboBox.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(object)UserNameEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(object)PasswordEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(object)PortEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(object)KeyFileEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(object)UseKeyFileCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(object)KeyPasswordEdit.Properties).BeginInit();
        ((Control)this).SuspendLayout();
        ((DevExpress.Utils.AppearanceObject)ServerLabel.Appearance).Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((Control)ServerLabel).Location = new System.Drawing.Point(0, 3);
        ((Control)ServerLabel).Margin = new Padding(4);
        ((Control)ServerLabel).Name = EmbeddedStringTable.GetString(1324643866);
        ((Control)ServerLabel).Size = new System.Drawing.Size(53, 16);
        ((Control)ServerLabel).TabIndex = 0;
        ((Control)ServerLabel).Text = EmbeddedStringTable.GetString(1324643850);
        ((Control)ServerComboBox).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ServerComboBox.EditValue = string.Empty;
        ((Control)ServerComboBox).Location = new System.Drawing.Point(85, 0);
        ((Control)ServerComboBox).Margin = new Padding(4);
        ((Control)ServerComboBox).Name = EmbeddedStringTable.GetString(1324644347);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)ServerComboBox.Properties).Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)ServerComboBox.Properties).Appearance.Options.UseFont = true;
        ((DevExpress.XtraEditors.Repository.RepositoryItemPopupBase)ServerComboBox.Properties).AppearanceDropDown.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.Repository.RepositoryItemPopupBase)ServerComboBox.Properties).AppearanceDropDown.Options.UseFont = true;
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)ServerComboBox.Properties).Buttons.AddRange((DevExpress.XtraEditors.Controls.EditorButton[])(object)new DevExpress.XtraEditors.Controls.EditorButton[1]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        ((Control)ServerComboBox).Size = new System.Drawing.Size(284, 25);
        ((Control)ServerComboBox).TabIndex = 1;
        ServerComboBox.EditValueChanged += OnEditValueChanged;
        ((DevExpress.Utils.AppearanceObject)PortLabel.Appearance).Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((Control)PortLabel).Location = new System.Drawing.Point(0, 34);
        ((Control)PortLabel).Margin = new Padding(4);
        ((Control)PortLabel).Name = EmbeddedStringTable.GetString(1324644333);
        ((Control)PortLabel).Size = new System.Drawing.Size(51, 16);
        ((Control)PortLabel).TabIndex = 2;
        ((Control)PortLabel).Text = EmbeddedStringTable.GetString(1324644317);
        ((DevExpress.Utils.AppearanceObject)UserNameLabel.Appearance).Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((Control)UserNameLabel).Location = new System.Drawing.Point(0, 65);
        ((Control)UserNameLabel).Margin = new Padding(4);
        ((Control)UserNameLabel).Name = EmbeddedStringTable.GetString(1324644298);
        ((Control)UserNameLabel).Size = new System.Drawing.Size(26, 16);
        ((Control)UserNameLabel).TabIndex = 5;
        ((Control)UserNameLabel).Text = EmbeddedStringTable.GetString(1324644282);
        ((Control)UserNameEdit).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ((Control)UserNameEdit).Location = new System.Drawing.Point(85, 62);
        ((Control)UserNameEdit).Margin = new Padding(4);
        ((Control)UserNameEdit).Name = EmbeddedStringTable.GetString(1324644263);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)UserNameEdit.Properties).Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)UserNameEdit.Properties).Appearance.Options.UseFont = true;
        ((Control)UserNameEdit).Size = new System.Drawing.Size(203, 25);
        ((Control)UserNameEdit).TabIndex = 6;
        UserNameEdit.EditValueChanged += OnEditValueChanged;
        ((DevExpress.Utils.AppearanceObject)PasswordLabel.Appearance).Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((Control)PasswordLabel).Location = new System.Drawing.Point(0, 96);
        ((Control)PasswordLabel).Margin = new Padding(4);
        ((Control)PasswordLabel).Name = EmbeddedStringTable.GetString(1324644249);
        ((Control)PasswordLabel).Size = new System.Drawing.Size(55, 16);
        ((Control)PasswordLabel).TabIndex = 7;
        ((Control)PasswordLabel).Text = EmbeddedStringTable.GetString(1324643703);
        ((Control)PasswordEdit).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ((Control)PasswordEdit).Location = new System.Drawing.Point(85, 93);
        ((Control)PasswordEdit).Margin = new Padding(4);
        ((Control)PasswordEdit).Name = EmbeddedStringTable.GetString(1324644237);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)PasswordEdit.Properties).Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)PasswordEdit.Properties).Appearance.Options.UseFont = true;
        ((Control)PasswordEdit).Size = new System.Drawing.Size(203, 25);
        ((Control)PasswordEdit).TabIndex = 8;
        PasswordEdit.EditValueChanged += OnEditValueChanged;
        PasswordEdit.CustomDisplayText += OnMaskedCustomDisplayText;
        PortEdit.EditValue = new decimal(new int[4] { 22, 0, 0, 0 });
        ((Control)PortEdit).Location = new System.Drawing.Point(85, 31);
        ((Control)PortEdit).Margin = new Padding(4);
        ((Control)PortEdit).Name = EmbeddedStringTable.GetString(1324644195);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)PortEdit.Properties).Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)PortEdit.Properties).Appearance.Options.UseFont = true;
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)PortEdit.Properties).Buttons.AddRange((DevExpress.XtraEditors.Controls.EditorButton[])(object)new DevExpress.XtraEditors.Controls.EditorButton[1]
        {
            new DevExpress.XtraEditors.Controls.EditorButton()
        });
        PortEdit.Properties.IsFloatValue = false;
        ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)PortEdit.Properties).Mask.EditMask = EmbeddedStringTable.GetString(1324650866);
        PortEdit.Properties.MaxValue = new decimal(new int[4] { 70000, 0, 0, 0 });
        PortEdit.Properties.MinValue = new decimal(new int[4] { 1, 0, 0, 0 });
        ((Control)PortEdit).Size = new System.Drawing.Size(68, 25);
        ((Control)PortEdit).TabIndex = 3;
        ((Control)browseKeyFileButton).Anchor = AnchorStyles.Top | AnchorStyles.Right;
        ((DevExpress.XtraEditors.BaseStyleControl)browseKeyFileButton).Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.BaseStyleControl)browseKeyFileButton).Appearance.Options.UseFont = true;
        ((Control)browseKeyFileButton).CausesValidation = false;
        browseKeyFileButton.Image = (System.Drawing.Image)ImageResources.GetBitmapB();
        browseKeyFileButton.ImageLocation = (DevExpress.XtraEditors.ImageLocation)2;
        ((Control)browseKeyFileButton).Location = new System.Drawing.Point(347, 152);
        ((Control)browseKeyFileButton).Name = EmbeddedStringTable.GetString(1324644181);
        ((Control)browseKeyFileButton).Size = new System.Drawing.Size(22, 23);
        ((Control)browseKeyFileButton).TabIndex = 13;
        browseKeyFileButton.Click += OnBrowseKeyFileClick;
        ((Control)KeyFileEdit).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ((Control)KeyFileEdit).Location = new System.Drawing.Point(85, 152);
        ((Control)KeyFileEdit).Name = EmbeddedStringTable.GetString(1324644172);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)KeyFileEdit.Properties).Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)KeyFileEdit.Properties).Appearance.Options.UseFont = true;
        ((Control)KeyFileEdit).Size = new System.Drawing.Size(262, 25);
        ((Control)KeyFileEdit).TabIndex = 12;
        ((DevExpress.Utils.AppearanceObject)KeyFileLabel.Appearance).Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        KeyFileLabel.AutoSizeMode = (LabelAutoSizeMode)1;
        ((Control)KeyFileLabel).Location = new System.Drawing.Point(0, 154);
        ((Control)KeyFileLabel).Name = EmbeddedStringTable.GetString(1324644159);
        ((Control)KeyFileLabel).Size = new System.Drawing.Size(81, 20);
        ((Control)KeyFileLabel).TabIndex = 11;
        ((Control)KeyFileLabel).Text = EmbeddedStringTable.GetString(1324644117);
        ((Control)UseKeyFileCheck).Location = new System.Drawing.Point(-2, 125);
        ((Control)UseKeyFileCheck).Name = EmbeddedStringTable.GetString(1324644103);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)UseKeyFileCheck.Properties).Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)UseKeyFileCheck.Properties).Appearance.Options.UseFont = true;
        ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)UseKeyFileCheck.Properties).Caption = EmbeddedStringTable.GetString(1324632315);
        ((Control)UseKeyFileCheck).Size = new System.Drawing.Size(371, 21);
        ((Control)UseKeyFileCheck).TabIndex = 10;
        UseKeyFileCheck.EditValueChanged += OnUseKeyFileChanged;
        keyFileDialog.FileName = EmbeddedStringTable.GetString(1324643650);
        keyFileDialog.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324677847));
        ((DevExpress.Utils.AppearanceObject)KeyPasswordLabel.Appearance).Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((Control)KeyPasswordLabel).Location = new System.Drawing.Point(0, 185);
        ((Control)KeyPasswordLabel).Margin = new Padding(4);
        ((Control)KeyPasswordLabel).Name = EmbeddedStringTable.GetString(1324632258);
        ((Control)KeyPasswordLabel).Size = new System.Drawing.Size(65, 16);
        ((Control)KeyPasswordLabel).TabIndex = 14;
        ((Control)KeyPasswordLabel).Text = EmbeddedStringTable.GetString(1324632248);
        ((Control)KeyPasswordEdit).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        ((Control)KeyPasswordEdit).Location = new System.Drawing.Point(85, 182);
        ((Control)KeyPasswordEdit).Margin = new Padding(4);
        ((Control)KeyPasswordEdit).Name = EmbeddedStringTable.GetString(1324632248);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)KeyPasswordEdit.Properties).Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        ((DevExpress.XtraEditors.Repository.RepositoryItem)KeyPasswordEdit.Properties).Appearance.Options.UseFont = true;
        ((Control)KeyPasswordEdit).Size = new System.Drawing.Size(203, 25);
        ((Control)KeyPasswordEdit).TabIndex = 15;
        KeyPasswordEdit.CustomDisplayText += OnMaskedCustomDisplayText;
        ((Control)this).Controls.Add((Control)(object)KeyPasswordLabel);
        ((Control)this).Controls.Add((Control)(object)KeyPasswordEdit);
        ((Control)this).Controls.Add((Control)(object)browseKeyFileButton);
        ((Control)this).Controls.Add((Control)(object)KeyFileEdit);
        ((Control)this).Controls.Add((Control)(object)KeyFileLabel);
        ((Control)this).Controls.Add((Control)(object)UseKeyFileCheck);
        ((Control)this).Controls.Add((Control)(object)PortEdit);
        ((Control)this).Controls.Add((Control)(object)PasswordLabel);
        ((Control)this).Controls.Add((Control)(object)PasswordEdit);
        ((Control)this).Controls.Add((Control)(object)UserNameLabel);
        ((Control)this).Controls.Add((Control)(object)UserNameEdit);
        ((Control)this).Controls.Add((Control)(object)PortLabel);
        ((Control)this).Controls.Add((Control)(object)ServerComboBox);
        ((Control)this).Controls.Add((Control)(object)ServerLabel);
        ((Control)this).Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10f);
        ((Control)this).Margin = new Padding(4);
        ((Control)this).Name = EmbeddedStringTable.GetString(1324632235);
        ((Control)this).Size = new System.Drawing.Size(369, 205);
        ((System.ComponentModel.ISupportInitialize)ServerComboBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)UserNameEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)PasswordEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)PortEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)KeyFileEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)UseKeyFileCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)KeyPasswordEdit.Properties).EndInit();
        ((Control)this).ResumeLayout(false);
        ((Control)this).PerformLayout();
    }
}
