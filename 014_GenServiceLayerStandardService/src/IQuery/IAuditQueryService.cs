namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Service contract of AuditQueryService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IAuditQueryService
    {
    }
}
