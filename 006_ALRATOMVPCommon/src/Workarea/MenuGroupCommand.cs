/*
 * Serves as the base for menu commands that act on a typed array of workarea items and whose
 * caption is set by subclasses through SetCaption.
 */
using System.Linq;
using SkiaSharp;

namespace ALRATO.MVPCommon.Workarea
{
	public abstract class MenuGroupCommand<T> : MenuCommand, IMenuGroupCommand<T> where T : class, IWorkareaItem
	{
		public T[] Items => myItems;

		public virtual void SetItems(IWorkareaItem[] items)
		{
			// Cast throws InvalidCastException if any item is not a T, and Items stays an empty
			// array until the first call.
			myItems = items.Cast<T>().ToArray();
		}

		/// <summary>
		/// Stays null until a subclass calls SetCaption.
		/// </summary>
		public override string Caption => myCaption;

		protected MenuGroupCommand(string commandName) : base(commandName)
		{
			myItems = new T[0];
		}

		protected void SetCaption(string caption)
		{
			myCaption = caption;
		}

		private T[] myItems;

		private string myCaption;
	}
}
