namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// MCE customer service (interface name "CustService").
    /// </summary>
    public interface MCECustomerInterface : ExternalServiceInterface
    {
    }
}
