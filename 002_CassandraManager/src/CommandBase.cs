/// <summary>
/// Command contract: run it, read its arguments and results, refresh, and report a count.
/// </summary>
internal abstract class CommandBase
{
  internal abstract void Execute();

  internal abstract object[] GetArguments();

  internal abstract object[] GetResults();

  internal abstract void Refresh();

  internal abstract int GetCount();
}
