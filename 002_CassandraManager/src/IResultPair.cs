/// <summary>
/// Covariant pair of reference-type results, read through GetFirst and GetSecond.
/// </summary>
internal interface IResultPair<out TFirst, out TSecond> where TFirst : class where TSecond : class {
	TFirst GetFirst();

	TSecond GetSecond();
}
