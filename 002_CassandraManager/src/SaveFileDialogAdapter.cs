/// <summary>
/// Presents a WinForms SaveFileDialog as an IStringStore: the value is InitialDirectory, the
/// display name is DefaultExt, the description is Filter and the priority is FilterIndex.
/// TryValidate shows the dialog modally.
/// </summary>
internal sealed class SaveFileDialogAdapter : IStringStore
{
    private readonly System.Windows.Forms.SaveFileDialog dialog;

    public SaveFileDialogAdapter() {
        dialog = new System.Windows.Forms.SaveFileDialog();
    }

    string IStringStore.GetValue()
    {
        return dialog.InitialDirectory;
    }

    void IStringStore.SetValue(string a)
    {
        dialog.InitialDirectory = a;
    }

    string IStringStore.GetDisplayName()
    {
        return dialog.DefaultExt;
    }

    void IStringStore.SetDisplayName(string a)
    {
        dialog.DefaultExt = a;
    }

    string IStringStore.GetDescription()
    {
        return dialog.Filter;
    }

    void IStringStore.SetDescription(string a)
    {
        // The setter stores HiddenText.ToFilter's result, so GetDescription returns that converted
        // text rather than the string passed in.
        dialog.Filter = HiddenText.ToFilter(a);
    }

    int IStringStore.GetPriority()
    {
        return dialog.FilterIndex;
    }

    void IStringStore.SetPriority(int a)
    {
        // SaveFileDialog.FilterIndex is one-based, so 1 selects the first filter.
        dialog.FilterIndex = a;
    }

    /// <summary>
    /// The ref string supplies the proposed file name. On OK it is replaced with the chosen path
    /// and true is returned; on cancel it is left unchanged and false is returned.
    /// </summary>
    bool IStringStore.TryValidate(ref string a)
    {
        dialog.FileName = a;
        if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
            return false;
        }
        a = dialog.FileName;
        return true;
    }
}
