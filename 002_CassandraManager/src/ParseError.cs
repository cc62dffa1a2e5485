/// <summary>
/// A named entity whose name is the parse message it was given.
/// </summary>
internal sealed class ParseError : NamedEntity
{
    public ParseError(string message)
    : base(message)
    {
    }
}
