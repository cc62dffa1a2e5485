using System.Drawing;

/// <summary>
/// Represent a menu item without an image.
/// </summary>
internal sealed class NullImageHandler : MenuItem
{
    /// <summary>
    /// Initializes a new instance of the NullImageHandler class.
    /// </summary>
    public NullImageHandler() : base(EmbeddedStringTable.GetString(1324662498))
    {
    }

    /// <summary>
    /// The item is offered for every node.
    /// </summary>
    public override bool CanAccept(IDocumentNode node)
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsCheckable()
    {
        return false;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override Image GetIcon()
    {
        // The item has no icon, which is why it is represented without an image.
        return null;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324662488);
    }
}
