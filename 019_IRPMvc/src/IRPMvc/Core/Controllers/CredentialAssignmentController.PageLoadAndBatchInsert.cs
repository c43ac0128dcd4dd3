/*
 * Loads the credential assignment page and then renders it. CredentialAssignmentPageLoad sorts the
 * invoices in webContext.InvoiceNbrs into three groups. Flagged batch invoices are queued as batch
 * records through insertIntoBatchCred and batchProcessInsertRecord. "DEV" invoices get
 * delete-vehicle letters and a supplement update in place. The remaining invoices go through
 * CredencialAssignment's findSupplements and DoDocNPlate. CredentialAssignment(model) then builds
 * the view from the first invoice with a supplement, or redirects to the IRP page. The methods
 * share state through webContext, the session, the controller's errors collection and the
 * disableProperties map, so messages gathered in one step surface in the ModelState of a later
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Security;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.CSharp;

using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.Extensions;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using GenServiceLayer.Standard.Util;
using Utility.Core.Util;
using Utility.Core.Models.CredentialAssignment;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.Impl;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using Unity;
using Microsoft.AspNetCore.Hosting;
using GenServiceLayer.Standard.Service.Impl;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// Picks the first invoice in webContext.InvoiceNbrs that has a supplement and builds the
        /// view model from it. It may redirect to the encrypted "IRP" page instead: for external
        /// direct payments, when findVehicles asks for the main menu, or when no invoice has a
        /// supplement.
        /// </summary>
        [NonAction]
        private ActionResult CredentialAssignment(CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.CredentialAssignment");

            webContext.ApplicationType = "IRP";

            setDisableProp(model);

            SupplementDto suppDto = null;

            // The loop stops at the first invoice with a supplement. For example, with InvoiceNbrs
            // [101, 102] where only 102 has one, suppDto is 102's. The email is copied only when
            // its delivery type is "E" and RprntComment is not blank. If no invoice has a
            // supplement, suppDto stays null and the else branch below redirects.
            for (int i = 0; i < webContext.InvoiceNbrs.Count; i++)
            {
                suppDto = _supplementDao.getSupplement(webContext.InvoiceNbrs[i]);
                if (suppDto != null && suppDto.ElecDeliveryType == "E")
                {
                    if (suppDto.RprntComment != null && suppDto.RprntComment.Trim() != "")
                        model.Email = suppDto.RprntComment;
                }
                if (suppDto != null)
                {
                    break;
                }
            }
            if (suppDto != null)
            {
                // External users on a direct payment leave for the IRP page here unless the
                // supplement type is RCC or AJU. Internal users always continue.
                if (!webContext.IsInternal)
                {
                    if (!StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "RCC", "AJU"))
                    {
                        if (webContext.IsDirectPayment == "Y")
                        {
                            logger.info("Exiting CredentialAssignment.CredentialAssignment - IsDirectPayment = Y");
                            return _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted("IRP"), "IRP", false);
                        }
                    }
                }

                // Setting OperationLevel here is what later lets an "EOD" supplement show the
                // vehicle error-correction label instead of its code table description.
                if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "EOD", "EOU"))
                {
                    webContext.OperationLevel = Constants.ErrorCorrectionModule.Vehicle;
                }

                // These supplement types lock the new-plate and LCS-override checkboxes. The
                // entries are stored in disableProperties, which DisableControles passes to the
                // model near the end of the method.
                if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "CFN", "CWT", "RST"))
                {
                    disableProperties[_CredentialAssignmentVMHelper.cIdForController(m => m.chkNewPlateInd).ToString()] = true;
                    disableProperties[_CredentialAssignmentVMHelper.cIdForController(m => m.ChkOverrideFromLcs).ToString()] = true;
                }

                // findVehicles fills the model by reference and can set redirectionToMainMenu, so
                // the check must stay after the call.
                findVehicles(ref model);
                if (model.redirectionToMainMenu)
                {
                    logger.info("Exiting CredentialAssignment.CredentialAssignment - redirectionToMainMenu = true");
                    return _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted("IRP"), "IRP", false);
                }


                if (StringUtil.isNotBlank(webContext.DisplayPageInCredential))
                {
                    errors.addAppErrors(DisplayPaymentReport());
                }

                // The IrpMessage is added to the local errors only when webContext.AppErrors
                // already holds an error or a message.
                if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    if (StringUtil.isNotBlank(webContext.IrpMessage))
                    {
                        errors.addAppError(webContext.IrpMessage);
                    }
                }
                if (webContext.AppErrors == null) webContext.AppErrors.Clear();
                // Local errors are merged into the session collection so that the check below sees
                // everything gathered so far. A non-blank IrpMessage is then added and cleared so
                // it is not shown twice.
                webContext.AppErrors.AddAppErrors(errors);

                if (webContext.IrpMessage != null && webContext.IrpMessage.Trim() != "")
                {
                    webContext.AppErrors.AddAppError(webContext.IrpMessage);
                    webContext.IrpMessage = null;
                }
                // Anything pending is copied into ModelState for the view. Both the session
                // collection and the local errors are then emptied, so the next request does not
                // display the same messages again.
                if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                    webContext.AppErrors.Clear();
                    errors = new AppErrors();
                }

                // The description comes from the "SUPPTYPE" code table in the user's language. An
                // "EOD" supplement at vehicle operation level replaces it with the upper-cased
                // lblerrCorrDoVeh resource.
                model.SuppDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppDto.SuppTypeInd, webContext.UserLanguagePref);
                if (StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "EOD") && StringUtil.equalsIgnoreCase(webContext.OperationLevel, Constants.ErrorCorrectionModule.Vehicle))
                {
                    model.SuppDesc = AppResources.lblerrCorrDoVeh.ToUpper();
                }

                // Synchronous requests gather the session messages, the payment report and any
                // IrpMessage into the local errors. The IrpMessage is then blanked.
                if (!webContext.IsAync)
                {
                    errors.addAppErrors(webContext.AppErrors.Get());
                    errors.addAppErrors(DisplayPaymentReport());

                    if (StringUtil.isNotBlank(webContext.IrpMessage))
                    {
                        errors.addAppError(webContext.IrpMessage);
                        webContext.IrpMessage = "";
                    }
                }

                if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    if (StringUtil.isNotBlank(webContext.IrpMessage))
                    {
                        errors.addAppError(webContext.IrpMessage);
                    }
                    webContext.IrpMessage = "";
                }
            }//end suppDto != null
            else
            {
                // With no supplement, the result message depends on the counters reset in
                // CredentialAssignmentPageLoad. GEN1306 gets requested, successful and failed
                // counts; for example 5 requested and 3 successful give "5", "3" and "2". It is
                // used when some vehicles were requested and the popup count is under the batch
                // limit. Otherwise a direct payment gets IRPPAY57.
                if (StringUtil.ConvertToInt(webContext.VehRequestedForCredAssign.ToString()) > 0 && StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential))
                {
                    webContext.IrpMessage = Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1306, webContext.VehRequestedForCredAssign.ToString(), webContext.VehWithCredAssignSuccessfull.ToString(), (webContext.VehRequestedForCredAssign - webContext.VehWithCredAssignSuccessfull).ToString()).getMessage();
                }
                else
                {
                    if (webContext.IsDirectPayment == "Y")
                        webContext.IrpMessage = Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY57).getMessage();
                }
                logger.info("Exiting CredentialAssignment.CredentialAssignment - suppDto = null");
                return _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted("IRP"), "IRP", false);
            }

            // From here on suppDto is known to be non-null.
            model.redirectionToMainMenu = false;
            logger.info("CredentialAssignment.CredentialAssignment - redirectionToMainMenu = false");

            // The fleet and a second supplement are read by the account, fleet, expiry and
            // supplement keys in webContext, not by invoice. They supply the fleet email and the
            // stored reprint and delivery fields to the model.
            int account = Convert.ToInt32(webContext.AccountNumber);
            short fleetNbr = webContext.FleetNumber;
            short fltExpMm = webContext.FleetExpMm;
            short fltExpCcYy = webContext.FleetExpCcYy;

            FleetDto fleet = _iFleetQueryService.fetchFleetDto(account, fleetNbr, fltExpCcYy, fltExpMm);
            model.fleetEmailId = fleet.EMailID;

            SupplementDto suppofEmail = _supplementDao.getSupplement(account, fleetNbr, fltExpCcYy, fltExpMm, webContext.SupplementNbr);

            model.suppDtoRprntComment = suppofEmail.RprntComment;
            model.suppDtoElecDeliveryType = suppofEmail.ElecDeliveryType;

            // fillDropdown runs before the delivery selection below, so its "ON" default of "E" is
            // overwritten whenever the supplement already has a delivery type.
            fillDropdown(model);
            // With a blank stored delivery type, electronic delivery and the fleet email are the
            // defaults. Otherwise, a single vehicle loaded first keeps the type and email
            // editable. Any other case locks the type, and also locks the email when one is
            // stored.
            if (suppDto != null)
            {
                if (suppDto.ElecDeliveryType.Trim() == "")
                {
                    model.selectEDC = "E"; //By default Electronic
                    model.Email = fleet != null ? fleet.EMailID.Trim() : "";
                }
                else
                {
                    if (StringUtil.ConvertToInt(model.NoOfVeh) == 1 && isFirstVehicle == true)
                    {
                        model.isFirstVehicle = this.isFirstVehicle ? "Y" : "N";
                        model.selectEDC = suppDto.ElecDeliveryType;
                        disableProperties[_CredentialAssignmentVMHelper.cIdForController(m => m.selectEDC).ToString()] = false;
                        model.Email = suppDto.RprntComment;
                        disableProperties[_CredentialAssignmentVMHelper.cIdForController(m => m.Email).ToString()] = false;
                    }
                    else
                    {
                        disableProperties[_CredentialAssignmentVMHelper.cIdForController(m => m.selectEDC).ToString()] = true;
                        model.selectEDC = suppDto.ElecDeliveryType;
                        if (suppDto.ElecDeliveryType == "E")
                        {
                            model.Email = suppDto.RprntComment;
                            if (suppDto.RprntComment != null && suppDto.RprntComment.Trim() != "")
                                disableProperties[_CredentialAssignmentVMHelper.cIdForController(m => m.Email).ToString()] = true;
                        }
                    }
                }
            }
            // This must stay after every change to disableProperties, because DisableControles is
            // read once here and handed to the model.
            model.setDisableProp(DisableControles());

            // required for checking weather the number of vehicles for CA/RA has incrementated or decremented for Reprint support.
            vehicleLoadCount = model.NoOfVeh;
            logger.info("Exiting CredentialAssignment.CredentialAssignment");
            return View(ControllerConstants.DisplayPage.CredentialAssignment.ToString(), model);
        }

        /// <summary>
        /// Fills model.EDC from the "DELTYPE" code table. Internal users get every code except "P"
        /// and "F", and external users get only "D". For codes D, E, P and F, internal users see D
        /// and E, and external users see D. When the base jurisdiction is "ON" and nothing is
        /// selected, "E" is preselected.
        /// </summary>
        private void fillDropdown(CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.fillDropdown");
            List<SelectListItem> lstSelectListItem = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "D").ToSelectListItems();

            if (webContext.IsInternal)
                lstSelectListItem = lstSelectListItem.Where(a => a.Value != "P" && a.Value != "F").ToList();
            else
                lstSelectListItem = lstSelectListItem.Where(a => a.Value == "D").ToList();


            model.EDC = lstSelectListItem;

            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON") && StringUtil.isBlank(model.selectEDC))
            {
                model.selectEDC = "E";
            }
            logger.info("Exiting CredentialAssignment.fillDropdown");
        }

        /// <summary>
        /// Runs the credential work for the invoices in webContext and then calls Quit. Every
        /// message is collected into webContext.AppErrors so the next page can show it.
        /// </summary>
        [NonAction]
        private ActionResult CredentialAssignmentPageLoad()
        {
            logger.info("Entering CredentialAssignment.CredentialAssignmentPageLoad");
            ActionResult result = null;

            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            Dictionary<SupplementDto, List<string>> vehicleLetterReports = new Dictionary<SupplementDto, List<string>>();
            Tuple<string, string, string, string, string, string, string> tup = new Tuple<string, string, string, string, string, string, string>(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            string sFileName = string.Empty;

            // An encrypted invID query value replaces the invoice list with that single decrypted
            // invoice and sets IrpFunction. batchProcessInsertRecord later encrypts that
            // IrpFunction into the batch input. Convert.ToInt32 throws if the decrypted text is
            // not a number.
            if (Constants.AppUtil.getQueryStringValue("invID") != string.Empty && Constants.AppUtil.getQueryStringValue("invID") != null)
            {
                int invId = Convert.ToInt32(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("invID")));
                webContext.IrpFunction = "OLD_CREDENTIAL_ASSIGNMENT";
                List<int> inv = new List<int> { invId };
                webContext.InvoiceNbrs = inv;
            }

            // Pending session messages move into the local errors and the session copy is cleared.
            // This keeps them from being added twice when errors is written back at the end.
            errors.addAppErrors(webContext.AppErrors.Get());
            if (webContext.IsDirectPayment == "Y") errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY57));
            webContext.AppErrors.Clear();

            // The counters start at zero for each page load. CredentialAssignment reads them for
            // its GEN1306 message.
            webContext.VehRequestedForCredAssign = 0;
            webContext.VehWithCredAssignSuccessfull = 0;
            SupplementDto aSupplementDto = null;
            List<int> invBatchCredential = new List<int>();
            List<int> invNormalProcess = new List<int>();
            List<int> invoicesForBatchCredential = new List<int>();
            // Each invoice is checked with the "ICRD" status check. An invoice with an IRP error
            // joins no list. "AUD" supplements add IRPAUD16 and are skipped. BatchCredF "Y" queues
            // a batch record, "DEV" is handled inline below, and every other type takes the normal
            // path.
            foreach (int invoiceNbrs in webContext.InvoiceNbrs)
            {
                aSupplementDto = _iSupplementQueryService.getSupplement(invoiceNbrs);
                MT_Status_Check MT_Status_Check = _MT_Status_Check;
                errors = MT_Status_Check.getStatusForIRP(webContext.ToSessionContext(), "ICRD");
                if (errors.getIrpError() != null)
                {
                }
                else if (aSupplementDto != null)
                {
                    FleetDto fleetDto = _iFleetQueryService.getFleet(aSupplementDto.AccountNbr, aSupplementDto.FltNbr, aSupplementDto.FltExpCcYy, aSupplementDto.FltExpMm);
                    if (StringUtil.equalsIgnoreCase(aSupplementDto.SuppTypeInd, "AUD"))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD16));
                        continue;
                    }
                    else if (aSupplementDto.BatchCredF == "Y")
                    {
                        invoicesForBatchCredential.Add(invoiceNbrs);
                    }
                    else
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(aSupplementDto.SuppTypeInd, "DEV"))
                            invNormalProcess.Add(invoiceNbrs);
                        else
                        {
                            invBatchCredential.Add(invoiceNbrs);
                        }
                    }
                }
            }
            // Reports starts empty, so only the letter files produced in this load are listed.
            webContext.Reports = new List<string>();
            Dictionary<SupplementDto, List<string>> vehicleLetterForReports = new Dictionary<SupplementDto, List<string>>();
            foreach (int inv_s in invBatchCredential.ToArray())
            {
                aSupplementDto = _iSupplementQueryService.getSupplement(inv_s);
                if (aSupplementDto != null)
                {
                    FleetDto fleetDto = _iFleetQueryService.getFleet(aSupplementDto.AccountNbr, aSupplementDto.FltNbr, aSupplementDto.FltExpCcYy, aSupplementDto.FltExpMm);
                    bool willCredentialAssmntProceed = true;

                    // Delete-vehicle letters are made only for fleets that are not trailer fleets.
                    // DeleteVehicleLetters can clear willCredentialAssmntProceed through its ref
                    // argument, which stops the supplement update below.
                    if (fleetDto.FltType != Constants.FleetTypes.Trailer)
                    {
                        string deleteVehicleOnlyLetterFileName = string.Empty;
                        deleteVehicleOnlyLetterFileName = generateReport.DeleteVehicleLetters(aSupplementDto, errors, webContext.ToSessionContext(), ref willCredentialAssmntProceed);
                        if (!StringUtil.isEmptyTrim(deleteVehicleOnlyLetterFileName))
                        {
                            // The list is assigned back so that the addition passes through the
                            // Reports setter.
                            List<string> p1 = webContext.Reports;
                            p1.Add(deleteVehicleOnlyLetterFileName);
                            webContext.Reports = p1;
                            List<string> list = new List<string>();
                            list.Add(deleteVehicleOnlyLetterFileName);
                            // The letter file is also keyed by its supplement, so that all letters
                            // can be printed or shown together after the loop.
                            vehicleLetterForReports.Add(aSupplementDto, list);
                        }
                    }
                    // The supplement is marked for credentials, and GEN1360 is added, only when
                    // letter generation allowed it to proceed.
                    if (willCredentialAssmntProceed)
                    {
                        _iSupplementCommandService.updateSupplementForCredential(aSupplementDto, webContext.ToSessionContext(), false);
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1360));
                    }
                    webContext.AppErrors.AddAppErrors(errors);
                }
            }
            // Letters for all "DEV" supplements are printed or shown in one call. Its messages go
            // into a separate curErrors collection that is added to the session directly.
            if (vehicleLetterForReports.Count > 0)
            {
                AppErrors curErrors = new AppErrors();
                CredencialAssignment ca= _iUnityContainer.Resolve<CredencialAssignment>();
                ca.Init(webContext.ToSessionContext());
                ca.printOrShowDeleteVehicleLetters(vehicleLetterForReports, "Credentials", ref curErrors, webContext.ToSessionContext());
                webContext.AppErrors.AddAppErrors(curErrors);
            }
            // The invoice list is narrowed to normal-process invoices before the session context
            // is taken for findSupplements.
            webContext.InvoiceNbrs = invNormalProcess;
            aSupplementDto = null;
            CredencialAssignment cAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
            cAssignment.Init(webContext.ToSessionContext());
            cAssignment.findSupplements(webContext.ToSessionContext(), errors);
            // Only the first normal invoice is checked. If its supplement state is "P", its
            // account, fleet, expiry, supplement and session keys become the current context. The
            // stored delivery session entries are also removed, so DoDocNPlate does not pick up
            // values from an earlier invoice.
            if (webContext.InvoiceNbrs.Count > 0)
            {
                aSupplementDto = _iSupplementQueryService.getSupplement(webContext.InvoiceNbrs[0]);
                if (StringUtil.equalsIgnoreCaseOr(aSupplementDto.getSuppStateInd(), "P"))
                {
                    webContext.AccountNumber = aSupplementDto.AccountNbr;
                    webContext.FleetNumber = aSupplementDto.FltNbr;
                    webContext.FleetExpCcYy = aSupplementDto.FltExpCcYy;
                    webContext.FleetExpMm = aSupplementDto.FltExpMm;
                    webContext.SupplementNbr = aSupplementDto.SuppNbr;
                    webContext.SupplementNbr = aSupplementDto.SuppNbr;
                    webContext.SessionNbr = aSupplementDto.SessionNbr;

                    session.Remove(SessionKeys.ELEC_DELIVERY_TYPE);
                    session.Remove(SessionKeys.DELIVERY_DETAILS);
                    CredencialAssignment com = _iUnityContainer.Resolve<CredencialAssignment>();
                    com.Init(webContext.ToSessionContext());
                    errors.addAppErrors(com.DoDocNPlate(ref vehicleLetterReports, ref tup, ref sFileName, webContext.ToSessionContext()));
                }
            }

            // Batch-flagged invoices are queued last, and their messages are added to the same
            // errors collection.
            insertIntoBatchCred(invoicesForBatchCredential,errors);

            // A link to ProcessRequest is offered only when the errors text contains IRPDOCT24,
            // invID and isDocupdate are both in the query, and isDocupdate decrypts to true. invID
            // is decrypted and then re-encrypted and URL-encoded for the link. Convert.ToBoolean
            // throws on text other than true or false.
            if ((Constants.AppUtil.extractString(errors)).Contains(ErrorMessages.IRPDOCT24) && Constants.AppUtil.getQueryStringValue("invID") != string.Empty && Constants.AppUtil.getQueryStringValue("invID") != null 
                && Constants.AppUtil.getQueryStringValue("isDocupdate") != string.Empty && Constants.AppUtil.getQueryStringValue("isDocupdate") != null)
            {
                int invId = Convert.ToInt32(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("invID")));
                bool isDocupdate = Convert.ToBoolean(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("isDocupdate")));
                if(isDocupdate)
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED39, $"{Constants.UtilSettings.AppUrl}CredentialAssignment/ProcessRequest/?invID={HttpUtility.UrlEncode(_serviceUtil.getCelticEncrypted(Convert.ToString(invId)))}"));
            }

            // Everything gathered in this load reaches the session before Quit builds the result.
            webContext.AppErrors.AddAppErrors(errors);
            result = Quit();
            logger.info("Exiting CredentialAssignment.CredentialAssignmentPageLoad");
            return result;
        }

        /// <summary>
        /// For each invoice, checks for an existing batch record by account, fleet, expiry and
        /// supplement. Status "N" with the credential action adds IRPCRED19 and inserts nothing.
        /// Status "R" with any action adds the running message. Anything else inserts a new record
        /// and adds IRPBILL63 for internal users or IRPBILL65 for external users, plus GEN1431. For
        /// example, status "N" with another action falls through to an insert.
        /// </summary>
        private void insertIntoBatchCred(List<int> invoicesForBatchCredential, AppErrors errors)
        {
            logger.info("Entering CredentialAssignment.insertIntoBatchCred");
            List<SupplementDto> invoicesForBatchCredentialProcessing = new List<SupplementDto>();
            foreach (int str in invoicesForBatchCredential)
            {
                SupplementDto dto = _iSupplementQueryService.getSupplement(str);
                invoicesForBatchCredentialProcessing.Add(dto);
                BatchDto batchRecord = _iBatchQueryService.fetchBatchRecord(dto.AccountNbr, dto.FltNbr, dto.FltExpCcYy, dto.FltExpMm, dto.SuppNbr);
                // getStatus holds a char, written with setStatus('N') in batchProcessInsertRecord,
                // so Convert.ToString turns it into the one-letter string compared here.
                if (batchRecord != null && (StringUtil.equalsIgnoreCase((System.Convert.ToString(batchRecord.getStatus()))
                    , "N"))
                    && batchRecord.BATCH_ACTION_IND == Constants.BATCH_CREDENTIAL_ACTION)
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPCRED19)));
                }
                else if (batchRecord != null && StringUtil.equalsIgnoreCase(System.Convert.ToString(batchRecord.getStatus()), "R"))
                {
                    errors.addAppError(new AppError("BATCH CRED. RUNNG.", string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL40), AppResources.lblBatchCred), true, true, webContext.IsInternal));
                }
                else
                {
                    batchProcessInsertRecord(dto, webContext.UserId, 0.0m);
                    if (webContext.IsInternal)
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL63)));
                    }
                    else
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL65)));
                    }

                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1431));
                }
            }
            logger.info("Exiting CredentialAssignment.insertIntoBatchCred");
        }

        /// <summary>
        /// Builds a pending credential batch record for one supplement. Its account is the
        /// AccountDto's Can, while the encrypted input uses the supplement's AccountNbr. Status 'N'
        /// makes insertIntoBatchCred report the record as already queued on later loads.
        /// </summary>
        private void batchProcessInsertRecord(SupplementDto supplementDto, String userId,Decimal shippingFeeAmount)
        {
            logger.info("Entering CredentialAssignment.batchProcessInsertRecord");
            AccountDto aAccountDto = _iAccountQueryService.getAccount(supplementDto.getAccountNbr());
            int account = aAccountDto.Can;
            short fleet = supplementDto.FltNbr;
            short fltExpMM = supplementDto.FltExpMm;
            short fltExpCCYY = supplementDto.FltExpCcYy;
            short supplementNbr = supplementDto.SuppNbr;
            BatchDto batchDto = new BatchDto();
            batchDto.setAccountNbr(account);
            batchDto.setFltNbr(fleet);
            batchDto.setFltExpCcYy(fltExpCCYY);
            batchDto.setFltExpMm(fltExpMM);
            batchDto.setSuppNbr(supplementNbr);
            batchDto.setBatchActionInd(Constants.BATCH_CREDENTIAL_ACTION);
            batchDto.Description = "Credential Batch Process";
            batchDto.setStatus('N');
            System.DateTime supplementDto_getBillReceiptD = supplementDto.BillReceiptD;
            System.DateTime supplementDto_getInvoiceD = supplementDto.InvoiceD;

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            // Each of the 23 fields is encrypted on its own and followed by "##", including the
            // last one, so the string ends with "##". The meaning of each field comes from its
            // position, so inserting or moving a field shifts every field after it.
            string inputParams = "";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.AccountNbr.ToString()) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.FltNbr.ToString()) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.FltExpCcYy.ToString()) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.FltExpMm.ToString()) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.SuppNbr.ToString()) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(webContext.IrpFunction) + "##";
            // Both dates use month, day and four-digit year separated by dots.
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto_getBillReceiptD.ToString("MM.dd.yyyy")) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto_getInvoiceD.ToString("MM.dd.yyyy")) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(webContext.UserId) + "##";
            // insertIntoBatchCred always passes 0.0m, and decimal keeps its scale, so this field
            // reads "0.0" with the current culture's decimal separator.
            inputParams += dtoEncryptDecrypt.stringEncryption(shippingFeeAmount.ToString()) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption("N") + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption("N") + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.ManualAdjAmt.ToString()) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.BatchCredF) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(webContext.OfficeId) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.TempAuthDaysNbr.ToString()) + "##";
            //here instead new transaction amount, quatPaym amount will be sent
            inputParams += dtoEncryptDecrypt.stringEncryption("N") + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(supplementDto.QuatPaymF) + "##"; // to get new transaction value;
            inputParams += dtoEncryptDecrypt.stringEncryption(webContext.WorkstationId) + "##";
            inputParams += dtoEncryptDecrypt.stringEncryption(webContext.MainFrameUserId) + "##";


            batchDto.setInputParam(inputParams);
            // The submitted date is the invoice date, not the time of insertion.
            batchDto.setSubmittedDt(supplementDto_getInvoiceD);
            batchDto.OfficeId = webContext.OfficeId;
            batchDto.RESTARTABLE = "N";
            batchDto.setSubmittedBy(webContext.UserId);
            batchDto.WorkStationId = webContext.WorkstationId;
            batchDto.LastUpdUserid = webContext.UserId;
            // The record is written with the current session context. insertIntoBatchCred adds its
            // success messages after this call returns.
            _iBatchCommandService.insertBatchRecord(batchDto, webContext.ToSessionContext());
            logger.info("Exiting CredentialAssignment.batchProcessInsertRecord");
        }
    }
}
