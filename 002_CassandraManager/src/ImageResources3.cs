using System.Globalization;
using System.Resources;

[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed class ImageResources3
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal ImageResources3()
    {
    }

    internal static ResourceManager ResourceManager()
    {
        if (resourceManager == null)
        {
            resourceManager = new ResourceManager(EmbeddedStringTable.GetString(1324672799), typeof(ImageResources3).Assembly);
        }
        return resourceManager;
    }

    internal static CultureInfo ResourceCulture()
    {
        return resourceCulture;
    }

    internal static void ResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static System.Drawing.Bitmap WarningIcon()
    {
        return (System.Drawing.Bitmap)ResourceManager().GetObject(EmbeddedStringTable.GetString(1324677353), resourceCulture);
    }

    internal static System.Drawing.Bitmap InfoIcon()
    {
        return (System.Drawing.Bitmap)ResourceManager().GetObject(EmbeddedStringTable.GetString(1324677332), resourceCulture);
    }

    internal static System.Drawing.Bitmap ErrorIcon()
    {
        return (System.Drawing.Bitmap)ResourceManager().GetObject(EmbeddedStringTable.GetString(1324677316), resourceCulture);
    }
}
