namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// Address validation and suggestions (interface name "AddressValidate").
    /// </summary>
    public interface AddressValidationInterface : ExternalServiceInterface
    {
    }
}
