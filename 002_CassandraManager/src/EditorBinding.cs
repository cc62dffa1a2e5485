/*
 * Links an EditorSettings object to a report designer. When loading from the model, it opens the
 * designer section that matches the settings' workspace view and binds seven settings inputs to
 * designer members. When detaching, it resets those same seven inputs after the base detach.
 */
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
        base.LoadFromModel();
        // The section is chosen before any binding, so a view outside the four handled values
        // throws ArgumentOutOfRangeException here and none of the inputs below get bound.
        GetSecond().AddSection(ToTabSelection(GetFirst().Section()));
        BindingExtensions.Bind(GetFirst().ServerInput(), GetSecond().GetBands());
        BindingExtensions.Bind(GetFirst().HostInput(), GetSecond().GetMarginSettings());
        BindingExtensions.Bind(GetFirst().PortInput(), GetSecond().GetPaperSettings());
        BindingExtensions.Bind(GetFirst().DatabaseInput(), GetSecond().GetPageItems());
        BindingExtensions.Bind(GetFirst().FormatList(), GetSecond().GetDesignTools());
        BindingExtensions.Bind(GetFirst().StartupChoice(), GetSecond().GetPageSettings());
        BindingExtensions.Bind(GetFirst().LogFolderInput(), GetSecond().GetGridItems());
    }

    protected override void Detach()
    {
        // Resets the same seven inputs that LoadFromModel binds, in the same order.
        base.Detach();
        GetFirst().ServerInput().ResetState();
        GetFirst().HostInput().ResetState();
        GetFirst().PortInput().ResetState();
        GetFirst().DatabaseInput().ResetState();
        GetFirst().FormatList().ResetState();
        GetFirst().StartupChoice().ResetState();
        GetFirst().LogFolderInput().ResetState();
    }

    /// <summary>
    /// Maps each view to the tab of the same name, for example WorkspaceView.CqlEditor to
    /// TabSelection.CqlEditor.
    /// </summary>
    private static TabSelection ToTabSelection(WorkspaceView view)
    {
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
