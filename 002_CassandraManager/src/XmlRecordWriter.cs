using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

/// <summary>
/// Se exportan los registros a Xml.
/// </summary>
internal sealed class XmlRecordWriter : FileWriterBase
{
    /// <summary>
    /// Stays null until WriteHeader runs.
    /// </summary>
    private XmlWriter _xmlWriter;
    private Encoding _encoding = Encoding.UTF8;
    private bool _indent = true;

    internal XmlRecordWriter(string file)
        : base(file)
    {
    }

    /// <summary>
    /// Writes one record element with one child per column. Values are matched to GetItems()
    /// by position, so both lists must be in the same order and the names list must be at least as
    /// long.
    /// </summary>
    public override void LoadItems(List<object> columnValues)
    {
        _xmlWriter.WriteStartElement(EmbeddedStringTable.GetString(1324727027));
        for (int index = 0; index < columnValues.Count; index++)
            WriteColumn(GetItems()[index], columnValues[index]);
        _xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// se crea el elemento vacio si el valor es nulo
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    private void WriteColumn(string columnName, object value)
    {
        // The end tag is written in the finally block, so every early return still closes this
        // element. Null and DBNull leave it empty.
        _xmlWriter.WriteStartElement(columnName);
        try
        {
            if (value is DBNull || value == null)
                return;

            if (value is string cadena)
            {
                _xmlWriter.WriteValue(cadena);
                return;
            }

            if (value is int valor)
            {
                _xmlWriter.WriteValue(valor);
                return;
            }

            if (value is float valorf)
            {
                _xmlWriter.WriteValue(valorf);
                return;
            }

            if (value is double valord)
            {
                _xmlWriter.WriteValue(valord);
                return;
            }

            // Byte arrays are written as hexadecimal text.
            if (value is byte[] valorb)
            {
                _xmlWriter.WriteBinHex(valorb, 0, valorb.Length);
                return;
            }

            if (value is long valorl)
            {
                _xmlWriter.WriteValue(valorl);
                return;
            }

            if (value is bool valorb1)
            {
                _xmlWriter.WriteValue(valorb1);
                return;
            }

            if (value is decimal valordd)
            {
                _xmlWriter.WriteValue(valordd);
                return;
            }

            // short and sbyte are widened to int before writing.
            if (value is short valors)
            {
                _xmlWriter.WriteValue((int)valors);
                return;
            }

            if (value is sbyte sbyt)
            {
                _xmlWriter.WriteValue((int)sbyt);
                return;
            }
            // Any other type is written as its CQL literal text.
            _xmlWriter.WriteValue(CqlLiteralFormatter.FormatValue(value));
        }
        finally
        {
            _xmlWriter.WriteEndElement();
        }
    }

    /// <summary>
    /// se cierra el tag
    /// </summary>
    public override void Close()
    {
        // The first WriteEndElement closes the root element opened in WriteHeader. Setting the
        // writer to null makes a second Close skip this block.
        if (_xmlWriter != null) //si no hay datos es null.
        {
            _xmlWriter.WriteEndElement();
            _xmlWriter.WriteEndDocument();
            _xmlWriter.Flush();
            _xmlWriter = null;
        }
        //lo ultimo es cerrar el fichero.
        base.Close();
    }

    /// <summary>
    /// se crea el tag raiz del nuevo fichero
    /// </summary>
    /// <param name="fileStream"></param>
    protected override void WriteHeader(FileStream fileStream)
    {
        // Indent and encoding are read only here, so SetIndent and SetEncoding must be called
        // before the header is written.
        XmlWriterSettings settings = new XmlWriterSettings()
        {
            Indent = GetIndent(),
            Encoding = GetEncoding()
        };
        _xmlWriter = XmlWriter.Create(fileStream, settings);

        // Passing true writes standalone="yes" in the XML declaration.
        _xmlWriter.WriteStartDocument(true);
        _xmlWriter.WriteStartElement(EmbeddedStringTable.GetString(1324727037));
    }

    internal Encoding GetEncoding()
    {
        return _encoding;
    }

    internal void SetEncoding(Encoding value)
    {
        this._encoding = value;
    }

    internal bool GetIndent()
    {
        return _indent;
    }

    internal void SetIndent(bool value)
    {
        this._indent = value;
    }
}
