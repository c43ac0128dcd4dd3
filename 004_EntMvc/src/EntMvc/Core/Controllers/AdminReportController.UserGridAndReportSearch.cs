/*
 * Validates admin and inventory report search input, serves a paged user grid for reports, and
 * produces an audit permit report that is shown, emailed or printed. Admin report searches use
 * AdminReportSearchVM: ValidateSearchFields checks dates, account and delivery fields,
 * BindUserGridForReport answers DataTables paging requests from posted form fields, and
 * UserGridForReport_Select rebuilds a search from the link argument a grid row carries. The
 * inventory report page uses InventoryVM: HandleReportSearchPage dispatches on the posted button
 * to ReportSearchLoad or ReportSearchProceedBtn_Click, which binds dropdowns, runs
 * ValidateReportPage and generates the report only when no errors were collected. Messages
 * accumulate in AppErrors collections and are copied into ModelState before the view renders.
 * HandleLedgerReport applies the same button dispatch to the ledger report, wrapped in UI state
 * binding.
 */
using Utility.Core.Models;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Extensions;

using GenServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Util;
using Utility.Core.Interface;
using EntServiceLayer.Standard.Util;
using Utility.Core.Models.Inventory;
using Newtonsoft.Json;
using Utility.Core.Models.Admin;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using GenServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;


