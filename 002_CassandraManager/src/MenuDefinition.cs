/*
 * Document node describing one entity within a document model. Its display name, range and
 * descriptors all come from that entity. Its text is DDL rendered by SchemaFormatter while the
 * model is active and the base text otherwise. GetDataSource builds a fixed list of items shown
 * for the node, including a format selector whose option names are the keys GetAttribute accepts.
 * "Parameters DDL" renders the entity and "Creation DDL" describes this node.
 */
using System;
using System.Drawing;
using System.Linq;

internal sealed class MenuDefinition : DescriptorBase, FileItem, IDocumentNode, IContextProvider, IBlockProvider
{
	private readonly ItemNode entity;

	private readonly IDocumentModel model;

	internal MenuDefinition(ItemNode entity, IDocumentModel model)
		: base("Type Info")
	{
		if (entity == null)
		{
			throw new ArgumentNullException("type");
		}
		if (model == null)
		{
			throw new ArgumentNullException("db");
		}
		this.entity = entity;
		this.model = model;
	}

	public override TextKey GetRange()
	{
		return GetRecordKey();
	}

	protected override string ComputeText()
	{
		// Checked on every call, so the same node shows DDL only while its model is active.
		if (!GetModel().IsActive())
		{
			return base.ComputeText();
		}
		SchemaFormatter formatter = new SchemaFormatter();
		return formatter.RenderEntity(GetRecordKey()).Build();
	}

	protected override ItemList2 GetDataSource()
	{
		ItemList2 items = new ItemList2();
		LabelledPairItem pairItem = new LabelledPairItem(GetDisplayText(), EmbeddedStringTable.GetString(1324707292));
		pairItem.SetExpanded(true);
		pairItem.SetSelected(true);
		items.Add(pairItem);
		items.Add(new IconItem(GetDisplayText()));
		items.Add(new KeyspaceNodeItem());
		items.Add(CreateFormatSelector());
		SecondaryFilter filter = new SecondaryFilter();
		filter.SetExpanded(true);
		items.Add(filter);
		IconOnlyItem iconItem = new IconOnlyItem();
		iconItem.SetExpanded(true);
		items.Add(iconItem);
		return items;
	}

	public override string GetAttribute(string format)
	{
		SchemaFormatter formatter = new SchemaFormatter();
		if (string.Equals(format, "Parameters DDL"))
		{
			return formatter.RenderEntity(GetRecordKey()).Build();
		}
		if (string.Equals(format, "Creation DDL"))
		{
			return formatter.DescribeRelation(this);
		}
		// Any other format, including null or a different letter case, yields an empty string,
		// because string.Equals here is ordinal and case-sensitive.
		return string.Empty;
	}

	/// <summary>
	/// The first format option is listed first in the selector. Its name has to stay identical to
	/// the string tested in GetAttribute.
	/// </summary>
	private static MenuItem CreateFormatSelector()
	{
		return new DefaultLayerSource(new MenuItem[2]
		{
			new NamedLayerSource("Parameters DDL", "Parameter DDL Format"),
			new NamedLayerSource("Creation DDL", "Creation DDL Format")
		});
	}

	public System.Collections.Generic.IEnumerable<NamedValueDescriptor> GetDescriptors()
	{
		// The projection is deferred. Each enumeration of the result builds new descriptors, typed
		// "String", from the entity's cluster keys.
		return System.Linq.Enumerable.Select(GetRecordKey().GetItems(), (ClusterKey key) => new NamedValueDescriptor(key.GetName(), key.GetKeyText(), "String"));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override string GetDisplayText()
	{
		return GetRecordKey().GetName();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public ItemNode GetRecordKey()
	{
		return entity;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IDocumentModel GetModel()
	{
		return model;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon()
	{
		return IconCatalog.GetTypeIcon();
	}
}
