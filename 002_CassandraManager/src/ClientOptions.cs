/*
 * Holds one named set of client connection settings as seventeen value holder objects plus four
 * collections and two flags, and supports creating defaults, copying and comparing them. The
 * holders are replaced only by the constructors and CopyFrom, which always install fresh
 * instances. Everywhere else, callers reach the holders through the Get methods and work on the
 * returned objects. GetValueHolders lists the holders in a fixed order that IsEquivalentTo, Select
 * and ResetNonMatching all rely on, so a new holder has to be added to its field, both
 * constructors, CopyFrom and that list together. VersionChecks decide, holder by holder, which
 * ones Select returns and which ones ResetNonMatching resets.
 */
using CassandraManager;
using System.Collections.Generic;

/// <summary>
/// Options of a client connection.
/// </summary>
internal sealed class ClientOptions : TextKey
{
    /// <summary>
    /// Stored, copied and compared by this class; nothing here reads it before a holder or
    /// collection changes.
    /// </summary>
    private bool _isReadOnly;
    /// <summary>
    /// Starts false in the name constructor and follows the source in the copy constructor and
    /// CopyFrom; nothing in this class sets it to true.
    /// </summary>
    private bool _isDirty;
    /// <summary>
    /// The seventeen holder fields below change only through their private setters, so a reference
    /// taken from a getter before CopyFrom still points at the old object afterwards.
    /// </summary>
    private EmptyItem _credentials;
    private NegatedFilter _retryPolicy;
    private FastRetryPolicy _logging;
    private LongCachePolicy _timeouts;
    private PoolingOptions2 _pooling;
    private DefaultProfile _routing;
    private DefaultTypedValue _heartbeat;
    private TypedValue _compression;
    private IntegerSetting _readBuffer;
    private ItemFilter _serializer;
    private ProtectedPathRule _tracing;
    private IntegerSetting _writeBuffer;
    private TextValue _metadata;
    private ExpressionMatcher _encoder;
    private EnabledRule _cache;
    private DefaultFilter _limits;
    private DefaultSchemaRule _diagnostics;
    /// <summary>
    /// The readonly collections are never replaced: CopyFrom refills them in place, so references
    /// from GetHandlers, GetFilters, GetRules and GetBindings stay current.
    /// </summary>
    private readonly ItemCollection<ItemValue> _handlers;
    private readonly NameCollection _filters;
    private readonly ItemCollection<FilterRule> _rules;
    private readonly ItemCollection<StringToken> _bindings;

    /// <summary>Creates the options with default values.</summary>
    /// <param name="name">The name of the options.</param>
    internal ClientOptions(string name) : base(name)
    {
        // Readonly collections can only be assigned in a constructor, so both constructors create
        // them before any setter runs.
        _handlers = new ItemCollection<ItemValue>();
        _filters = new NameCollection();
        _rules = new ItemCollection<FilterRule>();
        _bindings = new ItemCollection<StringToken>();
        // _isReadOnly is left at its default of false; only the dirty flag is set explicitly.
        SetIsDirty(false);
        SetCredentials(new EmptyItem());
        SetRetryPolicy(new NegatedFilter());
        SetLogging(new FastRetryPolicy());
        SetTimeouts(new LongCachePolicy());
        SetPooling(new PoolingOptions2());
        SetRouting(new DefaultProfile());
        SetHeartbeat(new DefaultTypedValue());
        // Compression, both buffer settings and metadata are the only holders built with a name
        // from the embedded string table; the two buffers start at 0 and compression starts with
        // an empty name-value list.
        SetCompression(new TypedValue(EmbeddedStringTable.GetString(1324715017), NameValueList.Empty()));
        SetReadBuffer(new IntegerSetting(EmbeddedStringTable.GetString(1324715447), 0));
        SetSerializer(new ItemFilter());
        SetTracing(new ProtectedPathRule());
        SetWriteBuffer(new IntegerSetting(EmbeddedStringTable.GetString(1324715360), 0));
        SetMetadata(new TextValue(EmbeddedStringTable.GetString(1324715284), EmbeddedStringTable.GetString(1324707043)));
        SetEncoder(new ExpressionMatcher());
        SetCache(new EnabledRule());
        SetLimits(new DefaultFilter());
        SetDiagnostics(new DefaultSchemaRule());
    }

