/*
 * Declares the payment contract: a set of read-only DOCTRACK_ACTION codes, fee and payment lookups
 * by account and fleet keys, and payment validation. It also covers penalty and date calculations,
 * payment start-up, and failure records held as PhxRegFailDto. Several members pass extra results
 * back through ref parameters: editMatrix with depInvoicId, initPayment with showDialogFor and
 * getDenialInfofromIRP with fleetRin. Failure records can be built with convertToPhxRegFailDto,
 * stored with InsertInPhxRegFail and read back by account, fleet and supplement keys.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{ 
    public interface IPaymentQueryService
    {
        /// <summary>
        /// The action codes are getter-only properties rather than constants, so each
        /// implementation supplies the values and callers read them through the instance.
        /// </summary>
        string DOCTRACK_ACTION_CREDIT { get; }
        string DOCTRACK_ACTION_TRACK { get; }
        string DOCTRACK_ACTION_USED_CREDIT { get; }
        string DOCTRACK_ACTION_CANCEL { get; }
        string DOCTRACK_ACTION_REFUND { get; }
        string DOCTRACK_ACTION_DEBIT { get; }
        string DOCTRACK_ACTION_ADJUST { get; }
        string DOCTRACK_ACTION_TRANSFER { get; }
        string DOCTRACK_ACTION_ESC_ADJUST { get; }
        string DOCTRACK_ACTION_PAYFROMESCROW { get; }
        string DOCTRACK_ACTION_OVERPAYMNT { get; }
        string DOCTRACK_ACTION_ESCDEPOSIT { get; }
        string DOCTRACK_ACTION_EXTRAPREPAY { get; }
        string DOCTRACK_ACTION_BONDTRANSFERTOESCROW { get; }
        string DOCTRACK_ACTION_IFTAPREPAYTRANSFERTOESCROW { get; }
        string DOCTRACK_ACTION_IRPPREPAYTRANSFERTOESCROW { get; }
        string DOCTRACK_ACTION_SUPPPAYMENTCANCEL { get; }
        string DOCTRACK_ACTION_TAXPAYMENTCANCEL { get; }

        SuppFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// depInvoicId is ref, so it must be assigned before the call and the call can change it.
        /// The invoice ids arrive as a plain int array.
        /// </summary>
        AppErrors editMatrix(SessionContext irpSessionContext, string currSuppType, string baseJuris, string path, ref int depInvoicId, int[] inviceIds);

         int getNewPayRefId();

         /// <summary>
         /// The difference and the available credit come in as decimals alongside the payment,
         /// which keeps the money values in decimal arithmetic.
         /// </summary>
         AppErrors validate(PaymentDto paymentDto, decimal difference, decimal creditAvlbl, string fromProgram, string prepayId);


        Boolean CheckPayType(SessionContext SessionContext);
       
        /// <summary>
        /// The penalty comes back as a decimal and depends on the session and the receipt date
        /// passed in.
        /// </summary>
        decimal getLatePaymentPenalty(SessionContext SessionContext, DateTime payReceiptDate);

        /// <summary>
        /// Takes only the fleet expiry year as a short and returns a DateTime.
        /// </summary>
        DateTime gethalfyeardate(short fltExpYear);

        SecondHalfPaymentDto searchSecondHalfPaymentDto(int accountNbr, short fltNbr, short fltYear, short fltMnth, short suppNbr, string suppType);


        BatchResponse fetchNoticeReportBatch(SessionContext context, short year, short month);


        string getTvrNo(VehicleSupplementDto vehicleSupplementDto);

        PaymentDto getPaymentByRefId(int refId);

        string getOpenCartGivenCanUserId(int can, String userId);

        /// <summary>
        /// showDialogFor is ref bool, so the call can set it for the caller to read afterwards,
        /// apart from the int it returns.
        /// </summary>
        int initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr, int depInvId,
            SessionContext context);

        void InsertInPhxRegFail(PhxRegFailDto phxRegFailDto, SessionContext irpSessionContext);

        EntInvoiceDto getEntInvoicDto(int invoiceNbr);

        PhxRegFailDto convertToPhxRegFailDto(VehicleSupplementDto vehSuppDto, RegistrantDto registrantDto,
            SessionContext irpSessionContext, MvInvPayDto mvInvPayDto);
        PhxRegFailDto getPhxRegFailDto(int accountNbr, short fltNbr, short fltExpYr, short fltExpMn, short suppNo, int vehId);
        /// <summary>
        /// suppNbr is an int here, while several other members of this interface take the
        /// supplement number as a short.
        /// </summary>
        List<PhxRegFailDto> getPhxRegFailDtoListForVehicleCountOnCredetial(int accountNbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNbr);
        /// <summary>
        /// Returns a decimal and passes a second value back through ref fleetRin.
        /// </summary>
        decimal getDenialInfofromIRP(int invoiceNo, ref int fleetRin);
        PhxRegFailDto getFirstFailPhxRegFailDto(int accountNbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNbr);
        AppErrors CheckStoredCreditForBackOut(int accountNbr, int invoiceNbr, string role);
        List<PhxRegFailDto> getPhxRegFailDtoListForShipping(int accountnbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNo);

        /// <summary>
        /// Returns an untyped System.Data.DataSet for a date range and a quarter string.
        /// </summary>
        System.Data.DataSet fetchOutstandingPartialPay(DateTime fromDate, DateTime toDate, string quarter);
        decimal GetTrailerFeesCalculation(VehicleSupplementDto tempVehSupp);

        /// <summary>
        /// isError defaults to false, so callers that leave it out pass false.
        /// </summary>
        AppErrors performCashOnlyValidatoin(EntClientDto clientDto, string currencyType, SessionContext context, bool isError = false);
    }
}
