namespace GenOutbound.Standard.ExternalServices.CMVS.Service
{
    /// <summary>
    /// CMVS payment service (interface name "CMVSPaymentService").
    /// </summary>
    public interface ICMVSPaymentService : ExternalServiceInterface
    {
    }
}
