/*
 * Autocomplete entry for a named identifier: the text it inserts is the CQL-quoted form of the
 * name, while the tooltip shows the raw name and matching accepts either form as a typed prefix.
 */
using System.Collections.Concurrent;
using System.Windows.Forms;
using Cassandra;
using FastColoredTextBoxNS;

internal class AutocompleteItem2 : ColoredAutocompleteItem
{
    private readonly string name;

    public AutocompleteItem2(string name, int imageIndex, System.Drawing.Color color) : base(CqlText.QuoteIdentifier(name), imageIndex, color, name)
    {
        ToolTipTitle = EmbeddedStringTable.GetString(1324693811);
        ToolTipText = name;
        this.name = name;
    }

    public override CompareResult Compare(string fragmentText)
    {
        // Matching ignores case and checks both the quoted Text and the raw name, so an unquoted
        // fragment still finds a quoted entry; a fragment already equal to Text hides the entry.
        if ((Text.StartsWith(fragmentText, System.StringComparison.InvariantCultureIgnoreCase) ||
             name.StartsWith(fragmentText, System.StringComparison.InvariantCultureIgnoreCase)) &&
            Text != fragmentText)
        {
            return CompareResult.VisibleAndSelected;
        }

        return CompareResult.Hidden;
    }
}
