using System.Collections.Generic;
using FastColoredTextBoxNS;
using Xunit;

public class CodeEditorTests
{
	[Fact]
	public void SelectingAStatementInTheEditorReportsExactlyThatStatementToRun()
	{
		using (ContentPanelControl editor = new ContentPanelControl())
		{
			List<string> reported = new List<string>();
			// WorkspaceForm listens so, and hands the selected text to the runner's parser.
			editor.AddSelectionListener((source, text) => reported.Add(text));
			editor.SetText("USE ks;\r\nSELECT * FROM users\r\n  WHERE id = 1;\r\nDELETE FROM users WHERE id = 2;");
			FastColoredTextBox box = editor.GetEditor();
			// The user drags from the start of line 1 to the end of line 2.
			box.Selection = new Range(box, new Place(0, 1), new Place(box.GetLineLength(2), 2));

			Token[] statements = new BlockParser().Parse(reported[reported.Count - 1]);
			Assert.Single(statements);
			Assert.Equal("SELECT * FROM users\n  WHERE id = 1;", statements[0].GetText());
			Assert.Equal(1, box.Selection.Start.iLine);
		}
	}
}
