namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// VIN decoding (interface name "VINDecoder").
    /// </summary>
    public interface VinDecoderInterface : ExternalServiceInterface
    {
    }
}
