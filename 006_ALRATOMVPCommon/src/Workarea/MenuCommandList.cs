/*
 * Stores menu commands in a list and finds a command by exact name, optionally searching the
 * nested child lists too.
 */
using System;
using System.Collections.Generic;

namespace ALRATO.MVPCommon.Workarea
{
  public class MenuCommandList : List<MenuCommand>
  {
    public MenuCommandList()
    {}

    public MenuCommandList(params MenuCommand[] commands) : base(commands)
    {}

    public MenuCommandList(IEnumerable<MenuCommand> other) : base(other)
    {}

    /// <summary>
    /// Checks this level first with case-sensitive ordinal equality and recurses into each
    /// command's Children only when nothing matched and includeChildren is true. The search is
    /// depth-first and returns the first hit, or null when no command matches.
    /// </summary>
    public MenuCommand FindByName(String name, Boolean includeChildren)
    {
      var Result = Find(x => (x.Name == name));

      if ((Result == null) && (includeChildren))
      foreach (var Cmd in this)
      {
        Result = Cmd.Children.FindByName(name, true);

        if (Result != null) return Result;
      }

      return Result;
    }
  }
}
