/*
 * Pairs a batch processor with a field group: construction binds the processor's default, primary
 * and secondary cells to the group's footer, header and body pages and its title item to the
 * cursor; Detach refreshes those cells and unbinds the title item, and Synchronize copies key and
 * index into the group before showing it.
 */
using Cassandra;

sealed class PairBinder2 : PresenterBase<IBatchProcessor, IFieldGroup>, IConnectable, IResultPair<IBatchProcessor, IFieldGroup>
{
    public PairBinder2(IBatchProcessor processor, IFieldGroup group, IAcceptor acceptor) : base(processor, group, acceptor)
    {
        BindingExtensions2.BindTo(this.GetFirst().GetDefaultCell(), base.GetSecond().GetFooterPage());
        BindingExtensions2.BindTo(this.GetFirst().GetPrimaryCell(), base.GetSecond().GetHeaderPage());
        BindingExtensions2.BindTo(this.GetFirst().GetSecondaryCell(), base.GetSecond().GetBodyPage());
        BindingExtensions.Bind(this.GetFirst().GetTitleItem(), base.GetSecond().GetCursor());
    }

    protected override void Detach()
    {
        this.GetFirst().GetDefaultCell().Refresh();
        this.GetFirst().GetPrimaryCell().Refresh();
        this.GetFirst().GetSecondaryCell().Refresh();
        this.GetFirst().GetTitleItem().Unbind();
    }

    protected override void Synchronize()
    {
        this.GetSecond().SetColumnWidth(this.GetFirst().GetKey(), this.GetFirst().GetIndex());
        this.GetSecond().Show();
    }
}
