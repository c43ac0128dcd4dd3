/*
 * Declares two payment flows: getPreAuthRedirectInfo with SettlePreAuth, and initCpsPayment with
 * settleCpsPayment. Each settle method accepts the response type its starting method returns, so
 * that response can be passed on. setCpsClientId returns a string of the kind the Cps methods take
 * as clientId.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface IWebUserCardPaymentQueryService
    {
        McsOnMpgResponseDto getPreAuthRedirectInfo(MvWebPayDto webpayDto, SessionContext context, string appCodeForMPG);

        McsOnMpgResponseDto SettlePreAuth(McsOnMpgResponseDto mcsOnMPGResposeDto, SessionContext context, string appCodeForMPG);

        McsOnMpgResponseDto initCpsPayment(MvWebPayDto webpayDto, SessionContext context, string clientId);

        McsOnMpgResponseDto settleCpsPayment(McsOnMpgResponseDto mcsOnMpgResponse, SessionContext context, string clientId);

        string setCpsClientId(EntInvoiceDto invoiceDto, MvWebPayDto mvWebPayDto);
    }
}
