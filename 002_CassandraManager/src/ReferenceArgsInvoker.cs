using System.IO;

internal sealed class ReferenceArgsInvoker : RegistryDateStore {
	// Keeps the first schema date under the program's data folder key in the current user's registry.
	public ReferenceArgsInvoker(string folderName) : base(@"HKEY_CURRENT_USER\Software\" + folderName, nameof(ReferenceArgsInvoker)) {
	}

	private static void InvokeWithReferences(ref string first, ref string second, string third) {
		object[] args = new object[3];
		args[0] = first;
		args[1] = second;
		args[2] = third;
		LookupTableFactory table =
			ResourceLoader.CreateLookupTable();
		System.IO.Stream stream = ResourceLoader.GetEmbeddedStream();
		try {
			table.Invoke(stream, "", args);
		} finally {
			first = (string) args[0];
			second = (string) args[1];
		}
	}
}
