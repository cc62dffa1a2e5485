/// <summary>
/// A labeled item whose label is fixed from the embedded string table.
/// </summary>
internal sealed class ConfigurationLoader : LabeledItem2
{
    internal ConfigurationLoader(): base(EmbeddedStringTable.GetString(1324704751))
    {
    }
}
