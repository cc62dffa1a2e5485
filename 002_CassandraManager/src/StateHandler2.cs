/// <summary>
/// Callback pairing a leiras string with an enabled boolean.
/// </summary>
internal delegate void StateHandler2(string leiras, bool enabled);
