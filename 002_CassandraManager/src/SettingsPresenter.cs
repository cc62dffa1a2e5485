/// <summary>
/// Presenter linking a ResultModel to a view. The constructor binds the model's three text values
/// and its data table to the view's bindings. Detach refreshes the three texts and unbinds the
/// table. Synchronize passes the query text and limit to the view's SetFont and then shows the
/// view.
/// </summary>
internal sealed class SettingsPresenter : PresenterBase<ResultModel, IStatsSource>, IView, IResultPair<ResultModel, IStatsSource>
{
    public SettingsPresenter(ResultModel model, IStatsSource view, IAcceptor acceptor)
        : base(model, view, acceptor)
    {
        BindingExtensions2.BindTo(GetFirst().GetTextC(), GetSecond().GetFirstBinding());
        BindingExtensions2.BindTo(GetFirst().GetTextA(), GetSecond().GetSecondBinding());
        BindingExtensions2.BindTo(GetFirst().GetTextB(), GetSecond().GetThirdBinding());
        BindingExtensions.Bind(GetFirst().GetDataTable(), GetSecond().GetLabelBinding());
    }

    protected override void Detach()
    {
        GetFirst().GetTextC().Refresh();
        GetFirst().GetTextA().Refresh();
        GetFirst().GetTextB().Refresh();
        GetFirst().GetDataTable().Unbind();
    }

    protected override void Synchronize()
    {
        GetSecond().SetFont(GetFirst().GetQueryText(), GetFirst().GetQueryLimit());
        GetSecond().Show();
    }
}
