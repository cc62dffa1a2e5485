/*
 * Tree block provider for the TEXTFIELD kind: it hands its base the TEXTFIELD name, turns the
 * inherited children into NOT NULL column descriptors, offers three fixed menu items and reports
 * no range.
 */
using System;
using System.Linq;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Data;
using System.Collections;
using System.Net.Http;
using System.Net.Http.Headers;

sealed class DescriptorProvider : DescriptorBase, IBlockProvider
{
    internal DescriptorProvider(IWorkbook rule) : base("TEXTFIELD")
    {
        // A null workbook is refused here with ArgumentNullException.
        if (rule == null)
        {
            throw new ArgumentNullException("rule");
        }
    }
    public IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        // Each child becomes one descriptor made of its name, an empty string and the NOT NULL
        // text; no children gives an empty sequence.
        return GetChildren().Select(m => new NamedValueDescriptor(m.GetName(), string.Empty, "NOT NULL"));
    }

    public override TextKey GetRange()
    {
        return null;
    }

    protected override ItemList2 GetDataSource()
    {
        SecondaryFilter filter = new SecondaryFilter();
        filter.SetExpanded(true);
        return new ItemList2(new MenuItem[] { new FormatHandler(), filter, new IconOnlyItem() });
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayText()
    {
        return "TEXTFIELD";
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override Image GetIcon()
    {
        return IconCatalog.GetFieldIcon();
    }
}
