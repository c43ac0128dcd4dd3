/*
 * Handles the Proceed action of the submit screen for one fleet supplement. It copies the posted
 * account, fleet, expiry and supplement keys into a session context, rebuilds the page lists and,
 * for external users, runs the service-provider check first. When the session's IRP function is
 * PENDING, it rewrites the status of the existing web-processing record, logs the activity, saves
 * comments and redirects to the process-request page. Otherwise it validates the keys, the
 * supporting documents and the fleet e-mail, then checks any upload and the outstanding vehicle,
 * fleet and supporting documents. Only when no error was collected does it save the file, update
 * the record, log and store comments; errors go to ModelState and the Submit view is returned.
 */
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using System.Data;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.IO;
using System;
using System.Collections.Generic;
using static Utility.Standard.Util.ControllerConstants;
using System.Linq;
namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// this controller use for select process 
    /// and Supplement Status
    /// </summary>
    public partial class WebSubmitController : BaseController
    {
        #region Action Methods

        /// <summary>
        /// Proceed Action Button performing its operation on click
        /// </summary>
        /// <param name="mdlSubmit"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult Submit_Proceed(SubmitVM mdlSubmit)
        {
            // Clearing ModelState makes the view render from the model values changed below
            // instead of the posted form values, and leaves only the errors this call adds.
            ModelState.Clear();
            // The context built here carries the selected keys into later service calls that take
            // it, such as the service-provider check, the activity log and the comment insert.
            SessionContext webSessionContext = webContext.ToSessionContext();
            AppErrors lobjAppErr = new AppErrors();
            //set websessioncontext values
            webSessionContext.AccountName = mdlSubmit.AccountNo.ToString();
            // The supplement and fleet keys are put on the context before any service call, so
            // calls that read the context see the supplement being submitted.
            webSessionContext.SupplementNbr = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
            // FleetNumber and ExtFleetNumber get the same value; the PENDING branch reads
            // ExtFleetNumber when it looks up the web-processing record.
            webSessionContext.ExtFleetNumber = webSessionContext.FleetNumber = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
            // Only FleetExpCcYy and FleetExpMm are set here; the PENDING branch reads
            // ExtFleetExpCcYy and ExtFleetExpMm from the context as it was built.
            webSessionContext.FleetExpCcYy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
            webSessionContext.FleetExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
            // Starts false and becomes true just before the non-PENDING checks; a failed check
            // sets it back to false, and only a true value lets the submit block run.
            bool validationstatus = false;
            string mDocType = string.Empty;
            string mDocNbr = string.Empty;
            // Dropdowns and the document list are bound before any early return, so every Submit
            // view this method returns has its lists filled; the document list also feeds the
            // vehicle-document error filter further down.
            bindAllDropDowns(mdlSubmit);
            bindDocumentList(mdlSubmit);
            // The loop body does not use the item, so the vehicle document panel flag ends true
            // exactly when documentNamelist has at least one entry and is left as posted when the
            // list is empty.
            foreach (SelectListItem doc in mdlSubmit.documentNamelist)
            {
                mdlSubmit.isdisplayVehicleDocPanel = true;
            }
            // Check User Type
            if (!webSessionContext.IsInternal)
            {
                // External users only: missing account, fleet or year values are passed as 0.
                // FleetNbr is a string and is parsed with Convert.ToInt16, while the two nullable
                // numbers are converted directly.
                lobjAppErr = _webUserUtilityIRP.checkForServiceProvider(mdlSubmit.AccountNo.HasValue ? Convert.ToInt32(mdlSubmit.AccountNo) : 0, mdlSubmit.FleetNbr != null ? Convert.ToInt16(mdlSubmit.FleetNbr) : (short)0, mdlSubmit.FltExpYear.HasValue ? Convert.ToInt16(mdlSubmit.FltExpYear) : (short)0, webSessionContext);
                // A non-null extractErrors result is the test for "has errors" throughout this
                // method.
                if (lobjAppErr.extractErrors() != null)
                {
                    // On a failed provider check the grid is hidden, the errors go to ModelState
                    // and the Submit view returns at once, so none of the submit logic runs.
                    mdlSubmit.isDisplayGrid = false;
                    _CoreUtil.setModelErrors(lobjAppErr, ModelState);
                    bindAllDropDowns(mdlSubmit);
                    List<string> dList = new List<string>();
                    // VisiblePropDictionary is keyed by the control id that cIdForController
                    // produces for OfficeLoc; false hides the office location field.
                    mdlSubmit.VisiblePropDictionary[_SubmitVMHelper.cIdForController(m => m.OfficeLoc).ToString()] = false;
                    return View(DisplayPage.Submit.ToString(), mdlSubmit);
                }
                else
                {
                    // A passed provider check shows the grid and lets processing continue.
                    mdlSubmit.isDisplayGrid = true;
                };
            }
            // Collects the web-processing document rows matched to the posted vehicles in the
            // internal-user block below.
            List<McsIrWebProcessDocDto> lstMcsIrWebProcessDocsForSearch = new List<McsIrWebProcessDocDto>();
            // Used to extract fleet wise records of documents table
            if (webSessionContext.IsInternal)
            {
                string str = string.Empty;
                // All web-processing document rows for the supplement are read once, so the
                // per-vehicle matching below filters in memory instead of querying once per
                // vehicle.
                List<McsIrWebProcessDocDto> acc = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(StringUtil.ConvertToInt(mdlSubmit.AccountNo), StringUtil.ConvertToShort(mdlSubmit.FltExpYear), StringUtil.ConvertToShort(mdlSubmit.FleetNbr), StringUtil.ConvertToShort(mdlSubmit.SupplementNo), -1, string.Empty, StringUtil.ConvertToShort(mdlSubmit.FltExpMm), string.Empty, false);
                // When vehicles were posted they are matched one by one; when the list is null,
                // the outstanding-document branch runs instead.
                if (mdlSubmit.SubmitVehicleVMList != null)
                {
                    foreach (var item in mdlSubmit.SubmitVehicleVMList)
                    {
                        McsDocumentRelIrpDto objMcsDocumentRelIrpDto;
                        // The relation row supplies the DocType and VehId used for matching;
                        // DocNbr is turned into a string and back into an int for both lookups.
                        objMcsDocumentRelIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                        McsDocumentDto mcsDocuemntDto = new McsDocumentDto();
                        mcsDocuemntDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                        McsIrWebProcessDocDto objMcsIrWebProcessDoc = new McsIrWebProcessDocDto();
                        // Matches are case-insensitive on VIN and DocType. For example, with rows
                        // (VIN V1, HVUT) and (VIN V1, [ALL]), a relation of type HVUT picks the
                        // first row and any other type falls back to the [ALL] row.
                        objMcsIrWebProcessDoc = acc.FirstOrDefault(a => a.VinId.equalsIgnoreCase(item.VinId) && a.DocType.equalsIgnoreCase(objMcsDocumentRelIrpDto.DocType));
                        if (objMcsIrWebProcessDoc == null)
                        {
                            // Fallback: a row for the same VIN whose DocType is the literal [ALL].
                            objMcsIrWebProcessDoc = acc.FirstOrDefault(a => a.VinId.equalsIgnoreCase(item.VinId) && a.DocType.equalsIgnoreCase("[ALL]"));
                        }
                        // A vehicle with neither match is left out of the search list without
                        // raising an error.
                        if (objMcsIrWebProcessDoc != null)
                        {
                            // VehId from the relation row is written onto the matched DTO, which
                            // is the same object held in the list read from the query.
                            objMcsIrWebProcessDoc.VehId = objMcsDocumentRelIrpDto.VehId;
                            lstMcsIrWebProcessDocsForSearch.Add(objMcsIrWebProcessDoc);
                        }
                    }
                }
                else
                {
                    //OUTSTANDING Document Only
                    List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithOutstandingstatus(StringUtil.ConvertToInt(mdlSubmit.AccountNo), (int)StringUtil.ConvertToShort(mdlSubmit.FleetNbr), (int)StringUtil.ConvertToShort(mdlSubmit.FltExpYear), (int)StringUtil.ConvertToShort(mdlSubmit.FltExpMm), (int)StringUtil.ConvertToShort(mdlSubmit.SupplementNo), "VEH");
                    // Each outstanding vehicle-level relation row has its document looked up by
                    // DocNbr.
                    foreach (McsDocumentRelIrpDto item in mcsDocumentRelIrpDtoList)
                    {
                        McsDocumentDto objMcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(item.DocNbr);
                    }
                }
                // If the error collection holds anything, the page is rebuilt with the vehicle
                // document panel open and returned before the status update or submit.
                if (lobjAppErr.extractErrors() != null)
                {
                    _CoreUtil.setModelErrors(lobjAppErr, ModelState);
                    mdlSubmit.isdisplayVehicleDocPanel = true;
                    bindAllDropDowns(mdlSubmit);
                    bindDocumentList(mdlSubmit);
                    return View(DisplayPage.Submit.ToString(), mdlSubmit);
                }
            }
            // From here on, every path either redirects or returns the Submit view with the office
            // location field hidden.
            mdlSubmit.VisiblePropDictionary[_SubmitVMHelper.cIdForController(m => m.OfficeLoc).ToString()] = false;
            // Declare local variables
            AppErrors lobjValidationErr = new AppErrors();
            // Set true before validation so that only the checks in the non-PENDING branch can
            // turn it off.
            validationstatus = true;
            // The grid is shown for both the PENDING and the submit paths.
            mdlSubmit.isDisplayGrid = true;
            // Local alias of the injected activity logger, used by both branches.
            GenServiceLayer.Standard.Util.ActivityLog objActivityLog = _activityLog;
            // A PENDING function on the session, compared case-insensitively, selects the
            // status-update path; that path switches the function to SUBMIT before redirecting.
            if (StringUtil.equalsIgnoreCase(webSessionContext.IrpFunction, "PENDING"))
            {
                // A fresh DTO carries only the values set below into updateMcsIrWebProcessDto;
                // fields not assigned keep their defaults.
                McsIrWebProcessDto lobjMcsIrWebProcessDtoUpd = new McsIrWebProcessDto();
                // Missing posted keys become -1 here, and FleetNbr is parsed from the string "-1"
                // when absent.
                int iAcctNbr = mdlSubmit.AccountNo ?? -1;
                short sFleetNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr ?? "-1");
                short sFleetExpYear = mdlSubmit.FltExpYear ?? -1;
                short sSupplementNo = mdlSubmit.SupplementNo ?? -1;
                // The supplement is read with the expiry month from the session context's Ext
                // field, not the posted month.
                SupplementDto suppDto = _iSupplementQueryService.getSupplement(iAcctNbr, sFleetNbr, sFleetExpYear, webSessionContext.ExtFleetExpMm, sSupplementNo);
                // The record is looked up with the context's Ext year and fleet number and an
                // empty user id; the result is used without a null check on the next line.
                McsIrWebProcessDto lobjMcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(iAcctNbr, webSessionContext.ExtFleetExpCcYy, webSessionContext.ExtFleetNumber, sSupplementNo, string.Empty);
                // A record whose status is C is not changed and gets the IRPWEBP16 error; any
                // other status is updated.
                if (!lobjMcsIrWebProcessDto.StatusInd.equalsIgnoreCase("C"))
                {
                    lobjMcsIrWebProcessDtoUpd.AccountNbr = mdlSubmit.AccountNo ?? -1;
                    lobjMcsIrWebProcessDtoUpd.FlExpCcyy = webSessionContext.ExtFleetExpCcYy;
                    lobjMcsIrWebProcessDtoUpd.FlExpMm = webSessionContext.ExtFleetExpMm;
                    lobjMcsIrWebProcessDtoUpd.FlNbr = webSessionContext.ExtFleetNumber;
                    lobjMcsIrWebProcessDtoUpd.SupNbr = webSessionContext.SupplementNbr;
                    lobjMcsIrWebProcessDtoUpd.PriorityInd = string.Empty;
                    // Status choice, first case: a non-blank posted status is taken when the
                    // record is not RVW and the supplement state is not C. Example: record PEN,
                    // posted CLS, supplement state A gives CLS.
                    if (mdlSubmit.Status.isNotBlank() && !lobjMcsIrWebProcessDto.StatusInd.equalsIgnoreCase("RVW") && !suppDto.SuppStateInd.equalsIgnoreCase("C"))
                    {
                        // Null posted status becomes an empty string, though the condition above
                        // already requires a non-blank value.
                        lobjMcsIrWebProcessDtoUpd.StatusInd = mdlSubmit.Status != null ? mdlSubmit.Status : string.Empty;
                    }
                    else if (lobjMcsIrWebProcessDto.StatusInd.equalsIgnoreCase("RVW") && mdlSubmit.Status.equalsIgnoreCaseOr("RVW", "CLS") && suppDto.SuppStateInd.equalsIgnoreCase("C"))
                    {
                        // Second case: a record in RVW on a supplement in state C may move only to
                        // RVW or CLS, as posted.
                        lobjMcsIrWebProcessDtoUpd.StatusInd = mdlSubmit.Status != null ? mdlSubmit.Status : string.Empty;
                    }
                    else
                    {
                        // Any other combination keeps the stored status and adds IRPWEBP58; the
                        // update and redirect still go ahead, and the error travels with the
                        // session messages. Example: record RVW, posted PEN keeps RVW.
                        lobjMcsIrWebProcessDtoUpd.StatusInd = lobjMcsIrWebProcessDto.StatusInd;
                        lobjAppErr.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP58));
                    }
                    // Service location and image file are carried over from the stored record, so
                    // this path never changes them.
                    lobjMcsIrWebProcessDtoUpd.SrvcLocation = lobjMcsIrWebProcessDto.SrvcLocation;
                    // Submitted and last-update times both use local server time.
                    lobjMcsIrWebProcessDtoUpd.SubmittedDt = DateTime.Now;
                    lobjMcsIrWebProcessDtoUpd.OfficeId = webSessionContext.OfficeId;
                    lobjMcsIrWebProcessDtoUpd.LastUpdTs = DateTime.Now;
                    lobjMcsIrWebProcessDtoUpd.LastUpdUserid = webSessionContext.UserId;
                    // The comment column is set to a single space on this path; the typed comments
                    // are saved separately after logging.
                    lobjMcsIrWebProcessDtoUpd.McsComment = " ";
                    lobjMcsIrWebProcessDtoUpd.Imagefile = lobjMcsIrWebProcessDto.Imagefile;
                    lobjMcsIrWebProcessDtoUpd.WorkStationId = webSessionContext.WorkstationId;
                    // The supplement type comes from the posted model, not from the supplement DTO
                    // read above.
                    lobjMcsIrWebProcessDtoUpd.SupTypeInd = mdlSubmit.SupplementType;
                    // The supplement's session number is put on the context before the update and
                    // the log call that receives the context.
                    webSessionContext.SessionNbr = suppDto.SessionNbr;
                    // The record is written before the activity log, so the log entry follows a
                    // completed update.
                    _iMcsIrWebProcessingCommandService.updateMcsIrWebProcessDto(lobjMcsIrWebProcessDtoUpd);
                    //Update Activity log records for user.
                    objActivityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress,
                                        webContext.IsInternal ? "INT_SUBMIT" : "EXT_SUBMIT",
                                        lobjMcsIrWebProcessDtoUpd.AccountNbr, lobjMcsIrWebProcessDtoUpd.FlNbr, lobjMcsIrWebProcessDtoUpd.FlExpCcyy,
                                        lobjMcsIrWebProcessDtoUpd.FlExpMm, lobjMcsIrWebProcessDtoUpd.SupNbr, lobjMcsIrWebProcessDto.Uid1, lobjMcsIrWebProcessDtoUpd.StatusInd, webSessionContext);
                    //[Description(QC #6198-When User clicks on Submit-Supplemental Tracking Queue should show the Comments Entered on Internal Submit Screen)
                    insertUpdateComments(mdlSubmit);
                    // ModelState does not carry over a redirect, so the WEBPEN01 message and any
                    // status error are also put on webSessionContext.AppErrors.
                    webSessionContext.AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("WEBPEN01"), false));
                    webSessionContext.AppErrors.addAppErrors(lobjAppErr);
                    _CoreUtil.setModelErrors(lobjAppErr, ModelState);
                    // Switching the function to SUBMIT makes a later Proceed take the full submit
                    // path instead of this update.
                    webSessionContext.IrpFunction = "SUBMIT";
                    // Redirects to the ProcessRequest action of the web-processing controller,
                    // passing the page name as id.
                    return RedirectToAction("ProcessRequest", WebProcessingController.ControllerName.ToString(), new { id = DisplayPage.ProcessRequest.ToString() });
                }
                else
                {
                    // Stored status C: IRPWEBP16 is shown and the Submit view returns without any
                    // update.
                    lobjAppErr.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP16));
                    _CoreUtil.setModelErrors(lobjAppErr, ModelState);
                    return View(DisplayPage.Submit.ToString(), mdlSubmit);
                }
            }
            else
            {
                // The submit path converts the keys again; missing account, fleet, year or
                // supplement become -1, while FltExpMm has no default.
                int iAcctNbr = 0;
                short sFleetNbr = 0, sFleetExpCcyy = 0, sFleetExpMm = 0, sSupplementNo = 0;
                iAcctNbr = StringUtil.ConvertToInt(mdlSubmit.AccountNo ?? -1);
                sFleetNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr ?? "-1");
                sFleetExpCcyy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear ?? -1);
                sFleetExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                sSupplementNo = StringUtil.ConvertToShort(mdlSubmit.SupplementNo ?? -1);
                //Get count of supporting Documentation
                var lstSuppDocList = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(iAcctNbr, sFleetExpCcyy, sFleetNbr, sSupplementNo, -1, null, sFleetExpMm, null, false).Where(a => a.VinId.equalsIgnoreCase(AppResources.lblForAllVehicle)).ToList();
                // IRPWEBP71 is raised when such rows exist but every one also has the all-vehicles
                // label as DocType. Example: two rows (all, all) raise it; rows (all, all) and
                // (all, HVUT) do not.
                if (lstSuppDocList.Count > 0 && lstSuppDocList.Where(a => !a.DocType.equalsIgnoreCase(AppResources.lblForAllVehicle)).Count() == 0)
                {
                    lobjValidationErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP71));
                }
                // A null AccountNo turns into an empty string here, so a missing account is
                // reported with GEN1226 and the account label.
                if (mdlSubmit.AccountNo.ToString().isBlank())
                {
                    lobjValidationErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, AppResources.lblAccountNo));
                }
                // FleetNbr is a string, so blank covers both null and whitespace.
                if (mdlSubmit.FleetNbr.isBlank())
                {
                    lobjValidationErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, AppResources.lblFleetNo));
                }
                // Year and supplement are nullable numbers checked the same way through their
                // string form.
                if (mdlSubmit.FltExpYear.ToString().isBlank())
                {
                    lobjValidationErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, AppResources.lblFleetExpirationYear));
                }
                if (mdlSubmit.SupplementNo.ToString().isBlank())
                {
                    lobjValidationErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, AppResources.lblSupplementNo));
                }

                // Administrators, matched case-insensitively, must have an office id on the
                // session; other roles skip this check.
                if (CustomRoles.Administrator.equalsIgnoreCase(webSessionContext.Role))
                {
                    if (webSessionContext.OfficeId.isBlank())
                    {
                        lobjValidationErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, AppResources.lblPreferredLoc));
                    }
                }
                // The fleet is read with the converted keys; a fleet that exists but has a blank
                // e-mail adds IRPWEBP74, and a fleet that is not found adds nothing.
                FleetDto fleetobj = _iFleetQueryService.getFleet(iAcctNbr, sFleetNbr, sFleetExpCcyy, sFleetExpMm);
                if (fleetobj != null && fleetobj.EMailID.isBlank())
                {
                    lobjValidationErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP74));
                }
                // Any collected validation error stops the submit; the panels are then hidden and
                // the Submit view shows the errors.
                if (lobjValidationErr.extractErrors() != null)
                {
                    validationstatus = false;
                    _CoreUtil.setModelErrors(lobjValidationErr, ModelState);
                }
                // if no error then do submit 
                if (validationstatus)
                {
                    // Collects every error and message of the submit block; a non-empty collection
                    // returns the Submit view at the end.
                    AppErrors lobjAppError = new AppErrors();
                    int inserAcctNbr = 0;
                    short inserFleetNbr = 0, inserFleetExpCcyy = 0, inserFleetExpMm = 0;
                    short inserSupplementNo = 0;
                    string status = "";
                    string comments = "";
                    string insertSrvcLocation = "";
                    // This value is never assigned after this line, so the record's PriorityInd
                    // and the duplicate check below both use an empty string.
                    string lStrSubstrSupFltExpMmNbr = "";
                    // Holds the target path of an accepted upload; while it stays empty, no file
                    // is written and the stored image file is kept.
                    string lStrCleanAccount = "";


                    inserAcctNbr = StringUtil.ConvertToInt(mdlSubmit.AccountNo ?? -1);
                    inserFleetNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr ?? "-1");
                    inserFleetExpCcyy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear ?? -1);
                    inserFleetExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                    inserSupplementNo = StringUtil.ConvertToShort(mdlSubmit.SupplementNo ?? -1);
                    // A fax document always submits with status INP, whatever status was posted.
                    if (mdlSubmit.ISFAXDOC)
                    {
                        status = "INP";
                    }
                    else
                    {
                        status = mdlSubmit.Status != null ? mdlSubmit.Status : string.Empty;
                    }
                    // Internal users get an empty string for a missing office location; external
                    // users pass the posted value as it is, including null.
                    if (webSessionContext.IsInternal)
                    {
                        insertSrvcLocation = mdlSubmit.OfficeLoc != null ? mdlSubmit.OfficeLoc : string.Empty;
                    }
                    else
                    {
                        insertSrvcLocation = mdlSubmit.OfficeLoc;
                    }
                    string insertWebUserId = webSessionContext.UserId;
                    comments = mdlSubmit.Comments != null ? mdlSubmit.Comments : string.Empty;

                    McsIrWebProcessDto lobjMcsIrWebProcessDto = new McsIrWebProcessDto();
                    McsIrWebProcessDto existingMcsIrWebProcessDto = null;
                    // An exact, case-sensitive ADMINISTRATOR role clears the user id, so the
                    // lookup below uses an empty user id like the fallback lookup.
                    if (webSessionContext.Role == "ADMINISTRATOR")
                    {
                        insertWebUserId = string.Empty;
                    }
                    // A record must already exist for these keys and user; when none is found, the
                    // else branch only reports GENWEBP22 if a record exists under an empty user
                    // id.
                    existingMcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(inserAcctNbr, inserFleetExpCcyy, inserFleetNbr, inserSupplementNo, insertWebUserId);
                    if (existingMcsIrWebProcessDto != null)
                    {
                        // GENWEBP20 is raised when the stored record is exactly PEN and its
                        // PriorityInd equals the empty priority value held above.
                        if (existingMcsIrWebProcessDto != null && existingMcsIrWebProcessDto.StatusInd == "PEN" && existingMcsIrWebProcessDto.PriorityInd.equalsIgnoreCase(lStrSubstrSupFltExpMmNbr))
                        {
                            lobjAppError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP20));
                        }
                        else
                        {
                            // A supplement that is not found skips every later step without adding
                            // an error, so the call ends in getIsPending and the Submit view.
                            SupplementDto suppDto = _iSupplementQueryService.getSupplement(inserAcctNbr, inserFleetNbr, inserFleetExpCcyy, inserFleetExpMm, inserSupplementNo);
                            if (suppDto != null)
                            {
                                // A closed supplement (state C) whose record is CLS gets IRPWEBP16
                                // and is not submitted again.
                                if (suppDto.SuppStateInd == "C" && existingMcsIrWebProcessDto.StatusInd.equalsIgnoreCase("CLS"))
                                {
                                    lobjAppError.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP16));
                                }
                                else
                                {
                                    // The upload is read from the FileUpload form field; when no
                                    // file was posted it is null and the stored image file is
                                    // kept.
                                    Microsoft.AspNetCore.Http.IFormFile uploadFileInfo = Request.Form.Files["FileUpload"];
                                    if (uploadFileInfo != null)
                                    {
                                        // The full target path, folder plus file name, may be at
                                        // most 100 characters; longer paths add GEN1417, which
                                        // blocks the save because the save needs an empty error
                                        // list.
                                        String strFileNm = ReportFolderPath.IRP.WebProUserImagePath + Path.GetFileName(uploadFileInfo.FileName);
                                        if (strFileNm.Length > 100)
                                        {
                                            lobjAppError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1417, AppResources.lblUploadFile));
                                        }
                                        // A zero-length file is ignored entirely, so no path is
                                        // recorded and the stored image file stays.
                                        if (uploadFileInfo.Length != 0)
                                        {
                                            // convert MegaBytee to Bytes
                                            if (uploadFileInfo.Length < Constants.AppUtil.convertMegabytetoBytes(Constants.UtilSettings.MaxDocumentFileSizeUploadLimit))
                                            {
                                                // The folder is created before the extension is
                                                // checked, so it may exist even when the file is
                                                // then rejected.
                                                if (!Directory.Exists(ReportFolderPath.IRP.WebProUserImagePath)) Directory.CreateDirectory(ReportFolderPath.IRP.WebProUserImagePath);
                                                // Only the file name part of the client-supplied
                                                // name is kept, and it is joined to the image folder
                                                // to make the target path.
                                                lStrCleanAccount = ReportFolderPath.IRP.WebProUserImagePath + Path.GetFileName(uploadFileInfo.FileName);
                                                string fileName = Path.GetFileName(uploadFileInfo.FileName);
                                                // The new path goes on the DTO now; if any error is
                                                // collected later, the record is never written and
                                                // the file is never saved.
                                                lobjMcsIrWebProcessDto.Imagefile = lStrCleanAccount;
                                                if (uploadFileInfo != null)
                                                {
                                                    // Path.GetExtension keeps the leading dot, and the
                                                    // result is upper-cased before it is compared with
                                                    // the upper-cased allowed suffixes; a name with no
                                                    // extension gives an empty string and is rejected.
                                                    string lstrFileExtn = Path.GetExtension(uploadFileInfo.FileName).ToUpper();
                                                    if (!lstrFileExtn.equalsIgnoreCaseOr(CredentialFileSuffix.JPG.ToUpper(), CredentialFileSuffix.PDF.ToUpper(), CredentialFileSuffix.JPEG.ToUpper(), CredentialFileSuffix.GIF.ToUpper(), CredentialFileSuffix.BMP.ToUpper(), CredentialFileSuffix.PNG.ToUpper()))
                                                    {
                                                        lobjAppError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP32));
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Size check: a file must be strictly smaller than
                                                // the converted limit, so a file exactly at the
                                                // limit is rejected; the message shows the limit as
                                                // configured.
                                                lobjAppError.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1285), Constants.UtilSettings.MaxDocumentFileSizeUploadLimit), true));
                                            }
                                        }
                                    }
                                    // update website table in database
                                    lobjMcsIrWebProcessDto.AccountNbr = inserAcctNbr;
                                    // Keys written to the record are the converted posted values,
                                    // including FltExpMm, which the lookup above did not use.
                                    lobjMcsIrWebProcessDto.FlNbr = inserFleetNbr;
                                    lobjMcsIrWebProcessDto.FlExpCcyy = inserFleetExpCcyy;
                                    lobjMcsIrWebProcessDto.FlExpMm = inserFleetExpMm;
                                    lobjMcsIrWebProcessDto.SupNbr = inserSupplementNo;
                                    lobjMcsIrWebProcessDto.SrvcLocation = insertSrvcLocation;
                                    // PriorityInd is always written as an empty string, which is
                                    // the value the duplicate check compares against.
                                    lobjMcsIrWebProcessDto.PriorityInd = lStrSubstrSupFltExpMmNbr;
                                    // Non-blank comments replace the stored comment. With a blank
                                    // comment, a PEN status clears the stored comment and any
                                    // other status keeps it.
                                    if (comments.Trim() != "")
                                    {
                                        lobjMcsIrWebProcessDto.McsComment = comments;
                                    }
                                    else
                                    {
                                        if (status != "PEN")
                                        {
                                            lobjMcsIrWebProcessDto.McsComment = existingMcsIrWebProcessDto.McsComment;
                                        }
                                        else
                                        {
                                            lobjMcsIrWebProcessDto.McsComment = "";
                                        }
                                    }
                                    // Office and web user come from the session, so an
                                    // administrator submit still records the administrator as web
                                    // user.
                                    lobjMcsIrWebProcessDto.OfficeId = webSessionContext.OfficeId;
                                    lobjMcsIrWebProcessDto.SubmittedDt = DateTime.Now;
                                    lobjMcsIrWebProcessDto.WebUserid = webSessionContext.UserId;
                                    // A record in RVW keeps RVW unless the new status is CLS.
                                    // Example: stored RVW, posted PEN stays RVW; posted CLS
                                    // becomes CLS.
                                    if (existingMcsIrWebProcessDto.StatusInd.equalsIgnoreCase("RVW") && !status.equalsIgnoreCase("CLS"))
                                    {
                                        lobjMcsIrWebProcessDto.StatusInd = existingMcsIrWebProcessDto.StatusInd;
                                    }
                                    else
                                    {
                                        lobjMcsIrWebProcessDto.StatusInd = status;
                                    }
                                    // Uid1 is set from getMaxUid; the record is then written
                                    // through updateMcsIrWebProcessDto, not inserted.
                                    int idelValue = _iMcsIrWebProcessingQueryService.getMaxUid();
                                    lobjMcsIrWebProcessDto.Uid1 = idelValue;
                                    lobjMcsIrWebProcessDto.CreateTs = DateTime.Now;
                                    // Only the first character of the application type is stored,
                                    // so ApplicationType must not be empty or Substring throws.
                                    lobjMcsIrWebProcessDto.AppTypeInd = webSessionContext.ApplicationType.Substring(0, 1);
                                    lobjMcsIrWebProcessDto.LastUpdTs = DateTime.Now;
                                    lobjMcsIrWebProcessDto.LastUpdUserid = webSessionContext.UserId;
                                    lobjMcsIrWebProcessDto.WorkStationId = webSessionContext.WorkstationId;
                                    // The fax flag is stored as Y or N, and the document checks
                                    // below run only for N.
                                    if (mdlSubmit.ISFAXDOC)
                                    {
                                        lobjMcsIrWebProcessDto.IsFaxDoc = "Y";
                                    }
                                    else
                                    {
                                        lobjMcsIrWebProcessDto.IsFaxDoc = "N";
                                    }
                                    // Without an accepted upload, the stored image path is copied
                                    // back so the update does not blank it.
                                    if (lStrCleanAccount.Trim() == "")
                                    {
                                        lobjMcsIrWebProcessDto.Imagefile = existingMcsIrWebProcessDto.Imagefile;
                                    }
                                    //if upload new supporting documents then document record has to be inserted into mcsdocumentrelirp
                                    if (lobjMcsIrWebProcessDto.IsFaxDoc == "N")
                                    {
                                        #region From WebUploading Controller
                                        // Vehicle relation rows, fleet relation rows and the
                                        // expanded web document list are built here and compared
                                        // to find missing documents.
                                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoListVehicle = new List<McsDocumentRelIrpDto>();
                                        List<McsDocumentRelIrpDto> docRelIrpDtoListFleet = new List<McsDocumentRelIrpDto>();
                                        List<McsDocumentRelIrpDto> addedDocRelIrpDtoListVehicle = new List<McsDocumentRelIrpDto>();
                                        List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtoList = new List<McsIrWebProcessDocDto>();
                                        // Web document rows whose DocType is the all-vehicles
                                        // label are dropped; each remaining row is either expanded
                                        // per vehicle or checked for its own VIN.
                                        List<McsIrWebProcessDocDto> webDocumentDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(inserAcctNbr, inserFleetExpCcyy, inserFleetNbr, inserSupplementNo, -1, null, inserFleetExpMm, null, false).Where(a => !a.DocType.equalsIgnoreCase(AppResources.lblForAllVehicle)).ToList();
                                        webDocumentDtos = webDocumentDtos.Distinct().ToList();
                                        // Supplement vehicles with service type AXF are skipped;
                                        // the other vehicles add their details and their VEH
                                        // relation rows.
                                        VehicleSupplementDto[] vehicleSuppDetails = _iVehicleQueryService.fetchVehicleSuppDetails(inserAcctNbr, inserFleetNbr, inserFleetExpCcyy, inserFleetExpMm, inserSupplementNo);
                                        List<VehicleDto> vehicleDtos = new List<VehicleDto>();
                                        foreach (VehicleSupplementDto vehicleSupDto in vehicleSuppDetails)
                                        {
                                            if (!vehicleSupDto.SrvcTypeInd.equalsIgnoreCaseOr("AXF"))
                                            {
                                                VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupDto.VehID, vehicleSupDto.SeqNo);
                                                vehicleDtos.Add(vehicleDto);
                                                mcsDocumentRelIrpDtoListVehicle.AddRange(_iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(inserAcctNbr, inserFleetNbr, inserFleetExpCcyy, inserFleetExpMm, inserSupplementNo, vehicleSupDto.VehID, "VEH").ToList());
                                            }
                                        }
                                        // Relation rows are then narrowed to those whose document
                                        // has OUTSTANDING status, matched by DocNbr as a string.
                                        List<String> outstandingdocnbr = new List<string>();
                                        foreach (var item in mcsDocumentRelIrpDtoListVehicle)
                                        {
                                            McsDocumentDto objMcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                                            if (objMcsDocumentDto != null && objMcsDocumentDto.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                            {
                                                outstandingdocnbr.Add(objMcsDocumentDto.DocNbr.ToString());
                                            }
                                        }
                                        // Only outstanding vehicle documents take part in the
                                        // missing-document check below.
                                        mcsDocumentRelIrpDtoListVehicle = mcsDocumentRelIrpDtoListVehicle.Where(b => outstandingdocnbr.Any(c => c == b.DocNbr.ToString())).ToList();
                                        List<String> lstrDeletedWebDocuments = new List<string>();
                                        List<String> lstrNewWebDocuments = new List<string>();
                                        foreach (var objMcsIrWebProcessDoc in webDocumentDtos)
                                        {
                                            // A row for all vehicles is copied once per supplement
                                            // vehicle with that vehicle's VIN, so the
                                            // missing-document check sees a row for each VIN.
                                            if (objMcsIrWebProcessDoc.VinId.equalsIgnoreCase(AppResources.lblForAllVehicle))
                                            {
                                                foreach (VehicleDto vehicleDto in vehicleDtos)
                                                {
                                                    McsIrWebProcessDocDto objMcsIrWebProcessDocForVehicle = new McsIrWebProcessDocDto();
                                                    objMcsIrWebProcessDocForVehicle.AccountNbr = objMcsIrWebProcessDoc.AccountNbr;
                                                    objMcsIrWebProcessDocForVehicle.FlNbr = objMcsIrWebProcessDoc.FlNbr;
                                                    objMcsIrWebProcessDocForVehicle.FlExpCcyy = objMcsIrWebProcessDoc.FlExpCcyy;
                                                    objMcsIrWebProcessDocForVehicle.FlExpMm = objMcsIrWebProcessDoc.FlExpMm;
                                                    objMcsIrWebProcessDocForVehicle.SupNbr = objMcsIrWebProcessDoc.SupNbr;
                                                    objMcsIrWebProcessDocForVehicle.Uid1 = objMcsIrWebProcessDoc.Uid1;
                                                    objMcsIrWebProcessDocForVehicle.WorkstationId = objMcsIrWebProcessDoc.WorkstationId;
                                                    objMcsIrWebProcessDocForVehicle.RejectCode = objMcsIrWebProcessDoc.RejectCode;
                                                    objMcsIrWebProcessDocForVehicle.Path = objMcsIrWebProcessDoc.Path;
                                                    objMcsIrWebProcessDocForVehicle.OfficeId = objMcsIrWebProcessDoc.OfficeId;
                                                    objMcsIrWebProcessDocForVehicle.LastUpdUserid = objMcsIrWebProcessDoc.LastUpdUserid;
                                                    objMcsIrWebProcessDocForVehicle.LastUpdTs = objMcsIrWebProcessDoc.LastUpdTs;
                                                    objMcsIrWebProcessDocForVehicle.DocType = objMcsIrWebProcessDoc.DocType;
                                                    objMcsIrWebProcessDocForVehicle.DocStatus = objMcsIrWebProcessDoc.DocStatus;
                                                    objMcsIrWebProcessDocForVehicle.DocRefNbr = objMcsIrWebProcessDoc.DocRefNbr;
                                                    objMcsIrWebProcessDocForVehicle.DocNbr = objMcsIrWebProcessDoc.DocNbr;
                                                    objMcsIrWebProcessDocForVehicle.CreateUserid = objMcsIrWebProcessDoc.CreateUserid;
                                                    objMcsIrWebProcessDocForVehicle.CreateTs = objMcsIrWebProcessDoc.CreateTs;
                                                    objMcsIrWebProcessDocForVehicle.VinId = vehicleDto.VIN;
                                                    // Each copy goes into the checking list; the copy
                                                    // keeps the DocNbr the source row held before it is
                                                    // reassigned below.
                                                    mcsIrWebProcessDocDtoList.Add(objMcsIrWebProcessDocForVehicle);
                                                    // The supplement's VEH relation rows are queried
                                                    // again on each vehicle pass, and the vehicle is
                                                    // re-read by VIN to get its VehicleID.
                                                    List<McsDocumentRelIrpDto> mcsDocumentRelIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(objMcsIrWebProcessDoc.AccountNbr, objMcsIrWebProcessDoc.FlNbr, objMcsIrWebProcessDoc.SupNbr, objMcsIrWebProcessDoc.FlExpCcyy, objMcsIrWebProcessDoc.FlExpMm, "VEH");
                                                    VehicleDto vehicleDtoForVehId = _iVehicleQueryService.fetchVehicleDetails(vehicleDto.VIN);
                                                    // DocNbr becomes the number of the relation row with
                                                    // the same DocType and vehicle, or the type's
                                                    // default value when none matches; the source row is
                                                    // updated in place on every pass.
                                                    objMcsIrWebProcessDoc.DocNbr = mcsDocumentRelIrpDto.Where(a => a.DocType == objMcsIrWebProcessDoc.DocType && a.VehId == vehicleDtoForVehId.VehicleID).Select(a => a.DocNbr).FirstOrDefault();
                                                    var targetDto = new McsDocumentDto();
                                                    var targetRelDto = new McsDocumentRelIrpDto();
                                                    // A new outstanding document is created only when no
                                                    // relation row matched, the type is not the
                                                    // all-vehicles label, and the web row is still
                                                    // Pending.
                                                    if (objMcsIrWebProcessDoc.DocNbr == 0 && !objMcsIrWebProcessDoc.DocType.equalsIgnoreCase(AppResources.lblForAllVehicle) && objMcsIrWebProcessDoc.DocStatus.equalsIgnoreCase(Constants.WebprocessingDocStatus.Pending))
                                                    {
                                                        // The next number from the document sequence
                                                        // identifies both the document row and its relation
                                                        // row.
                                                        objMcsIrWebProcessDoc.DocNbr = _mcsDocumentDao.getmcsDocumentNbrSeq();
                                                        // Only the part of DocType before the first hyphen
                                                        // is used, trimmed. Example: "ABC - some text" gives
                                                        // ABC.
                                                        targetRelDto = getMcsDocumentRelIrpDto((int)objMcsIrWebProcessDoc.DocNbr, mdlSubmit, webContext.ToSessionContext(), objMcsIrWebProcessDoc.DocType.Split('-')[0].Trim(), Constants.DocumentStatus.OUTSTANDING, vehicleDtoForVehId.VehicleID);
                                                        targetDto = getMcsDocumentDto((int)objMcsIrWebProcessDoc.DocNbr, webContext.ToSessionContext(), objMcsIrWebProcessDoc.DocType.Split('-')[0].Trim(), Constants.DocumentStatus.OUTSTANDING);
                                                        // Nothing is inserted when the built document has a
                                                        // blank status. Otherwise the document and its
                                                        // relation row are inserted, each followed by a
                                                        // transaction log entry, and then an info line is
                                                        // logged.
                                                        if (targetDto.DocStatInd.isNotBlank())
                                                        {
                                                            _mcsDocumentDao.insertMcsDocumentDto(targetDto);
                                                            _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_DOCUMENT, "I", "A", "", targetDto.getString());
                                                            _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(targetRelDto);
                                                            _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", "", targetRelDto.getString());
                                                            logger.info("McsDocumentDto insert : " + targetDto.getString() + " in WebSubmitController.Submit_Proceed");
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A row for one VIN is handled the same way, but
                                                // creating a new document is also skipped for the
                                                // types PBQUE, LAUTH and BSREG.
                                                var targetDto = new McsDocumentDto();
                                                var targetRelDto = new McsDocumentRelIrpDto();
                                                VehicleDto vehicleDtoForVehId = _iVehicleQueryService.fetchVehicleDetails(objMcsIrWebProcessDoc.VinId);
                                                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(objMcsIrWebProcessDoc.AccountNbr, objMcsIrWebProcessDoc.FlNbr, objMcsIrWebProcessDoc.SupNbr, objMcsIrWebProcessDoc.FlExpCcyy, objMcsIrWebProcessDoc.FlExpMm, "VEH");
                                                objMcsIrWebProcessDoc.DocNbr = (mcsDocumentRelIrpDto.Where(a => a.DocType == objMcsIrWebProcessDoc.DocType && a.VehId == vehicleDtoForVehId.VehicleID).Select(a => a.DocNbr)).FirstOrDefault();
                                                if (objMcsIrWebProcessDoc.DocNbr == 0 && !objMcsIrWebProcessDoc.DocType.equalsIgnoreCaseOr(AppResources.lblForAllVehicle, "PBQUE", "LAUTH", "BSREG") && objMcsIrWebProcessDoc.DocStatus.equalsIgnoreCase(Constants.WebprocessingDocStatus.Pending))
                                                {
                                                    objMcsIrWebProcessDoc.DocNbr = _mcsDocumentDao.getmcsDocumentNbrSeq();
                                                    targetRelDto = getMcsDocumentRelIrpDto((int)objMcsIrWebProcessDoc.DocNbr, mdlSubmit, webContext.ToSessionContext(), objMcsIrWebProcessDoc.DocType.Split('-')[0].Trim(), Constants.DocumentStatus.OUTSTANDING, vehicleDtoForVehId.VehicleID);
                                                    targetDto = getMcsDocumentDto((int)objMcsIrWebProcessDoc.DocNbr, webContext.ToSessionContext(), objMcsIrWebProcessDoc.DocType.Split('-')[0].Trim(), Constants.DocumentStatus.OUTSTANDING);
                                                    if (targetDto.DocStatInd.isNotBlank())
                                                    {
                                                        _mcsDocumentDao.insertMcsDocumentDto(targetDto);
                                                        _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_DOCUMENT, "I", "A", "", targetDto.getString());
                                                        _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(targetRelDto);
                                                        _irpTransLog.insertTransLog(webContext.ToSessionContext(), webContext.TransectionId, DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", "", targetRelDto.getString());
                                                        logger.info("McsDocumentDto insert : " + targetDto.getString() + " in WebSubmitController.Submit_Proceed");
                                                    }
                                                }
                                                // The row itself goes into the checking list after
                                                // its DocNbr has been updated.
                                                mcsIrWebProcessDocDtoList.Add(objMcsIrWebProcessDoc);
                                            }
                                        }
                                        // Maps each outstanding vehicle document type to the VINs
                                        // that have no web document for it.
                                        Dictionary<string, string[]> dicnts = new Dictionary<string, string[]>();
                                        foreach (var Doctype in mcsDocumentRelIrpDtoListVehicle.Select(a => a.DocType).Distinct())
                                        {
                                            List<string> ldocErronneousVin = new List<string>();
                                            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtosForCurrentDocType = mcsDocumentRelIrpDtoListVehicle.Where(a => a.DocType == Doctype).ToList();
                                            List<string> lstrProvidedVins = new List<string>();
                                            foreach (var item in mcsDocumentRelIrpDtosForCurrentDocType)
                                            {
                                                // The vehicle for each relation row is found by
                                                // VehicleID among the vehicles fetched above.
                                                VehicleDto currVehDto = vehicleDtos.Where(a => a.VehicleID == item.VehId).FirstOrDefault();
                                                String lstrBodyStyleInd = currVehDto.BodyStyleInd;
                                                //Document not present in web doc table for vin and for all vehicle then only this is erroneous
                                                if (!mcsIrWebProcessDocDtoList.Any(a => a.VinId == currVehDto.VIN && a.DocType == Doctype) && !mcsIrWebProcessDocDtoList.Any(a => a.VinId == currVehDto.VIN && a.DocType == AppResources.lblForAllVehicle) && !mcsIrWebProcessDocDtoList.Any(a => a.VinId == AppResources.lblForAllVehicle && a.DocType == AppResources.lblForAllVehicle))
                                                {
                                                    //checking Documents For Supplement Renewed Change
                                                    if ((suppDto.SuppTypeInd.equalsIgnoreCase("RWC") && lstrBodyStyleInd.equalsIgnoreCase("BS")) || (suppDto.SuppTypeInd.equalsIgnoreCase("RWC") && !Doctype.equalsIgnoreCase("HVUT")) || !(suppDto.SuppTypeInd.equalsIgnoreCase("RWC")))
                                                    {
                                                        lstrProvidedVins.Add(currVehDto.VIN);
                                                    }
                                                }
                                            }
                                            // Types with no missing VIN stay out of the map, so an
                                            // empty map means every outstanding vehicle document
                                            // is covered.
                                            if (lstrProvidedVins.Count > 0)
                                            {
                                                dicnts.Add(Doctype, lstrProvidedVins.ToArray());
                                            }
                                        }
                                        if (dicnts.Count > 0)
                                        {
                                            foreach (KeyValuePair<String, String[]> item in dicnts)
                                            {
                                                // Only types listed in the page's document list
                                                // raise IRPWEBP57. The message holds the VDOCTYP
                                                // description and the comma-joined VINs.
                                                if (mdlSubmit.documentNamelist.Where(a => a.Value == item.Key).Count() > 0)
                                                {
                                                    string lstrDocCodeDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", item.Key, webContext.UserLanguagePref);
                                                    lobjAppError.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP57), lstrDocCodeDesc, StringUtil.getCommaSeparatedStringFromArray(item.Value)), true));
                                                }
                                            }
                                        }
                                        // Fleet-level relation rows are read with type FLT and
                                        // vehicle id 0, then narrowed to outstanding documents in
                                        // the same way as the vehicle rows.
                                        docRelIrpDtoListFleet = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(inserAcctNbr, inserFleetNbr, inserFleetExpCcyy, inserFleetExpMm, inserSupplementNo, 0, "FLT").ToList();
                                        List<String> outstandingfleetdocnbr = new List<string>();
                                        foreach (var item in docRelIrpDtoListFleet)
                                        {
                                            McsDocumentDto objMcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(item.DocNbr.ToString()));
                                            if (objMcsDocumentDto != null && objMcsDocumentDto.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                            {
                                                outstandingfleetdocnbr.Add(objMcsDocumentDto.DocNbr.ToString());
                                            }
                                        }
                                        docRelIrpDtoListFleet = docRelIrpDtoListFleet.Where(b => outstandingfleetdocnbr.Any(c => c == b.DocNbr.ToString())).ToList();
                                        // Fleet web documents are the rows with a blank VinId
                                        // whose type matches an outstanding fleet document.
                                        // Example: outstanding SGN and POA with only an SGN row
                                        // leaves POA missing.
                                        List<McsIrWebProcessDocDto> webDocumentDtosForFleet = webDocumentDtos.Where(a => a.VinId.isBlank() && docRelIrpDtoListFleet.Any(c => c.DocType == a.DocType.ToString())).ToList();
                                        //checking the web doc table has FLEET documents; every outstanding fleet document needs to be present in the web doc table to submit.
                                        if (webDocumentDtosForFleet != null && webDocumentDtosForFleet.Count > 0)
                                        {
                                            //New Fleet Mode Documents Missing in Vehicle Mode
                                            lstrNewWebDocuments.AddRange(docRelIrpDtoListFleet.Where(a => !webDocumentDtosForFleet.Any(b => b.DocType == a.DocType)).ToList().Select(c => c.DocType));
                                        }
                                        else
                                        {
                                            // With no matching fleet web document at all, every
                                            // outstanding fleet type counts as missing.
                                            if (docRelIrpDtoListFleet != null && docRelIrpDtoListFleet.Count > 0)
                                            {
                                                lstrNewWebDocuments.AddRange(docRelIrpDtoListFleet.Select(a => a.DocType));
                                            }
                                        }
                                        // Duplicate types are removed, and their descriptions are
                                        // joined as ", A, B"; removeStart then strips the first
                                        // comma before IRPWEBP63 is raised.
                                        if (lstrNewWebDocuments.Count > 0)
                                        {
                                            lstrNewWebDocuments = lstrNewWebDocuments.Distinct().ToList();
                                            List<String> lstrMissedDocTypes = new List<string>();
                                            string lstrMissedDoctype = string.Empty;
                                            lstrMissedDocTypes = lstrNewWebDocuments.ToList();
                                            if (lstrMissedDocTypes != null)
                                            {
                                                foreach (string item in lstrMissedDocTypes)
                                                {
                                                    lstrMissedDoctype = lstrMissedDoctype + ", " + getFleetDocumentDescription(item);
                                                }
                                            }
                                            lstrMissedDoctype = lstrMissedDoctype.removeStart(",");
                                            lobjAppError.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP63), lstrMissedDoctype), true));
                                        }
                                        //Fetch Supplemental Documents
                                        List<String> lstrNewSuppWebDocuments = new List<string>();
                                        // Supporting documents are limited to the posted types
                                        // LSAFD, AFD and HVUT, and the web rows for each such type
                                        // are fetched separately.
                                        List<McsIrWebProcessDocDto> lstMissingSuppDocList = new List<McsIrWebProcessDocDto>();
                                        if (mdlSubmit.supportDocumentNameList.Count > 0)
                                        {
                                            foreach (var item in mdlSubmit.supportDocumentNameList)
                                            {
                                                if (item.Value.ToString().equalsIgnoreCaseOr("LSAFD", "AFD", "HVUT"))
                                                {
                                                    lstMissingSuppDocList.AddRange(_iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(inserAcctNbr, inserFleetExpCcyy, inserFleetNbr, inserSupplementNo, -1, item.Value.ToString(), inserFleetExpMm, string.Empty, false));
                                                }
                                            }
                                        }
                                        // Rows whose type is also an outstanding fleet document
                                        // are dropped, since the fleet check already covers them.
                                        lstMissingSuppDocList = lstMissingSuppDocList.Where(b => !docRelIrpDtoListFleet.Select(a => a.DocType).Contains(b.DocType.ToString())).ToList();
                                        if (mdlSubmit.supportDocumentNameList.Count > 0)
                                        {
                                            // Each of the three supporting types that is offered
                                            // on the page but has no remaining web row is recorded
                                            // as missing.
                                            foreach (var item in mdlSubmit.supportDocumentNameList.Where(a => a.Value.equalsIgnoreCaseOr("LSAFD", "AFD", "HVUT")))
                                            {
                                                if (!lstMissingSuppDocList.Any(a => a.DocType == item.Value))
                                                {
                                                    lstrDeletedWebDocuments.Add(item.Value);
                                                }
                                            }
                                        }
                                        // Missing supporting types are made unique and joined in
                                        // the same way as the fleet list, then raised as
                                        // IRPWEBP64.
                                        lstrNewSuppWebDocuments.AddRange(lstrDeletedWebDocuments);
                                        if (lstrNewSuppWebDocuments.Count > 0)
                                        {
                                            lstrNewSuppWebDocuments = lstrNewSuppWebDocuments.Distinct().ToList();
                                            List<String> lstrMissedSuppDocTypes = new List<string>();
                                            string lstrMissedSuppDoctype = string.Empty;
                                            lstrMissedSuppDocTypes = lstrNewSuppWebDocuments.ToList();
                                            if (lstrMissedSuppDocTypes != null)
                                            {
                                                foreach (string item in lstrMissedSuppDocTypes)
                                                {
                                                    lstrMissedSuppDoctype = lstrMissedSuppDoctype + ", " + getFleetDocumentDescription(item);
                                                }
                                            }
                                            lstrMissedSuppDoctype = lstrMissedSuppDoctype.removeStart(",");
                                            lobjAppError.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP64), lstrMissedSuppDoctype), true));
                                        }
                                        // IRPWEBP61 is added on top whenever any vehicle, fleet or
                                        // supporting document is missing.
                                        if (lstrNewWebDocuments.Count > 0 || dicnts.Count > 0 || lstrNewSuppWebDocuments.Count > 0)
                                        {
                                            lobjAppError.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP61)), true));
                                        }
                                    }
                                    #endregion
                                    // The file, the record, the log and the comments are written
                                    // only when no error was collected in this block.
                                    if (lobjAppError.extractErrors() == null)
                                    {
                                        // The supplement's session number is copied to the context
                                        // before the update and log calls that take it.
                                        webSessionContext.SessionNbr = suppDto.SessionNbr;
                                        // The upload is written only now, after every check has
                                        // passed; FileMode.Create replaces an existing file with
                                        // the same path.
                                        if (uploadFileInfo != null && lStrCleanAccount.Trim() != "")
                                        {
                                            using (var fileStream = new FileStream(lStrCleanAccount, FileMode.Create))
                                            {
                                                uploadFileInfo.CopyTo(fileStream);
                                            }
                                        }
                                        // The record is updated with the values built above, and
                                        // the activity log follows it with INT_SUBMIT or
                                        // EXT_SUBMIT depending on the user.
                                        _iMcsIrWebProcessingCommandService.updateMcsIrWebProcessDto(lobjMcsIrWebProcessDto);
                                        //Update Activity log records for user.
                                        objActivityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress,
                                                                webContext.IsInternal ? "INT_SUBMIT" : "EXT_SUBMIT",
                                                                lobjMcsIrWebProcessDto.AccountNbr, lobjMcsIrWebProcessDto.FlNbr, lobjMcsIrWebProcessDto.FlExpCcyy,
                                                                lobjMcsIrWebProcessDto.FlExpMm, lobjMcsIrWebProcessDto.SupNbr, lobjMcsIrWebProcessDto.Uid1, lobjMcsIrWebProcessDto.StatusInd, webSessionContext);
                                        // Internal users save comments through
                                        // insertUpdateComments.
                                        if (webSessionContext.IsInternal)
                                        {
                                            insertUpdateComments(mdlSubmit);
                                        }
                                        else
                                        {
                                            // External users have the submitted keys copied onto
                                            // the context first, so the comment insert, made with
                                            // SUB and the vehicle log table, is tied to this
                                            // supplement; the model's comments are then refreshed.
                                            var CommentsList = GetAllExternalUserComment(mdlSubmit);
                                            webSessionContext.FleetNumber = inserFleetNbr;
                                            webSessionContext.FleetExpCcYy = inserFleetExpCcyy;
                                            webSessionContext.FleetExpMm = inserFleetExpMm;
                                            webSessionContext.SupplementNbr = inserSupplementNo;

                                            _iCommentCommandService.insertupdateCommentDto(AppType.IRP, webSessionContext, CommentsList, -1, -1, "SUB", GenServiceLayer.Standard.Util.TransLog.VEHICLE);
                                            setCommentsinModel(mdlSubmit);
                                        }
                                        // The GENWEBP00 message is added to the same collection,
                                        // so it reaches ModelState at the end of this block and
                                        // the Submit view is returned with it.
                                        lobjAppError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP00));
                                        // For external users, a list of still-needed documents is
                                        // built for certain supplement types from the web rows,
                                        // the fleet and the fleet relation documents.
                                        if (!webSessionContext.IsInternal)
                                        {
                                            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(inserAcctNbr, inserFleetExpCcyy, inserFleetNbr, inserSupplementNo, -1, null, inserFleetExpMm, null, false);
                                            FleetDto fleetDto = _iFleetQueryService.getFleet(inserAcctNbr, inserFleetNbr, inserFleetExpCcyy, inserFleetExpMm);
                                            List<string> surCharges = new List<string>();
                                            if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "AAC", "AFL", "RWC", "RNC", "CFN", "CFN"))
                                            {
                                                bool isSigntoryAuthDoc = false;
                                                bool isPowerOfAttorneyDoc = false;
                                                bool isDangerousCaseEntryDoc = false;
                                                bool isCommercialCarryingAuthorityDoc = false;
                                                bool isLessorAuthorizationDoc = false;
                                                bool isHazardousMaterialsDoc = false;
                                                bool isBeaverStateRegistrationDoc = false;
                                                bool isCustomLetterAuthorizationDoc = false;
                                                bool isCarrierOperatingAuthorityDoc = false;
                                                bool isPowerOfAttoneyDoc = false;
                                                // Fleet relation rows are read with the fleet's own
                                                // expiry month; the fleet is used here without a
                                                // null check.
                                                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForFleet(inserAcctNbr, inserFleetNbr, inserFleetExpCcyy, fleetDto.FltExpMonth, "FLT");
                                                if (mcsDocumentRelIrpDtos.Count > 0)
                                                {
                                                    // Each fleet document of type SGN, POA, PBQUE, LAUTH
                                                    // or BSREG whose status is not OUTSTANDING sets its
                                                    // flag; the else-if chain lets a row set at most one
                                                    // flag.
                                                    foreach (var item in mcsDocumentRelIrpDtos)
                                                    {
                                                        McsDocumentDto objMcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(item.DocNbr);
                                                        if (StringUtil.equalsIgnoreCase(item.DocType, "SGN") && !(objMcsDocumentDto.DocStatInd.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING)))
                                                        { isSigntoryAuthDoc = true; }
                                                        else if (StringUtil.equalsIgnoreCase(item.DocType, "POA") && !(objMcsDocumentDto.DocStatInd.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING)))
                                                        { isPowerOfAttorneyDoc = true; }
                                                        else if (StringUtil.equalsIgnoreCase(item.DocType, "PBQUE") && !(objMcsDocumentDto.DocStatInd.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING)))
                                                        { isCommercialCarryingAuthorityDoc = true; }
                                                        else if (StringUtil.equalsIgnoreCase(item.DocType, "LAUTH") && !(objMcsDocumentDto.DocStatInd.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING)))
                                                        { isLessorAuthorizationDoc = true; }
                                                        else if (StringUtil.equalsIgnoreCase(item.DocType, "BSREG") && !(objMcsDocumentDto.DocStatInd.equalsIgnoreCaseOr(Constants.DocumentStatus.OUTSTANDING)))
                                                        { isBeaverStateRegistrationDoc = true; }
                                                    }
                                                }
                                                // Entries are added only when there is at least one
                                                // web row or fleet relation row; base jurisdiction
                                                // ON adds the three codes, while other jurisdictions
                                                // add insurance proof and power of attorney as their
                                                // conditions allow.
                                                if ((mcsIrWebProcessDocDtos.Count > 0) || (mcsDocumentRelIrpDtos.Count > 0))
                                                {
                                                    if (!Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ON"))
                                                    {
                                                        // Insurance proof is skipped in demo mode and for
                                                        // the listed base jurisdictions.
                                                        if (!Constants.IsDemo && !Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "DC", "CT", "AB", "BC"))
                                                        {
                                                            surCharges.Add(AppResources.lblproofofIns);
                                                        }
                                                        // Power of attorney is required only when the fleet
                                                        // has a service provider id above zero.
                                                        if (fleetDto.SrvcProviderId > 0)
                                                        {
                                                            surCharges.Add(AppResources.lblPowerofAttoney);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        surCharges.Add("PBQUE");
                                                        surCharges.Add("LAUTH");
                                                        surCharges.Add("BSREG");
                                                    }
                                                }
                                                // A web row of a given type, or the matching flag
                                                // set from the fleet documents, sets a second flag
                                                // for that document.
                                                foreach (McsIrWebProcessDocDto objMcsIrWebProcessDocDto in mcsIrWebProcessDocDtos)
                                                {
                                                    if (fleetDto != null)
                                                    {
                                                        if (objMcsIrWebProcessDocDto.DocType.equalsIgnoreCase("SGN") || isSigntoryAuthDoc)
                                                        { isDangerousCaseEntryDoc = true; }
                                                        if (fleetDto.SrvcProviderId > 0)
                                                        {
                                                            if (objMcsIrWebProcessDocDto.DocType.equalsIgnoreCase("POA") || isPowerOfAttorneyDoc)
                                                            { isPowerOfAttoneyDoc = true; }
                                                        }
                                                        if (objMcsIrWebProcessDocDto.DocType.equalsIgnoreCase("PBQUE") || isCommercialCarryingAuthorityDoc)
                                                        { isCarrierOperatingAuthorityDoc = true; }
                                                        if (objMcsIrWebProcessDocDto.DocType.equalsIgnoreCase("LAUTH") || isLessorAuthorizationDoc)
                                                        { isCustomLetterAuthorizationDoc = true; }
                                                        if (objMcsIrWebProcessDocDto.DocType.equalsIgnoreCase("BSREG") || isBeaverStateRegistrationDoc)
                                                        { isHazardousMaterialsDoc = true; }
                                                    }
                                                }
                                                // An entry is removed when either of its flags is
                                                // set; List.Remove does nothing when the entry was
                                                // never added.
                                                if (isDangerousCaseEntryDoc || isSigntoryAuthDoc)
                                                { surCharges.Remove(AppResources.lblproofofIns); }
                                                // Power of attorney is removed only for fleets with
                                                // a service provider, matching the condition under
                                                // which it was added.
                                                if (fleetDto.SrvcProviderId > 0)
                                                {
                                                    if (isPowerOfAttoneyDoc || isPowerOfAttorneyDoc)
                                                    { surCharges.Remove(AppResources.lblPowerofAttoney); }
                                                }
                                                if (isCarrierOperatingAuthorityDoc || isCommercialCarryingAuthorityDoc)
                                                { surCharges.Remove("PBQUE"); }
                                                if (isCustomLetterAuthorizationDoc || isLessorAuthorizationDoc)
                                                { surCharges.Remove("LAUTH"); }
                                                if (isHazardousMaterialsDoc || isBeaverStateRegistrationDoc)
                                                { surCharges.Remove("BSREG"); }
                                            }
                                        }
                                        // The success message and any other collected messages go
                                        // to ModelState.
                                        _CoreUtil.setModelErrors(lobjAppError, ModelState);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // No record was found for this user: a second lookup with an empty user id
                        // adds GENWEBP22 when it finds one, and otherwise adds nothing.
                        existingMcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(inserAcctNbr, inserFleetExpCcyy, inserFleetNbr, inserSupplementNo, string.Empty);
                        if (existingMcsIrWebProcessDto != null)
                        {
                            lobjAppError.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP22));
                        }
                    }
                    // Any collected error or message returns the Submit view here, without running
                    // getIsPending or hiding the panels.
                    if (lobjAppError.extractErrors() != null)
                    {
                        _CoreUtil.setModelErrors(lobjAppError, ModelState);
                        return View(DisplayPage.Submit.ToString(), mdlSubmit);
                    }
                    // Reached only with an empty collection, for example when the supplement was
                    // not found or no record exists under any user.
                    getIsPending(mdlSubmit, webSessionContext);
                }
                // The fleet, vehicle and supporting document panels are hidden whenever the submit
                // path ends without an earlier return, whether validation passed or failed.
                mdlSubmit.isdisplayFleetDocPanel = false;
                mdlSubmit.isdisplayVehicleDocPanel = false;
                mdlSubmit.isdisplaySupportingDocPanel = false;

            }
            // The final Submit view is rendered with the model as changed above and with whatever
            // ModelState now holds.
            return View(DisplayPage.Submit.ToString(), mdlSubmit);
        }
        #endregion
    }
}
