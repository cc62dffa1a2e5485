/// <summary>
/// Connects an editor model to its view: each model change sends the model's text to the view's
/// Navigate and then activates the view.
/// </summary>
internal sealed class SessionPresenter : BindingBase<IEditorModel, IEditorView>, IViewBinding, IProviderPair<IEditorModel, IEditorView>
{
    public SessionPresenter(IEditorModel model, IEditorView view)
        : base(model, view)
    {
        model.AddChanged(new CancelHandler(OnToggleSql));
    }

    protected override void LoadFromModel()
    {
    }

    protected override void Setup()
    {
        base.Setup();
        GetFirst().AddChanged(new CancelHandler(OnToggleSql));
    }

    /// <summary>
    /// Calls Navigate before Activate, so the view is already at the new text when it comes
    /// forward.
    /// </summary>
    private void OnToggleSql()
    {
        GetSecond().Navigate(GetFirst().GetText());
        GetSecond().Activate();
    }
}
