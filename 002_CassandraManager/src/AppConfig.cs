/// <summary>
/// Generic pairing and lookup contract; TTo : TFrom keeps each paired type assignable to its
/// counterpart, and Resolve looks up by type or name.
/// </summary>
internal interface AppConfig
{
	void ConvertA<TFrom, TTo>() where TTo : TFrom;
	void ConvertA<TFrom, TTo>(string name) where TTo : TFrom;
	void ConvertB<TFrom, TTo>() where TTo : TFrom;
	void Write<T>(T instance);
	T Resolve<T>();
	T Resolve<T>(string name);
}
