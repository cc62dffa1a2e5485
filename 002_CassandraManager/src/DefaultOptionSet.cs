/// <summary>
/// Autocomplete entry built from two fixed embedded-table strings, with true as the third base
/// argument.
/// </summary>
internal sealed class DefaultOptionSet : AutocompleteEntry
{
	internal DefaultOptionSet()
		: base(EmbeddedStringTable.GetString(1324687396), EmbeddedStringTable.GetString(1324687364), true)
	{
	}
}
