/// <summary>
/// Callback that takes display options and returns a boolean answer.
/// </summary>
internal delegate bool ColumnDialogCallback(DisplayOptions options);
