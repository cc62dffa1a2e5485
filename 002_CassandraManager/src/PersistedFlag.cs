/*
 * Persisted option holding one flag that defaults to true, is written on save, and is read back
 * only from data of version 2 or later.
 */
using System.Windows.Forms;

[Priority(2)]
internal sealed class PersistedFlag : PersistedOptionBase
{
	private bool flag=true;
	public PersistedFlag()
	{
	}

	public override void Accept(IPropertyBag pBag)
	{
		base.Accept( pBag);  
		pBag.SetBool(EmbeddedStringTable.GetString(1324732188), GetFlag());
	}

	public override void Notify(IValueParser pParser, int pVersion)
	{
		base.Notify( pParser, pVersion);  
		// Data older than version 2 yields false, not the true that a new instance starts with.
		SetFlag(pVersion >= 2 ? pParser.GetFlag(EmbeddedStringTable.GetString(1324732188)) : false);
	}

	public bool GetFlag()
	{ 
		return flag;
	} 
	public void SetFlag(bool pValue)
	{ 
		flag=pValue;
	}
}
