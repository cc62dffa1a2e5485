/// <summary>
/// Entity with a title-state flag, user name and password bindings, two check bindings, a log memo
/// and one button.
/// </summary>
internal interface IDataSource : IEntityBase {
	void SetTitleForState(bool p0);

	ControlBinding GetUserNameBinding();
	ControlBinding GetNewPasswordBinding();
	ControlBinding GetConfirmPasswordBinding();
	CheckBinding GetShowPasswordBinding();
	CheckBinding GetApplyAllBinding();
	ControlBinding GetLogMemoBinding();
	INodeSource GetButtonBinding();
}
