/// <summary>
/// Named entity built with a fixed name from the string table.
/// </summary>
sealed class SecondaryAction : NamedEntity {
    public SecondaryAction() : base(EmbeddedStringTable.GetString(1324673698)) {
    }
}
