namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// Document management: scan queue upload, scan queue update, document download (interface name "DMS").
    /// </summary>
    public interface DMSInterface : ExternalServiceInterface
    {
    }
}
