/// <summary>
/// Holds the editable settings for a SQL Server connection as observable values and turns them into
/// a SqlConnection. The constructor subscribes to every value, so any edit runs NotifyChanged.
/// NotifyChanged first re-syncs whether the user and password values are enabled, then raises the
/// tick handlers. Connect only validates the settings; GetConnection builds an unopened connection
/// from them, and GetViewNames opens its own connection for each enumeration to read schema rows.
/// Disconnect raises the start handlers, resets every value and drops both handler lists, so
/// listeners must subscribe again afterwards.
/// </summary>
internal sealed class DatabaseSettings : IDatabaseSource
{
	private ObservableText serverName;

	private BooleanItem primaryKey;

	private BooleanItem foreignKey;

	private ObservableText status;

	private ObservableText version;

	private SingleValueBase range;

	private ObservableText schemaName;

	/// <summary>
	/// Raised by Disconnect before the values are reset.
	/// </summary>
	private StartHandler startHandlers;

	/// <summary>
	/// Raised by NotifyChanged after any subscribed value changes.
	/// </summary>
	private TickHandler2 tickHandlers;

	public DatabaseSettings()
	{
		this.SetServerName(new ObservableText());
		this.GetServerName().Subscribe(new Callback<string>(value => this.NotifyChanged()));
        this.SetPrimaryKey(new BooleanItem(true));
        this.GetPrimaryKey().Subscribe(new Callback<bool>(this.OnPrimaryKeyChanged));
        this.SetForeignKey(new BooleanItem());
        this.GetForeignKey().Subscribe(new Callback<bool>(value => this.NotifyChanged()));
        this.SetStatus(new ObservableText());
        this.GetStatus().Subscribe(new Callback<string>(this.OnStatusChanged));
        this.SetVersion(new ObservableText());
        this.GetVersion().Subscribe(new Callback<string>(this.OnVersionChanged));
        // The initial value of 15 becomes the connect timeout in GetConnection.
        this.SetRange(new SingleValueBase(15));
        this.GetRange().Subscribe(new Callback<int>(this.OnRangeChanged));
        this.SetSchemaName(new ObservableText());
        this.GetSchemaName().Subscribe(new Callback<string>(value => this.NotifyChanged()));
        // Runs once after all subscriptions, so the enabled state of the status and version values
        // matches the initial foreignKey flag before any change fires.
        this.UpdateCredentialState();
	}

    public void Disconnect()
    {
        // Copied to a local so the null check and the call see the same delegate, even if another
        // thread edits the list in between.
        StartHandler handlers = this.startHandlers;
        if (handlers != null)
        {
            handlers();
        }

        this.GetServerName().ResetState();
        this.GetPrimaryKey().ResetState();
        this.GetForeignKey().ResetState();
        this.GetStatus().ResetState();
        this.GetVersion().ResetState();
        this.GetRange().ResetState();
        this.GetSchemaName().ResetState();
        // Both lists are dropped after the reset, so handlers do not survive a disconnect and must
        // be added again.
        this.startHandlers = null;
        this.tickHandlers = null;
    }

    public System.Collections.Generic.IEnumerable<string> GetTableNames()
    {
        // Delegates entirely to SqlNames and uses no connection built from these settings.
        return SqlNames.GetDataSourceNames();
    }

    public System.Collections.Generic.IEnumerable<string> GetViewNames()
    {
        // The method is a lazy iterator, so nothing connects until enumeration starts. The finally
        // block closes the connection when enumeration ends or the enumerator is disposed early,
        // and each new enumeration opens a fresh connection.
        System.Data.SqlClient.SqlConnection connection = this.GetConnection();
        connection.Open();
        try
        {
            System.Data.DataTable schema = connection.GetSchema(EmbeddedStringTable.GetString(1324667585));
            foreach (System.Data.DataRow dataRow in schema.Rows)
            {
                yield return dataRow[EmbeddedStringTable.GetString(1324667569)].ToString();
            }
        }
        finally
        {
            connection.Close();
        }
    }

    /// <summary>
    /// Checks run in order and the first failure throws, so an empty server name is reported before
    /// missing credentials or a missing schema name. The status value is required only while the
    /// foreignKey flag is on, and the version value, which GetConnection uses as the password, is
    /// never checked.
    /// </summary>
    public void Connect()
    {
        if (this.GetServerName().IsEmpty())
        {
            throw new AppException2(EmbeddedStringTable.GetString(1324667541));
        }
        if (this.GetForeignKey().Current() && this.GetStatus().IsEmpty())
        {
            throw new AppException2(EmbeddedStringTable.GetString(1324657884));
        }
        if (this.GetSchemaName().IsEmpty())
        {
            throw new AppException2(EmbeddedStringTable.GetString(1324667507));
        }
    }

