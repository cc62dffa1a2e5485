using System.Text.RegularExpressions;

/// <summary>
/// Tokenizer rule that produces an equals token for each match.
/// </summary>
internal sealed class PatternRule4 : RegexTokenizer
{
    /// <summary>Initializes the object.</summary>
    public PatternRule4() : base(EmbeddedStringTable.GetString(1324665157), false)
    {
    }

    /// <summary>
    /// Creates a new token object according to the match.
    /// </summary>
    /// <param name="m">The match value.</param>
    /// <returns>The new token.</returns>
    protected override NamedEntity CreateResult(Match m)
    {
        // The match text is not used; every match becomes the same kind of token.
        return new EqualsToken();
    }
}
