// Stand-in for the FastColoredTextBox code editor control: a RichTextBox that keeps places, ranges and styles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
	public enum Language
	{
		Custom,
		JS
	}

	// Line breaks are held as "\n"; a position is an index into Text, and Place is (column, line) over the same text.
	public class FastColoredTextBox : RichTextBox, ISupportInitialize
	{
		private readonly List<Style> styles = new List<Style>();
		// Per character: the styles set on it, and the style index it is painted with (-1 plain, -2 not painted yet).
		private readonly List<StyleIndex> masks = new List<StyleIndex>();
		private readonly List<int> painted = new List<int>();
		private readonly Range selection;
		private readonly ToolTip toolTip = new ToolTip();
		private string text = string.Empty;
		private string[] lines;
		private int[] lineStarts;
		private int painting;
		private bool selectionRaised;
		private Point hoverPoint;

		public FastColoredTextBox()
		{
			selection = new Range(this) { isSelection = true };
			WordWrap = false;
			AcceptsTab = true;
			DetectUrls = false;
			AllowDrop = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) toolTip.Dispose();
			base.Dispose(disposing);
		}

		public new event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<ToolTipNeededEventArgs> ToolTipNeeded;
		public event EventHandler<PaintLineEventArgs> PaintLine;

		public bool ShowCaretWhenInactive { get; set; }
		public bool CaretBlinking { get; set; }
		private int leftPadding;
		// Text is laid out after the padding: Mono's text box starts its lines, caret, clicks and
		// selection at its document's left margin, so the padding is added to that margin.
		public int LeftPadding
		{
			get => leftPadding;
			set
			{
				const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				object document = typeof(TextBoxBase).GetField("document", flags)?.GetValue(this);
				FieldInfo margin = document?.GetType().GetField("left_margin", flags);
				margin?.SetValue(document, (int)margin.GetValue(document) - leftPadding + value);
				leftPadding = value;
			}
		}
		public char[] AutoCompleteBracketsList { get; set; }
		public string AutoIndentCharsPatterns { get; set; }
		public Size AutoScrollMinSize { get; set; }
		public Brush BackBrush { get; set; }
		public int CharHeight { get; set; }
		public int CharWidth { get; set; }
		public Color CurrentLineColor { get; set; }
		public Color DisabledColor { get; set; }
		public string Hotkeys { get; set; }
		public bool IsReplaceMode { get; set; }
		public Padding Paddings { get; set; }
		// The colour of the selection highlight (RichTextBox's own SelectionColor is the selected text's colour).
		public new Color SelectionColor { get; set; }
		public ServiceColors ServiceColors { get; set; }
		public int Zoom { get; set; } = 100;
		public bool ShowLineNumbers { get; set; } = true;
		public Color IndentBackColor { get; set; }
		public Color LineNumberColor { get; set; }
		public Language Language { get; set; }
		public SyntaxHighlighter SyntaxHighlighter { get; set; }
		public string CommentPrefix { get; set; } = "//";
		public char LeftBracket { get; set; }
		public char RightBracket { get; set; }
		public char LeftBracket2 { get; set; }
		public char RightBracket2 { get; set; }
		public bool AutoIndent { get; set; } = true;
		public int TabLength { get; set; } = 4;

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		private static string Norm(string s) => (s ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');

		public override string Text
		{
			get => base.Text;
			set => base.Text = Norm(value);
		}

		public new IList<string> Lines => lines ?? (lines = text.Split('\n'));

		public bool UndoEnabled => CanUndo;
		public bool RedoEnabled => CanRedo;

		public Range Selection
		{
			get => selection;
			set => selection.Set(value.Start, value.End);
		}

		public Range Range => new Range(this, new Place(0, 0), new Place(Lines[Lines.Count - 1].Length, Lines.Count - 1));

		public Range GetRange(Place fromPlace, Place toPlace) => new Range(this, fromPlace, toPlace);

		public Char this[Place place]
		{
			get { int p = PlaceToPosition(place); return new Char(p < text.Length ? text[p] : '\n', GetMask(p)); }
		}

		public int GetLineLength(int iLine) => Lines[iLine].Length;

		private int LineStart(int iLine)
		{
			if (lineStarts == null)
			{
				lineStarts = new int[Lines.Count];
				for (int i = 1; i < lineStarts.Length; i++) lineStarts[i] = lineStarts[i - 1] + Lines[i - 1].Length + 1;
			}
			return lineStarts[Math.Max(0, Math.Min(iLine, lineStarts.Length - 1))];
		}

		public int PlaceToPosition(Place place)
		{
			int line = Math.Max(0, Math.Min(place.iLine, Lines.Count - 1));
			return LineStart(line) + Math.Max(0, Math.Min(place.iChar, Lines[line].Length));
		}

		public Place PositionToPlace(int pos)
		{
			pos = Math.Max(0, Math.Min(pos, text.Length));
			LineStart(0);
			int line = Array.BinarySearch(lineStarts, pos);
			if (line < 0) line = ~line - 1;
			return new Place(pos - lineStarts[line], line);
		}

		public Place PointToPlace(Point point) => PositionToPlace(GetCharIndexFromPosition(point));

		public int PointToPosition(Point point) => GetCharIndexFromPosition(point);

		// Reads the selection the user may have changed; Start is kept as the caret end of a selection made here.
		internal void PullSelection(ref Place start, ref Place end)
		{
			int a = PlaceToPosition(start), b = PlaceToPosition(end);
			if (Math.Min(a, b) != SelectionStart || Math.Abs(a - b) != SelectionLength)
			{
				start = PositionToPlace(SelectionStart);
				end = PositionToPlace(SelectionStart + SelectionLength);
			}
		}

		// Raises SelectionChanged where the RichTextBox does not for a programmatic change (Mono before it is shown).
		internal void PushSelection(Place start, Place end)
		{
			int a = PlaceToPosition(start), b = PlaceToPosition(end);
			bool same = Math.Min(a, b) == SelectionStart && Math.Abs(a - b) == SelectionLength;
			selectionRaised = false;
			Select(Math.Min(a, b), Math.Abs(a - b));
			if (!same && !selectionRaised) OnSelectionChanged(EventArgs.Empty);
		}

		// Counted from the selected text: Mono counts each line break in the selection twice.
		public override int SelectionLength
		{
			get => SelectedText.Length;
			set => base.SelectionLength = value;
		}

		public void InsertText(string insertedText)
		{
			SelectedText = Norm(insertedText);
		}

		public new void AppendText(string appended)
		{
			base.AppendText(Norm(appended));
		}

		public void AppendText(string appended, Style style)
		{
			int from = text.Length;
			AppendText(appended);
			SetMask(from, text.Length, GetStyleIndexMask(style), true);
			RefreshStyles(from, text.Length);
		}

		public void BeginUpdate() { }
		public void EndUpdate() { }

		public void Navigate(int iLine)
		{
			if (iLine < 0) return;
			Select(LineStart(iLine), 0);
			ScrollToCaret();
		}

		// The RichTextBox scrolls back to column 0 itself when the caret moves there.
		public void ScrollLeft() { }

		public int AddStyle(Style style)
		{
			int index = styles.IndexOf(style);
			if (index >= 0) return index;
			if (styles.Count == 16) throw new InvalidOperationException("Too many styles");
			styles.Add(style);
			return styles.Count - 1;
		}

		public StyleIndex GetStyleIndexMask(Style style) => (StyleIndex)(1 << AddStyle(style));

		internal Style StyleAt(int index) => styles[index];

		internal StyleIndex GetMask(int pos) => pos < masks.Count ? masks[pos] : StyleIndex.None;

		internal void SetMask(int from, int to, StyleIndex mask, bool on)
		{
			for (int i = Math.Max(0, from); i < Math.Min(to, masks.Count); i++) masks[i] = on ? masks[i] | mask : masks[i] & ~mask;
		}

		// Paints the characters whose first style (the one added earliest) changed, keeping the user's selection.
		internal void RefreshStyles(int from, int to)
		{
			from = Math.Max(0, from);
			to = Math.Min(to, masks.Count);
			int selStart = SelectionStart, selLength = SelectionLength;
			bool moved = false;
			painting++;
			try
			{
				for (int i = from; i < to;)
				{
					int style = FirstStyle(masks[i]), j = i + 1;
					if (painted[i] == style) { i++; continue; }
					while (j < to && FirstStyle(masks[j]) == style && painted[j] != style) j++;
					TextStyle ts = style >= 0 ? styles[style] as TextStyle : null;
					Select(i, j - i);
					moved = true;
					base.SelectionColor = (ts?.ForeBrush as SolidBrush)?.Color ?? ForeColor;
					FontStyle fs = ts?.FontStyle ?? FontStyle.Regular;
					if (SelectionFont == null || SelectionFont.Style != fs) SelectionFont = new Font(Font, fs);
					for (int k = i; k < j; k++) painted[k] = style;
					i = j;
				}
			}
			finally
			{
				if (moved) Select(selStart, selLength);
				painting--;
			}
		}

		private static int FirstStyle(StyleIndex mask)
		{
			for (int i = 0; i < 16; i++) if (((int)mask & (1 << i)) != 0) return i;
			return -1;
		}

		// Keeps the styles of the unchanged head and tail of the text, and reports the changed lines.
		protected override void OnTextChanged(EventArgs e)
		{
			if (painting > 0) return;
			string old = text, now = base.Text;
			text = now;
			lines = null;
			lineStarts = null;
			int head = 0, max = Math.Min(old.Length, now.Length);
			while (head < max && old[head] == now[head]) head++;
			int tail = 0;
			while (tail < max - head && old[old.Length - 1 - tail] == now[now.Length - 1 - tail]) tail++;
			int removed = old.Length - head - tail, added = now.Length - head - tail;
			masks.RemoveRange(head, removed);
			masks.InsertRange(head, new StyleIndex[added]);
			painted.RemoveRange(head, removed);
			painted.InsertRange(head, Enumerable.Repeat(-2, added));
			RefreshStyles(head, head + added);
			int first = PositionToPlace(head).iLine, last = PositionToPlace(head + added).iLine;
			Range changed = new Range(this, new Place(0, first), new Place(GetLineLength(last), last));
			base.OnTextChanged(e);
			if (Language != Language.Custom) SyntaxHighlighter?.HighlightSyntax(Language, changed);
			TextChanged?.Invoke(this, new TextChangedEventArgs(changed));
		}

		// Mono drops the colours when the handle is made or the font or colour changes: paint them again.
		private void RepaintAll()
		{
			for (int i = 0; i < painted.Count; i++) painted[i] = -2;
			RefreshStyles(0, painted.Count);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			RepaintAll();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			RepaintAll();
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			RepaintAll();
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			if (painting > 0) return;
			selectionRaised = true;
			base.OnSelectionChanged(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Location == hoverPoint) return;
			hoverPoint = e.Location;
			toolTip.Hide(this);
			ResetMouseEventArgs();
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			if (ToolTipNeeded == null || text.Length == 0) return;
			Place place = PointToPlace(hoverPoint);
			ToolTipNeededEventArgs args = new ToolTipNeededEventArgs(place, GetRange(place, place).GetFragment(@"\w").Text);
			ToolTipNeeded(this, args);
			if (!string.IsNullOrEmpty(args.ToolTipText))
			{
				toolTip.ToolTipTitle = args.ToolTipTitle ?? string.Empty;
				toolTip.Show(args.ToolTipText, this, hoverPoint.X, hoverPoint.Y + Font.Height, 5000);
			}
		}

		// After the control paints itself, PaintLine is raised for each visible line.
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg != 0x000F || PaintLine == null || !IsHandleCreated) return;
			using (Graphics g = CreateGraphics())
			{
				for (int i = PointToPlace(Point.Empty).iLine; i < Lines.Count; i++)
				{
					int y = GetPositionFromCharIndex(LineStart(i)).Y;
					if (y > ClientSize.Height) break;
					PaintLine(this, new PaintLineEventArgs(i, new Rectangle(0, y, ClientSize.Width, Font.Height), g));
				}
			}
		}

		public void UpperCase() => ReplaceSelection(SelectedText.ToUpper());

		public void LowerCase() => ReplaceSelection(SelectedText.ToLower());

		private void ReplaceSelection(string replacement)
		{
			int start = SelectionStart;
			SelectedText = replacement;
			Select(start, replacement.Length);
		}

		public void IncreaseIndent() => EditSelectedLines(l => new string(' ', TabLength) + l);

		public void DecreaseIndent() => EditSelectedLines(l => l.StartsWith("\t") ? l.Substring(1) : l.Substring(Math.Min(TabLength, l.Length - l.TrimStart(' ').Length)));

		// Comments the selected lines, or uncomments them when every non-empty one is commented.
		public void CommentSelected()
		{
			Place a = Selection.Start < Selection.End ? Selection.Start : Selection.End;
			Place b = Selection.Start < Selection.End ? Selection.End : Selection.Start;
			bool all = Lines.Skip(a.iLine).Take(b.iLine - a.iLine + 1).All(l => l.Trim().Length == 0 || l.TrimStart().StartsWith(CommentPrefix));
			EditSelectedLines(l => !all ? CommentPrefix + l : l.Trim().Length == 0 ? l : l.Remove(l.IndexOf(CommentPrefix, StringComparison.Ordinal), CommentPrefix.Length));
		}

		private void EditSelectedLines(Func<string, string> edit)
		{
			Place a = Selection.Start < Selection.End ? Selection.Start : Selection.End;
			Place b = Selection.Start < Selection.End ? Selection.End : Selection.Start;
			string block = string.Join("\n", Lines.Skip(a.iLine).Take(b.iLine - a.iLine + 1).Select(edit));
			int start = LineStart(a.iLine);
			Select(start, LineStart(b.iLine) + GetLineLength(b.iLine) - start);
			ReplaceSelection(block);
		}

		// Gives the line the indent of the nearest non-blank line above it.
		public void DoAutoIndent(int iLine)
		{
			string indent = string.Empty;
			for (int i = iLine - 1; i >= 0; i--)
			{
				if (Lines[i].Trim().Length == 0) continue;
				indent = Lines[i].Substring(0, Lines[i].Length - Lines[i].TrimStart().Length);
				break;
			}
			string line = Lines[iLine];
			Select(LineStart(iLine), line.Length - line.TrimStart().Length);
			SelectedText = indent;
		}

		public void ShowFindDialog()
		{
			string[] values = Ask("Find", "Find what:");
			if (values != null && values[0].Length != 0) FindNext(values[0]);
		}

		private bool FindNext(string what)
		{
			int i = text.IndexOf(what, Math.Min(text.Length, SelectionStart + SelectionLength), StringComparison.OrdinalIgnoreCase);
			if (i < 0) i = text.IndexOf(what, StringComparison.OrdinalIgnoreCase);
			if (i < 0) return false;
			Select(i, what.Length);
			ScrollToCaret();
			return true;
		}

		// Replaces every occurrence, last first, so earlier positions stay valid.
		public void ShowReplaceDialog()
		{
			string[] values = Ask("Replace", "Find what:", "Replace with:");
			if (values == null || values[0].Length == 0) return;
			for (int i = text.LastIndexOf(values[0], StringComparison.OrdinalIgnoreCase); i >= 0; i = i == 0 ? -1 : text.LastIndexOf(values[0], i - 1, StringComparison.OrdinalIgnoreCase))
			{
				Select(i, values[0].Length);
				SelectedText = Norm(values[1]);
			}
		}

		public void ShowGoToDialog()
		{
			string[] values = Ask("Go to line", "Line number:");
			if (values != null && int.TryParse(values[0], out int line)) Navigate(Math.Min(line, Lines.Count) - 1);
		}

		private string[] Ask(string title, params string[] labels)
		{
			using (Form form = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ClientSize = new Size(330, 44 + labels.Length * 28) })
			{
				TextBox[] boxes = new TextBox[labels.Length];
				for (int i = 0; i < labels.Length; i++)
				{
					form.Controls.Add(new Label { Text = labels[i], Location = new Point(8, 12 + i * 28), AutoSize = true });
					form.Controls.Add(boxes[i] = new TextBox { Location = new Point(100, 8 + i * 28), Width = 220 });
				}
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(245, 12 + labels.Length * 28) };
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				return form.ShowDialog(FindForm()) == DialogResult.OK ? boxes.Select(b => b.Text).ToArray() : null;
			}
		}
	}
}
