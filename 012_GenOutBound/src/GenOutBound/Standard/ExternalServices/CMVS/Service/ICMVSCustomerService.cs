namespace GenOutbound.Standard.ExternalServices.CMVS.Service
{
    /// <summary>
    /// CMVS customer service (interface name "CMVSCustomerService").
    /// </summary>
    public interface ICMVSCustomerService : ExternalServiceInterface
    {
    }
}
