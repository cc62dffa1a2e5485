/// <summary>
/// What happened to the shell: raised by ConnectionBase, handled by ShellHost.
/// </summary>
internal enum ReportInfo
{
	Activated,
	Closed,
	Modified
}
