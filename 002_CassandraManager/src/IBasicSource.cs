/// <summary>
/// Entity with a boolean title update, bindings for name, new password, confirmation and
/// show-password, and one button source.
/// </summary>
internal interface IBasicSource : IEntityBase {
	void UpdateTitle(bool p0);

	ControlBinding GetNameBinding();
	ControlBinding GetNewPasswordBinding();
	ControlBinding GetConfirmPasswordBinding();
	CheckBinding GetShowPasswordBinding();
	INodeSource GetButtonBinding();
}
