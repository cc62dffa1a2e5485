/// <summary>
/// Mutable holder for a connection's consistency value (typed as CqlVersion), keyspace, datacenter
/// and VersionChecks policy. The constructor starts from CqlVersion.V0, empty keyspace and
/// datacenter text, and VersionChecks.GetDefault(); every setter stores its argument as given, with
/// no checks, so null can be stored.
/// </summary>
internal sealed class ConnectionSettings
{
    private CqlVersion consistency;

    private string keyspace;

    private string datacenter;

    private VersionChecks policy;

    internal ConnectionSettings()
    {
        SetConsistency(CqlVersion.V0);
        SetKeyspace(string.Empty);
        SetDatacenter(string.Empty);
        SetPolicy(VersionChecks.GetDefault());
    }

    internal CqlVersion GetConsistency()
    {
        return consistency;
    }

    internal void SetConsistency(CqlVersion value)
    {
        consistency = value;
    }

    internal string GetKeyspace()
    {
        return keyspace;
    }

    internal void SetKeyspace(string value)
    {
        keyspace = value;
    }

    internal string GetDatacenter()
    {
        return datacenter;
    }

    internal void SetDatacenter(string value)
    {
        datacenter = value;
    }

    internal VersionChecks GetPolicy()
    {
        return policy;
    }

    internal void SetPolicy(VersionChecks value)
    {
        policy = value;
    }
}
