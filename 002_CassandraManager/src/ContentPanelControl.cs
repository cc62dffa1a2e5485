using System.Collections.Generic;
using CassandraManager;
using FastColoredTextBoxNS;

/// <summary>
/// The CQL editor: a code editor with CQL highlighting and completion. Keyspace and type names
/// handed in are both highlighted and offered for completion.
/// </summary>
internal sealed class ContentPanelControl : CodeEditor
{
	private readonly CodeHighlighter highlighter;

	private readonly CodeAutocompleteProvider autocompleteProvider;

	private readonly AutocompleteMenu autocompleteMenu;

	public ContentPanelControl()
	{
		highlighter = new CodeHighlighter(GetEditor());
		GetEditor().SyntaxHighlighter = highlighter;
		GetEditor().TextChanged += OnTextChanged;
		autocompleteProvider = new CodeAutocompleteProvider(GetEditor(), highlighter);
		autocompleteMenu = new AutocompleteMenu(GetEditor());
		autocompleteMenu.Items.SetAutocompleteItems(autocompleteProvider);
	}

	private void OnTextChanged(object sender, TextChangedEventArgs e)
	{
		highlighter.HighlightRange(e.ChangedRange);
	}

	public override void Initialize()
	{
		base.Initialize();
		highlighter.InitializeStyles();
	}

	public void SetLineNumbersVisible(bool visible)
	{
		GetEditor().ShowLineNumbers = visible;
	}

	/// <summary>
	/// Keyspace names: highlighted as user keywords and completed after keyspace-taking words.
	/// </summary>
	public void SetKeywords(ICollection<string> keywords)
	{
		highlighter.SetUserKeywords(keywords);
		autocompleteProvider.SetMemberNames(keywords);
	}

	/// <summary>
	/// Type names: highlighted as user types and offered in the general completion list.
	/// </summary>
	public void SetIgnoredFolders(ICollection<string> types)
	{
		highlighter.SetUserTypes(types);
		autocompleteProvider.SetTypeNames(types);
	}

	/// <summary>
	/// Tables and columns for completion come from the view.
	/// </summary>
	public void SetView(IPageLifecycle view)
	{
		autocompleteProvider.SetSymbolSource(view);
	}
}
