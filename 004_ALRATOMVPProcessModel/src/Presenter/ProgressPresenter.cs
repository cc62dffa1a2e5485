/*
 * Wires one progress model to one view. The constructor subscribes to every model event and to the
 * view's close event. Model events are forwarded to matching view calls, and a close from the view
 * becomes a model close request. When the model raises OnClose, the presenter closes the view and
 * detaches all handlers, ending the pairing.
 */
using System;
using System.Threading.Tasks;
using ALRATO.MVP.ProcessModel.Model;
using ALRATO.MVP.ProcessModel.View;

namespace ALRATO.MVP.ProcessModel.Presenter;

public class ProgressPresenter : IProgressPresenter
{
    private readonly IProgressModel model;
    private readonly IProgressView view;

    public ProgressPresenter(IProgressModel model, IProgressView view)
    {
        // Both arguments are required; a null throws before any event is subscribed.
        if (model == null) throw new ArgumentNullException(nameof(model));
        if (view == null) throw new ArgumentNullException(nameof(view));

        this.model = model;
        this.view = view;

        this.model.OnError += Model_OnError;
        this.model.OnFinished += Model_OnFinished;
        this.model.OnMessage += Model_OnMessage;
        this.model.OnShowView += Model_OnShowView;
        this.model.OnStopping += Model_OnStopping;
        this.model.OnClose += Model_OnClose;
        this.view.OnClose += View_OnClose;
    }

    private void View_OnClose()
    {
        this.model.CloseRequest();
    }

    private void Model_OnClose()
    {
        // Detached first, so a close event raised while the view closes is not routed back to the
        // model.
        view.OnClose -= View_OnClose;
        view.CloseView();
        this.model.OnError -= Model_OnError;
        this.model.OnFinished -= Model_OnFinished;
        this.model.OnMessage -= Model_OnMessage;
        this.model.OnShowView -= Model_OnShowView;
        this.model.OnStopping -= Model_OnStopping;
        this.model.OnClose -= Model_OnClose;
    }

    private void Model_OnStopping()
    {
        view.SetStopping();
    }

    private async Task Model_OnShowView()
    {
        // Passes AllowAbort to the view; Start awaits this task before it completes.
        await view.ShowView(model.AllowAbort);
    }

    private void Model_OnMessage(string message, bool isWarning)
    {
        view.SetStatusMessage(message,isWarning);
    }

    private void Model_OnFinished()
    {
        view.SetFinished();
    }

    private void Model_OnError(Exception e)
    {
        view.SetError(e);
    }

    public IProgressModel Model => model;
}
