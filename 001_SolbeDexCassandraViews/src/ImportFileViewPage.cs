namespace SolbeDex.Cassandra.Views
{
    /// <summary>
    /// Wizard pages for importing a file; the suffix gives the step order.
    /// </summary>
    public enum ImportFileViewPage
    {
        FileType1,
        FileOptions2,
        FileColumns3,
        ImportOptions4,
        Log5
    }
}
