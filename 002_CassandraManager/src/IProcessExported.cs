/// <summary>
/// Parameterless callback, subscribed through IWorkspace2's AddClosed and RemoveClosed.
/// </summary>
internal delegate void Closer();
