/// <summary>
/// Callback type that receives a CodeEditor and a string and returns nothing.
/// </summary>
internal delegate void NamedHandler(CodeEditor p0, string p1);
