/*
 * Callback surface the running action uses to post status and poll stops.
 */
namespace ALRATO.MVP.ProcessModel.Model
{
    public interface IProgressActionManager
    {
        void SetStatusMessage(string message, bool isWarning);
        bool Stopping { get; }
    }
}
