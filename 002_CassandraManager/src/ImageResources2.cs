/*
 * Gives typed access to bitmaps stored in an embedded resource set. A ResourceManager is created
 * on first use, kept for later calls, and looks up each image by a key from the embedded string
 * table. Every lookup passes the optional culture override. That override starts null, so
 * ResourceManager uses the current UI culture until SetResourceCulture changes it. Each LoadBitmap
 * method does its own lookup and cast. It returns null when the key is absent and throws
 * InvalidCastException when the stored object is not a Bitmap.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ImageResources2
{

    /// <summary>
    /// Built on the first GetResourceManager call and reused by every later lookup.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceManager;

    /// <summary>
    /// Null until SetResourceCulture is called. Every LoadBitmap call reads this field, so a change
    /// affects all lookups made afterwards.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;

    /// <summary>
    /// All members are static; instances carry no state, and the internal constructor limits
    /// creation to this assembly.
    /// </summary>
    internal ImageResources2()
    {
    }

    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        // The resource set is found by an embedded base name inside the assembly that defines this
        // class.
        if ((resourceManager == null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(EmbeddedStringTable.GetString(1324642012), typeof(ImageResources2).Assembly);
            resourceManager = temp;
        }
        return resourceManager;
    }

    /// <summary>
    /// Returns only the override. Null means no override is set, not that no culture is in effect.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    /// <summary>
    /// Images already returned are not reloaded; only later lookups see the new culture.
    /// </summary>
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }

    /// <summary>
    /// This shape repeats in every loader: look up by key with the current culture override, then
    /// cast. A null result means the key is absent from the chosen culture and its fallback
    /// resources.
    /// </summary>
    internal static global::System.Drawing.Bitmap LoadBitmap01()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641967), resourceCulture);
        // A direct cast rather than as, so a resource of another type fails here instead of
        // turning into null.
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap02()
    {
        // Same lookup and cast as LoadBitmap01, differing only in the key.
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641930), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap03()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641897), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap04()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641877), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap05()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641860), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap06()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641841), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap07()
    {
        // This key comes from a different numeric range of the string table than its neighbours'
        // keys. The lookup itself is unchanged.
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324667955), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap08()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641853), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap09()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641839), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap10()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324641803), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap11()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642279), resourceCulture);
        // The number in the method name is the only link between callers and a particular key.
        // Renumbering methods or swapping keys silently changes which image callers get.
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap12()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642263), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap13()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642247), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap14()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324667932), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap15()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642229), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap16()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642215), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap17()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668338), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap18()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642196), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap19()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668299), resourceCulture);
        // Like the other loaders, this goes through GetResourceManager, so it also creates the
        // manager if it is the first call.
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap20()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642184), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap21()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642174), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap22()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642153), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap23()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324668282), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }

    internal static global::System.Drawing.Bitmap LoadBitmap24()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStringTable.GetString(1324642119), resourceCulture);
        // Adding an image needs a matching resource entry and string-table key, plus another
        // method of this same shape.
        return ((global::System.Drawing.Bitmap)(obj));
    }
}
