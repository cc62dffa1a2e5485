/// <summary>
/// Shared default name, loaded once from the string table.
/// </summary>
internal class Defaults
{
    public static string DefaultName = EmbeddedStringTable.GetString(1324659175);
}
