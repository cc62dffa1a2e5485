/*
 * Much of this is editor and plumbing code for a database manager UI. ProfileEditor drives a
 * dialog for one filter rule. Execute opens it for a new rule and Map opens it for an existing
 * one. Both fill observable fields whose subscriptions keep the generated name, the single
 * selected column flag and the enabled state in step. Hide packs the fields into a FilterRule and
 * hands it to the registered handlers, and WriteScript logs a script for the same rule. Around it
 * sit small tokenizers, menu items, bindings, a BSON field-path collector, an editor registry and
 * a Cassandra schema query service that groups rows into ClientOptions per keyspace.
 */
using DevExpress.XtraEditors;
using MongoDB.Bson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A numeric option that defaults to 0, whose IsAllowed offers it only when the version checks do
/// not report version 4 or later; the second constructor copies another instance through the base
/// class.
/// </summary>
internal sealed class NegatedFilter : NumberOption
{
    internal NegatedFilter() : base(EmbeddedStringTable.GetString(1324715325), 0d)
    {
    }

    internal NegatedFilter(NegatedFilter other) : base(other)
    {
    }

    internal override bool IsAllowed(VersionChecks checks)
    {
        return !checks.IsAtLeastV4();
    }
}

/// <summary>
/// Execute or Map must run before Hide or WriteScript, because only they set ownerName, model and
/// existingNames.
/// </summary>
internal sealed class ProfileEditor : ActionBase2, IPipeline, IViewBase
{
    /// <summary>
    /// Execute clears this flag and Map sets it. While it is set, UpdateControls makes every field
    /// read-only and disables the accept command, so a rule loaded by Map is shown but cannot be
    /// changed.
    /// </summary>
    private bool isDirty;

    private ObservableText statusText;

    private ValueSource failure;

    private ObservableText nameText;

    private ObservableText titleText;

    private readonly BooleanItem inputColumn;

    private readonly BooleanItem outputColumn;

    private readonly BooleanItem keyColumn;

    private readonly BooleanItem valueColumn;

    private readonly StateModel defaultCell;

    private AgeChangeHandler ageChanged;

    private readonly IDocumentController controller;

    private readonly IErrorReporter errorReporter;

    private readonly ItemWriter writer;

    /// <summary>
    /// Holds the names passed to BuildUniqueName so the generated name can avoid them;
    /// GetColumnNames returns this same list.
    /// </summary>
    private List<string> existingNames;

    private string ownerName;

    /// <summary>
    /// The message text seen by the previous OnNameTextChanged call, kept so that call can tell
    /// whether the status text still holds the name generated from it.
    /// </summary>
    private string lastName;

    private IDocumentModel model;

    /// <summary>
    /// Set while SelectColumn writes the four flags, so the callbacks those writes may trigger
    /// return at once instead of recursing.
    /// </summary>
    private bool updatingColumns;

