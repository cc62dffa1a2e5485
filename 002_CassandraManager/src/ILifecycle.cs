/// <summary>
/// Writer-style calls that bracket a document, with text, plain and numbered element writers; the
/// openers have matching EndElement and CloseNumberedElement calls.
/// </summary>
internal interface ILifecycle {
	void BeginDocument();
	void EndDocument();

	void WriteElementText(string p0, string p1);

	void StartElement(string p0, int p1);
	void EndElement();

	void WriteNumberedElement(string p0, int p1);
	void CloseNumberedElement();
}
