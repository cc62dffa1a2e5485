/// <summary>
/// Declares a single Dispose method without inheriting IDisposable.
/// </summary>
internal interface IInitializable2
{
	void Dispose();
}
