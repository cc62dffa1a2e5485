/*
 * Declares the index dialog: the index name, class and field choices, and option text. Four check
 * boxes choose whether to index a collection's keys, values, entries or full value, and a button
 * shows the command.
 */
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface ICreateIndexView : IDialogView
    {
        void SetEditMode(bool editMode);
        ITextViewControl IndexName { get; }
        IComboEditViewControl ClassName { get; }
        IComboEditViewControl FieldName { get; }
        ITextViewControl Options { get; }
        ICheckViewControl KeysIndex { get; }
        ICheckViewControl ValuesIndex { get; }
        ICheckViewControl EntriesIndex { get; }
        ICheckViewControl FullIndex { get; }
        IButtonViewControl ShowCommand { get; }
    }
}
