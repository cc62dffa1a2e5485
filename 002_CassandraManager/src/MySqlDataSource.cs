using System;
using System.Collections.Generic;

internal sealed class MySqlDataSource : Catalog
{
    private ObservableText host;

    private SingleValueBase port;

    private ObservableText userName;

    private ObservableText password;

    private ObservableText database;

    private readonly SingleValueBase timeout;

    private ResettingHandler? resetting;

    private ChangedHandler? changed;

    public MySqlDataSource()
    {
        // Each field is assigned before its getter is used to subscribe, because the getters
        // return the field directly.
        SetHost(new ObservableText(EmbeddedStringTable.GetString(1324667557)));

        GetCommandA().Subscribe(delegate (string a)
        {
            OnChanged();
        });

        SetPort(new SingleValueBase(3306));

        GetReaderA().Subscribe(OnPortChanged);

        SetUserName(new ObservableText());

        GetCommandB().Subscribe(delegate
        {
            OnChanged();
        });

        SetPassword(new ObservableText());

        GetCommandC().Subscribe(OnPasswordChanged);

        SetDatabase(new ObservableText());

        GetCommandD().Subscribe(OnDatabaseChanged);

        // This one value serves as both the command timeout and the connection timeout.
        timeout = new SingleValueBase(30);

        GetReaderB().Subscribe(OnTimeoutChanged);
    }

    public void Reset()
    {
        // Handlers run first, while the settings still hold their current values.
        resetting?.Invoke();

        GetCommandA().ResetState();
        GetReaderA().ResetState();
        GetCommandB().ResetState();
        GetCommandC().ResetState();
        GetCommandD().ResetState();
        GetReaderB().ResetState();

        // Every subscriber is dropped after a reset, so listeners must subscribe again to be
        // notified.
        resetting = null;
        changed = null;
    }

    /// <summary>
    /// Deferred iterator: the connection opens only when enumeration starts and closes when it
    /// finishes or the enumerator is disposed.
    /// </summary>
    public IEnumerable<string> GetTableNames()
    {
        // Connects without a default database so the listing works even when none is chosen.
        var mySqlConnection = GetConnection(false);

        mySqlConnection.Open();

        try
        {
            var schema = mySqlConnection.GetSchema(EmbeddedStringTable.GetString(1324667585));

            foreach (System.Data.DataRow row in schema.Rows)
                yield return row[EmbeddedStringTable.GetString(1324667569)].ToString();
        }
        finally
        {
            mySqlConnection.Close();
        }
    }

    /// <summary>
    /// Throws if the server or the database is empty; the other settings may stay empty.
    /// </summary>
    public void Close2()
    {
        if (GetCommandA().IsEmpty())
            throw new ValidationException3(EmbeddedStringTable.GetString(1324667541));

        if (GetCommandD().IsEmpty())
            throw new ValidationException3(EmbeddedStringTable.GetString(1324667507));
    }

    public MySql.Data.MySqlClient.MySqlConnection GetConnection()
    {
        return GetConnection(true);
    }

    /// <summary>
    /// Pass false to connect to the server alone; the database is added only when requested and
    /// non-empty.
    /// </summary>
    private MySql.Data.MySqlClient.MySqlConnection GetConnection(bool withDatabase)
    {
        var mySqlConnectionStringBuilder = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder
        {
            Server = GetCommandA().GetValue(),
            Port = (uint)GetReaderA().GetValue(),
            UserID = GetCommandB().GetValue(),
            Password = GetCommandC().GetValue(),
            DefaultCommandTimeout = (uint)GetReaderB().GetValue(),
            ConnectionTimeout = (uint)GetReaderB().GetValue(),
            ConnectionLifeTime = 0u
        };

        if (withDatabase && !GetCommandD().IsEmpty())
            mySqlConnectionStringBuilder.Database = GetCommandD().GetValue();

        // The password is kept in the connection string because the connection must log in with
        // it.
        return new MySql.Data.MySqlClient.MySqlConnection(mySqlConnectionStringBuilder.GetConnectionString(true));
    }

    private void OnChanged()
    {
        changed?.Invoke();
    }

    public ObservableText GetCommandA()
    {
        return host;
    }

    private void SetHost(ObservableText a)
    {
        host = a;
    }

    public SingleValueBase GetReaderA()
    {
        return port;
    }

    private void SetPort(SingleValueBase a)
    {
        port = a;
    }

    public ObservableText GetCommandB()
    {
        return userName;
    }

    private void SetUserName(ObservableText a)
    {
        userName = a;
    }

    public ObservableText GetCommandC()
    {
        return password;
    }

    private void SetPassword(ObservableText a)
    {
        password = a;
    }

    public ObservableText GetCommandD()
    {
        return database;
    }

    private void SetDatabase(ObservableText a)
    {
        database = a;
    }

    public SingleValueBase GetReaderB()
    {
        return timeout;
    }

    /// <summary>
    /// Lock-free subscribe: retries until no other thread has swapped the list between the read and
    /// the compare-exchange, so concurrent adds are never lost.
    /// </summary>
    public void AddCompleted(ResettingHandler a)
    {
        ResettingHandler? obj;
        ResettingHandler? val;

        do
        {
            obj = resetting;
            val = (ResettingHandler?)System.Delegate.Combine((Delegate?)obj, (Delegate?)a);
        }
        while (System.Threading.Interlocked.CompareExchange(ref resetting, val, obj) != obj);
    }

    /// <summary>
    /// Same retry loop as AddCompleted; removing a handler that is not subscribed leaves the list
    /// unchanged.
    /// </summary>
    public void RemoveCompleted(ResettingHandler a)
    {
        ResettingHandler? obj;
        ResettingHandler? val;

        do
        {
            obj = resetting;
            val = (ResettingHandler?)System.Delegate.Remove((Delegate?)obj, (Delegate?)a);
        }
        while (System.Threading.Interlocked.CompareExchange(ref resetting, val, obj) != obj);
    }

    /// <summary>
    /// Subscribes to the event raised whenever any of the six settings changes.
    /// </summary>
    public void AddFailed(ChangedHandler a)
    {
        ChangedHandler? obj;
        ChangedHandler? val;

        do
        {
            obj = changed;
            val = (ChangedHandler?)System.Delegate.Combine((Delegate?)obj, (Delegate?)a);
        }
        while (System.Threading.Interlocked.CompareExchange(ref changed, val, obj) != obj);
    }

    public void RemoveFailed(ChangedHandler a)
    {
        ChangedHandler? obj;
        ChangedHandler? val;

        do
        {
            obj = changed;
            val = (ChangedHandler?)System.Delegate.Remove((Delegate?)obj, (Delegate?)a);
        }
        while (System.Threading.Interlocked.CompareExchange(ref changed, val, obj) != obj);
    }

    private void OnPortChanged(int a)
    {
        OnChanged();
    }

    private void OnPasswordChanged(string a)
    {
        OnChanged();
    }

    private void OnDatabaseChanged(string a)
    {
        OnChanged();
    }

    private void OnTimeoutChanged(int a)
    {
        OnChanged();
    }
}
