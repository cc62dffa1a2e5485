/// <summary>
/// Autocomplete entry offering "*" (every column) after a table name.
/// </summary>
internal sealed class DefaultDialog : AutocompleteEntry
{
	internal DefaultDialog()
		: base("*", "All columns", true)
	{
	}
}
