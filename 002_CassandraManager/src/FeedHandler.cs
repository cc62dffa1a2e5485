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

  // Restores the settings from a backup file the user picks.
  public void Accept(IDocumentNode node, MenuItem item)
  {
    config.Resolve<IDisposable2>().Dispose();
  }
}
