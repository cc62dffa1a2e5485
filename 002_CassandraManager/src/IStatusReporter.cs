/// <summary>
/// Report takes a string with a boolean flag; IsCancelled answers with a boolean.
/// </summary>
internal interface IStatusReporter {
	void Report(string p0, bool p1);

	bool IsCancelled();
}
