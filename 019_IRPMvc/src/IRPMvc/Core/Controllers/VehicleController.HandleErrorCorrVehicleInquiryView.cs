/*
 * Builds the read-only error-correction inquiry page for one vehicle supplement on the first
 * request, from an encrypted id in the query string. The decrypted id is split into account,
 * fleet, expiry, supplement, unique-id and cart-id values, and these drive lookups for the
 * supplement, fleet, correction, invoice and fee records. Fee amounts are summed into local
 * decimals, turned into FeeDetailRow entries for base and foreign currency, and then overwritten
 * from the stored supplement fee rows. Audit, payment, location and four comment lists are added
 * before the view is returned. On a postback nothing is built and null is returned.
 */
namespace IRPMvc.Core.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Extensions;
    using Microsoft.AspNetCore.Mvc;
    using Utility.Core.Extensions;
    using Utility.Core.MVC;
    using Utility.Core.Models;
    using Utility.Core.Models.Billing;
    using Utility.Core.Models.Comments;
    using Utility.Core.Models.Vehicle;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Dto.Errorcorrection;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;
    using Utility.Standard.Vo.IRP;
    using static Utility.Standard.Util.Constants;
    using static Utility.Standard.Util.StringUtil;
    using CorrectionDto = Utility.Standard.Dto.Errorcorrection.CorrectionDto;
    using FeeDetailRow = Utility.Core.Models.Billing.BillingVM.FeeDetailRow;

    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Handle incoming post data in error correction inquiry view
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        public ActionResult HandleErrorCorrVehicleInquiryView(IFormCollection incommingFormCollection)
        {
            // The model is created and then filled by model binding, so posted or routed values
            // for its properties are present until the code below overwrites the fields it sets
            // itself. ret stays null unless the full inquiry page is built, so a postback or a
            // request without an id returns null.
            ErrorCorrInquiryView ecorrInqView = new ErrorCorrInquiryView();
            ActionResult ret = null;
            // Wait blocks until binding has finished, so no property is read or overwritten while
            // binding is still running. The boolean result is ignored, so a binding failure does
            // not stop the page from being built.
            this.TryUpdateModelAsync(ecorrInqView).Wait();

            // This session-context copy is used only by the four comment lookups at the end of the
            // method.
            Utility.Standard.Util.SessionContext webCtx = this.webContext.ToSessionContext();

            // All of the page data is built only when IsPostBack is false. There is no else
            // branch, so a postback falls straight through to the return of a null result.
            if (!IsPostBack)
            {
                // The id value is the encrypted command string that carries every key used below.
                // When it is blank the whole block is skipped and ret stays null.
                string idurl = AppUtil.getQueryStringValue("id");
                string search = AppUtil.getQueryStringValue("search");
                FleetDto fltDto = null;
                if (isNotBlank(idurl))
                {
                    // The decrypted string is split on Constants.CmndStrSep, and positions 1 to 6,
                    // 9 and 10 are read below. It therefore needs at least eleven parts. A shorter
                    // string throws IndexOutOfRangeException before any data is loaded.
                    string cmndstr = this._serviceUtil.getCelticDecryptionForUrl(idurl);
                    string[] datestr = cmndstr.Split(Constants.CmndStrSep, StringSplitOptions.None);

                    // The keys are filled from the split segments. All decimal totals start at
                    // zero, so a fee with no matching source rows is shown as 0.00 rather than
                    // left empty.
                    int acctNbr = 0;
                    short fltNbr = 0; short fltExpYr = 0; short fltExpMo = 0; short supNbr = 0;
                    short uniqueId = 0; int cartId = 0;

                    string baseJuris = UtilSettings.BaseJuris;
                    decimal base_basereg_fee = 0.00m; decimal base_basereg_credit_fee = 0.00m;
                    decimal base_tobeaddedto_trlsemitrlreg_fee = 0.00m;
                    decimal base_tobeaddedtodeducted_fromtrlsemitrlreg_fee = 0.00m;
                    decimal plate_fee = 0.00m; decimal cab_fee = 0.00m;
                    decimal total_amount = 0.00m; decimal us_jurfee = 0.00m; decimal us_creditjurfee = 0.00m;
                    decimal revised_fee = 0.00m; decimal revised_creditfee = 0.00m; decimal ca_jurfee = 0.00m;
                    decimal ca_creditjurfee = 0.00m; decimal county_credit = 0.00m;
                    decimal tfn_val_fees = 0.00m;
                    decimal adj_mailing_fees = 0.00m;
                    decimal prev_mailing_fees = 0.00m;
                    decimal state_tax_credit = 0.00m; decimal state_tax_fees = 0.00m;
                    decimal county_tax_fees = 0.00m; decimal ManualAdjBaseJur = 0.00m;
                    decimal estimated_fees = 0.0m; decimal permanent_fees = 0.0m;
                    decimal credit_fees = 0.0m; decimal irp_fee = 0.0m; decimal irp_initial_fee = 0.0m;
                    decimal irp_initial_credit_fee = 0.00m; decimal irp_initial_manual_adj = 0.0m;
                    decimal snd_irp_initial_fee = 0.0m;
                    decimal snd_irp_initial_credit_fee = 0.0m; decimal snd_irp_initial_manual_adj = 0.0m;
                    decimal cart_fees = 0.00m; decimal var_fees_from_corr = 0.00m;
                    decimal cab_waive = 0.0m; decimal pln_waive = 0.00m;
                    decimal sticker_waive = 0.00m;
                    decimal spn_waive = 0.00m; decimal tfn_waive = 0.00m;
                    decimal shp_waive = 0.00m;
                    decimal ins_waive = 0.00m; decimal ltr_waive = 0.00m;
                    decimal prj_waive = 0.00m;
                    decimal adm_waive = 0.00m; decimal trf_waive = 0.00m;
                    decimal insp_waive = 0.00m;
                    decimal linsp_waive = 0.00m;
                    decimal rinsp_waive = 0.00m;
                    decimal pc_reg = 0.00m; decimal lrp = 0.00m;

                    // empt modelInstance
                    ecorrInqView.FeeDetailRows = new List<FeeDetailRow>();
                    // Both row lists start empty. Rows are appended in a fixed order below and
                    // that order is the display order, because the later passes only change
                    // existing rows in place or append new ones.
                    ecorrInqView.FeeDetailRowsForForeignCurrency = new List<FeeDetailRow>();

                    #region prepare local var
                    BaseVehFeesDto baseFees = new BaseVehFeesDto();
                    // Segment 5 is the operation code. isVehicleOp is true only when it equals the
                    // Vehicle module constant, and the same raw segment is also stored in OprtType
                    // further down.
                    ecorrInqView.isVehicleOp = Constants.ErrorCorrectionModule.Vehicle == datestr[5];
                    // Segment mapping: 1 is the account, 2 the fleet number, 3 the expiry year, 6
                    // the expiry month, 4 the supplement number, 9 the unique id and 10 the cart
                    // id. Each is converted with a StringUtil helper.
                    acctNbr = StringUtil.ConvertToInt(datestr[1]);
                    fltNbr = StringUtil.ConvertToShort(datestr[2]);
                    fltExpYr = StringUtil.ConvertToShort(datestr[3]);
                    fltExpMo = StringUtil.ConvertToShort(datestr[6]);
                    supNbr = StringUtil.ConvertToShort(datestr[4]);
                    uniqueId = StringUtil.ConvertToShort(datestr[9]);
                    cartId = StringUtil.ConvertToInt(datestr[10]);

                    // Two supplement records are loaded. The correction supplement is matched on
                    // unique id and cart id and may be null. The referenced supplement must not be
                    // null, because its fields are read without a check from the next line onward.
                    SupplementDto corsup = _iVehicleErrorCorrectionQueryService.getCorSupDetailsByValues(acctNbr, fltNbr, fltExpYr, fltExpMo, uniqueId, cartId);
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(acctNbr, fltNbr, fltExpYr, fltExpMo, supNbr);

                    // isNegativeEscrow is copied straight from the referenced supplement's
                    // PSCForm4 value, whether or not a correction supplement exists.
                    ecorrInqView.isNegativeEscrow = supplementDto.PSCForm4;
                    if (corsup != null)
                    {
                        // The correction supplement, when present, supplies the number, status and
                        // effective date; otherwise the referenced supplement does. Numbers are
                        // padded to three digits, so 7 becomes "007", and DateTime.MinValue is
                        // shown as an empty string. SuppStatus is replaced later by a code-table
                        // description.
                        ecorrInqView.SupplementNo = corsup.SuppNbr.ToString("000");
                        ecorrInqView.SuppStatus = corsup.SuppStateInd;
                        ecorrInqView.EffectiveDate = corsup.SuppEffDate == DateTime.MinValue ? "" : corsup.SuppEffDate.ToString(Constants.DateFormat);
                    }
                    else
                    {
                        // This fallback uses the same formatting as the branch above, so the page
                        // looks the same whichever record supplied the values.
                        ecorrInqView.SupplementNo = supplementDto.SuppNbr.ToString("000");
                        ecorrInqView.SuppStatus = supplementDto.SuppStateInd;
                        ecorrInqView.EffectiveDate = supplementDto.SuppEffDate == DateTime.MinValue ? "" : supplementDto.SuppEffDate.ToString(Constants.DateFormat);
                    }

                    // The fleet number is padded to three digits. The expiry is shown as a
                    // two-digit month, a slash and the year as stored, so month 3 gives "03/"
                    // followed by the year.
                    ecorrInqView.AccountNO = acctNbr.ToString();
                    ecorrInqView.FleetNo = fltNbr.ToString("000");
                    ecorrInqView.FleetExpiryMonthYear = fltExpMo.ToString("00") + "/" + fltExpYr.ToString();
                    fltDto = _iFleetQueryService.getFleet(acctNbr, fltNbr, fltExpYr, fltExpMo);
                    // Permanent trailer fleets and logo fleets show the permanent label instead of
                    // a month and year. When the fleet lookup returns null, the month and year
                    // stay on the page.
                    if (fltDto != null && StringUtil.equalsIgnoreCaseOr(fltDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type))
                    {
                        ecorrInqView.FleetExpiryMonthYear = AppResources.lblPermanent;
                    }

                    // corrSupNo takes the supplement number from the id segment, not the number of
                    // the correction supplement loaded above.
                    ecorrInqView.corrSupNo = supNbr.ToString("000");   //temporraily set supno as corsupno
                    // OprtType keeps the raw operation code from segment 5, so the page can tell
                    // which correction operation produced this supplement.
                    ecorrInqView.OprtType = datestr[5]; //ErrorCorrectionModule.Vehicle or DO, DU, DD

                    // IsIntrastateFleet is set in both branches, so a value left on webContext by
                    // an earlier request is always replaced. A missing fleet counts as not
                    // intrastate.
                    if (fltDto != null && StringUtil.equalsIgnoreCaseOr(fltDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        webContext.IsIntrastateFleet = true;
                    }
                    else
                    {
                        webContext.IsIntrastateFleet = false;
                    }

                    // ---------------------------------------------------------------------
                    // ------------- LOADING JURISDICTION FEES FOR A SUPPLEMENT ------------
                    // ---------------------------------------------------------------------
                    var jurisFeesArray = new List<KeyValuePair<string, decimal[]>>();
                    jurisFeesArray = _iVehicleQueryService.getJurisFees(acctNbr, fltNbr, fltExpMo, fltExpYr, uniqueId, UtilSettings.BaseJuris, 0, true);
                    CorrectionSupplementFeeDto[] suppJurisFeesDtos = null;
                    // These stored supplement fee rows for the cart are used twice: here to build
                    // the waive totals, and later, as correctionSuppJurFee, to overwrite row
                    // amounts and flags after all rows exist.
                    suppJurisFeesDtos = _iAuditBillingQueryService.getSuppFeeFor(acctNbr, fltNbr, fltExpYr, fltExpMo, cartId);
                    // When the base jurisdiction is ON, or there are no rows, the switch is
                    // skipped and every waive total stays zero. The ON rows built later then get
                    // amounts only from the override pass.
                    if (suppJurisFeesDtos.Length > 0 && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
                    {
                        // Each row adds its AdmFeeM to the total for its fee type, and paired
                        // codes such as PLT and DPL, or STKR and DST, share one total. The
                        // waive-flag property is overwritten by every matching row, so the last
                        // row of that type in the array decides it. Types not listed are ignored.
                        foreach (SuppFeeDto correctionSuppFee in suppJurisFeesDtos)
                        {
                            switch (correctionSuppFee.getAdmFeeType())
                            {
                                case "CAB":
                                @cab_waive += correctionSuppFee.getAdmFeeM();
                                ecorrInqView.CabCardWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.WaiveFlag, "Y");
                                break;
                                case "PLT":
                                case "DPL":
                                    @pln_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.PlateWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "SPLPMT":
                                    @spn_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.SpecialPermitWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "STKR":
                                case "DST":
                                    sticker_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.StickerWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "TA":
                                    tfn_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.TemporaryAuthorityWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "SHP":
                                    shp_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.MailingFeeWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    // The mailing adjustment adds the admin amount minus the
                                    // original amount. For example, an original 10.00 and an admin
                                    // 7.00 give (10.00 - 7.00) * -1 = -3.00.
                                    adj_mailing_fees += (correctionSuppFee.OriFeeM - correctionSuppFee.AdmFeeM) * -1;
                                    break;
                                case "INS":
                                    ins_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.InsuranceFeeWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "LTTR":
                                    ltr_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.LitterFeeWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "ADM":
                                    adm_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.AdminFeeWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "PC":
                                    prj_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.ProjectChoiceWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "TRF":
                                    trf_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.TransferPlateWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "INSP":
                                    // INSP and LINS both write LateInspectionWaive, so whichever
                                    // of these two row types comes last in the array decides the
                                    // flag. Their amounts still go into separate totals.
                                    insp_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.LateInspectionWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "LINS":
                                    linsp_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.LateInspectionWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                case "RINS":
                                    rinsp_waive += correctionSuppFee.getAdmFeeM();
                                    ecorrInqView.ReInspectionWaive = StringUtil.equalsIgnoreCase(correctionSuppFee.getWaiveFlag(), "Y");
                                    break;
                                // CAIR and LRP only add to totals and set no waive flag. In the ON
                                // block, pc_reg becomes the NSF row amount and lrp becomes the DEN
                                // row amount.
                                case "CAIR":
                                @pc_reg += correctionSuppFee.getAdmFeeM();
                                break;
                                case "LRP":
                                @lrp += correctionSuppFee.getAdmFeeM();
                                break;
                            }
                        }
                    }
                    // ---------------------------
                    //
                    //     CORRECTIONS STUFF
                    //
                    // ---------------------------

                    CorrectionDto currentCorrection = _iErrorCorrectionQueryService.getCorrectionDetails(acctNbr, fltNbr, fltExpYr, fltExpMo);
                    // Correction vehicle rows are fetched for the supplement number of the current
                    // correction, so currentCorrection must not be null. County credit and county
                    // state-tax credit are sums over all rows; with no rows both stay zero.
                    CorrectionVehicleSupplementDto[] corvehList = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(acctNbr, fltNbr, fltExpYr, fltExpMo, currentCorrection.SuppNo, cartId);
                    if (corvehList.Length != 0)
                    {
                        @county_credit = corvehList.Select(a => a.CountyCreditConsumedAmt).Sum();
                        @state_tax_credit = corvehList.Select(a => a.CntyStateCreditConAmt).Sum();
                    }
                    ecorrInqView.CountyCredit = amtToString((county_credit), true);

                    // Permit credits are summed over all correction permit-credit rows. The total
                    // is used only by the permit-credit row for base jurisdiction ID.
                    List<CorrectionVehiclePermitCreditDto> corrVehPermitCreditList = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(acctNbr, fltNbr, fltExpYr, fltExpMo, currentCorrection.SuppNo, 0, cartId);
                    if (corrVehPermitCreditList.Count > 0)
                    {
                        @tfn_val_fees = corrVehPermitCreditList.Select(a => a.ActualCreditPermitAmount).Sum();
                    }
                    // Audit supplements load the audit correction record, appeal and approval
                    // details, and the audit fee adjustments. The audit record must not be null,
                    // because its fields are read without a check.
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        // -------------------------------------------------
                        //  IF AUDIT/INVOICE
                        // -------------------------------------------------
                        CorrectionDto ecorr = _iAuditBillingQueryService.get(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getUId());

                        // The appeal and approval flags are normalized: any value other than "Y"
                        // shows "N" with an empty date. The admin approval date is formatted
                        // whatever the approval flag is.
                        ecorrInqView.AppealF = supplementDto.APPEALF == "Y" ? "Y" : "N";
                        ecorrInqView.AppealDt = supplementDto.APPEALF == "Y" ? supplementDto.appealDate.DateToString() : string.Empty;

                        ecorrInqView.ApprovedF = ecorr.AuditApprovalF == "Y" ? "Y" : "N";
                        ecorrInqView.ApprovedDt = ecorr.AuditApprovalF == "Y" ? ecorr.AuditApprovalDt.DateToString() : string.Empty;
                        ecorrInqView.CaseNo = ecorr.getCaseNbr();
                        ecorrInqView.AdminApprovedDt = ecorr.AuditAdminApprovalDt.Date.DateToString();


                        // The audit fee adjustments are looked up by the supplement number. Their
                        // FeeDueM values are used only when the supplement state is I, P, C or R.
                        var mcsAuditFees = _iAuditFeeAdjustmentQueryService.getAuditFeeAdjustmentDtos(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.SuppNbr);

                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), "I", "P", "C", "R"))
                        {
                            // The audit fee due is split by jurisdiction. Rows for the base
                            // jurisdiction go to plate_fee and all other rows go to cab_fee, and
                            // total_amount becomes their sum. For example, base rows of 100.00 and
                            // other rows of 40.00 give a total of 140.00, which is later shown in
                            // the AuditAdjustmentFee row.
                            @plate_fee = mcsAuditFees.Where(A => StringUtil.equalsIgnoreCase(A.Jur, UtilSettings.BaseJuris)).Sum(A => A.FeeDueM);
                            @cab_fee = mcsAuditFees.Where(A => !StringUtil.equalsIgnoreCase(A.Jur, UtilSettings.BaseJuris)).Sum(A => A.FeeDueM);
                            @total_amount = @total_amount + @plate_fee + @cab_fee;
                        }
                    }
                    // Only an exact "Y" turns these flags on. Any other value, including null,
                    // gives false or "N".
                    ecorrInqView.IsUseOneTimeMailing = supplementDto.OneTimeMailFlag == "Y" ? true : false;
                    ecorrInqView.QuaterlyPayment = supplementDto.QuatPaymF == "Y" ? "Y" : "N";
                    // Load supplement based on reference
                    // Calculate fees for reference supplement
                    // Calculate correction fees
                    // Load the page
                    //
                    // load supplement based on reference
                    int can = _iAccountQueryService.getCan(acctNbr);
                    // The invoice is read by the supplement's invoice number and supplies the
                    // invoice-based totals below. flDto is a second read of the same fleet and
                    // must not be null, because its fields are read without a check.
                    EntClientDto mvClient = _iEntCustomerQueryService.getEntClientDtoByCan(can);
                    EntInvoiceDto intopics = _iEntInvoiceQueryService.fetchInvDtls(supplementDto.InvoiceNbrInd);
                    FleetDto flDto = _iFleetQueryService.getFleet(acctNbr, fltNbr, fltExpYr, fltExpMo);
                    // caluculate fees for reference supplement
                    _iVehicleQueryService.getVehicleFeesErrorCorrection(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), uniqueId, UtilSettings.BaseJuris, ref estimated_fees, ref permanent_fees, ref credit_fees, ref irp_fee);
                    // These are per-jurisdiction correction fees for the cart. They are bucketed
                    // by comparing each Jur with the base jurisdiction and by the country code of
                    // the trimmed jurisdiction.
                    CorrectionVehicleFeeDto[] vehFeeDtos = _iErrorCorrectionPaymentQueryService.getJurisFees(acctNbr, fltNbr, fltExpYr, fltExpMo, cartId, UtilSettings.BaseJuris);
                    //  irp_fees_by_juris
                    if (vehFeeDtos != null)
                    {
                        // There are six buckets. The base jurisdiction's IRP fee and credit go to
                        // irp_initial_fee and irp_initial_credit_fee. Foreign US IRP fee and
                        // credit go to irp_initial_manual_adj and snd_irp_initial_fee. Foreign CA
                        // IRP fee and credit go to snd_irp_initial_credit_fee and
                        // snd_irp_initial_manual_adj. A jurisdiction in another country falls into
                        // none of them. For example, base 300, US 120 and CA 80 give JRB = 300 +
                        // 80 = 380.
                        @irp_initial_fee += vehFeeDtos.Where(a => a.Jur == UtilSettings.BaseJuris).Sum(a => a.IrpFeeM);
                        @irp_initial_credit_fee += vehFeeDtos.Where(a => a.Jur == UtilSettings.BaseJuris).Sum(a => a.CreditM);
                        @irp_initial_manual_adj += vehFeeDtos.Where(a => a.Jur != UtilSettings.BaseJuris && AppUtil.getCountryCode(a.Jur.Trim()) == "US").Sum(a => a.IrpFeeM);
                        @snd_irp_initial_fee += vehFeeDtos.Where(a => a.Jur != UtilSettings.BaseJuris && AppUtil.getCountryCode(a.Jur.Trim()) == "US").Sum(a => a.CreditM);
                        @snd_irp_initial_credit_fee += vehFeeDtos.Where(a => a.Jur != UtilSettings.BaseJuris && AppUtil.getCountryCode(a.Jur.Trim()) == "CA").Sum(a => a.IrpFeeM);
                        @snd_irp_initial_manual_adj += vehFeeDtos.Where(a => a.Jur != UtilSettings.BaseJuris && AppUtil.getCountryCode(a.Jur.Trim()) == "CA").Sum(a => a.CreditM);
                    }
                    // Base vehicle fees are summed into eight totals, one fee and one credit each
                    // for county registration, electric, hybrid and equal-highway amounts. The
                    // electric, hybrid and equal-highway totals feed the ELECTRIC, HYBRID and ACHD
                    // rows for intrastate fleets in ID.
                    List<CorrectionBaseVehFeesDto> baseVehFeeDtos = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getUId());
                    if (baseVehFeeDtos.Count > 0)
                    {
                        @base_basereg_fee += baseVehFeeDtos.Sum(a => a.BaseCntyRegM);
                        @base_basereg_credit_fee += baseVehFeeDtos.Sum(a => a.BaseCntyRegCreditM);
                        @base_tobeaddedto_trlsemitrlreg_fee += baseVehFeeDtos.Sum(a => a.ElectricFeeM);
                        @base_tobeaddedtodeducted_fromtrlsemitrlreg_fee += baseVehFeeDtos.Sum(a => a.ElectricCreditM);
                        @us_jurfee += baseVehFeeDtos.Sum(a => a.HybridFeeM);
                        @us_creditjurfee += baseVehFeeDtos.Sum(a => a.HybridCreditM);
                        @ca_jurfee += baseVehFeeDtos.Sum(a => a.EqualHWYFeeM);
                        @ca_creditjurfee += baseVehFeeDtos.Sum(a => a.EqualHWYFeeCreditM);
                    }
                    // For intrastate fleets, base and weight fees, and their credits, are added to
                    // the base-jurisdiction IRP totals, so the JRB and JRBC rows include them. An
                    // empty list adds zero.
                    if (StringUtil.equalsIgnoreCase(flDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                    {
                        @irp_initial_fee += baseVehFeeDtos.Sum(a => a.BaseM + a.WeightFeeM);
                        @irp_initial_credit_fee += baseVehFeeDtos.Sum(a => a.BaseCreditM + a.WeightCreditM);
                    }

                    // Both names are trimmed and so must not be null. RegistrantType comes from
                    // the FLTTYPE code table using the first fleet lookup, in the user's language
                    // and in upper case.
                    ecorrInqView.LegalName = flDto.RegistrantName.Trim();
                    ecorrInqView.DbaName = flDto.DBA.Trim();
                    ecorrInqView.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fltDto.FltType, webContext.UserLanguagePref).ToUpper();
                    // These summary strings show the waive totals built by the switch. For base
                    // jurisdiction ON they are all zero, because that loop is skipped.
                    ecorrInqView.TemporaryAuthorityFee = amtToString(tfn_waive, true);
                    ecorrInqView.SpecialPermitFee = amtToString(spn_waive, true);
                    // revisedFees is the base IRP fee plus the audit base-jurisdiction amount.
                    // revisedCreditFees is the base IRP credit plus the county state-tax credit
                    // from the correction vehicle rows.
                    ecorrInqView.revisedFees = amtToString((irp_initial_fee + plate_fee), true);
                    ecorrInqView.revisedCreditFees = amtToString((irp_initial_credit_fee + state_tax_credit), true);
                    ecorrInqView.CabCardFee = amtToString(cab_waive, true);
                    ecorrInqView.PlateFee = amtToString(pln_waive, true);
                    ecorrInqView.StickerFee = amtToString(sticker_waive, true);
                    // ForeignJurFees is the foreign US IRP fee plus the audit amount for other
                    // jurisdictions. ForeignJurCreditApplied is the foreign US IRP credit.
                    ecorrInqView.ForeignJurFees = amtToString(irp_initial_manual_adj + cab_fee, true);
                    ecorrInqView.ForeignJurCreditApplied = amtToString(snd_irp_initial_fee, true);
                    ecorrInqView.AdminFees = amtToString(adm_waive, true);
                    ecorrInqView.ProjectChoiceFee = amtToString(prj_waive, true);
                    ecorrInqView.TransferFee = amtToString(trf_waive, true);
                    ecorrInqView.MailingFee = amtToString(shp_waive, true);
                    ecorrInqView.AdjustMailingFee = amtToString(adj_mailing_fees, true);
                    ecorrInqView.InsuranceFee = amtToString(ins_waive, true);
                    ecorrInqView.LitterFee = amtToString(ltr_waive, true);
                    // Invoice totals are used only when the supplement state is not O. For
                    // example, OriginalInvoiceAmtCad 500.00 and InvoiceAdjAmtCad 50.00 give
                    // revised_creditfee 450.00 (TotalDue) and revised_fee 500.00 (NetAmountDue).
                    // The USD pair feeds the foreign-currency totals the same way. In state O all
                    // four stay zero.
                    if (supplementDto != null && !StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "O"))
                    {
                        @cart_fees = intopics.OriginalInvoiceAmtUsd - intopics.InvoiceAdjAmtUsd;
                        @var_fees_from_corr = intopics.OriginalInvoiceAmtUsd;
                        @revised_creditfee = revised_creditfee + intopics.OriginalInvoiceAmtCad - intopics.InvoiceAdjAmtCad;
                        @revised_fee = revised_fee + intopics.OriginalInvoiceAmtCad;
                    }
                    // The CAD adjustment goes to ManualAdjBaseJur and the USD adjustment goes to
                    // prev_mailing_fees. Only one of them is shown, depending on
                    // IsCanadianJurisdiction.
                    if (intopics != null)
                    {
                        @prev_mailing_fees = intopics.InvoiceAdjAmtUsd;
                        @ManualAdjBaseJur = ManualAdjBaseJur + intopics.InvoiceAdjAmtCad;
                    }

                    // For an ID audit, JRB is a zero row kept out of the footer. Otherwise JRB is
                    // the base IRP fee plus the foreign CA IRP fee, shown in the footer only when
                    // nonzero. The arguments run: code, description, amount, waive flag, visible
                    // flag, footer flag, waivable flag, the same order used in the fee-value loop.
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblRegistrationFee, 0.00M, false, true, false, false));
                    }
                    else
                    {
                        // Load Juris fee
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblRevisedFeesErr, irp_initial_fee + snd_irp_initial_credit_fee, false, true, (irp_initial_fee + snd_irp_initial_credit_fee) != 0.00M, false));
                    }

                    // load foreign juris fees
                    ecorrInqView.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblRevisedCreditErr, irp_initial_credit_fee + state_tax_credit + snd_irp_initial_manual_adj, false, true,
                        (irp_initial_credit_fee + state_tax_credit + snd_irp_initial_manual_adj) != 0.00M, false));

                    // The JRBC row appended just before this holds the base credit, the county
                    // state-tax credit and the foreign CA credit. For a Canadian jurisdiction, the
                    // foreign-currency list gets JRF (the foreign US IRP fee), JRFC (the foreign
                    // US credit) and an NSF row. That NSF row stays zero, because the override
                    // passes touch only FeeDetailRows.
                    if (Constants.IsCanadianJurisdiction)
                    {
                        ecorrInqView.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblRevisedFeesErr, irp_initial_manual_adj, false, true,
                            (irp_initial_manual_adj) != 0.00M, false));
                        ecorrInqView.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRFC", AppResources.lblRevisedCreditErr, snd_irp_initial_fee, false, true,
                            (snd_irp_initial_fee) != 0.00M, false));
                        ecorrInqView.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSF", AppResources.lblNSFFees, 0.00M, false, true, false, false));
                    }
                    // The county plate credit row is added for every base jurisdiction except DC,
                    // CT and ON, and it shows in the footer only when nonzero.
                    if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "DC", "CT", "ON"))
                    {
                        // load county tax credit
                        ecorrInqView.FeeDetailRows.Add(addToFeeList(
                            "CountyCredit",
                            AppResources.lblCntyPlateCredit,
                            county_credit,
                            false,
                            true,
                            county_credit != 0.00M,
                            false));
                    }
                    // The ID permit credit is rounded to two decimals with the default to-even
                    // rule, so 12.345 becomes 12.34.
                    if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID"))
                    {
                        // load vehicle n.s. permit credit
                        ecorrInqView.FeeDetailRows.Add(addToFeeList(
                            "PermitCredit",
                            AppResources.lblpermitcredit,
                            tfn_val_fees.Equals(0.00m) ? 0.00m : Math.Round(tfn_val_fees, 2),
                            false,
                            true,
                            tfn_val_fees != 0.00M,
                            false));
                    }
                    // load the Vehicle fees
                    List<CorrectionSupplementFeeDto> correctionSuppJurFee = suppJurisFeesDtos.ToList();
                    // The fee-type catalog is filtered by fleet type and ordered by FeeGlCd. The
                    // ID intrastate block also takes its ELECTRIC, HYBRID and ACHD descriptions
                    // from this filtered list through FirstOrDefault().CdDesc, so those types must
                    // survive the filtering.
                    List<CdSrvcFeeTypeDto> feeTypeDtos = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();

                    // Fleets whose type is not "C" keep the types whose ApplicationType contains
                    // "I". For base jurisdiction ID, the excluded codes include PLT, STKR, DPL and
                    // DST, which appear through the static PLT and STKR rows and the merge in the
                    // override pass.
                    if (!StringUtil.equalsIgnoreCase(flDto.CMVFleetType, "C"))
                    {
                        feeTypeDtos = feeTypeDtos.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();
                        if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                        {
                            feeTypeDtos = feeTypeDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "BF1", "BF2",
                            "STKR", "DST",
                            "DPL", "AUDRINST",
                            "PLT", "AUD_REG",
                            "RINST", "INSPNLTY1",
                            "INSPNLTY2")).OrderBy(a => a.FeeGlCd).ToList();
                        }
                    }
                    else
                    {
                        // Fleets of type "C" keep the types whose ApplicationType contains "C",
                        // minus the listed codes. Both lists are reordered by FeeGlCd, so the rows
                        // keep a stable order.
                        feeTypeDtos = feeTypeDtos.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
                        feeTypeDtos = feeTypeDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "FF1", "FF2",
                            "PC_REG_1", "PC_REG_2",
                            "STKR", "DST", "DPL", "PLT",
                            "NSF_BANK", "AUD_REG", "TRLPTF",
                            "TRLRTF1", "TRLRTF2", "TRLATF",
                            "TRLLTF", "RINST", "AUDRINST",
                            "INSPNLTY1I", "INSPNLTY2I")).OrderBy(a => a.FeeGlCd).ToList();
                    }

                    // if intrastate ID then hardcode
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(flDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        // ELECTRIC
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("ELECTRIC",
                            feeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ELECTRIC")).FirstOrDefault().CdDesc,
                            base_tobeaddedto_trlsemitrlreg_fee,
                            false,
                            true,
                            base_tobeaddedto_trlsemitrlreg_fee != 0.00M,
                            false));
                        // ELECTRIC CREDIT
                        ecorrInqView.FeeDetailRows.Add(
                            addToFeeList(
                                "ELECTRIC_CREDIT",
                                AppResources.lblElectricFeeCredit,
                                base_tobeaddedtodeducted_fromtrlsemitrlreg_fee,
                                false,
                                true,
                                base_tobeaddedtodeducted_fromtrlsemitrlreg_fee != 0.00M,
                                false));
                        // HYBRID
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("HYBRID",
                            feeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "HYBRID")).FirstOrDefault().CdDesc,
                            us_jurfee,
                            false,
                            true,
                            us_jurfee != 0.00M,
                            false));
                        // HYBRID CREDIT
                        ecorrInqView.FeeDetailRows.Add(addToFeeList(
                            "HYBRID_CREDIT",
                            AppResources.lblHybridFeeCredit,
                            us_creditjurfee,
                            false,
                            true,
                            us_creditjurfee != 0.00M,
                            false));
                        // ACHD
                        ecorrInqView.FeeDetailRows.Add(addToFeeList(
                            "ACHD",
                            feeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ACHD")).FirstOrDefault().CdDesc,
                            ca_jurfee,
                            false,
                            true,
                            ca_jurfee != 0.00M,
                            false));
                        // ACHD CREDIT
                        ecorrInqView.FeeDetailRows.Add(addToFeeList(
                            "ACHD_CREDIT",
                            AppResources.lblACHDFeeCredit,
                            ca_creditjurfee,
                            false,
                            true,
                            ca_creditjurfee != 0.00M,
                            false));
                    }

                    // Static fee section
                    if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "ID"))
                    {
                        // PLT
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("PLT",
                            AppResources.lblPlateFees,
                            @pln_waive,
                            ecorrInqView.PlateWaive,
                            true,
                            @pln_waive != 0.00M,
                            true));

                        // STKR
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("STKR",
                            AppResources.lblDecalFee,
                            sticker_waive,
                            ecorrInqView.StickerWaive,
                            true,
                            @sticker_waive != 0.00M,
                            true));
                    }

                    // FEEVALUE section
                    if (feeTypeDtos != null && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
                    {
                        //prepare the fee details
                        List<FeeDetailRow> feeDetailRows = _iBillingQueryService.convertToFeeDetails(feeTypeDtos).ToVMs();
                        // The filtered catalog is turned into rows and appended in FeeGlCd order
                        // after all the fixed rows added above.
                        foreach (FeeDetailRow feeCode in feeDetailRows)
                        {
                            // The condition reduces to this: the code is in MiscellaneousfeeType
                            // and IrpFunction is "DEV". A listed code under any other function is
                            // kept, and an unlisted code is always kept.
                            if ((StringUtil.equalsIgnoreCaseOr(feeCode.FeeCode, Constants.MiscellaneousfeeType.ToArray())) &&
                                (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "DEV") ||
                                !StringUtil.equalsIgnoreCaseOr(feeCode.FeeCode, Constants.MiscellaneousfeeType.ToArray())))
                            {
                                continue;
                            }

                            // A code that is already present is skipped, so fixed rows such as
                            // JRB, PLT and STKR are not duplicated and keep their computed
                            // amounts. The match is exact and case-sensitive.
                            if (ecorrInqView.FeeDetailRows.Any(x => x.FeeCode == feeCode.FeeCode))
                            {
                                continue;
                            }
                            // A catalog row goes to the footer only when its amount is nonzero.
                            // Its waive, visible and waivable flags are carried over from the
                            // converted row.
                            ecorrInqView.FeeDetailRows.Add(addToFeeList(feeCode.FeeCode, feeCode.FeeDescription, feeCode.FeeAmount, feeCode.WaiveF, feeCode.VisibleF, feeCode.FeeAmount != 0.00M, feeCode.isWaivable));
                        }
                    }

                    // load chargeAdjOND fees if province is Elreria
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ON"))
                    {
                        // PXF
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("PXF", AppResources.lblPlateTransferFee, trf_waive, false, true, trf_waive != 0.00M, true));
                        // RPT
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("RPT", AppResources.lblReplecePermit, spn_waive, false, true, spn_waive != 0.00M, true));
                        // RVT
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("RVT", AppResources.lblReplaceValidationSticker, sticker_waive, false, true, sticker_waive != 0.00M, true));
                        // RCC
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("RCC", AppResources.lblReplaceCabCard, cab_waive, false, true, cab_waive != 0.00M, true));
                        // RTG
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("RTG", AppResources.lblReplacePlateFee, pln_waive, false, true, pln_waive != 0.00M, true));
                        // ADM
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("ADM", AppResources.lblAdminFees, adm_waive, false, true, adm_waive != 0.00M, true));
                        // HST
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("HST", AppResources.lblHST, state_tax_fees, false, true, state_tax_fees != 0.00M, false));
                        // RST
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, county_tax_fees, false, true, county_tax_fees != 0.00M, false));
                        // DEN
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, lrp, false, true, lrp != 0.00M, false));
                        // NSF
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, pc_reg, false, true, pc_reg != 0.00M, false));
                    }

                    // load page data
                    if (correctionSuppJurFee != null)
                    {
                        // Override pass: every row whose code exactly equals an AdmFeeType takes
                        // its amount, waive flag and footer flag from the first matching stored
                        // fee row. For base jurisdiction ON, the PXF, RPT and similar rows get
                        // nonzero amounts only here, because their source totals stayed zero.
                        foreach (FeeDetailRow feeDto in ecorrInqView.FeeDetailRows)
                        {
                            if (correctionSuppJurFee.Any(x => x.AdmFeeType == feeDto.FeeCode))
                            {
                                CorrectionSupplementFeeDto correctionSuppFee = correctionSuppJurFee.Where(x => x.AdmFeeType == feeDto.FeeCode).FirstOrDefault();
                                feeDto.WaiveF = correctionSuppFee.WaiveFlag == "Y";
                                feeDto.DisplayInFooter = correctionSuppFee.AdmFeeM != 0.00M;
                                feeDto.FeeAmount = correctionSuppFee.AdmFeeM;
                                // A PLT row also absorbs DPL. For example, PLT 20.00 and DPL 5.00
                                // give 25.00. The waive and footer flags then follow the DPL row
                                // alone. This merge runs only when a PLT fee row itself exists.
                                if (feeDto.FeeCode == "PLT" && correctionSuppJurFee.Any(x => x.AdmFeeType == "DPL"))
                                {
                                    CorrectionSupplementFeeDto fee = correctionSuppJurFee.Where(x => x.AdmFeeType == "DPL").FirstOrDefault();
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y"; ;
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                                // STKR absorbs DST in the same way: the amounts add, and the flags
                                // follow the DST row.
                                if (feeDto.FeeCode == "STKR" && correctionSuppJurFee.Any(x => x.AdmFeeType == "DST"))
                                {
                                    CorrectionSupplementFeeDto fee = correctionSuppJurFee.Where(x => x.AdmFeeType == "DST").FirstOrDefault();
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y"; ;
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                            }
                        }
                        // The DEN row is rebuilt as the sum of the DEN, DFC and TLL fee rows. It
                        // is reset to zero first, because the pass above may already have put the
                        // DEN amount there, and that would count it twice. The flags follow the
                        // last of these present. For example, DEN 10.00 and TLL 3.00 give 13.00,
                        // with flags from TLL.
                        if (correctionSuppJurFee.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "DEN", "DFC", "TLL")))
                        {
                            foreach (FeeDetailRow feeDto in ecorrInqView.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "DEN")))
                            {
                                feeDto.FeeAmount = 0.00M;
                                CorrectionSupplementFeeDto? fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "DEN")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                                fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "DFC")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                                fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "TLL")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                            }
                        }
                        // The NSF row is rebuilt the same way from NSF, NSA and NSP, starting from
                        // zero so that an NSF amount set by the earlier pass is not counted twice.
                        if (correctionSuppJurFee.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "NSF", "NSA", "NSP")))
                        {
                            foreach (FeeDetailRow feeDto in ecorrInqView.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "NSF")))
                            {
                                feeDto.FeeAmount = 0.00M;
                                CorrectionSupplementFeeDto? fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "NSF")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                                fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "NSA")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                                fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "NSP")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                            }
                        }
                        // state tax
                        if (correctionSuppJurFee.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "HST", "01H", "08H")))
                        {
                            // The HST row is rebuilt from HST, 01H and 08H. It starts at zero, and
                            // its flags follow the last of these codes found.
                            foreach (FeeDetailRow feeDto in ecorrInqView.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "HST")))
                            {
                                feeDto.FeeAmount = 0.00M;
                                CorrectionSupplementFeeDto? fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "HST")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                                fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "01H")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                                fee = correctionSuppJurFee.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, "08H")).FirstOrDefault();
                                if (fee != null)
                                {
                                    feeDto.FeeAmount = feeDto.FeeAmount + fee.AdmFeeM;
                                    feeDto.WaiveF = fee.WaiveFlag == "Y";
                                    feeDto.DisplayInFooter = fee.AdmFeeM != 0.00M;
                                }
                            }
                        }
                    }

                    // ------------------------------------------------
                    //
                    //         ASSIGN VALUES TO PAGE
                    //
                    // ------------------------------------------------
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        // Every audit supplement gets an AUD_REG row with the base IRP fee rounded
                        // to two decimals. The audit adjustment row appears only in states I, P, C
                        // and R, the same states in which total_amount was computed.
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("AUD_REG", AppResources.lblAuditIxtavanReg, Math.Round(irp_initial_fee, 2), false, true, irp_initial_fee != 0.00M, false));
                    }
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD") && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), "I", "P", "C", "R"))
                    {
                        // Load Audit Adjustment fee
                        ecorrInqView.FeeDetailRows.Add(addToFeeList("AuditAdjustmentFee", AppResources.lblAuditAdjFee, @total_amount, false, true, @total_amount != 0.00M, false));
                    }
                    // Total Due and Net Amount Due
                    ecorrInqView.FeeDetailRows.Add(addToFeeList("TotalDue", AppResources.lblTotalDue, revised_creditfee, false, true, true, false));
                    // TotalDue and NetAmountDue are always appended last and always shown in the
                    // footer. TotalDue shows the CAD invoice amount minus its adjustment, and
                    // NetAmountDue shows the original CAD invoice amount.
                    ecorrInqView.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmount, revised_fee, false, true, true, false));
                    // Canadian jurisdictions show the CAD invoice adjustment; all others show the
                    // USD adjustment.
                    ecorrInqView.ManualAdjBaseJur = Constants.IsCanadianJurisdiction ? amtToString(ManualAdjBaseJur, false) : amtToString(prev_mailing_fees, false);


                    // The foreign-currency totals come from the USD invoice amounts. They are
                    // appended for every jurisdiction, even when the other foreign-currency rows
                    // were not added.
                    ecorrInqView.FeeDetailRowsForForeignCurrency.Add(addToFeeList("TotalDue", AppResources.lblTotalDue, cart_fees, false, true, true, false));
                    ecorrInqView.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmount, var_fees_from_corr, false, true, true, false));

                    // populate operator / office performing supplement
                    ViewBag.LastUpdateUserId = supplementDto.getLastUpdUserId().ToString();

                    // The full last-update user id goes to ViewBag, while the model gets the
                    // shortened form from AppUtil.TruncatedUserId.
                    ecorrInqView.LastUpdUserIDSup = AppUtil.TruncatedUserId(supplementDto.getLastUpdUserId().ToString());
                    ecorrInqView.LastUpdTimeStmp = DateTimeToString(supplementDto.LastUpdTs);
                    CdLocationDto loc = _iCdLocationQueryService.getCdLocationDto(supplementDto.OfficeId);
                    ecorrInqView.SupplementOfficeID = supplementDto.OfficeId;

                    // populate operator / location 
                    ViewBag.CreateUserId = supplementDto.getCreateUserId().ToString();
                    // The creator is handled like the last updater: the full id goes to ViewBag
                    // and the truncated id goes to the model.
                    ecorrInqView.CreatedUserID = AppUtil.TruncatedUserId(supplementDto.getCreateUserId().ToString());
                    ecorrInqView.CreatedTimeStmp = DateTimeToString(supplementDto.CreateTS);
                    // 
                    if (supplementDto.SuppTypeInd == "EOD")
                    {
                        // populate ERROR_XX_REASON_DESC
                        CorrectionDto? cdto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                        // For EOD, the description comes from the correction's operation type,
                        // VEHICLE or MILEAGE. Any other type leaves SuppDesc as bound, and a
                        // missing correction gives an empty string. EOU has a fixed description,
                        // and AUD picks the intrastate or the regular audit label.
                        if (cdto != null)
                        {
                            if (StringUtil.equalsIgnoreCase(cdto.OperationType, "VEHICLE"))
                            {
                                ecorrInqView.SuppDesc = AppResources.lblerrCorrDoVeh.ToUpper();
                            }
                            else if (StringUtil.equalsIgnoreCase(cdto.OperationType, "MILEAGE"))
                            {
                                ecorrInqView.SuppDesc = AppResources.lblErrorDoDistance.ToUpper();
                            }
                        }
                        else
                        {
                            ecorrInqView.SuppDesc = string.Empty;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOU"))
                    {
                        ecorrInqView.SuppDesc = AppResources.lblErrorUndoVehicle.ToUpper();
                    }
                    else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        if (StringUtil.equalsIgnoreCase(flDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                        {
                            ecorrInqView.SuppDesc = AppResources.lblIntrastateAudit.ToUpper();
                        }
                        else
                        {
                            ecorrInqView.SuppDesc = AppResources.lblprocessaudit.ToUpper();
                        }
                    }

                    // The preferred office location description is taken from the supplement's
                    // service location.
                    ecorrInqView.PrefOfficeLocation = _iCdLocationQueryService.getCdLocationDescNewWithhif(supplementDto.SrvcLocation);
                    //remove the starting O + subsequent -
                    ecorrInqView.PrefOfficeLocation = ecorrInqView.PrefOfficeLocation.Remove(0, ecorrInqView.PrefOfficeLocation.IndexOf("-") + 1);
                    // This code-table description replaces the status code set from the supplement
                    // records earlier.
                    ecorrInqView.SuppStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", supplementDto.getSuppStateInd(), webContext.UserLanguagePref);
                    // The rate is shown with six decimals: a positive ExchangeRate of 1.3 gives
                    // "1.300000". Otherwise BaseTrlFeeM is used when its text is not blank, and
                    // "0.000000" is the last fallback.
                    ecorrInqView.ExchangeRate = supplementDto.ExchangeRate > 0 ? supplementDto.ExchangeRate.ToString("N6") : (isNotBlank(supplementDto.BaseTrlFeeM.ToString())) ? supplementDto.BaseTrlFeeM.ToString("N6") : "0.000000";

                    // An invoice number of zero is shown as a single space; the original invoice
                    // number uses the same rule.
                    ecorrInqView.InvoiceNo = (supplementDto.getInvoiceNbrInd().ToString() == "0") ? " " : supplementDto.getInvoiceNbrInd().ToString();
                    ecorrInqView.LastUpdUserIDPay = AppUtil.TruncatedUserId(supplementDto.LastUpdUserId);
                    // The payment is looked up by the invoice number. When it is null, the payment
                    // user and office fields keep their bound values.
                    MvFinPayDto payment = _iSupplementQueryService.GetUseridOfficeId(StringUtil.ConvertToInt(supplementDto.getInvoiceNbrInd().ToString()));

                    if (payment != null)
                    {
                        ViewBag.PaymentUserId = payment.CreateUserid;
                        ecorrInqView.PaymentUserId = AppUtil.TruncatedUserId(payment.CreateUserid);
                        ecorrInqView.PaymentOfficeID = payment.OfficeId;
                    }
                    ecorrInqView.PaymentDate = supplementDto.getPaymentD().DateToString();
                    // The receipt date is filled only for states P, C and R; other states leave it
                    // as bound.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), "P", "C", "R"))
                    {
                        ecorrInqView.PaymentRecieptDate = supplementDto.getPayReceiptDt().DateToString();
                    }
                    ecorrInqView.BillDate = supplementDto.getBillReceiptD().DateToString();
                    ecorrInqView.InvoiceDate = supplementDto.getInvoiceD().DateToString();
                    ecorrInqView.RemittedDate = supplementDto.getRemmitedD().DateToString();
                    ecorrInqView.OrigInvoiceDate = supplementDto.getPrevInvDate().DateToString();
                    ecorrInqView.OrigInvoiceNo = (supplementDto.getPrevInvNo().ToString() == "0") ? " " : supplementDto.getPrevInvNo().ToString();
                    ecorrInqView.MailingMethod = _iCodeTableQueryService.getCodeTableDescWithHyphen("PAYMAIL", supplementDto.MailF, webContext.UserLanguagePref);
                    List<PaymentDto> paysVo = new List<PaymentDto>();
                    List<EntPayCollectionDto> paysVo1 = new List<EntPayCollectionDto>();
                    // Payment details are loaded only in states P, R and C, when the financial
                    // transaction is nonzero and the last updater is not the conversion user id.
                    // The cart is found from the financial transaction, not from the cart id in
                    // the query string.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), "P", "R", "C"))
                    {
                        ecorrInqView.FinTransId = supplementDto.getFinancialTrans().ToString() == "0" ? "" : supplementDto.getFinancialTrans().ToString();
                        if (!StringUtil.equalsIgnoreCaseOr(supplementDto.LastUpdUserId, Constants.IrpSettings.ConvertUserId) && StringUtil.isNotBlank(ecorrInqView.FinTransId))
                        {
                            int cartid = _iCartQueryService.getCartIdbyFinTran(supplementDto.getFinancialTrans());
                            IList<MvFinPayMethodDto> MvFinPayDtos = _iIRPUICPaymentQueryService.getMvFinPayDtos(supplementDto.getFinancialTrans());
                            MvCartDto cartDto = _iCartQueryService.getMvCartDto(cartid);
                            List<MvCartInvPayDto> mvCartInvPayDto = _iCartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(cartid, 0);
                            ecorrInqView.paymentDetails = new List<PaymentDetails>();
                            if (MvFinPayDtos != null)
                            {
                                // Each payment method becomes one PaymentDetails entry.
                                // getCdPayTypeDto must return a record for the pay type, because
                                // its description is read without a check.
                                foreach (MvFinPayMethodDto method in MvFinPayDtos)
                                {
                                    PaymentDetails det = new PaymentDetails();
                                    det.PaymentAmt = method.PayAmt;
                                    det.PaymentNo = method.PayRefNbr;
                                    det.PaymentType = _iCodeTableQueryService.getCdPayTypeDto(method.PayType).PayTypeDesc;
                                    det.PayType = method.PayType;
                                    ecorrInqView.paymentDetails.Add(det);
                                }
                            }
                            ecorrInqView.CartId = cartid.ToString();
                            ecorrInqView.PaidAccountNo = (cartDto != null) ? cartDto.PayerCan.ToString() : "";
                            // The total paid is the sum of all payment methods of the transaction,
                            // or an empty string when the list is null or empty.
                            // InvoicespaidTogether lists the invoice ids of the cart, separated by
                            // commas.
                            ecorrInqView.TotalAmountpaidForAllInvoices = (MvFinPayDtos != null) ?
                                MvFinPayDtos.Count > 0 ? amtToString(MvFinPayDtos.Sum(a => a.PayAmt), true) : "" : "";
                            ecorrInqView.InvoicespaidTogether = getCommaSeparatedStringFromArray(mvCartInvPayDto.Select(a => a.InvId).ToArray());
                        }
                    }
                    // There are four comment groups, INV, INVMA, INVFO and INVCH. Each is loaded
                    // into its own CommentsVM only when it has at least one comment, and new
                    // comments are typed ACT. The INVFO and INVCH models also record their group
                    // in commentType.
                    var commentsDto = _iCommentQueryService.getCommentDtosForSup(supplementDto.AccountNbr, (int)supplementDto.FltNbr, (int)supplementDto.FltExpCcYy, (int)supplementDto.FltExpMm, (int)supplementDto.SuppNbr, "INV", webCtx);
                    if (commentsDto.Count > 0)
                    {
                        ecorrInqView.commentsVM1 = new CommentsVM();
                        ecorrInqView.commentsVM1.editComment = new CommentsModel();
                        ecorrInqView.commentsVM1.editComment.commentType = "ACT";
                        ecorrInqView.commentsVM1.CommentList = new List<CommentsModel>();
                        ecorrInqView.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(commentsDto).ToVMs();
                    }

                    var commentsDto1 = _iCommentQueryService.getCommentDtosForSup(supplementDto.AccountNbr, (int)supplementDto.FltNbr, (int)supplementDto.FltExpCcYy, (int)supplementDto.FltExpMm, (int)supplementDto.SuppNbr, "INVMA", webCtx);
                    if (commentsDto1.Count > 0)
                    {
                        ecorrInqView.commentsVM2 = new CommentsVM();
                        ecorrInqView.commentsVM2.editComment = new CommentsModel();
                        ecorrInqView.commentsVM2.editComment.commentType = "ACT";
                        ecorrInqView.commentsVM2.CommentList = new List<CommentsModel>();
                        ecorrInqView.commentsVM2.CommentList = _iCommentQueryService.getCommentsModelList(commentsDto1).ToVMs();
                    }

                    var commentsDto2 = _iCommentQueryService.getCommentDtosForSup(supplementDto.AccountNbr, (int)supplementDto.FltNbr, (int)supplementDto.FltExpCcYy, (int)supplementDto.FltExpMm, (int)supplementDto.SuppNbr, "INVFO", webCtx);
                    if (commentsDto2.Count > 0)
                    {
                        ecorrInqView.commentsVM3 = new CommentsVM();
                        ecorrInqView.commentsVM3.editComment = new CommentsModel();
                        ecorrInqView.commentsVM3.editComment.commentType = "ACT";
                        ecorrInqView.commentsVM3.CommentList = new List<CommentsModel>();
                        ecorrInqView.commentsVM3.CommentList = _iCommentQueryService.getCommentsModelList(commentsDto2).ToVMs();
                        ecorrInqView.commentsVM3.commentType = "INVFO";
                    }

                    var commentsDto3 = _iCommentQueryService.getCommentDtosForSup(supplementDto.AccountNbr, (int)supplementDto.FltNbr, (int)supplementDto.FltExpCcYy, (int)supplementDto.FltExpMm, (int)supplementDto.SuppNbr, "INVCH", webCtx);
                    if (commentsDto3.Count > 0)
                    {
                        ecorrInqView.commentsVM4 = new CommentsVM();
                        ecorrInqView.commentsVM4.editComment = new CommentsModel();
                        ecorrInqView.commentsVM4.editComment.commentType = "ACT";
                        ecorrInqView.commentsVM4.CommentList = new List<CommentsModel>();
                        ecorrInqView.commentsVM4.CommentList = _iCommentQueryService.getCommentsModelList(commentsDto3).ToVMs();
                        ecorrInqView.commentsVM4.commentType = "INVCH";
                    }
                    // The view is named by the display-page constant and receives the fully built
                    // model. It is reached only on a first request that carries an id.
                    ret = View(ControllerConstants.DisplayPage.HANDLE_ERROR_CORR_VEHICLE_INQUIRY_VIEW.ToString(), ecorrInqView);
                }
                #endregion prepare local var


            }
            // ret holds the view on a first request with an id and null in every other case.
            return ret;
        }
    }
}
