#nullable disable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

internal sealed class LegendEntry
{
    private readonly string title;
    private readonly string subtitle;
    private readonly string tooltip;
    private readonly LinkDefinition kind;
    private readonly Color color;
    private readonly bool visible;

    public LegendEntry(
      string title,
      string subtitle,
      string tooltip,
      LinkDefinition kind,
      Color color,
      bool visible)
    {
        switch (title)
        {
            case null:
                throw new ArgumentNullException(EmbeddedStringTable.GetString(1324658075));
            default:
                switch (subtitle)
                {
                    case null:
                        throw new ArgumentNullException(EmbeddedStringTable.GetString(1324658052));
                    default:
                        switch (tooltip)
                        {
                            case null:
                                throw new ArgumentNullException(EmbeddedStringTable.GetString(1324658033));
                            default:
                                switch (kind)
                                {
                                    case null:
                                        throw new ArgumentNullException(EmbeddedStringTable.GetString(1324658042));
                                    default:
                                        this.title = title;
                                        this.subtitle = subtitle;
                                        this.tooltip = tooltip;
                                        this.kind = kind;
                                        this.color = color;
                                        this.visible = visible;
                                        return;
                                }
                        }
                }
        }
    }

    public string GetTitle() => this.title;
    public string GetSubtitle() => this.subtitle;
    public string GetTooltip() => this.tooltip;
    public LinkDefinition GetKind() => this.kind;
    public Color GetColor() => this.color;
    public bool IsVisible() => this.visible;
}

internal static class OutputFormatNames
{
    public static string GetName(ExcelFormat format)
    {
        switch (format)
        {
            case ExcelFormat.Tree:
                return EmbeddedStringTable.GetString(1324675780);
            case ExcelFormat.Schema:
                return EmbeddedStringTable.GetString(1324675767);
            case ExcelFormat.Table:
                return EmbeddedStringTable.GetString(1324675755);
            case ExcelFormat.Indexes:
                return EmbeddedStringTable.GetString(1324675743);
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324675701));
        }
    }

    public static ExcelFormat ParseName(string name)
    {
        if (name == OutputFormatNames.GetName(ExcelFormat.Tree))
            return ExcelFormat.Tree;
        if (name == OutputFormatNames.GetName(ExcelFormat.Schema))
            return ExcelFormat.Schema;
        if (name == OutputFormatNames.GetName(ExcelFormat.Table))
            return ExcelFormat.Table;
        return name == OutputFormatNames.GetName(ExcelFormat.Indexes) ? ExcelFormat.Indexes : ExcelFormat.Tree;
    }
}

internal static class CqlTypes
{
    internal static NodeKind FromCqlName(string name)
    {
        foreach (NodeKind kind in Enum.GetValues(typeof(NodeKind)))
        {
            if (kind != NodeKind.UserType && CqlTypes.ToCqlName(kind) == name.ToLowerInvariant())
                return kind;
        }
        return NodeKind.Unknown;
    }

