/// <summary>
/// NamedEntity with nothing added; it only passes on the name, which must be non-null.
/// </summary>
internal sealed class SimpleNamedEntity : NamedEntity
{
	public SimpleNamedEntity(string name)
		: base(name)
	{
	}
}
