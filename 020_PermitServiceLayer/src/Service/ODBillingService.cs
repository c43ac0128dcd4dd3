/*
 * Declares billing operations. An invoice is inserted for a supplement with its fees, documents,
 * attachments, permit and comments. Other calls validate a supplement against an invoice, handle
 * post-payment for monthly payments and read a supplement's attachments.
 */
#region

using GenUtil.Dto.OO;
using GenUtil.Dto.Phoenix;
using GenUtil.Util;
using System.Collections.Generic;

#endregion

namespace PermitServiceLayer.Service
{
    public interface ODBillingService
    {
        /// <summary>
        /// Returns a PrePaymentResponseDto. isFromPostPayment and IsEligibleForQueue are bool
        /// switches passed alongside the data.
        /// </summary>
        PrePaymentResponseDto insertBilling(EntInvoiceDto entInvDto,
            ODSupplementDto SuppDto, SessionContext Context, string overrideFlag, List<ODSuppFeeDto> suppFeeDtoList, List<GenUtil.Dto.McsDocumentDto> mcsDocDtoList,
            List<GenUtil.Dto.McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList, string remoteAddress,
            string programGrpInd, bool isFromPostPayment,List<McsPermitAttachmentsDto> mcsPermitAttachmentsDtos,
            ODPermitDto odPermitDto,List<GenUtil.Dto.vo.CommentDtoVO> CommentList, bool IsEligibleForQueue);

        AppErrors validate(ODSupplementDto supplementDto, PermitEntInvoiceDto entInvDto);

        /// <summary>
        /// Works from a PaymentCollectionResponseDto, a session, a caller flag and a list of ints,
        /// and returns nothing.
        /// </summary>
        void doODOWPostPaymentForMonthlyPayment(PaymentCollectionResponseDto payCollResp, SessionContext context,
            bool isCallingFromEnterprise, List<int> InvoiceArray);
        List<McsPermitAttachmentsDto> getMcsPermitAttachmentsDtoBySuppliment(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);
    }
}
