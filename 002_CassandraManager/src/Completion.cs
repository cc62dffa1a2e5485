/// <summary>
/// Parameterless void callback type, subscribed through IWorkspace2's AddCompleted and
/// RemoveCompleted.
/// </summary>
internal delegate void Completion();
