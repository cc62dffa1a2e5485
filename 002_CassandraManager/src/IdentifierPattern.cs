/// <summary>
/// Regex tokenizer built from an embedded pattern; every match yields a new SecondaryAction,
/// whatever text it matched.
/// </summary>
internal sealed class IdentifierPattern : RegexTokenizer
{
  public IdentifierPattern() : base(EmbeddedStringTable.GetString(1324730640), false)
  {
  }

  protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match match)
  {
    return (NamedEntity) new SecondaryAction();
  }
}
