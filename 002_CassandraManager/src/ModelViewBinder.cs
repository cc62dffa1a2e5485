/// <summary>
/// Binds a table view to its workspace: each view source or panel is wired to one workspace part,
/// and four view events are forwarded to workspace calls.
/// </summary>
internal sealed class ModelViewBinder : PresenterBase<ITableView, IWorkspace>, IModelViewBinder, IResultPair<ITableView, IWorkspace>
{
    public ModelViewBinder(ITableView view, IWorkspace workspace, IAcceptor acceptor) : base(view, workspace, acceptor)
    {
        // The pairing is positional rather than by name (editor panel to left pane, bottom panel
        // to ribbon, filter panel to command bar), so reordering or renaming these lines silently
        // rewires the layout.
        BindingExtensions2.BindTo(GetFirst().GetTitleSource(), GetSecond().GetHeader());
        BindingExtensions2.BindTo(GetFirst().GetHeaderSource(), GetSecond().GetStatusBar());
        BindingExtensions2.BindTo(GetFirst().GetDetailSource(), GetSecond().GetFooter());
        BindingExtensions2.BindTo(GetFirst().GetSummarySource(), GetSecond().GetPanels());
        BindingExtensions.Bind(GetFirst().GetSettings(), GetSecond().GetSettings());
        BindingExtensions.Bind(GetFirst().GetGridModel(), GetSecond().GetGridModel());
        BindingExtensions.Bind(GetFirst().GetEditorPanel(), GetSecond().GetLeftPane());
        BindingExtensions.Bind(GetFirst().GetLeftPanel(), GetSecond().GetRightPane());
        BindingExtensions.Bind(GetFirst().GetRightPanel(), GetSecond().GetBottomPane());
        BindingExtensions.Bind(GetFirst().GetTopPanel(), GetSecond().GetTopPane());
        BindingExtensions.Bind(GetFirst().GetBottomPanel(), GetSecond().GetRibbon());
        BindingExtensions.Bind(GetFirst().GetStatusPanel(), GetSecond().GetStatusArea());
        BindingExtensions.Bind(GetFirst().GetSearchPanel(), GetSecond().GetFilterArea());
        BindingExtensions.Bind(GetFirst().GetFilterPanel(), GetSecond().GetCommandBar());
        // Every handler added here has a matching removal in OnRelease; adding one here without
        // adding it there keeps this binder reachable from the view after release.
        GetFirst().AddValidatingHandler(new NotifyHandler(OnValidating));
        GetFirst().AddValidatedHandler(new NotifyHandler(OnValidated));
        GetFirst().AddChangedHandler(new ChangeHandler(OnMenuModelChanged));
        GetFirst().AddMouseHandler(new ValueChangeHandler(OnPanelVisibilityChanged));
        // Run once by hand so the workspace theme matches the current session state before the
        // first change event arrives.
        OnMenuModelChanged();
    }

    private void OnPanelVisibilityChanged(string panelName, bool visible)
    {
        GetSecond().SetPanelVisible(panelName, visible);
    }

    /// <summary>
    /// States other than Disconnected and Connected fall through and leave the current theme as it
    /// is.
    /// </summary>
    private void OnMenuModelChanged()
    {
        switch (GetFirst().GetMenuModel())
        {
            case SessionState.Disconnected:
                GetSecond().ApplyTheme(PanelView.Disconnected);
                return;
            case SessionState.Connected:
                GetSecond().ApplyTheme(PanelView.Connected);
                return;
        }
    }

    private void OnValidating()
    {
        GetSecond().Layout();
    }

    private void OnValidated()
    {
        GetSecond().CompleteLayout();
    }

    /// <summary>
    /// Unbinds the same fourteen view members that the constructor bound, then removes the four
    /// handlers.
    /// </summary>
    protected override void Detach()
    {
        GetFirst().GetTitleSource().Unbind();
        GetFirst().GetHeaderSource().Refresh();
        GetFirst().GetDetailSource().Refresh();
        GetFirst().GetSummarySource().Refresh();
        GetFirst().GetSettings().Unbind();
        GetFirst().GetGridModel().Unbind();
        GetFirst().GetEditorPanel().Unbind();
        GetFirst().GetLeftPanel().Unbind();
        GetFirst().GetRightPanel().Unbind();
        GetFirst().GetTopPanel().Unbind();
        GetFirst().GetBottomPanel().Unbind();
        GetFirst().GetStatusPanel().Unbind();
        GetFirst().GetSearchPanel().Unbind();
        GetFirst().GetFilterPanel().Unbind();
        // Each removal builds a new delegate; removal matches it to the stored one by target and
        // method, not by object identity.
        GetFirst().RemoveValidatingHandler(new NotifyHandler(OnValidating));
        GetFirst().RemoveValidatedHandler(new NotifyHandler(OnValidated));
        GetFirst().RemoveChangedHandler(new ChangeHandler(OnMenuModelChanged));
        GetFirst().RemoveMouseHandler(new ValueChangeHandler(OnPanelVisibilityChanged));
    }

    /// <summary>
    /// Intentionally empty: all syncing happens through the bindings and handlers set up in the
    /// constructor.
    /// </summary>
    protected override void Synchronize()
    {
    }
}
