/// <summary>
/// Sets process-wide ServicePointManager defaults for later connections, turning on the
/// 100-Continue handshake and permitting TLS 1.0 through 1.3.
/// </summary>
internal static class TlsConfigurator
{
    public static void ConfigureTls()
    {
        System.Net.ServicePointManager.Expect100Continue = true;
        // The flags are combined with bitwise OR, so any of the four protocol versions can be
        // negotiated.
        System.Net.ServicePointManager.SecurityProtocol =
            System.Net.SecurityProtocolType.Tls |
            System.Net.SecurityProtocolType.Tls11 |
            System.Net.SecurityProtocolType.Tls12 |
            System.Net.SecurityProtocolType.Tls13;
    }
}
