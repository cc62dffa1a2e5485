/// <summary>
/// Carries a required non-null name and an optional container link, which stays null until
/// SetContainer is called.
/// </summary>
public class NamedEntity
{
	private readonly string name;

	private FormatArgument container;

	public NamedEntity(string name)
	{
		this.name = name ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324731355));
	}

	public string GetName()
	{
		return name;
	}

	public FormatArgument GetContainer()
	{
		return container;
	}

	public void SetContainer(FormatArgument value)
	{
		container = value;
	}
}
