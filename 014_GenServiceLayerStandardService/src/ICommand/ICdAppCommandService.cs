namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of CdAppCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface ICdAppCommandService
    {
    }
}
