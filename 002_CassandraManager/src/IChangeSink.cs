/// <summary>
/// Pairs Attach and Detach for a query provider; Attach also takes a grid controller.
/// </summary>
internal interface IChangeSink {
	void Detach(IQueryProvider p0);
	void Attach(IQueryProvider p0, IDataGridController p1);
}
