/// <summary>
/// A menu item holding a non-null label, with an icon from IconCatalog. GetDisplayName returns one
/// fixed table string for an empty label, and otherwise places the label between two table strings.
/// </summary>
internal sealed class LabelledIconItem : MenuItem {
    private readonly string mca;

    internal LabelledIconItem(string a = "") : base(EmbeddedStringTable.GetString(1324730210)) {
        mca = (a == null) ? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324730199)) : a;
    }

    public override System.Drawing.Image GetIcon() { return IconCatalog.fwq(); }
    public override string GetDisplayName() { if (!(mca != string.Empty)) { return EmbeddedStringTable.GetString(1324730176); } return EmbeddedStringTable.GetString(1324730168) + mca + EmbeddedStringTable.GetString(1324729710); }
}
