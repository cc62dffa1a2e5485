/// <summary>
/// Named state that exposes a format, a time zone kind and four status flags.
/// </summary>
internal interface IWorkspaceState
{
	void SetName(string newValue);
	string GetName();
	ExcelFormat GetSession();
	TimeZoneKind GetSource();
	bool IsEnabled();
	bool IsReadOnly();
	bool IsLoaded();
	bool IsValid();
}
