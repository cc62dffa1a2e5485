/*
 * Copies an options model into a form editor: the left and right options are bound to the primary
 * and secondary pages, then the header, footer, size and compact flag are set from the model.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;

sealed class ViewModelBinder : BindingBase<ITextOptions, IFormEditor>, IViewModelBinder, IProviderPair<ITextOptions, IFormEditor> {
    public ViewModelBinder(ITextOptions options, IFormEditor editor) : base(options, editor) {
    }

    protected override void LoadFromModel() {
        BindingExtensions2.BindTo(GetFirst().GetLeftOptions(), GetSecond().GetPrimaryPage());
        BindingExtensions2.BindTo(GetFirst().GetRightOptions(), GetSecond().GetSecondaryPage());
        GetSecond().SetHeader(GetFirst().GetTitle());
        GetSecond().SetFooter(GetFirst().GetDescription());
        // SetSize takes height first, then width, and SetCompact receives the model's IsEditable
        // value.
        GetSecond().SetSize(GetFirst().GetHeight2(), GetFirst().GetWidth());
        GetSecond().SetCompact(GetFirst().IsEditable());
    }
}
