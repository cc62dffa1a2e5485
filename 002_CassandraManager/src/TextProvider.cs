/// <summary>
/// Provides a title text.
/// </summary>
internal abstract class TextProvider
{
    /// <summary>
    /// Get the title.
    /// </summary>
    /// <returns>The title.</returns>
    public abstract string GetTitle();

    /// <summary>
    /// Initializes a new instance of the TextProvider class.
    /// </summary>
    protected TextProvider()
    {
    }
}
