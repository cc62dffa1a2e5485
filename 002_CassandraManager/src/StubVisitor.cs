/// <summary>
/// Ignores the node and menu item and calls the context help launcher with null and 580.
/// </summary>
internal sealed class StubVisitor : IItemSink {
    public void Accept(IDocumentNode node, MenuItem item) {
        HelpLauncher.ShowContextHelp(null, 580);
    }
}
