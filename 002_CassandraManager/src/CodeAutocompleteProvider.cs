/*
 * Builds the autocomplete list for a query editor by running a fixed chain of context matchers
 * against the text around the selection, stopping at the first one that yields items. Each matcher
 * runs a case-insensitive regex from the embedded string table, usually over the preceding text
 * reversed. On a match it takes a table or keyspace name from capture groups and asks the symbol
 * source for that object's children. Every item passes through one de-duplicating append. When
 * nothing matched and the popup was not forced, a general list of fixed items, member names, type
 * names, keywords and snippets is returned instead.
 */
using CassandraManager;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using FastColoredTextBoxNS;

internal sealed class CodeAutocompleteProvider : IAutocompleteItemProvider
{
    /// <summary>
    /// Names offered by several matchers after prefix filtering; SetMemberNames replaces the whole
    /// contents.
    /// </summary>
    private readonly List<string> memberNames;
    /// <summary>
    /// Offered only in the unforced fallback list, where they are added without any prefix
    /// filtering.
    /// </summary>
    private readonly List<string> typeNames;
    /// <summary>
    /// Collection for all items that can possibly added to autocomplete list.
    /// </summary>
    private readonly SortedList<string, AutocompleteItem> sortedItems;
    /// <summary>
    /// The list that is actually enumerated; it stays in append order unless UpdateSortedArray
    /// rewrites it from sortedItems.
    /// </summary>
    private readonly List<AutocompleteItem> items;
    private readonly FastColoredTextBox textBox;
    /// <summary>
    /// Null until SetSymbolSource is called; while null, every child lookup returns false and adds
    /// nothing.
    /// </summary>
    private IPageLifecycle symbolSource;
    /// <summary>
    /// Supplies the color theme that GetColors reads each time an item is created.
    /// </summary>
    private readonly CodeHighlighter highlighter;
    /// <summary>
    /// Constructor for class for AutocompleteItemProvider.
    /// </summary>
    public CodeAutocompleteProvider(FastColoredTextBox tb, CodeHighlighter pareant)
    {
        if (tb == null)
        {
            throw new ArgumentNullException("tb");
        }

        if (pareant == null)
        {
            throw new ArgumentNullException("pareant");
        }

        textBox = tb;
        highlighter = pareant;

        sortedItems = new SortedList<string, AutocompleteItem>();
        items = new List<AutocompleteItem>();

        memberNames = new List<string>();
        typeNames = new List<string>();
    }

    /// <summary>
    /// Entry point for autocompletion inside textbox.
    /// </summary>
    public IEnumerator<AutocompleteItem> GetItemEnumerator(string wRawText, bool force)
    {
        // Both collections are emptied on every request, so neither the items nor the
        // de-duplication keys carry over from the previous popup.
        sortedItems.Clear();
        items.Clear();

        // Text leading up to the selection; most matchers reverse it so the characters nearest the
        // caret come first when their patterns run.
        string wTextFromTheBeginning =
            FastColoredTextRanges.GetSelectionFragmentText(textBox, EmbeddedStringTable.GetString(1324709899), 5);

        // Only AlterTableAndChildTable reads this, and it matches it without reversing.
        string wTextFromTheBeginningReversed = FastColoredTextRanges.GetTextBelowSelection(textBox, 3);

        // Matchers run in a fixed priority order, and each later one runs only while no items
        // exist yet, so this order decides which context wins when two patterns could both match.
        SapceDeliniatedKeywords(wTextFromTheBeginning, wTextFromTheBeginningReversed, wRawText);

        if (items.Count == 0)
        {
            QueryFunctions(wTextFromTheBeginning, wTextFromTheBeginningReversed, wRawText);
        }

        if (items.Count == 0)
        {
            AlterTableAndChildTable(wTextFromTheBeginning, wTextFromTheBeginningReversed, wRawText);
        }

        if (items.Count == 0)
        {
            KeyspacesAndChild(wTextFromTheBeginning, wTextFromTheBeginningReversed, wRawText);
        }

        if (items.Count == 0)
        {
            CassandraKeywords(wTextFromTheBeginning, wTextFromTheBeginningReversed, wRawText);
        }

        if (items.Count == 0)
        {
            DropAndChildKeyspaces(wTextFromTheBeginning, wTextFromTheBeginningReversed, wRawText);
        }

        if (items.Count == 0)
        {
            AlterAndChildKeyspaces(wTextFromTheBeginning, wTextFromTheBeginningReversed, wRawText);
        }

        if (items.Count == 0)
        {
            DropTableAndChild(wTextFromTheBeginning, wTextFromTheBeginningReversed, wRawText);
        }

        // The general list appears only when no context matched and the popup was not forced.
        if (items.Count == 0 && !force)
        {
            AppendAutocompleteItem(new SettingsItem());
            AppendAutocompleteItem(new MessageDialog3());
            AppendAutocompleteItem(new DefaultDialog());
            AppendAutocompleteItem(new PlainTextFormat());
            AppendAutocompleteItem(new DefaultOptionSet());

            // An empty prefix passes every member name through the filter.
            AddAutoCompleteItemsTds(string.Empty);
            foreach (string keyword in typeNames)
            {
                AppendAutocompleteItem(new ColoredAutocompleteItem(keyword,
                    GetColors().GetValueTwo(), GetColors().GetForeground(), null));
            }

            AddKeyWords();
            AppendWord();
            // Only this branch re-sorts; matcher results keep the order in which they were
            // appended.
            UpdateSortedArray();
        }

        return items.GetEnumerator();
    }

