/*
 * Tokenizer rule built on an embedded regex pattern; every match yields a new DefaultTask and the
 * matched text is ignored.
 */
using System.Text.RegularExpressions;

internal sealed class EmptyTokenRule : RegexTokenizer
{
    public EmptyTokenRule() : base(EmbeddedStringTable.GetString(1324731086), false)
    {
    }

    protected override NamedEntity CreateResult(Match match)
    {
        return new DefaultTask();
    }
}
