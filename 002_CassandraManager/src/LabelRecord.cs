/// <summary>
/// A named label with its description, as listed in the workspace labels tree.
/// </summary>
internal sealed class LabelRecord
{
	private readonly string name;

	private readonly string description;

	public LabelRecord(string name, string description)
	{
		this.name = name;
		this.description = description;
	}

	public string GetName()
	{
		return name;
	}

	public string GetDescription()
	{
		return description;
	}
}
