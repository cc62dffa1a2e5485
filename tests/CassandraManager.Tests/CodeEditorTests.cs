using System.Linq;
using System.Reflection;
using FastColoredTextBoxNS;
using Xunit;

public class CodeEditorTests
{
	[Fact]
	public void SelectingAStatementInTheCqlEditorReportsExactlyThatStatementToRun()
	{
		// The CQL runner's page as d.cs registers it; its editors are ContentPanelControls.
		var container = ProgramContainer.Create();
		using (ErrorNavigationPage page = (ErrorNavigationPage)container.Resolve<IPageHost>())
		{
			string selected = null;
			int line = -1;
			// The runner's presenter subscribes so and hands the selection to ShowStatus.
			page.AddColorChanged((text, position, iLine, iChar) => { selected = text; line = iLine; });
			page.AddRow(1, "USE ks;\r\nSELECT * FROM users\r\n  WHERE id = 1;\r\nDELETE FROM users WHERE id = 2;", "script", false);
			page.SetWidth(1);
			CodeEditor editor = ((WorkspaceForm.TabEntry)page.tabControl.SelectedTabPage.Tag).GetEditor();
			Assert.IsType<ContentPanelControl>(editor);
			FastColoredTextBox box = editor.GetEditor();
			// The user drags from the start of line 1 to the end of line 2.
			box.Selection = new Range(box, new Place(0, 1), new Place(box.GetLineLength(2), 2));

			// CqlScriptRunner.TryParseTokens parses the selection so.
			Token[] statements = new BlockParser().Parse(selected);
			Assert.Single(statements);
			Assert.Equal("SELECT * FROM users\n  WHERE id = 1;", statements[0].GetText());
			Assert.Equal(1, line);
		}
	}

	[Fact]
	public void ChoosingTheStarEntryInsertsItAndKeepsTheRestOfTheScript()
	{
		var container = ProgramContainer.Create();
		using (ErrorNavigationPage page = (ErrorNavigationPage)container.Resolve<IPageHost>())
		{
			page.AddRow(1, "SELECT  FROM users;", "script", false);
			page.SetWidth(1);
			CodeEditor editor = ((WorkspaceForm.TabEntry)page.tabControl.SelectedTabPage.Tag).GetEditor();
			FastColoredTextBox box = editor.GetEditor();
			box.Selection.Start = new Place(7, 0);
			// The editor's menu opens at the caret as a chosen entry reopens it.
			var menu = (AutocompleteMenu)typeof(ContentPanelControl).GetField("autocompleteMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
			menu.ShowSnippets();
			// The user chooses the "*" entry, which has no '^' marker (what Enter or a click does).
			menu.Items.SelectedItem = menu.Items.Items.Cast<AutocompleteItem>().Single(item => item.Text == "*");
			menu.OnSelecting();
			Assert.Equal("SELECT * FROM users;", box.Text);
			Assert.Equal(new Place(8, 0), box.Selection.Start);
		}
	}

	[Fact]
	public void AProgressUpdateWhileTheOptionsPageIsSelectedIsDropped()
	{
		var container = ProgramContainer.Create();
		using (ErrorNavigationPage page = (ErrorNavigationPage)container.Resolve<IPageHost>())
		{
			page.AddRow(1, "SELECT * FROM users;", "script", false);
			// The run starts while the options page (SelectRow's page, with no editor) is selected.
			page.SelectRow(2);
			page.SetWidth(2);
			page.SetCaption("script");
			// The runner then reports the statement it is at; there is no run editor to mark.
			Assert.Null(Record.Exception(() => page.SetProgress("SELECT * FROM users;", 0)));
		}
	}
}
