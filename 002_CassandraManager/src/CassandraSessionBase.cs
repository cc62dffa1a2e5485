/*
 * Builds a Cassandra cluster from the options book returned by Settings(), connects it, and keeps
 * the resulting session for Session() and ExecuteStatement. Begin raises the busy flag, runs
 * EstablishConnectionEx, and lowers the flag in a finally block, so IsBusy turns false even when
 * connecting throws. The connection path picks either contact points, optionally through an SSH
 * tunnel kept in fKHostOperator, or a cloud bundle, then applies pooling, consistency, timeout,
 * credentials, compression and TLS before Build. Reset reverses this: it shuts down the session
 * and cluster only after a successful connection, but releases any tunnel in every case.
 */
using System;
using System.Linq;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Cassandra;
//---------------------------------------------------------------
/// <summary>
/// Base de las conexiones: construye el clúster con las opciones configuradas y abre la sesión
/// </summary>
internal abstract class CassandraSessionBase
{
	//---------------------------------------------------------------
	private bool fEstabConnTriggered;
	private Cassandra.ISession? fSession;
	private readonly IWorkbook fClientConnOptions;
	private Cluster? fCluster;
	/// <summary>
	/// SSH tunnel, created only when contact points go through SSH; Reset releases it whether or
	/// not the connection succeeded.
	/// </summary>
	private SshSession? fKHostOperator;
	/// <summary>
	/// Set true only after both Connect calls have returned; Reset checks it before shutting down
	/// the session and cluster.
	/// </summary>
	private bool fIsConnSuccess;
	/// <summary>
	/// The name is passed to Cluster.Connect as the keyspace; an empty string opens the session
	/// without one.
	/// </summary>
	protected abstract string GetLocalMachineName();
	//---------------------------------------------------------------
	// Constructor
	//---------------------------------------------------------------
	protected CassandraSessionBase(IWorkbook iClientConnOptions)
	{
		// A null options workbook is rejected here, so Settings() never returns null.
		fClientConnOptions = iClientConnOptions ?? throw new ArgumentNullException(nameof(iClientConnOptions));
	}

	//---------------------------------------------------------------
	// Public methods
	//---------------------------------------------------------------
	public void Begin()
	{
		// IsBusy reports true from here until the finally block below runs.
		SetEstabConnTriggered(true);

		try
		{
			EstablishConnectionEx();
		}
		finally
		{
			SetEstabConnTriggered(false);
		}
	}

	//---------------------------------------------------------------
	private void EstablishConnectionEx()
	{
		ExportOptions3 iSetup = Settings().GetBook();
		Cassandra.Builder iBuilder = Cassandra.Cluster.Builder();
		switch (iSetup.Kind())
		{
			case ConnectionKind.ContactPoints:
				// Contact-point mode needs at least one host tag, even when an SSH tunnel is used.
				if (iSetup.GetTags().Count == 0)
				{
					throw new CacheException("Contact points and port are required in at least one of connection schemes to setup a database connection");
				}
				SetupClusterByContactPoints(iSetup, iBuilder);
				break;

			case ConnectionKind.SecureCloudBundle:
				// A blank or whitespace-only bundle path is rejected before the builder is given
				// it.
				if (iSetup.Title().Trim().Length == 0)
					throw new CacheException("Cloud Secure Connection Bundle is required to setup a database connection when cloud connection scheme is chosen");

				iBuilder.WithCloudSecureConnectionBundle(iSetup.Title());
				break;
		}

		// One core connection per remote host, with a heartbeat every 5000 ms.
		var poolingOptions = new Cassandra.PoolingOptions()
			.SetCoreConnectionsPerHost(HostDistance.Remote, 1)
			.SetHeartBeatInterval(5000);

		var queryOptions = new QueryOptions()
			.SetConsistencyLevel(ConvertConsistencyLevel(iSetup.Orientation()));

		// Margin is in seconds and the driver expects milliseconds, so a margin of 20 becomes a
		// 20000 ms query timeout; reconnection retries at a fixed 1000 ms interval.
		iBuilder.WithQueryTimeout(iSetup.Margin() * 1000)
			.WithReconnectionPolicy(new ConstantReconnectionPolicy(1000))
			.WithPoolingOptions(poolingOptions)
			.WithQueryOptions(queryOptions);

		if (iSetup.IsReady())
		{
			// GetPath supplies the user name and GetName the password, in the order the driver's
			// WithCredentials expects.
			iBuilder.WithCredentials(iSetup.GetPath(), iSetup.GetName());
		}

		switch (iSetup.Justify())
		{

			case CompressionKind.None:
				break;

			case CompressionKind.Snappy:
				iBuilder.WithCompression(CompressionType.Snappy);
				break;

			case CompressionKind.LZ4:
				iBuilder.WithCompression(CompressionType.LZ4);
				break;

			default:
				// Any compression value other than the three listed stops the connection here,
				// before the cluster is built.
				throw new ArgumentOutOfRangeException();
		}

		// TLS has to be configured before Build, because the built cluster takes its options from
		// the builder.
		SetupHTTPS(iSetup, iBuilder);
		fCluster = iBuilder.Build();

		try
		{
			// This first Connect turns a NoHostAvailableException into a CacheException that lists
			// each host's error.
			fCluster.Connect();
		}
		catch (NoHostAvailableException ex)
		{
			var sb = new StringBuilder();
			sb.AppendLine(ex.Message);
			sb.AppendLine($"CassandraErrors:");
			int errorIdx = 0;
			foreach (var error in ex.Errors)
			{
				// With one error no prefix is written; with two errors the lines become "1" plus
				// the embedded separator and the first message, then "2" plus the separator and
				// the second.
				string sIdxErrorIncrement = (ex.Errors.Count != 1) ? $"{++errorIdx}{EmbeddedStringTable.GetString(1324667027)}" : string.Empty;
				sb.AppendLine($"{sIdxErrorIncrement}{error.Value.Message}");
			}
			throw new CacheException(sb.ToString(), ex);
		}
		
		// The session stored here is the one used by Session() and ExecuteStatement.
		if (GetLocalMachineName() != string.Empty)
			SetSession(fCluster.Connect(GetLocalMachineName()));
		else
			SetSession(fCluster.Connect());

		fIsConnSuccess = true;
	}