namespace EntMvc.Core.Controllers
{
    public partial class AdminReportController : BaseController
    {
        /// <summary>
        /// Runs every check even after one fails, so all messages land in errors, and returns false
        /// if any check added one. ShowHideFieldsDetails picks the mode: "DLS" validates only the
        /// single Date, and any other value validates the FromDate/ToDate range. "DBC" also
        /// requires a known account number. The account lookup, email and printer checks run in
        /// every mode. [NonAction] keeps the method from being routed as an action.
        /// </summary>
        [NonAction]
        private bool ValidateSearchFields(AdminReportSearchVM model, AppErrors errors)
        {
            bool returnValue = true;
            // The date fields are nullable, and Nullable<DateTime>.ToString() gives an empty
            // string when there is no value. So each != "" test below means "a date was supplied".
            if (!model.ShowHideFieldsDetails.Equals("DLS"))
            {
                if (model.FromDate.ToString().Trim() != "")
                {
                    // The date is round-tripped through ConvertToDateTime and DateToString. The
                    // format test therefore checks the text StringUtil produces, not the raw
                    // posted value.
                    if (!StringUtil.isDateInFormat(StringUtil.DateToString(StringUtil.ConvertToDateTime(model.FromDate))))
                    {
                        errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ADMREP05, AppResources.lblFromDate, Constants.DateFormat.ToUpper()));
                        returnValue = false;
                    }
                    // The future-date test is separate from the format test above. It runs only
                    // when the model's own ToString text passes isDateInFormat, so a date that
                    // fails that test gets no future-date message.
                    if (StringUtil.isDateInFormat(model.FromDate.ToString().Trim()))
                    {
                        if (StringUtil.ConvertToDateTime(model.FromDate) > System.DateTime.Now)
                        {
                            errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTUSER37", AppResources.lblFromDate));
                            returnValue = false;
                        }
                    }
                }
                if (model.ToDate.ToString().Trim() != "")
                {
                    if (!StringUtil.isDateInFormat(StringUtil.DateToString(StringUtil.ConvertToDateTime(model.ToDate))))
                    {
                        errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ADMREP05, AppResources.lblToDate, Utility.Standard.Util.Constants.DateFormat.ToUpper()));
                        returnValue = false;
                    }

                }
                // The range test runs only when both bounds are present. Both values are
                // normalised through DateTimeToString and ConvertToDateTime before comparing. A
                // from date three days after the to date gives Compare > 0 and adds ENTUSER11.
                if (StringUtil.isNotBlank(model.ToDate.ToString().Trim()) && StringUtil.isNotBlank(model.FromDate.ToString().Trim()))
                {
                    if (System.DateTime.Compare(StringUtil.ConvertToDateTime(StringUtil.DateTimeToString(model.FromDate.Value)),
                                                StringUtil.ConvertToDateTime(StringUtil.DateTimeToString(model.ToDate.Value))
                                               ) > 0)
                    {
                        errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("ENTUSER11")));
                        returnValue = false;
                    }

                }
            }
            else
            {
                if (model.Date.ToString().Trim() != "")
                {
                    if (!StringUtil.isDateInFormat(StringUtil.DateToString(StringUtil.ConvertToDateTime(model.Date))))
                    {
                        errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ADMREP05, AppResources.lblDate, Constants.DateFormat.ToUpper()));
                        returnValue = false;
                    }
                }
            }

            // In "DBC" mode a non-blank account number must exist according to isCanExist, else
            // ENTCLT81 is added. A blank account number adds ENTPERMIT00 instead.
            if (model.ShowHideFieldsDetails.Equals("DBC"))
            {
                if (model.AccountNO.ToString().Trim() != "")
                {
                    bool isCanExist = _entClientQueryService.isCanExist(StringUtil.ConvertToInt(model.AccountNO));
                    if (!isCanExist)
                    {
                        errors.addAppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("ENTCLT81")));
                        returnValue = false;
                    }
                }
                if (StringUtil.isBlank(model.AccountNO.ToString().Trim()))
                {
                    errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTPERMIT00"));
                    returnValue = false;
                }
            }

            // This lookup runs in every mode for any positive account number. In "DBC" mode an
            // unknown account can therefore report both ENTCLT81 and GEN1199.
            if (model.AccountNO > 0)
            {
                Utility.Standard.Dto.Enterprise.EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.AccountNO));
                if (entClientDto == null)
                {
                    errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1199));
                    returnValue = false;
                }

            }

            // Email delivery ("E", exact case) requires an address. When one is given, the
            // ValidateEmailId messages are added. returnValue turns false only if extractErrors
            // then finds errors anywhere in the collection.
            if (model.ElecDevType.Equals("E"))
            {
                if (StringUtil.isBlank(model.EmailId))
                {
                    errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT232"));
                    returnValue = false;
                }
                else
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    if (returnValue)
                        if (Constants.AppUtil.extractErrors(errors) != null) returnValue = false;
                }
            }

            // Printer delivery is matched case-insensitively here, unlike the exact "E" test
            // above. It needs a printer value, else ENTUSER17 is added.
            if (!StringUtil.isEmpty(model.ElecDevType)
                    && StringUtil.equalsIgnoreCase(model.ElecDevType, "P")
                    && StringUtil.isEmpty(model.Printer)
               )
            {
                errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTUSER17));
                returnValue = false;
            }
            return returnValue;
        }

        #region BindUserGridForReport
        /// <summary>
        /// Server-side DataTables endpoint. Filter values come from the posted form rather than
        /// from param, and param supplies only paging, sorting and sEcho. The response holds one
        /// row of display strings per user.
        /// </summary>
        public ActionResult BindUserGridForReport(JQueryDataTableParamModel param)
        {
            string ReportType = this.Request.Form["ReportType"].ToString();
            string UserId = this.Request.Form["UserID"].ToString();
            string FromDate = this.Request.Form["FromDate"].ToString();
            string ToDate = this.Request.Form["ToDate"].ToString();
            String AppType = this.Request.Form["AppType"].ToString();
            String LocationId = this.Request.Form["LocationId"].ToString();
            // The -1 is a starting value only; getUserIdForGrid fills totalCount through its ref
            // parameter.
            int totalCount = -1;
            // Maps the application label to the single-letter code the activity log query takes,
            // e.g. "IFTA" becomes "F". "O/O" is rewritten to "O" before the chain runs, so the
            // last branch is reached by "PRMT". Unrecognised labels pass through unchanged.
            if (StringUtil.equalsIgnoreCase(AppType, "O/O"))
            {
                AppType = "O";
            }
            if (StringUtil.equalsIgnoreCase(AppType, "ENT"))
            {
                AppType = "E";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "PMT"))
            {
                AppType = "H";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "IFTA"))
            {
                AppType = "F";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "IRP"))
            {
                AppType = "I";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "IST"))
            {
                AppType = "C";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "FTAX"))
            {
                AppType = "T";
            }
            else if (StringUtil.equalsIgnoreCaseOr(AppType, new string[] { "PRMT", "O/O" }))
            {
                AppType = "O";
            }

            SortDirection direction = Utility.Standard.Vo.Enterprise.SortDirection.Ascending;
            string sortexpression = string.Empty;
            // columns is handed to getSortExpressionsForDataTable with the request and param, and
            // that call fills sortexpression and direction. A blank sort expression falls back to
            // USER_ID.
            string[] columns = { "USER_ID", "USER_NAME", "USER_STATUS_IND", "USER_TYPE" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columns, out sortexpression, out direction);
            if (StringUtil.isBlank(sortexpression))
            {
                sortexpression = "USER_ID";
            }
            
            // Converts the zero-based row offset into a one-based page number: offset 20 with
            // length 10 gives page 3. iDisplayLength must be nonzero or the integer division
            // throws. Rows per page for the query come from BlockSize.
            int pageIndx = param.iDisplayStart / param.iDisplayLength + 1;

            DataSet dsUserBlockRecords = new DataSet();
            // The empty DataSet created above is replaced by the one the service returns; the
            // service reads rows from Tables[0].
            dsUserBlockRecords = _ActivityLogQueryService.getUserIdForGrid(StringUtil.ConvertToDateTime(FromDate), 
                                                                            StringUtil.ConvertToDateTime(ToDate), 
                                                                            AppType, LocationId, pageIndx,
                                                                            sortexpression, direction, 
                                                                            Constants.UtilSettings.BlockSize,
                                                                            ref totalCount);

            List<string[]> Users = new List<string[]>();
            foreach (DataRow dr in dsUserBlockRecords.Tables[0].Rows)
            {
                // Status and user type codes are overwritten in the DataRow with their display
                // labels when the lookup dictionaries contain them. Unknown codes are kept as they
                // are.
                dr["USER_STATUS_IND"] = Constants.Status.ContainsKey(dr["USER_STATUS_IND"].ToString()) ? Constants.Status[dr["USER_STATUS_IND"].ToString()] : dr["USER_STATUS_IND"].ToString();
                dr["USER_TYPE"] = Constants.UserType.ContainsKey(dr["USER_TYPE"].ToString()) ? Constants.UserType[dr["USER_TYPE"].ToString()] : dr["USER_TYPE"].ToString();

                List<string> User = new List<string>();
                // Each grid row is five strings in grid column order: the truncated user id, name,
                // status label, type label, and a link argument. The argument joins the full user
                // id, FromDate and ToDate with CmndStrSep, passed through getZenleVikForUrl.
                User.Add(Constants.AppUtil.TruncatedUserId(dr["USER_ID"] + string.Empty));
                User.Add(dr["USER_NAME"] + string.Empty);
                User.Add(dr["USER_STATUS_IND"] + string.Empty);
                User.Add(dr["USER_TYPE"] + string.Empty);
                User.Add(_ServiceUtil.getZenleVikForUrl(dr["USER_ID"] + string.Empty + Constants.CmndStrSep + FromDate + Constants.CmndStrSep + ToDate));
                Users.Add(User.ToArray());
            }
            // Both record counts use totalCount because the query returns one filtered total.
            // isRequestPopup is true when that total exceeds CLIENT_SIDE_MAX_RECORDS.
            var displayResult = new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                data = Users,
                isRequestPopup = totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            };
            return Json(displayResult);
        }

        #endregion

        #region UserGridForReport_Select
        /// <summary>
        /// Handles a grid row selection: a fresh search model is built from the row's argument plus
        /// the posted report and delivery fields, then btnProceedClick runs with it. The view is
        /// then rendered with the posted model, not the rebuilt one, and the grid is shown.
        /// [NonAction] keeps this public method from being routed.
        /// </summary>
        [NonAction]
        public ActionResult UserGridForReport_Select(AdminReportSearchVM model)
        {
            AdminReportSearchVM adminReportSearchVM = new AdminReportSearchVM();
            // After getCelticDecryptionForUrl the argument splits on CmndStrSep into user id, from
            // date and to date, in the order BindUserGridForReport joined them. Fewer than three
            // parts makes the indexing below throw.
            String[] grid_argument_arr = _ServiceUtil.getCelticDecryptionForUrl(model.grid_argument).Split(Constants.CmndStrSep);

            adminReportSearchVM.UserId = grid_argument_arr[0];
            adminReportSearchVM.ReportType = model.ReportType;
            adminReportSearchVM.FromDate = StringUtil.ConvertToDateTime(grid_argument_arr[1]);
            adminReportSearchVM.ToDate = StringUtil.ConvertToDateTime(grid_argument_arr[2]);
            adminReportSearchVM.ElecDevType = model.ElecDevType;
            adminReportSearchVM.SupplementType = model.SupplementType;
            adminReportSearchVM.EmailId = model.EmailId;
            btnProceedClick(adminReportSearchVM);

            // These three calls prepare the posted model for redisplay before isDisplayGrid is
            // set.
            showHideDetails(model);
            setRequiredProps(model);
            defaultLoad(model);
            model.isDisplayGrid = true;
            return View(ControllerConstants.DisplayPage.ADMIN_REPORT_SEARCH_PAGE.ToString(), model);
        }
        #endregion

        #region ReportSearchPage
        /// <summary>
        /// Entry point for the inventory report search page. A first visit loads defaults, and a
        /// postback is dispatched on the pressed button's name. The incoming form collection itself
        /// is not read here.
        /// </summary>
        private ActionResult HandleReportSearchPage(IFormCollection incommingFormCollection)
        {
            InventoryVM model = new InventoryVM();
            ActionResult result = null;
            if (IsPostBack)
            {
                // Posted values are bound synchronously into the new model so form_button_Name and
                // the search fields are filled before the switch.
                TryUpdateModelAsync(model).Wait();


                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED_BUTTON: result = ReportSearchProceedBtn_Click(model); break;
                    case Buttons.QUIT_BUTTON: return Quit();
                    // Reset discards the posted values. ReportSearchLoad also clears ModelState
                    // and builds yet another empty model.
                    case Buttons.RESET_BUTTON: model = new InventoryVM(); result = ReportSearchLoad(model); break;
                    // PROCEED_NOASYNCVALIDATE, like any unmatched button name, leaves result null.
                    case Buttons.PROCEED_NOASYNCVALIDATE: break;

                }
            }
            else
            {
                result = ReportSearchLoad(model);
            }
            return result;
        }

        #region Dropdown
        /// <summary>
        /// Fills the delivery type and inventory type lists and the user list, and sets the
        /// right-side header text. Called both on load and before validation, so the view has its
        /// lists even when errors are returned.
        /// </summary>
        private void bindDropdownsforsearch(InventoryVM model)
        {
            Dictionary<string, string> elecDeviveryTypeList = new Dictionary<string, string>();
            elecDeviveryTypeList = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            // Only the delivery codes D, E and P are offered, whatever else the DELTYPE code table
            // holds.
            Dictionary<string, string> elecDeviveryTypeList1 = elecDeviveryTypeList.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "D", "E", "P" })).ToDictionary(a => a.Key, a => a.Value); ;
            model.ElectronicDeliveryType = Constants.AppUtil.getSelectListItemsWithCode(elecDeviveryTypeList1, false, "D").ToSelectListItems();

            Dictionary<string, string> invtype = new Dictionary<string, string>();
            invtype = _CodeTableQueryService.getAllCodeTable("IFTINVTYPE", webContext.UserLanguagePref);
            Dictionary<string, string> irptype = _CodeTableQueryService.getAllCodeTable("IRPINVTYPE", webContext.UserLanguagePref);
            // IRP inventory types are merged into the IFTA dictionary. Dictionary.Add throws
            // ArgumentException if both tables share a key. The merged set is then narrowed to CC,
            // GV, TMQ, ST and TM.
            foreach (string s in irptype.Keys)
            {
                invtype.Add(s, irptype[s]);
            }
            Dictionary<string, string> invtype1 = invtype.Where(a => 
                        StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "CC", "GV", "TMQ", "ST", "TM" })).ToDictionary(a => a.Key, a => a.Value);
            model.InventoryTypes = Constants.AppUtil.getSelectListItemsWithCode(invtype1, false, "").ToSelectListItems();
            // A blank "Select" option goes first and an "ALL" option last. A null selection is set
            // to "" so the blank option matches it.
            model.InventoryTypes.Insert(0, new SelectListItem { Text = AppResources.btnSelect, Value = "" });
            model.InventoryTypes.Add(new SelectListItem { Text = "ALL", Value = "ALL" });
            if (model.SelectedInventoryType == null)
                model.SelectedInventoryType = "";
            // BindUser assigns UserIdList afresh, so when returnSearchLoad calls it again the
            // second list replaces the first.
            BindUser(model);

            model.RightSideHeaderName = AppResources.lblauditpermit;
        }

        /// <summary>
        /// Builds the user dropdown from the inventory user list, using each user id as both key
        /// and value. A duplicate id makes Dictionary.Add throw. The signed-in user's id,
        /// upper-cased, is passed to the list builder, and an "ALL" option is appended.
        /// </summary>
        private void BindUser(InventoryVM model)
        {
            Dictionary<string, string> userIds = new Dictionary<string, string>();

            List<MvUserDto> users = _McsInventoryQueryService.getMcsUserForInventory();
            foreach (MvUserDto dto in users)
            {
                userIds.Add(dto.UserId, dto.UserId);
            }
           
            model.UserIdList = Constants.AppUtil.getSelectListItemsWithOutCode(userIds, false,this.webContext.UserId.ToUpper()).ToSelectListItems();
            model.UserIdList.Add(new SelectListItem { Text = AppResources.lblalluser, Value = "ALL" });
        }
        #endregion

        #region ReportSearchLoad
        /// <summary>
        /// The incoming model is ignored and replaced by an empty one. ModelState is cleared so
        /// posted values and earlier errors are not shown again on the freshly loaded page.
        /// </summary>
        [NonAction]
        private ActionResult ReportSearchLoad(InventoryVM model)
        {
            ModelState.Clear();
            model = new InventoryVM();
            return returnSearchLoad(model);
        }
        private ActionResult returnSearchLoad(InventoryVM model)
        {
            bindDropdownsforsearch(model);
            BindUser(model);
            return View(ControllerConstants.DisplayPage.REPORT_SEARCH_PAGE.ToString(), model);
        }
        #endregion

        #region ValidateReportPage
        /// <summary>
        /// Collects every message into one AppErrors without stopping early; the caller proceeds
        /// only if extractErrors finds none. A page-level ENTCLT214 is added when user, inventory
        /// type and both dates are all blank, with DateTime.MinValue taken to mean no date was
        /// entered.
        /// </summary>
        public AppErrors  ValidateReportPage(InventoryVM model)
        {
            logger.debug("Entering in AdminReportController.ValidateReportPage()");
            
            AppErrors errors = new AppErrors();
            DateTime checkFromDate = StringUtil.ConvertToDateTime(model.FromDate);
            DateTime checkToDate = StringUtil.ConvertToDateTime(model.ToDate);
            AppErrors errorsfromdate = new AppErrors();
            AppErrors errorstodate = new AppErrors();
            string UserId = string.Empty;
            
            
            if (StringUtil.isBlank(model.UserId)
                && StringUtil.isBlank(model.SelectedInventoryType)
                && checkFromDate == DateTime.MinValue
                && checkToDate == DateTime.MinValue)
            {
                //For Page Validation 
                errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT214"));
            }
            else
            {
                // Entered whenever either date is present, and the inner condition is then also
                // true, so ValidateDate always runs here. The result goes into errorsfromdate,
                // which records whether the from date itself is valid, and again into errors for
                // display.
                if (!StringUtil.isBlank(model.FromDate) || !StringUtil.isBlank(model.ToDate))
                {
                    
                    if ((StringUtil.equalsIgnoreCaseAnd("", new string[]{model.SelectedInventoryType}) &&
                         StringUtil.equalsIgnoreCase("", model.UserId)) || !StringUtil.isBlank(model.ToDate) || !StringUtil.isBlank(model.FromDate))
                    {
                    
                        errorsfromdate.addAppErrors(Constants.AppUtil.ValidateDate(Utility.Standard.Resources.AppResources.lblFromDate, model.FromDate));
                        errors.addAppErrors(Constants.AppUtil.ValidateDate(Utility.Standard.Resources.AppResources.lblFromDate, model.FromDate));
                        
                    }
                    // The future-date test runs only when the from date passed its own validation,
                    // so an invalid date gets one message, not two.
                    if (Constants.AppUtil.extractErrors(errorsfromdate) == null)
                    {
                        if (StringUtil.ConvertToDateTime(checkFromDate) > System.DateTime.Now)
                        {
                            errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                          Constants.ErrorMessages.IRPVEH289, Utility.Standard.Resources.AppResources.lblFromDate));
                        }
                    }
                }
                // Mirrors the from-date block for the to date, with its own errorstodate
                // collection, so each date's validity is known separately.
                if (!StringUtil.isBlank(model.ToDate) || !StringUtil.isBlank(model.FromDate))
                {
                    if ((StringUtil.equalsIgnoreCaseAnd("", new string[] { model.SelectedInventoryType }) && StringUtil.equalsIgnoreCase("", model.UserId)) || !StringUtil.isBlank(model.FromDate) || !StringUtil.isBlank(model.ToDate))
                    {
                        errorstodate.addAppErrors(Constants.AppUtil.ValidateDate(Utility.Standard.Resources.AppResources.lblToDate, model.ToDate));
                        errors.addAppErrors(Constants.AppUtil.ValidateDate(Utility.Standard.Resources.AppResources.lblToDate, model.ToDate));
                    }
                    if (Constants.AppUtil.extractErrors(errorstodate) == null)
                    {
                        if (StringUtil.ConvertToDateTime(checkToDate) > System.DateTime.Now)
                        {
                            errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                          Constants.ErrorMessages.IRPVEH289, 
                                          Utility.Standard.Resources.AppResources.lblToDate));
                        }
                    }
                }
                // The order test runs only when neither date had its own errors. A from date three
                // days after the to date adds IRPREP19. Two blank dates both convert to the same
                // value and pass.
                if ((Constants.AppUtil.extractErrors(errorsfromdate) == null) && (Constants.AppUtil.extractErrors(errorstodate) == null))
                {
                    if (StringUtil.ConvertToDateTime(model.FromDate) > StringUtil.ConvertToDateTime(model.ToDate))
                    {
                        errors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                        Constants.ErrorMessages.IRPREP19, Utility.Standard.Resources.AppResources.lblFromDate, Utility.Standard.Resources.AppResources.lblToDate));
                    }
                }
                // For email delivery the selected user's stored address is looked up. If none was
                // entered and one is stored, EmailId is filled from it and an IRPPAY50 message is
                // added as an AppError with false as its second argument. The address, entered or
                // filled, is then validated, and IRPPAY01 is added only when it is still empty.
                if (model.ElecDevType == "E")
                {
                    UserId = model.UserId;
                    MvUserDto mvUserDto = new MvUserDto();
                    mvUserDto = _MvUserQueryService.getMvUserDto(UserId);
                    if (mvUserDto != null && (model.EmailId == "" || model.EmailId == null) && !StringUtil.isBlank(mvUserDto.UserEmail))
                    {
                        model.EmailId = mvUserDto.UserEmail;
                        errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY50, Utility.Standard.Resources.AppResources.lblEmailAddress).getMessage(), false));
                    }
                    if (model.EmailId == "" || model.EmailId == null)
                    {
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY01));
                    }
                    else
                    {
                        errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    }
                }
            }
            logger.debug("Exiting in AdminReportController.ValidateReportPage()");
            return errors;
        }
        #endregion

        #region ReportSearchProceedBtn_Click
        /// <summary>
        /// Binds dropdowns, validates, and generates the report only when validation found no
        /// errors. The session context is captured before generation and restored with
        /// FromSessionContextVO after the download and print paths. The search page is always
        /// returned with the same model, whatever the outcome.
        /// </summary>
        private ActionResult ReportSearchProceedBtn_Click(InventoryVM inventorymodel)
        {

            SessionContext sessionContextForUserid = webContext.ToSessionContext();
            string ErrorMsg = string.Empty;
            bool returnValue = false;
            string FileName = null;

            AppErrors errors = new AppErrors();
            bindDropdownsforsearch(inventorymodel);
           
            errors = ValidateReportPage(inventorymodel);

            if (Constants.AppUtil.extractErrors(errors) == null)
            {

                    // The generator reads the delivery type and printer from these properties, so
                    // they must be set before any generate call.
                    _EntGenerateReport.ElectronicDeliveryType = inventorymodel.ElecDevType;
                    _EntGenerateReport.ElectronicDeliveryDetails = inventorymodel.Printer;
                    string path = string.Empty;
                    if (inventorymodel.ElecDevType.Equals("D"))
                    {
                        path = _EntGenerateReport.generateAuditManulPermitReport(inventorymodel.SelectedInventoryType,
                                                                                            inventorymodel.FromDate,
                                                                                            inventorymodel.ToDate,
                                                                                            inventorymodel.UserId,
                                                                                            inventorymodel.Printer,
                                                                                            ref returnValue, 
                                                                                            webContext.ToSessionContext());
                        // returnValue comes from the generator through ref. On success the
                        // ShowOrPrintReport messages are kept. On failure it is still called so
                        // FileName is set, and GEN1355 is added. FileName is passed to the view
                        // through ViewBag.JavaScript.
                        if (returnValue)
                        {
                            errors.addAppErrors(_CoreUtil.ShowOrPrintReport(path,
                                                                            AppResources.lblauditpermit,
                                                                            "D",
                                                                            Constants.UtilSettings.AppUrl,
                                                                            out FileName,
                                                                            webContext));
                            webContext.FromSessionContextVO(sessionContextForUserid);
                        }

                        else
                        {
                            _CoreUtil.ShowOrPrintReport(path,
                                                        AppResources.lblauditpermit,
                                                        "D",
                                                        Constants.UtilSettings.AppUrl,
                                                        out FileName,
                                                        webContext
                                                        );
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1355));
                            webContext.FromSessionContextVO(sessionContextForUserid);
                        }

                        ViewBag.JavaScript = FileName;

                    }
                    else if (inventorymodel.ElecDevType.Equals("E"))  // for Email
                    {
                       
                        // The email path generates the report file, then sends it as a single
                        // attachment to EmailId, with the subject taken from the text in
                        // parentheses in lblauditpermit. The service's result replaces the whole
                        // errors collection.
                        path = _EntGenerateReport.generateAuditManulPermitReport(inventorymodel.SelectedInventoryType,
                                                                                            inventorymodel.FromDate,
                                                                                            inventorymodel.ToDate,
                                                                                            inventorymodel.UserId,
                                                                                            inventorymodel.Printer,
                                                                                            ref returnValue,
                                                                                            webContext.ToSessionContext());
                        EmailVo emailvo = new EmailVo();
                        emailvo.Subject = Constants.AppUtil.extractTextFromParenthesis(AppResources.lblauditpermit);

                        string mailTemplate = string.Empty;
                        mailTemplate = Constants.EmailTemplateTxt.Template;
                            errors  = _CorrespondenceCommandService.sendEmailForAllApp(this.webContext.ToSessionContext(),
                                                                                       "ENT", 
                                                                                       new List<string> { path }, 
                                                                                        emailvo, 
                                                                                        inventorymodel.EmailId, 
                                                                                        mailTemplate, 
                                                                                        "Email", null);

                    }
                    else if (inventorymodel.ElecDevType.Equals("P"))
                    {
                        // The print path restores the session context and reports the generator's
                        // Message as an AppError with false as its second argument.
                        path = _EntGenerateReport.generateAuditManulPermitReport(inventorymodel.SelectedInventoryType,
                                                                                           inventorymodel.FromDate,
                                                                                           inventorymodel.ToDate,
                                                                                           inventorymodel.UserId,
                                                                                           inventorymodel.Printer,
                                                                                            ref returnValue, 
                                                                                            webContext.ToSessionContext());
                        webContext.FromSessionContextVO(sessionContextForUserid);
                        errors.addAppError(new AppError(_EntGenerateReport.Message, false));

                    }
            }

            if (ErrorMsg != "")
            {
                ModelState.AddModelError("", ErrorMsg);
            }

            // The collected messages are copied into ModelState whichever branch runs.
            if(Constants.AppUtil.extractString(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            else
            {
                _CoreUtil.setModelErrors(errors, ModelState);

            }

            return View(ControllerConstants.DisplayPage.REPORT_SEARCH_PAGE.ToString(), inventorymodel);
        }
        #endregion
        #region Selected_ElectronicDelieveryType_changeEvent
        /// <summary>
        /// AJAX helper for the delivery type dropdown. Despite the variable name, Msg carries the
        /// selected user's stored email for "E". For "P", "D", any other type, an unknown user or a
        /// blank UserId, Msg is an empty string.
        /// </summary>
        public ActionResult Selected_ElectronicDelieveryType_changeEvent(string UserId, string ElecDevType)
        {
            string errorMessage = string.Empty;

            if (StringUtil.trimToEmpty(UserId) != "")
            {
                MvUserDto mvUserDto = new MvUserDto();
                mvUserDto = _MvUserQueryService.getMvUserDto(UserId);
                if (mvUserDto != null)
                {
                    if (ElecDevType == "E")
                    {
                        errorMessage = mvUserDto.UserEmail;
                    }
                    else if (ElecDevType == "P" || ElecDevType == "D")
                    {
                        errorMessage = "";
                    }
                }
            }
            var jsonResult = new
            {
                Msg = errorMessage
            };
            return Json(jsonResult);
        }
        #endregion
        #endregion

        #region HandleLedgerReport
        /// <summary>
        /// Unlike HandleReportSearchPage, the posted form is bound on every request, including
        /// first visits. BindPreUIState runs before the button dispatch and BindPostUIState after
        /// it. Quit returns early and skips BindPostUIState, and PROCEED_NOASYNCVALIDATE leaves
        /// result null.
        /// </summary>
        private ActionResult HandleLedgerReport(IFormCollection incommingFormCollection)
        {
            LedgerReportVM model = new LedgerReportVM();
            ActionResult result = null;
            TryUpdateModelAsync(model).Wait();
            BindPreUIState(model);
            if (IsPostBack)
            {
                
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED_BUTTON: result = LedgerReportProceedBtn_Click(incommingFormCollection, model); break;
                    case Buttons.QUIT_BUTTON: return Quit();
                    case Buttons.RESET_BUTTON: result = LedgerReportPageLoad(incommingFormCollection, model); break;
                    case Buttons.PROCEED_NOASYNCVALIDATE: break;
                }
            }
            else
            {
                result = LedgerReportPageLoad(incommingFormCollection, model);
            }
            BindPostUIState(model);
            return result;
        }
        #endregion
    }
}
