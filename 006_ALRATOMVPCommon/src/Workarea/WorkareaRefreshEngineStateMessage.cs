/*
 * Declares the callback a refresh engine uses to send a message marked as an error or not.
 */
namespace ALRATO.MVPCommon.Workarea
{
	public delegate void WorkareaRefreshEngineStateMessage(string message, bool isError);
}