    internal static string ToCqlName(NodeKind kind)
    {
        switch (kind)
        {
            case NodeKind.Ascii:
                return EmbeddedStringTable.GetString(1324676350);
            case NodeKind.Bigint:
                return EmbeddedStringTable.GetString(1324676330);
            case NodeKind.Blob:
                return EmbeddedStringTable.GetString(1324674842);
            case NodeKind.Boolean:
                return EmbeddedStringTable.GetString(1324676313);
            case NodeKind.Counter:
                return EmbeddedStringTable.GetString(1324676295);
            case NodeKind.Decimal:
                return EmbeddedStringTable.GetString(1324676277);
            case NodeKind.Double:
                return EmbeddedStringTable.GetString(1324676259);
            case NodeKind.Float:
                return EmbeddedStringTable.GetString(1324676270);
            case NodeKind.Inet:
                return EmbeddedStringTable.GetString(1324676148);
            case NodeKind.Int:
                return EmbeddedStringTable.GetString(1324676250);
            case NodeKind.List:
                return EmbeddedStringTable.GetString(1324676129);
            case NodeKind.Map:
                return EmbeddedStringTable.GetString(1324676138);
            case NodeKind.Set:
                return EmbeddedStringTable.GetString(1324676116);
            case NodeKind.Text:
                return EmbeddedStringTable.GetString(1324676228);
            case NodeKind.Timestamp:
                return EmbeddedStringTable.GetString(1324676209);
            case NodeKind.Uuid:
                return EmbeddedStringTable.GetString(1324676193);
            case NodeKind.Timeuuid:
                return EmbeddedStringTable.GetString(1324676167);
            case NodeKind.Varchar:
                return EmbeddedStringTable.GetString(1324676202);
            case NodeKind.Varint:
                return EmbeddedStringTable.GetString(1324676184);
            case NodeKind.UserType:
                return string.Empty;
            case NodeKind.Tuple:
                return EmbeddedStringTable.GetString(1324676104);
            case NodeKind.Smallint:
                return EmbeddedStringTable.GetString(1324676596);
            case NodeKind.Tinyint:
                return EmbeddedStringTable.GetString(1324676581);
            case NodeKind.Date:
                return EmbeddedStringTable.GetString(1324676563);
            case NodeKind.Time:
                return EmbeddedStringTable.GetString(1324676572);
            case NodeKind.Duration:
                return EmbeddedStringTable.GetString(1324676532);
            case NodeKind.Point:
                return EmbeddedStringTable.GetString(1324676517);
            case NodeKind.LineString:
                return EmbeddedStringTable.GetString(1324676501);
            case NodeKind.Polygon:
                return EmbeddedStringTable.GetString(1324676488);
            case NodeKind.Custom:
                return EmbeddedStringTable.GetString(1324722290);
            case NodeKind.Vector:
                return EmbeddedStringTable.GetString(1324676474);
            default:
                return string.Empty;
        }
    }

    internal static string[] GetSelectableNames(VersionChecks versionChecks)
    {
        List<string> stringList = new List<string>();
        foreach (NodeKind kind in Enum.GetValues(typeof(NodeKind)))
        {
            if (kind != NodeKind.UserType && (versionChecks.HasSecondaryVersion() || kind != NodeKind.Point && kind != NodeKind.LineString && kind != NodeKind.Polygon) && (kind != NodeKind.Vector || versionChecks.SupportsV5Features()))
            {
                string str = CqlTypes.ToCqlName(kind);
                switch (kind)
                {
                    case NodeKind.List:
                    case NodeKind.Set:
                        str += EmbeddedStringTable.GetString(1324722302);
                        break;
                    case NodeKind.Map:
                    case NodeKind.Vector:
                        str += EmbeddedStringTable.GetString(1324722280);
                        break;
                    case NodeKind.Tuple:
                        str += EmbeddedStringTable.GetString(1324722302);
                        break;
                }
                if (str != string.Empty)
                    stringList.Add(str);
            }
        }
        return stringList.ToArray();
    }

    internal static NodeKind FromClrType(Type type)
    {
        if (type == typeof(string))
            return NodeKind.Text;
        if (type == typeof(bool))
            return NodeKind.Boolean;
        if (type == typeof(sbyte))
            return NodeKind.Tinyint;
        if (type == typeof(byte))
            return NodeKind.Smallint;
        if (type == typeof(DateTime))
            return NodeKind.Timestamp;
        if (type == typeof(char))
            return NodeKind.Text;
        if (type == typeof(Decimal))
            return NodeKind.Decimal;
        if (type == typeof(double))
            return NodeKind.Double;
        if (type == typeof(Guid))
            return NodeKind.Uuid;
        if (type == typeof(short))
            return NodeKind.Int;
        if (type == typeof(int))
            return NodeKind.Int;
        if (type == typeof(long))
            return NodeKind.Bigint;
        if (type == typeof(sbyte))
            return NodeKind.Tinyint;
        if (type == typeof(float))
            return NodeKind.Float;
        if (type == typeof(TimeSpan))
            return NodeKind.Timestamp;
        if (type == typeof(ushort))
            return NodeKind.Int;
        if (type == typeof(uint))
            return NodeKind.Bigint;
        if (type == typeof(ulong))
            return NodeKind.Bigint;
        if (type == typeof(byte[]))
            return NodeKind.Blob;
        if (type.Name == EmbeddedStringTable.GetString(1324734229))
            return NodeKind.Text;
        if (type.Name == EmbeddedStringTable.GetString(1324734216))
            return NodeKind.Text;
        return type.Name == EmbeddedStringTable.GetString(1324722429) ? NodeKind.Text : NodeKind.Unknown;
    }

