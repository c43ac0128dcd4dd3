/*
 * Confirms an IRP initial payment for the fleet supplement identified by the session context,
 * choosing a path from the supplement's state indicator and the installment flag. Full payments on
 * supplements not in state P or C go through either the regular billing path or, for error
 * correction or audit, the correction path. Both paths rebuild fee lines, recalculate billing when
 * the mailing method changed, map service transaction fees and submit a pre-payment. Installment
 * payments on P or C supplements build their own fee lines from the model's fee rows and submit
 * them. Errors from validation and payment calls are added to the supplied AppErrors rather than
 * thrown.
 */
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class EntPaymentCommandService : IEntPaymentCommandService
    {
        /// <summary>
        /// The model is passed by ref because the full-payment branch writes a possibly changed
        /// deposit invoice id back into model.hfDepinvId. The account, fleet, expiry and supplement
        /// keys all come from sessionContext, so the session must already point at the supplement
        /// being paid.
        /// </summary>
        public void ConfirmInitPayment(AppErrors AppErrors, ref InitPaymentVo model, bool IsErrorCorr, bool IsInstallmentPayment, bool IsAudit, SessionContext sessionContext)
        {
            logger.debug("Entering EntPaymentCommandService.ConfirmInitPayment()");

            // These five values form the composite key that every supplement, fee and vehicle
            // lookup below is called with, always in the order account, fleet, expiry year, expiry
            // month, supplement.
            int canId = Convert.ToInt32(sessionContext.getAccountNumber());
            short flnbr = sessionContext.getFleetNumber();
            short fltEXpMm = sessionContext.getFleetExpMm();
            short fltEXpCcYy = sessionContext.getFleetExpCcYy();
            short suppNbr = sessionContext.getSupplementNbr();

            EntInvoiceDto entinv = null;
            // The supplement loaded here decides which branch runs (its state indicator), whether
            // billing is recalculated (its MailF) and which fee codes the installment path uses
            // (its SuppTypeInd).
            SupplementDto suppDto = this._iSupplementQueryService.getSupplement(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr);

            //BILLING FOR SUPPLEMENT
            if (!IsInstallmentPayment)
            {
                // For a full payment the invoice comes from the supplement's invoice number
                // indicator, and validate may replace depinvId through its ref parameter. The
                // result is stored back as a string, so a model value of "0" can come back as a
                // different id.
                entinv = this._iPaymentQueryService.getEntInvoicDto(suppDto.getInvoiceNbrInd());
                int depinvId = StringUtil.ConvertToInt(model.hfDepinvId);
                AppErrors.addAppErrors(this._iEntPaymentQueryService.validate(sessionContext, Utility.Standard.Util.AppType.IRP, ref depinvId, null, true));
                model.hfDepinvId = depinvId.ToString();
            }
            else
            {
                // For an installment payment the invoice is read straight from the deposit invoice
                // id in the model, with no validation call.
                int depinvId = StringUtil.ConvertToInt(model.hfDepinvId);
                entinv = this._iPaymentQueryService.getEntInvoicDto(depinvId);
            }
            // The same map instance is handed to every fee conversion call in this method,
            // including the rebuilds after a billing recalculation.
            Dictionary<string, decimal> ficeeMap = new Dictionary<string, decimal>();

            // This block runs only for a full payment on a supplement whose state is neither P nor
            // C. If the state is P or C but the payment is not an installment, or the reverse,
            // neither this block nor the one at the end runs.
            if (!StringUtil.equalsIgnoreCaseOr(suppDto.getSuppStateInd(), "P", "C") && !IsInstallmentPayment)
            {
                var iscs = this._iPaymentCommandService;


                // The regular path fills this new SupplementDto field by field. The correction
                // path replaces it with one built from the model.
                SupplementDto supDto = new SupplementDto();
                PrePaymentResponseDto suspay = null;
                decimal totalAmtDue = 0.00m;

                // The regular path runs only when neither error correction nor audit is set.
                // Either flag sends control to the correction path in the else block.
                if ((!IsErrorCorr) && (!IsAudit))
                {
                    // This fee list is built before any recalculation, and it is built again if
                    // billing is recalculated below.
                    List<SuppFeeDto> suppFeeList = convertToSuppFeeDtos(ficeeMap, sessionContext, model);
                    supDto.setPaymentD(StringUtil.ConvertToDateTime(model.ReceiptDate));
                    supDto.setPayReceiptDt(StringUtil.ConvertToDateTime(model.ReceiptDate));
                    supDto.setShipChk("N");
                    supDto.SrvcLocation = string.Empty;
                    supDto.ElecDeliveryType = StringUtil.isBlank(model.ElectronicDeliveryType) ? " " : model.ElectronicDeliveryType.Trim();

                    // Billing is recalculated only when the stored mailing method differs from the
                    // one the model selects. For example, a stored mail-in supplement confirmed
                    // with MailIn false is recalculated as walk-in. The fee list is then rebuilt
                    // so that the later array reflects the new fees.
                    if (!StringUtil.equalsIgnoreCase(suppDto.MailF, model.MailIn ? Constants.MailingMethods.Mail_In : Constants.MailingMethods.Walk_In))
                    {
                        var suppfeedto = this._iBillingQueryService.GetOverrideSuppFeeDto(suppFeeList, null, false);
                        this._iBillingCommandService.reCalculateBilling(sessionContext, AppErrors, suppDto, entinv, suppfeedto, 0m, 0m, model.MailIn, null, null, null, null, null, null, sessionContext.IPAddress, null);
                        suppFeeList = convertToSuppFeeDtos(ficeeMap, sessionContext, model);
                    }
                    supDto.MailF = model.MailIn ? Constants.MailingMethods.Mail_In : Constants.MailingMethods.Walk_In;
                    // This takes the amount of the first fee row whose code matches NetAmountDue,
                    // ignoring case, and 0 when no such row exists. Rows with FeeCode
                    // "netamountdue" 120.50 and "NetAmountDue" 80 give 120.50.
                    totalAmtDue = model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "NetAmountDue")) ? model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCase(a.FeeCode, "NetAmountDue")).Select(a => a.FeeAmount).FirstOrDefault() : 0.00m;
                    // The receipt date must be present here, because reading Value on an empty
                    // nullable throws.
                    DateTime rcptDt = model.ReceiptDate.Value;
                    string netOptFlag = "N";
                    string elecDeliveryType = StringUtil.isBlank(model.ElectronicDeliveryType) ? " " : model.ElectronicDeliveryType.Trim();
                    string deliveryDetails = getDeliveryDetails(model);
                    supDto.ElecDeliveryType = elecDeliveryType;
                    supDto.RprntComment = deliveryDetails;
                    supDto.BatchCredF = model.BatchCredential ? "Y" : "N";
                    // The payment option is the installment constant only when the stored
                    // supplement's QuatPaymF equals "Y", ignoring case. Any other value, including
                    // null, gives "F".
                    supDto.PaymentOption = StringUtil.equalsIgnoreCase(suppDto.QuatPaymF, "Y") ? Constants.PaymentType.Installment : "F";
                    decimal Statebasefee = 0m;
                    decimal jriStFee = 0m;
                    decimal TaxbaseFee = 0m;
                    decimal taxJriInterFee = 0m;
                    decimal jriInterFee = 0m;
                    decimal baseFee = 0m;
                    // This call fills all six fee totals for the base jurisdiction through its ref
                    // parameters. The zero initial values matter only if the callee leaves some of
                    // them unchanged.
                    this._iVehicleQueryService.getVehiclesFees(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr,
                        Constants.UtilSettings.BaseJuris, ref Statebasefee, ref jriStFee, ref TaxbaseFee, ref taxJriInterFee, ref jriInterFee,
                        ref baseFee, true);
                    List<BaseVehFeesDto> baseVehFeesDto = this._iVehicleQueryService.getBaseVehFeesDtos(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr);
                    // Net base fee is the state base fee minus its jurisdiction share. The
                    // Canadian setting decides whether that net is taken off the tax fee or the
                    // inter fee. With state 500, share 100, tax 300, tax share 50, inter 900 and
                    // base 200, netBaseFee is 400. A non-Canadian setup then gives netTax 250 and
                    // netInter 300, and a Canadian one gives netTax -150 and netInter 700.
                    decimal netBaseFee = Statebasefee - jriStFee;
                    decimal netTaxFee = TaxbaseFee - taxJriInterFee - (Constants.IsCanadianJurisdiction ? Statebasefee - jriStFee : 0m);
                    decimal netInterFee = jriInterFee - baseFee - (Constants.IsCanadianJurisdiction ? 0m : Statebasefee - jriStFee);
                    decimal finefot50m = 0.00m;
                    decimal finegart50m = 0.00m;
                    List<CdSrvcFeeTypeDto> cdSrvcFeeTypes = this._iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
                    // The array is taken after any rebuild at the recalculation step, so the
                    // pre-payment receives the recalculated fee lines.
                    SuppFeeDto[] suppFeeArray = suppFeeList.ToArray();
                    // This selects the service fee types whose code exactly equals the AdmFeeType
                    // of some fee line. The comparison is case-sensitive, unlike the StringUtil
                    // comparisons used elsewhere.
                    List<CdSrvcFeeTypeDto> cdSrvcFeeTypesForSupplement = cdSrvcFeeTypes.Where(a => suppFeeList.Any(b => b.AdmFeeType.Equals(a.SrvcFeeType))).ToList();
                    decimal taxInspFee = 0.00m;
                    decimal stateInspFee = 0.00m;
                    decimal baseInsFee = 0.00m;
                    decimal stateInsFee = 0.00m;
                    // In the regular path the correction id and old supplement number are 0, the
                    // correction flag is false and both adjustment amounts are 0. The fine and
                    // inspection totals come back through the ref parameters.
                    this.getCdSrvcFeeTypesForSupplement(sessionContext, canId, flnbr, fltEXpMm, fltEXpCcYy,
                            suppNbr, 0, 0, entinv, baseVehFeesDto,
                            netBaseFee, netTaxFee, netInterFee, ref finefot50m, ref finegart50m, cdSrvcFeeTypes, cdSrvcFeeTypesForSupplement,
                            ref taxInspFee, ref stateInspFee, ref baseInsFee, ref stateInsFee, false, 0m, 0m);
                    // These already-recorded fees and USD fee rows, rather than suppFeeList, feed
                    // the service transaction mapping below.
                    SuppFeeDto[] paidSuppFees = this._iPaymentQueryService.getSuppFeeFor(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr);
                    McsIrSupFeeUsdDto[] suppFeeUsds = this._iBillingQueryService.getSuppFeeUSDFor(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr);
                    // Both totals come from the same call, differing only in the "C" or "U" code
                    // argument. Each one decides whether a JRC or JRU fee type is added below.
                    decimal cadVehicleFees = this._vehicleFeeDao.getVehiclesFeesAllOne(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr, "C", "Y");
                    decimal usdVehicleFees = this._vehicleFeeDao.getVehiclesFeesAllOne(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr, "U", "Y");
                    List<SuppFeeDto> suppFeeDtoList = paidSuppFees.ToList();
                    List<McsIrSupFeeUsdDto> suppFeeUsdList = suppFeeUsds.ToList();
                    // The following checks add further fee types when their conditions hold: a DEN
                    // fee line, positive C or U vehicle totals, any USD fee rows, or a positive
                    // USD rounded amount due or CAD adjustment on the invoice. AddRange does not
                    // check for entries already in the list, so a code matched earlier can appear
                    // twice.
                    if (suppFeeList.Any(a => a.AdmFeeType.Equals("DEN")))
                    {
                        cdSrvcFeeTypesForSupplement.AddRange(cdSrvcFeeTypes.Where(a => a.SrvcFeeType.Equals("NSF")).ToList());
                    }
                    if (cadVehicleFees > 0m)
                    {
                        cdSrvcFeeTypesForSupplement.AddRange(cdSrvcFeeTypes.Where(a => a.SrvcFeeType.Equals("JRC")).ToList());
                    }
                    if (usdVehicleFees > 0m)
                    {
                        cdSrvcFeeTypesForSupplement.AddRange(cdSrvcFeeTypes.Where(a => a.SrvcFeeType.Equals("JRU")).ToList());
                    }
                    if (suppFeeUsdList.Count > 0)
                    {
                        cdSrvcFeeTypesForSupplement.AddRange(cdSrvcFeeTypes.Where(a => a.SrvcFeeType.Equals("NSU")).ToList());
                    }
                    if (entinv.InvoiceAmtDueRoundedUsd > 0m)
                    {
                        cdSrvcFeeTypesForSupplement.AddRange(cdSrvcFeeTypes.Where(a => a.SrvcFeeType.Equals("RUS")).ToList());
                    }
                    if (entinv.InvoiceAdjAmtCad > 0m)
                    {
                        cdSrvcFeeTypesForSupplement.AddRange(cdSrvcFeeTypes.Where(a => a.SrvcFeeType.Equals("MAC")).ToList());
                    }
                    // The mapping receives the extended fee type list together with the recorded
                    // fees, both vehicle totals, the USD rows and the invoice. The result goes
                    // with the new supplement and the fee array into the initial payment call.
                    List<MvSrvcTransFeeDto> mvSrvcTransFeeDtos = converToMvSrvcTransFeeDtoList(sessionContext, cdSrvcFeeTypesForSupplement, suppFeeDtoList, cadVehicleFees, usdVehicleFees, suppFeeUsdList, entinv);
                    suspay = iscs.IrpInitpayment(supDto, suppFeeArray, sessionContext, rcptDt, false, null, totalAmtDue, netOptFlag, mvSrvcTransFeeDtos);
                }
                else
                {
                    // In the correction path the supplement sent for payment is converted from the
                    // model and session instead of being assembled from fields.
                    supDto = this.ConvertToSupplementDto(model, sessionContext);
                    totalAmtDue = model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "NetAmountDue")) ? model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCase(a.FeeCode, "NetAmountDue")).Select(a => a.FeeAmount).FirstOrDefault() : 0.00m;
                    DateTime rcptDt = model.ReceiptDate.Value;
                    string netOptFlag = "N";
                    // Correction fee lines replace the regular fee lines here. As in the regular
                    // path, they are rebuilt after an audit billing recalculation that runs only
                    // when the mailing method changed.
                    List<CorrectionSupplementFeeDto> SuppFeeList = convertToCorrSuppFeeDtos(ficeeMap, sessionContext);
                    if (!StringUtil.equalsIgnoreCase(suppDto.MailF, model.MailIn ? Constants.MailingMethods.Mail_In : Constants.MailingMethods.Walk_In))
                    {
                        var overrideSuppFee = this._iBillingQueryService.GetOverrideSuppFeeDto(null, SuppFeeList, true);
                        // Mailing and adjusted mailing fees are taken from the model, and a
                        // missing value counts as 0.
                        this._iAuditBillingCommandService.reCalculateAuditBilling(sessionContext, AppErrors, supDto, entinv, overrideSuppFee, model.MailingFee.GetValueOrDefault(0.00m), model.AdjustMailingFee.GetValueOrDefault(0.00m), model.MailIn, null, null, null, sessionContext.IPAddress);
                        SuppFeeList = convertToCorrSuppFeeDtos(ficeeMap, sessionContext);
                    }
                    decimal baseFee = 0m;
                    decimal jriStFee = 0m;
                    decimal jriInterFee = 0m;
                    decimal Statebasefee = 0m;
                    decimal TaxbaseFee = 0m;
                    decimal taxJriInterFee = 0m;
                    decimal finefot50m;
                    decimal finegart50m;
                    this._iVehicleQueryService.getVehiclesFees(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr,
                        Constants.UtilSettings.BaseJuris, ref Statebasefee, ref jriStFee, ref TaxbaseFee, ref taxJriInterFee, ref jriInterFee,
                        ref baseFee, true);
                    decimal baseJurisAdjFee = 0m;
                    decimal otherJurisAdjFee = 0m;
                    decimal netBaseFee = Statebasefee - jriStFee;
                    // Unlike the regular path, the net base fee is subtracted from both the tax
                    // and the inter fee regardless of jurisdiction. With the numbers used above
                    // this gives netTax -150 and netInter 300.
                    decimal netTaxFee = TaxbaseFee - taxJriInterFee - (Statebasefee - jriStFee);
                    decimal netInterFee = jriInterFee - baseFee - (Statebasefee - jriStFee);
                    finefot50m = 0.00m;
                    finegart50m = 0.00m;
                    // The recorded fees are looked up by the session's correction id instead of
                    // the supplement number.
                    SuppFeeDto[] suppFeeList = this._iErrorCorrectionPaymentQueryService.getSuppFeeFor(canId, flnbr,
                        fltEXpCcYy, fltEXpMm, sessionContext.getCorUid());

                    SuppFeeDto[] suppFeeArray = suppFeeList;
                    List<CdSrvcFeeTypeDto> cdSrvcFeeTypes = this._iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
                    // The correction base vehicle fees are read with the correction id and -1.
                    // Each one is then cast to BaseVehFeesDto so it fits the same parameter type
                    // the regular path uses.
                    List<CorrectionBaseVehFeesDto> correctionBaseVehFeesDto = this._correctionBaseVehFeesDao.getCorBaseVehFee(canId, flnbr, fltEXpCcYy, fltEXpMm, Convert.ToInt32(sessionContext.CorUid), -1);
                    List<BaseVehFeesDto> baseVehFeesDto = correctionBaseVehFeesDto.Select(a => (BaseVehFeesDto)a).ToList();
                    List<SuppFeeDto> suppFeeDtoList = suppFeeArray.ToList<SuppFeeDto>();
                    List<McsIrAuditFeeAdjustmentDto> mcsIrAuditFeeAdjustmentList = this._mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(canId, flnbr, fltEXpCcYy, fltEXpMm, suppNbr);
                    // The audit adjustments are split into two totals by jurisdiction. Adjustments
                    // of 40 in the base jurisdiction and of 10 and 15 elsewhere give
                    // baseJurisAdjFee 40 and otherJurisAdjFee 25.
                    foreach (McsIrAuditFeeAdjustmentDto AuditFeeDto in mcsIrAuditFeeAdjustmentList)
                    {
                        if (AuditFeeDto.Jur == Constants.UtilSettings.BaseJuris)
                            baseJurisAdjFee = baseJurisAdjFee + AuditFeeDto.FeeDueM;
                        else
                            otherJurisAdjFee = otherJurisAdjFee + AuditFeeDto.FeeDueM;
                    }
                    // The fee types are matched against the recorded correction fees, not against
                    // SuppFeeList.
                    List<CdSrvcFeeTypeDto> cdSrvcFeeTypesForSupplement = cdSrvcFeeTypes.Where(a => suppFeeDtoList.Any(b => b.AdmFeeType.Equals(a.SrvcFeeType) 
                    )).ToList();
                    decimal taxInspFee = 0.00m;
                    decimal stateInspFee = 0.00m;
                    decimal baseInsFee = 0.00m;
                    decimal stateInsFee = 0.00m;
                    // Here the correction id, old supplement number, correction flag true and both
                    // adjustment totals are passed, so the fine and inspection totals it returns
                    // feed the correction mapping below.
                    this.getCdSrvcFeeTypesForSupplement(sessionContext, canId, flnbr, fltEXpMm, fltEXpCcYy,
                            suppNbr, sessionContext.CorUid, sessionContext.OldSupplementNbr, entinv, baseVehFeesDto,
                            netBaseFee, netTaxFee, netInterFee, ref finefot50m, ref finegart50m, cdSrvcFeeTypes, cdSrvcFeeTypesForSupplement,
                            ref taxInspFee, ref stateInspFee, ref baseInsFee, ref stateInsFee, true, baseJurisAdjFee, otherJurisAdjFee);

                    //Dto Mapping for Correction Fees begin
                    List<MvSrvcTransFeeDto> mvSrvcTransFeeDtos = converToMvSrvcTransFeeDtoList(cdSrvcFeeTypesForSupplement, suppFeeDtoList,
                        Statebasefee, jriStFee, TaxbaseFee, taxJriInterFee, jriInterFee, baseFee, entinv,
                        baseVehFeesDto, supDto, finefot50m, finegart50m, taxInspFee, stateInspFee, baseInsFee, baseJurisAdjFee,
                        otherJurisAdjFee, sessionContext, IsErrorCorr, IsAudit, stateInsFee);
                    // The pre-payment receives the correction fee lines (SuppFeeList), while the
                    // service transaction mapping was built from the recorded fees.
                    suspay = this._iErrorCorrectionPaymentCommandService.doPrePayment(sessionContext, supDto, SuppFeeList.ToArray(), rcptDt, false, null, netOptFlag, totalAmtDue, mvSrvcTransFeeDtos);
                }
                // When the payment call reports errors, they are added to AppErrors and the method
                // returns at once. The total-due update and the exit log line are then skipped.
                if (suspay != null && suspay.getIrpErrors() != null)
                {
                    AppErrors.addAppErrors(suspay.getIrpErrors());
                    return;
                }
                // The account, totals, application type and user are set on the response only when
                // a positive net amount was found.
                if (totalAmtDue > 0m && suspay != null)
                {
                    suspay.setCanId(Convert.ToString(sessionContext.AccountNumber));
                    suspay.setTotalDue(totalAmtDue.ToString());
                    suspay.setNetAmt(totalAmtDue.ToString());
                    suspay.setAppType(AppType.IRP);
                    suspay.setUserId(sessionContext.getUserId());
                }
            }
            // This block runs only for an installment payment on a supplement in state P or C. The
            // single & evaluates both operands, which has no effect here because both are plain
            // checks.
            if (StringUtil.equalsIgnoreCaseOr(suppDto.getSuppStateInd(), "P", "C") & IsInstallmentPayment)
            {
                // The installment total is the invoice's USD amount due, not the model's
                // NetAmountDue row.
                decimal TotalAmount = entinv.InvoiceAmtDueUsd;
                DateTime ReceiptDate = StringUtil.ConvertToDateTime(model.ReceiptDate);
                string netOptF = "N";

                var iscs = this._iPaymentCommandService;
                List<CdSrvcFeeTypeDto> cdSrvcFeeTypes = this._iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
                List<SuppFeeDto> suppFeeList = new List<SuppFeeDto>();
                // The fee type list starts with the BF1 type, matched after trimming the code,
                // because a BF1 line is always added below.
                List<CdSrvcFeeTypeDto> cdSrvcFeeTypesForSupplement = cdSrvcFeeTypes.Where(a => a.SrvcFeeType.Trim() == "BF1").ToList();
                // The base fee is the sum of all rows with code exactly "JRB", and 0 when none
                // exist. This comparison is case-sensitive, unlike the penalty lookups.
                decimal baseFee = model.FeeDetailRows.Any(a => a.FeeCode == "JRB") ? model.FeeDetailRows.Where(a => a.FeeCode == "JRB").Sum(a => a.FeeAmount) : 0.00m;
                decimal inspnFee = 0.00m;
                // Supplements whose type is AUD take their inspection fee from AUDRINST rows. All
                // others take it from RINST rows.
                if (suppDto!=null && !StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "AUD"))
                {
                    inspnFee = model.FeeDetailRows.Any(a => a.FeeCode == "RINST") ? model.FeeDetailRows.Where(a => a.FeeCode == "RINST").Sum(a => a.FeeAmount) : 0.00m;
                }
                else
                {
                    inspnFee = model.FeeDetailRows.Any(a => a.FeeCode == "AUDRINST") ? model.FeeDetailRows.Where(a => a.FeeCode == "AUDRINST").Sum(a => a.FeeAmount) : 0.00m;
                }
                // Each penalty sums both the plain and the I-suffixed code, ignoring case. Rows
                // INSPNLTY1 25 and INSPNLTY1I 10 give 35, whichever fleet type is in session.
                decimal inspfinefot50 = model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")) ? model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")).Sum(a => a.FeeAmount) : 0.00m;
                decimal inspfinegreat50 = model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")) ? model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")).Sum(a => a.FeeAmount) : 0.00m;

                // A waive flag is "Y" only when the first matching row has WaiveF set. When no
                // matching row exists it is "N".
                string inspWaveF = model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "AUDRINST", "RINST")) ? model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "RINST", "AUDRINST")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N";
                string finefot50wave = model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")) ? model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N";
                string finegart50wave = model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")) ? model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")).Select(b => b.WaiveF).FirstOrDefault() ? "Y" : "N" : "N";

                // The BF1 line is added even when the base fee is 0. It is never waived, and its
                // timestamp is today's date with the time cleared.
                SuppFeeDto supFeedbaseFee = new SuppFeeDto();
                supFeedbaseFee.setAccountNbr(suppDto.getAccountNbr());
                supFeedbaseFee.setFltNbr(suppDto.getFltNbr());
                supFeedbaseFee.setFltExpCcyy(suppDto.getFltExpCcYy());
                supFeedbaseFee.setFltExpMm(suppDto.getFltExpMm());
                supFeedbaseFee.setSuppNbr(suppDto.getSuppNbr());
                supFeedbaseFee.setAdmFeeType("BF1");
                supFeedbaseFee.setAdmFeeM(baseFee);
                supFeedbaseFee.setWaiveFlag("N");
                supFeedbaseFee.setlastUpdTs(DateTime.Now.Date);
                supFeedbaseFee.setLastUpdUserid(suppDto.getLastUpdUserId());
                supFeedbaseFee.OfficeId = suppDto.OfficeId;
                supFeedbaseFee.setOriFeeM(StringUtil.ConvertToDecimal(baseFee));
                suppFeeList.Add(supFeedbaseFee);

                // A fee line is added when its amount is positive, or when it is zero but marked
                // as waived. Negative amounts are always dropped. The inspection and penalty
                // lines keep their waive flags.
                if (inspnFee > 0.00m || (inspnFee == 0.00m && StringUtil.equalsIgnoreCase(inspWaveF, "Y")))
                {
                    // The line's fee type follows the same AUD test as the amount, so an AUD
                    // supplement records AUDRINST and every other type records RINST.
                    SuppFeeDto supFeedinspnFee = new SuppFeeDto();
                    supFeedinspnFee.setAccountNbr(suppDto.getAccountNbr());
                    supFeedinspnFee.setFltNbr(suppDto.getFltNbr());
                    supFeedinspnFee.setFltExpCcyy(suppDto.getFltExpCcYy());
                    supFeedinspnFee.setFltExpMm(suppDto.getFltExpMm());
                    supFeedinspnFee.setSuppNbr(suppDto.getSuppNbr());
                    if (suppDto!=null && !StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "AUD"))
                    {
                        supFeedinspnFee.setAdmFeeType("RINST");
                    }
                    else
                    {
                        supFeedinspnFee.setAdmFeeType("AUDRINST");
                    }
                    supFeedinspnFee.setAdmFeeM(inspnFee);
                    supFeedinspnFee.setWaiveFlag(inspWaveF);
                    supFeedinspnFee.setlastUpdTs(DateTime.Now.Date);
                    supFeedinspnFee.setLastUpdUserid(suppDto.getLastUpdUserId());
                    supFeedinspnFee.OfficeId = suppDto.OfficeId;
                    supFeedinspnFee.setOriFeeM(StringUtil.ConvertToDecimal(inspnFee));
                    suppFeeList.Add(supFeedinspnFee);
                    if (suppDto!=null && !StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "AUD"))
                    {
                        // First throws if the code table has no entry for the chosen code, so
                        // RINST and AUDRINST must exist there when an inspection line is added.
                        cdSrvcFeeTypesForSupplement.Add(cdSrvcFeeTypes.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "RINST")).First());
                    }
                    else
                    {
                         cdSrvcFeeTypesForSupplement.Add(cdSrvcFeeTypes.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "AUDRINST")).First());
                    }
                }
                if (inspfinefot50 > 0.00m || (inspfinefot50 == 0.00m && StringUtil.equalsIgnoreCase(finefot50wave, "Y")))
                {
                    SuppFeeDto supFeeFineFot50 = new SuppFeeDto();
                    supFeeFineFot50.setAccountNbr(suppDto.getAccountNbr());
                    supFeeFineFot50.setFltNbr(suppDto.getFltNbr());
                    supFeeFineFot50.setFltExpCcyy(suppDto.getFltExpCcYy());
                    supFeeFineFot50.setFltExpMm(suppDto.getFltExpMm());
                    supFeeFineFot50.setSuppNbr(suppDto.getSuppNbr());
                    // An intrastate fleet in session records the I-suffixed code and looks up the
                    // matching fee type. The amount still includes rows of both codes.
                    supFeeFineFot50.setAdmFeeType(sessionContext.IsIntrastateFleet ? "INSPNLTY1I" : "INSPNLTY1");
                    supFeeFineFot50.setAdmFeeM(inspfinefot50);
                    supFeeFineFot50.setWaiveFlag(finefot50wave);
                    supFeeFineFot50.setlastUpdTs(DateTime.Now.Date);
                    supFeeFineFot50.setLastUpdUserid(suppDto.getLastUpdUserId());
                    supFeeFineFot50.OfficeId = suppDto.OfficeId;
                    supFeeFineFot50.setOriFeeM(StringUtil.ConvertToDecimal(inspfinefot50));
                    suppFeeList.Add(supFeeFineFot50);
                    cdSrvcFeeTypesForSupplement.Add(cdSrvcFeeTypes.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, sessionContext.IsIntrastateFleet ? "INSPNLTY1I" : "INSPNLTY1")).First());
                }
                if (inspfinegreat50 > 0.00m || (inspfinegreat50 == 0.00m && StringUtil.equalsIgnoreCase(finegart50wave, "Y")))
                {
                    SuppFeeDto supFeeGart50 = new SuppFeeDto();
                    supFeeGart50.setAccountNbr(suppDto.getAccountNbr());
                    supFeeGart50.setFltNbr(suppDto.getFltNbr());
                    supFeeGart50.setFltExpCcyy(suppDto.getFltExpCcYy());
                    supFeeGart50.setFltExpMm(suppDto.getFltExpMm());
                    supFeeGart50.setSuppNbr(suppDto.getSuppNbr());
                    // The same intrastate rule as the first penalty applies here, and the code
                    // table must contain the chosen code or First throws.
                    supFeeGart50.setAdmFeeType(sessionContext.IsIntrastateFleet ? "INSPNLTY2I" : "INSPNLTY2");
                    supFeeGart50.setAdmFeeM(inspfinegreat50);
                    supFeeGart50.setWaiveFlag(finegart50wave);
                    supFeeGart50.setlastUpdTs(DateTime.Now.Date);
                    supFeeGart50.setLastUpdUserid(suppDto.getLastUpdUserId());
                    supFeeGart50.OfficeId = suppDto.OfficeId;
                    supFeeGart50.setOriFeeM(StringUtil.ConvertToDecimal(inspfinegreat50));
                    suppFeeList.Add(supFeeGart50);
                    cdSrvcFeeTypesForSupplement.Add(cdSrvcFeeTypes.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, sessionContext.IsIntrastateFleet ? "INSPNLTY2I" : "INSPNLTY2")).First());
                }
                // Only the base fee is passed as an amount. All other fee and adjustment values
                // are 0 and the vehicle list is null, so the mapping relies on the fee lines built
                // above.
                var mvSrvcTransFeeDtos = converToMvSrvcTransFeeDtoList(cdSrvcFeeTypesForSupplement, suppFeeList, baseFee, 0.00m, 0.00m, 0.00m, 0.00m, 0.00m, entinv, (List<BaseVehFeesDto>)null, suppDto, 0.00m, 0.00m, 0.00m, 0.00m, 0.00m, 0m, 0m, sessionContext, IsErrorCorr, IsAudit, 0.00m);
                // Errors from an installment payment are added to AppErrors.
                var auditpay = iscs.IrpInitpayment(suppDto, suppFeeList.ToArray(), sessionContext, ReceiptDate, false, null, TotalAmount, netOptF, mvSrvcTransFeeDtos);
                // Unlike the full-payment branch, errors here do not stop the method, so the exit
                // log line still runs.
                if (auditpay != null && auditpay.getIrpErrors() != null)
                {
                    AppErrors.addAppErrors(auditpay.getIrpErrors());
                }
            }

            // This line is reached on every path except the early return after pre-payment errors.
            logger.debug("Exiting EntPaymentCommandService.ConfirmInitPayment()");
        }
    }
}
