/// <summary>
/// Parameterless callback, subscribed through IWorkspace2's AddStarted and RemoveStarted.
/// </summary>
internal delegate void Signal();
