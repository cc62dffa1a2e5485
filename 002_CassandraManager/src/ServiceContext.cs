using System;

/// <summary>
/// Holds the configuration; a null one is rejected at construction.
/// </summary>
internal sealed class ServiceContext : IItemSink
{
    private readonly AppConfig config;

    public ServiceContext(AppConfig appConfig)
    {
        config = appConfig ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704305));
    }
}
