/// <summary>
/// Pairs Register, which takes a view item with its panel host, with Unregister, which takes the
/// view item alone.
/// </summary>
internal interface IAcceptor {
	void Register(IViewItem p0, IPanelHost p1);

	void Unregister(IViewItem p0);
}
