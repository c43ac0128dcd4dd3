namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The PRISM census service that odowServiceLocator hands out; its implementation offers no
    /// public operation beyond construction.
    /// </summary>
    public interface ODPrismCensusService
    {
    }
}
