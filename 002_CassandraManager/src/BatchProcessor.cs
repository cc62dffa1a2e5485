/// <summary>
/// Copies rows from an IScriptHost source into an IArrayBinder target one row at a time, counting
/// rows done against a total taken up front. Execute opens the source and reads its row count,
/// column names and columns to set up the target. It then opens the target and moves rows with
/// FillRow and LoadItems until FillRow returns false. Progress subscribers receive the processor
/// itself and read GetTotal, GetDone and GetTitle. Notifications are limited to one every 500 ms,
/// plus one after the last row.
/// </summary>
internal sealed class BatchProcessor {
   private int total;

   private int done;

   private RowHandler2 progress;

   private readonly IScriptHost reader;

   private readonly IArrayBinder exceptionCounter;

   internal BatchProcessor(IScriptHost reader, IArrayBinder exceptionCounter) {
      this.reader = reader ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726329));
      this.exceptionCounter = exceptionCounter ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726306));
   }

   internal void Execute(System.Threading.CancellationToken token) {
      // Both counters are reset before Open, so a rerun, or a failure inside Open, shows 0 of 0
      // rather than the previous run's counts.
      SetTotal(0);
      SetDone(0);
      this.reader.Open();
      try {
         SetTotal(this.reader.CountRows());
         this.exceptionCounter.SetItems(this.reader.ColumnNames());
         this.exceptionCounter.SetOptionsArray(this.reader.Columns());
         this.exceptionCounter.Open();
         try {
            System.DateTime lastNotificationSendTime = System.DateTime.Now;
            // One list instance is passed to FillRow for every row.
            System.Collections.Generic.List<object> read = new System.Collections.Generic.List<object>();
            while (this.reader.FillRow(read)) {
               // Cancellation is checked after a row is fetched but before it is loaded, so that
               // row is dropped; both finally blocks still close target and source.
               token.ThrowIfCancellationRequested();
               this.exceptionCounter.LoadItems(read);
               int currentRecordCount = GetDone();
               SetDone(currentRecordCount + 1);
               // Example: with a row arriving every 100 ms, subscribers hear about roughly every
               // fifth row.
               if ((System.DateTime.Now - lastNotificationSendTime).TotalMilliseconds >= 500) {
                  this.progress?.Invoke(this);

                  lastNotificationSendTime = System.DateTime.Now;
               }
            }
            // Reports the final done count even if the last throttled call was skipped; not
            // reached on cancellation or error.
            this.progress?.Invoke(this);
         } finally {
            this.exceptionCounter.Close();
         }
      } finally {
         this.reader.Close();
      }
   }

   internal string GetTitle() {
      return this.reader.TableName();
   }

   internal int GetTotal() {
      return this.total;
   }

   private void SetTotal(int value) {
      this.total = value;
   }

   internal int GetDone() {
      return this.done;
   }

   private void SetDone(int value) {
      this.done = value;
   }

   /// <summary>
   /// Lock-free add: if another thread changed the field between the read and the swap,
   /// CompareExchange returns that newer value and the loop retries against it.
   /// </summary>
   internal void AddProgress(RowHandler2 handler) {
      RowHandler2 temp = this.progress;
      while (true) {
         RowHandler2 comparand = temp;
         RowHandler2 desired = (RowHandler2)System.Delegate.Combine(comparand, handler);

         temp = System.Threading.Interlocked.CompareExchange(ref this.progress, desired, comparand);
         if (temp == comparand) {
            break;
         }
      }
   }

   /// <summary>
   /// Same retry loop as AddProgress; removing a handler that was never added leaves the list
   /// unchanged.
   /// </summary>
   internal void RemoveProgress(RowHandler2 handler) {
      RowHandler2 temp = this.progress;
      while (true) {
         RowHandler2 comparand = temp;
         RowHandler2 desired = (RowHandler2)System.Delegate.Remove(comparand, handler);

         temp = System.Threading.Interlocked.CompareExchange(ref this.progress, desired, comparand);
         if (temp == comparand) {
            break;
         }
      }
   }
}
