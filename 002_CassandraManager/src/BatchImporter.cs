/*
 * Runs import jobs on a background task. Each job checks the target for an existing table and runs
 * the query. The writer built from the reader's schema is handed to result subscribers, then rows
 * are streamed into it with throttled progress and a final summary. After each job, item-requested
 * subscribers supply the next query and table name; the loop stops when none is subscribed or an
 * empty query comes back. The connection is opened once on first use and closed when the loop
 * ends, while Cancel, HasFailed and WasCancelled share flags with the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

internal sealed class BatchImporter
{
	private ReportHandler messageHandler;

	private NextItemHandler itemRequested;

	private ResultHandler resultReady;

	private readonly DatabaseAccess database;

	private readonly IImportTarget target;

	private readonly bool overwrite;

	private readonly int batchSize;

	private string query;

	private string tableName;

	private volatile bool running;

	/// <summary>
	/// Written by Cancel on the caller's thread and read per row by Copy on the worker thread,
	/// hence volatile.
	/// </summary>
	private volatile bool cancelRequested;

	private bool cancelled;

	private bool failed;

	private long totalCount;

	private readonly Random random;

	/// <summary>
	/// Minimum gap of 900 ms between intermediate progress reports.
	/// </summary>
	private readonly TimeSpan progressInterval = new TimeSpan(0, 0, 0, 0, 900);

	public BatchImporter(DatabaseAccess database, IImportTarget target, bool overwrite, int batchSize)
	{
		this.database = database ?? throw new ArgumentNullException("dbSourceModule");
		this.target = target ?? throw new ArgumentNullException("resourceProvider");
		this.overwrite = overwrite;
		this.batchSize = batchSize;
		random = new Random();
	}

	public void Start(string query, string tableName)
	{
		this.query = query;
		this.tableName = tableName;
		// Start returns at once; results, errors and progress reach the caller only through the
		// subscribed handlers.
		Task.Factory.StartNew(delegate
		{
			// Random.Next excludes its upper bound, so the first job waits 10 to 99 ms.
			Thread.Sleep(random.Next(10, 100));
			bool opened = false;
			try
			{
				while (this.query != string.Empty)
				{
					// Flags are reset per job, so a Cancel that arrives between jobs is discarded
					// when the next job begins.
					cancelRequested = false;
					cancelled = false;
					failed = false;
					running = true;
					try
					{
						// If Open throws, opened stays false, the error counts as this job's
						// failure, and the next job tries to open again.
						if (!opened)
						{
							database.Open();
							opened = true;
						}
						Execute();
					}
					catch (Exception ex)
					{
						// Any failure, including an existing table without overwrite, is reported
						// and marks this job failed but does not end the loop.
						ReportError("Error while executing /" + this.query + "/ command: " + ex.Message);
						failed = true;
					}
					if (itemRequested == null)
					{
						break;
					}
					// With several subscribers each runs in turn and the last one's out values
					// win; an empty query ends the loop.
					itemRequested(this, out this.query, out this.tableName);
				}
			}
			finally
			{
				// Only a connection that was actually opened is closed, so a failed Open never
				// leads to Close4.
				if (opened)
				{
					database.Close4();
				}
			}
		});
	}

	public void Cancel()
	{
		cancelRequested = true;
	}

	private void Execute()
	{
		ReportMessage(string.Format("Executing {0} command: {1}...", query, tableName));
		// An existing table is an error unless overwrite was requested, in which case it is
		// removed before importing.
		if (target.HasKey(tableName))
		{
			if (!overwrite)
			{
				throw new OperationException(TextUtil.CapitalizeFirst(target.GetPassword()) + ": template '" + tableName + "' already exists");
			}
			target.RemoveKey(tableName);
		}
		// The count returned here becomes the total in progress reports; the same query is then
		// run again as a reader.
		totalCount = database.ExecuteNonQuery(query);
		IDataReader obj = database.ExecuteReader(query);
		try
		{
			DataTable schemaTable = obj.GetSchemaTable();
			BatchWriterBase dataTable = target.LoadTable(tableName, schemaTable);
			// Subscribers receive the writer before any row is loaded into it.
			resultReady?.Invoke(dataTable);
			Copy(obj, dataTable);
		}
		finally
		{
			obj.Close();
		}
	}

	/// <summary>
	/// Cancellation is checked before each row, and progress is considered only every batchSize
	/// rows. With batchSize 1000 the time is checked at rows 1000, 2000 and so on, and a report
	/// goes out only if 900 ms have passed since the last one. If batchSize is zero or negative,
	/// num never equals it, so only the final report is sent.
	/// </summary>
	private void Copy(IDataReader reader, BatchWriterBase writer)
	{
		writer.SetLimit(batchSize);
		DateTime dateTime = DateTime.Now;
		int num = 0;
		while (reader.Read())
		{
			if (cancelRequested)
			{
				cancelled = true;
				break;
			}
			writer.Load(reader);
			num++;
			if (num == batchSize)
			{
				num = 0;
				if (DateTime.Now - dateTime >= progressInterval)
				{
					ReportProgress(writer.GetTotal());
					dateTime = DateTime.Now;
				}
			}
		}
		// The final progress report and summary are sent whether the loop ended normally or by
		// cancel.
		writer.SetEnabled(cancelled);
		ReportProgress(writer.GetTotal());
		string text = ((!cancelled) ? "was successfully finished" : "was interrupted by user");
		string text2;
		// When GetIndex is nonzero the summary also lists processed lines and column type changes.
		if (writer.GetIndex() != 0)
		{
			text2 = $"Executing {query} command {text}: {writer.GetTotal()} line(s) processed, {writer.GetCount()} line(s) inserted, {writer.GetIndex()} column(s) type changed to text";
		}
		else
		{
			text2 = $"Executing {query} command {text}: {writer.GetCount()} line(s) inserted";
		}
		string message = text2;
		ReportMessage(message);
	}

	private void ReportMessage(string message)
	{
		messageHandler?.Invoke(SearchCriteria.FromPath(message));
	}

	private void ReportError(string message)
	{
		messageHandler?.Invoke(SearchCriteria.FromTextAndPath(query, message));
	}

	private void ReportProgress(int processed)
	{
		messageHandler?.Invoke(SearchCriteria.FromRange(query, processed, totalCount));
	}

	public string GetQuery()
	{
		return query;
	}

	public bool HasFailed()
	{
		return failed;
	}

	public bool WasCancelled()
	{
		return cancelled;
	}

	/// <summary>
	/// Lock-free subscribe: the combined delegate is stored only if the field still holds the value
	/// read, otherwise it retries with the newer value; the other five add and remove methods use
	/// the same loop.
	/// </summary>
	public void AddMessageHandler(ReportHandler handler)
	{
		ReportHandler obj = messageHandler;
		ReportHandler obj2;
		do
		{
			obj2 = obj;
			ReportHandler value = (ReportHandler)Delegate.Combine(obj2, handler);
			obj = Interlocked.CompareExchange(ref messageHandler, value, obj2);
		}
		while (obj != obj2);
	}

	public void RemoveMessageHandler(ReportHandler handler)
	{
		ReportHandler obj = messageHandler;
		ReportHandler obj2;
		do
		{
			obj2 = obj;
			ReportHandler value = (ReportHandler)Delegate.Remove(obj2, handler);
			obj = Interlocked.CompareExchange(ref messageHandler, value, obj2);
		}
		while (obj != obj2);
	}

	public void AddItemRequestedHandler(NextItemHandler handler)
	{
		NextItemHandler obj = itemRequested;
		NextItemHandler obj2;
		do
		{
			obj2 = obj;
			NextItemHandler value = (NextItemHandler)Delegate.Combine(obj2, handler);
			obj = Interlocked.CompareExchange(ref itemRequested, value, obj2);
		}
		while (obj != obj2);
	}

	public void RemoveItemRequestedHandler(NextItemHandler handler)
	{
		NextItemHandler obj = itemRequested;
		NextItemHandler obj2;
		do
		{
			obj2 = obj;
			NextItemHandler value = (NextItemHandler)Delegate.Remove(obj2, handler);
			obj = Interlocked.CompareExchange(ref itemRequested, value, obj2);
		}
		while (obj != obj2);
	}

	public void AddResultReadyHandler(ResultHandler handler)
	{
		ResultHandler obj = resultReady;
		ResultHandler obj2;
		do
		{
			obj2 = obj;
			ResultHandler value = (ResultHandler)Delegate.Combine(obj2, handler);
			obj = Interlocked.CompareExchange(ref resultReady, value, obj2);
		}
		while (obj != obj2);
	}

	public void RemoveResultReadyHandler(ResultHandler handler)
	{
		ResultHandler obj = resultReady;
		ResultHandler obj2;
		do
		{
			obj2 = obj;
			ResultHandler value = (ResultHandler)Delegate.Remove(obj2, handler);
			obj = Interlocked.CompareExchange(ref resultReady, value, obj2);
		}
		while (obj != obj2);
	}
}
