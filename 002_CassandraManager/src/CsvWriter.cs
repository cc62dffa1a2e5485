using System;

/// <summary>
/// Writes rows as delimited text, quoting any field that contains a delimiter, quote, comma, double
/// quote, CR or LF.
/// </summary>
internal sealed class CsvWriter : FileWriterBase
{
    private bool m_writeHeader;
    private System.IO.StreamWriter m_writer;
    private char[] m_delimeterArray;
    private System.Text.Encoding m_encoding = System.Text.Encoding.UTF8;
    private bool m_writeColumnHeadersToFile = true;
    private char m_textQualifier = '"';
    private char m_delimiter = ',';
    private string m_columnSeparator = EmbeddedStringTable.GetString(1324675686);

    /// <summary>
    /// CSV Export Writer
    /// </summary>
    /// <param name="filePath">The file path.</param>
    internal CsvWriter(string filePath) : base(filePath)
    {
    }

    /// <summary>
    /// Writes the row to disk.
    /// </summary>
    /// <param name="row">The row.</param>
    public override void LoadItems(System.Collections.Generic.List<object> row)
    {
        // The separator goes before every row except the first, so the file never ends with a
        // trailing separator.
        if (m_writeHeader)
        {
            m_writeHeader = false;
        }
        else
        {
            // When a header line was written the flag is already cleared, so the first data row is
            // also preceded by a separator.
            m_writer.Write(RecordSeparator());
        }

        for (int ii = 0; ii < row.Count; ii ++)
        {
            if (ii != 0)
            {
                m_writer.Write(Delimiter());
            }

            string sItem = CqlLiteralFormatter.FormatValue(row[ii]);
            // Fields are scanned against the character set built when the file opened; changing
            // the delimiter or quote afterwards does not affect it.
            if (sItem.IndexOfAny(m_delimeterArray) != -1)
                sItem = TextUtil.QuoteWith(sItem, QuoteChar());

            m_writer.Write(sItem);
        }
    }

    /// <summary>
    /// Closes this CSV File Writer (disposes of any open streams).
    /// </summary>
    public override void Close()
    {
        // Close tolerates a writer that was never opened.
        if (m_writer != null)
        {
            m_writer.Close();
        }

        base.Close();
    }

    /// <summary>
    /// Called when the CSV Writer is opened. Used to build the header if required.
    /// </summary>
    /// <param name="stream">The file stream.</param>
    protected override void WriteHeader(System.IO.FileStream stream)
    {
        m_writeHeader = true;
        // Comma and double quote stay in the set even with other delimiter or quote choices, so
        // such fields are always quoted.
        m_delimeterArray = new char[] { Delimiter(), QuoteChar(), '\r', '\n', ',', '"' };
        // The encoding in effect at open time is used; later SetEncoding calls do not change this
        // file.
        m_writer = new System.IO.StreamWriter(stream, Encoding());

        if (WriteHeader())
            WriteColumnHeaders();
    }

    /// <summary>
    /// Writes an optional header line to file.
    /// </summary>
    private void WriteColumnHeaders()
    {
        for (int ii = 0; ii < GetItems().Length; ii++)
        {
            if (ii != 0)
                m_writer.Write(Delimiter());

            string sValue = GetItems()[ii];
            if (sValue.IndexOfAny(m_delimeterArray) != -1)
                sValue = TextUtil.QuoteWith(sValue, QuoteChar());

            m_writer.Write(sValue);
        }

        // Clears the first-row flag so the first data row starts with a record separator after the
        // header.
        m_writeHeader = false;
    }

    /// <summary>
    /// Gets the encoding to be used.
    /// </summary>
    internal System.Text.Encoding Encoding()
    {
        return m_encoding;
    }

    /// <summary>
    /// Sets the encoding to be used.
    /// </summary>
    internal void SetEncoding(System.Text.Encoding value)
    {
        m_encoding = value;
    }

    /// <summary>
    /// Whether column headers are written to file.
    /// </summary>
    internal bool WriteHeader()
    {
        return m_writeColumnHeadersToFile;
    }

    internal void SetWriteHeader(bool value)
    {
        m_writeColumnHeadersToFile = value;
    }

    /// <summary>
    /// The character (single) used to qualify a text field.
    /// </summary>
    internal char QuoteChar()
    {
        return m_textQualifier;
    }

    internal void SetQuoteChar(char value)
    {
        m_textQualifier = value;
    }

    /// <summary>
    /// The character (single) used as the CSV delimeter field.
    /// </summary>
    internal char Delimiter()
    {
        return m_delimiter;
    }

    internal void SetDelimiter(char value)
    {
        m_delimiter = value;
    }

    /// <summary>
    /// The string written between rows.
    /// </summary>
    internal string RecordSeparator()
    {
        return m_columnSeparator;
    }

    internal void SetRecordSeparator(string value)
    {
        m_columnSeparator = value;
    }
}
