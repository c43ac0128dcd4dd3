/*
 * Serves the web processing screen with two actions: a grid data source that pages and sorts
 * submitted supplements, and a submit handler that records a supplement submission. BindGrid reads
 * search keys from the posted form, asks the web processing query service for one block of rows
 * plus a total count, and turns each row into an object array for a jQuery DataTables JSON
 * response. Submit_Proceed copies the posted SubmitVM keys into the shared webContext. It then
 * either finishes a pending item and redirects to a confirmation page, or validates the keys,
 * stores an optional uploaded image, updates the web process record, logs the activity and saves
 * comments before showing the submit view again. Errors are collected in AppErrors objects and
 * copied into ModelState, or into webContext when the action redirects.
 */
using System.Data;
#region EnterpriseClass

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Core.Util;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System;
using System.Collections.Generic;
using System.IO;

#endregion

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        #region InitialMethods

        #region Search Result
        /// <summary>
        /// Returns the web processing search results for the grid
        /// </summary>
        /// <returns></returns>
        /// 
        public ActionResult BindGrid(Utility.Core.Models.JQueryDataTableParamModel param)
        {
            var mdlSubmit = new Utility.Core.Models.WebProcessing.SubmitVM();
            var recordList = new DataSet();
            int accountNo = 0;
            short fleetNo = 0;
            short flExpYear = 0;
            short flExpMonth = 0;
            short supplementNo = -1;
            // The search keys come from the raw posted form rather than from the bound param
            // model, and each is converted to the numeric type the query service expects.
            accountNo = Utility.Standard.Util.StringUtil.ConvertToInt(Request.Form["AccountNo"].ToString() ?? "-1");
            fleetNo = Utility.Standard.Util.StringUtil.ConvertToShort(Request.Form["FleetNo"].ToString() ?? "-1");
            flExpYear = Utility.Standard.Util.StringUtil.ConvertToShort(Request.Form["FleetExpYear"].ToString() ?? "-1");
            flExpMonth = Utility.Standard.Util.StringUtil.ConvertToShort(Request.Form["FleetExpMonth"].ToString() ?? "-1");
            // A blank supplement number becomes -1, for example an empty SupplementNo field gives
            // supplementNo = -1. Any other value goes through ConvertToShort.
            supplementNo = (Utility.Standard.Util.StringUtil.isBlank((string?)Request.Form["SupplementNo"])) ? System.Convert.ToInt16("-1") : Utility.Standard.Util.StringUtil.ConvertToShort((string?)Request.Form["SupplementNo"]);
            var firstName = Request.Form["FirstName"].ToString() ?? "";
            // The service provider id comes from the session-backed webContext, not from the form,
            // so the query result also depends on who is signed in.
            var srvcProviderId = webContext.SrvcProviderCan;
            var sortField = string.Empty;
            var sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.Desc;
            // These column names are handed to the helper together with the DataTables request.
            // The helper returns the chosen sort field and direction through the out parameters.
            var strSortField = new[] { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_MM", "SUP_NBR", "SUP_STAT_IND", "APP_TYPE_IND", "SUBMITTED_DT", "STATUS_IND", "MCS_COMMENT", "SUP_TYPE_IND" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, strSortField, out sortField, out sortDirection);

            // When the helper yields no sort field, the grid falls back to sorting on AccountNbr.
            if (Utility.Standard.Util.StringUtil.isBlank(sortField))
            {
                sortField = "AccountNbr";
            }

            var isSortableDateType = false;

            var recordCount = -1;
            // Paging is in fixed blocks whose size is set by the BLOCK_SIZE setting, not by the
            // page length that DataTables requests.
            var blockSize = System.Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
            // The block number is 1-based and comes from the row offset. With a block size of 25,
            // an iDisplayStart of 50 gives 50 / 25 + 1 = 3, and any offset from 0 to 24 gives
            // block 1.
            var blockNumber = param.iDisplayStart / blockSize + 1;

            // The service returns one block of rows as a DataSet and writes the total number of
            // matching records into recordCount through the ref argument. The code reads only the
            // first table.
            recordList = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDtoList(blockNumber, blockSize, sortField, sortDirection, accountNo, fleetNo, flExpYear, flExpMonth, supplementNo,
                firstName.Trim(), srvcProviderId, ref recordCount);
            for (var j = 0; j < recordList.Tables.Count; j++)
            {
                if (recordList.Tables[0].Rows.Count > 0)
                    mdlSubmit.isDisplayGrid = true;
                else
                    mdlSubmit.isDisplayGrid = false;
            }


            // Each row becomes one object array in the order the grid columns expect. It starts
            // with an empty cell, followed by account, fleet, and a month/year text with the month
            // padded to two digits (month 3 becomes "03/" followed by the year). Next come
            // supplement number, "status - description", carrier type, the formatted submitted
            // date, status, MCS comment, supplement type and expiry year. A status of "INP" is
            // then shown as "A", and the last cell is getZenleVikForUrl applied to
            // "account#fleet#year#month#supplement".
            var valueResult = recordList.Tables[0].AsEnumerable().Select(x => new object[] {"", x.Field<object>("ACCOUNT_NBR"),
                                                        x.Field<object>("FL_NBR"),
                                                     x.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0') + "/" + x.Field<object>("FL_EXP_CCYY")?.ToString(),
                                                     x.Field<object>("SUP_NBR"),x.Field<object>("SUP_STAT_IND")?.ToString() + " - " +
                                                     x.Field<object>("SUP_DESC")?.ToString(),
                                                     x.Field<object>("FL_CARRIER_TYPE_IND"),
                                                     Utility.Standard.Util.StringUtil.DateToString(Utility.Standard.Util.StringUtil.ConvertToDateTime(x.Field<object>("SUBMITTED_DT").ToString())),
                                                     x.Field<object>("STATUS_IND"),
                                                     x.Field<object>("MCS_COMMENT"),
                                                     x.Field<object>("SUP_TYPE_IND"),
                                                      x.Field<object>("FL_EXP_CCYY"), /*12*/
                                                     (x.Field<string>("STATUS_IND") == "INP") ? "A" : x.Field<string>("STATUS_IND"),
                                                     _serviceUtil.getZenleVikForUrl(x.Field<object>("ACCOUNT_NBR").ToString() + "#" + x.Field<object>("FL_NBR").ToString() + "#" +
                                                     x.Field<object>("Fl_EXP_CCYY").ToString() + "#" + x.Field<object>("FL_EXP_MM").ToString() + "#" +
                                                     x.Field<object>("SUP_NBR").ToString())});

            if (isSortableDateType)
                valueResult = valueResult.OrderBy(a => a[12]);

            // DataTables needs the echoed sEcho to match request and response. recordCount is sent
            // as both the total and the filtered count. The final flag is true only when
            // recordCount is above the CLIENT_SIDE_MAX_RECORDS setting, for example 600 against a
            // limit of 500.
            return Json(new Utility.Core.Models.JQueryDataTable<string, int, int, System.Data.EnumerableRowCollection<object[]>, bool>(param.sEcho,
                recordCount,
                recordCount,
                valueResult, (recordCount > System.Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) ? true : false));


        }
        #endregion Search Result

        #endregion InitialMethods

        #region Submit
        /// <summary>
        /// Submit Proceed
        /// </summary>
        /// <param name="mdlSubmit"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult Submit_Proceed(Utility.Core.Models.WebProcessing.SubmitVM mdlSubmit)
        {
            // Clearing ModelState drops binding errors from the posted model, so the view shows
            // only the errors this method adds.
            ModelState.Clear();

            // The session context is built once here and passed to the provider check, the
            // activity log and the comment service further down.
            var sessionContext = webContext.ToSessionContext();
            var appErrors = new Utility.Standard.Util.AppErrors();

            // The posted keys are stored in webContext before any branch runs. The PENDING branch
            // reads SupplementNbr and ExtFleetNumber back from it, so these assignments must come
            // first.
            webContext.AccountName = mdlSubmit.AccountNo.ToString();
            webContext.SupplementNbr = Utility.Standard.Util.StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
            // Both the external and the plain fleet number in webContext get the same converted
            // value.
            webContext.ExtFleetNumber = webContext.FleetNumber =
                                         Utility.Standard.Util.StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
            webContext.FleetExpCcYy = Utility.Standard.Util.StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
            webContext.FleetExpMm = Utility.Standard.Util.StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
            // Only external users go through the service provider check. Internal users skip it
            // and go straight to the common setup below.
            if (!webContext.IsInternal)
            {
                // FleetNbr is a string converted with Convert.ToInt16, so it must hold a number in
                // short range or the conversion throws. A missing fleet number or expiry year is
                // sent as 0.
                appErrors = _webUserUtilityIRP.checkForServiceProvider(mdlSubmit.AccountNo ?? 0,
                    mdlSubmit.FleetNbr != null ? Convert.ToInt16(mdlSubmit.FleetNbr) : (short)0,
                    mdlSubmit.FltExpYear ?? (short)0, sessionContext);
                // A non-null result from extractErrors counts as failure. The submit view is then
                // shown again with the grid hidden and the errors in ModelState, and nothing is
                // written.
                if (appErrors.extractErrors() != null)
                {
                    mdlSubmit.isDisplayGrid = false;
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    bindAllDropDowns(mdlSubmit);
                    var ignoreFieldsList = new List<string>();
                    // The OfficeLoc field is hidden through the view model's visibility
                    // dictionary, keyed by the id that the HTML helper builds for that property.
                    mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = false;
                    return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WebProcessingSubmitMod.ToString(), mdlSubmit);
                }
                else
                {
                    mdlSubmit.isDisplayGrid = true;
                }
            }
            // Drop-downs are bound and OfficeLoc hidden on every path that reaches this point, so
            // each view returned below has its lists filled.
            bindAllDropDowns(mdlSubmit);
            mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = false;

            var mdlerrors = new Utility.Standard.Util.AppErrors();
            var proceed = true;
            // The grid flag is set to true for every later view, whatever the outcome of the
            // submit.
            mdlSubmit.isDisplayGrid = true;
            var activitylog = _activityLog;

            // IrpFunction decides the flow. "PENDING", compared without case, completes an item
            // that already exists. Any other value runs the full validate-and-submit path.
            if (
                Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "PENDING"))
            {
                
                    var webprocessdto = new Utility.Standard.Dto.IRP.McsIrWebProcessDto();
                    // Missing keys default to -1 before the lookups, so an unset value reaches the
                    // query services as -1 rather than null.
                    var irAccountNo = mdlSubmit.AccountNo ?? -1;
                    var irFleetNo = Utility.Standard.Util.StringUtil.ConvertToShort(mdlSubmit.FleetNbr ?? "-1");
                    var irExpYear = mdlSubmit.FltExpYear ?? (short)-1;
                    var irSuppNo = mdlSubmit.SupplementNo ?? (short)-1;
                    // The supplement is loaded with the expiry month from
                    // webContext.ExtFleetExpMm, not from the posted model. The next line then
                    // checks its SuppStateInd.
                    var irSuppDto = _iSupplementQueryService.getSupplement(irAccountNo, irFleetNo, irExpYear,webContext.ExtFleetExpMm, irSuppNo);
                    // The existing web process record is looked up with an empty user id, using
                    // the year and fleet held in webContext. Its service location, image file and
                    // Uid1 are carried into the update and the log entry.
                    var irMcsIrWebDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(irAccountNo,
                        webContext.ExtFleetExpCcYy, webContext.ExtFleetNumber, irSuppNo,string.Empty);
                    // A supplement whose SuppStateInd is "C" (compared without case) cannot be
                    // submitted. That case goes to the else block and returns error IRPWEBP16.
                    if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(irSuppDto.SuppStateInd, "C"))
                    {
                        webprocessdto.AccountNbr = mdlSubmit.AccountNo ?? -1;
                        webprocessdto.FlExpCcyy = webContext.ExtFleetExpCcYy;
                        webprocessdto.FlExpMm = webContext.ExtFleetExpMm;
                        webprocessdto.FlNbr =  webContext.ExtFleetNumber;
                        webprocessdto.SupNbr = webContext.SupplementNbr;
                        // The priority is cleared and the status taken from the posted model, so
                        // this update replaces the stored status with the one chosen on the
                        // screen.
                        webprocessdto.PriorityInd = string.Empty;
                        webprocessdto.StatusInd = mdlSubmit.Status ?? string.Empty;
                        webprocessdto.SrvcLocation = irMcsIrWebDto.SrvcLocation;
                        webprocessdto.SubmittedDt = System.DateTime.Now;
                        webprocessdto.OfficeId = webContext.OfficeId;
                        webprocessdto.LastUpdTs = System.DateTime.Now;
                        webprocessdto.LastUpdUserid = webContext.UserId;
                        // The MCS comment is set to a single space here. The screen comments are
                        // stored separately by insertUpdateComments below.
                        webprocessdto.McsComment = " ";
                        webprocessdto.Imagefile = irMcsIrWebDto.Imagefile;
                        webprocessdto.WorkStationId = webContext.WorkstationId;
                        webprocessdto.SupTypeInd = mdlSubmit.SupplementType;
                        // The supplement's session number is copied into webContext before the
                        // update, logging and comment calls that follow.
                        webContext.SessionNbr = irSuppDto.SessionNbr; 
                        _iMcsIrWebProcessingCommandService.updateMcsIrWebProcessDto(webprocessdto);
                        // The activity is logged as INT_SUBMIT or EXT_SUBMIT depending on whether
                        // the user is internal. It carries the record keys, the Uid1 of the
                        // existing record and the new status.
                        activitylog.addActivityToLog(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId,
                                                          webContext.OfficeId, webContext.WorkstationId,
                                                         webContext.IPAddress, (webContext.IsInternal ? "INT_SUBMIT" : "EXT_SUBMIT"),
                                                          webprocessdto.AccountNbr, Convert.ToInt32(webprocessdto.FlNbr), Convert.ToInt32(webprocessdto.FlExpCcyy), Convert.ToInt32(webprocessdto.FlExpMm),
                                                          Convert.ToInt32(webprocessdto.SupNbr),irMcsIrWebDto.Uid1,
                                                         webprocessdto.StatusInd, sessionContext);

                        insertUpdateComments(mdlSubmit);
                        var mdlFleetdto =
                            _iFleetQueryService.getFleet(irAccountNo, webContext.ExtFleetNumber, webContext.ExtFleetExpCcYy,
                                webContext.ExtFleetExpMm);
                        // A notice email is sent only when the new status is "ACR" or "APR"
                        // (without case) and the fleet record exists with a non-blank email
                        // address. Any errors from sending are added to appErrors.
                        if ((Utility.Standard.Util.StringUtil.equalsIgnoreCase((mdlSubmit.Status), "ACR") ||
                             Utility.Standard.Util.StringUtil.equalsIgnoreCase((mdlSubmit.Status), "APR")) &&
                            (mdlFleetdto != null && Utility.Standard.Util.StringUtil.isNotBlank(mdlFleetdto.EMailID)))
                        {
                            appErrors.addAppErrors(sendWebProcessingEmail(irSuppDto, mdlFleetdto, mdlSubmit.commentsVM1,
                                                                    mdlSubmit.Status));
                        } 
                        
                        // A redirect does not keep ModelState, so the WEBPEN01 message and any
                        // email errors are placed in webContext.AppErrors for the confirmation
                        // page to show.
                        webContext.AppErrors.AddAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("WEBPEN01"), false));
                        webContext.AppErrors.AddAppErrors(appErrors);
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        // Setting IrpFunction to "SUBMIT" means the next call into this method
                        // takes the validate-and-submit path instead of the PENDING path.
                        webContext.IrpFunction = "SUBMIT";
                        // On success the user is redirected through ProcessRequest to the
                        // WebProcessingConfirmAgreePen page.
                        return RedirectToAction("ProcessRequest", ControllerName.ToString(), new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.WebProcessingConfirmAgreePen.ToString() });


                    }
                    else
                    {
                        appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP16));
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WebProcessingSubmitMod.ToString(), mdlSubmit);

                    }
                
                
                
            }
            else
            {
                // A null AccountNo turns into an empty string through ToString, so a missing
                // account counts as blank and adds GEN1226 with the account label. The checks
                // below follow the same pattern for each required key.
                if (Utility.Standard.Util.StringUtil.isBlank((mdlSubmit.AccountNo).ToString()))
                {
                    mdlerrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                           ErrorMessages.GEN1226, new[] { Utility.Standard.Resources.AppResources.lblAccountNo }));
                }
                if (Utility.Standard.Util.StringUtil.isBlank((mdlSubmit.FleetNbr)))
                {
                    mdlerrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                          ErrorMessages.GEN1226, new[] { Utility.Standard.Resources.AppResources.lblFleetNo }));
                }
                if (Utility.Standard.Util.StringUtil.isBlank((mdlSubmit.FltExpYear).ToString()))
                {
                    mdlerrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                           ErrorMessages.GEN1226, new[] { Utility.Standard.Resources.AppResources.lblFleetExpirationYear }));
                }
                if (Utility.Standard.Util.StringUtil.isBlank((mdlSubmit.SupplementNo).ToString()))
                {
                    mdlerrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                            ErrorMessages.GEN1226, new[] { Utility.Standard.Resources.AppResources.lblSupplementNo }));
                }
                // Only a user whose role matches Administrator (without case) must have an office
                // id in webContext. For that role a blank OfficeId adds a GEN1226 error.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.CustomRoles.Administrator, webContext.Role))
                {
                    if (Utility.Standard.Util.StringUtil.isBlank(webContext.OfficeId))
                    {
                        mdlerrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                            ErrorMessages.GEN1226, new[] { Utility.Standard.Resources.AppResources.lblPreferredLoc }));
                    }
                }
                // If any required key is missing, proceed becomes false. The method then skips all
                // service calls and falls through to the final View with the errors in ModelState.
                if (mdlerrors.extractErrors() != null)
                {
                    proceed = false;
                    _CoreUtil.setModelErrors(mdlerrors, this.ModelState);
                }


                if (proceed)
                {

                    var appErrorsPrcsService = new Utility.Standard.Util.AppErrors();
                    var irAccountNo = 0;
                    var irFleetNo = Convert.ToInt16(0);
                    var irExpYear = Convert.ToInt16(0);
                    var irExpMonth = Convert.ToInt16(0);
                    var irSuppNo = Convert.ToInt16(0);
                    var irStatusInd = "";
                    var irSrvcLocation = "";
                    var irPriorityInd = "";
                    var filePath = "";
                    var irMcsComments = "";
                    // Null keys default to -1 before conversion, so the lookups below receive -1
                    // and not an exception. FltExpMm has no default and goes to ConvertToShort as
                    // it stands.
                    irAccountNo = Utility.Standard.Util.StringUtil.ConvertToInt((mdlSubmit.AccountNo ?? -1));
                    irFleetNo = Utility.Standard.Util.StringUtil.ConvertToShort((mdlSubmit.FleetNbr ?? "-1"));
                    irExpYear = Utility.Standard.Util.StringUtil.ConvertToShort((mdlSubmit.FltExpYear ?? (short)-1));
                    irExpMonth = Utility.Standard.Util.StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                    irSuppNo = Utility.Standard.Util.StringUtil.ConvertToShort((mdlSubmit.SupplementNo ?? (short)-1));
                    irStatusInd = mdlSubmit.Status ?? string.Empty;
                    // Internal users pick the service location from the OfficeLoc field. External
                    // users always get the WebUserLocation setting.
                    if (webContext.IsInternal)
                    {
                        irSrvcLocation = mdlSubmit.OfficeLoc ?? string.Empty;
                    }
                    else
                    {
                        irSrvcLocation = Utility.Standard.Util.Constants.UtilSettings.WebUserLocation;
                    }
                    var irUserid = webContext.UserId;
                    irMcsComments = mdlSubmit.Comments ?? string.Empty;
                    var mdlWebprocessingdto = new Utility.Standard.Dto.IRP.McsIrWebProcessDto();
                    Utility.Standard.Dto.IRP.McsIrWebProcessDto mcspendingdto = null;
                    // For the "ADMINISTRATOR" role the user id is replaced with an empty string,
                    // so the first lookup is not made with that user's id.
                    if (webContext.Role == "ADMINISTRATOR")
                    {
                        irUserid = string.Empty;
                    }

                    // The first lookup uses the user id. If it finds nothing, the else block below
                    // repeats the lookup with an empty user id to tell apart a record that does
                    // not exist from one that exists but was not returned for this user.
                    mcspendingdto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(irAccountNo,  irExpYear,  irFleetNo,irSuppNo, irUserid);

                    if (mcspendingdto != null)
                    {
                        if (mcspendingdto != null)
                        {
                            // irPriorityInd is always empty at this point, so a stored record is
                            // rejected with GENWEBP20 when its status is "PEN" and its priority
                            // matches the empty value without case.
                            if (mcspendingdto.StatusInd == "PEN" && (Utility.Standard.Util.StringUtil.equalsIgnoreCase(mcspendingdto.PriorityInd, irPriorityInd)))
                            {
                                appErrorsPrcsService.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                        ErrorMessages.GENWEBP20));
                            }
                            else
                            {
                                // The supplement is loaded with the month from the posted model.
                                // If it is null, nothing in this branch runs, no error is added,
                                // and the method ends through getIsPending.
                                var mdlSupplementdto = _iSupplementQueryService.getSupplement(irAccountNo,irFleetNo,irExpYear,irExpMonth, irSuppNo);
                                if (mdlSupplementdto != null)
                                {
                                    // A supplement whose SuppStateInd is "C" is rejected with
                                    // IRPWEBP16, compared with exact case here.
                                    if (mdlSupplementdto.SuppStateInd == "C")
                                    {
                                        appErrorsPrcsService.addAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP16));
                                    }
                                    else
                                    {
                                       
                                      
                                        // An image upload is optional. When the FileUpload field
                                        // is missing, the existing image path is kept further
                                        // down.
                                        var addedFile = Request.Form.Files["FileUpload"];
                                        var max_uid = 0;

                                        if (addedFile != null)
                                        {
                                            // Path.GetFileName keeps only the name part of the
                                            // client file name, so any folder parts sent by the
                                            // browser are dropped before it is joined to the
                                            // configured image folder.
                                            var uploadPath =
                                                Utility.Standard.Util.Constants.ReportFolderPath.IRP.WebProUserImagePath + Path.GetFileName(addedFile.FileName);

                                            // The full stored path must be 100 characters or
                                            // fewer. A longer path adds GEN1417 but does not stop
                                            // the checks that follow.
                                            if (uploadPath.Length > 100)
                                            {
                                                appErrorsPrcsService.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1417, new[] { Utility.Standard.Resources.AppResources.lblUploadFile }));
                                            }

                                            // A zero-length upload is ignored: filePath stays
                                            // empty, so the record keeps its previous image.
                                            if (addedFile.Length != 0)
                                            {
                                                // Files must be under 4,194,304 bytes. A file of
                                                // exactly that size or larger adds GEN1285 and
                                                // leaves filePath empty.
                                                if (addedFile.Length < 4194304)
                                                {
                                                    // The target folder is created on demand so that the
                                                    // later FileStream call has a place to write.
                                                    if (!System.IO.Directory.Exists(Utility.Standard.Util.Constants.ReportFolderPath.IRP.WebProUserImagePath))
                                                        System.IO.Directory.CreateDirectory(Utility.Standard.Util.Constants.ReportFolderPath.IRP.WebProUserImagePath);
                                                    // filePath is set here, but nothing is written to
                                                    // disk yet. The file is saved only after every check
                                                    // has passed.
                                                    filePath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.WebProUserImagePath + Path.GetFileName(addedFile.FileName);
                                                    string dbfilename = Path.GetFileName(addedFile.FileName);
                                                    mdlWebprocessingdto.Imagefile = filePath;

                                                    if (addedFile != null)
                                                    {
                                                        // The extension is upper-cased and compared with
                                                        // JPG, PDF, JPEG, GIF, BMP and PNG. For example,
                                                        // "scan.Png" passes and "scan.tif" adds IRPWEBP32.
                                                        if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(System.IO.Path.GetExtension(addedFile.FileName).ToUpper(),
                                                                Utility.Standard.Util.Constants.CredentialFileSuffix.JPG.ToUpper(),
                                                                Utility.Standard.Util.Constants.CredentialFileSuffix.PDF.ToUpper(),
                                                                 Utility.Standard.Util.Constants.CredentialFileSuffix.JPEG.ToUpper(),
                                                                 Utility.Standard.Util.Constants.CredentialFileSuffix.GIF.ToUpper(),
                                                                Utility.Standard.Util.Constants.CredentialFileSuffix.BMP.ToUpper(),
                                                                Utility.Standard.Util.Constants.CredentialFileSuffix.PNG.ToUpper())
                                                            )
                                                        {
                                                            appErrorsPrcsService.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP32));

                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    appErrorsPrcsService.addAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1285), true));
                                                }
                                            }
                                        }
                                        // The record to store is built from the converted keys and
                                        // the chosen service location, with the priority left
                                        // empty.
                                        mdlWebprocessingdto.AccountNbr = irAccountNo;
                                        mdlWebprocessingdto.FlNbr = irFleetNo;
                                        mdlWebprocessingdto.FlExpCcyy = irExpYear;
                                        mdlWebprocessingdto.FlExpMm = irExpMonth;
                                        mdlWebprocessingdto.SupNbr = irSuppNo;
                                        mdlWebprocessingdto.SrvcLocation = irSrvcLocation;
                                        mdlWebprocessingdto.PriorityInd = irPriorityInd;
                                        // Comment rule: a non-blank new comment replaces the
                                        // stored one. If the new comment is blank, a status other
                                        // than "PEN" keeps the stored MCS comment, while "PEN"
                                        // clears it.
                                        if (irMcsComments.Trim() != "")
                                        {
                                            mdlWebprocessingdto.McsComment = irMcsComments;
                                        }
                                        else
                                        {
                                            if (irStatusInd != "PEN")
                                            {
                                                mdlWebprocessingdto.McsComment = mcspendingdto.McsComment;
                                            }
                                            else
                                                mdlWebprocessingdto.McsComment = "";
                                        }
                                        mdlWebprocessingdto.OfficeId = webContext.OfficeId;
                                        mdlWebprocessingdto.SubmittedDt = System.DateTime.Now;
                                        mdlWebprocessingdto.WebUserid = webContext.UserId;
                                        mdlWebprocessingdto.StatusInd = irStatusInd;
                                        // Uid1 is set to whatever getMaxUid returns at this
                                        // moment. The same value appears in the activity log entry
                                        // below.
                                        max_uid = _iMcsIrWebProcessingQueryService.getMaxUid();
                                        mdlWebprocessingdto.Uid1 = max_uid;
                                        mdlWebprocessingdto.CreateTs = System.DateTime.Now;
                                        // AppTypeInd is the first character of ApplicationType, so
                                        // ApplicationType must be non-empty or Substring throws.
                                        mdlWebprocessingdto.AppTypeInd = webContext.ApplicationType.Substring(0, 1);
                                        mdlWebprocessingdto.LastUpdTs = System.DateTime.Now;
                                        mdlWebprocessingdto.LastUpdUserid = webContext.UserId;
                                        mdlWebprocessingdto.WorkStationId = webContext.WorkstationId;

                                        // When no new file was accepted, the previous image path
                                        // from the stored record is kept.
                                        if (filePath.Trim() == "")
                                        {
                                            mdlWebprocessingdto.Imagefile = mcspendingdto.Imagefile;
                                        }
                                        //process correct
                                        if (appErrorsPrcsService.extractErrors() == null)
                                        {
                                            // Everything from here on runs only when no error has
                                            // been collected. The supplement's session number is
                                            // copied into webContext for the update, log and
                                            // comment calls.
                                            webContext.SessionNbr = mdlSupplementdto.SessionNbr;
                                            if (addedFile != null && filePath.Trim() != "")
                                            {
                                                // FileMode.Create replaces any existing file of the
                                                // same name in the image folder, so two uploads with
                                                // the same file name share one stored file.
                                                using (var fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
                                                {
                                                    addedFile.CopyTo(fileStream);
                                                }
                                            }
                                            // The record is updated before the activity is logged
                                            // and before comments are saved.
                                            _iMcsIrWebProcessingCommandService.updateMcsIrWebProcessDto(mdlWebprocessingdto);
                                            activitylog.addActivityToLog(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId,
                                                                             webContext.OfficeId, webContext.WorkstationId,
                                                                              webContext.IPAddress, (webContext.IsInternal ? "INT_SUBMIT" : "EXT_SUBMIT"),
                                                                              mdlWebprocessingdto.AccountNbr, Convert.ToInt32(mdlWebprocessingdto.FlNbr), Convert.ToInt32(mdlWebprocessingdto.FlExpCcyy), Convert.ToInt32(mdlWebprocessingdto.FlExpMm),
                                                                              Convert.ToInt32(mdlWebprocessingdto.SupNbr), mdlWebprocessingdto.Uid1,
                                                                              mdlWebprocessingdto.StatusInd, sessionContext);

                                            // Internal users save comments through
                                            // insertUpdateComments. External users have their
                                            // comments gathered, stored with the "SUB" code and
                                            // the VEHICLE transaction log, and then loaded back
                                            // into the model.
                                            if (webContext.IsInternal)
                                            {
                                                insertUpdateComments(mdlSubmit);
                                            }
                                            else
                                            {
                                                var usrcomment = GetAllExternalUserComment(mdlSubmit);
                                                _iCommentCommandService.insertupdateCommentDto(Utility.Standard.Util.AppType.IRP, sessionContext, usrcomment, -1, -1, "SUB", GenServiceLayer.Standard.Util.TransLog.VEHICLE);
                                                setCommentsinModel(mdlSubmit);
                                            }
                                            // The GENWEBP00 message goes into the same collection
                                            // as the errors, so it reaches ModelState through
                                            // setModelErrors.
                                            appErrorsPrcsService.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                                Utility.Standard.Util.Constants.ErrorMessages.GENWEBP00));


                                            // Displaying message for Insurance and Boc when webuser submit application and
                                            // Insurance doesn't available.
                                            if (!webContext.IsInternal)
                                            {
                                                // For external users the uploaded web process
                                                // documents and the fleet are loaded to decide which
                                                // supporting documents are still to be named in a
                                                // message.
                                                var mdlMcsIrWebProcessDocList =
                                                    _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(irAccountNo,
                                                        irExpYear, irFleetNo, irSuppNo, -1, null,
                                                        irExpMonth, null, false);
                                                var mdlFleetdto = _iFleetQueryService.getFleet(irAccountNo, irFleetNo, irExpYear,
                                                                                                  irExpMonth);

                                                var irDocType = new List<string>();
                                                // The document check runs only for supplement types
                                                // "AAC", "AFL", "RWC", "RNC" and "CFN". For any
                                                // other type irDocType stays empty and no message is
                                                // added.
                                                if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(mdlSupplementdto.SuppTypeInd, "AAC", "AFL", "RWC",
                                                        "RNC", "CFN", "CFN"))
                                                {

                                                    // isInsurance and irPOABOC record documents already
                                                    // on file for the fleet. isBOC and irPOIInsurance
                                                    // record documents found among the web uploads.
                                                    var isInsurance = false;
                                                    var isBOC = false;
                                                    var irPOIInsurance = false;
                                                    var irPOABOC = false;

                                                    // mdlFleetdto.FltExpMonth is read here, so this path
                                                    // needs the fleet record to exist.
                                                    var mdlMcsDocumentRelIrpDtoList =
                                                        _iDocumentQueryService.getMcsDocumentRelIrpDtoListForFleet(irAccountNo, irFleetNo, irExpYear, mdlFleetdto.FltExpMonth, 
                                                            "FLT");
                                                    if (mdlMcsDocumentRelIrpDtoList.Count > 0)
                                                    {
                                                        foreach (var mdlMcsDocumentRelIrpDto in mdlMcsDocumentRelIrpDtoList)
                                                        {
                                                            var docDto = _iDocumentQueryService.getMcsDocumentDto(mdlMcsDocumentRelIrpDto.DocNbr);
                                                            // A related "SGN" document, or a "POA" document when
                                                            // BaseJuris is not "ID", counts as present unless
                                                            // its status is OUTSTANDING.
                                                            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(mdlMcsDocumentRelIrpDto.DocType, "SGN") && !Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(docDto.DocStatInd, DocumentStatus.OUTSTANDING))
                                                            {
                                                                isInsurance = true;
                                                            }
                                                            else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(mdlMcsDocumentRelIrpDto.DocType, "POA") && !Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(docDto.DocStatInd, DocumentStatus.OUTSTANDING) && !Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ID"))
                                                            {
                                                                irPOABOC = true;
                                                            }

                                                        }
                                                    }
                                                    // The labels are added only when at least one web
                                                    // upload or related document exists. With both lists
                                                    // empty, irDocType stays empty and no message is
                                                    // shown.
                                                    if (mdlMcsIrWebProcessDocList.Count > 0 || mdlMcsDocumentRelIrpDtoList.Count > 0)
                                                    {
                                                        // The proof-of-insurance label is skipped in demo
                                                        // mode and for the jurisdictions ID, DC, CT, AB and
                                                        // BC.
                                                        if (!Utility.Standard.Util.Constants.IsDemo)
                                                            if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Utility.Standard.Util.Constants.UtilSettings.BaseJuris,
                                                                "ID", "DC",
                                                                "CT", "AB",
                                                                "BC"))
                                                            {
                                                                irDocType.Add(Utility.Standard.Resources.AppResources.lblproofofIns);

                                                            }
                                                        // The power-of-attorney label is added only for
                                                        // fleets with a service provider id above zero, and
                                                        // never when BaseJuris is "ID".
                                                        if (mdlFleetdto.SrvcProviderId>0)
                                                            if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ID"))
                                                            {
                                                                irDocType.Add(Utility.Standard.Resources.AppResources.lblPowerofAttoney);
                                                            }
                                                    }
                                                    // Each web upload is checked again, but only while
                                                    // the fleet record exists. An "SGN" upload or a
                                                    // related SGN sets isBOC, and with a service
                                                    // provider a "POA" upload or a related POA sets
                                                    // irPOIInsurance.
                                                    foreach (var mdlMcsIrWebProcessDocDto in mdlMcsIrWebProcessDocList)
                                                    {
                                                        if (mdlFleetdto != null)
                                                        {
                                                            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(mdlMcsIrWebProcessDocDto.DocType, "SGN") | isInsurance)
                                                            {
                                                                isBOC = true;
                                                            }
                                                            if (mdlFleetdto.SrvcProviderId>0)
                                                                {
                                                                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(mdlMcsIrWebProcessDocDto.DocType, "POA") | irPOABOC)
                                                                    {
                                                                        irPOIInsurance = true;
                                                                    }
                                                                }
                                                        }
                                                    }
                                                    // List.Remove does nothing if the label was never
                                                    // added, so these removals are safe whichever labels
                                                    // are in the list.
                                                    if (isBOC | isInsurance)
                                                    {
                                                        irDocType.Remove((Utility.Standard.Resources.AppResources.lblproofofIns));
                                                    }
                                                    // For example, a fleet with a service provider and a
                                                    // POA upload but no SGN document ends with only the
                                                    // proof-of-insurance label in the list.
                                                    if (mdlFleetdto.SrvcProviderId>0)
                                                        {
                                                            if (irPOIInsurance | irPOABOC)
                                                            {
                                                                irDocType.Remove((Utility.Standard.Resources.AppResources.lblPowerofAttoney));
                                                            }
                                                        }

                                                }
                                                if (irDocType.Count > 0)
                                                {
                                                    // The labels still in the list are joined with ", "
                                                    // and placed into the IRPWEBP37 message, for example
                                                    // "<proof label>, <attorney label>". The message is
                                                    // added with a false flag.
                                                    appErrorsPrcsService.addAppError(new Utility.Standard.Util.AppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP37),
                                                                     (Utility.Standard.Util.StringUtil.join((irDocType.ToArray()), ", "))), false));
                                                }

                                            }

                                            // The success message and any document notice are
                                            // copied to ModelState here. The check below copies
                                            // them again if extractErrors reports content.
                                            _CoreUtil.setModelErrors(appErrorsPrcsService, this.ModelState);

                                        }



                                    }

                                }
                            }
                            
                        }
                    }
                    else
                    {
                        // A repeat lookup with an empty user id finds records that the first
                        // lookup did not return. Finding one adds GENWEBP22. Finding none adds
                        // nothing, and the method goes on to getIsPending.
                        mcspendingdto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(irAccountNo, irExpYear, irFleetNo, irSuppNo, string.Empty);

                        if (mcspendingdto != null)
                        {

                            appErrorsPrcsService.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP22));
                        }
                    }
                    // If anything was collected, including the success message when extractErrors
                    // counts it, the submit view is returned with ModelState filled.
                    if (appErrorsPrcsService.extractErrors() != null)
                    {
                        _CoreUtil.setModelErrors(appErrorsPrcsService, this.ModelState);
                        return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WebProcessingSubmitMod.ToString(), mdlSubmit);
                    }
                    else
                    {
                        // With nothing collected, getIsPending updates the model before the final
                        // View is returned.
                        getIsPending(mdlSubmit);
                    }

                }
                // Both the failed-validation path and the getIsPending path end here on the same
                // submit view.
                return View(Utility.Standard.Util.ControllerConstants.DisplayPage.WebProcessingSubmitMod.ToString(), mdlSubmit);
            }
        }
        #endregion Submit

       
    }
}
