/*
 * Shares one SSH client's local port forwards among callers by counting how many use each one, so
 * repeated requests for the same remote host and port reuse a single tunnel. Forward and Release
 * must be paired per caller. The first Forward for a target opens and starts a tunnel on a free
 * local port, later calls only raise its count, and the last Release stops and detaches it. For
 * example, two Forward calls for one target return the same local port with count 2; the first
 * Release leaves the tunnel running and the second stops it.
 */
using System;
using System.Collections.Generic;

using Renci.SshNet;
using Renci.SshNet.Common;

internal sealed class PortForwarder
{
    private readonly SshClient client;
    /// <summary>
    /// Runs parallel to usageCounts: entry i of usageCounts is the number of current users of
    /// forwardedPorts[i], and the two lists are always added to and removed from together.
    /// </summary>
    private readonly List<Renci.SshNet.ForwardedPortLocal> forwardedPorts;
    private readonly List<uint> usageCounts;

    internal PortForwarder(SshClient pClient)

    {
        if (pClient == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324633776));
        }

        client = pClient;
        forwardedPorts = new List<Renci.SshNet.ForwardedPortLocal>();
        usageCounts = new List<uint>();
    }

    internal uint Forward(string pHost, uint pPort)
    {
        var index = IndexOf(pHost, pPort);
        uint localPort;

        if (index == -1)
        {
            localPort = (uint)FreeTcpPortFinder.FindFreePort();

            // port was not used by another forwarded port, let's assign one
            var forwardedPort = new ForwardedPortLocal(EmbeddedStringTable.GetString(1324633789), localPort, pHost, pPort);

            // The port is attached to the client before Start, since SSH.NET starts a forwarded
            // port only once it belongs to a client.
            GetClient().AddForwardedPort(forwardedPort);
            forwardedPort.Start();

            forwardedPorts.Add(forwardedPort);
            usageCounts.Add(1);
        }
        else
        {
            // Reuses the local port already bound instead of finding a new free one, so all
            // callers of one target share one tunnel.
            localPort = forwardedPorts[index].BoundPort;
            usageCounts[index] = usageCounts[index] + 1;
        }

        return localPort;
    }

    internal void Release(string pHost, uint pPort)
    {
        var index = IndexOf(pHost, pPort);
        // Releasing a target that is not forwarded does nothing.
        if (index == -1)
            return;

        usageCounts[index] = usageCounts[index] - 1;

        if (usageCounts[index] == 0)
        {
            // stop and remove forwarded port as there are no more users of this port
            var forwardedPort = forwardedPorts[index];

            // Both lists drop the same index, which keeps each port paired with its count.
            forwardedPorts.RemoveAt(index);
            usageCounts.RemoveAt(index);

            GetClient().RemoveForwardedPort(forwardedPort);
            forwardedPort.Stop();
        }
    }

    private int IndexOf(string pHost, uint pPort)
    {
        // Matches on the exact host string and port, so different spellings of one host get
        // separate tunnels.
        return forwardedPorts.FindIndex(r => (r.Host == pHost && r.Port == pPort));
    }

    internal SshClient GetClient()
    {
        return client;
    }

    internal bool HasForwards()
    {
        return forwardedPorts.Count != 0;
    }
}
