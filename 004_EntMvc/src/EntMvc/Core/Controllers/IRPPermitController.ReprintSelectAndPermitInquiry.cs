/*
 * Serves two permit screens: reprinting a selected permit, and searching permits with an account
 * history tree. PermitReprint_GridSelect reads a permit number from the posted grid argument and
 * builds a UWT or TBT report through _EntGenerateReport. It merges that report into one PDF and
 * delivers it by on-screen display, email or fax, then copies any collected errors or messages
 * into ModelState. HandlePermitInquirySearchPage routes postbacks by button to the Load or Proceed
 * handlers. Proceed logs an event and checks the search criteria, and getPermitListForEnq returns
 * the paged JSON rows for the grid. getTreeView decodes its argument and renders the history tree
 * as a partial view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

using Microsoft.AspNetCore.Mvc;

using Utility.Standard.Util;
using Utility.Standard.Vo;


using Utility.Core.Models;
using Utility.Core.Models.Permit;
using Utility.Core.MVC;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Util;

using Utility.Standard.Dto.Enterprise;

using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        #region Methods

        /// <summary>
        /// NonAction keeps MVC from exposing this method as an endpoint; it runs only when other
        /// controller code calls it with an already bound model.
        /// </summary>
        [NonAction]
        private ActionResult PermitReprint_GridSelect(PermitReprintSearchVM model)
        {
            // Clearing ModelState makes the view render the model's current values, and leaves
            // only the errors added below to be shown.
            ModelState.Clear();
            // Captured before report generation and delivery, and written back into webContext
            // after the on-screen display branch.
            SessionContext sessionContext = webContext.ToSessionContext();
            bindPermitReprintDropDown(model);
            // The grid sends its row argument as '#'-separated text; only the first part, the
            // permit number, is used below.
            string[] strArray = Request.Form["grid_argument"].ToString().Split('#');
            List<string> reportPaths = new List<string>();
            AppErrors appErrors = new AppErrors();
            // The report is produced only when this validation adds no errors; otherwise the
            // method falls through to the error copying at the end.
            appErrors = validateReprintPermit(model);
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                if (((IEnumerable<string>)strArray).Count<String>() != 0)
                {
                    string permitNbr = strArray[0];
                    // The stored permit supplies the Can, year, supplement number, type, disabled
                    // vehicle id and fleet expiration year that the report generators take.
                    PermitDto permitDto = _PermitQueryService.getPermitDto(permitNbr);
                    int iCan = permitDto.Can;
                    int permitYear = permitDto.getPermitYear();
                    int supNbr = permitDto.SupNo;
                    string permitType = permitDto.PermitType;
                    int disabledVehID = permitDto.DisabledVehID;
                    int fleetExpirationCcyy = permitDto.FleetExpCcyy;
                    string reportPath = "";
                    string resubmissionSessionKey = string.Empty;
                    AppErrors appErrors1 = new AppErrors();
                    // Delivery settings go on the generator before a report is built; printer
                    // details are set only for delivery type "P".
                    _EntGenerateReport.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
                    if (_EntGenerateReport.ElectronicDeliveryType == "P")
                    {
                        _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                    }
                    // The type test ignores case. Only UWT and TBT permits get a report, so any
                    // other type leaves reportPath empty and leads to the ENTCLT119 message.
                    if (StringUtil.equalsIgnoreCase(permitType, "UWT"))
                        reportPath = _EntGenerateReport.GenerateUnladenWeightPmtReport(iCan, permitNbr, permitYear, permitType, supNbr, appErrors, webContext.ToSessionContext());
                    else if (StringUtil.equalsIgnoreCase(permitType, "TBT"))
                        reportPath = _EntGenerateReport.generateTemporaryBreakDownReport(iCan, permitNbr, permitYear, permitType, supNbr, disabledVehID, fleetExpirationCcyy, appErrors, webContext.ToSessionContext());
                    // An empty path means no report was produced. ENTCLT119 is added only when the
                    // generator has not already reported its own errors, so a specific cause is
                    // not buried under a generic one.
                    if (reportPath == "")
                    {
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT119")));
                        }
                    }
                    else
                    {
                        // The single report is merged into a new PDF, and reportPath is replaced
                        // by the merged file's path, which is what every delivery branch then
                        // uses.
                        reportPaths.Add(reportPath);
                        if (reportPaths.Count > 0)
                        {
                            string pathToCompleteDir = Constants.IrpSettings.MergeFilePath;
                            // For permit P1 and Can 42 the base name is "P1_42_", then the date as
                            // yyyyMMdd, "_", and the time as hhmmssfff. hh is a 12-hour field with
                            // no AM/PM marker.
                            string newFileName = permitNbr + "_" + Convert.ToString(iCan) + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("hhmmssfff");
                            // The helper adds the PDF suffix and the user id, or an empty id when
                            // webContext is null.
                            newFileName = Constants.AppUtil.getReportFileName(newFileName, Constants.CredentialFileSuffix.PDF, webContext != null ? webContext.UserId : string.Empty);
                            reportPath = Constants.AppUtil.mergePdfFiles(reportPaths, pathToCompleteDir, newFileName, false);
                        }
                        // These delivery-type checks are case-sensitive, unlike the permit-type
                        // checks. "P" has no branch here, because printing was set up on the
                        // generator before the report was built.
                        if (model.SelectedElectronicDelieveryType.Equals("D"))
                        {
                            string javascript = null;
                            if (StringUtil.equalsIgnoreCase(permitType, "UWT"))
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportPath, Utility.Standard.Resources.AppResources.HdrUnladenWeightPermit, "D", Constants.UtilSettings.AppUrl, out javascript, webContext, null));
                            else if (StringUtil.equalsIgnoreCase(permitType, "TBT"))
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportPath, Utility.Standard.Resources.AppResources.HdrTemporaryBreakdownPermit, "D", Constants.UtilSettings.AppUrl, out javascript, webContext, null));
                            // Restores the session values captured at the start, after the display
                            // helper has run with webContext.
                            webContext.FromSessionContextVO(sessionContext);
                            // The script produced by the display helper is handed to the view
                            // through ViewBag.
                            ViewBag.JavaScript = javascript;
                        }
                        else if (model.SelectedElectronicDelieveryType.Equals("E"))
                        {
                            appErrors.addAppErrors(email(reportPath, model));
                        }
                        else if (model.SelectedElectronicDelieveryType.Equals("F"))
                        {
                            appErrors.addAppErrors(fax(reportPath, model));
                        }
                    }
                }
            }
            // Errors take precedence. When there are none, any informational messages, such as fax
            // results, still reach the view through the same ModelState call.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            else
            {
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            // The result grid is flagged for display on every path, including validation failure.
            model.isDisplayPermitGrid = true;
            return View(ControllerConstants.DisplayPage.PermitInquiryResult.ToString(), model);
        }

        /// <summary>
        /// This function is for sending Email
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private AppErrors email(string path, PermitReprintSearchVM model)
        {
            string EmailBody = string.Empty;
            AppErrors error = new AppErrors();
            EmailVo emailInfo = new EmailVo();

            // The subject comes from a resource string; the body comes from the shared text
            // template.
            emailInfo.Subject = Utility.Standard.Resources.AppResources.lblhunterpermit;
            string template = Constants.EmailTemplateTxt.Template;
            // Sends the one report path as the attachment list under application code "ENT".
            // model.EmailId must be non-null because it is trimmed.
            appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string> { path }, emailInfo, model.EmailId.Trim(), template, "Email");
            return appErrors;
        }
        /// <summary>
        /// This method is for Fax
        /// </summary>
        /// <returns></returns>
        private AppErrors fax(string path, PermitReprintSearchVM model)
        {
            AppErrors error = new AppErrors();
            bool fax = false;
            string FaxNumber = model.FaxNo;
            // A blank path skips the fax call, so fax stays false and the failure message GEN1262
            // is returned.
            if (path.Trim().Length > 0)
            {
                fax = FaxSender.doFax(FaxNumber, path);
            }

            if (fax == true)
            {
                // The success message GEN1261 names the reprint screen and includes the fax number
                // that was used.
                error.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1261, Utility.Standard.Resources.AppResources.lblReprintSearch, model.FaxNo));
            }
            else
            {
                error.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1262, Utility.Standard.Resources.AppResources.lblReprintSearch));
            }
            return error;
        }



        private ActionResult HandlePermitInquirySearchPage(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            var model = new PermitInquiryVM();
            // Binds the posted form into a fresh model, blocking on the async call, before the
            // button name is read.
            this.TryUpdateModelAsync(model).Wait();
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        result = PermitInquirySearchPage_Proceed(model);
                        break;
                    case Buttons.Quit:
                        // Quit returns at once, so the web pro logic call at the end of this
                        // method is skipped for it.
                        return Quit();
                    case Buttons.Back:
                        // Back starts from an empty model that keeps only IrpFunction, which
                        // clears all entered criteria.
                        PermitInquiryVM modelBack = new PermitInquiryVM();
                        modelBack.IrpFunction = model.IrpFunction;
                        result = PermitInquirySearchPage_Load(modelBack);
                        break;
                }
            }
            else
            {
                // A first, non-postback request always renders the search page from an empty
                // model.
                PermitInquiryVM modelLoad = new PermitInquiryVM();
                result = PermitInquirySearchPage_Load(modelLoad);
            }

            // Runs for Proceed, Back and initial loads, using the model name taken from the chosen
            // result.
            _CoreUtil.DoWebProLogicForIrpOO(true, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            return result;
        }

        public ActionResult getPermitListForEnq(JQueryDataTableParamModel param)
        {
            PermitInquiryVM model = new PermitInquiryVM();
            AppErrors appErrors = new AppErrors();
            // Blank form fields become an empty string, or -1 for the numeric account and year.
            // Non-numeric text in a numeric field makes Convert.ToInt32 throw.
            string permitNbr = Request.Form["PermitNo"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PermitNo"]);
            int accountNbr = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            string legalName = Request.Form["LegalName"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["LegalName"]);
            int permitCcyy = Request.Form["PermitYear"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["PermitYear"]);
            string permitType = Request.Form["PermitType"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PermitType"]);
            string prevPermitNbr = Request.Form["PreviousPermitNo"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PreviousPermitNo"]);

            string UnitNbr = Request.Form["UnitNbr"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["UnitNbr"]);
            #region search parameters

            int totalRecordsCount = -1;
            SortDirection searchSortDirection = SortDirection.Ascending;
            string searchSortExpression = string.Empty;
            // The order here is expected to match the client column indexes used for sorting.
            // The supplement type and supplement status columns sort by their own fields.
            string[] sortColNames = new string[] { "CAN", "BUS_NAME", "PERMIT_TYPE", "PERMIT_NBR", "SUP_NBR", "PERMIT_CCYY", "PERMIT_STATUS", "SUP_TYPE_IND", "SUP_STAT_IND", "PERMIT_EFF_DT", "PERMIT_EXP_DT", "PERMIT_ISSUE_DT", "VIN_ID", "PLATE_NBR", "UNIT_NBR" };

            // The helper turns the grid's sort column and direction into a column name from
            // sortColNames. A blank result falls back to sorting by CAN.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColNames, out searchSortExpression, out searchSortDirection);
            if (Utility.Standard.Util.StringUtil.isBlank(searchSortExpression)) { searchSortExpression = "CAN"; }
            // Converts the grid's row offset to a 1-based page; with BLOCK_SIZE 50 and
            // iDisplayStart 100, integer division gives 100/50+1 = 3.
            int pageNbr = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;

            #endregion search parameters
            string[] reqType = new string[] { "ENQ" };

            int matchCount = -1;
            int pageSize = Int32.Parse(Constants.UtilSettings.BLOCK_SIZE);
            bool VendorF = false;
            // The vendor-location flag is passed to the query service together with the search
            // criteria.
            VendorF = CheckForVendorLocation(webContext);

            DataSet ds = _PermitQueryService.getDataForPermitInquiry(accountNbr, permitType, permitNbr, permitCcyy, legalName, pageNbr, searchSortExpression, searchSortDirection, pageSize, ref matchCount, reqType, prevPermitNbr, VendorF, UnitNbr);

            DataSet dsnew = new DataSet();
            // A one-column table of the distinct PERMIT_NBR values, used to find repeated permit
            // numbers.
            dsnew.Tables.Add(ds.Tables[0].DefaultView.ToTable(true, new string[] { "PERMIT_NBR" }));
            // For each distinct permit number, the first matching row keeps its value and later
            // matches in column 0 are set to -1. Rows A, A, B become A, -1, B, and the renderer
            // below shows -1 as a blank permit number.
            for (int i = 0; i < dsnew.Tables[0].Rows.Count; i++)
            {
                int occurrences = 0;
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    if (ds.Tables[0].Rows[j][0].ToString() == dsnew.Tables[0].Rows[i][0].ToString())
                        if (occurrences == 0)
                        {
                            occurrences++;
                            continue;
                        }
                        else
                        {
                            ds.Tables[0].Rows[j][0] = -1;
                        }
                }
            }
            // Commits the -1 edits so the rows read below hold them as current, unchanged values.
            ds.AcceptChanges();

            string strJavaScript = string.Empty;

            // The status descriptions are looked up by indexer, so a PERMIT_STATUS code missing
            // from this table throws KeyNotFoundException during serialization.
            Dictionary<string, string> permitStatus = _CodeTableQueryService.getAllCodeTable("PMTSTATUS", webContext.UserLanguagePref);
            // Each row becomes a string array. The first element is the link argument (page,
            // separator, then CAN#PERMIT_CCYY#SUP_NBR#PERMIT_NBR#PERMIT_TYPE#) passed through
            // getZenleVikForUrl, followed by the display columns. The query is deferred, so it
            // runs while Json serializes it.
            var volunteer = from t in ds.Tables[0].AsEnumerable()
                            select new[] {
                                _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.PermitInquirySearchPage + Constants.CmndStrSep + (t.Field<object>("CAN") ?? 0).ToString() + "#" + t.Field<object>("PERMIT_CCYY").ToString() + "#" + t.Field<object>("SUP_NBR").ToString() + "#" + t.Field<object>("PERMIT_NBR").ToString() + "#" + (t.Field<object>("PERMIT_TYPE") ?? string.Empty).ToString() + "#"),
                                (t.Field<object>("CAN") ?? string.Empty).ToString(),
                                (t.Field<object>("BUS_NAME") ?? string.Empty).ToString(),
                                (t.Field<object>("PERMIT_TYPE") ?? string.Empty).ToString(),
                                (t.Field<object>("PERMIT_NBR").ToString() == "-1" ? "" : t.Field<object>("PERMIT_NBR")).ToString(),
                                (t.Field<object>("SUP_NBR") ?? string.Empty).ToString(),
                                (t.Field<object>("PERMIT_CCYY").ToString() == "-1" ? "" : t.Field<object>("PERMIT_CCYY")).ToString(),
                                t.Field<object>("PERMIT_STATUS").ToString().Trim() == string.Empty ? string.Empty : t.Field<object>("PERMIT_STATUS").ToString() + " - " + permitStatus[t.Field<object>("PERMIT_STATUS").ToString()],
                                StringUtil.isNotBlank(Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim())
                                 ?
                                  string.Format("{0} - {1}", Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim(),
                                                              GetFullNameTransType(Convert.ToString(t.Field<object>("SUP_TYPE_IND")).Trim()))
                                 :
                                  string.Empty,
                                t.Field<object>("SUP_STAT_IND").ToString().Trim() == string.Empty ? string.Empty : _CodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", t.Field<object>("SUP_STAT_IND").ToString(), webContext.UserLanguagePref),
                                (Convert.ToDateTime(t.Field<object>("PERMIT_EFF_DT"))).ToString(Constants.FullDateFormat),
                                (Convert.ToDateTime(t.Field<object>("PERMIT_EXP_DT"))).ToString(Constants.FullDateFormat),
                                 (Convert.ToDateTime(t.Field<object>("PERMIT_ISSUE_TS"))).ToString(Constants.DateFormat),
                                (t.Field<object>("VIN_ID") ?? string.Empty).ToString(),
                                (t.Field<object>("PLATE_NBR") ?? string.Empty).ToString(),
                                (t.Field<object>("UNIT_NBR") ?? string.Empty).ToString()
                            };
            // With no matches, totalRecordsCount stays -1 and is reported as both the filtered and
            // the total count.
            if (matchCount > 0) { totalRecordsCount = matchCount; }
            return Json(new
            {
                draw = param.sEcho,
                recordsFiltered = totalRecordsCount,
                recordsTotal = totalRecordsCount,
                data = volunteer,
                isThresholdBreached = (totalRecordsCount > System.Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                strJavaScript = HttpUtility.UrlDecode(strJavaScript)
            });
        }
        private ActionResult PermitInquirySearchPage_Load(PermitInquiryVM mdlPermitInquirySearch)
        {
            // The view result holds a reference to the model, so the property changes below still
            // reach the view. A non-postback request replaces the result at the end anyway.
            ActionResult results = View(ControllerConstants.DisplayPage.PermitInquirySearchPage.ToString(), mdlPermitInquirySearch);
            this.ModelState.Clear();
            List<string> listDisable = new List<string>();
            mdlPermitInquirySearch.VendorF = CheckForVendorLocation(webContext);
            mdlPermitInquirySearch.PermitTypeList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("PMTTYPE", webContext.UserLanguagePref), true, "").ToSelectListItems();
            // The "Function" query value is URL-decoded and passed through
            // getCelticDecryptionForUrl. Only a non-blank result overwrites IrpFunction, so the
            // value carried by Back survives otherwise.
            string strFunction = Constants.AppUtil.getQueryStringValue("Function");
            if (StringUtil.isNotBlank(strFunction))
            {
                string strFunc = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(strFunction));
                if (strFunc != null && !strFunc.isEmptyTrim())
                {
                    mdlPermitInquirySearch.IrpFunction = strFunc;

                }
            }

            // An application number in the query string is stored on the model and shows the grid
            // at once, without a Proceed.
            string strApplicationNo = Constants.AppUtil.getQueryStringValue("applicationNbr");
            if (StringUtil.isNotBlank(strApplicationNo))
            {
                string applicationNbr = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(strApplicationNo));
                mdlPermitInquirySearch.ApplicationNo = applicationNbr;
                mdlPermitInquirySearch.IsDisplayGrid = true;
            }

            // An empty list is passed, so this page disables no fields.
            mdlPermitInquirySearch.setDisableProp(listDisable);
            if (!IsPostBack)
                results = View(ControllerConstants.DisplayPage.PermitInquirySearchPage.ToString(), mdlPermitInquirySearch);

            return results;
        }
        private ActionResult PermitInquirySearchPage_Proceed(PermitInquiryVM model)
        {
            this.ModelState.Clear();
            // The permit type options are rebuilt because the posted form does not carry the list
            // back.
            model.PermitTypeList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("PMTTYPE", webContext.UserLanguagePref), true, "").ToSelectListItems();
            // The inquiry is logged before any validation, so every Proceed is recorded, even one
            // that fails the criteria checks.
            SetMcsEventLog(model);
            AppErrors appErrors = new AppErrors();

            // -1 marks account and year as not entered, which the all-blank check below relies on.
            int nAccountNbr = -1;
            if (model.AccountNo != null)
                nAccountNbr = model.AccountNo.ConvertToInt();

            int nPermitCcyy = -1;
            if (model.PermitYear != null)
                nPermitCcyy = model.PermitYear.ConvertToInt();

            int iSupNbr = -1;
            if (model.AccountNo != null)
                iSupNbr = model.AccountNo.ConvertToInt();

            string alphaV_PermitNbr = model.PermitNo ?? string.Empty;
            string alphaN_BusName = model.LegalName ?? string.Empty;
            string PermitType = model.PermitType ?? string.Empty;
            string strTransID = model.PreviousPermitNo ?? string.Empty;
            string UnitNbr = model.UnitNbr ?? string.Empty;
            int blockSize = Constants.UtilSettings.BlockSize;

            // The web pro logic call receives "0" when no account was entered.
            string accountNo = model.AccountNo == null ? "0" : model.AccountNo;

            #region

            // The criteria checks run only when this call adds no errors.
            appErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(accountNo.ConvertToInt(), -1, -1, webContext.ToSessionContext(), true));

            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // Every criterion empty gives ENTCLT105, so a search needs at least one field.
                if (nAccountNbr == -1 && nPermitCcyy == -1 && alphaV_PermitNbr == "" && alphaN_BusName.isEmptyTrim() && PermitType.isEmptyTrim() && strTransID == "" && UnitNbr.isEmptyTrim())
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
                }
                else
                {
                    // An entered account number of 0 fails with the allowed range 1 to 999999999.
                    if (nAccountNbr == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, Utility.Standard.Resources.AppResources.lblAccountNo, "1", "999999999"));
                    }
                }
            }


            #endregion
            // The grid is shown only when no errors were collected; otherwise the errors are
            // copied into ModelState and the grid stays hidden.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                model.IsDisplayGrid = false;
            }
            else
            {
                model.IsDisplayGrid = true;
            }

            return View(ControllerConstants.DisplayPage.PermitInquirySearchPage.ToString(), model);
        }

        public void SetMcsEventLog(PermitInquiryVM model)
        {
            logger.debug("Entering IRPPermitController.SetMcsEventLog()");

            McsEventLogDto mcsEventLogObj = new McsEventLogDto();
            try
            {
                int AccountNbr = StringUtil.ConvertToInt(model.AccountNo);
                // The fleet expiration year is always logged as 0 for an inquiry.
                short FleetExpCcyy = System.Convert.ToInt16("0");
                string PermitNbr = model.PermitNo;
                string BusinessName = model.LegalName;
                mcsEventLogObj.AccountNbr = AccountNbr;
                mcsEventLogObj.PermitNbr = PermitNbr;
                mcsEventLogObj.FlExpCcyy = FleetExpCcyy;
                // The event data is "Inquiry", account, permit number and business name, each
                // followed by CmndStrSep; with account 123, permit P1 and no name it reads
                // Inquiry<sep>123<sep>P1<sep><sep>.
                mcsEventLogObj.Eventdata = "Inquiry" + Constants.CmndStrSep + mcsEventLogObj.AccountNbr + Constants.CmndStrSep + PermitNbr + Constants.CmndStrSep + BusinessName + Constants.CmndStrSep;
                mcsEventLogObj.EventTs = System.DateTime.Now;
                mcsEventLogObj.EventType = Constants.EventLog.ACCOUNT_INQUIRY;
                mcsEventLogObj.ApplicationType = "ENT";
                mcsEventLogObj.WorkStationId = webContext.WorkstationId;

                _McsEventLogCommandService.insertMcsEventLogDto(mcsEventLogObj, webContext.ToSessionContext());
            }

            catch (Exception ex)
            {
                // A failure is logged as fatal and rethrown with the original as inner exception,
                // so a logging failure stops the Proceed request.
                logger.fatal("Exception in IRPPermitController.SetMcsEventLog(): " + ex.Message, ex);
                throw new Exception("Exception in IRPPermitController.SetMcsEventLog(): " + ex.Message, ex);
            }

            logger.debug("Exiting IRPPermitController.SetMcsEventLog()");
        }

        public ActionResult getTreeView(string args)
        {
            var treeViewObj = new TreeViewVM();
            // The decrypted argument must hold at least two CmndStrSep parts: the inquiry type
            // first, then the account number. Fewer parts throw IndexOutOfRangeException.
            string[] argParts = _ServiceUtil.getCelticDecryptionForUrl(args).Split(Constants.CmndStrSep);
            treeViewObj.AccountNo = StringUtil.ConvertToInt(argParts[1]);
            treeViewObj.InquiryType = argParts[0];
            ShowTreeView(treeViewObj);
            // The tree is rendered through the _TreeView partial and returned as a JSON string for
            // the client to insert.
            return Json(_CoreUtil.RenderViewToString(this, "_TreeView", treeViewObj.TreeView));
        }

        private void ShowTreeView(TreeViewVM mdlTreeView)
        {
            var tmpTreeViewNodes = new List<TreeViewNode>();
            try
            {

                string argument = string.Empty;
                var permitTreeName = new TreeViewNode();
                permitTreeName.Action = TreeNodeSelectAction.SelectExpand;
                permitTreeName.ApplyClassToOpenNode = TreeViewVM.openClass;
                argument = ControllerConstants.DisplayPage.PermitInquirySearchPage.ToString() + Constants.CmndStrSep + mdlTreeView.AccountNo.ToString();
                // The root node's anchor opens the permit inquiry frame in a modal. Its id is the
                // page name and account number, encoded by getZenleVikForUrl.
                var strText = "<a onclick=\"return openInquiryViewInModal(event,this, '" + Utility.Standard.Resources.AppResources.lblPermitHistoryEnquiry + "', 'divInquiryModal')\" href=\"../../" + ControllerName + "/ProcessRequest/" + ControllerConstants.DisplayPage.PermitInquiryFrame.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl(argument) + "\"> Account No. - " + mdlTreeView.AccountNo.ToString() + "</a>";
                permitTreeName.Text = strText;
                var permitTree = new TreeViewNode();
                var permitTreeYears = new TreeViewNode();
                permitTree.Text = Utility.Standard.Resources.AppResources.lblHistory;
                permitTreeYears.Text = Utility.Standard.Resources.AppResources.hdrYears;
                permitTreeYears.ApplyClassToOpenNode = TreeViewVM.openClass;
                int AccountNbr = mdlTreeView.AccountNo;
                string ClientIdVarchar = "UID1";
                SortDirection searchSortDirection = SortDirection.Ascending;
                int pageNumber = 1;
                int number = 1;
                int matchCount = -1;
                int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
                var ds = new DataSet();
                // Only the first page of history is read, sorted ascending, with at most
                // BLOCK_SIZE rows.
                ds = _entClientQueryService.searchEntHistoryForTree(AccountNbr, ClientIdVarchar, searchSortDirection, pageNumber, pageSize, ref matchCount);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Node labels count up from 1 and append the row's LAST_UPD_TS date, for
                    // example "1-" followed by the first row's date.
                    var tmpEntHistoryDate = (number.ToString() + "-" + StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(dr["LAST_UPD_TS"].ToString())));
                    var currentDate = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(dr["LAST_UPD_TS"].ToString()));
                    permitTree.Action = TreeNodeSelectAction.Nothing;
                    var historyTreeDate = new TreeViewNode();
                    // Each date link's argument adds the date and "PermitHistoryInquiry" to the
                    // page name and account, and is encoded the same way as the root link.
                    string strArgument = ControllerConstants.DisplayPage.PermitInquirySearchPage.ToString() + Constants.CmndStrSep + mdlTreeView.AccountNo.ToString() + Constants.CmndStrSep + currentDate + Constants.CmndStrSep + "PermitHistoryInquiry";
                    string strDate = "<a onclick=\"return openInquiryViewInModal(event,this, '" + Utility.Standard.Resources.AppResources.lblPermitHistoryEnquiry + "', 'divInquiryModal')\" href=\"" + ControllerConstants.DisplayPage.PermitInquiryFrame.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl(strArgument) + "\">" + tmpEntHistoryDate + "</a>";
                    historyTreeDate.Text = strDate;
                    historyTreeDate.Action = TreeNodeSelectAction.Select;
                    permitTree.List.Add(historyTreeDate);
                    number++;
                }
                // The History node, with one child per history row, goes under the root, and the
                // root is the only top-level node.
                permitTreeName.List.Add(permitTree);
                tmpTreeViewNodes.Add(permitTreeName);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the original exception's text in the message, not
                // as an inner exception, and TreeView is then left unassigned.
                throw new Exception("Exception in Enterprise_ClientInquiry : ShowTreeView" + ex);
            }
            // The built nodes are assigned only after the whole tree is complete.
            mdlTreeView.TreeView = tmpTreeViewNodes;
        }
        #endregion
    }
}
