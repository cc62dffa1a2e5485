using System.Diagnostics;

namespace ALRATO.Utils {
/// <summary>
/// contains some static functions for handling emails.
/// </summary>
public static class EmailUtil {
public static void CreateEmail(string address, string subject, string body) {
string s = EscapeMailtoChars(body);
// "\r\n" is replaced first so it becomes one encoded break, not two.
s = s.Replace("\r\n", "%0D%0A");
s = s.Replace("\r", "%0D%0A");
s = s.Replace("\n", "%0D%0A");
s = s.Replace("\t", string.Empty);
// On .NET Core, UseShellExecute must be true to hand a mailto URI to the default handler.
Process.Start(new ProcessStartInfo("mailto:" + address + "?subject=" + EscapeMailtoChars(subject) + "&body=" + s) { UseShellExecute = true });
}

private static string EscapeMailtoChars(string text) {
// "%" is encoded first so the other encodings are not encoded again.
return text.Replace("%", "%25").Replace("&", "%26").Replace("#", "%23");
}
} // class EmailUtil
} // namespace