    /// <summary>Creates a copy of the options.</summary>
    /// <param name="other">The original options.</param>
    internal ClientOptions(ClientOptions other) : base(other)
    {
        // Each collection is a new instance built from the source's collection, so adding or
        // removing entries here leaves the source's collection as it was.
        _handlers = new ItemCollection<ItemValue>(other.GetHandlers());
        _filters = new NameCollection(other.GetFilters());
        _rules = new ItemCollection<FilterRule>(other.GetRules());
        _bindings = new ItemCollection<StringToken>(other.GetBindings());
        SetIsReadOnly(other.GetIsReadOnly());
        SetIsDirty(other.GetIsDirty());
        // Every holder goes through its type's copy constructor, so this object and the source
        // never share a holder instance.
        SetCredentials(new EmptyItem(other.GetCredentials()));
        SetRetryPolicy(new NegatedFilter(other.GetRetryPolicy()));
        SetLogging(new FastRetryPolicy(other.GetLogging()));
        SetTimeouts(new LongCachePolicy(other.GetTimeouts()));
        SetPooling(new PoolingOptions2(other.GetPooling()));
        SetRouting(new DefaultProfile(other.GetRouting()));
        SetHeartbeat(new DefaultTypedValue(other.GetHeartbeat()));
        SetCompression(new TypedValue(other.GetCompression()));
        SetReadBuffer(new IntegerSetting(other.GetReadBuffer()));
        SetSerializer(new ItemFilter(other.GetSerializer()));
        SetTracing(new ProtectedPathRule(other.GetTracing()));
        SetWriteBuffer(new IntegerSetting(other.GetWriteBuffer()));
        SetMetadata(new TextValue(other.GetMetadata()));
        SetEncoder(new ExpressionMatcher(other.GetEncoder()));
        SetCache(new EnabledRule(other.GetCache()));
        SetLimits(new DefaultFilter(other.GetLimits()));
        SetDiagnostics(new DefaultSchemaRule(other.GetDiagnostics()));
    }

    /// <inheritdoc />
    public override bool IsEquivalentTo(TextKey other)
    {
        // other must be a ClientOptions; any other TextKey makes this cast throw
        // InvalidCastException.
        ClientOptions options = (ClientOptions)other;
        // Compares the base data, the four collections and both flags first, then passes both
        // holder lists, in GetValueHolders order, to SequenceComparer.SequenceEqual, so holders
        // are paired by position.
        return base.IsEquivalentTo(options)
            && _handlers.ItemsEqual(options.GetHandlers())
            && _filters.IsEquivalentTo(options.GetFilters())
            && _rules.ItemsEqual(options.GetRules())
            && _bindings.ItemsEqual(options.GetBindings())
            && GetIsReadOnly() == options.GetIsReadOnly()
            && GetIsDirty() == options.GetIsDirty()
            && SequenceComparer.SequenceEqual<ValueHolderBase>(GetValueHolders(), options.GetValueHolders());
    }

    /// <inheritdoc />
    public override void CopyFrom(TextKey other)
    {
        // The cast runs before base.CopyFrom, so an argument of the wrong type throws and leaves
        // this object untouched.
        ClientOptions options = (ClientOptions)other;
        base.CopyFrom(other);
        // Collections are refilled in place because their fields are readonly.
        _handlers.CopyFrom(options.GetHandlers());
        _filters.CopyFrom(options.GetFilters());
        _rules.CopyFrom(options.GetRules());
        _bindings.CopyFrom(options.GetBindings());
        SetIsReadOnly(options.GetIsReadOnly());
        SetIsDirty(options.GetIsDirty());
        // Unlike the collections, holders are replaced with new copies, so objects previously
        // returned by the holder getters are no longer part of this instance.
        SetCredentials(new EmptyItem(options.GetCredentials()));
        SetRetryPolicy(new NegatedFilter(options.GetRetryPolicy()));
        SetLogging(new FastRetryPolicy(options.GetLogging()));
        SetTimeouts(new LongCachePolicy(options.GetTimeouts()));
        SetPooling(new PoolingOptions2(options.GetPooling()));
        SetRouting(new DefaultProfile(options.GetRouting()));
        SetHeartbeat(new DefaultTypedValue(options.GetHeartbeat()));
        SetCompression(new TypedValue(options.GetCompression()));
        SetReadBuffer(new IntegerSetting(options.GetReadBuffer()));
        SetSerializer(new ItemFilter(options.GetSerializer()));
        SetTracing(new ProtectedPathRule(options.GetTracing()));
        SetWriteBuffer(new IntegerSetting(options.GetWriteBuffer()));
        SetMetadata(new TextValue(options.GetMetadata()));
        SetEncoder(new ExpressionMatcher(options.GetEncoder()));
        SetCache(new EnabledRule(options.GetCache()));
        SetLimits(new DefaultFilter(options.GetLimits()));
        SetDiagnostics(new DefaultSchemaRule(options.GetDiagnostics()));
    }

    internal ItemCollection<ItemValue> GetHandlers()
    {
        return _handlers;
    }

    internal NameCollection GetFilters()
    {
        return _filters;
    }

    internal ItemCollection<FilterRule> GetRules()
    {
        return _rules;
    }

    internal ItemCollection<StringToken> GetBindings()
    {
        return _bindings;
    }

    internal bool GetIsReadOnly()
    {
        return _isReadOnly;
    }

    internal void SetIsReadOnly(bool value)
    {
        _isReadOnly = value;
    }

    internal bool GetIsDirty()
    {
        return _isDirty;
    }

    internal void SetIsDirty(bool value)
    {
        _isDirty = value;
    }

