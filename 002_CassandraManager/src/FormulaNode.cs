/*
 * Parses type text into a tree of nodes and renders the tree back to text. Parsing first checks a
 * lowercased, unescaped copy for three families of wildcard spellings. Otherwise it tokenizes the
 * input with a shared scanner and descends recursively, with each ParseNode call consuming tokens
 * through NextToken to fill one node. The token array, cursor and permitted user-type names live
 * on the root node that ParseText runs on. Render and IsSameAs walk the kind-specific slots: Left
 * for List, Right for Set, First and Second for Map, the children list for Tuple, and Argument
 * with RepeatCount for Vector.
 */
using System;
using System.Collections.Generic;

internal sealed class FormulaNode
{
    /// <summary>
    /// Decides which of the child slots below are in use for this node.
    /// </summary>
    private NodeKind kind;
    /// <summary>
    /// Holds a user type's name; the parser leaves it empty for every other kind.
    /// </summary>
    private string text;
    /// <summary>
    /// Set when the parsed type was wrapped in the keyword ParseNode checks first. Render then
    /// surrounds its output with WrapQuoted's prefix and closing entry.
    /// </summary>
    private bool quoted;
    private FormulaNode left;
    private FormulaNode right;
    private FormulaNode first;
    private FormulaNode second;
    /// <summary>
    /// Element nodes for Tuple in source order; each constructor creates this list, so it is never
    /// null.
    /// </summary>
    private readonly List<FormulaNode> children;
    private FormulaNode argument;
    private int repeatCount;
    /// <summary>
    /// Parse state used only on the root node: the tokens, the index of the last consumed token
    /// (starting at -1) and the names a user type may take.
    /// </summary>
    private NamedEntity[] tokens;
    private int position;
    private List<string> knownNames;
    /// <summary>
    /// Nested nodes are created with this constructor and receive their real kind from ParseNode.
    /// </summary>
    internal FormulaNode() : this(NodeKind.Text, false)
    {
    }
    internal FormulaNode(NodeKind kind, string text, bool quoted = false)
    {
        this.SetKind(kind);
        this.SetText(text);
        this.SetQuoted(quoted);
        this.SetText(string.Empty);
        this.children = new List<FormulaNode>();
    }
    internal FormulaNode(NodeKind kind, bool quoted = false) : this(kind, string.Empty, quoted)
    {
    }
    /// <summary>
    /// Copies the Left, Right, First, Second and Argument subtrees recursively. RepeatCount is
    /// copied only together with an Argument, which the parser sets only for Vector.
    /// </summary>
    internal FormulaNode(FormulaNode other)
    {
        this.SetKind(other.GetKind());
        this.SetText(other.GetText());
        this.SetQuoted(other.IsQuoted());
        if (other.GetRight() != null)
        {
            this.SetRight(new FormulaNode(other.GetRight()));
        }
        if (other.GetLeft() != null)
        {
            this.SetLeft(new FormulaNode(other.GetLeft()));
        }
        if (other.GetFirst() != null)
        {
            this.SetFirst(new FormulaNode(other.GetFirst()));
        }
        if (other.GetSecond() != null)
        {
            this.SetSecond(new FormulaNode(other.GetSecond()));
        }
        this.children = new List<FormulaNode>(other.GetChildren());
        if (other.GetArgument() != null)
        {
            this.SetArgument(new FormulaNode(other.GetArgument()));
            this.SetRepeatCount(other.GetRepeatCount());
        }
    }
    /// <summary>
    /// Static and readonly, so every parse shares one scanner built with these rules in this order.
    /// </summary>
    private static readonly TokenScanner Scanner = new TokenScanner(new TokenRule[]
    {
        new ValueTokenRule(),
        new NumberPattern(),
        new ConstantTokenRule(),
        new PatternRule3(),
        new QuotedStringToken()
    });
    /// <summary>
    /// Builds a default node and parses into it. A null name list is accepted and leaves user-type
    /// names unchecked, and syntax problems surface as SyntaxException.
    /// </summary>
    internal static FormulaNode Parse(string text, IEnumerable<string> knownNames)
    {
        FormulaNode node = new FormulaNode();
        node.ParseText(text, knownNames);
        return node;
    }
    /// <summary>
    /// Structural equality: kind, text and the quoted flag must match first, then the kind's child
    /// slots are compared recursively. Tuple also needs equal child counts and pairwise-equal
    /// children in order. Kinds without children are equal once the first check passes, and a kind
    /// outside the listed cases throws ArgumentOutOfRangeException.
    /// </summary>
    internal bool IsSameAs(FormulaNode other)
    {
        if (this.GetKind() != other.GetKind() || this.GetText() != other.GetText() || this.IsQuoted() != other.IsQuoted())
        {
            return false;
        }
        switch (this.GetKind())
        {
        case NodeKind.List:
            if (!this.GetLeft().IsSameAs(other.GetLeft()))
            {
                return false;
            }
            break;
        case NodeKind.Map:
            if (!this.GetFirst().IsSameAs(other.GetFirst()) || !this.GetSecond().IsSameAs(other.GetSecond()))
            {
                return false;
            }
            break;
        case NodeKind.Set:
            if (!this.GetRight().IsSameAs(other.GetRight()))
            {
                return false;
            }
            break;
        case NodeKind.UserType:
            if (this.GetText() != other.GetText())
            {
                return false;
            }
            break;
        case NodeKind.Tuple:
            if (this.GetChildren().Count != other.GetChildren().Count)
            {
                return false;
            }
            for (int index = 0; index < this.GetChildren().Count; index++)
            {
                if (!this.GetChildren()[index].IsSameAs(other.GetChildren()[index]))
                {
                    return false;
                }
            }
            break;
        case NodeKind.Vector:
            if (!this.GetArgument().IsSameAs(other.GetArgument()) || this.GetRepeatCount() != other.GetRepeatCount())
            {
                return false;
            }
            break;
        case NodeKind.Unknown:
        case NodeKind.Ascii:
        case NodeKind.Bigint:
        case NodeKind.Blob:
        case NodeKind.Boolean:
        case NodeKind.Counter:
        case NodeKind.Date:
        case NodeKind.Decimal:
        case NodeKind.Double:
        case NodeKind.Duration:
        case NodeKind.Float:
        case NodeKind.Text:
        case NodeKind.Inet:
        case NodeKind.Int:
        case NodeKind.Smallint:
        case NodeKind.Time:
        case NodeKind.Timestamp:
        case NodeKind.Timeuuid:
        case NodeKind.Tinyint:
        case NodeKind.Uuid:
        case NodeKind.Varchar:
        case NodeKind.Varint:
        case NodeKind.AnyType:
        case NodeKind.AnyCollection:
        case NodeKind.AnyNumber:
        case NodeKind.Custom:
            break;
        default:
            throw new ArgumentOutOfRangeException();
        }
        return true;
    }
    /// <summary>
    /// Turns the tree back into type text. The three wildcard kinds are returned without
    /// WrapQuoted, so the quoted flag has no effect on them. Unknown renders as an empty string.
    /// </summary>
    internal string Render()
    {
        switch (this.GetKind())
        {
        case NodeKind.Ascii:
        case NodeKind.Bigint:
        case NodeKind.Blob:
        case NodeKind.Boolean:
        case NodeKind.Counter:
        case NodeKind.Date:
        case NodeKind.Decimal:
        case NodeKind.Double:
        case NodeKind.Duration:
        case NodeKind.Float:
        case NodeKind.Text:
        case NodeKind.Inet:
        case NodeKind.Int:
        case NodeKind.Smallint:
        case NodeKind.Time:
        case NodeKind.Timestamp:
        case NodeKind.Timeuuid:
        case NodeKind.Tinyint:
        case NodeKind.Uuid:
        case NodeKind.Varchar:
        case NodeKind.Varint:
        case NodeKind.Custom:
            // Scalar kinds and Custom render through CqlTypes.ToCqlName, so their text field plays
            // no part.
            return this.WrapQuoted(CqlTypes.ToCqlName(this.GetKind()));
        case NodeKind.List:
            // Each collection renders its element types recursively between an opening entry and
            // the shared closing entry from EmbeddedStringTable. The whole result is then wrapped
            // if the node is quoted.
            return this.WrapQuoted(EmbeddedStringTable.GetString(1324720975) + this.GetLeft().Render() + EmbeddedStringTable.GetString(1324731062));
        case NodeKind.Map:
            // Map, Vector and Tuple all use the same separator entry between their parts.
            return this.WrapQuoted(string.Concat(new object[]
            {
                EmbeddedStringTable.GetString(1324720955),
                this.GetFirst().Render(),
                EmbeddedStringTable.GetString(1324675710),
                this.GetSecond().Render(),
                EmbeddedStringTable.GetString(1324731062)
            }));
        case NodeKind.Set:
            return this.WrapQuoted(EmbeddedStringTable.GetString(1324720932) + this.GetRight().Render() + EmbeddedStringTable.GetString(1324731062));
        case NodeKind.UserType:
            // User types render their stored name through CqlText.QuoteIdentifier.
            return this.WrapQuoted(CqlText.QuoteIdentifier(this.GetText()));
        case NodeKind.Tuple:
            return this.WrapQuoted(EmbeddedStringTable.GetString(1324720913) + this.RenderChildren() + EmbeddedStringTable.GetString(1324731062));
        case NodeKind.AnyType:
            return EmbeddedStringTable.GetString(1324720924);
        case NodeKind.AnyCollection:
            return EmbeddedStringTable.GetString(1324720910);
        case NodeKind.AnyNumber:
            return EmbeddedStringTable.GetString(1324721383);
        case NodeKind.Vector:
            // The repeat count goes into string.Concat as an int, so a count of 3 appears as the
            // digit 3 between the separator and the closing entry.
            return this.WrapQuoted(string.Concat(new object[]
            {
                EmbeddedStringTable.GetString(1324721371),
                this.GetArgument().Render(),
                EmbeddedStringTable.GetString(1324675710),
                this.GetRepeatCount(),
                EmbeddedStringTable.GetString(1324731062)
            }));
        case NodeKind.Unknown:
            return string.Empty;
        default:
            throw new ArgumentOutOfRangeException();
        }
    }
    internal bool IsCounter()
    {
        return this.GetKind() == NodeKind.Counter;
    }
    /// <summary>
    /// Joins the rendered children with the separator entry, adding it before a child only when the
    /// text built so far is not empty. A tuple with no children gives an empty string.
    /// </summary>
    private string RenderChildren()
    {
        string text = string.Empty;
        foreach (FormulaNode child in this.GetChildren())
        {
            if (text != string.Empty)
            {
                text += EmbeddedStringTable.GetString(1324675710);
            }
            text += child.Render();
        }
        return text;
    }
    private void ParseText(string source, IEnumerable<string> names)
    {
        // The wildcard checks run on an unescaped, lowercased copy, so their spellings match in
        // any letter case; tokenizing below uses the untouched source.
        string text = CqlText.UnescapeSingleQuotes(source).ToLowerInvariant();
        if (text == EmbeddedStringTable.GetString(1324721353) || text == EmbeddedStringTable.GetString(1324721337) || text == EmbeddedStringTable.GetString(1324721323))
        {
            this.SetKind(NodeKind.AnyType);
            return;
        }
        if (text == EmbeddedStringTable.GetString(1324721275) || text == EmbeddedStringTable.GetString(1324721262) || text == EmbeddedStringTable.GetString(1324721223))
        {
            this.SetKind(NodeKind.AnyCollection);
            return;
        }
        if (text == EmbeddedStringTable.GetString(1324721178) || text == EmbeddedStringTable.GetString(1324721164) || text == EmbeddedStringTable.GetString(1324721632))
        {
            this.SetKind(NodeKind.AnyNumber);
            return;
        }
        this.tokens = FormulaNode.Scanner.Tokenize(source, true);
        if (this.tokens.Length == 0)
        {
            // An empty token array is rejected here because NextToken's end-of-input error needs
            // at least one token to point at.
            throw new SyntaxException(EmbeddedStringTable.GetString(1324721586));
        }
        // Starting at -1 makes the first NextToken advance to index 0.
        this.position = -1;
        // The names are copied into a new list; an empty list turns the user-type name check off.
        this.knownNames = ((names == null) ? new List<string>() : new List<string>(names));
        this.ParseNode(this);
        // ParseNode stops after one complete type, so any leftover token, such as a second type
        // name, is reported at the first unconsumed token.
        if (this.position < this.tokens.Length - 1)
        {
            throw SyntaxException.ForToken(this.tokens[this.position + 1]);
        }
    }
    /// <summary>
    /// Reads one type starting at the next token and fills node, recursing for element types, with
    /// all tokens coming from this root node's cursor. Tokens that must appear are read with
    /// required set, so any other name at that position throws.
    /// </summary>
    private void ParseNode(FormulaNode node)
    {
        bool quotedNode = false;
        NamedEntity token = this.NextToken(EmbeddedStringTable.GetString(1324665322), false);
        // The lowercased comparison lets this keyword match in any case, whereas required tokens
        // must match exactly. It is followed by the same required opening token a collection uses,
        // then the real type name; the matching closing token is consumed at the end of the
        // method.
        if (token.GetName().ToLowerInvariant() == EmbeddedStringTable.GetString(1324721580))
        {
            node.SetQuoted(true);
            this.NextToken(EmbeddedStringTable.GetString(1324731070), true);
            quotedNode = true;
            token = this.NextToken(EmbeddedStringTable.GetString(1324665322), false);
        }
        node.SetKind(CqlTypes.FromCqlName(token.GetName()));
        switch (node.GetKind())
        {
        case NodeKind.List:
        {
            this.NextToken(EmbeddedStringTable.GetString(1324731070), true);
            FormulaNode element = new FormulaNode();
            this.ParseNode(element);
            this.NextToken(EmbeddedStringTable.GetString(1324731062), true);
            node.SetLeft(element);
            break;
        }
        case NodeKind.Map:
        {
            this.NextToken(EmbeddedStringTable.GetString(1324731070), true);
            FormulaNode keyNode = new FormulaNode();
            this.ParseNode(keyNode);
            this.NextToken(EmbeddedStringTable.GetString(1324675710), true);
            FormulaNode valueNode = new FormulaNode();
            this.ParseNode(valueNode);
            this.NextToken(EmbeddedStringTable.GetString(1324731062), true);
            node.SetFirst(keyNode);
            node.SetSecond(valueNode);
            break;
        }
        case NodeKind.Set:
        {
            this.NextToken(EmbeddedStringTable.GetString(1324731070), true);
            FormulaNode element = new FormulaNode();
            this.ParseNode(element);
            this.NextToken(EmbeddedStringTable.GetString(1324731062), true);
            node.SetRight(element);
            break;
        }
        case NodeKind.Tuple:
        {
            this.NextToken(EmbeddedStringTable.GetString(1324731070), true);
            // At least one element is parsed before any check. After each element one token is
            // read without a required name, and the loop ends only when that token is the closing
            // entry.
            for (;;)
            {
                FormulaNode element = new FormulaNode();
                this.ParseNode(element);
                node.GetChildren().Add(element);
                token = this.NextToken(string.Empty, false);
                if (token.GetName() == EmbeddedStringTable.GetString(1324731062))
                {
                    break;
                }
            }
            break;
        }
        case NodeKind.Unknown:
        case NodeKind.UserType:
        {
            // LabeledItem3 tokens contribute their label as written, while any other token's name
            // is lowercased, so unlabelled Address and address give the same user type.
            string name = (token is LabeledItem3) ? ((LabeledItem3)token).GetLabel() : token.GetName().ToLowerInvariant();
            // The check runs only when names were supplied. List.IndexOf compares strings
            // ordinally, so the derived name must appear in the list exactly.
            if (this.knownNames.Count != 0 && this.knownNames.IndexOf(name) == -1)
            {
                throw new SyntaxException(EmbeddedStringTable.GetString(1324721563) + token.GetName() + EmbeddedStringTable.GetString(1324675570), token.GetContainer());
            }
            // An unrecognised type name (Unknown) is also stored as a user type, so any plain
            // identifier parses as one.
            node.SetKind(NodeKind.UserType);
            node.SetText(name);
            break;
        }
        case NodeKind.Vector:
        {
            this.NextToken(EmbeddedStringTable.GetString(1324731070), true);
            FormulaNode element = new FormulaNode();
            this.ParseNode(element);
            this.NextToken(EmbeddedStringTable.GetString(1324675710), true);
            NamedEntity countToken = this.NextToken(string.Empty, false);
            // A result of int.MinValue is treated as failure, so a count that really is
            // int.MinValue is rejected as well.
            int count = TextUtil.ParseIntOrDefault(countToken.GetName(), int.MinValue);
            if (count == int.MinValue)
            {
                throw new SyntaxException(EmbeddedStringTable.GetString(1324721525) + countToken.GetName() + EmbeddedStringTable.GetString(1324675570), countToken.GetContainer());
            }
            this.NextToken(EmbeddedStringTable.GetString(1324731062), true);
            node.SetArgument(element);
            node.SetRepeatCount(count);
            break;
        }
        // Any kind not listed is rejected with the same message form used for a user-type name
        // outside the known list.
        default:
            throw new SyntaxException(EmbeddedStringTable.GetString(1324721563) + token.GetName() + EmbeddedStringTable.GetString(1324675570), token.GetContainer());
        case NodeKind.Ascii:
        case NodeKind.Bigint:
        case NodeKind.Blob:
        case NodeKind.Boolean:
        case NodeKind.Counter:
        case NodeKind.Date:
        case NodeKind.Decimal:
        case NodeKind.Double:
        case NodeKind.Duration:
        case NodeKind.Float:
        case NodeKind.Text:
        case NodeKind.Inet:
        case NodeKind.Int:
        case NodeKind.Smallint:
        case NodeKind.Time:
        case NodeKind.Timestamp:
        case NodeKind.Timeuuid:
        case NodeKind.Tinyint:
        case NodeKind.Uuid:
        case NodeKind.Varchar:
        case NodeKind.Varint:
        case NodeKind.AnyType:
        case NodeKind.AnyCollection:
        case NodeKind.AnyNumber:
        case NodeKind.Custom:
            break;
        }
        // Whatever the kind, a quoted wrapper still needs its closing token consumed here.
        if (quotedNode)
        {
            this.NextToken(EmbeddedStringTable.GetString(1324731062), true);
        }
    }
    /// <summary>
    /// Returns text unchanged for unquoted nodes; otherwise it puts the quoted prefix entry in
    /// front and the shared closing entry after.
    /// </summary>
    private string WrapQuoted(string text)
    {
        if (!this.IsQuoted())
        {
            return text;
        }
        return EmbeddedStringTable.GetString(1324721490) + text + EmbeddedStringTable.GetString(1324731062);
    }
    /// <summary>
    /// Advances the cursor and returns the token there. Running past the end throws, pointing at
    /// the last token and naming what was expected. With required set, the token's name must equal
    /// expected ordinally, or the call throws at that token's span. With required unset, expected
    /// appears only in the end-of-input message.
    /// </summary>
    private NamedEntity NextToken(string expected, bool required)
    {
        if (this.position + 1 >= this.tokens.Length)
        {
            throw SyntaxException.ForTokenSpan(expected, this.tokens[this.tokens.Length - 1]);
        }
        this.position++;
        if (required && expected != this.tokens[this.position].GetName())
        {
            throw SyntaxException.ForSpan(expected, this.tokens[this.position].GetContainer());
        }
        return this.tokens[this.position];
    }
    internal NodeKind GetKind()
    {
        return this.kind;
    }
    internal void SetKind(NodeKind value)
    {
        this.kind = value;
    }
    internal string GetText()
    {
        return this.text;
    }
    internal void SetText(string value)
    {
        this.text = value;
    }
    internal bool IsQuoted()
    {
        return this.quoted;
    }
    internal void SetQuoted(bool value)
    {
        this.quoted = value;
    }
    internal FormulaNode GetLeft()
    {
        return this.left;
    }
    internal void SetLeft(FormulaNode value)
    {
        this.left = value;
    }
    internal FormulaNode GetRight()
    {
        return this.right;
    }
    internal void SetRight(FormulaNode value)
    {
        this.right = value;
    }
    internal FormulaNode GetFirst()
    {
        return this.first;
    }
    internal void SetFirst(FormulaNode value)
    {
        this.first = value;
    }
    internal FormulaNode GetSecond()
    {
        return this.second;
    }
    internal void SetSecond(FormulaNode value)
    {
        this.second = value;
    }
    /// <summary>
    /// Returns the live list itself, which the parser adds Tuple elements to directly.
    /// </summary>
    internal List<FormulaNode> GetChildren()
    {
        return this.children;
    }
    internal FormulaNode GetArgument()
    {
        return this.argument;
    }
    internal void SetArgument(FormulaNode value)
    {
        this.argument = value;
    }
    internal int GetRepeatCount()
    {
        return this.repeatCount;
    }
    internal void SetRepeatCount(int value)
    {
        this.repeatCount = value;
    }
}
