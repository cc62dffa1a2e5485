/*
 * Copies rows into a Cassandra table. The insert is prepared once when the runner is built, then a
 * background task binds and runs it for each row the sink returns.
 */
using Cassandra;
using System;
using System.Threading.Tasks;

internal sealed class PreparedBatchRunner : WorkerBase
{
	private readonly PreparedStatement insertStatement;

	private readonly ISession session;

	private readonly int[] getDatafilemapping;

	internal PreparedBatchRunner(ISession session, string insertQ, int[] getDatafilemapping)
	{
		if (string.IsNullOrEmpty(insertQ))
		{
			throw new ArgumentException(EmbeddedStringTable.GetString(1324728027), EmbeddedStringTable.GetString(1324727973));
		}
		this.session = session ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324727982));
		this.getDatafilemapping = getDatafilemapping ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324727963));
		insertStatement = this.session.Prepare(insertQ);
	}

	internal override Task RunAsync()
	{
		return Task.Run(delegate
		{
			object[] array = null;
			try
			{
				Row row;
				// The loop ends on the first null row, and each row runs synchronously before the
				// next one is read.
				while ((row = GetSink().Invoke()) != null)
				{
					if (array == null)
					{
						array = new object[row.Length];
					}
					// One parameter array, sized from the first row, serves every row: with
					// mapping {2,0,1}, row[0] goes to parameter 2.
					for (int i = 0; i < row.Length; i++)
					{
						int num = getDatafilemapping[i];
						array[num] = row[i];
					}
					BoundStatement statement = insertStatement.Bind(array);
					session.Execute(statement);
				}
			}
			finally
			{
				// This runs even when an insert throws, so the source callback always learns that
				// this runner has stopped.
				GetSource()?.Invoke(this);
			}
		});
	}
}
