/// <summary>
/// Editor of a named item holding one number or a list of label/count entries.
/// </summary>
internal interface IEntryEditor : IEntityBase
{
	void UpdateTitle(bool a);
	ControlBinding GetNameBinding();
	CheckBinding GetLocked();
	INumericBinding GetNumberSetting();
	CheckBinding GetUnlocked();
	CheckBinding GetCheckedOption();
	CheckBinding GetExtendedOption();
	INodeSource GetActionButton();
	System.Collections.Generic.IEnumerable<LabelCount> GetEntries();
	void SetEntries(System.Collections.Generic.IEnumerable<LabelCount> a);
	void AddChanged(ChangeHandler3 a);
	void RemoveChanged(ChangeHandler3 a);
}
