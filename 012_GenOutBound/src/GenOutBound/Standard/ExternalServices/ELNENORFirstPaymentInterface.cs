namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// ELNENOR First payments (interface name "ELNENORFirst").
    /// </summary>
    public interface ELNENORFirstPaymentInterface : ExternalServiceInterface
    {
    }
}
