using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

/// <summary>
/// Reads back the documents XmlReportWriter writes. TryParseRange steps into a child element and
/// Rollback steps back out; TryParseName reads a child element's text.
/// </summary>
internal sealed class XPathReader : ITextParser
{
	private readonly string path;
	private readonly Stream stream;
	private readonly Stack<XmlNode> parents = new Stack<XmlNode>();
	private XmlNode current;

	public XPathReader(string path)
	{
		this.path = path;
	}

	public XPathReader(Stream stream)
	{
		this.stream = stream;
	}

	/// <summary>
	/// Loads the root element; reading starts at it. What follows the root (the checksum trailer
	/// ChecksummedStore appends) is not read.
	/// </summary>
	public void Begin()
	{
		XmlDocument document = new XmlDocument { XmlResolver = null };
		XmlReaderSettings settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, XmlResolver = null };
		using (XmlReader reader = stream != null ? XmlReader.Create(stream, settings) : XmlReader.Create(path, settings))
		{
			reader.MoveToContent();
			document.AppendChild(document.ReadNode(reader));
		}
		parents.Clear();
		current = document;
	}

	public void Commit()
	{
		parents.Clear();
		current = null;
	}

	/// <summary>
	/// The first value is the element's type id and the second its item count; either is 0 when
	/// the element does not carry it.
	/// </summary>
	public bool TryParseRange(string name, out int startIndex, out int count)
	{
		XmlElement element = FindChild(name);
		startIndex = 0;
		count = 0;
		if (element == null)
		{
			return false;
		}
		startIndex = ReadNumber(element, EmbeddedStringTable.GetString(1324663739));
		count = ReadNumber(element, EmbeddedStringTable.GetString(1324663724));
		parents.Push(current);
		current = element;
		return true;
	}

	public void Rollback()
	{
		current = parents.Pop();
	}

	/// <summary>
	/// An element marked as null gives null, which is not the same as empty text.
	/// </summary>
	public bool TryParseName(string name, out string value)
	{
		XmlElement element = FindChild(name);
		value = null;
		if (element == null)
		{
			return false;
		}
		if (element.GetAttribute(EmbeddedStringTable.GetString(1324663758)) != EmbeddedStringTable.GetString(1324675243))
		{
			value = element.InnerText;
		}
		return true;
	}

	private XmlElement FindChild(string name)
	{
		foreach (XmlNode node in current.ChildNodes)
		{
			if (node is XmlElement element && element.Name == name)
			{
				return element;
			}
		}
		return null;
	}

	private static int ReadNumber(XmlElement element, string attribute)
	{
		int number;
		return int.TryParse(element.GetAttribute(attribute), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
	}
}
