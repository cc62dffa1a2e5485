/// <summary>
/// Named entity built with a fixed name from the string table.
/// </summary>
sealed class PrimaryAction : NamedEntity {
    public PrimaryAction() : base(EmbeddedStringTable.GetString(1324675710)) {
    }
}
