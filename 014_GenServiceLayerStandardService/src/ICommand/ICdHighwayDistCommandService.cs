namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of CdHighwayDistCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface ICdHighwayDistCommandService
    {
    }
}
