internal sealed class ConfigurationPresenter : BindingBase<IDisplayInfo, ISettingsStore>, IConfigPresenter, IProviderPair<IDisplayInfo, ISettingsStore> {
	public ConfigurationPresenter(IDisplayInfo display, ISettingsStore store) : base(display, store) {
	}

	/// <summary>
	/// Copies four display values into the store; each goes to a differently named setter, so the
	/// mapping is deliberate and order matters only if the store reacts to each call.
	/// </summary>
	protected override void BindValues() {
		this.GetStore().SetName(this.GetDisplay().GetFooterText());
		this.GetStore().SetKey(this.GetDisplay().GetTooltip());
		this.GetStore().SetValue(this.GetDisplay().GetTitle());
		this.GetStore().SetPath(this.GetDisplay().GetHeaderText());
	}
}