    internal static bool IsCompatible(NodeKind source, NodeKind target)
    {
        if (source == target)
            return true;
        switch (source)
        {
            case NodeKind.Double:
                return target == NodeKind.Decimal;
            case NodeKind.Float:
                return target == NodeKind.Double || target == NodeKind.Decimal;
            case NodeKind.Bigint:
                switch (target)
                {
                    case NodeKind.Double:
                    case NodeKind.Decimal:
                    case NodeKind.Float:
                    case NodeKind.Timestamp:
                    case NodeKind.Time:
                    case NodeKind.Date:
                        return true;
                    default:
                        return false;
                }
            case NodeKind.Int:
                switch (target)
                {
                    case NodeKind.Bigint:
                    case NodeKind.Double:
                    case NodeKind.Decimal:
                    case NodeKind.Float:
                    case NodeKind.Timestamp:
                    case NodeKind.Time:
                    case NodeKind.Date:
                        return true;
                    default:
                        return false;
                }
            case NodeKind.Smallint:
                switch (target)
                {
                    case NodeKind.Bigint:
                    case NodeKind.Int:
                    case NodeKind.Double:
                    case NodeKind.Decimal:
                    case NodeKind.Float:
                    case NodeKind.Timestamp:
                    case NodeKind.Time:
                    case NodeKind.Date:
                        return true;
                    default:
                        return false;
                }
            case NodeKind.Tinyint:
                switch (target)
                {
                    case NodeKind.Bigint:
                    case NodeKind.Smallint:
                    case NodeKind.Int:
                    case NodeKind.Double:
                    case NodeKind.Decimal:
                    case NodeKind.Float:
                    case NodeKind.Timestamp:
                    case NodeKind.Time:
                    case NodeKind.Date:
                        return true;
                    default:
                        return false;
                }
            case NodeKind.Date:
                return target == NodeKind.Timestamp;
            case NodeKind.Uuid:
            case NodeKind.Timeuuid:
                return target == NodeKind.Timeuuid || target == NodeKind.Uuid;
            default:
                return false;
        }
    }

    internal static NodeKind FromDriverType(CqlType type)
    {
        switch (type)
        {
            case CqlType.Ascii:
                return NodeKind.Ascii;
            case CqlType.Bigint:
                return NodeKind.Bigint;
            case CqlType.Blob:
                return NodeKind.Blob;
            case CqlType.Boolean:
                return NodeKind.Boolean;
            case CqlType.Counter:
                return NodeKind.Counter;
            case CqlType.Decimal:
                return NodeKind.Decimal;
            case CqlType.Double:
                return NodeKind.Double;
            case CqlType.Float:
                return NodeKind.Float;
            case CqlType.Int:
                return NodeKind.Int;
            case CqlType.Text:
                return NodeKind.Text;
            case CqlType.Timestamp:
                return NodeKind.Timestamp;
            case CqlType.Uuid:
                return NodeKind.Uuid;
            case CqlType.Varchar:
                return NodeKind.Varchar;
            case CqlType.Varint:
                return NodeKind.Varint;
            case CqlType.Timeuuid:
                return NodeKind.Timeuuid;
            case CqlType.Inet:
                return NodeKind.Inet;
            case CqlType.List:
                return NodeKind.List;
            case CqlType.Map:
                return NodeKind.Map;
            case CqlType.Set:
                return NodeKind.Set;
            case CqlType.UserType:
                return NodeKind.UserType;
            case CqlType.Tuple:
                return NodeKind.Tuple;
            case CqlType.Smallint:
                return NodeKind.Smallint;
            case CqlType.Tinyint:
                return NodeKind.Tinyint;
            case CqlType.Date:
                return NodeKind.Date;
            case CqlType.Time:
                return NodeKind.Time;
            case CqlType.Duration:
                return NodeKind.Duration;
            case CqlType.Point:
                return NodeKind.Point;
            case CqlType.LineString:
                return NodeKind.LineString;
            case CqlType.Polygon:
                return NodeKind.Polygon;
            case CqlType.Vector:
                return NodeKind.Vector;
            case CqlType.Custom:
                return NodeKind.Unknown;
            default:
                return NodeKind.Unknown;
        }
    }

