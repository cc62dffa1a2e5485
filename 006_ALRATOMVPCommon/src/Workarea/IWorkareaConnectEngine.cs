/*
 * Splits connecting into two roles: an engine that connects, refreshes and disconnects while
 * reporting messages through an event, and an item that creates such an engine and accepts one
 * back to update its own connection state.
 */
namespace ALRATO.MVPCommon.Workarea
{
	public interface IWorkareaConnectEngine
	{
		void Connect();

		void Refresh();

		void Disconnect();

		event WorkareaConnectEngineStateMessage OnStateMessage;
	}

	public interface IWorkareaConnectableItem
	{
		IWorkareaConnectEngine CreateConnectEngine();

		void Disconnect();

		void UpdateConnectionState(IWorkareaConnectEngine connectEngine);

		bool Connected { get; }
	}
}