    public void SetSymbolSource(IPageLifecycle db)
    {
        // A null source is rejected, so once a source is set it cannot be cleared back to null.
        if (db == null)

        {
            throw new ArgumentNullException("db");
        }

        symbolSource = db;
    }

    private void QueryFunctions(string textFromTheBeginning, string wTextFromTheBeginningReversed, string rawText)
    {
        // There must be text before the typed word; if the word were longer than the fragment,
        // Substring would get a negative length and throw.
        if (rawText.Length >= textFromTheBeginning.Length)
        {
            return;
        }

        // The typed word is cut off the end and the remainder is reversed, so the pattern tests
        // only what precedes the word. For example, a fragment "abc de" with the word "de" leaves
        // "abc ", which is tested as " cba".
        if (!Regex.IsMatch(TextUtil.Reverse(textFromTheBeginning.Substring(0, textFromTheBeginning.Length - rawText.Length)),
                EmbeddedStringTable.GetString(1324710731), RegexOptions.IgnoreCase))
        {
            return;
        }

        if (memberNames == null)
        {
            return;
        }

        foreach (string item in memberNames)
        {
            // An empty word accepts every name; otherwise the match is a case-insensitive prefix
            // test, so "ab" matches "ABC".
            if (rawText == string.Empty || item.StartsWith(rawText, StringComparison.InvariantCultureIgnoreCase))
            {
                AppendAutocompleteItem(new AutocompleteItem2(item, GetColors().GetValueZero(),
                    GetColors().GetBackground()));
            }
        }
    }

    /// <summary>
    /// Same gate as QueryFunctions but with its own pattern, and it emits SnippetCompletion items
    /// instead.
    /// </summary>
    private void KeyspacesAndChild(string textFromTheBeginning, string wTextFromTheBeginningReversed, string rawText)
    {
        if (rawText.Length >= textFromTheBeginning.Length)
        {
            return;
        }

        if (!Regex.IsMatch(TextUtil.Reverse(textFromTheBeginning.Substring(0, textFromTheBeginning.Length - rawText.Length)),
                EmbeddedStringTable.GetString(1324710672), RegexOptions.IgnoreCase))
        {
            return;
        }

        if (memberNames == null)
        {
            return;
        }

        foreach (string func in memberNames)
        {
            if (rawText == string.Empty || func.StartsWith(rawText, StringComparison.InvariantCultureIgnoreCase))
            {
                AppendAutocompleteItem(new SnippetCompletion(func, GetColors().GetValueZero(),
                    GetColors().GetBackground()));
            }
        }
    }

