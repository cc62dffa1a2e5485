/*
 * Builds a modal WinForms dialog from DevExpress editors for adding or editing a connection node.
 * It covers a node list with port, timeout and credentials, cluster name and tag colour, a
 * virtual-schema connection panel, and jump-box SSH settings. The constructor creates the
 * controls, passes each editor to the injected ControlBinder, and stores the returned binding
 * objects, which callers read through public Get methods. Callers open the dialog with Activate,
 * close it with Deactivate, and move host lists in and out through AddHosts, SetHosts and
 * GetHosts. Changes to the node list's items are forwarded to every Refresher registered with
 * AddRefreshRequested.
 */
using System.Windows.Forms;

internal sealed class auz : AppForm, IConfigSource, IEntityBase
{
    /// <summary>
    /// The binding fields below stay null until BindControls runs in the constructor. Each is
    /// assigned once there through its private setter and exposed by a public Get method whose name
    /// need not match the field or control it returns.
    /// </summary>
    private IStringListStore modeBinding;
    private ControlBinding filePathBinding;
    private INumericBinding portBinding;
    private CheckBinding useCredentialsBinding;
    private ControlBinding userNameBinding;
    private ControlBinding passwordBinding;
    private CheckBinding selectAllBinding;
    private CheckBinding secureConnectBundleBinding;
    private INumericBinding timeoutBinding;
    private IStringListStore secondaryComboBinding;
    private ControlBinding virtualNodeFilterBinding;
    private CheckBinding displayCharsetBinding;
    private ColorSink clusterTagColorBinding;
    private INodeSource helpButtonBinding;
    private INodeSource resetVirtualSchemaBinding;
    private CheckBinding virtualNodeBinding;
    private ControlBinding virtualServerBinding;
    private INumericBinding virtualPortBinding;
    private ControlBinding virtualUserNameBinding;
    private ControlBinding virtualPasswordBinding;
    private CheckBinding virtualUseKeyFileBinding;
    private ControlBinding virtualKeyFileBinding;
    private ControlBinding virtualKeyPasswordBinding;
    private CheckBinding sshTunnelBinding;
    private CheckBinding usePasswordBinding;
    private ControlBinding jumpBoxUserBinding;
    private ControlBinding jumpBoxPasswordBinding;
    private CheckBinding usePrivateKeyBinding;
    private ControlBinding jumpBoxPrivateKeyBinding;
    private ControlBinding jumpBoxPrivateKeyPasswordBinding;
    private IStringListStore clusterNameBinding;
    /// <summary>
    /// Multicast list changed only through AddRefreshRequested and RemoveRefreshRequested, and
    /// invoked whenever the node list editor reports that its items changed.
    /// </summary>
    private Refresher refreshRequested;
    /// <summary>
    /// Multicast list kept by AddReport and RemoveReport with the same compare-and-swap loop as
    /// refreshRequested.
    /// </summary>
    private ConfirmResultHandler confirmHandlers;
    private INodeSource primaryButtonBinding;
    private INodeSource secondaryButtonBinding;

    /// <summary>
    /// Required for BindControls; the constructor rejects null, so every binding field is filled
    /// before the constructor returns.
    /// </summary>
    private readonly ControlBinder binder;

    /// <summary>
    /// Disposed in Dispose only when it is non-null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.CheckEdit selectAllCheck;
    private EntryEditor nodeListEditor;
    private DevExpress.XtraEditors.LabelControl virtualNodeFilterLabel;
    public DevExpress.XtraEditors.TextEdit virtualNodeFilter;
    private DevExpress.XtraEditors.SimpleButton helpButton;
    private DevExpress.XtraTab.XtraTabPage nodeSettingsPage;
    private DevExpress.XtraEditors.CheckEdit displayCharsetCheckBox;
    private DevExpress.XtraTab.XtraTabPage virtualSchemaPage;
    private DevExpress.XtraEditors.SimpleButton resetVirtualSchemaButton;
    private DevExpress.XtraEditors.LabelControl virtualSchemaOptionsLabel;
    private DevExpress.XtraEditors.CheckEdit virtualNodeCheckBox;
    private ConnectionSettingsPanel virtualSchemaList;
    private DevExpress.XtraEditors.ColorEdit clusterTagColorEdit;
    private DevExpress.XtraEditors.LabelControl clusterTagColorLabel;
    public DevExpress.XtraEditors.ComboBoxEdit clusterNameCombo;
    private DevExpress.XtraEditors.LabelControl clusterNameLabel;
    private DevExpress.XtraTab.XtraTabPage jumpBoxPage;
    private DevExpress.XtraEditors.CheckEdit usePasswordCheck;
    private DevExpress.XtraEditors.CheckEdit useSshTunnelCheck;
    private DevExpress.XtraEditors.SimpleButton selectJumpBoxPrivateKeyFileButton;
    public DevExpress.XtraEditors.TextEdit jumpBoxUser;
    public DevExpress.XtraEditors.LabelControl jumpBoxUserLabel;
    public DevExpress.XtraEditors.LabelControl jumpBoxPasswordLabel;
    public DevExpress.XtraEditors.TextEdit jumpBoxPassword;
    private System.Windows.Forms.OpenFileDialog yamlFileDialog;
    public DevExpress.XtraEditors.LabelControl jumpBoxPrivateKeyPasswordLabel;
    public DevExpress.XtraEditors.TextEdit jumpBoxPrivateKeyPassword;
    private DevExpress.XtraEditors.SimpleButton selectJumpBoxPrivateKeyButton;
    public DevExpress.XtraEditors.TextEdit jumpBoxPrivateKey;
    public DevExpress.XtraEditors.LabelControl jumpBoxPrivateKeyLabel;
    private DevExpress.XtraEditors.CheckEdit usePrivateKeyCheck;
    private System.Windows.Forms.OpenFileDialog privateKeyFileDialog;
    private DevExpress.XtraEditors.CheckEdit secureConnectBundleCheck;

    public auz(ControlBinder binder)
    {
        // Checks for null first, so a bad argument throws before any control is created.
        this.binder = (binder ?? throw new System.ArgumentNullException(nameof(binder)));
        // Must run before BindControls, because the binder calls read control fields that are null
        // until InitializeComponent assigns them.
        this.InitializeComponent();
        this.fvv();
        this.BindControls();
        // Uses a null-conditional invoke, so an item change with no subscribed handlers does
        // nothing, and removing the last handler leaves the field null without breaking this
        // callback.
        this.nodeListEditor.AddItemsChanged(delegate
        {
            this.refreshRequested?.Invoke();
        });
    }

    public void Activate()
    {
        // Resets the filter box to the 320-pixel width that InitializeComponent also sets, then
        // puts focus on the entry combo before the dialog opens.
        this.virtualNodeFilter.Width = 320;
        this.nodeListEditor.entryCombo.Select();
        // ShowDialog blocks until the form closes, so Activate returns only after Deactivate or a
        // cancel ends the modal loop.
        base.ShowDialog();
    }

