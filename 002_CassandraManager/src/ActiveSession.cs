/// <summary>
/// Holds one process-wide TextProvider reference: Activate replaces it, Deactivate sets it to null,
/// and HasActive tests it for null.
/// </summary>
static class ActiveSession
{
    private static TextProvider _inst;
    public static void Activate(TextProvider instance)
    {
        _inst = instance;
    }

    public static void Deactivate()
    {
        _inst = null;
    }

    public static TextProvider GetActive()
    {
        return _inst;
    }

    public static bool HasActive()
    {
        return _inst != null;
    }
}
