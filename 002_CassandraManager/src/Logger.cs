/// <summary>
/// Minimal sink that writes one text string per call.
/// </summary>
internal interface Logger
{
	void Write(string text);
}
