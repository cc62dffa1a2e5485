/*
 * Regex tokenizer built from an embedded pattern; each match yields a new DefaultItem, whatever it
 * captured.
 */
using System.Text;
using System.Text.RegularExpressions;

internal sealed class PatternRule : RegexTokenizer {
    public PatternRule() : base(EmbeddedStringTable.GetString(1324731369), false) {
    }

    protected override NamedEntity CreateResult(Match match) {
        return new DefaultItem();
    }
}
