namespace GenOutbound.Standard.ExternalServices.CMVS.Service
{
    /// <summary>
    /// CMVS user service (interface name "CMVSUserService").
    /// </summary>
    public interface ICMVSUserService : ExternalServiceInterface
    {
    }
}