    internal static CqlType ToDriverType(NodeKind kind)
    {
        switch (kind)
        {
            case NodeKind.Ascii:
                return CqlType.Ascii;
            case NodeKind.Bigint:
                return CqlType.Bigint;
            case NodeKind.Blob:
                return CqlType.Blob;
            case NodeKind.Boolean:
                return CqlType.Boolean;
            case NodeKind.Counter:
                return CqlType.Counter;
            case NodeKind.Decimal:
                return CqlType.Decimal;
            case NodeKind.Double:
                return CqlType.Double;
            case NodeKind.Float:
                return CqlType.Float;
            case NodeKind.Int:
                return CqlType.Int;
            case NodeKind.Text:
                return CqlType.Text;
            case NodeKind.Timestamp:
                return CqlType.Timestamp;
            case NodeKind.Uuid:
                return CqlType.Uuid;
            case NodeKind.Varchar:
                return CqlType.Varchar;
            case NodeKind.Varint:
                return CqlType.Varint;
            case NodeKind.Timeuuid:
                return CqlType.Timeuuid;
            case NodeKind.Inet:
                return CqlType.Inet;
            case NodeKind.List:
                return CqlType.List;
            case NodeKind.Map:
                return CqlType.Map;
            case NodeKind.Set:
                return CqlType.Set;
            case NodeKind.UserType:
                return CqlType.UserType;
            case NodeKind.Tuple:
                return CqlType.Tuple;
            case NodeKind.Smallint:
                return CqlType.Smallint;
            case NodeKind.Tinyint:
                return CqlType.Tinyint;
            case NodeKind.Date:
                return CqlType.Date;
            case NodeKind.Time:
                return CqlType.Time;
            case NodeKind.Duration:
                return CqlType.Duration;
            case NodeKind.Point:
                return CqlType.Point;
            case NodeKind.LineString:
                return CqlType.LineString;
            case NodeKind.Polygon:
                return CqlType.Polygon;
            case NodeKind.Vector:
                return CqlType.Vector;
            default:
                throw new Exception(EmbeddedStringTable.GetString(1324722260) + CqlTypes.ToCqlName(kind) + EmbeddedStringTable.GetString(1324722253));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed class Images
{
    private static System.Resources.ResourceManager resourceManager;
    private static System.Globalization.CultureInfo resourceCulture;

    internal Images()
    {
    }

    internal static System.Resources.ResourceManager GetResourceManager()
    {
        if (Images.resourceManager == null)
            Images.resourceManager = new System.Resources.ResourceManager(EmbeddedStringTable.GetString(1324668108), typeof(Images).Assembly);
        return Images.resourceManager;
    }

    internal static System.Globalization.CultureInfo GetCulture() => Images.resourceCulture;
    internal static void SetCulture(System.Globalization.CultureInfo culture) => Images.resourceCulture = culture;
    internal static Bitmap GetImage01() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668055), Images.resourceCulture);
    internal static Bitmap GetImage02() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324676851), Images.resourceCulture);
    internal static Bitmap GetImage03() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668037), Images.resourceCulture);
    internal static Bitmap GetImage04() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668025), Images.resourceCulture);
    internal static Bitmap GetImage05() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668009), Images.resourceCulture);
    internal static Bitmap GetImage06() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324676631), Images.resourceCulture);
    internal static Bitmap GetImage07() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324667991), Images.resourceCulture);
    internal static Bitmap GetImage08() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324667974), Images.resourceCulture);
    internal static Bitmap GetImage09() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324667955), Images.resourceCulture);
    internal static Bitmap GetImage10() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324677353), Images.resourceCulture);
    internal static Bitmap GetImage11() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324667936), Images.resourceCulture);
    internal static Bitmap GetImage12() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324667923), Images.resourceCulture);
    internal static Bitmap GetImage13() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324667932), Images.resourceCulture);
    internal static Bitmap GetImage14() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668404), Images.resourceCulture);
    internal static Bitmap GetImage15() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668389), Images.resourceCulture);
    internal static Bitmap GetImage16() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668368), Images.resourceCulture);
    internal static Bitmap GetImage17() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668357), Images.resourceCulture);
    internal static Bitmap GetImage18() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668338), Images.resourceCulture);
    internal static Bitmap GetImage19() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668325), Images.resourceCulture);
    internal static Bitmap GetImage20() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668313), Images.resourceCulture);
    internal static Bitmap GetImage21() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668299), Images.resourceCulture);
    internal static Bitmap GetImage22() => (Bitmap)Images.GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668282), Images.resourceCulture);
}

