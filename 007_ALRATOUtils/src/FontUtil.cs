using System.Collections.Generic;
using SkiaSharp;

namespace ALRATO.Utils {
/// <summary>
/// contains some static functions for retrieving font-related information.
/// </summary>
public static class FontUtil {
/// <summary>
/// holds some Font names that are always available Win32 platform.
/// </summary>
public static readonly string[] DefualtFonts =
{
"Arial",
"Arial Unicode MS",
"Comic Sans",
"Symbol",
"Tahoma",
"Times New Roman",
"Webdings"
};

/// <summary>
/// returns all the installed font-family names (using Skia).
/// </summary>
public static IEnumerable<string> GetFontNames() {
// The names come from Skia's default font manager for this platform, not from the fixed
// DefualtFonts list.
using (var manager = SKFontManager.CreateDefault()) {
return manager.GetFontFamilies();
}
}
} // class FontUtil
} // namespace
