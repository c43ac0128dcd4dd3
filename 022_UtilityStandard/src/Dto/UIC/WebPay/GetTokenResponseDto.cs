/*
 * Holds a token with its status and error text.
 */
namespace Utility.Standard.Dto.UIC.WebPay
{
    public class GetTokenResponseDto
    {
        public string Token { get; set; }

        public string Status { get; set; }

        public string ErrorMessage { get; set; }
    }
}
