/// <summary>
/// Binds the source's columns and options to the editor while attached, and resets them all on
/// detach.
/// </summary>
internal sealed class EntityMapping : BindingBase<IFileSource, IColumnEditor>, IMappable, IProviderPair<IFileSource, IColumnEditor>
{
    public EntityMapping(IFileSource source, IColumnEditor target)
    : base(source, target)
    {
        BindingExtensions.Bind(GetSource().GetCaption(), GetTarget().GetColumnBar());
        BindingExtensions.Bind(GetSource().GetError(), GetTarget().GetColumnSettings());
        BindingExtensions.Bind(GetSource().GetFirstColumn(), GetTarget().GetCheckItems());
        BindingExtensions.Bind(GetSource().GetThirdColumn(), GetTarget().GetRuleItems());
        BindingExtensions.Bind(GetSource().GetSecondColumn(), GetTarget().GetValueItems());
        BindingExtensions2.BindTo(GetSource().GetPrimaryOptions(), GetTarget().GetOptions());
        BindingExtensions2.BindTo(GetSource().GetSecondaryOptions(), GetTarget().GetSamples());
    }

    protected override void CopyToTarget()
    {
        // Read-only follows the source's dirty state, and unique follows whether it is new.
        GetTarget().SetReadOnly(GetSource().IsDirty());
        GetTarget().SetUnique(GetSource().IsNew());
    }

    protected override void OnDetach()
    {
        // Base detach runs first, so the source values are reset only after the bindings are
        // released.
        base.OnDetach();
        GetSource().GetCaption().Reset();
        GetSource().GetError().Reset();
        GetSource().GetFirstColumn().Reset();
        GetSource().GetThirdColumn().Reset();
        GetSource().GetSecondColumn().Reset();
        GetSource().GetPrimaryOptions().Reset();
        GetSource().GetSecondaryOptions().Reset();
    }
}
