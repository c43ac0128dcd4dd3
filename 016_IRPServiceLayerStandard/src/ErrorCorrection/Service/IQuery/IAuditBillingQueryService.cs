/*
 * Declares the read and calculation side of audit billing. It fetches correction supplement fees,
 * fleets, correction supplements, invoices and exchange rates, and collects combined correction
 * and original mileage detail. It also validates audits and installment adjustments, and computes
 * mailing fees, first-installment amounts and quarter-payment registration and credit amounts.
 * Most lookups are keyed by account number, fleet number and fleet expiry year and month, plus a
 * correction uid or a supplement number. Validation results come back as AppErrors, and the
 * quarter-payment calculator reports its results through ref decimal parameters instead of a
 * return value.
 */
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    public interface IAuditBillingQueryService
    {
        #region  get
        /// <summary>
        /// To get SuppFee
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="corUid"></param>
        /// <returns></returns>
        CorrectionSupplementFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int corUid);
        #endregion

        #region  get
        /// <summary>
        /// To search Fleet
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpCcYy"></param>
        /// <param name="fleetExpMm"></param>
        /// <returns></returns>
        FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm);
        #endregion

        #region  get
        /// <summary>
        /// To get CorrectionSupplement
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="corUid"></param>
        /// <returns></returns>
        CorrectionSupplementDto searchSupplementsFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int corUid);
        #endregion

        #region  get
        /// <summary>
        /// To get Ent_Invoice
        /// </summary>
        /// <param name="invNo"></param>
        /// <returns></returns>
        EntInvoiceDto fetchInvoiceFor(int invNo);
        #endregion

        #region  get
        /// <summary>
        /// To get ExchRate
        /// </summary>
        /// <param name="exchRtDto"></param>
        /// <returns></returns>
        ExchRateDto fetchExchRateFor(ExchRateDto exchRtDto);
        #endregion

        #region collectDetailFromCorAndOriMlg
        /// <summary>
        /// Returns an untyped ArrayList, so callers must cast each element to its actual type.
        /// </summary>
        ArrayList collectDetailFromCorAndOriMlg(SessionContext irpSessionContext, int typeFlag);
        #endregion

        /// <summary>
        /// Takes the same inputs as collectDetailFromCorAndOriMlg plus a countryCode string.
        /// </summary>
        ArrayList collectDetailFromCorAndOriMlgForErrorCorrection(SessionContext irpSessionContext, int typeFlag,string countryCode);

        #region get
        /// <summary>
        /// To Get the Record from Correction Table
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        CorrectionDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

        #endregion

        /// <summary>
        /// Parameter order differs here: fleetExpMonth comes before fleetExpYear, unlike
        /// getSuppFeeFor and searchSupplementsFor. Callers passing arguments by position must
        /// follow this order.
        /// </summary>
        CorrectionVehicleFeeDto[] getCorrectionVehFeeForInterest(int accountNo, short fleetNo, short fleetExpMonth, short fleetExpYear, string baseJuris, int corUid);

        /// <summary>
        /// Keyed only by account, fleet number and expiry year, without month or uid, and returns
        /// an array of CorrectionDto instead of one record.
        /// </summary>
        CorrectionDto[] getForMultipleInvoice(int accountNbr, short fltNbr, short fltExpCcYy);

        #region collectDetailFromCorAndOriMlg
        /// <summary>
        /// Takes the same arguments as collectDetailFromCorAndOriMlg and likewise returns an
        /// untyped ArrayList.
        /// </summary>
        ArrayList collectDetailFromCorAndOriMlgSuppWise(SessionContext irpSessionContext, int typeFlag);
        #endregion

        /// <summary>
        /// simpleAudit is a bool here, whereas IAuditBillingCommandService.generateAuditBilling
        /// takes simpleAudit as a string; chargeAssessmentF is also passed as a string.
        /// </summary>
        AppErrors validate(SupplementDto supplementDto, EntInvoiceDto entInvDto, int totalVehicleEnter, string chargeAssessmentF, bool simpleAudit, SessionContext context);

        /// <summary>
        /// Keyed by supplement number instead of corUid, unlike getSuppFeeFor.
        /// </summary>
        McsIrCorSupFeeUsdDto[] getSuppFeeUSDFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth,int suppNo);
        
        /// <summary>
        /// Narrows the correction fee lookup to one vehicle by adding vehId to the correction key.
        /// </summary>
        CorrectionVehicleFeeDto[] getFeesDetailsForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, int vehId);

        /// <summary>
        /// Returns a string, not a bool, and is keyed by account, fleet, expiry and supplement
        /// number.
        /// </summary>
        string checkassesment(int accountNbr, short fleetNo, short fleetExpCcyy, short fltExpMm, short suppNo);

        #region  get
        /// <summary>
        /// To get Ent_Invoice
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns></returns>
        List<EntInvoiceDto> fetchInvoicedAuditDetails(int accountNbr);
        #endregion

        /// <summary>
        /// Receives an AppErrors instance as input as well as returning one; the bool arguments
        /// mailIn, mailingFeeWaive and updateSupplement are passed alongside the two fee inputs.
        /// </summary>
        AppErrors calculateMailingFeeForAuditErrorCorr(SessionContext context, SupplementDto suppDto, EntInvoiceDto entInvDto, bool mailIn, decimal adjustMailingFee, bool mailingFeeWaive, string remoteAddress, AppErrors errors, bool updateSupplement);

        /// <summary>
        /// Takes only the session context and returns a decimal amount.
        /// </summary>
        decimal calculateInvoiceamountForFirstInstallment(SessionContext context);
        #region validateMaualAdjForInstallment
		/// <summary>
		/// Takes an invoice number plus the session context and returns AppErrors.
		/// </summary>
		AppErrors validateMaualAdjForInstallment(int invoiceNbr, SessionContext context);
		#endregion
        #region Convert CorrectionVehicleSuppFeeData to CorrectionSupplementFeeData

        /// <summary>
		/// This Function is Used to Covert CorrectionVehicleSuppFeeData to CorrectionSupplementFeeData.
		/// </summary>
		/// <param name="supplementDto"></param>
		/// <param name="shippingFee"></param>
		/// <param name="overrideSupfeeDto"></param>
		/// <param name="irpsession"></param>
		/// <param name="adjustmailingFee"></param>
		/// <returns></returns>

        List<CorrectionSupplementFeeDto> convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee(SupplementDto supplementDto, decimal shippingFee, OverrideSupfeeDto overrideSupfeeDto, SessionContext irpsession, decimal adjustmailingFee);
        #endregion

        #region  CalculateRegandCreditForQuaterPaymentForAudit
        /// <summary>
        /// Returns nothing; twelve amounts come back through ref decimal parameters. Because they
        /// are ref, callers must pass assigned variables, and the implementation can read the
        /// incoming values as well as overwrite them. corUid is the final argument.
        /// </summary>
        void CalculateRegandCreditForQuaterPaymentForAudit(FleetDto fleetdto, SupplementDto suppdto, CorrectionVehicleSupplementDto[] corVehSupplementDtos,
                                                     List<CorrectionBaseVehFeesDto> corBaseVehicleFeesDtos, List<CorrectionVehiclePermitCreditDto> CorvehiclePermitCreditDtos,
                                                        ref decimal registrationFee, ref decimal CreditApplied, ref decimal regAdjust, ref decimal creditAdjust,
                                                     ref decimal registrationFeeOfNonEligibleveh, ref decimal CreditAppliedOfNonEligibleveh, 
                                                     ref decimal InstateCreditOfNonEligibleveh,ref decimal PermitCreditOfNonEligibleveh, 
                                                     ref decimal PCRegfees, ref decimal PCRegFeesOfNoneligibleveh, ref decimal PCInstateCreditOfNonEligible,
                                                     ref decimal PCPermitCreditOfNonEligibleveh, int corUid);
        #endregion
        
    }
}
