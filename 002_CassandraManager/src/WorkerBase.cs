/*
 * Abstract worker whose subclasses implement RunAsync. It only stores a row producer and a
 * fetch-done handler through plain getters and setters.
 */
using System.Threading.Tasks;

internal abstract class WorkerBase
{
    private RowProducer sink;

    private FetchDoneHandler source;

    internal abstract Task RunAsync();

    internal RowProducer GetSink()
    {
        return sink;
    }

    internal void SetSink(RowProducer value)
    {
        sink = value;
    }

    internal FetchDoneHandler GetSource()
    {
        return source;
    }

    internal void SetSource(FetchDoneHandler value)
    {
        source = value;
    }
}
