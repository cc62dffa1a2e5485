/// <summary>
/// Holds configuration for import work; config must not be null.
/// </summary>
internal sealed class ImportContext : IItemSink
{
    private readonly AppConfig config;

    public ImportContext(AppConfig config) {
        if (config == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324729604));
        }
        this.config = config;
    }
}
