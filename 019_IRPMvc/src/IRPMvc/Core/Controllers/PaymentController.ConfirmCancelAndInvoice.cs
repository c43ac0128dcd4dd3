/*
 * Handles the confirm, cancel and report steps of the payment flow for the supplement held in
 * webContext. Each confirm handler calls addToEnterpriseAndProceed with two flags: pay now or pay
 * later, and installment or regular. On errors it redisplays its source page with model errors;
 * otherwise it redirects to the general default page or keeps the returned result. The cancel
 * handlers validate first, then back out the transaction log session, and a regular cancel also
 * writes a cancellation row and an event log entry. The report methods build invoice or TA PDFs,
 * merge them when there are several, store the result in webContext.CurrentData and return a popup
 * script.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Builds the enterprise invoice for an installment supplement. The program text joins the
        /// program, account, fleet, fleet year, supplement and quarters with semicolons. For
        /// account 1234, fleet 5 and supplement 12 it reads "IRP;AC#:1234;FL#:005;FLYR:" plus the
        /// year, then ";Supp#:012;QR#:" plus the quarter text.
        /// </summary>
        public EntInvoiceDto convertToEntInvoiceDtoForInstallment(SupplementDto supplementDto)
        {
            EntInvoiceDto entInvoiceDto = new EntInvoiceDto();

            // The fleet is read only to choose the program text; a null fleet gives "IRP".
            FleetDto fleetDto = _iFleetQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);

            String quartersString = String.Empty;

            // For plans Two, Three and Four the quarter text is the plan number itself. For
            // AllQuarter it is the list of remaining quarters. A null or any other PlanNo leaves
            // it empty.
            if (webContext.PlanNo != null && webContext.PlanNo == Constants.PlanNos.Two)
            {
                quartersString = webContext.PlanNo;
            }
            else if (webContext.PlanNo != null && webContext.PlanNo == Constants.PlanNos.Three)
            {
                quartersString = webContext.PlanNo;
            }
            else if (webContext.PlanNo != null && webContext.PlanNo == Constants.PlanNos.Four)
            {
                quartersString = webContext.PlanNo;
            }
            else if (webContext.PlanNo != null && webContext.PlanNo == Constants.PlanNos.AllQuarter)
            {
                // The counter leaves the comma off after the last item, so remaining quarters 2, 3
                // and 4 give "2,3,4". An empty list leaves the text empty.
                int i = 0;
                foreach (var item in webContext.RemainingQuarters)
                {
                    i = i + 1;
                    quartersString = quartersString + item + (i == webContext.RemainingQuarters.Count ? "" : ",");
                }
            }

            string programTxtString = String.Empty;
            // The fleet type is compared without regard to case; every non-intrastate fleet, and a
            // missing fleet, is labelled IRP.
            if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                programTxtString = "INTRASTATE";
            }
            else
            {
                programTxtString = "IRP";
            }

            // The batch flag comes from the supplement's batch fee flag, and both adjustment
            // amounts start at zero.
            entInvoiceDto.setBatchFlg(supplementDto.getBatchFeeF());
            entInvoiceDto.InvoiceAdjAmtCad = 0.00M;
            entInvoiceDto.InvoiceAdjAmtUsd = 0.00M;
            // The program area is IRP even when the transaction text says INTRASTATE.
            entInvoiceDto.setProgramArea("IRP");
            // The "000" format pads the fleet and supplement numbers to three digits, for example
            // 5 to "005".
            entInvoiceDto.setProgramTxn(programTxtString + ";AC#:" + supplementDto.AccountNbr.ToString()
                  + ";FL#:" + supplementDto.FltNbr.ToString("000")
                  + ";FLYR:" + supplementDto.FltExpCcYy.ToString()
                  + ";Supp#:" + supplementDto.SuppNbr.ToString("000") + ";QR#:" + quartersString);
            // Invoice date and last-update time each read the clock separately, so they can differ
            // by a few ticks.
            entInvoiceDto.setInvoiceDt(DateTime.Now);
            entInvoiceDto.setLastUpdTs(DateTime.Now);
            entInvoiceDto.setLastUpdUserId(supplementDto.getLastUpdUserId());
            entInvoiceDto.AccountNo = supplementDto.AccountNbr;
            // The invoice is created already in INVOICED status and is tagged with the office from
            // the web context.
            entInvoiceDto.InvoiceStatus = Constants.InvoiceStatus.INVOICED;
            entInvoiceDto.OfficeId = webContext.OfficeId;

            return entInvoiceDto;
        }

        /// <summary>
        /// This method builds the supplement fee dto for the given admin fee type
        /// </summary>              
        private CorrectionSupplementFeeDto ConvertToSuppFeeDto(string adminFeeType)
        {
            CorrectionSupplementFeeDto corrSuppFeeDto = new CorrectionSupplementFeeDto();
            // The account, fleet and expiry key all come from webContext, not from a supplement
            // DTO.
            corrSuppFeeDto.setAccountNbr(Convert.ToInt32(webContext.AccountNumber));
            corrSuppFeeDto.setFltNbr(webContext.FleetNumber);
            corrSuppFeeDto.setFltExpCcyy(webContext.FleetExpCcYy);
            corrSuppFeeDto.setFltExpMm(webContext.FleetExpMm);
            corrSuppFeeDto.setAdmFeeType(adminFeeType);

            // Only the "LPP" fee type, matched with case, gets an explicit zero fee amount; other
            // types leave the amount as the DTO sets it.
            if (adminFeeType == "LPP")
            {
                corrSuppFeeDto.setAdmFeeM(0.00M);
            }

            // The update timestamp and user id are stamped from the clock and the current web
            // user.
            corrSuppFeeDto.setlastUpdTs(DateTime.Now);
            corrSuppFeeDto.setLastUpdUserid(webContext.UserId);

            return corrSuppFeeDto;
        }

        /// <summary>
        /// Pay-later confirm for a regular payment: both flags passed to addToEnterpriseAndProceed
        /// are false.
        /// </summary>
        [NonAction]
        private ActionResult InitPaymentConfirmAddToCart(InitPaymentVM model)
        {
            ActionResult actionResult = null;
            AppErrors isErrorEnterprise = new AppErrors();
            // The result returned here is replaced in both branches below, so this handler always
            // picks its own next page.
            actionResult = addToEnterpriseAndProceed(false, false, ref model, ref isErrorEnterprise);
            // The shared session context's function is set to CART_PAYMENT before the error check,
            // so it is set even when adding to the cart fails.
            SessionContext sessionContext = Constants.UtilSettings.SessionContext;
            sessionContext.IrpFunction = "CART_PAYMENT";

            // A non-null result from extractErrors means at least one error. The dropdowns are
            // bound again so the POST_PAYMENT view can render its lists.
            if (Constants.AppUtil.extractErrors(isErrorEnterprise) != null)
            {
                bindDropdowns(ref model);
                _CoreUtil.setModelErrors(isErrorEnterprise, ModelState);
                actionResult = View(ControllerConstants.DisplayPage.POST_PAYMENT.ToString(), model);
            }
            else
            {
                // On success the user goes to the general ProcessRequest action with the Default
                // page.
                actionResult = this.RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = "Default" });
            }
            return actionResult;
        }

        ///<summary>
        /// Create Payment pay later for installment plan
        /// </summary>
        [NonAction]
        private ActionResult InstallmentPaymentConfirmAddToCart(InitPaymentVM model)
        {
            // Pay-later confirm for an installment plan: the second flag is true to mark the
            // installment path.
            ActionResult actionResult = null;
            AppErrors isErrorEnterprise = new AppErrors();
            actionResult = addToEnterpriseAndProceed(false, true, ref model, ref isErrorEnterprise);

            if (Constants.AppUtil.extractErrors(isErrorEnterprise) != null)
            {
                // The installment page is redisplayed without binding dropdowns, unlike the
                // regular POST_PAYMENT path.
                _CoreUtil.setModelErrors(isErrorEnterprise, ModelState);
                actionResult = View(ControllerConstants.DisplayPage.INSTALLMENT_PAY.ToString(), model);
            }
            else
            {
                actionResult = this.RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = "Default" });
            }
            return actionResult;
        }

        ///<summary>
        /// Pay now: adds the supplement to the cart and goes on to the payment page.
        /// </summary>
        [NonAction]
        private ActionResult InitpaymentConfirmProceed(InitPaymentVM model)
        {
            // Pay now: on success the result from addToEnterpriseAndProceed is returned as it is,
            // so that method decides where to go next.
            AppErrors isErrorEnterprise = new AppErrors();
            ActionResult actionResult = addToEnterpriseAndProceed(true, false, ref model, ref isErrorEnterprise);

            if (Constants.AppUtil.extractErrors(isErrorEnterprise) != null)
            {
                bindDropdowns(ref model);
                _CoreUtil.setModelErrors(isErrorEnterprise, ModelState);
                actionResult = View(ControllerConstants.DisplayPage.POST_PAYMENT.ToString(), model);
            }
            return actionResult;
        }

        ///<summary>
        /// Pay now for the installment plan: adds it to the cart and goes on to the payment page.
        /// </summary>
        [NonAction]
        private ActionResult InstallmentPaymentConfirmProceed(InitPaymentVM model)
        {
            // Installment pay now: as above with the installment flag set; errors return to the
            // INSTALLMENT_PAY view.
            AppErrors isErrorEnterprise = new AppErrors();
            ActionResult actionResult = addToEnterpriseAndProceed(true, true, ref model, ref isErrorEnterprise);

            if (Constants.AppUtil.extractErrors(isErrorEnterprise) != null)
            {
                _CoreUtil.setModelErrors(isErrorEnterprise, ModelState);
                actionResult = View(ControllerConstants.DisplayPage.INSTALLMENT_PAY.ToString(), model);
            }
            return actionResult;
        }

        ///<summary>
        /// Back from the confirmation to the payment page.
        /// </summary>
        [NonAction]
        private ActionResult InitPaymentConfirmBack(InitPaymentVM model)
        {
            // Rebuilds the payment page from the posted model.
            return InitPayment(model);
        }

        ///<summary>
        /// Back from the confirmation to the installment payment page.
        /// </summary>
        [NonAction]
        private ActionResult InstallmentPaymentConfirmBack(InitPaymentVM model)
        {
            // The installment page is rebuilt by its parameterless action, so the posted model is
            // not passed on.
            return InstallmentPayment();
        }

        /// <summary>
        /// This method handles the continue action executed when Cancel payment option is chosen.
        /// </summary>		
        /// <returns>ActionResult</returns>
        [NonAction]
        private ActionResult InitPaymentCancel()
        {
            // Cancels a regular payment. Consumed vehicle credits block the cancel; otherwise the
            // session is backed out, then a cancellation row and an event log entry are written.
            IIrpTransLogCommandService iIrpTransLogCommandService = _iIrpTransLogCommandService;
            AppErrors isErrorEnterprise = new AppErrors();
            // Starts empty so the credit check below passes when an XFF supplement has no
            // vehicles.
            List<McsIrVehCreditDto> currentCorrectedVehCreditTtls = new List<McsIrVehCreditDto>();

            // For XFF the consumed credits are looked up against the source fleet, year and
            // supplement recorded on the first vehicle. Every other function uses the current
            // fleet and supplement.
            if (webContext.IrpFunction.Equals("XFF"))
            {
                List<VehicleSupplementDto> suppVehicles = _iVehicleQueryService.fetchVehicleSuppDetails(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr).ToList();
                if (suppVehicles.Count > 0)
                    currentCorrectedVehCreditTtls = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForcancelpayment(webContext.AccountNumber, (int)suppVehicles[0].TfrFrmFleetNbr, (int)suppVehicles[0].TfrFrmFleetCcYy, Constants.paymentStatusInd.Consumed, (int)suppVehicles[0].TfrFrmSupNbr);
            }
            else
                currentCorrectedVehCreditTtls = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForcancelpayment(webContext.AccountNumber, (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, Constants.paymentStatusInd.Consumed, (int)webContext.SupplementNbr);

            // Any consumed credit stops the cancel with message ENTPAY112.
            if (currentCorrectedVehCreditTtls.Count > 0)
            {
                isErrorEnterprise.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY112"));
            }

            if (webContext.IrpFunction.Equals("RTG"))
            {
                List<VehicleSupplementDto> vehicles = _iVehicleQueryService.fetchVehicleSuppDetails(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr).ToList();
            }
            // The back-out runs only when the credit check found no error.
            if (Constants.AppUtil.extractErrors(isErrorEnterprise) == null)
            {
                // Maps the current session number to the earlier service transaction id.
                int transLogSessionNbr = Convert.ToInt32(_iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr));
                // Error-correction and audit cancels call irpCorrBackOut with the looked-up id;
                // the regular call to backOut passes 0 in that position.
                if (IsErrorCorr || IsAudit)
                {
                    isErrorEnterprise = iIrpTransLogCommandService.irpCorrBackOut(transLogSessionNbr, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, webContext.ToSessionContext(), string.Empty, Constants.UtilSettings.BaseJuris, null);
                }
                else
                {
                    isErrorEnterprise = iIrpTransLogCommandService.backOut(0, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, webContext.ToSessionContext(), string.Empty, Constants.UtilSettings.BaseJuris, null);
                }
            }

            // Reached with no errors only when the back-out succeeded.
            if (Constants.AppUtil.extractErrors(isErrorEnterprise) == null)
            {

                webContext.AppErrors.AddAppErrors(isErrorEnterprise);

                // The event log records the back-out under BKOUT_WITH_FIN_VRS, keyed by account,
                // fleet, expiry and supplement, with the function code as the supplement type.
                McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                mcsEventLogDto.AccountNbr = Convert.ToInt32(webContext.AccountNumber);
                mcsEventLogDto.EventTs = DateTime.Now;
                mcsEventLogDto.EventType = Constants.EventLog.BKOUT_WITH_FIN_VRS;
                mcsEventLogDto.FlNbr = webContext.FleetNumber;
                mcsEventLogDto.FlExpCcyy = webContext.FleetExpCcYy;
                mcsEventLogDto.FlExpMm = webContext.FleetExpMm;
                mcsEventLogDto.ApplicationType = this.webContext.ApplicationType;
                mcsEventLogDto.SupNbr = (int)webContext.SupplementNbr;
                mcsEventLogDto.SupType = webContext.IrpFunction;

                // The cancellation row is written before the event log entry.
                InsertMvInvoicePayCancelDto(webContext.ToSessionContext());
                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());

                // After a successful cancel the user returns to the general default page.
                return this.RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = "Default" });
            }
            else //back to the current page with appropriate error messages
            {

                // Errors are kept in webContext, and the matching payment page is rebuilt so it
                // can show them.
                webContext.AppErrors.AddAppErrors(isErrorEnterprise);
                if (IsErrorCorr || IsAudit)
                {
                    return ErrorCorrInitPayment();
                }
                else
                {
                    return InitPayment();
                }
            }
        }

        ///<summary>
        ///Insert Data into Mv Invoice pay cancel
        /// </summary>
        [NonAction]
        private void InsertMvInvoicePayCancelDto(SessionContext context)
        {
            // Writes a payment-cancel record for the session when an invoice distribution is found
            // for it.
            MvInvoicePayCancelDto mvInvoicePayCancelDto = null;
            // The distribution row is looked up by the session number as a string.
            mvInvoicePayCancelDto = _iCancelPaymentFeeCodeDistribution.getMvSrvcTransDistInvId(context.SessionNbr.ToString());
            // The insert happens only when program text is present and both the financial
            // transaction id and the invoice id are positive; otherwise nothing is written.
            if (StringUtil.IsNotNull(mvInvoicePayCancelDto.ProgramTxtData) && mvInvoicePayCancelDto.FinTransId > 0 && mvInvoicePayCancelDto.InvId > 0)
            {
                // Audit, office, workstation, session and application fields all come from the
                // passed context, and the cancel date is the current time.
                mvInvoicePayCancelDto.SupportUserid = context.UserId;
                mvInvoicePayCancelDto.CreateTs = DateTime.Now;
                mvInvoicePayCancelDto.CreateUserid = context.UserId;
                mvInvoicePayCancelDto.LastUpdTs = DateTime.Now;
                mvInvoicePayCancelDto.LastUpdUserid = context.UserId;
                mvInvoicePayCancelDto.OfficeId = context.OfficeId;
                mvInvoicePayCancelDto.SrvcTransId = context.TransectionId;
                mvInvoicePayCancelDto.WorkstationId = context.WorkstationId;
                mvInvoicePayCancelDto.SessionNbr = context.SessionNbr;
                mvInvoicePayCancelDto.AppType = context.ApplicationType;
                mvInvoicePayCancelDto.CancelDt = DateTime.Now;
                _iCancelPaymentFeeCodeDistribution.insertMvInvoicePayCancelDto(mvInvoicePayCancelDto);
            }
        }

        ///<summary>
        /// Cancel payment for installment plan
        /// </summary>
        [NonAction]
        private ActionResult InstallmentPaymentCancel(InitPaymentVM model)
        {
            // Cancels an installment-plan payment. It validates status and quarter rules, backs
            // out the session, then redirects or redisplays INSTALLMENT_INIT.
            IIrpTransLogCommandService iIrpTransLogCommandService = _iIrpTransLogCommandService;
            AppErrors isErrorEnterprise = new AppErrors();
            // The status validation result replaces the empty error collection created above.
            isErrorEnterprise = _iWorkInProgressQueryService.validateStatusGeneral(webContext.AccountNumber, (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)webContext.SupplementNbr, webContext.UserLanguagePref);
            int invoiceNbr = 0;
            // Uses the first invoice number in webContext, or -1 when there are none.
            invoiceNbr = webContext.InvoiceNbrs != null && webContext.InvoiceNbrs.Count > 0 ? webContext.InvoiceNbrs[0] : -1;
            // The quarter-cancel check runs for every base jurisdiction except "MO".
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                isErrorEnterprise.addAppErrors(_iMcsPaymentPlanQueryService.checkCancelQuarter(invoiceNbr));
            }

            // On validation errors, ModelState gets the errors and webContext's error list is
            // cleared before the page is redisplayed.
            if (Constants.AppUtil.extractErrors(isErrorEnterprise) != null)
            {
                _CoreUtil.setModelErrors(isErrorEnterprise, ModelState);
                //clear app errors
                webContext.AppErrors.Clear();
                if (Constants.AppUtil.extractErrors(isErrorEnterprise) != null)
                    return View(ControllerConstants.DisplayPage.INSTALLMENT_INIT.ToString(), model);
            }


            string appErrorMessageCode = "";
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            // A supplement in state "I" passes an empty message code to backOut; a missing
            // supplement or any other state passes MICRO_PAYMENT_PROCESS.
            if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "I"))
            {
                appErrorMessageCode = "";
            }
            else
            {
                appErrorMessageCode = GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS;
            }
            if (Constants.AppUtil.extractErrors(isErrorEnterprise) == null)
            {
                // Unlike the regular cancel, the looked-up transaction id goes into backOut
                // itself, and a trailing false argument is passed.
                int transLogSessionNbr = Convert.ToInt32(_iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr));
                isErrorEnterprise = iIrpTransLogCommandService.backOut(transLogSessionNbr, appErrorMessageCode, webContext.ToSessionContext(), string.Empty, Constants.UtilSettings.BaseJuris, null, false);
            }
            if (Constants.AppUtil.extractErrors(isErrorEnterprise) == null)
            {
                webContext.AppErrors.AddAppErrors(isErrorEnterprise);

                // A successful back-out leaves the installment flow for the general default page.
                return this.RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = "Default" });
            }
            else //back to the current page with appropriate error messages
            {
                // Back-out errors go to ModelState, and webContext's errors are cleared as in the
                // validation branch.
                _CoreUtil.setModelErrors(isErrorEnterprise, ModelState);
                //clear app errors
                webContext.AppErrors.Clear();
                return View(ControllerConstants.DisplayPage.INSTALLMENT_INIT.ToString(), model);
            }
        }

        /// <summary>
        /// Displaying TA and Invoice report 
        /// </summary>       
        public AppErrors DisplayInvoiceTaReport(InitPaymentVM model)
        {
            // Reads two report requests from session, one under the plain keys and one under the
            // keys ending in 2. Each request's keys are removed once handled, so a report is shown
            // only once.
            AppErrors isErrorEnterprise = new AppErrors();
            // --invoice pop up
            string popupScriptInv = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            // A null value means no first report was requested. A missing title or path becomes an
            // empty string, and present ones are removed.
            string reportToShow = session.Get<string>("DisplayPageInPayment");
            if (reportToShow != null)
            {
                String RPTTitle2 = session.Get<string>("REPORT_TITLE");
                if (RPTTitle2 == null)
                {
                    RPTTitle2 = string.Empty;
                }
                else
                {
                    session.Remove("REPORT_TITLE");
                }
                String RPTPath2 = session.Get<string>("REPORT_PATH");
                if (RPTPath2 == null)
                {
                    RPTPath2 = string.Empty;
                }
                else
                {
                    session.Remove("REPORT_PATH");
                }
                // The first request matches "D" without regard to case. "P" prints nothing and
                // adds error GEN1087.
                if (StringUtil.equalsIgnoreCase(reportToShow, "D"))
                {
                    // isDuplicateRequired is false here only, unlike the other calls that add errors.
                    isErrorEnterprise.addAppErrors(_CoreUtil.ShowOrPrintReport(RPTPath2, RPTTitle2, "D", Constants.UtilSettings.AppUrl, out popupScriptInv, webContext), false);
                }
                else if (StringUtil.equalsIgnoreCase(reportToShow, "P"))
                {
                    isErrorEnterprise.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1087)));
                }
                // The request flag is removed whatever its value.
                session.Remove("DisplayPageInPayment");
            }

            // The second request uses its own title and path keys and compares "D" and "P" with
            // case.
            string reportToShow2 = session.Get<string>("DisplayPageInPayment2");
            if (reportToShow2 != null)
            {
                String RPTTitle2 = session.Get<string>("REPORT_TITLE2");
                if (RPTTitle2 == null)
                {
                    RPTTitle2 = string.Empty;
                }
                else
                {
                    session.Remove("REPORT_TITLE2");
                }
                String RPTPath2 = session.Get<string>("REPORT_PATH2");
                if (RPTPath2 == null)
                {
                    RPTPath2 = string.Empty;
                }
                else
                {
                    session.Remove("REPORT_PATH2");
                }


                if (reportToShow2 == "D")
                {
                    // Both branches write popupScriptInv. When both requests display a report, the
                    // second script replaces the first.
                    isErrorEnterprise.addAppErrors(_CoreUtil.ShowOrPrintReport(RPTPath2, RPTTitle2, "D", Constants.UtilSettings.AppUrl, out popupScriptInv, webContext));
                }
                else if (reportToShow2 == "P")
                {
                    isErrorEnterprise.addAppErrors(_CoreUtil.ShowOrPrintReport(RPTPath2, RPTTitle2, "P", Constants.UtilSettings.AppUrl, out popupScriptInv, webContext));
                }
                session.Remove("DisplayPageInPayment2");
            }
            // The model gets the last popup script produced, or null when no report was shown.
            model.InvoiceReportPopupScript = popupScriptInv;
            // Writes the context object read at the start back into webContext.
            webContext.FromSessionContextVO(sessionContext); //Session back
            return isErrorEnterprise;
        }

        /// <summary>
        /// This method Display Ta at button
        /// </summary>
        private void displayTa(InitPaymentVM model)
        {
            // Sets TA flags on the model from the account and the supplement's vehicles. A no-tear
            // account sets TADays and TADaysEDC and skips the rest.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            if (supplementDto != null)
            {
                AccountDto accountDto = _iAccountQueryService.getAccount(supplementDto.getAccountNbr());
                if (StringUtil.equalsIgnoreCase(accountDto.NoTear, "Y"))
                {
                    model.TADays = true;
                    model.TADaysEDC = true;
                }
                else
                {
                    // DEV supplements skip the vehicle scan; the comparison uses case, so "dev" is
                    // not skipped.
                    if (supplementDto.getSuppTypeInd() != "DEV")
                    {
                        // When the supplement itself has temporary authority, every non-DEV
                        // vehicle is checked for a registrant with a non-blank temporary authority
                        // number.
                        if (StringUtil.equalsIgnoreCase(supplementDto.TempAuthF, "Y"))
                        {
                            VehicleSupplementDto[] vehicleSupplementDtos = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                            for (int i = 0; i < vehicleSupplementDtos.Length; i++)
                            {
                                if (vehicleSupplementDtos[i].getSrvcTypeInd() != "DEV")
                                {
                                    RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtos[i].RegId);
                                    if (registrantDto.getTmpAuthNbr() != null && registrantDto.getTmpAuthNbr().Trim() != String.Empty)
                                    {
                                        // The first match sets the button flag to
                                        // IsTAGenerateFromInvoice and ends the scan.
                                        model.IsShowTAlbtn = Constants.IsTAGenerateFromInvoice ? true : false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise only vehicles flagged for temporary authority are checked,
                            // and service types AXF, VCF and AFF are left out.
                            VehicleSupplementDto[] vehicleSupplementDtos = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                            if (vehicleSupplementDtos != null)
                            {
                                for (int i = 0; i < vehicleSupplementDtos.Length; i++)
                                {
                                    if (StringUtil.equalsIgnoreCase(vehicleSupplementDtos[i].getTmpAuthF(), "Y")
                                    && (!StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtos[i].getSrvcTypeInd(), "AXF", "VCF", "AFF")))
                                    {
                                        RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDtos[i].getRegId());
                                        if (registrantDto.getTmpAuthNbr() != null && registrantDto.getTmpAuthNbr().Trim() != String.Empty)
                                        {
                                            model.IsShowTAlbtn = Constants.IsTAGenerateFromInvoice ? true : false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A tear suspension dated today or later sets the flag to the opposite of
                    // IsTAGenerateFromInvoice. This overrides the scan result and also applies to
                    // DEV supplements.
                    if (accountDto.TearSusF == "Y" && accountDto.TearSusDate.Date >= DateTime.Now.Date)
                    {
                        model.IsShowTAlbtn = Constants.IsTAGenerateFromInvoice ? false : true;
                    }
                }
            }


        }

        /// <summary>
        /// This method handles the continue action executed when invoice is chosen in registration from Payment page.
        /// </summary>		
        /// <returns>ActionResult</returns>
        public ActionResult RegInitPaymentInvoiceScript()
        {
            // Builds the invoice PDF set for the current supplement, stores it in
            // webContext.CurrentData and returns the popup script as JSON.
            List<String> invoicefiles = new List<String>();
            int pageCount = 0;
            SessionContext context = webContext.ToSessionContext();

            // The base name joins account, fleet, expiry year and month, supplement, a millisecond
            // timestamp and the user id with dots, for example "Invoice_1234.5." followed by the
            // year and the rest.
            string fileName = "Invoice_" + webContext.AccountNumber.ToString() + "." + webContext.FleetNumber.ToString() + "."
               + webContext.FleetExpCcYy.ToString() + "." + webContext.FleetExpMm.ToString() + "."
               + webContext.SupplementNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff")
               + "." + webContext.UserId;

            // A report generator is resolved from the container on each call.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            fileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, webContext.ToSessionContext().getUserId());

            // The supplement type and quarterly-payment flag decide which reports are generated;
            // the fleet type decides the jurisdiction reports.
            SupplementDto supplementDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            // Expired out-of-state or expired unregistered supplements get the error-correction
            // invoice, with a coversheet added only in Elreria.
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, Constants.ServiceTypes.EXPIRED_OUT_OF_STATE, Constants.ServiceTypes.EXPIRED_UNREGISTERED))
            {
                // The error-correction invoice is generated first, so it comes before the
                // coversheet in the merged file.
                invoicefiles.Add(generateReport.generateErrorCorrectionInvoiceReport(context));
                if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase(Constants.BaseJurisCodes.ELRERIA_CODE))
                {
                    invoicefiles.Add(generateReport.generateCoversheet(context, ref pageCount));
                }
            }
            else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, Constants.ServiceTypes.AUDIT))
            {
                // Audit supplements get only the audit invoice report.
                invoicefiles.Add(generateReport.generateAuditInvoiceReports(context, null));
            }

            else
            {
                // With quarterly payment on, and a base jurisdiction other than Missouri, the
                // voucher and installment agreement come before the invoice. pageCount runs across
                // every generator by reference.
                if (StringUtil.equalsIgnoreCase(supplementDto.QuatPaymF, Constants.Codes.ConfigFlag.Yflag) && !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.BaseJurisCodes.MISSOURI_CODE))
                {
                    invoicefiles.Add(generateReport.generateVoucherReport(context, ref pageCount, false));
                    invoicefiles.Add(generateReport.generateInstallmentAgrementReport(context, ref pageCount, false));
                }
                invoicefiles.Add(generateReport.generateInvoiceReport(context, ref pageCount, false, 0.00M, 0.00M, null, true));
                // The IRP jurisdiction report and the by-unit-by-jurisdiction reports are added
                // only for a found fleet that is not intrastate. The unit jurisdiction report is
                // always added.
                if(fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType,Constants.CMV_FLEET_TYPES.INTRASTATE))
                    invoicefiles.Add(generateReport.generateIrpJurisReport(context, ref pageCount, null, true));
                invoicefiles.Add(generateReport.generateUnitJurisReport(context, ref pageCount, null, true));
                if (fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    invoicefiles.AddRange(generateReport.generateByUnitByJurisReport(context, ref pageCount, null));
                // The unit-by-jurisdiction fee report is left out for Ixtavan and Missouri.
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.BaseJurisCodes.IXTAVAN_CODE, Constants.BaseJurisCodes.MISSOURI_CODE))
                    invoicefiles.Add(generateReport.generateUnitJurisFeesReport(context, ref pageCount, null, true));
            }
            // A single file is used directly; two or more are merged into one PDF under the merge
            // path with the built name.
            if (invoicefiles.Count == 1)   // If no Tear Card then just show invoice report only.
            {
                webContext.CurrentData = invoicefiles[0];
            }
            else
            {
                webContext.CurrentData = Constants.AppUtil.mergePdfFiles(invoicefiles, Constants.IrpSettings.MergeFilePath, fileName, false);
            }
            // Joins the general controller, its ProcessRequest action and the invoice delivery
            // popup page with forward slashes.
            string reportDisplay = (ControllerConstants.CONTROLLER_GENERAL + StringUtil.getForwardSlash() + ControllerConstants.GENERAL_PROCESS_REQUEST + StringUtil.getForwardSlash() + ControllerConstants.DisplayPage.INVOICE_REPORT_DELIVERY_POPUP.ToString());
            // The JSON carries a popup script labelled "INVOICE" that opens the delivery page for
            // the PDF in CurrentData.
            return Json(Constants.GiveJavascriptStringForPopupWithoutTag(reportDisplay, Constants.UtilSettings.AppUrl, "INVOICE", webContext.ToSessionContext()));
        }

        /// <summary>
        /// This method handles the continue action executed when TA is chosen in registration from Payment page.
        /// </summary>		
        /// <returns>ActionResult</returns>
        public ActionResult RegInitPaymentTaScript()
        {
            // Prints the temporary authority documents for the supplement, merges them into one
            // PDF and returns a popup script. Errors go to ModelState, and the method returns
            // null.
            SessionContext context = webContext.ToSessionContext();
            TaCabCardPrint taCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
            // The printer is initialised with this context before print4Supplement, which reports
            // errors and a message through its ref arguments.
            taCabCardPrint.Init(context, 0, null);
            AppErrors isErrorEnterprise = new AppErrors();
            string errorMsg = ""; Dictionary<int, CVIEWSingleUSDOTSearch> USDOTSearchDTOResults = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            taCabCardPrint.print4Supplement(TaCabCardPrint.TA, "", ref isErrorEnterprise, context, null, null, null, ref errorMsg, ref USDOTSearchDTOResults);

           // Copies the session number and transaction id from the printing context back into
           // webContext.
           webContext.SessionNbr = context.SessionNbr;
           webContext.TransectionId = context.TransectionId;
            List<String> taCabcardFiles = taCabCardPrint.getTaCabcardFiles();
            // The merged name uses the same account, fleet, expiry, supplement and timestamp
            // pattern as the invoice, with a TA_ prefix.
            if (taCabcardFiles.Count > 0)
            {
                string file = "TA_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "."
                        + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "."
                        + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff")
                        + ".pdf";
                file = Constants.AppUtil.getReportFileName(file, Constants.CredentialFileSuffix.PDF, webContext.ToSessionContext().getUserId());

                string mergePath = Constants.IrpSettings.MergeFilePath;

                string mergedFile = Constants.AppUtil.mergePdfFiles(taCabcardFiles, mergePath, file, false);

                // An empty merged name skips the popup and falls through to return null without
                // adding GEN1100.
                if (mergedFile != "")
                {
                    webContext.CurrentData = mergedFile;
                    string reportDisplay = ControllerConstants.CONTROLLER_GENERAL + StringUtil.getForwardSlash() +
                            ControllerConstants.GENERAL_PROCESS_REQUEST + StringUtil.getForwardSlash() + ControllerConstants.DisplayPage.INVOICE_REPORT_DELIVERY_POPUP.ToString();
                    return Json(Constants.GiveJavascriptStringForPopupWithoutTag(reportDisplay, Constants.UtilSettings.AppUrl, "TEAR", webContext.ToSessionContext()));
                }
            }
            else
            {
                // When no files were produced, error GEN1100 is added.
                isErrorEnterprise.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1100), false));
            }

            // ModelState gets the errors only when they produce non-blank text.
            if (StringUtil.isNotBlank(Constants.AppUtil.extractString(isErrorEnterprise)))
            {
                _CoreUtil.setModelErrors(isErrorEnterprise, ModelState);
            }

            // A null result means no popup was produced.
            return null;
        }
    }
}
