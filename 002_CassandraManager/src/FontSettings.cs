/*
 * Holds the font to use as the DevExpress default appearance font, starting from the current
 * default.
 */
using DevExpress.Utils;
using System.ComponentModel;
using System.Drawing;

internal sealed class FontSettings : Component
{
    private Font _font;

    public FontSettings()
    {
        this._font = AppearanceObject.DefaultFont;
    }

    public Font GetFont()
    {
        return this._font;
    }

    public void SetFont(Font value)
    {
        // The test compares references, so setting the same Font instance again does nothing.
        if ((object)this.GetFont() == (object)value)
        {
            return;
        }
        this._font = value;
        // The new font is always stored, but it reaches the global appearance only when
        // IsProcessRunning returns true.
        if (!AppEnvironment.IsProcessRunning())
        {
            return;
        }
        this.ApplyFont();
    }

    private void ApplyFont()
    {
        if (this.GetFont() == null)
        {
            return;
        }
        // Exceptions here are swallowed, so a failed apply still leaves the new font stored.
        try
        {
            AppearanceObject.DefaultFont = this.GetFont();
            AppearanceDefault.Control.Font = this.GetFont();
            AppearanceObject.DefaultMenuFont = this.GetFont();
        }
        catch
        {
        }
    }
}
