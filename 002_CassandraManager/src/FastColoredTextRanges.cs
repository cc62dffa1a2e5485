/*
 * Finds text spans near a caret in a FastColoredTextBox. GetFragmentRange runs from a start point
 * up to `maxLineBefore` lines back, to the start of the fragment that GetFragment finds at the
 * caret for `endChar`. The selection variants pass `Selection.Start` as the caret.
 * GetTextBelowSelection reads forward instead, up to `maxLineAfter` lines.
 */
using System;
using System.Windows.Forms;
using FastColoredTextBoxNS;

internal static class FastColoredTextRanges {
    public static Range GetFragmentRange(FastColoredTextBox t, Place lastPlace, string endChar, int maxLineBefore) {
        Place p0 = lastPlace.iLine - maxLineBefore <= t.Range.Start.iLine ? t.Range.Start : new Place(0, lastPlace.iLine - maxLineBefore);
        Range rc = t.GetRange(lastPlace, lastPlace).GetFragment(endChar);
        // Ending at the fragment's start leaves the fragment out; with no fragment, the range ends
        // at the caret.
        Place p1 = (rc.IsEmpty == false) ? rc.Start : lastPlace;
        return t.GetRange(p0, p1);
    }

    public static string GetFragmentText(FastColoredTextBox t, Place lastPlace, string endChar, int maxLineBefore) {
        return GetFragmentRange(t, lastPlace, endChar, maxLineBefore).Text;
    }

    public static Range GetSelectionFragmentRange(FastColoredTextBox t, string endChar, int maxLineBefore) {
        Place cp = t.Selection.Start;
        return GetFragmentRange(t, cp, endChar, maxLineBefore);
    }

    public static string GetSelectionFragmentText(FastColoredTextBox t, string endChar, int maxLineBefore) {
        Place cp = t.Selection.Start;
        return GetFragmentText(t, cp, endChar, maxLineBefore);
    }

    public static string GetTextBelowSelection(FastColoredTextBox t, int maxLineAfter) {
        Place cp = t.Selection.Start;
        // The end clamps to the document end once the window reaches the last line; otherwise it
        // is column 0 of the line `maxLineAfter` lines down.
        Place rp = (cp.iLine + maxLineAfter >= t.Range.End.iLine) ? t.Range.End : new Place(0, cp.iLine + maxLineAfter);
        Range rc = t.GetRange(t.Selection.Start, rp);
        return rc.Text;
    }
}
