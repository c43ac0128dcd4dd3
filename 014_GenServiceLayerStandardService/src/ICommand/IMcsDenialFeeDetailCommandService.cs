namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of McsDenialFeeDetailCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IMcsDenialFeeDetailCommandService
    {
    }
}
