/*
 * Tracks root nodes, the current selection and a record array, and reports each change to
 * observers through the dataChanged delegate. Link is the entry point: it keeps the root list in
 * step with added or removed top-level nodes, moves the selection when needed, then calls Notify.
 * Select also notifies, so one Link call can send a Selected notification before its own change
 * notification. AddValidation must run before a root is added, because the add path reads the
 * explorer's sort mode. The observer and scope-handler lists are swapped with compare-and-exchange
 * loops.
 */
using Cassandra;

using System;
using System.Collections.Generic;

internal sealed class SelectionManager : IBlockStore
{
	private DataChangedHandler dataChanged;
	private ScopeHandler scopeHandler;
	private IDocumentNode selected;
	private readonly List<IDocumentNode> roots;
	private IProjectExplorer explorer;
	/// <summary>
	/// Set by AddRange. Notify scans it for unselected nodes whose label matches the selected
	/// node's label.
	/// </summary>
	private IDocumentNode[] records;

	#region Constructors and Destructors

	public SelectionManager()
	{
		roots = new List<IDocumentNode> ();
		records = new IDocumentNode[0];
	}
	#endregion

	#region Public Methods
	public void AddValidation(IProjectExplorer projectExplorer) => explorer = projectExplorer;
	public void Link(IDocumentNode node, ChangeKind kind)
	{
		IDocumentNode previous = null;
		ChangeKind2 change;

		switch (kind)
		{
			case ChangeKind.Added:
				change = ChangeKind2.Added;

				// Only parentless nodes count as roots. Adding a child just notifies, with a null
				// previous node.
				if (node.GetParent() == null)
				{
					roots.Add (node);

					int index;
					// In sorted mode the list is re-sorted and the new root's position looked up;
					// otherwise the new root sits last. Example: for roots [a, c], if the comparer
					// places b between them, index is 1 and previous is a.
					if (explorer.GetSearchOptions().GetSource().GetMode () == SettingMode.Sorted)
					{
						roots.Sort (new TreeItemComparer());
						index = roots.IndexOf (node);
					}
					else
					{
						index = roots.Count - 1;
					}

					previous = index > 0 ? roots[index - 1] : null;
				}
				break;
			case ChangeKind.Removed:
			{
				// A node with no next node is treated as a root. Before it leaves the list, the
				// root before it is stored through SetFirstChild and the root after it through
				// SetPrevious; FindNextSelection later reads GetPrevious and GetFirstChild.
				if (node.GetNext() == null)
				{
					int index = roots.IndexOf (node);
					node.SetFirstChild(index > 0 ? roots[index - 1] : null);
					node.SetPrevious(index + 1 < roots.Count ? roots[index + 1] : null);
					roots.Remove (node);
				}

				// Runs after the root list has shrunk, so the empty-roots check in
				// FindNextSelection sees the remaining count.
				IDocumentNode nextToSelected = FindNextSelection (node);
				change = ChangeKind2.Removed;
				Select (nextToSelected);
				break;
			}
			case ChangeKind.Changed:
			{
				// If the changed node is reached from the selection through parents or next nodes,
				// the selection moves to the changed node; otherwise it stays as it is.
				IDocumentNode selection = selected != null && IsRelated (selected, node) ? node : selected;
				change = ChangeKind2.Changed;
				Select (selection);
				break;
			}
			case ChangeKind.Renamed:
				change = ChangeKind2.Renamed;
				break;

			default:
				throw new ArgumentOutOfRangeException (EmbeddedStringTable.GetString(1324662378));
		}

		// Runs for every kind, including Renamed, after any Select call has already sent its own
		// Selected notification.
		Notify (node, change, previous);
	}

	/// <summary>
	/// Needs a handler added through AddScopeHandler; with none the field is null and Invoke
	/// throws.
	/// </summary>
	public void AddScope(MenuItem item) => scopeHandler.Invoke (item);
	public void Close()
	{
		// With no roots nothing happens. Otherwise the records are cleared, a Reset notification
		// goes out, and the first root is selected.
		if (roots.Count != 0)
		{
			MarkRecord (roots[0], true);
		}
	}

