/*
 * Names the three pages of the database copy window: keyspaces, destination and log.
 */
namespace SolbeDex.Cassandra.Views
{
    public enum CopyDatabaseViewPage
    {
        Keyspaces1,
        Destination2,
        Log3
    }
}