    /// <summary>
    /// On a match, member names are offered through the shared prefix filter in
    /// AddAutoCompleteItemsTds.
    /// </summary>
    private void CassandraKeywords(string textFromTheBeginning, string wTextFromTheBeginningReversed, string rawText)
    {
        if (rawText.Length >= textFromTheBeginning.Length)
        {
            return;
        }

        if (
            Regex.IsMatch(TextUtil.Reverse(textFromTheBeginning.Substring(0, textFromTheBeginning.Length - rawText.Length)),
                EmbeddedStringTable.GetString(1324711161), RegexOptions.IgnoreCase))
        {
            AddAutoCompleteItemsTds(rawText);
        }
    }

    /// <summary>
    /// Same shape as CassandraKeywords with a different pattern; it runs only after the
    /// drop-keyspace matcher has found nothing.
    /// </summary>
    private void AlterAndChildKeyspaces(string textFromTheBeginning, string wTextFromTheBeginningReversed,
        string rawText)
    {
        if (rawText.Length >= textFromTheBeginning.Length)
        {
            return;
        }

        if (Regex.IsMatch(TextUtil.Reverse(textFromTheBeginning.Substring(0, textFromTheBeginning.Length - rawText.Length)),
                EmbeddedStringTable.GetString(1324711144), RegexOptions.IgnoreCase))
        {
            AddAutoCompleteItemsTds(rawText);
        }
    }

    private void DropAndChildKeyspaces(string textFromTheBeginning, string wTextFromTheBeginningReversed,
        string rawText)
    {
        Match commonParserSimpleTable;
        string q1;
        string pattern = EmbeddedStringTable.GetString(1324711017);
        // The whole fragment, including the typed word, is reversed and matched, so this method
        // needs no length guard.
        commonParserSimpleTable = Regex.Match(TextUtil.Reverse(textFromTheBeginning), pattern, RegexOptions.IgnoreCase);
        if (!commonParserSimpleTable.Success)
        {
            return;
        }

        // Captured text is reversed back to reading order and unescaped; group 2 is preferred and
        // group 4 is used only when group 2 is empty.
        string t3 = CqlText.UnescapeDoubleQuotes(TextUtil.Reverse(commonParserSimpleTable.Groups[2].Value));
        string w3 = CqlText.UnescapeDoubleQuotes(TextUtil.Reverse(commonParserSimpleTable.Groups[4].Value));
        q1 = t3 != string.Empty ? t3 : w3;

        // Children are filtered by the typed word, and snippets and keywords are added only if at
        // least one child was appended.
        if (q1 != string.Empty && AppendKeyspaceChildFields(q1, rawText))
        {
            AppendWord();
            AddKeyWords();
        }
    }

    /// <summary>
    /// Shared prefix filter over member names; QueryFunctions repeats the same loop inline.
    /// </summary>
    private void AddAutoCompleteItemsTds(string rawText)
    {
        if (memberNames == null)
        {
            return;
        }

        foreach (string tb in memberNames)
        {
            if (rawText == string.Empty || tb.StartsWith(rawText, StringComparison.InvariantCultureIgnoreCase))
            {
                AppendAutocompleteItem(new AutocompleteItem2(tb, GetColors().GetValueZero(),
                    GetColors().GetBackground()));
            }
        }
    }

