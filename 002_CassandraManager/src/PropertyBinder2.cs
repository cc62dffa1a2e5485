/*
 * Binds a model to an editor view. The constructor connects six model properties to editor
 * settings and one cell to the editor's action button. It also subscribes to the editor's change
 * event and to the button's visitor callback. LoadFromModel pushes the dirty flag into the
 * editor's title and copies the model's tags into the editor as label entries. An editor change or
 * a button visit copies the entries back into the model as named counts, replacing the model's
 * tags. Detach undoes the constructor's bindings and subscriptions.
 */
using System.Collections.Generic;

internal sealed class PropertyBinder2 : BindingBase<IFileSink, IEntryEditor>, IBoundView, IProviderPair<IFileSink, IEntryEditor>
{
    public PropertyBinder2(IFileSink boatExplorer, IEntryEditor jsonTableSettings) : base(boatExplorer, jsonTableSettings)
    {
        BindingExtensions.Bind(this.GetFirst().GetStatusText(), this.GetSecond().GetNameBinding());
        BindingExtensions.Bind(this.GetFirst().GetPrimaryColumn(), this.GetSecond().GetLocked());
        BindingExtensions.Bind(this.GetFirst().GetRange(), this.GetSecond().GetNumberSetting());
        BindingExtensions.Bind(this.GetFirst().GetSecondaryColumn(), this.GetSecond().GetUnlocked());
        BindingExtensions.Bind(this.GetFirst().GetFourthColumn(), this.GetSecond().GetCheckedOption());
        BindingExtensions.Bind(this.GetFirst().GetFifthColumn(), this.GetSecond().GetExtendedOption());
        BindingExtensions2.BindTo(this.GetFirst().GetCell(), this.GetSecond().GetActionButton());

        // Both subscriptions lead to the same write-back of editor entries into the model.
        this.GetSecond().AddChanged(new ChangeHandler3(this.OnPropertyGridSizeChanged));
        this.GetSecond().GetActionButton().AddVisitor(new VisitHandler(this.OnVerticalGridSelectedObjectChanged));
    }

    protected override void LoadFromModel()
    {
        this.GetSecond().UpdateTitle(this.GetFirst().IsDirty());

        // Each tag becomes a new LabelCount, so the editor receives its own list rather than the
        // model's tag objects.
        List<LabelCount> normalCastVoltage = new List<LabelCount>();
        foreach (NamedCount hexagonDesiredPosition in this.GetFirst().GetAllTags())
        {
            LabelCount highCastEndpointVoltage = new LabelCount(hexagonDesiredPosition.GetName(), hexagonDesiredPosition.GetCount());
            normalCastVoltage.Add(highCastEndpointVoltage);
        }

        this.GetSecond().SetEntries(normalCastVoltage);
    }

    protected override void Detach()
    {
        // The base detach runs first; the six properties are then unbound, and the cell is
        // refreshed instead of unbound.
        base.Detach();
        this.GetFirst().GetStatusText().Unbind();
        this.GetFirst().GetPrimaryColumn().Unbind();
        this.GetFirst().GetRange().Unbind();
        this.GetFirst().GetSecondaryColumn().Unbind();
        this.GetFirst().GetFourthColumn().Unbind();
        this.GetFirst().GetFifthColumn().Unbind();
        this.GetFirst().GetCell().Refresh();
        // A fresh delegate over the same instance method compares equal to the one that was added
        // in the constructor.
        this.GetSecond().RemoveChanged(new ChangeHandler3(this.OnPropertyGridSizeChanged));
        this.GetSecond().GetActionButton().RemoveVisitor(new VisitHandler(this.OnVerticalGridSelectedObjectChanged));
    }

    private void OnVerticalGridSelectedObjectChanged(INodeSource sender, ref bool handled)
    {
        // Ignores the sender and leaves handled unchanged.
        this.OnPropertyGridSizeChanged();
    }

    private void OnPropertyGridSizeChanged()
    {
        // Replaces all of the model's tags with the editor's entries, keeping the editor's order.
        List<NamedCount> wheelbase = new List<NamedCount>();

        foreach (LabelCount highCastEndpointVoltage in this.GetSecond().GetEntries())
        {
            NamedCount namedCount = new NamedCount(highCastEndpointVoltage.GetLabel(), highCastEndpointVoltage.GetCount());
            wheelbase.Add(namedCount);
        }

        this.GetFirst().SetAllTags(wheelbase);
    }
}