	//---------------------------------------------------------------
	private static ConsistencyLevel ConvertConsistencyLevel(OptionKind iCLvl)
	{
		switch (iCLvl)
		{
			case OptionKind.Any: return ConsistencyLevel.Any;
			case OptionKind.One: return ConsistencyLevel.One;
			case OptionKind.Two: return ConsistencyLevel.Two;
			case OptionKind.Three: return ConsistencyLevel.Three;
			case OptionKind.Quorum: return ConsistencyLevel.Quorum;
			case OptionKind.All: return ConsistencyLevel.All;
			case OptionKind.LocalQuorum: return ConsistencyLevel.LocalQuorum;
			case OptionKind.EachQuorum: return ConsistencyLevel.EachQuorum;
			case OptionKind.Serial: return ConsistencyLevel.Serial;
			case OptionKind.LocalSerial: return ConsistencyLevel.LocalSerial;
			case OptionKind.LocalOne: return ConsistencyLevel.LocalOne;
			// Any option not listed falls back to consistency level One.
			default: return ConsistencyLevel.One;
		}
	}

	//---------------------------------------------------------------
	private void SetupClusterByContactPoints(ExportOptions3 iSetup, Cassandra.Builder iBuilder)
	{
		// Without SSH, every tag becomes a contact point and GetCount is the port.
		if (!iSetup.IsLocked()) // NO SSH
		{
			iBuilder.AddContactPoints(iSetup.GetTags())
			  .WithPort(iSetup.GetCount());
			return;
		}
		// Through SSH exactly one host is allowed, because the tunnel forwards to a single remote
		// machine.
		if (iSetup.GetTags().Count != 1)
		{
			throw new CacheException("Only one machine allowed through the SSH tunnel");
		}

		var iKHostOperator = new SshSession(iSetup.GetOptions().Label);
		// The tunnel takes the single tag as its remote host and GetCount as a port; the rest
		// comes from GetOptions().
		iKHostOperator.SetRemoteHost(iSetup.GetTags()[0]);
		iKHostOperator.SetOffsetA((uint)iSetup.GetCount());
		iKHostOperator.SetLengthA(iSetup.GetOptions().FontSize);
		iKHostOperator.SetNameB(iSetup.GetOptions().Path);
		iKHostOperator.SetNameC(iSetup.GetOptions().Author);
		iKHostOperator.SetHidden(iSetup.GetOptions().Enabled);
		iKHostOperator.SetPathA(iSetup.GetOptions().Comment);
		iKHostOperator.SetPassphrase(iSetup.GetOptions().Tag);

		var kHostOperator = iKHostOperator;
		// The tunnel must be established before the driver is pointed at it; it is stored so that
		// Reset can release it.
		kHostOperator.EstablishConnection();
		fKHostOperator = kHostOperator;
		// The driver connects to the embedded contact point on the port that GetOffsetA reports
		// once the tunnel is up.
		iBuilder.AddContactPoint(EmbeddedStringTable.GetString(1324633789))
			.WithPort((int)kHostOperator.GetOffsetA());
	}

