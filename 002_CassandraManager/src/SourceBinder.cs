/// <summary>
/// Connects a named source to a schema writer. It subscribes to the source's ready event at
/// construction, and on each ready event writes the source's name and its fields, converted from
/// StringTriple to TextTriple, to the writer.
/// </summary>
internal sealed class SourceBinder
{
    private readonly INamedSource source;

    private readonly ISchemaWriter writer;

    public SourceBinder(INamedSource source, ISchemaWriter writer) {
        if (source == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324660166));
        }
        if (writer == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324660147));
        }
        this.source = source;
        this.source.AddReadyHandler(OnReady);
        this.writer = writer;
    }

    private void OnReady()
    {
        // Select is lazy, so fields are read and converted only as WriteTables enumerates them.
        writer.WriteTables(source.GetName(),
                    System.Linq.Enumerable.Select(source.GetFields(),
                        (StringTriple a) => ToTextTriple(a)));
    }

    private TextTriple ToTextTriple(StringTriple a)
    {
        return new TextTriple(a.Title(), a.Category(), a.Description());
    }
}
