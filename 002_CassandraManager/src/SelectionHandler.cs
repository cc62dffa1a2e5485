/*
 * Menu sink that loads the workbook found above the chosen node together with the nearest model
 * ancestor. Nothing happens when the node has no workbook ancestor.
 */
using System;

internal sealed class SelectionHandler : IItemSink
{
    private readonly IWorkbookLoader _loader;

    public SelectionHandler(IWorkbookLoader loader)
    {
        _loader = loader ?? throw new ArgumentNullException(nameof(loader));
    }

    public void Accept(IDocumentNode node, MenuItem item)
    {
        IWorkbook workbook = NodeHelpers.FindProductAncestor(node);
        if (workbook != null)
        {
            IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
            _loader.Load(workbook, model);
        }
    }
}
