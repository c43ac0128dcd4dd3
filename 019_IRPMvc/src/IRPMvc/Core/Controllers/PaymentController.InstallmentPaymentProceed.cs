/*
 * Works out the amount due on an installment payment for a fleet supplement and writes it into the
 * payment model's fee rows. It also holds helpers that build fee rows, fill the payment page's
 * dropdown lists and total supplement fees by type. InstallmentPaymentProceed reads the
 * supplement, fleet and payment-plan quarter total for the account key held in webContext. Under
 * the MO base jurisdiction it only posts that total. Elsewhere it checks the receipt date, adds
 * reinstatement and inspection penalties and posts the larger total into the NetAmountDue row.
 * Each fee row is updated in place when a row with its code already exists, and is otherwise built
 * by addToFeeList and appended, so running it again does not add duplicate rows.
 */
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography;
using System.Security.Principal;
using Constants = Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Core.Models.Billing;
using Utility.Core.Interface;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Serilog.Core;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Computes only when ModelState is valid; an invalid model skips everything and returns
        /// the default (null) result. The MO branch returns early with just the quarter total.
        /// Elsewhere, any error from the date checks skips all fee work, and the final view is
        /// NewPayment when errors remain and InitPayment otherwise.
        /// </summary>
        [NonAction]
        private ActionResult InstallmentPaymentProceed(Utility.Core.Models.Payment.InitPaymentVM model)
        {
            // Collects both errors and messages; extractErrors returning null is the test for "no
            // errors so far" used at each stage below.
            AppErrors appErrors = new AppErrors();
            ActionResult ar = default;
            if (ModelState.IsValid)
            {
                // Tag helpers prefer ModelState values over model values, so clearing it lets the
                // fee rows changed below render with their new amounts.
                ModelState.Clear();

                SessionContext sessionContext = webContext.ToSessionContext();

                SupplementDto sDto = new SupplementDto();

                var activityLog = this._activityLog;

                bool isReinstWiaive = false;
                bool isInspection1Wiaive = false;
                bool isInspection2Wiaive = false;

                string quarterPlanNo = string.Empty;

                decimal quarterTotalDue = 0.00M;

                // Location, fleet number, expiry year and month, and supplement version form the
                // key for every lookup below; the fleet lookup uses the same key without the
                // version.
                var locId = Convert.ToInt32(webContext.AccountNumber);
                var inqKey = webContext.FleetNumber;
                var expMonth = webContext.FleetExpMm;
                var expYear = webContext.FleetExpCcYy;
                var version = webContext.SupplementNbr;
                var corId = webContext.CorUid;

                sDto = this._iSupplementQueryService.getSupplement(locId, inqKey, expYear, expMonth, version);

                FleetDto fDto = this._iFleetQueryService.getFleet(locId, inqKey, expYear, expMonth);
                List<VehicleFeeDto> vehicleFeeDtos = new List<VehicleFeeDto>();

                // MO path: no receipt-date check and no penalties; only the plan's quarter total
                // is posted before returning.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    var mcsPaymentPlans = this._iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(locId, expYear, expMonth, inqKey, version);
                    // Besides returning the total, this call fills quarterPlanNo and
                    // vehicleFeeDtos through ref parameters.
                    quarterTotalDue = this._iMcsPaymentPlanQueryService.getQuarterPaymentTotalDue(locId, expYear, expMonth, inqKey, version, sessionContext, ref quarterPlanNo, ref vehicleFeeDtos, true);

                    // Every existing NetAmountDue row is overwritten and shown in the footer only
                    // when nonzero; a newly added row is always flagged for the footer, even at
                    // zero.
                    if (model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "NetAmountDue")))
                    {
                        foreach (var inlineFee in model.FeeDetailRows.Where(b => StringUtil.equalsIgnoreCase(b.FeeCode, "NetAmountDue")))
                        {
                            inlineFee.OriginalFeeAmount = quarterTotalDue;
                            inlineFee.FeeAmount = quarterTotalDue;
                            inlineFee.DisplayInFooter = (quarterTotalDue != 0.00M) ? true : false;
                        }
                    }
                    else
                    {
                        model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmount, quarterTotalDue, false, true, true));
                    }

                    ar = View(Utility.Standard.Util.ControllerConstants.DisplayPage.InitPayment.ToString(), model);
                    return ar;
                }

                // The receipt date is validated first, because the expiry check and all fee work
                // below run only while no error has been recorded.
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentReceiptDate, StringUtil.ConvertToDateTime(model.ReceiptDate)));

                // new DateTime throws if the fleet's stored year, month and day do not form a real
                // date.
                if (fDto != null && Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    DateTime fleetExpDate = new DateTime(fDto.FltExpYear, fDto.FltExpMonth, fDto.FltExpDay);

                    // CompareTo > 0 means the receipt is strictly later than midnight of the
                    // fleet's expiry day. A late receipt is rejected with IRPPAY40 unless the
                    // supplement type is AUD.
                    if (StringUtil.ConvertToDateTime(model.ReceiptDate).CompareTo(fleetExpDate) > 0 && sDto != null)
                    {
                        if (!StringUtil.equalsIgnoreCase(sDto.SuppTypeInd, "AUD"))
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY40)));
                        }
                    }
                }

                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {

                    // Errors from updateInstallmentDues do not stop the penalty work below; they
                    // only decide which view is shown at the end.
                    appErrors.addAppErrors(updateInstallmentDues(model));

                    decimal reinstallmentFee = 0.00M;
                    decimal inspectionPenalty1 = 0.00M;
                    decimal inspectionPenalty2 = 0.00M;
                    decimal inspectionPenalty2Acc = 0.00M;


                    var mcsPaymentPlans = this._iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(locId, expYear, expMonth, inqKey, version);
                    quarterTotalDue = this._iMcsPaymentPlanQueryService.getQuarterPaymentTotalDue(locId, expYear, expMonth, inqKey, version, sessionContext, ref quarterPlanNo, ref vehicleFeeDtos, true);
                    // Fee types are kept when their ApplicationType contains the fleet's CMV fleet
                    // type. Each First() below throws InvalidOperationException if this list lacks
                    // the type it asks for.
                    var srvcFeeTypeDtos = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList().Where(a => StringUtil.contains(a.ApplicationType, fDto.CMVFleetType)).OrderBy(a => a.FeeGlCd).ToList();

                    CdSrvcFeeTypeDto reinstPenalty = null;
                    // AUD supplements take their reinstatement fee from the AUDRINST type, all
                    // others from RINST.
                    if (sDto != null && StringUtil.equalsIgnoreCase(sDto.SuppTypeInd, "AUD"))
                    {
                        reinstPenalty = srvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "AUDRINST")).First();
                    }
                    else
                    {
                        reinstPenalty = srvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "RINST")).First();
                    }

                    var inspectionPenalty1Type = srvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "INSPNLTY1", "INSPNLTY1I")).First();
                    var inspectionPenalty2Type = srvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "INSPNLTY2", "INSPNLTY2I")).First();

                    // Without QuartPenaltyCharged all penalties stay 0.00; the penalty rows are
                    // still written below, with zero amounts and hidden from the footer.
                    if (webContext.QuartPenaltyCharged)
                    {
                        // The reinstatement fee is the flat amount from the code table, not a
                        // percentage.
                        reinstallmentFee = reinstPenalty.SrvcFeeAmt;

                        // quarterPlanNo, filled by the call above, must parse to the PlanNo of one
                        // of the loaded plans, or First() throws.
                        var planPayDueDate = mcsPaymentPlans.Where(a => a.PlanNo == StringUtil.ConvertToShort(quarterPlanNo)).First().PayDueDate;
                        var ReceiptDate = StringUtil.ConvertToDateTime(model.ReceiptDate);

                        // Whole calendar months between the plan due date and the receipt date;
                        // the day of the month is ignored. Due in month 11 and received in month 2
                        // of the next year gives (1 * 12) + 2 - 11 = 3. A receipt in the same
                        // month as the due date, or before it, gives 0.
                        var monthDiff = Math.Max(0, ((ReceiptDate.Year - planPayDueDate.Year) * 12) + ReceiptDate.Month - planPayDueDate.Month);

                        // SrvcFeeAmt is read as a percent. With a quarter total of 1000.00 and a
                        // penalty-1 rate of 5, penalty 1 is 50.00 once. With a penalty-2 rate of
                        // 1.5 and monthDiff 3, penalty 2 is 1000 * 4.5 / 100 = 45.00.
                        inspectionPenalty1 = quarterTotalDue * inspectionPenalty1Type.SrvcFeeAmt / 100;
                        inspectionPenalty2Acc = quarterTotalDue * (inspectionPenalty2Type.SrvcFeeAmt * monthDiff) / 100;

                        // Math.Round on a decimal with two places rounds midpoints to even by
                        // default: 12.345 becomes 12.34 and 12.355 becomes 12.36.
                        inspectionPenalty1 = Math.Round(inspectionPenalty1, 2);
                        inspectionPenalty2Acc = Math.Round(inspectionPenalty2Acc, 2);
                    }



                    // The AUD and non-AUD blocks exclude each other, and neither runs when no
                    // supplement was found, so then no reinstatement row is written.
                    if (sDto != null && !StringUtil.equalsIgnoreCase(sDto.SuppTypeInd, "AUD"))
                    {
                        if (model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "RINST")))
                        {
                            // Each matching RINST row gets the new fee as both its original and
                            // its current amount, and is shown in the footer only when that fee is
                            // nonzero.
                            foreach (var reInstall in model.FeeDetailRows.Where(b => StringUtil.equalsIgnoreCase(b.FeeCode, "RINST")))
                            {
                                reInstall.OriginalFeeAmount = reinstallmentFee;
                                reInstall.FeeAmount = reinstallmentFee;
                                if (isReinstWiaive) { reinstallmentFee = 0.00M; reInstall.FeeAmount = 0.00M; reInstall.WaiveF = true; } else reInstall.FeeAmount = reinstallmentFee;
                                reInstall.DisplayInFooter = ((reinstallmentFee != 0.00M) ? true : false);
                            }
                        }
                        else
                        {
                            // A new row is visible, carries the fee rounded to two places, and
                            // goes in the footer only when the fee is nonzero.
                            model.FeeDetailRows.Add(addToFeeList("RINST", reinstPenalty.CdDesc, !reinstallmentFee.Equals(0.00M) ? Math.Round(reinstallmentFee, 2) : 0.00M, false, true, (reinstallmentFee != 0.00M) ? true : false));
                        }
                    }

                    if (sDto != null && StringUtil.equalsIgnoreCase(sDto.SuppTypeInd, "AUD"))
                    {
                        if (model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "AUDRINST")))
                        {
                            // Same update as the RINST rows, applied to AUD supplements' AUDRINST
                            // rows.
                            foreach (var reInstall in model.FeeDetailRows.Where(b => StringUtil.equalsIgnoreCase(b.FeeCode, "AUDRINST")))
                            {
                                reInstall.OriginalFeeAmount = reinstallmentFee;

                                if (isReinstWiaive) { reinstallmentFee = 0.00M; reInstall.FeeAmount = 0.00M; reInstall.WaiveF = true; } else reInstall.FeeAmount = reinstallmentFee;
                                reInstall.DisplayInFooter = ((reinstallmentFee != 0.00M) ? true : false);
                            }
                        }
                        else
                        {
                            model.FeeDetailRows.Add(addToFeeList("AUDRINST", reinstPenalty.CdDesc, !reinstallmentFee.Equals(0.00M) ? Math.Round(reinstallmentFee, 2) : 0.00M, false, true, (reinstallmentFee != 0.00M) ? true : false));
                        }
                    }

                    // Rows with either the plain or the I-suffixed code count as the same
                    // inspection penalty, so a row added under either code is found again on the
                    // next run.
                    if (model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY1", "INSPNLTY1I")))
                    {
                        foreach (var inspectionPenalty in model.FeeDetailRows.Where(b => StringUtil.equalsIgnoreCaseOr(b.FeeCode, "INSPNLTY1", "INSPNLTY1I")))
                        {
                            inspectionPenalty.OriginalFeeAmount = inspectionPenalty1;
                            if (isInspection1Wiaive) { inspectionPenalty1 = 0.00M; inspectionPenalty.FeeAmount = 0.00M; inspectionPenalty.WaiveF = true; } else inspectionPenalty.FeeAmount = inspectionPenalty1;
                            inspectionPenalty.DisplayInFooter = ((inspectionPenalty1 != 0.00M) ? true : false);
                        }
                    }
                    else
                    {
                        // CMV fleets get the I-suffixed code on a newly added row, other fleets
                        // the plain code.
                        model.FeeDetailRows.Add(addToFeeList(StringUtil.equalsIgnoreCase(fDto.CMVFleetType, Constants.CMV_FLEET_TYPES.CMV) ? "INSPNLTY1I" : "INSPNLTY1", inspectionPenalty1Type.CdDesc, !inspectionPenalty1.Equals(0.00M) ? Math.Round(inspectionPenalty1, 2) : 0.00M, false, true, (inspectionPenalty1 != 0.00M) ? true : false));
                    }

                    if (model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, "INSPNLTY2", "INSPNLTY2I")))
                    {
                        // Penalty 2 rows carry the amount accumulated over monthDiff months, not a
                        // single month's rate.
                        foreach (var inspectionPenalty in model.FeeDetailRows.Where(b => StringUtil.equalsIgnoreCaseOr(b.FeeCode, "INSPNLTY2", "INSPNLTY2I")))
                        {

                            inspectionPenalty.OriginalFeeAmount = inspectionPenalty2Acc;
                            inspectionPenalty.FeeAmount = inspectionPenalty2Acc;

                            if (isInspection2Wiaive) { inspectionPenalty2Acc = 0.00M; inspectionPenalty.FeeAmount = 0.00M; inspectionPenalty.WaiveF = true; } else inspectionPenalty.FeeAmount = inspectionPenalty2Acc;
                            inspectionPenalty.DisplayInFooter = ((inspectionPenalty2Acc != 0.00M) ? true : false);

                        }
                    }
                    else
                    {
                        model.FeeDetailRows.Add(addToFeeList(StringUtil.equalsIgnoreCase(fDto.CMVFleetType, Constants.CMV_FLEET_TYPES.CMV) ? "INSPNLTY2I" : "INSPNLTY2", inspectionPenalty2Type.CdDesc, !inspectionPenalty2Acc.Equals(0.00M) ? Math.Round(inspectionPenalty2Acc, 2) : 0.00M, false, true, (inspectionPenalty2Acc != 0.00M) ? true : false));
                    }
        

                    // Continuing the example above with a reinstatement fee of 25.00: 1000.00 +
                    // 25.00 + 50.00 + 45.00 = 1120.00 net due.
                    quarterTotalDue = quarterTotalDue + reinstallmentFee +  inspectionPenalty1 + inspectionPenalty2Acc;

                    // On this path NetAmountDue has not been written yet in this call, so an
                    // existing row holds an earlier value and is overwritten with the total that
                    // includes penalties.
                    if (model.FeeDetailRows.Any(a => StringUtil.equalsIgnoreCase(a.FeeCode, "NetAmountDue")))
                    {
                        foreach (var inlineFee in model.FeeDetailRows.Where(b => StringUtil.equalsIgnoreCase(b.FeeCode, "NetAmountDue")))
                        {
                            inlineFee.OriginalFeeAmount = quarterTotalDue;
                            inlineFee.FeeAmount = quarterTotalDue;
                            inlineFee.DisplayInFooter = (quarterTotalDue != 0.00M) ? true : false;
                        }
                    }
                    else
                    {
                        model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetAmount, quarterTotalDue, false, true, true));
                    }
                }

                // Both errors and messages are copied into ModelState and webContext.AppErrors is
                // emptied; only hard errors send the user back to NewPayment.
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    webContext.AppErrors.Clear();
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                        ar = View(Utility.Standard.Util.ControllerConstants.DisplayPage.NewPayment.ToString(), model);
                    else ar = View(Utility.Standard.Util.ControllerConstants.DisplayPage.InitPayment.ToString(), model);   // messages only (a late installment's GEN1374): the next page with them
                }
                else ar = View(Utility.Standard.Util.ControllerConstants.DisplayPage.InitPayment.ToString(), model);
            }



            return ar;
        }

        /// <summary>
        /// Runs FillMainPanel with a fresh AppErrors. Assigning the result rebinds only this
        /// method's parameter, so callers see only the changes made to the model object itself.
        /// </summary>
        private void PaymentType_SelectedIndexChanged(Utility.Core.Models.Payment.InitPaymentVM model)
        {
            AppErrors appErrors = new AppErrors();

            model = this.FillMainPanel(model, ref appErrors, true);
        }

  
        /// <summary>
        /// The original and current amounts start equal, so a new row begins unadjusted. isWaivable
        /// defaults to false, and no rounding is done here, so callers round the amount before
        /// passing it.
        /// </summary>
        public BillingVM.FeeDetailRow addToFeeList(string feetype, string discription, decimal amount, bool iswaive, bool isVisible, bool displayInFooter, bool isWaivable = false)
        {
            BillingVM.FeeDetailRow feeDetailRow = new BillingVM.FeeDetailRow();
            feeDetailRow.FeeCode = feetype;
            feeDetailRow.OriginalFeeAmount = amount;
            feeDetailRow.WaiveF = iswaive;
            feeDetailRow.isWaivable = isWaivable;
            feeDetailRow.FeeAmount = amount;
            feeDetailRow.FeeDescription = discription;
            feeDetailRow.VisibleF = isVisible;
            feeDetailRow.DisplayInFooter = displayInFooter;

            return feeDetailRow;
        }

        private void bindDropdowns(ref Utility.Core.Models.Payment.InitPaymentVM model)
        {
            ICodeTableQueryService codeTableQueryService = _iCodeTableQueryService;
            // Delivery types come from the DELTYPE code table in the user's language and are then
            // narrowed step by step below.
            model.CdTblDeliveryTypes = codeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);


            // X and C are removed for every user; E is also removed under the ID base
            // jurisdiction.
            model.CdTblDeliveryTypes.Remove("X");
            model.CdTblDeliveryTypes.Remove("C");

            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                model.CdTblDeliveryTypes.Remove("E");
            }


            // If there is no default printer for this user's location, remove , "P" from the list of available Delivery Methods
            if (StringUtil.isBlank(_serviceUtil.DefaultPrinters(webContext.LocId)))
            {
                model.CdTblDeliveryTypes.Remove("P");
            }
            


            // PAYMAIL is loaded for everyone; external users then get a fresh copy of it without
            // W.
            model.CdTblPaymentTypes = codeTableQueryService.getAllCodeTable("PAYTYPE", webContext.UserLanguagePref);
            model.CdTblPaymentMailMethod = codeTableQueryService.getAllCodeTable("PAYMAIL", webContext.UserLanguagePref);

            if (!webContext.IsInternal)
            {
                model.CdTblPaymentMailMethod = codeTableQueryService.getAllCodeTable("PAYMAIL", webContext.UserLanguagePref);
                model.CdTblPaymentMailMethod.Remove("W");
            }

            // Internal users keep the narrowed delivery list; external users are left with D only,
            // whatever the earlier removals left.
            if (webContext.IsInternal)
            {
                
            } else
            {
                model.CdTblDeliveryTypes = model.CdTblDeliveryTypes.Where(a => a.Key == "D").ToDictionary(m => m.Key, m => m.Value);
            }


            List<CdLocationDto> locationDtos = this._iCdLocationQueryService.getCdLocationDtoList("F");
            locationDtos.RemoveAll(a => a.OffType.Equals("D"));
            List<CdLocationDto> offices = locationDtos.OrderBy(a => a.LocId).ToList();

            offices = offices.Where(a => !StringUtil.equalsIgnoreCase(a.LocId, Constants.UtilSettings.WebUserLocation)).ToList();

            List<CdLocationDto> locCodes = this._iCdLocationQueryService.getCdLocationDtoList("F");

            Dictionary<string, string> plateLocationsDictionary = new Dictionary<string, string>();

            if (webContext.IsInternal)
            {
                // Internal users see offices of type I, B or O that are not in the non-public list
                // and not expired, where DateTime.MinValue means no expiry date. Because
                // CdExpDt.Date is midnight, a location whose expiry date is today already fails
                // the >= Now test.
                locCodes = locCodes.Where(a => a.OffType == "I" || a.OffType == "B" || a.OffType == "O").Where(x => x.CdExpDt == DateTime.MinValue || x.CdExpDt.Date >= DateTime.Now).Where(x => !StringUtil.equalsIgnoreCaseOr(x.LocId, Constants.NonPublicLocations)).Select(x => x).ToList();
            } else
            {
                // External users are offered a single fixed pickup location, selected by its LocId
                // literal.
                locCodes = locCodes.Where(a => a.LocId == "986").ToList();
            }

            foreach (var row in locCodes)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so the filtered
                // locations must have distinct LocIds.
                plateLocationsDictionary.Add(row.LocId.ToString(), row.LocName);
            }

            model.SelectListPickupLocation = Constants.AppUtil.getSelectListItemsWithCode(plateLocationsDictionary, true, "").ToSelectListItems();

            // Internal users get their own location preselected; external users keep whatever
            // PickupLocation the model already holds.
            if (webContext.IsInternal)
                model.PickupLocation = webContext.LocId.ToString();

            model.SelectListMailingMethod = codeTableQueryService.getCodeTableSelectListItems("MAILTYPE", webContext.ToSessionContext()).ToSelectListItems();
            if (StringUtil.isBlank(model.MailingMethod))
            {
                // An existing mailing method is kept; only a blank one gets the P default.
                model.MailingMethod = "P";
            }
        }

       
        /// <summary>
        /// A null array gives 0.00. Fee types match the six listed codes without regard to case.
        /// For example, CTF 10.00, vhb 5.50 and HUT1 20.00 sum to 15.50. Every element must be
        /// non-null.
        /// </summary>
        private decimal getOtherFees(SuppFeeDto[] suppFeeDtos)
        {

            decimal OtherFees = 0.0M;
            if (suppFeeDtos != null)
            {
                for (int i = 0; i < suppFeeDtos.Length; i++)
                {
                    if (StringUtil.equalsIgnoreCaseOr(suppFeeDtos[i].getAdmFeeType(), "CAIR", "CTF", "VHB", "CTO", "CTB", "MHV"))
                    {
                        OtherFees += suppFeeDtos[i].getAdmFeeM();
                    }
                }
            }
            return OtherFees;
        }
        /// <summary>
        /// StartsWith(string) is case-sensitive and culture-sensitive, so "hut1" does not match,
        /// unlike getOtherFees. HUT1 20.00 plus HUTX 5.00 gives 25.00. A null fee type throws
        /// NullReferenceException.
        /// </summary>
        private decimal getCountyUseTaxFees(SuppFeeDto[] suppFeeDtos)
        {

            decimal CountyUseTaxFees = 0.0M;
            if (suppFeeDtos != null)
            {
                for (int i = 0; i < suppFeeDtos.Length; i++)
                {
                    if (suppFeeDtos[i].getAdmFeeType().StartsWith("HUT"))
                    {
                        CountyUseTaxFees += suppFeeDtos[i].getAdmFeeM();
                    }
                }
            }
            return CountyUseTaxFees;
        }

    }
}
