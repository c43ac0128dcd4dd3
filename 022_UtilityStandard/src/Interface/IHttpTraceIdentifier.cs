namespace Utility.Standard.Interface
{
    /// <summary>
    /// Used to get HTTP traceIdentifier at web application
    /// </summary>
    public interface IHttpTraceIdentifier
    {
        string Id { get; }
        string TraceId { get; }
        string SpanId { get; }
        string ParentSpanId { get; }
    }
}
