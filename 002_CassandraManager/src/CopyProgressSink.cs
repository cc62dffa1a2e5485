/// <summary>
/// Callback that passes one integer position named ujpozicio.
/// </summary>
internal delegate void CopyProgressSink(int ujpozicio);
