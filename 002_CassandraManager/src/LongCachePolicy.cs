/// <summary>
/// Integer setting keyed "VisitedObjects" with a default of 864000. The second constructor copies
/// another instance through the base class.
/// </summary>
internal sealed class LongCachePolicy : IntegerSetting
{
	internal LongCachePolicy()
		: base("VisitedObjects", 864000)
	{
	}

	internal LongCachePolicy(LongCachePolicy other)
		: base(other)
	{
	}
}
