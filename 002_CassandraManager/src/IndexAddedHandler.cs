/// <summary>
/// Callback that receives a single QualifiedName argument and returns nothing.
/// </summary>
internal delegate void IndexAddedHandler(QualifiedName qualifiedName);
