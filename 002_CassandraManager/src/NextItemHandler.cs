/// <summary>
/// Takes a BatchImporter and returns two strings through out parameters.
/// </summary>
internal delegate void NextItemHandler(BatchImporter kitoltottobj, out string leanykoriv, out string headerrowkoriv);
