/*
 * Builds the drop-down lists and default values that the IRP batch-process screen needs, and
 * renders the batch-process and batch-inquiry screens when reports or logs are requested.
 * bindAllDropDowns loads code tables in the user's language through _iCodeTableQueryService and
 * picks which operation list to build from the selected BatchProcess code. The three view methods
 * clear ModelState, set the reportBtn and logBtn flags kept on the controller, bind the drop-downs
 * and return the view with its grid shown. PrevButton records which button produced the page, and
 * the inquiry methods also pack the search criteria into one '#'-separated string.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Core.Interface;
using Utility.Core.Models.IRPBatchProcesses;
using Utility.Core.Models.EntBatchProcesses;
using Utility.Core.Extensions;
using Utility.Core.Models;

namespace IRPMvc.Core.Controllers
{
    public partial class BatchProcessesController : BasePublicController
    {
        #region COMMON METHODS
        /// <summary>
        /// Fills the model in place, so call it before returning any view that renders these lists.
        /// Exactly one branch of the operation-code chain runs, chosen by a case-insensitive match
        /// on model.BatchProcess. Any list that the chosen branch does not set keeps whatever value
        /// the model already had.
        /// </summary>
        private void bindAllDropDowns(IRPBatchProcessVM model)
        {
            string sBatchProcess = string.Empty;
            Dictionary<string, string> cdList = _iCodeTableQueryService.getAllCodeTable("IRPBATCH", webContext.UserLanguagePref);
            #region BatchProcess
            // Both branches leave sBatchProcess equal to model.BatchProcess, which is null when
            // nothing is selected. Several branches below pass it as the selected value.
            if (model.BatchProcess != null)
            {
                sBatchProcess = IRPBatchProcessCode.INSERT_EST_MLG;
                sBatchProcess = model.BatchProcess;
            }
            else
            {
                sBatchProcess = model.BatchProcess;
            }

            // The batch-process list always comes from the full IRPBATCH table, whatever the
            // selection is.
            model.BatchProcessList = Constants.AppUtil.getSelectListItemsWithCode(cdList, true, "").ToSelectListItems();
            #endregion


            #region  Operation Code

            #region CVIEW
            // CDL and CBL read different code tables. Each removes the entries it does not offer,
            // then sorts the rest.
            if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { "CDL", "CBL" }))
            {

                Dictionary<string, string> cddlist = new Dictionary<string, string>();
                if (StringUtil.equalsIgnoreCase(model.BatchProcess, "CDL"))
                {
                    cddlist = _iCodeTableQueryService.getAllCodeTable("CVWSFRCD", webContext.UserLanguagePref);
                    //Removing T0019 status code as IFTA app not present
                    if (!IsIFTAAppPresent) { cddlist.Remove(CviewOperationCodes.T0019_XML); }

                    // These removals run whether or not the IFTA application is present.
                    cddlist.Remove(CviewOperationCodes.T0019_XML);
                    cddlist.Remove(CviewOperationCodes.T0020_XML);
                    cddlist.Remove(CviewOperationCodes.T0021_XML);
                    cddlist.Remove(CviewOperationCodes.T0022_XML);
                    cddlist.Remove("6");
                    cddlist.Remove(CviewOperationCodes.ALL_XMLs);

                    // Sorting by integer value in descending order and then reversing gives
                    // ascending numeric order. For example, values "10", "2" and "3" come out as
                    // 2, 3, 10 rather than in string order.
                    model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, CviewOperationCodes.ALL).ToSelectListItems().OrderByDescending(x => StringUtil.ConvertToInt(x.Value)).Reverse().ToList();
                }
                else
                {
                    // This is the baseline list. When IFTA is absent it also drops InitializeData
                    // and T0020, and BaseLineALL is passed as the selected value.
                    cddlist = _iCodeTableQueryService.getAllCodeTable("CVWSFRCDBS", webContext.UserLanguagePref);
                    if (!IsIFTAAppPresent) { cddlist.Remove(CviewOperationCodes.InitializeData); cddlist.Remove(CviewOperationCodes.T0020_XML); }
                    cddlist.Remove(CviewOperationCodes.T0021_XML);
                    cddlist.Remove(CviewOperationCodes.T0022_XML);
                    cddlist.Remove("6");
                    cddlist.Remove(CviewOperationCodes.IDR1_XML);
                    cddlist.Remove(CviewOperationCodes.ALL);
                    model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, CviewOperationCodes.BaseLineALL).ToSelectListItems().OrderByDescending(x => StringUtil.ConvertToInt(x.Value)).Reverse().ToList();
                }

            }
            #endregion
            #region GRANITE
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { "GBU" }))
            {
                Dictionary<string, string> cddlist = _iCodeTableQueryService.getAllCodeTable("GRTBUOPT", webContext.UserLanguagePref);
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, true, sBatchProcess).ToSelectListItems();
            }
            #endregion GRANITE

            #region RENEWAL
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE }))
            {
                // The renewal operations are fixed here rather than read from a code table. Keys
                // "1" to "3" take their labels from localized resources.
                Dictionary<string, string> cddlist = new Dictionary<string, string>
                {
                    { "1", AppResources.lblgenerateEmisionReport },
                    { "2", AppResources.lblUploadEmisionReport },
                    { "3", AppResources.lblgenerateRenewalNotice },
                };
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithOutCode(cddlist, false, sBatchProcess).ToList().ToSelectListItems();
            }
            #endregion RENEWAL
            #region CLR
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { "CLR" }))
            {
                // CLR fills the operation list and a process-mode list from CLRHOUSE. It also
                // fills the jurisdiction, month and year lists through the controller's helpers.
                Dictionary<string, string> cddlist = _iCodeTableQueryService.getAllCodeTable("CLRREPORTS", webContext.UserLanguagePref);
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, sBatchProcess).ToList().ToSelectListItems();

                Dictionary<string, string> cddlist4 = _iCodeTableQueryService.getAllCodeTable("CLRHOUSE", webContext.UserLanguagePref);
                model.ProcessModeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist4, false, "").ToSelectListItems();


                model.JurList = getJur(false);
                model.MonthList = getMonths();
                model.YearList = getYear();
            }

            #endregion CLR

            #region SUSPENSION
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, IRPBatchProcessCode.SUSPENSION))
            {
                // Suspension fills SuspensionBatchProcessList in place of OperationCodeList,
                // together with an operation-mode list that has no preselection.
                Dictionary<string, string> cddlist = _iCodeTableQueryService.getAllCodeTable("SUSLIST", webContext.UserLanguagePref);
                model.SuspensionBatchProcessList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, "").ToSelectListItems();
                Dictionary<string, string> cddlist1 = _iCodeTableQueryService.getAllCodeTable("OPRMODE", webContext.UserLanguagePref);
                model.ProcessModeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist1, false, "").ToSelectListItems();
            }
            #endregion SUSPENSION

            #region ESTIMATED_DISTANCE

            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, IRPBatchProcessCode.ESTIMATED_DISTANCE))
            {
                Dictionary<string, string> cddlist = _iCodeTableQueryService.getAllCodeTable("OPRMODE", webContext.UserLanguagePref);
                // This list comes from the same OPRMODE table as the fallback branch, but it
                // preselects "U" where the fallback preselects "R".
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, "U").ToSelectListItems();
            }
            #endregion ESTIMATED_DISTANCE

            #region CDB

            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "CDB"))
            {

                DateTime nowDate = DateTime.Now;
                List<SelectListItem> monthList = new List<SelectListItem>();
                Dictionary<short, string> object_IntStr = fltMMDescription;
                foreach (var item in object_IntStr)
                {
                    var month = new SelectListItem();
                    month.Text = item.Key + " - " + item.Value;
                    month.Value = Convert.ToString(item.Key);

                    // CDB preselects the previous month. In January (Month 1) key 12 is selected;
                    // otherwise Month minus 1 is selected, so in July key 6 is selected. Each
                    // item's text reads as "key - description".
                    if ((nowDate.Month == 1) && (item.Key == 12))
                    {
                        month.Selected = true;
                    }
                    else if (nowDate.Month - 1 == item.Key)
                    {
                        month.Selected = true;
                    }
                    else
                    {
                        month.Selected = false;
                    }

                    monthList.Add(month);
                }
                model.MonthList = monthList;
            }
            #endregion CDB

            #region  PTN

            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "PTN"))
            {
                Dictionary<string, string> cddlist = _iCodeTableQueryService.getAllCodeTable("PTNOPR", webContext.UserLanguagePref);
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, "U").ToSelectListItems();

                DateTime nowDate = DateTime.Now;
                List<SelectListItem> monthList = new List<SelectListItem>();
                Dictionary<short, string> object_IntStr = fltMMDescription;
                foreach (var item in object_IntStr)
                {
                    var month = new SelectListItem();
                    month.Text = item.Value;
                    month.Value = Convert.ToString(item.Key);

                    // PTN preselects the current month and shows only the description, unlike CDB.
                    if (nowDate.Month == item.Key)
                    {
                        month.Selected = true;
                    }
                    else
                    {
                        month.Selected = false;
                    }

                    monthList.Add(month);
                }
                model.MonthList = monthList;




                // Year defaults to the current calendar year only when it is null. An empty string
                // is kept as it is.
                model.Year = (model.Year == null) ? nowDate.Year.ToString() : model.Year;

                // Any operation code other than the three accepted values, including null, is
                // reset to ALL.
                if (!StringUtil.equalsIgnoreCase(model.OperationCode, PermanentVehicleNotificationOperations.ALL)
                        && !StringUtil.equalsIgnoreCase(model.OperationCode, PermanentVehicleNotificationOperations.GENETATE_NOTIFICATION_LETTER)
                        && !StringUtil.equalsIgnoreCase(model.OperationCode, PermanentVehicleNotificationOperations.INCOMPLETE_VERIFICATION_REPORT))
                {
                    model.OperationCode = PermanentVehicleNotificationOperations.ALL;
                }
            }
            #endregion PTN
            #region BMA

            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, "BMA"))
            {
                Dictionary<string, string> cddlist = _iCodeTableQueryService.getAllCodeTable("BAHMAOPC", webContext.UserLanguagePref);
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, "U").ToSelectListItems();
            }

            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, IRPBatchProcessCode.VEHICLE_SAFETY_CHECK))
            {
                Dictionary<string, string> cddlist = _iCodeTableQueryService.getAllCodeTable("VEHSFTYLIST", webContext.UserLanguagePref);
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, "U").ToSelectListItems();
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { IRPBatchProcessCode.TRANSMITTAL }))
            {
                // A blank transmittal operation code becomes "1", and that value then serves as
                // the preselected item.
                model.OperationCode = StringUtil.isBlank(model.OperationCode) ? "1" : model.OperationCode;
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("TRANSOP", webContext.UserLanguagePref), false, model.OperationCode).ToSelectListItems();
            }
            #endregion BMA


            else
            {
                // This is the fallback for all other codes, including a null BatchProcess. It
                // shows the operation-mode list with "R" preselected.
                Dictionary<string, string> cddlist = _iCodeTableQueryService.getAllCodeTable("OPRMODE", webContext.UserLanguagePref);
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist, false, "R").ToSelectListItems();
            }
            #endregion 

            #region AccountList 


            List<SelectListItem> AccountList = new List<SelectListItem>();
            AccountList.Add(new SelectListItem { Text = "All Accounts", Value = "A" });
            AccountList.Add(new SelectListItem { Text = "Selected Accounts", Value = "S" });
            // The account options are added only while the model's list is empty, so a repeated
            // bind does not add them twice.
            if (model.AccountList.Count == 0)
            {
                foreach (var group in AccountList)
                {
                    model.AccountList.Add(group);
                }
            }

            if (model.Account == null)
            {
                // Account defaults to "A", which matches the "All Accounts" option above.
                model.Account = "A";
            }
            #endregion

            #region ElecDevTypeList
            // Delivery types are loaded for every batch process. The three renewal batches drop
            // codes F, E, X, P, C and M.
            Dictionary<string, string> cddlist2 = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

            if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP }))
            {
                cddlist2.Remove("F");
                cddlist2.Remove("E");
                cddlist2.Remove("X");
                cddlist2.Remove("P");
                cddlist2.Remove("C");
                cddlist2.Remove("M");
            }
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(cddlist2, false, "").ToSelectListItems();
            // PSR narrows the list to D and P. The comparison here is exact and case-sensitive,
            // unlike the StringUtil checks above.
            if ("PSR" == model.BatchProcess)
            {
                model.ElecDevTypeList = model.ElecDevTypeList.Where(a => a.Value == "D" || a.Value == "P").ToList();
            }

            #endregion
        }

        /// <summary>
        /// NonAction keeps MVC from routing to this method, so only other controller code calls it.
        /// Clearing ModelState makes the view render the model's values instead of the posted ones.
        /// Both branches show the grid; only PrevButton differs between reports and logs.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_ViewReports(IRPBatchProcessVM model, IFormCollection incommingFormCollection, bool isReport)
        {
            ModelState.Clear();
            model.PrevButton = Buttons.VIEW_REPORTS.ToString();
            reportBtn = true; logBtn = false;
            bindAllDropDowns(model);
            // Required fields are set after the drop-downs are bound, on the same model.
            setRequiredfields(model);
            if (isReport)
            {
                model.isDisplayFlGrid = true;
                model.PrevButton = Buttons.VIEW_REPORTS.ToString();
            }
            else
            {
                model.isDisplayFlGrid = true;
                model.PrevButton = Buttons.VIEW_LOGS.ToString();
            }

            return View("IRPBatchProcess", model);
        }

        [NonAction]
        public ActionResult BatchProcessInquiry_ViewReports(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection, bool isReport)
        {
            // Clearing ModelState first means that only errors added by the check below reach the
            // view.
            ModelState.Clear();
            inqModel.PrevButton = Buttons.VIEW_REPORTS.ToString();
            AppErrors errors = new AppErrors();
            reportBtn = true; logBtn = false;
            bindAllInquiryDropDowns(inqModel);
            // If extractErrors reports anything, the errors are copied to ModelState and the
            // inquiry view is returned before the search data is set and before the grid is turned
            // on.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                return View("BatchProcessInquiry", inqModel);
            }


            ((BaseViewModel)inqModel).SearchDataForInquiry = inqModel.BatchCode + "#" + inqModel.Status + "#" + inqModel.RunFrmDate + "#"
                + inqModel.RunToDate + "#" + inqModel.IPAddress + "#" + inqModel.CreateUserId;

            // SearchDataForInquiry joins BatchCode, Status, RunFrmDate, RunToDate, IPAddress and
            // CreateUserId with '#', in that order, and a null field adds empty text. For example,
            // BatchCode "CDL" with every other field null gives "CDL#####". Both inquiry methods
            // build it in the same order.
            if (isReport)
            {
                inqModel.isDisplayLogReportGrid = true;
                inqModel.PrevButton = Buttons.VIEW_REPORTS.ToString();
            }
            else
            {
                inqModel.isDisplayLogReportGrid = true;
                inqModel.PrevButton = Buttons.VIEW_LOGS.ToString();
            }
            return View("BatchProcessInquiry", inqModel);
        }
        [NonAction]
        public ActionResult BatchProcessInquiry_ViewLog(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection)
        {
            // The log variant follows the same steps as the report variant. It sets logBtn instead
            // of reportBtn, always uses VIEW_LOG as PrevButton, and shows the grid whenever no
            // errors are found.
            ModelState.Clear();
            inqModel.PrevButton = Buttons.VIEW_LOG.ToString();
            AppErrors errors = new AppErrors();
            bindAllInquiryDropDowns(inqModel);
            // The flags are set after the drop-downs are bound here, the reverse of the report
            // method's order.
            reportBtn = false; logBtn = true;

            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                return View("BatchProcessInquiry", inqModel);
            }
            ((BaseViewModel)inqModel).SearchDataForInquiry = inqModel.BatchCode + "#" + inqModel.Status + "#" + inqModel.RunFrmDate + "#"
                + inqModel.RunToDate + "#" + inqModel.IPAddress + "#" + inqModel.CreateUserId;

            inqModel.isDisplayLogReportGrid = true;
            inqModel.PrevButton = Buttons.VIEW_LOG.ToString();
            return View("BatchProcessInquiry", inqModel);
        }
        #endregion
    }
}
