using Cassandra;

/// <summary>
/// Only passes the custom text to the base and adds nothing of its own.
/// </summary>
internal sealed class MessageNode : NamedEntity
{
	#region Constructors and Destructors

	/// <summary>
	/// Initializes a new instance of the <see cref="MessageNode" /> class.
	/// </summary>
	/// <param name="customToken"> Custom text. </param>
	public MessageNode (string customToken) : base (customToken)
	{
	}

	#endregion
}
