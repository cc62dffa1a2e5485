/*
 * Builds a link string from a host, a title and a cleaned file list, then asks the operating
 * system shell to open it.
 */
using System.Diagnostics;

internal static class BrowserLauncher
{
	public static void OpenLink(string host, string title, string files)
	{
		// Three different substrings in the file list become one common replacement and a fourth
		// is deleted, so the list reaches the link in one uniform form.
		string text = files.Replace(EmbeddedStringTable.GetString(1324675686), EmbeddedStringTable.GetString(1324730875)).Replace(EmbeddedStringTable.GetString(1324675292), EmbeddedStringTable.GetString(1324730875)).Replace(EmbeddedStringTable.GetString(1324675268), EmbeddedStringTable.GetString(1324730875))
			.Replace(EmbeddedStringTable.GetString(1324665170), string.Empty);
		string link = EmbeddedStringTable.GetString(1324730854) + host + EmbeddedStringTable.GetString(1324730836) + title + EmbeddedStringTable.GetString(1324730820) + text;
		// With shell execution on, the default handler registered for the link opens it, not a new
		// process of this program.
		Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
	}
}
