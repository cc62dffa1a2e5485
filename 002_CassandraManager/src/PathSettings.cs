/// <summary>
/// Holds four folder settings. Data and cache folders both default to the user's ApplicationData
/// folder, and log and temp folders default to the same embedded string. Accept writes all four
/// into a property bag under four fixed keys, and Notify reads them back. The data folder comes
/// from GetString with no fallback, while the other three use GetText with their current value as
/// fallback, so a missing entry keeps the previous value. Notify doesn't read version.
/// SetDataFolderFromFile and SetCacheFolderFromFile store the directory of a file path, for example
/// "C:\db\x.cql" gives "C:\db". A bare name such as "x.cql" yields an empty directory and leaves
/// the folder unchanged.
/// </summary>
internal sealed class PathSettings : IPageSink
{
    private string dataFolder;

    private string cacheFolder;

    private string logFolder;

    private string tempFolder;

    public PathSettings()
    {
        SetDataFolder(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData));
        SetCacheFolder(GetDataFolder());
        SetLogFolder(EmbeddedStringTable.GetString(1324667557));
        SetTempFolder(EmbeddedStringTable.GetString(1324667557));
    }

    public void Accept(IPropertyBag bag)
    {
        bag.SetText(EmbeddedStringTable.GetString(1324728801), GetDataFolder(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324728789), GetCacheFolder(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324728778), GetLogFolder(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324728742), GetTempFolder(), false);
    }

    public void Notify(IValueParser parser, int version)
    {
        SetDataFolder(parser.GetString(EmbeddedStringTable.GetString(1324728801), false));
        SetCacheFolder(parser.GetText(EmbeddedStringTable.GetString(1324728789), GetCacheFolder(), false));
        SetLogFolder(parser.GetText(EmbeddedStringTable.GetString(1324728778), GetLogFolder(), false));
        SetTempFolder(parser.GetText(EmbeddedStringTable.GetString(1324728742), GetTempFolder(), false));
    }

    public string GetDataFolder()
    {
        return dataFolder;
    }

    public void SetDataFolder(string value)
    {
        dataFolder = value;
    }

    public string GetCacheFolder()
    {
        return cacheFolder;
    }

    public void SetCacheFolder(string value)
    {
        cacheFolder = value;
    }

    public string GetLogFolder()
    {
        return logFolder;
    }

    public void SetLogFolder(string value)
    {
        logFolder = value;
    }

    public string GetTempFolder()
    {
        return tempFolder;
    }

    public void SetTempFolder(string value)
    {
        tempFolder = value;
    }

    public void SetDataFolderFromFile(string fileName)
    {
        string directory = System.IO.Path.GetDirectoryName(fileName);
        if (directory != string.Empty)
        {
            SetDataFolder(directory);
        }
    }

    public void SetCacheFolderFromFile(string fileName)
    {
        string directory = System.IO.Path.GetDirectoryName(fileName);
        if (directory != string.Empty)
        {
            SetCacheFolder(directory);
        }
    }
}
