/// <summary>
/// Formats a connection string with either one or two extra arguments.
/// </summary>
internal interface INavigator
{
	void FormatThree(string connectionstring, string args1, string args2);
	void FormatTwo(string connectionstring, string args1);
}
