using System;

/// <summary>
/// Signifies an assertion is failed
/// </summary>
internal sealed class LabeledItem3 : NamedEntity
{
    /// <summary>
    /// The owner of this exception
    /// </summary>
    private string label;

    /// <summary>
    /// Constructs a new instance of the <see cref="LabeledItem3"/> class.
    /// </summary>
    /// <param name="message">The error message</param>
    /// <param name="owner">The owner of the assertion</param>
    public LabeledItem3(string message, string owner) : base(message)
    {
        // The owner is required; a null owner throws before the label is set.
        SetLabel(owner ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324731124)));
    }

    /// <summary>
    /// Gets the owner
    /// </summary>
    public string GetLabel()
    {
        return label;
    }

    /// <summary>
    /// Updates the owner
    /// </summary>
    private void SetLabel(string owner)
    {
        label = owner;
    }
}
