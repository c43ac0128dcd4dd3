/*
 * Declares the payment query contract for carts, invoices, escrow and prepaid credit, web and card
 * payments, cash drawers and payment reports. Lookups mostly key on a cart ID, an account number
 * (can), a pay reference ID or a financial transaction ID, and return DTO lists or DataSets.
 * Validation members return AppErrors, except validateRecordForCancel, which returns a CelticMap.
 * Paged searches take a current index with a sort expression and direction and pass the row total
 * back through a ref int. Several members carry default parameter values, and a call made through
 * this interface binds the defaults declared here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery {
    public interface IPaymentQueryService {
        /// <summary>
        /// Resolves a cart from the account number and user ID pair and returns its ID as an int.
        /// </summary>
        int getCartIdGivenCanUserId(int can, string userId);

        List<EntInvoiceDto> getMvInvoiceDtosGivenCartId(int cartId, SessionContext context);

        List<EntInvoiceDto> getMvInvoiceDtos(int cartId, int can, int invoiceNo, DateTime invBegDt, DateTime invEndDt,
            string invStat, string userId, bool allTransactionFlag, string name, string name2, string firstName,
            string lastName, SessionContext context);

        /// <summary>
        /// Needs both the cart ID and the pay reference ID; getPayRefIdGivenCartId below yields the
        /// second from the first.
        /// </summary>
        CelticMap getPaymentMapGivenCartId(int cartId, int payRefId, List<string> paymentTypes, string cmvsFunction,
            SessionContext context);

        int getPayRefIdGivenCartId(int cartId);
        List<MvFinPayMethodDto> getPaymentListByFinTransId(int payRefId);
        List<MvWebPayDto> getWebPaymentByPayRefNbr(int payRefId);
        List<FeeOverrideVO> ForFeesOverrideGrid(int invId);
        MvCdReconDto getReconDtoForChDrId(int cashDrawerId);

        AppErrors validateInitialize(SessionContext context, string firstName, string LastName);

        /// <summary>
        /// Checks a checkout from the cart's invoice DTOs, the delivery type and value, and the
        /// receipt date, and reports the outcome as AppErrors.
        /// </summary>
        AppErrors validatePay(string userId, string payerCan, string userType, string deliveryType,
            List<EntInvoiceDto> cartInvoiceDtos, string deliveryVal, SessionContext context, DateTime recieptDt);

        MvWebPayDto getMvWebPayDto(int webPayUid);
        /// <summary>
        /// Overloaded with the later validatePayPageForRefund: this form takes two store-credit
        /// flags, while the other takes an overpayment-for string.
        /// </summary>
        AppErrors validatePayPageForRefund(int can, bool storeCreditCa, bool storeCreditUs, string userName);
        /// <summary>
        /// Overloaded with getMvCustCrEscrowDtos(int, List&lt;string&gt;); this form takes separate
        /// payment-type lists, one suffixed Ca and one suffixed Us.
        /// </summary>
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtos(int can, List<string> paymentTypesCa, List<string> paymentTypesUs);
        /// <summary>
        /// Returns a decimal total for one cart, limited by the currency-type string, so each
        /// currency needs its own call.
        /// </summary>
        decimal getTotalPaidAmount(int cartId, string currencyType);
        List<EntInvoiceDto> getMcsPaidInvoiceDtosGivenCartId(int cartId);

        /// <summary>
        /// The client DTO type is written with its full namespace, which fixes it to the Enterprise
        /// type even though other DTO namespaces are also imported.
        /// </summary>
        AppErrors validatePrepaid(int can, string appType, string fullAppType,
            Utility.Standard.Dto.Enterprise.EntClientDto entclientDto);

        List<MvFinPayMethodDto> getMvFinPayDtos(int finTranId);
        SupplementDto getSuppDtoFprPaymentReport(int accountNo, string invoiceNo);

        DataSet getDatasetForPaymentReport(int finTranId, int currentindex, string sortExpression,
            SortDirection SortDirection, ref int totalCount);

        /// <summary>
        /// When a call through this interface omits the sort arguments, the defaults declared here
        /// apply: sort text "C.CART_ID" in descending order.
        /// </summary>
        List<PostPaymentSearchDto> getPostPaymentDtosSearch(PostPaymentSearchDto postPaymentDto,
            List<string> supplemntStatus, List<string> taxreturnStatus, SessionContext context,
            string SortExpression = "C.CART_ID", SortDirection SortDirection = SortDirection.Descending);

        AppErrors validateForCartRemove(List<EntInvoiceDto> entInvoiceDto);
        List<MvFinPayMethodDto> getMvFinPayMethodDtos(int finTransId);
        List<ListItemVo> getPayTypeDescForPrepaidList(SessionContext context);
        List<CdPayTypeDto> getPayTypeDescForPrepaid(SessionContext context);
        DataSet getDSForPrepaidAcc(DateTime frmDt, DateTime toDt, string escrowType, int accNo);
        DataSet getDSForPrepaidAccDetail(DateTime frmDt, DateTime toDt, string escrowType, int accNo);
        DataSet getDSForPrepaidAccDailySummary(DateTime frmDt, DateTime toDt, string escrowType);
        List<MvDepositDto> getDepositefinalabystartDateEndDateLocid(DateTime startDate, DateTime endDate, string locId, string reportByOption);
        List<MvCustCrEscrowDto> getCanclePrePaidDtos(int accountNo, string applicationType, List<string> PaymentTypes);
        decimal getApplicationEscrow(int accountNo, string applicationType);

        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int accNo, List<string> appTypes,
            List<int> InvoiceIds, List<string> paymentTypes, string availability, bool considerCurrAmtF);

        MvFinPayDto getMvFinPayDto(int finTransId);
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtos(int accountNo, List<string> PaymentList);

        /// <summary>
        /// This is a paged escrow history. currentindex, sortExpression, sortDirection and count
        /// shape the page, and totalCount is passed back by ref.
        /// </summary>
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosForHist(int accountNo, List<string> paymentList, int currentindex,
            string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        DataSet getDetailFromMcsIrSup(int invoiceNbr);
        DataSet getDetailFromMcsInvoice(int invoiceNbr);
        DataSet getDetailFromMcsIrSupfEE(int accNo, int flNbr, int supNbr);
        SupplementDto getSupplementDto(int invoiceId);
        List<MvWebPayDto> getMvWebPayDtoListByFinTransId(int finTransId);

        List<PostPaymentSearchDto> getOOPostPaymentDtosSearch(
            PostPaymentSearchDto postPaymentDto);

        MvFinPayDto getMvFinPayDtoByPayRefId(int payRefId);
        bool IsCartInsertedIntoRMS(int cartId, string requestType);
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByFinalcialTransId(int finTransId);

        /// <summary>
        /// The parameter named finTransId holds a list of pay-method DTOs, not an ID. It goes in
        /// with one US pay method and a cart ID, and a pay-method list comes back.
        /// </summary>
        List<MvFinPayMethodDto> getInvPayMethodList(List<MvFinPayMethodDto> finTransId,
            MvFinPayMethodDto mvFinPayMethodDtoUs, int CartId);

        List<MvCustCrEscrowDto> getMvCustCrEscrowDtoListByTransDtAndEscrowReaon(DateTime transDt,
            string escrowReason);

        /// <summary>
        /// fetchEntInvoiceDto defaults to false for calls through this interface that leave it out.
        /// </summary>
        MvCustCrEscrowDto getCartIdAndInvId(MvCustCrEscrowDto mvCustCrEscrowDto, bool fetchEntInvoiceDto=false);
        List<MvInvPayDto> getInvoicePayUsingPayRefId(int payRefId);

        /// <summary>
        /// This is the widest validator. It takes the totals, escrow credit, amount due, change,
        /// overpayment and net paid, the payment lists, the delivery choices, the invoices and the
        /// cart, and returns one AppErrors.
        /// </summary>
        AppErrors validatePayPage(string currencyType, decimal totPaymentAmt, decimal escrowCredit, decimal totAmtDue,
            List<MvFinPayMethodDto> paymentList, SessionContext context, bool consumeEscFlag,
            string receiptDelPrinterTyp, string receiptDelFax, string credDelPrinterTyp, string credDelFax,
            string deliveryType, string deliveryVal, List<MvFinPayMethodDto> escrowPaymentTypeAmountList,
            Dictionary<string, string> paymentTypeMap, List<InvoiceReportVO> invoiceVOs, decimal changeAmount,
            decimal overPayAmt, decimal netAmtPaid, int accountNo, string invoiceApplicationArea,
            MvCartDto mvCartDto, bool isCCECheckBtn, bool creditCardpaymentdone, bool isNegativeEsc);
        AppErrors validatePayPageForRefund(int can, string overpaymentfor, string userName);
        List<MvCustCrEscrowDto> getMvCustCrEscrowListByInvId(int invId);
        List<MvWebPayDto> getMvWebPayDtosByAuthCode(string AuthCode);

        /// <summary>
        /// This DataSet overload of getPostPaymentDtosSearch is picked by its parameter list. It
        /// pages with CurrentIndex and BlockSize and returns the total through ref totalCount, and
        /// isFromPostPayment defaults to false.
        /// </summary>
        DataSet getPostPaymentDtosSearch(SessionContext context, int CurrentIndex, int BlockSize, string SortExpression,
            SortDirection SortDirection, PostPaymentSearchDto postPaymentDto, List<string> supplementStatus, ref int totalCount,
            bool isFromPostPayment=false);

        List<EntInvoiceDto> getEntInvDtosFromGrid(string addToCartInvoiceNbr, SessionContext irpSessionContext);

        /// <summary>
        /// The types here chain together: the grid-row string becomes PaymentVo objects,
        /// getpaymentList turns those into pay-method DTOs, and getPaymentTypeMap turns the DTOs
        /// into a string-to-string map.
        /// </summary>
        List<PaymentVo>  GetRowsFromgvPaymentTypeGrid(String getPayTypeGridRows);
        /// <summary>
        /// Returns nothing, so its output must land in the objects passed in; its last two
        /// parameters have defaults.
        /// </summary>
        void setAllPayTypesUs(List<PaymentVo> paymentVos, PaymentCollectionVo payCollModel, SessionContext context, string countryCode, bool addCreditCardToGridToBind4InternalUser=false, string selectedValue="");
        List<MvFinPayMethodDto> getpaymentList(List<PaymentVo> paymentList);
        Dictionary<string, string> getPaymentTypeMap(List<MvFinPayMethodDto> paymentTypeList);
        /// <summary>
        /// Returns nothing and takes many DTOs and collections. In updatePaymentPlanwithCredits,
        /// System.Tuple with eight type arguments requires the eighth to be a tuple, so the last
        /// two ints are read through Rest.Item1 and Rest.Item2. isICCbatchProcess defaults to
        /// false.
        /// </summary>
        void fillPaymentDtos(SessionContext context, List<MvCustCrEscrowDto> escrowDto, MvCartDto cartDto,
            MvCustEscrLckDto releaseLockDto, MvFinPayMethodDto payMethodForEscrow,
            List<MvTransFeeDistDto> srvcTransFeeDistList, List<EntInvoiceDto> invoiceList,
            List<MvInvAdjDto> mvInvAdjDtos, MvFinPayDto finPayment, Dictionary<string, decimal> escrowMap,
            List<MvFinPayMethodDto> paymentList, McsRefundTransDto refundTransDto,
            List<MvCustCrEscrowDto> prepaidEscreowDtos, PaymentCollectionVo payCollModel, List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>> updatePaymentPlanwithCredits,bool isICCbatchProcess=false);
        AppErrors ValidateCashDrawerforThresholdAmount(SessionContext context);

        /// <summary>
        /// Takes an AppErrors as input and also returns one. Its other values nearly match
        /// validatePayPage, but mvCartDto comes last, after the two flags.
        /// </summary>
        AppErrors validateCardPaymt(string currencyType, AppErrors errors, decimal totPaymentAmt, decimal escrowCredit,
            decimal totAmtDue, List<MvFinPayMethodDto> paymentList, SessionContext context, bool consumeEscFlag,
            string receiptDelPrinterTyp, string receiptDelFax, string credDelPrinterTyp, string credDelFax,
            string deliveryType, string deliveryVal, List<MvFinPayMethodDto> escrowPaymentTypeAmountList,
            Dictionary<string, string> paymentTypeMap, List<InvoiceReportVO> invoiceVOs, decimal changeAmount,
            decimal overPayAmt, decimal netAmtPaid, int accountNo, string invoiceApplicationArea, bool isCCECheckBtn,
            bool isNegativeEscrow, MvCartDto mvCartDto);

        MvCustCrEscrowDto getPrepaymentDetail(int accountNo, int prepaySession);

        List<MvCustCrEscrowDto> getPrepaymentDetails(int accountNo, int prepaySession);

        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosAll(int accountNo);

        /// <summary>
        /// Checks an amount against a prepayment for an account, payment session and invoice, and
        /// reports the outcome as AppErrors.
        /// </summary>
        AppErrors checkPrepaymentBal(int accNo, int paySessionNbr, decimal amount, int invNbr);

        List<MvWebPayChildDto> getMvWebPayChildDto(int webPayUid);

        MvCustCrEscrowDto getMvCustCrEscrowForPrePayment(int can, int sessionId, string escrowReason,
            string apptype);

        DataSet getDSForUnusedEscrowReport(string appType);
        MvWebPayDto getMvWebPayChildDtoUsingToken(string token);
        /// <summary>
        /// Takes a DateTime and returns the date as a string.
        /// </summary>
        string getDateForIFTACrdtRemove(DateTime date);
        decimal getFloatAmt(int reconId, string pay_type);
        /// <summary>
        /// Takes the same account and user pair as getCartIdGivenCanUserId, but returns a string
        /// rather than an int.
        /// </summary>
        string getOpenCartGivenCanUserId(int can, string userId);
        MvWebPayDto getWebPayDetailForCartInvoice(int cartId);
        MvWebPayDto getDeclinedWebPayDetailForCartInvoice(int cartId);
        List<MPaymentHistDto> GetPaymentHistory(int accountNbr);
        List<MvWebPayDto> GetWebPaymentByFinancialTransId(int finTransId);
        List<FeeCodeDistibutionVO> getFeeTypeListFromFinancialTrans(int finTransId);

        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByCanAppType(int can, string appType);

        AppErrors validateBusinessDayCashDrawer(string userId, string locationId, SessionContext context);

        /// <summary>
        /// Takes the user ID alone and returns the whole cart DTO rather than an ID.
        /// </summary>
        MvCartDto getOpenCartGivenUserId(string userId);

        List<MvCustCrEscrowDto> getPrepaidEscrowDto(int can, string paymentType, string appType,
            List<int> sessionId);

        /// <summary>
        /// Returns a CelticMap, the same result type as validateRecordForCancel.
        /// </summary>
        CelticMap searchPayment(PaymentSearchVo paySearchVO, SessionContext context);
        CelticMap validateRecordForCancel(int cartID, string applicationType);
        List<PostPaymentSearchDto> executeResubmitPaidTransaction(); 
        CashDrawerTransReportCartDetailVO fillCartDetailPopup(int cartId, string paymentType, string userLanguagePref);

        /// <summary>
        /// The status and application-type filters are string arrays. isDataFound and totalCount
        /// are ref parameters, so the implementation can write both back.
        /// </summary>
        DataSet getCreditCardPaymentReportData(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID,
            string creditCardMaskNBR, string[] paymentStatus, string authorizationNo, string[] appType,
            decimal ccAmount, int invoiceNo,string ElecDevType, ref bool isDataFound,
            SessionContext sessionContext, int cartId, int CurrentIndex, string SortExpression,
            SortDirection sortDirection, ref int totalCount, int maxLimitForExportData);
        /// <summary>
        /// Like the credit-card report, this takes an export limit and returns its total by ref.
        /// </summary>
        DataSet getDSForPrepaidDepositReport(DateTime fromDate, DateTime toDate, string appType, int accountNo,
            ref int totalCount, int MaxLimitForExportData);
    }
}
