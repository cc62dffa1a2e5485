//---------------------------------------------------------------
/// <summary>
/// Opciones de conexión con nombre: espacio de claves, opciones, credenciales y equipos
/// </summary>
internal sealed class ConnectionOptions : TextKey
{
	//---------------------------------------------------------------
	private string fKeyspace;
	private FormulaNode fOptions;
	private string fUsername;
	private string fPassword;
	private ItemCollection<ColumnPathSet> fHosts;
	//---------------------------------------------------------------
	// Constructores de la clase
	//---------------------------------------------------------------
	internal ConnectionOptions(string iName) : base(iName)
	{
		// A new set of options starts with empty strings and empty option and host collections, so
		// the getters never return null.
		SetKeyspace(string.Empty);
		SetOptions(new FormulaNode());
		SetUsername(string.Empty);
		SetPassword(string.Empty);
		SetHosts(new ItemCollection<ColumnPathSet>());
	}
	//---------------------------------------------------------------
	internal ConnectionOptions(ConnectionOptions iOther) : base(iOther)
	{
		SetKeyspace(iOther.Keyspace());
		// Options and Hosts get new instances built from the other object's, not the same
		// references.
		SetOptions(new FormulaNode(iOther.Options()));
		SetUsername(iOther.Username());
		SetPassword(iOther.Password());
		SetHosts(new ItemCollection<ColumnPathSet>(iOther.Hosts()));
	}
	//---------------------------------------------------------------
	// Métodos públicos
	//---------------------------------------------------------------
	public override bool IsEquivalentTo(TextKey iOther)
	{
		// The cast throws InvalidCastException when iOther is a different TextKey type; the
		// password is part of the comparison too.
		var other = (ConnectionOptions)iOther;
		return base.IsEquivalentTo(other)
			&& Keyspace() == other.Keyspace()
			&& Options().IsSameAs(other.Options())
			&& Username() == other.Username()
			&& Password() == other.Password()
			&& Hosts().ItemsEqual(other.Hosts());
	}
	//---------------------------------------------------------------
	public override void CopyFrom(TextKey iOther)
	{
		// The cast comes before base.CopyFrom, so a wrong type throws before any field is changed.
		var other = (ConnectionOptions)iOther;
		base.CopyFrom(iOther);
		SetKeyspace(other.Keyspace());
		SetOptions(new FormulaNode(other.Options()));
		SetUsername(other.Username());
		SetPassword(other.Password());
		SetHosts(new ItemCollection<ColumnPathSet>(other.Hosts()));
	}
	//---------------------------------------------------------------
	// Métodos de acceso a propiedades
	//---------------------------------------------------------------
	internal string Keyspace()
	{
		return fKeyspace;
	}
	internal void SetKeyspace(string iValue)
	{
		fKeyspace = iValue;
	}
	//---------------------------------------------------------------
	internal FormulaNode Options()
	{
		return fOptions;
	}
	internal void SetOptions(FormulaNode iValue)
	{
		fOptions = iValue;
	}
	//---------------------------------------------------------------
	internal string Username()
	{
		return fUsername;
	}
	internal void SetUsername(string iValue)
	{
		fUsername = iValue;
	}
	//---------------------------------------------------------------
	internal string Password()
	{
		return fPassword;
	}
	internal void SetPassword(string iValue)
	{
		fPassword = iValue;
	}
	//---------------------------------------------------------------
	internal ItemCollection<ColumnPathSet> Hosts()
	{
		// The stored collection itself is returned, so a caller that edits it changes these
		// options.
		return fHosts;
	}
	internal void SetHosts(ItemCollection<ColumnPathSet> iValue)
	{
		fHosts = iValue;
	}
	//---------------------------------------------------------------
} // ~ class
//---------------------------------------------------------------
