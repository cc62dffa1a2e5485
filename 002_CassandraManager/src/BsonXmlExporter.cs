/*
 * Writes BSON documents to an XML stream. OnOpen builds an XmlWriter from the current encoding and
 * indent values, writes the declaration and opens one root element. Each OnWrite then adds one
 * child element per document, and OnClose closes the root, ends the document and flushes. Encoding
 * and indent are read only when the writer is created, so they must be set before opening.
 */
using System.Xml;
internal sealed class BsonXmlExporter : ExporterBase
{
    private System.Text.Encoding encoding;
    private bool indent;
    private System.Xml.XmlWriter writer;
    private BsonValueFormatter formatter;
    public BsonXmlExporter(string fileName) : base(fileName)
    {
        encoding = System.Text.Encoding.UTF8;
        indent = true;
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings
        {
            Indent = indent,
            Encoding = encoding
        };
        // The XmlWriter writes straight to the underlying stream, so the bytes follow the
        // XmlWriterSettings encoding.
        writer = System.Xml.XmlWriter.Create(GetStreamWriter().BaseStream, settings);
        // Passing true adds standalone="yes" to the XML declaration.
        writer.WriteStartDocument(true);
        writer.WriteStartElement(EmbeddedStringTable.GetString(1324676075));
        // The formatter is used only for value types that the switch in WriteElements does not
        // handle.
        formatter = new BsonValueFormatter(GetFormat(), GetTimeKind());
    }
    protected override void OnClose()
    {
        // This needs OnOpen to have run, because the writer is created only there.
        writer.WriteEndElement();
        writer.WriteEndDocument();
        // The flush comes before base.OnClose so buffered XML reaches the stream before the base
        // class cleans up.
        writer.Flush();
        base.OnClose();
    }
    protected override void OnWrite(MongoDB.Bson.BsonDocument document)
    {
        writer.WriteStartElement(EmbeddedStringTable.GetString(1324676059));
        WriteElements(document);
        writer.WriteEndElement();
    }
    private void WriteElements(MongoDB.Bson.BsonDocument document)
    {
        foreach (MongoDB.Bson.BsonElement e in document)
        {
            // Each field becomes an element named by the BSON field name, unchanged.
            writer.WriteStartElement(e.Name);
            // Embedded documents recurse and become nested elements. Arrays are not documents, so
            // they reach the default case.
            if (e.Value.IsBsonDocument)
            {
                WriteElements(e.Value.AsBsonDocument);
            }
            else
                switch (e.Value.BsonType)
                {
                    case MongoDB.Bson.BsonType.Document: break;
                    case MongoDB.Bson.BsonType.Double: writer.WriteValue(e.Value.AsDouble); break;
                    // Binary data is written as hexadecimal text over the full byte array.
                    case MongoDB.Bson.BsonType.Binary: writer.WriteBinHex(e.Value.AsByteArray, 0, e.Value.AsByteArray.Length); break;
                    case MongoDB.Bson.BsonType.Boolean: writer.WriteValue(e.Value.AsBoolean); break;
                    case MongoDB.Bson.BsonType.DateTime:
                        MongoDB.Bson.BsonDateTime asBsonDateTime = e.Value.AsBsonDateTime;
                        // Dates that the driver cannot convert to a DateTime are written as raw
                        // milliseconds since the epoch instead.
                        if (asBsonDateTime.IsValidDateTime)
                            writer.WriteValue(asBsonDateTime.ToUniversalTime());
                        else
                            writer.WriteValue(asBsonDateTime.MillisecondsSinceEpoch);
                        break;
                    case MongoDB.Bson.BsonType.Int32: writer.WriteValue(e.Value.AsInt32); break;
                    // Only the Timestamp part is written, and the Increment is dropped.
                    case MongoDB.Bson.BsonType.Timestamp: writer.WriteValue(e.Value.AsBsonTimestamp.Timestamp); break;
                    case MongoDB.Bson.BsonType.Int64: writer.WriteValue(e.Value.AsInt64); break;
                    default:
                        // Strings, ObjectIds, arrays and every other type become text through the
                        // formatter.
                        writer.WriteString(this.formatter.Format(e.Value));
                        break;
                }
            this.writer.WriteEndElement();
        }
    }
    public override System.Text.Encoding GetEncoding()
    {
        return this.encoding;
    }
    public override void SetEncoding(System.Text.Encoding value)
    {
        // This affects only writers created by a later OnOpen.
        this.encoding = value;
    }
    public bool GetIndent()
    {
        return this.indent;
    }
    public void SetIndent(bool value)
    {
        this.indent = value;
    }
}
