/// <summary>
/// Callback delivering one string, named utvonal, to its subscriber.
/// </summary>
internal delegate void NoteHandler(string utvonal);
