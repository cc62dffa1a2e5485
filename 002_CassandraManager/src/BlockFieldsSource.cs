/*
 * Keeps a name and a list of field triples that describe the store's first record, and refreshes
 * them when the store reports a change. On a matching change it first publishes the new name with
 * an empty field list and raises the ready handlers. It then loads the fields on a background
 * task, publishes them and raises the handlers again, but only if the store's first record is
 * still the same node. Ready handlers are added and removed with compare-exchange retry loops
 * instead of a lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

internal sealed class BlockFieldsSource : INamedSource
{
    private string name;
    private IEnumerable<StringTriple> fields;
    private ReadyHandler ready;
    private readonly IBlockStore store;

    public BlockFieldsSource(IBlockStore store)
    {
        if (store == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324662430));
        }
        this.SetName(string.Empty);
        this.SetFields(new List<StringTriple>());
        this.store = store;
        // The observer is registered before the constructor returns, so a change can arrive as
        // soon as the store is set.
        this.store.AddObserver(new DataChangedHandler(this.OnDataChanged));
    }

    private async void OnDataChanged(ImportPlan plan)
    {
        // Only these five change kinds start a refresh; any other kind returns without touching
        // the name or the fields.
        if (plan.GetMapping() != ChangeKind2.Moved && plan.GetMapping() != ChangeKind2.Reset && plan.GetMapping() != ChangeKind2.Replaced && plan.GetMapping() != ChangeKind2.Removed && plan.GetMapping() != ChangeKind2.Added)
        {
            return;
        }
        IDocumentNode node = this.store.GetFirstRecord();
        // With no first record the name falls back to a table string, and the later load returns
        // an empty list.
        this.SetName(node != null ? node.GetKind() : EmbeddedStringTable.GetString(1324662416));
        this.SetFields(new List<StringTriple>());
        // Handlers are raised once with the empty list, so they can clear the old fields before
        // the slow load ends.
        this.ready?.Invoke();
        IEnumerable<StringTriple> result = await this.LoadFields(node);
        // If the first record changed during the await, the result is dropped, so an older load
        // cannot overwrite the fields of a newer record.
        if (node == this.store.GetFirstRecord())
        {
            this.SetFields(result);
            this.ready?.Invoke();
        }
    }

    private Task<IEnumerable<StringTriple>> LoadFields(IDocumentNode node)
    {
        // Runs on the default scheduler. A null node or a node that is not an IBlockProvider gives
        // an empty list, and an exception part way through keeps the triples already added.
        return Task<IEnumerable<StringTriple>>.Factory.StartNew(() =>
        {
            List<StringTriple> list = new List<StringTriple>();
            if (node == null)
            {
                return list;
            }
            try
            {
                IBlockProvider provider = node as IBlockProvider;
                if (provider != null)
                {
                    foreach (NamedValueDescriptor descriptor in provider.GetDescriptors())
                    {
                        list.Add(new StringTriple(descriptor.GetKind(), descriptor.GetName(), descriptor.GetValue()));
                    }
                }
            }
            catch (Exception)
            {
            }
            return list;
        });
    }

    public string GetName()
    {
        return this.name;
    }

    private void SetName(string value)
    {
        this.name = value;
    }

    public IEnumerable<StringTriple> GetFields()
    {
        return this.fields;
    }

    private void SetFields(IEnumerable<StringTriple> value)
    {
        this.fields = value;
    }

    public void AddReadyHandler(ReadyHandler handler)
    {
        ReadyHandler current = this.ready;
        ReadyHandler previous;
        // Combine builds a new delegate from the snapshot, and CompareExchange stores it only if
        // the field still holds that snapshot; otherwise the loop retries with the value another
        // thread stored.
        do
        {
            previous = current;
            ReadyHandler combined = (ReadyHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref this.ready, combined, previous);
        }
        while (current != previous);
    }

    public void RemoveReadyHandler(ReadyHandler handler)
    {
        ReadyHandler current = this.ready;
        ReadyHandler previous;
        do
        {
            previous = current;
            // Works the same way as the add loop; removing a handler that is not present leaves
            // the delegate unchanged.
            ReadyHandler remaining = (ReadyHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref this.ready, remaining, previous);
        }
        while (current != previous);
    }
}
