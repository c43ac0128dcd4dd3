namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// MCE sign-in service (interface name "AuthService").
    /// </summary>
    public interface MCEAuthInterface : ExternalServiceInterface
    {
    }
}