    private void AlterTableAndChildTable(string textFromTheBeginning, string wTextFromTheBeginningReversed,
        string rawText)
    {
        Match commonParserSimpleTable;
        string t1;
        string pattern = EmbeddedStringTable.GetString(1324711104);

        // This pattern only gates the method; the name itself is taken from the text below the
        // selection.
        if (!Regex.Match(TextUtil.Reverse(textFromTheBeginning), pattern, RegexOptions.IgnoreCase)
                .Success)
        {
            return;
        }

        commonParserSimpleTable = Regex.Match(wTextFromTheBeginningReversed,
            EmbeddedStringTable.GetString(1324711075),
            RegexOptions.IgnoreCase);
        if (!commonParserSimpleTable.Success)
        {
            return;
        }

        // Group 4 is preferred over group 2 here, the opposite order from the reversed-text
        // matchers.
        string t3 = CqlText.UnescapeDoubleQuotes(commonParserSimpleTable.Groups[2].Value);
        string q3 = CqlText.UnescapeDoubleQuotes(commonParserSimpleTable.Groups[4].Value);
        t1 = q3 != string.Empty ? q3 : t3;

        if (t1 == string.Empty)
        {
            return;
        }

        // When nothing has been typed yet, a single item listing all children comes first, ahead
        // of the individual children.
        if (rawText == string.Empty)
        {
            AppendTable(t1);
        }

        // If no individual child matched, the method returns without keywords, but a joined-list
        // item added above still counts and ends the chain.
        if (!AppendKeyspaceChildFields(t1, rawText))
        {
            return;
        }

        AppendWord();
        AddKeyWords();
    }

    private void DropTableAndChild(string textFromTheBeginning, string wTextFromTheBeginningReversed, string rawText)
    {
        Match commonParserSimpleTable;
        string q1;
        string pattern = EmbeddedStringTable.GetString(1324710935);

        // Same extraction as DropAndChildKeyspaces, plus the joined-list item when the word is
        // empty.
        commonParserSimpleTable = Regex.Match(TextUtil.Reverse(textFromTheBeginning), pattern,
            RegexOptions.IgnoreCase);
        if (!commonParserSimpleTable.Success)
        {
            return;
        }

        string t3 = CqlText.UnescapeDoubleQuotes(TextUtil.Reverse(commonParserSimpleTable.Groups[2].Value));
        string w3 = CqlText.UnescapeDoubleQuotes(TextUtil.Reverse(commonParserSimpleTable.Groups[4].Value));
        q1 = t3 != string.Empty ? t3 : w3;

        if (q1 == string.Empty)
        {
            return;
        }

        if (rawText == string.Empty)
        {
            AppendTable(q1);
        }

        if (!AppendKeyspaceChildFields(q1, rawText))
        {
            return;
        }

        AppendWord();
        AddKeyWords();
    }

    private void SapceDeliniatedKeywords(string textFromTheBeginning, string wTextFromTheBeginningReversed,
        string rawText)
    {
        Match commonParserSimpleTable;
        string t1;
        string pattern = EmbeddedStringTable.GetString(1324711366);

        // This matcher runs first; the name comes from group 3, or from group 5 when group 3 is
        // empty.
        commonParserSimpleTable = Regex.Match(TextUtil.Reverse(textFromTheBeginning), pattern,
            RegexOptions.IgnoreCase | RegexOptions.Compiled);
        if (!commonParserSimpleTable.Success)
        {
            return;
        }

        string q3 = CqlText.UnescapeDoubleQuotes(TextUtil.Reverse(commonParserSimpleTable.Groups[5].Value));
        string t3 = CqlText.UnescapeDoubleQuotes(TextUtil.Reverse(commonParserSimpleTable.Groups[3].Value));
        t1 = t3 != string.Empty ? t3 : q3;

        if (t1 != string.Empty && AppendKeyspaceChildFields(t1, rawText))
        {
            // Group 2 is lowercased with the invariant culture before being compared; equality
            // adds one extra fixed item ahead of the snippets.
            if (commonParserSimpleTable.Groups[2].Value.ToLowerInvariant() == EmbeddedStringTable.GetString(1324711268))
            {
                AppendAutocompleteItem(new DefaultDialog());
            }

            AppendWord();
            AddKeyWords();
        }
    }

