/*
 * Gets a free loopback TCP port from the OS by binding port 0, reading the assigned port, then
 * releasing it.
 */
using System.Net.Sockets;

internal sealed class FreeTcpPortFinder
{
    public static int FindFreePort()
    {
        TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}
