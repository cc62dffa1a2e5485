/// <summary>
/// Menu item sink holding the AppConfig it resolves services from; a null config is rejected here.
/// On Accept it resolves IBindable3, casts it to a provider pair and shows that pair's view.
/// </summary>
internal sealed class ResourceHandler : IItemSink
{
  private readonly AppConfig config;

  public ResourceHandler(AppConfig config)
  {
    if (config == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692631));
    this.config = config;
  }

  // Opens the licence key dialog.
  public void Accept(IDocumentNode node, MenuItem item)
  {
    ((IProviderPair<INamedConnection, IListEditor>)config.Resolve<IBindable3>()).GetView().Show();
  }
}
