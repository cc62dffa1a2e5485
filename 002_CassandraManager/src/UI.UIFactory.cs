/*
 * Adapts DevExpress and WinForms controls into the program's binding interfaces, and defines three
 * regex tokenizers and a base class for opening a transformed document node. Every factory method
 * only wraps its control, and an optional label, in a new adapter. Each tokenizer passes a pattern
 * from the string table to RegexTokenizer and returns a fresh token of one fixed type for every
 * match, without reading the match. DocumentTransformBase leaves the transformation to subclasses
 * and shows the result in a resolved view.
 */
using System.Text.RegularExpressions;

internal sealed class ControlWrapperFactory : ControlBinder { 
  /// <summary>
  /// The two bar-item binders differ only in the flag passed to BarItemCommand: false here, the
  /// caller's value in BindBarItemEnabled.
  /// </summary>
  public INodeSource BindBarItem(DevExpress.XtraBars.BarItem a) => new BarItemCommand(a, false);
  public INodeSource BindBarItemEnabled(DevExpress.XtraBars.BarItem a, bool p) => new BarItemCommand(a, p);
  public INodeSource BindSimpleButton(DevExpress.XtraEditors.SimpleButton a) => new ConfirmButton(a);
  /// <summary>
  /// The optional label defaults to null and is handed to the adapter unchanged.
  /// </summary>
  public ControlBinding BindField(CodeEditor a, DevExpress.XtraEditors.LabelControl p = null) => new TextEditorAdapter(a, p);
  public INumericBinding GetBarNumber(DevExpress.XtraBars.BarEditItem a) => new DecimalSpinBarItem(a);
  public ControlBinding BindBarEdit(DevExpress.XtraBars.BarEditItem a) => new TextBarEditor(a);
  public CheckBinding BindCheck(DevExpress.XtraEditors.CheckEdit a, DevExpress.XtraEditors.LabelControl p = null) => new CheckBoxBinding(a, p);
  public ConfigSource GetControlState(System.Windows.Forms.Control a) => new ControlStateAdapter(a);
  public INumericBinding BindSpin(DevExpress.XtraEditors.SpinEdit a, DevExpress.XtraEditors.LabelControl p = null) => new SpinEditBinding(a, p);
  public ColorSink BindColor(DevExpress.XtraEditors.ColorEdit a, DevExpress.XtraEditors.LabelControl p = null) => new ColorPickerEditor(a, p);
  public ControlBinding BindText(DevExpress.XtraEditors.TextEdit a, DevExpress.XtraEditors.LabelControl p = null) => new TextEditBinding(a, p);
  public IStringListStore BindCombo(DevExpress.XtraEditors.ComboBoxEdit a, DevExpress.XtraEditors.LabelControl p = null) => new TabComboBinding(a, p);
  public IStringListStore GetBarCombo(DevExpress.XtraBars.BarEditItem a) => new ComboBarItem(a);
  public IEditedItem BindButton(DevExpress.XtraEditors.ButtonEdit a, DevExpress.XtraEditors.LabelControl p = null) => new TextPickerField(a, p);
  public INodeSource BindLinkLabel(System.Windows.Forms.LinkLabel a) => new LinkLabelHandler(a);
  public INodeSource BindHyperlink(DevExpress.XtraEditors.HyperlinkLabelControl a) => new HyperlinkLabelAdapter(a);
}
internal sealed class PlainTextPattern : RegexTokenizer {
  public PlainTextPattern() : base(EmbeddedStringTable.GetString(1324730637), false) { }
  /// <summary>
  /// The match is ignored, so every match yields the same kind of result.
  /// </summary>
  protected override NamedEntity CreateResult(Match a) =>
    new MessageException3(); }
internal sealed class DelimitedTextPattern : RegexTokenizer {
  public DelimitedTextPattern() : base(EmbeddedStringTable.GetString(1324730651), false) { }
  protected override NamedEntity CreateResult(Match a) => new LabelledBase(); }
internal sealed class MarkupTextPattern : RegexTokenizer {
  public MarkupTextPattern() : base(EmbeddedStringTable.GetString(1324676363), false) { }
  protected override NamedEntity CreateResult(Match a) => new SeparatorToken(); }
/// <summary>
/// Subclasses implement TransformDocument, and Release shows its result in a view.
/// </summary>
internal abstract class DocumentTransformBase : IDisposer {
  private readonly AppConfig appConfig;
  private readonly IDesignSurface designSurface;
  protected abstract IDocumentNode TransformDocument(IDocumentNode p);
  /// <summary>
  /// Both the configuration, which later resolves the view, and the design surface, which activates
  /// it, are required.
  /// </summary>
  protected DocumentTransformBase(AppConfig a, IDesignSurface p) {
    if (a == null) throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692072));
    if (p == null) throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692053));
    this.appConfig = a;
    this.designSurface = p; }
  /// <summary>
  /// Opens the import-from-a-database page on the transformed node through its presenter, as the
  /// active view.
  /// </summary>
  public void Release(IDocumentNode p) {
    IDocumentNode target = TransformDocument(p);
    // A null transform result opens nothing.
    if (target == null) return;
    // The resolved object is cast to a result pair, and its first element is the view. An object
    // that is not such a pair throws InvalidCastException.
    IDocumentView view = ((IResultPair<IDocumentView, IObjectExplorer>)appConfig.Resolve<IActivatable>()).GetFirst();
    view.Bind(target);
    designSurface.SetActiveControl(view); } }
