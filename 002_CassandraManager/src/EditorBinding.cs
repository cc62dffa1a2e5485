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
        GetSecond().AddSection(ToTabSelection(GetFirst().GetActiveView()));
        BindingExtensions.Bind(GetFirst().GetBands(), GetSecond().GetBands());
        BindingExtensions.Bind(GetFirst().GetMarginSettings(), GetSecond().GetMarginSettings());
        BindingExtensions.Bind(GetFirst().GetPaperSettings(), GetSecond().GetPaperSettings());
        BindingExtensions.Bind(GetFirst().GetPageItems(), GetSecond().GetPageItems());
        BindingExtensions.Bind(GetFirst().GetTools(), GetSecond().GetDesignTools());
        BindingExtensions.Bind(GetFirst().GetPageOptions(), GetSecond().GetPageSettings());
        BindingExtensions.Bind(GetFirst().GetGridItems(), GetSecond().GetGridItems());
    }

    protected override void Detach()
    {
        // After the base unload, every bound settings group is reset, in the same set that
        // LoadFromModel binds.
        base.Detach();
        GetFirst().GetBands().ResetState();
        GetFirst().GetMarginSettings().ResetState();
        GetFirst().GetPaperSettings().ResetState();
        GetFirst().GetPageItems().ResetState();
        GetFirst().GetTools().ResetState();
        GetFirst().GetPageOptions().ResetState();
        GetFirst().GetGridItems().ResetState();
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
