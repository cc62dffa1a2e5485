/*
 * Splits text into typed tokens using a list of token constructors, each of which tries to match
 * at one exact index. RegexTokenConstructor anchors its pattern with \G, so a match counts only if
 * it starts where the scan stands. Tokenizer2 walks the text, asks the constructors in list order
 * and keeps the first token returned, falling back to a one-character UnknownToken. It then stamps
 * the token with its start position and advances the index, line and column. Tokenizer.GetTokens
 * drains a fresh Tokenizer2 into an array and can drop space and line-break tokens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ALRATO.Utils.SimpleTokinizer {
public class AndToken : Token {
public AndToken() : base("&") {
}
} // class AndToken

/// <summary>
/// The punctuation constructors below all follow this shape: a fixed pattern, with CreateToken
/// ignoring the Match because the token text is constant.
/// </summary>
public class AndTokenConstructor : RegexTokenConstructor {
public AndTokenConstructor() : base(@"&", false) {
}

protected override Token CreateToken(Match match) {
return new AndToken();
}
} // class AndTokenConstructor

public class AtToken : Token {
public AtToken() : base("@") {
}
} // class AtToken

public class AtTokenConstructor : RegexTokenConstructor {
public AtTokenConstructor() : base(@"@", false) {
}

protected override Token CreateToken(Match match) {
return new AtToken();
}
} // class AtTokenConstructor

public class BracketLeftToken : Token {
public BracketLeftToken() : base("(") {
}
}

public class BracketLeftTokenConstructor : RegexTokenConstructor {
public BracketLeftTokenConstructor() : base(@"\(", false) {
}

protected override Token CreateToken(Match match) {
return new BracketLeftToken();
}
} // class BracketLeftTokenConstructor

public class BracketRightToken : Token {
public BracketRightToken() : base(")") {
}
}

public class BracketRightTokenConstructor : RegexTokenConstructor {
public BracketRightTokenConstructor() : base(@"\)", false) {
}

protected override Token CreateToken(Match match) {
return new BracketRightToken();
}
} // class BracketRightTokenConstructor

public class ColonToken : Token {
public ColonToken() : base(":") {
}
}

public class ColonTokenConstructor : RegexTokenConstructor {
public ColonTokenConstructor() : base(@":", false) {
}

protected override Token CreateToken(Match match) {
return new ColonToken();
}
} // class ColonTokenConstructor

public class CommaToken : Token {
public CommaToken() : base(",") {
}
} // class CommaToken

public class CommaTokenConstructor : RegexTokenConstructor {
public CommaTokenConstructor() : base(@",", false) {
}

protected override Token CreateToken(Match match) {
return new CommaToken();
}
} // class CommaTokenConstructor

public class CurlyBracketLeftToken : Token {
public CurlyBracketLeftToken() : base("{") {
}
} // class CurlyBracketLeftToken

public class CurlyBracketLeftTokenConstructor : RegexTokenConstructor {
public CurlyBracketLeftTokenConstructor() : base(@"\{", false) {
}

protected override Token CreateToken(Match match) {
return new CurlyBracketLeftToken();
}
} // class CurlyBracketLeftTokenConstructor

public class CurlyBracketRightToken : Token {
public CurlyBracketRightToken() : base("}") {
}
} // class CurlyBracketRightToken

public class CurlyBracketRightTokenConstructor : RegexTokenConstructor {
public CurlyBracketRightTokenConstructor() : base(@"\}", false) {
}

protected override Token CreateToken(Match match) {
return new CurlyBracketRightToken();
}
} // class CurlyBracketRightTokenConstructor

public class DotToken : Token {
public DotToken() : base(".") {
}
} // class DotToken

public class DotTokenConstructor : RegexTokenConstructor {
public DotTokenConstructor() : base(@"\.", false) {
}

protected override Token CreateToken(Match match) {
return new DotToken();
}
} // class DotTokenConstructor

/// <summary>
/// Text keeps the quotes as written, while Value holds the content between them; null content is
/// rejected.
/// </summary>
public class DoubleQuotedStringToken : Token {
private string m_Value;

public DoubleQuotedStringToken(string text, string value) : base(text) {
if (value == null) {
throw new ArgumentNullException("value");
}
setValue(value);
}

public string Value { get { return m_Value; } }

private void setValue(string value) {
m_Value = value;
}
} // class DoubleQuotedStringToken

public class DoubleQuotedStringTokenConstructor : RegexTokenConstructor {
/// <summary>
/// A double quote, then any run of characters that are neither quote nor backslash, or a backslash
/// followed by any character, then a closing quote; so "a\"b" is one token.
/// </summary>
public DoubleQuotedStringTokenConstructor() : base(@"""([^""\\]|\\.)*""", false) {
}

protected override Token CreateToken(Match match) {
var value = match.Value;
// The pattern needs both quotes, so the match has at least two characters and Substring only
// strips them; escapes stay as written, e.g. "a\"b" gives the value a\"b.
if (value.Length >= 0) {
value = value.Substring(1, value.Length - 2);
}
return new DoubleQuotedStringToken(match.Value, value);
}
} // class DoubleQuotedStringTokenConstructor

public class EolToken : Token {
public EolToken(string value) : base(value) {
}
}

public class EolTokenConstructor : RegexTokenConstructor {
/// <summary>
/// Only "\r\n" or "\n\r" match. In Tokenizer2 the space constructor is tried first and \s+ also
/// consumes line breaks, so an EolToken appears only when a caller's list places this constructor
/// earlier.
/// </summary>
public EolTokenConstructor() : base(@"(\r\n|\n\r)", false) {
}

protected override Token CreateToken(Match match) {
return new EolToken(match.Value);
}
} // class EolTokenConstructor

public class EqualToken : Token {
public EqualToken() : base("=") {
}
} // class EqualToken

public class EqualTokenConstructor : RegexTokenConstructor {
public EqualTokenConstructor() : base(@"=", false) {
}

protected override Token CreateToken(Match match) {
return new EqualToken();
}
} // class EqualTokenConstructor

public class GtToken : Token {
public GtToken() : base(">") {
}
} // class GtToken

public class GtTokenConstructor : RegexTokenConstructor {
public GtTokenConstructor() : base(@">", false) {
}

protected override Token CreateToken(Match match) {
return new GtToken();
}
} // class GtTokenConstructor

public class LtToken : Token {
public LtToken() : base("<") {
}
} // class LtToken

public class LtTokenConstructor : RegexTokenConstructor {
public LtTokenConstructor() : base(@"<", false) {
}

protected override Token CreateToken(Match match) {
return new LtToken();
}
} // class LtTokenConstructor

public class MultiLineCppCommentToken : Token {
public MultiLineCppCommentToken(string value) : base(value) {
}
}

public class MultiLineCppCommentTokenConstructor : RegexTokenConstructor {
public MultiLineCppCommentTokenConstructor() : base(@"\/\*(.|\n|\r)*?\*\/", false) {
}

protected override Token CreateToken(Match match) {
return new MultiLineCppCommentToken(match.Value);
}
} // class MultiLineCppCommentTokenConstructor

public class NumberToken : Token {
private double m_Value;

public NumberToken(string text, double value) : base(text) {
setValue(value);
}

public double Value { get { return m_Value; } }
private void setValue(double value) {
m_Value = value;
}
}

public class NumberTokenConstructor : RegexTokenConstructor {
/// <summary>
/// Digits and dots in any mix, then an optional "e-" or "e+" (any case, given IgnoreCase) and more
/// digits. "1.5e-3" is one token, but "1e5" yields "1" here because the sign is required.
/// </summary>
public NumberTokenConstructor() : base(@"((\d|\.)+(e-|e\+)?(\d)*)", false) {
}

protected override Token CreateToken(Match match) {
double value;
// The TryParse result is ignored; text such as "..." fails to parse and leaves the value at 0.
double.TryParse(match.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
return new NumberToken(match.Value, value);
}
}

public class QuestionCharToken : Token {
public QuestionCharToken() : base("?") {
}
}

public class QuestionCharTokenConstructor : RegexTokenConstructor {
public QuestionCharTokenConstructor() : base(@"\?", false) {
}

protected override Token CreateToken(Match match) {
return new QuestionCharToken();
}
} // class QuestionCharTokenConstructor

public abstract class RegexTokenConstructor : TokenConstructor {
private readonly Regex regex;

/// <summary>
/// The multiline flag chooses between two modes. With it, $ matches before each '\n' and '.' stops
/// at line ends, which the single-line comment patterns rely on. Without it, Singleline lets '.'
/// match line breaks.
/// </summary>
protected RegexTokenConstructor(string pattern, bool multiline = false) {
if (pattern == null) {
throw new ArgumentNullException("pattern");
}
var options = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant;
options |= multiline ? RegexOptions.Multiline : RegexOptions.Singleline;
regex = new Regex(@"\G" + pattern, options);
}

protected abstract Token CreateToken(Match match);

public override Token MatchToken(string input, int startAt) {
var match = regex.Match(input, startAt);
// With the \G anchor a successful match already starts at startAt; the index check keeps the
// contract that a token must begin exactly there.
if ((!match.Success) || (match.Index != startAt)) {
return null;
}
return CreateToken(match);
}
} // class RegexTokenConstructor

public class SemicolonToken : Token {
public SemicolonToken() : base(";") {
}

} // class SemicolonToken

public class SemicolonTokenConstructor : RegexTokenConstructor {
public SemicolonTokenConstructor() : base(@";", false) {
}

protected override Token CreateToken(Match match) {
return new SemicolonToken();
}
} // class SemicolonTokenConstructor

public class SingleLineCppCommentToken : Token {
public SingleLineCppCommentToken(string value) : base(value) {
}
}

public class SingleLineCppCommentTokenConstructor : RegexTokenConstructor {
/// <summary>
/// "//" up to the end of the current line; the '\n' itself is left for the next token.
/// </summary>
public SingleLineCppCommentTokenConstructor() : base(@"\/\/.*$", true) {
}

protected override Token CreateToken(Match match) {
return new SingleLineCppCommentToken(match.Value);
}
} // class SingleLineCppCommentTokenConstructor

public class SingleLineSqlCommentToken : Token {
public SingleLineSqlCommentToken(string value) : base(value) {
}
}

public class SingleLineSqlCommentTokenConstructor : RegexTokenConstructor {
//\s is included as stated in: http://dev.mysql.com/doc/refman/4.1/en/comments.html
public SingleLineSqlCommentTokenConstructor() : base(@"\-\-([^\S\n].*)?$", true) {
}

protected override Token CreateToken(Match match) {
return new SingleLineSqlCommentToken(match.Value);
}
} // class SingleLineSqlCommentTokenConstructor

public class SingleQuotedStringToken : Token {
private string m_Value;

public SingleQuotedStringToken(string text, string value) : base(text) {
if (value == null) {
throw new ArgumentNullException("value");
}
setValue(value);
}

public string Value { get { return m_Value; } }

private void setValue(string value) {
m_Value = value;
}
} // class SingleQuotedStringToken

public class SingleQuotedStringTokenConstructor : RegexTokenConstructor {
/// <summary>
/// Same rules as the double-quoted form, with the value taken between the single quotes.
/// </summary>
public SingleQuotedStringTokenConstructor() : base(@"'([^'\\]|\\.)*'", false) {
}

protected override Token CreateToken(Match match) {
var value = match.Value;
if (value.Length >= 0) {
value = value.Substring(1, value.Length - 2);
}
return new SingleQuotedStringToken(match.Value, value);
}
} // class SingleQuotedStringTokenConstructor

public class SlashToken : Token {
public SlashToken() : base("/") {
}
} // class SlashToken

public class SlashTokenConstructor : RegexTokenConstructor {
public SlashTokenConstructor() : base(@"/", false) {
}

protected override Token CreateToken(Match match) {
return new SlashToken();
}
} // class SlashTokenConstructor

public class SpaceToken : Token {
public SpaceToken(string text) : base(text) {
}
}

public class SpaceTokenConstructor : RegexTokenConstructor {
/// <summary>
/// One token covers a whole run of whitespace, line breaks included.
/// </summary>
public SpaceTokenConstructor() : base(@"\s+", false) {
}

protected override Token CreateToken(Match match) {
return new SpaceToken(match.Value);
}
} // class SpaceTokenConstructor

public class SquareBracketLeftToken : Token {
public SquareBracketLeftToken() : base("[") {
}
}

public class SquareBracketLeftTokenConstructor : RegexTokenConstructor {
public SquareBracketLeftTokenConstructor() : base(@"\[", false) {
}

protected override Token CreateToken(Match match) {
return new SquareBracketLeftToken();
}
} // class SquareBracketLeftTokenConstructor

public class SquareBracketRightToken : Token {
public SquareBracketRightToken() : base("]") {
}
}

public class SquareBracketRightTokenConstructor : RegexTokenConstructor {
public SquareBracketRightTokenConstructor() : base(@"\]", false) {
}

protected override Token CreateToken(Match match) {
return new SquareBracketRightToken();
}
} // class SquareBracketRightTokenConstructor

/// <summary>
/// Position stays null until Tokenizer2 assigns the token's start after matching it.
/// </summary>
public class Token {
private readonly string m_Text;
private TokenPosition m_Position;

public Token(string text) {
m_Text = text;
}

public string Text { get { return m_Text; } }
public TokenPosition Position { get { return m_Position; } set { m_Position = value; } }
}

public abstract class TokenConstructor {
/// <summary>
/// Implementations return a token whose text starts exactly at startAt, or null when nothing
/// matches there.
/// </summary>
public abstract Token MatchToken(string input, int startAt);
}

public class TokenConversionException : Exception {
public TokenConversionException(string value, string type) : base(
"input string ('" + value + "') could not be converted into '" + type + "' value.") {
}
} // class TokenConversionException

public class TokenPosition {
private readonly int m_Line;
private readonly int m_Column;
private readonly int m_Index;

/// <summary>
/// Index is 0-based into the text, while Line and Column start at 1; ToString omits the index.
/// </summary>
public TokenPosition(int index, int line, int column) {
m_Index = index;
m_Line = line;
m_Column = column;
}

public override string ToString() {
return string.Format("Line {0}, Col {1}", m_Line, m_Column);
}

public int Index { get { return m_Index; } }
public int Line { get { return m_Line; } }
public int Column { get { return m_Column; } }
}

public class Tokenizer {
private readonly IEnumerable<TokenConstructor> m_TokenConstructors;

public Tokenizer(IEnumerable<TokenConstructor> tokenConstructors) {
if (tokenConstructors == null) {
throw new ArgumentNullException("tokenConstructors");
}
m_TokenConstructors = tokenConstructors;
}

public Token[] GetTokens(string text, bool ignoreSpaceAndEolTokens = false) {
var result = new List<Token>();
// A new Tokenizer2 per call means no scanning state carries over between calls.
var tokenizer = new Tokenizer2(m_TokenConstructors, text, ignoreSpaceAndEolTokens);
var token = tokenizer.NextToken();
while (token != null) {
result.Add(token);
token = tokenizer.NextToken();
}
return result.ToArray();
}
} // class Tokenizer

public class Tokenizer2 {
private int m_Index;
private int m_Line;
private int m_Column;
private readonly string m_Text;
private readonly bool m_IgnoreSpaceAndEolTokens;
private readonly Regex lineFeedRegex;
private readonly List<TokenConstructor> m_TokenConstructors;
private TokenPosition m_EofPosition;

public Tokenizer2(
IEnumerable<TokenConstructor> tokenConstructors,
string text,
bool ignoreSpaceAndEolTokens = false) {
if (tokenConstructors == null) {
throw new ArgumentNullException("tokenConstructors");
}
// The caller's constructors come first, and space and EOL constructors are always appended, so
// they are tried last.
m_TokenConstructors = new List<TokenConstructor>(tokenConstructors) { new SpaceTokenConstructor(), new EolTokenConstructor() };
m_Text = text ?? throw new ArgumentNullException(nameof(text));
m_IgnoreSpaceAndEolTokens = ignoreSpaceAndEolTokens;
// "\r\n", "\n\r" and a lone "\n" each count as one line break; a lone "\r" does not.
lineFeedRegex = new Regex(@"\r\n|\n\r|\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
m_Index = 0;
m_Line = 1; //the first line
m_Column = 1; //the first column
}

/// <summary>
/// Tokens are skipped by exact type, so subclasses of SpaceToken or EolToken are kept. Null marks
/// the end and is returned again on later calls.
/// </summary>
public Token NextToken() {
var result = nextTokenInternal();
while ((result != null) && m_IgnoreSpaceAndEolTokens &&
((result.GetType() == typeof(SpaceToken)) || result.GetType() == typeof(EolToken))) {
result = nextTokenInternal();
}
return result;
}

private Token nextTokenInternal() {
Token result = null;
if (m_Text.Length > m_Index) {
//arbitraty order with no pattern, since the pattern is on the left of the regex ('\G'):
for (int i = 0; (i < m_TokenConstructors.Count) && (result == null); i++) {
// The first constructor that matches wins, so order matters: if WordTokenConstructor comes before
// NumberTokenConstructor, "12" becomes a WordToken since \w includes digits.
result = m_TokenConstructors[i].MatchToken(m_Text, m_Index);
}

if (result == null) {
// A single unmatched character still forms a token, so the scan keeps moving.
result = new UnknownToken(m_Text.Substring(m_Index, 1));
}
// The position is taken before the counters advance, so it marks where the token starts.
result.Position = getCurrentPosition();
advanceCounters(result.Text);
// Progress depends on each token's text being non-empty; a constructor returning empty text would
// leave the index unchanged.
m_Index += result.Text.Length;
} else {
// EofPosition stays null until a call reaches the end of the text.
m_EofPosition = getCurrentPosition();
}
return result;
}

private TokenPosition getCurrentPosition() {
return new TokenPosition(m_Index, m_Line, m_Column);
}

private void advanceCounters(string newText) {
var matches = lineFeedRegex.Matches(newText);
if (matches.Count == 0) {
m_Column += newText.Length;
} else {
m_Line += matches.Count;
var lastMatch = matches[matches.Count - 1];
m_Column = newText.Length - (lastMatch.Index + lastMatch.Length) + 1;
}
}

public TokenPosition EofPosition {
get {
return m_EofPosition;
}
}
} // class Tokenizer2

public class UnknownToken : Token {
public UnknownToken(string text) : base(text) {
}
} // class UnknownToken

public class WordToken : Token {
public WordToken(string value) : base(value) {
}
}

public class WordTokenConstructor : RegexTokenConstructor {
/// <summary>
/// \w already covers '_' and digits, so "_a1" and "123" each match as one word.
/// </summary>
public WordTokenConstructor() : base(@"(\w|_)+", false) {
}

protected override Token CreateToken(Match match) {
return new WordToken(match.Value);
}
}
} // namespace
