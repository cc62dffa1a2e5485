/// <summary>
/// A NamedEntity whose name is whatever message the caller passes in.
/// </summary>
internal sealed class MessageError : NamedEntity
{
	public MessageError(string message)
		: base(message)
	{
	}
}
