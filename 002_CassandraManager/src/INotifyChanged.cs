/// <summary>
/// View that exposes three value headers, two boolean footers, a theme entity and visibility, plus
/// saved-event subscriptions through VoidAction.
/// </summary>
internal interface INotifyChanged : IViewBase
{
	ValueSource GetHeaderA();
	BooleanItem GetFooterA();
	IEntity GetTheme();
	bool IsVisible2();
	void SetVisible(bool newvalue);
	ValueSource GetHeaderB();
	ValueSource GetHeaderC();
	BooleanItem GetFooterB();
	void AddSaved(VoidAction handler);
	void RemoveSaved(VoidAction handler);
}
