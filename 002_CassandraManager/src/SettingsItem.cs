/// <summary>
/// An autocomplete entry built from two fixed table strings, with the base flag set to true.
/// </summary>
internal sealed class SettingsItem : AutocompleteEntry {
	internal SettingsItem() : base(EmbeddedStringTable.GetString(1324693982), EmbeddedStringTable.GetString(1324693938), true) {
	}
}