    /// <summary>Returns the value holders allowed by the given checks, or all of them without checks.</summary>
    internal IEnumerable<ValueHolderBase> Select(VersionChecks checks)
    {
        // A new list is built on each call, so callers may change it without affecting the
        // holders.
        List<ValueHolderBase> result = new List<ValueHolderBase>();
        foreach (ValueHolderBase holder in GetValueHolders())
        {
            // A null checks argument skips filtering and returns all seventeen holders; otherwise
            // each holder decides through IsAllowed.
            if (checks == null || holder.IsAllowed(checks))
            {
                result.Add(holder);
            }
        }
        return result;
    }

    /// <summary>Resets every value holder that the given checks do not allow.</summary>
    internal void ResetNonMatching(VersionChecks checks)
    {
        // Unlike Select, there is no null shortcut here: checks goes straight to each holder's
        // IsAllowed.
        foreach (ValueHolderBase holder in GetValueHolders())
        {
            if (!holder.IsAllowed(checks))
            {
                // Reset works on the holder object itself; the field keeps referring to the same
                // instance.
                holder.Reset();
            }
        }
    }

    private List<ValueHolderBase> GetValueHolders()
    {
        // This order is the pairing order IsEquivalentTo compares by. The list is rebuilt from the
        // current fields on every call, so it always reflects holders installed by CopyFrom.
        return new List<ValueHolderBase>
        {
            GetCredentials(),
            GetRetryPolicy(),
            GetLogging(),
            GetTimeouts(),
            GetPooling(),
            GetRouting(),
            GetHeartbeat(),
            GetCompression(),
            GetReadBuffer(),
            GetSerializer(),
            GetTracing(),
            GetWriteBuffer(),
            GetMetadata(),
            GetEncoder(),
            GetCache(),
            GetLimits(),
            GetDiagnostics()
        };
    }

    /// <summary>
    /// The getters hand out the live holder, so changes made through the returned object change
    /// these options.
    /// </summary>
    internal EmptyItem GetCredentials()
    {
        return _credentials;
    }

    /// <summary>
    /// Setters are private: outside code cannot swap a holder, only change the one it gets from a
    /// getter.
    /// </summary>
    private void SetCredentials(EmptyItem value)
    {
        _credentials = value;
    }

    internal NegatedFilter GetRetryPolicy()
    {
        return _retryPolicy;
    }

    private void SetRetryPolicy(NegatedFilter value)
    {
        _retryPolicy = value;
    }

    internal FastRetryPolicy GetLogging()
    {
        return _logging;
    }

    private void SetLogging(FastRetryPolicy value)
    {
        _logging = value;
    }

    internal LongCachePolicy GetTimeouts()
    {
        return _timeouts;
    }

    private void SetTimeouts(LongCachePolicy value)
    {
        _timeouts = value;
    }

    internal PoolingOptions2 GetPooling()
    {
        return _pooling;
    }

    private void SetPooling(PoolingOptions2 value)
    {
        _pooling = value;
    }

    internal DefaultProfile GetRouting()
    {
        return _routing;
    }

    private void SetRouting(DefaultProfile value)
    {
        _routing = value;
    }

    internal DefaultTypedValue GetHeartbeat()
    {
        return _heartbeat;
    }

    private void SetHeartbeat(DefaultTypedValue value)
    {
        _heartbeat = value;
    }

    internal TypedValue GetCompression()
    {
        return _compression;
    }

    private void SetCompression(TypedValue value)
    {
        _compression = value;
    }

    internal IntegerSetting GetReadBuffer()
    {
        return _readBuffer;
    }

    private void SetReadBuffer(IntegerSetting value)
    {
        _readBuffer = value;
    }

    internal ItemFilter GetSerializer()
    {
        return _serializer;
    }

    private void SetSerializer(ItemFilter value)
    {
        _serializer = value;
    }

    internal ProtectedPathRule GetTracing()
    {
        return _tracing;
    }

    private void SetTracing(ProtectedPathRule value)
    {
        _tracing = value;
    }

    internal IntegerSetting GetWriteBuffer()
    {
        return _writeBuffer;
    }

    private void SetWriteBuffer(IntegerSetting value)
    {
        _writeBuffer = value;
    }

    internal TextValue GetMetadata()
    {
        return _metadata;
    }

    private void SetMetadata(TextValue value)
    {
        _metadata = value;
    }

    internal ExpressionMatcher GetEncoder()
    {
        return _encoder;
    }

    private void SetEncoder(ExpressionMatcher value)
    {
        _encoder = value;
    }

    internal EnabledRule GetCache()
    {
        return _cache;
    }

    private void SetCache(EnabledRule value)
    {
        _cache = value;
    }

    internal DefaultFilter GetLimits()
    {
        return _limits;
    }

    private void SetLimits(DefaultFilter value)
    {
        _limits = value;
    }

    internal DefaultSchemaRule GetDiagnostics()
    {
        return _diagnostics;
    }

    private void SetDiagnostics(DefaultSchemaRule value)
    {
        _diagnostics = value;
    }
}
