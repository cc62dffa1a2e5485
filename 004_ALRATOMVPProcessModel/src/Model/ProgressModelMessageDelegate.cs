/*
 * Handler signature for a status message and its warning flag.
 */
namespace ALRATO.MVP.ProcessModel.Model
{
    public delegate void ProgressModelMessageDelegate(string message, bool isWarning);
}
