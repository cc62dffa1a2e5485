/// <summary>
/// Immutable pair: both members are set once in the constructor and have no public setters.
/// </summary>
internal sealed class ItemPair
{
	private ItemSource first;
	private IViewItem second;
	
	public ItemPair(ItemSource first, IViewItem second)
	{
		SetFirst(first);
		SetSecond(second);
	}
	
	public ItemSource GetFirst()
	{
		return first;
	}
	
	private void SetFirst(ItemSource value)
	{
		first = value;
	}
	
	public IViewItem GetSecond()
	{
		return second;
	}
	
	private void SetSecond(IViewItem value)
	{
		second = value;
	}
}
