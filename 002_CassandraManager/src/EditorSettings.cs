/// <summary>
/// Preferences page model: the active view and the settings bound to the preferences form.
/// </summary>
internal interface EditorSettings : INotifyChanged, IViewBase
{
	WorkspaceView Section();
	ValueSource StartupChoice();
	SingleValueBase FormatList();
	BooleanItem ServerInput();
	ValueSource HostInput();
	ValueSource PortInput();
	BooleanItem DatabaseInput();
	BooleanItem LogFolderInput();
}
