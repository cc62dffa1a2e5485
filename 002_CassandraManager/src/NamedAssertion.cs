using Cassandra;

using System.Drawing;

using DevExpress.XtraEditors;

internal sealed class NamedAssertion : TitledItem
{
	#region Constructors and Destructors

	/// <summary>
	/// Initializes a new instance of the <see cref="NamedAssertion" /> class.
	/// </summary>
	/// <param name="label"> The label. </param>
	/// <param name="description"> The description. </param>
	public NamedAssertion (string label, string description) :
		base (EmbeddedStringTable.GetString (1324662298), label, description)
	{
	}

	#endregion

	#region Public Methods
	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon() => Images.GetImage06();
	[System.Runtime.CompilerServices.SpecialName]
	public override string GetDisplayName() => Label() == string.Empty || Description() == string.Empty ? EmbeddedStringTable.GetString (1324662772) : EmbeddedStringTable.GetString (1324662344) + Label() + EmbeddedStringTable.GetString (1324662285) + Description();
	#endregion
}
