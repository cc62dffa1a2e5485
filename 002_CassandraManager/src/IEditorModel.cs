/// <summary>
/// View with Start and Stop, a text getter, and change subscriptions through CancelHandler.
/// </summary>
internal interface IEditorModel : IViewBase
{
	void Start();
	void Stop();
	string GetText();
	void AddChanged(CancelHandler afterclickevent);
	void RemoveChanged(CancelHandler afterclickevent);
}
