namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of PermitVehSupCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IPermitVehSupCommandService
    {
    }
}
