/*
 * Entity with a title flag, list item loading, text and memo bindings, two string-list combos,
 * four check bindings and one button action.
 */
using System.Collections.Generic;

internal interface IOptionsSource : IEntityBase {
	void UpdateTitle(bool p0);
	void AddListItems(System.Collections.Generic.IEnumerable<string> p0);

	ControlBinding GetTextBinding();
	IStringListStore GetComboBinding();
	IStringListStore GetSecondComboBinding();
	ControlBinding GetMemoBinding();
	CheckBinding GetFirstCheckBinding();
	CheckBinding GetSecondCheckBinding();
	CheckBinding GetThirdCheckBinding();
	CheckBinding GetFourthCheckBinding();
	INodeSource GetButtonBinding();
}
