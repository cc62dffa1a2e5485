/*
 * Defines two menu items. One is a base that shows a caller-given display name with a fixed icon,
 * and the other builds its display name from its label and description.
 */
using System.Drawing;

internal abstract class LabelledImageBase : MenuItem
{
    private readonly string displayName;

    /// <summary>
    /// The base class receives a default name, and the given name is kept only for display.
    /// </summary>
    protected LabelledImageBase(string name)
        : base(Defaults.DefaultName)
    {
        displayName = name;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override Image GetIcon() => Images.GetImage20();

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName() => displayName;
}

internal sealed class LabelledPairItem : TitledItem
{
    public LabelledPairItem(string label, string description)
        : base(EmbeddedStringTable.GetString(1324662702), label, description)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override Image GetIcon() => Images.GetImage15();

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName()
    {
        // If either part is empty, a fixed embedded text is shown instead of the combined text.
        if (Label() == string.Empty || Description() == string.Empty)
        {
            return EmbeddedStringTable.GetString(1324662666);
        }
        else
        {
            return $"{EmbeddedStringTable.GetString(1324662687)}{Label()}{EmbeddedStringTable.GetString(1324662285)}{Description()}";
        }
    }
}
