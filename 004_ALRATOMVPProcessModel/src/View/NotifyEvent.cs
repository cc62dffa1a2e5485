/*
 * Parameterless notification delegate used by the view's OnClose event.
 */
namespace ALRATO.MVP.ProcessModel.View
{
    public delegate void NotifyEvent();
}
