/*
 * Opens help at a numbered topic in a file named after the entry assembly with a new extension,
 * behind an embedded prefix; the invariant culture keeps the topic digits locale-independent.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal static class HelpLauncher {
    public static void ShowContextHelp(Control parent, int topicId) {
        string entryPath = Assembly.GetEntryAssembly().Location;
        string helpFile = EmbeddedStringTable.GetString(1324730803) + Path.ChangeExtension(entryPath, EmbeddedStringTable.GetString(1324730785));
        Help.ShowHelp(parent, helpFile, HelpNavigator.TopicId, topicId.ToString(CultureInfo.InvariantCulture));
    }
}