    public void Deactivate()
    {
        // Closing a form shown with ShowDialog ends the modal loop, so the blocked Activate call
        // returns.
        base.Close();
    }

    public void UpdateTitle(bool editing)
    {
        // True gives "Edit Node" and false gives "Add Node", replacing the designer title
        // "Connection Node Properties".
        base.Text = (editing ? "Edit Node" : "Add Node");
    }

    public void AddHosts(System.Collections.Generic.IEnumerable<string> suggestions)
    {
        // Only passes the suggestions to the node list editor; the current entries are read and
        // written separately through GetHosts and SetHosts.
        this.nodeListEditor.SetSuggestions(suggestions);
    }

    public System.Collections.Generic.IReadOnlyList<string> GetHosts()
    {
        return this.nodeListEditor.GetEntries();
    }

    public void SetHosts(System.Collections.Generic.IReadOnlyList<string> entries)
    {
        this.nodeListEditor.SetEntries(entries);
    }

    public IStringListStore GetProfileBinding()
    {
        return this.modeBinding;
    }

    private void SetModeBinding(IStringListStore value)
    {
        this.modeBinding = value;
    }

    public ControlBinding GetNameBinding()
    {
        return this.filePathBinding;
    }

    private void SetFilePathBinding(ControlBinding value)
    {
        this.filePathBinding = value;
    }

    public INumericBinding GetPortBinding()
    {
        return this.portBinding;
    }

    private void SetPortBinding(INumericBinding value)
    {
        this.portBinding = value;
    }

    public CheckBinding GetUseCredentialsBinding()
    {
        return this.useCredentialsBinding;
    }

    private void SetUseCredentialsBinding(CheckBinding value)
    {
        this.useCredentialsBinding = value;
    }

    public ControlBinding GetUserNameBinding()
    {
        return this.userNameBinding;
    }

    private void SetUserNameBinding(ControlBinding value)
    {
        this.userNameBinding = value;
    }

    public ControlBinding GetPasswordBinding()
    {
        return this.passwordBinding;
    }

    private void SetPasswordBinding(ControlBinding value)
    {
        this.passwordBinding = value;
    }

    /// <summary>
    /// Returns the binding created for selectAllCheck, which InitializeComponent sets invisible.
    /// </summary>
    public CheckBinding GetSavePasswordBinding()
    {
        return this.selectAllBinding;
    }

    private void SetSelectAllBinding(CheckBinding value)
    {
        this.selectAllBinding = value;
    }

    /// <summary>
    /// Returns the binding of secureConnectBundleCheck, whose caption reads "Use Unsecured
    /// Connection Bundle".
    /// </summary>
    public CheckBinding GetUseSslBinding()
    {
        return this.secureConnectBundleBinding;
    }

    private void SetSecureConnectBundleBinding(CheckBinding value)
    {
        this.secureConnectBundleBinding = value;
    }

    public INumericBinding GetTimeoutBinding()
    {
        return this.timeoutBinding;
    }

    private void SetTimeoutBinding(INumericBinding value)
    {
        this.timeoutBinding = value;
    }

    public IStringListStore GetConsistencyBinding()
    {
        return this.secondaryComboBinding;
    }

    private void SetSecondaryComboBinding(IStringListStore value)
    {
        this.secondaryComboBinding = value;
    }

    /// <summary>
    /// Returns the text binding of the virtualNodeFilter box on the Nodes tab.
    /// </summary>
    public ControlBinding GetKeyspaceBinding()
    {
        return this.virtualNodeFilterBinding;
    }

    private void SetVirtualNodeFilterBinding(ControlBinding value)
    {
        this.virtualNodeFilterBinding = value;
    }

    public CheckBinding GetCompressionBinding()
    {
        return this.displayCharsetBinding;
    }

    private void SetDisplayCharsetBinding(CheckBinding value)
    {
        this.displayCharsetBinding = value;
    }

    public ColorSink GetColorBinding()
    {
        return this.clusterTagColorBinding;
    }

    private void SetClusterTagColorBinding(ColorSink value)
    {
        this.clusterTagColorBinding = value;
    }

    /// <summary>
    /// Returns the button binding made for helpButton.
    /// </summary>
    public INodeSource GetBrowseKeyAction()
    {
        return this.helpButtonBinding;
    }

    private void SetHelpButtonBinding(INodeSource value)
    {
        this.helpButtonBinding = value;
    }

    /// <summary>
    /// Returns the button binding made for resetVirtualSchemaButton on the Virtual Schema tab.
    /// </summary>
    public INodeSource GetTestAction()
    {
        return this.resetVirtualSchemaBinding;
    }

    private void SetResetVirtualSchemaBinding(INodeSource value)
    {
        this.resetVirtualSchemaBinding = value;
    }

    /// <summary>
    /// Returns the binding of virtualNodeCheckBox on the Virtual Schema tab, not of
    /// useSshTunnelCheck on the Jump Box tab.
    /// </summary>
    public CheckBinding GetUseSshBinding()
    {
        return this.virtualNodeBinding;
    }

    private void SetVirtualNodeBinding(CheckBinding value)
    {
        this.virtualNodeBinding = value;
    }

    public ControlBinding GetSshHostBinding()
    {
        return this.virtualServerBinding;
    }

    private void SetVirtualServerBinding(ControlBinding value)
    {
        this.virtualServerBinding = value;
    }

    public INumericBinding GetSshPortBinding()
    {
        return this.virtualPortBinding;
    }

    private void SetVirtualPortBinding(INumericBinding value)
    {
        this.virtualPortBinding = value;
    }

    public ControlBinding GetSshUserBinding()
    {
        return this.virtualUserNameBinding;
    }

    private void SetVirtualUserNameBinding(ControlBinding value)
    {
        this.virtualUserNameBinding = value;
    }

    public ControlBinding GetSshPasswordBinding()
    {
        return this.virtualPasswordBinding;
    }

    private void SetVirtualPasswordBinding(ControlBinding value)
    {
        this.virtualPasswordBinding = value;
    }

    public CheckBinding GetSshUseKeyBinding()
    {
        return this.virtualUseKeyFileBinding;
    }

    private void SetVirtualUseKeyFileBinding(CheckBinding value)
    {
        this.virtualUseKeyFileBinding = value;
    }

    public ControlBinding GetSshKeyFileBinding()
    {
        return this.virtualKeyFileBinding;
    }

    private void SetVirtualKeyFileBinding(ControlBinding value)
    {
        this.virtualKeyFileBinding = value;
    }

    /// <summary>
    /// Returns the binding for the key password editor of virtualSchemaList.
    /// </summary>
    public ControlBinding GetDataCenterBinding()
    {
        return this.virtualKeyPasswordBinding;
    }

