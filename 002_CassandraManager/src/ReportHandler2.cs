/// <summary>
/// Callback type that receives one ReportInfo value and returns nothing.
/// </summary>
internal delegate void ReportHandler2(ReportInfo p0);
