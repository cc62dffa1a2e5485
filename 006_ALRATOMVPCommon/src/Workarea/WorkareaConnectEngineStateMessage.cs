/*
 * Declares the callback a connect engine uses to send a message marked as an error or not.
 */
namespace ALRATO.MVPCommon.Workarea
{
	public delegate void WorkareaConnectEngineStateMessage(string message, bool isError);
}
