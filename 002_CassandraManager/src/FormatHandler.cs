using DevExpress.XtraBars;

/// <summary>
/// Provides a UI component to display some information at runtime
/// </summary>
internal sealed class FormatHandler : MenuItem
{
    /// <summary>
    /// Constructs a new instance of the <see cref="FormatHandler"/> class
    /// </summary>
    public FormatHandler() : base(EmbeddedStringTable.GetString(1324734937))
    {
    }

    /// <summary>
    /// Determines if this page supports the given connection detail
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public override bool CanAccept(IDocumentNode node)
    {
        // The page is offered only for nodes that have an active-license ancestor.
        return NodeHelpers.HasActiveLicenseAncestor(node);
    }

    /// <summary>
    /// The image representing this page
    /// </summary>
    public override System.Drawing.Image GetIcon()
    {
        return IconCatalog.GetHandlerIcon();
    }

    /// <summary>
    /// The text/title of the page
    /// </summary>
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324734920);
    }
}
