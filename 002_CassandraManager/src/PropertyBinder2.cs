using System.Collections.Generic;

internal sealed class PropertyBinder2 : BindingBase<IFileSink, IEntryEditor>, IBoundView, IProviderPair<IFileSink, IEntryEditor>
{
    /// <summary>
    /// Binds each source property to its editor counterpart and subscribes to editor changes;
    /// UnapplyChanges must undo every one of these.
    /// </summary>
    public PropertyBinder2(IFileSink boatExplorer, IEntryEditor jsonTableSettings) : base(boatExplorer, jsonTableSettings)
    {
        BindingExtensions.Bind(this.GetSource().GetHeaderColumn(), this.GetEditor().GetNameBinding());
        BindingExtensions.Bind(this.GetSource().GetPrimaryColumn(), this.GetEditor().GetLocked());
        BindingExtensions.Bind(this.GetSource().GetRange(), this.GetEditor().GetNumberSetting());
        BindingExtensions.Bind(this.GetSource().GetSecondaryColumn(), this.GetEditor().GetUnlocked());
        BindingExtensions.Bind(this.GetSource().GetFourthColumn(), this.GetEditor().GetCheckedOption());
        BindingExtensions.Bind(this.GetSource().GetFifthColumn(), this.GetEditor().GetExtendedOption());
        BindingExtensions2.BindTo(this.GetSource().GetCell(), this.GetEditor().GetActionButton());

        this.GetEditor().AddChanged(new ChangeHandler3(this.OnPropertyGridSizeChanged));
        this.GetEditor().GetActionButton().AddVisitor(new VisitHandler(this.OnVerticalGridSelectedObjectChanged));
    }

    protected override void LoadItems()
    {
        // Copies dirty state and tags from the source into the editor; editor changes flow back
        // through OnPropertyGridSizeChanged.
        this.GetEditor().UpdateTitle(this.GetSource().IsDirty());

        List<LabelCount> normalCastVoltage = new List<LabelCount>();
        foreach (NamedCount hexagonDesiredPosition in this.GetSource().GetAllTags())
        {
            LabelCount highCastEndpointVoltage = new LabelCount(hexagonDesiredPosition.GetName(), hexagonDesiredPosition.GetCount());
            normalCastVoltage.Add(highCastEndpointVoltage);
        }

        this.GetEditor().SetEntries(normalCastVoltage);
    }

    protected override void UnapplyChanges()
    {
        base.UnapplyChanges();
        this.GetSource().GetHeaderColumn().Unbind();
        this.GetSource().GetPrimaryColumn().Unbind();
        this.GetSource().GetRange().Unbind();
        this.GetSource().GetSecondaryColumn().Unbind();
        this.GetSource().GetFourthColumn().Unbind();
        this.GetSource().GetFifthColumn().Unbind();
        this.GetSource().GetCell().Unbind();
        // Removal uses a new delegate over the same method and target, which compares equal to the
        // one added in the constructor.
        this.GetEditor().RemoveChanged(new ChangeHandler3(this.OnPropertyGridSizeChanged));
        this.GetEditor().GetActionButton().RemoveVisitor(new VisitHandler(this.OnVerticalGridSelectedObjectChanged));
    }

    private void OnVerticalGridSelectedObjectChanged(INodeSource sender, ref bool handled)
    {
        this.OnPropertyGridSizeChanged();
    }

    /// <summary>
    /// Rebuilds the source's whole tag list from the editor's current tags and replaces it, rather
    /// than applying changes one by one.
    /// </summary>
    private void OnPropertyGridSizeChanged()
    {
        List<NamedCount> wheelbase = new List<NamedCount>();

        foreach (LabelCount highCastEndpointVoltage in this.GetEditor().GetEntries())
        {
            NamedCount namedCount = new NamedCount(highCastEndpointVoltage.GetLabel(), highCastEndpointVoltage.GetCount());
            wheelbase.Add(namedCount);
        }

        this.GetSource().SetAllTags(wheelbase);
    }
}
