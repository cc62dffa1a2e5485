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

  // Restores the settings from a backup file the user picks. No entry carries its key (the
  // options group's label is the same text, and a group only lists its items).
  public void Accept(IDocumentNode node, MenuItem item)
  {
    config.Resolve<IDisposable2>().Dispose();
  }
}
