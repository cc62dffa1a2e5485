using System.IO;
using System.Text;
using MongoDB.Bson;

/// <summary>
/// Reads JSON documents one at a time from a file holding either a JSON array of documents or
/// documents one after another. GetMarkedLine gives the zero-based line where the last document
/// read began, or -1 before the first.
/// </summary>
internal sealed class BsonFileReader
{
	private readonly string path;

	private Encoding encoding = Encoding.UTF8;

	private string text;

	private int position;

	private int line;

	private int markedLine = -1;

	public BsonFileReader(string path)
	{
		this.path = path;
	}

	public void SetEncoding(Encoding value)
	{
		encoding = value;
	}

	public int GetMarkedLine()
	{
		return markedLine;
	}

	/// <summary>
	/// Returns null once no document is left.
	/// </summary>
	public BsonDocument ReadDocument()
	{
		if (text == null)
		{
			text = File.ReadAllText(path, encoding);
		}
		// Whitespace and the array's brackets and commas between documents are skipped.
		while (position < text.Length && (char.IsWhiteSpace(text[position]) || text[position] == '[' || text[position] == ']' || text[position] == ','))
		{
			Advance();
		}
		if (position >= text.Length)
		{
			return null;
		}
		markedLine = line;
		int start = position;
		int depth = 0;
		bool inString = false;
		do
		{
			char c = text[position];
			if (inString)
			{
				if (c == '\\')
				{
					Advance();
				}
				else if (c == '"')
				{
					inString = false;
				}
			}
			else if (c == '"')
			{
				inString = true;
			}
			else if (c == '{')
			{
				depth++;
			}
			else if (c == '}')
			{
				depth--;
			}
			Advance();
		}
		while (depth > 0 && position < text.Length);
		return BsonDocument.Parse(text.Substring(start, position - start));
	}

	private void Advance()
	{
		if (position < text.Length && text[position] == '\n')
		{
			line++;
		}
		position++;
	}

	public void Close3()
	{
		text = null;
	}
}
