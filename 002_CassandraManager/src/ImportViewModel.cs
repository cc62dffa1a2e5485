/*
 * Runs a five-step wizard that imports a CSV, Excel or JSON file into a table of the open document
 * model. Continue and StepBack move currentStep, while furthestStep records how far the file has
 * already been read, so stepping back and forward again reuses the earlier work; any change to a
 * file option re-reads the preview and resets furthestStep to the current step. The first step
 * samples up to 100 rows into previewRows. The next step builds the columns list with inferred
 * types and automatic target mappings, after which every name in the target's filter list must be
 * mapped. StartImport then hands the mapped columns to a BulkImporter asynchronously and reports
 * progress and errors through the events. Begin must run before the wizard is used, because every
 * target lookup goes through model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MongoDB.Bson;

internal sealed partial class ImportViewModel : CommandBase2, IWorkspace2, IViewItem
{
    /// <summary>
    /// Runs StartImport; it is exposed as GetCloseState and is enabled only on the ImportOptions4
    /// step.
    /// </summary>
    private readonly IOptionsSet startState;
    private readonly IOptionsSet cancelState;
    private readonly IOptionsSet stepBackState;
    private readonly IOptionsSet continueState;
    /// <summary>
    /// Changing the path recomputes command states and resets furthestStep, so the next Continue
    /// reads the file again.
    /// </summary>
    private readonly ObservableText filePath;
    private readonly ValueSource delimiter;
    private readonly ValueSource encoding;
    private readonly ValueSource quote;
    /// <summary>
    /// Number of leading CSV lines skipped before any data, as used by CreateCsvReader; a header
    /// row, when present, is skipped on top of these only for the import itself.
    /// </summary>
    private readonly SingleValueBase headerRowIndex;
    private readonly BooleanItem hasHeaderRow;
    private readonly ObservableText nullText;
    /// <summary>
    /// Encoding choice used only by the JSON reader; CSV uses the encoding field instead.
    /// </summary>
    private readonly ValueSource importEncoding;
    private readonly ValueSource excelSheet;
    private readonly SingleValueBase excelSkipRows;
    /// <summary>
    /// Excel header flag, exposed as GetTrimValues.
    /// </summary>
    private readonly BooleanItem excelHasHeaderRow;
    /// <summary>
    /// Excel null token, exposed as GetTableName and passed to ExcelSource.SetLabel.
    /// </summary>
    private readonly ObservableText excelNullText;
    /// <summary>
    /// Selected target table name, exposed as GetSheetName; its first choice is a fixed entry that
    /// RefreshTables puts ahead of the real table names.
    /// </summary>
    private readonly ValueSource targetTable;
    private readonly StateModel progressSource;
    /// <summary>
    /// Holds two choices; BulkImporter.SetPrepared receives true only when the first one is
    /// selected.
    /// </summary>
    private readonly ValueSource columnTypeChoices;
    /// <summary>
    /// Exposed as GetCreateTable; StartImport copies its value into continueOnErrorsFlag once per
    /// run.
    /// </summary>
    private readonly BooleanItem continueOnErrors;

    private readonly IDocumentController documentController;
    private readonly IErrorReporter errorReporter;
    private readonly INavigator navigator;
    private readonly IKeyedLookup keyedLookup;

    private ExportSection currentStep;
    private ExportFormat fileKind;
    /// <summary>
    /// Maps display names to encodings; a fixed entry mapped to null stands for detection from the
    /// file, and ResolveEncoding never dereferences it.
    /// </summary>
    private readonly SortedList<string, EncodingInfo> encodings;
    /// <summary>
    /// One entry per source column: the name is the source column name, the description is the
    /// mapped target column (empty means unmapped), and the context is the chosen type.
    /// </summary>
    private readonly List<SessionContext> columns;
    private IDocumentModel model;
    private IGridRecord initialRecord;
    /// <summary>
    /// Highest step whose preparation is still valid for the current options; Continue skips
    /// re-reading the file while it lies ahead of the current step.
    /// </summary>
    private ExportSection furthestStep;
    /// <summary>
    /// Up to 100 sample rows, each made exactly as wide as the first row read.
    /// </summary>
    private readonly List<List<string>> previewRows;
    /// <summary>
    /// Volatile because CanExecuteCore and UpdateCommandStates read it while the awaited import is
    /// in progress.
    /// </summary>
    private volatile bool isImporting;
    /// <summary>
    /// Non-null only while StartImport runs, so CancelImport does nothing outside an import.
    /// </summary>
    private CancellationTokenSource cancellation;
    /// <summary>
    /// Time of the last progress message; OnProgress uses it to log at most once every five
    /// seconds.
    /// </summary>
    private DateTime lastProgressTime;
    /// <summary>
    /// Set once the error limit in OnImportError is reached, after which no further errors are
    /// raised.
    /// </summary>
    private bool errorsSuppressed;
    private bool continueOnErrorsFlag;

    /// <summary>
    /// Keyed by display label; the keys double as the choices of the delimiter ValueSource, so
    /// CreateCsvReader can look up the selected label directly.
    /// </summary>
    private readonly SortedList<string, char> delimiters = new SortedList<string, char>
    {
        { EmbeddedStringTable.GetString(1324726319), ',' },
        { EmbeddedStringTable.GetString(1324726303), ';' },
        { EmbeddedStringTable.GetString(1324726771), '\t' },
        { EmbeddedStringTable.GetString(1324726752), ' ' }
    };

    /// <summary>
    /// Quote characters keyed the same way, for the quote ValueSource.
    /// </summary>
    private readonly SortedList<string, char> quotes = new SortedList<string, char>
    {
        { EmbeddedStringTable.GetString(1324665170), '"' },
        { EmbeddedStringTable.GetString(1324673351), '\'' },
        { EmbeddedStringTable.GetString(1324726736), '`' }
    };

    /// <summary>
    /// Events the view subscribes to; ExecuteCore sets most of them to null when the wizard closes.
    /// </summary>
    public event Signal StepChanged;
    public event PreviewHandler PreviewChanged;
    public event ColumnsHandler ColumnsReset;
    public event ConfigHandler ColumnChanged;
    public event Closer TargetTableChanged;
    public event Completion ImportStarted;
    public event StatusChangedHandler LogMessage;
    public event DetailHandler ErrorOccurred;

    /// <summary>
    /// These Add/Remove pairs expose the events under other names, for example AddClosed subscribes
    /// to TargetTableChanged and AddCompleted to ImportStarted.
    /// </summary>
    public void AddStarted(Signal handler) => StepChanged += handler;
    public void RemoveStarted(Signal handler) => StepChanged -= handler;
    public void AddConfigChanged(ConfigHandler handler) => ColumnChanged += handler;
    public void RemoveConfigChanged(ConfigHandler handler) => ColumnChanged -= handler;
    public void AddClosed(Closer handler) => TargetTableChanged += handler;
    public void RemoveClosed(Closer handler) => TargetTableChanged -= handler;
    public void AddCompleted(Completion handler) => ImportStarted += handler;
    public void RemoveCompleted(Completion handler) => ImportStarted -= handler;
    public void AddDetail(DetailHandler handler) => ErrorOccurred += handler;
    public void RemoveDetail(DetailHandler handler) => ErrorOccurred -= handler;
    public void AddStatus(StatusChangedHandler handler) => LogMessage += handler;
    public void RemoveStatus(StatusChangedHandler handler) => LogMessage -= handler;
    public void AddColumnsChanged(ColumnsHandler handler) => ColumnsReset += handler;
    public void RemoveColumnsChanged(ColumnsHandler handler) => ColumnsReset -= handler;
    public void AddPreviewChanged(PreviewHandler handler) => PreviewChanged += handler;
    public void RemovePreviewChanged(PreviewHandler handler) => PreviewChanged -= handler;

    /// <summary>
    /// Each service is required and its null is rejected at once; the wizard starts on FileType1
    /// with CSV selected.
    /// </summary>
    public ImportViewModel(IDocumentController documentController, IErrorReporter errorReporter, INavigator navigator, IKeyedLookup keyedLookup)
    {
        this.documentController = documentController ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324727089));
        this.errorReporter = errorReporter ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324727098));
        this.navigator = navigator ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324727079));
        this.keyedLookup = keyedLookup ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324727056));
        currentStep = ExportSection.FileType1;
        fileKind = ExportFormat.Csv;

        encodings = new SortedList<string, EncodingInfo>();
        // The detection entry is added first and holds null, so ResolveEncoding must handle it
        // before it indexes the map.
        encodings[EmbeddedStringTable.GetString(1324727069)] = null;
        // Keyed by encoding name (as FileBatchController), so encodings sharing a name collapse to
        // the last one enumerated.
        foreach (EncodingInfo info in Encoding.GetEncodings())
            encodings[info.GetEncoding().EncodingName] = info;

        columns = new List<SessionContext>();
        previewRows = new List<List<string>>();

        // Command states wrap the step methods; UpdateCommandStates decides which of them are
        // enabled.
        continueState = new StateModel(new StopHandler(Continue));
        stepBackState = new StateModel(new StopHandler(StepBack));
        startState = new StateModel(new StopHandler(StartImport));
        cancelState = new StateModel(new StopHandler(CancelImport));

        filePath = new ObservableText(string.Empty, new Callback<string>(path =>
        {
            UpdateCommandStates();
            ResetFurthestStep();
        }));

        // Defaults to the label whose character is a comma, and each change re-reads the preview.
        delimiter = new ValueSource(EmbeddedStringTable.GetString(1324726319), delimiters.Keys);
        GetDelimiterChoices().Subscribe(new Callback<string>(OnDelimiterChanged));

        encoding = new ValueSource(EmbeddedStringTable.GetString(1324727069), encodings.Keys);
        GetEncodingChoices().Subscribe(new Callback<string>(value => RefreshPreview()));

        quote = new ValueSource(EmbeddedStringTable.GetString(1324665170), quotes.Keys);
        GetQuoteChoices().Subscribe(new Callback<string>(OnQuoteChanged));

        headerRowIndex = new SingleValueBase(0);
        GetHeaderRowIndex().Subscribe(new Callback<int>(OnHeaderRowIndexChanged));

        hasHeaderRow = new BooleanItem(false);
        GetHasHeaderRow().Subscribe(new Callback<bool>(OnHasHeaderRowChanged));

        // The default null token is the same text ReadPreview shows for null cells.
        nullText = new ObservableText(EmbeddedStringTable.GetString(1324663758));
        GetNullText().Subscribe(new Callback<string>(value => RefreshPreview()));

        importEncoding = new ValueSource(EmbeddedStringTable.GetString(1324727069), encodings.Keys);
        GetImportEncodingChoices().Subscribe(new Callback<string>(OnImportEncodingChanged));

        // Starts empty; LoadExcelPreview fills it with the workbook's sheet names.
        excelSheet = new ValueSource(string.Empty);
        GetSourceTable().Subscribe(new Callback<string>(OnSourceTableChanged));

        excelSkipRows = new SingleValueBase(0);
        GetSkipRows().Subscribe(new Callback<int>(OnExcelSkipRowsChanged));

        excelHasHeaderRow = new BooleanItem(false);
        GetTrimValues().Subscribe(new Callback<bool>(OnExcelHasHeaderRowChanged));

        excelNullText = new ObservableText(EmbeddedStringTable.GetString(1324663758));
        GetTableName().Subscribe(new Callback<string>(value => RefreshPreview()));

        targetTable = new ValueSource(string.Empty);
        // Picking a target table remaps the columns through OnTargetTableChanged.
        GetSheetName().Subscribe(new Callback<string>(OnTargetTableSelected));

        // Its action is empty and UpdateCommandStates always hides it.
        progressSource = new StateModel(new StopHandler(RunProgressAction));
        columnTypeChoices = new ValueSource(EmbeddedStringTable.GetString(1324727184),
            new[] { EmbeddedStringTable.GetString(1324727184), EmbeddedStringTable.GetString(1324727052) });
        continueOnErrors = new BooleanItem(true);

        // Computes the initial states, where Continue depends only on whether the path is empty.
        UpdateCommandStates();
    }

    /// <summary>
    /// Columns are remapped only once they have been prepared, that is when furthestStep has
    /// reached FileColumns3; before that there is nothing to map.
    /// </summary>
    private void OnTargetTableChanged()
    {
        if (furthestStep == ExportSection.FileColumns3)
            UpdateColumnMappings(true);
        TargetTableChanged?.Invoke();
        UpdateCommandStates();
    }

    /// <summary>
    /// Each column is matched to the target handler found under the column's own name; with no
    /// target record, or no match, its mapping is cleared to empty. ColumnChanged fires only for
    /// columns whose mapping actually changed, and only when notify is true.
    /// </summary>
    private void UpdateColumnMappings(bool notify)
    {
        IGridRecord record = GetTargetRecord();
        foreach (SessionContext column in columns)
        {
            string target = record == null
                ? null
                : record.GetRecordState().GetHandlers().Find(column.GetName(), true)?.GetName();
            if (target == null)
                target = string.Empty;

            if (column.GetDescription() != target)
            {
                column.SetDescription(target);
                if (notify)
                    ColumnChanged?.Invoke(column);
            }
        }
    }

    /// <summary>
    /// Advances one step, doing the preparation work that the current step needs first; when that
    /// work fails, the wizard stays where it is.
    /// </summary>
    private void Continue()
    {
        switch (currentStep)
        {
            case ExportSection.FileType1:
                // The file is read again only when nothing ahead has been prepared. LoadPreview
                // calls RefreshPreview, which resets furthestStep to FileType1. After a successful
                // move, the line below raises furthestStep to FileOptions2.
                if (furthestStep > ExportSection.FileType1 || LoadPreview())
                    MoveToStep(ExportSection.FileOptions2);
                if (furthestStep > ExportSection.FileType1)
                    return;
                furthestStep = GetCurrentStep();
                return;
            case ExportSection.FileOptions2:
                // Columns are rebuilt only when not already prepared for the current options; once
                // they exist, Continue simply moves on and keeps any mapping edits.
                if (furthestStep <= ExportSection.FileOptions2)
                {
                    if (!PrepareColumns())
                        return;
                    ColumnsReset?.Invoke();
                    UpdateCommandStates();
                    furthestStep = ExportSection.FileColumns3;
                }
                MoveToStep(ExportSection.FileColumns3);
                return;
            case ExportSection.FileColumns3:
                // Blocks the move until every filter name of the target is mapped.
                if (!ValidateKeyColumns())
                    return;
                MoveToStep(ExportSection.ImportOptions4);
                return;
            case ExportSection.ImportOptions4:
                // UpdateCommandStates disables Continue on ImportOptions4, so this step is
                // normally left through StartImport instead.
                MoveToStep(ExportSection.Log5);
                return;
            case ExportSection.Log5:
                return;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Picks a reader and naming and typing rules for each file kind; JSON has its own two-pass
    /// routine.
    /// </summary>
    private bool PrepareColumns()
    {
        switch (fileKind)
        {
            case ExportFormat.Json:
                return PrepareJsonColumns();
            case ExportFormat.Csv:
                // Unnamed CSV columns are called a fixed prefix plus a 1-based index (the third
                // column gets prefix + 3), and every value starts as Varchar so that
                // PrepareColumns infers its type from the text.
                return PrepareColumns(CreateCsvReader(null, false), GetHasHeaderRow().GetValue(),
                    index => $"{EmbeddedStringTable.GetString(1324727218)}{index + 1}",
                    value => CqlType.Varchar);
            case ExportFormat.Excel:
                return PrepareColumns(CreateExcelReader(null, false), GetTrimValues().GetValue(),
                    SqlValueConverter.ToColumnName, SqlValueConverter.GetSqlType);
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Copies the target's filter names and removes each name some column maps to. List.Remove
    /// drops one occurrence per call, so every remaining name is unmapped.
    /// </summary>
    private bool ValidateKeyColumns()
    {
        List<string> missing = new List<string>(GetTargetRecord().GetRecordState().GetFilters().ToFlatList());
        foreach (SessionContext column in columns)
        {
            if (column.GetDescription() != string.Empty)
                missing.Remove(column.GetDescription());
        }

        if (missing.Count == 0)
            return true;

        // Joins the missing names with a separator: a, b, c becomes a, sep, b, sep, c.
        string names = missing[0];
        for (int i = 1; i < missing.Count; i++)
            names = names + EmbeddedStringTable.GetString(1324675686) + missing[i];

        errorReporter.ReportError(EmbeddedStringTable.GetString(1324727513) + names);
        return false;
    }

    /// <summary>
    /// Returns false after reporting any read error, so Continue stays on FileType1. JSON has no
    /// preview, so it always succeeds here.
    /// </summary>
    private bool LoadPreview()
    {
        try
        {
            switch (fileKind)
            {
                case ExportFormat.Csv:
                    LoadCsvPreview();
                    break;
                case ExportFormat.Excel:
                    LoadExcelPreview();
                    break;
                case ExportFormat.Json:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        catch (Exception ex)
        {
            errorReporter.ReportError(ex.Message);
            return false;
        }

        RefreshPreview();
        return true;
    }

    private void LoadExcelPreview()
    {
        try
        {
            // An Excel read failure is rethrown with the file path added, and LoadPreview reports
            // it.
            GetSourceTable().SetValues(ExcelSource.GetSheetNames(GetFilePath().GetValue()).ToArray());
        }
        catch (Exception ex)
        {
            // A NullReferenceException gets a fixed message in place of its own text.
            string reason = ex is NullReferenceException ? EmbeddedStringTable.GetString(1324727420) : ex.Message;
            throw new Exception($"{EmbeddedStringTable.GetString(1324727355)}{GetFilePath().GetValue()}{EmbeddedStringTable.GetString(1324675570)}{Environment.NewLine}{reason}");
        }

        // Selects the first sheet, or empty when the workbook has none.
        GetSourceTable().SetValue(GetSourceTable().GetValues().Length != 0 ? GetSourceTable().GetValues()[0] : string.Empty);
        ReadExcelPreview();

        // The header flag is only ever switched on here, and only when it was off and every cell
        // of the first row matches the pattern. A first row with no cells counts as a header.
        if (previewRows.Count != 0 && !GetTrimValues().GetValue())
        {
            bool looksLikeHeader = true;
            foreach (string cell in previewRows[0])
            {
                if (!Regex.IsMatch(cell, EmbeddedStringTable.GetString(1324727299)))
                {
                    looksLikeHeader = false;
                    break;
                }
            }
            GetTrimValues().SetValue(looksLikeHeader);
        }
    }

    /// <summary>
    /// The same header guess as LoadExcelPreview, applied to the CSV preview and its header flag.
    /// </summary>
    private void LoadCsvPreview()
    {
        ReadCsvPreview();
        if (previewRows.Count != 0 && !GetHasHeaderRow().GetValue())
        {
            bool looksLikeHeader = true;
            foreach (string cell in previewRows[0])
            {
                if (!Regex.IsMatch(cell, EmbeddedStringTable.GetString(1324727299)))
                {
                    looksLikeHeader = false;
                    break;
                }
            }
            GetHasHeaderRow().SetValue(looksLikeHeader);
        }
    }

    /// <summary>
    /// Moves back one step and leaves furthestStep alone, so a later Continue can skip work that is
    /// still valid; on the first step it does nothing.
    /// </summary>
    private void StepBack()
    {
        switch (currentStep)
        {
            case ExportSection.FileOptions2:
                MoveToStep(ExportSection.FileType1);
                return;
            case ExportSection.FileColumns3:
                MoveToStep(ExportSection.FileOptions2);
                return;
            case ExportSection.ImportOptions4:
                MoveToStep(ExportSection.FileColumns3);
                return;
            case ExportSection.Log5:
                MoveToStep(ExportSection.ImportOptions4);
                return;
            case ExportSection.FileType1:
                return;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Async void, so every failure must be caught here; the finally block restores the idle state
    /// whether the import succeeds, fails or is cancelled.
    /// </summary>
    private async void StartImport()
    {
        MoveToStep(ExportSection.Log5);
        isImporting = true;
        lastProgressTime = DateTime.Now;
        errorsSuppressed = false;
        // Snapshot of GetCreateTable, so toggling it during a run does not change how
        // OnImportError answers.
        continueOnErrorsFlag = GetCreateTable().GetValue();
        UpdateCommandStates();
        ImportStarted?.Invoke();
        LogMessage?.Invoke($"{DateTime.Now}{EmbeddedStringTable.GetString(1324727200)}", true);

        // Declared before the try so finally can close it; a failure in CreateReader is handled
        // like any other import failure.
        CommandBase reader = null;
        try
        {
            reader = CreateReader();
            reader.Open();
            BulkImporter importer = new BulkImporter(model);
            importer.SetPrepared(GetColumnTypeChoices().GetValue() == EmbeddedStringTable.GetString(1324727184));
            importer.AddProgressHandler(new ImportProgressHandler(OnProgress));
            importer.AddErrorHandler(new CanCloseHandler(OnImportError));
            cancellation = new CancellationTokenSource();

            // Only mapped columns are passed, each keeping its source index i so the importer
            // reads the right position; with columns 0 and 2 mapped, the entries carry indexes 0
            // and 2.
            List<ItemInfo> mappings = new List<ItemInfo>();
            for (int i = 0; i < columns.Count; i++)
            {
                if (columns[i].GetDescription() != string.Empty)
                    mappings.Add(new ItemInfo(i, CqlTypes.ToDriverType(columns[i].GetContext()), columns[i].GetDescription()));
            }

            // CancelImport cancels this token; the outcome, including any exception, is reported
            // below.
            await importer.ExecuteAsync(GetTargetRecord().GetRecordState(), reader, mappings, cancellation.Token);

            LogMessage?.Invoke($"{importer.GetRowsCompleted()}{EmbeddedStringTable.GetString(1324727158)}", false);
            if (importer.GetErrorCount() != 0)
                LogMessage?.Invoke($"{importer.GetErrorCount()}{EmbeddedStringTable.GetString(1324727149)}", false);
            LogMessage?.Invoke($"{DateTime.Now}{EmbeddedStringTable.GetString(1324727134)}", true);
        }
        catch (Exception ex)
        {
            ErrorOccurred?.Invoke(AppEnvironment.GetExceptionText(ex));
        }
        finally
        {
            isImporting = false;
            // Cleared before the reader is closed, so a cancel arriving now finds no source.
            cancellation = null;
            UpdateCommandStates();
            reader?.Close();
        }
    }

    private void CancelImport()
    {
        // Does nothing outside an import, because cancellation is null then.
        cancellation?.Cancel();
    }

    /// <summary>
    /// The progress command is hidden in every step (UpdateCommandStates), so it has nothing to run.
    /// </summary>
    private void RunProgressAction()
    {
    }

    /// <summary>
    /// Binds the wizard to a document model and must precede any step, because target lookups use
    /// model. A null record selects the fixed first entry of the table list instead of a table
    /// name.
    /// </summary>
    public bool Begin(IDocumentModel documentModel, IGridRecord record)
    {
        model = documentModel ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324727803));
        initialRecord = record;
        // Subscribes to document changes so that the table list and the model's own state are
        // tracked.
        documentController.AddDropHandler(new DropHandler(OnDocumentChanged));
        furthestStep = ExportSection.FileType1;
        RefreshTables();
        GetSheetName().SetValue(initialRecord != null ? initialRecord.GetName() : EmbeddedStringTable.GetString(1324727780));
        SetTag(model.GetName() + EmbeddedStringTable.GetString(1324727771));
        UpdateCommandStates();
        base.Reset();
        return true;
    }

    /// <summary>
    /// Rebuilds the target choices as the fixed entry followed by the model's table names.
    /// </summary>
    private void RefreshTables()
    {
        List<string> tables = new List<string> { EmbeddedStringTable.GetString(1324727780) };
        tables.AddRange(model.GetSessionNodes().GetNames());
        GetSheetName().SetValues(tables.ToArray());
    }

    /// <summary>
    /// When the model itself becomes inactive or is removed, Validate is called. Changes to any
    /// grid record only refresh the table list.
    /// </summary>
    private void OnDocumentChanged(IDocumentNode node, ChangeKind kind)
    {
        if (ReferenceEquals(node, model))
        {
            if (!model.IsActive() || kind == ChangeKind.Removed)
                Validate();
        }
        else if (node is IGridRecord)
        {
            RefreshTables();
        }
    }

    /// <summary>
    /// Applies a user mapping edit. The column id must exist, because the result of Find is used
    /// without a check. Mapping to a name another column already holds is refused with a message. A
    /// type mismatch only warns and is still applied. An empty name clears the mapping.
    /// </summary>
    public void ApplyColumnEdit(string columnId, string targetName)
    {
        SessionContext column = columns.Find(c => c.GetId() == columnId);
        string message = string.Empty;
        bool apply = true;

        if (targetName != string.Empty)
        {
            if (targetName != column.GetDescription())
            {
                SessionContext other = columns.Find(c => c.GetDescription() == targetName);
                if (other != null)
                {
                    message = $"{EmbeddedStringTable.GetString(1324726854)}{targetName}{EmbeddedStringTable.GetString(1324727756)}{other.GetName()}{EmbeddedStringTable.GetString(1324727725)}";
                    apply = false;
                }
            }

            if (message == string.Empty)
            {
                ItemValue target = GetTargetRecord()?.GetRecordState().GetHandlers().Find(targetName);
                if (target != null && !CqlTypeMapper.IsCompatible(CqlTypes.ToDriverType(column.GetContext()), CqlTypes.ToDriverType(target.GetItems().GetKind())))
                {
                    message = $"{EmbeddedStringTable.GetString(1324673351)}{CqlTypes.ToCqlName(column.GetContext())}{EmbeddedStringTable.GetString(1324727709)}{EmbeddedStringTable.GetString(1324673351)}{target.GetItems().Render()}{EmbeddedStringTable.GetString(1324727662)}";
                }
            }
        }

        if (message != string.Empty)
            navigator.FormatTwo(message, EmbeddedStringTable.GetString(1324671570));

        if (apply)
            column.SetDescription(targetName);

        // Raised even when the edit was refused, so the view can show the unchanged mapping again.
        ColumnChanged?.Invoke(column);
        UpdateCommandStates();
    }

    /// <summary>
    /// During an import, closing needs confirmation: declining keeps the wizard open, while
    /// accepting cancels the run first.
    /// </summary>
    protected override bool CanExecuteCore()
    {
        if (isImporting)
        {
            if (!keyedLookup.Confirm(EmbeddedStringTable.GetString(1324727612)))
                return false;
            CancelImport();
        }
        return true;
    }

    /// <summary>
    /// Cancels any import, unsubscribes from document changes and drops the handlers held by these
    /// events.
    /// </summary>
    protected override void ExecuteCore()
    {
        if (isImporting)
            CancelImport();

        documentController.RemoveDropHandler(new DropHandler(OnDocumentChanged));
        StepChanged = null;
        PreviewChanged = null;
        ColumnsReset = null;
        ColumnChanged = null;
        ImportStarted = null;
        LogMessage = null;
        ErrorOccurred = null;
    }

    protected override string GetSubtitleCore()
    {
        return NodeHelpers.BuildDescription(GetRowBase());
    }

    /// <summary>
    /// Recomputes which commands are enabled. Continue needs a path on step one, preview rows (or
    /// JSON) on step two, and at least one mapped column on step three. Start is enabled only on
    /// step four, and on the log step going back is allowed only when no import is running.
    /// </summary>
    private void UpdateCommandStates()
    {
        bool canStepBack = currentStep != ExportSection.FileType1;
        bool canStart = false;
        bool canCancel = false;

        switch (currentStep)
        {
            case ExportSection.FileType1:
                GetContinueState().SetEnabled(!GetFilePath().IsEmpty());
                break;
            case ExportSection.FileOptions2:
                GetContinueState().SetEnabled(fileKind == ExportFormat.Json || previewRows.Count != 0);
                break;
            case ExportSection.FileColumns3:
                GetContinueState().SetEnabled(columns?.Find(c => c.GetDescription() != string.Empty) != null);
                break;
            case ExportSection.ImportOptions4:
                GetContinueState().SetEnabled(false);
                canStart = true;
                break;
            case ExportSection.Log5:
                GetContinueState().SetEnabled(false);
                canStepBack = !isImporting;
                canCancel = isImporting;
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        GetStepBackState().SetEnabled(canStepBack);
        GetCloseState().SetEnabled(canStart);
        GetCancelState().SetEnabled(canCancel);
        // The progress command is hidden in every step.
        GetProgressSource().SetVisible(false);
    }

    /// <summary>
    /// Marks all preparation beyond the current step as stale.
    /// </summary>
    private void ResetFurthestStep()
    {
        furthestStep = GetCurrentStep();
    }

    /// <summary>
    /// Re-reads the preview after any option change. Read errors are reported but not rethrown, so
    /// previewRows can be empty or partial, and Continue on FileOptions2 stays disabled while it is
    /// empty. It always resets furthestStep and raises PreviewChanged.
    /// </summary>
    private void RefreshPreview()
    {
        try
        {
            switch (fileKind)
            {
                case ExportFormat.Csv:
                    ReadCsvPreview();
                    break;
                case ExportFormat.Excel:
                    ReadExcelPreview();
                    break;
                case ExportFormat.Json:
                    break;
            }
        }
        catch (Exception ex)
        {
            errorReporter.ReportError(ex.Message);
        }

        UpdateCommandStates();
        ResetFurthestStep();
        PreviewChanged?.Invoke();
    }

    private void ReadExcelPreview()
    {
        ReadPreview(CreateExcelReader(null, false));
    }

    private void ReadCsvPreview()
    {
        ReadPreview(CreateCsvReader(null, false));
    }

    /// <summary>
    /// Reads at most 100 rows. The first row fixes the width: a later row of two values, when the
    /// first had three, gains an empty third cell, and a row of five keeps only three. Null cells
    /// show the fixed null text. The rows are cleared first, so a failure leaves only the rows read
    /// so far.
    /// </summary>
    private void ReadPreview(CommandBase reader)
    {
        previewRows.Clear();
        try
        {
            reader.Open();
            int width = -1;
            for (int row = 0; row < 100; row++)
            {
                object[] values = reader.GetResults();
                // Returning inside the try still closes the reader through finally.
                if (values == null)
                    return;

                if (width == -1)
                    width = values.Length;

                List<string> line = new List<string>(width);
                for (int i = 0; i < width; i++)
                {
                    if (i < values.Length)
                        line.Add(values[i] != null ? values[i].ToString() : EmbeddedStringTable.GetString(1324663758));
                    else
                        line.Add(string.Empty);
                }
                previewRows.Add(line);
            }
        }
        finally
        {
            reader.Close();
        }
    }

    /// <summary>
    /// The fixed detection entry inspects the file itself; any other name is looked up, and a name
    /// missing from encodings throws.
    /// </summary>
    private Encoding ResolveEncoding(string name)
    {
        if (name != EmbeddedStringTable.GetString(1324727069))
            return encodings[name].GetEncoding();
        return TextUtil.DetectFileEncoding(GetFilePath().GetValue());
    }

    /// <summary>
    /// Reads JSON in two passes. The first pass scans up to 100 documents and collects every
    /// element name once, ignoring case and keeping the first spelling, each with a placeholder
    /// Varchar type. The second reader receives those definitions and goes through PrepareColumns
    /// for names and type inference.
    /// </summary>
    private bool PrepareJsonColumns()
    {
        List<NodeContext> found = new List<NodeContext>();
        RowReader reader = CreateJsonReader(null);
        try
        {
            reader.Open();
            int count = 0;
            BsonDocument document = reader.ReadDocument();
            while (document != null && count < 100)
            {
                foreach (BsonElement element in document)
                {
                    // Element names that differ only in case become a single column.
                    if (found.Find(c => string.Equals(c.GetName(), element.Name, StringComparison.OrdinalIgnoreCase)) == null)
                        found.Add(new NodeContext(element.Name, CqlType.Varchar, true));
                }
                count++;
                document = reader.ReadDocument();
            }
        }
        catch (Exception ex)
        {
            errorReporter.ReportError(ex.Message);
            return false;
        }
        finally
        {
            reader.Close();
        }

        reader = CreateJsonReader(found.ToArray());
        // hasHeader is true, so PrepareColumns takes the names from the first row; generated names
        // are empty here.
        PrepareColumns(reader, true, index => string.Empty, value => BsonTypeMapper.MapToColumnType((BsonValue)value));
        return true;
    }

    /// <summary>
    /// The first row fixes the column count and, with a header, the names. A header cell is skipped
    /// when it is null, empty or a case-insensitive duplicate, and the generated name is kept
    /// instead. Without a header the first row is also sampled as data. Returns false on an empty
    /// source or on a reported error.
    /// </summary>
    private bool PrepareColumns(CommandBase reader, bool hasHeader, Func<uint, string> nameOf, Func<object, CqlType> typeOf)
    {
        columns.Clear();
        try
        {
            reader.Open();
            object[] values = reader.GetResults();
            if (values == null)
                return false;

            SortedList<CqlType, int>[] typeCounts = new SortedList<CqlType, int>[values.Length];
            for (uint i = 0; i < values.Length; i++)
            {
                SessionContext column = new SessionContext();
                column.SetName(nameOf(i));
                column.SetContext(NodeKind.Text);
                if (hasHeader && values[i] != null)
                {
                    string header = values[i].ToString();
                    if (header != string.Empty && columns.Find(c => string.Equals(c.GetName(), header, StringComparison.OrdinalIgnoreCase)) == null)
                        column.SetName(header);
                }
                columns.Add(column);
                typeCounts[i] = new SortedList<CqlType, int>();
            }

            // Skips past the header row, so that sampling starts at the first data row.
            if (hasHeader)
                values = reader.GetResults();

            // Samples up to 100 rows. A row shorter than the column count supplies nulls, and
            // extra values are ignored.
            for (int row = 0; values != null && row < 100; values = reader.GetResults(), row++)
            {
                for (int c = 0; c < columns.Count; c++)
                {
                    object value = c < values.Length ? values[c] : null;
                    if (value == null)
                    {
                        columns[c].GetTags().Add(EmbeddedStringTable.GetString(1324663758));
                    }
                    else
                    {
                        columns[c].GetTags().Add(value.ToString());
                        CqlType type = typeOf(value);
                        // Values typed Varchar are parsed again to find a more specific type.
                        if (type == CqlType.Varchar)
                            type = ValueParser.InferCqlType(value.ToString());

                        if (typeCounts[c].TryGetValue(type, out int seen))
                            typeCounts[c][type] = seen + 1;
                        else
                            typeCounts[c].Add(type, 1);
                    }
                }
            }

            for (int c = 0; c < columns.Count; c++)
            {
                if (typeCounts[c].Count != 0)
                {
                    // The most frequent type wins. OrderBy is stable and SortedList enumerates in
                    // key order, so on a tie Last picks the highest key: counts of 3 and 3 choose
                    // the later key. A column holding only nulls keeps Text.
                    KeyValuePair<CqlType, int> best = typeCounts[c].OrderBy(p => p.Value).Last();
                    columns[c].SetContext(CqlTypes.FromDriverType(best.Key));
                }
            }
        }
        catch (Exception ex)
        {
            errorReporter.ReportError(ex.Message);
            return false;
        }
        finally
        {
            reader.Close();
        }

        // New columns are matched to the currently selected target without firing ColumnChanged;
        // the caller raises ColumnsReset instead.
        UpdateColumnMappings(false);
        return true;
    }

    private CommandBase CreateReader()
    {
        // Defines every column, not only mapped ones, flagging the mapped ones, so that source
        // positions stay aligned with the indexes in the import mappings.
        NodeContext[] definitions = columns
            .Select(c => new NodeContext(c.GetName(), CqlTypes.ToDriverType(c.GetContext()), c.GetDescription() != string.Empty))
            .ToArray();

        CommandBase reader;
        switch (GetFileKind())
        {
            case ExportFormat.Json:
                reader = CreateJsonReader(definitions);
                break;
            case ExportFormat.Csv:
                reader = CreateCsvReader(definitions, true);
                break;
            case ExportFormat.Excel:
                reader = CreateExcelReader(definitions, true);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return reader;
    }

    private ParameterDescriptor CreateExcelReader(NodeContext[] definitions, bool forImport)
    {
        ExcelSource source = new ExcelSource(GetFilePath().GetValue());
        source.SetDescription(GetSourceTable().GetValue());
        int skip = GetSkipRows().GetValue();
        // The preview and column preparation read the header row as data or names, so only the
        // import skips it: with two rows skipped and a header, reading starts at ordinal 3.
        int header = forImport && GetTrimValues().GetValue() ? 1 : 0;
        source.SetOrdinal(skip + header);
        source.SetLabel(GetTableName().GetValue());
        source.SetAllowedValues(definitions);
        return source;
    }

    private CommandBase CreateCsvReader(NodeContext[] definitions, bool forImport)
    {
        CsvDataReader reader = new CsvDataReader(GetFilePath().GetValue());
        // The selected labels must be keys of delimiters and quotes, or the lookups throw.
        reader.SetDelimiter(delimiters[GetDelimiterChoices().GetValue()]);
        reader.SetQuoteChar(quotes[GetQuoteChoices().GetValue()]);
        reader.SetEncoding(ResolveEncoding(GetEncodingChoices().GetValue()));
        int skip = GetHeaderRowIndex().GetValue();
        // Same rule as for Excel: the header line is skipped only for the import, so skip 1 with a
        // header skips 2 lines.
        int header = forImport && GetHasHeaderRow().GetValue() ? 1 : 0;
        reader.SetSkipLines(skip + header);
        reader.SetNullToken(GetNullText().GetValue());
        reader.SetColumns(definitions);
        return reader;
    }

    private RowReader CreateJsonReader(NodeContext[] definitions)
    {
        RowReader reader = new RowReader(GetFilePath().GetValue());
        reader.SetTextEncoding(ResolveEncoding(GetImportEncodingChoices().GetValue()));
        reader.SetColumns(definitions);
        return reader;
    }

    /// <summary>
    /// Returns whatever FindByName yields for the selected name; several callers check for null
    /// before use.
    /// </summary>
    private IGridRecord GetTargetRecord()
    {
        return model.GetSessionNodes().FindByName(GetSheetName().GetValue());
    }

    /// <summary>
    /// Throttles progress to one message per five seconds: calls at 2s and 4s are dropped, and a
    /// call at 6s logs and restarts the clock.
    /// </summary>
    private void OnProgress(BulkImporter importer)
    {
        TimeSpan elapsed = DateTime.Now - lastProgressTime;
        if (elapsed.TotalSeconds < 5d)
            return;

        lastProgressTime = DateTime.Now;
        string text = $"{importer.GetRowsCompleted()}{EmbeddedStringTable.GetString(1324727158)}";
        if (importer.GetErrorCount() != 0)
            text = text + $"{EmbeddedStringTable.GetString(1324673739)}{importer.GetErrorCount()}{EmbeddedStringTable.GetString(1324727149)}";

        LogMessage.Invoke(text, false);
    }

    private void OnImportError(BulkImporter importer, string message, out bool handled)
    {
        // The answer is set before the suppression check, so every error gets it, including errors
        // that are no longer shown.
        handled = continueOnErrorsFlag;
        if (errorsSuppressed)
            return;

        string text = message;
        // When the count reaches 200, this message carries a closing note, and later errors are no
        // longer raised.
        if (importer.GetErrorCount() >= 200)
        {
            errorsSuppressed = true;
            text = text + Environment.NewLine + Environment.NewLine + EmbeddedStringTable.GetString(1324728057);
        }
        ErrorOccurred?.Invoke(text);
    }

    public override Color? GetAccentColor()
    {
        // Null when any link in the chain is missing.
        return model?.GetCluster()?.GetBook()?.BackgroundColor();
    }

    public override DocumentSource GetRowBase()
    {
        return model;
    }

    /// <summary>
    /// Returns startState, the command that runs StartImport.
    /// </summary>
    public IOptionsSet GetCloseState()
    {
        return startState;
    }

    public IOptionsSet GetCancelState()
    {
        return cancelState;
    }

    public IOptionsSet GetStepBackState()
    {
        return stepBackState;
    }

    public IOptionsSet GetContinueState()
    {
        return continueState;
    }

    public ExportSection GetCurrentStep()
    {
        return currentStep;
    }

    /// <summary>
    /// Subscribers see the new step before command states are recomputed.
    /// </summary>
    public void MoveToStep(ExportSection step)
    {
        currentStep = step;
        StepChanged?.Invoke();
        UpdateCommandStates();
    }

    public ExportFormat GetFileKind()
    {
        return fileKind;
    }

    /// <summary>
    /// Changing the file kind invalidates prepared work and re-evaluates Continue.
    /// </summary>
    public void SetFileKind(ExportFormat kind)
    {
        fileKind = kind;
        ResetFurthestStep();
        UpdateCommandStates();
    }

    public ObservableText GetFilePath()
    {
        return filePath;
    }

    public ValueSource GetDelimiterChoices()
    {
        return delimiter;
    }

    public ValueSource GetEncodingChoices()
    {
        return encoding;
    }

    public ValueSource GetQuoteChoices()
    {
        return quote;
    }

    public SingleValueBase GetHeaderRowIndex()
    {
        return headerRowIndex;
    }

    public BooleanItem GetHasHeaderRow()
    {
        return hasHeaderRow;
    }

    /// <summary>
    /// Returns the live list, which the next preview read clears and refills.
    /// </summary>
    public List<List<string>> GetPreviewRows()
    {
        return previewRows;
    }

    public ObservableText GetNullText()
    {
        return nullText;
    }

    /// <summary>
    /// Returns the live list that mapping edits and PrepareColumns change.
    /// </summary>
    public IList<SessionContext> GetColumns()
    {
        return columns;
    }

    public ValueSource GetImportEncodingChoices()
    {
        return importEncoding;
    }

    public ValueSource GetSourceTable()
    {
        return excelSheet;
    }

    public SingleValueBase GetSkipRows()
    {
        return excelSkipRows;
    }

    /// <summary>
    /// Returns the Excel header flag.
    /// </summary>
    public BooleanItem GetTrimValues()
    {
        return excelHasHeaderRow;
    }

    /// <summary>
    /// Returns the Excel null token.
    /// </summary>
    public ObservableText GetTableName()
    {
        return excelNullText;
    }

    public ValueSource GetSheetName()
    {
        return targetTable;
    }

    public StateModel GetProgressSource()
    {
        return progressSource;
    }

    public ValueSource GetColumnTypeChoices()
    {
        return columnTypeChoices;
    }

    /// <summary>
    /// Returns the flag that StartImport copies into continueOnErrorsFlag.
    /// </summary>
    public BooleanItem GetCreateTable()
    {
        return continueOnErrors;
    }

    /// <summary>
    /// Lists the choices for a column's target: an empty entry meaning unmapped, then the target's
    /// handler names, or only the empty entry when no target is found.
    /// </summary>
    public IEnumerable<string> GetSheetNames()
    {
        List<string> names = new List<string> { string.Empty };
        IGridRecord record = GetTargetRecord();
        if (record != null)
            names.AddRange(record.GetRecordState().GetHandlers().Select(c => c.GetName()));
        return names;
    }

    /// <summary>
    /// This and the similar handlers below refresh the preview for the new option value.
    /// </summary>
    private void OnDelimiterChanged(string value)
    {
        RefreshPreview();
    }

    private void OnQuoteChanged(string value)
    {
        RefreshPreview();
    }

    private void OnHeaderRowIndexChanged(int value)
    {
        RefreshPreview();
    }

    private void OnHasHeaderRowChanged(bool value)
    {
        RefreshPreview();
    }

    private void OnImportEncodingChanged(string value)
    {
        RefreshPreview();
    }

    private void OnSourceTableChanged(string value)
    {
        RefreshPreview();
    }

    private void OnExcelSkipRowsChanged(int value)
    {
        RefreshPreview();
    }

    private void OnExcelHasHeaderRowChanged(bool value)
    {
        RefreshPreview();
    }

    /// <summary>
    /// Routes target selection through OnTargetTableChanged, which remaps prepared columns.
    /// </summary>
    private void OnTargetTableSelected(string value)
    {
        OnTargetTableChanged();
    }
}
