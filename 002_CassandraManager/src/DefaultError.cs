/// <summary>
/// A NamedEntity carrying a fixed message for when column details cannot be found.
/// </summary>
internal sealed class DefaultError : NamedEntity
{
	public DefaultError()
		: base("Column details could not be found.")
	{
	}
}
