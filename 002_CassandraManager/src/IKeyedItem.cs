/// <summary>
/// A list item that also carries its owner's key, so ItemList can tell same-named items apart.
/// </summary>
internal interface IKeyedItem
{
	string GetKey();
}
