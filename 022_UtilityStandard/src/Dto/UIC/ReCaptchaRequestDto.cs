/*
 * Carries one reCAPTCHA response token as a string for verification.
 */
namespace Utility.Standard.Dto.UIC
{
    public class ReCaptchaRequestDto
    {
        public string ENCODED_RESPONSE { get; set; }
    }
}