    private void SetVirtualKeyPasswordBinding(ControlBinding value)
    {
        this.virtualKeyPasswordBinding = value;
    }

    /// <summary>
    /// Returns the binding of useSshTunnelCheck on the Jump Box tab.
    /// </summary>
    public CheckBinding GetSshSavePasswordBinding()
    {
        return this.sshTunnelBinding;
    }

    private void SetSshTunnelBinding(CheckBinding value)
    {
        this.sshTunnelBinding = value;
    }

    /// <summary>
    /// Returns the binding of usePasswordCheck on the Jump Box tab.
    /// </summary>
    public CheckBinding GetReadOnlyBinding()
    {
        return this.usePasswordBinding;
    }

    private void SetUsePasswordBinding(CheckBinding value)
    {
        this.usePasswordBinding = value;
    }

    /// <summary>
    /// Returns the text binding of the jumpBoxUser box.
    /// </summary>
    public ControlBinding GetCommentBinding()
    {
        return this.jumpBoxUserBinding;
    }

    private void SetJumpBoxUserBinding(ControlBinding value)
    {
        this.jumpBoxUserBinding = value;
    }

    /// <summary>
    /// Returns the text binding of the masked jumpBoxPassword box.
    /// </summary>
    public ControlBinding GetGroupBinding()
    {
        return this.jumpBoxPasswordBinding;
    }

    private void SetJumpBoxPasswordBinding(ControlBinding value)
    {
        this.jumpBoxPasswordBinding = value;
    }

    /// <summary>
    /// Returns the binding of usePrivateKeyCheck.
    /// </summary>
    public CheckBinding GetUseCertificateBinding()
    {
        return this.usePrivateKeyBinding;
    }

    private void SetUsePrivateKeyBinding(CheckBinding value)
    {
        this.usePrivateKeyBinding = value;
    }

    public ControlBinding GetCertificatePathBinding()
    {
        return this.jumpBoxPrivateKeyBinding;
    }

    private void SetJumpBoxPrivateKeyBinding(ControlBinding value)
    {
        this.jumpBoxPrivateKeyBinding = value;
    }

    public ControlBinding GetCertificatePasswordBinding()
    {
        return this.jumpBoxPrivateKeyPasswordBinding;
    }

    private void SetJumpBoxPrivateKeyPasswordBinding(ControlBinding value)
    {
        this.jumpBoxPrivateKeyPasswordBinding = value;
    }

    /// <summary>
    /// Returns the combo binding of clusterNameCombo on the Node Settings tab.
    /// </summary>
    public IStringListStore GetProtocolBinding()
    {
        return this.clusterNameBinding;
    }

    private void SetClusterNameBinding(IStringListStore value)
    {
        this.clusterNameBinding = value;
    }

