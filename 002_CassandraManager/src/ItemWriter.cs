/// <summary>
/// Accepts one message string per call through its Log method.
/// </summary>
internal interface ItemWriter
{
	void Log(string message);
}
