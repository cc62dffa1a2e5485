/// <summary>
/// Callback type that takes one panel host and returns nothing.
/// </summary>
internal delegate void ItemHandler2(IPanelHost p0);
