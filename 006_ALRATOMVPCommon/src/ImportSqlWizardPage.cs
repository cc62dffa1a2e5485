/*
 * Declares five page identifiers for the SQL import wizard, numbered 0 to 4 by declaration order.
 */
namespace ALRATO.MVPCommon
{
	public enum ImportSqlWizardPage
	{
		DatabaseType,
		Connection,
		Tables,
		Settings,
		Finish
	}
}
