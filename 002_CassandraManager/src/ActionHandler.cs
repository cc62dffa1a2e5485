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
  /// Opens the CQL dump of the keyspace above the node through its presenter, as the active view.
  /// </summary>
  public void Accept(IDocumentNode node, MenuItem item)
  {
    ITableView view = ((IResultPair<ITableView, IWorkspace>)this.config.Resolve<IModelViewBinder>()).GetFirst();
    view.AttachSource(NodeHelpers.FindLicenseAncestor(node));
    this.config.Resolve<IDesignSurface>().SetActiveControl(view);
  }
}
