// Stand-in for FastColoredTextBox's styles, syntax highlighter base and HTML export, written from this project's callers.
using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace FastColoredTextBoxNS
{
	public abstract class Style
	{
	}

	// Shown as the text colour and font style of the characters that carry it.
	public class TextStyle : Style
	{
		public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
		{
			ForeBrush = foreBrush;
			BackgroundBrush = backgroundBrush;
			FontStyle = fontStyle;
		}

		public Brush ForeBrush { get; set; }
		public Brush BackgroundBrush { get; set; }
		public FontStyle FontStyle { get; set; }
	}

	[Serializable]
	public class ServiceColors
	{
	}

	// Base of a highlighter: the stand-in colours no built-in language itself; subclasses style ranges.
	public class SyntaxHighlighter
	{
		public static readonly RegexOptions RegexCompiledOption = RegexOptions.Compiled;

		protected readonly FastColoredTextBox currentTb;

		public SyntaxHighlighter(FastColoredTextBox currentTb)
		{
			this.currentTb = currentTb;
		}

		public virtual void HighlightSyntax(Language language, Range range)
		{
		}
	}

	// Writes a range as HTML, each run of one style in a span of its colour and font style.
	public class ExportToHTML
	{
		public bool UseNbsp { get; set; } = true;
		public bool UseStyleTag { get; set; } = true;
		public bool UseBr { get; set; } = true;
		public bool UseOriginalFont { get; set; } = true;

		public string GetHtml(Range r)
		{
			FastColoredTextBox tb = r.tb;
			StringBuilder sb = new StringBuilder();
			if (UseOriginalFont) sb.Append("<font style=\"font-family: " + tb.Font.Name + "; font-size: " + tb.Font.SizeInPoints + "pt\">");
			int from = r.FromPos, to = r.ToPos;
			string text = tb.Text;
			for (int i = from; i < to;)
			{
				StyleIndex mask = tb.GetMask(i);
				int j = i;
				while (j < to && tb.GetMask(j) == mask) j++;
				string part = WebUtility.HtmlEncode(text.Substring(i, j - i));
				if (UseNbsp) part = part.Replace(" ", "&nbsp;");
				if (UseBr) part = part.Replace("\n", "<br>\n");
				string css = Css(tb, mask);
				sb.Append(css.Length == 0 ? part : "<span style=\"" + css + "\">" + part + "</span>");
				i = j;
			}
			if (UseOriginalFont) sb.Append("</font>");
			return sb.ToString();
		}

		private static string Css(FastColoredTextBox tb, StyleIndex mask)
		{
			for (int i = 0; i < 16; i++)
			{
				if (((int)mask & (1 << i)) == 0) continue;
				TextStyle ts = tb.StyleAt(i) as TextStyle;
				if (ts == null) return string.Empty;
				string css = ts.ForeBrush is SolidBrush b ? "color: " + ColorTranslator.ToHtml(b.Color) + ";" : string.Empty;
				if ((ts.FontStyle & FontStyle.Bold) != 0) css += "font-weight: bold;";
				if ((ts.FontStyle & FontStyle.Italic) != 0) css += "font-style: italic;";
				if ((ts.FontStyle & FontStyle.Underline) != 0) css += "text-decoration: underline;";
				return css;
			}
			return string.Empty;
		}
	}
}