    public ProfileEditor(IDocumentController table, IErrorReporter logger, ItemWriter query)
    {
        if (table == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720218));
        }

        if (logger == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720199));
        }

        if (query == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720176));
        }

        controller = table;

        errorReporter = logger;

        writer = query;

        SetStatusText(new ObservableText());

        GetStatusText().Subscribe(new Callback<string>(text =>
        {
            UpdateControls();
        }));

        SetNameText(new ObservableText());

        GetMessageText().Subscribe(new Callback<string>(OnNameTextChanged));

        // The choices for the failure field start with an empty entry, followed by the recent
        // paths from the controller's search histories.
        var oldTypes = new List<string>();

        oldTypes.Add(string.Empty);

        oldTypes.AddRange(controller.GetSearchOptions().Histories().RecentPaths());

        SetFailure(new ValueSource(string.Empty, oldTypes));

        SetTitleText(new ObservableText());

        inputColumn = new BooleanItem();

        GetInputColumn().Subscribe(new Callback<bool>(value =>
        {
            SelectColumn(value, false, false, false);
        }));

        outputColumn = new BooleanItem();

        GetOutputColumn().Subscribe(new Callback<bool>(OnOutputColumnChanged));

        keyColumn = new BooleanItem();

        GetKeyColumn().Subscribe(new Callback<bool>(OnKeyColumnChanged));

        valueColumn = new BooleanItem();

        GetValueColumn().Subscribe(new Callback<bool>(OnValueColumnChanged));

        // The default cell's command runs WriteScript; UpdateControls enables it only when both
        // the message text and the status text are non-empty.
        defaultCell = new StateModel(new StopHandler(WriteScript));
    }

    public void Execute(string alertName, IDocumentModel nosqlServer, IEnumerable<string> namespaces, string selectedNamespace = "")
    {
        ownerName = alertName ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720189));

        model = nosqlServer ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720166));

        existingNames = new List<string>(namespaces);

        // With no selected namespace the first entry of namespaces is used, so the sequence must
        // then hold at least one name or the indexer throws.
        GetMessageText().SetValue(selectedNamespace != string.Empty ? selectedNamespace : existingNames[0]);

        // The status text is set after the message text because the message-change handler may
        // rewrite it; this line gives the final generated name.
        GetStatusText().SetValue(BuildUniqueName(GetMessageText().GetValue()));

        GetInputColumn().SetValue(false);

        GetOutputColumn().SetValue(false);

        GetKeyColumn().SetValue(false);

        GetValueColumn().SetValue(false);

        GetTitleText().SetValue(EmbeddedStringTable.GetString(1324665899));

        // Clearing the flag leaves every field editable for a new rule.
        SetDirty(false);

        UpdateControls();

        Show();
    }

    public void Map(IGridRecord record, string value)
    {
        ownerName = record.GetName();

        model = record.GetModel();

        existingNames = new List<string>(record.GetRecordState().GetHandlers().Select(item => item.GetName()));

        var tb = record.GetRecordState().GetRules().FindByName(value);

        // The rule's first item becomes the message text, and its own name then replaces whatever
        // name OnNameTextChanged generated.
        GetMessageText().SetValue(tb.GetItems()[0]);

        GetStatusText().SetValue(tb.GetName());

        GetInputColumn().SetValue(tb.GetMode() == CollectionKind.Input);

        GetOutputColumn().SetValue(tb.GetMode() == CollectionKind.Output);

        GetKeyColumn().SetValue(tb.GetMode() == CollectionKind.Key);

        GetValueColumn().SetValue(tb.GetMode() == CollectionKind.Value);

        GetFailure().SetValue(tb.GetName2());

        GetTitleText().SetValue(tb.GetSettings().Serialize(true, 2));

        // Once the flag is set, UpdateControls locks every field of the loaded rule.
        SetDirty(true);

        UpdateControls();

        Show();
    }

    public override void Hide()
    {
        try
        {
            // Close runs only if every step before it succeeds. Any exception, from parsing the
            // settings text, from a handler or from the history lookup, is reported and the dialog
            // stays open.
            FilterRule alert = CreateRule();

            ageChanged.Invoke(alert);

            List<string> namespaces = controller.GetSearchOptions().Histories().RecentPaths();

            // A non-empty failure value that is not yet in the recent paths list is inserted at
            // its front.
            if (!GetFailure().IsEmpty() && namespaces.IndexOf(GetFailure().GetValue()) == -1)
            {
                namespaces.Insert(0, GetFailure().GetValue());
            }

            Close();
        }
        catch (Exception ex)
        {
            errorReporter.ReportError(ex);
        }
    }

    protected override bool CanRun()
    {
        return true;
    }

    private FilterRule CreateRule()
    {
        var alert = new FilterRule(GetStatusText().GetValue());

        alert.GetItems().Add(GetMessageText().GetValue());

        alert.SetName2(GetFailure().GetValue());

        alert.SetSettings(NameValueList.Parse(GetTitleText().GetValue()));

        // The first flag that is set, checked in the order input, output, key, value, gives the
        // mode, and with none set the mode is None. SelectColumn keeps at most one flag set, so
        // this order only matters if the flags were written some other way.
        if (GetInputColumn().GetValue())
        {
            alert.SetMode(CollectionKind.Input);
        }
        else if (GetOutputColumn().GetValue())
        {
            alert.SetMode(CollectionKind.Output);
        }
        else if (GetKeyColumn().GetValue())
        {
            alert.SetMode(CollectionKind.Key);
        }
        else if (GetValueColumn().GetValue())
        {
            alert.SetMode(CollectionKind.Value);
        }
        else
        {
            alert.SetMode(CollectionKind.None);
        }

        return alert;
    }

    private string BuildUniqueName(string dbName)
    {
        // The emptiness test looks at the current message text, not at dbName, so an empty message
        // gives an empty name whatever the argument is.
        if (GetMessageText().GetValue() == string.Empty)
        {
            return string.Empty;
        }

        // The candidate is ownerName and dbName joined by two table strings, and existingNames is
        // passed with it to NodeHelpers.CreateUniqueName.
        return NodeHelpers.CreateUniqueName(existingNames, ownerName + EmbeddedStringTable.GetString(1324720147) + dbName + EmbeddedStringTable.GetString(1324720155), false);
    }

    private void UpdateControls()
    {
        GetDefaultCell().SetEnabled(!GetMessageText().IsEmpty() && !GetStatusText().IsEmpty());

        // Accept needs both a clean state and an enabled default cell, so it is off for a rule
        // loaded by Map or when either text is empty.
        GetAcceptCommand().SetEnabled(!IsDirty() && GetDefaultCell().IsEnabled());

        GetMessageText().SetEditable(!IsDirty());

        GetStatusText().SetEditable(!IsDirty());

        GetFailure().SetEditable(!IsDirty());

        GetTitleText().SetEditable(!IsDirty());

        GetInputColumn().SetEditable(!IsDirty());

        GetOutputColumn().SetEditable(!IsDirty());

        GetKeyColumn().SetEditable(!IsDirty());

        GetValueColumn().SetEditable(!IsDirty());
    }

    private void SelectColumn(bool input, bool output, bool key, bool value)
    {
        // The guard stops the callbacks fired by the four writes below from starting a second
        // pass.
        if (updatingColumns)
        {
            return;
        }

        updatingColumns = true;

        // Each flag ends up true only when its own argument is the only true one. For example,
        // turning key on calls this with (false, false, true, false), which leaves key true and
        // the other three false, while turning any flag off clears all four.
        GetInputColumn().SetValue(input && !output && !key && !value);

        GetOutputColumn().SetValue(!input && output && !key && !value);

        GetKeyColumn().SetValue((!input && !output) && key && !value);

        GetValueColumn().SetValue((!input && !output && !key) && value);

        updatingColumns = false;
    }

    private void WriteScript()
    {
        try
        {
            FilterRule alert = CreateRule();

            // The model field set by Execute or Map supplies the builder's options; any failure
            // here is reported rather than thrown.
            var builder = new SqlScriptBuilder(model.GetOptions());

            writer.Log(builder.FormatReference(ownerName, alert));
        }
        catch (Exception ex)
        {
            errorReporter.ReportError(ex);
        }
    }

    public IEnumerable<string> GetColumnNames()
    {
        return existingNames;
    }

    public bool IsDirty()
    {
        return isDirty;
    }

    private void SetDirty(bool value)
    {
        isDirty = value;
    }

    public ObservableText GetStatusText()
    {
        return statusText;
    }

    private void SetStatusText(ObservableText value)
    {
        statusText = value;
    }

    public ValueSource GetFailure()
    {
        return failure;
    }

    private void SetFailure(ValueSource value)
    {
        failure = value;
    }

    public ObservableText GetMessageText()
    {
        return nameText;
    }

    private void SetNameText(ObservableText value)
    {
        nameText = value;
    }

    public ObservableText GetTitleText()
    {
        return titleText;
    }

    private void SetTitleText(ObservableText value)
    {
        titleText = value;
    }

    public BooleanItem GetInputColumn()
    {
        return inputColumn;
    }

    public BooleanItem GetOutputColumn()
    {
        return outputColumn;
    }

    public BooleanItem GetKeyColumn()
    {
        return keyColumn;
    }

    public BooleanItem GetValueColumn()
    {
        return valueColumn;
    }

    public StateModel GetDefaultCell()
    {
        return defaultCell;
    }

    /// <summary>
    /// This is a lock-free add. It combines the handler with the delegate last read and swaps it in
    /// only if the field still holds that delegate; if another thread changed the field in between,
    /// the loop retries with the newer value, so no concurrent add or remove is lost.
    /// </summary>
    public void AddAgeChangeHandler(AgeChangeHandler value)
    {
        AgeChangeHandler current = ageChanged;

        AgeChangeHandler previous;

        do
        {
            previous = current;

            AgeChangeHandler combined = (AgeChangeHandler)Delegate.Combine(previous, value);

            current = System.Threading.Interlocked.CompareExchange(ref ageChanged, combined, previous);
        } while (current != previous);
    }

    public void RemoveAgeChangeHandler(AgeChangeHandler value)
    {
        AgeChangeHandler current = ageChanged;

        AgeChangeHandler previous;

        do
        {
            previous = current;

            // This mirrors the add loop; Delegate.Remove returns the list unchanged when the
            // handler is not in it.
            AgeChangeHandler remaining = (AgeChangeHandler)Delegate.Remove(previous, value);

            current = System.Threading.Interlocked.CompareExchange(ref ageChanged, remaining, previous);
        } while (current != previous);
    }

    private void OnNameTextChanged(string sender)
    {
        // The name is regenerated only while the status text still equals the name generated from
        // the previous message text. Once the user has typed a different name, later message
        // changes keep it.
        if (GetStatusText().GetValue() == BuildUniqueName(lastName))
        {
            GetStatusText().SetValue(BuildUniqueName(GetMessageText().GetValue()));
        }

        lastName = GetMessageText().GetValue();

        UpdateControls();
    }

    private void OnOutputColumnChanged(bool value)
    {
        // Each flag callback passes its new value in its own position and false elsewhere, so
        // setting one flag clears the others.
        SelectColumn(false, value, false, false);
    }

    private void OnKeyColumnChanged(bool value)
    {
        SelectColumn(false, false, value, false);
    }

    private void OnValueColumnChanged(bool value)
    {
        SelectColumn(false, false, false, value);
    }
}

