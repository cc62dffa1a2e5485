internal sealed partial class SearchableTreePanel
{
    /// <summary>
    /// Host callbacks; each stays null until a handler is added.
    /// </summary>
    private KeyHandler focusHandler;
    private ItemActivatedHandler activateHandler;
    private RecordsHandler selectionHandler;

    private static SearchableTreePanel instance;
}
