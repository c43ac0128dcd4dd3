namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of CdWeighLocationCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface ICdWeighLocationCommandService
    {
    }
}
