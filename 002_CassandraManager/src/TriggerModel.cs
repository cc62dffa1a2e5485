/// <summary>
/// A table trigger: its name and its body text.
/// </summary>
internal sealed class TriggerModel
{
	private readonly string name;

	private readonly string body;

	public TriggerModel(string name, string body)
	{
		this.name = name;
		this.body = body;
	}

	public string GetName()
	{
		return name;
	}

	public string GetBody()
	{
		return body;
	}
}
