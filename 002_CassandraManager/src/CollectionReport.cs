/*
 * A list item that, when constructed, takes the given name into its label. After each Process call
 * it relabels itself with the count of items it holds, and it reports the delete icon and the Del
 * display mode.
 */
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views;

internal sealed class CollectionReport : ItemListBase<IGridRowRecord>
{
    internal CollectionReport(string name) 
        : base(EmbeddedStringTable.GetString(1324735676))
    {
        this.SetLabel(EmbeddedStringTable.GetString(1324662344) + name + EmbeddedStringTable.GetString(1324735658));
    }

    public override void Process(IDocumentNode[] nodes)
    {
        base.Process(nodes);
        // Runs after base.Process, so Items() already holds the items from this call and the label
        // shows their count.
        this.SetLabel($"{EmbeddedStringTable.GetString(1324735015)}{this.Items().Length}{EmbeddedStringTable.GetString(1324735624)}");
    }

    #region 外观
    [SpecialName]
    public override System.Drawing.Image GetIcon()
    {
        return IconCatalog.GetDeleteIcon();
    }
    [SpecialName]
    public override ActionMode GetDisplayMode()
    {
        return ActionMode.Del;
    }
    #endregion
}
