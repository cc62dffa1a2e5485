using System;
using System.IO;

namespace ALRATO.Utils {
/// <summary>
/// contains some static utility functions related to files (and directories).
/// </summary>
public static class FileUtil {
/// <summary>
/// replaces the backslash chars in the given path with forward-slashes.
/// this is useful when creating URLs for web clients...
/// </summary>
public static string WindowsToLinuxPath(string path) {
string linuxStylePath = path.Replace('\\', '/');
return linuxStylePath;
}

/// <summary>
/// uses Path.GetInvalidFileNameChars() to remove the invalid chars from a file name.
/// the given name is returned if it contains no invalid file chars.
/// </summary>
public static string GetLegalFileName(string fileName) {
// Each invalid char becomes '_' rather than being removed, so the length is kept. Which chars are
// invalid depends on the platform.
foreach (char c in Path.GetInvalidFileNameChars()) {
fileName = fileName.Replace(c, '_');
}
return fileName;
}

/// <summary>
/// creates the directory(s) on the file's path, if needed.
/// </summary>
public static void CreateFileDirectoryIfNeeded(string fileName) {
// For a bare file name this is empty, and for a root it is null; nothing is created in either
// case.
string dirPath = Path.GetDirectoryName(fileName);
if (!string.IsNullOrEmpty(dirPath) && !Directory.Exists(dirPath)) {
// This creates all missing parent directories as well.
Directory.CreateDirectory(dirPath);
}
}
} // class FileUtil
} // namespace
