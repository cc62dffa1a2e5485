using DevExpress.Utils;
using DevExpress.XtraEditors;

sealed class ViewModelBinder : BindingBase<ITextOptions, IFormEditor>, IViewModelBinder, IProviderPair<ITextOptions, IFormEditor> {
    public ViewModelBinder(ITextOptions options, IFormEditor editor) : base(options, editor) {
    }

    /// <summary>
    /// Binds both option groups to their editor pages, then copies title, description, size and
    /// editability. SetSize takes height before width, matching the order passed here.
    /// </summary>
    protected override void BindProperties() {
        BindingExtensions2.BindTo(__n10e90c8be7b95b26823d89c3().GetLeftOptions(), __nbfd266a83e3cd22130d34c69().GetPrimaryPage());
        BindingExtensions2.BindTo(__n10e90c8be7b95b26823d89c3().GetRightOptions(), __nbfd266a83e3cd22130d34c69().GetSecondaryPage());
        __nbfd266a83e3cd22130d34c69().SetHeader(__n10e90c8be7b95b26823d89c3().GetTitle());
        __nbfd266a83e3cd22130d34c69().SetFooter(__n10e90c8be7b95b26823d89c3().GetDescription());
        __nbfd266a83e3cd22130d34c69().SetSize(__n10e90c8be7b95b26823d89c3().GetHeight2(), __n10e90c8be7b95b26823d89c3().GetWidth());
        __nbfd266a83e3cd22130d34c69().SetCompact(__n10e90c8be7b95b26823d89c3().IsEditable());
    }
}
