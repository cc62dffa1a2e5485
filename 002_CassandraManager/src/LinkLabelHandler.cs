/*
 * Adapts a WinForms LinkLabel so that a click runs the registered visitors and then the
 * subscribers. Visitors receive a handled flag by reference, and if it ends up set, the
 * subscribers are skipped. Handlers are added and removed with lock-free compare-and-swap loops.
 * The active-state and path members do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

internal sealed class LinkLabelHandler : ControlAdapter, INodeSource, IObservableSource
{
    private VisitHandler visitHandler;
    private ItemNotifier itemNotifier;
    private readonly LinkLabel linkLabel;

    public LinkLabelHandler(LinkLabel pLinkLabel)
        : base(pLinkLabel)
    { 
        linkLabel = pLinkLabel;
        // Every click goes through Execute, so calling Execute directly behaves the same as a
        // click.
        linkLabel.Click += new EventHandler(OnLinkLabelClick);
    }

    public void Execute()
	{
        if (visitHandler != null)
        {
            bool handled = false;
            // When several visitors are combined, all are invoked in order and share one handled
            // variable.
            visitHandler.Invoke(this, ref handled);
            if (handled)  return; 
        }  

        if (itemNotifier != null)
        {
            itemNotifier.Invoke(this);
        }
	}

	protected override void SetActiveCore(bool pValue)
	{
	}

	/// <summary>
	/// The label never reports itself active, and SetActiveCore ignores its argument.
	/// </summary>
	protected override bool GetActiveCore()
	{
		return false;
	}

	private void OnLinkLabelClick(object sender, System.EventArgs e)
	{
		Execute(); 
	}
	
	public string GetPath()
	{
		return string.Empty;
	}

	public void SetPath(string pValue)
	{
	}


    public void AddVisitor(VisitHandler pValue)
    {
        VisitHandler current = visitHandler;
        VisitHandler loopCopy;
        do
        {
            loopCopy = current;
            VisitHandler combined = (VisitHandler)Delegate.Combine(loopCopy, pValue);
            // CompareExchange stores the combined list only if the field still holds loopCopy. If
            // another thread changed it meanwhile, the loop retries with the newer value, so no
            // concurrent add or remove is lost.
            current = System.Threading.Interlocked.CompareExchange(ref visitHandler, combined, loopCopy);
        } while (!ReferenceEquals(current, loopCopy));
    }
    public void RemoveVisitor(VisitHandler pValue)
    {
        VisitHandler current = visitHandler;
        VisitHandler loopCopy;
        do
        {
            loopCopy = current;
            // Delegate.Remove returns the list unchanged when the handler is absent, and null once
            // the last handler is removed.
            VisitHandler removed = (VisitHandler)Delegate.Remove(loopCopy, pValue);
            current = System.Threading.Interlocked.CompareExchange(ref visitHandler, removed, loopCopy);
        } while (!ReferenceEquals(current, loopCopy));
    }
    public void AddSubscriber(ItemNotifier pValue)
    {
        ItemNotifier current = itemNotifier;
        ItemNotifier loopCopy;
        do
        {
            loopCopy = current;
            ItemNotifier combined = (ItemNotifier)Delegate.Combine(loopCopy, pValue);
            current = System.Threading.Interlocked.CompareExchange(ref itemNotifier, combined, loopCopy);
        } while (!ReferenceEquals(current, loopCopy));

    }
    public void RemoveSubscriber(ItemNotifier pValue)
    {
        ItemNotifier current = itemNotifier;
        ItemNotifier loopCopy;
        do
        {
            loopCopy = current;
            ItemNotifier removed = (ItemNotifier)Delegate.Remove(loopCopy, pValue);
            current = System.Threading.Interlocked.CompareExchange(ref itemNotifier, removed, loopCopy);
        } while (!ReferenceEquals(current, loopCopy));
    }
}
