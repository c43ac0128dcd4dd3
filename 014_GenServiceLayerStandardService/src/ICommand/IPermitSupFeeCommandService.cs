namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of PermitSupFeeCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IPermitSupFeeCommandService
    {
    }
}
