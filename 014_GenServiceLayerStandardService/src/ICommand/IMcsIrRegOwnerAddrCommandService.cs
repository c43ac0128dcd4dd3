namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of McsIrRegOwnerAddrCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IMcsIrRegOwnerAddrCommandService
    {
    }
}
