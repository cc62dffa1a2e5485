/// <summary>
/// Callback type that receives one panel host and returns nothing.
/// </summary>
internal delegate void ContextHandler3(IPanelHost p0);
