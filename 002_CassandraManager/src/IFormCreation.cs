/// <summary>
/// Parameterless void callback, subscribed through ISessionContext's AddProcessStep and
/// RemoveProcessStep.
/// </summary>
internal delegate void ProcessStep();
