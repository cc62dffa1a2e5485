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

    // Reloads the tree so it shows the schema as it now stands.
    public void Reset()
    {
        this.config.Resolve<IProjectExplorer>().RefreshTree();
    }

    // The reloaded tree is built from the stored profiles, so there is no state to keep.
    public void Save()
    {
    }

    public void Restore()
    {
    }
}
