/// <summary>
/// Value object describing one column rule. Every setter is private, so its fields are fixed by the
/// public constructor or by one of the static factories. Each factory starts from the private
/// constructor, which puts empty strings into name, label and tag, and then sets only the fields of
/// its own kind. These are a label with an optional enabled or flagged flag, a name with a tag and
/// the marked flag, or a name with a numeric range marked inclusive. Fields that a factory leaves
/// alone keep false and zero.
/// </summary>
internal sealed class ColumnDescriptor
{
	private string name;

	private long lowerBound;

	private long upperBound;

	private bool inclusive;

	private string label;

	private bool flagged;

	private bool enabled;

	private string tag;

	private bool marked;

	private ColumnDescriptor()
	{
		SetName(string.Empty);
		SetLabel(string.Empty);
		SetTag(string.Empty);
	}

	/// <summary>
	/// Does not chain to the private constructor, so name and tag stay null here rather than empty.
	/// </summary>
	public ColumnDescriptor(string start, bool replaceMode)
	{
		SetLabel(start);
		SetEnabled(replaceMode);
	}

	public static ColumnDescriptor Of(string start)
	{
		ColumnDescriptor obj = new ColumnDescriptor();
		obj.SetLabel(start);
		return obj;
	}

	public static ColumnDescriptor OfEnabled(string start)
	{
		ColumnDescriptor obj = new ColumnDescriptor();
		obj.SetLabel(start);
		obj.SetEnabled(true);
		return obj;
	}

	public static ColumnDescriptor OfFlagged(string start)
	{
		ColumnDescriptor obj = new ColumnDescriptor();
		obj.SetLabel(start);
		obj.SetFlagged(true);
		return obj;
	}

	public static ColumnDescriptor OfTagged(string targetString, string replaceString)
	{
		ColumnDescriptor obj = new ColumnDescriptor();
		obj.SetName(targetString);
		obj.SetTag(replaceString);
		obj.SetMarked(true);
		return obj;
	}

	/// <summary>
	/// Example: OfRange("c", 10, 20) gives name "c", lower bound 10, upper bound 20 and inclusive
	/// true, with label and tag left empty.
	/// </summary>
	public static ColumnDescriptor OfRange(string targetString, long lineNum, long position)
	{
		ColumnDescriptor obj = new ColumnDescriptor();
		obj.SetName(targetString);
		obj.SetLowerBound(lineNum);
		obj.SetUpperBound(position);
		obj.SetInclusive(true);
		return obj;
	}

	public string GetName()
	{
		return name;
	}

	private void SetName(string value)
	{
		name = value;
	}

	public long GetLowerBound()
	{
		return lowerBound;
	}

	private void SetLowerBound(long value)
	{
		lowerBound = value;
	}

	public long GetUpperBound()
	{
		return upperBound;
	}

	private void SetUpperBound(long value)
	{
		upperBound = value;
	}

	public bool GetInclusive()
	{
		return inclusive;
	}

	private void SetInclusive(bool value)
	{
		inclusive = value;
	}

	public string GetLabel()
	{
		return label;
	}

	private void SetLabel(string value)
	{
		label = value;
	}

	public bool GetFlagged()
	{
		return flagged;
	}

	private void SetFlagged(bool value)
	{
		flagged = value;
	}

	public bool GetEnabled()
	{
		return enabled;
	}

	private void SetEnabled(bool value)
	{
		enabled = value;
	}

	public string GetTag()
	{
		return tag;
	}

	private void SetTag(string value)
	{
		tag = value;
	}

	public bool GetMarked()
	{
		return marked;
	}

	private void SetMarked(bool value)
	{
		marked = value;
	}
}
