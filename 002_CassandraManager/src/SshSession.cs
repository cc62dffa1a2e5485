using Renci.SshNet;

/// <summary>
/// An SSH tunnel to one remote host and port. Once established, GetOffsetA gives the local
/// forwarded port.
/// </summary>
internal sealed class SshSession
{
	private readonly string sshHost;

	private string remoteHost;

	private uint port;

	private uint remotePort;

	private uint sshPort;

	private string user;

	private string password;

	private bool useKeyFile;

	private string keyFilePath;

	private string passphrase;

	private PortForwarder forwarder;

	public SshSession(string sshHost)
	{
		this.sshHost = sshHost;
	}

	public void SetRemoteHost(string value) => remoteHost = value;

	public uint GetOffsetA() => port;

	public void SetOffsetA(uint value) => port = value;

	public void SetLengthA(uint value) => sshPort = value;

	public void SetNameB(string value) => user = value;

	public void SetNameC(string value) => password = value;

	public void SetHidden(bool value) => useKeyFile = value;

	public void SetPathA(string value) => keyFilePath = value;

	public void SetPassphrase(string value) => passphrase = value;

	/// <summary>
	/// Connects to the SSH server and forwards a free local port to the remote host and port.
	/// </summary>
	public void EstablishConnection()
	{
		SshClient client = useKeyFile
			? new SshClient(sshHost, (int)sshPort, user, new PrivateKeyFile(keyFilePath, passphrase))
			: new SshClient(sshHost, (int)sshPort, user, password);
		client.Connect();
		forwarder = new PortForwarder(client);
		remotePort = port;
		port = forwarder.Forward(remoteHost, remotePort);
	}

	public void Reset()
	{
		if (forwarder == null)
		{
			return;
		}
		forwarder.Release(remoteHost, remotePort);
		forwarder.GetClient().Disconnect();
		forwarder.GetClient().Dispose();
		forwarder = null;
		port = remotePort;
	}
}
