using System;

internal sealed class ShellHost : IHost
{
    private readonly IShellView shell;
    private readonly IViewHandler view;

    /// <summary>
    /// Handlers are wired for both directions: shell events update the view, and view events write
    /// back to the shell.
    /// </summary>
    public ShellHost(IShellView shell, IViewHandler view)
    {
        if (shell == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660033));
        }
        if (view == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660042));
        }
        this.shell = shell;
        this.shell.AddShowHandler(new ReportHandler2(this.OnShellStateChanged));
        this.shell.AddShutdownHandler(new ShutdownHandler(this.OnShellShutdown));
        this.view = view;
        this.view.AddSaveHandler(new CloseHandler3(this.OnSave));
        this.view.AddRefreshHandler(new CloseHandler3(this.OnRefresh));
        this.view.AddScopeHandler(new ContextHandler(this.OnScopeAdded));
    }

    /// <summary>
    /// Copies the title, document, settings, progress and busy state into the view before launching
    /// it, so the view starts from the shell's current state.
    /// </summary>
    public void Launch()
    {
        this.view.SetTitle(this.shell.GetTitle());
        this.view.SetDocument(this.shell.GetDocument());
        IViewHandler target = this.view;
        TransferState state = new TransferState();
        state.SetOffset(this.shell.GetSettings().GetOffset());
        state.SetLimit(this.shell.GetSettings().GetLimit());
        state.SetPosition(this.shell.GetSettings().GetPosition());
        state.SetEnabled(this.shell.GetSettings().IsEnabled());
        state.SetLabel(this.shell.GetSettings().GetLabel());
        state.SetTotal(this.shell.GetSettings().GetTotal());
        state.SetTarget(this.shell.GetSettings().GetTarget());
        state.SetPriority(this.shell.GetSettings().GetPriority());
        target.SetTransferState(state);
        this.view.SetProgress(this.shell.GetProgress());
        this.view.SetBusy(this.shell.IsBusy());
        this.view.Launch();
    }

    public IShellView GetShell()
    {
        return this.shell;
    }

    public IViewHandler GetConfig()
    {
        return this.view;
    }

    private void OnRefresh()
    {
        this.view.MarkRecord(this.shell.GetActiveNode());
        this.shell.Activate();
    }

    /// <summary>
    /// Writes every transfer setting back to the shell settings before closing, which mirrors the
    /// copy made in Launch.
    /// </summary>
    private void OnSave()
    {
        TransferState state = this.view.GetTransferState();
        this.shell.GetSettings().SetOffset(state.GetOffset());
        this.shell.GetSettings().SetLimit(state.GetLimit());
        this.shell.GetSettings().SetPosition(state.GetPosition());
        this.shell.GetSettings().SetEnabled(state.IsEnabled());
        this.shell.GetSettings().SetLabel(state.GetLabel());
        this.shell.GetSettings().SetTotal(state.GetTotal());
        this.shell.GetSettings().SetTarget(state.GetTarget());
        this.shell.GetSettings().SetPriority(state.GetPriority());
        this.shell.Close();
    }

    private void OnScopeAdded(MenuItem item)
    {
        this.shell.AddPanel(item);
    }

    private void OnShellStateChanged(ReportInfo state)
    {
        switch (state)
        {
            case ReportInfo.Activated:
                this.view.MarkRecord(this.shell.GetActiveNode());
                return;
            // Removal uses new delegates for the same target and method; delegate equality lets
            // these match the ones registered in the constructor. The view is detached only after
            // all handlers are gone.
            case ReportInfo.Closed:
                this.shell.RemoveShowHandler(new ReportHandler2(this.OnShellStateChanged));
                this.shell.RemoveShutdownHandler(new ShutdownHandler(this.OnShellShutdown));
                this.view.RemoveSaveHandler(new CloseHandler3(this.OnSave));
                this.view.RemoveRefreshHandler(new CloseHandler3(this.OnRefresh));
                this.view.RemoveScopeHandler(new ContextHandler(this.OnScopeAdded));
                this.view.Detach();
                return;
            case ReportInfo.Deactivated:
                return;
            default:
                // Any state other than the three handled ones throws.
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324660023));
        }
    }

    /// <summary>
    /// Refreshes status text, progress and busy state in the view when the shell shuts down.
    /// </summary>
    private void OnShellShutdown()
    {
        this.GetConfig().SetStatusText(this.GetShell().GetStatusText());
        this.GetConfig().SetProgress(this.GetShell().GetProgress());
        this.GetConfig().SetBusy(this.shell.IsBusy());
    }
}