    private bool AppendKeyspaceChildFields(string tableOrKeyspace, string rawWord)
    {
        // Returns true only when at least one child passed the filter, and callers use that to
        // decide whether to add snippets and keywords.
        if (symbolSource == null)
        {
            return false;
        }

        bool fin = false;
        foreach (KeyEntryInfo item in symbolSource.GetAutocompleteItems(tableOrKeyspace))
        {
            // A child passes on an empty word, on a prefix match of its bare name, or on a prefix
            // match of its name with an embedded prefix string put in front of it.
            if (rawWord == string.Empty || item.GetName().StartsWith(rawWord, StringComparison.InvariantCultureIgnoreCase) || (EmbeddedStringTable.GetString(1324665170) + item.GetName()).StartsWith(rawWord, StringComparison.InvariantCultureIgnoreCase))
            {
                AppendAutocompleteItem(new SymbolItem(item.GetName(), item.GetPassword(), item.GetIsEncrypted(), GetColors().GetValueOne(), GetColors().GetBorder(), GetColors().GetValueFour()));
                fin = true;
            }
        }

        return fin;
    }

    /// <summary>
    /// Joins every child name, each passed through QuoteIdentifier and separated by an embedded
    /// separator, into one item with no filtering; nothing is added when there are no children.
    /// </summary>
    private bool AppendTable(string tableOrKeyspace)
    {
        if (symbolSource == null)
        {
            return false;
        }

        bool fin = false;
        StringBuilder fieldList = new StringBuilder();
        foreach (KeyEntryInfo item in symbolSource.GetAutocompleteItems(tableOrKeyspace))
        {
            if (fieldList.Length != 0)
            {
                fieldList.Append(EmbeddedStringTable.GetString(1324673739));
            }

            fieldList.Append(CqlText.QuoteIdentifier(item.GetName()));
            fin = true;
        }

        if (fin)
        {
            AppendAutocompleteItem(new ColoredAutocompleteItem(fieldList.ToString(), GetColors().GetValueOne(),
                GetColors().GetBorder(), EmbeddedStringTable.GetString(1324711248)));
        }

        return fin;
    }

    internal void SetMemberNames(IEnumerable<string> list)
    {
        // The list object itself is kept and only its contents are replaced; SetTypeNames does the
        // same for type names.
        memberNames.Clear();
        memberNames.AddRange(list);
    }

    internal void SetTypeNames(IEnumerable<string> list)
    {
        typeNames.Clear();
        typeNames.AddRange(list);
    }

    // *************************************** STATIC ASSETS ********************************

    private void AddKeyWords()
    {
        // Five specific entries of StringTables.ItemNames are skipped, and every other entry is
        // added with the keyword colors.
        foreach (string keyword in StringTables.ItemNames)
        {
            if (keyword == EmbeddedStringTable.GetString(1324664913) || keyword == EmbeddedStringTable.GetString(1324676631) || keyword == EmbeddedStringTable.GetString(1324665041) ||
                keyword == EmbeddedStringTable.GetString(1324665284) || keyword == EmbeddedStringTable.GetString(1324677030))
            {
                continue;
            }

            AppendAutocompleteItem(new ColoredAutocompleteItem(keyword, GetColors().GetValueMinusOne(),
                GetColors().GetHighlight(), null));
        }
    }

    private void AppendWord()
    {
        // Each entry must have at least three elements, because indices 0 to 2 are read.
        foreach (string[] snippet in StringTables.ColumnDefinitions)
        {
            AppendAutocompleteItem(new ToolTipMenuItem(snippet[0], snippet[1], snippet[2],
                GetColors().GetValueThree(), GetColors().GetAccent()));
        }
    }

    // item added to list that is used in drawing popup menu
    private void AppendAutocompleteItem(AutocompleteItem am)
    {
        // The key is the item's ToString text, so when two items share a text the first one
        // appended wins. In the fallback list, member names come before type names and keywords.
        string key = am.ToString();

        if (sortedItems.IndexOfKey(key) == -1)
        {
            sortedItems.Add(key, am);
            items.Add(am);
        }
    }

    private void UpdateSortedArray()
    {
        // Rebuilds the items in key order, using the default string comparer of the SortedList.
        items.Clear();
        items.AddRange(sortedItems.Values);
    }

    private ColorSource GetColors()
    {
        // The theme is read on every call, so a theme change shows up in the next popup.
        return highlighter.GetColorTheme();
    }
}
