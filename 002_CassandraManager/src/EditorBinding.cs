using System;

/// <summary>
/// Binds the editor settings to the report designer.
/// </summary>
internal sealed class EditorBinding : BindableModel<
    EditorSettings, IReportDesigner>, IBindingMarker, IBindable2<EditorSettings, IReportDesigner>, IProviderPair<EditorSettings, IReportDesigner>
{
    public EditorBinding(EditorSettings settings, IReportDesigner designer) : base(settings, designer)
    {
    }

    protected override void LoadFromModel()
    {
        // The base binding runs first, then the active view is selected and each settings group is
        // bound to its designer counterpart.
        base.LoadFromModel();
        GetDesigner().AddSection(ToTabSelection(GetSettings().Section()));
        BindingExtensions.Bind(GetSettings().ServerInput(), GetDesigner().GetBands());
        BindingExtensions.Bind(GetSettings().HostInput(), GetDesigner().GetMarginSettings());
        BindingExtensions.Bind(GetSettings().PortInput(), GetDesigner().GetPaperSettings());
        BindingExtensions.Bind(GetSettings().DatabaseInput(), GetDesigner().GetPageItems());
        BindingExtensions.Bind(GetSettings().FormatList(), GetDesigner().GetDesignTools());
        BindingExtensions.Bind(GetSettings().StartupChoice(), GetDesigner().GetPageSettings());
        BindingExtensions.Bind(GetSettings().LogFolderInput(), GetDesigner().GetGridItems());
    }

    protected override void UnloadFromModel()
    {
        // After the base unload, every bound settings group is reset, in the same set that
        // LoadFromModel binds.
        base.UnloadFromModel();
        GetSettings().ServerInput().ResetState();
        GetSettings().HostInput().ResetState();
        GetSettings().PortInput().ResetState();
        GetSettings().DatabaseInput().ResetState();
        GetSettings().FormatList().ResetState();
        GetSettings().StartupChoice().ResetState();
        GetSettings().LogFolderInput().ResetState();
    }

    private static TabSelection ToTabSelection(WorkspaceView view)
    {
        // Only these four views are mapped. Any other value throws ArgumentOutOfRangeException.
        switch (view)
        {
            case WorkspaceView.Preferences:
                return TabSelection.Preferences;

            case WorkspaceView.TableEditor:
                return TabSelection.TableEditor;

            case WorkspaceView.CqlEditor:
                return TabSelection.CqlEditor;

            case WorkspaceView.DataView:
                return TabSelection.DataView;

            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707444), (object)view, (string)null);
        }
    }
}