internal sealed class ServiceBinding2 : IItemSink
{
    private readonly IDocumentController documentController;
    private readonly AppConfig config;

    public ServiceBinding2(IDocumentController documentController, AppConfig config)
    {
        switch (documentController)
        {
            case null:
                throw new ArgumentNullException(EmbeddedStringTable.GetString(1324735415));
            default:
                switch (config)
                {
                    case null:
                        throw new ArgumentNullException(EmbeddedStringTable.GetString(1324735392));
                    default:
                        this.documentController = documentController;
                        this.config = config;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Drops the keyspaces the notice collected, or the one above the node, after one
    /// confirmation.
    /// </summary>
    public void Accept(IDocumentNode node, MenuItem item)
    {
        ResultCountNotice notice = item as ResultCountNotice;
        IDocumentModel[] models = notice != null && notice.Items().Length > 0 ? notice.Items() : new IDocumentModel[] { NodeHelpers.FindLicenseAncestor(node) };
        if (models[0] == null || !this.config.Resolve<IKeyedLookup>().Confirm(item.GetDisplayName() + "?"))
            return;
        foreach (IDocumentModel model in models)
            this.documentController.DropKeyspace(model.GetCluster(), model.GetName(), false);
    }
}

internal sealed class DefaultRegexRule : RegexTokenizer
{
    public DefaultRegexRule() : base(EmbeddedStringTable.GetString(1324730626), false)
    {
    }

    protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match match)
    {
        return new EndOfInputToken();
    }
}

internal sealed class NamedToken : NamedEntity
{
    private string name;

    public NamedToken(string text, string name)
      : base(text)
    {
        if (name == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324730918));
        this.SetName3(name);
    }

    public string GetName3() => this.name;
    private void SetName3(string value) => this.name = value;
}

public sealed class ItemList2 : List<MenuItem>
{
    public ItemList2()
    {
    }

    public ItemList2(params MenuItem[] items)
      : base((IEnumerable<MenuItem>)items)
    {
    }

    public ItemList2(IEnumerable<MenuItem> items)
      : base(items)
    {
    }

    public MenuItem FindByName(string name, bool recursive)
    {
        ItemList2.NameFilter filter = new ItemList2.NameFilter();
        filter.Name = name;
        MenuItem found = this.Find(new Predicate<MenuItem>(filter.MatchesName));
        if (found != null || !recursive)
            return found;
        foreach (MenuItem item in (List<MenuItem>)this)
        {
            found = item.GetChildren().FindByName(filter.Name, true);
            if (found != null)
                return found;
        }
        return (MenuItem)null;
    }

