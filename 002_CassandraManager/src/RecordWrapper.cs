/// <summary>
/// When loading from the model, pushes the status host's current message to the view and binds the
/// host's state to the view's handler.
/// </summary>
internal sealed class RecordWrapper : BindingBase<IStatusHost, INamedSource2>, IRecordRoot, IProviderPair<IStatusHost, INamedSource2>
{
    public RecordWrapper(IStatusHost model, INamedSource2 view)
        : base(model, view)
    {
    }

    protected override void LoadFromModel()
    {
        GetSecond().ShowMessage(GetFirst().GetMessage());
        BindingExtensions2.BindTo(GetFirst().GetState(), GetSecond().Handler());
    }
}
