/*
 * Declares the payment contract for IRP supplements. It has get-only string properties for
 * document-track actions, plus operations to start and post a payment, assign TVRs, set the appeal
 * release date, delete supplement fees and add a payment to a cart. Most operations take a
 * SessionContext. Several return AppErrors, and several pass cart, invoice or response values by
 * ref so the caller's own variables can be replaced.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;  
using System.Collections.Generic;
namespace IRPServiceLayer.Standard.Service.ICommand
{
  /// <summary>
  /// Implementations must match each signature exactly. When a call goes through this interface,
  /// the default values declared here for optional parameters are the ones the caller gets.
  /// </summary>
  public interface IPaymentCommandService
  {
    #region Document Track -Action
    /// <summary>
    /// Credit
    /// </summary>
    string DOCTRACK_ACTION_CREDIT { get; }

    /// <summary>
    /// *Track;
    /// </summary>
    string DOCTRACK_ACTION_TRACK { get; }

    /// <summary>
    /// UsedCredit;
    /// </summary>
    string DOCTRACK_ACTION_USED_CREDIT { get; }

    /// <summary>
    /// cancel;
    /// </summary>
    string DOCTRACK_ACTION_CANCEL { get; }

    /// <summary>
    /// refund
    /// </summary>
    string DOCTRACK_ACTION_REFUND { get; }

    /// <summary>
    /// debit
    /// </summary>
    string DOCTRACK_ACTION_DEBIT { get; }

    /// <summary>
    /// adjust
    /// </summary>
    string DOCTRACK_ACTION_ADJUST { get; }

    /// <summary>
    ///  transfer
    /// </summary>
    string DOCTRACK_ACTION_TRANSFER { get; }

    /// <summary>
    /// R
    /// </summary>
    string DOCTRACK_ACTION_ESC_ADJUST { get; }

    /// <summary>
    /// N->R
    /// </summary>
    string DOCTRACK_ACTION_PAYFROMESCROW { get; }

    /// <summary>
    /// overpayment process into N Credit H 301
    /// </summary>
    string DOCTRACK_ACTION_OVERPAYMNT { get; }

    /// <summary>
    /// Refferd as N Deposit
    /// </summary>
    string DOCTRACK_ACTION_ESCDEPOSIT { get; }

    /// <summary>
    /// extra prepayment for allowed fees or mileage lines.
    /// </summary>
    string DOCTRACK_ACTION_EXTRAPREPAY { get; }

    /// <summary>
    /// These three get-only properties have no summary. Like the members above, code holding the
    /// interface can read each action value but cannot assign it.
    /// </summary>
    string DOCTRACK_ACTION_BONDTRANSFERTOESCROW { get; }

    string DOCTRACK_ACTION_IFTAPREPAYTRANSFERTOESCROW { get; }

    string DOCTRACK_ACTION_IRPPREPAYTRANSFERTOESCROW { get; }

    /// <summary>
    /// Action Document Track table column value for cancel payment of one or more supplement.
    /// </summary>
    string DOCTRACK_ACTION_SUPPPAYMENTCANCEL { get; }

    /// <summary>
    /// Action Document Track table column value for Tax Only cancel process.
    /// </summary>
    string DOCTRACK_ACTION_TAXPAYMENTCANCEL { get; }
    #endregion

    /// <summary>
    /// netDue is decimal, so amounts keep exact decimal fractions. Fee data arrives in two shapes:
    /// SuppFeeDtos as an array and mvSrvcTransFeeDtoList as a List.
    /// </summary>
    PrePaymentResponseDto IrpInitpayment(SupplementDto supplementDto, SuppFeeDto[] SuppFeeDtos, SessionContext SessionContext, DateTime rcptDate, bool isCallingFromEnterprise, Dictionary<string, int> enterpriseData, decimal netDue, string setAppealFlg, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList);

    /// <summary>
    /// noOfDay and TAType are strings, so a day count reaches the implementation as text. The
    /// outcome comes back through the returned AppErrors.
    /// </summary>
    AppErrors updateRegistrantDtoForTvr(SessionContext irpSessionContext, string noOfDay, VehicleSupplementDto vehicleSupplementDto, SupplementDto supplementDto, EntClientDto entdto, FleetDto fleetDto, string TAType);

    /// <summary>
    /// Returns nothing, so the caller gets no result value. invoiceNo is a string here, while
    /// doPostPayment takes its invoice number as an int.
    /// </summary>
    void doIrpPostPayment(int payCollFinancialTransId, SupplementDto supplementDto, SessionContext SessionContext, string invoiceNo, int cashDrID);

    /// <summary>
    /// context defaults to null, so callers may omit it, and an implementation can receive a null
    /// SessionContext.
    /// </summary>
    void updatePhxRegFailDto(PhxRegFailDto phxRegFailDto, SessionContext context = null);

    /// <summary>
    /// The only inputs are the session and a translogType string, and nothing is returned.
    /// </summary>
    void insertRegLatePayAmnt(SessionContext context, string translogType);

    /// <summary>
    /// Delete supplement fee from svr_supp_fees_t table.
    /// </summary>
    /// <param name="accountNumber">Account number.</param>
    /// <param name="fleetNumber">Fleet number.</param>
    /// <param name="fleetExpYear">Fleet expiration year.</param>
    /// <param name="fleetExpMonth">Fleet expiration month.</param>
    /// <param name="suppNo">Supplement number.</param>
    /// <param name="feeType">Supplement fee type ('RF' or 'LF').</param>
    /// <returns>Count of deleted records.</returns>
    int deleteSupplementFee(int accountNumber,
                            short fleetNumber,
                            short fleetExpYear,
                            short fleetExpMonth,
                            short suppNo,
                            string feeType);


    /// <summary>
    /// All three flags, isAppealSet, paymentplan and isNegEscr, are required alongside the release
    /// date. Problems come back as AppErrors.
    /// </summary>
    AppErrors setReleaseAppealDt(bool isAppealSet, SessionContext context, DateTime appealReleaseDt, bool paymentplan, bool isNegEscr);

    /// <summary>
    /// vehSupDtoFromReprintArray passes several vehicle supplements at once.
    /// updateRegistrantDtoForTvr, by contrast, takes a single VehicleSupplementDto with the same
    /// noOfDay and TAType strings.
    /// </summary>
    AppErrors assignTvr(SessionContext SessionContext, string noOfDay, string TAType, VehicleSupplementDto[] vehSupDtoFromReprintArray);

    /// <summary>
    /// Returns a bool rather than AppErrors. Skiprecord is optional and is false when the caller
    /// leaves it out.
    /// </summary>
    bool doPostPayment(SessionContext irpSessionContext, int invoiceNbr, int finTransId, int cashDrID, bool Skiprecord = false);

    /// <summary>
    /// Takes a PrePaymentResponseDto by value and also returns one, so the result may be a
    /// different instance from the one passed in. paymentType defaults to "FP" when omitted.
    /// </summary>
    PrePaymentResponseDto InitPayment_Proceed(SessionContext context,
                                                                AppErrors AppErrors,
                                                                DateTime paymentReceiptDt,
                                                                string serviceLocation,
                                                                string mailingFlag,
                                                                string electronicDeliveryType,
                                                                string faxNo,
                                                                string emailId,
                                                                decimal netAmountDue,
                                                                decimal cmvFee,
                                                                string elecDelDetails,
                                                                string batchCredF,
                                                                PrePaymentResponseDto prePaymentResponse,
                                                                string paymentType = "FP");

    /// <summary>
    /// depInvId is ref, so the implementation can write a value back into the caller's variable as
    /// well as return AppErrors.
    /// </summary>
    AppErrors InitPayment_Validate(SessionContext context, ref int depInvId);

    /// <summary>
    /// cartId and prePaymentResponse are both ref, so the caller's cart id and response object can
    /// be replaced. Apart from the AppErrors argument, the inputs repeat those of
    /// InitPayment_Proceed, with isProceed, showDialogForNewCart, depInvId and invoiceNbr added.
    /// </summary>
    AppErrors InitPayment_ProceedAndAddToCart(bool isProceed,
                                                                SessionContext context,
                                                                ref int cartId,
                                                                DateTime paymentReceiptDt,
                                                                decimal netAmountDue,
                                                                bool showDialogForNewCart,
                                                                int depInvId,
                                                                string serviceLocation,
                                                                string mailingFlag,
                                                                string electronicDeliveryType,
                                                                int invoiceNbr,
                                                                string faxNo,
                                                                string emailId,
                                                                decimal cmvFee,
                                                                string elecDelDetails,
                                                                string batchCredF,
                                                                ref PrePaymentResponseDto prePaymentResponse,
                                                                string paymentType = "FP");

    /// <summary>
    /// A shorter form keyed only by invoiceNbr and userId. cartId is again ref, so the caller's
    /// cart id can be changed.
    /// </summary>
    AppErrors InitPayment_ProceedAndAddToCartByInvoice(SessionContext context, int invoiceNbr, string userId, ref int cartId);
  }
}
