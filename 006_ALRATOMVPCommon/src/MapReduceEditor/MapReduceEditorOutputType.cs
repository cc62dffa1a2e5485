/*
 * Declares four map-reduce output modes, Inline through Reduce, numbered 0 to 3 by declaration
 * order.
 */
namespace ALRATO.MVPCommon.MapReduceEditor
{
	public enum MapReduceEditorOutputType
	{
		Inline,
		Replace,
		Merge,
		Reduce
	}
}
