/// <summary>
/// TextProvider whose title is the string passed to its constructor, null included.
/// </summary>
internal sealed class KeyedValue : TextProvider
{
  private readonly string title;

  public KeyedValue(string title) => this.title = title;

  [System.Runtime.CompilerServices.SpecialName]
  public override string GetTitle() => this.title;
}
