/*
 * Declares an internal contract of four calls: token, payment info, redirection URL and void
 * payment. Each takes a UICMasterDto and a SessionContext with its own request DTO and returns a
 * matching response DTO.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.WebPay;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.WebPay.Service.Impl.ProxyService
{
    interface WebPayClientService
    {
        GetTokenResponseDto GetWebPaymentToken(UICMasterDto uicMasterDto, GetTokenRequestDto tokenRequestDto, SessionContext context);

        GetPaymentInfoResponseDto GetPaymentInfo(UICMasterDto uicMasterDto, GetPaymentInfoRequestDto paymentInfoRequestDto, SessionContext context);

        GetRedirectionUrlResponseDto GetRedirectionUrl(UICMasterDto uicMasterDto, GetRedirectionUrlRequestDto redirectionUrlRequestDto, SessionContext context);

        VoidPaymentResponseDto VoidPayment(UICMasterDto uicMasterDto, VoidPaymentRequestDto voidPaymentRequestDto, SessionContext context);
    }
}
