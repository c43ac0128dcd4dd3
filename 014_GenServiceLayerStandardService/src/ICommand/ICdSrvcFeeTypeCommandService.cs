namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of CdSrvcFeeTypeCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface ICdSrvcFeeTypeCommandService
    {
    }
}
