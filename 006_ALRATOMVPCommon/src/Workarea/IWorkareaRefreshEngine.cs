/*
 * Works like the connect pair but for refreshing: an engine refreshes and reports messages, and
 * the item turns a finished engine into a sequence of changed items.
 */
namespace ALRATO.MVPCommon.Workarea
{
	public interface IWorkareaRefreshEngine
	{
		void Refresh();

		event WorkareaRefreshEngineStateMessage OnStateMessage;
	}

	public interface IWorkareaRefreshableItem
	{
		IWorkareaRefreshEngine CreateRefreshEngine();

    System.Collections.Generic.IEnumerable<WorkareaChangedItem> UpdateRefreshState(IWorkareaRefreshEngine refreshEngine);
	}
}
