/// <summary>
/// Stand-in for the program's string resources that MessageDialog2 and UnexpectedTypeException
/// read; the first commit does not hold them, so each value is its key's plain meaning.
/// </summary>
internal static class Config
{
	internal const string FontFamily = "Tahoma";

	internal const string OkText = "OK";

	internal const string CancelText = "Cancel";

	internal const string ProgressFormText = "Progress";

	internal const string NotSupportedObjectFormat = "Not supported object: {0}";
}
