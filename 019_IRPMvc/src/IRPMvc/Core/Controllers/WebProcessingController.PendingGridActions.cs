/*
 * Turns the pending web-processing query results into grid rows and handles the grid's row
 * actions: opening a submission, completing a post-payment, reassigning service locations,
 * assigning a user and refreshing. GridWIP, GridSelect and SubmitGridSelect decrypt the posted
 * grid_argument, split it on '#' and copy the account, fleet, expiry and supplement values into
 * webContext before redirecting, so the next page reads the submission from that shared context
 * rather than from the request. Reassignment takes two steps: GridReAssign_Proceed checks the
 * selection and opens the modal, then GridReAssign_UpdateLocation writes the chosen location
 * through UpdateLocation. Messages reach the page through _CoreUtil.setModelErrors and ModelState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPMvc.Core.Controllers;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc;
using System.Linq.Expressions;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Controller for WebProcessing
    /// </summary>
    public partial class WebProcessingController : BaseController
    {
        #region gridview events

        /// <summary>
        /// Used to get main grid.
        /// </summary>
        /// <param name="dt">dt.</param>
        /// <returns>List</returns>
        public List<string[]> GetResultofData(DataSet dt)
        {
            // Builds one string array for each row of the first table. Each row also makes
            // document, vehicle-supplement, per-VIN and notification lookups, so the number of
            // service calls grows with the row count.
            List<string[]> listdata = new List<string[]>();

            int rowCount = dt.Tables[0].Columns.Count;
            int count = dt.Tables[0].Rows.Count;

            for (int i = 0; i < count; i++)
            {
                // "YES" when at least one document row exists for the submission. This is the same
                // query as the upload's duplicate check, but with an empty document name.
                string noOfDocs = "NO";
                // These casts unbox the DataRow values directly, so the key columns must hold
                // exactly Int32 or Int16 values. Any other stored type, or DBNull, throws
                // InvalidCastException.
                List<McsIrWebProcessDocDto> docs = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos((int)dt.Tables[0].Rows[i]["ACCOUNT_NBR"], (short)dt.Tables[0].Rows[i]["FL_EXP_CCYY"], (short)dt.Tables[0].Rows[i]["FL_NBR"], (short)dt.Tables[0].Rows[i]["SUP_NBR"], -1, string.Empty, (short)dt.Tables[0].Rows[i]["FL_EXP_MM"], string.Empty, false);
                if (docs.Count > 0)
                { noOfDocs = "YES"; }

                string noOfVinOverRide = "NO";

                // Keeps only the supplement vehicles whose VINOverrideF is exactly "Y". The
                // comparison is case-sensitive.
                List<VehicleSupplementDto> vehicleSuppColl = _iVehicleQueryService.getVehicleSupplementFor((int)dt.Tables[0].Rows[i]["ACCOUNT_NBR"], (short)dt.Tables[0].Rows[i]["FL_NBR"], (short)dt.Tables[0].Rows[i]["FL_EXP_CCYY"], (short)dt.Tables[0].Rows[i]["FL_EXP_MM"], (short)dt.Tables[0].Rows[i]["SUP_NBR"]).ToList().Where(a => (a.VINOverrideF == "Y")).ToList();
                string strvinlist = "";
                if (vehicleSuppColl.Count > 0)
                {
                    // Joins the override VINs with commas and adds no trailing comma, so three
                    // vehicles give "VIN1,VIN2,VIN3". Each VIN costs its own fetchVehicleDetails
                    // call.
                    for (int ii = 0; ii < vehicleSuppColl.Count; ii++)
                    {
                        if (vehicleSuppColl.Count - 1 == ii)
                        {
                            strvinlist = strvinlist + _iVehicleQueryService.fetchVehicleDetails(vehicleSuppColl[ii].VehID, vehicleSuppColl[ii].SeqNo).VIN;

                        }
                        else
                        {
                            strvinlist = strvinlist + _iVehicleQueryService.fetchVehicleDetails(vehicleSuppColl[ii].VehID, vehicleSuppColl[ii].SeqNo).VIN + ",";
                        }
                    }
                    noOfVinOverRide = "YES";
                }

                // The pay status is matched trimmed and ignoring case, but the untrimmed original
                // is kept as the prefix. For example, "v" becomes "v - " plus the card-paid label
                // and is upper-cased below. Unknown codes pass through alone, and a blank or
                // DBNull value gives an empty string.
                string payAbbrHgr = dt.Tables[0].Rows[i]["PAY_STAT_IND"].ToString();
                string payCode = string.Empty;
                if (StringUtil.isNotBlank(payAbbrHgr))
                {
                    if (StringUtil.equalsIgnoreCase(payAbbrHgr.Trim(), "W"))
                        payCode = payAbbrHgr + " - " + AppResources.lblWebPayStarted;
                    else if (StringUtil.equalsIgnoreCase(payAbbrHgr.Trim(), "V"))
                        payCode = payAbbrHgr + " - " + AppResources.lblCCPaid;
                    else if (StringUtil.equalsIgnoreCase(payAbbrHgr.Trim(), "P"))
                        payCode = payAbbrHgr + " - " + AppResources.lblPaid;
                    else if (StringUtil.equalsIgnoreCase(payAbbrHgr.Trim(), "D"))
                        payCode = payAbbrHgr + " - " + AppResources.lblCCUnpaid;
                    else if (StringUtil.equalsIgnoreCase(payAbbrHgr.Trim(), "U"))
                        payCode = payAbbrHgr + " - " + AppResources.lblCCCancelled;
                    else
                        payCode = payAbbrHgr;
                }
                // Upper-cases the whole text, resource labels included.
                payCode = payCode.ToUpper();

                // Column order the grid depends on: a "False" selection flag first, then WIP,
                // account, fleet, month, year and the rest. Without supplement locking the row has
                // 24 entries. With it, two activity columns go in after the VIN list, which makes
                // 26 and moves the last three positions along by two.
                List<string> dataofresult = new List<string>();
                dataofresult.Add("False");
                dataofresult.Add(dt.Tables[0].Rows[i]["WIP"] + string.Empty);
                dataofresult.Add(dt.Tables[0].Rows[i]["ACCOUNT_NBR"] + string.Empty);
                int extFleetNbroint = Convert.ToInt32(dt.Tables[0].Rows[i]["FL_NBR"] + string.Empty);
                // Pads to three digits, so fleet 2 becomes "002".
                dataofresult.Add(extFleetNbroint.ToString("000"));
                int extExpMMint = Convert.ToInt32(dt.Tables[0].Rows[i]["FL_EXP_MM"] + string.Empty);
                // Pads to two digits, so month 6 becomes "06". The year is added unpadded.
                dataofresult.Add(extExpMMint.ToString("00"));
                dataofresult.Add(dt.Tables[0].Rows[i]["FL_EXP_CCYY"] + string.Empty);
                dataofresult.Add(dt.Tables[0].Rows[i]["FL_CARRIER_TYPE_IND"] + string.Empty);
                dataofresult.Add(dt.Tables[0].Rows[i]["REGISTRANT_NAME"] + string.Empty);
                dataofresult.Add(dt.Tables[0].Rows[i]["FL_DBA_NAME"] + string.Empty);
                int supNbr = StringUtil.ConvertToInt(dt.Tables[0].Rows[i]["SUP_NBR"] + string.Empty);
                // Pads to three digits, so supplement 1 becomes "001".
                dataofresult.Add(supNbr.ToString("000"));
                dataofresult.Add(dt.Tables[0].Rows[i]["SUP_TYPE_IND"] + string.Empty);
                // Shows the code-table description for SUPPSTS in the user's preferred language
                // instead of the raw status code.
                dataofresult.Add(_iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", dt.Tables[0].Rows[i]["SUP_STAT_IND"].ToString(), webContext.UserLanguagePref) + string.Empty);
                dataofresult.Add(payCode);
                // SUBMITTED_DT must hold a non-null DateTime for this cast. It is formatted with
                // Constants.FullDateFormat.
                dataofresult.Add(((DateTime)dt.Tables[0].Rows[i]["SUBMITTED_DT"]).ToString(Constants.FullDateFormat) + string.Empty);
                dataofresult.Add(dt.Tables[0].Rows[i]["STATUS_IND"] + string.Empty);
                dataofresult.Add(noOfDocs);
                dataofresult.Add(noOfVinOverRide);
                dataofresult.Add(dt.Tables[0].Rows[i]["ASSIGNEE_USERID"] + string.Empty);
                dataofresult.Add(dt.Tables[0].Rows[i]["CREATE_USERID"] + string.Empty);
                // The row key joins account, fleet, month, year, supplement, pay status and WIP
                // with '#' in that order, month before year, and passes the result through
                // getZenleVikForUrl.
                dataofresult.Add(_serviceUtil.getZenleVikForUrl(dt.Tables[0].Rows[i]["ACCOUNT_NBR"] + "#" + dt.Tables[0].Rows[i]["FL_NBR"] + "#" + dt.Tables[0].Rows[i]["FL_EXP_MM"] + "#" + dt.Tables[0].Rows[i]["FL_EXP_CCYY"] + "#" + dt.Tables[0].Rows[i]["SUP_NBR"] + "#" + dt.Tables[0].Rows[i]["PAY_STAT_IND"] + "#" + dt.Tables[0].Rows[i]["WIP"]));
                dataofresult.Add(strvinlist);

                if (Constants.isSupplementlockingAllowed)
                {
                    // DBNull.ToString() returns an empty string, so a null activity user or
                    // timestamp leaves an empty cell. A present timestamp is formatted with
                    // StringUtil.DateTimeToString.
                    dataofresult.Add(StringUtil.isNotBlank(dt.Tables[0].Rows[i]["LAST_ACTIVITY_USERID"].ToString()) ? dt.Tables[0].Rows[i]["LAST_ACTIVITY_USERID"].ToString() : string.Empty);
                    dataofresult.Add(StringUtil.isNotBlank(dt.Tables[0].Rows[i]["LAST_ACTIVITY_TS"].ToString()) ? StringUtil.DateTimeToString((DateTime)dt.Tables[0].Rows[i]["LAST_ACTIVITY_TS"]) : string.Empty);
                }

                dataofresult.Add(dt.Tables[0].Rows[i]["SRVC_LOCATION"] + string.Empty);
                // Zero-based position within this result set, not a database key.
                dataofresult.Add(i.ToString());

                List<McsIrRwcNotificationDto> lstMcsIrRwcNotificationDto = _mcsIrRwcNotificationDao.getMcsIrRwcNotificationDtoBySupplement((int)dt.Tables[0].Rows[i]["ACCOUNT_NBR"], (short)dt.Tables[0].Rows[i]["FL_NBR"], (short)dt.Tables[0].Rows[i]["FL_EXP_CCYY"], (short)dt.Tables[0].Rows[i]["FL_EXP_MM"], (short)dt.Tables[0].Rows[i]["SUP_NBR"], null);
                // Only the number of notification rows for the supplement goes into the grid.
                dataofresult.Add(lstMcsIrRwcNotificationDto.Count().ToString());

                listdata.Add(dataofresult.ToArray());
            }
            return listdata;
        }


        /// <summary>
        /// Used to Select gridview record.
        /// </summary>
        /// <param name="mdlPending">model view</param>
        /// <returns>View</returns>
        [NonAction]
        public ActionResult GridWIP(PendingVM mdlPending)
        {
            // Clears the posted model state first so that earlier validation messages do not carry
            // into this result.
            ModelState.Clear();
            bindPendingDropDowns(mdlPending);
            SessionContext sessCtx = webContext.ToSessionContext();
            AppErrors errs = new AppErrors();
            ActionResult actionResult = null;

            // The decrypted argument is read by position: 0 account, 1 fleet, 2 month, 3 year, 4
            // supplement, 5 service location, 6 action. With fewer than seven fields the index
            // access throws. Convert.ToInt32 and Convert.ToInt16 throw FormatException on
            // non-numeric text.
            string encCredArgmnts = _serviceUtil.getCelticDecryptionForUrl(this.Request.Form["grid_argument"]);
            string[] arrCredArgmnts = encCredArgmnts.Split('#');

            int acctNbr = Convert.ToInt32(arrCredArgmnts[0].ToString());
            short fleetNbr = Convert.ToInt16(arrCredArgmnts[1].ToString());
            short yearExp = Convert.ToInt16(arrCredArgmnts[3].ToString());
            short mmExp = Convert.ToInt16(arrCredArgmnts[2].ToString());
            short supNbr = Convert.ToInt16(arrCredArgmnts[4]);
            string srvcloc = arrCredArgmnts[5];

            // Puts the submission key into webContext, where the redirected pages read it.
            webContext.AccountNumber = acctNbr;
            webContext.ExtFleetNumber = fleetNbr;
            webContext.ExtFleetExpCcYy = yearExp;
            webContext.ExtFleetExpMm = mmExp;
            webContext.SupplementNbr = supNbr;

            #region mass print
            // Only an exact, case-sensitive "Post-Payment" takes the post-payment path. Any other
            // value goes to the WIP page.
            if (arrCredArgmnts[6].Equals("Post-Payment"))
            {
                List<string> credential = new List<string>();
                bool errored = false;
                // The supplement's invoice number leads to the cart, and CompletePostPayment needs
                // the cart's id. It fills credential with the files merged below and sets errored,
                // both by ref.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(acctNbr, fleetNbr, yearExp, mmExp, supNbr);
                MvCartInvPayDto cartInvPayDto = _iCartQueryService.getMvCartInvPayDtobyInvId(supplementDto.InvoiceNbrInd);
                errs.addAppErrors(_iIRPUICPaymentCommandService.CompletePostPayment(supplementDto.AccountNbr, cartInvPayDto.CartId, webContext.ToSessionContext(), ref credential, ref errored));
                mdlPending.isDisplayGrid = true;
                if (credential != null && credential.Count > 0)
                {
                    // Merges all returned credential PDFs into one file. Its name is
                    // "Credential_", the session account number and an MM.dd.yyyy.HH.mm.ss
                    // timestamp. ShowOrPrintReport returns the report path, which is put in
                    // ViewBag.JavaScript.
                    string mergeReportPath = Constants.AppUtil.mergePdfFiles(credential, Constants.IrpSettings.MergeFilePath, "Credential_" + sessCtx.AccountNumber + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".pdf", false);
                    string reportPath = null;
                    errs.addAppErrors(_CoreUtil.ShowOrPrintReport(mergeReportPath, AppResources.hdrCredentialAssignmentDetails, "D", Constants.UtilSettings.AppUrl, out reportPath, webContext, null), false);
                    ViewBag.JavaScript = reportPath;
                }
                // Marks the context as a dashboard post-payment, then redirects to the encrypted
                // page key.
                webContext.IsPostPaymentFromDashBoard = true;
                actionResult = _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted(@"GoToEntPostPayFromWebPending"), "IRP", false, false);
            }
            #endregion
            else
            {
                // Sets the IRP function before the redirect so that the WIP page runs in web-WIP
                // mode.
                webContext.IrpFunction = "WEB_WIP";
                actionResult = RedirectToAction(DisplayPage.ProcessRequest.ToString(), DisplayPage.WIP.ToString(), new { displayPage = DisplayPage.WIP.ToString() });
            }
            // Copies the messages to ModelState only when extractMessages finds some.
            if ((errs.extractMessages()) != null)
            {
                _CoreUtil.setModelErrors(errs, this.ModelState);
            }
            return actionResult;
        }

        /// <summary>
        /// Used to Select and navigate.
        /// </summary>
        /// <param name="mdlSubmit">SubmitVM model.</param>
        /// <returns>View</returns>
        [NonAction]
        public ActionResult GridWIPSubmit(SubmitVM mdlSubmit)
        {
            // The posted model is not read. This only sets the function and redirects with the
            // credential-assignment page as the id.
            webContext.IrpFunction = "WEB_WIP";
            return RedirectToAction(DisplayPage.ProcessRequest.ToString(), DisplayPage.WIP.ToString(), new { id = DisplayPage._567CredentialAssignment.ToString() });
        }

        /// <summary>
        /// Used to Select gridview record.
        /// </summary>
        /// <param name="mdlPending">mdlPending</param>
        /// <returns>View</returns>
        [NonAction]
        public ActionResult GridSelect(PendingVM mdlPending)
        {
            AppErrors appErrors = new AppErrors();
            // Uses the same positional layout as GridWIP for the first five fields, with month at
            // index 2 and year at index 3.
            string encCredentials1 = _serviceUtil.getCelticDecryptionForUrl(this.Request.Form["grid_argument"]);
            string[] arrCredentials1 = encCredentials1.Split('#');

            int acctNbr = StringUtil.ConvertToInt(arrCredentials1[0].ToString());
            short fleetNbr = StringUtil.ConvertToShort(arrCredentials1[1].ToString());
            short extFleetExpCCYY = StringUtil.ConvertToShort(arrCredentials1[3].ToString());
            short extFleetExpMM = StringUtil.ConvertToShort(arrCredentials1[2].ToString());
            short supNbr = StringUtil.ConvertToShort(arrCredentials1[4]);

            webContext.AccountNumber = StringUtil.ConvertToInt(acctNbr);
            webContext.SupplementNbr = StringUtil.ConvertToShort(supNbr);
            webContext.ExtFleetNumber = StringUtil.ConvertToShort(fleetNbr);
            webContext.ExtFleetExpCcYy = StringUtil.ConvertToShort(extFleetExpCCYY);
            webContext.ExtFleetExpMm = StringUtil.ConvertToShort(extFleetExpMM);

            // Looks up the supplement status and keeps it in the context next to the key for the
            // page that opens next.
            string suppStatus = _iMcsIrWebProcessingQueryService.getSupplementForPending(acctNbr, extFleetExpCCYY, fleetNbr, Convert.ToInt32(supNbr));
            webContext.SupplementStatus = suppStatus;

            string return_param = string.Empty;
            // Encrypted "fromPending" marker that is passed on the redirect as QueryString.
            return_param = _serviceUtil.getCelticEncrypted("fromPending");
            string cmvFleetType = mdlPending.CMVFleetType == null ? string.Empty : mdlPending.CMVFleetType.Trim();
            string IsAssignedToMe = mdlPending.IsAssignedToMe ? "Y" : "N";
            // Saves the search filters in TempData for the next request as ten '#'-joined fields:
            // status, supplement type, office, account, legal name, from date, to date, CMV fleet
            // type (trimmed, empty when null), supplement status, and "Y" or "N" for
            // assigned-to-me.
            TempData["searchParameters"] = mdlPending.Status + "#" + mdlPending.supplementType + "#" + mdlPending.OfficeLoc + "#" + mdlPending.AccountNo + "#" + mdlPending.LegalName
                                            + "#" + mdlPending.FrmDate + "#" + mdlPending.ToDate + "#"  + cmvFleetType + "#" + mdlPending.SupplementStatus + "#" + IsAssignedToMe;
            // The submission's page under the names ProcessRequest and the page's setDefaultPage read (displayPage, QueryString).
            return RedirectToAction(DisplayPage.ProcessRequest.ToString(), DisplayPage.WebProcessing.ToString(), new { displayPage = DisplayPage._160WebPendingAssignmentList.ToString(), QueryString = return_param });
        }

        /// <summary>
        /// Gridview ReAssign record.
        /// </summary>
        /// <param name="mdlPending">mdlPending</param>
        /// <returns>View</returns>
        [NonAction]
        public ActionResult GridReAssign_Proceed(PendingVM mdlPending)
        {
            AppErrors appErrors = new AppErrors();
            string address = string.Empty;
            DataSet dt = new DataSet();
            List<string> locList = new List<string>();
            // When no rows are posted, every check is skipped and the page just reloads its
            // defaults.
            if (mdlPending.PendingVMs != null && mdlPending.PendingVMs.Count > 0)
            {
                List<PendingVM> model = mdlPending.PendingVMs;
                model = model.Where(a => a.isSelected == true).ToList();
                if (model.Count > 0)
                {
                    // Every selected row must have status "PEN". A single row with any other
                    // status rejects the whole selection with WEBPEN07, and no location is loaded.
                    List<PendingVM> modelCount = model.Where(a => a.Status == "PEN").ToList();
                    if (model.Count != modelCount.Count)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("WEBPEN07"));
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                    else
                    {
                        foreach (PendingVM m in model)
                        {
                            int acctNbr = StringUtil.ConvertToInt(m.AccountNo);
                            short fleetNbr = StringUtil.ConvertToShort(m.FleetNbr);
                            short fltExpMm = StringUtil.ConvertToShort(m.FltExpMm);
                            short fltExpYear = StringUtil.ConvertToShort(m.FltExpYear);
                            short supNo = StringUtil.ConvertToShort(m.SupplementNo);

                            // Only the first row of each location result is used. The address and
                            // ReassignOfficeLoc are overwritten on each pass, so after the loop
                            // they hold the last submission's values. The address layout is
                            // "LOC_NAME #LOC_ID", a newline, "ADDRESS CITY", a newline, JUR, a
                            // newline, POST_CD.
                            dt = _iMcsIrWebProcessingQueryService.getLocationData(acctNbr, fleetNbr, fltExpMm, fltExpYear, supNo);
                            if (dt.Tables[0].Rows.Count > 0)
                            {
                                address = dt.Tables[0].Rows[0]["LOC_NAME"] + " #" + dt.Tables[0].Rows[0]["LOC_ID"] + " \n" + dt.Tables[0].Rows[0]["ADDRESS"] + " " + dt.Tables[0].Rows[0]["CITY"] + " \n" + dt.Tables[0].Rows[0]["JUR"] + " \n" + dt.Tables[0].Rows[0]["POST_CD"];
                                locList.Add(dt.Tables[0].Rows[0]["LOC_NAME"].ToString());
                                mdlPending.ReassignOfficeLoc = dt.Tables[0].Rows[0]["LOC_ID"].ToString();
                            }
                        }
                    }
                }
                else
                {
                    // Posted rows exist but none is selected.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("WEBPEN04"));
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }

                if (locList.Count() > 0)
                {
                    // Only internal users may reassign, and only with role ADMIN (ignoring case)
                    // or when their LocId matches the location taken from the last selected row.
                    // Everyone else gets WEBPEN08.
                    if (webContext.IsInternal && (StringUtil.equalsIgnoreCaseOr(webContext.Role, "ADMIN") || StringUtil.equalsIgnoreCase(webContext.LocId, mdlPending.ReassignOfficeLoc)))
                    {
                        // All selected submissions must share one LOC_NAME, compared by name and
                        // exactly. For example, names A, A and B give 2 matches out of 3, so
                        // WEBPEN05 is shown and the method returns before setDefaultPagePending.
                        if (locList.Count() == locList.Where(o => o == locList[0]).Count())
                        {
                            mdlPending.DisplayAddress = address;
                            mdlPending.isDisplayReassignModal = true;
                        }
                        else
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("WEBPEN05"));
                            _CoreUtil.setModelErrors(appErrors, this.ModelState);
                            return View(DisplayPage._1712WebPendingSubmittedList.ToString(), mdlPending);
                        }
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("WEBPEN08"));
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                }
            }
            // Every other path reloads the page defaults, including paths that added errors.
            mdlPending = setDefaultPagePending(mdlPending);

            return View(DisplayPage._1712WebPendingSubmittedList.ToString(), mdlPending);
        }

        
        /// <summary>
        /// Gridview update record.
        /// </summary>
        /// <param name="model">model view.</param>
        /// <returns>View</returns>
        private ActionResult GridReAssign_UpdateLocation(PendingVM model)
        {
            // Clearing first means only the messages that UpdateLocation adds reach the rebuilt
            // page. The posted model is then replaced by a fresh PendingVM.
            ModelState.Clear();
            ActionResult actionResult = null;

            UpdateLocation(model);

            model = new PendingVM();
            model = setDefaultPagePending(model);

            actionResult = View(DisplayPage._1712WebPendingSubmittedList.ToString(), model);

            return actionResult;
        }

        /// <summary>
        /// Update Location
        /// </summary>
        /// <param name="model">PendingVM model.</param>
        public void UpdateLocation(PendingVM model)
        {
            AppErrors appErrorsObj = new AppErrors();
            List<PendingVM> updateModel = model.PendingVMs;
            // Only rows ticked in the grid are updated.
            updateModel = updateModel.Where(a => a.isSelected == true).ToList();
            bool flag = false;
            try
            {
                foreach (PendingVM updateMdlObj in updateModel)
                {
                    // When no target location is posted, nothing is updated and no message is
                    // added.
                    if (model.ReassignOfficeLoc != null)
                    {
                        // A row already at the target location stops the loop with WEBPEN09. Rows
                        // earlier in the loop have already been sent for update, and because flag
                        // is set, WEBPEN06 is added as well. For example, rows at X and Y with
                        // target Y update the first and stop at the second.
                        if (updateMdlObj.OfficeLoc == model.ReassignOfficeLoc)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("WEBPEN09"));
                            _CoreUtil.setModelErrors(appErrors, this.ModelState);
                            break;
                        }
                        // The DTO carries only the key fields, the new location and the update
                        // audit values.
                        McsIrWebProcessDto mcsIrWebProcessDto = new McsIrWebProcessDto();
                        mcsIrWebProcessDto.AccountNbr = StringUtil.ConvertToInt(updateMdlObj.AccountNo);
                        mcsIrWebProcessDto.FlNbr = StringUtil.ConvertToShort(updateMdlObj.FleetNbr);
                        mcsIrWebProcessDto.FlExpMm = StringUtil.ConvertToShort(updateMdlObj.FltExpMm);
                        mcsIrWebProcessDto.FlExpCcyy = StringUtil.ConvertToShort(updateMdlObj.FltExpYear);
                        mcsIrWebProcessDto.SupNbr = StringUtil.ConvertToShort(updateMdlObj.SupplementNo);
                        mcsIrWebProcessDto.SrvcLocation = model.ReassignOfficeLoc;
                        mcsIrWebProcessDto.LastUpdTs = DateTime.Now;
                        mcsIrWebProcessDto.LastUpdUserid = webContext.UserId;
                        _iMcsIrWebProcessingCommandService.updateLocationInMcsIrWebProcessDto(mcsIrWebProcessDto);
                        flag = true;
                    }
                }
                // The success message is added once when at least one row was sent for update.
                if (flag)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("WEBPEN06"));
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged as fatal, and the user sees a single generic model error
                // in place of the exception text.
                logger.fatal("Exception in WebProcessingController.UpdateLocation(): " + ex.Message, ex);
                this.ModelState.AddModelError(string.Empty, "Unable to update the service location.");
            }
            logger.debug("Exiting WebProcessingController.UpdateLocation()");
        }


        /// <summary>
        /// Used to GridView.
        /// </summary>
        /// <returns>
        /// Void
        /// </returns>
        public void GridView()
        {
            // Reads grid_argument without decrypting it. The first '#' field, trimmed, is the file
            // name passed to File with type "application/text". A blank name does nothing.
            string[] arrCredArgmnts = this.Request.Form["grid_argument"].ToString().Split('#');

            string strFileName = arrCredArgmnts[0];
            if (strFileName.Trim() != "")
            {
                this.File(strFileName.Trim(), "application/text");
            }
        }

        /// <summary>
        /// Quit from the action performed.
        /// </summary>
        /// <returns>ActionResult</returns>
        [NonAction]
        public ActionResult Pending_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// Used to Perform Refresh action for Pending.
        /// </summary>
        /// <param name="mdlPending">mdlPending.</param>
        /// <returns>ActionResult</returns>
        [NonAction]
        public ActionResult Pending_Refresh(PendingVM mdlPending)
        {
            // Refresh drops the posted filters: it clears the state and rebuilds the default page
            // model.
            ModelState.Clear();
            ActionResult actionResult = null;

            mdlPending = new PendingVM();
            mdlPending = setDefaultPagePending(mdlPending);

            actionResult = View(DisplayPage._1712WebPendingSubmittedList.ToString(), mdlPending);

            return actionResult;
        }
        /// <summary>
        /// Used to Select and navigate.
        /// </summary>
        /// <returns>ActionResult</returns>
        [NonAction]
        public ActionResult SubmitGridSelect()
        {
            AppErrors appErrors = new AppErrors();
             
            // This argument is read with year at index 2 and month at index 3, the reverse of
            // GridWIP and GridSelect.
            string encCredArgmnts = _serviceUtil.getCelticDecryptionForUrl(this.Request.Form["grid_argument"]);
            string[] arrCredArgmnts = encCredArgmnts.Split('#');

            int acctNbr = StringUtil.ConvertToInt(arrCredArgmnts[0].ToString());
            short fleetNbr = StringUtil.ConvertToShort(arrCredArgmnts[1].ToString());
            short expyear = StringUtil.ConvertToShort(arrCredArgmnts[2].ToString());
            short expMonth = StringUtil.ConvertToShort(arrCredArgmnts[3].ToString());
            short supNbr = StringUtil.ConvertToShort(arrCredArgmnts[4]);

            webContext.AccountNumber = StringUtil.ConvertToInt(acctNbr);
            webContext.SupplementNbr = StringUtil.ConvertToShort(supNbr);
            webContext.ExtFleetNumber = StringUtil.ConvertToShort(fleetNbr);
            webContext.ExtFleetExpCcYy = StringUtil.ConvertToShort(expyear);
            webContext.ExtFleetExpMm = StringUtil.ConvertToShort(expMonth);

            string suppStatus = _iMcsIrWebProcessingQueryService.getSupplementForPending(acctNbr, expyear, fleetNbr, Convert.ToInt32(supNbr));
            webContext.SupplementStatus =  suppStatus;

            string return_param = string.Empty;
            // Encrypted "fromSubmit" marker that is passed as the param route value together with
            // the submitted-list page id.
            return_param = _serviceUtil.getCelticEncrypted("fromSubmit");

            return RedirectToAction(DisplayPage.ProcessRequest.ToString(), DisplayPage.WebProcessing.ToString(), new { id = DisplayPage._1712WebPendingSubmittedList.ToString(), param = return_param });
        }
        #endregion
        #region Custom Events
        /// <summary>
        /// Assign a user to the WebProcessDetail record
        /// </summary>
        /// <param name="mdlSubmit">SubmitVM model.</param>
        /// <returns>View</returns>
        [NonAction]
        public ActionResult Webprocessing_AssignUser(SubmitVM mdlSubmit)
        {
            AppErrors appErrors = new AppErrors();
            // When ModelState is invalid, all of this is skipped, and the page is still returned
            // with its drop-downs bound and an empty error list.
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                mdlSubmit.VisiblePropDictionary[_SubmitVMHelper.cIdForController(m => m.OfficeLoc).ToString()] = false;
                MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(mdlSubmit.AssignUserId);
                // Accepts an active ("A") internal ("I") user, or a blank id. A blank id needs no
                // user record, so it passes through and the assignee can be cleared. An unknown or
                // inactive id gets ENTUSER55, which names that id.
                if (((mvUserDto != null && StringUtil.equalsIgnoreCase(mvUserDto.UserStatusInd, "A") && StringUtil.equalsIgnoreCase(mvUserDto.UserType, "I")))
                    || StringUtil.isBlank(mdlSubmit.AssignUserId))
                {
                    webContext.AccountNumber = StringUtil.ConvertToInt(mdlSubmit.AccountNo);
                    webContext.SupplementNbr = StringUtil.ConvertToShort(mdlSubmit.SupplementNo);
                    // The chained assignment sets both ExtFleetNumber and FleetNumber to the same
                    // value.
                    webContext.ExtFleetNumber = webContext.FleetNumber = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                    webContext.FleetExpCcYy = StringUtil.ConvertToShort(mdlSubmit.FltExpYear);
                    webContext.FleetExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                    McsIrWebProcessDto mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(webContext.AccountNumber, webContext.ExtFleetExpCcYy, webContext.ExtFleetNumber, webContext.SupplementNbr, string.Empty);
                    // Writes only when the assignee actually changes, compared ignoring case. An
                    // unchanged assignee or a missing record still gets the same PERMITACC70
                    // message.
                    if (mcsIrWebProcessDto != null && !StringUtil.equalsIgnoreCase(mcsIrWebProcessDto.AssignUserId, mdlSubmit.AssignUserId))
                    {
                        mcsIrWebProcessDto.AssignUserId = mdlSubmit.AssignUserId;
                        mcsIrWebProcessDto.LastUpdTs = DateTime.Now;
                        mcsIrWebProcessDto.LastUpdUserid = webContext.UserId;
                        _iMcsIrWebProcessingCommandService.updateAssigneeUserInMcsIrWebProcessDto(mcsIrWebProcessDto);
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITACC70", new string[] { AppResources.lblAssignedUser }));
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITACC70", new string[] { AppResources.lblAssignedUser }));
                    }
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER55", new string[] { mdlSubmit.AssignUserId }));
                }
                mdlSubmit.isdisplayVehicleDocPanel = true;
                mdlSubmit.isdisplayFleetDocPanel = true;
            }
            // Runs on both the valid and the invalid path, so that any messages collected above
            // are shown.
            _CoreUtil.setModelErrors(appErrors, this.ModelState);
            bindAllDropDowns(mdlSubmit);
            return View(DisplayPage._160WebPendingAssignmentList.ToString(), mdlSubmit);
        }


        #endregion
    }
}
