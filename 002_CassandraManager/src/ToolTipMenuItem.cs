/*
 * Autocomplete entry that also carries a tooltip title, an image index and a text colour, and
 * always passes false for the base flag.
 */
using System.Drawing;

internal sealed class ToolTipMenuItem : AutocompleteEntry
    {
        public ToolTipMenuItem(string text, string menuText, string toolTipTitle, int imageIndex, Color foreColor) : base(text, menuText, false)
        {
            ToolTipTitle = toolTipTitle;
            ImageIndex = imageIndex;
            ForeColor = foreColor;
        }

        public override string ToString()
        {
            // Prefers MenuText; otherwise it flattens Text onto one line and strips three fixed
            // substrings.
            return this.MenuText ?? base.Text.Replace('\n', ' ').Replace(EmbeddedStringTable.GetString(1324633054), string.Empty).Replace(EmbeddedStringTable.GetString(1324673722), string.Empty).Replace(EmbeddedStringTable.GetString(1324673698), string.Empty);
        }
    }
