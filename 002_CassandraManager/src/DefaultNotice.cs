/// <summary>
/// Token for the "$$" delimiter that encloses a function body; BlockParser does not split
/// statements between a pair of them.
/// </summary>
internal sealed class DefaultNotice : NamedEntity
{
	public DefaultNotice()
		: base("$$")
	{
	}
}
