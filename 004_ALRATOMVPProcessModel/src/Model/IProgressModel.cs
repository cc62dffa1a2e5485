/*
 * Contract for a model that runs one progress action and reports its lifecycle through events.
 * Callers configure abort and auto-close before Start, and the view side calls CloseRequest to ask
 * for a stop or a close.
 */
using System.Threading.Tasks;

namespace ALRATO.MVP.ProcessModel.Model
{
    public interface IProgressModel
    {
        Task Start(ProgressAction progressAction);
        void CloseRequest();
        bool AllowAbort { get; set; }
        bool CloseOnSuccess { get; set; }
        bool IsAborted { get; }
        event ProgressModelShowViewDelegate OnShowView;
        event ProgressModelNotifyDelegate OnStopping;
        event ProgressModelNotifyDelegate OnFinished;
        event ProgressModelMessageDelegate OnMessage;
        event ProgressModelErrorDelegate OnError;
        event ProgressModelNotifyDelegate OnClose;
    }
}
