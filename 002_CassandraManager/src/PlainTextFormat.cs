/// <summary>
/// Autocomplete entry preset with two embedded strings and its flag set to true.
/// </summary>
internal sealed class PlainTextFormat : AutocompleteEntry
{
    internal PlainTextFormat() : base(EmbeddedStringTable.GetString(1324695379), EmbeddedStringTable.GetString(1324695375), true)
    {
    }
}
