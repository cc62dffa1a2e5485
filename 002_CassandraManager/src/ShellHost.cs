/*
 * Connects a shell to a view. The constructor subscribes to events on both, and Launch copies the
 * shell's title, document, project state, progress and busy flag into the view and then activates
 * it. When the view is closing, OnSave writes its transfer state back into the project state and
 * closes the shell; when it has closed, the shell's active node is pushed to the view. When the
 * shell reports Closed, all five subscriptions are removed and the view is deactivated.
 */
using System;

internal sealed class ShellHost : IHost
{
    private readonly IShellView shell;
    private readonly IViewHandler view;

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
        // Unsubscribing later uses new delegates to the same methods on this instance, which works
        // because delegate removal matches by target and method.
        this.shell.AddShowHandler(new ReportHandler2(this.OnShellStateChanged));
        this.shell.AddShutdownHandler(new ShutdownHandler(this.OnShellShutdown));
        this.view = view;
        this.view.AddClosing(new CloseHandler3(this.OnSave));
        this.view.AddClosed(new CloseHandler3(this.OnRefresh));
        this.view.AddContextHandler(new ContextHandler(this.OnScopeAdded));
    }

    public void Launch()
    {
        this.view.SetTitle(this.shell.GetTitle());
        this.view.SetItems(this.shell.GetDocument());
        IViewHandler target = this.view;
        TransferState state = new TransferState();
        // Fields are paired as offset with the first count, limit with the second, position with
        // the fourth and total with the third. OnSave must use the same pairing, or values would
        // move between fields on every open and close.
        state.SetOffset(this.shell.GetProjectState().GetFirstCount());
        state.SetLimit(this.shell.GetProjectState().GetSecondCount());
        state.SetPosition(this.shell.GetProjectState().GetFourthCount());
        state.SetEnabled(this.shell.GetProjectState().IsEnabled());
        state.SetLabel(this.shell.GetProjectState().GetText());
        state.SetTotal(this.shell.GetProjectState().GetThirdCount());
        state.SetTarget(this.shell.GetProjectState().GetData());
        state.SetPriority(this.shell.GetProjectState().GetLevel());
        target.SetTransferState(state);
        this.view.SetProgress(this.shell.GetProgress());
        // The view's cancel button is enabled only while the shell reports that it is busy.
        this.view.SetCancelEnabled(this.shell.IsBusy());
        this.view.Activate();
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
        // Runs after the view has closed: the view takes the shell's current active node, and then
        // the shell is activated.
        this.view.SetDocument(this.shell.GetActiveNode());
        this.shell.Activate();
    }

    private void OnSave()
    {
        // Runs while the view is closing, so the state is copied back before the shell is closed.
        TransferState state = this.view.GetTransferState();
        this.shell.GetProjectState().SetFirstCount(state.GetOffset());
        this.shell.GetProjectState().SetSecondCount(state.GetLimit());
        this.shell.GetProjectState().SetFourthCount(state.GetPosition());
        this.shell.GetProjectState().SetEnabled(state.IsEnabled());
        this.shell.GetProjectState().SetText(state.GetLabel());
        this.shell.GetProjectState().SetThirdCount(state.GetTotal());
        this.shell.GetProjectState().SetData(state.GetTarget());
        this.shell.GetProjectState().SetLevel(state.GetPriority());
        this.shell.Close();
    }

    private void OnScopeAdded(MenuItem item)
    {
        this.shell.AddPanel(item);
    }

    private void OnShellStateChanged(ReportInfo state)
    {
        // Activated syncs the view's document, Deactivated does nothing, and any other value
        // throws.
        switch (state)
        {
            case ReportInfo.Activated:
                this.view.SetDocument(this.shell.GetActiveNode());
                return;
            case ReportInfo.Closed:
                this.shell.RemoveShowHandler(new ReportHandler2(this.OnShellStateChanged));
                this.shell.RemoveShutdownHandler(new ShutdownHandler(this.OnShellShutdown));
                this.view.RemoveClosing(new CloseHandler3(this.OnSave));
                this.view.RemoveClosed(new CloseHandler3(this.OnRefresh));
                this.view.RemoveContextHandler(new ContextHandler(this.OnScopeAdded));
                this.view.Deactivate();
                return;
            case ReportInfo.Deactivated:
                return;
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324660023));
        }
    }

    private void OnShellShutdown()
    {
        // On a shutdown notice the view receives the status text as a log line, and its progress
        // and cancel state are refreshed.
        this.GetConfig().AppendLog(this.GetShell().GetStatusText());
        this.GetConfig().SetProgress(this.GetShell().GetProgress());
        this.GetConfig().SetCancelEnabled(this.shell.IsBusy());
    }
}
