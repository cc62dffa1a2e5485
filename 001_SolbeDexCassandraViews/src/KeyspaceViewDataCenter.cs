/*
 * Holds a data center name and its replica count for the keyspace dialog. Both are fixed once
 * constructed, and the constructor does not validate them.
 */
namespace SolbeDex.Cassandra.Views
{
    public class KeyspaceViewDataCenter
    {
        #region Properties

        public string Name { get; private set; }

        public int ReplicaCount { get; private set; }

        #endregion

        #region Constructors

        public KeyspaceViewDataCenter(string name, int replicaCount)
        {
            Name = name;
            ReplicaCount = replicaCount;
        }

        #endregion
    }
}
