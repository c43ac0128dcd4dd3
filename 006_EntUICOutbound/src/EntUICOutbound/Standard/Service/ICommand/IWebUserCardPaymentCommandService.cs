/*
 * Declares the web card-payment contract built around McsOnMpgResponseDto: updating and querying a
 * payment transaction, getting a refund for a cancellation, and crediting or voiding a payment.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.ICommand
{
    public interface IWebUserCardPaymentCommandService
    {
        McsOnMpgResponseDto updateQueryPaymentTransaction(McsOnMpgResponseDto mcsOnMpgResponseDto, string appCodeForMPG);
        AppErrors getRefundForMPGCancellation(McsOnMpgResponseDto request, SessionContext context, string programCode, string appCodeForMPG);
        McsOnMpgResponseDto queryCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId);
        /// <summary>
        /// Returns AppErrors like getRefundForMPGCancellation, while voidCpsPayment returns nothing
        /// and so reports no outcome through its return value.
        /// </summary>
        AppErrors creditCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId);
        void voidCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId);

    }
}
