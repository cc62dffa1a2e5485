using System;

internal sealed class ConfigResetter : IResettable
{
    private readonly AppConfig config;

    /// <summary>
    /// Only keeps the config reference; a null config throws.
    /// </summary>
    public ConfigResetter(AppConfig config)
    {
        if (config == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704314));
        }
        this.config = config;
    }
}
