/*
 * Hosts a tabbed set of code editors, plus at most one options page per id, in the upper pane of a
 * vertical split layout, with a toolbar, a status bar and menus whose buttons are bound to
 * commands in the constructor. Outside code drives the tabs by integer id through AddRow,
 * RemoveRow, UpdateRow, SelectRow and SetWidth, and subscribes handlers for edits, tab switches,
 * selection changes and menu-item clicks. A run begins with SetCaption, which captures the current
 * editor and starts a 500 ms timer showing elapsed time; SetProgress marks lines in that editor,
 * SetInterval shows the final time, and ResetLayout stops the timer. The shared counter
 * updateDepth mutes edit and tab-switch notifications while the form itself changes tabs or text.
 * Status and progress calls made off the UI thread are queued onto it with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

internal partial class WorkspaceForm : ShortcutHostControl, IDocumentHost, IPanelHost
{
    /// <summary>
    /// Ties a page id to its tab page and editor, and is stored in the page's Tag; GetTabs, FindTab
    /// and GetCurrentEditor read it back from there, so every page in tabControl needs one. The
    /// editor is null for the options page that SelectRow creates.
    /// </summary>
    public sealed class TabEntry
    {
        private readonly int pageId;

        private readonly CodeEditor editor;

        private readonly DevExpress.XtraTab.XtraTabPage tabPage;

        internal TabEntry(int id, CodeEditor codeEditor, DevExpress.XtraTab.XtraTabPage page)
        {
            tabPage = page;
            pageId = id;
            editor = codeEditor;
        }

        public int GetPageId()
        {
            return pageId;
        }

        /// <summary>
        /// False only for the options page, whose entry is built with a null editor.
        /// </summary>
        public bool HasEditor()
        {
            return (object)GetEditor() != null;
        }

        public CodeEditor GetEditor()
        {
            return editor;
        }

        public DevExpress.XtraTab.XtraTabPage GetTabPage()
        {
            return tabPage;
        }
    }

    /// <summary>
    /// These delegate types let the status, hint, progress and elapsed-time methods re-queue
    /// themselves onto the UI thread through BeginInvoke with the same arguments.
    /// </summary>
    private delegate void StringHandler(string text);

    private delegate void TimeSpanHandler(TimeSpan elapsed, bool finished);

    private delegate void StringIntHandler(string text, int line);

    private delegate void MessageHandler(string text);

    /// <summary>
    /// The command for each bar button, filled in once by the constructor from binder.BindBarItem
    /// and handed out through the GetMenu accessors; ProcessCmdKey and the tab-header handlers call
    /// IsEnabled and Execute on them.
    /// </summary>
    private INodeSource openCommand;

    private INodeSource saveCommand;

    private INodeSource placeholderCommand;

    private INodeSource aboutCommand;

    private INodeSource runCommand;

    private INodeSource continueCommand;

    private INodeSource stepCommand;

    private INodeSource pauseCommand;

    private readonly INodeSource recentCommand;

    private INodeSource newCommand;

    private INodeSource refreshCommand;

    private INodeSource exitCommand;

    private INodeSource helpCommand;

    /// <summary>
    /// Bindings for the text boxes and check boxes of optionsPanel, exposed through GetButtonA,
    /// GetLabelA, GetButtonB and GetLabelB.
    /// </summary>
    private readonly ControlBinding topTextBinding;

    private readonly CheckBinding topCheckBinding;

    private readonly ControlBinding bottomTextBinding;

    private readonly CheckBinding bottomCheckBinding;

    private readonly ConfigSource statusBarSource;

    /// <summary>
    /// Subscriber lists; each is changed only through its Add and Remove pair, which swap the
    /// delegate atomically.
    /// </summary>
    private FileOpenedHandler textChangedHandler;

    private IndexHandler clickedHandler;

    private ContentChangedHandler progressChangedHandler;

    private SelectionChangedHandler colorChangedHandler;

    private PositionHandler selectedHandler;

    private ValueChangedHandler closedHandler;

    /// <summary>
    /// Nesting depth of changes the form makes itself. While it is above zero, OnEditorTextChanged
    /// and OnSelectedPageChanged do not notify subscribers, so adding, removing or switching tabs,
    /// or replacing text, does not look like user action. Each increment is matched by a decrement
    /// in a finally block, so an exception cannot leave notifications muted.
    /// </summary>
    private int updateDepth;

    /// <summary>
    /// Time of the last OnStatusRefresh call; WriteStatus uses it to allow at most one refresh per
    /// second, and SetCaption resets it when a run starts.
    /// </summary>
    private DateTime lastRefresh;

    /// <summary>
    /// Start of the current run; the timer subtracts it from the current time to show elapsed time.
    /// </summary>
    private DateTime runStart;

    /// <summary>
    /// Splitter position requested through SetSelectedIndex. The Load handler applies it only when
    /// it is above zero; otherwise it uses 35% of the split container's height.
    /// </summary>
    private int savedSplitterPosition;

    /// <summary>
    /// Null until SetColumnWidth is called; CurrentFont falls back to the form's Font while it is
    /// null.
    /// </summary>
    private Font editorFont;

    /// <summary>
    /// True between SetCaption and ResetLayout; the timer's Tick handler checks it before updating
    /// the elapsed display.
    /// </summary>
    private volatile bool isRunning;

    /// <summary>
    /// The editor that was current when the run started; SetProgress and FocusEditorLine act on it
    /// only while its tab is still open.
    /// </summary>
    private CodeEditor runEditor;

    /// <summary>
    /// One panel shared by every options page; SelectRow reparents it into the new page.
    /// </summary>
    private readonly OptionsPanel optionsPanel;

    private System.ComponentModel.IContainer components;

    private DevExpress.XtraBars.BarDockControl barDockControlTop;

    private DevExpress.XtraBars.BarDockControl barDockControlBottom;

    private DevExpress.XtraBars.BarDockControl barDockControlLeft;

    private DevExpress.XtraBars.BarDockControl barDockControlRight;

    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboRepositoryItem;

    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkRepositoryItem;

    private DevExpress.XtraTab.XtraTabPage defaultTabPage;

    protected DevExpress.XtraEditors.SplitContainerControl splitContainer;

    protected DevExpress.XtraEditors.PanelControl mainPanel;

    public DevExpress.XtraBars.Bar statusBar;

    public DevExpress.XtraBars.BarManager barManager;

    public DevExpress.Utils.ImageCollection imageList;

    public DevExpress.XtraBars.Bar toolBar;

    public DevExpress.XtraBars.BarStaticItem statusText;

    protected DevExpress.XtraBars.BarStaticItem lineIndicator;

    public DevExpress.XtraBars.BarButtonItem newButton;

    public DevExpress.XtraBars.BarButtonItem refreshButton;

    public DevExpress.XtraBars.BarButtonItem runButton;

    public DevExpress.XtraBars.BarButtonItem pauseButton;

    public DevExpress.XtraBars.BarButtonItem continueButton;

    public DevExpress.XtraBars.BarButtonItem stepButton;

    public DevExpress.XtraBars.BarButtonItem openButton;

    public DevExpress.XtraBars.BarButtonItem saveButton;

    public DevExpress.XtraBars.BarButtonItem helpButton;

    public DevExpress.XtraBars.BarSubItem toolsMenu;

    public DevExpress.XtraBars.BarButtonItem placeholderItem;

    public DevExpress.XtraBars.BarButtonItem aboutButton;

    protected internal DevExpress.XtraTab.XtraTabControl tabControl;

    private System.Windows.Forms.Timer elapsedTimer;

    private DevExpress.XtraBars.BarStaticItem statusExtra;

    protected DevExpress.XtraBars.BarButtonItem recentButton;

    public DevExpress.XtraBars.BarSubItem windowMenu;

    public DevExpress.XtraBars.BarButtonItem exitButton;

    /// <summary>
    /// Only enabling has an effect: it moves focus to the current editor, if the selected tab has
    /// one. Disabling does nothing here.
    /// </summary>
    public override void SetEnabled(bool enabled)
    {
        if (enabled)
        {
            GetCurrentEditor()?.FocusEditor();
        }
    }

    public WorkspaceForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The designer adds defaultTabPage without a TabEntry in its Tag, so clearing the pages first
    /// keeps every page readable by GetTabs. Each bar button is then bound to a command, the
    /// options panel's controls to their bindings, and placeholderItem is put into toolsMenu so the
    /// menu is not empty until SetRowText adds real entries.
    /// </summary>
    public WorkspaceForm(ControlBinder binder)
    {
        InitializeComponent();
        ((System.Collections.CollectionBase)tabControl.TabPages).Clear();
        statusText.Caption = string.Empty;
        SetRunCommand(binder.BindBarItem(runButton));
        SetContinueCommand(binder.BindBarItem(continueButton));
        SetStepCommand(binder.BindBarItem(stepButton));
        SetPauseCommand(binder.BindBarItem(pauseButton));
        recentCommand = binder.BindBarItem(recentButton);
        SetRefreshCommand(binder.BindBarItem(refreshButton));
        SetExitCommand(binder.BindBarItem(exitButton));
        SetNewCommand(binder.BindBarItem(newButton));
        SetOpenCommand(binder.BindBarItem(openButton));
        SetSaveCommand(binder.BindBarItem(saveButton));
        SetHelpCommand(binder.BindBarItem(helpButton));
        SetPlaceholderCommand(binder.BindBarItem(placeholderItem));
        SetAboutCommand(binder.BindBarItem(aboutButton));
        optionsPanel = new OptionsPanel();
        topTextBinding = binder.BindText(optionsPanel.GetTopText(), (DevExpress.XtraEditors.LabelControl)null);
        topCheckBinding = binder.BindCheck(optionsPanel.GetTopCheckBox(), (DevExpress.XtraEditors.LabelControl)null);
        bottomTextBinding = binder.BindText(optionsPanel.GetBottomText(), optionsPanel.GetBottomLabel());
        bottomCheckBinding = binder.BindCheck(optionsPanel.GetBottomCheckBox(), (DevExpress.XtraEditors.LabelControl)null);
        statusBarSource = binder.GetControlState(optionsPanel.GetNoteLabel());
        toolsMenu.AddItem(placeholderItem);
        savedSplitterPosition = 0;
    }

    /// <summary>
    /// Starts a run: it shows the starting status text, resets both time stamps, starts the timer,
    /// and records the current editor as runEditor, which is null if the options page is selected.
    /// Markers from any earlier run are then cleared in every editor tab, not only the captured
    /// one.
    /// </summary>
    public virtual void SetCaption(string text)
    {
        isRunning = true;
        statusText.Caption = EmbeddedStringTable.GetString(1324642100);
        lastRefresh = DateTime.Now;
        runStart = DateTime.Now;
        elapsedTimer.Enabled = true;
        runEditor = GetCurrentEditor();
        foreach (TabEntry entry in GetTabs())
        {
            if (entry.HasEditor())
            {
                entry.GetEditor().ClearMarkers();
            }
        }
    }

    /// <summary>
    /// Ends the run state. It leaves the status caption alone, so the final text from SetInterval
    /// stays visible.
    /// </summary>
    public virtual void ResetLayout()
    {
        isRunning = false;
        elapsedTimer.Enabled = false;
    }

    /// <summary>
    /// Safe to call from any thread. Off the UI thread the call is queued and returns at once,
    /// before the text is written. SetHint does the same with busy set to true.
    /// </summary>
    public void SetStatus(string text)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new StringHandler(SetStatus), text);
        }
        else
        {
            WriteStatus(text, false);
        }
    }

    public void SetHint(string text)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new MessageHandler(SetHint), text);
        }
        else
        {
            WriteStatus(text, true);
        }
    }

    /// <summary>
    /// Progress for a run. The marker is placed only if runEditor is still among the open tabs: a
    /// tab closed by RemoveRow during the run is skipped rather than written to. The editor then
    /// scrolls to the line and takes focus when it can.
    /// </summary>
    public void SetProgress(string text, int line)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new StringIntHandler(SetProgress), text, line);
        }
        else
        {
            if (runEditor != null && GetTabs().Any((TabEntry entry) => (object)entry.GetEditor() == (object)runEditor))
            {
                runEditor.SetMarker(text, line);
                runEditor.GoToLine(line);
                if (((Control)runEditor).CanFocus)
                {
                    ((Control)runEditor).Focus();
                }
            }
        }
    }

    /// <summary>
    /// Shows the final elapsed time with a prefix; the timer's ticks call ShowElapsed with finished
    /// set to false, which shows the time alone.
    /// </summary>
    public void SetInterval(TimeSpan elapsed)
    {
        ShowElapsed(elapsed, true);
    }

    /// <summary>
    /// Formats TotalSeconds with a format string from the string table and appends a suffix. This
    /// is the only path by which the timer and SetInterval write statusText, and it queues itself
    /// onto the UI thread when needed.
    /// </summary>
    private void ShowElapsed(TimeSpan elapsed, bool finished)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new TimeSpanHandler(ShowElapsed), elapsed, finished);
        }
        else
        {
            string elapsedText = elapsed.TotalSeconds.ToString(EmbeddedStringTable.GetString(1324642089)) + EmbeddedStringTable.GetString(1324652849);
            statusText.Caption = (finished ? (EmbeddedStringTable.GetString(1324642064) + elapsedText) : elapsedText);
        }
    }

    /// <summary>
    /// Opens an editor tab for id. The editor comes from the virtual CreateEditor, which returns
    /// null in this class, so a derived class supplies it. Image 14 marks a modified document and
    /// -1 shows no image; UpdateRow uses the same rule. The text is set before the listeners are
    /// attached, so loading it raises no edit notification. updateDepth also mutes the page-changed
    /// event that adding a tab can raise.
    /// </summary>
    public void AddRow(int id, string text, string title, bool modified)
    {
        updateDepth++;
        try
        {
            CodeEditor editor = CreateEditor();
            ThemedForm.ApplyThemeTo(editor, true);
            DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage();
            ThemedForm.ApplyThemeTo(page, true);
            ((Control)page).Text = ShortenTitle(title);
            page.Tooltip = title;
            page.ImageIndex = ((!modified) ? (-1) : 14);
            ((Control)page).Tag = new TabEntry(id, editor, page);
            ((Control)editor).Parent = page;
            ((Control)editor).Dock = DockStyle.Fill;
            ((Control)editor).Font = CurrentFont();
            editor.SetText(text);
            editor.AddTextChangeListener(OnEditorTextChanged);
            editor.AddSelectionListener(OnEditorSelectionChanged);
            tabControl.TabPages.Add(page);
        }
        finally
        {
            updateDepth--;
        }
    }

    /// <summary>
    /// The id must belong to an open tab: FindTab returns null for an unknown id, and the next line
    /// dereferences the result. Listeners are detached before ReleaseEditor, so a released editor
    /// cannot report edits. The options page skips that step and only loses its tab.
    /// </summary>
    public void RemoveRow(int id)
    {
        updateDepth++;
        try
        {
            TabEntry entry = FindTab(id);
            if (entry.HasEditor())
            {
                entry.GetEditor().RemoveTextChangeListener(OnEditorTextChanged);
                entry.GetEditor().RemoveSelectionListener(OnEditorSelectionChanged);
                ReleaseEditor(entry.GetEditor());
            }
            tabControl.TabPages.Remove(entry.GetTabPage());
        }
        finally
        {
            updateDepth--;
        }
    }

    /// <summary>
    /// Updates the caption, tooltip and modified marker of an existing tab. The caption is
    /// shortened, and the full title stays in the tooltip.
    /// </summary>
    public void UpdateRow(int id, string title, bool modified)
    {
        TabEntry entry = FindTab(id);
        ((Control)entry.GetTabPage()).Text = ShortenTitle(title);
        entry.GetTabPage().Tooltip = title;
        entry.GetTabPage().ImageIndex = ((!modified) ? (-1) : 14);
    }

    /// <summary>
    /// Adds the options page only if no tab already has this id, so repeated calls with the same id
    /// add it once. Its TabEntry has a null editor, which is how other methods tell it apart from
    /// editor tabs.
    /// </summary>
    public void SelectRow(int id)
    {
        if (FindTab(id) == null)
        {
            updateDepth++;
            try
            {
                DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage
                {
                    Text = EmbeddedStringTable.GetString(1324642057),
                    Tooltip = EmbeddedStringTable.GetString(1324642057),
                    ImageIndex = -1,
                    BackColor = SystemColors.Control
                };
                ((Control)page).Tag = new TabEntry(id, null, page);
                tabControl.TabPages.Add(page);
                ((Control)optionsPanel).Parent = page;
                ((Control)optionsPanel).Dock = DockStyle.Fill;
                ThemedForm.ApplyThemeTo(optionsPanel, true);
            }
            finally
            {
                updateDepth--;
            }
        }
    }

    /// <summary>
    /// Adds a toolsMenu entry that carries the id in its Tag. When placeholderItem is the only link
    /// it is removed first, so the first real entry replaces it. Clicks go to OnRecentItemClick.
    /// </summary>
    public void SetRowText(int id, string title, string path)
    {
        if (toolsMenu.ItemLinks.Count == 1 && toolsMenu.ItemLinks[0].Item == placeholderItem)
        {
            toolsMenu.ItemLinks.RemoveAt(0);
        }
        string caption = ShortenTitle(title);
        DevExpress.XtraBars.BarButtonItem item = new DevExpress.XtraBars.BarButtonItem(barManager, caption, 14)
        {
            Hint = title + EmbeddedStringTable.GetString(1324638433) + path,
            Tag = id
        };
        item.ItemClick += OnRecentItemClick;
        toolsMenu.ItemLinks.Add(item);
    }

    /// <summary>
    /// Removes the first toolsMenu link whose item Tag equals id and stops there. Tag is cast
    /// straight to int, so each link scanned before the match must carry an int Tag.
    /// </summary>
    public void ExpandRow(int id)
    {
        for (int index = 0; index < toolsMenu.ItemLinks.Count; index++)
        {
            if ((int)toolsMenu.ItemLinks[index].Item.Tag == id)
            {
                toolsMenu.ItemLinks.RemoveAt(index);
                break;
            }
        }
    }

    /// <summary>
    /// Stores the font for editors created later, through CurrentFont in AddRow, and applies it to
    /// every open editor tab; the options page is skipped.
    /// </summary>
    public virtual void SetColumnWidth(string fontName, int size)
    {
        editorFont = new Font(fontName, size);
        foreach (TabEntry entry in GetTabs())
        {
            if (entry.HasEditor())
            {
                ((Control)entry.GetEditor()).Font = editorFont;
            }
        }
    }

    /// <summary>
    /// Reads the live splitter position, while SetSelectedIndex only stores a value for the Load
    /// handler. A value set after Load has no visible effect.
    /// </summary>
    public int GetSelectedIndex()
    {
        return splitContainer.SplitterPosition;
    }

    public void SetSelectedIndex(int position)
    {
        savedSplitterPosition = position;
    }

    /// <summary>
    /// Replaces the current editor's text without raising an edit notification. A tab must be
    /// selected, and it must hold an editor; on the options page GetCurrentEditor returns null.
    /// </summary>
    public void SetTitle2(string text)
    {
        updateDepth++;
        try
        {
            GetCurrentEditor().SetText(text);
        }
        finally
        {
            updateDepth--;
        }
    }

    /// <summary>
    /// Switches to the tab for id without raising a tab-switch notification. For an editor tab it
    /// then reports the selection to both selection subscribers itself, because those reports do
    /// not check updateDepth and the switch would not trigger them. The id must exist.
    /// </summary>
    public void SetWidth(int id)
    {
        updateDepth++;
        try
        {
            TabEntry entry = FindTab(id);
            tabControl.SelectedTabPage = entry.GetTabPage();
            if (entry.HasEditor())
            {
                entry.GetEditor().FocusEditor();
                FastColoredTextBoxNS.FastColoredTextBox textBox = entry.GetEditor().GetEditor();
                RaiseSelectionChanged(textBox);
                selectedHandler?.Invoke(textBox.PlaceToPosition(textBox.Selection.Start), textBox.Selection.Start.iLine, textBox.Selection.Start.iChar);
            }
        }
        finally
        {
            updateDepth--;
        }
    }

    /// <summary>
    /// Hooks for derived classes, all empty or returning null here. WriteStatus calls OnLogWritten,
    /// AddRow calls CreateEditor and RemoveRow calls ReleaseEditor.
    /// </summary>
    protected virtual void OnLogWritten(string text, bool busy)
    {
    }

    protected virtual CodeEditor CreateEditor()
    {
        return null;
    }

    protected virtual void ReleaseEditor(CodeEditor editor)
    {
    }

    /// <summary>
    /// F5, F6, F9, Ctrl+S and Ctrl+O run the commands from GetMenuA, GetMenuC, GetMenuB, GetMenuG
    /// and GetMenuF. Each key returns true even when its command is disabled, so a disabled
    /// shortcut is still consumed and never reaches base handling or child controls.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        switch (keyData)
        {
            case Keys.F5:
                {
                    if (GetMenuA().IsEnabled())
                    {
                        GetMenuA().Execute();
                    }
                    return true;
                }
            case Keys.F6:
                {
                    if (GetMenuC().IsEnabled())
                    {
                        GetMenuC().Execute();
                    }
                    return true;
                }
            case Keys.F9:
                {
                    if (GetMenuB().IsEnabled())
                    {
                        GetMenuB().Execute();
                    }
                    return true;
                }
            case Keys.Control | Keys.S:
                {
                    if (GetMenuG().IsEnabled())
                    {
                        GetMenuG().Execute();
                    }
                    return true;
                }
            case Keys.Control | Keys.O:
                {
                    if (GetMenuF().IsEnabled())
                    {
                        GetMenuF().Execute();
                    }
                    return true;
                }
            default:
                return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>
    /// Passes the editor's full text to subscribers, except during changes the form makes itself.
    /// </summary>
    private void OnEditorTextChanged(CodeEditor editor)
    {
        if (updateDepth == 0)
        {
            textChangedHandler?.Invoke(editor.GetText());
        }
    }

    /// <summary>
    /// Linear search over the open tabs; it returns null when no tab has the id.
    /// </summary>
    private TabEntry FindTab(int id)
    {
        return GetTabs().FirstOrDefault((TabEntry entry) => entry.GetPageId() == id);
    }

    /// <summary>
    /// Lazy projection of each page's Tag to a TabEntry; it is evaluated again on every
    /// enumeration, so it always reflects the current pages.
    /// </summary>
    private IEnumerable<TabEntry> GetTabs()
    {
        return tabControl.TabPages.Select((DevExpress.XtraTab.XtraTabPage page) => (TabEntry)((Control)page).Tag);
    }

    /// <summary>
    /// Throttles OnStatusRefresh to once per second, while every message still reaches
    /// OnLogWritten. For example, with lastRefresh at 0 s, messages at 0.4 s and 0.9 s do not
    /// refresh; one at 1.2 s does and moves lastRefresh to 1.2 s.
    /// </summary>
    private void WriteStatus(string text, bool busy)
    {
        OnLogWritten(text, busy);
        DateTime now = DateTime.Now;
        if (now.Subtract(lastRefresh).TotalSeconds > 1.0)
        {
            OnStatusRefresh();
            lastRefresh = now;
        }
    }

    protected virtual void OnStatusRefresh()
    {
    }

    /// <summary>
    /// Ignores selection changes from background tabs. For the current editor it raises both the
    /// selection-text report and the caret-position report.
    /// </summary>
    private void OnEditorSelectionChanged(CodeEditor editor, string name)
    {
        if ((object)editor != GetCurrentEditor())
        {
            return;
        }
        RaiseSelectionChanged(editor.GetEditor());
        selectedHandler?.Invoke(editor.GetEditor().PlaceToPosition(editor.GetEditor().Selection.Start), editor.GetEditor().Selection.Start.iLine, editor.GetEditor().Selection.Start.iChar);
    }

    private void RaiseSelectionChanged(FastColoredTextBoxNS.FastColoredTextBox textBox)
    {
        var start = textBox.Selection.Start <= textBox.Selection.End ? textBox.Selection.Start : textBox.Selection.End;
        colorChangedHandler?.Invoke(textBox.SelectedText, textBox.PlaceToPosition(start), start.iLine, start.iChar);
    }

    /// <summary>
    /// Replaces a substring from the string table and line breaks, then limits the result to 40
    /// characters. A 50-character title keeps its first 37 characters and gets a marker string
    /// appended. If the title ended with a particular suffix, that suffix is put back after the
    /// marker, so the result can then run past 40 characters.
    /// </summary>
    private static string ShortenTitle(string title)
    {
        int maxLength = 40;
        string result = title.Replace(EmbeddedStringTable.GetString(1324675686), EmbeddedStringTable.GetString(1324675284)).Replace('\r', ' ').Replace('\n', ' ');
        if (result.Length <= maxLength)
        {
            return result;
        }
        bool hasSuffix = result.EndsWith(EmbeddedStringTable.GetString(1324671424));
        result = result.Substring(0, maxLength - 3) + EmbeddedStringTable.GetString(1324659449);
        if (hasSuffix)
        {
            result += EmbeddedStringTable.GetString(1324671424);
        }
        return result;
    }

    /// <summary>
    /// Sends the clicked menu entry's id, set as its Tag by SetRowText, to the handlers registered
    /// through AddClosed.
    /// </summary>
    private void OnRecentItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        int id = (int)e.Item.Tag;
        closedHandler.Invoke(id);
    }

    public INodeSource GetMenuI()
    {
        return openCommand;
    }

    private void SetOpenCommand(INodeSource command)
    {
        openCommand = command;
    }

    public INodeSource GetMenuJ()
    {
        return saveCommand;
    }

    private void SetSaveCommand(INodeSource command)
    {
        saveCommand = command;
    }

    public INodeSource GetMenuK()
    {
        return placeholderCommand;
    }

    private void SetPlaceholderCommand(INodeSource command)
    {
        placeholderCommand = command;
    }

    public INodeSource GetMenuL()
    {
        return aboutCommand;
    }

    private void SetAboutCommand(INodeSource command)
    {
        aboutCommand = command;
    }

    public INodeSource GetMenuA()
    {
        return runCommand;
    }

    private void SetRunCommand(INodeSource command)
    {
        runCommand = command;
    }

    public INodeSource GetMenuB()
    {
        return continueCommand;
    }

    private void SetContinueCommand(INodeSource command)
    {
        continueCommand = command;
    }

    public INodeSource GetMenuC()
    {
        return stepCommand;
    }

    private void SetStepCommand(INodeSource command)
    {
        stepCommand = command;
    }

    public INodeSource GetMenuD()
    {
        return pauseCommand;
    }

    private void SetPauseCommand(INodeSource command)
    {
        pauseCommand = command;
    }

    public INodeSource GetMenuE()
    {
        return recentCommand;
    }

    public INodeSource GetMenuF()
    {
        return newCommand;
    }

    private void SetNewCommand(INodeSource command)
    {
        newCommand = command;
    }

    public INodeSource GetMenuG()
    {
        return refreshCommand;
    }

    private void SetRefreshCommand(INodeSource command)
    {
        refreshCommand = command;
    }

    public INodeSource GetMenuH()
    {
        return exitCommand;
    }

    private void SetExitCommand(INodeSource command)
    {
        exitCommand = command;
    }

    public INodeSource GetMenuM()
    {
        return helpCommand;
    }

    private void SetHelpCommand(INodeSource command)
    {
        helpCommand = command;
    }

    public ControlBinding GetButtonA()
    {
        return topTextBinding;
    }

    public CheckBinding GetLabelA()
    {
        return topCheckBinding;
    }

    public ControlBinding GetButtonB()
    {
        return bottomTextBinding;
    }

    public CheckBinding GetLabelB()
    {
        return bottomCheckBinding;
    }

    public ConfigSource GetStatusBar()
    {
        return statusBarSource;
    }

    /// <summary>
    /// The font for new editors: the one from SetColumnWidth, or the form's own Font.
    /// </summary>
    protected Font CurrentFont()
    {
        return editorFont ?? Font;
    }

    /// <summary>
    /// Lock-free update: it reads the current delegate, combines it with the handler, and swaps it
    /// in only if the field still holds what was read; if another thread changed it in between, the
    /// loop retries with the new value. Combining with null yields just the handler. Every Add and
    /// Remove pair below works the same way.
    /// </summary>
    public void AddTextChanged(FileOpenedHandler handler)
    {
        FileOpenedHandler current = textChangedHandler;
        FileOpenedHandler previous;
        do
        {
            previous = current;
            FileOpenedHandler combined = (FileOpenedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref textChangedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    /// <summary>
    /// Delegate.Remove drops the last matching occurrence and yields null once the list is empty;
    /// removing a handler that was never added leaves the list unchanged.
    /// </summary>
    public void RemoveTextChanged(FileOpenedHandler handler)
    {
        FileOpenedHandler current = textChangedHandler;
        FileOpenedHandler previous;
        do
        {
            previous = current;
            FileOpenedHandler combined = (FileOpenedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref textChangedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void AddClicked(IndexHandler handler)
    {
        IndexHandler current = clickedHandler;
        IndexHandler previous;
        do
        {
            previous = current;
            IndexHandler combined = (IndexHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref clickedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void RemoveClicked(IndexHandler handler)
    {
        IndexHandler current = clickedHandler;
        IndexHandler previous;
        do
        {
            previous = current;
            IndexHandler combined = (IndexHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref clickedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void AddProgressChanged(ContentChangedHandler handler)
    {
        ContentChangedHandler current = progressChangedHandler;
        ContentChangedHandler previous;
        do
        {
            previous = current;
            ContentChangedHandler combined = (ContentChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref progressChangedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void RemoveProgressChanged(ContentChangedHandler handler)
    {
        ContentChangedHandler current = progressChangedHandler;
        ContentChangedHandler previous;
        do
        {
            previous = current;
            ContentChangedHandler combined = (ContentChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref progressChangedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void AddColorChanged(SelectionChangedHandler handler)
    {
        SelectionChangedHandler current = colorChangedHandler;
        SelectionChangedHandler previous;
        do
        {
            previous = current;
            SelectionChangedHandler combined = (SelectionChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref colorChangedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void RemoveColorChanged(SelectionChangedHandler handler)
    {
        SelectionChangedHandler current = colorChangedHandler;
        SelectionChangedHandler previous;
        do
        {
            previous = current;
            SelectionChangedHandler combined = (SelectionChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref colorChangedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void AddSelected(PositionHandler handler)
    {
        PositionHandler current = selectedHandler;
        PositionHandler previous;
        do
        {
            previous = current;
            PositionHandler combined = (PositionHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref selectedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void RemoveSelected(PositionHandler handler)
    {
        PositionHandler current = selectedHandler;
        PositionHandler previous;
        do
        {
            previous = current;
            PositionHandler combined = (PositionHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref selectedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void AddClosed(ValueChangedHandler handler)
    {
        ValueChangedHandler current = closedHandler;
        ValueChangedHandler previous;
        do
        {
            previous = current;
            ValueChangedHandler combined = (ValueChangedHandler)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref closedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    public void RemoveClosed(ValueChangedHandler handler)
    {
        ValueChangedHandler current = closedHandler;
        ValueChangedHandler previous;
        do
        {
            previous = current;
            ValueChangedHandler combined = (ValueChangedHandler)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref closedHandler, combined, previous);
        }
        while ((object)current != previous);
    }

    /// <summary>
    /// Requires a selected page. It returns null when the selected page is the options page.
    /// </summary>
    private CodeEditor GetCurrentEditor()
    {
        TabEntry entry = (TabEntry)((Control)tabControl.SelectedTabPage).Tag;
        if (!entry.HasEditor())
        {
            return null;
        }
        return entry.GetEditor();
    }

    /// <summary>
    /// Brings the run's editor tab to the front and scrolls it to line. The column is not used, and
    /// it does nothing if no run editor was captured or its tab has been closed.
    /// </summary>
    protected void FocusEditorLine(int line, int column)
    {
        if (runEditor == null)
        {
            return;
        }
        TabEntry entry = GetTabs().FirstOrDefault((TabEntry tab) => (object)tab.GetEditor() == runEditor);
        if (entry != null && entry.HasEditor())
        {
            tabControl.SelectedTabPage = entry.GetTabPage();
            entry.GetEditor().GoToLine(line);
            if (((Control)entry.GetEditor()).CanFocus)
            {
                ((Control)entry.GetEditor()).Focus();
            }
        }
    }

    /// <summary>
    /// Reports user-driven tab switches by page id. The updateDepth check drops switches caused by
    /// the form's own tab changes.
    /// </summary>
    private void OnSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
    {
        if (updateDepth == 0 && clickedHandler != null)
        {
            int id = ((TabEntry)((Control)tabControl.SelectedTabPage).Tag).GetPageId();
            clickedHandler(id);
        }
    }

    /// <summary>
    /// Makes the clicked tab current, then runs the close command on it.
    /// </summary>
    private void OnTabCloseButtonClick(object sender, EventArgs e)
    {
        // Runs the command from GetMenuJ, which the constructor bound to saveButton, once the
        // clicked page is selected.
        tabControl.SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)((DevExpress.XtraTab.ViewInfo.ClosePageButtonEventArgs)e).Page;
        if (GetMenuJ().IsEnabled())
        {
            GetMenuJ().Execute();
        }
    }

    /// <summary>
    /// The custom button in the tab header runs the command from GetMenuI, which is bound to
    /// openButton.
    /// </summary>
    private void OnCustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
    {
        if (GetMenuI().IsEnabled())
        {
            GetMenuI().Execute();
        }
    }

    /// <summary>
    /// Keeps both panes at or above their 100-pixel minimum when the form is resized. Only one pane
    /// is corrected per event, and the upper pane is checked first.
    /// </summary>
    private void OnSizeChanged(object sender, EventArgs e)
    {
        if (((Control)splitContainer.Panel1).Height < splitContainer.Panel1.MinSize)
        {
            ((Control)splitContainer.Panel1).Height = splitContainer.Panel1.MinSize;
        }
        else if (((Control)splitContainer.Panel2).Height < splitContainer.Panel2.MinSize)
        {
            ((Control)splitContainer.Panel2).Height = splitContainer.Panel2.MinSize;
        }
    }

    /// <summary>
    /// Gives the base class the form's single bar manager.
    /// </summary>
    protected override DevExpress.XtraBars.BarManager[] GetBarManagers()
    {
        return new DevExpress.XtraBars.BarManager[1] { barManager };
    }

    /// <summary>
    /// The components container owns the timer, image collection and bar manager that were created
    /// with it, so disposing it releases them.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a tab control in the upper pane of a vertical split whose lower pane
    /// keeps its size when the form resizes, a top toolbar with run, step, continue and pause
    /// buttons, and a bottom status bar. It also adds the 500 ms elapsed-time timer and a Load
    /// handler that places the splitter; for example, a 377-pixel-high container with no saved
    /// position gets 377 × 0.35 = 131.95, truncated to 131.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        DevExpress.Utils.SerializableAppearanceObject buttonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkspaceForm));
        mainPanel = new DevExpress.XtraEditors.PanelControl();
        splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
        tabControl = new DevExpress.XtraTab.XtraTabControl();
        imageList = new DevExpress.Utils.ImageCollection(components);
        defaultTabPage = new DevExpress.XtraTab.XtraTabPage();
        barManager = new DevExpress.XtraBars.BarManager(components);
        toolBar = new DevExpress.XtraBars.Bar();
        runButton = new DevExpress.XtraBars.BarButtonItem();
        stepButton = new DevExpress.XtraBars.BarButtonItem();
        continueButton = new DevExpress.XtraBars.BarButtonItem();
        pauseButton = new DevExpress.XtraBars.BarButtonItem();
        statusBar = new DevExpress.XtraBars.Bar();
        statusText = new DevExpress.XtraBars.BarStaticItem();
        statusExtra = new DevExpress.XtraBars.BarStaticItem();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        newButton = new DevExpress.XtraBars.BarButtonItem();
        refreshButton = new DevExpress.XtraBars.BarButtonItem();
        openButton = new DevExpress.XtraBars.BarButtonItem();
        saveButton = new DevExpress.XtraBars.BarButtonItem();
        lineIndicator = new DevExpress.XtraBars.BarStaticItem();
        helpButton = new DevExpress.XtraBars.BarButtonItem();
        placeholderItem = new DevExpress.XtraBars.BarButtonItem();
        aboutButton = new DevExpress.XtraBars.BarButtonItem();
        toolsMenu = new DevExpress.XtraBars.BarSubItem();
        recentButton = new DevExpress.XtraBars.BarButtonItem();
        windowMenu = new DevExpress.XtraBars.BarSubItem();
        exitButton = new DevExpress.XtraBars.BarButtonItem();
        checkRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        comboRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        elapsedTimer = new System.Windows.Forms.Timer(components);
        ((System.ComponentModel.ISupportInitialize)mainPanel).BeginInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer.Panel1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer.Panel2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
        ((Control)tabControl).SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)imageList).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
        ((System.ComponentModel.ISupportInitialize)checkRepositoryItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)comboRepositoryItem).BeginInit();
        SuspendLayout();
        mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        ((Control)mainPanel).Controls.Add((Control)(object)splitContainer);
        ((Control)mainPanel).Dock = DockStyle.Fill;
        ((Control)mainPanel).Location = new System.Drawing.Point(0, 31);
        ((Control)mainPanel).Name = EmbeddedStringTable.GetString(1324672482);
        ((Control)mainPanel).Size = new System.Drawing.Size(694, 377);
        ((Control)mainPanel).TabIndex = 0;
        ((Control)splitContainer).Dock = DockStyle.Fill;
        splitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
        splitContainer.Horizontal = false;
        ((Control)splitContainer).Location = new System.Drawing.Point(0, 0);
        ((Control)splitContainer).Name = EmbeddedStringTable.GetString(1324638442);
        ((Control)splitContainer.Panel1).Controls.Add((Control)tabControl);
        ((Control)splitContainer.Panel1).Location = new System.Drawing.Point(0, 0);
        splitContainer.Panel1.MinSize = 100;
        ((Control)splitContainer.Panel1).Name = string.Empty;
        ((Control)splitContainer.Panel1).Size = new System.Drawing.Size(694, 172);
        ((Control)splitContainer.Panel1).TabIndex = 0;
        ((Control)splitContainer.Panel1).Text = EmbeddedStringTable.GetString(1324654263);
        ((Control)splitContainer.Panel2).Location = new System.Drawing.Point(0, 177);
        splitContainer.Panel2.MinSize = 100;
        ((Control)splitContainer.Panel2).Name = string.Empty;
        ((Control)splitContainer.Panel2).Size = new System.Drawing.Size(694, 200);
        ((Control)splitContainer.Panel2).TabIndex = 1;
        ((Control)splitContainer.Panel2).Text = EmbeddedStringTable.GetString(1324654242);
        ((Control)splitContainer).Size = new System.Drawing.Size(694, 377);
        splitContainer.SplitterPosition = 200;
        ((Control)splitContainer).TabIndex = 0;
        ((Control)splitContainer).Text = EmbeddedStringTable.GetString(1324654225);
        tabControl.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        tabControl.Appearance.Options.UseFont = true;
        tabControl.AppearancePage.Header.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        tabControl.AppearancePage.Header.Options.UseFont = true;
        tabControl.AppearancePage.HeaderActive.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        tabControl.AppearancePage.HeaderActive.Options.UseFont = true;
        tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        tabControl.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeaderAndOnMouseHover;
        tabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[1]
        {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, string.Empty, -1, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, (System.Drawing.Image)null, buttonAppearance, EmbeddedStringTable.GetString(1324638424), (object)null, (DevExpress.Utils.SuperToolTip)null, true)
        });
        ((Control)tabControl).Dock = DockStyle.Fill;
        tabControl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
        tabControl.Images = imageList;
        ((Control)tabControl).Location = new System.Drawing.Point(0, 0);
        ((Control)tabControl).Name = EmbeddedStringTable.GetString(1324638415);
        tabControl.PaintStyleName = EmbeddedStringTable.GetString(1324638399);
        tabControl.SelectedTabPage = defaultTabPage;
        ((Control)tabControl).Size = new System.Drawing.Size(694, 172);
        ((Control)tabControl).TabIndex = 2;
        tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[1]
        {
            defaultTabPage
        });
        tabControl.SelectedPageChanged += OnSelectedPageChanged;
        tabControl.CloseButtonClick += OnTabCloseButtonClick;
        tabControl.CustomHeaderButtonClick += OnCustomHeaderButtonClick;
        imageList.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(EmbeddedStringTable.GetString(1324653368));
        defaultTabPage.Enabled = true;
        ((Control)defaultTabPage).Name = EmbeddedStringTable.GetString(1324638383);
        defaultTabPage.Size = new System.Drawing.Size(686, 141);
        ((Control)defaultTabPage).Text = EmbeddedStringTable.GetString(1324638364);
        barManager.AllowCustomization = false;
        barManager.AllowQuickCustomization = false;
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[2] { toolBar, statusBar });
        barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[1]
        {
            new DevExpress.XtraBars.BarManagerCategory(EmbeddedStringTable.GetString(1324638347), HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324)))
        });
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.Form = this;
        barManager.Images = imageList;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[18] { newButton, refreshButton, runButton, statusText, pauseButton, openButton, saveButton, lineIndicator, continueButton, stepButton, helpButton, placeholderItem, aboutButton, toolsMenu, statusExtra, recentButton, windowMenu, exitButton });
        barManager.MaxItemId = 27;
        barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[2] { checkRepositoryItem, comboRepositoryItem });
        barManager.StatusBar = statusBar;
        toolBar.BarName = EmbeddedStringTable.GetString(1324653504);
        toolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
        toolBar.DockCol = 0;
        toolBar.DockRow = 0;
        toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        toolBar.FloatLocation = new System.Drawing.Point(49, 167);
        toolBar.FloatSize = new System.Drawing.Size(46, 24);
        toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[4]
        {
            new DevExpress.XtraBars.LinkPersistInfo(runButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(stepButton),
            new DevExpress.XtraBars.LinkPersistInfo(continueButton),
            new DevExpress.XtraBars.LinkPersistInfo(pauseButton)
        });
        toolBar.OptionsBar.AllowQuickCustomization = false;
        toolBar.OptionsBar.DisableClose = true;
        toolBar.OptionsBar.DisableCustomization = true;
        toolBar.OptionsBar.DrawDragBorder = false;
        toolBar.OptionsBar.UseWholeRow = true;
        toolBar.Text = EmbeddedStringTable.GetString(1324653504);
        runButton.Caption = EmbeddedStringTable.GetString(1324668775);
        runButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        runButton.Hint = EmbeddedStringTable.GetString(1324638273);
        runButton.Id = 7;
        runButton.ImageIndex = 5;
        runButton.Name = EmbeddedStringTable.GetString(1324653415);
        runButton.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324638241);
        stepButton.Caption = EmbeddedStringTable.GetString(1324638248);
        stepButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        stepButton.Hint = EmbeddedStringTable.GetString(1324638223);
        stepButton.Id = 16;
        stepButton.ImageIndex = 11;
        stepButton.Name = EmbeddedStringTable.GetString(1324638681);
        stepButton.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324638642);
        continueButton.Caption = EmbeddedStringTable.GetString(1324638653);
        continueButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        continueButton.Hint = EmbeddedStringTable.GetString(1324638610);
        continueButton.Id = 15;
        continueButton.ImageIndex = 10;
        continueButton.Name = EmbeddedStringTable.GetString(1324638606);
        continueButton.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324638566);
        pauseButton.Caption = EmbeddedStringTable.GetString(1324638545);
        pauseButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        pauseButton.Hint = EmbeddedStringTable.GetString(1324638557);
        pauseButton.Id = 9;
        pauseButton.ImageIndex = 6;
        pauseButton.Name = EmbeddedStringTable.GetString(1324638515);
        statusBar.BarName = EmbeddedStringTable.GetString(1324638496);
        statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        statusBar.DockCol = 0;
        statusBar.DockRow = 0;
        statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        statusBar.FloatLocation = new System.Drawing.Point(70, 651);
        statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[2]
        {
            new DevExpress.XtraBars.LinkPersistInfo(statusText),
            new DevExpress.XtraBars.LinkPersistInfo(statusExtra)
        });
        statusBar.OptionsBar.AllowQuickCustomization = false;
        statusBar.OptionsBar.DisableClose = true;
        statusBar.OptionsBar.DisableCustomization = true;
        statusBar.OptionsBar.DrawDragBorder = false;
        statusBar.OptionsBar.UseWholeRow = true;
        statusBar.Text = EmbeddedStringTable.GetString(1324638480);
        statusText.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
        statusText.Caption = EmbeddedStringTable.GetString(1324638467);
        statusText.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        statusText.Id = 8;
        statusText.Name = EmbeddedStringTable.GetString(1324638970);
        statusText.TextAlignment = System.Drawing.StringAlignment.Near;
        statusText.Width = 150;
        statusExtra.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
        statusExtra.Id = 23;
        statusExtra.Name = EmbeddedStringTable.GetString(1324638956);
        statusExtra.TextAlignment = System.Drawing.StringAlignment.Near;
        statusExtra.Width = 32;
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new System.Drawing.Point(0, 0);
        barDockControlTop.Size = new System.Drawing.Size(694, 31);
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new System.Drawing.Point(0, 408);
        barDockControlBottom.Size = new System.Drawing.Size(694, 25);
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new System.Drawing.Point(0, 31);
        barDockControlLeft.Size = new System.Drawing.Size(0, 377);
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new System.Drawing.Point(694, 31);
        barDockControlRight.Size = new System.Drawing.Size(0, 377);
        newButton.Caption = EmbeddedStringTable.GetString(1324638913);
        newButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        newButton.Id = 2;
        newButton.ImageIndex = 3;
        newButton.Name = EmbeddedStringTable.GetString(1324638898);
        newButton.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324638885);
        refreshButton.Caption = EmbeddedStringTable.GetString(1324657257);
        refreshButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        refreshButton.Id = 4;
        refreshButton.ImageIndex = 4;
        refreshButton.Name = EmbeddedStringTable.GetString(1324638864);
        refreshButton.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324638851);
        openButton.Caption = EmbeddedStringTable.GetString(1324638862);
        openButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        openButton.Id = 10;
        openButton.ImageIndex = 7;
        openButton.Name = EmbeddedStringTable.GetString(1324638821);
        saveButton.Caption = EmbeddedStringTable.GetString(1324638807);
        saveButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        saveButton.Id = 11;
        saveButton.ImageIndex = 8;
        saveButton.Name = EmbeddedStringTable.GetString(1324638795);
        lineIndicator.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
        lineIndicator.Id = 14;
        lineIndicator.Name = EmbeddedStringTable.GetString(1324638782);
        lineIndicator.TextAlignment = System.Drawing.StringAlignment.Near;
        lineIndicator.Width = 32;
        helpButton.Caption = EmbeddedStringTable.GetString(1324638767);
        helpButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        helpButton.Id = 17;
        helpButton.ImageIndex = 12;
        helpButton.Name = EmbeddedStringTable.GetString(1324638723);
        placeholderItem.Caption = EmbeddedStringTable.GetString(1324639219);
        placeholderItem.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        placeholderItem.Id = 18;
        placeholderItem.ImageIndex = 15;
        placeholderItem.Name = EmbeddedStringTable.GetString(1324639185);
        aboutButton.Caption = EmbeddedStringTable.GetString(1324639173);
        aboutButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        aboutButton.Id = 19;
        aboutButton.ImageIndex = 16;
        aboutButton.Name = EmbeddedStringTable.GetString(1324639142);
        toolsMenu.Caption = EmbeddedStringTable.GetString(1324639135);
        toolsMenu.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        toolsMenu.Id = 22;
        toolsMenu.ImageIndex = 14;
        toolsMenu.Name = EmbeddedStringTable.GetString(1324639092);
        recentButton.Caption = EmbeddedStringTable.GetString(1324668855);
        recentButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        recentButton.Id = 24;
        recentButton.ImageIndex = 17;
        recentButton.Name = EmbeddedStringTable.GetString(1324639078);
        windowMenu.Caption = EmbeddedStringTable.GetString(1324639070);
        windowMenu.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        windowMenu.Id = 25;
        windowMenu.ImageIndex = 4;
        windowMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[2]
        {
            new DevExpress.XtraBars.LinkPersistInfo(refreshButton),
            new DevExpress.XtraBars.LinkPersistInfo(exitButton)
        });
        windowMenu.Name = EmbeddedStringTable.GetString(1324639054);
        windowMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
        exitButton.Caption = EmbeddedStringTable.GetString(1324639036);
        exitButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        exitButton.Id = 26;
        exitButton.Name = EmbeddedStringTable.GetString(1324639023);
        checkRepositoryItem.AutoHeight = false;
        checkRepositoryItem.Name = EmbeddedStringTable.GetString(1324653795);
        comboRepositoryItem.AutoHeight = false;
        comboRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        comboRepositoryItem.ImmediatePopup = true;
        comboRepositoryItem.Name = EmbeddedStringTable.GetString(1324653760);
        comboRepositoryItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        elapsedTimer.Interval = 500;
        elapsedTimer.Tick += (object sender, EventArgs e) =>
        {
            if (isRunning)
            {
                ShowElapsed(DateTime.Now - runStart, finished: false);
            }
        };
        AutoScaleMode = AutoScaleMode.None;
        base.Controls.Add(mainPanel);
        base.Controls.Add(barDockControlLeft);
        base.Controls.Add(barDockControlRight);
        base.Controls.Add(barDockControlBottom);
        base.Controls.Add(barDockControlTop);
        Font = new Font(EmbeddedStringTable.GetString(1324672742), 10f);
        base.Name = EmbeddedStringTable.GetString(1324639004);
        base.Size = new System.Drawing.Size(694, 433);
        base.Load += (object sender, EventArgs e) =>
        {
            if (savedSplitterPosition > 0)
            {
                splitContainer.SplitterPosition = savedSplitterPosition;
            }
            else
            {
                splitContainer.SplitterPosition = (int)((double)((Control)splitContainer).Height * 0.35);
            }
        };
        base.SizeChanged += OnSizeChanged;
        ((System.ComponentModel.ISupportInitialize)mainPanel).EndInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer.Panel1).EndInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer.Panel2).EndInit();
        ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
        ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
        ((Control)tabControl).ResumeLayout(performLayout: false);
        ((System.ComponentModel.ISupportInitialize)imageList).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
        ((System.ComponentModel.ISupportInitialize)checkRepositoryItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)comboRepositoryItem).EndInit();
        ResumeLayout(performLayout: false);
    }
}
