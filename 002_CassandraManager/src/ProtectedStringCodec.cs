/// <summary>
/// Keeps the last start date under the program's data folder key in the current user's registry.
/// </summary>
internal sealed class ProtectedStringCodec : RegistryDateStore
{
	public ProtectedStringCodec(string folderName) : base(@"HKEY_CURRENT_USER\Software\" + folderName, nameof(ProtectedStringCodec))
	{
	}
}
