namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// CVIEW/PRISM carrier and vehicle look-ups (interface name "CVIEW").
    /// </summary>
    public interface CviewInterface : ExternalServiceInterface
    {
    }
}
