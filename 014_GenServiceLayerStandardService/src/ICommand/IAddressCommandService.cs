namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Service contract of AddressCommandService, which declares no operations; UnityConfig registers the pair.
    /// </summary>
    public interface IAddressCommandService
    {
    }
}
