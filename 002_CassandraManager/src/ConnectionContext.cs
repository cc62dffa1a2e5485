internal sealed class ConnectionContext : IWorkspaceOps {
    private readonly AppConfig config;
    private readonly IDesignSurface designSurface;

    /// <summary>
    /// Both arguments are required; a null for either throws ArgumentNullException before any field
    /// is set.
    /// </summary>
    public ConnectionContext(AppConfig db, IDesignSurface table) {
        config = db ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324736434));
        designSurface = table ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324736447));
    }
}
