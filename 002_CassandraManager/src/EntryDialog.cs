/*
 * Takes the designer-built connection dialog and, when built with a binder, wraps each editor,
 * checkbox and button in a binding object that public getters hand out. SetReadOnly stores a flag
 * and sets the title, and the Shown handler reads that flag to pick where focus lands. SetUnique
 * shows or hides the SSH and SSL checkboxes and resizes the window to fit. The parameterless
 * constructor leaves every binding null.
 */
using System;

internal sealed partial class EntryDialog:BaseDialog,IColumnEditor,IEntityBase
{
    ControlBinding columnBar;
    IStringListStore columnSettings;
    CheckBinding checkItems,ruleItems,valueItems;

    readonly INodeSource samples;
    readonly INodeSource importSource;

    bool editMode;




    public EntryDialog()
    {
        InitializeComponent();
    }
    public EntryDialog(ControlBinder lc, System.Windows.Forms.Form f):base(lc,f)
    {
        // This must run before the binder calls, because the controls passed to them are created
        // here.
        InitializeComponent();
        SetColumnBar(lc.BindText(valueEdit, null));
        SetColumnSettings(lc.BindCombo(nodeCombo, null));
        SetCheckItems(lc.BindCheck(legacyCheck, null));
        SetRuleItems(lc.BindCheck(sshCheck, null));
        SetValueItems(lc.BindCheck(sslCheck, null));
        samples = lc.BindSimpleButton(switchModeButton);
        importSource = lc.BindSimpleButton(importButton);
    }

    public void SetReadOnly(bool a)
    {
        // A true argument means edit mode: the title changes, and on Shown focus goes to the node
        // combo instead of the name box.
        editMode = a;
        this.Text = editMode ? "编辑连接" : EmbeddedStringTable.GetString(1324699387);
    }
    public void SetUnique(bool a)
    {
        this.sshCheck.Visible = a;
        this.sslCheck.Visible = a;
        // Height grows from 220 to 260 so the row holding the two checkboxes fits.
        this.Height = a ? 260 : 220;
    }

    #region
    private void EntryDialog_Shown(object b,EventArgs e)
    {
        // A new entry selects the name text so it can be typed over.
        if (!editMode) { valueEdit.Focus(); valueEdit.SelectAll(); }
        else { nodeCombo.Focus();nodeCombo.SelectAll(); }
    }
    #endregion

    public ControlBinding GetColumnBar()
    {
        return columnBar;
    }
    private void SetColumnBar(ControlBinding value)
    {
        columnBar = value;
    }
    public IStringListStore GetColumnSettings()
    {
        return columnSettings;
    }
    private void SetColumnSettings(IStringListStore value)
    {
        columnSettings = value;
    }
    public CheckBinding GetCheckItems()
    {
        return checkItems;
    }
    private void SetCheckItems(CheckBinding value)
    {
        checkItems = value;
    }
    public CheckBinding GetRuleItems()
    {
        return ruleItems;
    }
    private void SetRuleItems(CheckBinding value)
    {
        ruleItems = value;
    }
    public CheckBinding GetValueItems()
    {
        return valueItems;
    }
    private void SetValueItems(CheckBinding value)
    {
        valueItems = value;
    }
    public INodeSource GetSamples()
    {
        return samples;
    }
    /// <summary>
    /// Returns the import button's binding, not the switch-mode one held in samples.
    /// </summary>
    public INodeSource GetKeyNodes()
    {
        return importSource;
    }
}
