/// <summary>
/// Static helpers that count, split, quote, unquote, flatten and reshape strings. They also format
/// sizes, counts and durations as invariant-culture text and pick a file's encoding from its
/// leading bytes. None of them keeps state. They link only by reuse: ToSingleLine feeds
/// TruncateText, SplitRecords feeds Indent, and the tick and millisecond overloads funnel into
/// FormatDuration. Delimiters, units and formats come from EmbeddedStringTable, and one separator
/// entry is shared by CountSeparatedParts, StripDelimiters and SplitRecords.
/// </summary>
internal sealed class TextUtil
{
	public TextUtil()
	{
	}

	/// <summary>
	/// Returns occurrences of the table separator plus one, so two separators give 3 and none gives
	/// 1. Empty text returns 0 instead, and null text passes the empty check and then throws in
	/// IndexOf.
	/// </summary>
	public static int CountSeparatedParts(string text)
	{
		if (text == string.Empty)
		{
			return 0;
		}
		int count = 0;
		int index = 0;
		while (index != -1)
		{
			index = text.IndexOf(EmbeddedStringTable.GetString(1324675268), index, System.StringComparison.InvariantCulture);
			if (index != -1)
			{
				count++;
				// The search resumes one character after the start of the match, not after its
				// end.
				index++;
			}
		}
		return count + 1;
	}

	public static string ToSingleLine(string text)
	{
		// The table replacement runs before the CR and LF replacements, so its sequence is handled
		// before the single characters are turned into spaces.
		return text.Replace(EmbeddedStringTable.GetString(1324675686), EmbeddedStringTable.GetString(1324675284)).Replace('\r', ' ').Replace('\n', ' ');
	}

	public static string StripDelimiters(string text)
	{
		// Removes every occurrence of four table strings, one full pass each in the written order.
		return text.Replace(EmbeddedStringTable.GetString(1324675292), string.Empty).Replace(EmbeddedStringTable.GetString(1324675268), string.Empty).Replace(EmbeddedStringTable.GetString(1324675276), string.Empty)
			.Replace(EmbeddedStringTable.GetString(1324675284), string.Empty);
	}

