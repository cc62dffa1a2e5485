/// <summary>
/// Callback that receives a CodeEditor and a word string.
/// </summary>
internal delegate void IWordClickListener(CodeEditor editor, string word);
