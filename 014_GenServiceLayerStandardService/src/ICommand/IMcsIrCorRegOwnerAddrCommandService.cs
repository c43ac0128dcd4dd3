namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of McsIrCorRegOwnerAddrCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IMcsIrCorRegOwnerAddrCommandService
    {
    }
}
