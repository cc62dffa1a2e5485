using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Reads values that the program keeps in its string table and that the designer code parses. The
/// string table's stand-in gives each id's number in place of the text, so a text of the wrong shape
/// gets the nearest value that still works: nothing is decoded.
/// </summary>
internal static class HiddenText
{
	/// <summary>
	/// A text that is no GUID gets a GUID made from its bytes, so the same text always gives the same
	/// GUID.
	/// </summary>
	internal static Guid ToGuid(string text)
	{
		Guid guid;
		if (Guid.TryParse(text, out guid))
		{
			return guid;
		}
		using (MD5 md5 = MD5.Create())
		{
			return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
		}
	}

	/// <summary>
	/// A date format without the letters of a date (the stand-in's token) reads dates as the
	/// settings writer writes them.
	/// </summary>
	internal static string ToDateFormat(string text)
	{
		return text.IndexOfAny(new[] { 'd', 'y' }) >= 0 ? text : SerializingWriter.TimestampFormat;
	}

	/// <summary>
	/// A file dialog's filter is "description|pattern"; a text without the bar gets the all-files
	/// pattern.
	/// </summary>
	internal static string ToFilter(string text)
	{
		return text == null || text.IndexOf('|') >= 0 ? text : text + "|*.*";
	}

	/// <summary>
	/// An HTML colour; a text that is none gets no colour (Color.Empty), so the control keeps its own.
	/// </summary>
	internal static Color ToColor(string text)
	{
		try
		{
			return ColorTranslator.FromHtml(text);
		}
		catch (Exception)
		{
			return Color.Empty;
		}
	}
}
