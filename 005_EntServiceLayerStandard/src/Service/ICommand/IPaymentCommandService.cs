/*
 * Declares the payment and cart contract. It covers creating carts, pushing and removing invoices,
 * running card and web payments, and writing payment tables. It also covers generating credentials
 * after payment, cancelling or backing out payments, and cleaning old carts. Most members take a
 * SessionContext, and many report through AppErrors, some via ref arguments that the caller must
 * assign first. initPayment has five overloads that differ in whether one fee DTO or a list is
 * passed, and whether miscellaneous fee or permit identifiers are added.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Vo.Enterprise;
namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IPaymentCommandService
    {

        int createNewCart(SessionContext context, EntInvoiceDto entInvoiceDto, List<MvInvPayDto> mvInvPayDtos, string userId, string locId, string workstationId, int payerCan
       , string userType, string officeId);

        void addInvoiceToCart(List<EntInvoiceDto> cartInvoiceDtos, int cartId, SessionContext context);

        /// <summary>
        /// Unlike addInvoiceToCart it takes an AppErrors; since it is not ref, the method cannot
        /// give the caller a different AppErrors object.
        /// </summary>
        void removeInvoiceToCart(List<EntInvoiceDto> cartInvoiceDtos, int cartId, SessionContext context, AppErrors error);

        void payInvoiceInCart(List<EntInvoiceDto> cartInvoiceDtos, SessionContext context, int payerCan);

        /// <summary>
        /// Receives the whole payment state in one call, including escrow lists and lock, cart, fee
        /// distributions, invoices, adjustments, refund, and payment plan tuples. The tuple slots
        /// are told apart only by type and order, so caller and implementation must agree on that
        /// order. The last three parameters are optional; when omitted, both flags are false and
        /// lcsCreditCardDto is null.
        /// </summary>
        AppErrors insertUpdatePaymentTables(MvFinPayDto mvFinPayDto, List<MvFinPayMethodDto> mvFinPayMethodDtos, MvFinPayMethodDto payMethodDtoForEscrow,
            List<MvCustCrEscrowDto> escrowDto, MvCustEscrLckDto releaseLockDto, MvCartDto cartDto, int lockedEscrowNo, decimal totAmtDue, SessionContext context,
            List<MvTransFeeDistDto> srvcTransFeeDistList, List<EntInvoiceDto> invoiceList, List<MvInvAdjDto> mvInvAdjDtos, Dictionary<string, decimal> escrowMap, decimal totolAmtDueUs
            , McsRefundTransDto refundTransDto, List<MvCustCrEscrowDto> prepaidEscreowDtos, AppErrors appErrorsForTitle, List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>> updatePaymentPlanwithCredits, Boolean isCreditCardpayment = false, List<Utility.Standard.Dto.UIC.LCS.LcsCreditCardDto> lcsCreditCardDto = null, Boolean isICCBatchProcess = false);

        /// <summary>
        /// cartId, can and invoiceNo arrive as strings, unlike the int ids elsewhere in this
        /// interface, so validation sees the raw input.
        /// </summary>
        AppErrors validateInvSearch(string cartId, string can, string invoiceNo, DateTime invStartDt, DateTime invEndDt, string name, string name2, string userId, bool allTransFlag, string firstName, string lastName, SessionContext context);
        /// <summary>
        /// depInvId and PayAmt are optional, and PayAmt is passed as text rather than as a decimal.
        /// </summary>
        int pushInvoiceToCart(int sessionNbr, int invoiceNbr, int can, string locId, string workstationId, string userId, string progArea, string srvcTransType, string createNewCartStatus, string vin, string plateNbr, string userType, SessionContext context, int depInvId = 0, string PayAmt = "");
        /// <summary>
        /// Three bool options default to false and LastUpdUserId is optional too; to set only a
        /// later option, a caller must use named arguments.
        /// </summary>
        AppErrors generateCredentials(int invoiceNo, int finTransId, string invoiceApplicationArea, SessionContext context, int cashDraID, Boolean isICCbatchProcess = false,Boolean isFromResubmitBatch = false,Boolean Skiprecord = false, string LastUpdUserId = "");

        int insertMvWebPay(MvWebPayDto mvWebPayDto, SessionContext context);
        void updateMvWebPay(MvWebPayDto mvWebPayDto, SessionContext context);
        /// <summary>
        /// showDialogFor and cartId are ref in every overload, so callers must pass assigned
        /// variables and read back any changed cart id or dialog flag.
        /// </summary>
        AppErrors initPayment(PayButton payButton, ref bool showDialogFor,int invoiceNbr, MvSrvcTransFeeDto srvcTransFeeDto, ref int cartId, SessionContext sessionContext);
        AppErrors initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr, List<MvSrvcTransFeeDto> srvcTransFeeDtos, ref int cartId, SessionContext sessionContext);
        AppErrors initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr, MvSrvcTransFeeDto srvcTransFeeDto, ref int cartId, MiscellaneousFeeVo miscellaneousFeeVM, SessionContext sessionContext);
        AppErrors initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr, MvSrvcTransFeeDto srvcTransFeeDto, ref int cartId, short PermitYear, string PermitNbr, string PermitType, string PermitCode, SessionContext sessionContext);
        AppErrors initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr, List<MvSrvcTransFeeDto> srvcTransFeeDtos, ref int cartId, short PermitYear, string PermitNbr, string PermitType, string PermitCode, SessionContext sessionContext);

        void initPrePaidDeposit(List<MvCustCrEscrowDto> mvCustCrEscrowDtos, EntInvoiceDto entInvoiceDto, SessionContext context);
        AppErrors initEscrowToRefund(int can, string paymentType, string appType, decimal entAmt, List<int> InvoiceIds, SessionContext sessionContext);
        AppErrors prepaidBackout(int fintranId, SessionContext sessionContext);

        void deleteMvWebPay(int webPayUid);
        /// <summary>
        /// Returns counts and errors through ref arguments, the same shape as callBatchAlertService
        /// in IMAlertCommandService.
        /// </summary>
        void deleteAllCartsPreviousDate(DateTime rundate, string officeId, ref int successfulRecordCount, ref int totalRecords, ref AppErrors existingErrors, SessionContext context);

        Boolean checkOscarCreditCardSiteAvailability(String TransactionID, SessionContext context);

        CancelPaymentResponseDto CancelPaymentTitle(CancelPaymentRequestDto request);
        ResponseDto executeCartPaymentProcess(RequestDto requestDto, SessionContext sessionContext);
        void saveorUpdateData(string accountNo, string addToCartInvoiceNbr, string recieptDate, SessionContext context);
        void cartCleanup(int invoiceNo);
        Boolean updateMvWebPayChild(List<MvWebPayChildDto> mvWebPayChildDtos, MvWebPayDto mvWebPayDto);
        AppErrors OPCPaymentCollection(SessionContext context, List<MvFinPayMethodDto> paymentList,MvWebPayDto WebPayDto);

        AppErrors validateForCancellation(int cartId,int can,ref bool IsCashDrHold,SessionContext context);
        int insertMvWebPayChild(List<MvFinPayMethodDto> mvFinPayMethodDtos, int webPayUid, SessionContext context);
        /// <summary>
        /// Takes and returns arrays of the same RequestDto and ResponseDto types that
        /// executeCartPaymentProcess handles singly.
        /// </summary>
        ResponseDto[] executePaymentProcess(RequestDto[] requestDtos, SessionContext sessionContext);
        void updateUnladenPermitSuppCloseAndGenerateReport(PermitSuppDto permitSuppDto, SessionContext context, ref AppErrors errors, int cashDrawerId);
        void deleteOldCartDetails(MvCartDto mvCartDto, MvCartInvPayDto mvCartInvpayDto, SessionContext context);
        /// <summary>
        /// reportsPath and isErrorFound are ref, so paths and an error flag reach the caller
        /// besides the AppErrors result; isFromReubmitPay defaults to false.
        /// </summary>
        AppErrors CompletePostPayment(int can, int cartId, SessionContext context, ref List<string> reportsPath, ref bool isErrorFound, bool isFromReubmitPay = false);

        AppErrors cancelPayment(int cartID, bool isCartCleanUp, SessionContext context);

        /// <summary>
        /// isNotCartCleanup and deleteWholeTransaction are adjacent positional bools, so swapping
        /// them still compiles.
        /// </summary>
        AppErrors cancelPaymentForEscrow(int phxSessionNbr, int phxSrvcTransId, string userId, string workstationId, int invoiceNbr, string userLanguagePref, string ipaddress, string mainframeuserid, string officeId, bool isNotCartCleanup, bool deleteWholeTransaction, SessionContext context);
        Boolean sendEmailNotificationInCaseFail(SessionContext context, MvWebPayDto webPayDto);
        void sendReport(SessionContext context, string reportTitle, List<string> invoicePdfFiles, string mergeFilePath, ref AppErrors errors, PaymentCollectionVo payCollModel);
        void insertMcsOnMpgResponse(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context);

        McsOnMpgResponseDto getMcsOnMpgResponseDto(string TransactionId);
        Boolean updateWebPaymentForgQueryPaymentTransactionAndSettlePreAuth(SessionContext context, MvWebPayDto webPayDto);

        AppErrors cancelMPGPaymentforWebUser(MvWebPayDto mvWebPayDto, SessionContext context);
    }

}