/// <summary>
/// A menu item whose display text depends on an optional label; the constructor rejects null but
/// accepts an empty label.
/// </summary>
internal sealed class FilterLabelItem : MenuItem
{
    private readonly string labelName;

    public FilterLabelItem(string value) : base(EmbeddedStringTable.GetString(1324729755))
    {
        labelName = value ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324729737));
    }

    public override bool CanAccept(IDocumentNode value)
    {
        // The item is accepted only under a node that has a model ancestor and only when that
        // model reports itself active.
        IDocumentModel model = NodeHelpers.FindLicenseAncestor(value);

        return model != null && model.IsActive();
    }

    public override System.Drawing.Image GetIcon()
    {
        return IconCatalog.GetFilterIcon();
    }

    public override string GetDisplayName()
    {
        // An empty label gives a fixed text; any other label is wrapped between two table strings.
        if (labelName == string.Empty)
        {
            return EmbeddedStringTable.GetString(1324729714);
        }

        return EmbeddedStringTable.GetString(1324729699) + labelName + EmbeddedStringTable.GetString(1324729710);
    }
}

/// <summary>
/// A regex tokenizer that turns every match into a new PlaceholderItem and ignores the matched
/// text.
/// </summary>
internal sealed class PatternRule3 : RegexTokenizer
{
    public PatternRule3() : base(EmbeddedStringTable.GetString(1324731062), false)
    {
    }

    protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match match)
    {
        return new PlaceholderItem();
    }
}

internal static class FontConfigurator
{
    public static void ApplyFonts()
    {
        // Fonts change only when AppEnvironment.IsProcessRunning returns true; otherwise the
        // DevExpress defaults stay as they are.
        if (AppEnvironment.IsProcessRunning())
        {
            // A single 11-point regular Font instance is shared by the default appearance, control
            // appearance and menu settings below.
            System.Drawing.Font defaultFont = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672677), 11, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);

            DevExpress.Utils.AppearanceObject.DefaultFont = defaultFont;

            DevExpress.Utils.AppearanceDefault.Control.Font = defaultFont;

            DevExpress.Utils.AppearanceObject.DefaultMenuFont = defaultFont;
        }
    }
}

/// <summary>
/// Paths are kept in a SortedSet, so duplicates are dropped and GetCollected lists them in the
/// default string order.
/// </summary>
internal sealed class FieldPathCollector
{
    private readonly SortedSet<string> paths;

    public FieldPathCollector()
    {
        paths = new SortedSet<string>();
    }

    public void Collect(BsonDocument document)
    {
        process(document, string.Empty, string.Empty);
    }

    public void Collect(string name)
    {
        paths.Add(name);
    }

    public void Collect(IEnumerable<string> list)
    {
        foreach (string name in list)
        {
            paths.Add(name);
        }
    }

