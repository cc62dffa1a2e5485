/// <summary>
/// Menu item sink that activates the shell view it was built with, whatever node and item it
/// receives; a null view is rejected at construction.
/// </summary>
internal sealed class ChangeHandler2 : IItemSink
{
  private readonly IShellView shellView;

  public ChangeHandler2(IShellView shellView)
  {
    if (shellView == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692712));
    this.shellView = shellView;
  }

  public void Accept(IDocumentNode node, MenuItem item) => this.shellView.Activate();
}
