/// <summary>
/// Binds a file source to a column editor. The constructor pairs each source part with one editor
/// control: five through Bind and the two option sets through BindTo. LoadFromModel copies the
/// source's dirty and new states onto the editor. Detach runs the base detach first and then clears
/// every source part that was bound.
/// </summary>
internal sealed class EntityMapping : BindingBase<IFileSource, IColumnEditor>, IMappable, IProviderPair<IFileSource, IColumnEditor>
{
    public EntityMapping(IFileSource source, IColumnEditor target)
    : base(source, target)
    {
        BindingExtensions.Bind(GetFirst().GetCaption(), GetSecond().GetColumnBar());
        BindingExtensions.Bind(GetFirst().GetError(), GetSecond().GetColumnSettings());
        BindingExtensions.Bind(GetFirst().GetFirstColumn(), GetSecond().GetCheckItems());
        BindingExtensions.Bind(GetFirst().GetThirdColumn(), GetSecond().GetRuleItems());
        BindingExtensions.Bind(GetFirst().GetSecondColumn(), GetSecond().GetValueItems());
        BindingExtensions2.BindTo(GetFirst().GetPrimaryOptions(), GetSecond().GetKeyNodes());
        BindingExtensions2.BindTo(GetFirst().GetSecondaryOptions(), GetSecond().GetSamples());
    }

    protected override void LoadFromModel()
    {
        // The editor is read-only while the source is dirty and unique while it is new, so both
        // flags follow the model each time it loads.
        GetSecond().SetReadOnly(GetFirst().IsDirty());
        GetSecond().SetUnique(GetFirst().IsNew());
    }

    protected override void Detach()
    {
        base.Detach();
        // The five Bind pairs are cleared with Reset, while the two BindTo option sets use
        // Refresh.
        GetFirst().GetCaption().Reset();
        GetFirst().GetError().Reset();
        GetFirst().GetFirstColumn().Reset();
        GetFirst().GetThirdColumn().Reset();
        GetFirst().GetSecondColumn().Reset();
        GetFirst().GetPrimaryOptions().Refresh();
        GetFirst().GetSecondaryOptions().Refresh();
    }
}
