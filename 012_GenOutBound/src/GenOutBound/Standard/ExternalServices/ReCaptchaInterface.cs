namespace GenOutbound.Standard.ExternalServices
{
    /// <summary>
    /// reCAPTCHA answer check (interface name "RECAPTCHA").
    /// </summary>
    public interface ReCaptchaInterface : ExternalServiceInterface
    {
    }
}
