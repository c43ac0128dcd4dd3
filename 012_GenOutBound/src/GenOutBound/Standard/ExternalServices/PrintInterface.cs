namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// Document printing (interface name "PrintDocument").
    /// </summary>
    public interface PrintInterface : ExternalServiceInterface
    {
    }
}
