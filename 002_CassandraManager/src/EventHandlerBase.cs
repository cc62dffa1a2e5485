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

  /// <summary>
  /// Connection test: a node built on a copy of the options connects on the progress form's
  /// worker, then closes again; a failure reaches the form as its error.
  /// </summary>
  public void ApplyChanges(IDocumentController controller, ExportOptions3 options)
  {
    ExecutionResult state = new QueryTab(options.Copy(), controller, false, false).GetState();
    IFormController form = config.Resolve<IPropertyProvider>().GetSource();
    form.AttachForm(delegate (IStatusReporter reporter)
    {
      try
      {
        state.Begin();
      }
      finally
      {
        state.Reset();
      }
    });
  }
}