    /// <summary>
    /// Each nested name is joined to its parent path with a table separator. For example, {a: {b:
    /// 1}} adds "a" and then "a", the separator and "b"; the root call has empty names, so it adds
    /// nothing itself.
    /// </summary>
    private void process(BsonValue value, string moreName, string currentName)
    {
        string fullName = currentName != string.Empty ? currentName + EmbeddedStringTable.GetString(1324673714) + moreName : moreName;

        if (fullName != string.Empty)
        {
            paths.Add(fullName);
        }

        // Recursion follows only embedded documents, so the elements of arrays and other values
        // add no paths of their own.
        if (value.IsBsonDocument)
        {
            foreach (BsonElement element in value.AsBsonDocument)
            {
                process(element.Value, element.Name, fullName);
            }
        }
    }

    /// <summary>
    /// The live set is returned, so later Collect calls show through the collection the caller
    /// already holds.
    /// </summary>
    public ICollection<string> GetCollected()
    {
        return paths;
    }
}

[TagAttribute]
internal sealed class TagAttribute : Attribute
{
}

/// <summary>
/// A regex tokenizer that wraps the full text of every match in a SimpleNamedEntity.
/// </summary>
internal sealed class ValueRule : RegexTokenizer
{
    public ValueRule() : base(EmbeddedStringTable.GetString(1324731102), false)
    {
    }

    protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match match)
    {
        return new SimpleNamedEntity(match.Value);
    }
}

internal sealed class RecordAdapter : IItemSink
{
    private readonly AppConfig config;

    public RecordAdapter(AppConfig panel)
    {
        if (panel == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324736022));
        }

        config = panel;
    }

    // The header item edits its node, as a double-click does: a keyspace in the keyspace dialog, a
    // type in its designer, a user or a role in its dialog, and a table, a user type, a view or a
    // function in the view that reopening it from the recent list gives (CommandDispatcher); other
    // nodes are opened.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        // Branches are tested in this order and the first interface match wins, so a node
        // implementing several of these types is handled by the earliest one.
        if (node is IGridRecord table)
            config.Resolve<IRecordSink>().Add(table);
        else if (node is FileItem userType)
            config.Resolve<FolderCommandSink>().Execute(userType);
        else if (node is IGridRowRecord function)
            config.Resolve<LinkCommandSink>().Execute(function);
        else if (node is IQueryProvider view)
            config.Resolve<IChangeSink>().Execute(view);
        else if (node is IDocumentModel keyspace)
            ((IProviderPair<IFileSink, IEntryEditor>)config.Resolve<IBoundView>()).GetView().AttachModel(keyspace);
        else if (node is IContextItem type)
            config.Resolve<AttributeCommandSink>().Execute(type);
        else if (node is IScriptEditor user)
            ((IProviderPair<IPanelHost2, IBasicSource>)config.Resolve<IListBinding>()).GetView().AttachEditor(user);
        else if (node is IEditorHost role)
            ((IProviderPair<IPanelHostSink, IDataSource>)config.Resolve<IProfileBinding>()).GetView().AttachEditor(role);
        else
            config.Resolve<IDocumentController>().Open(node);
    }
}

internal sealed class CompletionRegistry : AttributeCommandSink
{
    private readonly AppConfig config;

    private readonly IDesignSurface surface;

    public CompletionRegistry(AppConfig panel, IDesignSurface group)
    {
        if (panel == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324731881));
        }

        if (group == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324731858));
        }

        config = panel;

        surface = group;
    }

    /// <summary>
    /// A static table shared by every instance, mapping each item to its open control. The entry is
    /// added in ExecuteWith and removed when that control's view closes.
    /// </summary>
    private static readonly Hashtable registrations = new Hashtable();

    /// <summary>
    /// An item with an open editor gets that editor activated; otherwise a new one is bound to it.
    /// </summary>
    public void Execute(IContextItem item)
    {
        ResultModel control = (ResultModel)registrations[item];
        if (control == null)
        {
            // The presenter pairs the new editor with its panel; binding the editor shows both.
            control = ((IResultPair<ResultModel, IStatsSource>)config.Resolve<IView>()).GetFirst();
            ExecuteWith(item, control);
            control.BindQuery(item);
        }
        surface.SetActiveControl(control);
    }

    public void ExecuteWith(IContextItem item, ResultModel control)
    {
        control.AddViewHandler(new ViewHandler(OnViewClosed));

        // Hashtable.Add throws on a duplicate key, so an item must not be registered again while
        // its control is still recorded.
        registrations.Add(item, control);
    }

    private static void OnViewClosed(IViewItem sender)
    {
        sender.RemoveViewHandler(new ViewHandler(OnViewClosed));

        // The item is found by a reference comparison with the closing control's entry value;
        // Hashtable.Remove throws ArgumentNullException when given a null key, so the sender must
        // have been registered.
        var workFlowItem = Enumerable.FirstOrDefault(Enumerable.Select(Enumerable.Where(Enumerable.Cast<DictionaryEntry>(registrations), entry => entry.Value == (object)sender), entry => (IContextItem)entry.Key));

        registrations.Remove(workFlowItem);
    }
}

