internal sealed class ScreenBinding : PresenterBase<IRecordView2, ILogView>, IBindingHost, IResultPair<IRecordView2, ILogView> {
   public ScreenBinding(IRecordView2 search, ILogView dialog, IAcceptor parent)
      : base(search, dialog, parent) {
      BindingExtensions2.BindTo(GetFirst().GetStartCommand(), GetSecond().GetMenuA());
      BindingExtensions2.BindTo(GetFirst().GetRowSource(), GetSecond().GetMenuB());
      BindingExtensions.Bind(GetFirst().GetRowEditor(), GetSecond().GetButtonA());
      BindingExtensions.Bind(GetFirst().GetRowCollection(), GetSecond().GetLabelA());
      BindingExtensions.Bind(GetFirst().GetCellEditor(), GetSecond().GetStatusBar());
      BindingExtensions.Bind(GetFirst().GetCellCollection(), GetSecond().GetLabelB());
      BindingExtensions.Bind(GetFirst().GetHeaderEditor(), GetSecond().GetButtonB());
      BindingExtensions.Bind(GetFirst().GetReplaceExisting(), GetSecond().GetFlag());
      BindingExtensions.Bind(GetFirst().GetColumnCollection(), GetSecond().GetLabelC());
      BindingExtensions.Bind(GetFirst().GetFooterEditor(), GetSecond().GetStatusBarB());
      BindingExtensions.Bind(GetFirst().GetGroupEditor(), GetSecond().GetStatusBarC());
      GetFirst().AddKeyHandler(new StateHandler(HandleKey));
      GetFirst().AddMouseHandler(new StateHandler(HandleMouse));
      GetFirst().AddPaintHandler(new FlagHandler2(HandlePaint));
      GetFirst().AddLoadedHandler(new LogHandler3(HandleLoaded));
   }

   void HandleLoaded(string text) {
      GetSecond().SetTextB(text);
   }

   void HandlePaint(string text, bool flag) {
      GetSecond().SetTextA(text, flag);
   }

   void HandleMouse() {
      GetSecond().Activate();
   }

   void HandleKey() {
      GetSecond().Open();
   }

   protected override void Detach() {
      GetFirst().GetRowEditor().ResetState();
      GetFirst().GetRowCollection().ResetState();
      GetFirst().GetCellEditor().ResetState();
      GetFirst().GetCellCollection().ResetState();
      GetFirst().GetHeaderEditor().ResetState();
      GetFirst().GetReplaceExisting().ResetState();
      GetFirst().GetColumnCollection().ResetState();
      GetFirst().GetFooterEditor().ResetState();
      GetFirst().GetGroupEditor().ResetState();
      GetFirst().RemoveKeyHandler(new StateHandler(HandleKey));
      GetFirst().RemoveMouseHandler(new StateHandler(HandleMouse));
      GetFirst().RemovePaintHandler(new FlagHandler2(HandlePaint));
      GetFirst().RemoveLoadedHandler(new LogHandler3(HandleLoaded));
   }

   protected override void Synchronize() {
   }
}
