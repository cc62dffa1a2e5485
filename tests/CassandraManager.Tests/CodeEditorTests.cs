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
}
