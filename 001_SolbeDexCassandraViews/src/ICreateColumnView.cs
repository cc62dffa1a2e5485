/*
 * Declares the column dialog: column name and type, plus static, partition-key and clustering-key
 * flags. SetEditMode and SetNewTableMode let the presenter switch the dialog between its modes.
 */
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface ICreateColumnView : IDialogView
    {
        void SetEditMode(bool editMode);
        void SetNewTableMode(bool newTableMode);
        ITextViewControl ColumnName { get; }
        ITextViewControl ColumnType { get; }
        ICheckViewControl Static { get; }
        ICheckViewControl ClusteringKey { get; }
        ICheckViewControl PartitionKey { get; }
        IButtonViewControl AddAndContinueCommand { get; }
        IButtonViewControl ShowCommand { get; }
    }
}
