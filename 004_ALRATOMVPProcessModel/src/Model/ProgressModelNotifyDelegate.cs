/*
 * Parameterless handler signature for stopping, finished and close notifications.
 */
namespace ALRATO.MVP.ProcessModel.Model
{
    public delegate void ProgressModelNotifyDelegate();
}