    public void AddRefreshRequested(Refresher handler)
    {
        // Lock-free add: build a new combined delegate from a snapshot, then swap it in only if
        // the field still holds that snapshot. If another thread changed the field in between,
        // CompareExchange returns the newer value, and the loop retries with it so no concurrent
        // registration is lost.
        Refresher current = this.refreshRequested;
        Refresher previous;
        do
        {
            previous = current;
            Refresher combined = (Refresher)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref this.refreshRequested, combined, previous);
        }
        while (!object.ReferenceEquals(current, previous));
    }

    public void RemoveRefreshRequested(Refresher handler)
    {
        Refresher current = this.refreshRequested;
        Refresher previous;
        do
        {
            previous = current;
            // Delegate.Remove returns the list unchanged when the handler is not present, and null
            // when it removes the last handler; the loop then stores whichever result it got.
            Refresher remaining = (Refresher)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref this.refreshRequested, remaining, previous);
        }
        while (!object.ReferenceEquals(current, previous));
    }

    public void AddReport(ConfirmResultHandler handler)
    {
        ConfirmResultHandler current = this.confirmHandlers;
        ConfirmResultHandler previous;
        do
        {
            previous = current;
            // Same retry loop as AddRefreshRequested. Combining with a null handler yields the
            // previous list, so a null argument leaves the registrations as they were.
            ConfirmResultHandler combined = (ConfirmResultHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref this.confirmHandlers, combined, previous);
        }
        while (!object.ReferenceEquals(current, previous));
    }

    public void RemoveReport(ConfirmResultHandler handler)
    {
        ConfirmResultHandler current = this.confirmHandlers;
        ConfirmResultHandler previous;
        do
        {
            previous = current;
            ConfirmResultHandler remaining = (ConfirmResultHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref this.confirmHandlers, remaining, previous);
        }
        while (!object.ReferenceEquals(current, previous));
    }

    /// <summary>
    /// Returns the button binding made for fvo.
    /// </summary>
    public INodeSource GetPrimaryView()
    {
        return this.primaryButtonBinding;
    }

    private void SetPrimaryButtonBinding(INodeSource value)
    {
        this.primaryButtonBinding = value;
    }

    /// <summary>
    /// Returns the button binding made for fvp, which InitializeComponent also sets as the form's
    /// CancelButton, so Escape triggers it.
    /// </summary>
    public INodeSource GetSecondaryView()
    {
        return this.secondaryButtonBinding;
    }

    private void SetSecondaryButtonBinding(INodeSource value)
    {
        this.secondaryButtonBinding = value;
    }

    /// <summary>
    /// Text and spin editors that have a caption label pass that label as the second argument.
    /// Checks, combos, the colour edit and the node list's own file path, port and timeout pass
    /// null. Each result goes straight into its field, so this method must run exactly once, after
    /// InitializeComponent.
    /// </summary>
    private void BindControls()
    {
        this.SetModeBinding(this.binder.BindCombo(this.nodeListEditor.modeCombo, null));
        this.SetFilePathBinding(this.binder.BindText(this.nodeListEditor.FilePath, null));
        this.SetPortBinding(this.binder.BindSpin(this.nodeListEditor.Port, null));
        this.SetUseCredentialsBinding(this.binder.BindCheck(this.nodeListEditor.UseCredentials, null));
        this.SetUserNameBinding(this.binder.BindText(this.nodeListEditor.UserName, this.nodeListEditor.userNameLabel));
        this.SetPasswordBinding(this.binder.BindText(this.nodeListEditor.Password, this.nodeListEditor.passwordLabel));
        this.SetSelectAllBinding(this.binder.BindCheck(this.selectAllCheck, null));
        this.SetSecureConnectBundleBinding(this.binder.BindCheck(this.secureConnectBundleCheck, null));
        this.SetVirtualNodeFilterBinding(this.binder.BindText(this.virtualNodeFilter, null));
        this.SetDisplayCharsetBinding(this.binder.BindCheck(this.displayCharsetCheckBox, null));
        this.SetTimeoutBinding(this.binder.BindSpin(this.nodeListEditor.Timeout, null));
        this.SetSecondaryComboBinding(this.binder.BindCombo(this.nodeListEditor.SecondaryCombo, null));
        this.SetClusterTagColorBinding(this.binder.BindColor(this.clusterTagColorEdit, null));
        this.SetVirtualNodeBinding(this.binder.BindCheck(this.virtualNodeCheckBox, null));
        this.SetVirtualServerBinding(this.binder.BindText(this.virtualSchemaList.ServerComboBox, this.virtualSchemaList.ServerLabel));
        this.SetVirtualPortBinding(this.binder.BindSpin(this.virtualSchemaList.PortEdit, this.virtualSchemaList.PortLabel));
        this.SetVirtualUserNameBinding(this.binder.BindText(this.virtualSchemaList.UserNameEdit, this.virtualSchemaList.UserNameLabel));
        this.SetVirtualPasswordBinding(this.binder.BindText(this.virtualSchemaList.PasswordEdit, this.virtualSchemaList.PasswordLabel));
        this.SetVirtualUseKeyFileBinding(this.binder.BindCheck(this.virtualSchemaList.UseKeyFileCheck, null));
        this.SetVirtualKeyFileBinding(this.binder.BindText(this.virtualSchemaList.KeyFileEdit, this.virtualSchemaList.KeyFileLabel));
        this.SetVirtualKeyPasswordBinding(this.binder.BindText(this.virtualSchemaList.KeyPasswordEdit, this.virtualSchemaList.KeyPasswordLabel));
        this.SetClusterNameBinding(this.binder.BindCombo(this.clusterNameCombo, null));
        this.SetSshTunnelBinding(this.binder.BindCheck(this.useSshTunnelCheck, null));
        this.SetUsePasswordBinding(this.binder.BindCheck(this.usePasswordCheck, null));
        this.SetJumpBoxUserBinding(this.binder.BindText(this.jumpBoxUser, this.jumpBoxUserLabel));
        this.SetJumpBoxPasswordBinding(this.binder.BindText(this.jumpBoxPassword, this.jumpBoxPasswordLabel));
        this.SetUsePrivateKeyBinding(this.binder.BindCheck(this.usePrivateKeyCheck, null));
        this.SetJumpBoxPrivateKeyBinding(this.binder.BindText(this.jumpBoxPrivateKey, this.jumpBoxPrivateKeyLabel));
        this.SetJumpBoxPrivateKeyPasswordBinding(this.binder.BindText(this.jumpBoxPrivateKeyPassword, this.jumpBoxPrivateKeyPasswordLabel));
        this.SetHelpButtonBinding(this.binder.BindSimpleButton(this.helpButton));
        this.SetResetVirtualSchemaBinding(this.binder.BindSimpleButton(this.resetVirtualSchemaButton));
        // fvo and fvp come from the AppForm base and are set up in InitializeComponent, so this
        // button binding also depends on that method running first.
        this.SetPrimaryButtonBinding(this.binder.BindSimpleButton(this.fvo));
        this.SetSecondaryButtonBinding(this.binder.BindSimpleButton(this.fvp));
    }

    private void OnSelectJumpBoxPrivateKeyFileClick(object sender, System.EventArgs e)
    {
        // Browses with yamlFileDialog and writes the chosen path into the jumpBoxUser box.
        auz.BrowseForFile(this.jumpBoxUser, this.yamlFileDialog);
    }

    /// <summary>
    /// Seeds the dialog from the target's current text, and replaces that text only when the user
    /// confirms the dialog.
    /// </summary>
    private static void BrowseForFile(DevExpress.XtraEditors.TextEdit target, OpenFileDialog dialog)
    {
        // The text is trimmed before use, so a value of spaces counts as empty and leaves the
        // dialog's defaults untouched.
        string text = target.Text.Trim();
        if (text != string.Empty)
        {
            // For example, "C:\keys\node.yaml" gives an initial directory of "C:\keys" and
            // preselects that file name.
            dialog.InitialDirectory = System.IO.Path.GetDirectoryName(text);
            dialog.FileName = text;
            // The extension match is exact and case-sensitive: ".yaml" selects filter index 2,
            // while ".YAML" or ".ppk" selects index 1.
            if (System.IO.Path.GetExtension(text) == ".yaml")
            {
                dialog.FilterIndex = 2;
            }
            else
            {
                dialog.FilterIndex = 1;
            }
        }
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            // Only an OK result writes the path back; cancelling keeps the existing text.
            target.Text = dialog.FileName;
        }
    }

    /// <summary>
    /// Shows one asterisk per character of the stored string, so "abc" displays as "***". A null or
    /// non-string value displays as an empty string.
    /// </summary>
    private void MaskPasswordDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
    {
        int length = (e.Value is string) ? ((string)e.Value).Length : 0;
        e.DisplayText = new string('*', length);
    }

    private void OnSelectJumpBoxPrivateKeyClick(object sender, System.EventArgs e)
    {
        auz.BrowseForFile(this.jumpBoxPrivateKey, this.privateKeyFileDialog);
    }

    protected override void Dispose(bool disposing)
    {
        // Components are released only on an explicit Dispose call, and only when the container
        // was created; the base class always gets its turn.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control, wraps the setup in BeginInit and SuspendLayout calls, and then
    /// applies all properties before matching EndInit and ResumeLayout calls. The Nodes page fvm is
    /// selected first, ahead of the Node Settings, Virtual Schema and Jump Box tabs. Tab images and
    /// the initial node entries and server history come from the form's resources. Defaults are
    /// port 9160 for nodes and 22 for the virtual-schema panel. Both jump-box passwords use the '*'
    /// mask together with MaskPasswordDisplayText. The form is a fixed 623-by-505 dialog, centred
    /// on its parent, with fvp as CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(auz));
        this.nodeListEditor = new EntryEditor();
        this.selectAllCheck = new DevExpress.XtraEditors.CheckEdit();
        this.virtualNodeFilterLabel = new DevExpress.XtraEditors.LabelControl();
        this.virtualNodeFilter = new DevExpress.XtraEditors.TextEdit();
        this.helpButton = new DevExpress.XtraEditors.SimpleButton();
        this.nodeSettingsPage = new DevExpress.XtraTab.XtraTabPage();
        this.clusterNameCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        this.clusterNameLabel = new DevExpress.XtraEditors.LabelControl();
        this.clusterTagColorEdit = new DevExpress.XtraEditors.ColorEdit();
        this.clusterTagColorLabel = new DevExpress.XtraEditors.LabelControl();
        this.displayCharsetCheckBox = new DevExpress.XtraEditors.CheckEdit();
        this.virtualSchemaPage = new DevExpress.XtraTab.XtraTabPage();
        this.resetVirtualSchemaButton = new DevExpress.XtraEditors.SimpleButton();
        this.virtualSchemaOptionsLabel = new DevExpress.XtraEditors.LabelControl();
        this.virtualNodeCheckBox = new DevExpress.XtraEditors.CheckEdit();
        this.virtualSchemaList = new ConnectionSettingsPanel();
        this.jumpBoxPage = new DevExpress.XtraTab.XtraTabPage();
        this.jumpBoxPrivateKeyPasswordLabel = new DevExpress.XtraEditors.LabelControl();
        this.jumpBoxPrivateKeyPassword = new DevExpress.XtraEditors.TextEdit();
        this.selectJumpBoxPrivateKeyButton = new DevExpress.XtraEditors.SimpleButton();
        this.jumpBoxPrivateKey = new DevExpress.XtraEditors.TextEdit();
        this.jumpBoxPrivateKeyLabel = new DevExpress.XtraEditors.LabelControl();
        this.usePrivateKeyCheck = new DevExpress.XtraEditors.CheckEdit();
        this.jumpBoxPasswordLabel = new DevExpress.XtraEditors.LabelControl();
        this.jumpBoxPassword = new DevExpress.XtraEditors.TextEdit();
        this.selectJumpBoxPrivateKeyFileButton = new DevExpress.XtraEditors.SimpleButton();
        this.jumpBoxUser = new DevExpress.XtraEditors.TextEdit();
        this.jumpBoxUserLabel = new DevExpress.XtraEditors.LabelControl();
        this.usePasswordCheck = new DevExpress.XtraEditors.CheckEdit();
        this.useSshTunnelCheck = new DevExpress.XtraEditors.CheckEdit();
        this.yamlFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.privateKeyFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.secureConnectBundleCheck = new DevExpress.XtraEditors.CheckEdit();
        this.fvg.BeginInit();
        this.fvg.SuspendLayout();
        this.fvh.BeginInit();
        this.fvh.SuspendLayout();
        this.fvi.BeginInit();
        this.fvi.SuspendLayout();
        this.fvj.BeginInit();
        this.fvk.BeginInit();
        this.fvl.BeginInit();
        this.fvl.SuspendLayout();
        this.fvm.SuspendLayout();
        this.fvn.BeginInit();
        this.fvn.SuspendLayout();
        this.selectAllCheck.Properties.BeginInit();
        this.virtualNodeFilter.Properties.BeginInit();
        this.nodeSettingsPage.SuspendLayout();
        this.clusterNameCombo.Properties.BeginInit();
        this.clusterTagColorEdit.Properties.BeginInit();
        this.displayCharsetCheckBox.Properties.BeginInit();
        this.virtualSchemaPage.SuspendLayout();
        this.virtualNodeCheckBox.Properties.BeginInit();
        this.jumpBoxPage.SuspendLayout();
        this.jumpBoxPrivateKeyPassword.Properties.BeginInit();
        this.jumpBoxPrivateKey.Properties.BeginInit();
        this.usePrivateKeyCheck.Properties.BeginInit();
        this.jumpBoxPassword.Properties.BeginInit();
        this.jumpBoxUser.Properties.BeginInit();
        this.usePasswordCheck.Properties.BeginInit();
        this.useSshTunnelCheck.Properties.BeginInit();
        this.secureConnectBundleCheck.Properties.BeginInit();
        base.SuspendLayout();
        this.fvg.Appearance.BackColor = System.Drawing.SystemColors.Control;
        this.fvg.Appearance.Options.UseBackColor = true;
        this.fvg.Location = new System.Drawing.Point(0, 455);
        this.fvg.Size = new System.Drawing.Size(623, 50);
        this.fvh.Size = new System.Drawing.Size(623, 455);
        this.fvi.Location = new System.Drawing.Point(170, 0);
        this.fvi.Size = new System.Drawing.Size(453, 455);
        this.fvj.Size = new System.Drawing.Size(170, 455);
        this.fvk.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)componentResourceManager.GetObject("tabs.ImageStream");
        this.fvk.Images.SetKeyName(0, "WW.png");
        this.fvk.Images.SetKeyName(1, "Settings.png");
        this.fvk.Images.SetKeyName(2, "flashback.png");
        this.fvk.Images.SetKeyName(3, "Xabe.ColorCode_8.png");
        this.fvk.Images.SetKeyName(4, "SSH.jfif");
        this.fvl.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.fvl.Appearance.Options.UseBackColor = true;
        this.fvl.AppearancePage.PageClient.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.fvl.AppearancePage.PageClient.Options.UseBackColor = true;
        this.fvl.SelectedTabPage = this.fvm;
        this.fvl.Size = new System.Drawing.Size(453, 455);
        this.fvl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
        {
            this.nodeSettingsPage,
            this.virtualSchemaPage,
            this.jumpBoxPage
        });
        this.fvl.Controls.SetChildIndex(this.jumpBoxPage, 0);
        this.fvl.Controls.SetChildIndex(this.virtualSchemaPage, 0);
        this.fvl.Controls.SetChildIndex(this.nodeSettingsPage, 0);
        this.fvl.Controls.SetChildIndex(this.fvm, 0);
        this.fvm.Controls.Add(this.helpButton);
        this.fvm.Controls.Add(this.virtualNodeFilterLabel);
        this.fvm.Controls.Add(this.virtualNodeFilter);
        this.fvm.Controls.Add(this.selectAllCheck);
        this.fvm.Controls.Add(this.nodeListEditor);
        this.fvm.ImageIndex = 0;
        this.fvm.Size = new System.Drawing.Size(453, 430);
        this.fvm.Text = "Nodes";
        this.fvn.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.fvn.Appearance.Options.UseBackColor = true;
        this.fvn.Location = new System.Drawing.Point(317, 2);
        this.fvn.Size = new System.Drawing.Size(306, 48);
        this.fvo.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.fvo.Appearance.Options.UseFont = true;
        this.fvo.DialogResult = DialogResult.None;
        this.fvo.Location = new System.Drawing.Point(57, 11);
        this.fvp.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.fvp.Appearance.Options.UseFont = true;
        this.fvp.Location = new System.Drawing.Point(138, 11);
        this.fvq.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.fvq.Appearance.Options.UseFont = true;
        this.fvq.Location = new System.Drawing.Point(219, 11);
        this.nodeListEditor.BackColor = System.Drawing.Color.Transparent;
        this.nodeListEditor.SetTimeout("38");
        this.nodeListEditor.Font = new System.Drawing.Font("Verdana", 10f);
        this.nodeListEditor.SetEntries((System.Collections.Generic.IReadOnlyList<string>)componentResourceManager.GetObject("mdn.aadatatype"));
        this.nodeListEditor.Location = new System.Drawing.Point(12, 12);
        this.nodeListEditor.Margin = new System.Windows.Forms.Padding(4);
        this.nodeListEditor.Name = "dynamicList";
        this.nodeListEditor.SetPassword(string.Empty);
        this.nodeListEditor.SetPort(9160);
        this.nodeListEditor.Size = new System.Drawing.Size(429, 352);
        this.nodeListEditor.TabIndex = 3;
        this.nodeListEditor.SetUserName(string.Empty);
        this.selectAllCheck.Location = new System.Drawing.Point(21, 378);
        this.selectAllCheck.Name = "selectAll";
        this.selectAllCheck.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.selectAllCheck.Properties.Appearance.Options.UseFont = true;
        this.selectAllCheck.Properties.Caption = "Select All Virtual Nodes";
        this.selectAllCheck.Size = new System.Drawing.Size(196, 21);
        this.selectAllCheck.TabIndex = 1;
        this.selectAllCheck.Visible = false;
        this.virtualNodeFilterLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.virtualNodeFilterLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.virtualNodeFilterLabel.Location = new System.Drawing.Point(12, 422);
        this.virtualNodeFilterLabel.Name = "virtualNodeFilterLabel";
        this.virtualNodeFilterLabel.Size = new System.Drawing.Size(103, 20);
        this.virtualNodeFilterLabel.TabIndex = 4;
        this.virtualNodeFilterLabel.Text = "Filter Virtual Nodes:";
        this.virtualNodeFilter.Location = new System.Drawing.Point(121, 418);
        this.virtualNodeFilter.Name = "virtualNodeFilter";
        this.virtualNodeFilter.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.virtualNodeFilter.Properties.Appearance.Options.UseFont = true;
        this.virtualNodeFilter.Size = new System.Drawing.Size(320, 25);
        this.virtualNodeFilter.TabIndex = 5;
        this.helpButton.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.helpButton.Appearance.Options.UseFont = true;
        this.helpButton.Location = new System.Drawing.Point(303, 374);
        this.helpButton.Name = "helpButton";
        this.helpButton.Size = new System.Drawing.Size(138, 25);
        this.helpButton.TabIndex = 3;
        this.helpButton.Text = "Help";
        this.nodeSettingsPage.Controls.Add(this.secureConnectBundleCheck);
        this.nodeSettingsPage.Controls.Add(this.clusterNameCombo);
        this.nodeSettingsPage.Controls.Add(this.clusterNameLabel);
        this.nodeSettingsPage.Controls.Add(this.clusterTagColorEdit);
        this.nodeSettingsPage.Controls.Add(this.clusterTagColorLabel);
        this.nodeSettingsPage.Controls.Add(this.displayCharsetCheckBox);
        this.nodeSettingsPage.ImageIndex = 1;
        this.nodeSettingsPage.Name = "nodesettings";
        this.nodeSettingsPage.Size = new System.Drawing.Size(453, 430);
        this.nodeSettingsPage.Text = "Node Settings";
        this.clusterNameCombo.EditValue = string.Empty;
        this.clusterNameCombo.Location = new System.Drawing.Point(141, 12);
        this.clusterNameCombo.Margin = new System.Windows.Forms.Padding(4);
        this.clusterNameCombo.Name = "clusterName";
        this.clusterNameCombo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.clusterNameCombo.Properties.Appearance.Options.UseFont = true;
        this.clusterNameCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.clusterNameCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        this.clusterNameCombo.Size = new System.Drawing.Size(114, 25);
        this.clusterNameCombo.TabIndex = 1;
        this.clusterNameLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.clusterNameLabel.Location = new System.Drawing.Point(12, 16);
        this.clusterNameLabel.Margin = new System.Windows.Forms.Padding(4);
        this.clusterNameLabel.Name = "clusterNameLabel";
        this.clusterNameLabel.Size = new System.Drawing.Size(74, 16);
        this.clusterNameLabel.TabIndex = 0;
        this.clusterNameLabel.Text = "Cluster Name:";
        this.clusterTagColorEdit.EditValue = System.Drawing.Color.Empty;
        this.clusterTagColorEdit.Location = new System.Drawing.Point(141, 44);
        this.clusterTagColorEdit.Name = "selectClusterTagColor";
        this.clusterTagColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.clusterTagColorEdit.Size = new System.Drawing.Size(138, 22);
        this.clusterTagColorEdit.TabIndex = 3;
        this.clusterTagColorLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.clusterTagColorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.clusterTagColorLabel.Location = new System.Drawing.Point(12, 44);
        this.clusterTagColorLabel.Name = "selectClusterTagColorLabel";
        this.clusterTagColorLabel.Size = new System.Drawing.Size(121, 20);
        this.clusterTagColorLabel.TabIndex = 2;
        this.clusterTagColorLabel.Text = "Cluster Tag Color:";
        this.displayCharsetCheckBox.Location = new System.Drawing.Point(10, 99);
        this.displayCharsetCheckBox.Name = "displayCharsetCheckBox";
        this.displayCharsetCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.displayCharsetCheckBox.Properties.Appearance.Options.UseFont = true;
        this.displayCharsetCheckBox.Properties.Caption = "Display Unsupported Charsets As Base 64";
        this.displayCharsetCheckBox.Size = new System.Drawing.Size(329, 21);
        this.displayCharsetCheckBox.TabIndex = 5;
        this.virtualSchemaPage.Controls.Add(this.resetVirtualSchemaButton);
        this.virtualSchemaPage.Controls.Add(this.virtualSchemaOptionsLabel);
        this.virtualSchemaPage.Controls.Add(this.virtualNodeCheckBox);
        this.virtualSchemaPage.Controls.Add(this.virtualSchemaList);
        this.virtualSchemaPage.ImageIndex = 3;
        this.virtualSchemaPage.Name = "virtualSchema";
        this.virtualSchemaPage.Size = new System.Drawing.Size(312, 243);
        this.virtualSchemaPage.Text = "Virtual Schema";
        this.resetVirtualSchemaButton.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.resetVirtualSchemaButton.Appearance.Options.UseFont = true;
        this.resetVirtualSchemaButton.Location = new System.Drawing.Point(249, 256);
        this.resetVirtualSchemaButton.Name = "resetVirtualSchema";
        this.resetVirtualSchemaButton.Size = new System.Drawing.Size(192, 25);
        this.resetVirtualSchemaButton.TabIndex = 10;
        this.resetVirtualSchemaButton.Text = "Reset To Default Schema";
        this.virtualSchemaOptionsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.virtualSchemaOptionsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.virtualSchemaOptionsLabel.Location = new System.Drawing.Point(12, 302);
        this.virtualSchemaOptionsLabel.Name = "virtualSchemaOptionsLabel";
        this.virtualSchemaOptionsLabel.Size = new System.Drawing.Size(429, 48);
        this.virtualSchemaOptionsLabel.TabIndex = 9;
        this.virtualSchemaOptionsLabel.Text = componentResourceManager.GetString("mdv.Text");
        this.virtualNodeCheckBox.Location = new System.Drawing.Point(12, 12);
        this.virtualNodeCheckBox.Name = "virtualNodeCheckBox";
        this.virtualNodeCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.virtualNodeCheckBox.Properties.Appearance.Options.UseFont = true;
        this.virtualNodeCheckBox.Properties.Caption = "Use Virtual Nodes To Augment Node Metadata Information";
        this.virtualNodeCheckBox.Size = new System.Drawing.Size(431, 21);
        this.virtualNodeCheckBox.TabIndex = 7;
        this.virtualSchemaList.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.virtualSchemaList.Font = new System.Drawing.Font("Verdana", 10f);
        this.virtualSchemaList.Location = new System.Drawing.Point(12, 40);
        this.virtualSchemaList.Margin = new System.Windows.Forms.Padding(4);
        this.virtualSchemaList.Name = "virtualSchemaList";
        this.virtualSchemaList.SetPassword(string.Empty);
        this.virtualSchemaList.SetServerHistory((System.Collections.Generic.IEnumerable<string>)componentResourceManager.GetObject("mdx.aadatatype"));
        this.virtualSchemaList.Size = new System.Drawing.Size(429, 209);
        this.virtualSchemaList.SetServerAddress(string.Empty);
        this.virtualSchemaList.SetPort(22);
        this.virtualSchemaList.TabIndex = 8;
        this.virtualSchemaList.SetUserName(string.Empty);
        this.jumpBoxPage.Controls.Add(this.jumpBoxPrivateKeyPasswordLabel);
        this.jumpBoxPage.Controls.Add(this.jumpBoxPrivateKeyPassword);
        this.jumpBoxPage.Controls.Add(this.selectJumpBoxPrivateKeyButton);
        this.jumpBoxPage.Controls.Add(this.jumpBoxPrivateKey);
        this.jumpBoxPage.Controls.Add(this.jumpBoxPrivateKeyLabel);
        this.jumpBoxPage.Controls.Add(this.usePrivateKeyCheck);
        this.jumpBoxPage.Controls.Add(this.jumpBoxPasswordLabel);
        this.jumpBoxPage.Controls.Add(this.jumpBoxPassword);
        this.jumpBoxPage.Controls.Add(this.selectJumpBoxPrivateKeyFileButton);
        this.jumpBoxPage.Controls.Add(this.jumpBoxUser);
        this.jumpBoxPage.Controls.Add(this.jumpBoxUserLabel);
        this.jumpBoxPage.Controls.Add(this.usePasswordCheck);
        this.jumpBoxPage.Controls.Add(this.useSshTunnelCheck);
        this.jumpBoxPage.ImageIndex = 4;
        this.jumpBoxPage.Name = "jumpBox";
        this.jumpBoxPage.Size = new System.Drawing.Size(312, 243);
        this.jumpBoxPage.Text = "Jump Box";
        this.jumpBoxPrivateKeyPasswordLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.jumpBoxPrivateKeyPasswordLabel.Location = new System.Drawing.Point(14, 196);
        this.jumpBoxPrivateKeyPasswordLabel.Margin = new System.Windows.Forms.Padding(4);
        this.jumpBoxPrivateKeyPasswordLabel.Name = "jumpBoxPrivateKeyPasswordLabel";
        this.jumpBoxPrivateKeyPasswordLabel.Size = new System.Drawing.Size(55, 16);
        this.jumpBoxPrivateKeyPasswordLabel.TabIndex = 23;
        this.jumpBoxPrivateKeyPasswordLabel.Text = "Password:";
        this.jumpBoxPrivateKeyPassword.Location = new System.Drawing.Point(127, 192);
        this.jumpBoxPrivateKeyPassword.Margin = new System.Windows.Forms.Padding(4);
        this.jumpBoxPrivateKeyPassword.Name = "jumpBoxPrivateKeyPassword";
        this.jumpBoxPrivateKeyPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.jumpBoxPrivateKeyPassword.Properties.Appearance.Options.UseFont = true;
        this.jumpBoxPrivateKeyPassword.Size = new System.Drawing.Size(205, 25);
        this.jumpBoxPrivateKeyPassword.TabIndex = 24;
        this.jumpBoxPrivateKeyPassword.Properties.PasswordChar = '*';
        this.jumpBoxPrivateKeyPassword.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.MaskPasswordDisplayText);
        this.selectJumpBoxPrivateKeyButton.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.selectJumpBoxPrivateKeyButton.Appearance.Options.UseFont = true;
        this.selectJumpBoxPrivateKeyButton.CausesValidation = false;
        this.selectJumpBoxPrivateKeyButton.Image = ImageResources4.GetBitmap15();
        this.selectJumpBoxPrivateKeyButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.selectJumpBoxPrivateKeyButton.Location = new System.Drawing.Point(419, 160);
        this.selectJumpBoxPrivateKeyButton.Name = "selectJumpBoxPrivateKey";
        this.selectJumpBoxPrivateKeyButton.Size = new System.Drawing.Size(22, 23);
        this.selectJumpBoxPrivateKeyButton.TabIndex = 22;
        this.selectJumpBoxPrivateKeyButton.Click += new System.EventHandler(this.OnSelectJumpBoxPrivateKeyClick);
        this.jumpBoxPrivateKey.Location = new System.Drawing.Point(127, 160);
        this.jumpBoxPrivateKey.Name = "jumpBoxPrivateKey";
        this.jumpBoxPrivateKey.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.jumpBoxPrivateKey.Properties.Appearance.Options.UseFont = true;
        this.jumpBoxPrivateKey.Size = new System.Drawing.Size(291, 25);
        this.jumpBoxPrivateKey.TabIndex = 21;
        this.jumpBoxPrivateKeyLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.jumpBoxPrivateKeyLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.jumpBoxPrivateKeyLabel.Location = new System.Drawing.Point(14, 162);
        this.jumpBoxPrivateKeyLabel.Name = "jumpBoxPrivateKeyLabel";
        this.jumpBoxPrivateKeyLabel.Size = new System.Drawing.Size(107, 20);
        this.jumpBoxPrivateKeyLabel.TabIndex = 20;
        this.jumpBoxPrivateKeyLabel.Text = "Private Key Path:";
        this.usePrivateKeyCheck.Location = new System.Drawing.Point(12, 133);
        this.usePrivateKeyCheck.Name = "usePrivateKey";
        this.usePrivateKeyCheck.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.usePrivateKeyCheck.Properties.Appearance.Options.UseFont = true;
        this.usePrivateKeyCheck.Properties.Caption = "Use Private Key Authentication";
        this.usePrivateKeyCheck.Size = new System.Drawing.Size(406, 21);
        this.usePrivateKeyCheck.TabIndex = 19;
        this.jumpBoxPasswordLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.jumpBoxPasswordLabel.Location = new System.Drawing.Point(14, 105);
        this.jumpBoxPasswordLabel.Margin = new System.Windows.Forms.Padding(4);
        this.jumpBoxPasswordLabel.Name = "jumpBoxPasswordLabel";
        this.jumpBoxPasswordLabel.Size = new System.Drawing.Size(55, 16);
        this.jumpBoxPasswordLabel.TabIndex = 17;
        this.jumpBoxPasswordLabel.Text = "Password:";
        this.jumpBoxPassword.Location = new System.Drawing.Point(108, 101);
        this.jumpBoxPassword.Margin = new System.Windows.Forms.Padding(4);
        this.jumpBoxPassword.Name = "jumpBoxPassword";
        this.jumpBoxPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.jumpBoxPassword.Properties.Appearance.Options.UseFont = true;
        this.jumpBoxPassword.Size = new System.Drawing.Size(205, 25);
        this.jumpBoxPassword.TabIndex = 18;
        this.jumpBoxPassword.Properties.PasswordChar = '*';
        this.jumpBoxPassword.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.MaskPasswordDisplayText);
        this.selectJumpBoxPrivateKeyFileButton.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.selectJumpBoxPrivateKeyFileButton.Appearance.Options.UseFont = true;
        this.selectJumpBoxPrivateKeyFileButton.CausesValidation = false;
        this.selectJumpBoxPrivateKeyFileButton.Image = ImageResources4.GetBitmap15();
        this.selectJumpBoxPrivateKeyFileButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.selectJumpBoxPrivateKeyFileButton.Location = new System.Drawing.Point(419, 69);
        this.selectJumpBoxPrivateKeyFileButton.Name = "selectJumpBoxPrivateKeyFile";
        this.selectJumpBoxPrivateKeyFileButton.Size = new System.Drawing.Size(22, 23);
        this.selectJumpBoxPrivateKeyFileButton.TabIndex = 16;
        this.selectJumpBoxPrivateKeyFileButton.Click += new System.EventHandler(this.OnSelectJumpBoxPrivateKeyFileClick);
        this.jumpBoxUser.Location = new System.Drawing.Point(108, 69);
        this.jumpBoxUser.Name = "jumpBoxUser";
        this.jumpBoxUser.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.jumpBoxUser.Properties.Appearance.Options.UseFont = true;
        this.jumpBoxUser.Size = new System.Drawing.Size(310, 25);
        this.jumpBoxUser.TabIndex = 15;
        this.jumpBoxUserLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.jumpBoxUserLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.jumpBoxUserLabel.Location = new System.Drawing.Point(14, 71);
        this.jumpBoxUserLabel.Name = "jumpBoxUserLabel";
        this.jumpBoxUserLabel.Size = new System.Drawing.Size(81, 20);
        this.jumpBoxUserLabel.TabIndex = 14;
        this.jumpBoxUserLabel.Text = "User Account:";
        this.usePasswordCheck.Location = new System.Drawing.Point(12, 42);
        this.usePasswordCheck.Name = "usePassword";
        this.usePasswordCheck.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.usePasswordCheck.Properties.Appearance.Options.UseFont = true;
        this.usePasswordCheck.Properties.Caption = "Use Password Authentication";
        this.usePasswordCheck.Size = new System.Drawing.Size(406, 21);
        this.usePasswordCheck.TabIndex = 9;
        this.useSshTunnelCheck.Location = new System.Drawing.Point(12, 12);
        this.useSshTunnelCheck.Name = "useSSHTunnel";
        this.useSshTunnelCheck.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.useSshTunnelCheck.Properties.Appearance.Options.UseFont = true;
        this.useSshTunnelCheck.Properties.Caption = "Use SSH Tunnel To Connect To Cluster via Jump Box";
        this.useSshTunnelCheck.Size = new System.Drawing.Size(431, 21);
        this.useSshTunnelCheck.TabIndex = 8;
        this.yamlFileDialog.DefaultExt = ".yaml";
        this.yamlFileDialog.FileName = "cassandra.yaml";
        this.yamlFileDialog.Filter = "YAML(*.yaml)|*.yaml";
        this.privateKeyFileDialog.DefaultExt = ".yaml";
        this.privateKeyFileDialog.FileName = "SSH_Private_Key.ppk";
        this.privateKeyFileDialog.Filter = "YAML(*.yaml)|*.yaml";
        this.secureConnectBundleCheck.Location = new System.Drawing.Point(10, 72);
        this.secureConnectBundleCheck.Name = "secureConnectBundlePasscode";
        this.secureConnectBundleCheck.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
        this.secureConnectBundleCheck.Properties.Appearance.Options.UseFont = true;
        this.secureConnectBundleCheck.Properties.Caption = "Use Unsecured Connection Bundle";
        this.secureConnectBundleCheck.Size = new System.Drawing.Size(329, 21);
        this.secureConnectBundleCheck.TabIndex = 4;
        base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.CancelButton = this.fvp;
        base.ClientSize = new System.Drawing.Size(623, 505);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        base.Name = "EditNodeDialog";
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Connection Node Properties";
        this.fvg.EndInit();
        this.fvg.ResumeLayout(false);
        this.fvh.EndInit();
        this.fvh.ResumeLayout(false);
        this.fvi.EndInit();
        this.fvi.ResumeLayout(false);
        this.fvj.EndInit();
        this.fvk.EndInit();
        this.fvl.EndInit();
        this.fvl.ResumeLayout(false);
        this.fvm.ResumeLayout(false);
        this.fvn.EndInit();
        this.fvn.ResumeLayout(false);
        this.selectAllCheck.Properties.EndInit();
        this.virtualNodeFilter.Properties.EndInit();
        this.nodeSettingsPage.ResumeLayout(false);
        this.nodeSettingsPage.PerformLayout();
        this.clusterNameCombo.Properties.EndInit();
        this.clusterTagColorEdit.Properties.EndInit();
        this.displayCharsetCheckBox.Properties.EndInit();
        this.virtualSchemaPage.ResumeLayout(false);
        this.virtualNodeCheckBox.Properties.EndInit();
        this.jumpBoxPage.ResumeLayout(false);
        this.jumpBoxPage.PerformLayout();
        this.jumpBoxPrivateKeyPassword.Properties.EndInit();
        this.jumpBoxPrivateKey.Properties.EndInit();
        this.usePrivateKeyCheck.Properties.EndInit();
        this.jumpBoxPassword.Properties.EndInit();
        this.jumpBoxUser.Properties.EndInit();
        this.usePasswordCheck.Properties.EndInit();
        this.useSshTunnelCheck.Properties.EndInit();
        this.secureConnectBundleCheck.Properties.EndInit();
        base.ResumeLayout(false);
    }
}
