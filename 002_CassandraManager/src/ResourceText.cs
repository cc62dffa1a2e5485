using System.Globalization;
using System.Resources;

[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed class ResourceText
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal ResourceText()
    {
    }

    public static ResourceManager ResourceManager()
    {
        if (resourceManager == null)
        {
            resourceManager = new ResourceManager(EmbeddedStringTable.GetString(1324672658), typeof(ResourceText).Assembly);
        }
        return resourceManager;
    }

    public static CultureInfo ResourceCulture()
    {
        return resourceCulture;
    }

    public static void ResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    public static string Text01()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672637), resourceCulture);
    }

    public static string Text02()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672619), resourceCulture);
    }

    public static string Text03()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672604), resourceCulture);
    }

    public static string Text04()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672584), resourceCulture);
    }

    public static string Text05()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672568), resourceCulture);
    }

    public static string Text06()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672549), resourceCulture);
    }

    public static string Text07()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672535), resourceCulture);
    }

    public static string Text08()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672514), resourceCulture);
    }

    public static string Text09()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324673012), resourceCulture);
    }

    public static string Text10()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324673003), resourceCulture);
    }

    public static string Text11()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672972), resourceCulture);
    }

    public static string Text12()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672940), resourceCulture);
    }

    public static string Text13()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672905), resourceCulture);
    }

    public static string Text14()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672894), resourceCulture);
    }

    public static string Text15()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672851), resourceCulture);
    }

    public static string Text16()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672860), resourceCulture);
    }

    public static string Text17()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672845), resourceCulture);
    }

    public static string Text18()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672827), resourceCulture);
    }

    public static string Text19()
    {
        return ResourceManager().GetString(EmbeddedStringTable.GetString(1324672785), resourceCulture);
    }
}
