// Stand-in for FastColoredTextBox's places and ranges, written from this project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace FastColoredTextBoxNS
{
	public struct Place : IEquatable<Place>
	{
		public int iChar;
		public int iLine;

		public Place(int iChar, int iLine)
		{
			this.iChar = iChar;
			this.iLine = iLine;
		}

		public bool Equals(Place other) => iChar == other.iChar && iLine == other.iLine;
		public override bool Equals(object obj) => obj is Place p && Equals(p);
		public override int GetHashCode() => iLine * 31 + iChar;
		public override string ToString() => "(" + iChar + "," + iLine + ")";

		private static int Cmp(Place a, Place b) => a.iLine != b.iLine ? a.iLine.CompareTo(b.iLine) : a.iChar.CompareTo(b.iChar);
		public static bool operator ==(Place a, Place b) => a.Equals(b);
		public static bool operator !=(Place a, Place b) => !a.Equals(b);
		public static bool operator <(Place a, Place b) => Cmp(a, b) < 0;
		public static bool operator >(Place a, Place b) => Cmp(a, b) > 0;
		public static bool operator <=(Place a, Place b) => Cmp(a, b) <= 0;
		public static bool operator >=(Place a, Place b) => Cmp(a, b) >= 0;
	}

	[Flags]
	public enum StyleIndex : ushort
	{
		None = 0
	}

	public struct Char
	{
		public char c;
		public StyleIndex style;

		public Char(char c, StyleIndex style)
		{
			this.c = c;
			this.style = style;
		}
	}

	// A span of the editor's text between two places; Start may lie after End.
	public class Range
	{
		private Place start;
		private Place end;
		internal bool isSelection;

		public readonly FastColoredTextBox tb;

		public Range(FastColoredTextBox tb)
		{
			this.tb = tb;
		}

		public Range(FastColoredTextBox tb, Place start, Place end)
		{
			this.tb = tb;
			this.start = start;
			this.end = end;
		}

		// The selection's start is the caret; setting it collapses the selection there.
		public Place Start
		{
			get { if (isSelection) tb.PullSelection(ref start, ref end); return start; }
			set { start = value; if (isSelection) { end = value; tb.PushSelection(start, end); } }
		}

		public Place End
		{
			get { if (isSelection) tb.PullSelection(ref start, ref end); return end; }
			set { end = value; if (isSelection) tb.PushSelection(start, end); }
		}

		internal void Set(Place s, Place e)
		{
			start = s;
			end = e;
			if (isSelection) tb.PushSelection(s, e);
		}

		internal int FromPos => Math.Min(tb.PlaceToPosition(Start), tb.PlaceToPosition(End));
		internal int ToPos => Math.Max(tb.PlaceToPosition(Start), tb.PlaceToPosition(End));

		public bool IsEmpty => Start == End;

		public string Text => tb.Text.Substring(FromPos, ToPos - FromPos);

		public char CharBeforeStart
		{
			get { int p = tb.PlaceToPosition(Start); return p > 0 ? tb.Text[p - 1] : '\n'; }
		}

		public void BeginUpdate() { }
		public void EndUpdate() { }

		public bool GoRightThroughFolded()
		{
			int p = tb.PlaceToPosition(Start);
			if (p >= tb.TextLength) return false;
			Start = tb.PositionToPlace(p + 1);
			return true;
		}

		// Moves the caret one character left; with shift the other end stays, so the passed character is selected.
		public void GoLeft(bool shift)
		{
			Place e = End;
			int p = tb.PlaceToPosition(Start);
			Place s = tb.PositionToPlace(Math.Max(0, p - 1));
			Set(s, shift ? e : s);
		}

		// The run of characters around Start that each match the pattern (e.g. "[\w\.]"), within its line.
		public Range GetFragment(string allowedCharsPattern)
		{
			Regex regex = new Regex(allowedCharsPattern);
			string line = tb.Lines[Start.iLine];
			int a = Math.Min(Start.iChar, line.Length), b = a;
			while (a > 0 && regex.IsMatch(line[a - 1].ToString())) a--;
			while (b < line.Length && regex.IsMatch(line[b].ToString())) b++;
			return new Range(tb, new Place(a, Start.iLine), new Place(b, Start.iLine));
		}

		// The run of characters around Start that carry the style.
		public Range GetFragment(Style style, bool allowLineBreaks)
		{
			StyleIndex mask = tb.GetStyleIndexMask(style);
			string text = tb.Text;
			int a = tb.PlaceToPosition(Start), b = a;
			Func<int, bool> ok = i => (tb.GetMask(i) & mask) != 0 && (allowLineBreaks || text[i] != '\n');
			while (a > 0 && ok(a - 1)) a--;
			while (b < text.Length && ok(b)) b++;
			return new Range(tb, tb.PositionToPlace(a), tb.PositionToPlace(b));
		}

		public void SetStyle(Style style, string regexPattern) => SetStyle(style, new Regex(regexPattern));

		public void SetStyle(Style style, string regexPattern, RegexOptions options) => SetStyle(style, new Regex(regexPattern, options));

		// Styles each match, or only its group named "range" where the pattern has one.
		public void SetStyle(Style style, Regex regex)
		{
			StyleIndex mask = tb.GetStyleIndexMask(style);
			int from = FromPos;
			foreach (Match m in regex.Matches(Text))
			{
				Group g = m.Groups["range"];
				Capture c = g.Success ? g : (Capture)m;
				tb.SetMask(from + c.Index, from + c.Index + c.Length, mask, true);
			}
			tb.RefreshStyles(from, ToPos);
		}

		public void SetStyle(Style style)
		{
			tb.SetMask(FromPos, ToPos, tb.GetStyleIndexMask(style), true);
			tb.RefreshStyles(FromPos, ToPos);
		}

		public void ClearStyle(params Style[] styles)
		{
			StyleIndex mask = StyleIndex.None;
			foreach (Style s in styles) mask |= tb.GetStyleIndexMask(s);
			tb.SetMask(FromPos, ToPos, mask, false);
			tb.RefreshStyles(FromPos, ToPos);
		}

		// A RichTextBox cannot fold lines, so folding markers are not kept.
		public void ClearFoldingMarkers() { }

		public void SetFoldingMarkers(string startFoldingPattern, string finishFoldingPattern, RegexOptions options = RegexOptions.None) { }
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(Range changedRange)
		{
			ChangedRange = changedRange;
		}

		public Range ChangedRange { get; set; }
	}

	public class PaintLineEventArgs : EventArgs
	{
		public PaintLineEventArgs(int lineIndex, Rectangle lineRect, Graphics graphics)
		{
			LineIndex = lineIndex;
			LineRect = lineRect;
			Graphics = graphics;
		}

		public int LineIndex { get; }
		public Rectangle LineRect { get; }
		public Graphics Graphics { get; }
	}

	public class ToolTipNeededEventArgs : EventArgs
	{
		public ToolTipNeededEventArgs(Place place, string hoveredWord)
		{
			Place = place;
			HoveredWord = hoveredWord;
		}

		public Place Place { get; }
		public string HoveredWord { get; }
		public string ToolTipTitle { get; set; }
		public string ToolTipText { get; set; }
	}
}
