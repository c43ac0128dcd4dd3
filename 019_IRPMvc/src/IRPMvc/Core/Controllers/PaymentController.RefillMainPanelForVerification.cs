/*
 * Builds the payment verification view model for the current supplement from the account, fleet
 * and supplement keys held in webContext. It first fills header fields that every path shares:
 * fleet and registrant identity, invoice number and dates, escrow balances, prepayment, manual
 * adjustment and supplement status. For supplements in state I, P or C it then builds two fee-row
 * lists, one for the home currency and one for the foreign currency. The rows come either from
 * correction records (error correction or audit runs) or from the supplement's own vehicle and fee
 * records. Stored supplement fees are then laid over the generated rows so their amounts and waive
 * flags win, and each list ends with a net-due row. States C and P also mark the payment as
 * cancellable before the same model instance is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using FeeDetailRow = Utility.Core.Models.Billing.BillingVM.FeeDetailRow;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Takes the model by ref, changes it in place and returns that same instance, so callers
        /// may use either. Every lookup key comes from webContext rather than from the model. The
        /// model itself is only read for EmailId, for ManualAdjBaseJur (which this method sets
        /// before reading it) and, on the late-renewal path, for ReceiptDate, which is read through
        /// .Value.
        /// </summary>
        private InitPaymentVM RefillMainPanelForVerification(ref InitPaymentVM model)
        {
            // Services are copied to locals, but the same services are also called through their
            // fields further down, so both names reach the same instances.
            var supplementQueryService = _iSupplementQueryService;
            var paymentQueryService = _iPaymentQueryService;
            var codeTableQueryService = _iCodeTableQueryService;

            // Both DTOs are replaced by the query results below. fleetDto is checked for null
            // before the header fields that come from it are filled.
            FleetDto fleetDto = new FleetDto();
            SupplementDto supplementDto = new SupplementDto();
            SuppFeeDto[] suppFeeDto = null;

            // Running totals for supplement fee categories. They stay at zero unless the
            // correction path's fee loop adds to them, and the plate and decal rows later read
            // them.
            var suppDetailsDefault = 0.00m;
            var suppDetailsStickers = 0.00m;
            var suppDetailsPlates = 0.00m;
            var suppDetailsTA = 0.00m;
            var suppDetailsTransfer = 0.00m;
            var enterpriseEscrow = 0.00m;
            var irpEscrow = 0.00m;
            var manualAdjAmount = 0.00m;
            var isWaiveAllowed = false;
            // Converted once for the queries that take an int. getCorBaseVehFee and
            // getSplitedScheduledFees still receive the raw webContext value.
            int AccountNumber = Convert.ToInt32(webContext.AccountNumber);
            // Starts from the session. The correction path may replace it with the supplement's
            // own UId before any correction query uses it.
            int corUid = webContext.CorUid;

            // Only read in the correction path, where it loads the enterprise client record whose
            // registrant type is shown.
            int CarrierId = _iAccountQueryService.getCan(AccountNumber);

            // Supplement and fleet are fetched with the same fleet key: account, fleet number,
            // expiry year and expiry month. The supplement lookup also takes SupplementNbr. Every
            // later step reads supplementDto, so this lookup has to come first.
            supplementDto = supplementQueryService.getSupplement(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            fleetDto = _iFleetQueryService.getFleet(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            if (fleetDto != null)
            {
                // EmailId is trimmed only when it holds non-blank text, and the trimmed value is
                // also copied into fleetEmailId. A blank EmailId leaves both fields as they were.
                if (StringUtil.isNotBlank(model.EmailId))
                {
                    model.EmailId = model.EmailId.Trim();
                    model.fleetEmailId = model.EmailId.Trim();
                }

                // Intrastate fleets look up their type in the FLTTYPEI table and all others in
                // FLTTYPE. The description is upper-cased for display.
                model.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref).ToUpper();
            }

            model.AccountNo = webContext.AccountNumber;
            model.FleetNbr = webContext.FleetNumber;
            model.SupplementNo = webContext.SupplementNbr;
            model.invoiceNbr = supplementDto.getInvoiceNbrInd();
            // Builds the expiry as a two-digit month, a slash and the year, so month 3 gives "03/"
            // followed by the year.
            model.FltMonthYear = webContext.FleetExpMm.ToString("00") + "/" + Convert.ToString(webContext.FleetExpCcYy);
            model.FltExpMonth = webContext.FleetExpMm;
            model.FltExpYear = webContext.FleetExpCcYy;
            model.InvoiceDate = supplementDto.getInvoiceD();
            model.SupplementEffectiveDate = supplementDto.SuppEffDate;

            if (fleetDto != null)
            {
                // Registrant and DBA names are trimmed; the TIN is copied unchanged.
                model.LegalName = fleetDto.RegistrantName.Trim();
                model.DBAName = fleetDto.DBA.Trim();
                // USDOT numbers are zero-padded to nine digits, so 12345 becomes "000012345". Zero
                // or a negative value shows as empty.
                model.UsdotNbr = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString("000000000") : string.Empty;
                model.Tin = fleetDto.TinNbr;
            }

            // The TA button shows only when TempAuthF is exactly "Y" (the compare is
            // case-sensitive) and the IsTAGenerateFromInvoice setting is on.
            model.IsShowTAlbtn = supplementDto.TempAuthF == "Y" && Constants.IsTAGenerateFromInvoice;

            // isWaiveAllowed gates the quarterly registration recalculation in both fee paths and
            // the recomputed audit total. It is true only when installment plans are enabled and
            // QuatPaymF is "Y" in any case.
            if (Constants.IsInstallmentPlanAllowed && StringUtil.equalsIgnoreCase(supplementDto.QuatPaymF, "Y"))
            {
                isWaiveAllowed = true;
            }

            // The two lists are reused for the second escrow query below. They are cleared and
            // refilled in between, so each query sees exactly one code in each list.
            List<string> tranReasonRegular = new List<string>(), tranReasonNotReDitr = new List<string>();

            tranReasonRegular.Add("UIESCENT");
            tranReasonNotReDitr.Add("ENT");
            // Only the first entry of the returned list is used, and an empty list gives zero. The
            // empty int list and the trailing true are passed unchanged to both escrow queries.
            var escrowDto = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supplementDto.AccountNbr, tranReasonNotReDitr, new List<int>(), tranReasonRegular, Constants.paymentStatusInd.AVIALABLE, true);

            // enterpriseEscrow starts at zero, so the += only sets it. irpEscrow works the same
            // way below.
            enterpriseEscrow += escrowDto.Count > 0 ? escrowDto[0].CrAmtCur : 0.00m;

            model.EnterpriseEscrow = enterpriseEscrow;

            tranReasonNotReDitr.Clear();
            tranReasonNotReDitr.Add("IRP");
            tranReasonRegular.Clear();
            tranReasonRegular.Add("UIESCIRP");

            // Same query as the enterprise escrow, this time with the IRP reason codes. Again only
            // the first entry counts.
            var irpEscrowDto = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supplementDto.AccountNbr, tranReasonNotReDitr, new List<int>(), tranReasonRegular, Constants.paymentStatusInd.AVIALABLE, true);

            irpEscrow += irpEscrowDto.Count > 0 ? irpEscrowDto[0].CrAmtCur : 0.00m;
            model.IRPEscrow = irpEscrow;

            // The first negative entry is negated into prevAuditDue, so -120.00 shows as 120.00.
            // With no negative entry, prevAuditDue keeps whatever value the model already had.
            irpEscrowDto = irpEscrowDto.Where(a => a.CrAmtCur < 0.00m).ToList();
            if (irpEscrowDto.Count > 0)
            {
                model.prevAuditDue = -1 * irpEscrowDto[0].CrAmtCur;
            }

            // Looks up the payment-deposit escrow tied to this supplement's session number. A null
            // result is shown as a prepayment of 0.00.
            MvCustCrEscrowDto prePaymentDto = _iBillingQueryService.getMvCustCrEscrowForPrePayment(supplementDto.AccountNbr, supplementDto.SessionNbr, Constants.EscrowReasonCodes.PAYMENT_DEPOSIT, "IRP");
            model.PrePaymentamt = (decimal?)((prePaymentDto != null) ? prePaymentDto.CrAmtCur : 0.00m);
            // CMVFleetType gets the same upper-cased type description as FltType, from the same
            // table choice.
            model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref).ToUpper();

            var iEntInvoiceQueryService = _iEntInvoiceQueryService;
            EntInvoiceDto offlineJurisdictionDto = null;
            // The invoice is fetched by the supplement's invoice number. The non-correction path
            // fetches it again by the same key.
            offlineJurisdictionDto = iEntInvoiceQueryService.fetchInvDtls(supplementDto.getInvoiceNbrInd());
            // With no invoice record for the supplement's invoice number the adjustment is zero.
            // The adjustment is read in USD for US base jurisdictions and in CAD for Canadian ones.
            var invoiceAdjAmt = offlineJurisdictionDto == null ? 0 : (!Constants.IsCanadianJurisdiction ? offlineJurisdictionDto.InvoiceAdjAmtUsd : offlineJurisdictionDto.InvoiceAdjAmtCad);
            // Formatting with "0.00" and parsing the text back rounds the adjustment to two
            // decimal places, so 12.3456 becomes 12.35. The rounded value seeds ManualAdjBaseJur.
            // The net-due sums below read it, and the correction path may overwrite it with the
            // invoice adjustment.
            decimal commAdjAmt = Convert.ToDecimal(invoiceAdjAmt.ToString("0.00"));
            manualAdjAmount = commAdjAmt;
            model.ManualAdjBaseJur = manualAdjAmount;

            // The non-correction path looks up the status text again with the same key, so both
            // paths end with the same value.
            model.SupplementStatus = codeTableQueryService.getCodeTableDesc("SUPPSTS", supplementDto.getSuppStateInd(), webContext.UserLanguagePref);
            // Unlike most flag checks here, this compare is case-sensitive, so "y" leaves
            // PaymentPlan false.
            model.PaymentPlan = supplementDto.PaymentOption.Equals("Y");
            // An appealDate equal to DateTime.MinValue is shown as empty. When APPEALF is not "Y",
            // both appeal fields are reset whatever values the model held before.
            if (supplementDto.APPEALF == "Y")
            {
                model.AppealFlag = true;
                model.AppealDate = supplementDto.appealDate == DateTime.MinValue ? string.Empty : StringUtil.DateToString(supplementDto.appealDate);
            }
            else
            {
                model.AppealFlag = false;
                model.AppealDate = string.Empty;
            }

            // IsNegativeEscrow depends only on PSCForm4: an exact "Y" sets it and anything else
            // clears it.
            if (supplementDto.PSCForm4 == "Y")
            {
                model.IsNegativeEscrow = true;
            }
            else
            {
                model.IsNegativeEscrow = false;
            }
            // For function AUD, SupplementDesc is not set here. The non-correction path below may
            // still set it from the supplement type.
            if (webContext.IrpFunction != "AUD")
            {

                // Error-correction functions get a fixed header. EOD picks the vehicle or distance
                // label by OperationLevel, and EOU gets the undo-vehicle label.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[]
                {
                    "EOD",
                    "EOU"
                }))
                {
                    var eodEOUHeader = "";
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
                    {
                        // OperationLevel is trimmed and then compared without regard to case
                        // against the Vehicle module constant. Any other level, including empty,
                        // gets the distance label.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel.ToUpper().Trim(), new string[]
                        {
                            Constants.ErrorCorrectionModule.Vehicle
                        }))
                        {
                            eodEOUHeader = AppResources.lblerrCorrDoVeh;
                        }
                        else
                        {
                            eodEOUHeader = AppResources.lblerrCorrDodist;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU"))
                    {
                        eodEOUHeader = AppResources.lblerrCorrUnDoVeh;
                    }
                    // Upper-cased for display. If the function matched neither EOD nor EOU, the
                    // header would stay "", but the outer check already limits it to those two.
                    model.SupplementDesc = eodEOUHeader.ToUpper();
                }
                else
                {
                    // trimToEmpty turns a null or whitespace header into "", so only a header with
                    // visible text replaces SupplementDesc.
                    model.SupplementDesc = (StringUtil.trimToEmpty(webContext.SupplementDescHeader) == "") ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();
                }
            }

            // Reset here; it is set true again only at the end, for states C and P.
            model.isCancelPayment = false;
            // Fee rows are built only for supplement states I, P and C. For any other state the
            // model leaves with header fields only, and FeeDetailRows is left as it was.
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), new string[]
            {
                "I",
                "P",
                "C"
            }))
            {
                // Correction and audit runs price from correction tables keyed by corUid.
                // Everything else prices from the supplement's own vehicle and fee records in the
                // else branch.
                if (IsErrorCorr || IsAudit)
                {
                    // The session keeps the supplement state for later steps of the correction
                    // flow.
                    webContext.SupplementStatus = supplementDto.getSuppStateInd();
                    // A negative corUid means no correction is in context, so the supplement's own
                    // UId is used. The base-vehicle fee lookup below uses this local as well.
                    if (corUid < 0)
                    {
                        corUid = supplementDto.getUId();
                    }

                    // The registrant type comes from the enterprise client record found by
                    // CarrierId and is described through the CUSTMTYP table.
                    var entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(CarrierId);
                    model.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CUSTMTYP", entClientDto.regType, webContext.UserLanguagePref);
                    // The correction queries share the fleet key. Jurisdiction fees,
                    // non-jurisdiction fees and base-vehicle fees are keyed by corUid. Invoice
                    // totals are keyed by supplement number. Corrected vehicles are keyed by the
                    // old supplement number and corUid.
                    var JurisFees = _iErrorCorrectionPaymentQueryService.getJurisFees(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, corUid, Constants.UtilSettings.BaseJuris);
                    var InvoiceDetails = _iErrorCorrectionPaymentQueryService.getInvoiceDetails(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    var nonJurisFees = _iErrorCorrectionPaymentQueryService.getSuppFeeFor(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, corUid);
                    var correctionVehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.OldSupplementNbr, corUid);
                    // The query is repeated with -1 in place of the old supplement number in two
                    // cases: when no corrected vehicles came back, or when the supplement type is
                    // AUD. The result may still be null or empty, and later steps check for that.
                    if (correctionVehicleSupplementDtos == null || correctionVehicleSupplementDtos.Length == 0 || (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[]
                    {
                        "AUD"
                    })))
                    {
                        correctionVehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, -1, corUid);
                    }

                    // Base-vehicle fees are keyed by the raw webContext account number rather than
                    // the converted int.
                    var correctionBaseVehFeesDtos = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, corUid);

                    // Totals for the correction path, each starting at zero. mcs* collect
                    // base-jurisdiction fee and credit, ntx* other US jurisdictions and icm*
                    // Canadian jurisdictions. The other names collect fee categories that feed the
                    // audit total and the fee rows.
                    decimal mcsTax = 0.00m, mcsFed = 0.00m, ntxTax = 0.00m, ntxFed = 0.00m,
                              icmTax = 0.00m, icmFed = 0.00m, totDueOnInvoiceUs = 0.00m, totDueOnInvoiceCa = 0.00m,
                              manualAdjUs = 0.00m, manualAdjCa = 0.00m,
                              costOfAdmin = 0.00m, costOfInsurance = 0.00m, costOfLetter = 0.00m, costOfProcessing = 0.00m,
                              costOfOther = 0.00m, costOfTransfer = 0.00m, costOfMiscellaneous = 0.00m,
                              auditAdjFee = 0.00m, auditAdjFeeForeign = 0.00m,
                              totDueUsd = 0.00m, totDueCad = 0.00m,
                              suppLateFee2 = 0.00m, suppLateFee3 = 0.00m, suppLateFee1 = 0.00m,
                              costOfRtg = 0.00m, suppMailFee = 0.00m, suppMailFeeInd = 0.00m,
                              costOfAuditReg = 0.00m, costOfPlatesBckDte = 0.00m, costOfTransferFF = 0.00m, costOfAdminFF = 0.00m,
                              costOfInstallmentPlanFee = 0.00m, costOfEMS = 0.00m, costOfInstallmentPlan = 0.00m,
                              baseCntyRegFee = 0.00m, baseCntyRegCredit = 0.00m, electricFee = 0.00m, electricCredit = 0.00m,
                              hybridFee = 0.00m, hybridCredit = 0.00m, equalHwyFee = 0.00m, equalHwyCredit = 0.00m,
                              costOfInsurancePlan = 0.00m, countyCreditConsumed = 0.00m, cntyStateCreditConsumed = 0.00m, permitCredit = 0.00m,
                              adminFees = 0.0m, nsuFees = 0.0m, hstFees = 0.0m, rstFees = 0.0m, denialFees = 0.0m, nsfFees = 0.0m;

                    // Both row lists are replaced, so any rows left on the model by an earlier
                    // call are dropped.
                    model.FeeDetailRows = new List<FeeDetailRow>();
                    model.FeeDetailRowsForForeignCurrency = new List<FeeDetailRow>();
                    if (JurisFees != null)
                    {
                        // JurisFees is split three ways: the base jurisdiction, other
                        // jurisdictions whose country code is US, and other jurisdictions whose
                        // country code is CA. Rows of any other country are left out. With base
                        // TX, rows TX 100, OK 40 and ON 25 give mcsTax 100, ntxTax 40 and icmTax
                        // 25.
                        mcsTax += JurisFees.Where(a => a.Jur == Constants.UtilSettings.BaseJuris).Sum(a => a.IrpFeeM);
                        mcsFed += JurisFees.Where(a => a.Jur == Constants.UtilSettings.BaseJuris).Sum(a => a.CreditM);
                        ntxTax += JurisFees.Where(a => a.Jur != Constants.UtilSettings.BaseJuris && Constants.AppUtil.getCountryCode(a.Jur) == "US").Sum(a => a.IrpFeeM);
                        ntxFed += JurisFees.Where(a => a.Jur != Constants.UtilSettings.BaseJuris && Constants.AppUtil.getCountryCode(a.Jur) == "US").Sum(a => a.CreditM);
                        icmTax += JurisFees.Where(a => a.Jur != Constants.UtilSettings.BaseJuris && Constants.AppUtil.getCountryCode(a.Jur) == "CA").Sum(a => a.IrpFeeM);
                        icmFed += JurisFees.Where(a => a.Jur != Constants.UtilSettings.BaseJuris && Constants.AppUtil.getCountryCode(a.Jur) == "CA").Sum(a => a.CreditM);
                    }
                    // Sums each county, electric, hybrid and highway fee and its credit over all
                    // correction base-vehicle rows. An empty list leaves them at zero.
                    if (correctionBaseVehFeesDtos.Count > 0)
                    {
                        baseCntyRegFee += correctionBaseVehFeesDtos.Sum((a) => a.BaseCntyRegM);
                        baseCntyRegCredit += correctionBaseVehFeesDtos.Sum((a) => a.BaseCntyRegCreditM);
                        electricFee += correctionBaseVehFeesDtos.Sum((a) => a.ElectricFeeM);
                        electricCredit += correctionBaseVehFeesDtos.Sum((a) => a.ElectricCreditM);
                        hybridFee += correctionBaseVehFeesDtos.Sum((a) => a.HybridFeeM);
                        hybridCredit += correctionBaseVehFeesDtos.Sum((a) => a.HybridCreditM);
                        equalHwyFee += correctionBaseVehFeesDtos.Sum((a) => a.EqualHWYFeeM);
                        equalHwyCredit += correctionBaseVehFeesDtos.Sum((a) => a.EqualHWYFeeCreditM);
                    }
                    // For intrastate fleets, base plus weight fees and their credits are added to
                    // the base-jurisdiction totals. This Sum runs without the Count check above
                    // and gives zero on an empty list.
                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        mcsTax += correctionBaseVehFeesDtos.Sum(a => a.BaseM + a.WeightFeeM);
                        mcsFed += correctionBaseVehFeesDtos.Sum(a => a.BaseCreditM + a.WeightCreditM);
                    }

                    // Only the AUD supplement type reads audit fee adjustments and the correction
                    // header.
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        var auditFeeAdjustmentDtos = _iAuditFeeAdjustmentQueryService.getAuditFeeAdjustmentDtos(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy,
                webContext.FleetExpMm, webContext.SupplementNbr);

                        // With a Canadian base, adjustments for CA jurisdictions go to auditAdjFee
                        // and all others to auditAdjFeeForeign. With any other base, every
                        // adjustment goes to auditAdjFeeForeign and auditAdjFee stays zero.
                        foreach (var mcsIrAuditFeeAdjustmentDto in auditFeeAdjustmentDtos)
                        {
                            if (Constants.IsCanadianJurisdiction)
                            {
                                if (Constants.AppUtil.getCountryCode(mcsIrAuditFeeAdjustmentDto.Jur) == "CA")
                                {
                                    auditAdjFee += mcsIrAuditFeeAdjustmentDto.FeeDueM;
                                }
                                else
                                {
                                    auditAdjFeeForeign += mcsIrAuditFeeAdjustmentDto.FeeDueM;
                                }
                            }

                            else
                            {
                                auditAdjFeeForeign += mcsIrAuditFeeAdjustmentDto.FeeDueM;
                            }
                        }
                        // The correction header is read by the supplement's UId, not by corUid.
                        // isAuditApproved is only ever set true here, so a model that already had
                        // it true keeps it.
                        var correctionDto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                        if (correctionDto.AuditApprovalF == "Y")
                        {
                            model.isAuditApproved = true;
                        }
                        model.CaseNo = correctionDto.getCaseNbr();
                        model.AdminApprovalDate = correctionDto.AuditAdminApprovalDt;
                    }
                    // Each non-jurisdiction fee passes through two separate chains. In the first
                    // chain, branches are tried in order and only the first match counts, so
                    // ADM_FF rows add to costOfAdmin and TRF_FF rows to costOfTransferFF. The
                    // second chain also runs for every fee, and any type it does not name, such as
                    // CAB or PLT, is added to adminFees as well.
                    if (nonJurisFees.Length != 0)
                    {
                        foreach (var nonJurisFee in nonJurisFees)
                        {
                            if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "CAB"))
                            {
                                suppDetailsPlates += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "RTG"))
                            {
                                costOfRtg += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(nonJurisFee.getAdmFeeType(), new string[]
                            {
                                "PLT",
                                "DPL"
                            }))
                            {
                                suppDetailsDefault += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "SPLPMT"))
                            {
                                suppDetailsTA += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(nonJurisFee.getAdmFeeType(), new string[]
                            {
                                "STKR",
                                "DST"
                            }))
                            {
                                suppDetailsStickers += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "TA"))
                            {
                                suppDetailsTransfer += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(nonJurisFee.getAdmFeeType(), new string[]
                            {
                                "ADM",
                                "ADM_FF"
                            }))
                            {
                                costOfAdmin += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "INS"))
                            {
                                costOfInsurance += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "LTTR"))
                            {
                                costOfLetter += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "PC"))
                            {
                                costOfProcessing += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "AUD_REG"))
                            {
                                costOfAuditReg += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "PLT_BACK"))
                            {
                                costOfPlatesBckDte += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "TRF_FF"))
                            {
                                costOfTransferFF += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "ADM_FF"))
                            {
                                costOfAdminFF += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "INSTALL_PLAN"))
                            {
                                costOfInstallmentPlanFee += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "EMS"))
                            {
                                costOfEMS += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "RINST"))
                            {
                                costOfInstallmentPlan += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "INSURANCE"))
                            {
                                costOfInsurancePlan += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(nonJurisFee.getAdmFeeType(), new string[]
                            {
                                "TRF_FF",
                                "TRF"
                            }))
                            {
                                costOfTransfer += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "SHP"))
                            {
                                // SHP fees add to the mailing fee. Unless the fee is waived, the
                                // mailing adjustment also gets AdmFeeM minus OriFeeM, so an
                                // original fee of 10.00 charged at 4.00 adds -6.00.
                                suppMailFee += nonJurisFee.getAdmFeeM();
                                if (!StringUtil.equalsIgnoreCase(nonJurisFee.WaiveFlag, "Y"))
                                {

                                    suppMailFeeInd += (nonJurisFee.OriFeeM - nonJurisFee.AdmFeeM) * -1;
                                }
                            }
                            // Second classification of the same fee. DEN, DFC and TLL add to
                            // denial fees, the HST codes to HST, the four NS codes to NSF, and
                            // anything else to adminFees.
                            if (StringUtil.equalsIgnoreCaseOr(nonJurisFee.getAdmFeeType(), new string[]
                            {
                                "DEN",
                                "DFC",
                                "TLL"
                            }))
                            {
                                denialFees += nonJurisFee.getAdmFeeM();
                            }

                            else if (StringUtil.equalsIgnoreCase(nonJurisFee.getAdmFeeType(), "RST"))
                            {
                                // RST is assigned rather than added, so if there are several RST
                                // rows only the last one counts.
                                rstFees = nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(nonJurisFee.getAdmFeeType(), new string[]
                            {
                                "HST",
                                "01H",
                                "08H"
                            }))
                            {
                                hstFees += nonJurisFee.getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(nonJurisFee.getAdmFeeType(), new string[]
                            {
                                "NSF",
                                "NSA",
                                "NSC",
                                "NSP"
                            }))
                            {
                                nsfFees += nonJurisFee.getAdmFeeM();
                            }
                            else
                            {
                                adminFees += nonJurisFee.getAdmFeeM();
                            }

                        }
                    }

                    // Totals from the invoice. totDue* is the original amount less the manual
                    // adjustment in each currency, and totDueOnInvoice* is the original amount
                    // alone. An original of 500.00 USD with an adjustment of 50.00 gives totDueUsd
                    // 450.00 and totDueOnInvoiceUs 500.00.
                    totDueUsd += InvoiceDetails.OriginalInvoiceAmtUsd - InvoiceDetails.InvoiceAdjAmtUsd;
                    totDueCad += InvoiceDetails.OriginalInvoiceAmtCad - InvoiceDetails.InvoiceAdjAmtCad;

                    totDueOnInvoiceCa += InvoiceDetails.OriginalInvoiceAmtCad;
                    totDueOnInvoiceUs += InvoiceDetails.OriginalInvoiceAmtUsd;
                    manualAdjUs += InvoiceDetails.InvoiceAdjAmtUsd;
                    manualAdjCa += InvoiceDetails.InvoiceAdjAmtCad;
                    // Credits consumed by corrected vehicles are summed only when the vehicle
                    // query returned rows. The installment recalculation below may overwrite
                    // countyCreditConsumed.
                    if (correctionVehicleSupplementDtos != null && correctionVehicleSupplementDtos.Length != 0)
                    {
                        countyCreditConsumed = correctionVehicleSupplementDtos.Select(a => a.CountyCreditConsumedAmt).Sum();
                        cntyStateCreditConsumed = correctionVehicleSupplementDtos.Select(a => a.CntyStateCreditConAmt).Sum();
                    }

                    // Permit credits are keyed by the old supplement number and corUid; the 0
                    // argument is passed unchanged.
                    var correctionVehPermitCreditdto = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy,
                webContext.FleetExpMm, webContext.OldSupplementNbr, 0, corUid);
                    if (correctionVehPermitCreditdto.Count > 0)
                    {
                        permitCredit = correctionVehPermitCreditdto.Select(a => a.ActualCreditPermitAmount).Sum();
                    }

                    // For installment-plan supplements the audit billing service recomputes
                    // registration and credit by quarter. mcsTax and mcsFed are passed by ref, so
                    // the service may change them. The quarter fee, quarter adjustment and weight
                    // amounts are then added on top, and the county and permit credits are
                    // replaced by the quarter values.
                    if (Constants.IsInstallmentPlanAllowed && isWaiveAllowed && correctionVehicleSupplementDtos != null)
                    {
                        decimal quarterRegAdjust = 0.00m, quarterCreditAdjust = 0.00m, quarterCountyCredit = 0.00m, quarterPermitCredit = 0.00m,
                            quarterAmount1 = 0.00m, quarterAmount2 = 0.00m, quarterAmount3 = 0.00m, quarterAmount4 = 0.00m,
                            quarterCreditFee = 0.00m, quarterRegFee = 0.00m;

                        _iAuditBillingQueryService.CalculateRegandCreditForQuaterPaymentForAudit(fleetDto, supplementDto, correctionVehicleSupplementDtos, correctionBaseVehFeesDtos, correctionVehPermitCreditdto, ref mcsTax, ref mcsFed,
                ref quarterRegFee, ref quarterCreditFee, ref quarterRegAdjust, ref quarterCreditAdjust, ref quarterCountyCredit, ref quarterPermitCredit,
                ref quarterAmount1, ref quarterAmount2, ref quarterAmount3, ref quarterAmount4, supplementDto.UId);

                        mcsTax += quarterRegFee;
                        mcsTax += quarterRegAdjust;
                        mcsTax += correctionBaseVehFeesDtos.Sum((a) => a.WeightFeeM);

                        mcsFed += quarterCreditFee;
                        mcsFed += quarterCreditAdjust;
                        mcsFed += correctionBaseVehFeesDtos.Sum((a) => a.WeightCreditM);

                        countyCreditConsumed = quarterCountyCredit;
                        permitCredit = quarterPermitCredit;
                    }
                    // With installment plans on but not waivable, the invoice total stays the
                    // original USD amount. Waivable audit runs recompute it from the fee totals
                    // instead.
                    if (Constants.IsInstallmentPlanAllowed && !isWaiveAllowed)
                    {

                        totDueOnInvoiceUs = InvoiceDetails.OriginalInvoiceAmtUsd;
                    }
                    else if (Constants.IsInstallmentPlanAllowed && isWaiveAllowed && correctionVehicleSupplementDtos != null && IsAudit)
                    {
                        // Adds up the fee categories. Example: mcsTax 500, ntxTax 100 and
                        // costOfAdmin 25 give dueMcs 625 when every other category is zero.
                        var dueMcs = mcsTax + ntxTax + icmTax + costOfAdmin + suppMailFee + suppDetailsPlates + suppDetailsStickers + suppDetailsDefault + suppDetailsTransfer +
                          costOfInsurance + costOfLetter + costOfProcessing + costOfOther + costOfTransfer + costOfMiscellaneous;

                        // Adds the rounded manual adjustment and the remaining fee categories,
                        // then subtracts all credits as one group: base, other US, Canadian,
                        // county, the four base-vehicle credits and permit. Fees of 625.00 with
                        // credits of 150.00 and no adjustment give 475.00.
                        totDueOnInvoiceUs = dueMcs + model.ManualAdjBaseJur.Value + costOfAuditReg + costOfPlatesBckDte + costOfTransferFF + costOfAdminFF + costOfInstallmentPlanFee + costOfEMS + costOfInstallmentPlan
                         + baseCntyRegFee + electricFee + hybridFee + equalHwyFee + costOfInsurancePlan
                         - (mcsFed + ntxFed + icmFed + countyCreditConsumed + baseCntyRegCredit + electricCredit + hybridCredit + equalHwyCredit + permitCredit);
                    }

                    // GVW credits already consumed on the old supplement and invoice are added to
                    // the base-jurisdiction credit, which lowers the base fee row that follows.
                    // The -1, -1, 0, 0 arguments are passed unchanged.
                    var jurisOverPayments = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)webContext.OldSupplementNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                    if (jurisOverPayments.Count > 0)
                        mcsFed += jurisOverPayments.Sum(m => m.ConCrdtM);

                    // Base credit also includes credit consumed at county-state level. Example:
                    // mcsTax 800, mcsFed 200 and cntyStateCreditConsumed 50 give a base fee row of
                    // 550.
                    var totalBaseCredit = mcsFed + cntyStateCreditConsumed;

                    // With base ID, an AUD supplement shows a registration row of 0.00 in place of
                    // the base fee.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblRegistrationFee, 0.00m, false, true, false, false));
                    }
                    else
                    {
                        // As in most rows here, the sixth argument is true exactly when the amount
                        // is nonzero. The net-due rows further down pass true there
                        // unconditionally.
                        model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblBaseJurisdictionFee, (mcsTax - totalBaseCredit), false, true, ((mcsTax - totalBaseCredit) != 0.00m), false));
                    }

                    // Non-intrastate fleets get a jurisdiction row. A Canadian base shows Canadian
                    // fee less credit; any other base shows other-US plus Canadian fee, with no
                    // credit subtracted. The US jurisdiction amount net of credit is added to the
                    // foreign list on every correction run.
                    if (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        if (Constants.IsCanadianJurisdiction)
                        {
                            model.FeeDetailRows.Add(addToFeeList("JRFCAD", AppResources.lblCAJurisdictionFee, (icmTax - icmFed), false, true, ((icmTax - icmFed) != 0), false));
                        }
                        else
                        {
                            model.FeeDetailRows.Add(addToFeeList("JRF", AppResources.lblForeignJurFee, (ntxTax + icmTax), false, true, ((ntxTax + icmTax) != 0), false));
                        }
                    }
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblUSJurisdictionFee, (ntxTax - ntxFed), false, true, ((ntxTax - ntxFed) != 0), false));

                    // County plate credit shows for every base except DC, CT and ON. Permit credit
                    // shows only for ID.
                    if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[]{"DC","CT","ON"}))
                    {
                        model.FeeDetailRows.Add(addToFeeList("CountyCredit", AppResources.lblCntyPlateCredit, (countyCreditConsumed), false, true, ((countyCreditConsumed) != 0), false));
                    }


                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[]{"ID"}))
                    {
                        model.FeeDetailRows.Add(addToFeeList("PermitCredit", AppResources.lblpermitcredit, (permitCredit), false, true, ((permitCredit) != 0), false));
                    }

                    // The service fee type list is the template for extra rows. Non-intrastate
                    // fleets keep types whose ApplicationType contains I, and ID also drops the
                    // listed types. Intrastate fleets keep types containing C, minus a longer
                    // exclusion list. Both lists are ordered by FeeGlCd, which sets the order in
                    // which extra rows are added.
                    List<CdSrvcFeeTypeDto> cvCdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();

                    if (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        cvCdSrvcFeeTypeDto = cvCdSrvcFeeTypeDto.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();

                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            cvCdSrvcFeeTypeDto = cvCdSrvcFeeTypeDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[]
                            {
                            "BF1",
                            "BF2",
                            "STKR",
                            "DST",
                            "DPL",
                            "PLT",
                            "AUD_REG"
                            })).OrderBy(a => a.FeeGlCd).ToList();
                        }
                    }
                    else
                    {
                        cvCdSrvcFeeTypeDto = cvCdSrvcFeeTypeDto.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
                        cvCdSrvcFeeTypeDto = cvCdSrvcFeeTypeDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[]
                        {
                            "FF1",
                            "FF2",
                            "PC_REG_1",
                            "PC_REG_2",
                            "STKR",
                            "DST",
                            "DPL",
                            "PLT",
                            "NSF_BANK",
                            "AUD_REG",
                            "TRLPTF",
                            "TRLRTF1",
                            "TRLRTF2",
                            "TRLATF",
                            "TRLLTF",
                            "RINST",
                            "AUDRINST",
                            "INSPNLTY1",
                            "INSPNLTY2",
                            "INSPNLTY1I",
                            "INSPNLTY2I"
                        })).OrderBy(a => a.FeeGlCd).ToList();
                    }

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        // For ID intrastate fleets, the electric, hybrid and ACHD fee rows take
                        // their descriptions from the filtered service fee types, so those types
                        // have to survive the filter above. Their credit rows use resource labels
                        // instead.
                        model.FeeDetailRows.Add(addToFeeList("ELECTRIC", cvCdSrvcFeeTypeDto.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ELECTRIC")).FirstOrDefault().CdDesc, electricFee, false, true, (electricFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("ELECTRIC_CREDIT", AppResources.lblElectricFeeCredit, electricCredit, false, true, (electricCredit != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("HYBRID", cvCdSrvcFeeTypeDto.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "HYBRID")).FirstOrDefault().CdDesc, hybridFee, false, true, (hybridFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("HYBRID_CREDIT", AppResources.lblHybridFeeCredit, hybridCredit, false, true, (hybridCredit != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("ACHD", cvCdSrvcFeeTypeDto.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ACHD")).FirstOrDefault().CdDesc, equalHwyFee, false, true, (equalHwyFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("ACHD_CREDIT", AppResources.lblACHDFeeCredit, equalHwyCredit, false, true, (equalHwyCredit != 0.00m), false));
                    }
                    // Every base except ON gets plate and decal rows from the category totals. ON
                    // gets admin, HST, RST, denial and NSF rows instead, plus an NSU row in the
                    // foreign list.
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateFees, suppDetailsDefault, false, true, (suppDetailsDefault != 0.00m), true));
                        model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, suppDetailsStickers, false, true, (suppDetailsStickers != 0.00m), false));
                    }
                    else
                    {
                        model.FeeDetailRows.Add(addToFeeList("ADM_FF", AppResources.AdministrationFees, adminFees, false, true, (adminFees != 0.00m), true));
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSU", AppResources.lblNSFFees, nsuFees, false, true, (nsuFees != 0.00m), true));
                        model.FeeDetailRows.Add(addToFeeList("HST", AppResources.lblHST, hstFees, false, true, (hstFees != 0.00m), true));
                        model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, rstFees, false, true, (rstFees != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, denialFees, false, true, (denialFees != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, nsfFees, false, true, (nsfFees != 0.00m), false));
                    }
                    // Each service fee type whose code is not already a row is added as a waivable
                    // row. For the EOD, EOU and AUD functions, codes in MiscellaneousfeeType are
                    // skipped; any other function adds every remaining type.
                    if (cvCdSrvcFeeTypeDto != null)
                    {
                        var cvFeeListVM = _iBillingQueryService.convertToFeeDetails(cvCdSrvcFeeTypeDto).ToVMs();
                        foreach (FeeDetailRow feeDtl in cvFeeListVM)
                        {
                            // Rows added earlier win, so a fixed row such as PLT keeps its
                            // resource label and amount even when the code table also lists PLT.
                            if (model.FeeDetailRows.Any(x => x.FeeCode == feeDtl.FeeCode)) continue;
                            feeDtl.isWaivable = true;

                            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[]
                            {
                                "EOD",
                                "EOU",
                                "AUD"
                            }) && !StringUtil.equalsIgnoreCaseOr(feeDtl.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                                model.FeeDetailRows.Add(addToFeeList(feeDtl.FeeCode, feeDtl.FeeDescription, feeDtl.FeeAmount, false, true, (feeDtl.FeeAmount != 0.00m), true));
                            else if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[]
                            {
                                "EOD",
                                "EOU",
                                "AUD"
                            }))
                                model.FeeDetailRows.Add(addToFeeList(feeDtl.FeeCode, feeDtl.FeeDescription, feeDtl.FeeAmount, false, true, (feeDtl.FeeAmount != 0.00m), true));

                        }
                    }
                    // Stored fees then override matching rows. For each row, the first stored fee
                    // whose AdmFeeType equals the row's FeeCode (case-sensitive) sets its amount,
                    // waive flag and footer flag. Rows without a stored fee keep their computed
                    // amounts.
                    var correctionSupplementFeeDtos = nonJurisFees.ToList();
                    if (correctionSupplementFeeDtos != null)
                    {
                        foreach (var feeRow in model.FeeDetailRows)
                        {
                            if (correctionSupplementFeeDtos.Any(x => x.AdmFeeType == feeRow.FeeCode))
                            {
                                var suppFees = correctionSupplementFeeDtos.FirstOrDefault(x => x.AdmFeeType == feeRow.FeeCode);
                                feeRow.FeeAmount = suppFees.AdmFeeM;
                                feeRow.WaiveF = suppFees.WaiveFlag == "Y";
                                feeRow.DisplayInFooter = suppFees.AdmFeeM != 0.00m;
                            }
                        }

                        // The DEN row is rebuilt as the sum of the first DEN, DFC and TLL stored
                        // fees. The waive and footer flags come from the last of these that is
                        // present. Example: DEN 20.00 and TLL 5.00 give 25.00 with TLL's waive
                        // flag.
                        if (correctionSupplementFeeDtos.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[]{
                        "DEN",
                        "DFC",
                        "TLL"
                        })))
                        {
                            foreach (FeeDetailRow denialFee in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[]
                            {
                                "DEN"
                            })))
                            {
                                denialFee.FeeAmount = 0.00m;
                                var nonJurFeeCAB = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "DEN"
                                })).FirstOrDefault();
                                if (nonJurFeeCAB != null)
                                {
                                    denialFee.FeeAmount += nonJurFeeCAB.AdmFeeM;
                                    denialFee.WaiveF = nonJurFeeCAB.WaiveFlag == "Y";
                                    denialFee.DisplayInFooter = nonJurFeeCAB.AdmFeeM != 0.00m;
                                }
                                var nonJurFeeCAC = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "DFC"
                                })).FirstOrDefault();
                                if (nonJurFeeCAC != null)
                                {
                                    denialFee.FeeAmount += nonJurFeeCAC.AdmFeeM;
                                    denialFee.WaiveF = nonJurFeeCAC.WaiveFlag == "Y";
                                    denialFee.DisplayInFooter = nonJurFeeCAC.AdmFeeM != 0.00m;
                                }
                                var nonJurFeeCAD = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "TLL"
                                })).FirstOrDefault();
                                if (nonJurFeeCAD != null)
                                {
                                    denialFee.FeeAmount += nonJurFeeCAD.AdmFeeM;
                                    denialFee.WaiveF = nonJurFeeCAD.WaiveFlag == "Y";
                                    denialFee.DisplayInFooter = nonJurFeeCAD.AdmFeeM != 0.00m;
                                }
                            }
                        }
                        // The NSF row is rebuilt the same way from the first NSF, NSA and NSP
                        // fees, and the rebuilt amount replaces the one summed above. NSC fees
                        // were counted into nsfFees above but are not part of this rebuild.
                        if (correctionSupplementFeeDtos.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[]
                        {
                        "NSF",
                        "NSA",
                        "NSP"
                        })))
                        {
                            foreach (FeeDetailRow nsfFee in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[]
                            {
                                "NSF"
                            })))
                            {
                                nsfFee.FeeAmount = 0.00m;
                                var nonJurFeeCAB = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "NSF"
                                })).FirstOrDefault();
                                if (nonJurFeeCAB != null)
                                {
                                    nsfFee.FeeAmount += nonJurFeeCAB.AdmFeeM;
                                    nsfFee.WaiveF = nonJurFeeCAB.WaiveFlag == "Y";
                                    nsfFee.DisplayInFooter = nonJurFeeCAB.AdmFeeM != 0.00m;
                                }
                                var nonJurFeeCAC = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "NSA"
                                })).FirstOrDefault();
                                if (nonJurFeeCAC != null)
                                {
                                    nsfFee.FeeAmount += nonJurFeeCAC.AdmFeeM;
                                    nsfFee.WaiveF = nonJurFeeCAC.WaiveFlag == "Y";
                                    nsfFee.DisplayInFooter = nonJurFeeCAC.AdmFeeM != 0.00m;
                                }
                                var nonJurFeeCAD = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "NSP"
                                })).FirstOrDefault();
                                if (nonJurFeeCAD != null)
                                {
                                    nsfFee.FeeAmount += nonJurFeeCAD.AdmFeeM;
                                    nsfFee.WaiveF = nonJurFeeCAD.WaiveFlag == "Y";
                                    nsfFee.DisplayInFooter = nonJurFeeCAD.AdmFeeM != 0.00m;
                                }
                            }
                        }
                        // The HST row is rebuilt from the first HST, 01H and 08H fees in the same
                        // manner, with flags from the last one present.
                        if (correctionSupplementFeeDtos.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[]
                        {
                        "HST",
                        "01H",
                        "08H"
                        })))
                        {
                            foreach (FeeDetailRow gst in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[]
                            {
                                "HST"
                            })))
                            {
                                gst.FeeAmount = 0.00m;
                                var correctionSupplementFeeDto = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "HST"
                                })).FirstOrDefault();
                                if (correctionSupplementFeeDto != null)
                                {
                                    gst.FeeAmount += correctionSupplementFeeDto.AdmFeeM;
                                    gst.WaiveF = correctionSupplementFeeDto.WaiveFlag == "Y";
                                    gst.DisplayInFooter = correctionSupplementFeeDto.AdmFeeM != 0.00m;
                                }
                                var nonJurFeeCAC = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "01H"
                                })).FirstOrDefault();
                                if (nonJurFeeCAC != null)
                                {
                                    gst.FeeAmount += nonJurFeeCAC.AdmFeeM;
                                    gst.WaiveF = nonJurFeeCAC.WaiveFlag == "Y";
                                    gst.DisplayInFooter = nonJurFeeCAC.AdmFeeM != 0.00m;
                                }
                                var nonJurFeeCAD = correctionSupplementFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[]
                                {
                                    "08H"
                                })).FirstOrDefault();
                                if (nonJurFeeCAD != null)
                                {
                                    gst.FeeAmount += nonJurFeeCAD.AdmFeeM;
                                    gst.WaiveF = nonJurFeeCAD.WaiveFlag == "Y";
                                    gst.DisplayInFooter = nonJurFeeCAD.AdmFeeM != 0.00m;
                                }
                            }
                        }
                    }

                    // Audit runs add an AUD_REG row that carries mcsTax, the base-jurisdiction fee
                    // before credits, and an audit adjustment row with the home-currency part.
                    if (IsAudit)
                    {
                        model.FeeDetailRows.Add(addToFeeList("AUD_REG", AppResources.lblAuditIxtavanReg, mcsTax, false, true, mcsTax != 0.00m, false));
                    }
                    if (IsAudit)
                    {
                        model.FeeDetailRows.Add(addToFeeList("AuditAdjustmentFee", AppResources.lblAuditAdjFee, auditAdjFee, false, true, auditAdjFee != 0.00m, false));
                    }
                    // The AUD supplement type adds the foreign adjustment to the foreign list. Its
                    // sixth argument is false even when the amount is nonzero.
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("AuditAdjustmentFee", AppResources.lblAuditAdjFee, auditAdjFeeForeign, false, true, false, false));
                    }
                    // The home net-due row shows the original invoice amount in CAD for a Canadian
                    // base and in USD otherwise. The foreign list always shows the USD amount. For
                    // waivable audit runs, totDueOnInvoiceUs holds the recomputed total instead.
                    if (InvoiceDetails != null)
                    {

                        model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmount, Constants.IsCanadianJurisdiction ? totDueOnInvoiceCa : totDueOnInvoiceUs, false, true, true, false));
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmount, totDueOnInvoiceUs, false, true, true, false));
                    }

                    // The mailing values come from the SHP fees above. MailIn follows the
                    // supplement's mail flag, and PrevMailIn is set to match it.
                    model.MailingFee = suppMailFee;
                    model.AdjustMailingFee = suppMailFeeInd;
                    model.MailIn = StringUtil.equalsIgnoreCase(supplementDto.MailF, Constants.MailingMethods.Mail_In);
                    model.PrevMailIn = model.MailIn;
                    // The EOU supplement type shows the three late penalties with reversed sign.
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOU"))
                    {

                        suppLateFee3 = -1 * suppLateFee3;
                        suppLateFee2 = -1 * suppLateFee2;
                        suppLateFee1 = -1 * suppLateFee1;
                    }
                    model.LateFilingPnlty = suppLateFee3;
                    model.LatePaymentPnlty = suppLateFee2;
                    model.AAVTLatePnlty = suppLateFee1;

                    // TotalDue is the original amount minus the adjustment, in CAD for a Canadian
                    // base and USD otherwise. ManualAdjBaseJur is replaced by the invoice
                    // adjustment in the same currency, overriding the rounded value set earlier
                    // from the invoice record.
                    if (InvoiceDetails != null)
                    {

                        model.TotalDue = Constants.IsCanadianJurisdiction ? totDueCad : totDueUsd;
                        model.ManualAdjBaseJur = Constants.IsCanadianJurisdiction ? manualAdjCa : manualAdjUs;
                    }
                }
                else
                {
                    // Totals for the regular supplement path, each starting at zero. The ref calls
                    // and loops below fill them before the net-due sums read them.
                    decimal regFee = 0.00m, regCredit = 0.00m,
                        totalOtherCountryFee = 0.00m, totalOtherCountryCredit = 0.00m,
                        totalHomeCountryFee = 0.00m, totalHomeCountryCredit = 0.00m,
                        foreignJurFee = 0.00m, foreignJurCredit = 0.00m, adminFees = 0.00m,
                        lateFeeNtx = 0.00m, lateFeeMcs = 0.00m, lateFeeIfm = 0.00m, lossNtxFee = 0.00m, lossMcsFee = 0.00m,
                        lateFee1 = 0.00m, lateFee2 = 0.00m, lateFee3 = 0.00m, insReinstateFee = 0.00m, escrow = 0.00m,
                        netDue = 0.00m, netDueForeign = 0.00m,
                        otherCountryFee = 0.00m, otherCountryCredit = 0.00m, homeCountryFee = 0.00m, homeCountryCredit = 0.00m,
                        mailFee = 0.00m, adjustMailFee = 0.00m, exchangeRate = 0.00m,
                        countyCreditConsumed = 0.00m, permitCredit = 0.00m, cntyStateCreditConsumed = 0.00m,
                        insLateFee = 0.00m, lcse32Fee = 0.00m, lcse209Fee = 0.00m, lateRenewalPenalty = 0.00m,
                        costOfInstallmentPlan = 0.00m, costOfInstallmentPlanFee = 0.00m, costOfAdminFF = 0.00m, costOfTransferFF = 0.00m,
                        costOfAuditReg = 0.00m, costOfPlatesBckDte = 0.00m, costOfInsurance = 0.00m, costOfInsurancePlan = 0.00m,
                        costOfEMS = 0.00m, costOfProcessing = 0.00m,
                        baseCntyRegFee = 0.00m, baseCntyRegCredit = 0.00m, electricFee = 0.00m, electricCredit = 0.00m,
                        hybridFee = 0.00m, hybridCredit = 0.00m, equalHwyFee = 0.00m, equalHwyCredit = 0.00m,
                        costOfLetter = 0.00m, quarterRegFee = 0.00m, quarterCreditFee = 0.00m,
                        costOfTransfer = 0.00m, costOfCrossBorder = 0.00m, costOfNonprofit = 0.00m, costOfCenter = 0.00m,
                        costOfEnforce = 0.00m, costOfInformative = 0.00m, costOfIas = 0.00m,
                        scheduleIIFee = 0.00m, scheduleIICredit = 0.00m;

                    // The last argument to getVehiclesFees is true for AX VIN-converted data or
                    // when DisplayDeleteVehicleCredit is on. The call fills the base registration
                    // fee and credit and the home-country and other-country totals by ref.
                    var isVinConverted = _iSupplementQueryService.isAXVinConvertedData(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    _iVehicleQueryService.getVehiclesFees(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, Constants.UtilSettings.BaseJuris,
                        ref regFee, ref regCredit, ref homeCountryFee, ref homeCountryCredit, ref otherCountryFee, ref otherCountryCredit, isVinConverted || Constants.DisplayDeleteVehicleCredit);
                    var vehicleSupplementDtos = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                    var baseVehFeesDtos = _iVehicleQueryService.getBaseVehFeesDtos(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    // suppFeeDto holds the supplement's stored fees. It is read by the
                    // late-renewal check, the classification loop and the final override of row
                    // amounts.
                    suppFeeDto = paymentQueryService.getSuppFeeFor(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    // Base-vehicle extras are summed as in the correction path. For intrastate
                    // fleets, base plus weight fees and credits are also added to the registration
                    // totals, but only when rows exist.
                    if (baseVehFeesDtos.Count > 0)
                    {
                        baseCntyRegFee += baseVehFeesDtos.Sum((a) => a.BaseCntyRegM);
                        baseCntyRegCredit += baseVehFeesDtos.Sum((a) => a.BaseCntyRegCreditM);
                        electricFee += baseVehFeesDtos.Sum((a) => a.ElectricFeeM);
                        electricCredit += baseVehFeesDtos.Sum((a) => a.ElectricCreditM);
                        hybridFee += baseVehFeesDtos.Sum((a) => a.HybridFeeM);
                        hybridCredit += baseVehFeesDtos.Sum((a) => a.HybridCreditM);
                        equalHwyFee += baseVehFeesDtos.Sum((a) => a.EqualHWYFeeM);
                        equalHwyCredit += baseVehFeesDtos.Sum((a) => a.EqualHWYFeeCreditM);
                        if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                        {
                            regFee += baseVehFeesDtos.Sum(a => a.BaseM + a.WeightFeeM);
                            regCredit += baseVehFeesDtos.Sum(a => a.BaseCreditM + a.WeightCreditM);
                        }
                    }

                    model.FeeDetailRows = new List<FeeDetailRow>();
                    model.FeeDetailRowsForForeignCurrency = new List<FeeDetailRow>();

                    totalOtherCountryFee += otherCountryFee;
                    totalOtherCountryCredit += otherCountryCredit;
                    totalHomeCountryFee += homeCountryFee;
                    totalHomeCountryCredit += homeCountryCredit;

                    // The home-country totals include the base registration. With a Canadian base,
                    // the registration is taken out of the home totals, which leaves the other
                    // Canadian jurisdictions, and the foreign fee is other plus that remainder.
                    // With any other base, the registration is subtracted from the combined total:
                    // home 800, other 200 and registration 500 give a foreign fee of 500.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        totalHomeCountryFee -= regFee;
                        totalHomeCountryCredit -= regCredit;
                        foreignJurFee = totalOtherCountryFee + totalHomeCountryFee;
                        foreignJurCredit = totalOtherCountryCredit + totalHomeCountryCredit;
                    }
                    else
                    {
                        foreignJurFee = totalOtherCountryFee + totalHomeCountryFee - regFee;
                        foreignJurCredit = totalOtherCountryCredit + totalHomeCountryCredit - regCredit;
                    }

                    // County and county-state credits consumed are summed over the supplement's
                    // vehicles. A null list leaves them at zero.
                    if (vehicleSupplementDtos != null)
                    {
                        foreach (var vehicleSupplementDto in vehicleSupplementDtos)
                        {
                            countyCreditConsumed += vehicleSupplementDto.CountyCreditConsumedAmt;
                            cntyStateCreditConsumed += vehicleSupplementDto.CntyStateCreditConAmt;
                        }
                    }
                    // Permit credits are summed over all returned rows; the 0 argument is passed
                    // unchanged.
                    var vehiclePermitCreditDtos = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, 0);
                    if (vehiclePermitCreditDtos != null)
                    {
                        foreach (var vehiclePermitCreditDto in vehiclePermitCreditDtos)
                        {
                            permitCredit += vehiclePermitCreditDto.ActualCreditPermitAmount;
                        }
                    }
                    // Installment-plan supplements recompute registration and credit by quarter
                    // through the billing command service. The quarter fee, quarter adjustment and
                    // weight amounts are then added, and the county and permit credits are
                    // replaced by the quarter values.
                    if (Constants.IsInstallmentPlanAllowed && isWaiveAllowed && vehicleSupplementDtos != null)
                    {
                        decimal quarterRegAdjust = 0.00m, quarterCreditAdjust = 0.00m, quarterCountyCredit = 0.00m, quarterPermitCredit = 0.00m,
                            quarterAmount1 = 0.00m, quarterAmount2 = 0.00m, quarterAmount3 = 0.00m, quarterAmount4 = 0.00m;

                        var vehicleFeeDtos = _iVehicleQueryService.getVehiclesFees(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                        _iBillingCommandService.CalculateRegandCreditForQuaterPayment(fleetDto, supplementDto, vehicleSupplementDtos, baseVehFeesDtos, vehiclePermitCreditDtos, vehicleFeeDtos, ref regFee, ref regCredit,
                ref quarterRegFee, ref quarterCreditFee, ref quarterRegAdjust, ref quarterCreditAdjust, ref quarterCountyCredit, ref quarterPermitCredit,
                ref quarterAmount1, ref quarterAmount2, ref quarterAmount3, ref quarterAmount4);

                        regFee += quarterRegFee;
                        regFee += quarterRegAdjust;
                        regFee += baseVehFeesDtos.Sum((a) => a.WeightFeeM);

                        regCredit += quarterCreditFee;
                        regCredit += quarterCreditAdjust;
                        regCredit += baseVehFeesDtos.Sum((a) => a.WeightCreditM);

                        countyCreditConsumed = quarterCountyCredit;
                        permitCredit = quarterPermitCredit;
                    }
                    // A DEV supplement shows no registration credit unless
                    // DisplayDeleteVehicleCredit is on.
                    if (supplementDto.getSuppTypeInd() == "DEV" && !Constants.DisplayDeleteVehicleCredit)
                    {
                        regCredit = 0.00m;
                    }

                    // Consumed GVW, county and county-state credits for this supplement and
                    // invoice are fetched separately. Each kind that has rows gets its own row,
                    // except GVW under base CT.
                    var cons1 = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                    var cons2 = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                    var cons3 = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                    decimal consumedGvwCrdt = 0.00m, consumedGvwCrdtCC = 0.00m, consumedGvwCrdtSCC = 0.00m;
                    if (cons1.Count > 0)
                    {
                        consumedGvwCrdt = cons1.Sum(m => m.ConCrdtM);
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                        {
                            model.FeeDetailRows.Add(addToFeeList("CGVW", "ConsumedGVWCredit", consumedGvwCrdt, false, false, (consumedGvwCrdt != 0.00m), false));
                        }
                    }
                    if (cons2 != null && cons2.Count > 0)
                    {
                        consumedGvwCrdtCC = cons2.Sum(m => m.ConCrdtM);
                        model.FeeDetailRows.Add(addToFeeList("CCRD", "ConsumedCountyCredit", consumedGvwCrdtCC, false, false, (consumedGvwCrdtCC != 0.00m), false));
                    }
                    if (cons3 != null && cons3.Count > 0)
                    {
                        consumedGvwCrdtSCC = cons3.Sum(m => m.ConCrdtM);
                        model.FeeDetailRows.Add(addToFeeList("SCRD", "ConsumedCountyStateCredit", consumedGvwCrdtSCC, false, false, (consumedGvwCrdtSCC != 0.00m), false));
                    }

                    // All consumed credits, plus the county-state credit summed from vehicles,
                    // join regCredit. Example: regCredit 100, GVW 30 and county 20 give 150.
                    regCredit += consumedGvwCrdt + consumedGvwCrdtCC + consumedGvwCrdtSCC + cntyStateCreditConsumed;

                    var suppFeeDtoList = suppFeeDto.ToList();
                    // A stored LRP fee is used as it is. With no LRP fee and base CT, the penalty
                    // is the months late times the LRP service fee amount, so 3 months at 25.00
                    // give 75.00; otherwise it is 0.00. The eligibility check reads
                    // model.ReceiptDate.Value.
                    var lateRenewalFeeDto = suppFeeDtoList.Where(a => a.AdmFeeType.Equals("LRP")).FirstOrDefault();
                    if (lateRenewalFeeDto == null && Constants.UtilSettings.BaseJuris == "CT")
                    {
                        int lateRenewalMonths = 0;
                        var lateRenewalFeeType = _iCodeTableQueryService.FetchRecordByAdminFeeType("LRP");
                        if (_iBillingCommandService.IseligibleforLaterenewalPanelty(supplementDto, webContext.IrpFunction, vehicleSupplementDtos, model.ReceiptDate.Value, ref lateRenewalMonths, webContext.ToSessionContext()) && lateRenewalFeeType != null)
                        {
                            lateRenewalPenalty = lateRenewalMonths * lateRenewalFeeType.SrvcFeeAmt;
                        }
                        else
                        {
                            lateRenewalPenalty = 0.00m;
                        }
                    }

                    // Each amount is rounded to two places; the zero test just keeps an exact
                    // 0.00.
                    model.Escrow = escrow.Equals(0.00m) ? 0.00m : Math.Round(escrow, 2);
                    model.MailingFee = mailFee.Equals(0.00m) ? 0.00m : Math.Round(mailFee, 2);
                    model.AdjustMailingFee = adjustMailFee.Equals(0.00m) ? 0.00m : Math.Round(adjustMailFee, 2);
                    // Any positive mailing fee or mailing adjustment, or a mail-in flag on the
                    // supplement, marks the payment as mail-in. Otherwise MailIn keeps its
                    // incoming value.
                    if (model.MailingFee > 0.00m || model.AdjustMailingFee > 0.00m || StringUtil.equalsIgnoreCase(supplementDto.MailF, Constants.MailingMethods.Mail_In))
                    {
                        model.MailIn = true;
                        model.PrevMailIn = true;
                    }

                    model.SupplementStatus = codeTableQueryService.getCodeTableDesc("SUPPSTS", supplementDto.getSuppStateInd(), webContext.UserLanguagePref);
                    // The EOD supplement type keeps the header set above, and EOU gets the
                    // undo-vehicle label. Restricted and intrastate fleets show fixed text for AFL
                    // and AAC and mark the session as an intrastate fleet, which hides the foreign
                    // jurisdiction rows further down. All other types take their SUPPTYPE
                    // description.
                    if (!StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOD"))
                    {
                        if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOU"))
                        {
                            model.SupplementDesc = AppResources.lblErrorUndoVehicle;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(fleetDto.CMVFleetType, new string[]
                        {
                            Constants.CMV_FLEET_TYPES.RESTRICTED,
                            Constants.CMV_FLEET_TYPES.INTRASTATE
                        }))
                        {
                            if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AFL"))
                            {
                                webContext.IsIntrastateFleet = true;
                                model.SupplementDesc = "NEW INTRASTATE FLEET".ToUpper();
                            }
                            else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AAC"))
                            {
                                webContext.IsIntrastateFleet = true;
                                model.SupplementDesc = "NEW INTRASTATE ACCOUNT".ToUpper();
                            }
                            else
                            {
                                model.SupplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementDto.SuppTypeInd, webContext.UserLanguagePref);
                            }
                        }
                        else
                        {
                            model.SupplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplementDto.SuppTypeInd, webContext.UserLanguagePref);
                        }
                    }
                    // Repeated because the consumed credits were added to regCredit after the
                    // first DEV check; this zeroes them too for DEV supplements.
                    if (supplementDto.getSuppTypeInd() == "DEV" && !Constants.DisplayDeleteVehicleCredit)
                    {
                        regCredit = 0.00m;
                    }

                    // A Canadian base sums registration, the remaining Canadian jurisdictions and
                    // the fee categories, then subtracts registration, Canadian, county and permit
                    // credits; other-country fee less credit becomes the foreign net due. Any
                    // other base includes the foreign jurisdiction fee in the home sum and
                    // subtracts its credit along with the base-vehicle credits.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        var dueAmount = regFee + totalHomeCountryFee + adminFees + mailFee + suppDetailsPlates + suppDetailsStickers + suppDetailsDefault + suppDetailsTransfer
                            + lateFeeIfm + lossNtxFee + lateFee1 + lateFee3 + lateFee2 + insReinstateFee + costOfAdminFF;
                        netDue = dueAmount + model.ManualAdjBaseJur.Value + costOfInsurance + costOfInsurancePlan + costOfTransfer + insLateFee + lcse32Fee + lcse209Fee
                            + lateRenewalPenalty + costOfInstallmentPlan + costOfInstallmentPlanFee + lateFeeMcs + lateFeeNtx + lossMcsFee + costOfAuditReg + costOfPlatesBckDte
                            + costOfEMS + costOfProcessing + baseCntyRegFee + electricFee + hybridFee + equalHwyFee + costOfLetter
                            - (regCredit + totalHomeCountryCredit + countyCreditConsumed + permitCredit);
                        netDueForeign = totalOtherCountryFee - totalOtherCountryCredit;
                    }
                    else
                    {
                        var dueAmount = regFee + foreignJurFee + adminFees + mailFee + suppDetailsPlates + suppDetailsStickers + suppDetailsDefault + suppDetailsTransfer
                            + lateFeeIfm + lossNtxFee + lateFee1 + lateFee3 + lateFee2 + insReinstateFee;
                        netDue = dueAmount + model.ManualAdjBaseJur.Value + insLateFee + lcse32Fee + lcse209Fee + lateRenewalPenalty + costOfInstallmentPlan + costOfInstallmentPlanFee
                            + lateFeeMcs + lateFeeNtx + lossMcsFee + costOfAdminFF + costOfTransferFF + costOfAuditReg + costOfPlatesBckDte + costOfInsurance + costOfInsurancePlan
                            + costOfEMS + costOfProcessing + baseCntyRegFee + electricFee + hybridFee + equalHwyFee + costOfLetter
                            + costOfTransfer + costOfCrossBorder + costOfNonprofit + costOfCenter + costOfEnforce + costOfInformative + costOfIas
                            - (regCredit + foreignJurCredit + countyCreditConsumed + baseCntyRegCredit + electricCredit + hybridCredit + equalHwyCredit + permitCredit);
                    }

                    // When base-vehicle fees exist, the billing service splits them into
                    // schedules. regFee and regCredit are passed by ref and may change, and the
                    // tuple returns the schedule II fee and credit.
                    if (Constants.isBaseVehFeeExists)
                    {
                        var baseVehFeeSplitedValues = _iBillingQueryService.getSplitedScheduledFees(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy,
                            webContext.FleetExpMm, webContext.SupplementNbr, baseVehFeesDtos, ref regFee, ref regCredit
                            );
                        scheduleIIFee = baseVehFeeSplitedValues.Item1;
                        scheduleIICredit = baseVehFeeSplitedValues.Item2;
                    }

                    // costOfNfApp is the amount of the first USD supplement fee, or 0 when there
                    // is none. nsuFees takes it only when an invoice record exists.
                    decimal nsuFees = 0.0m, hstFees = 0.0m, rstFees = 0.0m, denialFees = 0.0m, nsfFees = 0.0m;
                    var suppFeeUSDDto = _iBillingQueryService.getSuppFeeUSDFor(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    decimal costOfNfApp = 0;
                    if (suppFeeUSDDto.Length > 0)
                    {
                        costOfNfApp = suppFeeUSDDto[0].AdmFeeM;
                    }
                    BaseVehFeesDto baseVehFeesDto = new BaseVehFeesDto();
                    baseVehFeesDto = _iVehicleQueryService.getBaseVehiclesFees(AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    var invDto = _iEntInvoiceQueryService.fetchInvDtls(supplementDto.getInvoiceNbrInd());
                    // With an invoice record, the computed net due is replaced by the invoice
                    // amounts due, and the foreign net due becomes the USD amount due.
                    if (invDto != null)
                    {
                        netDue = invDto.InvoiceAmtDueCad;
                        // Outside a Canadian base the billing keeps the vehicles' fees in the USD amount and the supplement fees
                        // in the CAD one; the home net due, which the payment writes back as the USD due, is both.
                        if (!Constants.IsCanadianJurisdiction) netDue += invDto.InvoiceAmtDueUsd;
                        netDueForeign = invDto.InvoiceAmtDueUsd;
                        nsuFees = costOfNfApp;
                    }
                    // Each stored fee is classified once. DEN, DFC and TLL add to denial fees; RST
                    // sets the RST amount, so the last one wins; HST, 01H and 08H add to HST; the
                    // four NS codes add to NSF; every other type adds to admin fees.
                    if (suppFeeDto != null)
                    {
                        SuppFeeDto[] suppFeesArray = suppFeeDto;
                        for (int k = 0; k < suppFeesArray.Length; k++)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(suppFeesArray[k].getAdmFeeType(), new string[]
                                {
                                    "DEN",
                                    "DFC",
                                    "TLL"
                                }))
                            {
                                denialFees += (suppFeesArray[k].getAdmFeeM());
                            }

                            else if (StringUtil.equalsIgnoreCase(suppFeesArray[k].getAdmFeeType(), "RST"))
                            {
                                rstFees = (suppFeesArray[k].getAdmFeeM());
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(suppFeesArray[k].getAdmFeeType(), new string[]
                            {
                                "HST",
                                "01H",
                                "08H"
                            }))
                            {
                                hstFees += suppFeesArray[k].getAdmFeeM();
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(suppFeesArray[k].getAdmFeeType(), new string[]
                            {
                                "NSF",
                                "NSA",
                                "NSC",
                                "NSP"
                            }))
                            {
                                nsfFees += suppFeesArray[k].getAdmFeeM();
                            }
                            else
                            {
                                adminFees += suppFeesArray[k].getAdmFeeM();
                            }
                        }

                        var appErrors = new AppErrors();
                        var lcsDenialInfo = new LcsDenialInfo();
                        UICInput uicInput = null;
                        UICOutput uicOutput = null;
                        // Asks the VELLENO service through the UIC connector for outstanding denial
                        // data on the fleet RIN. A null response leaves the stored fee totals
                        // unchanged.
                        var denialInfoRequest = new GetDenialInfoRequest { parentRin = fleetDto.FlFleetRin };
                        uicInput = new UICInput
                        {
                            ParameterDto = denialInfoRequest,
                            InterfaceName = "VELLENOService",
                            UNAME = webContext.UserId,
                            OperationName = "GetDenialInfo"
                        };
                        // A null output or a null response DTO skips the comparison entirely.
                        uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                        if (uicOutput != null && uicOutput.ResponseDto != null)
                        {
                            // The response DTO is cast to LcsDenialInfo. The fee conversion below
                            // is passed "N" unchanged.
                            lcsDenialInfo = (LcsDenialInfo)uicOutput.ResponseDto;
                            if (lcsDenialInfo != null)
                            {
                                var lcsSuppFees = _iBillingCommandService.getSuppFeeDtosFromLcsDenialInfo(lcsDenialInfo, webContext.ToSessionContext(), "N");
                                // The service's denial amount counts only DFC and TLL, not DEN.
                                // Its NSF amount counts all four NS codes.
                                var lcsDenialFees = lcsSuppFees.Where(a => a.AdmFeeType.Equals("DFC") || a.AdmFeeType.Equals("TLL")).ToList();
                                var lcsDenialAmount = lcsDenialFees.Sum(a => a.AdmFeeM);
                                var lcsNsfFees = lcsSuppFees.Where(a => a.AdmFeeType.Equals("NSF") || a.AdmFeeType.Equals("NSA") || a.AdmFeeType.Equals("NSC") || a.AdmFeeType.Equals("NSP")).ToList();
                                var lcsNsfAmount = lcsNsfFees.Sum(a => a.AdmFeeM);
                                // When the service's denial total differs from the stored one, the
                                // service total replaces it and net due moves by the difference,
                                // so stored 50.00 against a service total of 75.00 raises net due
                                // by 25.00. A message is also added to the local appErrors.
                                if (lcsDenialAmount.CompareTo(Convert.ToDecimal(denialFees)) != 0)
                                {
                                    var previousDenialFees = denialFees;
                                    denialFees = lcsDenialAmount;
                                    netDue = netDue - previousDenialFees + lcsDenialAmount;
                                    model.denialFees = denialFees;
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY54), false));
                                }
                                // NSF totals are reconciled the same way, without a message.
                                if (lcsNsfAmount.CompareTo(Convert.ToDecimal(nsfFees)) != 0)
                                {
                                    var previousNsfFees = nsfFees;
                                    nsfFees = lcsNsfAmount;
                                    netDue = netDue - previousNsfFees + lcsNsfAmount;
                                }
                            }
                        }
                    }

                    if (Constants.isBaseVehFeeExists)
                    {
                        model.FeeDetailRows.Add(addToFeeList("BF1", AppResources.lblMOScheduleI, regFee, false, true, (regFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("BF2", AppResources.lblMOScheduleII, scheduleIIFee, false, true, (scheduleIIFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblMOScheduleICreditApplied, regCredit, false, true, (regCredit != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblMOScheduleIICreditApplied, scheduleIICredit, false, true, (scheduleIICredit != 0.00m), false));
                    }
                    else
                    {
                        model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblBaseJurisdictionFee, (regFee - regCredit).Equals(0.00m) ? 0.00m : Math.Round(regFee - regCredit, 2), false, true, ((regFee - regCredit) != 0.00m), false));
                    }
                    // A Canadian base shows Canadian jurisdiction fee less credit at home and
                    // other-country fee less credit in the foreign list. Any other base that is
                    // not an intrastate session shows the foreign fee and credit as separate rows.
                    // An intrastate session shows neither.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        model.FeeDetailRows.Add(addToFeeList("JRFCAD", AppResources.lblCAJurisdictionFee, totalHomeCountryFee - totalHomeCountryCredit, false, true, ((totalHomeCountryFee - totalHomeCountryCredit) != 0.00m), false));
                        model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblUSJurisdictionFee, totalOtherCountryFee - totalOtherCountryCredit, false, true, ((totalOtherCountryFee - totalOtherCountryCredit) != 0.00m), false));
                    }
                    else if (!webContext.IsIntrastateFleet)
                    {
                        model.FeeDetailRows.Add(addToFeeList("JRF", AppResources.lblForeignJurFee, foreignJurFee.Equals(0.00m) ? 0.00m : Math.Round(foreignJurFee, 2), false, true, (foreignJurFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("JRFC", AppResources.lblForeignJurCrdApplied, foreignJurCredit.Equals(0.00m) ? 0.00m : Math.Round(foreignJurCredit, 2), false, true, (foreignJurCredit != 0.00m), false));
                    }
                    // County credit rows appear for every base except DC, CT and ON; permit credit
                    // appears only for ID.
                    if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "DC", "CT", "ON" }))
                    {
                        model.FeeDetailRows.Add(addToFeeList("CountyCredit", AppResources.lblCntyPlateCredit, countyCreditConsumed.Equals(0.00m) ? 0.00m : Math.Round(countyCreditConsumed, 2), false, true, (countyCreditConsumed != 0.00m), false));
                    }
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID" }))
                    {
                        model.FeeDetailRows.Add(addToFeeList("PermitCredit", AppResources.lblpermitcredit, permitCredit, false, true, (permitCredit != 0.00m), false));
                    }

                    // Same template filtering as in the correction path, with a different
                    // exclusion set. Here ID also drops the installment and inspection penalty
                    // types but keeps AUD_REG.
                    List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
                    if (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        cdSrvcFeeTypeDtos = cdSrvcFeeTypeDtos.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();

                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            cdSrvcFeeTypeDtos = cdSrvcFeeTypeDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[]
                            {
                                "BF1",
                                "BF2",
                                "STKR",
                                "DST",
                                "DPL",
                                "PLT",
                                "RINST",
                                "AUDRINST",
                                "INSPNLTY1",
                                "INSPNLTY2"
                            })).OrderBy(a => a.FeeGlCd).ToList();
                        }
                    }
                    else
                    {
                        cdSrvcFeeTypeDtos = cdSrvcFeeTypeDtos.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
                        cdSrvcFeeTypeDtos = cdSrvcFeeTypeDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[]
                        {
                            "FF1",
                            "FF2",
                            "PC_REG_1",
                            "PC_REG_2",
                            "STKR",
                            "DST",
                            "DPL",
                            "PLT",
                            "NSF_BANK",
                            "AUD_REG",
                            "TRLPTF",
                            "TRLRTF1",
                            "TRLRTF2",
                            "AUDRINST",
                            "TRLATF",
                            "TRLLTF",
                            "RINST",
                            "INSPNLTY1I",
                            "INSPNLTY2I"
                        })).OrderBy(a => a.FeeGlCd).ToList();
                    }

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        model.FeeDetailRows.Add(addToFeeList("ELECTRIC", cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ELECTRIC")).FirstOrDefault().CdDesc, electricFee, false, true, (electricFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("ELECTRIC_CREDIT", AppResources.lblElectricFeeCredit, electricCredit, false, true, (electricCredit != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("HYBRID", cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "HYBRID")).FirstOrDefault().CdDesc, hybridFee, false, true, (hybridFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("HYBRID_CREDIT", AppResources.lblHybridFeeCredit, hybridCredit, false, true, (hybridCredit != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("ACHD", cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ACHD")).FirstOrDefault().CdDesc, equalHwyFee, false, true, (equalHwyFee != 0.00m), false));
                        model.FeeDetailRows.Add(addToFeeList("ACHD_CREDIT", AppResources.lblACHDFeeCredit, equalHwyCredit, false, true, (equalHwyCredit != 0.00m), false));
                    }
                    // Plate and decal rows are skipped for the MO and ON bases. The admin, NSU,
                    // HST, RST, denial and NSF rows always follow.
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateFees, suppDetailsDefault, false, true, (suppDetailsDefault != 0.00m), true));
                        model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, suppDetailsStickers, false, true, (suppDetailsStickers != 0.00m), false));
                    }
                    model.FeeDetailRows.Add(addToFeeList("ADM_FF", AppResources.AdministrationFees, adminFees, false, true, (adminFees != 0.00m), true));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSU", AppResources.lblNSFFees, nsuFees, false, true, (nsuFees != 0.00m), true));
                    model.FeeDetailRows.Add(addToFeeList("HST", AppResources.lblHST, hstFees, false, true, (hstFees != 0.00m), true));
                    model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, rstFees, false, true, (rstFees != 0.00m), false));
                    model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, denialFees, false, true, (denialFees != 0.00m), false));
                    model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, nsfFees, false, true, (nsfFees != 0.00m), false));

                    // Remaining service fee types become waivable rows unless they are already
                    // present. A type in MiscellaneousfeeType is skipped only when the function is
                    // DEV.
                    if (cdSrvcFeeTypeDtos != null)
                    {
                        var feeListVM = _iBillingQueryService.convertToFeeDetails(cdSrvcFeeTypeDtos).ToVMs();
                        foreach (FeeDetailRow feeDtl in feeListVM)
                        {
                            if (model.FeeDetailRows.Any(x => x.FeeCode == feeDtl.FeeCode)) continue;
                            feeDtl.isWaivable = true;

                            if (!StringUtil.equalsIgnoreCaseOr(feeDtl.FeeCode, Constants.MiscellaneousfeeType.ToArray()) || !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "DEV" }))
                                model.FeeDetailRows.Add(addToFeeList(feeDtl.FeeCode, feeDtl.FeeDescription, feeDtl.FeeAmount, false, true, (feeDtl.FeeAmount != 0.00m), true));
                        }
                    }

                    // Stored fees override matching rows as in the correction path, except that an
                    // LRP row takes lateRenewalPenalty rather than the stored amount. The footer
                    // flag still follows the stored amount.
                    if (suppFeeDtoList != null)
                    {
                        foreach (var feeRow in model.FeeDetailRows)
                        {
                            if (suppFeeDtoList.Any(x => x.AdmFeeType == feeRow.FeeCode))
                            {
                                var suppFeesDto = suppFeeDtoList.FirstOrDefault(x => x.AdmFeeType == feeRow.FeeCode);
                                feeRow.FeeAmount = suppFeesDto.AdmFeeType == "LRP" ? lateRenewalPenalty : suppFeesDto.AdmFeeM;
                                feeRow.WaiveF = suppFeesDto.WaiveFlag == "Y";
                                feeRow.DisplayInFooter = suppFeesDto.AdmFeeM != 0.00m;
                            }
                        }
                    }

                    // Both net-due rows are rounded to two places and always shown.
                    model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetDue, Math.Round(netDue, 2), false, true, true, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetDue, Math.Round(netDueForeign, 2), false, true, true, false));

                    model.isCancelPayment = false;
                    model.ExchangeRate = exchangeRate;
                }
            }

            if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), new string[]
            {
                "C",
                "P"
            }))
            {
                model.isCancelPayment = true;
            }
            return model;
        }
    }
}
