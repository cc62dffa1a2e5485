/// <summary>
/// A row reader over a named source: a sheet name as description, rows to skip as ordinal, the
/// null text as label, and the column definitions as allowed values.
/// </summary>
internal abstract class ParameterDescriptor : CommandBase
{
	private readonly string identifier;

	private string description;

	private int ordinal;

	private string label;

	private NodeContext[] allowedValues;

	protected ParameterDescriptor(string identifier)
	{
		this.identifier = identifier ?? throw new System.ArgumentNullException(nameof(identifier));
		description = string.Empty;
		label = string.Empty;
		allowedValues = new NodeContext[0];
	}

	internal override void Open()
	{
	}

	internal string GetIdentifier()
	{
		return identifier;
	}

	internal string GetDescription()
	{
		return description;
	}

	internal void SetDescription(string value)
	{
		description = value;
	}

	internal int GetOrdinal()
	{
		return ordinal;
	}

	internal void SetOrdinal(int value)
	{
		ordinal = value;
	}

	internal string GetLabel()
	{
		return label;
	}

	internal void SetLabel(string value)
	{
		label = value;
	}

	internal NodeContext[] GetAllowedValues()
	{
		return allowedValues;
	}

	internal void SetAllowedValues(NodeContext[] value)
	{
		allowedValues = value;
	}
}
