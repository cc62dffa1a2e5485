/// <summary>
/// Receives an ExportOptions2 object and applies it in one call.
/// </summary>
internal interface ISettingsSink
{
	void Apply(ExportOptions2 options);
}
