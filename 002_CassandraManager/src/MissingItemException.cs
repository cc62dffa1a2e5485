/// <summary>
/// Exception whose message places the node's name between two fixed strings.
/// </summary>
internal sealed class MissingItemException : System.Exception
{
    public MissingItemException(IDocumentNode node) : base(EmbeddedStringTable.GetString(1324659293) + node.GetName() + EmbeddedStringTable.GetString(1324659218))
    {
    }
}
