/// <summary>
/// Parameterless callback that signals a change without passing any data.
/// </summary>
internal delegate void ChangeHandler();
