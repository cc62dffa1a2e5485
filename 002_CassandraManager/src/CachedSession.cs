/*
 * Menu sink that puts one shared list view on the design surface. The view is taken from the first
 * item of the pair that the resolved controller returns, and is then reset. Later calls only
 * re-activate it.
 */
using Cassandra;

using System;

internal sealed partial class CachedSession : IItemSink
{
	private readonly AppConfig config;
	private readonly IDesignSurface surface;
	/// <summary>
	/// Static, so every instance shares one view. The handler added in Accept sets it back to null,
	/// so the next Accept builds a fresh view.
	/// </summary>
	private static IListView listView;
	#region Constructors and Destructors

	public CachedSession (AppConfig config, IDesignSurface surface)
	{
		if (config == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324692598));
		}

		if (surface == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324692579));
		}

		this.config = config;
		this.surface = surface;
	}

	#endregion

	// One start page is shared: it is created on first use, through its presenter, and brought
	// forward afterwards.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		if (listView == null)
		{
			listView = ((IResultPair<IListView, IFormContext>)config.Resolve<ISyncController>()).GetFirst();
			listView.AddViewHandler(new ViewHandler(closed => listView = null));
			listView.Reset();
		}
		surface.SetActiveControl(listView);
	}
}
