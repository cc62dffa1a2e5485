/*
 * Binds a DevExpress bar edit item that must use a combo box editor, and lets callers replace the
 * entries in its drop-down list.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;

sealed class ComboBarItem : BarEditItemBinding<string>, IStringListStore, ControlBinding, IValueStore<string>, IObservableSource {
    public ComboBarItem(BarEditItem item) : base(item) {
        // make sure BarEditItem is a ComboBox.
        if (!(item.Edit is RepositoryItemComboBox)) {
            throw new ApplicationException(EmbeddedStringTable.GetString(1324645527));
        }
    }

    /// <summary>
    /// Replaces every entry. The try/finally ends the batch update even if enumerating values
    /// throws; an empty sequence leaves the list empty.
    /// </summary>
    public void LoadItems(IEnumerable<string> values) {
        RepositoryItemComboBox ri = (RepositoryItemComboBox) GetEditItem().Edit;
        ri.Items.BeginUpdate();
        try {
            ri.Items.Clear();
            foreach (string value in values) {
                ri.Items.Add(value);
            }
        }
        finally {
            ri.Items.EndUpdate();
        }
    }
}
