/*
 * Orders workarea property objects by Name with invariant-culture comparison, which follows
 * linguistic rules rather than code points, so "alpha" sorts before "Zeta".
 */
using System;
using System.Collections.Generic;

namespace ALRATO.MVPCommon.Workarea
{
  public class WorkareaItemPropertiesByNameComparer<T> : IComparer<T> where T : WorkareaItemPropertiesBase
  {
    public WorkareaItemPropertiesByNameComparer()
    {}

    public int Compare(T x, T y)
    {
      return String.Compare(x.Name, y.Name, StringComparison.InvariantCulture);
    }
  }
}
