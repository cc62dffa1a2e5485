/*
 * A menu item with a fixed icon and an embedded display name, enabled according to the nearest
 * document model or workbook at or above the sender.
 */
using System.Drawing;

internal sealed class SourceMatcher : MenuItem
{
    public SourceMatcher() : base(EmbeddedStringTable.GetString(1324729637))
    {
    }

    /// <summary>
    /// Walks up through GetParent starting from the sender itself. The first IDocumentModel or
    /// IWorkbook found decides through IsActive, and reaching the root returns false.
    /// </summary>
    public override bool CanAccept(IDocumentNode sender)
    {
        while (sender != null)
        {
            if (sender is IDocumentModel)
            {
                return ((IDocumentModel)sender).IsActive();
            }
            else if (sender is IWorkbook)
            {
                return ((IWorkbook)sender).IsActive();
            }
            else
            {
                sender = sender.GetParent();
            }
        }

        return false;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override Image GetIcon() => IconCatalog.fws();

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName() => EmbeddedStringTable.GetString(1324729621);
}
