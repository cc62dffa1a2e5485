/// <summary>
/// Callback that receives a single DisplayOptions value and returns nothing.
/// </summary>
internal delegate void ColumnRemovedHandler(DisplayOptions options);
