/*
 * Orders workarea items by Name using ordinal comparison, ignoring culture, so "Zeta" sorts before
 * "alpha".
 */
using System;
using System.Collections.Generic;

namespace ALRATO.MVPCommon.Workarea
{
  public class WorkareaAlphabeticallyComparer : IComparer<IWorkareaItem>
  {
    public WorkareaAlphabeticallyComparer()
    {}

    public int Compare(IWorkareaItem x, IWorkareaItem y)
    {
      return String.Compare(x.Name, y.Name, StringComparison.Ordinal);
    }
  }
}
