/*
 * Connects a record view (GetFirst) with a page editor (GetSecond). The constructor subscribes
 * handlers on both sides and binds view cells and items to editor buttons and combos. Detach
 * undoes each of those steps, and Synchronize does a full Reload and then shows the editor. Tree
 * mode and code text travel in both directions, while item add, rename and focus only go from the
 * view to the editor.
 */
using System.Collections.Generic;

internal sealed class ItemPresenter : PresenterBase<IRecordView, IPageEditor2>, IPresenter2, IResultPair<IRecordView, IPageEditor2>
{
	public ItemPresenter(IRecordView view, IPageEditor2 editor, IAcceptor acceptor) : base(view, editor, acceptor)
	{
		GetFirst().AddResolver(OnResolved);
		GetFirst().AddStat(OnViewTreeChanged);
		GetFirst().AddStyle(OnItemAdded);
		GetFirst().AddFont(OnItemRenamed);
		GetFirst().AddTooltip(OnItemFocused);
		GetFirst().AddLabelHandler(OnViewCodeChanged);
		// BindTo pairs are undone with Refresh in Detach, and Bind pairs with Release, so every
		// new binding needs the matching call there.
		BindingExtensions2.BindTo(GetFirst().GetDefaultCell(), GetSecond().GetButtonA());
		BindingExtensions2.BindTo(GetFirst().GetPrimaryCell(), GetSecond().GetButtonB());
		BindingExtensions2.BindTo(GetFirst().GetHeaderCell(), GetSecond().GetHeaderB());
		BindingExtensions2.BindTo(GetFirst().GetFooterCell(), GetSecond().GetButtonC());
		BindingExtensions2.BindTo(GetFirst().GetSummaryCell(), GetSecond().GetButtonD());
		BindingExtensions.Bind(GetFirst().GetCaption(), GetSecond().GetComboA());
		BindingExtensions.Bind(GetFirst().GetTitleItem(), GetSecond().GetComboB());
		GetSecond().AddExpanded(OnEditorTreeChanged);
		GetSecond().AddSelected(OnEditorCodeChanged);
	}

	private void OnViewCodeChanged(string code)
	{
		GetSecond().SetTextB(code);
	}

	private void OnItemFocused(TextPair item)
	{
		GetSecond().SetTextA(item.GetFirst());
	}

	/// <summary>
	/// The old name is passed along so the editor can find the node to replace, because the item
	/// itself already carries the new name.
	/// </summary>
	private void OnItemRenamed(TextPair item, string oldName)
	{
		GetSecond().ReplaceNode(ToNamePair(item), oldName);
	}

	private void OnItemAdded(TextPair item)
	{
		GetSecond().AddNode(ToNamePair(item));
	}

	private void OnEditorCodeChanged(string code)
	{
		GetFirst().SetCode(code);
	}

	/// <summary>
	/// Resolving the view replaces its whole state, so a full Reload is done instead of patching
	/// single nodes.
	/// </summary>
	private void OnResolved()
	{
		Reload();
	}

	private void OnViewTreeChanged()
	{
		GetSecond().SetTreeState(ToModelMode(GetFirst().GetTree()));
	}

	private void OnEditorTreeChanged()
	{
		GetFirst().SetTree(ToTree(GetSecond().GetTreeState()));
	}

	/// <summary>
	/// Mirrors the constructor one to one: six view handlers, five cell bindings, two combo
	/// bindings and two editor handlers. If any is left out, it keeps firing into this presenter
	/// after it is detached.
	/// </summary>
	protected override void Detach()
	{
		GetFirst().RemoveResolver(OnResolved);
		GetFirst().RemoveStat(OnViewTreeChanged);
		GetFirst().RemoveStyle(OnItemAdded);
		GetFirst().RemoveFont(OnItemRenamed);
		GetFirst().RemoveTooltip(OnItemFocused);
		GetFirst().RemoveLabelHandler(OnViewCodeChanged);
		GetFirst().GetDefaultCell().Refresh();
		GetFirst().GetPrimaryCell().Refresh();
		GetFirst().GetHeaderCell().Refresh();
		GetFirst().GetFooterCell().Refresh();
		GetFirst().GetSummaryCell().Refresh();
		GetFirst().GetCaption().Release();
		GetFirst().GetTitleItem().Release();
		GetSecond().RemoveExpanded(OnEditorTreeChanged);
		GetSecond().RemoveSelected(OnEditorCodeChanged);
	}

	protected override void Synchronize()
	{
		Reload();
		GetSecond().Show();
		// Node width comes from the view's key and index and is set only after Show.
		GetSecond().SetNodeWidth(GetFirst().GetKey(), GetFirst().GetIndex());
	}

	/// <summary>
	/// Rebuilds the editor from the view: dirty flag, tree mode, one node per segment in segment
	/// order, code text and the name set. Because it is a full rebuild, running it twice gives the
	/// same result.
	/// </summary>
	private void Reload()
	{
		GetSecond().SetExpanded(GetFirst().IsDirty());
		GetSecond().SetTreeState(ToModelMode(GetFirst().GetTree()));
		var nodes = new List<NamePair>();

		foreach (var segment in GetFirst().GetSegments())
		{
			nodes.Add(ToNamePair(segment));
		}

		GetSecond().SetNodes(nodes);
		GetSecond().SetTextA(GetFirst().GetCode());
		GetSecond().SetKeys(GetFirst().GetNameSet());
	}

	/// <summary>
	/// ToModelMode and ToTree are exact inverses over the two tree modes; any other value throws
	/// ArgumentOutOfRangeException, so a new mode needs a case in both.
	/// </summary>
	private static ModelMode ToModelMode(Tree tree)
	{
		switch (tree)
		{
			case Tree.DefaultPoint2Table:
				return ModelMode.DefaultPoint2Table;
			case Tree.Point2Point:
				return ModelMode.Point2Point;
			default:
				throw new System.ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707372));
		}
	}

	private static Tree ToTree(ModelMode mode)
	{
		switch (mode)
		{
			case ModelMode.DefaultPoint2Table:
				return Tree.DefaultPoint2Table;
			case ModelMode.Point2Point:
				return Tree.Point2Point;
			default:
				throw new System.ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707353));
		}
	}

	/// <summary>
	/// The first and second text of the pair become the two parts of the node in the same order.
	/// </summary>
	private static NamePair ToNamePair(TextPair item)
	{
		return new NamePair(item.GetFirst(), item.GetSecond());
	}
}
