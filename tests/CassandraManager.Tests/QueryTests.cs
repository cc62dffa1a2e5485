using System.Collections.Generic;
using System.Data;
using System.Threading;
using Xunit;

public class QueryTests
{
	// A connection node on this machine, connected as EventHandlerBase.ApplyChanges does.
	private static QueryTab Connect()
	{
		var book = new ExportOptions3();
		book.SetTags(new List<string> { "127.0.0.1" });
		var tab = new QueryTab(book.Copy(), (IItemProvider)ProgramContainer.Create().Resolve<IDocumentController>(), false, false);
		tab.GetState().Begin();
		return tab;
	}

	private static QueryExecutor Run(SessionNode node, Cassandra.ISession session, string cql)
	{
		return new QueryExecutor(node, session, cql, CancellationToken.None).Execute();
	}

	[Fact]
	public void KeyspaceTableAndRowsMadeThroughTheExecutorAreSelectedBack()
	{
		QueryTab tab = Connect();
		Assert.Equal(string.Empty, Run(null, tab.GetCassandraSession(), "CREATE KEYSPACE query_tests WITH replication = {'class': 'SimpleStrategy', 'replication_factor': 1}").GetErrorMessage());
		// The keyspace node opens its own session on the keyspace, as the table editor uses it.
		var node = (SessionNode)tab.RunQuery(new ExportOptions4("query_tests"));
		node.GetState().Begin();
		foreach (string cql in new[] { "CREATE TABLE users (id int PRIMARY KEY, name text)", "INSERT INTO users (id, name) VALUES (1, 'ann')", "INSERT INTO users (id, name) VALUES (2, 'bob')" })
		{
			Assert.Equal(string.Empty, Run(node, node.GetSessionHandle(), cql).GetErrorMessage());
		}
		QueryExecutor select = Run(node, node.GetSessionHandle(), "SELECT id, name FROM users");
		Assert.Equal(string.Empty, select.GetErrorMessage());
		DataTable table = select.GetResultTable();
		var rows = new SortedDictionary<int, string>();
		foreach (DataRow row in table.Rows)
		{
			rows.Add((int)row["id"], (string)row["name"]);
		}
		Assert.Equal(new Dictionary<int, string> { { 1, "ann" }, { 2, "bob" } }, rows);
	}

	[Fact]
	public void TextThatIsNotCqlGivesTheErrorAndNoTable()
	{
		QueryTab tab = Connect();
		QueryExecutor result = Run(null, tab.GetCassandraSession(), "hello there, server");
		Assert.NotEqual(string.Empty, result.GetErrorMessage());
		Assert.Null(result.GetResultTable());
		NamedFlag flag = new SessionQueryExecutor(tab.GetCassandraSession()).LoadAsync(new Token("hello there, server", 0, 0, 0), CancellationToken.None);
		Assert.True(flag.GetFlag());
		Assert.Equal(result.GetErrorMessage(), flag.GetName());
	}
}
