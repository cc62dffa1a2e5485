/// <summary>
/// Supplies a fixed palette to ColorSource consumers by returning a named system colour for each
/// role. The disabled role is the one exception and gets a custom colour. Nothing is computed or
/// stored besides that custom colour.
/// </summary>
internal sealed class ThemeColors : ColorSource
{
    /// <summary>
    /// A fully opaque colour with red 50, green 168 and blue 142.
    /// </summary>
    private readonly System.Drawing.Color customColor = System.Drawing.Color.FromArgb(byte.MaxValue, 50, 168, 142);

    public ThemeColors()
    {
    }

    /// <summary>
    /// Background and foreground both delegate to GetShadow, so all three roles return SteelBlue.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetBackground()
    {
        return this.GetShadow();
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetForeground()
    {
        return this.GetShadow();
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetShadow()
    {
        return System.Drawing.Color.SteelBlue;
    }

    /// <summary>
    /// Border and text share Green, and highlight and selection share Blue, so the roles within
    /// each pair cannot be told apart by colour.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetBorder()
    {
        return System.Drawing.Color.Green;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetHighlight()
    {
        return System.Drawing.Color.Blue;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetAccent()
    {
        return System.Drawing.Color.Maroon;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetText()
    {
        return System.Drawing.Color.Green;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetHover()
    {
        return System.Drawing.Color.Magenta;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetSelection()
    {
        return System.Drawing.Color.Blue;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Drawing.Color GetDisabled()
    {
        return this.customColor;
    }
}
