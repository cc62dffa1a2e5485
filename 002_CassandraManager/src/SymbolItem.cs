/*
 * An autocomplete item that inserts the quoted form of a symbol name and keeps the raw name for
 * matching. A tooltip is set only for a non-empty description, with an extra string-table suffix
 * when showImage is true, and the image index is applied only then.
 */
using System;
using System.Drawing;
using FastColoredTextBoxNS;

/// <summary>
/// An autocomplete entry for a symbol of the query editor.
/// </summary>
internal sealed class SymbolItem : ColoredAutocompleteItem
{
    private readonly string name;

    public SymbolItem(string name, string description, bool showImage, int priority, Color color, int imageIndex) : base(CqlText.QuoteIdentifier(name), priority, color, name)
    {
        if (description != string.Empty)
        {
            ToolTipTitle = EmbeddedStringTable.GetString(1324701438);
            ToolTipText = name + EmbeddedStringTable.GetString(1324675284) + description + (showImage ? EmbeddedStringTable.GetString(1324701418) : string.Empty);
        }
        if (showImage)
        {
            ImageIndex = imageIndex;
        }
        this.name = name;
    }

    public override CompareResult Compare(string fragmentText)
    {
        // Matches when the quoted text or the raw name starts with the fragment, ignoring case; a
        // fragment exactly equal to the full text hides the item, while one differing only in case
        // still shows.
        if (Text.StartsWith(fragmentText, StringComparison.InvariantCultureIgnoreCase) || name.StartsWith(fragmentText, StringComparison.InvariantCultureIgnoreCase))
        {
            if (Text != fragmentText)
            {
                return CompareResult.VisibleAndSelected;
            }
        }
        return CompareResult.Hidden;
    }
}
