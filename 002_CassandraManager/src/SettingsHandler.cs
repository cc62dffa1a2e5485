/// <summary>
/// Item sink that keeps the app config; a null config is rejected.
/// </summary>
internal sealed class SettingsHandler : IItemSink
{
  private readonly AppConfig config;

  public SettingsHandler(AppConfig config)
  {
    if (config == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692285));
    this.config = config;
  }

  /// <summary>
  /// Its entry (GenericItem) carries the About form's caption: shows the About form.
  /// </summary>
  public void Accept(IDocumentNode node, MenuItem item)
  {
    config.Resolve<IDocumentSource>().Activate();
  }
}
