/// <summary>
/// Preferences page that keeps one input control for each editor setting. PopulateControls copies
/// values from EditorState into the controls, and SaveControls writes them back in a fixed order.
/// Every access fetches EditorState anew through the controller. The page starts on the Preferences
/// section, and ChangeSection switches the section and then shows the page.
/// </summary>
internal sealed class PreferencesPage : SettingsPageBase, EditorSettings, INotifyChanged, IViewBase
{
    private WorkspaceView section;

    private readonly ValueSource startupChoice;

    private readonly SingleValueBase formatList;

    private readonly BooleanItem serverInput;

    private readonly ValueSource hostInput;

    private readonly ValueSource portInput;

    private readonly BooleanItem databaseInput;

    private readonly BooleanItem logFolderInput;

    private readonly IDocumentController controller;

    public PreferencesPage(IDocumentController controller, IValueFormatter formatter, IErrorReporter errorReporter)
        : base(controller, formatter, errorReporter)
    {
        this.controller = controller;
        serverInput = new BooleanItem();
        // Seeded with the current path, with the installed font names as its choices.
        hostInput = new ValueSource(GetEditorState().Metadata().GetPath(), SettingsPageBase.GetInstalledFontNames());
        // Seeded with the page size in invariant text, with 17 fixed choices from
        // EmbeddedStringTable.
        portInput = new ValueSource(GetEditorState().Metadata().GetPageSize().ToString(System.Globalization.CultureInfo.InvariantCulture), new[] { EmbeddedStringTable.GetString(1324734157), EmbeddedStringTable.GetString(1324734133), EmbeddedStringTable.GetString(1324734141), EmbeddedStringTable.GetString(1324734117), EmbeddedStringTable.GetString(1324667706), EmbeddedStringTable.GetString(1324667685), EmbeddedStringTable.GetString(1324667692), EmbeddedStringTable.GetString(1324667671), EmbeddedStringTable.GetString(1324667678), EmbeddedStringTable.GetString(1324734125), EmbeddedStringTable.GetString(1324734100), EmbeddedStringTable.GetString(1324734111), EmbeddedStringTable.GetString(1324734086), EmbeddedStringTable.GetString(1324734065), EmbeddedStringTable.GetString(1324734072), EmbeddedStringTable.GetString(1324734051), EmbeddedStringTable.GetString(1324734058) });
        databaseInput = new BooleanItem();
        formatList = new SingleValueBase();
        // Starts on the UseRecent section's name, with every section name as a choice.
        startupChoice = new ValueSource(SectionNames.SectionToName(ObjectSection.UseRecent), SectionNames.GetSectionNames());
        logFolderInput = new BooleanItem();
        SetSection(WorkspaceView.Preferences);
    }

    protected override void PopulateControls()
    {
        base.PopulateControls();
        ServerInput().SetValue(GetEditorState().Metadata().GetEnabled());
        HostInput().SetValue(GetEditorState().Metadata().GetPath());
        // Invariant formatting here matches the invariant int.Parse in SaveControls, so an
        // unedited value parses back to the same number.
        PortInput().SetValue(GetEditorState().Metadata().GetPageSize().ToString(System.Globalization.CultureInfo.InvariantCulture));
        DatabaseInput().SetValue(GetEditorState().Metadata().GetDirty());
        // FormatList holds the maximum recent-item count, not a format.
        FormatList().SetValue(GetEditorState().Histories().MaxRecentCount());
        StartupChoice().SetValue(SectionNames.SectionToName(GetEditorState().Histories().RecentMode()));
        LogFolderInput().SetValue(GetEditorState().Host().GetFlag());
    }

    protected override void SaveControls()
    {
        base.SaveControls();
        GetEditorState().Metadata().SetEnabled(ServerInput().GetValue());
        // Host and port are set together through Configure. int.Parse throws FormatException or
        // OverflowException on non-numeric or out-of-range text, and that stops the remaining
        // settings from being saved.
        GetEditorState().Metadata().Configure(HostInput().GetValue(), int.Parse(PortInput().GetValue(), System.Globalization.CultureInfo.InvariantCulture));
        GetEditorState().Metadata().SetDirty(DatabaseInput().GetValue());
        GetEditorState().Histories().SetMaxRecentCount(FormatList().GetValue());
        // Text that is not a known section name leaves the recent mode as it was, with no error.
        if (SectionNames.TryParseSection(StartupChoice().GetValue(), out var startupSection))
        {
            GetEditorState().Histories().SetRecentMode(startupSection);
        }
        GetEditorState().Host().SetFlag(LogFolderInput().GetValue());
    }

    public void ChangeSection(WorkspaceView view)
    {
        // The section is set before Show, so the page opens on the requested section.
        SetSection(view);
        Show();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public WorkspaceView Section()
    {
        return section;
    }

    private void SetSection(WorkspaceView view)
    {
        section = view;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ValueSource StartupChoice()
    {
        return startupChoice;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public SingleValueBase FormatList()
    {
        return formatList;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public BooleanItem ServerInput()
    {
        return serverInput;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ValueSource HostInput()
    {
        return hostInput;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ValueSource PortInput()
    {
        return portInput;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public BooleanItem DatabaseInput()
    {
        return databaseInput;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public BooleanItem LogFolderInput()
    {
        return logFolderInput;
    }

    /// <summary>
    /// EditorState is fetched on each call rather than cached, so the page always works on the
    /// controller's current state.
    /// </summary>
    private EditorState GetEditorState()
    {
        return controller.GetSearchOptions();
    }
}
