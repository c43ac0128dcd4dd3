namespace GenOutbound.Standard.ExternalServices.SendFile.Service
{
    /// <summary>
    /// Sends a registration file to the file API (interface name "SendFile").
    /// </summary>
    public interface SendFileInterfaceService : ExternalServiceInterface
    {
    }
}
