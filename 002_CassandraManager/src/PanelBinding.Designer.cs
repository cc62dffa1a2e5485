internal sealed class PanelBinding : BindingBase<IPanelHost2, IBasicSource>, IListBinding, IProviderPair<IPanelHost2, IBasicSource> {
   public PanelBinding(IPanelHost2 model, IBasicSource view)
      : base(model, view) {
      BindingExtensions.Bind(GetFirst().GetTopEdge(), GetSecond().GetNameBinding());
      BindingExtensions.Bind(GetFirst().GetBottomEdge(), GetSecond().GetNewPasswordBinding());
      BindingExtensions.Bind(GetFirst().GetSideEdge(), GetSecond().GetConfirmPasswordBinding());
      BindingExtensions.Bind(GetFirst().GetToggle(), GetSecond().GetShowPasswordBinding());
      BindingExtensions2.BindTo(GetFirst().GetState(), GetSecond().GetButtonBinding());
   }

   protected override void LoadFromModel() {
      GetSecond().UpdateTitle(GetFirst().IsAttached());
   }
}
