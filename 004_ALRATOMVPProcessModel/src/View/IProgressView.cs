/*
 * Contract for the progress view the presenter drives; OnClose carries the close request back to
 * the model.
 */
using System;
using System.Threading.Tasks;

namespace ALRATO.MVP.ProcessModel.View
{
    public interface IProgressView
    {
        Task ShowView(bool allowAbort);
        void CloseView();
        void SetStatusMessage(string message, bool isWarning);
        void SetError(Exception e);
        void SetStopping();
        void SetFinished();
        event NotifyEvent OnClose;
    }
}
