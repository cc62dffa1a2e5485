using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

/// <summary>
/// Descriptor node for a single item state, captioned by its qualified name.
/// </summary>
internal sealed class StatusTab : DescriptorBase, IScriptEditor, IDocumentNode, IBlockProvider
{
    private ItemState state;

    internal StatusTab(ItemState itemState)
        : base(EmbeddedStringTable.GetString(1324665277))
    {
        if (itemState == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706828));
        }
        SetScript(itemState);
    }

    public override TextKey GetRange()
    {
        return GetScript();
    }

    /// <summary>
    /// The title item and the secondary filter start expanded, and the title starts selected.
    /// </summary>
    protected override ItemList2 GetDataSource()
    {
        ItemList2 items = new ItemList2();
        ItemList2 target = items;
        LabelledPairItem titleItem = new LabelledPairItem(GetDisplayText(), EmbeddedStringTable.GetString(1324665277));
        titleItem.SetExpanded(true);
        titleItem.SetSelected(true);
        target.Add(titleItem);
        items.Add(new ItemCountView(GetDisplayText()));
        items.Add(new FormatHandler());
        ItemList2 filterTarget = items;
        SecondaryFilter filter = new SecondaryFilter();
        filter.SetExpanded(true);
        filterTarget.Add(filter);
        return items;
    }

    [SpecialName]
    public override string GetDisplayText()
    {
        return GetScript().GetName();
    }

    [SpecialName]
    public override Image GetIcon()
    {
        return IconCatalog.GetStatusIcon();
    }

    public IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        yield return new NamedValueDescriptor(EmbeddedStringTable.GetString(1324706431), GetScript().IsActive(), EmbeddedStringTable.GetString(1324649172));
    }

    [SpecialName]
    public ItemState GetScript()
    {
        return state;
    }

    [SpecialName]
    public void SetScript(ItemState itemState)
    {
        state = itemState;
    }

    /// <summary>
    /// Assumes the grandparent node is the workbook; the cast throws otherwise.
    /// </summary>
    [SpecialName]
    public IWorkbook GetConnection()
    {
        return (IWorkbook)GetParent().GetParent();
    }
}
