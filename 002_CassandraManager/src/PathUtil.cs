/*
 * Static helpers for path separators, file-name characters and creating a file's parent directory.
 */
using System.IO;

internal static class PathUtil
{
	/// <returns>The Unix-style path</returns>
	public static string NormalizePath(string path)
	{
		// Example: a\b\c.txt becomes a/b/c.txt; forward slashes stay as they are.
		return path.Replace('\\', '/');
	}

	/// <returns>Filename with illegal characters converted to underscore</returns>
	public static string SanitizeFileName(string fileName)
	{
		char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
		foreach (char c in invalidFileNameChars)
		{
			// Each invalid character is replaced separately, so a name with two of them gains two
			// underscores.
			fileName = fileName.Replace(c, '_');
		}
		return fileName;
	}

	public static void EnsureDirectory(string path)
	{
		string directoryName = Path.GetDirectoryName(path);
		// A bare file name gives an empty directory name and a root path gives null, so nothing is
		// created for either.
		if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
		{
			Directory.CreateDirectory(directoryName);
		}
	}
}
