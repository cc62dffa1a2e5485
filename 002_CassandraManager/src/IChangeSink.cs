/// <summary>
/// Execute opens a query provider's view; Attach registers the grid controller that shows it.
/// </summary>
internal interface IChangeSink {
	void Execute(IQueryProvider p0);
	void Attach(IQueryProvider p0, IDataGridController p1);
}
