/// <summary>
/// A place in source text: offset from 0, line and column from 1.
/// </summary>
public sealed class FormatArgument
{
	private readonly int offset;

	private readonly int line;

	private readonly int column;

	public FormatArgument(int offset, int line, int column)
	{
		this.offset = offset;
		this.line = line;
		this.column = column;
	}

	public int GetOffset()
	{
		return offset;
	}

	public int GetLine()
	{
		return line;
	}

	public int GetColumn()
	{
		return column;
	}

	public override string ToString()
	{
		return line + ":" + column;
	}
}
