/*
 * Declares five operations that each take an RMSRequestDto and return an RMSResponseDto, for
 * payment, deposit, cancelled payment, stored-credit-to-refund and audit details.
 */
using Utility.Standard.Dto.Rms;

namespace RMSAgent.Standard.Service
{
    public interface RMSService
    {
        public RMSResponseDto insertPaymentDetailsintoRMS(RMSRequestDto request);

        public RMSResponseDto insertDepositDetailsIntoRMS(RMSRequestDto request);

        public RMSResponseDto insertCancelPaymentDetailsIntoRMS(RMSRequestDto request);

        public RMSResponseDto insertStoredCreditToRefundDetailsToRms(RMSRequestDto request);

        public RMSResponseDto insertAuditDetailsIntoRMS(RMSRequestDto request);


    }
}
