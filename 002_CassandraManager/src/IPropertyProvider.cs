/// <summary>
/// Single getter that returns the IFormController this object supplies.
/// </summary>
internal interface IPropertyProvider {
	IFormController GetSource();
}
