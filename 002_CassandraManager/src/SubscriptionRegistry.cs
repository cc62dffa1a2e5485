using System.Collections;

/// <summary>
/// Keeps which grid controller shows each query provider. An entry goes when its controller's view
/// closes or the provider is detached.
/// </summary>
internal sealed class SubscriptionRegistry : IChangeSink
{
	private readonly Hashtable registrations = new Hashtable();

	public void Attach(IQueryProvider provider, IDataGridController controller)
	{
		controller.AddViewHandler(new ViewHandler(this.OnViewClosed));
		this.registrations[provider] = controller;
	}

	public void Detach(IQueryProvider provider)
	{
		IDataGridController controller = (IDataGridController)this.registrations[provider];
		if (controller != null)
		{
			controller.RemoveViewHandler(new ViewHandler(this.OnViewClosed));
			this.registrations.Remove(provider);
		}
	}

	private void OnViewClosed(IViewItem view)
	{
		view.RemoveViewHandler(new ViewHandler(this.OnViewClosed));
		foreach (DictionaryEntry entry in new Hashtable(this.registrations))
		{
			if (entry.Value == view)
			{
				this.registrations.Remove(entry.Key);
			}
		}
	}
}
