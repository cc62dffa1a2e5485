/// <summary>
/// Loads the settings store from the display object by copying four strings: footer text into the
/// name, tooltip into the key, title into the value and header text into the path.
/// </summary>
internal sealed class ConfigurationPresenter : BindingBase<IDisplayInfo, ISettingsStore>, IConfigPresenter, IProviderPair<IDisplayInfo, ISettingsStore> {
	public ConfigurationPresenter(IDisplayInfo display, ISettingsStore store) : base(display, store) {
	}

	protected override void LoadFromModel() {
		this.GetSecond().SetName(this.GetFirst().GetFooterText());
		this.GetSecond().SetKey(this.GetFirst().GetTooltip());
		this.GetSecond().SetValue(this.GetFirst().GetTitle());
		this.GetSecond().SetPath(this.GetFirst().GetHeaderText());
	}
}
