/*
 * Pulls a single name out of a statement by walking its tokens in a fixed order. Each public
 * method builds a fresh tokenizer, expects a set run of words, then reads one name from a
 * MessageNode's name or a LabeledItem3's label, and when a MessageException3 token follows,
 * returns the name after it instead. Any mismatch along the way returns an empty string.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Net.Http;
using System.Net.Http.Headers;

internal sealed class ValueParser2
{
    /// <summary>
    /// Shared by NextWord and NextToken and replaced at the start of every parse, so one instance
    /// cannot run two parses at once.
    /// </summary>
    private Tokenizer tokenizer;

    /// <summary>
    /// Both wrappers differ only in the keyword ParseStatement must find after the optional
    /// DISTINCT JSON pair.
    /// </summary>
    internal string ParseFirstKeyword(string statement)
    {
        return ParseStatement(statement, "UPDATE");
    }

    internal string ParseSecondKeyword(string statement)
    {
        return ParseStatement(statement, "INSERT");
    }

    internal string ParseDocument(string statement)
    {
        // Rebuilding the tokenizer here keeps state from an earlier parse from carrying over.
        this.tokenizer = BlockParser.CreateTokenizer(statement, true);

        string word = this.NextWord();
        if (word != "SELECT")
        {
            return string.Empty;
        }
        word = this.NextWord();
        if (word != "COUNT")
        {
            return string.Empty;
        }
        word = this.NextWord();
        if (word != "(")
        {
            return string.Empty;
        }
        // A MessageNode named * must be followed by the words ( and ), after which the next token
        // is the one that supplies the name.
        NamedEntity token = this.NextToken();
        if (token is MessageNode && token.GetName().ToLowerInvariant() == "*")
        {
            word = this.NextWord();
            if (word != "(")
            {
                return string.Empty;
            }
            word = this.NextWord();
            if (word != ")")
            {
                return string.Empty;
            }
            token = this.NextToken();
        }
        string result;
        if (token is MessageNode)
        {
            result = token.GetName();
        }
        else
        {
            if (!(token is LabeledItem3))
            {
                return string.Empty;
            }
            result = ((LabeledItem3)token).GetLabel();
        }
        // Example: if the name token is followed by a MessageException3 and then a LabeledItem3
        // labelled t, the result becomes t; if the tokens end instead (null), the first name is
        // returned.
        token = this.NextToken();
        if (!(token is MessageException3))
        {
            return result;
        }
        token = this.NextToken();
        if (token is MessageNode)
        {
            result = token.GetName();
        }
        else if (token is LabeledItem3)
        {
            result = ((LabeledItem3)token).GetLabel();
        }
        else
        {
            result = string.Empty;
        }
        return result;
    }

    private string ParseStatement(string statement, string keyword)
    {
        this.tokenizer = BlockParser.CreateTokenizer(statement, true);
        string word = this.NextWord();
        if (word != "SELECT")
        {
            return string.Empty;
        }
        word = this.NextWord();
        // When DISTINCT is read it must be followed by JSON, and the word after JSON is then
        // tested against the keyword.
        if (word == "DISTINCT")
        {
            word = this.NextWord();
            if (word != "JSON")
            {
                return string.Empty;
            }
            word = this.NextWord();
        }
        // NextWord lower-cases what it reads, so the keyword is lower-cased too; UPDATE is matched
        // as update.
        if (word != keyword.ToLowerInvariant())
        {
            return string.Empty;
        }
        NamedEntity token = this.NextToken();
        if (token is MessageNode && token.GetName().ToLowerInvariant() == "*")
        {
            word = this.NextWord();
            if (word != "(")
            {
                return string.Empty;
            }
            word = this.NextWord();
            if (word != ")")
            {
                return string.Empty;
            }
            token = this.NextToken();
        }
        string result;
        if (token is MessageNode)
        {
            result = token.GetName();
        }
        else
        {
            if (!(token is LabeledItem3))
            {
                return string.Empty;
            }
            result = ((LabeledItem3)token).GetLabel();
        }
        token = this.NextToken();
        if (!(token is MessageException3))
        {
            return result;
        }
        token = this.NextToken();
        if (token is MessageNode)
        {
            result = token.GetName();
        }
        else if (token is LabeledItem3)
        {
            result = ((LabeledItem3)token).GetLabel();
        }
        else
        {
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// Skips MessageException2, ParseError and PatternMatchItem tokens; returns the lower-cased
    /// name of the first other token if it is a MessageNode, otherwise empty, and empty as well
    /// when the tokens run out.
    /// </summary>
    private string NextWord()
    {
        string word = string.Empty;
        NamedEntity token = this.tokenizer.Next();
        while (token != null)
        {
            if (token is MessageException2 || token is ParseError || token is PatternMatchItem)
            {
                token = this.tokenizer.Next();
            }
            else
            {
                if (!(token is MessageNode))
                {
                    break;
                }
                word = token.GetName().ToLowerInvariant();
                break;
            }
        }
        return word;
    }

    /// <summary>
    /// Skips the same three token types as NextWord but returns the next other token itself,
    /// whatever its type, or null at the end of input.
    /// </summary>
    private NamedEntity NextToken()
    {
        NamedEntity token = this.tokenizer.Next();
        while (token != null)
        {
            if (token is MessageException2 || token is ParseError || token is PatternMatchItem)
            {
                token = this.tokenizer.Next();
            }
            else
            {
                return token;
            }
        }
        return null;
    }
}
