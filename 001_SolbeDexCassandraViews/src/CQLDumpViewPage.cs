/*
 * Names the two pages a CQL dump window can switch between.
 */
namespace SolbeDex.Cassandra.Views
{
    public enum CQLDumpViewPage
    {
        ObjectsPage,
        LogPage
    }
}
