/// <summary>
/// Binds model fields to view controls once, in the constructor; BindOverride pushes the dirty flag
/// and list items on each bind.
/// </summary>
internal sealed class ViewModelMapper : BindingBase<IPipeline, IOptionsSource>, IViewModelMapper,
    IProviderPair<IPipeline, IOptionsSource>
{
    public ViewModelMapper(IPipeline pipeline, IOptionsSource source) : base(pipeline, source)
    {
        BindingExtensions.Bind(GetModel().GetStatusText(), GetView().GetTextBinding());
        // The mode binding is cast to ControlBinding; a view returning another type throws here.
        BindingExtensions.Bind(GetModel().GetModeColumn(), (ControlBinding)GetView().GetModeBinding());
        BindingExtensions.Bind(GetModel().GetFailure(), GetView().GetComboBinding());
        BindingExtensions.Bind(GetModel().GetInputColumn(), GetView().GetFirstCheckBinding());
        BindingExtensions.Bind(GetModel().GetOutputColumn(), GetView().GetSecondCheckBinding());
        BindingExtensions.Bind(GetModel().GetKeyColumn(), GetView().GetThirdCheckBinding());
        BindingExtensions.Bind(GetModel().GetValueColumn(), GetView().GetFourthCheckBinding());
        BindingExtensions.Bind(GetModel().GetTitleText(), GetView().GetMemoBinding());
        BindingExtensions2.BindTo(GetModel().GetDefaultCell(), GetView().GetButtonBinding());
    }

    protected override void BindOverride()
    {
        // Title reflects the dirty state, so it is refreshed before the list items.
        GetView().UpdateTitle(GetModel().IsDirty());
        GetView().AddListItems(GetModel().GetListItems());
    }
}