/// <summary>
/// The constructor binds six panel edges to the data source's user, password, show-password,
/// apply-all and log-memo bindings, and the panel state to the button binding.
/// </summary>
internal sealed class ProfileBinding : BindingBase<IPanelHostSink, IDataSource>, IProfileBinding, IProviderPair<IPanelHostSink, IDataSource>
{
    public ProfileBinding(IPanelHostSink panel, IDataSource group) : base(panel, group)
    {
        BindingExtensions.Bind(GetFirst().GetLeftEdge(), GetSecond().GetUserNameBinding());
        BindingExtensions.Bind(GetFirst().GetBottomEdge(), GetSecond().GetNewPasswordBinding());
        BindingExtensions.Bind(GetFirst().GetSideEdge(), GetSecond().GetConfirmPasswordBinding());
        BindingExtensions.Bind(GetFirst().GetLeftBorder(), GetSecond().GetShowPasswordBinding());
        BindingExtensions.Bind(GetFirst().GetRightBorder(), GetSecond().GetApplyAllBinding());
        BindingExtensions.Bind(GetFirst().GetTopEdge(), GetSecond().GetLogMemoBinding());

        BindingExtensions2.BindTo(GetFirst().GetState(), GetSecond().GetButtonBinding());
    }

    /// <summary>
    /// The title is chosen from whether the panel reports itself attached.
    /// </summary>
    protected override void LoadFromModel()
    {
        GetSecond().SetTitleForState(GetFirst().IsAttached());
    }
}

/// <summary>
/// The filter source's message and label texts are bound to the panel's filter and search bars.
/// </summary>
internal sealed class MetadataBinding : BindingBase<IFilterSource, IFilterPanel>, IMetadataBinding, IProviderPair<IFilterSource, IFilterPanel>
{
    public MetadataBinding(IFilterSource panel, IFilterPanel group) : base(panel, group)
    {
        BindingExtensions.Bind(GetFirst().GetMessageText(), GetSecond().GetFilterBar());
        BindingExtensions.Bind(GetFirst().GetLabelText(), GetSecond().GetSearchBar());
    }

    /// <summary>
    /// The panel expands when the source reports itself dirty, and its filter values come from the
    /// source's names.
    /// </summary>
    protected override void LoadFromModel()
    {
        GetSecond().SetExpanded(GetFirst().IsDirty());

        GetSecond().SetFilterValues(GetFirst().GetNames());
    }
}

/// <summary>
/// A clonable base whose name must be non-null at construction; subclasses decide what cloning and
/// equivalence mean.
/// </summary>
internal abstract class NamedItem : ICloneable
{
    private string name;
    public abstract object Clone();
    internal abstract bool IsEquivalentTo(NamedItem value);
    protected NamedItem(string name)
    {
        if (name == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724373));
        }

        SetName(name);
    }

    internal string GetName()
    {
        return name;
    }

    /// <summary>
    /// Unlike the constructor, this setter performs no null check.
    /// </summary>
    internal void SetName(string value)
    {
        name = value;
    }
}

/// <summary>
/// Runs schema queries on a Cassandra session and turns the rows into ClientOptions, one per
/// keyspace.
/// </summary>
internal sealed class CassandraQueryRepository : IQueryService
{
    private readonly Cassandra.ISession session;
    private readonly IList<string> dataCenters;

