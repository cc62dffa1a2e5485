using Cassandra;
using System;
using System.Data;
using System.Threading;

/// <summary>
/// Runs one script synchronously and keeps its outcome on the instance; Execute returns this so a
/// caller can chain the result getters.
/// </summary>
internal sealed class QueryExecutor
{
	private string errorMessage;
	private DataTable resultTable;
	private bool cancelled;
	private readonly SessionNode sessionNode;
	private readonly ISession session;
	private readonly string script;
	private readonly CancellationToken cancellationToken;
			
	internal QueryExecutor(SessionNode node, ISession session, string script, CancellationToken cancellationToken)
	{
		this.sessionNode = node;
		this.session = session;
		this.script = script;
		this.cancellationToken = cancellationToken;
		// Starts empty so a successful run reports an empty message rather than null.
		SetErrorMessage(string.Empty);
	}

	internal QueryExecutor Execute()
	{
		try
		{
			// Cleared first so a failed run never leaves a table from an earlier call on this
			// instance.
			SetResultTable(null);
			var rowSet = this.session.Execute(script);
			SetResultTable(RowSetConverter.BuildDataTable(rowSet, this.cancellationToken));
		}
		catch (OperationCanceledException)
		{
			SetErrorMessage("Script execution canceled.");
			SetCancelled(true);
		}
		catch (Exception ex)
		{
			SetErrorMessage(ex.Message);
		}
		return this;
	}

	internal string GetErrorMessage()
	{
		return errorMessage;
	}

	private void SetErrorMessage(string message)
	{
		errorMessage = message;
	}
	
	internal DataTable GetResultTable()
	{
		return resultTable;
	}
	
	private void SetResultTable(DataTable table)
	{
		resultTable = table;
	}
	
	internal bool IsCancelled()
	{
		return cancelled;
	}
	
	private void SetCancelled(bool value)
	{
		cancelled = value;
	}
}
