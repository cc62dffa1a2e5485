namespace SolbeDex.Cassandra.Views
{
    /// <summary>
    /// Kinds of file that the import wizard reads.
    /// </summary>
    public enum ImportFileViewFileType
    {
        Json,
        Csv,
        Excel
    }
}
