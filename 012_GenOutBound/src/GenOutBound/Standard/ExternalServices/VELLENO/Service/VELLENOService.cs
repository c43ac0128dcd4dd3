namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    /// <summary>
    /// The VELLENO vehicle-registration host (LCS messages, interface name "VELLENOService").
    /// </summary>
    public interface VELLENOService : ExternalServiceInterface
    {
    }
}
