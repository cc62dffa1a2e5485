/*
 * Lets a workarea item expose a schema name as a read-only string.
 */
namespace ALRATO.MVPCommon.Workarea
{
	public interface IWorkareaSchemaItem
	{
		string SchemaName { get; }
	}
}
