/*
 * Keeps an in-memory list of workbook nodes in step with a persisted EditorState and with a design
 * surface's links. It also applies schema edits to those nodes. LoadItems rebuilds the list and
 * the links from the state's entries and notes, and SaveItems writes them back field by field, so
 * the two mappings must change together. Most edit methods first run a script, through
 * DeleteColumn on a workbook or SelectKeyspace on a model, then update the node tree and raise an
 * item-changed event. Workbook names act as unique keys: CreateNode and UpdateNode reject a name
 * that is already in the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal sealed class TableSyncHandler : ItemManagerBase<EditorState>, IDocumentController, IProjectExplorer, IItemProvider
{
    /// <summary>
    /// Holds every workbook created through CreateWorkbook. Exists and FindNode search it by name,
    /// and GetSelectedNodes and GetNodes return it as is.
    /// </summary>
    private readonly ItemList<IWorkbook> workbooks;
    private readonly IDesignSurface designSurface;

    public TableSyncHandler(IBlockStore blockStore, IItemRepository<EditorState> repository,
                            IDesignSurface designSurface, AppConfig config)
        : base(blockStore, designSurface, repository, config)
    {
        this.designSurface = designSurface ?? throw new ArgumentNullException(nameof(designSurface));
        workbooks = new ItemList<IWorkbook>();
    }

    protected override bool LoadItems(EditorState state)
    {
        // The base load runs first. The list is then cleared so that reloading doesn't duplicate
        // workbooks.
        base.LoadItems(state);
        workbooks.Clear();
        IWorkbook target = null;
        foreach (ExportOptions options in state.Entries())
        {
            // The mapping is crosswise: the entry's title becomes the book's kind, its description
            // becomes the title, and its header becomes the description. SaveItems inverts each
            // pair, so a new field needs a matching line in both methods.
            var book = new ExportOptions3();
            book.SetKind(ModeConverter2.FromText(options.GetTitle()));
            book.SetTitle(options.GetDescription());
            book.SetTags(new List<string>(options.GetOptions()));
            book.SetCount(options.GetPriority());
            book.SetReady(options.IsRequired());
            book.SetPath(options.GetDefaultValue());
            book.SetName(options.GetSuffix());
            book.SetShowBorder(options.IsNullable());
            book.SetDescription(options.GetHeader());
            book.SetAllowResize(options.IsReadOnlyValue());
            book.SetWrap(options.IsVisible());
            book.SetMargin(options.GetSize());
            book.SetOrientation(EnumConverter.ParseOrientation(options.GetFormat()));
            // Color.Empty means no highlight and is stored as a null background. SaveItems writes
            // a colour back only when one is set.
            if (options.GetHighlightColor() == Color.Empty)
            {
                book.SetBackgroundColor(null);
            }
            else
            {
                book.SetBackgroundColor(options.GetHighlightColor());
            }

            book.SetLocked(options.HasLimit());
            book.GetOptions().Label = options.GetCaption();
            // Stored as uint here and cast back to int in SaveItems, so values from 0 to
            // int.MaxValue round-trip unchanged.
            book.GetOptions().FontSize = (uint) options.GetTimeout();
            book.GetOptions().Path = options.GetLabel();
            book.GetOptions().Author = options.GetHint();
            book.GetOptions().Enabled = options.IsEnabled();
            book.GetOptions().Comment = options.GetTooltip();
            book.GetOptions().Tag = options.GetPlaceholder();
            book.SetJustify(CompressionCodecs.ParseCodec(options.GetStatus(), CompressionKind.None));
            book.SetBordered(options.IsChecked());
            book.Style().SetIsEnabled(options.IsHidden());
            book.Style().SetHostName(options.GetSeparator());
            book.Style().SetUserName(options.GetPostfix());
            book.Style().SetIsSecure(options.IsLocked());
            book.Style().SetCertificatePath(options.GetNote());
            book.Style().SetKeyPassword(options.GetReason());
            // The footer gives the name of the parent item the new workbook is attached under (see
            // CreateWorkbook).
            var workbook = CreateWorkbook(book, options.GetFooter());
            // Only the first workbook is remembered, so that it can be marked once loading
            // finishes. With no entries, target stays null and null is passed to MarkRecord.
            if (target == null)
            {
                target = workbook;
            }
        }

        GetServices().MarkRecord(target, true);
        // Each note becomes a TreeEntry link. SaveItems casts the surface's links back to
        // TreeEntry, so every link on the surface must be one.
        LinkDefinition[] links = state.Notes()
            .Select(note => new TreeEntry(note.GetServer(), note.GetDatabase(), note.GetUser(), note.GetPassword(),
                note.GetKeyspace(), note.GetRegion(), note.GetSecure()))
            .ToArray();
        designSurface.SetLinks(links);
        return true;
    }

    protected override void SaveItems(EditorState state)
    {
        // Entries are rebuilt from the current list, so workbooks closed since loading are not
        // saved.
        state.Entries().Clear();
        foreach (var workbook in workbooks)
        {
            var book = workbook.GetBook();
            var options = new ExportOptions();
            options.SetTitle(ModeConverter2.ToText(book.Kind()));
            options.SetDescription(book.Title());
            options.SetOptions(new List<string>(book.GetTags()));
            options.SetPriority(book.GetCount());
            options.SetIsRequired(book.IsReady());
            options.SetDefaultValue(book.GetPath());
            options.SetSuffix(book.GetName());
            options.SetIsNullable(book.ShowBorder());
            options.SetHeader(book.Description());
            options.SetIsReadOnlyValue(book.AllowResize());
            options.SetIsVisible(book.Wrap());
            options.SetSize(book.Margin());
            options.SetFormat(EnumConverter.FormatOrientation(book.Orientation()));
            options.SetHasLimit(book.IsLocked());
            options.SetCaption(book.GetOptions().Label);
            options.SetTimeout((int) book.GetOptions().FontSize);
            options.SetLabel(book.GetOptions().Path);
            options.SetHint(book.GetOptions().Author);
            options.SetIsEnabled(book.GetOptions().Enabled);
            options.SetTooltip(book.GetOptions().Comment);
            options.SetPlaceholder(book.GetOptions().Tag);
            options.SetStatus(CompressionCodecs.GetCodecName(book.Justify()));
            options.SetIsChecked(book.Bordered());
            options.SetIsHidden(book.Style().GetIsEnabled());
            options.SetSeparator(book.Style().GetHostName());
            options.SetPostfix(book.Style().GetUserName());
            options.SetIsLocked(book.Style().GetIsSecure());
            options.SetNote(book.Style().GetCertificatePath());
            options.SetReason(book.Style().GetKeyPassword());
            // Without a background colour, SetHighlightColor is not called and the new options
            // keep their own default.
            if (book.BackgroundColor().HasValue)
            {
                options.SetHighlightColor(book.BackgroundColor().Value);
            }

            // Stores the name of the nearest settings ancestor, or an empty string when there is
            // none. LoadItems later passes this back to CreateWorkbook as the parent name.
            options.SetFooter(NodeHelpers.FindSettingsAncestor(workbook)?.GetName() ?? string.Empty);
            state.Entries().Add(options);
        }

        state.Notes().Clear();
        foreach (LinkDefinition link in designSurface.GetLinks())
        {
            // The cast throws InvalidCastException if the surface holds a link that is not a
            // TreeEntry.
            var entry = (TreeEntry) link;
            state.Notes().Add(new ConnectionOptions3(entry.GetName(), entry.GetUrl(), entry.GetDescription(),
                entry.GetLabel(), entry.GetDetail(), entry.GetValue(), entry.GetIsHidden()));
        }

        // The base save runs last, after the entries and notes have been filled.
        base.SaveItems(state);
    }

    /// <summary>
    /// For a workbook, each active model is attached first, and the method returns at the first
    /// attach that fails. Only if all succeed is the workbook itself attached, as its own source.
    /// </summary>
    public void Open(IDocumentNode node)
    {
        var target = node;
        DocumentSource source = null;
        if (node is IWorkbook workbook)
        {
            foreach (IDocumentModel model in workbook.GetModels())
            {
                if (model.IsActive() && !TryAttach(model, model))
                {
                    return;
                }
            }

            source = workbook;
        }
        else
        {
            // For any other node, the method walks up the parent chain to the nearest
            // DocumentSource, which becomes both target and source. If none is found, the original
            // node is attached with a null source.
            for (var current = node; current != null; current = current.GetParent())
            {
                if (current is DocumentSource found)
                {
                    target = current;
                    source = found;
                    break;
                }
            }
        }

        TryAttach(target, source);
    }

    public void UpdateNode(IWorkbook workbook, ExportOptions3 book)
    {
        // A rename happens only when the book's description differs from the current name. The new
        // name is checked first so that two workbooks can't share it.
        if (workbook.GetName() != book.Description())
        {
            if (Exists(book.Description()))
            {
                throw new InvalidStateException2(book.Description());
            }

            // Both renames use the old name from GetName, read before SetBook replaces the book.
            GetSearchOptions().RenameSymbol(workbook.GetName(), book.Description());
            designSurface.RenameControl(workbook.GetName(), book.Description());
        }

        workbook.SetBook(book);
        // Modified and Renamed are both raised even when the name did not change.
        RaiseItemChanged(workbook, ChangeKind.Modified);
        RaiseItemChanged(workbook, ChangeKind.Renamed);
    }

    public IWorkbook CreateNode(ExportOptions3 book, string parentName)
    {
        if (Exists(book.Description()))
        {
            throw new InvalidStateException2(book.Description());
        }

        var workbook = CreateWorkbook(book, parentName);
        // The new workbook is marked, just as LoadItems marks its first workbook.
        GetServices().MarkRecord(workbook, true);
        return workbook;
    }

    public bool Exists(string name)
    {
        return workbooks.FindByName(name) != null;
    }

    public IWorkbook FindNode(string name)
    {
        return workbooks.FindByName(name);
    }

    public void CloseNode(IWorkbook workbook)
    {
        // An active workbook is reset before it is detached from its parent and removed from the
        // list. A workbook without a parent is only removed from the list.
        if (workbook.IsActive())
        {
            workbook.Reset();
        }

        workbook.GetParent2()?.RemoveChild(workbook);
        workbooks.Remove(workbook);
        RaiseItemChanged(workbook, ChangeKind.Removed);
    }

    public void ApplyFormat(IWorkbook workbook, ExportOptions4 options, bool skipScript, bool select)
    {
        // When skipScript is true, no script runs. Only RunQuery and the events follow.
        if (!skipScript)
        {
            var builder = new SqlReportBuilder(false);
            var script = builder.BuildDetails(options, workbook.GetSchema().GetPolicy());
            workbook.DeleteColumn(script);
        }

        // The Added event and, when select is true, the mark go to the model that RunQuery
        // returns, not to the workbook.
        var model = workbook.RunQuery(options);
        RaiseItemChanged(model, ChangeKind.Added);
        if (select)
        {
            GetServices().MarkRecord(model, true);
        }
    }

    public void ApplyStyle(IDocumentModel model, ExportOptions4 options)
    {
        var workbook = model.GetCluster();
        var builder = new SqlReportBuilder(false);
        var script = builder.BuildDetailsFromItem(model, options);
        workbook.DeleteColumn(script);
        // The script is built from the existing model before RunQueryOn returns the updated one,
        // and the Modified event goes to the updated object.
        var updated = workbook.RunQueryOn(model, options);
        RaiseItemChanged(updated, ChangeKind.Modified);
    }

    /// <summary>
    /// The model is found by its name after the drop script runs; if none has that name, GetName
    /// throws.
    /// </summary>
    public void DropKeyspace(IWorkbook workbook, string name, bool skipScript)
    {
        if (!skipScript)
        {
            var builder = new SqlReportBuilder(false);
            var script = builder.FormatLine(name, true);
            workbook.DeleteColumn(script);
        }

        var model = workbook.GetModels().FindByName(name);
        workbook.SetSheetName(model.GetName());
        RaiseItemChanged(model, ChangeKind.Removed);
    }

    public IScriptEditor CreateRange(IWorkbook workbook, ItemState state, bool runScript)
    {
        if (runScript)
        {
            var formatter = new ExpressionFormatter();
            var script = formatter.FormatSource(state);
            workbook.DeleteColumn(script);
        }

        // Returns null when the workbook is not saved. By then the script, if requested, has
        // already run.
        if (workbook.IsSaved())
        {
            var editor = workbook.GetWorksheet(state);
            RaiseItemChanged(editor, ChangeKind.Added);
            return editor;
        }

        return null;
    }

    public void MoveRange(IScriptEditor editor, ItemState state)
    {
        // Unlike CreateRange, this always runs its script before asking the workbook for the moved
        // editor.
        var workbook = editor.GetConnection();
        var formatter = new ExpressionFormatter();
        var script = formatter.FormatWithContext(editor, state);
        workbook.DeleteColumn(script);
        var moved = workbook.GetWorksheetOn(editor, state);
        RaiseItemChanged(moved, ChangeKind.Modified);
    }

    public void SetRangeVisible(IScriptEditor editor, bool runScript)
    {
        var workbook = editor.GetConnection();
        if (runScript)
        {
            var formatter = new ExpressionFormatter();
            var script = formatter.FormatTarget(editor);
            workbook.DeleteColumn(script);
        }

        workbook.RemoveWorksheet(editor);
        RaiseItemChanged(editor, ChangeKind.Removed);
    }

    public IGridRecord CreateCursor(IDocumentModel model, ClientOptions options)
    {
        // An existing session node with the options' name is reused. Calling twice with the same
        // name returns the same record and raises Added only once.
        var record = model.GetSessionNodes().FindByName(options.GetName());
        if (record == null)
        {
            record = model.AddSessionNode(options);
            RaiseItemChanged(record, ChangeKind.Added);
        }

        return record;
    }

    public void SetCursorVisible(IGridRecord record, bool runScript)
    {
        var model = record.GetModel();
        // Session-node scripts go through the model's SelectKeyspace rather than the workbook's
        // DeleteColumn. The other release methods below do the same.
        if (runScript)
        {
            var builder = new SqlScriptBuilder(model.GetOptions());
            var script = builder.FormatColumnPair(record);
            model.SelectKeyspace(script);
        }

        model.RemoveSessionNode(record);
        RaiseItemChanged(record, ChangeKind.Removed);
    }

    /// <summary>
    /// The Create methods that take a session run no script. Only their Release counterparts run
    /// one, before the node is removed.
    /// </summary>
    public FileItem CreateSelection(SessionNode session, ItemNode node)
    {
        var item = session.AddTableNode(node);
        RaiseItemChanged(item, ChangeKind.Added);
        return item;
    }

    public void ReleaseSelection(FileItem item)
    {
        var model = item.GetModel();
        var formatter = new SchemaFormatter();
        // The script is built while the item is still attached, before RemoveTableNode detaches
        // it.
        var script = formatter.DescribeRelation(item);
        model.SelectKeyspace(script);
        model.RemoveTableNode(item);
        RaiseItemChanged(item, ChangeKind.Removed);
    }

    public IGridRowRecord CreateLayer(SessionNode session, OptionSetRecord record)
    {
        var layer = session.AddViewNode(record);
        RaiseItemChanged(layer, ChangeKind.Added);
        return layer;
    }

    public void ReleaseLayer(IGridRowRecord layer)
    {
        var model = layer.GetModel();
        var builder = new ReportBuilder();
        var script = builder.FormatSummary(layer);
        model.SelectKeyspace(script);
        model.RemoveViewNode(layer);
        RaiseItemChanged(layer, ChangeKind.Removed);
    }

    public IContextItem CreateFilter(SessionNode session, ConnectionOptions options)
    {
        var filter = session.AddTypeNode(options);
        RaiseItemChanged(filter, ChangeKind.Added);
        return filter;
    }

    public void ReleaseFilter(IContextItem filter)
    {
        var model = filter.GetModel();
        var builder = new ReportBuilder2();
        var script = builder.DescribeRelation(filter);
        model.SelectKeyspace(script);
        model.RemoveTypeNode(filter);
        RaiseItemChanged(filter, ChangeKind.Removed);
    }

    public IQueryProvider CreateView(SessionNode session, ConfigurableNode node)
    {
        var view = session.AddFunctionNode(node);
        RaiseItemChanged(view, ChangeKind.Added);
        return view;
    }

    public void ReleaseView(IQueryProvider view)
    {
        var model = view.GetModel();
        var formatter = new CqlScriptFormatter();
        var script = formatter.BuildTypeScript(view);
        model.SelectKeyspace(script);
        model.RemoveFunctionNode(view);
        RaiseItemChanged(view, ChangeKind.Removed);
    }

    public IEditorHost CreateBinding(IWorkbook workbook, ConfigEntry entry, bool runScript)
    {
        if (runScript)
        {
            var builder = new QueryTextBuilder();
            var script = builder.BuildSelect(entry);
            workbook.DeleteColumn(script);
        }

        // Unlike CreateRange, the host is returned and announced whether or not the workbook is
        // saved.
        var host = workbook.GetRangeRef(entry);
        RaiseItemChanged(host, ChangeKind.Added);
        return host;
    }

    public void MoveBinding(IEditorHost host, ConfigEntry entry)
    {
        var workbook = host.GetConnection();
        var builder = new QueryTextBuilder();
        var script = builder.BuildJoin(host, entry);
        workbook.DeleteColumn(script);
        var moved = workbook.GetRangeRefOn(host, entry);
        RaiseItemChanged(moved, ChangeKind.Modified);
    }

    public void SetBindingVisible(IEditorHost host, bool runScript)
    {
        var workbook = host.GetConnection();
        if (runScript)
        {
            var builder = new QueryTextBuilder();
            var script = builder.BuildTableName(host);
            workbook.DeleteColumn(script);
        }

        workbook.RemoveRange(host);
        RaiseItemChanged(host, ChangeKind.Removed);
    }

    public override void RefreshTree()
    {
        base.RefreshTree();
        // When the list is empty after the base refresh, a placeholder TextKeyedItem is added.
        if (workbooks.GetCount() == 0)
        {
            AddItem(new TextKeyedItem());
        }
    }

    public override IProjectItem FindItem(string name)
    {
        // No search is made: a new GroupNode is returned for any name, so the result is never
        // null.
        return new GroupNode(name);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override IEnumerable<ChoiceValue> GetSelectedNodes()
    {
        return workbooks;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ItemList<IWorkbook> GetNodes()
    {
        return workbooks;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public new EditorState GetSearchOptions()
    {
        // The cast throws if the base holds a state of another type.
        return (EditorState) base.GetSearchOptions();
    }

    public ExportOptions3 CreateDefinition()
    {
        return new ExportOptions3();
    }

    private IWorkbook CreateWorkbook(ExportOptions3 book, string parentName)
    {
        // QueryTab gets two settings from the host: whether its mode is Enabled, and its flag.
        var tab = new QueryTab(book, this,
            GetSearchOptions().Host().GetMode() == SettingMode.Enabled,
            GetSearchOptions().Host().GetFlag());
        workbooks.Add(tab);
        // The tab is listed before it is attached. If no item has the parent name, for example
        // when the footer is empty, the tab stays listed but has no parent.
        GetItemList().FindByName(parentName)?.AddChild(tab);
        RaiseItemChanged(tab, ChangeKind.Added);
        return tab;
    }
}