    private sealed class NameFilter
    {
        public string Name;

        internal bool MatchesName(MenuItem item) => item.GetKey() == this.Name;
    }
}

internal sealed class TypeSpec : NamedItem
{
    private FormulaNode options;

    internal TypeSpec(string name)
      : base(name)
    {
        if (name == string.Empty)
            throw new ArgumentException(EmbeddedStringTable.GetString(1324716543), EmbeddedStringTable.GetString(1324716509));
        this.SetOptions(new FormulaNode());
    }

    internal TypeSpec(TypeSpec source)
      : this(source.GetName())
    {
        this.SetOptions(new FormulaNode(source.GetOptions()));
    }

    public override object Clone() => (object)new TypeSpec(this);
    internal override bool IsEquivalentTo(NamedItem other) => this.Equals((TypeSpec)other);
    internal bool Equals(TypeSpec other) => this.GetName() == other.GetName() && this.GetOptions().IsSameAs(other.GetOptions());
    internal void Configure(string text, IEnumerable<string> names) => this.SetOptions(FormulaNode.Parse(text, names));
    internal string ToDisplayString() => this.GetName() + EmbeddedStringTable.GetString(1324675284) + this.GetOptions().Render();
    internal FormulaNode GetOptions() => this.options;
    internal void SetOptions(FormulaNode value) => this.options = value;
}

internal sealed class EditDialog : BaseDialog, ISortableSource, IEntityBase
{
    private readonly ControlBinding nameBinding;
    private readonly ControlBinding valueBinding;
    private System.ComponentModel.IContainer components;
    private LabelControl nameLabel;
    public TextEdit NameEdit;
    private LabelControl valueLabel;
    public TextEdit ValueEdit;

    public EditDialog()
    {
        this.InitializeComponent();
    }

    public EditDialog(ControlBinder binder, Form owner)
      : base(binder, owner)
    {
        this.InitializeComponent();
        this.nameBinding = binder.BindText(this.NameEdit, (LabelControl)null);
        this.valueBinding = binder.BindText(this.ValueEdit, (LabelControl)null);
    }

    private void EditDialog_Shown(object sender, EventArgs e)
    {
        this.NameEdit.SelectAll();
        this.NameEdit.Focus();
    }

    public ControlBinding GetNameBinding() => this.nameBinding;

