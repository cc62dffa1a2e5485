/// <summary>
/// Shows a three-part message, closes, returns a result, and holds a title and a name.
/// </summary>
internal interface ILogger
{
	void ShowMessage(string address, string server, string sessionstate);
	void Close();
	string GetResult();
	void SetTitle(string title);
	string GetName();
	void SetName(string name);
}
