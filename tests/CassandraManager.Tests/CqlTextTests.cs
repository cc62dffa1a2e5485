using Xunit;

public class CqlTextTests
{
	[Fact]
	public void QuoteSingleDoublesEmbeddedQuotesAndEnsureSingleQuotedKeepsQuotedText()
	{
		Assert.Equal("'it''s'", CqlText.QuoteSingle("it's"));
		Assert.Equal("'done'", CqlText.EnsureSingleQuoted("'done'"));
		Assert.Equal("'''x'", CqlText.EnsureSingleQuoted("'x"));
	}
}
