/*
 * Declares permit writes: inserting a permit with its client, supplement, invoice, comments,
 * documents, addresses, fees, vehicles, hazard classes and insurance, plus cancelling, updating,
 * inactivating and post-payment steps.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IPermitCommandService
    {
        /// <summary>
        /// scanDocumentsNowOrLater is a string passed in beside the data lists. Like cancel and the
        /// detailed update, this insert returns an AppErrors.
        /// </summary>
        AppErrors insertPermitDetails(EntClientDto entClientDto, PermitClientDto permitClientDto, PermitSuppDto permitSuppDto, PermitDto permitDto, EntInvoiceDto invoiceDto, List<CommentDtoVO> commentList, List<CommentDtoVO> commentListFees, List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, List<McsPmtOwnerAddrDto> mcsPmtOwnerAddrDtos, List <MvSrvcTransFeeDto > srvcTransFeeDtos, List<McsPmtVehSupDto> mcsPmtVehSupDtoList, List<McsPmtSupFeeDto> mcsPmtSupFeeDtos, List<McsPmtHazClassDto> mcsPmtHazClassDtos, List<McsPmtInsuranceDto> mcsPmtInsuranceDtos, string scanDocumentsNowOrLater,SessionContext context);
        AppErrors cancelPermitDetails(PermitDto permitDto, PermitSuppDto permitSuppDto, SessionContext context);
        /// <summary>
        /// Takes the financial transaction id and the invoice number along with the permit
        /// supplement.
        /// </summary>
        void doPermitPostPayment(int payCollFinancialTransId, PermitSuppDto permitSuppDto, SessionContext irpSessionContext,int invoiceNbr);
        void updatePermitInactive(PermitDto permitDto);
        AppErrors updatePermitDetails(EntClientDto entClientDto, PermitClientDto permitClientDto, PermitSuppDto permitSuppDto, PermitDto permitDto, EntInvoiceDto invoiceDto);
        void updatePermit(PermitDto permitDto);
    }
}
