/*
 * Declares the keyspace dialog: name, durable writes and a graph engine flag. Replication uses
 * either simple strategy with one replication factor or network topology strategy with a replica
 * count for each data center.
 */
using System.Collections.Generic;
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public delegate void CreateKeyspaceViewDataCentersChanged();

    public interface ICreateKeyspaceView : IDialogView
    {
        void SetEditMode(bool value);
        ITextViewControl KeyspaceName { get; }
        ICheckViewControl UseSimpleStrategy { get; }
        INumberViewControl ReplicationFactor { get; }
        ICheckViewControl UseNetworkTopologyStrategy { get; }
        /// <summary>
        /// The list is read and replaced as a whole, and the view raises DataCentersChanged to
        /// report changes to it.
        /// </summary>
        IEnumerable<KeyspaceViewDataCenter> DataCenters { get; set; }
        ICheckViewControl DurableWrites { get; }
        ICheckViewControl UseGraphEngine { get; }
        IButtonViewControl ShowCommand { get; }
        event CreateKeyspaceViewDataCentersChanged DataCentersChanged;
    }
}
