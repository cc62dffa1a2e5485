/// <summary>
/// A named entity whose name is a single fixed string from the embedded table.
/// </summary>
internal sealed class StatusMessage : NamedEntity {
	public StatusMessage() : base(EmbeddedStringTable.GetString(1324731376)) {
	}
}
