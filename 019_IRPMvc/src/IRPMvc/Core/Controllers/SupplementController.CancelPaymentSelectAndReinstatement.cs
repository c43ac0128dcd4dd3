/*
 * Part of the supplement controller that handles two flows: cancelling the payment of a supplement
 * picked from a search grid, and the cancel-reinstatement page, which searches by account and
 * fleet and then opens a supplement's details. CancelPaymentSearchSelect_Click splits the posted
 * '#'-separated grid_argument into supplement keys and loads the fleet, supplement, correction and
 * invoice records. It runs a series of checks that add messages to one AppErrors collection, then
 * either redisplays the search view with those errors or copies the supplement's keys into
 * webContext and sends the user on to the PAYMENT controller. HandleCancelFleetReinstatement binds
 * a CancelReinstatementVM and chooses Proceed, Load, GridSelect or Quit by button name. Proceed
 * and GridSelect both end in GoToDetailsPage once one supplement is identified. webContext and
 * ModelState are the state these methods share with the rest of the controller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Interface;
using Utility.Core.Models.Supplement;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.MVC;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;

namespace IRPMvc.Core.Controllers
{
    public partial class SupplementController : BaseController
    {
        /// <summary>
        /// Expects grid_argument in the order supplement number, account, fleet, expiry year; for
        /// example "3#12345#1#2024" gives supplement 3 of account 12345, fleet 1, year 2024. Most
        /// checks add an error and carry on, so one post can report several problems. Later checks
        /// look at the errors already collected, through extractErrors or size, to decide whether
        /// they run.
        /// </summary>
        public ActionResult CancelPaymentSearchSelect_Click(Utility.Core.Models.SupplementSearchViewModel suppSearchMdl, IFormCollection incommingFormCollection)
        {

            // Only the success branch assigns retPage; every error path returns its view directly.
            ActionResult retPage = null;

            // Collects messages from every validation below; a method that runs later tests this
            // collection rather than any flag.
            Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
            // A value with fewer than four '#'-separated parts goes to the final else, which only
            // reopens the search grid.
            string[] grid_argument = Request.Form["grid_argument"].ToString().Split('#');
            if (grid_argument.Length > 3)
            {
                // Convert.ToInt32 and Convert.ToInt16 throw on non-numeric text, and ToInt16 also
                // throws for values outside the short range.
                int accountNo = Convert.ToInt32(grid_argument[1]);
                Int16 fleetNo = Convert.ToInt16(grid_argument[2]);
                Int16 fleetExpYear = Convert.ToInt16(grid_argument[3]);

                // call to fetch the fleet expire month based on the supplement status
                Int16 fleetExpmm = _iFleetQueryService.fetchFleetExpmmFTF(accountNo, fleetNo, fleetExpYear);
                // The expiry month from the lookup above completes the key, so the fleet and
                // supplement are fetched with four and five key parts.
                Int16 suppNbr = Convert.ToInt16(grid_argument[0]);
                var fleetDto = _iFleetQueryService.getFleet(accountNo, fleetNo, fleetExpYear, fleetExpmm);
                var suppDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fleetExpYear, fleetExpmm, suppNbr);
                var corQry = _iErrorCorrectionQueryService;
                // The correction record is used only later, to set OperationLevel and CorUid when
                // it exists.
                var corDto = corQry.getCorDetails(suppDto.getUId());
                // The invoice is used only to decide whether the cash drawer check further down
                // runs.
                var invDto = _iEntInvoiceQueryService.fetchInvDtls(suppDto.InvoiceNbrInd);

                #region  Checking if payment is from next day payment

                // The configured live date is parsed as day/month/year. With "01/07/2020", a
                // supplement created on 30 June 2020 or at any moment up to 1 July 2020 00:00 gets
                // GEN6040.
                if (suppDto != null &&
                    suppDto.CreateTS <= Convert.ToDateTime(UtilSettings.ProductionLiveDate, Utility.Standard.Util.StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy",
                                                                                                          "/")))
                {
                    logger.info("Next Day Cancellation not Perform because Supplement Created Date is :" + suppDto.CreateTS +
                                " , and ProductionLiveDate is:" + UtilSettings.ProductionLiveDate);
                    appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN6040))));
                }
                #endregion

                #region  Checking if payment is from next day payment

                // If the cart has not been inserted into RMS, the message depends only on whether
                // the payment date falls today (IRPPAY55) or on another day (IRPPAY56). Otherwise
                // the stored-credit back-out check runs for the user's role.
                if (!_PaymentQueryService.IsCartInsertedIntoRMS(suppDto.FinancialTrans))
                {
                    if (suppDto.PaymentD.Date.Equals(DateTime.Today.Date))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY55));
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY56));
                    }
                }
                else
                {
                    // addAppErrors merges the whole collection returned by the stored-credit check
                    // into this one.
                    appErrors.addAppErrors(_iPaymentQueryService.CheckStoredCreditForBackOut(suppDto.AccountNbr, suppDto.InvoiceNbrInd, webContext.Role));
                }

                // Blocks cancelling a supplement whose type is EOU and whose state is C, comparing
                // both without regard to case.
                if (suppDto != null
                   && StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "EOU")
                   && StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, "C"))
                {
                    //For EOU with status 'C' (Cancelled), Cancel operation is not allowed
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY114"));
                }

                // Converter-gear fleets are refused; the message shows the fleet type's
                // description from the FLTTYPEI code table in the user's language.
                if (StringUtil.equalsIgnoreCase(fleetDto.FltType, CMVFleetTypes.CONVERTER_GEAR))
                {
                    string fleetTypeDesc = _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", CMVFleetTypes.CONVERTER_GEAR, webContext.UserLanguagePref);
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY120", new string[] { fleetTypeDesc }));
                }

                if (invDto != null)
                {
                    // The cash drawer lookup runs only when an invoice exists and no error has
                    // been collected so far, so earlier failures skip it.
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        Utility.Standard.Dto.Enterprise.MvFinPayDto mvFinPayDto;
                        // Finds the payment record for the supplement's financial transaction,
                        // then the cash drawer named by its CashDrId.
                        mvFinPayDto = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(suppDto.FinancialTrans);

                        if (mvFinPayDto != null)
                        {
                            Utility.Standard.Dto.Enterprise.MvCashDrDto cashDrDto = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(mvFinPayDto.CashDrId);
                            if (cashDrDto != null)
                            {
                                // A drawer with status "O" adds IRPPAY68.
                                if (cashDrDto.DrStat == "O")
                                {
                                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY68));
                                }
                            }
                        }
                    }
                }
                #endregion

                #region  Checking for installment plan payment

                // QCC Ticket  2473973, 3172723, verifying installment plan payment 
                if (appErrors.size() == 0 && suppDto != null && Constants.IsInstallmentPlanAllowed)
                {
                    // Reached only when nothing has failed so far and installment plans are
                    // enabled. Loads every plan row for this supplement by account, expiry year,
                    // month, fleet and supplement number.
                    List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto> mcsPaymentPlanListDto_temp = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(suppDto.AccountNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.FltNbr, suppDto.SuppNbr);
                    if (mcsPaymentPlanListDto_temp != null)
                    {
                        foreach (Utility.Standard.Dto.Enterprise.McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanListDto_temp)
                        {
                            // When QuatPaymF is "Y", the first row other than plan 1 whose trimmed
                            // status equals PAID adds GEN1367, and the break stops at that one
                            // row.
                            if (mcsPaymentPlanDto.PlanNo != 1 && StringUtil.equalsIgnoreCase(suppDto.QuatPaymF, "Y"))
                            {
                                if (mcsPaymentPlanDto.PayPlanStatus.Trim() == InvoiceStatus.PAID)
                                {
                                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1367));
                                    break;
                                }
                            }
                        }
                        //VSTS #1294 - we should not verify next payment date is available or not when all remaining payments are in paid state !!!!!
                        //Next payment date is not available here. Next pay may be in paid state or pending state.
                        //And  in case of Pending, Cancel should not be allowed
                        //NOTE :NextPayDt should be of readily available payment from CartInv  
                        List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto> mcsPaymentPlanListDtoTemp = mcsPaymentPlanListDto_temp.Where(a => !StringUtil.equalsIgnoreCase(a.PayPlanStatus, InvoiceStatus.PAID)
                                                                                                           && a.PlanNo != 1 && a.InvoiceNbr > 0).ToList();
                        // This scan runs whether or not the loop above added GEN1367. It looks
                        // only at unpaid rows beyond plan 1 that carry an invoice number, and the
                        // first such invoice with a cart payment record adds IRPVEH346 and ends
                        // the scan.
                        if (mcsPaymentPlanListDtoTemp != null && mcsPaymentPlanListDtoTemp.Count > 0)
                        {
                            foreach (Utility.Standard.Dto.Enterprise.McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanListDtoTemp)
                            {
                                Utility.Standard.Dto.Enterprise.EntInvoiceDto nextInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(mcsPaymentPlanDto.InvoiceNbr);
                                if (nextInvoiceDto != null)
                                {
                                    Utility.Standard.Dto.Enterprise.MvCartInvPayDto mvCartInvPayDto = _iCartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(nextInvoiceDto.InvoiceNo, DateTime.MinValue);
                                    if (mvCartInvPayDto != null)
                                    {
                                        appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH346)));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Set only by the vehicle loop below. Once true, it stays true for the
                    // remaining vehicles, so their pending-installment check is skipped, and
                    // GEN1364 is added once at the end.
                    bool isScheduleChanged = false;

                    //while checking the installment plan schedule, we skip fleet type with Half year or Monthly List.
                    if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "DEV", "EOU" }))
                    {
                        // Each vehicle on a DEV or EOU supplement is traced back to the supplement
                        // it was first added in, because that supplement's payment plan is the one
                        // checked.
                        var vehicleSupplimentDtos = _iVehicleQueryService.fetchVehicleSuppDetails(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr).ToList();
                        if (vehicleSupplimentDtos.Count > 0)
                        {
                            foreach (Utility.Standard.Dto.IRP.VehicleSupplementDto vehSuppDto in vehicleSupplimentDtos)
                            {
                                // Both flags start fresh for each vehicle.
                                bool isSkip = false;
                                bool isProceed = true;
                                // Vehicles with BaseJurCreditWaiveF "Y" skip the whole installment
                                // check.
                                if (!StringUtil.equalsIgnoreCase(vehSuppDto.BaseJurCreditWaiveF, "Y"))
                                {
                                    // Looks up the vehicle by account, fleet and VehID to find the
                                    // supplement record in which it was added.
                                    Utility.Standard.Dto.IRP.VehicleSupplementDto initialVehSupplementDto = _iVehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(vehSuppDto.AccountNo,
                                                                                                                                                        vehSuppDto.FleetNo,
                                                                                                                                                        vehSuppDto.VehID);

                                    if (initialVehSupplementDto != null)
                                    {
                                        var initialSupplementDto = _iSupplementQueryService.getSupplement(initialVehSupplementDto.AccountNo,
                                                                                                          initialVehSupplementDto.FleetNo,
                                                                                                          initialVehSupplementDto.FltExpYr,
                                                                                                          initialVehSupplementDto.FltExpM,
                                                                                                          initialVehSupplementDto.SuppNo);

                                        // The registrant of that original supplement supplies the
                                        // gross weight used in the intrastate test below.
                                        var registrantDto = _iVehicleQueryService.fetchRegistrantDetails(initialVehSupplementDto.RegId);

                                        // The four trailer fleet types are skipped. Any other
                                        // intrastate fleet whose registrant's gross weight is
                                        // below MinimumWeightForInstallment is not checked. The
                                        // fleet type comes from the current fleet, so only the
                                        // weight test can differ between vehicles.
                                        if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, new string[] { CMVTrailerFleetTypes.Annual_Trailer_Fleet,
                                                                                            CMVTrailerFleetTypes.Logo_Fleet_Type,
                                                                                            CMVTrailerFleetTypes.Permanent_Trailer_Fleet,
                                                                                            CMVTrailerFleetTypes.Rental_Trailer_Fleet }))
                                        {
                                            isSkip = true;
                                        }
                                        else
                                        {
                                            if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)
                                                && registrantDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                            {
                                                isProceed = false;
                                            }
                                        }

                                        // The plan check applies only when the original supplement
                                        // was paid with the installment payment type.
                                        if (initialSupplementDto != null
                                            && initialSupplementDto.PaymentOption == PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE
                                             && !isSkip
                                             && isProceed)
                                        {
                                            List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto> mcsPaymentPlanListDto = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(initialSupplementDto.AccountNbr, initialSupplementDto.FltExpCcYy, initialSupplementDto.FltExpMm, initialSupplementDto.FltNbr, initialSupplementDto.SuppNbr);
                                            // The current supplement's payment record gives the
                                            // creation time that later installments are compared
                                            // against.
                                            Utility.Standard.Dto.Enterprise.MvFinPayDto mvFinPayDto = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(suppDto.FinancialTrans);
                                            foreach (Utility.Standard.Dto.Enterprise.McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanListDto)
                                            {
                                                Utility.Standard.Dto.Enterprise.MvFinPayDto mvFinPayDto_plan = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(mcsPaymentPlanDto.FinancialTrans);
                                                // The schedule counts as changed when a paid
                                                // installment other than plan 1 has a pay date and a
                                                // payment record created after the current
                                                // supplement's payment, and that record belongs to a
                                                // different financial transaction. For example, a
                                                // current payment created at 10:00 and installment 2
                                                // recorded at 11:00 sets the flag.
                                                if (mcsPaymentPlanDto.PayPlanStatus.Trim() == InvoiceStatus.PAID && mcsPaymentPlanDto.PlanNo != 1 &&
                                                    mcsPaymentPlanDto.PayDate != null &&
                                                    mvFinPayDto_plan != null && (mvFinPayDto_plan.CreateTs > mvFinPayDto.CreateTs
                                                        && mcsPaymentPlanDto.FinancialTrans != suppDto.FinancialTrans))
                                                {
                                                    isScheduleChanged = true;
                                                    break;
                                                }
                                            }
                                            // Only when no later payment changed the schedule are
                                            // pending installments checked. A cart payment record
                                            // created after the current payment adds IRPVEH350,
                                            // and the first one ends the scan.
                                            if (!isScheduleChanged)
                                            {
                                                //VSTS #1294 - we should not verify next payment date is available or not when all remaining payments are in paid state !!!!!
                                                //Next payment date is not available here. Next pay may be in paid state or pending state.
                                                //And  in case of Pending, Cancel should not be allowed
                                                //NOTE :NextPayDt should be of readily availabe payment from CartInv 
                                                List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto> mcsPaymentPlanListDtoTemp = mcsPaymentPlanListDto.Where(a => !StringUtil.equalsIgnoreCase(a.PayPlanStatus, InvoiceStatus.PAID)
                                                                                                                                        && a.PlanNo != 1 && a.InvoiceNbr > 0).ToList();
                                                if (mcsPaymentPlanListDtoTemp != null && mcsPaymentPlanListDtoTemp.Count > 0)
                                                {
                                                    foreach (Utility.Standard.Dto.Enterprise.McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanListDtoTemp)
                                                    {
                                                        Utility.Standard.Dto.Enterprise.EntInvoiceDto nextInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(mcsPaymentPlanDto.InvoiceNbr);
                                                        if (nextInvoiceDto != null)
                                                        {
                                                            Utility.Standard.Dto.Enterprise.MvCartInvPayDto mvCartInvPayDto = _iCartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(nextInvoiceDto.InvoiceNo, DateTime.MinValue);
                                                            if (mvCartInvPayDto != null && mvFinPayDto != null && mvCartInvPayDto.CreateTs > mvFinPayDto.CreateTs)
                                                            {
                                                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH350)));
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //VSTS 1170 - For BH state checking for remaining Installment payments are paid to cancel
                    if (isScheduleChanged)
                    {
                        // Added once, however many vehicles set the flag.
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1364));
                    }
                }

                #endregion

                // Every check above has to pass before the supplement's keys are copied into
                // webContext and the user is sent on.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // The supplement type chosen here decides the IRP function, the description
                    // shown and where the request goes at the end.
                    string sSuppTypeInd = suppDto.getSuppTypeInd();
                    // A remitted date or state "R" stops here with IRPDOCT23. Unlike the error
                    // branch below, this path does not set isDisplayCustGrid.
                    if (suppDto.getRemmitedD() != DateTime.MinValue || suppDto.getSuppStateInd() == "R")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT23));
                        // add the errors to modelstate object so that same will be displayed on UI.
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        return View(DisplayPage.Supplement_PaymentSearchSelect.ToString(), suppSearchMdl);
                    }

                    // A county date blocks the cancel unless the base jurisdiction is "ON"; the
                    // comparison ignores case.
                    if (suppDto.CntySmartDt != DateTime.MinValue && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY166"));
                        // add the errors to modelstate object so that same will be displayed on UI.
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        return View(DisplayPage.Supplement_PaymentSearchSelect.ToString(), suppSearchMdl);
                    }

                    // Operation level and CorUid are copied only when a correction record exists,
                    // so the EOD description below relies on whatever OperationLevel then holds.
                    if (corDto != null)
                    {
                        webContext.OperationLevel = corDto.getOperationType();
                        webContext.CorUid = suppDto.getUId();
                    }

                    webContext.IrpFunction = sSuppTypeInd.Trim();
                    var qb = _iCodeTableQueryService;

                    // Setting the supplement type description for the Interaction page
                    string supplementTypeDesc = qb.getCodeTableDesc("SUPPTYPE", suppDto.getSuppTypeInd().Trim(), webContext.UserLanguagePref);
                    if (supplementTypeDesc != null)
                    {
                        // AFL on a trailer fleet gets fixed text. EOD takes the vehicle or
                        // distance label from the operation level. AUD picks the intrastate or
                        // fleet-distance audit label. Every other type uses the code table text.
                        if (StringUtil.equalsIgnoreCase(sSuppTypeInd, "AFL") && fleetDto.FltType == Constants.FleetTypes.Trailer)
                            webContext.SupplementDesc = "NEW RESTRICTED FLEET";
                        else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
                        {
                            string sDescription = string.Empty;
                            // Both sides are upper-cased and trimmed before a case-insensitive
                            // compare; a level that matches neither module leaves the description
                            // empty.
                            if (StringUtil.equalsIgnoreCase(webContext.OperationLevel.ToUpper().Trim(), ErrorCorrectionModule.Vehicle.ToUpper()))
                            {
                                sDescription = AppResources.lblErrorDoVehicle;
                            }
                            else if (StringUtil.equalsIgnoreCase(webContext.OperationLevel.ToUpper().Trim(), ErrorCorrectionModule.Mileage.ToUpper()))
                            {
                                sDescription = AppResources.lblErrorDoDistance;
                            }
                            webContext.SupplementDesc = sDescription;
                        }
                        else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD"))
                        {
                            if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                            {
                                webContext.SupplementDesc = AppResources.lblIntrastateAudit;
                            }
                            else
                            {
                                webContext.SupplementDesc = AppResources.lblProcessAuditFleetDistance;
                            }
                        }
                        else webContext.SupplementDesc = supplementTypeDesc;
                    }

                    // The registrant name is copied only when the fleet record was found.
                    if (fleetDto != null)
                    {
                        webContext.RegistrantName = fleetDto.getRegistrationName();
                    }

                    // These webContext values carry the supplement's key to the payment flow that
                    // handles the request next.
                    webContext.AccountNumber = suppDto.getAccountNbr();
                    webContext.FleetNumber = suppDto.getFltNbr();
                    webContext.FleetExpCcYy = suppDto.getFltExpCcYy();
                    // Renewal types RWC and RNC also record the previous expiry year, for example
                    // 2025 gives 2024.
                    if (StringUtil.equalsIgnoreCaseOr(sSuppTypeInd, new string[] { "RWC", "RNC" }))
                    {
                        webContext.OldFleetExpCcYy = (short)(suppDto.getFltExpCcYy() - 1);
                    }

                    webContext.FleetExpMm = suppDto.getFltExpMm();
                    webContext.SupplementNbr = suppDto.getSuppNbr();
                    webContext.SessionNbr = suppDto.getSessionNbr();
                    webContext.SupplementStatus = suppDto.getSuppStateInd();

                    // The FRP flag is looked up with the four-part fleet key just stored in
                    // webContext.
                    Boolean isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber),
                                                     webContext.FleetNumber,
                                                     webContext.FleetExpCcYy,
                                                     webContext.FleetExpMm);

                    webContext.IsFRPFleet = isFRPFleet; ;
                    // The work-in-progress service maps the supplement's session number to its
                    // transaction, and the service transaction id is kept in webContext.
                    var transactionIdentifierDto = _iWorkInProgressQueryService.getTransactionIdFor(suppDto.getSessionNbr());
                    int transactionId = transactionIdentifierDto.getServiceTransId();
                    webContext.TransectionId = transactionId;

                    // SHP redisplays the search view through retPage. Every other type, AUD, EOD
                    // and EOU included, redirects to the PAYMENT controller's ProcessRequest with
                    // the same cancel-payment display page.
                    if (sSuppTypeInd == "SHP")
                    {
                        retPage = View(DisplayPage.Supplement_PaymentSearchSelect.ToString(), suppSearchMdl);
                    }
                    else if (sSuppTypeInd == "AUD" || sSuppTypeInd == "EOD" || sSuppTypeInd == "EOU")
                    {
                        retPage = RedirectToAction("ProcessRequest", "PAYMENT", new { displayPage = DisplayPage.Supplement_CancelPaymentSearchSelect.ToString() });
                    }
                    else
                    {
                        retPage = RedirectToAction("ProcessRequest", "PAYMENT", new { displayPage = DisplayPage.Supplement_CancelPaymentSearchSelect.ToString() });
                    }
                }
                else
                {
                    // Errors go into ModelState, and the grid stays visible so the user can pick
                    // another row.
                    _CoreUtil.setModelErrors(appErrors, ModelState);

                    suppSearchMdl.isDisplayCustGrid = true;
                    return View(DisplayPage.Supplement_PaymentSearchSelect.ToString(), suppSearchMdl);
                }
            }
            else
            {
                // A grid argument that is too short reopens the grid without adding any message.
                suppSearchMdl.isDisplayCustGrid = true;
                return View(DisplayPage.Supplement_PaymentSearchSelect.ToString(), suppSearchMdl);
            }

            return retPage;
        }

        #region handle cancel reinstatement page

        /// <summary>
        /// Dispatcher for the cancel-reinstatement page. It binds the posted form into a fresh view
        /// model and picks a handler by button name on postback, or loads the empty page on first
        /// display. Quit returns at once, so the DoWebProLogicForIrpOO call runs only for the other
        /// paths.
        /// </summary>
        [NonAction]
        public ActionResult HandleCancelFleetReinstatement(IFormCollection incommingFormCollection)
        {
            var reinstatementmodel = new CancelReinstatementVM();
            ActionResult retPage = null;
            // Binding is awaited synchronously, and its success result is not checked.
            TryUpdateModelAsync(reinstatementmodel).GetAwaiter().GetResult();
            if (IsPostBack)
            {
                switch (reinstatementmodel.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Cancel_Reinstatement_Proceed:
                    case Utility.Core.Util.Buttons.Submit:   // the search page's buttons (Submit, Reset, Cancel, the grid's Select) by the names its view gives them
                        // Proceed and Submit both run the search.
                        retPage = CancelFleetReinstatement_Proceed(reinstatementmodel, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Cancel_Reinstatement_RESET:
                    case Utility.Core.Util.Buttons.Reset:
                        // Reset and the page's own reset button rebuild an empty form.
                        retPage = CancelFleetReinstatement_Load(reinstatementmodel);
                        break;
                    case Utility.Core.Util.Buttons.QUIT:
                    case Utility.Core.Util.Buttons.Cancel:
                        // Returns straight away, so the DoWebProLogicForIrpOO call below is not
                        // reached.
                        return Quit();
                    case Utility.Core.Util.Buttons.Back:
                        // Back assigns nothing, so retPage stays null when passed on below.
                        break;
                    case Utility.Core.Util.Buttons.GridSelect:
                    case Utility.Core.Util.Buttons.Select:
                        retPage = CancelFleetReinstatement_GridSelect(reinstatementmodel);
                        break;
                }
            }
            else
            {
                retPage = CancelFleetReinstatement_Load(reinstatementmodel);
            }
            // Receives the model name taken from the chosen result, along with webContext.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(retPage), webContext);
            return retPage;
        }

        /// <summary>
        /// Turns the entered key fields into numbers, with a blank field becoming -1, and validates
        /// them. It runs the supplement search sorted by FL_EXP_CCYY. Exactly one row jumps
        /// straight to the details page; zero or several rows redisplay the search view with the
        /// grid shown.
        /// </summary>
        [NonAction]
        public Microsoft.AspNetCore.Mvc.ActionResult CancelFleetReinstatement_Proceed(CancelReinstatementVM mdlCancelReinstatementVM, IFormCollection formCollection)
        {
            Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
            int AccountNo = -1;
            int columnFlag = 1;
            int fleetlistCount = -1;

            short FleetNo = -1;
            short FleetExpCcYy = -1;
            short FleetExpMm = -1;
            short SupplementNbr = -1;

            string SortString = "FL_EXP_CCYY";
            int blockSize = System.Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
            DataSet dataSetResults = null;
            Utility.Standard.Vo.Enterprise.SortDirection sortDir = default;

            // For example, "" gives -1 and "12345" gives 12345; the same rule applies to fleet,
            // year and month as shorts.
            AccountNo = StringUtil.isEmptyTrim(mdlCancelReinstatementVM.AccountNo) ? -1 :
                              StringUtil.ConvertToInt(mdlCancelReinstatementVM.AccountNo);

            FleetNo = StringUtil.isEmptyTrim(mdlCancelReinstatementVM.FleetNbr) ? (short)-1 :
                              StringUtil.ConvertToShort(mdlCancelReinstatementVM.FleetNbr);
            FleetExpCcYy = StringUtil.isEmptyTrim(mdlCancelReinstatementVM.FleetExpYear) ? (short)-1 :
                              StringUtil.ConvertToShort(mdlCancelReinstatementVM.FleetExpYear);

            FleetExpMm = StringUtil.isEmptyTrim(mdlCancelReinstatementVM.FleetExpMonth) ? (short)-1 :
                              StringUtil.ConvertToShort(mdlCancelReinstatementVM.FleetExpMonth);

            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // The validator's result replaces the empty collection created above.
                appErrors = ValidateCancelReinstatement(AccountNo, FleetNo, FleetExpCcYy, FleetExpMm);
            }
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // Set before the search, so the view shows the grid for zero or several results.
                mdlCancelReinstatementVM.isDisplayGrid = true;


                // fleetlistCount is passed by ref and is updated by getSupplement.
                dataSetResults = getSupplement(AccountNo, FleetNo, FleetExpCcYy, FleetExpMm, SortString,
                      sortDir, columnFlag, ref fleetlistCount);

                if (dataSetResults.Tables[0].Rows.Count > 0)
                {
                    // With one row, the keys are read back from the ACCOUNT_NBR, FL_NBR,
                    // FL_EXP_CCYY, FL_EXP_MM and SUP_NBR columns rather than taken from the form.
                    if (dataSetResults.Tables[0].Rows.Count == 1) // single value goto deails page directly
                    {
                        AccountNo = StringUtil.ConvertToInt(dataSetResults.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString());
                        FleetNo = StringUtil.ConvertToShort(dataSetResults.Tables[0].Rows[0]["FL_NBR"].ToString());
                        FleetExpCcYy = StringUtil.ConvertToShort(dataSetResults.Tables[0].Rows[0]["FL_EXP_CCYY"].ToString());
                        FleetExpMm = StringUtil.ConvertToShort(dataSetResults.Tables[0].Rows[0]["FL_EXP_MM"].ToString());
                        SupplementNbr = StringUtil.ConvertToShort(dataSetResults.Tables[0].Rows[0]["SUP_NBR"].ToString());

                        return GoToDetailsPage(AccountNo, FleetNo, FleetExpCcYy, FleetExpMm, SupplementNbr, mdlCancelReinstatementVM);
                    }
                }
            }

            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null)
            {
                // On validation errors the grid is hidden and the messages are shown through
                // ModelState.
                mdlCancelReinstatementVM.isDisplayGrid = false;
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(DisplayPage.Supplement_CANCEL_REINSTATEMENT.ToString(), mdlCancelReinstatementVM);
        }


        /// <summary>
        /// The passed model is replaced with a new one, and ModelState is cleared so posted values
        /// do not refill the fields on reset.
        /// </summary>
        [NonAction]
        public Microsoft.AspNetCore.Mvc.ActionResult CancelFleetReinstatement_Load(CancelReinstatementVM mdlCancelReinstatement)
        {
            mdlCancelReinstatement = new CancelReinstatementVM();

            ModelState.Clear();

            // preparing required fields list 
            var requiredFieldsList = new List<string>();

            // Marks AccountNo as required, using the element id the helper produces for that
            // property.
            requiredFieldsList.Add(Utility.Core.Util.CelticGenericHtmlHelper.cIdForController<CancelReinstatementVM, string>(_CancelFleetReinstatementVMHelper1,
                                         (x => x.AccountNo)).ToString());


            mdlCancelReinstatement.setRequiredProps(requiredFieldsList);


            // set the default message for external users as help info
            SetDefaultInfoMessage();

            return View(DisplayPage.Supplement_CANCEL_REINSTATEMENT.ToString(), mdlCancelReinstatement);
        }

        /// <summary>
        /// For users who are not internal, places GENWEBP13 in ModelState, built with false as its
        /// second argument, so the page shows it as information on load.
        /// </summary>
        [NonAction]
        private void SetDefaultInfoMessage()
        {
            bool isInternal = webContext.IsInternal;
            if (!isInternal)
            {
                Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();

                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    appErrors.addAppError(new AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GENWEBP13), false));
                }

                // Copies to ModelState only when the collection holds messages.
                if (Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
        }
        #endregion

        /// <summary>
        /// Here grid_argument is read in the order account, fleet, expiry year, expiry month,
        /// supplement number, registrant name, so six parts are expected. This order differs from
        /// the cancel-payment grid above.
        /// </summary>
        [NonAction]
        public Microsoft.AspNetCore.Mvc.ActionResult CancelFleetReinstatement_GridSelect(CancelReinstatementVM mdlCancelReinstatement)
        {
            int AccountNo = -1;
            short FleetNo = -1;
            short FleetExpCcYy = -1;
            short FleetExpMm = -1;
            short SupplementNbr = -1;

            string[] grid_argument = Request.Form["grid_argument"].ToString().Split('#');

            String RegistrantName = string.Empty;
            AccountNo = StringUtil.ConvertToInt(grid_argument[0].ToString());
            FleetNo = StringUtil.ConvertToShort(grid_argument[1].ToString());
            FleetExpCcYy = StringUtil.ConvertToShort(grid_argument[2].ToString());
            FleetExpMm = StringUtil.ConvertToShort(grid_argument[3].ToString());
            SupplementNbr = StringUtil.ConvertToShort(grid_argument[4].ToString());
            RegistrantName = grid_argument[5].ToString();

            // The raw strings are stored on the model because GoToDetailsPage builds
            // selectedString from these four fields.
            mdlCancelReinstatement.AccountNo = grid_argument[0].ToString() ?? string.Empty;
            mdlCancelReinstatement.FleetNbr = grid_argument[1].ToString() ?? string.Empty;
            mdlCancelReinstatement.FleetExpYear = grid_argument[2].ToString() ?? string.Empty;
            mdlCancelReinstatement.FleetExpMonth = grid_argument[3].ToString() ?? string.Empty;

            //fill the details in the hidden variables
            return GoToDetailsPage(AccountNo, FleetNo, FleetExpCcYy, FleetExpMm, SupplementNbr, mdlCancelReinstatement);
        }

        /// <summary>
        /// Clears ModelState and loads the supplement by its five-part key. When found, it fills
        /// the details model and records the search fields in selectedString; when not found, the
        /// details view is shown with an empty model.
        /// </summary>
        public ActionResult GoToDetailsPage(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNbr, CancelReinstatementVM mdlCancelReinstatement)
        {
            var spModel = new CancelReinstatementDetailsVM();

            ModelState.Clear();
            var supplementDto = _iSupplementQueryService.getSupplement(AccountNo, FleetNo, FleetExpYear, FleetExpMonth, SupplementNbr);

            if (supplementDto != null)
            {
                FillReinstatementDetails(spModel, supplementDto);
                // Joins account, fleet, year and month with CmndStrSep2, for example "12345", "1",
                // "2024" and "6" become those four values separated by that character. A null
                // field becomes an empty segment.
                spModel.selectedString = (mdlCancelReinstatement.AccountNo ?? string.Empty)
                    + Constants.CmndStrSep2.ToString()
                    + (mdlCancelReinstatement.FleetNbr ?? string.Empty)
                    + Constants.CmndStrSep2.ToString()
                    + (mdlCancelReinstatement.FleetExpYear ?? string.Empty)
                    + Constants.CmndStrSep2.ToString()
                    + (mdlCancelReinstatement.FleetExpMonth ?? string.Empty);
            }
            return View(DisplayPage.Supplement_CANCEL_REINSTATEMENT_DETAILS.ToString(), spModel);
        }
    }
}