    /// <summary>
    /// Returns an unopened connection that the caller must open and dispose. The primaryKey flag
    /// maps to integrated security, and the foreignKey flag decides whether status and version are
    /// sent as user ID and password; both flags can be on at once. With the initial range of 15,
    /// ConnectTimeout is 15 seconds.
    /// </summary>
    public System.Data.SqlClient.SqlConnection GetConnection()
    { 
        System.Data.SqlClient.SqlConnectionStringBuilder sqlConnectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
        sqlConnectionStringBuilder.DataSource = this.GetServerName().Current();
        sqlConnectionStringBuilder.IntegratedSecurity = this.GetPrimaryKey().Current();
        if (this.GetForeignKey().Current())
        {
            sqlConnectionStringBuilder.UserID = this.GetStatus().Current();
            sqlConnectionStringBuilder.Password = this.GetVersion().Current();
        }
        sqlConnectionStringBuilder.ConnectTimeout = this.GetRange().Current();
        // The initial catalog is left out when the schema name is empty, so the server picks the
        // login's default database.
        if (!this.GetSchemaName().IsEmpty())
        {
            sqlConnectionStringBuilder.InitialCatalog = this.GetSchemaName().Current();
        }
        return new System.Data.SqlClient.SqlConnection(sqlConnectionStringBuilder.ToString());
    }

    /// <summary>
    /// Enables the status and version values only while the foreignKey flag is on, which is the
    /// same condition under which GetConnection reads them.
    /// </summary>
    private void UpdateCredentialState()
    {
        this.GetStatus().SetEnabled(this.GetForeignKey().Current());
        this.GetVersion().SetEnabled(this.GetForeignKey().Current());
    }

    private void NotifyChanged()
    {
        // Credential state is refreshed before the handlers run, so they see it already up to
        // date.
        this.UpdateCredentialState();
        TickHandler2 handlers = this.tickHandlers;
        if (handlers != null)
        {
            handlers();
        }
    }

    public ObservableText GetServerName()
    {
        return this.serverName;
    }

    private void SetServerName(ObservableText value)
    {
        this.serverName = value;
    }

    public BooleanItem GetPrimaryKey()
    {
        return this.primaryKey;
    }

    private void SetPrimaryKey(BooleanItem value)
    {
        this.primaryKey = value;
    }

    public BooleanItem GetForeignKey()
    {
        return this.foreignKey;
    }

    private void SetForeignKey(BooleanItem value)
    {
        this.foreignKey = value;
    }

    public ObservableText GetStatus()
    {
        return this.status;
    }

    private void SetStatus(ObservableText value)
    {
        this.status = value;
    }

    public ObservableText GetVersion()
    {
        return this.version;
    }

    private void SetVersion(ObservableText value)
    {
        this.version = value;
    }

    public SingleValueBase GetRange()
    {
        return this.range;
    }

    private void SetRange(SingleValueBase value)
    {
        this.range = value;
    }

    public ObservableText GetSchemaName()
    {
        return this.schemaName;
    }

    private void SetSchemaName(ObservableText value)
    {
        this.schemaName = value;
    }

    /// <summary>
    /// Reads the current list, combines it with the new handler, and swaps the result in only if no
    /// other thread replaced the list meanwhile; otherwise it retries with the newer list.
    /// </summary>
    public void AddNote(StartHandler value)
    {
        StartHandler handlers = this.startHandlers;
        StartHandler previous;
        do
        {
            previous = handlers;
            StartHandler combined = (StartHandler)System.Delegate.Combine(previous, value);
            handlers = System.Threading.Interlocked.CompareExchange<StartHandler>(ref this.startHandlers, combined, previous);
        }
        while (handlers != previous);
    }

    /// <summary>
    /// Uses the same retry loop as AddNote; removing a delegate that is not in the list leaves the
    /// list unchanged.
    /// </summary>
    public void RemoveNote(StartHandler value)
    {
        StartHandler handlers = this.startHandlers;
        StartHandler previous;
        do
        {
            previous = handlers;
            StartHandler remaining = (StartHandler)System.Delegate.Remove(previous, value);
            handlers = System.Threading.Interlocked.CompareExchange<StartHandler>(ref this.startHandlers, remaining, previous);
        }
        while (handlers != previous);
    }

    /// <summary>
    /// Uses the same compare-and-swap retry pattern as AddNote, applied to the tick handler list.
    /// </summary>
    public void AddTickHandler(TickHandler2 value)
    {
        TickHandler2 handlers = this.tickHandlers;
        TickHandler2 previous;
        do
        {
            previous = handlers;
            TickHandler2 combined = (TickHandler2)System.Delegate.Combine(previous, value);
            handlers = System.Threading.Interlocked.CompareExchange<TickHandler2>(ref this.tickHandlers, combined, previous);
        }
        while (handlers != previous);
    }

    public void RemoveTickHandler(TickHandler2 value)
    {
        TickHandler2 handlers = this.tickHandlers;
        TickHandler2 previous;
        do
        {
            previous = handlers;
            TickHandler2 remaining = (TickHandler2)System.Delegate.Remove(previous, value);
            handlers = System.Threading.Interlocked.CompareExchange<TickHandler2>(ref this.tickHandlers, remaining, previous);
        }
        while (handlers != previous);
    }

    /// <summary>
    /// These four handlers ignore the new value and only forward to NotifyChanged, which is what
    /// the lambdas for the other three values do as well.
    /// </summary>
    private void OnPrimaryKeyChanged(bool value)
    {
        this.NotifyChanged();
    }

    private void OnStatusChanged(string value)
    {
        this.NotifyChanged();
    }

    private void OnVersionChanged(string value)
    {
        this.NotifyChanged();
    }

    private void OnRangeChanged(int value)
    {
        this.NotifyChanged();
    }
}
