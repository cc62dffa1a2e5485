/*
 * Binds a text value to a toolbar edit item. The constructor refuses any item whose editor is not
 * a text edit, and all other behavior comes from the base binding.
 */
using System;
using System.Net.Sockets;

internal sealed class TextBarEditor : BarEditItemBinding<string>, ControlBinding, IValueStore<string>, IObservableSource
{
    public TextBarEditor(DevExpress.XtraBars.BarEditItem pItem)
        : base(pItem)
    {
        if (!(pItem.Edit is DevExpress.XtraEditors.Repository.RepositoryItemTextEdit))
        { 
            throw new System.ApplicationException(EmbeddedStringTable.GetString(1324645420));
        }
    } 

}
