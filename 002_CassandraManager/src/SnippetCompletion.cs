/*
 * Autocomplete entry that first runs the base insertion, then matches an embedded pattern
 * case-insensitively against text from FastColoredTextRanges.GetTextBelowSelection. On a match, it
 * moves the caret past the match, inserts an embedded string unless a space precedes the caret,
 * and reopens the snippet menu.
 */
using System.Text.RegularExpressions;

using FastColoredTextBoxNS;

internal sealed class SnippetCompletion : AutocompleteItem2
{
    private readonly string text;

    internal SnippetCompletion(string text, int imageIndex, System.Drawing.Color color) : base(text, imageIndex, color)
    {
        this.text = text;
    }

    public override void OnSelected(FastColoredTextBoxNS.AutocompleteMenu popupMenu, FastColoredTextBoxNS.SelectedEventArgs e)
    {
        base.OnSelected(popupMenu, e);
        e.Tb.BeginUpdate();
        e.Tb.Selection.BeginUpdate();
        try
        {
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(FastColoredTextRanges.GetTextBelowSelection(e.Tb, 3), EmbeddedStringTable.GetString(1324702738), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // When there is no match, the finally block still ends both updates, but the snippet
            // menu is not shown.
            if (!match.Success)
            {
                return;
            }

            FastColoredTextBoxNS.Place place = e.Tb.Selection.Start;
            // New caret offset is the old offset plus the match length. For example, a caret at
            // offset 10 and a 4-character match give an empty selection at 14.
            int position = e.Tb.PlaceToPosition(place) + match.Value.Length;
            place = e.Tb.PositionToPlace(position);
            e.Tb.Selection = new FastColoredTextBoxNS.Range(e.Tb, place, place);
            if (e.Tb.Selection.CharBeforeStart != ' ')
            {
                e.Tb.InsertText(EmbeddedStringTable.GetString(1324675284));
            }
        }
        finally
        {
            e.Tb.Selection.EndUpdate();
            e.Tb.EndUpdate();
        }

        popupMenu.ShowSnippets();
    }
}
