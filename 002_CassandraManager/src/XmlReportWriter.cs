/*
 * Writes an indented XML report either to a file path or to a stream supplied by the caller,
 * depending on the constructor used. BeginDocument must come first and EndDocument last. The
 * element methods only forward to the XmlWriter, so each StartElement or WriteNumberedElement
 * needs its matching end call.
 */
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

internal sealed class XmlReportWriter : ILifecycle
{
    private XmlWriter _writer;
    private readonly string _path;
    private readonly Encoding _encoding;
    private readonly Stream _stream;

    public XmlReportWriter(string path, Encoding encoding)
    {
        _path = path;
        _encoding = encoding;
        _stream = null;
    }

    public XmlReportWriter(Stream stream, Encoding encoding)
    {
        _path = null;
        _stream = stream;
        _encoding = encoding;
    }

    /// <summary>
    /// CloseOutput is false, so a supplied stream stays open after EndDocument closes the writer,
    /// and the caller still owns it.
    /// </summary>
    public void BeginDocument()
    {
        var settings = new XmlWriterSettings
        {
            Indent = true,
            OmitXmlDeclaration = true,
            Encoding = _encoding,
            CloseOutput = false
        };
        _writer = _stream != null ? XmlWriter.Create(_stream, settings) : XmlWriter.Create(_path, settings);
        _writer.WriteStartDocument(true);
    }

    public void EndDocument()
    {
        // Flush before Close makes sure buffered output reaches the file or stream.
        _writer.WriteEndDocument();
        _writer.Flush();
        _writer.Close();
    }

    /// <summary>
    /// A null value becomes an empty element with a fixed attribute, while an empty string gives an
    /// empty element with no attribute, so the two stay distinguishable.
    /// </summary>
    public void WriteElementText(string name, string value)
    {
        _writer.WriteStartElement(name);
        if (value == null)
        {
            _writer.WriteAttributeString(EmbeddedStringTable.GetString(1324663758), EmbeddedStringTable.GetString(1324675243));
        }
        else
        {
            _writer.WriteString(value);
        }
        _writer.WriteEndElement();
    }

    /// <summary>
    /// The count attribute is written only for positive counts; zero or a negative count leaves the
    /// element bare. The element stays open until EndElement.
    /// </summary>
    public void StartElement(string name, int count)
    {
        _writer.WriteStartElement(name);
        if (count > 0)
        {
            _writer.WriteAttributeString(EmbeddedStringTable.GetString(1324663739), count.ToString(CultureInfo.InvariantCulture));
        }
    }

    public void EndElement()
    {
        _writer.WriteEndElement();
    }

    /// <summary>
    /// Opens an element with two attributes, writing the number in invariant culture; it stays open
    /// until CloseNumberedElement.
    /// </summary>
    public void WriteNumberedElement(string name, int number)
    {
        _writer.WriteStartElement(name);
        _writer.WriteAttributeString(EmbeddedStringTable.GetString(1324663685), EmbeddedStringTable.GetString(1324675243));
        _writer.WriteAttributeString(EmbeddedStringTable.GetString(1324663724), number.ToString(CultureInfo.InvariantCulture));
    }

    public void CloseNumberedElement()
    {
        _writer.WriteEndElement();
    }
}
