using System.Collections;

/// <summary>
/// Keeps which grid controller shows each query provider. An entry goes when its controller's view
/// closes.
/// </summary>
internal sealed class SubscriptionRegistry : IChangeSink
{
	// Static, as the sinks are resolved anew each time and must share one table.
	private static readonly Hashtable registrations = new Hashtable();
	private readonly AppConfig config;
	private readonly IDesignSurface designSurface;

	public SubscriptionRegistry(AppConfig config, IDesignSurface designSurface)
	{
		this.config = config;
		this.designSurface = designSurface;
	}

	public void Attach(IQueryProvider provider, IDataGridController controller)
	{
		controller.AddViewHandler(new ViewHandler(this.OnViewClosed));
		registrations[provider] = controller;
	}

	/// <summary>
	/// A provider with an open grid gets that grid activated; otherwise a new one is bound to it.
	/// </summary>
	public void Execute(IQueryProvider provider)
	{
		IDataGridController controller = (IDataGridController)registrations[provider];
		if (controller == null)
		{
			// The presenter pairs the new grid with its view; adding the provider shows both.
			controller = ((IResultPair<IDataGridController, IEditorView2>)this.config.Resolve<IPresenter3>()).GetFirst();
			Attach(provider, controller);
			controller.AddProvider(provider);
		}
		this.designSurface.SetActiveControl(controller);
	}

	private void OnViewClosed(IViewItem view)
	{
		view.RemoveViewHandler(new ViewHandler(this.OnViewClosed));
		foreach (DictionaryEntry entry in new Hashtable(registrations))
		{
			if (entry.Value == view)
			{
				registrations.Remove(entry.Key);
			}
		}
	}
}
