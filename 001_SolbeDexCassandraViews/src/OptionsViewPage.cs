namespace SolbeDex.Cassandra.Views
{
    /// <summary>
    /// Pages of the options dialog, passed to OpenAtPage.
    /// </summary>
    public enum OptionsViewPage
    {
        Preferences,
        TableEditor,
        CqlEditor,
        DataView
    }
}
