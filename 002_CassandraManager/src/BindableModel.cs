/// <summary>
/// Two-way binding between a model and an option page: two checkboxes follow theme flags and a
/// paging switch follows visibility.
/// </summary>
internal abstract class BindableModel<TModel, TView> : BindingBase<TModel, TView>, IBindable2<TModel, TView>, IProviderPair<TModel, TView>
    where TModel : class, INotifyChanged
    where TView : class, IPageEditor
{
    protected BindableModel(TModel model, TView view)
        : base(model, view)
    {
        // The model's saved event copies the checkbox and paging values back into the model.
        GetModel().AddSaved(new VoidAction(OnModelChanged));
        BindingExtensions.Bind(GetModel().GetHeaderA(), view.GetFirstNames());
        BindingExtensions.Bind(GetModel().GetFooterA(), view.GetThirdColumnDef());
        BindingExtensions.Bind(GetModel().GetHeaderB(), GetView().GetSecondNames());
        BindingExtensions.Bind(GetModel().GetHeaderC(), GetView().GetThirdNames());
        BindingExtensions.Bind(GetModel().GetFooterB(), GetView().GetFourthColumnDef());
    }

    protected override void LoadFromModel()
    {
        GetView().GetFirstColumnDef().SetChecked(GetModel().GetTheme().GetFlagOne());
        GetView().GetSecondColumnDef().SetChecked(GetModel().GetTheme().GetFlagTwo());
        GetView().SetPaged(GetModel().IsVisible2());
    }

    protected override void Detach()
    {
        base.Detach();
        // Removal relies on delegate equality, which matches because target and method are the
        // same as when the handler was added.
        GetModel().RemoveSaved(new VoidAction(OnModelChanged));
    }

    /// <summary>
    /// Runs when the model is saved and writes view state into the model, the reverse direction of
    /// LoadFromModel.
    /// </summary>
    protected virtual void OnModelChanged()
    {
        GetModel().GetTheme().SetFlagOne(GetView().GetFirstColumnDef().IsChecked());
        GetModel().GetTheme().SetFlagTwo(GetView().GetSecondColumnDef().IsChecked());
        GetModel().SetVisible(GetView().IsPaged());
    }
}
