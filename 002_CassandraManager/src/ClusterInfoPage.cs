/*
 * Wraps one ConfigEntry as a node in the tree. The constructor stores a non-null entry, and
 * GetRange, GetDisplayText, ComputeText and GetDescriptors all read from that one stored entry.
 * GetDataSource builds a fixed list of four items for the node. GetConnection reaches the workbook
 * two levels up the parent chain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

internal sealed class ClusterInfoPage : DescriptorBase, IEditorHost, IDocumentNode, IBlockProvider {

	private ConfigEntry editorState;

	internal ClusterInfoPage(ConfigEntry entry)
		: base(EmbeddedStringTable.GetString(1324648717))
	{
		// A null entry is rejected here because every accessor below dereferences GetEditorState
		// without a check.
		if (entry == null) {
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706399));
		}
		SetEditorState(entry);
	}

	public override TextKey GetRange()
	{
		return GetEditorState();
	}

	protected override ItemList2 GetDataSource()
	{
		ItemList2 items = new ItemList2();
		// The name item reuses the string-table id passed to the base constructor, and it is the
		// only item in the list marked selected.
		LabelledPairItem nameItem = new LabelledPairItem(GetName(), EmbeddedStringTable.GetString(1324648717));
		nameItem.SetExpanded(true);
		nameItem.SetSelected(true);
		items.Add(nameItem);
		items.Add(new SelectionCountItem(GetName()));
		items.Add(new IconItem2());
		SecondaryFilter filter = new SecondaryFilter();
		filter.SetExpanded(true);
		items.Add(filter);
		return items;
	}

	protected override string ComputeText()
	{
		QueryTextBuilder builder = new QueryTextBuilder();
		return builder.BuildSelect(GetEditorState());
	}

	public IEnumerable<NamedValueDescriptor> GetDescriptors()
	{
		// Both descriptors take their values from the stored entry and share the same third
		// argument from the string table.
		yield return new NamedValueDescriptor(EmbeddedStringTable.GetString(1324706431), GetEditorState().GetIsReadOnly(), EmbeddedStringTable.GetString(1324649172));
		yield return new NamedValueDescriptor(EmbeddedStringTable.GetString(1324706415), GetEditorState().GetIsRequired(), EmbeddedStringTable.GetString(1324649172));
	}

	public override string GetDisplayText()
	{
		return GetEditorState().GetName();
	}

	public override Image GetIcon()
	{
		return IconCatalog.GetClusterInfoIcon();
	}

	public ConfigEntry GetEditorState()
	{
		return editorState;
	}

	public void SetEditorState(ConfigEntry entry)
	{
		editorState = entry;
	}

	public IWorkbook GetConnection()
	{
		// The grandparent must implement IWorkbook; any other node type there makes this cast
		// throw InvalidCastException.
		return (IWorkbook)GetParent().GetParent();
	}

}
