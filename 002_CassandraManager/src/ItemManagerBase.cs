/*
 * Keeps a list of project items in step with an entity read from a repository, and reports every
 * change to the list through one change delegate. The constructor records the manager in a static
 * field and links the store's Link method to the change delegate. It also registers AddItem as the
 * store's scope handler and registers the manager for validation. Load must run before anything
 * reads the search entity; LoadItems and SaveItems copy names between that entity and the list.
 * Create, remove, rename and move all check names before changing anything, then raise a change
 * kind. Handlers are added and removed with compare-exchange loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

internal abstract partial class ItemManagerBase<TEntity> : IProjectExplorer, IItemProvider
    where TEntity : IEntity {
    private readonly ItemList<IProjectItem> _dbDS;
    private readonly AppConfig _config;
    private readonly IBlockStore _store;
    private DropHandler _updateDB;
    private Refresh _dbPost;
    private readonly IDesignSurface _baseDS;
    private readonly IItemRepository<TEntity> _datasetAdapter;
    private TEntity _dataColumns;
    private TEntity _dataAdapter;

    /// <summary>
    /// Each constructor overwrites this field, so it holds the last manager built for this TEntity;
    /// a static field in a generic class is separate per closed type.
    /// </summary>
    private static ItemManagerBase<TEntity> _instance;

    public abstract IProjectItem FindItem(string val);

    [System.Runtime.CompilerServices.SpecialName]
    public abstract IEnumerable<ChoiceValue> GetSelectedNodes();

    // Initializes a new instance of the manager with parameters.
    protected ItemManagerBase(IBlockStore db, IDesignSurface ds, IItemRepository<TEntity> adapter, AppConfig gen) {
        // Each null argument throws at once, naming its parameter.
        _store = db ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659954));
        _baseDS = ds ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659967));
        _datasetAdapter = adapter ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659944));
        _config = gen ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659925));
        _dbDS = new ItemList<IProjectItem>();

        _instance = this;
        // add new event handler
        AddDropHandler(new DropHandler(GetServices().Link));
        // db is the same object as _store, checked above.
        db.AddScopeHandler(new ScopeHandler(AddItem));
        GetServices().AddValidation(this);
    }

    public void AddFiles(IEnumerable<DocumentContext> val) {
        // Added maps to UpLayer, Deleted to RowChange, Modified to UpLayered and Unchanged to
        // DownLayer. An unknown setting throws, but only after the events for earlier contexts
        // have already been raised.
        foreach (DocumentContext context in val) {
            // Depending on the state of the document, raise the appropriate event
            switch (context.GetSettings()) {
                    case DocumentSettings.Added:
                        RaiseItemChanged(context.GetDocument(), ChangeKind.UpLayer);
                        break;
                    case DocumentSettings.Deleted:
                        RaiseItemChanged(context.GetDocument(), ChangeKind.RowChange);
                        break;
                    case DocumentSettings.Modified:
                        RaiseItemChanged(context.GetDocument(), ChangeKind.UpLayered);
                        break;
                    case DocumentSettings.Unchanged:
                        RaiseItemChanged(context.GetDocument(), ChangeKind.DownLayer);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
            }
        }
    }

    public void AddFile(DocumentContext val) {
        AddFiles(new[] { val });
    }

    /// <summary>
    /// Targets the store's first record.
    /// </summary>
    public void AddItem(MenuItem val) => AddItemTo(GetServices().GetFirstRecord(), val);

    // The sink registered under the item's key does the item's action on the node.
    public void AddItemTo(IDocumentNode node, MenuItem val) => GetLayout().Resolve<IItemSink>(val.GetKey()).Accept(node, val);

    // True once CreateFolder has found an entity.
    public bool HasSelection() => _dataAdapter != null;

    // Reads the saved entity from the repository and rebuilds the item list from it; the program
    // calls this once at start, before anything reads GetSearchOptions.
    public void Load() {
        // Reads the entity with an empty key; this entity is what GetSearchOptions returns.
        _dataColumns = _datasetAdapter.Find(string.Empty);
        LoadItems(_dataColumns);
    }

    public void CreateFolder(string sendMsg) {
        // Once an entity is set here, RenameItem saves it in place of the search entity.
        _dataAdapter = _datasetAdapter.Find(sendMsg);
    }

    public void RenameItem(string val = "") {
        TEntity target;
        // Without a found entity, the current list is first copied into the search entity, and
        // that entity is saved. A found entity is saved as it is, without the list. val goes to
        // Save unchanged, with "" as the default.
        if (_dataAdapter == null) {
            SaveItems(_dataColumns);
            target = _dataColumns;
        } else {
            target = _dataAdapter;
        }
        _datasetAdapter.Save(target, val);
    }

    public virtual void RefreshTree() {
        // This dereferences the search entity, so Load must have run first.
        if (_dataColumns.GetFlagTwo()) {
            // Goes through AddItem, so it acts on the store's first record.
            AddItem(new IconProvider());
        }
    }

    public void DeleteItem(string val) {
        // The text is set before the refresh handlers run, so they see the new value; with no
        // handlers, only the text changes.
        GetSearchOptions().SetText(val);
        _dbPost?.Invoke();
    }

    /// <summary>
    /// With no handlers registered, this does nothing.
    /// </summary>
    protected void RaiseItemChanged(IDocumentNode db, ChangeKind upper) => _updateDB?.Invoke(db, upper);

    protected bool TryAttach(IDocumentNode db, DocumentSource app) {
        if (db is null || app is null) {
            return false;
        }

        // Loops over a copy of the surface's controls. Any editable view bound to this same source
        // object stops the attach.
        foreach (IViewItem view in new List<IViewItem>(_baseDS.GetControls())) {
            if (ReferenceEquals(view.GetRowBase(), app) && !view.IsReadOnly()) {
                return false;
            }
        }

        // Order: mark the record, reset the source, raise DownLayer, then raise UpLayered.
        GetServices().MarkRecord(db, true);
        app.Reset();
        RaiseItemChanged(db, ChangeKind.DownLayer);
        RaiseItemChanged(db, ChangeKind.UpLayered);

        return true;
    }

    protected virtual bool LoadItems(TEntity val) {
        // Clears the list, then rebuilds it from the entity's entries in their order, using
        // FindItem for each name and raising UpLayer for each. It always returns true.
        GetItemList().Clear();

        foreach (NamedEntry entry in val.GetEntries()) {
            IProjectItem row = FindItem(entry.GetName());
            GetItemList().Add(row);

            RaiseItemChanged(row, ChangeKind.UpLayer);
        }

        return true;
    }

    protected virtual void SaveItems(TEntity val) {
        // Does the reverse of LoadItems: it replaces the entity's entries with one NamedEntry per
        // list item, in list order.
        val.GetEntries().Clear();

        foreach (IProjectItem item in GetItemList()) {
            NamedEntry row = new(item.GetName());
            val.GetEntries().Add(row);
        }
    }

    public void MoveItem(IProjectItem val, string newName) {
        // The check finds the item itself, so renaming "A" to "A" throws too.
        if (GetItemList().FindByName(newName) != null) {
            throw new Exception(EmbeddedStringTable.GetString(1324659887) + val.GetName() + EmbeddedStringTable.GetString(1324659851) + newName + EmbeddedStringTable.GetString(1324670666));
        }

        // Updates the name and raises the update event
        val.Rename(newName);
        RaiseItemChanged(val, ChangeKind.UpLayered);
    }

    // Adds a new item to the collection.
    public IProjectItem CreateItem(string val) {
        // If an item with the same name exists, throws an exception
        if (GetItemList().FindByName(val) != null) {
            throw new Exception(EmbeddedStringTable.GetString(1324659820) + val + EmbeddedStringTable.GetString(1324670666));
        }

        // The item comes from FindItem and is appended only after the name check has passed.
        IProjectItem others = FindItem(val);
        GetItemList().Add(others);
        RaiseItemChanged(others, ChangeKind.UpLayer);

        return others;
    }

    public void RemoveItem(IProjectItem val) {
        // If the item does not exist throws an exception
        if (GetItemList().FindByName(val.GetName()) == null) {
            throw new Exception(EmbeddedStringTable.GetString(1324659747) + val.GetName() + EmbeddedStringTable.GetString(1324659728));
        }

        // If the item has children, throws an exception
        if (val.GetDepth() != 0) {
            throw new Exception(EmbeddedStringTable.GetString(1324659717));
        }

        // Removes the item first, then raises RowChange.
        GetItemList().Remove(val);
        RaiseItemChanged(val, ChangeKind.RowChange);
    }

    // Moves a node to another item.
    public void SetNodeLabel(ChoiceValue val, string targetName) {
        // If the target does not exist, throws an exception.
        IProjectItem dest = string.IsNullOrEmpty(targetName) ? null : GetItemList().FindByName(targetName) ?? throw new Exception
                (EmbeddedStringTable.GetString(1324659747) + targetName + EmbeddedStringTable.GetString(1324659728));

        // If the node is not listed, throws an exception.
        if (GetSelectedNodes().FirstOrDefault(a => ReferenceEquals(a, val)) == null) {
            throw new Exception(EmbeddedStringTable.GetString(1324660181) + val.GetName() + EmbeddedStringTable.GetString(1324659728));
        }

        // If the original item is equal to the target, ends the method.
        IProjectItem origin = val.GetParent2();
        // If the node has no parent and no target is given, both are null and nothing changes.
        if (dest == origin) {
            return;
        }

        // Order: detach, raise RowChange, collapse, attach, raise UpLayer, then mark the record.
        origin?.RemoveChild(val);
        RaiseItemChanged(val, ChangeKind.RowChange);
        val.Collapse();

        dest?.AddChild(val);

        RaiseItemChanged(val, ChangeKind.UpLayer);
        GetServices().MarkRecord(val, true);
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public IEnumerable<IProjectItem> GetItems() => GetItemList();

    [System.Runtime.CompilerServices.SpecialName]
    public IEntity GetSearchOptions() => _dataColumns;

    // Gets the collection of items loaded into the project.
    [System.Runtime.CompilerServices.SpecialName]
    public ItemList<IProjectItem> GetItemList() => _dbDS;

    protected AppConfig GetLayout() => _config;

    protected IBlockStore GetServices() => _store;

    [System.Runtime.CompilerServices.SpecialName]
    public void AddDropHandler(DropHandler val) {
        // Reads the delegate, combines the new handler into it, and stores the result only if the
        // field still holds what was read; otherwise it retries. This way concurrent adds never
        // drop a handler.
        DropHandler current = _updateDB;
        DropHandler count;
        do {
            count = current;
            DropHandler after = (DropHandler)Delegate.Combine(count, val);
            current = Interlocked.CompareExchange(ref _updateDB, after, count);
        } while (!ReferenceEquals(current, count));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveDropHandler(DropHandler val) {
        // Same loop as above with Delegate.Remove; removing a handler that is not there leaves the
        // delegate as it was.
        DropHandler current = _updateDB;
        DropHandler count;
        do {
            count = current;
            DropHandler after = (DropHandler)Delegate.Remove(count, val);
            current = Interlocked.CompareExchange(ref _updateDB, after, count);
        } while (!ReferenceEquals(current, count));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddRefreshHandler(Refresh val) {
        // Same compare-exchange loop as AddDropHandler, but on the refresh delegate that
        // DeleteItem invokes.
        Refresh current = _dbPost;
        Refresh count;
        do {
            count = current;
            Refresh after = (Refresh)Delegate.Combine(count, val);
            current = Interlocked.CompareExchange(ref _dbPost, after, count);
        } while (!ReferenceEquals(current, count));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveRefreshHandler(Refresh val) {
        // Same loop with Delegate.Remove on the refresh delegate.
        Refresh current = _dbPost;
        Refresh count;
        do {
            count = current;
            Refresh after = (Refresh)Delegate.Remove(count, val);
            current = Interlocked.CompareExchange(ref _dbPost, after, count);
        } while (!ReferenceEquals(current, count));
    }
}
