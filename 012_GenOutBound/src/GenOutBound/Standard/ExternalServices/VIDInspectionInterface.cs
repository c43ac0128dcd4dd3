namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// VID inspection look-up (interface name "VIDInspection").
    /// </summary>
    public interface VIDInspectionInterface : ExternalServiceInterface
    {
    }
}