    internal CassandraQueryRepository(Cassandra.ISession session, IEnumerable<string> dataCenters)
    {
        this.session = session ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324705872));

        // The data center names are copied into a new list at construction, so later changes to
        // the caller's sequence do not affect this instance.
        this.dataCenters = new List<string>(dataCenters ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324705885)));
    }

    /// <summary>
    /// An empty table name means the table condition is left out of the query.
    /// </summary>
    public IEnumerable<ClientOptions> FindMatches(string ksName)
    {
        return FindMatches(ksName, string.Empty);
    }

    /// <summary>
    /// Only the first keyspace found is returned; an empty result throws MissingTableException with
    /// the table name.
    /// </summary>
    public ClientOptions FindMatch(string ksName, string tableName)
    {
        List<ClientOptions> keyspaces = FindMatches(ksName, tableName);

        if (keyspaces.Count == 0)
        {
            throw new MissingTableException(tableName);
        }

        return keyspaces[0];
    }

    public bool HasMatch(string ksName, string tableName)
    {
        string cql = EmbeddedStringTable.GetString(1324705862) + CqlText.QuoteSingle(ksName) + EmbeddedStringTable.GetString(1324725706) + CqlText.QuoteSingle(tableName);

        // True as soon as the result has at least one row; the remaining rows are not read.
        return session.Execute(cql).GetRows().GetEnumerator().MoveNext();
    }

    private List<ClientOptions> FindMatches(string ksName, string tableName)
    {
        List<ClientOptions> keyspaces = new List<ClientOptions>();

        string cql = EmbeddedStringTable.GetString(1324706295) + CqlText.QuoteSingle(ksName);

        if (tableName != string.Empty)
        {
            cql += EmbeddedStringTable.GetString(1324725706) + CqlText.QuoteSingle(tableName);
        }

        Cassandra.RowSet rowSet = session.Execute(cql);

        string currentKeyspaceName = string.Empty;

        ClientOptions currentKeyspace = null;

        SortedList<int, string> currentTablesByRowNumber = new SortedList<int, string>();

        SortedList<int, string> currentColumnFamiliesByRowNumber = new SortedList<int, string>();

        // Rows are grouped by the keyspace name in column 1. A new ClientOptions starts each time
        // that name differs from the previous row's, so rows must arrive grouped by keyspace, or
        // one keyspace yields several entries.
        foreach (Cassandra.Row row in rowSet.GetRows())
        {
            string keyspaceName = row.GetValue<string>(1);

            if (keyspaceName != currentKeyspaceName)
            {
                currentKeyspaceName = keyspaceName;

                currentKeyspace = new ClientOptions(keyspaceName);

                currentKeyspace.SetIsDirty(true);

                keyspaces.Add(currentKeyspace);

                // These lists record the row numbers of the current keyspace only, so they are
                // cleared whenever a new keyspace begins.
                currentTablesByRowNumber.Clear();

                currentColumnFamiliesByRowNumber.Clear();
            }

            string tbName = row.GetValue<string>(2);

            // Rows with an empty name in column 2 add nothing to the current keyspace.
            if (tbName != string.Empty)
            {
                ItemValue schema = new ItemValue(tbName);

                currentKeyspace.GetHandlers().AddItem(schema);

                var schemaDataCenters = row.GetValue<string>(7);

                schema.SetValues(schemaDataCenters, dataCenters);

                var durableWrites = row.GetValue<string>(3);

                string itemType = row.GetValue<string>(5);

                int rowNumber = row.GetValue<int>(6);

                if (itemType == EmbeddedStringTable.GetString(1324676728))
                {
                    // The list is sorted by row number, so the index found is the place this row
                    // takes among those already seen. For example, row numbers arriving as 5 and
                    // then 2 are inserted at index 0 and then 0 again, giving the order 2, 5. A
                    // repeated row number within one keyspace makes SortedList.Add throw.
                    currentColumnFamiliesByRowNumber.Add(rowNumber, tbName);

                    int index = currentColumnFamiliesByRowNumber.IndexOfKey(rowNumber);

                    LabeledItem columnFamily = new LabeledItem(tbName, StorageRouter.IsAllowedName(durableWrites));

                    currentKeyspace.GetFilters().GetEntries().Insert(index, columnFamily);
                }
                else if (itemType == EmbeddedStringTable.GetString(1324725848))
                {
                    // Names are kept in row-number order in the same way, in a separate list.
                    currentTablesByRowNumber.Add(rowNumber, tbName);

                    int index = currentTablesByRowNumber.IndexOfKey(rowNumber);

                    currentKeyspace.GetFilters().GetNames().Insert(index, tbName);
                }
                else if (itemType == EmbeddedStringTable.GetString(1324725836))
                {
                    // Rows of this third type add no entry and only mark the schema item active.
                    schema.SetActive(true);
                }
            }
        }

        return keyspaces;
    }
}
