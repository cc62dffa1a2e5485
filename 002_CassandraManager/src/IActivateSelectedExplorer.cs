/// <summary>
/// Callback type with no parameters and a void return.
/// </summary>
internal delegate void SimpleAction();
