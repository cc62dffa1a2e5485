/// <summary>
/// Callback type that receives an edited item and an integer and returns nothing.
/// </summary>
internal delegate void IndexedHandler(IEditedItem p0, int p1);
