/*
 * A user control for editing a list of entries, plus a file path, credentials, a timeout and a
 * secondary choice. The mode combo chooses whether the entry panel or the file panel is shown.
 * Typed text is split into entries that are appended to the tree list, and other code reads and
 * writes every value through the Get/Set pairs. Changes reach subscribers through two handler
 * fields: configurationChanged fires from NotifyChanged after the enabled states are refreshed,
 * and itemsChanged fires when the list or the typed text changes. The shared suppressFocusUpdate
 * flag silences focus-driven refreshes while nodes are changed in bulk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

// ReSharper disable once CheckNamespace
internal sealed partial class EntryEditor : UserControl
{
    /// <summary>
    /// Raised by NotifyChanged after each enabled-state refresh; subscribers are added and removed
    /// through the compare-and-swap methods at the end of the class.
    /// </summary>
    private ReloadHandler configurationChanged;
    private ReloadHandler itemsChanged;
    /// <summary>
    /// Set while nodes are deleted or replaced in bulk, so OnFocusedNodeChanged skips
    /// UpdateControls for each intermediate focus move; the caller refreshes once afterwards.
    /// </summary>
    private bool suppressFocusUpdate;

    public EntryEditor()
    {
        InitializeComponent();
        // The entry text is still empty at this point, so Add starts disabled.
        UpdateControls();

        entryCombo.Text = string.Empty;
        modeCombo.Properties.Items.Add(EmbeddedStringTable.GetString(1324724752));
        modeCombo.Properties.Items.Add(EmbeddedStringTable.GetString(1324725241));
        modeCombo.Text = EmbeddedStringTable.GetString(1324724752);
    }

    private void NotifyChanged()
    {
        UpdateControls();
        configurationChanged?.Invoke();
    }

    /// <summary>
    /// Keeps no state of its own and works only from current control values, so it can run any
    /// number of times; for example, text "  " trims to empty and disables Add.
    /// </summary>
    private void UpdateControls()
    {
        var entryText = entryCombo.Text.Trim();
        addButton.Enabled = entryText.Length > 0;
        removeButton.Enabled = entryList.FocusedNode != null;
        UserName.Enabled = UseCredentials.Checked;
        Password.Enabled = UseCredentials.Checked;
    }

    private void OnValueChanged(object sender, EventArgs e)
    {
        NotifyChanged();
    }

    private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
        if (!suppressFocusUpdate)
            UpdateControls();
    }

    private void OnEntryTextChanged(object sender, EventArgs e)
    {
        // Here itemsChanged fires before configurationChanged, whereas add and remove raise them
        // in the opposite order.
        itemsChanged?.Invoke();
        NotifyChanged();
    }

    private void OnAddClick(object sender, EventArgs e)
    {
        // Example: text a,"b";;c splits into a, "b" and c; the empty piece between the two
        // semicolons is dropped, and each piece is trimmed and passed to TextUtil.Unquote with the
        // double-quote character.
        var entryArr = entryCombo.Text.Trim().Split(new[] {',', ';'}, StringSplitOptions.RemoveEmptyEntries);
        foreach (var item in entryArr)
        {
            var entry = TextUtil.Unquote(item.Trim(), '"');
            // Stops at the first duplicate, so entries earlier in the same input stay added while
            // the duplicate and any after it are skipped; the refresh and notifications below still
            // report the entries added.
            if (entryList.Nodes.Cast<TreeListNode>().Any(c => (string) c.GetValue(entryColumn)== entry))
            {
                new MessageDialog(ParentForm!).ShowError(EmbeddedStringTable.GetString(1324711235) + entry + EmbeddedStringTable.GetString(1324711246));
                break;
            }

            var node = entryList.AppendNode(null, null);
            node.SetValue(entryColumn, entry);
            // Focusing each node as it is appended leaves focus on the last one added, which lets
            // NotifyChanged enable Remove.
            entryList.SetFocusedNode(node);
        }

        // Selecting the text lets the next typed entry replace it.
        entryCombo.SelectAll();
        entryCombo.Focus();
        NotifyChanged();
        itemsChanged?.Invoke();
    }

    public IReadOnlyList<string> GetEntries()
    {
        var ret = new List<string>();
        // With an empty list, typed text counts as a single entry and is not split, so " a,b "
        // returns ["a,b"]; once the list has nodes, the typed text is ignored.
        if (entryList.Nodes.Count == 0 && entryCombo.Text.Trim().Length > 0)
            ret.Add(entryCombo.Text.Trim());
        else
            ret.AddRange(entryList.Nodes.Cast<TreeListNode>().Select(node => ((string) node.GetValue(entryColumn))));
        return ret;
    }

    /// <summary>
    /// Replaces every node and focuses the first one; it only refreshes enabled states and raises
    /// neither notification.
    /// </summary>
    public void SetEntries(IReadOnlyList<string> entries)
    {
        suppressFocusUpdate = true;
        try
        {
            entryList.Nodes.Clear();
            foreach (var entry in entries)
            {
                var node = entryList.AppendNode(null, null);
                node.SetValue(entryColumn, entry);
            }

            entryList.SetFocusedNode(entryList.Nodes.FirstNode);
        }
        finally
        {
            suppressFocusUpdate = false;
        }

        UpdateControls();
    }

    public void SetSuggestions(IEnumerable<string> suggestions)
    {
        entryCombo.Properties.Items.Clear();
        foreach (var suggestion in suggestions)
            entryCombo.Properties.Items.Add(suggestion);
    }

    private void OnModeChanged(object sender, EventArgs e)
    {
        // Each mode is matched against its own string, so text that matches neither hides both
        // panels.
        bool isFileMode = modeCombo.Text == EmbeddedStringTable.GetString(1324725241);
        bool isEntryMode = modeCombo.Text == EmbeddedStringTable.GetString(1324724752);
        entryPanel.Visible = isEntryMode;
        filePanel.Visible = isFileMode;
        NotifyChanged();
    }

    private void OnBrowseClick(object sender, EventArgs e)
    {
        var path = FilePath.Text.Trim();
        // An empty path leaves the dialog's starting folder and file name as they were.
        if (path != string.Empty)
        {
            openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(path);
            openFileDialog.FileName = path;
        }

        // The path is written back only on OK, and that write raises OnValueChanged through
        // FilePath.EditValueChanged.
        if (openFileDialog.ShowDialog() == DialogResult.OK)
            FilePath.Text = openFileDialog.FileName;
    }

    public int GetPort()
    {
        // Port.Value is a decimal, and the editor is set to integer values from 1 to 60000.
        return (int) Port.Value;
    }

    public void SetPort(int port)
    {
        Port.Value = port;
    }

    public string GetUserName()
    {
        return UserName.Text;
    }

    public void SetUserName(string userName)
    {
        UserName.Text = userName;
    }

    public string GetPassword()
    {
        return Password.Text;
    }

    public void SetPassword(string password)
    {
        Password.Text = password;
    }

    public string GetTimeout()
    {
        return Timeout.Text;
    }

    /// <summary>
    /// The timeout is exchanged as text, not as a number.
    /// </summary>
    public void SetTimeout(string timeoutSec)
    {
        Timeout.Text = timeoutSec;
    }

    public void AddConfigurationChanged(ReloadHandler handler)
    {
        // Builds the new delegate from a snapshot and stores it only if the field still holds that
        // snapshot, retrying otherwise so that a concurrent add or remove is not lost; the other
        // three methods use the same loop.
        for (; ; )
        {
            var current = configurationChanged;
            var combined = (ReloadHandler) Delegate.Combine(current, handler);
            if (ReferenceEquals(System.Threading.Interlocked.CompareExchange(ref configurationChanged, combined, current), current))
                break;
        }
    }

    public void RemoveConfigurationChanged(ReloadHandler handler)
    {
        for (; ; )
        {
            var current = configurationChanged;
            var combined = (ReloadHandler)Delegate.Remove(current, handler);
            if (ReferenceEquals(System.Threading.Interlocked.CompareExchange(ref configurationChanged, combined, current), current))
                break;
        }
    }

    public void AddItemsChanged(ReloadHandler handler)
    {
        for (; ; )
        {
            var current = itemsChanged;
            var combined = (ReloadHandler) Delegate.Combine(current, handler);
            if (ReferenceEquals(System.Threading.Interlocked.CompareExchange(ref itemsChanged, combined, current), current))
                break;
        }
    }

    public void RemoveItemsChanged(ReloadHandler handler)
    {
        for (; ; )
        {
            var current = itemsChanged;
            var combined = (ReloadHandler) Delegate.Remove(current, handler);
            if (ReferenceEquals(System.Threading.Interlocked.CompareExchange(ref itemsChanged, combined, current), current))
                break;
        }
    }
}
