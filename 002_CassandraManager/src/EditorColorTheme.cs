/*
 * Fixed color palette in which every role returns a constant; background, foreground and shadow
 * all share the salmon value.
 */
using System.Drawing;

internal sealed class EditorColorTheme : ColorSource
{
    /// <summary>
    /// Every field uses alpha 255, so none of these colors blends with what lies beneath it.
    /// </summary>
    private readonly Color _salmon = Color.FromArgb(255, 214, 157, 133);
    private readonly Color _blue = Color.FromArgb(255, 86, 156, 214);
    private readonly Color _paleYellow = Color.FromArgb(255, 220, 220, 170);
    private readonly Color _green = Color.FromArgb(255, 87, 166, 74);
    private readonly Color _pink = Color.FromArgb(255, 244, 153, 255);
    private readonly Color _teal = Color.FromArgb(255, 78, 201, 176);
    private readonly Color _darkTeal = Color.FromArgb(255, 50, 168, 142);

    internal override Color GetBackground() => GetShadow();

    internal override Color GetForeground() => GetShadow();

    internal override Color GetShadow() => _salmon;

    /// <summary>
    /// Uses the framework's named green, not the _green field, which is used for text.
    /// </summary>
    internal override Color GetBorder() => Color.Green;

    internal override Color GetHighlight() => _blue;

    internal override Color GetAccent() => _paleYellow;

    internal override Color GetText() => _green;

    internal override Color GetHover() => _pink;

    internal override Color GetSelection() => _teal;

    internal override Color GetDisabled() => _darkTeal;
}
