/*
 * Declares four change kinds, New through ChildrenModified, numbered 0 to 3 by declaration order.
 */
namespace ALRATO.MVPCommon.Workarea
{
  public enum WorkareaItemChangeState
  {
    New,
    Deleted,
    Modified,
    ChildrenModified
  }
}
