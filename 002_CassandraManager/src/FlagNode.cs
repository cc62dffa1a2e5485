using Cassandra;

using System.Drawing;

using DevExpress.XtraEditors;

internal sealed class FlagNode : MenuItem
{
	private readonly bool flag;
	#region Constructors and Destructors

	/// <summary>
	/// Initializes a new instance of the <see cref="FlagNode" /> class.
	/// </summary>
	/// <param name="flag"> The flag. </param>
	public FlagNode (bool flag) :
		base (EmbeddedStringTable.GetString (1324667932))
	{
		this.flag = flag;
	}

	#endregion

	#region Public Methods
	/// <summary>
	/// Accepts a drop of any node; the display name gets its optional suffix only when the flag
	/// passed at construction is true.
	/// </summary>
	public override bool CanAccept(IDocumentNode node) => true;
	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon() => Images.GetImage13();
	[System.Runtime.CompilerServices.SpecialName]
	public sealed override string GetDisplayName() => MenuItem.WithOptionalSuffix(EmbeddedStringTable.GetString(1324658770), flag);
	#endregion
}
