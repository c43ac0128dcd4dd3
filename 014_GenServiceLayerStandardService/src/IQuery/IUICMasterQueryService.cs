namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Service contract of UICMasterQueryService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IUICMasterQueryService
    {
    }
}
