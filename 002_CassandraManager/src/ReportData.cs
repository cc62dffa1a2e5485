/// <summary>
/// Data behind a report, as an IReportSource hands it out.
/// </summary>
internal sealed class ReportData
{
}
