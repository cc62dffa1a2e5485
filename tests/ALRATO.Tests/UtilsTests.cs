using System.IO;
using System.Text;
using ALRATO.Utils;
using Xunit;

public class UtilsTests
{
	[Fact]
	public void CsvReaderReadsQuotedFieldsThatHoldTheDelimiterAndALineBreak()
	{
		var csv = "id,text\r\n1,\"a, \"\"b\"\"\r\nc\"\r\n";
		var reader = new CsvReader(new MemoryStream(Encoding.UTF8.GetBytes(csv)), Encoding.UTF8);
		Assert.Equal(new[] { "id", "text" }, reader.ReadRow());
		Assert.Equal(new[] { "1", "a, \"b\"\nc" }, reader.ReadRow());
		Assert.Null(reader.ReadRow());
	}
}

public class TokenizerTests
{
	[Fact]
	public void TokenizerSplitsALineIntoTypedTokensWithPositions()
	{
		var tokenizer = new ALRATO.Utils.SimpleTokinizer.Tokenizer(new ALRATO.Utils.SimpleTokinizer.TokenConstructor[] {
			new ALRATO.Utils.SimpleTokinizer.NumberTokenConstructor(), new ALRATO.Utils.SimpleTokinizer.WordTokenConstructor(),
			new ALRATO.Utils.SimpleTokinizer.EqualTokenConstructor(), new ALRATO.Utils.SimpleTokinizer.SingleQuotedStringTokenConstructor() });
		var tokens = tokenizer.GetTokens("a = 12\nb='x'", true);
		Assert.Equal(new[] { "WordToken", "EqualToken", "NumberToken", "WordToken", "EqualToken", "SingleQuotedStringToken" },
			System.Array.ConvertAll(tokens, t => t.GetType().Name));
		Assert.Equal(12.0, ((ALRATO.Utils.SimpleTokinizer.NumberToken)tokens[2]).Value);
		Assert.Equal("x", ((ALRATO.Utils.SimpleTokinizer.SingleQuotedStringToken)tokens[5]).Value);
		Assert.Equal((2, 2, 8), (tokens[4].Position.Line, tokens[4].Position.Column, tokens[4].Position.Index));
	}
}
