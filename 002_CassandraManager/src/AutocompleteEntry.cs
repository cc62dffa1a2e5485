/// <summary>
/// Autocomplete menu entry for the FastColoredTextBox editor. It stores its insert text with an
/// embedded marker removed and stays visible only while its text extends the typed fragment. On
/// selection it re-indents the inserted lines and moves the caret to the '^' in its text. When
/// built with showSnippets, choosing it reopens the menu's snippet list.
/// </summary>
internal class AutocompleteEntry : FastColoredTextBoxNS.AutocompleteItem
{
  private readonly bool showSnippets;
  private System.Drawing.Color foreColor;

  public AutocompleteEntry(string text, string toolTip, bool showSnippets)
  {
    // Every occurrence of the marker is stripped here, so Text, which GetTextForReplace inserts,
    // never contains it.
    this.Text = text.Replace(EmbeddedStringTable.GetString(1324675292), string.Empty);
    this.ToolTipTitle = EmbeddedStringTable.GetString(1324633066);
    this.ToolTipText = toolTip;
    this.showSnippets = showSnippets;
    this.ForeColor = System.Drawing.Color.Transparent;
  }

  public override System.Drawing.Color ForeColor
  {
    get => this.foreColor;
    set => this.foreColor = value;
  }

  public override string ToString()
  {
    // MenuText wins when set. Otherwise the list shows Text on one line, with newlines turned into
    // spaces and a second marker removed.
    return this.MenuText ?? this.Text.Replace ('\n', ' ').Replace (EmbeddedStringTable.GetString (1324633054), string.Empty);
  }

  public override string GetTextForReplace() => this.Text;

  public override void OnSelected(FastColoredTextBoxNS.AutocompleteMenu menu, FastColoredTextBoxNS.SelectedEventArgs e)
  {
    e.Tb.BeginUpdate();
    e.Tb.Selection.BeginUpdate();
    FastColoredTextBoxNS.Place start = menu.Fragment.Start;
    FastColoredTextBoxNS.Place end = e.Tb.Selection.Start;
    if (e.Tb.AutoIndent)
    {
      for (int line = start.iLine + 1; line <= end.iLine; ++line)
      {
        e.Tb.Selection.Start = new FastColoredTextBoxNS.Place(0, line);
        e.Tb.DoAutoIndent(line);
      }
    }
    // The caret goes back to the fragment start so that the '^' scan begins at the start of the
    // inserted text.
    e.Tb.Selection.Start = start;
    // Scans forward to just past the entry's '^', then GoLeft(true) selects it and the empty insert
    // deletes it. An entry without '^' leaves the caret after its text.
    if (this.Text.IndexOf('^') != -1)
    {
      while (e.Tb.Selection.CharBeforeStart != '^' && e.Tb.Selection.GoRightThroughFolded())
        ;
      e.Tb.Selection.GoLeft(true);
      e.Tb.InsertText(string.Empty);
    }
    else
      e.Tb.Selection.Start = end;
    e.Tb.Selection.EndUpdate();
    e.Tb.EndUpdate();
    if (!this.showSnippets)
      return;
    menu.ShowSnippets();
  }

  public override FastColoredTextBoxNS.CompareResult Compare(string fragmentText)
  {
    // Matching ignores case, but the equality test does not. Typing SELECT in full hides the
    // SELECT entry, while typing select in lower case still shows it.
    return this.Text.StartsWith(fragmentText, System.StringComparison.InvariantCultureIgnoreCase) && this.Text != fragmentText ? FastColoredTextBoxNS.CompareResult.Visible : FastColoredTextBoxNS.CompareResult.Hidden;
  }
}
