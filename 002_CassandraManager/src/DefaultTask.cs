/// <summary>
/// A NamedEntity whose only content is a name read from the embedded string table.
/// </summary>
internal sealed class DefaultTask : NamedEntity {
    public DefaultTask() : base(EmbeddedStringTable.GetString(1324731086)) {
    }
}
