using System.Collections.Generic;

internal sealed class PropertyBinder2 : BindingBase<IFileSink, IEntryEditor>, IBoundView, IProviderPair<IFileSink, IEntryEditor>
{
    /// <summary>
    /// Binds each source property to its editor counterpart and subscribes to editor changes;
    /// UnapplyChanges must undo every one of these.
    /// </summary>
    public PropertyBinder2(IFileSink boatExplorer, IEntryEditor jsonTableSettings) : base(boatExplorer, jsonTableSettings)
    {
        BindingExtensions.Bind(this.GetFirst().GetHeaderColumn(), this.GetSecond().GetHeaderColumn());
        BindingExtensions.Bind(this.GetFirst().GetPrimaryColumn(), this.GetSecond().GetPrimaryColumn());
        BindingExtensions.Bind(this.GetFirst().GetRange(), this.GetSecond().GetRange());
        BindingExtensions.Bind(this.GetFirst().GetSecondaryColumn(), this.GetSecond().GetSecondaryColumn());
        BindingExtensions.Bind(this.GetFirst().GetFourthColumn(), this.GetSecond().GetFourthColumn());
        BindingExtensions.Bind(this.GetFirst().GetFifthColumn(), this.GetSecond().GetFifthColumn());
        BindingExtensions2.BindTo(this.GetFirst().GetCell(), this.GetSecond().GetCell());

        this.GetSecond().AddChangeHandler(new ChangeHandler3(this.OnPropertyGridSizeChanged));
        this.GetSecond().GetNodeSource().AddVisitor(new VisitHandler(this.OnVerticalGridSelectedObjectChanged));
    }

    protected override void LoadFromModel()
    {
        // Copies dirty state and tags from the source into the editor; editor changes flow back
        // through OnPropertyGridSizeChanged.
        this.GetSecond().SetDirty(this.GetFirst().IsDirty());

        List<LabelCount> normalCastVoltage = new List<LabelCount>();
        foreach (NamedCount hexagonDesiredPosition in this.GetFirst().GetAllTags())
        {
            LabelCount highCastEndpointVoltage = new LabelCount(hexagonDesiredPosition.GetName(), hexagonDesiredPosition.GetCount());
            normalCastVoltage.Add(highCastEndpointVoltage);
        }

        this.GetSecond().SetAllTags(normalCastVoltage);
    }

    protected override void Detach()
    {
        base.Detach();
        this.GetFirst().GetHeaderColumn().Unbind();
        this.GetFirst().GetPrimaryColumn().Unbind();
        this.GetFirst().GetRange().Unbind();
        this.GetFirst().GetSecondaryColumn().Unbind();
        this.GetFirst().GetFourthColumn().Unbind();
        this.GetFirst().GetFifthColumn().Unbind();
        this.GetFirst().GetCell().Unbind();
        // Removal uses a new delegate over the same method and target, which compares equal to the
        // one added in the constructor.
        this.GetSecond().RemoveChangeHandler(new ChangeHandler3(this.OnPropertyGridSizeChanged));
        this.GetSecond().GetNodeSource().RemoveVisitor(new VisitHandler(this.OnVerticalGridSelectedObjectChanged));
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

        foreach (LabelCount highCastEndpointVoltage in this.GetSecond().GetAllTags())
        {
            NamedCount namedCount = new NamedCount(highCastEndpointVoltage.GetLabel(), highCastEndpointVoltage.GetCount());
            wheelbase.Add(namedCount);
        }

        this.GetFirst().SetAllTags(wheelbase);
    }
}
