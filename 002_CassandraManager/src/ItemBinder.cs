/// <summary>
/// Binds a named connection to a list editor: loading copies the connection settings onto the
/// editor's page, ties the name editor to the editor's cursor and sets the caption to the
/// connection name.
/// </summary>
internal sealed class ItemBinder : BindingBase<INamedConnection, IListEditor>, IBindable3, IProviderPair<INamedConnection, IListEditor> {
    public ItemBinder(INamedConnection connection, IListEditor editor) : base(connection, editor) {
    }

    protected override void LoadFromModel() {
        BindingExtensions2.BindTo(GetFirst().GetConnectionSettings(), GetSecond().GetPage());
        BindingExtensions.Bind(GetFirst().GetNameEditor(), GetSecond().GetCursor());
        GetSecond().SetCaption(GetFirst().GetConnectionName());
    }
}
