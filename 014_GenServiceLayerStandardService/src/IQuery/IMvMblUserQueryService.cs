namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Service contract of MvMblUserQueryService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IMvMblUserQueryService
    {
    }
}
