/*
 * Converts between Avalonia FileDialogFilter lists and pipe-separated filter strings made of
 * alternating "name|pattern" pairs. FileDialogFilterToString keeps only the first extension of
 * each filter. FileDialogFilterFromString splits the string back into pairs and strips a leading
 * "*" and then a leading "." from each pattern, so "*.txt" becomes "txt".
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Text;
using global::Avalonia.Controls;

namespace ALRATO.Views.AvaloniaUI {
    public static class FileDialogHelper {
        public static string FileDialogFilterToString(IList<FileDialogFilter> filters) {
            var result = new StringBuilder();
            foreach (var filter in filters) {
                // A "|" goes in front of every pair except the first, so the result has no leading
                // or trailing pipe.
                if (result.Length != 0) {
                    result.Append("|");
                }
                // For filters Text{txt, log} and All{}, the result is "Text|*.txt|All|*.*"; "log"
                // is dropped.
                string s = filter.Extensions.Count != 0 ? "*." + filter.Extensions[0] : "*.*"; 
                result.Append($"{filter.Name}|{s}");
            }
            return result.ToString();
        }

        public static List<FileDialogFilter> FileDialogFilterFromString(string filters) {
            var filterParts = filters.Split('|');
            // An odd part count cannot form name and pattern pairs. An empty string splits into
            // one part, so it throws too.
            if (filterParts.Length % 2 != 0) {
                throw new ArgumentException($"Wrong filter string '{filters}'.");
            }
            var result = new List<FileDialogFilter>();
            int i = 0;
            while (i < filterParts.Length) {
                var d = new FileDialogFilter();
                d.Name = filterParts[i++];
                string ext = filterParts[i++];
                // Both strips together turn "*.txt" into "txt", and "*.*" into "*".
                if (ext.StartsWith("*")) {
                    ext = ext.Remove(0, 1);
                }
                if (ext.StartsWith(".")) {
                    ext = ext.Remove(0, 1);
                }
                // Each filter gets exactly one extension, whatever pattern text remains after
                // stripping.
                d.Extensions = new List<string> { ext };
                result.Add(d);
            }
            return result;
        }
    }
}