	/// <summary>
	/// Replaces the record array rather than appending to it.
	/// </summary>
	public void AddRange(IDocumentNode[] nodes)
	{
		records = nodes;
		Notify (null, ChangeKind2.RecordsChanged, null);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IEnumerable<IDocumentNode> GetRecords() => roots;
	public void MarkRecord(IDocumentNode node, bool reset)
	{
		if (reset)
		{
			// Clearing through AddRange sends RecordsChanged before Reset.
			AddRange(new IDocumentNode[0]);
			Notify (null, ChangeKind2.Reset, null);
		}

		Select (node);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IDocumentNode GetFirstRecord() => selected;
	#endregion

	#region Methods

	/// <param name="node">
	/// The node.
	/// </param>
	/// <param name="change">
	/// The change.
	/// </param>
	/// <param name="previous">
	/// The previous.
	/// </param>
	private void Notify(IDocumentNode node, ChangeKind2 change, IDocumentNode previous)
	{
		// These defaults mean that with no selection, observers get an empty format and no batch
		// call is made.
		ItemList2 format = new ItemList2 ();
		List<IDocumentNode> childList = new List<IDocumentNode> ();

		if (selected != null)
		{
			format = selected.GetFormat ();

			if (!selected.IsSelected ())
			{
				childList.Add (selected);
			}


			// A record joins the batch when it is not selected, has the selection's label, and is
			// not the selection itself.
			foreach (IDocumentNode record in records)
			{
				if (!record.IsSelected () && record.GetLabel() == selected.GetLabel() &&
				    !ReferenceEquals (record, selected))
				{
					childList.Add (record);
				}
			}

			// A batch needs at least two nodes. Example: the unselected selection plus one
			// matching record gives two, so every format item that is an IBatchNodeOperation
			// receives the same array.
			if (childList.Count > 1)
			{
				foreach (MenuItem item in format)
				{
					if (item is IBatchNodeOperation operation)
					{
						operation.Process(childList.ToArray());
					}
				}
			}
		}

		// Needs at least one observer added through AddObserver, because the delegate is invoked
		// without a null check.
		dataChanged.Invoke (new ImportPlan (node, change, format, previous));
	}

	/// <summary>
	/// Calculates next (and first) node.
	/// </summary>
	/// <param name="removedChild"> The removed child. </param>
	/// <returns> Next (or first node) to be selected. </returns>
	private IDocumentNode FindNextSelection(IDocumentNode removedChild)
	{
		// The selection moves only when it is the removed node, or reaches it through parents or
		// next nodes; otherwise it is kept, even when null.
		if (selected != null)
		{
			if (IsRelated (selected, removedChild) || ReferenceEquals (removedChild, selected))
			{
				// Preference order: the removed node's previous node, then its first child, then
				// null if no roots remain, else its next node.
				if (removedChild.GetPrevious() != null)
				{
					return removedChild.GetPrevious();
				}

				if (removedChild.GetFirstChild() != null)
				{
					return removedChild.GetFirstChild();
				}

				if (roots.Count == 0)
				{
					return null;
				}

				return removedChild.GetNext();
			}
		}

		return selected;
	}

	private void Select(IDocumentNode node)
	{
		// Selecting the same non-null node again is ignored. Selecting null always notifies, even
		// when the selection is already null.
		if (ReferenceEquals (selected, node) && node != null)
		{
			return;
		}

		selected = node;

		Notify (selected, ChangeKind2.Selected, null);
	}

	/// <summary>
	/// Finds if <paramref name="other"/> is reached from <paramref name="node"/> through its parents or its next nodes.
	/// </summary>
	/// <param name="node"> The node. </param>
	/// <param name="other"> The node to look for. </param>
	/// <returns> True if <paramref name="other"/> is reached from <paramref name="node"/>. </returns>
	private static bool IsRelated(IDocumentNode node, IDocumentNode other)
	{
		IDocumentNode trees = node.GetParent();
		IDocumentNode branches = node.GetNext();

		// Walks the parent chain and the next chain side by side, one step on each per pass, until
		// both chains end.
		while (trees != null || branches != null)
		{
			if (trees != null)
			{
				if (ReferenceEquals (trees, other))
				{
					return true;
				}

				trees = trees.GetParent();
			}

			if (branches != null)
			{
				if (ReferenceEquals (branches, other))
				{
					return true;
				}

				branches = branches.GetNext();
			}
		}

		return false;
	}
	#endregion

	[System.Runtime.CompilerServices.SpecialName]
	public void AddObserver(DataChangedHandler handler)
	{
		// Lock-free add: combine the handler with the current list and store the result only if
		// the field has not changed, retrying otherwise. The three methods below use the same
		// loop.
		DataChangedHandler current = dataChanged;

		DataChangedHandler comparand;
		do
		{
			comparand = current;
			DataChangedHandler next = Delegate.Combine (comparand, handler) as DataChangedHandler;
			current = System.Threading.Interlocked.CompareExchange (ref dataChanged, next, comparand);
		} while (!ReferenceEquals (current, comparand));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveObserver(DataChangedHandler handler)
	{
		DataChangedHandler current = dataChanged;

		DataChangedHandler comparand;
		do
		{
			comparand = current;
			DataChangedHandler next = Delegate.Remove (comparand, handler) as DataChangedHandler;
			current = System.Threading.Interlocked.CompareExchange (ref dataChanged, next, comparand);
		} while (!ReferenceEquals (current, comparand));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddScopeHandler(ScopeHandler handler)
	{
		ScopeHandler current = scopeHandler;

		ScopeHandler comparand;
		do
		{
			comparand = current;
			ScopeHandler next = Delegate.Combine (comparand, handler) as ScopeHandler;
			current = System.Threading.Interlocked.CompareExchange (ref scopeHandler, next, comparand);
		} while (!ReferenceEquals (current, comparand));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveScopeHandler(ScopeHandler handler)
	{
		ScopeHandler current = scopeHandler;

		ScopeHandler comparand;
		do
		{
			comparand = current;
			ScopeHandler next = Delegate.Remove (comparand, handler) as ScopeHandler;
			current = System.Threading.Interlocked.CompareExchange (ref scopeHandler, next, comparand);
		} while (!ReferenceEquals (current, comparand));
	}
}
