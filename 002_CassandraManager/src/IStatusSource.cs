/// <summary>
/// Returns an IFormController through a single GetBasePath getter.
/// </summary>
internal interface IStatusSource
{
	IFormController GetBasePath();
}
