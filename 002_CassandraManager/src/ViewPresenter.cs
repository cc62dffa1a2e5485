/*
 * Pairs each view on a design surface with its panel host on a toolbar model. A view-to-host
 * Hashtable turns surface events into toolbar calls and toolbar events back into surface calls.
 * The constructor attaches the handlers, and Register and Unregister keep the surface, toolbar and
 * map in step.
 */
using System;
using System.Collections;
using System.Linq;

internal sealed class ViewPresenter : IAcceptor {
	private readonly IDesignSurface surface;
	private readonly IToolbarModel toolbar;
	private readonly System.Collections.Hashtable viewMap;
	/// <summary>
	/// Holds whichever presenter was constructed last.
	/// </summary>
	private static ViewPresenter instance;

	public ViewPresenter(IDesignSurface surface, IToolbarModel toolbar) {
		this.surface = surface ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324660450));
		this.toolbar = toolbar ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324660463));
		instance = this;
		this.surface.AddTickHandler(new TickHandler(OnActiveControlChanged));
		BindingExtensions2.BindTo(this.surface.GetPropertyItems(), this.toolbar.GetGroups());
		// Any change reported on the toolbar's buttons clears the surface selection; separators
		// start a surface edit and menus end one.
		this.toolbar.GetButtons().AddSubscriber(new ItemNotifier((INodeSource source) => {
			this.surface.ClearSelection();
		} ));
		this.toolbar.GetSeparators().AddSubscriber(new ItemNotifier(OnSeparatorsChanged));
		this.toolbar.GetMenus().AddSubscriber(new ItemNotifier(OnMenusChanged));
		this.toolbar.AddGroup(new ContextHandler3(HighlightView));
		this.toolbar.AddMenu(new ItemHandler2(ActivateView));
		viewMap = new System.Collections.Hashtable();
	}

	private void HighlightView(IPanelHost host) {
		surface.Highlight(FindView(host));
	}

	/// <summary>
	/// Scans every map entry for the view whose host is this one; First throws
	/// InvalidOperationException when no registered view has it.
	/// </summary>
	private IViewItem FindView(IPanelHost host) {
		return System.Linq.Enumerable.First<object>(System.Linq.Enumerable.Select<System.Collections.DictionaryEntry, object>(
			System.Linq.Enumerable.Where<System.Collections.DictionaryEntry>(
				System.Linq.Enumerable.Cast<System.Collections.DictionaryEntry>((System.Collections.IEnumerable) viewMap),
				(System.Collections.DictionaryEntry entry) => entry.Value == (object) host),
			(System.Collections.DictionaryEntry entry) => entry.Key)) as IViewItem;
	}

	private void ActivateView(IPanelHost host) {
		surface.SetActiveControl(FindView(host));
	}

	public void Register(IViewItem view, IPanelHost host) {
		surface.AddControl(view);
		toolbar.AddButton(host);
		// Hashtable.Add throws ArgumentException when this view is already registered.
		viewMap.Add(view, host);
		view.AddViewClosed(new ViewHandler((IViewItem closed) => {
			IPanelHost closedHost = (IPanelHost) viewMap[closed];
			toolbar.AddSeparator(closedHost);
		} ));
	}

	public void Unregister(IViewItem view) {
		// The Hashtable indexer returns null for an unknown view, so unregistering one does
		// nothing.
		IPanelHost host = (IPanelHost) viewMap[view];
		if (host != null) {
			toolbar.RemoveSeparator(host);
			surface.RemoveControl(view);
			viewMap.Remove(view);
		}
	}

	private void OnSeparatorsChanged(INodeSource source) {
		surface.BeginEdit();
	}

	private void OnMenusChanged(INodeSource source) {
		surface.EndEdit();
	}

	/// <summary>
	/// A null active control is passed on as a null host; an active control missing from the map
	/// also yields null.
	/// </summary>
	private void OnActiveControlChanged() {
		if (surface.GetActiveControl() == null) {
			toolbar.RemoveButton(null);
			return;
		}

		IPanelHost host = (IPanelHost) viewMap[surface.GetActiveControl()];
		toolbar.RemoveButton(host);
	}
}
