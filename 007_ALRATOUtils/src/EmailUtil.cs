using System.Diagnostics;

namespace ALRATO.Utils {
/// <summary>
/// contains some static functions for handling emails.
/// </summary>
public static class EmailUtil {
public static void CreateEmail(string address, string subject, string body) {
string s = body;
// "\r\n" is replaced first so it becomes one encoded break, not two.
s = s.Replace("\r\n", "%0D%0A");
s = s.Replace("\r", "%0D%0A");
s = s.Replace("\n", "%0D%0A");
s = s.Replace("\t", string.Empty);
// On .NET Core, UseShellExecute must be true to hand a mailto URI to the default handler.
Process.Start(new ProcessStartInfo("mailto:" + address + "?subject=" + subject + "&body=" + s) { UseShellExecute = true });
}
} // class EmailUtil
} // namespace
