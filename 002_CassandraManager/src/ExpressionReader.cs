/*
 * Builds a FormulaNode tree from a textual type description by recursive descent over the tokens
 * of a ResultEnumerator, with current always holding the last token read. ParseNode strips an
 * optional wrapper keyword, maps the type token to a NodeKind through ToKind, and hands compound
 * kinds to helpers that parse their inner types recursively. All reads go through NextToken and
 * Expect, so running out of tokens or meeting an unexpected one throws ConfigurationException2
 * naming the source. The static helpers work on plain strings, with DecodeHex turning hex pairs
 * into UTF-8 text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

internal sealed class ExpressionReader
{
    /// <summary>
    /// Replaced by every ParseInto call, so one instance must not parse two texts at the same time.
    /// </summary>
    private ResultEnumerator tokens;
    /// <summary>
    /// Each parse helper starts with this on the node's type token and leaves it on the last token
    /// that node consumed.
    /// </summary>
    private string current;
    /// <summary>
    /// Kept only so thrown exceptions can report the whole input.
    /// </summary>
    private string source;

    public ExpressionReader()
    {
    }

    internal FormulaNode Parse(string text)
    {
        var cqlParsedQuery = new FormulaNode();
        ParseInto(text, cqlParsedQuery);
        return cqlParsedQuery;
    }

    /// <summary>
    /// Priming is needed because ParseNode reads current before advancing; a text that yields no
    /// token throws here.
    /// </summary>
    internal void ParseInto(string text, FormulaNode node)
    {
        source = text;
        tokens = new ResultEnumerator(text);
        NextToken();

        ParseNode(node);
    }

    /// <summary>
    /// Checks for the same table entry that ParseNode treats as its first wrapper keyword;
    /// StartsWith(string) compares culture-sensitively.
    /// </summary>
    internal static bool StartsWithKeyword(string text)
    {
        return text.StartsWith(EmbeddedStringTable.GetString(1324713090));
    }

    /// <summary>
    /// A wrapper keyword adds one level, counted by i (at most 1), and one closing token is
    /// demanded per level after the inner type. Only the second keyword marks the node as quoted.
    /// Scalar kinds fall to default and consume nothing past their type token.
    /// </summary>
    private void ParseNode(FormulaNode node)
    {
        var i = 0;

        if (current == EmbeddedStringTable.GetString(1324713090))
        {
            Expect(EmbeddedStringTable.GetString(1324673722));
            i++;
            NextToken();
        }
        else if (current == EmbeddedStringTable.GetString(1324713047))
        {
            node.SetQuoted(true);
            Expect(EmbeddedStringTable.GetString(1324673722));
            i++;
            NextToken();
        }

        node.SetKind(ToKind(current));
        switch (node.GetKind())
        {
            case NodeKind.List:
                ParseLeft(node);
                break;
            case NodeKind.Set:
                ParseRight(node);
                break;
            case NodeKind.Map:
                ParsePair(node);
                break;
            case NodeKind.UserType:
                ParseNamed(node);
                break;
            case NodeKind.Tuple:
                ParseChildren(node);
                break;
            case NodeKind.Vector:
                ParseRepeated(node);
                break;
            default:
                if (!Enum.IsDefined(typeof(NodeKind), node.GetKind()))
                {
                    throw new ArgumentOutOfRangeException();
                }
                break;
        }

        while (i-- > 0)
        {
            Expect(EmbeddedStringTable.GetString(1324673698));
        }
    }

    /// <summary>
    /// The opening token read by Expect is still in current on the first pass, so it raises inner
    /// to 1. For example, with open, A, separator, B, close: inner becomes 1, A becomes a child,
    /// the separator is skipped, B becomes a child, and inner drops to 0, returning with current on
    /// the closing token.
    /// </summary>
    private void ParseChildren(FormulaNode node)
    {
        Expect(EmbeddedStringTable.GetString(1324673722));
        var inner = 0;
        while (current != null)
        {
            if (current == EmbeddedStringTable.GetString(1324675710))
            {
                NextToken();
                continue;
            }
            if (current == EmbeddedStringTable.GetString(1324673722))
            {
                inner++;
            }
            else if (current == EmbeddedStringTable.GetString(1324673698))
            {
                inner--;
                if (inner == 0)
                {
                    return;
                }
            }
            else
            {
                var child = new FormulaNode();
                ParseNode(child);
                node.GetChildren().Add(child);
            }
            NextToken();
        }
    }

    /// <summary>
    /// Keeps only the name: it skips one token, expects a separator, and hex-decodes the next token
    /// into the node's text. The rest is discarded by depth counting, which starts at 1 for the
    /// opening token already read.
    /// </summary>
    private void ParseNamed(FormulaNode node)
    {
        Expect(EmbeddedStringTable.GetString(1324673722));
        NextToken();
        Expect(EmbeddedStringTable.GetString(1324675710));
        NextToken();
        node.SetText(DecodeHex(current));

        int inner = 1;

        while (true)
        {
            NextToken();

            if (current == EmbeddedStringTable.GetString(1324673722))
            {
                inner++;
            }
            else if (current == EmbeddedStringTable.GetString(1324673698))
            {
                inner--;
                if (inner == 0)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// current is left on the closing token, as a caller's next Expect requires.
    /// </summary>
    private void ParsePair(FormulaNode node)
    {
        Expect(EmbeddedStringTable.GetString(1324673722));
        node.SetFirst(new FormulaNode());
        NextToken();
        ParseNode(node.GetFirst());

        Expect(EmbeddedStringTable.GetString(1324675710));
        node.SetSecond(new FormulaNode());
        NextToken();
        ParseNode(node.GetSecond());

        Expect(EmbeddedStringTable.GetString(1324673698));
    }

    /// <summary>
    /// int.MinValue is the default passed to ParseIntOrDefault, so any result equal to it is
    /// rejected, including text that parses to that value.
    /// </summary>
    private void ParseRepeated(FormulaNode node)
    {
        Expect(EmbeddedStringTable.GetString(1324673722));
        NextToken();
        node.SetArgument(new FormulaNode());
        ParseNode(node.GetArgument());

        Expect(EmbeddedStringTable.GetString(1324675710));
        var text = NextToken();
        var count = TextUtil.ParseIntOrDefault(text, int.MinValue);
        if (count == int.MinValue)
        {
            throw ConfigurationException2.CreateFormatted(source, text, tokens.GetCurrent());
        }
        node.SetRepeatCount(count);

        Expect(EmbeddedStringTable.GetString(1324673698));
    }

    /// <summary>
    /// ParseLeft has the same shape; the two differ only in which slot receives the inner node.
    /// </summary>
    private void ParseRight(FormulaNode node)
    {
        Expect(EmbeddedStringTable.GetString(1324673722));
        node.SetRight(new FormulaNode());
        NextToken();
        ParseNode(node.GetRight());
        Expect(EmbeddedStringTable.GetString(1324673698));
    }

    private void ParseLeft(FormulaNode node)
    {
        Expect(EmbeddedStringTable.GetString(1324673722));
        node.SetLeft(new FormulaNode());
        NextToken();
        ParseNode(node.GetLeft());
        Expect(EmbeddedStringTable.GetString(1324673698));
    }

    /// <summary>
    /// Turns end of input (a null from NextValue) into an exception, so callers never get a
    /// half-built tree.
    /// </summary>
    private string NextToken()
    {
        current = tokens.NextValue();
        if (current == null)
        {
            throw new ConfigurationException2(source, EmbeddedStringTable.GetString(1324712998));
        }
        return current;
    }

    /// <summary>
    /// Advances before comparing, so it checks the token after current, never current itself.
    /// </summary>
    private void Expect(string expected)
    {
        NextToken();
        if (current != expected)
        {
            throw ConfigurationException2.CreateFormatted(source, expected, tokens.GetCurrent());
        }
    }

    /// <summary>
    /// Returns on the first match; two different table entries both yield Timestamp. Text matching
    /// none throws a plain Exception that embeds the text.
    /// </summary>
    private static NodeKind ToKind(string text)
    {
        if (text == EmbeddedStringTable.GetString(1324712988)) return NodeKind.Ascii;
        if (text == EmbeddedStringTable.GetString(1324713452)) return NodeKind.Blob;
        if (text == EmbeddedStringTable.GetString(1324713404)) return NodeKind.Float;
        if (text == EmbeddedStringTable.GetString(1324713356)) return NodeKind.Int;
        if (text == EmbeddedStringTable.GetString(1324713308)) return NodeKind.Smallint;
        if (text == EmbeddedStringTable.GetString(1324713260)) return NodeKind.Tuple;
        if (text == EmbeddedStringTable.GetString(1324713724)) return NodeKind.Unknown;
        if (text == EmbeddedStringTable.GetString(1324713676)) return NodeKind.Point;
        if (text == EmbeddedStringTable.GetString(1324713628)) return NodeKind.Bigint;
        if (text == EmbeddedStringTable.GetString(1324713581)) return NodeKind.Tinyint;
        if (text == EmbeddedStringTable.GetString(1324713530)) return NodeKind.Timestamp;
        if (text == EmbeddedStringTable.GetString(1324713483)) return NodeKind.Uuid;
        if (text == EmbeddedStringTable.GetString(1324713944)) return NodeKind.Text;
        if (text == EmbeddedStringTable.GetString(1324713897)) return NodeKind.List;
        if (text == EmbeddedStringTable.GetString(1324713846)) return NodeKind.Time;
        if (text == EmbeddedStringTable.GetString(1324713799)) return NodeKind.UserType;
        if (text == EmbeddedStringTable.GetString(1324713748)) return NodeKind.Boolean;
        if (text == EmbeddedStringTable.GetString(1324718310)) return NodeKind.Decimal;
        if (text == EmbeddedStringTable.GetString(1324718264)) return NodeKind.Varint;
        if (text == EmbeddedStringTable.GetString(1324718218)) return NodeKind.Polygon;
        if (text == EmbeddedStringTable.GetString(1324718172)) return NodeKind.Double;
        if (text == EmbeddedStringTable.GetString(1324675887)) return NodeKind.Vector;
        if (text == EmbeddedStringTable.GetString(1324718402)) return NodeKind.Map;
        if (text == EmbeddedStringTable.GetString(1324718352)) return NodeKind.Set;
        if (text == EmbeddedStringTable.GetString(1324718846)) return NodeKind.Date;
        if (text == EmbeddedStringTable.GetString(1324718773)) return NodeKind.LineString;
        if (text == EmbeddedStringTable.GetString(1324718127)) return NodeKind.Inet;
        if (text == EmbeddedStringTable.GetString(1324718565)) return NodeKind.Timestamp;
        if (text == EmbeddedStringTable.GetString(1324718521)) return NodeKind.Counter;
        if (text == EmbeddedStringTable.GetString(1324718449)) return NodeKind.Timeuuid;

        throw new Exception(EmbeddedStringTable.GetString(1324718728) + text + EmbeddedStringTable.GetString(1324675570));
    }

    /// <summary>
    /// Drops the first 46 characters and the last one, then splits on every comma with no regard to
    /// nesting, so a middle part "a, b ,c" gives "a", "b" and "c".
    /// </summary>
    internal static string[] SplitArguments(string s)
    {
        if (!s.StartsWith(EmbeddedStringTable.GetString(1324718693)))
        {
            return new string[0];
        }

        var s2 = s.Remove(0, 45).Remove(0, 1);
        var s3 = s2.Remove(s2.Length - 1, 1);

        var ls = new List<string>();
        var lrr = s3.Split(',');
        foreach (var tmp in lrr)
        {
            ls.Add(tmp.Trim());
        }

        return ls.ToArray();
    }

    /// <summary>
    /// A failed regex match throws FormattedException2; fewer than two top-level pieces throws the
    /// same plain Exception as ToKind.
    /// </summary>
    internal static string ParseEncodedName(string text)
    {
        var matches = Regex.Match(text, EmbeddedStringTable.GetString(1324718649));
        if (!matches.Success)
        {
            throw new FormattedException2(text);
        }
        var parts = SplitTopLevel(matches.Groups[1].Value);
        if (parts.Count < 2)
        {
            throw new Exception(EmbeddedStringTable.GetString(1324718728) + text + EmbeddedStringTable.GetString(1324675570));
        }

        return DecodeHex(parts[1]);
    }

    /// <summary>
    /// Pieces are not trimmed. For "a,f(b,c),d" only the commas at index 1 and 8 are at depth 0,
    /// giving "a", "f(b,c)" and "d"; empty input gives one empty string.
    /// </summary>
    private static List<string> SplitTopLevel(string input)
    {
        var ret = new List<string>();
        var lastComma = 0;
        var parenthCount = 0;
        for (var i = 0; i < input.Length; i++)
        {
            var c = input[i];

            if (c == '(')
            {
                parenthCount++;
            }
            if (c == ')')
            {
                parenthCount--;
            }

            if (parenthCount == 0 && c == ',')
            {
                ret.Add(input.Substring(lastComma, i - lastComma));
                lastComma = i + 1;
            }
        }
        //Last one
        ret.Add(input.Substring(lastComma, input.Length - lastComma));
        return ret;
    }

    /// <summary>
    /// "414243" gives bytes 0x41 0x42 0x43, decoded as "ABC". Odd length makes the last Substring
    /// throw, and a non-hex character makes Convert.ToByte throw.
    /// </summary>
    private static string DecodeHex(string hex)
    {
        string hexString = hex;
        byte[] raw = Enumerable.Range(0, hexString.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hexString.Substring(x, 2), 16)).ToArray();

        return Encoding.UTF8.GetString(raw);
    }
}