    public ControlBinding GetValueBinding() => this.valueBinding;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.nameLabel = new LabelControl();
        this.NameEdit = new TextEdit();
        this.valueLabel = new LabelControl();
        this.ValueEdit = new TextEdit();
        ((System.ComponentModel.ISupportInitialize)this.ButtonPanel).BeginInit();
        this.ButtonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.ContentPanel).BeginInit();
        this.ContentPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.NameEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.ValueEdit.Properties).BeginInit();
        this.SuspendLayout();
        this.ButtonPanel.Appearance.BackColor = SystemColors.Control;
        this.ButtonPanel.Appearance.Options.UseBackColor = true;
        this.ButtonPanel.Location = new System.Drawing.Point(0, 127);
        this.ButtonPanel.Margin = new Padding(3, 5, 3, 5);
        this.ButtonPanel.Size = new Size(622, 50);
        this.ContentPanel.Controls.Add((System.Windows.Forms.Control)this.valueLabel);
        this.ContentPanel.Controls.Add((System.Windows.Forms.Control)this.ValueEdit);
        this.ContentPanel.Controls.Add((System.Windows.Forms.Control)this.nameLabel);
        this.ContentPanel.Controls.Add((System.Windows.Forms.Control)this.NameEdit);
        this.ContentPanel.Margin = new Padding(3, 5, 3, 5);
        this.ContentPanel.Size = new Size(622, 127);
        this.LeftButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.LeftButton.Appearance.Options.UseFont = true;
        this.LeftButton.Location = new System.Drawing.Point(454, 14);
        this.LeftButton.Margin = new Padding(3, 4, 3, 4);
        this.RightButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.RightButton.Appearance.Options.UseFont = true;
        this.RightButton.DialogResult = DialogResult.Cancel;
        this.RightButton.Location = new System.Drawing.Point(535, 14);
        this.RightButton.Margin = new Padding(3, 4, 3, 4);
        this.nameLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.nameLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        this.nameLabel.Location = new System.Drawing.Point(14, 33);
        this.nameLabel.Margin = new Padding(3, 4, 3, 4);
        this.nameLabel.Name = EmbeddedStringTable.GetString(1324649274);
        this.nameLabel.Size = new Size(117, 25);
        this.nameLabel.TabIndex = 0;
        this.nameLabel.Text = EmbeddedStringTable.GetString(1324696754);
        this.NameEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.NameEdit.Location = new System.Drawing.Point(138, 31);
        this.NameEdit.Margin = new Padding(3, 4, 3, 4);
        this.NameEdit.Name = EmbeddedStringTable.GetString(1324699342);
        this.NameEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.NameEdit.Properties.Appearance.Options.UseFont = true;
        this.NameEdit.Size = new Size(471, 25);
        this.NameEdit.TabIndex = 1;
        this.valueLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.valueLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        this.valueLabel.Location = new System.Drawing.Point(14, 71);
        this.valueLabel.Margin = new Padding(3, 4, 3, 4);
        this.valueLabel.Name = EmbeddedStringTable.GetString(1324699503);
        this.valueLabel.Size = new Size(117, 25);
        this.valueLabel.TabIndex = 11;
        this.valueLabel.Text = EmbeddedStringTable.GetString(1324699457);
        this.ValueEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.ValueEdit.Location = new System.Drawing.Point(138, 69);
        this.ValueEdit.Margin = new Padding(3, 4, 3, 4);
        this.ValueEdit.Name = EmbeddedStringTable.GetString(1324695651);
        this.ValueEdit.Properties.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.ValueEdit.Properties.Appearance.Options.UseFont = true;
        this.ValueEdit.Size = new Size(471, 25);
        this.ValueEdit.TabIndex = 2;
        this.AutoScaleDimensions = new SizeF(7f, 16f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = (IButtonControl)this.RightButton;
        this.ClientSize = new Size(622, 177);
        this.Margin = new Padding(3, 5, 3, 5);
        this.Name = EmbeddedStringTable.GetString(1324696743);
        this.Text = EmbeddedStringTable.GetString(1324696735);
        this.Shown += new EventHandler(this.EditDialog_Shown);
        ((System.ComponentModel.ISupportInitialize)this.ButtonPanel).EndInit();
        this.ButtonPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.ContentPanel).EndInit();
        this.ContentPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.NameEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.ValueEdit.Properties).EndInit();
        this.ResumeLayout(false);
    }
}

internal static class VersionFormatter
{
    public static Version ParseVersion(string text)
    {
        int major = VersionFormatter.ReadPart(ref text);
        int minor = VersionFormatter.ReadPart(ref text);
        int build = VersionFormatter.ReadPart(ref text);
        int revision = VersionFormatter.ReadPart(ref text);
        return new Version(major, minor, build, revision);
    }

    public static string FormatVersion(Version version)
    {
        string str1 = $"{version.Major}{EmbeddedStringTable.GetString(1324673714)}{version.Minor}";
        if (version.Build != 0 || version.Revision != 0)
            str1 += $"{EmbeddedStringTable.GetString(1324673714)}{version.Build}";
        if (version.Revision != 0)
            str1 += $"{EmbeddedStringTable.GetString(1324673714)}{version.Revision}";
        return str1;
    }

    private static int ReadPart(ref string text)
    {
        int length = text.IndexOf(EmbeddedStringTable.GetString(1324673714), StringComparison.InvariantCulture);
        string part = length == -1 ? text : text.Substring(0, length);
        int result;
        if (!int.TryParse(part, out result))
            return 0;
        text = text.Remove(0, Math.Min(text.Length, part.Length + 1));
        return result;
    }
}
