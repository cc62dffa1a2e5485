/// <summary>
/// Disposable value holder whose GetValue hides the object version and returns T0.
/// </summary>
internal interface SequenceEnumerator<T0> : IValueHolder, IInitializable2
{
	new T0 GetValue();
}
