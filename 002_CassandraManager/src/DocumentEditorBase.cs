/*
 * Manages a list of open text documents and a list of saved item records, both keyed by integer
 * ids, and runs searches over the selected document's text or streams a whole input file through a
 * line processor. Subclasses load and save both lists, parse text into tokens, show matches and
 * build the line processor. This base wires each command to its handler, tracks the selected id,
 * caret and selection, and recomputes every command's enabled state after each change. The id
 * int.MaxValue is reserved for one file-mode document, which switches execution from searching
 * text to processing the file named in the input-path text. Reset fills the lists and selects a
 * document, operations run from BeginOperation to CompleteTask, and ExecuteCore persists state and
 * drops all event subscribers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

internal abstract class DocumentEditorBase : CommandBase2, IWorkspaceView, IViewItem
{
    /// <summary>
    /// The command fields up to saveItemCommand and deleteItemCommand are built in the constructor;
    /// UpdateCommandStates sets whether each is enabled.
    /// </summary>
    private IOptionsSet executeCommand;
    private readonly IOptionsSet executeSelectionCommand;
    private readonly IOptionsSet executeCurrentCommand;
    private readonly IOptionsSet openFileModeCommand;
    private IOptionsSet openCommand;
    private IOptionsSet saveCommand;
    private IOptionsSet saveAsCommand;
    private IOptionsSet stopCommand;
    private IOptionsSet newCommand;
    private IOptionsSet closeCommand;
    private IOptionsSet saveItemCommand;
    private IOptionsSet deleteItemCommand;
    /// <summary>
    /// Path of the file that ProcessFile reads in file mode, exposed through GetLeftDock; the
    /// constructor subscribes to its changes so the execute command's enablement follows it.
    /// </summary>
    private readonly ObservableText inputFilePath;
    /// <summary>
    /// When true, ProcessFile also opens outputFilePath for writing, and UpdateCommandStates
    /// enables the output-path text only while it holds true.
    /// </summary>
    private readonly BooleanItem writeOutput;
    private readonly ObservableText outputFilePath;
    /// <summary>
    /// Starts as true; in this class it is only handed out by GetRightPanel and reset by
    /// ExecuteCore.
    /// </summary>
    private readonly BooleanItem extraOption;
    private readonly ObservableText topText;
    private IOptionsSet refreshCommand;
    /// <summary>
    /// selection is set by ShowStatus and returned by GetSelection; caret is set by SetDate and
    /// returned by GetVisibleRange, which FindCurrentMatch and the current-statement command use.
    /// </summary>
    private Position selection;
    private Position caret;
    /// <summary>
    /// Event delegates, changed only through the lock-free AddHandler and RemoveHandler;
    /// ExecuteCore sets every one of them to null.
    /// </summary>
    private NoticeHandler operationStarted;
    private Trigger operationCompleted;
    private FinishHandler textChanged;
    private ProgressHandler progressReported;
    private TagHandler warningRaised;
    private TitleHandler errorRaised;
    private ProgressHandler2 lineRaised;
    private SimpleAction selectedDocumentChanged;
    private PlaceholderHandler fileModeOpened;
    private EntryAddedHandler documentAdded;
    private ProgressHandler4 documentRemoved;
    private RowHandler documentTitleChanged;
    private Stopper refreshed;
    private LogHandler itemAdded;
    private IndexHandler2 itemRemoved;
    /// <summary>
    /// Mode flags set before each run; isCancelRequested is true when the run came from file mode,
    /// so Stop cancels the token instead of calling StartRun and CompleteTask calls OnCancelled.
    /// </summary>
    protected bool isSearchMode;
    protected bool isCurrentStatementMode;
    protected bool isCancelRequested;
    private readonly IProjectExplorer projectExplorer;
    private readonly IStringSetting openPathSetting;
    private readonly IStringStore savePathStore;
    private readonly INavigator navigator;
    private readonly InputService inputService;
    private readonly IErrorReporter errorReporter;
    private readonly IKeyedLookup keyedLookup;
    private readonly IIdentityInfo identityInfo;
    private readonly Logger logger;
    /// <summary>
    /// Set by BeginOperation and cleared by CompleteTask; CanStart, IsReadOnly2 and the stop
    /// command's enablement all read it.
    /// </summary>
    private volatile bool isRunning;
    private TimeSpan elapsed;
    /// <summary>
    /// Id of the selected document: -1 before any selection, int.MaxValue for the file-mode
    /// document.
    /// </summary>
    private int selectedIndex;
    /// <summary>
    /// An item record shares its id with a document; FindItem on a document's id tells whether that
    /// document is linked to a saved item.
    /// </summary>
    private readonly List<DocumentEntry> documents;
    private readonly List<ItemRecord> items;
    private DateTime startTime;
    private string selectedText;
    /// <summary>
    /// A new source is created for each ProcessFile run, and Stop cancels the latest one.
    /// </summary>
    private CancellationTokenSource cancellation;

    protected abstract IEnumerable<DocumentEntry> LoadEntries();

    protected abstract IEnumerable<ItemRecord> LoadItemRecords();

    protected abstract void StartRun();

    protected abstract void SaveEntries(IList<DocumentEntry> entries);

    protected abstract void SaveItemRecords(IList<ItemRecord> records);

    protected abstract void ShowMatches(IList<Token> tokens);

    protected abstract bool TryParseTokens(string text, out IList<Token> tokens);

    protected abstract void RefreshView();

    /// <summary>
    /// The writer argument is null when write-output is off, so implementations must allow a
    /// missing writer.
    /// </summary>
    protected abstract LineProcessor CreateLineProcessor(StreamReader reader, StreamWriter writer);

    /// <summary>
    /// Called from CompleteTask whenever isCancelRequested is set, that is after any run started in
    /// file mode.
    /// </summary>
    protected abstract void OnCancelled();

    public abstract bool IsDirty();

    public abstract string GetFileName();

    public abstract int GetSelectedIndex();

    /// <summary>
    /// Each of the nine dependencies is checked in turn, and the first null one raises
    /// ArgumentNullException.
    /// </summary>
    protected DocumentEditorBase(IProjectExplorer projectExplorer, IStringSetting openPathSetting, IStringStore savePathStore, INavigator navigator, InputService inputService, IErrorReporter errorReporter, IKeyedLookup keyedLookup, IIdentityInfo identityInfo, Logger logger)
    {
        if (projectExplorer == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668233));
        }
        if (openPathSetting == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668210));
        }
        if (savePathStore == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668223));
        }
        if (navigator == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668200));
        }
        if (inputService == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668181));
        }
        if (errorReporter == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668190));
        }
        if (keyedLookup == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668171));
        }
        if (identityInfo == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668660));
        }
        if (logger == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668641));
        }

        this.projectExplorer = projectExplorer;
        this.openPathSetting = openPathSetting;
        this.savePathStore = savePathStore;
        this.navigator = navigator;
        this.inputService = inputService;
        this.errorReporter = errorReporter;
        this.keyedLookup = keyedLookup;
        this.identityInfo = identityInfo;
        this.logger = logger;
        documents = new List<DocumentEntry>();
        items = new List<ItemRecord>();
        // No document is selected yet; Reset or a later add picks one.
        selectedIndex = -1;
        selectedText = string.Empty;
        selection = Position.Empty;
        caret = Position.Empty;
        // The execute command picks a path: in file mode it processes the input file; with
        // selected text in a dirty document it searches only the selection; otherwise it searches
        // the whole text. With selectedIndex int.MaxValue, ProcessFile runs whatever text is
        // selected.
        executeCommand = new StateModel(new StopHandler(() =>
        {
            isCancelRequested = selectedIndex == int.MaxValue;
            isSearchMode = selectedText != string.Empty && IsDirty();
            isCurrentStatementMode = false;
            if (isCancelRequested)
            {
                ProcessFile();
                return;
            }
            if (isSearchMode)
            {
                ExecuteSelection();
                return;
            }
            Search(GetTitle2());
        }));
        executeSelectionCommand = new StateModel(new StopHandler(ExecuteSelection));
        executeCurrentCommand = new StateModel(new StopHandler(ExecuteCurrent));
        stopCommand = new StateModel(new StopHandler(Stop));
        openFileModeCommand = new StateModel(new StopHandler(OpenFileMode));
        openCommand = new StateModel(new StopHandler(OpenFile));
        saveCommand = new StateModel(new StopHandler(SaveCurrent));
        saveAsCommand = new StateModel(new StopHandler(() => SaveDocument(GetCurrentDocument(), true)));
        newCommand = new StateModel(new StopHandler(NewDocument));
        closeCommand = new StateModel(new StopHandler(CloseCurrent));
        refreshCommand = new StateModel(new StopHandler(RefreshView));
        saveItemCommand = new StateModel(new StopHandler(SaveAsItem));
        deleteItemCommand = new StateModel(new StopHandler(DeleteCurrentItem));
        inputFilePath = new ObservableText();
        // Changes to the input path and write-output flag only re-run UpdateCommandStates.
        GetLeftDock().Subscribe(new Callback<string>(OnInputPathChanged));
        writeOutput = new BooleanItem();
        GetLeftPanel().Subscribe(new Callback<bool>(OnWriteOutputChanged));
        outputFilePath = new ObservableText();
        extraOption = new BooleanItem(true);
        topText = new ObservableText(EmbeddedStringTable.GetString(1324668650));
    }

    /// <summary>
    /// Closes the document with the given id, but never the last remaining one. A linked item whose
    /// name differs from the text prompts: Yes copies the text into the item, No keeps it, Cancel
    /// aborts. Unlinked modified file-backed documents go through ConfirmSave. If the closed
    /// document was selected, the one that moved into its position is selected, else the new last.
    /// With ids [1,2,3]: closing 2 selects 3; closing 3 finds count 2 not above position 2 and
    /// selects 2.
    /// </summary>
    public void SetZoomLevel(int index)
    {
        DocumentEntry document = FindDocument(index);
        int position = documents.IndexOf(document);
        if (documents.Count == 1)
        {
            return;
        }

        ItemRecord item = FindItem(index);
        if (item != null)
        {
            if (document.GetDisplayName() != item.GetName())
            {
                string message = EmbeddedStringTable.GetString(1324668476) + item.GetPath() + EmbeddedStringTable.GetString(1324668436);
                switch (keyedLookup.Ask(message))
                {
                    case PromptResult.No:
                        break;
                    case PromptResult.Yes:
                        item.SetName(document.GetDisplayName());
                        break;
                    case PromptResult.Cancel:
                        return;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        else if (document.IsModified() && document.HasFilePath() && !ConfirmSave(document))
        {
            return;
        }

        documents.RemoveAt(position);
        documentRemoved.Invoke(index);
        if (index == selectedIndex)
        {
            SetRowHeight(documents.Count > position ? documents[position].GetIndex() : documents[documents.Count - 1].GetIndex());
        }
        UpdateCommandStates();
    }

    /// <summary>
    /// Yes saves to the existing path, or prompts for one if none, before allowing the close; No
    /// allows it unsaved; Cancel refuses.
    /// </summary>
    private bool ConfirmSave(DocumentEntry document)
    {
        string message = EmbeddedStringTable.GetString(1324668908) + document.GetFilePath() + EmbeddedStringTable.GetString(1324668436);
        switch (keyedLookup.Ask(message))
        {
            case PromptResult.Yes:
                SaveDocument(document, false);
                return true;
            case PromptResult.No:
                return true;
            case PromptResult.Cancel:
                return false;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Opens a saved item: selects its document if one with the item's id is open, otherwise adds
    /// and selects a new document with the item's id and text and no file path.
    /// </summary>
    public void SetOffset(int id)
    {
        ItemRecord item = FindItem(id);
        DocumentEntry document = FindDocument(item.GetId());
        if (document != null)
        {
            SetRowHeight(document.GetIndex());
            return;
        }
        AddDocument(new DocumentEntry(item.GetId(), item.GetName(), string.Empty), true);
    }

    /// <summary>
    /// Stores the editor's current selection text and span; an empty text disables the selection
    /// command.
    /// </summary>
    public void ShowStatus(string text, int line, int column, int length)
    {
        selectedText = text;
        selection = new Position(line, column, length);
        UpdateCommandStates();
    }

    public void SetDate(int line, int column, int length)
    {
        caret = new Position(line, column, length);
        UpdateCommandStates();
    }

    /// <summary>
    /// Adds and selects a new path-less document holding the given text under the next free id.
    /// </summary>
    public void SetDescription(string text)
    {
        AddDocument(new DocumentEntry(NextId(), text, string.Empty), true);
    }

    /// <summary>
    /// Items load before documents so that AddDocument can find each document's linked item when
    /// raising the added event.
    /// </summary>
    public override void Reset()
    {
        elapsed = TimeSpan.FromSeconds(0d);
        foreach (ItemRecord item in LoadItemRecords())
        {
            items.Add(item);
            itemAdded?.Invoke(item.GetId(), item.GetPath(), item.GetName());
        }

        foreach (DocumentEntry document in LoadEntries())
        {
            // File-backed documents take their text from disk; a read failure puts an error
            // message with the path into the text instead. Either way, modified is cleared.
            if (document.HasFilePath())
            {
                try
                {
                    document.SetDisplayName(File.ReadAllText(document.GetFilePath()));
                }
                catch (Exception ex)
                {
                    document.SetDisplayName(EmbeddedStringTable.GetString(1324668891) + document.GetFilePath() + EmbeddedStringTable.GetString(1324673351) + EmbeddedStringTable.GetString(1324675686) + ex.Message);
                }
                document.SetModified(false);
            }
            AddDocument(document, false);
        }

        // Loaded documents are added unselected; afterwards the first is selected, or a blank one
        // is created if none were loaded.
        if (documents.Count == 0)
        {
            NewDocument();
        }
        else
        {
            SetRowHeight(documents[0].GetIndex());
        }
        UpdateCommandStates();
        base.Reset();
    }

    /// <summary>
    /// Asks about each modified file-backed document in order; a Cancel stops at once and returns
    /// false, though documents answered earlier may already be saved.
    /// </summary>
    protected override bool CanExecuteCore()
    {
        foreach (DocumentEntry document in documents)
        {
            if (document.HasFilePath() && document.IsModified() && !ConfirmSave(document))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Persists items and all documents except the file-mode one (id int.MaxValue), calls Stop,
    /// refreshes and resets every command and observable, then drops all subscribers.
    /// </summary>
    protected override void ExecuteCore()
    {
        SaveItemRecords(items);
        SaveEntries(documents.FindAll(document => document.GetIndex() != int.MaxValue));
        Stop();
        GetHeaderBar().Refresh();
        GetFooterBar().Refresh();
        GetToolStrip().Refresh();
        GetSideMenu().Refresh();
        GetStatusStrip().Refresh();
        GetNavTree().Refresh();
        GetListView().Refresh();
        GetPreviewPane().Refresh();
        GetEditorPane().Refresh();
        GetRibbon().Refresh();
        GetTimeline().Refresh();
        GetTabStrip().Refresh();
        GetScrollBar().Refresh();
        GetLeftDock().ResetState();
        GetLeftPanel().ResetState();
        GetRightDock().ResetState();
        GetRightPanel().ResetState();
        GetTopDock().ResetState();
        operationStarted = null;
        operationCompleted = null;
        textChanged = null;
        progressReported = null;
        warningRaised = null;
        errorRaised = null;
        lineRaised = null;
        selectedDocumentChanged = null;
        fileModeOpened = null;
        documentAdded = null;
        documentRemoved = null;
        documentTitleChanged = null;
        refreshed = null;
        itemAdded = null;
        itemRemoved = null;
    }

    protected virtual void UpdateCommandStates()
    {
        // Execute needs a non-empty input path in file mode or non-empty text otherwise.
        // Save-as-item needs text, no existing link and no file path; delete-item needs a link.
        // Stop is enabled only while running, and close only with two or more documents.
        bool isFileMode = selectedIndex == int.MaxValue;
        GetHeaderBar().SetEnabled((isFileMode && !GetLeftDock().IsEmpty() || !isFileMode && GetTitle2() != string.Empty) && CanStart());
        GetFooterBar().SetEnabled(!isFileMode && selectedText != string.Empty && CanStart());
        GetToolStrip().SetEnabled(!isFileMode && !GetVisibleRange().IsEmpty() && CanStart());
        GetStatusStrip().SetEnabled(!isFileMode);
        GetSideMenu().SetEnabled(isRunning);
        GetNavTree().SetEnabled(!isFileMode);
        bool hasText = !isFileMode && GetTitle2() != string.Empty;
        GetPreviewPane().SetEnabled(hasText);
        GetListView().SetEnabled(hasText);
        GetRibbon().SetEnabled(documents.Count > 1);
        bool isItem = FindItem(selectedIndex) != null;
        GetTabStrip().SetEnabled(!isFileMode && GetTitle2() != string.Empty && !isItem && !GetCurrentDocument().HasFilePath());
        GetScrollBar().SetEnabled(!isFileMode & isItem);
        // The execute command's title has three forms: file mode, dirty document, and everything
        // else.
        if (isFileMode)
        {
            GetHeaderBar().SetTitle(EmbeddedStringTable.GetString(1324668855));
        }
        else if (IsDirty())
        {
            GetHeaderBar().SetTitle(EmbeddedStringTable.GetString(1324668820));
        }
        else
        {
            GetHeaderBar().SetTitle(EmbeddedStringTable.GetString(1324668775));
        }
        GetRightDock().SetEnabled(GetLeftPanel().Current());
    }

    protected virtual bool CanStart()
    {
        return !isRunning;
    }

    /// <summary>
    /// Order matters: the hook runs, running is cleared and elapsed measured before commands
    /// re-enable, then OnCancelled, then the message, then the completed event. An empty message
    /// raises neither error nor progress. Example: started 10:00:00, completed 10:00:03, so elapsed
    /// is 3 seconds.
    /// </summary>
    protected void CompleteTask(string message, bool isError)
    {
        OnTaskStarting();
        isRunning = false;
        elapsed = DateTime.Now - startTime;
        UpdateCommandStates();
        if (isCancelRequested)
        {
            OnCancelled();
        }
        if (message.Length != 0)
        {
            if (isError)
            {
                RaiseError(message);
            }
            else
            {
                RaiseProgress(message);
            }
        }
        operationCompleted?.Invoke();
    }

    protected virtual void OnTaskStarting()
    {
    }

    protected void RaiseError(string message)
    {
        errorRaised?.Invoke(message);
    }

    protected void RaiseLine(string message, int line)
    {
        lineRaised?.Invoke(message, line);
    }

    protected void RaiseProgress(string message)
    {
        progressReported?.Invoke(message);
    }

    protected void RaiseWarning(string message)
    {
        warningRaised?.Invoke(message);
    }

    /// <summary>
    /// Returns null when the text does not parse and Token.Empty when no token covers the caret.
    /// </summary>
    protected virtual Token FindCurrentMatch()
    {
        if (!TryParseTokens(GetTitle2(), out IList<Token> tokens))
        {
            return null;
        }

        Token atLine = Token.Empty;
        Token atColumn = Token.Empty;
        foreach (Token token in tokens)
        {
            // A token whose start-index span holds the caret's line wins at once; otherwise the
            // first token whose column span holds the caret column is kept. Example: position 4
            // with 3 separated parts covers columns 4 to 6.
            if (token.GetStartIndex() <= GetVisibleRange().Line() && token.GetStartIndex() + token.GetText().Length > GetVisibleRange().Line())
            {
                atLine = token;
                break;
            }
            if (ReferenceEquals(atColumn, Token.Empty) && token.GetPosition() <= GetVisibleRange().Column() && token.GetPosition() + TextUtil.CountSeparatedParts(token.GetText()) - 1 >= GetVisibleRange().Column())
            {
                atColumn = token;
            }
        }

        // A line match is preferred over a column match even when the column match came earlier.
        if (ReferenceEquals(atLine, Token.Empty))
        {
            return atColumn;
        }
        return atLine;
    }

    /// <summary>
    /// A parse failure ends the operation with no message; zero tokens end it with a notice.
    /// </summary>
    protected void Search(string text)
    {
        BeginOperation(EmbeddedStringTable.GetString(1324668736));
        if (!TryParseTokens(text, out IList<Token> tokens))
        {
            CompleteTask(string.Empty, false);
            return;
        }
        if (tokens.Count == 0)
        {
            CompleteTask(EmbeddedStringTable.GetString(1324668704), false);
            return;
        }
        Search(tokens);
    }

    /// <summary>
    /// If any token reports IsComplete, an error is shown, the task ends and nothing is passed to
    /// ShowMatches.
    /// </summary>
    protected void Search(IList<Token> tokens)
    {
        foreach (Token token in tokens)
        {
            if (token.IsComplete())
            {
                errorReporter.ReportError(EmbeddedStringTable.GetString(1324668678) + token.GetText());
                CompleteTask(string.Empty, false);
                return;
            }
        }
        // On success the operation is left running; ShowMatches or later subclass code has to end
        // it with CompleteTask.
        projectExplorer.RenameItem(string.Empty);
        ShowMatches(tokens);
    }

    protected void RaiseRefreshed()
    {
        refreshed?.Invoke();
    }

    /// <summary>
    /// Running and the start time are set before UpdateCommandStates so start commands disable and
    /// stop enables before the started event fires.
    /// </summary>
    protected void BeginOperation(string message)
    {
        isRunning = true;
        startTime = DateTime.Now;
        UpdateCommandStates();
        operationStarted.Invoke(message);
    }

    /// <summary>
    /// One more than the highest id among documents and items, skipping int.MaxValue. Example:
    /// documents 1, 3 and the file-mode entry plus item 5 give 6; empty lists give 1. Counting item
    /// ids keeps a new document from linking to an existing item by accident.
    /// </summary>
    private int NextId()
    {
        int max = 0;
        foreach (DocumentEntry document in documents)
        {
            if (document.GetIndex() != int.MaxValue && document.GetIndex() > max)
            {
                max = document.GetIndex();
            }
        }
        foreach (ItemRecord item in items)
        {
            if (item.GetId() != int.MaxValue && item.GetId() > max)
            {
                max = item.GetId();
            }
        }
        return max + 1;
    }

    private void CloseCurrent()
    {
        SetZoomLevel(selectedIndex);
    }

    /// <summary>
    /// The prompt starts from the current document's path and may replace it; false cancels. The
    /// reader detects encoding from a byte-order mark.
    /// </summary>
    private void OpenFile()
    {
        string path = GetCurrentDocument().GetFilePath();
        if (!openPathSetting.TryValidate(ref path))
        {
            return;
        }

        using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
        using (StreamReader reader = new StreamReader(stream, true))
        {
            string text = reader.ReadToEnd();
            // Text longer than 100000 characters does not become a document: a notice is shown,
            // the path goes into the input-path text and file mode opens so the file is processed
            // line by line.
            if (text.Length > 100000)
            {
                navigator.FormatThree(EmbeddedStringTable.GetString(1324656816), EmbeddedStringTable.GetString(1324671570), EmbeddedStringTable.GetString(1324678054));
                GetLeftDock().Assign(path);
                OpenFileMode();
                return;
            }
            AddDocument(new DocumentEntry(NextId(), text, path), true);
        }
    }

    /// <summary>
    /// Prompts for a path when the document has none or askPath is set; FileMode.Create overwrites
    /// any existing file.
    /// </summary>
    private void SaveDocument(DocumentEntry document, bool askPath)
    {
        string path = document.GetFilePath();
        if ((path == string.Empty || askPath) && !savePathStore.TryValidate(ref path))
        {
            return;
        }

        using (FileStream stream = new FileStream(path, FileMode.Create))
        using (StreamWriter writer = new StreamWriter(stream))
        {
            writer.Write(document.GetDisplayName());
        }

        // The old display text is captured so the title-changed event fires only when saving
        // changed it and the document is not linked to an item.
        string previousTitle = document.GetDisplayText();
        document.SetModified(false);
        if (document.GetFilePath() != path)
        {
            document.SetFilePath(path);
            // Save titles show the selected document only, so they are refreshed only when that
            // document got the new path.
            if (ReferenceEquals(document, GetCurrentDocument()))
            {
                UpdateSaveTitles();
            }
        }
        if (document.GetDisplayText() != previousTitle && FindItem(document.GetIndex()) == null)
        {
            documentTitleChanged.Invoke(document.GetIndex(), document.GetDisplayText(), false);
        }
    }

    /// <summary>
    /// Opens the input file and, if write-output is on, a UTF-8 output file; failure at either step
    /// ends the task with the exception message, closing the reader if it was open.
    /// </summary>
    private void ProcessFile()
    {
        BeginOperation(EmbeddedStringTable.GetString(1324668736));
        StreamWriter writer = null;
        StreamReader reader;
        try
        {
            RaiseProgress(EmbeddedStringTable.GetString(1324656704) + GetLeftDock().Current() + EmbeddedStringTable.GetString(1324656688));
            reader = new StreamReader(new FileStream(GetLeftDock().Current(), FileMode.Open, FileAccess.Read), true);
            RaiseProgress(EmbeddedStringTable.GetString(1324656674));
        }
        catch (Exception ex)
        {
            CompleteTask(ex.Message, true);
            return;
        }

        if (GetLeftPanel().Current())
        {
            try
            {
                RaiseProgress(EmbeddedStringTable.GetString(1324656687) + GetRightDock().Current() + EmbeddedStringTable.GetString(1324656670));
                writer = new StreamWriter(new FileStream(GetRightDock().Current(), FileMode.Create), Encoding.UTF8);
                RaiseProgress(EmbeddedStringTable.GetString(1324656674));
            }
            catch (Exception ex)
            {
                reader.Close();
                CompleteTask(ex.Message, true);
                return;
            }
        }

        // Completion is routed back to CompleteTask; the processor receives a fresh cancellation
        // token that Stop can cancel.
        LineProcessor processor = CreateLineProcessor(reader, writer);
        processor.AddCompletedHandler(new CompletedHandler(CompleteTask));
        cancellation = new CancellationTokenSource();
        processor.Run(cancellation.Token);
    }

    private void ExecuteSelection()
    {
        isSearchMode = true;
        isCancelRequested = false;
        isCurrentStatementMode = false;
        Search(selectedText);
    }

    /// <summary>
    /// Parse failure and no token at the caret end the task with two different notices; otherwise
    /// only the matched token is searched.
    /// </summary>
    private void ExecuteCurrent()
    {
        isCurrentStatementMode = true;
        isSearchMode = false;
        isCancelRequested = false;
        BeginOperation(EmbeddedStringTable.GetString(1324668736));
        Token token = FindCurrentMatch();
        if (token == null)
        {
            CompleteTask(EmbeddedStringTable.GetString(1324657140), false);
            return;
        }
        if (ReferenceEquals(token, Token.Empty))
        {
            CompleteTask(EmbeddedStringTable.GetString(1324656964), false);
            return;
        }
        Search(new Token[] { token });
    }

    /// <summary>
    /// isCancelRequested reflects the last execute: after a file-mode run it cancels the processor,
    /// otherwise StartRun is called.
    /// </summary>
    private void Stop()
    {
        if (isCancelRequested)
        {
            cancellation?.Cancel();
            return;
        }
        StartRun();
    }

    private void NewDocument()
    {
        AddDocument(new DocumentEntry(NextId(), DefaultEntryText(), string.Empty), true);
    }

    protected virtual string DefaultEntryText()
    {
        return string.Empty;
    }

    /// <summary>
    /// The added event shows a linked item's path as the label, otherwise the document's display
    /// text, plus whether it is linked.
    /// </summary>
    private void AddDocument(DocumentEntry document, bool select)
    {
        documents.Add(document);
        ItemRecord item = FindItem(document.GetIndex());
        documentAdded.Invoke(document.GetIndex(), document.GetDisplayName(), item != null ? item.GetPath() : document.GetDisplayText(), item != null);
        if (select)
        {
            SetRowHeight(document.GetIndex());
        }
    }

    /// <summary>
    /// The file-mode document is created only once, with empty text and no path, then announced and
    /// selected.
    /// </summary>
    private void OpenFileMode()
    {
        if (FindDocument(int.MaxValue) == null)
        {
            documents.Add(new DocumentEntry(int.MaxValue, string.Empty, string.Empty));
        }
        fileModeOpened?.Invoke(int.MaxValue);
        SetRowHeight(int.MaxValue);
    }

    /// <summary>
    /// Both lookups return null when no entry has the id.
    /// </summary>
    private DocumentEntry FindDocument(int index)
    {
        return documents.Find(document => document.GetIndex() == index);
    }

    private ItemRecord FindItem(int id)
    {
        return items.Find(item => item.GetId() == id);
    }

    /// <summary>
    /// When identityInfo.IsTrusted() returns true, a log line is written and nothing is saved.
    /// </summary>
    private void SaveAsItem()
    {
        if (identityInfo.IsTrusted())
        {
            logger.Write(EmbeddedStringTable.GetString(1324656942));
            return;
        }

        string name = GetCurrentDocument().GetDisplayText();
        // Prompts repeatedly, pre-filled with the display text, until the name is non-blank and no
        // item path matches it ignoring case; cancelling the prompt aborts.
        while (true)
        {
            if (!inputService.TryMatch(EmbeddedStringTable.GetString(1324656900), EmbeddedStringTable.GetString(1324657404), ref name, false))
            {
                return;
            }
            if (name.Trim() == string.Empty)
            {
                errorReporter.ReportError(EmbeddedStringTable.GetString(1324657390));
            }
            else
            {
                if (items.Find(existing => string.Compare(existing.GetPath(), name, StringComparison.InvariantCultureIgnoreCase) == 0) == null)
                {
                    break;
                }
                errorReporter.ReportError(EmbeddedStringTable.GetString(1324657354) + name + EmbeddedStringTable.GetString(1324670666));
            }
        }

        // The item takes the selected document's id, which links it to that document, and stores
        // the current text.
        ItemRecord item = new ItemRecord(selectedIndex, name, GetTitle2());
        items.Add(item);
        itemAdded?.Invoke(item.GetId(), item.GetPath(), item.GetName());
        documentTitleChanged?.Invoke(item.GetId(), item.GetPath(), true);
        UpdateCommandStates();
    }

    /// <summary>
    /// Removes the selected document's item only on a Yes answer, then restores the document's own
    /// display text as its title since it is no longer linked.
    /// </summary>
    private void DeleteCurrentItem()
    {
        ItemRecord item = FindItem(selectedIndex);
        string message = EmbeddedStringTable.GetString(1324657337) + item.GetPath() + EmbeddedStringTable.GetString(1324657308);
        if (keyedLookup.Ask(message) != PromptResult.Yes)
        {
            return;
        }
        items.Remove(item);
        itemRemoved.Invoke(item.GetId());
        documentTitleChanged.Invoke(GetCurrentDocument().GetIndex(), GetCurrentDocument().GetDisplayText(), false);
        UpdateCommandStates();
    }

    private void UpdateSaveTitles()
    {
        DocumentEntry document = GetCurrentDocument();
        // The save and save-as command titles show the file name of the selected document's path,
        // or a default title when it has none.
        GetListView().SetTitle(!document.HasFilePath() ? EmbeddedStringTable.GetString(1324657257) : EmbeddedStringTable.GetString(1324657277) + Path.GetFileName(document.GetFilePath()));
        GetPreviewPane().SetTitle(!document.HasFilePath() ? EmbeddedStringTable.GetString(1324657225) : EmbeddedStringTable.GetString(1324657277) + Path.GetFileName(document.GetFilePath()) + EmbeddedStringTable.GetString(1324657242));
    }

    public string GetTitle2()
    {
        return GetCurrentDocument().GetDisplayName();
    }

    /// <summary>
    /// Replaces the selected document's text; the title-changed event fires only if the display
    /// text changed and the document is not linked.
    /// </summary>
    public void SetTitle(string text)
    {
        string previousTitle = GetCurrentDocument().GetDisplayText();
        GetCurrentDocument().SetDisplayName(text);
        UpdateCommandStates();
        textChanged.Invoke();
        if (GetCurrentDocument().GetDisplayText() != previousTitle && FindItem(GetCurrentDocument().GetIndex()) == null)
        {
            documentTitleChanged.Invoke(GetCurrentDocument().GetIndex(), GetCurrentDocument().GetDisplayText(), false);
        }
    }

    public int GetRowHeight()
    {
        return selectedIndex;
    }

    /// <summary>
    /// Selecting an id refreshes save titles, raises the selection event, then recomputes command
    /// states in that order.
    /// </summary>
    public void SetRowHeight(int index)
    {
        selectedIndex = index;
        UpdateSaveTitles();
        selectedDocumentChanged.Invoke();
        UpdateCommandStates();
    }

    public bool IsReadOnly2()
    {
        return isRunning;
    }

    public TimeSpan GetElapsed()
    {
        return elapsed;
    }

    public IOptionsSet GetHeaderBar()
    {
        return executeCommand;
    }

    public IOptionsSet GetFooterBar()
    {
        return executeSelectionCommand;
    }

    public IOptionsSet GetToolStrip()
    {
        return executeCurrentCommand;
    }

    public IOptionsSet GetStatusStrip()
    {
        return openFileModeCommand;
    }

    public IOptionsSet GetNavTree()
    {
        return openCommand;
    }

    public IOptionsSet GetListView()
    {
        return saveCommand;
    }

    public IOptionsSet GetPreviewPane()
    {
        return saveAsCommand;
    }

    public IOptionsSet GetSideMenu()
    {
        return stopCommand;
    }

    public IOptionsSet GetEditorPane()
    {
        return newCommand;
    }

    public IOptionsSet GetRibbon()
    {
        return closeCommand;
    }

    public IOptionsSet GetTabStrip()
    {
        return saveItemCommand;
    }

    public IOptionsSet GetScrollBar()
    {
        return deleteItemCommand;
    }

    public ObservableText GetLeftDock()
    {
        return inputFilePath;
    }

    public BooleanItem GetLeftPanel()
    {
        return writeOutput;
    }

    public ObservableText GetRightDock()
    {
        return outputFilePath;
    }

    public BooleanItem GetRightPanel()
    {
        return extraOption;
    }

    public ObservableText GetTopDock()
    {
        return topText;
    }

    public IOptionsSet GetTimeline()
    {
        return refreshCommand;
    }

    /// <summary>
    /// Reads and writes the search options target value held by the project explorer.
    /// </summary>
    public int GetItemCount()
    {
        return projectExplorer.GetSearchOptions().GetTarget().GetValue();
    }

    public void SetSelectedIndex(int value)
    {
        projectExplorer.GetSearchOptions().GetTarget().SetValue(value);
    }

    protected Position GetSelection()
    {
        return selection;
    }

    protected Position GetVisibleRange()
    {
        return caret;
    }

    private DocumentEntry GetCurrentDocument()
    {
        return FindDocument(selectedIndex);
    }

    /// <summary>
    /// Lock-free subscribe: combine with the value read, and retry if another thread changed the
    /// field before the compare-exchange.
    /// </summary>
    private static void AddHandler<T>(ref T field, T handler) where T : Delegate
    {
        T current = field;
        T previous;
        do
        {
            previous = current;
            T combined = (T)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref field, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    /// <summary>
    /// Same retry loop as AddHandler; removing the last handler leaves the field null.
    /// </summary>
    private static void RemoveHandler<T>(ref T field, T handler) where T : Delegate
    {
        T current = field;
        T previous;
        do
        {
            previous = current;
            T remaining = (T)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref field, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    /// <summary>
    /// Each Add/Remove pair subscribes to one event field through the lock-free helpers.
    /// </summary>
    public void AddItem(NoticeHandler handler)
    {
        AddHandler(ref operationStarted, handler);
    }

    public void RemoveItem(NoticeHandler handler)
    {
        RemoveHandler(ref operationStarted, handler);
    }

    public void AddBookmark(Trigger handler)
    {
        AddHandler(ref operationCompleted, handler);
    }

    public void RemoveBookmark(Trigger handler)
    {
        RemoveHandler(ref operationCompleted, handler);
    }

    public void AddComment(FinishHandler handler)
    {
        AddHandler(ref textChanged, handler);
    }

    public void RemoveComment(FinishHandler handler)
    {
        RemoveHandler(ref textChanged, handler);
    }

    public void AddLink(ProgressHandler handler)
    {
        AddHandler(ref progressReported, handler);
    }

    public void RemoveLink(ProgressHandler handler)
    {
        RemoveHandler(ref progressReported, handler);
    }

    public void AddNote(TagHandler handler)
    {
        AddHandler(ref warningRaised, handler);
    }

    public void RemoveNote(TagHandler handler)
    {
        RemoveHandler(ref warningRaised, handler);
    }

    public void AddTag(TitleHandler handler)
    {
        AddHandler(ref errorRaised, handler);
    }

    public void RemoveTag(TitleHandler handler)
    {
        RemoveHandler(ref errorRaised, handler);
    }

    public void AddProgress(ProgressHandler2 handler)
    {
        AddHandler(ref lineRaised, handler);
    }

    public void RemoveProgress(ProgressHandler2 handler)
    {
        RemoveHandler(ref lineRaised, handler);
    }

    public void AddRevision(SimpleAction handler)
    {
        AddHandler(ref selectedDocumentChanged, handler);
    }

    public void RemoveRevision(SimpleAction handler)
    {
        RemoveHandler(ref selectedDocumentChanged, handler);
    }

    public void AddHighlight(PlaceholderHandler handler)
    {
        AddHandler(ref fileModeOpened, handler);
    }

    public void RemoveHighlight(PlaceholderHandler handler)
    {
        RemoveHandler(ref fileModeOpened, handler);
    }

    public void AddMarker(EntryAddedHandler handler)
    {
        AddHandler(ref documentAdded, handler);
    }

    public void RemoveMarker(EntryAddedHandler handler)
    {
        RemoveHandler(ref documentAdded, handler);
    }

    public void AddSection(ProgressHandler4 handler)
    {
        AddHandler(ref documentRemoved, handler);
    }

    public void RemoveSection(ProgressHandler4 handler)
    {
        RemoveHandler(ref documentRemoved, handler);
    }

    public void AddTable(RowHandler handler)
    {
        AddHandler(ref documentTitleChanged, handler);
    }

    public void RemoveTable(RowHandler handler)
    {
        RemoveHandler(ref documentTitleChanged, handler);
    }

    public void AddField(Stopper handler)
    {
        AddHandler(ref refreshed, handler);
    }

    public void RemoveField(Stopper handler)
    {
        RemoveHandler(ref refreshed, handler);
    }

    public void AddFootnote(LogHandler handler)
    {
        AddHandler(ref itemAdded, handler);
    }

    public void RemoveFootnote(LogHandler handler)
    {
        RemoveHandler(ref itemAdded, handler);
    }

    public void AddImage(IndexHandler2 handler)
    {
        AddHandler(ref itemRemoved, handler);
    }

    public void RemoveImage(IndexHandler2 handler)
    {
        RemoveHandler(ref itemRemoved, handler);
    }

    private void SaveCurrent()
    {
        SaveDocument(GetCurrentDocument(), false);
    }

    private void OnInputPathChanged(string value)
    {
        UpdateCommandStates();
    }

    private void OnWriteOutputChanged(bool value)
    {
        UpdateCommandStates();
    }
}
