using System;

/// <summary>
/// Entry for tree and lookup views. It stores three strings beyond the base definition, and
/// equality compares all three as well as the base fields.
/// </summary>
internal sealed class TreeEntry : LinkDefinition
{
    /// <summary>
    /// The value that is displayed in the lookup
    /// </summary>
    private string label;

    /// <summary>
    /// The assigned value
    /// </summary>
    private string detail;

    /// <summary>
    /// The name of th enode within the structure that can be enabled or disabled
    /// </summary>
    private string value;

    /// <summary>
    /// Constructs a new instance of the <see cref="TreeEntry"/> class.
    /// </summary>
    /// <param name="key">The connection key this belongs to.</param>
    /// <param name="category">The class of lookup this belongs to</param>
    /// <param name="displayValue">The value displayed in the UI this hints at</param>
    /// <param name="assignedValue">The value to be assigned once the lookup has been chosen</param>
    /// <param name="node">The node that this lookup is intended to control the enable state of</param>
    internal TreeEntry(string key, string category, string displayValue, string assignedValue, string node, string parameter, bool deleted = false) : base(key, category, displayValue, deleted)
    {
        // The three stored strings may be empty, as the workbook and model factories pass, but
        // never null; a null argument throws before any field is set.
        SetLabel(assignedValue ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724681)));
        SetDetail(node ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724658)));
        SetValue(parameter ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724671)));
    }

    /// <summary>
    /// Updates the parameters with the given name to the supplied value
    /// </summary>
    /// <param name="name"></param>
    /// <param name="newValue"></param>
    public override void Open(string name, string newValue)
    {
        // Only the first stored string is renamed, and only when it matches name exactly (ordinal,
        // case-sensitive). The other two are left alone even if they hold the same text.
        if (GetLabel() == name)
            SetLabel(newValue);
    }

    /// <summary>
    /// Creates an instance of the <see cref="TreeEntry"/> class for the given workbook
    /// </summary>
    /// <param name="key">The owning connection key</param>
    /// <param name="workbook">The workbook</param>
    /// <returns>A <see cref="TreeEntry"/></returns>
    internal static TreeEntry Create(string key, IWorkbook workbook)
    {
        // Workbook level: the second and third strings are empty, so two workbooks with the same
        // name give equal entries when key and base fields match.
        return new(key, $"{EmbeddedStringTable.GetString(1324724648)}{workbook.GetName()}", EmbeddedStringTable.GetString(1324729637), workbook.GetName(), string.Empty, string.Empty);
    }

    /// <summary>
    /// Creates an instance of the <see cref="TreeEntry"/> class for the given model
    /// </summary>
    /// <param name="key">The owning connection key</param>
    /// <param name="model">The model</param>
    /// <returns>A <see cref="TreeEntry"/>, or null when the model has no cluster</returns>
    internal static TreeEntry Create(string key, IDocumentModel model)
    {
        // Returns null rather than throwing when the model or its cluster is missing, so callers
        // must check for null before use.
        if (model?.GetCluster() != null)
            return new(key, $"{EmbeddedStringTable.GetString(1324724648)}{model.GetCluster().GetName()}{EmbeddedStringTable.GetString(1324724637)}{model.GetName()}", EmbeddedStringTable.GetString(1324729637), model.GetCluster().GetName(), model.GetName(), string.Empty);
        return null;
    }

    /// <summary>
    /// Creates an instance of the <see cref="TreeEntry"/> class for the given item
    /// </summary>
    /// <param name="key">The owning connection key</param>
    /// <param name="item">The item to use</param>
    /// <returns>A <see cref="TreeEntry"/>, or null when the item has no cluster</returns>
    internal static TreeEntry FromBagItem(string key, IGridRecord item)
    {
        // The item's own name fills the third string, so entries for items in the same model
        // differ only by that name and the base display text.
        if ((item != null ? item.GetModel()?.GetCluster() : null) != null)
            return new(key, $"{EmbeddedStringTable.GetString(1324724648)}{item.GetModel().GetCluster().GetName()}{EmbeddedStringTable.GetString(1324724637)}{item.GetModel().GetName()}{EmbeddedStringTable.GetString(1324724622)}{item.GetName()}", EmbeddedStringTable.GetString(1324724606), item.GetModel().GetCluster().GetName(), item.GetModel().GetName(), item.GetName());
        return null;
    }

    /// <summary>
    /// Creates an instance of the <see cref="TreeEntry"/> class for the given item
    /// </summary>
    /// <param name="key">The owning connection key</param>
    /// <param name="item">The item to use</param>
    /// <returns>A <see cref="TreeEntry"/>, or null when the item has no cluster</returns>
    public static LinkDefinition FromBahItem(string key, IGridRowRecord item)
    {
        // Same shape as FromBagItem, but with a different separator and display string, so entries
        // from the two item kinds never compare equal even with matching names.
        if ((item != null ? item.GetModel()?.GetCluster() : null) != null)
            return new TreeEntry(key, $"{EmbeddedStringTable.GetString(1324724648)}{item.GetModel().GetCluster().GetName()}{EmbeddedStringTable.GetString(1324724637)}{item.GetModel().GetName()}{EmbeddedStringTable.GetString(1324724560)}{item.GetName()}", EmbeddedStringTable.GetString(1324724528), item.GetModel().GetCluster().GetName(), item.GetModel().GetName(), item.GetName());
        return null;
    }

    /// <summary>
    /// Creates an instance of the <see cref="TreeEntry"/> class for the given item
    /// </summary>
    /// <param name="key">The owning connection key</param>
    /// <param name="item">The item to use</param>
    /// <returns>A <see cref="TreeEntry"/>, or null when the item has no cluster</returns>
    public static LinkDefinition FromAbjItem(string key, IContextItem item)
    {
        // Same pattern; only the separator and display string differ from the other item
        // factories.
        if ((item != null ? item.GetModel()?.GetCluster() : null) != null)
            return new TreeEntry(key, $"{EmbeddedStringTable.GetString(1324724648)}{item.GetModel().GetCluster().GetName()}{EmbeddedStringTable.GetString(1324724637)}{item.GetModel().GetName()}{EmbeddedStringTable.GetString(1324724512)}{item.GetName()}", EmbeddedStringTable.GetString(1324724511), item.GetModel().GetCluster().GetName(), item.GetModel().GetName(), item.GetName());
        return null;
    }

    /// <summary>
    /// Creates an instance of the <see cref="TreeEntry"/> class for the given item
    /// </summary>
    /// <param name="key">The owning connection key</param>
    /// <param name="item">The item to use</param>
    /// <returns>A <see cref="TreeEntry"/>, or null when the item has no cluster</returns>
    public static LinkDefinition FromAvcItem(string key, IQueryProvider item)
    {
        // Same pattern for query providers; a null item or a model with no cluster gives null.
        if ((item != null ? item.GetModel()?.GetCluster() : null) != null)
            return new TreeEntry(key, $"{EmbeddedStringTable.GetString(1324724648)}{item.GetModel().GetCluster().GetName()}{EmbeddedStringTable.GetString(1324724637)}{item.GetModel().GetName()}{EmbeddedStringTable.GetString(1324724981)}{item.GetName()}", EmbeddedStringTable.GetString(1324724945), item.GetModel().GetCluster().GetName(), item.GetModel().GetName(), item.GetName());
        return null;
    }

    /// <summary>
    /// Creates an instance of the <see cref="TreeEntry"/> class for the given item
    /// </summary>
    /// <param name="key">The owning connection key</param>
    /// <param name="item">The item to use</param>
    /// <returns>A <see cref="TreeEntry"/>, or null when the item has no cluster</returns>
    public static LinkDefinition FromAfhItem(string key, FileItem item)
    {
        // Same pattern for file items; a null item or a model with no cluster gives null.
        if ((item != null ? item.GetModel()?.GetCluster() : null) != null)
            return new TreeEntry(key, $"{EmbeddedStringTable.GetString(1324724648)}{item.GetModel().GetCluster().GetName()}{EmbeddedStringTable.GetString(1324724637)}{item.GetModel().GetName()}{EmbeddedStringTable.GetString(1324724928)}{item.GetName()}", EmbeddedStringTable.GetString(1324724924), item.GetModel().GetCluster().GetName(), item.GetModel().GetName(), item.GetName());
        return null;
    }

    /// <summary>
    /// Determines if this option is equal to the <paramref name="other"/> provided
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public override bool Equals(LinkDefinition other)
    {
        // A base LinkDefinition of a different concrete type is never equal to this one, even when
        // the base fields match.
        if (((object)other is not TreeEntry o))
            return false;

        // Ordinal string comparison; two nulls compare equal, though the constructor does not let
        // them through.
        return base.Equals(other) &&
            GetLabel() == o.GetLabel() &&
            GetDetail() == o.GetDetail() &&
            GetValue() == o.GetValue();
    }

    /// <summary>
    /// The value that is displayed in the lookup
    /// </summary>
    internal string GetLabel()
    {
        return label;
    }

    /// <summary>
    /// The value that is displayed in the lookup
    /// </summary>
    internal void SetLabel(string newLabel)
    {
        label = newLabel;
    }

    /// <summary>
    /// The assigned value
    /// </summary>
    internal string GetDetail()
    {
        return detail;
    }

    /// <summary>
    /// The assigned value
    /// </summary>
    internal void SetDetail(string newDetail)
    {
        detail = newDetail;
    }

    /// <summary>
    /// The name of th enode within the structure that can be enabled or disabled
    /// </summary>
    internal string GetValue()
    {
        return value;
    }

    /// <summary>
    /// The name of th enode within the structure that can be enabled or disabled
    /// </summary>
    internal void SetValue(string newValue)
    {
        value = newValue;
    }
}
