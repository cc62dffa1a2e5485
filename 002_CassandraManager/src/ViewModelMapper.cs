/// <summary>
/// Links a pipeline to an options source. The constructor binds nine pipeline values (status,
/// message, failure, four columns, title and default cell) to the matching bindings of the source,
/// casting the second combo binding to ControlBinding. LoadFromModel then pushes the pipeline's
/// dirty state into the source title and its column names into the list items.
/// </summary>
internal sealed class ViewModelMapper : BindingBase<IPipeline, IOptionsSource>, IViewModelMapper,
    IProviderPair<IPipeline, IOptionsSource>
{
    public ViewModelMapper(IPipeline pipeline, IOptionsSource source) : base(pipeline, source)
    {
        BindingExtensions.Bind(GetFirst().GetStatusText(), GetSecond().GetTextBinding());
        BindingExtensions.Bind(GetFirst().GetMessageText(), (ControlBinding)GetSecond().GetSecondComboBinding());
        BindingExtensions.Bind(GetFirst().GetFailure(), GetSecond().GetComboBinding());
        BindingExtensions.Bind(GetFirst().GetInputColumn(), GetSecond().GetFirstCheckBinding());
        BindingExtensions.Bind(GetFirst().GetOutputColumn(), GetSecond().GetSecondCheckBinding());
        BindingExtensions.Bind(GetFirst().GetKeyColumn(), GetSecond().GetThirdCheckBinding());
        BindingExtensions.Bind(GetFirst().GetValueColumn(), GetSecond().GetFourthCheckBinding());
        BindingExtensions.Bind(GetFirst().GetTitleText(), GetSecond().GetMemoBinding());
        BindingExtensions2.BindTo(GetFirst().GetDefaultCell(), GetSecond().GetButtonBinding());
    }

    protected override void LoadFromModel()
    {
        GetSecond().UpdateTitle(GetFirst().IsDirty());
        GetSecond().AddListItems(GetFirst().GetColumnNames());
    }
}
