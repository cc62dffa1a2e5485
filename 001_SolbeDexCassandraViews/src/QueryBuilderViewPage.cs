namespace SolbeDex.Cassandra.Views
{
    /// <summary>
    /// Pages of the query builder: the builder, its CQL text and the data it returns.
    /// </summary>
    public enum QueryBuilderViewPage
    {
        Builder,
        CQL,
        Data
    }
}
