/*
 * Names the four pages of the file export window: tables, export type, export options and log.
 */
namespace SolbeDex.Cassandra.Views
{
    public enum ExportFileViewPage
    {
        Tables1,
        ExportType2,
        ExportOptions3,
        Log4
    }
}
