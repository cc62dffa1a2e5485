/*
 * Defines a group node for the item tree and two menu entries. GroupNode builds the list of items
 * shown for a group and adds a notice only when the group has more than one child. ClassicNode
 * accepts every node. ChildObjectNode requires an active trial ancestor and an active product
 * workbook whose schema policy supports the extras checked in CanAccept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using System.Net.Sockets;

using System.Data.Common;
using System.Security.Authentication;

 

internal sealed class GroupNode : NamedItemBase
{
    internal GroupNode(string pName)
        : base(pName)
    {
    } 

    public override TextKey GetRange()
    {
        // A group stands for no single item.
        return null;
    }

    protected override ItemList2 GetDataSource()
    {
        // The item order is fixed: keyed item, optional notice, container, labeled entry,
        // placeholder. One child gives four items; two or more give five.
        ItemList2 items = new ItemList2();
        items.Add(new TextKeyedItem()); 

        // Count() enumerates the children on each call.
        if (GetChildNodes().Count() > 1)
        {
            NoticeItem notice = new NoticeItem(GetName());
            notice.SetExpanded(true);
            items.Add(notice);
        }

        ContainerNodeItem container = new ContainerNodeItem();
        container.SetExpanded(true); 
        items.Add(container);  

        items.Add(new LabeledEntry(GetName()));

        items.Add(new PlaceholderNode(GetName()));

        return items;
    }

    public override IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        return NodeHelpers.BuildChildItems(this, EmbeddedStringTable.GetString(1324664675));
    }
}

internal sealed class ClassicNode : MenuItem
{
    public ClassicNode()
        : base(EmbeddedStringTable.GetString(1324658939))
    {
    }
    public override bool CanAccept(IDocumentNode pValue)
    {
        return true;
    }
    public override Image GetIcon()
    {
        return Images.GetImage08();
    }
    public override bool IsCheckable()
    {
        return false;
    }
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324658916);
    }
}

internal sealed class ChildObjectNode : MenuItem
{
    public ChildObjectNode()
        : base(EmbeddedStringTable.GetString(1324734511))
    {
    }
    public override bool CanAccept(IDocumentNode pValue)
    {
        // The trial check runs first, and the && chain stops at a missing or inactive workbook
        // before its schema is read.
        if (!NodeHelpers.HasActiveTrialAncestor(pValue))
            return false;

        IWorkbook book = NodeHelpers.FindProductAncestor(pValue);
        return book != null && book.IsActive() && book.GetSchema().GetPolicy().SupportsV2010Extras();
    }
    public override Image GetIcon()
    {
        return IconCatalog.GetObjectIcon();
    }
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324734490);
    }
}
