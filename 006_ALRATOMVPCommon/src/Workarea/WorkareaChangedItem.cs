/*
 * Pairs a workarea item with the kind of change it underwent; a null item is rejected, and both
 * values are fixed after construction.
 */
using System;

namespace ALRATO.MVPCommon.Workarea
{
  public class WorkareaChangedItem
  {
    public WorkareaChangedItem(IWorkareaItem item, WorkareaItemChangeState state)
    {
      if (item == null) throw new ArgumentNullException(nameof(item));

      Item = item;
      State = state;
    }

    public IWorkareaItem Item { get; private set; }

    public WorkareaItemChangeState State { get; private set; }
  }
}
