namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of McsIrSalestaxSmartCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IMcsIrSalestaxSmartCommandService
    {
    }
}
