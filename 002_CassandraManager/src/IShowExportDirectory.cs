/// <summary>
/// Callback type that receives a single StringToken and returns nothing.
/// </summary>
internal delegate void ModelHandler(StringToken p0);
