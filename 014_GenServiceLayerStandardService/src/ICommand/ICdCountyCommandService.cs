namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of CdCountyCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface ICdCountyCommandService
    {
    }
}
