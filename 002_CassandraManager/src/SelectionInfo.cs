/// <summary>
/// One line of a batch log: a plain or flagged text, a named table with a label, or a progress
/// range of done and total rows.
/// </summary>
internal sealed class SelectionInfo
{
	private string name;

	private string label;

	private long length;

	private long offset;

	private bool flagged;

	private bool locked;

	private bool range;

	private bool recursive;

	public static SelectionInfo CreateWithFlag(string text)
	{
		return new SelectionInfo { name = text, flagged = true };
	}

	public static SelectionInfo CreateNamed(string text, string label)
	{
		return new SelectionInfo { name = text, label = label, locked = true };
	}

	public static SelectionInfo CreateRange(string text, long done, long total)
	{
		return new SelectionInfo { name = text, length = done, offset = total, range = true };
	}

	public string GetName()
	{
		return name;
	}

	public string GetPath()
	{
		return name;
	}

	public string GetLabel()
	{
		return label;
	}

	public long GetLength()
	{
		return length;
	}

	public long GetOffset()
	{
		return offset;
	}

	public bool IsFlagged()
	{
		return flagged;
	}

	public bool IsLocked()
	{
		return locked;
	}

	public bool HasRange()
	{
		return range;
	}

	public bool IsRecursive()
	{
		return recursive;
	}
}
