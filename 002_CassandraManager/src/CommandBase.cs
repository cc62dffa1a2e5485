/// <summary>
/// Row reader contract: open it, read its arguments and results, close it, and report the line.
/// </summary>
internal abstract class CommandBase
{
  internal abstract void Open();

  internal abstract object[] GetArguments();

  internal abstract object[] GetResults();

  internal abstract void Close();

  internal abstract int GetCurrentLine();
}
