/*
 * Lets a workarea item report through a single flag whether it is read-only.
 */
namespace ALRATO.MVPCommon.Workarea
{
	public interface IReadonlyWorkareaItem
	{
		bool Readonly { get; }
	}
}
