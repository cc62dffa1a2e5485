/// <summary>
/// Callback that receives display options together with a string named funkcio.
/// </summary>
internal delegate void ColumnChangedHandler(DisplayOptions options, string funkcio);
