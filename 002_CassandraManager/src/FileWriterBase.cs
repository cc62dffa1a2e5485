using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Base for file writers that create a fresh file and write a header before any rows.
/// </summary>
internal abstract class FileWriterBase : IArrayBinder
{
    private string[] items;

    private CqlType[] columnTypes;

    private bool overwrite;

    private readonly string filePath;

    private FileStream stream;

    public abstract void LoadItems(List<object> values);

    protected abstract void WriteHeader(FileStream output);

    protected FileWriterBase(string path)
    {
        filePath = path ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324726379));
    }

    public virtual void Close()
    {
        stream?.Close();
        stream = null;
    }

    /// <summary>
    /// An existing file is either deleted or rejected; CreateNew then fails if the file reappears
    /// in between.
    /// </summary>
    public void Open()
    {
        if (File.Exists(filePath))
        {
            if (GetOverwrite())
            {
                File.Delete(filePath);
            }
            else
            {
                throw new Exception(EmbeddedStringTable.GetString(1324726356) + filePath + EmbeddedStringTable.GetString(1324726336));
            }
        }
        else
        {
            PathUtil.EnsureDirectory(filePath);
        }
        stream = new FileStream(filePath, FileMode.CreateNew);
        WriteHeader(stream);
    }

    [SpecialName]
    public string[] GetItems()
    {
        return items;
    }

    [SpecialName]
    public void SetItems(string[] values)
    {
        items = values;
    }

    [SpecialName]
    public CqlType[] GetOptionsArray()
    {
        return columnTypes;
    }

    [SpecialName]
    public void SetOptionsArray(CqlType[] types)
    {
        columnTypes = types;
    }

    internal bool GetOverwrite()
    {
        return overwrite;
    }

    internal void SetOverwrite(bool value)
    {
        overwrite = value;
    }
}
