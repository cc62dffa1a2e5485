/*
 * Drives a results page that pairs an editable grid tab with a read-only log tab, and shows a
 * progress box above the log while a run is active. SetCaption starts a run: it clears the log,
 * shows the progress box and resets the progress state. Log text arrives through OnLogWritten, and
 * ReportProgress updates the progress label from any thread. ResetLayout ends the run by hiding
 * the progress box and choosing the tab to show. The keyword and ignored-folder lists are held
 * here and pushed into both existing and newly created editors, and clicking a matching word in
 * the log moves the editor caret.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using System.Windows.Forms;

internal sealed class ErrorNavigationPage : WorkspaceForm, IPageHost, IDocumentHost, IPanelHost, IPageLifecycle
{
    /// <summary>
    /// Multicast delegate that supplies autocomplete entries; it is changed only through the
    /// compare-exchange loops in Add/RemoveContentChangedHandler.
    /// </summary>
    private RecordLoader contentChanged;

    /// <summary>
    /// One shared list instance that every editor receives by reference, so clearing and refilling
    /// it here changes what those editors see.
    /// </summary>
    private readonly System.Collections.Generic.List<string> keywords;

    private readonly System.Collections.Generic.List<string> ignoredFolders;

    /// <summary>
    /// Time of the last label update, used to throttle ReportProgress; MinValue makes the next
    /// report always pass.
    /// </summary>
    private System.DateTime lastProgressUpdate;

    /// <summary>
    /// Count appended to the progress text when non-zero; it is set by SetErrorCount and cleared by
    /// SetCaption.
    /// </summary>
    private int errorCount;

    private System.ComponentModel.IContainer components;

    private XtraTabControl xtraTabControlQuery;

    private XtraTabPage tabPageEditor;

    private XtraTabPage tabPageResult;

    private DataTableEditor dataTableEditor;

    private PanelControl panelControlProgress;

    private PanelControl panelBoundary;

    private SimpleButton btnAbort;

    private LabelControl lblBoundary;

    private ContentPanelControl contentPanel;

    public ErrorNavigationPage()
    {
        InitializeComponent();
        statusBar.Visible = false;
    }

    /// <summary>
    /// Removes the base workspace's own tabs and starts with only the result tab visible and the
    /// progress box hidden. In each LinkPersistInfo the true argument starts a new toolbar group
    /// before that item.
    /// </summary>
    public ErrorNavigationPage(ControlBinder binder)
        : base(binder)
    {
        InitializeComponent();
        tabControl.TabPages.Clear();
        statusBar.Visible = false;
        xtraTabControlQuery.SelectedTabPage = tabPageResult;
        tabPageEditor.PageVisible = false;
        panelControlProgress.Visible = false;

        // The grid receives the same binder as the base form.
        dataTableEditor.BindCommandProvider(binder);

        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.windowMenu, true));
        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.newButton));
        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.openButton, true));
        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.saveButton));
        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.recentButton));
        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.placeholderItem, true));
        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.aboutButton));
        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.toolsMenu));
        toolBar.LinksPersistInfo.Add(new LinkPersistInfo(this.helpButton, true));

        keywords = new System.Collections.Generic.List<string>();
        ignoredFolders = new System.Collections.Generic.List<string>();
        // These words are highlighted in the log panel.
        contentPanel.AddHighlightWord("events");
        contentPanel.AddHighlightWord("masrmsprojects");
    }

    /// <summary>
    /// Prepares the page for a new run. Resetting lastProgressUpdate to MinValue makes the first
    /// ReportProgress after this always update the label.
    /// </summary>
    public override void SetCaption(string caption)
    {
        base.SetCaption(caption);
        contentPanel.SetText(string.Empty);
        panelControlProgress.Visible = true;
        tabPageEditor.PageVisible = false;
        xtraTabControlQuery.SelectedTabPage = tabPageResult;
        lastProgressUpdate = System.DateTime.MinValue;
        errorCount = 0;
    }

    /// <summary>
    /// Ends a run by showing the editor tab only when the grid reports CanEdit; otherwise the
    /// result tab stays selected. OnStatusRefresh then scrolls the log to the end.
    /// </summary>
    public override void ResetLayout()
    {
        base.ResetLayout();
        panelControlProgress.Visible = false;
        if (FilterProvider().CanEdit())
        {
            tabPageEditor.PageVisible = true;
            xtraTabControlQuery.SelectedTabPage = tabPageEditor;
        }
        else
        {
            tabPageEditor.PageVisible = false;
            xtraTabControlQuery.SelectedTabPage = tabPageResult;
        }

        xtraTabControlQuery.Visible = true;
        OnStatusRefresh();
    }

    protected override void OnStatusRefresh()
    {
        contentPanel.GoToEnd();
    }

    /// <summary>
    /// Sends each log chunk to the result panel, either highlighted or plain depending on the flag.
    /// </summary>
    protected override void OnLogWritten(string text, bool highlighted)
    {
        if (!highlighted)
        {
            contentPanel.AppendPlainText(text);
        }
        else
        {
            contentPanel.AppendHighlightedText(text);
        }
    }

    /// <summary>
    /// Builds each new editor with the shared keyword and folder lists, so that editors created
    /// later match the current settings. The bool passed with each popup item appears to control
    /// grouping, since only the newButton entry passes true.
    /// </summary>
    protected override CodeEditor CreateEditor()
    {
        ContentPanelControl editor = new ContentPanelControl();
        editor.InsertPopupItem(exitButton, false);
        editor.InsertPopupItem(refreshButton, false);
        editor.InsertPopupItem(newButton, true);
        editor.InsertPopupItem(continueButton, false);
        editor.InsertPopupItem(stepButton, false);
        editor.InsertPopupItem(runButton, false);
        editor.SetKeywords(keywords);
        editor.SetIgnoredFolders(ignoredFolders);
        editor.SetView(this);
        return editor;
    }

    /// <summary>
    /// Replaces the keyword list in place and pushes it again to every open tab that already has an
    /// editor. Each tab's Tag must be a TabEntry, and each editor a ContentPanelControl, or the
    /// casts throw.
    /// </summary>
    public void SetDropdownKeywords(System.Collections.Generic.IEnumerable<string> values)
    {
        keywords.Clear();
        keywords.AddRange(values);
        foreach (XtraTabPage page in tabControl.TabPages)
        {
            TabEntry entry = (TabEntry)page.Tag;
            if (entry.HasEditor())
            {
                ((ContentPanelControl)entry.GetEditor()).SetKeywords(keywords);
            }
        }
    }

    /// <summary>
    /// Works the same way as SetDropdownKeywords, but for the ignored-folder list.
    /// </summary>
    public void SetIgnoredFolders(System.Collections.Generic.IEnumerable<string> values)
    {
        ignoredFolders.Clear();
        ignoredFolders.AddRange(values);
        foreach (XtraTabPage page in tabControl.TabPages)
        {
            TabEntry entry = (TabEntry)page.Tag;
            if (entry.HasEditor())
            {
                ((ContentPanelControl)entry.GetEditor()).SetIgnoredFolders(ignoredFolders);
            }
        }
    }

    /// <summary>
    /// A lazy iterator: contentChanged runs only when the result is enumerated. If several handlers
    /// are combined, only the last handler's returned sequence is used.
    /// </summary>
    public System.Collections.Generic.IEnumerable<KeyEntryInfo> GetAutocompleteItems(string pattern)
    {
        foreach (ReferenceInfo info in contentChanged(pattern))
        {
            yield return new KeyEntryInfo(info.GetName(), info.GetDescription(), info.IsEnabled());
        }
    }

    /// <summary>
    /// Throttled to one label update per 100 ms. The check runs before marshalling, so excess calls
    /// from worker threads never reach the UI thread. The label shows count + 1, so count is
    /// zero-based. For example, count 4 and total 10 yield 5 and 10, while a total of 0 or less
    /// drops the total part.
    /// </summary>
    public void ReportProgress(int count, int total)
    {
        System.TimeSpan timeSpan = System.DateTime.Now - lastProgressUpdate;
        if (timeSpan.TotalMilliseconds < 100.0)
        {
            return;
        }
        if (InvokeRequired)
        {
            Invoke(new ProgressHandler(ReportProgress), new object[]
            {
                    count,
                    total
            });
            return;
        }
        // The timestamp is only written on the UI thread, after Invoke has routed the call there.
        lastProgressUpdate = System.DateTime.Now;
        string text = (total > 0) ? $" [d. d6. {count + 1}, d6. {total} d3n]" : $" [d. d6. {count + 1}]";
        if (errorCount != 0)
        {
            string str = text;
            text = str + $" ({errorCount} d4ng thay d4i)";
        }
        lblBoundary.Text = text;
    }

    public void SetErrorCount(int count)
    {
        errorCount = count;
    }

    protected override System.Drawing.Image GetSessionImage()
    {
        return ImageResources4.GetBitmap06();
    }

    private void OnRefreshSchemaClick(object sender, System.EventArgs e)
    {
        GetMenuD().Execute();
    }

    private void OnRunQuery(CodeEditor editor, string word)
    {
        int line = -1;
        int column = 1;
        System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(word, "ex[c]\\s*(\\d+)");
        if (match.Success)
        {
            line = TextUtil.ParseIntOrDefault(match.Groups[1].Value, -1);
        }
        else
        {
            match = System.Text.RegularExpressions.Regex.Match(word, "ex[c]\\s*(\\d+)\\s*,\\s*(\\d+)");
            if (match.Success)
            {
                line = TextUtil.ParseIntOrDefault(match.Groups[1].Value, -1);
                column = TextUtil.ParseIntOrDefault(match.Groups[2].Value, 1);
            }
        }
        if (line > 0)
        {
            FocusEditorLine(line - 1, column - 1);
        }
    }

    public IGridView FilterProvider()
    {
        return this.dataTableEditor;
    }

    /// <summary>
    /// Adds a handler without a lock. It retries when another thread has changed the field between
    /// the read and the compare-exchange.
    /// </summary>
    public void AddContentChangedHandler(RecordLoader handler)
    {
        RecordLoader current = this.contentChanged;
        RecordLoader previous;
        do
        {
            previous = current;
            RecordLoader combined = (RecordLoader)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<RecordLoader>(ref this.contentChanged, combined, previous);
        } while (!ReferenceEquals(current, previous));
    }

    /// <summary>
    /// Mirrors AddContentChangedHandler, but removes the handler instead of adding it.
    /// </summary>
    public void RemoveContentChangedHandler(RecordLoader handler)
    {
        RecordLoader current = this.contentChanged;
        RecordLoader previous;
        do
        {
            previous = current;
            RecordLoader remaining = (RecordLoader)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<RecordLoader>(ref this.contentChanged, remaining, previous);
        } while (!ReferenceEquals(current, previous));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the grid sits on the editor tab, and the log panel sits under the progress
    /// box on the result tab. The code also wires log word clicks to OnRunQuery and the cancel
    /// button to OnRefreshSchemaClick, which runs GetMenuD's command.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorNavigationPage));
        this.xtraTabControlQuery = new DevExpress.XtraTab.XtraTabControl();
        this.tabPageEditor = new DevExpress.XtraTab.XtraTabPage();
        this.dataTableEditor = new DataTableEditor();
        this.tabPageResult = new DevExpress.XtraTab.XtraTabPage();
        this.contentPanel = new ContentPanelControl();
        this.panelControlProgress = new DevExpress.XtraEditors.PanelControl();
        this.panelBoundary = new DevExpress.XtraEditors.PanelControl();
        this.btnAbort = new DevExpress.XtraEditors.SimpleButton();
        this.lblBoundary = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).BeginInit();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
        this.mainPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.imageList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlQuery)).BeginInit();
        this.xtraTabControlQuery.SuspendLayout();
        this.tabPageEditor.SuspendLayout();
        this.tabPageResult.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlProgress)).BeginInit();
        this.panelControlProgress.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelBoundary)).BeginInit();
        this.panelBoundary.SuspendLayout();
        this.SuspendLayout();
        // 
        // splitContainer.Panel2
        // 
        this.splitContainer.Panel2.Controls.Add(this.xtraTabControlQuery);
        this.splitContainer.Size = new System.Drawing.Size(690, 538);
        this.splitContainer.SplitterPosition = 239;
        // 
        // mainPanel
        // 
        this.mainPanel.Location = new System.Drawing.Point(0, 24);
        this.mainPanel.Size = new System.Drawing.Size(690, 538);
        // 
        // imageList
        // 
        this.imageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
        this.imageList.Images.SetKeyName(0, "get_data_source.png");
        this.imageList.Images.SetKeyName(1, "new_view_query.png");
        this.imageList.Images.SetKeyName(2, "Env_New.png");
        this.imageList.Images.SetKeyName(3, "Folder_open_16x16.png");
        this.imageList.Images.SetKeyName(4, "Stop_16x16.png");
        this.imageList.Images.SetKeyName(5, "worksheetHH.png");
        this.imageList.Images.SetKeyName(6, "lightning_2.png");
        this.imageList.Images.SetKeyName(8, "PageLayout_2.png");
        this.imageList.Images.SetKeyName(9, "insert_component.png");
        this.imageList.Images.SetKeyName(10, "Table_Collapse.png");
        this.imageList.Images.SetKeyName(11, "Unzip.png");
        this.imageList.Images.SetKeyName(12, "smallConfigure.png");
        this.imageList.Images.SetKeyName(13, "UseExplicitLineFeed.png");
        this.imageList.Images.SetKeyName(14, "minimalLineSpacing.png");
        this.imageList.Images.SetKeyName(15, "ListBox_4546.png");
        this.imageList.Images.SetKeyName(16, "fastRowHeight.bmp");
        this.imageList.Images.SetKeyName(17, "Marker_16x16.png");
        // 
        // toolsMenu
        // 
        this.toolsMenu.ImageOptions.ImageIndex = 14;
        // 
        // tabControl
        // 
        this.tabControl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.tabControl.Appearance.Options.UseFont = true;
        this.tabControl.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 10F);
        this.tabControl.AppearancePage.Header.Options.UseFont = true;
        this.tabControl.AppearancePage.HeaderActive.Font = new System.Drawing.Font("Tahoma", 10F);
        this.tabControl.AppearancePage.HeaderActive.Options.UseFont = true;
        this.tabControl.Size = new System.Drawing.Size(690, 289);
        // 
        // windowMenu
        // 
        this.windowMenu.ImageOptions.ImageIndex = 4;
        // 
        // xtraTabControlQuery
        // 
        this.xtraTabControlQuery.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.xtraTabControlQuery.Appearance.Options.UseFont = true;
        this.xtraTabControlQuery.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 10F);
        this.xtraTabControlQuery.AppearancePage.Header.Options.UseFont = true;
        this.xtraTabControlQuery.Dock = System.Windows.Forms.DockStyle.Fill;
        this.xtraTabControlQuery.Location = new System.Drawing.Point(0, 0);
        this.xtraTabControlQuery.Name = "xtraTabControlQuery";
        this.xtraTabControlQuery.PaintStyleName = "WindowsXP";
        this.xtraTabControlQuery.SelectedTabPage = this.tabPageEditor;
        this.xtraTabControlQuery.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
        this.xtraTabControlQuery.Size = new System.Drawing.Size(690, 239);
        this.xtraTabControlQuery.TabIndex = 4;
        this.xtraTabControlQuery.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this.tabPageEditor,
        this.tabPageResult});
        // 
        // tabPageEditor
        // 
        this.tabPageEditor.Controls.Add(this.dataTableEditor);
        this.tabPageEditor.Name = "tabPageEditor";
        this.tabPageEditor.Size = new System.Drawing.Size(682, 208);
        this.tabPageEditor.Text = "Soạn thảo";
        // 
        // dataTableEditor
        // 
        this.dataTableEditor.SetMultiSelect(false);
        this.dataTableEditor.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataTableEditor.Font = new System.Drawing.Font("Tahoma", 10F);
        this.dataTableEditor.Location = new System.Drawing.Point(0, 0);
        this.dataTableEditor.Name = "aqg";
        this.dataTableEditor.Size = new System.Drawing.Size(682, 208);
        this.dataTableEditor.TabIndex = 0;
        // 
        // tabPageResult
        // 
        this.tabPageResult.Controls.Add(this.contentPanel);
        this.tabPageResult.Controls.Add(this.panelControlProgress);
        this.tabPageResult.Name = "tabPageResult";
        this.tabPageResult.Size = new System.Drawing.Size(682, 208);
        this.tabPageResult.Text = "Kết quả";
        // 
        // contentPanel
        // 
        this.contentPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.contentPanel.Font = new System.Drawing.Font("Tahoma", 10F);
        this.contentPanel.SetLineNumbersVisible(false);
        this.contentPanel.Location = new System.Drawing.Point(0, 93);
        this.contentPanel.Margin = new System.Windows.Forms.Padding(4);
        this.contentPanel.Name = "adx";
        this.contentPanel.SetReadOnlyState(true);
        this.contentPanel.SetText(string.Empty);
        this.contentPanel.Size = new System.Drawing.Size(682, 115);
        this.contentPanel.TabIndex = 7;
        this.contentPanel.AddWordClickListener(new IWordClickListener(OnRunQuery));
        // 
        // panelControlProgress
        // 
        this.panelControlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.panelControlProgress.Appearance.Options.UseBackColor = true;
        this.panelControlProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControlProgress.Controls.Add(this.panelBoundary);
        this.panelControlProgress.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelControlProgress.Location = new System.Drawing.Point(0, 0);
        this.panelControlProgress.Name = "acz";
        this.panelControlProgress.Size = new System.Drawing.Size(682, 93);
        this.panelControlProgress.TabIndex = 6;
        // 
        // panelBoundary
        // 
        this.panelBoundary.Controls.Add(this.btnAbort);
        this.panelBoundary.Controls.Add(this.lblBoundary);
        this.panelBoundary.Location = new System.Drawing.Point(10, 10);
        this.panelBoundary.Name = "alh";
        this.panelBoundary.Size = new System.Drawing.Size(391, 73);
        this.panelBoundary.TabIndex = 6;
        // 
        // btnAbort
        // 
        this.btnAbort.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        this.btnAbort.Appearance.Options.UseFont = true;
        this.btnAbort.Location = new System.Drawing.Point(151, 37);
        this.btnAbort.Name = "aqd";
        this.btnAbort.Size = new System.Drawing.Size(75, 25);
        this.btnAbort.TabIndex = 1;
        this.btnAbort.Text = "Hủy";
        this.btnAbort.Click += new System.EventHandler(this.OnRefreshSchemaClick);
        // 
        // lblBoundary
        // 
        this.lblBoundary.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        this.lblBoundary.Appearance.Options.UseFont = true;
        this.lblBoundary.Appearance.Options.UseTextOptions = true;
        this.lblBoundary.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.lblBoundary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.lblBoundary.Location = new System.Drawing.Point(0, 15);
        this.lblBoundary.Name = "akz";
        this.lblBoundary.Size = new System.Drawing.Size(386, 16);
        this.lblBoundary.TabIndex = 0;
        this.lblBoundary.Text = "label1";
        // 
        // ErrorNavigationPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.SetSelectedIndex(239);
        this.Name = "ErrorNavigationPage";
        this.Size = new System.Drawing.Size(690, 584);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel1)).EndInit();
        this.splitContainer.Panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer.Panel2)).EndInit();
        this.splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
        this.splitContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
        this.mainPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.imageList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlQuery)).EndInit();
        this.xtraTabControlQuery.ResumeLayout(false);
        this.tabPageEditor.ResumeLayout(false);
        this.tabPageResult.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControlProgress)).EndInit();
        this.panelControlProgress.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelBoundary)).EndInit();
        this.panelBoundary.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Matches ReportProgress so that Invoke can call it again on the UI thread.
    /// </summary>
    private delegate void ProgressHandler(int p0, int p1);
}
