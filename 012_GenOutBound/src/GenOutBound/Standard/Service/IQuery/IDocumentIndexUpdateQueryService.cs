namespace GenOutbound.Standard.Service.IQuery
{
    /// <summary>
    /// Query side of the DMS document index update; it has no operations yet.
    /// </summary>
    public interface IDocumentIndexUpdateQueryService
    {
    }
}
