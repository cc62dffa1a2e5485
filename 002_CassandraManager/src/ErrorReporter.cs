using System;
using System.IO;
using System.Threading.Tasks;

/// <summary>
/// Appends an error report (time, the two texts and the exception) to the program's log.
/// </summary>
internal sealed class ErrorReporter : IErrorReporter2
{
	private readonly IValueFormatter formatter;

	public ErrorReporter(IValueFormatter formatter)
	{
		if (formatter == null)
		{
			throw new ArgumentNullException(nameof(formatter));
		}
		this.formatter = formatter;
	}

	public Task ReportErrorAsync(Exception exception, string message, string details)
	{
		string path = this.formatter.GetLogPath();
		string text = DateTime.Now + " " + message + Environment.NewLine + details + Environment.NewLine + exception + Environment.NewLine;
		return Task.Run(delegate
		{
			PathUtil.EnsureDirectory(path);
			File.AppendAllText(path, text);
		});
	}
}
