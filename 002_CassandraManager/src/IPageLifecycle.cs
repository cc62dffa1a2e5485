/// <summary>
/// Source of autocomplete entries for a table or keyspace name.
/// </summary>
internal interface IPageLifecycle
{
	System.Collections.Generic.IEnumerable<KeyEntryInfo> GetAutocompleteItems(string name);
}
