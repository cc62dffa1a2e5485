/// <summary>
/// Item sink that keeps the app config; a null config is rejected.
/// </summary>
internal sealed class ActionHandler : IItemSink
{
  private readonly AppConfig config;

  public ActionHandler(AppConfig config)
  {
    if (config == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324729666));
    this.config = config;
  }

  /// <summary>
  /// Opens the keyspace dialog on the model above the node; AttachModel shows it.
  /// </summary>
  public void Accept(IDocumentNode node, MenuItem item)
  {
    ((IProviderPair<IFileSink, IEntryEditor>)this.config.Resolve<IBoundView>()).GetView().AttachModel(NodeHelpers.FindLicenseAncestor(node));
  }
}
