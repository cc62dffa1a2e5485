/// <summary>
/// Callback type that receives one INodeSource and returns nothing.
/// </summary>
internal delegate void ItemNotifier(INodeSource p0);
