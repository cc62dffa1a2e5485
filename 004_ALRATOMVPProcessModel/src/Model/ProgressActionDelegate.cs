/*
 * Work run by Start; it receives the manager for status messages and stop checks.
 */
namespace ALRATO.MVP.ProcessModel.Model
{
    public delegate void ProgressAction(IProgressActionManager actionManager);
}
