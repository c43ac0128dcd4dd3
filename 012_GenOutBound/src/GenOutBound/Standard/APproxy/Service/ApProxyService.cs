using GenOutbound.Standard.ExternalServices;

namespace GenOutbound.Standard.APproxy.Service
{
    /// <summary>
    /// Accounts-payable proxy (interface name "APSERVICE"): refund payments sent to AP.
    /// </summary>
    public interface ApProxyService : ExternalServiceInterface
    {
    }
}
