using Cassandra;

using System.Drawing;

internal sealed class DefaultNode : MenuItem
{
	#region Constructors and Destructors

	/// <summary>
	/// Initializes a new instance of the <see cref="DefaultNode" /> class.
	/// </summary>
	public DefaultNode () :
		base (EmbeddedStringTable.GetString (1324662039))
	{
	}

	#endregion

	#region Public Methods
	/// <summary>
	/// Accepts any node; the item is hidden and has no icon.
	/// </summary>
	public override bool CanAccept(IDocumentNode node) => true;
	[System.Runtime.CompilerServices.SpecialName]
	public override bool IsCheckable() => false;

	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon() => null;
	[System.Runtime.CompilerServices.SpecialName]
	public override string GetDisplayName() => EmbeddedStringTable.GetString (1324662025);
	#endregion
}
