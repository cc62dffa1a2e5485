/*
 * Runs a caller-supplied action as a separate task while a view is shown, and turns the outcome
 * into events. Start captures the caller's synchronization context and raises OnShowView, then
 * waits for the action. After it ends, Start raises OnError, OnFinished and possibly OnClose.
 * CloseRequest either closes at once or only flags a stop, which the action reads through
 * Stopping.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ALRATO.MVP.ProcessModel.Model;

public class ProgressModel : IProgressModel, IProgressActionManager
{
    private ProgressModelShowViewDelegate? onShowView;
    private ProgressModelNotifyDelegate? onStopping;
    private ProgressModelNotifyDelegate? onFinished;
    private ProgressModelMessageDelegate? onMessage;
    private ProgressModelErrorDelegate? onError;
    private ProgressModelNotifyDelegate? onClose;
    private bool isFinished;
    private Exception? processError;
    private bool stopping;
    private bool allowAbort;
    private bool closeOnSuccess;
    private bool isStatusMessageError;
    private bool isAborted;
    private SynchronizationContext? callerContext;

    public async Task Start(ProgressAction progressAction)
    {
        isAborted = false;
        stopping = false;
        isFinished = false;
        processError = null;
        isStatusMessageError = false;
        // Kept so SetStatusMessage can send messages from the worker task back to the thread that
        // called Start.
        callerContext = SynchronizationContext.Current!;

        // A handler must be subscribed before Start; its task is awaited only at the end, so the
        // view stays up while the action runs.
        var showViewTask = onShowView!();
        try
        {
            // Exceptions from the action are stored, not rethrown, so they reach listeners only
            // through OnError.
            await Task.Factory.StartNew(() => progressAction(this));
        }
        catch (Exception e)
        {
            processError = e;
        }
        isFinished = true;
        isAborted = stopping;
        if (processError != null) onError?.Invoke(processError);
        onFinished?.Invoke();
        // Closes when aborted, or on a clean success with CloseOnSuccess set; e.g. CloseOnSuccess
        // true plus one warning leaves the view open.
        if (isAborted || (processError == null && closeOnSuccess && !isStatusMessageError)) onClose?.Invoke();
        await showViewTask;
    }

    public void CloseRequest()
    {
        // Closing while still running marks the run as stopping, so Start later reports it
        // aborted; closing after it finished leaves stopping false.
        if (allowAbort || isFinished)
        {
            stopping = !isFinished;
            onClose!();
        }
        else
        {
            // Without abort permission, only the flag is set; the action must poll Stopping, and
            // Start closes once it returns.
            stopping = true;
            onStopping!();
        }
    }

    void IProgressActionManager.SetStatusMessage(string message, bool isWarning)
    {
        // With no message handler, the message is dropped and no warning is recorded.
        if (onMessage == null) return;
        // Send is synchronous, so the worker waits until the caller's thread has handled the
        // message.
        if (callerContext != SynchronizationContext.Current)
        {
            //This method might called by another thread.
            callerContext!.Send(_ =>
            {
                SetStatusMessage(message, isWarning);
            }, null);
        }
        else
        {
            SetStatusMessage(message, isWarning);
        }
    }

    private void SetStatusMessage(string message, bool isWarning)
    {
        if (isWarning) isStatusMessageError = true;
        onMessage!(message, isWarning);
    }


    public bool AllowAbort
    {
        get => allowAbort;
        set => allowAbort = value;
    }

    public bool CloseOnSuccess
    {
        get => closeOnSuccess;
        set => closeOnSuccess = value;
    }

    public bool IsAborted => isAborted;


    public event ProgressModelShowViewDelegate OnShowView
    {
        add => onShowView += value;
        remove => onShowView -= value;
    }

    public event ProgressModelNotifyDelegate OnStopping
    {
        add => onStopping += value;
        remove => onStopping -= value;
    }

    public event ProgressModelNotifyDelegate OnFinished
    {
        add => onFinished += value;
        remove => onFinished -= value;
    }

    public event ProgressModelMessageDelegate OnMessage
    {
        add => onMessage += value;
        remove => onMessage -= value;
    }

    public event ProgressModelErrorDelegate OnError
    {
        add => onError += value;
        remove => onError -= value;
    }

    public event ProgressModelNotifyDelegate OnClose
    {
        add => onClose += value;
        remove => onClose -= value;
    }

    bool IProgressActionManager.Stopping => stopping;
}
