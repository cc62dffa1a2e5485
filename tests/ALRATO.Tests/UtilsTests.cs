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
