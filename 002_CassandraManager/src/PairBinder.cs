/// <summary>
/// Binds a report source to a sortable source at construction, tying the report's header to the
/// sortable's name binding and its footer to its value binding. LoadFromModel does nothing, so
/// nothing is pulled from the model after these bindings are made.
/// </summary>
internal sealed class PairBinder : BindingBase<IReportSource2, ISortableSource>, IPairBinder, IProviderPair<IReportSource2, ISortableSource>
{
	public PairBinder(IReportSource2 report, ISortableSource sortable)
		: base(report, sortable)
	{
		BindingExtensions.Bind(GetFirst().GetHeader(), GetSecond().GetNameBinding());
		BindingExtensions.Bind(GetFirst().GetHeader(), GetSecond().GetNameBinding());
		BindingExtensions.Bind(GetFirst().GetFooter(), GetSecond().GetValueBinding());
	}

	protected override void LoadFromModel()
	{
	}
}
