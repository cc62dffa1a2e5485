/// <summary>
/// Base for menu items that carry a label and a description, both set once at construction; a
/// non-empty description is stored title-cased, while an empty one stays empty.
/// </summary>
internal abstract class TitledItem : MenuItem {
    private string label;
    private string description;

    protected TitledItem(string name, string labelText, string descriptionText) : base(name) {
        SetLabel(labelText);
        SetDescription(descriptionText != string.Empty ? TextUtil.ToTitleCase(descriptionText) : string.Empty);
    }

    protected string Label() {
        return label;
    }

    private void SetLabel(string value) {
        label = value;
    }

    protected string Description() {
        return description;
    }

    private void SetDescription(string value) {
        description = value;
    }
}
