/// <summary>
/// The font names offered for the editors: the editor font first, then the dialogs' font. Each name
/// is the one the forms themselves use.
/// </summary>
internal static class LabelCatalog
{
	internal static string GetFirstLabel() => EmbeddedStringTable.GetString(1324672742);

	internal static string GetSecondLabel() => EmbeddedStringTable.GetString(1324671654);

	internal static string[] GetAllLabels() => new string[] { GetFirstLabel(), GetSecondLabel() };
}
