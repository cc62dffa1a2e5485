/*
 * Colours CQL-style text in a FastColoredTextBox and sets its comment prefix, bracket pairs and
 * folding markers. Each HighlightSyntax pass first clears this highlighter's styles from the
 * range. It then applies comment, string, number and literal patterns. Unless the highlighter is
 * disabled, it also applies keyword, item-name and column-name patterns, plus patterns built from
 * the user keyword and type lists. The fixed regexes are compiled once in the constructor. The
 * user lists are replaced through SetUserKeywords and SetUserTypes and turned into new regexes on
 * every pass. InitializeStyles picks colours from the current skin and can be called again to
 * recolour the existing styles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using FastColoredTextBoxNS;
using Range = FastColoredTextBoxNS.Range;

#pragma warning disable CA1416

namespace CassandraManager;

internal sealed class CodeHighlighter : SyntaxHighlighter
{
  private bool disabled;
  private ColorSource colorTheme;
  private TextStyle numberStyle;
  private TextStyle userKeywordStyle;
  private TextStyle userTypeStyle;
  private TextStyle commentStyle;
  private TextStyle spareStyle;
  private TextStyle itemNameStyle;
  private TextStyle literalStyle;
  private TextStyle keywordStyle;
  private TextStyle columnNameStyle;
  private TextStyle stringStyle;
  /// <summary>
  /// These six table strings are joined by BuildAlternation into keywordRegex, which has no
  /// IgnoreCase, so keywords match only in their exact case.
  /// </summary>
  private readonly string[] keywords = new string[6]
  {
    EmbeddedStringTable.GetString(1324731086),
    EmbeddedStringTable.GetString(1324731070),
    EmbeddedStringTable.GetString(1324731062),
    EmbeddedStringTable.GetString(1324697890),
    EmbeddedStringTable.GetString(1324697901),
    EmbeddedStringTable.GetString(1324671424)
  };
  private readonly Regex numberRegex;
  private readonly Regex stringRegex;
  private readonly Regex literalRegex;
  private readonly Regex lineCommentRegex;
  private readonly Regex altLineCommentRegex;
  private readonly Regex blockCommentRegex;
  private readonly Regex keywordRegex;
  private readonly Regex itemNameRegex;
  private readonly Regex columnNameRegex;
  private readonly List<string> userTypes;
  private readonly List<string> userKeywords;

  /// <summary>
  /// The constructor calls InitializeStyles, so every style field is non-null before the first
  /// highlighting pass.
  /// </summary>
  internal CodeHighlighter(FastColoredTextBox textBox)
    : base(textBox)
  {
    this.stringRegex = new Regex(EmbeddedStringTable.GetString(1324697876), SyntaxHighlighter.RegexCompiledOption);
    this.literalRegex = new Regex(EmbeddedStringTable.GetString(1324697858), SyntaxHighlighter.RegexCompiledOption);
    // Multiline makes ^ and $ match at each line break, not only at the ends of the whole range.
    this.lineCommentRegex = new Regex(EmbeddedStringTable.GetString(1324730958), RegexOptions.Multiline | SyntaxHighlighter.RegexCompiledOption);
    this.altLineCommentRegex = new Regex(EmbeddedStringTable.GetString(1324730938), RegexOptions.Multiline | SyntaxHighlighter.RegexCompiledOption);
    // Singleline lets "." match newlines, so one match can span several lines.
    this.blockCommentRegex = new Regex(EmbeddedStringTable.GetString(1324731046), RegexOptions.Singleline | SyntaxHighlighter.RegexCompiledOption);
    // The keyword, item-name and column-name regexes share one format template, with the escaped
    // alternation put in its {0} slot. Item and column names add IgnoreCase; keywords do not.
    this.keywordRegex = new Regex(string.Format(EmbeddedStringTable.GetString(1324698343), (object) CodeHighlighter.BuildAlternation(this.keywords)), SyntaxHighlighter.RegexCompiledOption);
    this.itemNameRegex = new Regex(string.Format(EmbeddedStringTable.GetString(1324698343), (object) CodeHighlighter.BuildAlternation(StringTables.ItemNames)), SyntaxHighlighter.RegexCompiledOption | RegexOptions.IgnoreCase);
    this.numberRegex = new Regex(EmbeddedStringTable.GetString(1324698308), SyntaxHighlighter.RegexCompiledOption);
    this.columnNameRegex = new Regex(string.Format(EmbeddedStringTable.GetString(1324698343), (object) CodeHighlighter.BuildAlternation(StringTables.ColumnNames)), SyntaxHighlighter.RegexCompiledOption | RegexOptions.IgnoreCase);
    this.userKeywords = new List<string>();
    this.userTypes = new List<string>();
    this.InitializeStyles();
  }

  /// <summary>
  /// The language argument is not read; the same rules apply for every value.
  /// </summary>
  public override void HighlightSyntax(Language language, Range range)
  {
    range.tb.CommentPrefix = EmbeddedStringTable.GetString(1324698290);
    range.tb.LeftBracket = '(';
    range.tb.RightBracket = ')';
    range.tb.LeftBracket2 = '{';
    range.tb.RightBracket2 = '}';
    // All ten styles are cleared before being reapplied, so text that no longer matches loses its
    // old colour.
    range.ClearStyle(this.numberStyle, this.userKeywordStyle, this.userTypeStyle, this.commentStyle, this.spareStyle, this.itemNameStyle, this.literalStyle, this.keywordStyle, this.columnNameStyle, this.stringStyle);
    range.SetStyle((Style) this.commentStyle, this.lineCommentRegex);
    range.SetStyle((Style) this.commentStyle, this.altLineCommentRegex);
    range.SetStyle((Style) this.commentStyle, this.blockCommentRegex);
    range.SetStyle((Style) this.stringStyle, this.stringRegex);
    range.SetStyle((Style) this.numberStyle, this.numberRegex);
    range.SetStyle((Style) this.literalStyle, this.literalRegex);
    // When disabled, only comments, strings, numbers and literals are coloured. The return also
    // skips the folding-marker steps, so markers are neither cleared nor set on this pass.
    if (this.IsDisabled())
      return;
    range.SetStyle((Style) this.keywordStyle, this.keywordRegex);
    range.SetStyle((Style) this.itemNameStyle, this.itemNameRegex);
    range.SetStyle((Style) this.columnNameStyle, this.columnNameRegex);
    // This guard matters because an empty list would give the alternation "()", which matches the
    // empty string.
    if (this.userKeywords.Count != 0)
    {
      // The list holds each user keyword both bare and wrapped on both sides in the same table
      // string. So n keywords give 2n alternatives, all escaped by BuildAlternation. This regex is
      // rebuilt on every pass, so list changes show on the next highlight.
      List<string> stringList = new List<string>((IEnumerable<string>) this.userKeywords);
      foreach (string str in this.userKeywords)
        stringList.Add(EmbeddedStringTable.GetString(1324665170) + str + EmbeddedStringTable.GetString(1324665170));
      Regex regex = new Regex(EmbeddedStringTable.GetString(1324698301) + CodeHighlighter.BuildAlternation((IEnumerable<string>) stringList) + EmbeddedStringTable.GetString(1324698301), SyntaxHighlighter.RegexCompiledOption);
      range.SetStyle((Style) this.userKeywordStyle, regex);
    }
    if (this.userTypes.Count != 0)
    {
      List<string> stringList = new List<string>((IEnumerable<string>) this.userTypes);
      foreach (string str in this.userTypes)
        stringList.Add(EmbeddedStringTable.GetString(1324665170) + str + EmbeddedStringTable.GetString(1324665170));
      Regex regex = new Regex(EmbeddedStringTable.GetString(1324698301) + CodeHighlighter.BuildAlternation((IEnumerable<string>) stringList) + EmbeddedStringTable.GetString(1324698301), SyntaxHighlighter.RegexCompiledOption);
      range.SetStyle((Style) this.userTypeStyle, regex);
    }
    // Old markers are removed first so the two start/end pairs are not added twice. Only the first
    // pair matches case-insensitively.
    range.ClearFoldingMarkers();
    range.SetFoldingMarkers(EmbeddedStringTable.GetString(1324698276), EmbeddedStringTable.GetString(1324698256), RegexOptions.IgnoreCase);
    range.SetFoldingMarkers(EmbeddedStringTable.GetString(1324698268), EmbeddedStringTable.GetString(1324698246));
  }

  internal void InitializeStyles()
  {
    // Any skin other than Dark uses ThemeColors; Dark uses EditorColorTheme.
    ColorSource colors = ThemedForm.GetCurrentSkin() != ThemeKind.Dark ? (ColorSource) new ThemeColors() : (ColorSource) new EditorColorTheme();
    this.SetColorTheme(colors);
    // commentStyle stands in for all ten styles, since they are only ever created together in this
    // branch.
    if (this.commentStyle == null)
    {
      this.spareStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetBorder()), (Brush) null, FontStyle.Regular);
      this.userKeywordStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetBackground()), (Brush) null, FontStyle.Regular);
      this.userTypeStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetForeground()), (Brush) null, FontStyle.Regular);
      this.commentStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetText()), (Brush) null, FontStyle.Regular);
      this.numberStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetShadow()), (Brush) null, FontStyle.Regular);
      this.literalStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetHover()), (Brush) null, FontStyle.Regular);
      this.keywordStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetSelection()), (Brush) null, FontStyle.Regular);
      this.itemNameStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetHighlight()), (Brush) null, FontStyle.Regular);
      this.columnNameStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetAccent()), (Brush) null, FontStyle.Regular);
      this.stringStyle = new TextStyle((Brush) new SolidBrush(this.GetColorTheme().GetDisabled()), (Brush) null, FontStyle.Regular);
    }
    else
    {
      // Later calls only swap foreground brushes on the existing TextStyle objects. The same
      // instances stay in use, so ClearStyle and SetStyle in HighlightSyntax keep referring to
      // them.
      this.spareStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetBorder());
      this.userKeywordStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetBackground());
      this.userTypeStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetForeground());
      this.commentStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetText());
      this.numberStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetShadow());
      this.literalStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetHover());
      this.keywordStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetSelection());
      this.itemNameStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetHighlight());
      this.columnNameStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetAccent());
      this.stringStyle.ForeBrush = (Brush) new SolidBrush(this.GetColorTheme().GetDisabled());
    }
  }

  /// <summary>
  /// Convenience entry that runs a full highlighting pass on the given range.
  /// </summary>
  public void HighlightRange(Range range) => this.HighlightSyntax(Language.Custom, range);

  /// <summary>
  /// The words are copied into the highlighter's own list, so later changes to the caller's
  /// collection have no effect. A null argument makes AddRange throw after the list has already
  /// been cleared.
  /// </summary>
  public void SetUserKeywords(ICollection<string> keywords)
  {
    this.userKeywords.Clear();
    this.userKeywords.AddRange((IEnumerable<string>) keywords);
  }

  public void SetUserTypes(ICollection<string> types)
  {
    this.userTypes.Clear();
    this.userTypes.AddRange((IEnumerable<string>) types);
  }

  /// <summary>
  /// Builds a parenthesised alternation of escaped words; the flag puts "|" only between words. For
  /// example, ["a.b", "c"] gives "(a\.b|c)", and an empty sequence gives "()".
  /// </summary>
  private static string BuildAlternation(IEnumerable<string> words)
  {
    StringBuilder stringBuilder = new StringBuilder();
    stringBuilder.Append('(');
    bool flag = false;
    foreach (string word in words)
    {
      if (flag)
        stringBuilder.Append('|');
      flag = true;
      stringBuilder.Append(CodeHighlighter.EscapeRegex(word));
    }
    stringBuilder.Append(')');
    return stringBuilder.ToString();
  }

  /// <summary>
  /// Puts a backslash before each character that IsRegexSpecial reports, so "a+b" becomes "a\+b".
  /// All other characters are copied unchanged.
  /// </summary>
  private static string EscapeRegex(string text)
  {
    StringBuilder stringBuilder = new StringBuilder();
    foreach (char c in text)
    {
      if (CodeHighlighter.IsRegexSpecial(c))
        stringBuilder.Append('\\');
      stringBuilder.Append(c);
    }
    return stringBuilder.ToString();
  }

  private static bool IsRegexSpecial(char c)
  {
    switch (c)
    {
      case '$':
      case '(':
      case ')':
      case '*':
      case '+':
      case '.':
      case '<':
      case '>':
      case '[':
      case '\\':
      case ']':
      case '^':
      case '{':
      case '|':
      case '}':
        return true;
      default:
        return false;
    }
  }

  public bool IsDisabled() => this.disabled;

  public void SetDisabled(bool value) => this.disabled = value;

  public ColorSource GetColorTheme() => this.colorTheme;

  private void SetColorTheme(ColorSource value) => this.colorTheme = value;
}
