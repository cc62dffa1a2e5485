/*
 * Splits script text into statements and tags each one. Parse reads tokens from the Tokenizer
 * built by CreateTokenizer and groups the significant ones until it reaches a separator outside a
 * guarded region. Each group goes to CreateToken, which cuts the source span and asks
 * DetectConnection for a kind, a position and a possibly qualified name. Statements go to the
 * handler set by ParseInto, or are collected and returned when no handler is set.
 */
using System;
using System.Collections.Generic;

internal sealed class BlockParser
{
	/// <summary>
	/// Set only by ParseInto and never cleared. Once it is set, every later Parse call on this
	/// instance delivers its statements here and returns an empty array.
	/// </summary>
	private ItemHandler3 itemHandler;

	internal void ParseInto(string text, ItemHandler3 handler)
	{
		if (text == null)
		{
			throw new ArgumentNullException("置");
		}
		this.itemHandler = handler ?? throw new ArgumentNullException("立");
		this.Parse(text);
	}

	internal Token[] Parse(string a)
	{
		List<Token> list = new List<Token>();
		Tokenizer tokenizer = BlockParser.CreateTokenizer(a, false);
		List<NamedEntity> list2 = new List<NamedEntity>();
		NamedEntity mScriptToken = null;
		// flag and flag2 record that the first marker keyword, and then the second, have been
		// seen. flag3 and flag4 mark regions in which a separator does not end the statement.
		bool flag = false;
		bool flag2 = false;
		bool flag3 = false;
		bool flag4 = false;
		for (NamedEntity mToken = tokenizer.Next(); mToken != null; mToken = tokenizer.Next())
		{
			NamedEntity previousToken = mScriptToken;
			// Tokens of these five kinds are left out of statements and never become the previous
			// significant token.
			if (!(mToken is MessageError) && !(mToken is SimpleNamedEntity) && !(mToken is MessageException2) && !(mToken is ParseError) && !(mToken is PatternMatchItem))
			{
				list2.Add(mToken);
				mScriptToken = mToken;
			}
			if (mToken is MessageNode)
			{
				string text = mToken.GetName().ToLowerInvariant();
				if (text == "省")
				{
					flag = true;
				}
				else if (flag && text == "ベータ")
				{
					flag2 = true;
				}
				else if (flag2 && text == "犬")
				{
					// A third marker that follows a token named "end" closes the region instead of
					// opening it.
					if (previousToken as MessageNode != null && previousToken.GetName().ToLowerInvariant() == "end")
					{
						flag3 = false;
					}
					else
					{
						flag3 = true;
					}
				}
			}
			// Once the second marker has been seen, each DefaultNotice token opens or closes a
			// region, so these tokens work in pairs.
			if (flag2 && mToken is DefaultNotice)
			{
				flag4 = !flag4;
			}
			if (!flag3 && !flag4 && mToken is SeparatorToken)
			{
				// No statement is built when the group's first element is this separator. The
				// group is cleared either way, so the next statement starts after the separator.
				if (list2.Count != 0 && list2[0] != mToken)
				{
					Token statement = BlockParser.CreateToken(a, list2);
					if (statement != null)
					{
						if (this.itemHandler == null)
						{
							list.Add(statement);
						}
						else
						{
							this.itemHandler(statement);
						}
					}
				}
				list2.Clear();
			}
		}
		// Tokens after the last separator still form a final statement, so input without a
		// trailing separator is kept.
		if (list2.Count != 0)
		{
			Token add = BlockParser.CreateToken(a, list2);
			if (add != null)
			{
				if (this.itemHandler == null)
				{
					list.Add(add);
				}
				else
				{
					this.itemHandler(add);
				}
			}
		}
		return list.ToArray();
	}

	public static Tokenizer CreateTokenizer(string text, bool option) =>
		new Tokenizer(new TokenRule[]
		{
			new LinkRule(),
			new ValueTokenRule2(),
			new PatternMatcher(),
			new QuotedStringToken(),
			new QuotedTokenMatcher(),
			new NumericToken(),
			new MarkupTextPattern(),
			new PlainTextPattern(),
			new DefaultRegexTokenizer(),
			new RegexTokenRule()
		}, text, option);

	/// <summary>
	/// The span ends on the last character of the last token. For example, first offset 10 and last
	/// offset 20 with a three-character name give an end of 22 and a substring of 13 characters. A
	/// single-line statement whose trimmed text starts with the fixed marker returns null, and
	/// Parse skips it. Line and column are reduced by one before they go into the Token.
	/// </summary>
	private static Token CreateToken(string source, List<NamedEntity> tokens)
	{
		NamedEntity first = tokens[0];
		NamedEntity last = tokens[tokens.Count - 1];
		int num = last.GetContainer().GetOffset() + last.GetName().Length - 1;
		string text = source.Substring(first.GetContainer().GetOffset(), num - first.GetContainer().GetOffset() + 1);
		if (first.GetContainer().GetLine() == last.GetContainer().GetLine() && text.Trim().StartsWith("角"))
		{
			return null;
		}
		Token obj = new Token(text, first.GetContainer().GetOffset(), first.GetContainer().GetLine() - 1, first.GetContainer().GetColumn() - 1);
		obj.SetTag(BlockParser.DetectConnection(tokens));
		return obj;
	}

