/*
 * Declares the service contracts that application components call through, covering schema output,
 * typed property setting, progress and error reporting, editor commands, value editing, export,
 * and host startup. Event-style notifications are exposed as Add/Remove method pairs taking
 * delegate types, so a subscriber detaches by passing back the same delegate it attached. The
 * System.Drawing, Threading and Tasks imports serve the Color, CancellationToken and Task types in
 * the signatures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

internal interface ISchemaWriter
{
    /// <summary>
    /// Takes the keyspace name separately from the sequence of table entries to write under it.
    /// </summary>
    void WriteTables(string keyspace, IEnumerable<TextTriple> tables);
}

internal interface IQueryProvider : IDocumentNode, IContextProvider
{
    ConfigurableNode GetQueryBuilder();
}

internal interface IChangeApplier
{
    void ApplyChanges(IDocumentController controller, ExportOptions3 options);
}

internal interface IPropertyBag
{
    void SetObject(string name, IPageSink value);
    /// <summary>
    /// The constraint accepts only element types implementing IPageSink, matching the single-object
    /// SetObject.
    /// </summary>
    void SetObjectList<T>(string name, IList<T> values) where T : IPageSink;
    void SetStringList(string name, IList<string> values);
    /// <summary>
    /// The optional flag travels with the value, and the numeric setters below carry the same flag.
    /// </summary>
    void SetText(string name, string value, bool optional);
    /// <summary>
    /// Same as SetText, plus a multiline flag.
    /// </summary>
    void SetTextWithFlags(string name, string value, bool optional, bool multiline);
    void SetNumber(string name, int value, bool optional);
    void SetUnsignedNumber(string name, uint value, bool optional);
    void SetLargeNumber(string name, long value, bool optional);
    void SetDouble(string name, double value, bool optional);
    void SetBool(string name, bool value);
    void SetColor(string name, Color value);
    void SetDate(string name, DateTime value);
    void SetTimestamp(string name, DateTime value);
    void SetDuration(string name, TimeSpan value);
    void SetValue(string name, object value);
    void SetDecimal(string name, decimal value);
    void SetId(string name, Guid value);
    /// <summary>
    /// Unconstrained generic fallback for value types that have no dedicated setter.
    /// </summary>
    void SetGeneric<T>(string name, T value);
}

internal interface IProgressReporter
{
    void SetBusy(bool busy);
    void Cancel();
    void ReportStatus(string status, bool important);
    void ReportError(Exception exception);
    void Start();
    void Finish();
    /// <summary>
    /// Completion subscription uses the parameterless CloseHandler, so handlers get no result or
    /// error from this event.
    /// </summary>
    void AddDoneHandler(CloseHandler handler);
    void RemoveDoneHandler(CloseHandler handler);
}

internal interface IMenuBuilder
{
    void End();
    void AddStatusHandler(StatusChangedHandler handler);
    void RemoveStatusHandler(StatusChangedHandler handler);
}

internal interface IEditorCommands
{
    void Undo();
    void Redo();
    void Paste();
    void SwapItems(IDocumentNode first, IDocumentNode second);
    void Insert(IDocumentNode node);
    void Delete(IDocumentNode node);
    void Copy(IDocumentNode node);
    void Collapse(IDocumentNode node);
    void Expand(IDocumentNode node);
    void Select(IDocumentNode node);
    void SelectAll2();
    void ApplyFormat(ItemList2 items);
    void AddCommitHandler(KeyHandler handler);
    void RemoveCommitHandler(KeyHandler handler);
    void AddSaveHandler(ItemActivatedHandler handler);
    void RemoveSaveHandler(ItemActivatedHandler handler);
    void AddCloseHandler(RecordsHandler handler);
    void RemoveCloseHandler(RecordsHandler handler);
}

internal interface IRefreshable
{
    void RefreshView();
}

/// <summary>
/// T0 ties GetValue, SetValue and the Callback&lt;T0&gt; validators to one value type per editor.
/// </summary>
internal interface IValueEditor<T0>
{
    void Begin();
    void Commit();
    T0 GetValue();
    void SetValue(T0 value);
    bool IsReadOnly();
    bool IsModified();
    void SetEnabled(bool enabled);
    bool HasErrors();
    void SetHighlighted(bool highlighted);
    /// <summary>
    /// Validators are attached and detached in pairs, like the other handler methods.
    /// </summary>
    void AddValidator(Callback<T0> validator);
    void RemoveValidator(Callback<T0> validator);
    void AddFormatHandler(FlagHandler handler);
    void RemoveFormatHandler(FlagHandler handler);
    void AddLoadHandler(EnabledHandler handler);
    void RemoveLoadHandler(EnabledHandler handler);
    void AddToggleHandler(ToggleHandler handler);
    void RemoveToggleHandler(ToggleHandler handler);
    void AddChangeHandler(Pulse handler);
    void RemoveChangeHandler(Pulse handler);
}

internal interface IGridRecord : IDocumentNode, IContextProvider, IReadOnlyFlag
{
    ClientOptions GetRecordState();
}

internal interface IGridRowRecord : IDocumentNode, IContextProvider
{
    OptionSetRecord GetRowState();
}

internal interface IReportSource
{
    string GetReportName();
    ReportData GetSourceData();
    void Close();
}

internal interface IAsyncExporter
{
    /// <summary>
    /// Asynchronous export that honours a CancellationToken. IsExporting lets callers check whether
    /// one is already running.
    /// </summary>
    Task ExportAsync(string path, CancellationToken cancellationToken);
    bool IsExporting();
    void AddExportHandler(EnqueueHandler handler);
    void RemoveExportHandler(EnqueueHandler handler);
}

internal interface IItemProvider
{
    IEnumerable<IProjectItem> GetItems();
}

internal interface INamedSource
{
    string GetName();
    IEnumerable<StringTriple> GetFields();
    void AddReadyHandler(ReadyHandler handler);
    void RemoveReadyHandler(ReadyHandler handler);
}

internal interface IEditorHost : IDocumentNode
{
    /// <summary>
    /// Get and set exchange the same ConfigEntry type, so editor state read from one host can be
    /// written back with SetEditorState.
    /// </summary>
    ConfigEntry GetEditorState();
    void SetEditorState(ConfigEntry state);
    IWorkbook GetConnection();
}

internal interface IEditedItem : ControlBinding, IValueStore<string>, IObservableSource
{
    void AddEditedHandler(IndexedHandler handler);
    void RemoveEditedHandler(IndexedHandler handler);
}

internal interface IReloadable
{
    void Reload();
}

internal interface IErrorReporter
{
    void ReportError(Exception exception);
    void ReportError(string message);
    void ReportError(string message, string details);
    /// <summary>
    /// Unlike the ReportError overloads, this one returns the user's bool answer, given a title,
    /// message and details.
    /// </summary>
    bool Confirm(string title, string message, string details);
}

internal interface IEditorFactory
{
    IMenuBuilder CreateMenu();
    /// <summary>
    /// The parameter has the type CreateMenu returns, so the two calls can be chained: create the
    /// menu, then build the files against it.
    /// </summary>
    IEnumerable<DocumentContext> BuildFiles(IMenuBuilder menu);
}

internal interface IScriptEditor : IDocumentNode
{
    ItemState GetScript();
    /// <summary>
    /// Mirrors IEditorHost with an ItemState script instead of a ConfigEntry, and also exposes the
    /// IWorkbook connection.
    /// </summary>
    void SetScript(ItemState script);
    IWorkbook GetConnection();
}

internal interface IHost
{
    void Launch();
    IShellView GetShell();
    IViewHandler GetConfig();
}

internal interface IStringFormatter
{
    /// <summary>
    /// Three string helpers with no shared state in the contract. IsReserved tests a single word.
    /// </summary>
    string Unprotect(string text);
    string EscapeValue(string value);
    bool IsReserved(string word);
}
