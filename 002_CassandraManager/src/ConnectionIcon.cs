/*
 * Defines a menu item for a single connection that keeps the name passed to its constructor and
 * returns a fixed icon and display text from shared tables.
 */
using System.Drawing;

public sealed class ConnectionIcon : MenuItem
{
	private readonly string connectionName;

	public ConnectionIcon(string name)
		: base(EmbeddedStringTable.GetString(1324736266))
	{
		connectionName = name;
	}

	public string GetConnectionName()
	{
		return connectionName;
	}

	public override Image GetIcon()
	{
		return IconCatalog.GetConnectionImage();
	}

	public override string GetDisplayName()
	{
		return EmbeddedStringTable.GetString(1324729621);
	}
}
