/// <summary>
/// Holds a piece of text with a start index, a movable position, a fixed length and a prefix, plus
/// a completion flag and a caller-set tag. Text and prefix must be non-null. After construction
/// only the position, the flag and the tag change, and a position of -1 is a marker that Advance
/// leaves in place.
/// </summary>
internal sealed class Token
{
	private readonly string text;

	private readonly int startIndex;

	private int position;

	private readonly int length;

	private bool complete;

	private readonly string prefix;

	private object tag;

	/// <summary>
	/// A single shared instance, so SetComplete, SetTag or Advance on it is seen by every user of
	/// Empty.
	/// </summary>
	public static Token Empty = new Token(string.Empty, 0, 0, 0);

	public Token(string text, int startIndex, int position, int length)
	{
		this.text = text ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324657917));
		SetPosition(position);
		this.length = length;
		prefix = string.Empty;
		this.startIndex = startIndex;
	}

	/// <summary>
	/// Prefixed form, where position and length start at 0 and startIndex keeps its default of 0.
	/// </summary>
	public Token(string text, string prefix)
	{
		this.text = text ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324657894));
		this.prefix = prefix ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324657875));
		SetPosition(0);
		length = 0;
	}

	/// <summary>
	/// Shifts the position by offset unless it is -1; position 4 with offset 3 gives 7.
	/// </summary>
	public void Advance(int offset)
	{
		if (GetPosition() != -1)
		{
			SetPosition(GetPosition() + offset);
		}
	}

	public string GetText()
	{
		return text;
	}

	public int GetStartIndex()
	{
		return startIndex;
	}

	public int GetPosition()
	{
		return position;
	}

	private void SetPosition(int value)
	{
		position = value;
	}

	public int GetLength()
	{
		return length;
	}

	public bool IsComplete()
	{
		return complete;
	}

	public void SetComplete(bool value)
	{
		complete = value;
	}

	public string GetPrefix()
	{
		return prefix;
	}

	public object GetTag()
	{
		return tag;
	}

	public void SetTag(object value)
	{
		tag = value;
	}
}
