/*
 * UI helpers for a DevExpress WinForms program, built around nodes, menu items and project items.
 * StateModel keeps a title, enabled flag and visible flag, and notifies subscribed delegates when
 * a setter runs. EditorBinding2 does the same for a DevExpress editor's value, but stays silent
 * while the value is set from code. The menu-item sinks take a document node and copy an
 * attribute, open child workbooks or start an editor workflow; the command handler renames,
 * removes or creates project items after asking the user. Most actions catch exceptions and pass
 * only the message to an error reporter. Tokenizer walks a string with an ordered rule list and
 * tracks line and column as it goes.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Starts with enabled and visible set to true and an empty title. Each setter stores its value
/// first and then invokes its own delegate field: SetTitle invokes annotation, SetEnabled invokes
/// changedHandler and SetVisible invokes columnHandler. Handlers therefore read the new value
/// through the getters.
/// </summary>
internal sealed class StateModel : IOptionsSet
{
    /// <summary>
    /// Parameterless multicast delegate that Clear invokes; AddSortOrder and RemoveSortOrder change
    /// it.
    /// </summary>
    private SortOrder sortOrder;
    private BoolHandler changedHandler;
    private BoolNotifier columnHandler;
    private Annotation annotation;
    private bool enabled;
    private StopHandler stopHandler;
    private bool visible;
    private string title;

    /// <summary>
    /// With no stop handler, Clear notifies only the sortOrder subscribers.
    /// </summary>
    public StateModel()
    {
        stopHandler = null;
        enabled = true;
        visible = true;
        title = string.Empty;
    }

    /// <summary>
    /// The handler may be null; Clear calls it after the sortOrder subscribers have run.
    /// </summary>
    public StateModel(StopHandler a)
    {
        stopHandler = a;
        enabled = true;
        visible = true;
        title = string.Empty;
    }

    /// <summary>
    /// Runs the sortOrder subscribers before the stop handler. The null-conditional calls skip any
    /// delegate that is unset or was dropped by Refresh. The stored title and flags do not change.
    /// </summary>
    public void Clear()
    {
        sortOrder?.Invoke();
        stopHandler?.Invoke();
    }

    /// <summary>
    /// Drops every subscriber and also the stop handler given to the constructor, but keeps title,
    /// enabled and visible. Setters called afterwards notify no one until handlers are added again.
    /// </summary>
    public void Refresh()
    {
        sortOrder = null;
        changedHandler = null;
        columnHandler = null;
        annotation = null;
        stopHandler = null;
    }

    #region  Title  
    public string GetTitle()
    {
        return title;
    }

    /// <summary>
    /// No equality check is made, so setting the same title again still notifies every annotation
    /// subscriber.
    /// </summary>
    public void SetTitle(string a)
    {
        title = a;
        annotation?.Invoke(title);
    }

    #endregion

    #region  Enabled  
    public bool IsEnabled()
    {
        return enabled;
    }

    /// <summary>
    /// Fires changedHandler on every call, even when the value does not change.
    /// </summary>
    public void SetEnabled(bool a)
    {
        enabled = a;
        changedHandler?.Invoke(enabled);
    }

    #endregion

    #region  Visible  
    public bool IsVisible()
    {
        return visible;
    }

    /// <summary>
    /// Visibility changes go to the columnHandler subscribers, not to changedHandler.
    /// </summary>
    public void SetVisible(bool a)
    {
        visible = a;
        columnHandler?.Invoke(visible);
    }

    #endregion

    #region  Event members  
    /// <summary>
    /// Adds without a lock. The loop combines the handler with a snapshot of the field and swaps
    /// the result in only if the field still holds that snapshot. If another thread changed the
    /// field in between, CompareExchange returns the newer list and the loop retries with it.
    /// Adding the same delegate twice makes it run twice.
    /// </summary>
    public void AddSortOrder(SortOrder a)
    {
        SortOrder current = sortOrder;
        SortOrder previous;
        do
        {
            previous = current;
            SortOrder value = (SortOrder)Delegate.Combine(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref sortOrder, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as AddSortOrder, but with Delegate.Remove. That call takes out the last
    /// matching entry, leaves the list unchanged if the delegate is absent, and yields null when
    /// the list becomes empty.
    /// </summary>
    public void RemoveSortOrder(SortOrder a)
    {
        SortOrder current = sortOrder;
        SortOrder previous;
        do
        {
            previous = current;
            SortOrder value = (SortOrder)Delegate.Remove(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref sortOrder, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as AddSortOrder, for the delegate that SetEnabled invokes.
    /// </summary>
    public void AddChangedHandler(BoolHandler a)
    {
        BoolHandler current = changedHandler;
        BoolHandler previous;
        do
        {
            previous = current;
            BoolHandler value = (BoolHandler)Delegate.Combine(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref changedHandler, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as RemoveSortOrder, for the SetEnabled delegate.
    /// </summary>
    public void RemoveChangedHandler(BoolHandler a)
    {
        BoolHandler current = changedHandler;
        BoolHandler previous;
        do
        {
            previous = current;
            BoolHandler value = (BoolHandler)Delegate.Remove(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref changedHandler, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as AddSortOrder, for the delegate that SetVisible invokes.
    /// </summary>
    public void AddColumn(BoolNotifier a)
    {
        BoolNotifier current = columnHandler;
        BoolNotifier previous;
        do
        {
            previous = current;
            BoolNotifier value = (BoolNotifier)Delegate.Combine(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref columnHandler, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as RemoveSortOrder, for the SetVisible delegate.
    /// </summary>
    public void RemoveColumn(BoolNotifier a)
    {
        BoolNotifier current = columnHandler;
        BoolNotifier previous;
        do
        {
            previous = current;
            BoolNotifier value = (BoolNotifier)Delegate.Remove(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref columnHandler, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as AddSortOrder, for the delegate that SetTitle invokes with the new title.
    /// </summary>
    public void AddAnnotation(Annotation a)
    {
        Annotation current = annotation;
        Annotation previous;
        do
        {
            previous = current;
            Annotation value = (Annotation)Delegate.Combine(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref annotation, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as RemoveSortOrder, for the SetTitle delegate.
    /// </summary>
    public void RemoveAnnotation(Annotation a)
    {
        Annotation current = annotation;
        Annotation previous;
        do
        {
            previous = current;
            Annotation value = (Annotation)Delegate.Remove(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref annotation, value, previous);
        }
        while (current != previous);
    }
    #endregion
}

/// <summary>
/// Menu-item sink that uses the item's text as an attribute key on the chosen node and puts that
/// attribute's value on the clipboard.
/// </summary>
internal sealed class ClipboardCopier : IItemSink
{
    private readonly IErrorReporter errorReporter;

    public ClipboardCopier(IErrorReporter a)
    {
        errorReporter = a;
    }

    /// <summary>
    /// Any item other than a TextValueItem is ignored without a report.
    /// </summary>
    public void Accept(IDocumentNode a, MenuItem item)
    {
        TextValueItem textItem = item as TextValueItem;
        if (textItem == null)
        {
            return;
        }
        // Exceptions from the attribute lookup, or from Clipboard.SetText (which rejects null or
        // empty text), reach the reporter as a message only and do not propagate.
        try
        {
            Clipboard.SetText(a.GetAttribute(textItem.GetText()));
        }
        catch (Exception exc)
        {
            errorReporter.ReportError(exc.Message);
        }
    }
}

/// <summary>
/// A NamedEntity with a fixed name from the string table. OpenFile uses the same table entry as the
/// text it replaces in a path.
/// </summary>
internal sealed class PlaceholderItem2 : NamedEntity
{
    public PlaceholderItem2() : base(EmbeddedStringTable.GetString(1324671448)) { }
}

/// <summary>
/// Groups a DataColumn with its two labels, which are fixed at construction, and with editor
/// controls that are attached later through the setters. Those getters return null until set, and
/// no setter checks its value.
/// </summary>
internal sealed class ColumnEditorRow
{
    private readonly DataColumn column;
    private readonly LabelControl captionLabel;
    private readonly LabelControl hintLabel;
    private BaseEdit editor;
    private CheckEdit checkBox;
    private SimpleButton resetButton;
    private SimpleButton clearButton;
    /// <summary>
    /// Stored and returned as the same array reference, so changes a caller makes to the array show
    /// through this row.
    /// </summary>
    private byte[] bytes;

    internal ColumnEditorRow(DataColumn column, LabelControl labelControl, LabelControl labelControl2)
    {
        this.column = column;
        captionLabel = labelControl;
        hintLabel = labelControl2;
    }

    internal DataColumn GetColumn()
    {
        return column;
    }

    internal LabelControl GetCaptionLabel()
    {
        return captionLabel;
    }

    internal LabelControl GetHintLabel()
    {
        return hintLabel;
    }

    internal BaseEdit GetEditor()
    {
        return editor;
    }

    internal void SetEditor(BaseEdit value)
    {
        editor = value;
    }

    internal CheckEdit GetCheckBox()
    {
        return checkBox;
    }

    internal void SetCheckBox(CheckEdit value)
    {
        checkBox = value;
    }

    internal SimpleButton GetResetButton()
    {
        return resetButton;
    }

    internal void SetResetButton(SimpleButton value)
    {
        resetButton = value;
    }

    internal SimpleButton GetClearButton()
    {
        return clearButton;
    }

    internal void SetClearButton(SimpleButton value)
    {
        clearButton = value;
    }

    internal byte[] GetBytes()
    {
        return bytes;
    }

    internal void SetBytes(byte[] value)
    {
        bytes = value;
    }
}

/// <summary>
/// Menu-item sink that needs an AppConfig to resolve the document controller when an item is
/// accepted.
/// </summary>
internal sealed class ServiceWrapper : IItemSink
{
    private readonly AppConfig config;

    public ServiceWrapper(AppConfig a)
    {
        config = a ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324736150));
    }

    // Opens each connection directly under the picked folder.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        // The controller is resolved again on each Accept call rather than stored.
        IDocumentController controller = config.Resolve<IDocumentController>();
        // Only direct children are visited, and children that are not IWorkbook are skipped;
        // deeper descendants are never opened.
        foreach (IDocumentNode child in node.GetChildren())
        {
            if (child is IWorkbook workbook)
            {
                controller.Open(workbook);
            }
        }
    }
}

/// <summary>
/// Project commands that each prompt the user first and then call the explorer. Failures in the
/// explorer are reported by message, not thrown. All five collaborators are required; a null one
/// throws ArgumentNullException.
/// </summary>
internal sealed class DocumentCommandHandler : IUndoable
{
    private readonly InputService inputService;
    private readonly IProjectExplorer explorer;
    private readonly IKeyedLookup lookup;
    private readonly IErrorReporter errorReporter;
    private readonly IBlockStore blockStore;

    public DocumentCommandHandler(IProjectExplorer a, IBlockStore store, InputService input, IKeyedLookup keyedLookup, IErrorReporter reporter)
    {
        explorer = a ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324691481));
        inputService = input ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324691458));
        lookup = keyedLookup ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324691471));
        errorReporter = reporter ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324691960));
        blockStore = store ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324691941));
    }

    /// <summary>
    /// Asks for confirmation with a message built around the item's name, then removes the item
    /// through the explorer. Declining leaves everything unchanged.
    /// </summary>
    public void Open(IProjectItem a)
    {
        if (!lookup.Confirm(EmbeddedStringTable.GetString(1324735191) + a.GetName() + EmbeddedStringTable.GetString(1324691950)))
        {
            return;
        }
        try
        {
            explorer.RemoveItem(a);
        }
        catch (Exception exc)
        {
            errorReporter.ReportError(exc.Message);
        }
    }

    /// <summary>
    /// The current name is the starting text of the prompt. Cancelling, or confirming the same
    /// text, returns without calling the explorer. The check uses ordinal, case-sensitive equality,
    /// so a change in case alone still counts as a rename.
    /// </summary>
    public void Rename(IProjectItem a)
    {
        string name = a.GetName();
        if (!inputService.TryMatch(EmbeddedStringTable.GetString(1324662714), EmbeddedStringTable.GetString(1324691934), ref name, false) || a.GetName() == name)
        {
            return;
        }
        try
        {
            explorer.MoveItem(a, name);
        }
        catch (Exception exc)
        {
            errorReporter.ReportError(exc.Message);
        }
    }

    /// <summary>
    /// Proposes a name that MakeUniqueName derives from a base text, lets the user edit it, creates
    /// the item and then marks it in the block store with true.
    /// </summary>
    public void OpenByName()
    {
        string name = explorer.GetItemList().MakeUniqueName(EmbeddedStringTable.GetString(1324691888), true);
        if (!inputService.TryMatch(EmbeddedStringTable.GetString(1324662052), EmbeddedStringTable.GetString(1324691934), ref name, false))
        {
            return;
        }
        try
        {
            // If CreateItem throws, MarkRecord is not reached and only the error message is
            // reported.
            IProjectItem newItem = explorer.CreateItem(name);
            blockStore.MarkRecord(newItem, true);
        }
        catch (Exception exc)
        {
            errorReporter.ReportError(exc.Message);
        }
    }
}

/// <summary>
/// Immutable pair of two non-null strings; the setters are private and called only from the
/// constructor.
/// </summary>
internal sealed class NamePair
{
    private string first;
    private string second;

    public NamePair(string textToFind, string regularExpr)
    {
        if (textToFind == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704931));
        }
        if (regularExpr == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704940));
        }
        SetFirst(textToFind);
        SetSecond(regularExpr);
    }

    public string GetFirst()
    {
        return first;
    }

    private void SetFirst(string value)
    {
        first = value;
    }

    public string GetSecond()
    {
        return second;
    }

    private void SetSecond(string value)
    {
        second = value;
    }
}

internal sealed class AppEnvironment
{
    public AppEnvironment()
    {
    }

    /// <summary>
    /// True when the current process name contains a string-table text, compared ordinally and
    /// case-sensitively. The Process object is disposed after the check.
    /// </summary>
    public static bool IsProcessRunning()
    {
        using (System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess())
        {
            return currentProcess.ProcessName.IndexOf(EmbeddedStringTable.GetString(1324731557), StringComparison.Ordinal) != -1;
        }
    }

    /// <summary>
    /// Uses the product version parts of the main module's file, not the assembly version; for
    /// example, parts 3, 1, 0 and 42 give 3.1.0.42.
    /// </summary>
    public static Version GetVersion()
    {
        System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
        return new Version(versionInfo.ProductMajorPart,
            versionInfo.ProductMinorPart,
            versionInfo.ProductBuildPart,
            versionInfo.ProductPrivatePart
            );
    }

    public static bool Is64Bit()
    {
        return Environment.Is64BitProcess;
    }

    public static string GetBaseDirectory()
    {
        return AppDomain.CurrentDomain.BaseDirectory;
    }

    /// <summary>
    /// An AggregateException has each of its direct inner exceptions written as a line, and nested
    /// aggregates are expanded recursively by FillStringBuilder. Any other exception gives one
    /// line. Trailing line breaks are trimmed, so the result never ends in a newline.
    /// </summary>
    public static string GetExceptionText(Exception exc)
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

        if (exc is AggregateException ag)
        {
            // FillStringBuilder always returns true, so Handle treats every inner exception as
            // handled and does not rethrow.
            ag.Handle(exception =>
            {
                return FillStringBuilder(exception, stringBuilder);
            });
        }
        else
        {
            FillStringBuilder(exc, stringBuilder);
        }

        return stringBuilder.ToString().TrimEnd('\r', '\n');
    }

    /// <summary>
    /// Same text as GetExceptionText gives for an aggregate. FillStringBuilder calls this for
    /// nested aggregates, which makes the recursion.
    /// </summary>
    public static string GetAggregateText(AggregateException ag)
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        ag.Handle(exception =>
        {
            return FillStringBuilder(exception, stringBuilder);
        });

        return stringBuilder.ToString().TrimEnd('\r', '\n');
    }

    /// <summary>
    /// Returns the first direct inner exception of type T, or null when there is none. Nested
    /// aggregates are not searched unless T itself matches AggregateException.
    /// </summary>
    public static T FindException<T>(AggregateException ag) where T : Exception
    {
        T result = null;

        ag.Handle(exception =>
        {
            if (result == null)
            {

                if (exception is T exc)
                {
                    result = exc;
                }
            }
            // Returning true for every exception keeps Handle from throwing after the search.
            return true;
        });

        return result;
    }

    /// <summary>
    /// Reads user-scope variables only. A missing name gives a null from the dictionary, which
    /// becomes null here.
    /// </summary>
    public static string GetUserEnvironmentVariable(string variableName)
    {
        return Environment.GetEnvironmentVariables(EnvironmentVariableTarget.User)[variableName] as string;
    }

    /// <summary>
    /// The user-scope value wins over the machine-scope one, and null is returned if neither
    /// exists. Process-level variables are not consulted.
    /// </summary>
    public static string GetEnvironmentVariable(string variableName)
    {
        object res = Environment.GetEnvironmentVariables(EnvironmentVariableTarget.User)[variableName];
        if (res is string variableValue)
        {
            return variableValue;
        }
        res = Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Machine)[variableName];
        if (res is string variableValue2)
        {
            return variableValue2;
        }
        return null;
    }

    public static string GetMachineEnvironmentVariable(string variableName)
    {
        return Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Machine)[variableName] as string;
    }

    /// <summary>
    /// First tries Process.Start on the path. Any exception from that call falls through to a
    /// launcher chosen for the current OS.
    /// </summary>
    public static void OpenFile(string path)
    {
        try
        {
            System.Diagnostics.Process.Start(path);
        }
        catch
        {
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                // Only on Windows is the path rewritten, by replacing one string-table text with
                // another, before it is passed as an argument to a launcher started without a
                // window.
                path = path.Replace(EmbeddedStringTable.GetString(1324671448), EmbeddedStringTable.GetString(1324731539));
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(EmbeddedStringTable.GetString(1324731546), EmbeddedStringTable.GetString(1324731524) + path) { CreateNoWindow = true });
            }
            else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                System.Diagnostics.Process.Start(EmbeddedStringTable.GetString(1324731508), path);
            }
            else if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
            {
                System.Diagnostics.Process.Start(EmbeddedStringTable.GetString(1324658956), path);
            }
            else
            {
                // The rethrow keeps the original exception and stack trace. Exceptions from the
                // fallback launchers themselves propagate as they are.
                throw;
            }
        }
    }

    /// <summary>
    /// Appends one entry for an exception. A nested aggregate adds its whole text, or nothing if
    /// that text is empty. Otherwise the outer message is joined to the first inner message by a
    /// string-table separator, unless the outer message already starts with the inner one. For
    /// example, "Load failed" with inner "File missing" gives both, while "File missing: a.txt"
    /// with inner "File missing" gives only the outer. Only one level of InnerException is read.
    /// </summary>
    private static bool FillStringBuilder(Exception exc, System.Text.StringBuilder stringBuilder)
    {
        if (exc is AggregateException ae)
        {
            string message = GetAggregateText(ae);
            if (message != string.Empty)
            {
                stringBuilder.AppendLine(message);
            }

        }
        else if (exc.InnerException != null && !exc.Message.StartsWith(exc.InnerException.Message))
        {
            stringBuilder.AppendLine($"{exc.Message}{EmbeddedStringTable.GetString(1324731493)}{exc.InnerException.Message}");
        }
        else
        {
            stringBuilder.AppendLine(exc.Message);
        }
        return true;
    }
}

/// <summary>
/// Binds a DevExpress editor, and optionally its label, to a typed value. The callbacks fire on
/// user edits but not on values set through Assign.
/// </summary>
internal abstract class EditorBinding2<T0> : ControlAdapter, IValueStore<T0>, IObservableSource
{
    private QueryCallback<T0> valueChanged;
    private readonly BaseEdit editor;
    private readonly LabelControl label;
    /// <summary>
    /// Greater than zero while SetValueCore is writing EditValue; OnEditValueChanged stays silent
    /// for that time.
    /// </summary>
    private int updateDepth;

    protected EditorBinding2(BaseEdit baseEdit, LabelControl labelControl = null) : base(baseEdit)
    {
        if (baseEdit == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324642680));
        }
        editor = baseEdit;
        label = labelControl;
        // The editor keeps a reference to this binding through this handler for as long as the
        // handler stays attached.
        editor.EditValueChanged += new EventHandler(OnEditValueChanged);
    }

    /// <summary>
    /// Only selects all the editor text; EditValue is not changed.
    /// </summary>
    public void ClearValue()
    {
        editor.SelectAll();
    }

    /// <summary>
    /// The base class handles the editor; the label, if any, follows the same state.
    /// </summary>
    protected override void SetControlEnabled(bool value)
    {
        base.SetControlEnabled(value);
        if (label != null)
        {
            label.Enabled = value;
        }
    }

    /// <summary>
    /// Shows or hides the editor directly, without calling the base method, and makes the label
    /// follow.
    /// </summary>
    protected override void SetControlVisible(bool value)
    {
        if (value)
        {
            editor.Show();
        }
        else
        {
            editor.Hide();
        }
        if (label != null)
        {
            label.Visible = value;
        }
    }

    /// <summary>
    /// The active state maps straight to the editor's ReadOnly property: true here means read-only.
    /// </summary>
    protected override bool GetActiveCore()
    {
        return editor.Properties.ReadOnly;
    }

    protected override void SetActiveCore(bool value)
    {
        editor.Properties.ReadOnly = value;
    }

    /// <summary>
    /// The callback receives the binding itself, not the new value; subscribers read the value
    /// through Current.
    /// </summary>
    private void OnEditValueChanged(object sender, EventArgs e)
    {
        if (updateDepth == 0 && valueChanged != null)
        {
            valueChanged(this);
        }
    }

    #region  Value  
    /// <summary>
    /// Unboxes directly. A null EditValue with a value-type T0 throws NullReferenceException, and a
    /// boxed value of another type throws InvalidCastException.
    /// </summary>
    public T0 Current()
    {
        return (T0)editor.EditValue;
    }

    public void Assign(T0 value)
    {
        // When called from a thread other than the UI thread, the set is queued with BeginInvoke
        // and the method returns at once, so Current may still return the old value right
        // afterwards.
        if (editor.InvokeRequired)
        {
            editor.BeginInvoke(new ValueSetter(SetValueCore), value);
            return;
        }
        SetValueCore(value);
    }

    private void SetValueCore(T0 value)
    {
        // A counter, not a flag, so an Assign made while another is in progress does not turn
        // notifications back on too early. The finally block restores the count even if setting
        // EditValue throws.
        updateDepth++;
        try
        {
            editor.EditValue = value;
        }
        finally
        {
            updateDepth--;
        }
    }
    #endregion

    #region  Event members  
    /// <summary>
    /// Same lock-free add loop as StateModel.AddSortOrder, for the value-changed callbacks.
    /// </summary>
    public void Subscribe(QueryCallback<T0> a)
    {
        QueryCallback<T0> current = valueChanged;
        QueryCallback<T0> previous;
        do
        {
            previous = current;
            QueryCallback<T0> value = (QueryCallback<T0>)Delegate.Combine(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref valueChanged, value, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same lock-free remove loop, for the value-changed callbacks.
    /// </summary>
    public void Unsubscribe(QueryCallback<T0> a)
    {
        QueryCallback<T0> current = valueChanged;
        QueryCallback<T0> previous;
        do
        {
            previous = current;
            QueryCallback<T0> value = (QueryCallback<T0>)Delegate.Remove(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref valueChanged, value, previous);
        }
        while (current != previous);
    }
    /// <summary>
    /// Gives BeginInvoke a delegate type that carries the T0 argument.
    /// </summary>
    private delegate void ValueSetter(T0 value);
    #endregion
}

[Priority(1)]
internal sealed class NamedEntry : IPageSink
{
    /// <summary>
    /// Empty by default. Accept and Notify store and read it under the same string-table key, so a
    /// name written by Accept is read back by Notify.
    /// </summary>
    private string name;
    public NamedEntry()
    {
        SetName(string.Empty);
    }

    public NamedEntry(string name)
    {
        SetName(name ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668262)));
    }

    /// <summary>
    /// Replaces the name with the parser's string for the shared key; the int argument plays no
    /// part.
    /// </summary>
    public void Notify(IValueParser a, int b)
    {
        SetName(a.GetString(EmbeddedStringTable.GetString(1324671879), false));
    }

    public void Accept(IPropertyBag a)
    {
        a.SetText(EmbeddedStringTable.GetString(1324671879), GetName(), false);
    }

    public string GetName()
    {
        return name;
    }

    private void SetName(string value)
    {
        name = value;
    }
}

internal sealed class IconItem2 : MenuItem
{
    public IconItem2() : base(EmbeddedStringTable.GetString(1324734594))
    {
    }

    /// <summary>
    /// The item is offered only for nodes where NodeHelpers.HasActiveLicenseAncestor returns true.
    /// </summary>
    public override bool CanAccept(IDocumentNode a)
    {
        return NodeHelpers.HasActiveLicenseAncestor(a);
    }

    public override Image GetIcon()
    {
        return IconCatalog.GetItemImage();
    }

    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324734576);
    }
}

#region Exceptions
/// <summary>
/// The message comes from a string-table format string with the file name filled in by
/// string.Format.
/// </summary>
internal sealed class InvalidStateException2 : Exception
{
    internal InvalidStateException2(string fileName) : base(string.Format(EmbeddedStringTable.GetString(1324715703), fileName)) { }
}
#endregion

internal static class TimeKindConverter
{
    /// <summary>
    /// Only the three listed kinds have text; any other enum value, such as an undefined cast
    /// integer, throws.
    /// </summary>
    public static string ToText(TimeZoneKind a)
    {
        switch (a)
        {
            case TimeZoneKind.Utc:
                return EmbeddedStringTable.GetString(1324678756);
            case TimeZoneKind.Local:
                return EmbeddedStringTable.GetString(1324678733);
            case TimeZoneKind.LocalIgnoreDst:
                return EmbeddedStringTable.GetString(1324678713);
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324678656));
        }
    }

    /// <summary>
    /// Reverses ToText by exact, case-sensitive comparison with each kind's text, so ToText output
    /// always converts back. Any other text throws.
    /// </summary>
    public static TimeZoneKind FromText(string text)
    {
        if (text == ToText(TimeZoneKind.Utc))
        {
            return TimeZoneKind.Utc;
        }
        else if (text == ToText(TimeZoneKind.Local))
        {
            return TimeZoneKind.Local;
        }
        else if (text == ToText(TimeZoneKind.LocalIgnoreDst))
        {
            return TimeZoneKind.LocalIgnoreDst;
        }
        throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324678669));
    }
}

/// <summary>
/// Splits a string into NamedEntity tokens one call at a time. It records each token's start
/// position, line and column and returns null once the text is used up.
/// </summary>
internal sealed class Tokenizer
{
    private int position;
    private int line;
    private int column;
    private readonly string text;
    private readonly bool skipComments;
    private readonly System.Text.RegularExpressions.Regex lineBreakRegex;
    /// <summary>
    /// The caller's rules come first, in their given order, and MatchRule then ValueRule are
    /// appended last, so they are tried only when no caller rule matches.
    /// </summary>
    private readonly List<TokenRule> rules;
    /// <summary>
    /// Stays null until GetToken first reaches the end of the text.
    /// </summary>
    private FormatArgument endLocation;

    public Tokenizer(IEnumerable<TokenRule> tokenRules, string sourceText, bool skip = false)
    {
        if (tokenRules == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324731266));
        }
        if (sourceText == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324731279));
        }
        rules = new List<TokenRule>(tokenRules)
            {
                new MatchRule(),
                new ValueRule()
            };
        text = sourceText;
        skipComments = skip;
        // The line-break pattern comes from the string table and is compiled once for each
        // tokenizer.
        lineBreakRegex = new System.Text.RegularExpressions.Regex(EmbeddedStringTable.GetString(1324731256), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
        // The position is zero-based, while line and column start at 1.
        position = 0;
        line = 1;
        column = 1;
    }

    public NamedEntity Next()
    {
        NamedEntity token = GetToken();
        // When skipping is on, only tokens of exactly the types MessageError and SimpleNamedEntity
        // are dropped. Subclasses, and the one-character MessageException tokens made for
        // unmatched input, still come through.
        while (token != null && skipComments && (token.GetType() == typeof(MessageError) || token.GetType() == typeof(SimpleNamedEntity)))
        {
            token = GetToken();
        }

        return token;
    }

    private NamedEntity GetToken()
    {
        NamedEntity token = null;

        if (text.Length > position)
        {
            // The first rule that returns a non-null token wins, and later rules are not tried at
            // that position.
            for (int i = 0; i < rules.Count && token == null; i++)
            {
                token = rules[i].TryMatch(text, position);
            }

            if (token == null)
            {
                // Input that no rule matches becomes a one-character token, so the tokenizer
                // always moves forward.
                token = new MessageException(text.Substring(position, 1));
            }

            // The start coordinates are taken before FindCoords moves line and column past the
            // token.
            token.SetContainer(GetCoords());
            FindCoords(token.GetName());
            // Advances by the token name's length, so each rule must return a token whose name is
            // exactly the matched text. An empty name leaves the position unchanged, and the next
            // call matches at the same spot again.
            position += token.GetName().Length;
        }
        else
        {
            endLocation = GetCoords();
        }

        return token;
    }

    private FormatArgument GetCoords()
    {
        return new FormatArgument(position, line, column);
    }

    /// <summary>
    /// For example, if the line-break pattern matches twice in a token and the last match ends
    /// three characters before the token's end, line grows by 2 and column becomes 4.
    /// </summary>
    private void FindCoords(string tokenText)
    {
        System.Text.RegularExpressions.MatchCollection lineBreaks = lineBreakRegex.Matches(tokenText);

        if (lineBreaks.Count > 0)
        {
            line += lineBreaks.Count;
            System.Text.RegularExpressions.Match lastMatch = lineBreaks[lineBreaks.Count - 1];
            column = (tokenText.Length - (lastMatch.Index + lastMatch.Length)) + 1; //отсчет с 1
        }
        else
        {
            // No line break: the column moves by the token's length, so column 5 followed by "abc"
            // gives 8.
            column += tokenText.Length;
        }
    }

    public FormatArgument GetLastLocation()
    {
        return endLocation;
    }
}

/// <summary>
/// Starts an editor workflow for a node. Accept chooses a target and builds a menu from it; the
/// form's validate callback may then add the generated files, and the form's run body reports
/// progress and ends the menu. The fields are shared between these calls, and a later Accept
/// overwrites them.
/// </summary>
internal sealed class WatchHandler : IItemSink
{
    private readonly IDocumentController documents;
    private readonly IPropertyProvider formProvider;
    private IMenuBuilder menuBuilder;
    private IDocumentNode target;
    private IFormController form;

    public WatchHandler(IDocumentController a, IPropertyProvider provider)
    {
        documents = a ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704398));
        formProvider = provider ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704379));
    }

    /// <summary>
    /// The target must implement IEditorFactory; a context model or workbook that does not causes
    /// an InvalidCastException when the menu is created below.
    /// </summary>
    public void Accept(IDocumentNode a, MenuItem item)
    {
        if (a is IEditorFactory)
        {
            target = a;
        }
        else if (a is IContextProvider contextProvider)
        {
            target = contextProvider.GetModel();
        }
        else
        {
            // Falls back to the workbook ancestor, but only if it is active. Otherwise the target
            // is cleared and the form is left untouched.
            IWorkbook workbook = NodeHelpers.FindProductAncestor(a);
            if (workbook != null && workbook.IsActive())
            {
                target = workbook;
            }
            else
            {
                target = null;
                return;
            }
        }
        form = formProvider.GetSource();
        form.SetDirty(true);
        form.SetValid(true);
        // The handler is removed when it first runs, so each Accept gets one validation pass.
        form.AddValidateHandler(new ConfirmHandler2(OnValidate));
        menuBuilder = ((IEditorFactory)target).CreateMenu();
        form.AttachForm(new RunBody(Run));
    }

    private void OnValidate()
    {
        // Removal works with a new delegate instance because delegates that share a target and
        // method compare equal.
        form.RemoveValidateHandler(new ConfirmHandler2(OnValidate));
        // Files are built and added only when the form is no longer visible at validation time.
        // The document controller must also implement IProjectExplorer for the cast to succeed.
        if (!form.IsVisible())
        {
            IEnumerable<DocumentContext> files = ((IEditorFactory)target).BuildFiles(menuBuilder);
            ((IProjectExplorer)documents).AddFiles(files);
        }
    }

    /// <summary>
    /// Reports a status line naming the target and its label before ending the menu builder.
    /// </summary>
    private void Run(IStatusReporter reporter)
    {
        reporter.Report($"{EmbeddedStringTable.GetString(1324704356)}{target.GetName()}{EmbeddedStringTable.GetString(1324662285)}{target.GetLabel()}{EmbeddedStringTable.GetString(1324659449)}", false);
        menuBuilder.End();
    }
}

#region Exceptions
/// <summary>
/// The message comes from a string-table format string with the file name filled in.
/// </summary>
internal sealed class ConfigurationException4 : ApplicationException
{
    public ConfigurationException4(string fileName) : base(string.Format(EmbeddedStringTable.GetString(1324663041), fileName)) { }
}
#endregion

/// <summary>
/// A NamedEntity whose name is the given text.
/// </summary>
internal sealed class TextNode : NamedEntity
{
    public TextNode(string text) : base(text)
    {
    }
}

#region Resources

/// <summary>
/// Gives access to bitmap resources through one ResourceManager that is created when first needed.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ImageResources4
{

    private static global::System.Resources.ResourceManager resourceMan;

    /// <summary>
    /// Null by default; GetObject then looks resources up with the current UI culture.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal ImageResources4()
    {
    }

    /// <summary>
    /// Created on first use and reused by every later call.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(EmbeddedStringTable.GetString(1324687746), typeof(ImageResources4).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }

    /// <summary>
    /// Every GetBitmap method follows this pattern: it looks up one string-table key and casts the
    /// result to a Bitmap. A resource that does not exist yields null.
    /// </summary>
    internal static global::System.Drawing.Bitmap GetBitmap01()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324676851), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap02()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324649167), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap03()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324687711), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap04()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324707621), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap05()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324729755), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap06()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324729637), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap07()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324687670), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap08()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324676631), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap09()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324703946), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap10()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324643902), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap11()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324703905), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap12()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324649206), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap13()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324703776), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap14()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324687654), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap15()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324677332), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap16()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668389), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap17()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324687640), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap18()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642184), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap19()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324687626), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap20()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324664890), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap21()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324704043), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap GetBitmap22()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324648704), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
}
#endregion

/// <summary>
/// A rule returns a token for the text starting at pos, or null so that Tokenizer can try the next
/// rule.
/// </summary>
public abstract class TokenRule
{
    public abstract NamedEntity TryMatch(string text, int pos);

    protected TokenRule() { }
}

/// <summary>
/// A token with a fixed name from the string table. Tokenizer.Next signals the end of input with
/// null, not with this type.
/// </summary>
internal sealed class EndOfInputToken : NamedEntity
{
    public EndOfInputToken() : base(EmbeddedStringTable.GetString(1324665663))
    {
    }
}
