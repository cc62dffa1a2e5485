/// <summary>
/// Item sink that keeps the app config; a null config is rejected.
/// </summary>
internal sealed class FeedHandler : IItemSink
{
  private readonly AppConfig config;

  public FeedHandler(AppConfig config)
  {
    if (config == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324729867));
    this.config = config;
  }

  // Registered under the help group's label: a group only lists its items, so picking it does
  // nothing.
  public void Accept(IDocumentNode node, MenuItem item)
  {
  }
}
