/*
 * Implements the open and close steps of the SyncHost write run for one file path: OnOpen creates
 * the file stream and writer, subclasses write each document through GetStreamWriter, and OnClose
 * flushes and closes both. Format and time zone kind start as ExcelFormat.Default and UTC.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// Base class for exporters that write documents to a file.
/// </summary>
internal abstract class ExporterBase : SyncHost
{
    private Encoding encoding;
    private bool append;
    private TimeZoneKind timeKind;
    private ExcelFormat format;
    private readonly string path;
    private FileStream fileStream;
    private StreamWriter streamWriter;

    protected ExporterBase(string path)
    {
        if (path == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324675590));
        }
        this.path = path;
        SetFormat(ExcelFormat.Default);
        SetTimeKind(TimeZoneKind.Utc);
    }

    protected override void OnOpen()
    {
        // FileMode.CreateNew throws when the file exists, so an existing file is deleted first
        // only when the append flag is set; otherwise the path must not already exist.
        if (GetAppend() && File.Exists(path))
        {
            File.Delete(path);
        }
        fileStream = new FileStream(path, FileMode.CreateNew);
        // The writer takes GetEncoding, which has no default here and is virtual so subclasses can
        // supply one.
        streamWriter = new StreamWriter(fileStream, GetEncoding());
    }

    protected override void OnClose()
    {
        // Flushes first so buffered text reaches the file; the null checks let OnClose run when
        // the stream or writer was never created.
        if (streamWriter != null)
        {
            streamWriter.Flush();
            streamWriter.Close();
        }
        fileStream?.Close();
    }

    public virtual Encoding GetEncoding()
    {
        return encoding;
    }

    public virtual void SetEncoding(Encoding value)
    {
        encoding = value;
    }

    public bool GetAppend()
    {
        return append;
    }

    public void SetAppend(bool value)
    {
        append = value;
    }

    public TimeZoneKind GetTimeKind()
    {
        return timeKind;
    }

    public void SetTimeKind(TimeZoneKind value)
    {
        timeKind = value;
    }

    public ExcelFormat GetFormat()
    {
        return format;
    }

    public void SetFormat(ExcelFormat value)
    {
        format = value;
    }

    protected StreamWriter GetStreamWriter()
    {
        return streamWriter;
    }
}
