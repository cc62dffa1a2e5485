/// <summary>
/// Keeps a model and a page editor in step. The constructor subscribes OnModelChanged to the
/// model's saved notification and binds five model values to editor members. LoadFromModel pushes
/// the model's two theme flags and visibility into the editor, and OnModelChanged writes the
/// editor's current values back the other way. Detach has to run to drop that subscription, or the
/// model keeps invoking OnModelChanged after the binding is torn down.
/// </summary>
internal abstract class BindableModel<TModel, TView> : BindingBase<TModel, TView>, IBindable2<TModel, TView>, IProviderPair<TModel, TView>
    where TModel : class, INotifyChanged
    where TView : class, IPageEditor
{
    protected BindableModel(TModel model, TView view)
        : base(model, view)
    {
        GetFirst().AddSaved(new VoidAction(OnModelChanged));
        BindingExtensions.Bind(GetFirst().GetHeaderA(), view.GetFirstNames());
        BindingExtensions.Bind(GetFirst().GetFooterA(), view.GetThirdColumnDef());
        BindingExtensions.Bind(GetFirst().GetHeaderB(), GetSecond().GetSecondNames());
        BindingExtensions.Bind(GetFirst().GetHeaderC(), GetSecond().GetThirdNames());
        BindingExtensions.Bind(GetFirst().GetFooterB(), GetSecond().GetFourthColumnDef());
    }

    protected override void LoadFromModel()
    {
        GetSecond().GetFirstColumnDef().Assign(GetFirst().GetTheme().GetFlagOne());
        GetSecond().GetSecondColumnDef().Assign(GetFirst().GetTheme().GetFlagTwo());
        GetSecond().SetPaged(GetFirst().IsVisible2());
    }

    protected override void Detach()
    {
        base.Detach();
        GetFirst().RemoveSaved(new VoidAction(OnModelChanged));
    }

    protected virtual void OnModelChanged()
    {
        GetFirst().GetTheme().SetFlagOne(GetSecond().GetFirstColumnDef().Current());
        GetFirst().GetTheme().SetFlagTwo(GetSecond().GetSecondColumnDef().Current());
        GetFirst().SetVisible(GetSecond().IsPaged());
    }
}
