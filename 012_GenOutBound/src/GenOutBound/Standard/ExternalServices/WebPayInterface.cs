namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// Web card payments: token, payment info, redirection and void (interface name "WEBPAY").
    /// </summary>
    public interface WebPayInterface : ExternalServiceInterface
    {
    }
}
