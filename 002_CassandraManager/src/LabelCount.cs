/// <summary>
/// Pairs a label with a count that only the constructor sets; the private setters leave both
/// read-only to callers.
/// </summary>
internal sealed class LabelCount
{
	private string label;

	private int count;

	public LabelCount(string label, int count)
	{
		SetLabel(label);
		SetCount(count);
	}

	public string GetLabel()
	{
		return label;
	}

	private void SetLabel(string value)
	{
		label = value;
	}

	public int GetCount()
	{
		return count;
	}

	private void SetCount(int value)
	{
		count = value;
	}
}