	/// <summary>
	/// Doubles each embedded quote and then wraps the result, so a'b with ' gives 'a''b'; Unquote
	/// reverses this.
	/// </summary>
	public static string QuoteWith(string text, char quote)
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		string source = text;
		for (int i = 0; i < source.Length; i++)
		{
			char c = source[i];
			if (c == quote)
			{
				builder.Append(new string(quote, 2));
			}
			else
			{
				builder.Append(c);
			}
		}
		return quote.ToString() + builder.ToString() + quote;
	}

	public static string QuoteSingle(string text)
	{
		return QuoteWith(text, '\'');
	}

	public static string QuoteDouble(string text)
	{
		return QuoteWith(text, '"');
	}

	/// <summary>
	/// Removes every trailing backslash and slash, however many there are.
	/// </summary>
	public static string TrimTrailingSlashes(string path)
	{
		return path.TrimEnd('\\', '/');
	}

	public static string Unquote(string text, char quote)
	{
		string result = text;
		// Acts only when the text is at least two characters long and both starts and ends with
		// quote; otherwise the text is returned unchanged.
		if (result.Length > 1 && result[0] == quote && result[result.Length - 1] == quote)
		{
			// Doubled quotes collapse before the outer ones are stripped, so 'a''b' becomes 'a'b'
			// and then a'b. Input '' collapses to a single quote that the first Remove empties,
			// which is why the length check exists.
			result = result.Replace(new string(quote, 2), new string(quote, 1));
			result = result.Remove(0, 1);
			if (result.Length != 0)
			{
				result = result.Remove(result.Length - 1, 1);
			}
		}
		return result;
	}

	/// <summary>
	/// Scales by powers of 1000, not 1024, and pairs each range with its own table format. For
	/// example, 1,500,000 is below 1e9, so it becomes 1.5 in the third format; negative sizes stay
	/// in the first branch.
	/// </summary>
	public static string FormatByteSize(long size)
	{
		string format;
		double value;
		if (size < 1000)
		{
			format = EmbeddedStringTable.GetString(1324731216);
			value = size;
		}
		else if (size < 1000000)
		{
			format = EmbeddedStringTable.GetString(1324731226);
			value = (double)size / 1000.0;
		}
		else if (size < 1000000000)
		{
			format = EmbeddedStringTable.GetString(1324731213);
			value = (double)size / 1000000.0;
		}
		else
		{
			format = EmbeddedStringTable.GetString(1324731196);
			value = (double)size / 1000000000.0;
		}
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, value);
	}

	/// <summary>
	/// Same scheme as FormatByteSize but it stops at millions, so 2,500,000,000 becomes 2500 in the
	/// millions format.
	/// </summary>
	public static string FormatShortNumber(long number)
	{
		string format;
		double value;
		if (number < 1000)
		{
			format = EmbeddedStringTable.GetString(1324731183);
			value = number;
		}
		else if (number < 1000000)
		{
			format = EmbeddedStringTable.GetString(1324731162);
			value = (double)number / 1000.0;
		}
		else
		{
			format = EmbeddedStringTable.GetString(1324731151);
			value = (double)number / 1000000.0;
		}
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, value);
	}

	/// <summary>
	/// Builds space-separated parts from the largest unit down. Once a larger unit is present,
	/// every smaller unit down to minutes is written even when zero, so 1 day and 5 seconds gives
	/// days, 0 hours, 0 minutes, then 5 seconds.
	/// </summary>
	public static string FormatDuration(System.TimeSpan span)
	{
		System.Text.StringBuilder result = new System.Text.StringBuilder();
		bool hasDays = span.Days > 0;
		if (hasDays)
		{
			result.Append(span.Days).Append(EmbeddedStringTable.GetString(1324731616));
		}
		bool hasHours = span.Hours > 0;
		if (hasHours || hasDays)
		{
			if (result.Length != 0)
			{
				result.Append(' ');
			}
			result.Append(span.Hours).Append(EmbeddedStringTable.GetString(1324731628));
		}
		bool hasMinutes = span.Minutes > 0;
		if (hasMinutes || hasHours || hasDays)
		{
			if (result.Length != 0)
			{
				result.Append(' ');
			}
			result.Append(span.Minutes).Append(EmbeddedStringTable.GetString(1324731611));
		}
		// Seconds and milliseconds are combined so the last part is rounded as one value; 30 s and
		// 600 ms give 30600.
		int milliseconds = span.Seconds * 1000 + span.Milliseconds;
		if (hasMinutes || hasHours || hasDays)
		{
			// With a larger unit present, seconds are rounded to a whole number and left out
			// entirely when that is zero.
			int seconds = (int)System.Math.Round(milliseconds / 1000.0);
			if (seconds != 0)
			{
				if (result.Length != 0)
				{
					result.Append(' ');
				}
				result.Append(seconds).Append(EmbeddedStringTable.GetString(1324731588));
			}
		}
		else
		{
			if (result.Length != 0)
			{
				result.Append(' ');
			}
			// Under a minute, values above 1000 ms get one decimal, so 1500 ms gives 1.5. Exactly
			// 1000 ms and below are rounded to three decimals, so 250 ms becomes 0.25 before
			// formatting.
			if (milliseconds > 1000)
			{
				result.Append(System.Math.Round(milliseconds / 1000.0, 1).ToString(EmbeddedStringTable.GetString(1324731599)));
				result.Append(EmbeddedStringTable.GetString(1324731588));
			}
			else
			{
				result.Append(System.Math.Round(milliseconds / 1000.0, 3).ToString(EmbeddedStringTable.GetString(1324731577)));
				result.Append(EmbeddedStringTable.GetString(1324731588));
			}
		}
		return result.ToString();
	}

	public static string FormatTickDuration(long ticks)
	{
		return FormatDuration(new System.TimeSpan(ticks));
	}

	public static string FormatMilliseconds(long milliseconds)
	{
		// One millisecond is 10,000 TimeSpan ticks.
		return FormatTickDuration(milliseconds * 10000);
	}

	/// <summary>
	/// Reads up to four leading bytes and compares them with byte-order marks in the written order,
	/// returning ASCII when none match. FileShare.ReadWrite lets the read go ahead while another
	/// handle has the file open for writing, and a missing file throws from FileMode.Open.
	/// </summary>
	public static System.Text.Encoding DetectFileEncoding(string path)
	{
		byte[] bom = new byte[4];
		using (System.IO.FileStream fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
		{
			fileStream.Read(bom, 0, 4);
			fileStream.Close();
		}
		if (bom[0] == 43 && bom[1] == 47 && bom[2] == 118)
		{
			return System.Text.Encoding.UTF7;
		}
		if (bom[0] == 239 && bom[1] == 187 && bom[2] == 191)
		{
			return System.Text.Encoding.UTF8;
		}
		if (bom[0] == 255 && bom[1] == 254)
		{
			return System.Text.Encoding.Unicode;
		}
		if (bom[0] == 254 && bom[1] == 255)
		{
			return System.Text.Encoding.BigEndianUnicode;
		}
		if (bom[0] == 0 && bom[1] == 0 && bom[2] == 254 && bom[3] == 255)
		{
			return System.Text.Encoding.UTF32;
		}
		return System.Text.Encoding.ASCII;
	}

	/// <summary>
	/// Uppercases only the first character with invariant rules; the rest is kept and empty text
	/// comes back unchanged.
	/// </summary>
	public static string CapitalizeFirst(string text)
	{
		if (text.Length >= 1)
		{
			return text.Substring(0, 1).ToUpperInvariant() + text.Substring(1);
		}
		return text;
	}

	/// <summary>
	/// Uppercases the first character and every character that follows whitespace, so "ab  cd"
	/// gives "Ab  Cd"; all other characters keep their case.
	/// </summary>
	public static string ToTitleCase(string text)
	{
		System.Text.StringBuilder result = new System.Text.StringBuilder();
		bool startOfWord = true;
		string source = text;
		for (int i = 0; i < source.Length; i++)
		{
			char c = source[i];
			if (startOfWord)
			{
				result.Append(new string(c, 1).ToUpperInvariant());
			}
			else
			{
				result.Append(c);
			}
			startOfWord = char.IsWhiteSpace(c);
		}
		return result.ToString();
	}

	public static string TrimLineEnding(string text)
	{
		return text.TrimEnd('\r', '\n');
	}

	/// <summary>
	/// Splits on three table strings and keeps empty entries. Where two separators begin at the
	/// same position, the one earlier in the array wins, so their order matters.
	/// </summary>
	public static string[] SplitRecords(string text)
	{
		return text.Split(new string[] { EmbeddedStringTable.GetString(1324675686), EmbeddedStringTable.GetString(1324675292), EmbeddedStringTable.GetString(1324675268) }, System.StringSplitOptions.None);
	}

	/// <summary>
	/// Prefixes every piece from SplitRecords with width spaces and rejoins them with
	/// Environment.NewLine, without a trailing break. A negative width throws from the string
	/// constructor.
	/// </summary>
	public static string Indent(string text, int width)
	{
		System.Text.StringBuilder result = new System.Text.StringBuilder();
		string padding = new string(' ', width);
		string[] lines = SplitRecords(text);
		for (int i = 0; i < lines.Length; i++)
		{
			result.Append(padding + lines[i]);
			if (i != lines.Length - 1)
			{
				result.AppendLine();
			}
		}
		return result.ToString();
	}

	/// <summary>
	/// Length is measured on the flattened single-line form. When that is longer, maxLength-3
	/// characters are kept plus the table suffix, so 10 keeps 7. A maxLength below 3 then makes
	/// Substring throw.
	/// </summary>
	public static string TruncateText(string text, int maxLength)
	{
		string line = ToSingleLine(text);
		if (line.Length > maxLength)
		{
			return line.Substring(0, maxLength - 3) + EmbeddedStringTable.GetString(1324659449);
		}
		return line;
	}

	/// <summary>
	/// Invariant culture makes the output the same whatever the machine's regional settings.
	/// </summary>
	public static string IntToText(int value)
	{
		return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public static string LongToText(long value)
	{
		return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	public static string DoubleToText(double value)
	{
		return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// NumberStyles.Integer with invariant culture accepts surrounding whitespace and a leading
	/// sign. Null, non-numeric or out-of-range text yields defaultValue.
	/// </summary>
	public static int ParseIntOrDefault(string text, int defaultValue)
	{
		if (!int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var result))
		{
			return defaultValue;
		}
		return result;
	}

	/// <summary>
	/// Reverses UTF-16 code units one at a time.
	/// </summary>
	public static string Reverse(string text)
	{
		char[] array = text.ToCharArray();
		System.Array.Reverse(array);
		return new string(array);
	}
}
