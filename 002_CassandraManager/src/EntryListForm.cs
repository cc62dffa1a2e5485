/// <summary>
/// A dialog for editing a name, a whole number, a pair of radio-style checks, two option checks and
/// a list of label/count rows. The constructor builds the controls, then ties each editor to a
/// binding from the ControlBinder and subscribes to both radio checks so that either one can enable
/// or disable the list and its buttons. GetEntries and SetEntries copy rows between the tree list
/// and LabelCount values. Handlers registered through AddChanged run when the user adds, removes or
/// edits a row, but not while AddNode fills cells itself.
/// </summary>
internal sealed class EntryListForm :
    BaseDialog,
    IEntryEditor,
    IEntityBase
{
    private ControlBinding nameBinding;
    private CheckBinding lockedBinding;
    private INumericBinding numberBinding;
    private CheckBinding unlockedBinding;
    private CheckBinding checkedOptionBinding;
    private CheckBinding extendedOptionBinding;
    /// <summary>
    /// Readonly because it is assigned only in the binding constructor.
    /// </summary>
    private readonly INodeSource actionButtonBinding;
    /// <summary>
    /// Multicast delegate kept by AddChanged and RemoveChanged and invoked after add, remove and
    /// user cell edits.
    /// </summary>
    private ChangeHandler3 changed;
    /// <summary>
    /// Greater than zero only while AddNode writes cells, so EntryListCellValueChanged can tell
    /// those writes from user edits.
    /// </summary>
    private int loadingNodes;
    private global::System.ComponentModel.IContainer components;
    private global::DevExpress.XtraEditors.LabelControl nameLabel;
    public global::DevExpress.XtraEditors.TextEdit NameEdit;
    private global::DevExpress.XtraEditors.LabelControl numberLabel;
    private global::DevExpress.XtraEditors.CheckEdit lockedCheck;
    public global::DevExpress.XtraEditors.SpinEdit NumberEdit;
    private global::DevExpress.XtraEditors.CheckEdit unlockedCheck;
    private global::DevExpress.XtraTreeList.TreeList entryList;
    private global::DevExpress.XtraTreeList.Columns.TreeListColumn labelColumn;
    private global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit labelEditor;
    private global::DevExpress.XtraTreeList.Columns.TreeListColumn countColumn;
    private global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit countEditor;
    private global::DevExpress.XtraEditors.SimpleButton removeButton;
    private global::DevExpress.XtraEditors.SimpleButton addButton;
    private global::DevExpress.XtraEditors.SimpleButton editButton;
    private global::DevExpress.XtraEditors.CheckEdit checkedOptionCheck;
    private global::DevExpress.XtraEditors.SimpleButton actionButton;
    private global::DevExpress.XtraEditors.CheckEdit extendedOptionCheck;
    /// <summary>
    /// Builds the controls only; no bindings are created, so every binding getter returns null.
    /// </summary>
    public EntryListForm()
    {
        InitializeComponent();
    }
    public EntryListForm(ControlBinder _manager, global::System.Windows.Forms.Form _parentForm) : base(_manager, _parentForm)
    {
        // Must run first, since the Bind calls below need the controls to exist.
        InitializeComponent();
        SetNameBinding(_manager.BindText(NameEdit, null));
        SetLocked(_manager.BindCheck(lockedCheck, null));
        // Lets a click on the locked radio check re-enable or disable the list at once.
        GetLocked().Subscribe(new QueryCallback<bool>(LockedChanged));
        SetNumberSetting(_manager.BindSpin(NumberEdit, null));
        SetUnlocked(_manager.BindCheck(unlockedCheck, null));
        GetUnlocked().Subscribe(new QueryCallback<bool>(UnlockedChanged));
        SetCheckedOption(_manager.BindCheck(checkedOptionCheck, null));
        SetExtendedOption(_manager.BindCheck(extendedOptionCheck, null));
        actionButtonBinding = _manager.BindSimpleButton(actionButton);
        // Runs after SetLocked, because it reads the locked binding's current value to set the
        // initial enabled state.
        UpdateButtons();
    }
    public void UpdateTitle(bool a)
    {
        // False selects the same string that InitializeComponent gives the form as its starting
        // title.
        Text = a ? EmbeddedStringTable.GetString(1324695612) : EmbeddedStringTable.GetString(1324695627);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public ControlBinding GetNameBinding()
    {
        return nameBinding;
    }

    private void SetNameBinding(ControlBinding a)
    {
        nameBinding = a;
    }
    [global::System.Runtime.CompilerServices.SpecialName]
    public CheckBinding GetLocked()
    {
        return lockedBinding;
    }

    private void SetLocked(CheckBinding a)
    {
        lockedBinding = a;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public INumericBinding GetNumberSetting()
    {
        return numberBinding;
    }

    private void SetNumberSetting(INumericBinding a)
    {
        numberBinding = a;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public CheckBinding GetUnlocked()
    {
        return unlockedBinding;
    }

    private void SetUnlocked(CheckBinding a)
    {
        unlockedBinding = a;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public global::System.Collections.Generic.IEnumerable<LabelCount> GetEntries()
    {
        // Builds a new list on each call, so changing the result does not touch the tree.
        global::System.Collections.Generic.List<LabelCount> list = new global::System.Collections.Generic.List<LabelCount>();
        // Reads only top-level nodes, the only level AddNode creates, taking the label cell as a
        // string and the count cell as an int.
        foreach (global::DevExpress.XtraTreeList.Nodes.TreeListNode current in entryList.Nodes)
        {
            LabelCount entry = new LabelCount((string)current.GetValue(labelColumn), (int)current.GetValue(countColumn));
            list.Add(entry);
        }
        return list;
    }
    [global::System.Runtime.CompilerServices.SpecialName]
    public void SetEntries(global::System.Collections.Generic.IEnumerable<LabelCount> a)
    {
        // Batches the node changes, and the finally block ends the batch even if enumeration
        // throws.
        entryList.BeginUnboundLoad();
        try
        {
            // Old rows are dropped, so the input replaces the list rather than adding to it.
            entryList.ClearNodes();
            global::System.Collections.Generic.IEnumerator<LabelCount> enumerator = a.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    LabelCount current = enumerator.Current;
                    AddNode(current.GetLabel(), current.GetCount());
                }
            }
            finally
            {
                enumerator?.Dispose();
            }
            // Focuses the first row so the edit and remove buttons can turn on; empty input leaves
            // no focus and keeps them off.
            if (entryList.Nodes.Count != 0)
            {
                entryList.SetFocusedNode(entryList.Nodes[0]);
            }
            UpdateButtons();
        }
        finally
        {
            entryList.EndUnboundLoad();
        }
    }
    [global::System.Runtime.CompilerServices.SpecialName]
    public CheckBinding GetCheckedOption()
    {
        return checkedOptionBinding;
    }

    private void SetCheckedOption(CheckBinding a)
    {
        checkedOptionBinding = a;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public CheckBinding GetExtendedOption()
    {
        return extendedOptionBinding;
    }

    private void SetExtendedOption(CheckBinding a)
    {
        extendedOptionBinding = a;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public INodeSource GetActionButton()
    {
        return actionButtonBinding;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public void AddChanged(ChangeHandler3 a)
    {
        // Lock-free add: if another thread replaces the field between the read and
        // CompareExchange, the returned value differs from handler2 and the loop retries with the
        // newer list.
        ChangeHandler3 handler = changed;
        ChangeHandler3 handler2;
        do
        {
            handler2 = handler;
            ChangeHandler3 value = (ChangeHandler3)global::System.Delegate.Combine(handler2, a);
            handler = global::System.Threading.Interlocked.CompareExchange(ref changed, value, handler2);
        }
        while (handler != handler2);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public void RemoveChanged(ChangeHandler3 a)
    {
        // Same retry loop as AddChanged, using Delegate.Remove instead of Combine.
        ChangeHandler3 handler = changed;
        ChangeHandler3 handler2;
        do
        {
            handler2 = handler;
            ChangeHandler3 value = (ChangeHandler3)global::System.Delegate.Remove(handler2, a);
            handler = global::System.Threading.Interlocked.CompareExchange(ref changed, value, handler2);
        }
        while (handler != handler2);
    }

    private global::DevExpress.XtraTreeList.Nodes.TreeListNode AddNode(string A_0, int A_1)
    {
        // Raised around the two SetValue calls so the CellValueChanged events they cause do not
        // notify subscribers.
        loadingNodes++;
        // A null parent places the node at top level, where GetEntries reads it.
        global::DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = entryList.AppendNode(null, null);
        treeListNode.SetValue(labelColumn, A_0);
        treeListNode.SetValue(countColumn, A_1);
        loadingNodes--;
        return treeListNode;
    }

    private void UpdateButtons()
    {
        SetEntriesLocked(GetLocked().Current());
    }

    /// <summary>
    /// True disables the list and the add button; edit and remove also need a focused row, so they
    /// stay off on an empty list even when unlocked.
    /// </summary>
    private void SetEntriesLocked(bool A_0)
    {
        entryList.Enabled = !A_0;
        addButton.Enabled = !A_0;
        editButton.Enabled = !A_0 && entryList.FocusedNode != null;
        removeButton.Enabled = !A_0 && entryList.FocusedNode != null;
    }

    private void AddButtonClick(object sender, global::System.EventArgs e)
    {
        // Appends a row with a default label and count 2, focuses it and opens its editor so the
        // user can type the label straight away.
        global::DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = AddNode(EmbeddedStringTable.GetString(1324695568), 2);
        entryList.SetFocusedNode(focusedNode);
        entryList.ShowEditor();
        UpdateButtons();
        changed.Invoke();
    }

    private void RemoveButtonClick(object sender, global::System.EventArgs e)
    {
        global::DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode = null;
        // Picks the row that takes focus after removal: next if present, else previous. With rows
        // A, B, C, removing C focuses B; removing the only row leaves focus null and UpdateButtons
        // then turns edit and remove off.
        if (entryList.FocusedNode.NextNode != null)
        {
            treeListNode = entryList.FocusedNode.NextNode;
        }
        else if (entryList.FocusedNode.PrevNode != null)
        {
            treeListNode = entryList.FocusedNode.PrevNode;
        }
        entryList.Nodes.Remove(entryList.FocusedNode);
        entryList.SetFocusedNode(treeListNode);
        UpdateButtons();
        changed.Invoke();
    }

    private void EditButtonClick(object sender, global::System.EventArgs e)
    {
        // Does not notify subscribers itself; a committed cell edit does that through
        // EntryListCellValueChanged.
        entryList.ShowEditor();
        UpdateButtons();
    }

    private void FormShown(object sender, global::System.EventArgs e)
    {
        // Puts the caret in the name box when the dialog first appears.
        NameEdit.Select();
        NameEdit.Focus();
    }

    private void EntryListCellValueChanged(object sender, global::DevExpress.XtraTreeList.CellValueChangedEventArgs e)
    {
        // Zero means the change came from the user, not from AddNode.
        if (loadingNodes == 0)
        {
            changed.Invoke();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the controls and hooks the click, cell-change and Shown events. The
    /// number box takes integers from 1 to 60000, starting at 2. Both radio checks share group 1,
    /// and the locked check starts checked.
    /// </summary>
    private void InitializeComponent()
    {
        nameLabel = new global::DevExpress.XtraEditors.LabelControl();
        NameEdit = new global::DevExpress.XtraEditors.TextEdit();
        lockedCheck = new global::DevExpress.XtraEditors.CheckEdit();
        numberLabel = new global::DevExpress.XtraEditors.LabelControl();
        NumberEdit = new global::DevExpress.XtraEditors.SpinEdit();
        unlockedCheck = new global::DevExpress.XtraEditors.CheckEdit();
        entryList = new global::DevExpress.XtraTreeList.TreeList();
        labelColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
        labelEditor = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        countColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
        countEditor = new global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        addButton = new global::DevExpress.XtraEditors.SimpleButton();
        removeButton = new global::DevExpress.XtraEditors.SimpleButton();
        editButton = new global::DevExpress.XtraEditors.SimpleButton();
        checkedOptionCheck = new global::DevExpress.XtraEditors.CheckEdit();
        actionButton = new global::DevExpress.XtraEditors.SimpleButton();
        extendedOptionCheck = new global::DevExpress.XtraEditors.CheckEdit();
        ((global::System.ComponentModel.ISupportInitialize)ButtonPanel).BeginInit();
        ButtonPanel.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)ContentPanel).BeginInit();
        ContentPanel.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)NameEdit.Properties).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)lockedCheck.Properties).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)NumberEdit.Properties).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)unlockedCheck.Properties).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)entryList).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)labelEditor).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)countEditor).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)checkedOptionCheck.Properties).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)extendedOptionCheck.Properties).BeginInit();
        SuspendLayout();
        // ButtonPanel
        ButtonPanel.Appearance.BackColor = global::System.Drawing.SystemColors.Control;
        ButtonPanel.Appearance.Options.UseBackColor = true;
        ButtonPanel.Controls.Add(actionButton);
        ButtonPanel.Location = new global::System.Drawing.Point(0, 431);
        ButtonPanel.Margin = new global::System.Windows.Forms.Padding(3, 5, 3, 5);
        ButtonPanel.Size = new global::System.Drawing.Size(622, 50);
        ButtonPanel.Controls.SetChildIndex(RightButton, 0);
        ButtonPanel.Controls.SetChildIndex(LeftButton, 0);
        ButtonPanel.Controls.SetChildIndex(actionButton, 0);
        // ContentPanel
        ContentPanel.Controls.Add(extendedOptionCheck);
        ContentPanel.Controls.Add(checkedOptionCheck);
        ContentPanel.Controls.Add(editButton);
        ContentPanel.Controls.Add(removeButton);
        ContentPanel.Controls.Add(addButton);
        ContentPanel.Controls.Add(entryList);
        ContentPanel.Controls.Add(unlockedCheck);
        ContentPanel.Controls.Add(NumberEdit);
        ContentPanel.Controls.Add(numberLabel);
        ContentPanel.Controls.Add(lockedCheck);
        ContentPanel.Controls.Add(nameLabel);
        ContentPanel.Controls.Add(NameEdit);
        ContentPanel.Margin = new global::System.Windows.Forms.Padding(3, 5, 3, 5);
        ContentPanel.Size = new global::System.Drawing.Size(622, 431);
        // LeftButton
        LeftButton.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        LeftButton.Appearance.Options.UseFont = true;
        LeftButton.Location = new global::System.Drawing.Point(454, 14);
        LeftButton.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        // RightButton
        RightButton.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        RightButton.Appearance.Options.UseFont = true;
        RightButton.Location = new global::System.Drawing.Point(535, 14);
        RightButton.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        // nameLabel
        nameLabel.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        nameLabel.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
        nameLabel.Location = new global::System.Drawing.Point(14, 20);
        nameLabel.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        nameLabel.Name = EmbeddedStringTable.GetString(1324649274);
        nameLabel.Size = new global::System.Drawing.Size(117, 25);
        nameLabel.TabIndex = 0;
        nameLabel.Text = EmbeddedStringTable.GetString(1324695579);
        // NameEdit
        NameEdit.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
        NameEdit.Location = new global::System.Drawing.Point(138, 18);
        NameEdit.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        NameEdit.Name = EmbeddedStringTable.GetString(1324699342);
        NameEdit.Properties.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        NameEdit.Properties.Appearance.Options.UseFont = true;
        NameEdit.Size = new global::System.Drawing.Size(471, 25);
        NameEdit.TabIndex = 1;
        // lockedCheck
        lockedCheck.EditValue = true;
        lockedCheck.Location = new global::System.Drawing.Point(14, 54);
        lockedCheck.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        lockedCheck.Name = EmbeddedStringTable.GetString(1324695567);
        lockedCheck.Properties.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        lockedCheck.Properties.Appearance.Options.UseFont = true;
        lockedCheck.Properties.Caption = EmbeddedStringTable.GetString(1324696041);
        lockedCheck.Properties.CheckStyle = global::DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        lockedCheck.Properties.RadioGroupIndex = 1;
        lockedCheck.Size = new global::System.Drawing.Size(374, 21);
        lockedCheck.TabIndex = 2;
        // numberLabel
        numberLabel.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        numberLabel.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.None;
        numberLabel.Location = new global::System.Drawing.Point(49, 87);
        numberLabel.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        numberLabel.Name = EmbeddedStringTable.GetString(1324696003);
        numberLabel.Size = new global::System.Drawing.Size(134, 25);
        numberLabel.TabIndex = 3;
        numberLabel.Text = EmbeddedStringTable.GetString(1324695997);
        // NumberEdit
        NumberEdit.EditValue = new decimal(new int[] { 2, 0, 0, 0 });
        NumberEdit.Location = new global::System.Drawing.Point(191, 86);
        NumberEdit.Margin = new global::System.Windows.Forms.Padding(5);
        NumberEdit.Name = EmbeddedStringTable.GetString(1324695956);
        NumberEdit.Properties.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        NumberEdit.Properties.Appearance.Options.UseFont = true;
        NumberEdit.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] { new global::DevExpress.XtraEditors.Controls.EditorButton() });
        NumberEdit.Properties.IsFloatValue = false;
        NumberEdit.Properties.Mask.EditMask = EmbeddedStringTable.GetString(1324711853);
        NumberEdit.Properties.MaxValue = new decimal(new int[] { 60000, 0, 0, 0 });
        NumberEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        NumberEdit.Size = new global::System.Drawing.Size(71, 25);
        NumberEdit.TabIndex = 4;
        // unlockedCheck
        unlockedCheck.Location = new global::System.Drawing.Point(14, 123);
        unlockedCheck.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        unlockedCheck.Name = EmbeddedStringTable.GetString(1324695950);
        unlockedCheck.Properties.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        unlockedCheck.Properties.Appearance.Options.UseFont = true;
        unlockedCheck.Properties.Caption = EmbeddedStringTable.GetString(1324695891);
        unlockedCheck.Properties.CheckStyle = global::DevExpress.XtraEditors.Controls.CheckStyles.Radio;
        unlockedCheck.Properties.RadioGroupIndex = 1;
        unlockedCheck.Size = new global::System.Drawing.Size(374, 21);
        unlockedCheck.TabIndex = 5;
        unlockedCheck.TabStop = false;
        // entryList
        entryList.Appearance.HeaderPanel.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        entryList.Appearance.HeaderPanel.Options.UseFont = true;
        entryList.Appearance.Row.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        entryList.Appearance.Row.Options.UseFont = true;
        entryList.Columns.AddRange(new global::DevExpress.XtraTreeList.Columns.TreeListColumn[] { labelColumn, countColumn });
        entryList.Location = new global::System.Drawing.Point(49, 156);
        entryList.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        entryList.Name = EmbeddedStringTable.GetString(1324695863);
        entryList.OptionsView.ShowRoot = false;
        entryList.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[] { labelEditor, countEditor });
        entryList.Size = new global::System.Drawing.Size(529, 202);
        entryList.TabIndex = 6;
        entryList.CellValueChanged += new global::DevExpress.XtraTreeList.CellValueChangedEventHandler(EntryListCellValueChanged);
        // labelColumn
        labelColumn.Caption = EmbeddedStringTable.GetString(1324695851);
        labelColumn.ColumnEdit = labelEditor;
        labelColumn.FieldName = EmbeddedStringTable.GetString(1324695837);
        labelColumn.Name = EmbeddedStringTable.GetString(1324695820);
        labelColumn.OptionsColumn.AllowMove = false;
        labelColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        labelColumn.OptionsColumn.ShowInCustomizationForm = false;
        labelColumn.UnboundType = global::DevExpress.XtraTreeList.Data.UnboundColumnType.String;
        labelColumn.Visible = true;
        labelColumn.VisibleIndex = 0;
        labelColumn.Width = 317;
        // labelEditor
        labelEditor.AutoHeight = false;
        labelEditor.Name = EmbeddedStringTable.GetString(1324696288);
        // countColumn
        countColumn.Caption = EmbeddedStringTable.GetString(1324696286);
        countColumn.ColumnEdit = countEditor;
        countColumn.FieldName = EmbeddedStringTable.GetString(1324696286);
        countColumn.Name = EmbeddedStringTable.GetString(1324696249);
        countColumn.OptionsColumn.AllowMove = false;
        countColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        countColumn.OptionsColumn.ShowInCustomizationForm = false;
        countColumn.UnboundType = global::DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
        countColumn.Visible = true;
        countColumn.VisibleIndex = 1;
        countColumn.Width = 141;
        // countEditor
        countEditor.AutoHeight = false;
        countEditor.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] { new global::DevExpress.XtraEditors.Controls.EditorButton() });
        countEditor.Name = EmbeddedStringTable.GetString(1324704818);
        // addButton
        addButton.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        addButton.Appearance.Options.UseFont = true;
        addButton.Image = ImageResources4.GetBitmap01();
        addButton.Location = new global::System.Drawing.Point(584, 156);
        addButton.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        addButton.Name = EmbeddedStringTable.GetString(1324696209);
        addButton.Size = new global::System.Drawing.Size(25, 25);
        addButton.TabIndex = 7;
        addButton.ToolTip = EmbeddedStringTable.GetString(1324696221);
        addButton.Click += new global::System.EventHandler(AddButtonClick);
        // removeButton
        removeButton.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        removeButton.Appearance.Options.UseFont = true;
        removeButton.Image = ImageResources4.GetBitmap08();
        removeButton.Location = new global::System.Drawing.Point(584, 208);
        removeButton.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        removeButton.Name = EmbeddedStringTable.GetString(1324696179);
        removeButton.Size = new global::System.Drawing.Size(25, 25);
        removeButton.TabIndex = 9;
        removeButton.ToolTip = EmbeddedStringTable.GetString(1324696160);
        removeButton.Click += new global::System.EventHandler(RemoveButtonClick);
        // editButton
        editButton.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        editButton.Appearance.Options.UseFont = true;
        editButton.Image = ImageResources4.GetBitmap16();
        editButton.Location = new global::System.Drawing.Point(584, 182);
        editButton.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        editButton.Name = EmbeddedStringTable.GetString(1324696155);
        editButton.Size = new global::System.Drawing.Size(25, 25);
        editButton.TabIndex = 8;
        editButton.ToolTip = EmbeddedStringTable.GetString(1324696134);
        editButton.Click += new global::System.EventHandler(EditButtonClick);
        // checkedOptionCheck
        checkedOptionCheck.Location = new global::System.Drawing.Point(14, 366);
        checkedOptionCheck.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        checkedOptionCheck.Name = EmbeddedStringTable.GetString(1324696127);
        checkedOptionCheck.Properties.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        checkedOptionCheck.Properties.Appearance.Options.UseFont = true;
        checkedOptionCheck.Properties.Caption = EmbeddedStringTable.GetString(1324696085);
        checkedOptionCheck.Size = new global::System.Drawing.Size(377, 21);
        checkedOptionCheck.TabIndex = 10;
        // actionButton
        actionButton.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        actionButton.Appearance.Options.UseFont = true;
        actionButton.Image = ImageResources4.GetBitmap17();
        actionButton.Location = new global::System.Drawing.Point(12, 14);
        actionButton.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        actionButton.Name = EmbeddedStringTable.GetString(1324699158);
        actionButton.Size = new global::System.Drawing.Size(110, 25);
        actionButton.TabIndex = 7;
        actionButton.Text = EmbeddedStringTable.GetString(1324699143);
        // extendedOptionCheck
        extendedOptionCheck.Location = new global::System.Drawing.Point(14, 395);
        extendedOptionCheck.Margin = new global::System.Windows.Forms.Padding(3, 4, 3, 4);
        extendedOptionCheck.Name = EmbeddedStringTable.GetString(1324696072);
        extendedOptionCheck.Properties.Appearance.Font = new global::System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        extendedOptionCheck.Properties.Appearance.Options.UseFont = true;
        extendedOptionCheck.Properties.Caption = EmbeddedStringTable.GetString(1324696545);
        extendedOptionCheck.Size = new global::System.Drawing.Size(564, 21);
        extendedOptionCheck.TabIndex = 11;
        // EntryListForm
        AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 16f);
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new global::System.Drawing.Size(622, 481);
        Margin = new global::System.Windows.Forms.Padding(3, 5, 3, 5);
        Name = EmbeddedStringTable.GetString(1324696505);
        Text = EmbeddedStringTable.GetString(1324695627);
        Shown += new global::System.EventHandler(FormShown);
        ((global::System.ComponentModel.ISupportInitialize)ButtonPanel).EndInit();
        ButtonPanel.ResumeLayout(false);
        ((global::System.ComponentModel.ISupportInitialize)ContentPanel).EndInit();
        ContentPanel.ResumeLayout(false);
        ((global::System.ComponentModel.ISupportInitialize)NameEdit.Properties).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)lockedCheck.Properties).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)NumberEdit.Properties).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)unlockedCheck.Properties).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)entryList).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)labelEditor).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)countEditor).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)checkedOptionCheck.Properties).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)extendedOptionCheck.Properties).EndInit();
        ResumeLayout(false);
    }

    private void LockedChanged(IValueStore<bool> a)
    {
        // A checked locked radio disables the list.
        SetEntriesLocked(a.Current());
    }

    private void UnlockedChanged(IValueStore<bool> a)
    {
        // Inverted because the unlocked radio is the other half of the group: checking it enables
        // the list, giving the same state as unchecking the locked radio.
        SetEntriesLocked(!a.Current());
    }
}
