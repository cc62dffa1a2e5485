/// <summary>
/// Pages of the export screen, one for each BatchStage.
/// </summary>
internal enum PageIndex : int
{
    Import,
    Export,
    ToCsv,
    Task,
}
