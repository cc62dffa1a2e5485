/// <summary>
/// Regex tokenizer built from an embedded pattern; every match yields a new PrimaryAction.
/// </summary>
internal sealed class NumberPattern : RegexTokenizer
{
  public NumberPattern() : base(EmbeddedStringTable.GetString(1324675710), false)
  {
  }

  protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match match)
  {
    return (NamedEntity) new PrimaryAction();
  }
}
