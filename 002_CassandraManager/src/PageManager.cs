/*
 * Edits one table definition of a session. It keeps a column list mirrored from the file's record
 * key, a generated script, and five commands whose visible and enabled states follow the saved
 * flag and the current mode. Bind or BindTo must run first, because nearly every method reads the
 * file and session they set. Column commands change the record key first; when the saved flag is
 * set, they also run the matching statements against the session. The column list, events and
 * selection change only after that succeeds. Node changes from the controller refresh the view, or
 * call Validate when its file, session or cluster goes away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal sealed class PageManager : CommandBase2, IRecordView, IViewItem
{
    private readonly StateModel _saveCommand;
    private readonly StateModel _reloadCommand;
    private readonly StateModel _addColumnCommand;
    private readonly StateModel _editColumnCommand;
    private readonly StateModel _removeColumnCommand;
    private readonly ObservableText _caption;
    private readonly ObservableText _script;
    /// <summary>
    /// Saved flag returned by IsDirty. It is true after Bind or a successful save, and false after
    /// BindTo.
    /// </summary>
    private bool _isSaved;
    private Notifier _treeChanged;
    private Resolver _resolved;
    private DispatchHandler _columnAdded;
    private Font2 _columnChanged;
    private ItemDelegate _columnRemoved;
    private LabelHandler _codeChanged;
    private FileItem _file;
    private readonly IDocumentController _controller;
    private readonly IFilterRule _columnEditor;
    private readonly FolderCommandSink _commandSink;
    private readonly IErrorReporter _errorReporter;
    private readonly IKeyedLookup _lookup;
    /// <summary>
    /// Set by Bind from the model cast to SessionNode. Every statement runs through it.
    /// </summary>
    private SessionNode _session;
    /// <summary>
    /// Name and key-text pairs rebuilt from the record key's items, index for index, so positions
    /// in both lists match.
    /// </summary>
    private readonly List<TextPair> _columns;
    private Tree _tree;
    private readonly SchemaFormatter _formatter;
    /// <summary>
    /// Name of the selected column, or null when none is selected. EditColumn and RemoveColumn act
    /// on this column.
    /// </summary>
    private string _code;

    /// <summary>
    /// Each dependency is checked for null before any state is built, so a failed check leaves no
    /// controller subscription behind.
    /// </summary>
    public PageManager(IDocumentController controller, IFilterRule columnEditor, FolderCommandSink commandSink, IErrorReporter errorReporter, IKeyedLookup lookup)
    {
        if (controller == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324717097));
        }

        if (columnEditor == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324717074));
        }

        if (commandSink == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324717087));
        }

        if (errorReporter == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324717064));
        }

        if (lookup == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324717557));
        }

        _controller = controller;
        _columnEditor = columnEditor;
        _commandSink = commandSink;
        _errorReporter = errorReporter;
        _lookup = lookup;

        // Each command wraps one method. SaveChanges sits inside a lambda because it returns a
        // bool.
        _reloadCommand = new StateModel(Reload);
        _saveCommand = new StateModel(() => { SaveChanges(); });
        _addColumnCommand = new StateModel(AddColumn);
        _editColumnCommand = new StateModel(EditColumn);
        _removeColumnCommand = new StateModel(RemoveColumn);

        _caption = new ObservableText();
        // Caption edits flow to OnCaptionChanged, which renames the record key while the saved
        // flag is false.
        GetCaption().Subscribe(new Callback<string>(OnCaptionChanged));
        _script = new ObservableText();
        GetTitleItem().SetLocked(true);
        // Subscribes to node changes. ExecuteCore removes it with a new delegate, which matches
        // because delegates compare by target and method.
        _controller.AddDropHandler(new DropHandler(OnNodeChanged));

        // Starts in design mode with no columns and no selection until a Bind fills them.
        _tree = Tree.Design;
        _columns = new List<TextPair>();
        _formatter = new SchemaFormatter();
    }

    /// <summary>
    /// Binds a file to its own model and marks it saved.
    /// </summary>
    public void Bind(FileItem file)
    {
        Bind(file, file.GetModel(), true);
    }

    /// <summary>
    /// Binds a file to a supplied model and marks it unsaved. This makes the caption editable and
    /// enables Save once a name and a column exist.
    /// </summary>
    public void BindTo(FileItem file, IDocumentModel model)
    {
        Bind(file, model, false);
    }

    /// <summary>
    /// Returns no entry unless the saved flag is set.
    /// </summary>
    public override LinkDefinition GetTheme()
    {
        if (!IsDirty())
        {
            return null;
        }

        return TreeEntry.FromAfhItem(GetTitle(), _file);
    }

    /// <summary>
    /// Prompts only when the table is unsaved and has at least one column. No lets the close go on,
    /// Yes closes only if SaveChanges succeeds, and Cancel blocks it. An unsaved table with no
    /// columns closes without asking.
    /// </summary>
    protected override bool CanExecuteCore()
    {
        bool result = true;

        if (!IsDirty() && _columns.Count != 0)
        {
            switch (_lookup.Ask(EmbeddedStringTable.GetString(1324717566)))
            {
                case PromptResult.No:
                    break;
                case PromptResult.Yes:
                    result = SaveChanges();
                    break;
                case PromptResult.Cancel:
                    result = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        return result;
    }

    protected override void ExecuteCore()
    {
        // Undoes the constructor's subscription so the controller stops calling this instance.
        _controller.RemoveDropHandler(new DropHandler(OnNodeChanged));
    }

    protected override string GetSubtitleCore()
    {
        return NodeHelpers.BuildDescription(GetRowBase());
    }

    /// <summary>
    /// The flag and session are set before UpdateAll and UpdateCommandStates read them. The cast
    /// throws if the model is not a SessionNode.
    /// </summary>
    private void Bind(FileItem file, IDocumentModel model, bool isSaved)
    {
        _file = file;
        SetSaved(isSaved);
        _session = (SessionNode)model;
        UpdateAll();
        UpdateCommandStates();
        base.Reset();
    }

    /// <summary>
    /// Runs every rendered statement, then reads the table back by name. Any exception is reported
    /// and false is returned, leaving the file and flag unchanged. On success the file is replaced
    /// by the controller's selection for that table, marked saved and refreshed. It is then passed
    /// to the command sink together with this view.
    /// </summary>
    private bool SaveChanges()
    {
        ItemNode table;
        try
        {
            foreach (string statement in _formatter.RenderEntity(_file.GetRecordKey()))
            {
                _session.SelectKeyspace(statement);
            }
            table = _session.LookupTable(_file.GetRecordKey().GetName());
        }
        catch (Exception e)
        {
            _errorReporter.ReportError(e.Message);
            return false;
        }

        _file = _controller.CreateSelection(_session, table);
        SetSaved(true);
        UpdateAll();
        UpdateCommandStates();
        _resolved.Invoke();
        _commandSink.ExecuteWith(_file, this);
        return true;
    }

    /// <summary>
    /// Reads the table back under the file's name. If its definition differs from the record key,
    /// the new table is assigned to the file and its schema and content documents are opened.
    /// Otherwise only this view is refreshed. Command states are recomputed whether or not the
    /// lookup throws.
    /// </summary>
    private void Reload()
    {
        try
        {
            ItemNode table = _session.LookupTable(_file.GetName());
            if (!_file.GetRecordKey().IsEquivalentTo(table))
            {
                _session.AssignTableNodeValue(_file, table);
                ((IProjectExplorer)_controller).AddFiles(new[]
                {
                    new DocumentContext(_file, DocumentSettings.Schema),
                    new DocumentContext(_file, DocumentSettings.Content)
                });
            }
            else
            {
                UpdateAll();
                _resolved.Invoke();
            }
        }
        catch (Exception e)
        {
            _errorReporter.ReportError(e.Message);
        }
        finally
        {
            UpdateCommandStates();
        }
    }

    private void UpdateAll()
    {
        UpdateTag();
        GetCaption().SetValue(_file.GetName());
        UpdateColumns();
        UpdateScript();
    }

    /// <summary>
    /// A saved table gets one separator plus the file name; an unsaved one gets a different fixed
    /// suffix.
    /// </summary>
    private void UpdateTag()
    {
        SetTag(IsDirty()
            ? _session.GetName() + EmbeddedStringTable.GetString(1324673714) + _file.GetName()
            : _session.GetName() + EmbeddedStringTable.GetString(1324717509));
    }

    /// <summary>
    /// _code is assigned directly, not through SetCode, so rebuilding raises no selection event.
    /// The first column becomes selected, or none when the key has no items.
    /// </summary>
    private void UpdateColumns()
    {
        _columns.Clear();
        foreach (ClusterKey key in _file.GetRecordKey().GetItems())
        {
            _columns.Add(CreatePair(key));
        }
        _code = _columns.Count != 0 ? _columns[0].GetFirst() : null;
    }

    private void UpdateScript()
    {
        GetTitleItem().SetValue(_formatter.RenderEntity(_file.GetRecordKey()).Build());
    }

    private void UpdateCommandStates()
    {
        // Reload shows only when saved. Save and Remove show, and the caption is editable, only
        // when unsaved.
        GetDefaultCell().SetVisible(IsDirty());
        GetPrimaryCell().SetVisible(!IsDirty());
        GetSummaryCell().SetVisible(!IsDirty());
        GetCaption().SetEditable(!IsDirty());

        // Save needs an unsaved table, a non-empty caption and at least one column.
        GetPrimaryCell().SetEnabled(!IsDirty() && !GetCaption().IsEmpty() && _columns.Count != 0);

        bool designMode = _tree == Tree.Design;
        GetHeaderCell().SetEnabled(designMode);
        GetFooterCell().SetEnabled(designMode && _code != null);
        // Remove needs design mode and a selection. On a saved table it also needs two or more
        // columns, so with one column left it stays disabled.
        GetSummaryCell().SetEnabled(designMode && _code != null && (!IsDirty() || _columns.Count > 1));
    }

    private void AddColumn()
    {
        // Picks the lowest free numbered name. With prefix-plus-1 and prefix-plus-2 taken, index
        // ends at 3.
        int index = 1;
        while (FindColumnIndex(EmbeddedStringTable.GetString(1324648724) + index.ToString()) != -1)
        {
            index++;
        }

        TextPair candidate = new TextPair(EmbeddedStringTable.GetString(1324648724) + index.ToString());

        // A false result from the editor abandons the add with nothing changed.
        if (!_columnEditor.Matches(_session, candidate))
        {
            return;
        }

        // The name is checked again after the editor has been handed the candidate.
        if (_columns.Find(item => item.GetFirst() == candidate.GetFirst()) != null)
        {
            _errorReporter.ReportError(EmbeddedStringTable.GetString(1324670684) + candidate.GetFirst() + EmbeddedStringTable.GetString(1324670666));
            return;
        }

        // On a saved table the add statement runs before the key changes, so a failing statement
        // leaves the key untouched.
        try
        {
            ClusterKey key = CreateKey(candidate);
            if (IsDirty())
            {
                ApplyStatement(_formatter.DescribeColumnAdd(_file, key));
            }

            _file.GetRecordKey().GetItems().Add(key);
            UpdateScript();
        }
        catch (Exception e)
        {
            _errorReporter.ReportError(e.Message);
            return;
        }

        // The list, the add event and the selection are updated only after the model change
        // succeeds. This keeps _columns aligned with the key's items.
        _columns.Add(candidate);
        _columnAdded.Invoke(candidate);
        SetCode(candidate.GetFirst());
        UpdateCommandStates();
    }

    private void EditColumn()
    {
        // Relies on _code naming an existing column. The edit command is enabled only while _code
        // is non-null.
        int index = FindColumnIndex(_code);
        TextPair oldColumn = _columns[index];
        TextPair newColumn = _columnEditor.Apply(_session, oldColumn);
        // A null result ends the edit with nothing changed.
        if (newColumn == null)
        {
            return;
        }

        int existing = FindColumnIndex(newColumn.GetFirst());
        // Keeping the same name is allowed; only a clash with another column is rejected.
        if (existing != -1 && existing != index)
        {
            _errorReporter.ReportError(EmbeddedStringTable.GetString(1324670684) + newColumn.GetFirst() + EmbeddedStringTable.GetString(1324670666));
            return;
        }

        try
        {
            ClusterKey key = CreateKey(newColumn);
            if (IsDirty())
            {
                // The old key at the same index feeds the change statement, so the statement and
                // the key list stay in step.
                ClusterKey oldKey = _file.GetRecordKey().GetItems()[index];
                CqlStatement statement = _formatter.DescribeColumnChange(_file, oldKey, key);
                ApplyStatement(statement);
            }

            _file.GetRecordKey().GetItems()[index] = key;
            UpdateScript();
        }
        catch (Exception e)
        {
            _errorReporter.ReportError(e.Message);
            return;
        }

        _columns[index] = newColumn;
        // The event carries the new pair and the old name, so listeners can find the entry that
        // was replaced.
        _columnChanged.Invoke(newColumn, oldColumn.GetFirst());
        SetCode(newColumn.GetFirst());
        UpdateCommandStates();
    }

    private void RemoveColumn()
    {
        // Any answer but Yes leaves the column in place.
        if (_lookup.Ask(EmbeddedStringTable.GetString(1324735191) + _code + EmbeddedStringTable.GetString(1324717496)) != PromptResult.Yes)
        {
            return;
        }

        int index = FindColumnIndex(_code);
        TextPair column = _columns[index];

        // With the saved flag set, the method returns here without removing anything.
        if (IsDirty())
        {
            return;
        }

        // The key item and the list entry are removed at the same index, keeping both lists
        // aligned.
        _file.GetRecordKey().GetItems().RemoveAt(index);
        _columns.RemoveAt(index);
        _columnRemoved.Invoke(column);

        // Selection moves to the column that slid into the removed slot, else to the new last
        // column, else to none. For example, removing index 2 of three columns leaves two, so
        // index 1 is selected.
        if (_columns.Count > index)
        {
            SetCode(_columns[index].GetFirst());
        }
        else if (_columns.Count != 0)
        {
            SetCode(_columns[_columns.Count - 1].GetFirst());
        }
        else
        {
            SetCode(null);
        }

        UpdateCommandStates();
    }

    /// <summary>
    /// Returns the index of the first exact name match, or -1 when there is none.
    /// </summary>
    private int FindColumnIndex(string name)
    {
        return _columns.FindIndex(item => item.GetFirst() == name);
    }

    /// <summary>
    /// Reacts only to its own file, session or cluster, compared by reference. Removing the file
    /// calls Validate, and a file change refreshes everything. The session or cluster triggers
    /// Validate when it is removed or no longer active.
    /// </summary>
    private void OnNodeChanged(IDocumentNode node, ChangeKind kind)
    {
        if (ReferenceEquals(node, _file))
        {
            switch (kind)
            {
                case ChangeKind.Removed:
                    Validate();
                    return;
                case ChangeKind.Changed:
                    UpdateAll();
                    _resolved.Invoke();
                    return;
            }

            return;
        }

        if (ReferenceEquals(node, _session))
        {
            if (!((IDocumentModel)node).IsActive() || kind == ChangeKind.Removed)
            {
                Validate();
            }
        }
        else if (ReferenceEquals(node, _session.GetCluster()))
        {
            if (!((IWorkbook)node).IsActive() || kind == ChangeKind.Removed)
            {
                Validate();
            }
        }
    }

    private static TextPair CreatePair(ClusterKey key)
    {
        return new TextPair(key.GetName(), key.GetKeyText());
    }

    /// <summary>
    /// The key text is parsed against the session. Exceptions from parsing are caught by the
    /// calling column commands.
    /// </summary>
    private ClusterKey CreateKey(TextPair pair)
    {
        ClusterKey key = new ClusterKey(pair.GetFirst());
        key.SetKeyFromText(pair.GetSecond(), _session);
        return key;
    }

    /// <summary>
    /// A statement may expand to several texts. Each runs in order, and an exception stops the
    /// rest.
    /// </summary>
    private void ApplyStatement(CqlStatement statement)
    {
        foreach (string text in statement)
        {
            _session.SelectKeyspace(text);
        }
    }

    public override DocumentSource GetRowBase()
    {
        return _session;
    }

    public StateModel GetPrimaryCell()
    {
        return _saveCommand;
    }

    public StateModel GetDefaultCell()
    {
        return _reloadCommand;
    }

    public StateModel GetHeaderCell()
    {
        return _addColumnCommand;
    }

    public StateModel GetFooterCell()
    {
        return _editColumnCommand;
    }

    public StateModel GetSummaryCell()
    {
        return _removeColumnCommand;
    }

    public ObservableText GetCaption()
    {
        return _caption;
    }

    public ObservableText GetTitleItem()
    {
        return _script;
    }

    public Tree GetTree()
    {
        return _tree;
    }

    /// <summary>
    /// Command states and listeners are updated before the mode switch runs. Entering script mode
    /// on an unsaved table regenerates the script. An unknown mode throws after the state has
    /// already changed.
    /// </summary>
    public void SetTree(Tree value)
    {
        _tree = value;
        UpdateCommandStates();
        _treeChanged.Invoke();

        switch (_tree)
        {
            case Tree.Design:
                break;
            case Tree.Script:
                if (!IsDirty())
                {
                    UpdateScript();
                }
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Returns the saved flag, so true means saved.
    /// </summary>
    public bool IsDirty()
    {
        return _isSaved;
    }

    private void SetSaved(bool value)
    {
        _isSaved = value;
    }

    public string GetKey()
    {
        return _controller.GetSearchOptions().Metadata().GetPath();
    }

    public int GetIndex()
    {
        return _controller.GetSearchOptions().Metadata().GetPageSize();
    }

    public IEnumerable<TextPair> GetSegments()
    {
        return _columns;
    }

    /// <summary>
    /// Builds a fresh list, so callers can change it without touching the session.
    /// </summary>
    public ICollection<string> GetNameSet()
    {
        return new List<string>(_session.GetTableNodes().Select(item => item.GetName()));
    }

    public string GetCode()
    {
        return _code;
    }

    /// <summary>
    /// Raises the selection event and recomputes commands only when the value actually changes.
    /// </summary>
    public void SetCode(string value)
    {
        if (_code != value)
        {
            _code = value;
            _codeChanged.Invoke(_code);
            UpdateCommandStates();
        }
    }

    /// <summary>
    /// These add and remove pairs manage the handlers for mode change, refresh, column added,
    /// column changed, column removed and selection change.
    /// </summary>
    public void AddStat(Notifier handler)
    {
        _treeChanged += handler;
    }

    public void RemoveStat(Notifier handler)
    {
        _treeChanged -= handler;
    }

    public void AddResolver(Resolver handler)
    {
        _resolved += handler;
    }

    public void RemoveResolver(Resolver handler)
    {
        _resolved -= handler;
    }

    public void AddStyle(DispatchHandler handler)
    {
        _columnAdded += handler;
    }

    public void RemoveStyle(DispatchHandler handler)
    {
        _columnAdded -= handler;
    }

    public void AddFont(Font2 handler)
    {
        _columnChanged += handler;
    }

    public void RemoveFont(Font2 handler)
    {
        _columnChanged -= handler;
    }

    public void AddTooltip(ItemDelegate handler)
    {
        _columnRemoved += handler;
    }

    public void RemoveTooltip(ItemDelegate handler)
    {
        _columnRemoved -= handler;
    }

    public void AddLabelHandler(LabelHandler handler)
    {
        _codeChanged += handler;
    }

    public void RemoveLabelHandler(LabelHandler handler)
    {
        _codeChanged -= handler;
    }

    public IEnumerable<string> GetNames()
    {
        return _session.GetSortedNames(true);
    }

    public override Color? GetAccentColor()
    {
        return _session.GetCluster().GetBook().BackgroundColor();
    }

    /// <summary>
    /// Caption edits rename the record key only while unsaved. Once saved, the caption is not
    /// editable and edits are ignored.
    /// </summary>
    private void OnCaptionChanged(string text)
    {
        if (!IsDirty())
        {
            _file.GetRecordKey().SetName(text);
            UpdateCommandStates();
        }
    }
}
