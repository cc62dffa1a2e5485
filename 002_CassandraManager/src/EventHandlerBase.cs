/// <summary>
/// Change applier that keeps the app config; a null config is rejected.
/// </summary>
internal sealed class EventHandlerBase : IChangeApplier
{
  private readonly AppConfig config;

  public EventHandlerBase(AppConfig config)
  {
    if (config == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324704285));
    this.config = config;
  }
}
