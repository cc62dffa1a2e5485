// Stand-in for the Cassandra driver: cluster, builder, session and statements over the in-process server (Server.cs).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Cassandra
{
	public enum ConsistencyLevel { Any, One, Two, Three, Quorum, All, LocalQuorum, EachQuorum, Serial, LocalSerial, LocalOne }
	public enum CompressionType { NoCompression, Snappy, LZ4 }
	public enum HostDistance { Local, Remote, Ignored }
	public enum BatchType { Logged, Unlogged, Counter }

	public interface IReconnectionPolicy { }

	// Connection settings: an in-process server has no connections, pools, timeouts or TLS to apply them to.
	public class ConstantReconnectionPolicy : IReconnectionPolicy
	{
		public ConstantReconnectionPolicy(long delayMs) { }
	}

	public class PoolingOptions
	{
		public PoolingOptions SetCoreConnectionsPerHost(HostDistance distance, int count) { return this; }
		public PoolingOptions SetHeartBeatInterval(int ms) { return this; }
	}

	public class QueryOptions
	{
		public QueryOptions SetConsistencyLevel(ConsistencyLevel level) { return this; }
	}

	public class SSLOptions
	{
		public SSLOptions(SslProtocols protocols, bool checkRevocation, RemoteCertificateValidationCallback callback) { }
		public X509CertificateCollection CertificateCollection { get; } = new X509CertificateCollection();
		public SSLOptions SetRemoteCertValidationCallback(RemoteCertificateValidationCallback callback) { return this; }
	}

	public class Builder
	{
		internal readonly List<string> ContactPoints = new List<string>();
		internal int Port = 9042;

		public Builder AddContactPoint(string address) { ContactPoints.Add(address); return this; }
		public Builder AddContactPoints(IEnumerable<string> addresses) { ContactPoints.AddRange(addresses); return this; }
		public Builder WithPort(int port) { Port = port; return this; }
		public Builder WithCloudSecureConnectionBundle(string path) { return this; }
		public Builder WithQueryTimeout(int ms) { return this; }
		public Builder WithReconnectionPolicy(IReconnectionPolicy policy) { return this; }
		public Builder WithPoolingOptions(PoolingOptions options) { return this; }
		public Builder WithQueryOptions(QueryOptions options) { return this; }
		public Builder WithCredentials(string user, string password) { return this; }
		public Builder WithCompression(CompressionType compression) { return this; }
		public Builder WithSSL(SSLOptions options) { return this; }
		public Cluster Build() { return new Cluster(this); }
	}

	public class Cluster
	{
		private readonly Builder config;
		internal Cluster(Builder builder) { config = builder; }

		public static Builder Builder() { return new Builder(); }

		public ISession Connect() { return Connect(null); }

		// Only this machine is reachable: every other contact point fails as an unreachable host.
		public ISession Connect(string keyspace)
		{
			var errors = new Dictionary<IPEndPoint, Exception>();
			foreach (string point in config.ContactPoints)
			{
				IPAddress address = Local(point);
				if (address != null)
				{
					var session = new Session(this, Server.Instance);
					if (!string.IsNullOrEmpty(keyspace))
						Server.Instance.Use(session, keyspace);
					return session;
				}
				IPAddress.TryParse(point, out address);
				errors[new IPEndPoint(address ?? IPAddress.None, config.Port)] = new SocketException((int)SocketError.HostUnreachable);
			}
			throw new NoHostAvailableException(errors);
		}

		private static IPAddress Local(string point)
		{
			string host = point.Trim();
			if (host.Equals("localhost", StringComparison.OrdinalIgnoreCase) || host.Equals(Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
				return IPAddress.Loopback;
			if (!IPAddress.TryParse(host, out IPAddress address))
				return null;
			if (IPAddress.IsLoopback(address))
				return address;
			foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
				foreach (var info in nic.GetIPProperties().UnicastAddresses)
					if (info.Address.Equals(address))
						return address;
			return null;
		}

		public Task ShutdownAsync() { return Task.CompletedTask; }
	}

	public interface ISession : IDisposable
	{
		string Keyspace { get; }
		Cluster Cluster { get; }
		RowSet Execute(string cql);
		RowSet Execute(IStatement statement);
		Task<RowSet> ExecuteAsync(IStatement statement);
		PreparedStatement Prepare(string cql);
		Task ShutdownAsync();
	}

	internal sealed class Session : ISession
	{
		private readonly Server server;
		internal Session(Cluster cluster, Server server) { Cluster = cluster; this.server = server; }

		public string Keyspace { get; internal set; }
		public Cluster Cluster { get; }
		public RowSet Execute(string cql) { return Execute(new SimpleStatement(cql)); }
		public RowSet Execute(IStatement statement) { return ((Statement)statement).Run(server, this); }
		public Task<RowSet> ExecuteAsync(IStatement statement) { return Task.Run(() => Execute(statement)); }
		public PreparedStatement Prepare(string cql) { return new PreparedStatement(Server.Parse(cql)); }
		public Task ShutdownAsync() { return Task.CompletedTask; }
		public void Dispose() { }
	}

	public interface IStatement { }

	public abstract class Statement : IStatement
	{
		internal abstract RowSet Run(Server server, Session session);
	}

	public class SimpleStatement : Statement
	{
		private readonly string query;
		private readonly object[] values;
		public SimpleStatement(string query, params object[] values) { this.query = query; this.values = values; }
		internal override RowSet Run(Server server, Session session) { return server.Execute(Server.Parse(query), values, session); }
	}

	public class PreparedStatement
	{
		internal readonly Server.Stmt Parsed;
		internal PreparedStatement(Server.Stmt parsed) { Parsed = parsed; }
		public BoundStatement Bind(params object[] values) { return new BoundStatement(this, values); }
	}

	public class BoundStatement : Statement
	{
		private readonly PreparedStatement prepared;
		private readonly object[] values;
		internal BoundStatement(PreparedStatement prepared, object[] values) { this.prepared = prepared; this.values = values; }
		internal override RowSet Run(Server server, Session session) { return server.Execute(prepared.Parsed, values, session); }
	}

	public class BatchStatement : Statement
	{
		private readonly List<Statement> statements = new List<Statement>();
		public BatchStatement Add(IStatement statement) { statements.Add((Statement)statement); return this; }
		public BatchStatement SetBatchType(BatchType type) { return this; }
		internal override RowSet Run(Server server, Session session)
		{
			foreach (var statement in statements)
				statement.Run(server, session);
			return new RowSet(new CqlColumn[0], new List<Row>());
		}
	}

	public class DriverException : Exception
	{
		public DriverException(string message) : base(message) { }
	}

	public class NoHostAvailableException : DriverException
	{
		public NoHostAvailableException(Dictionary<IPEndPoint, Exception> errors)
			: base("All hosts tried for query failed (tried " + string.Join(", ", errors.Keys) + ")") { Errors = errors; }
		public Dictionary<IPEndPoint, Exception> Errors { get; }
	}

	public class QueryValidationException : DriverException
	{
		public QueryValidationException(string message) : base(message) { }
	}

	public class SyntaxError : QueryValidationException
	{
		public SyntaxError(string message) : base(message) { }
	}

	public class InvalidQueryException : QueryValidationException
	{
		public InvalidQueryException(string message) : base(message) { }
	}

	public class UnauthorizedException : QueryValidationException
	{
		public UnauthorizedException(string message) : base(message) { }
	}
}
