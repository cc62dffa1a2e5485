/*
 * Binds a DevExpress ComboBoxEdit and an optional label through the base editor binding, and lets
 * the dropdown items be replaced as a whole.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;

internal sealed class TabComboBinding : EditorBinding2<string>, IStringListStore, ControlBinding, IValueStore<string>, IObservableSource
{
    private readonly ComboBoxEdit _source;

    public TabComboBinding(ComboBoxEdit comboBox, LabelControl label = null) : base(comboBox, label)
    {
        this._source = comboBox;
    }

    public void LoadItems(IEnumerable<string> items)
    {
        // Clearing and refilling happen inside BeginUpdate and EndUpdate, and finally makes sure
        // EndUpdate runs even if enumerating the items throws. A null sequence throws only after
        // the list has been cleared.
        this._source.Properties.Items.BeginUpdate();
        try
        {
            this._source.Properties.Items.Clear();
            foreach (string value in items)
            {
                this._source.Properties.Items.Add(value);
            }
        }
        finally
        {
            this._source.Properties.Items.EndUpdate();
        }
    }
}