	/// <summary>
	/// The patterns are tried in this order and the first match wins. The Function patterns pass
	/// normalize as false, so their names keep their original spelling.
	/// </summary>
	private static ConnectionInfo DetectConnection(List<NamedEntity> tokens)
	{
		Tuple<string, string> tuple;
		if ((tuple = BlockParser.MatchKeywords(tokens, true, true, new string[] { "省", "Ω", "SP", "Τ", "Q" })) != null)
		{
			return new ConnectionInfo(tuple, BlockKind.Table, BlockPosition.Create);
		}
		if ((tuple = BlockParser.MatchKeywords(tokens, true, true, new string[] { "体", "Ω", "SP", "Q" })) != null)
		{
			return new ConnectionInfo(tuple, BlockKind.Table, BlockPosition.Alter);
		}
		if ((tuple = BlockParser.MatchKeywords(tokens, true, false, new string[] { "省", "は", "SP", "Τ", "Q" })) != null)
		{
			return new ConnectionInfo(tuple, BlockKind.Function, BlockPosition.Create);
		}
		if ((tuple = BlockParser.MatchKeywords(tokens, true, false, new string[] { "体", "は", "SP", "Q" })) != null)
		{
			return new ConnectionInfo(tuple, BlockKind.Function, BlockPosition.Alter);
		}
		if ((tuple = BlockParser.MatchKeywords(tokens, true, true, new string[] { "省", "NA", "SP", "Τ", "Q" })) != null)
		{
			return new ConnectionInfo(tuple, BlockKind.Aggregate, BlockPosition.Create);
		}
		if ((tuple = BlockParser.MatchKeywords(tokens, true, true, new string[] { "体", "NA", "SP", "Q" })) != null)
		{
			return new ConnectionInfo(tuple, BlockKind.Aggregate, BlockPosition.Alter);
		}
		return null;
	}

	private static Tuple<string, string> MatchKeywords(List<NamedEntity> tokens, bool allowQualified, bool normalize, string[] keywords)
	{
		int mStartIndex = BlockParser.FindKeywordEnd(tokens, keywords);
		if (mStartIndex == -1)
		{
			return null;
		}
		return BlockParser.ReadName(tokens, mStartIndex, allowQualified, normalize);
	}

	/// <summary>
	/// Each keyword, lowercased, must equal the lowercased name of a MessageNode at the same
	/// position from the start. The result is the index just past the matched prefix, for example 5
	/// for a five-keyword match. The method returns -1 on a mismatch, or when the prefix uses up
	/// every token and leaves no name to read.
	/// </summary>
	private static int FindKeywordEnd(List<NamedEntity> tokens, string[] keywords)
	{
		if (tokens.Count == 0)
		{
			return -1;
		}
		bool flag = false;
		int num = 0;
		for (int i = 0; i < keywords.Length; i++)
		{
			string text = keywords[num].ToLowerInvariant();
			bool flag2 = text[0] == '?';
			if (flag2)
			{
				text = text.Substring(1, text.Length - 1);
			}
			if (tokens[num] as MessageNode == null || tokens[num].GetName().ToLowerInvariant() != text)
			{
				if (!flag2 || flag)
				{
					return -1;
				}
				flag = false;
			}
			else
			{
				flag = flag2;
				num++;
				if (num >= tokens.Count)
				{
					return -1;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// When a MessageException3 sits between two readable tokens, as in a, separator, b, the result
	/// is (b, a). Otherwise it is (name, empty string). The result is null when the index is past
	/// the end or the token yields no text.
	/// </summary>
	private static Tuple<string, string> ReadName(List<NamedEntity> tokens, int index, bool allowQualified, bool normalize)
	{
		if (index >= tokens.Count)
		{
			return null;
		}
		string text = BlockParser.GetTokenText(tokens[index], normalize);
		if (text == null)
		{
			return null;
		}
		if (allowQualified && index + 2 < tokens.Count && tokens[index + 1] as MessageException3 != null)
		{
			string text2 = BlockParser.GetTokenText(tokens[index + 2], normalize);
			if (text2 != null)
			{
				return new Tuple<string, string>(text2, text);
			}
		}
		return new Tuple<string, string>(text, string.Empty);
	}

	private static string GetTokenText(NamedEntity token, bool normalize)
	{
		if (token is LabeledItem3)
		{
			return ((LabeledItem3)token).GetLabel();
		}
		if (token is NamedToken)
		{
			return ((NamedToken)token).GetName3();
		}
		if (token is MessageNode node)
		{
			if (!normalize)
			{
				return node.GetName();
			}
			return CqlText.NormalizeIdentifier(node.GetName());
		}
		return null;
	}
}