	//---------------------------------------------------------------
	private void SetupHTTPS(ExportOptions3 iSetup, Cassandra.Builder iBuilder)
	{
		// Cloud bundles carry their own TLS settings, and TLS is also skipped when Bordered is
		// false.
		if (iSetup.Kind() == ConnectionKind.SecureCloudBundle)
		{
			return;
		}
		if (!iSetup.Bordered())
		{
			return;
		}

		// TLS 1.2 with certificate revocation checking turned off.
		var sslOptions = new SSLOptions(SslProtocols.Tls12, false, null);
		// With pinning enabled, the server certificate is accepted only if its raw bytes equal
		// those of the configured certificate, which is loaded again on each validation; otherwise
		// it is accepted only when there are no SSL policy errors.
		if (iSetup.Style().GetIsEnabled())
		{
			string certificatePath = iSetup.Style().GetHostName();
			string certificatePassword = iSetup.Style().GetUserName();
			sslOptions.SetRemoteCertValidationCallback(
			  (object? o, X509Certificate? a, X509Chain? chain, SslPolicyErrors err) =>
			  {
				  var certif = ManageRemoteCertificate(certificatePath, certificatePassword);
				  return a != null && a.GetRawCertData().SequenceEqual(certif.RawData);
			  });
		}
		else
		  sslOptions.SetRemoteCertValidationCallback(
			  (object? o, X509Certificate? a, X509Chain? chain, SslPolicyErrors err) => err == SslPolicyErrors.None);

		// A client certificate is presented only when GetIsSecure is true.
		if (iSetup.Style().GetIsSecure())
		{
			var certif = ManageRemoteCertificate(iSetup.Style().GetCertificatePath(),
				iSetup.Style().GetKeyPassword());
			sslOptions.CertificateCollection.Add(certif);
		}

		iBuilder.WithSSL(sslOptions);
	}
	//---------------------------------------------------------------
	private static X509Certificate2 ManageRemoteCertificate(string certiFilePathOrThumbprint, string password)
	{
		// The path is trimmed before both the extension test and the file load.
		certiFilePathOrThumbprint = certiFilePathOrThumbprint.Trim();
		X509Certificate2 cert;
		// A PEM file with a private key is converted; a PFX or a certificate alone is loaded as it is.
		if (certiFilePathOrThumbprint.EndsWith(".pem", StringComparison.OrdinalIgnoreCase)
			&& System.IO.File.ReadAllText(certiFilePathOrThumbprint).Contains("PRIVATE KEY"))
		{
			var myCert = new PemToPfxConverter(certiFilePathOrThumbprint, password);
			cert = myCert.GetCertificate();
		}
		else
		{
			// Get certificate from file
			cert = new X509Certificate2(certiFilePathOrThumbprint, password, X509KeyStorageFlags.DefaultKeySet);
		}
		return cert;
	}

	//---------------------------------------------------------------
	public virtual void Reset()
	{
		if (fIsConnSuccess)
		{
			// The shutdown calls are started and not awaited; the references are dropped right
			// away.
			Session()?.ShutdownAsync();
			SetSession(null);
			fCluster?.ShutdownAsync();
			fCluster = null;
		}
		if (fKHostOperator != null)
		{
			fKHostOperator.Reset();
			fKHostOperator = null;
		}
		fIsConnSuccess = false;
	}

	//---------------------------------------------------------------
	internal void ExecuteStatement(string commandText)
	{
		// Requires a prior successful Begin; otherwise Session is null.
		Session()!.Execute(commandText);
	}

	//---------------------------------------------------------------
	// Getters-Setter of properties 
	//---------------------------------------------------------------
	public bool IsBusy()
	{
		return fEstabConnTriggered;
	}
	private void SetEstabConnTriggered(bool iValue)
	{
		fEstabConnTriggered = iValue;
	}
	internal Cassandra.ISession? Session()
	{
		return fSession;
	}
	private void SetSession(Cassandra.ISession? iValue)
	{
		fSession = iValue;
	}
	//---------------------------------------------------------------
	internal bool IsConnected()
	{
		return fIsConnSuccess;
	}
	//---------------------------------------------------------------
	protected IWorkbook Settings()
	{
		return fClientConnOptions;
	}
} // ~ class
//---------------------------------------------------------------
