/*
 * Lets a menu command receive the workarea items it acts on, while the covariant generic form
 * exposes them as a typed array.
 */
namespace ALRATO.MVPCommon.Workarea
{
	public interface IMenuGroupCommand
	{
		void SetItems(IWorkareaItem[] items);
	}

	public interface IMenuGroupCommand<out T> : IMenuGroupCommand where T : class, IWorkareaItem
	{
		T[] Items { get; }
	}
}
