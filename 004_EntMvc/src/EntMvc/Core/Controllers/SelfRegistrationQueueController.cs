/*
 * Drives a queue screen for self-registration requests, with a filter form and a paged grid.
 * ProcessRequest sends the queue page to HandleQueueSearch. That method binds the posted form into
 * a SelfRegistrationQueueVM, fills the drop-downs, and then runs the initial search or the handler
 * for the pressed button. The grid rows come from getSelfRegistrationQueue, which reads the
 * filters straight from the request form and returns JSON for a jQuery DataTables grid. The filter
 * values are packed into one '#'-joined string. It passes through TempData when a row is opened,
 * so a later SelfRegistrationQueueSearch can restore the same filters.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using System.Data;
using Utility.Core.MVC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models;
using Utility.Core.Models.SelfRegistrationQueue;
using Utility.Standard.Resources;
using Utility.Core.Models.SelfRegistration;
using Utility.Core.Models.Address;
using Utility.Core.Extensions;
using Utility.Core.Interface;

namespace EntMvc.Core.Controllers
{
   

    [SecurityURlCopyValidate()]
    public class SelfRegistrationQueueController : BaseController
    {
        #region Fields
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly ServiceUtil _ServiceUtil;
        private readonly ICoreUtil _CoreUtil;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsSelfRegistrationQueryService _mcsSelfRegistrationQueryService;
        #endregion
        #region Constructors
        /// <summary>
        /// Most dependencies are only passed on to BaseController; this class keeps the code table,
        /// service utility, core utility and self-registration query services for its own use.
        /// </summary>
        public SelfRegistrationQueueController(IMcsSessionActivityCommandService mcsSessionActivityCommandService,
             IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService,
            ICodeTableQueryService codeTableQueryService, ServiceUtil serviceUtil,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
              IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment,mcsSessionActivityCommandService)
        {
            _ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSelfRegistrationQueryService = mcsSelfRegistrationQueryService;
            _CodeTableQueryService = codeTableQueryService;
        }
        #endregion
        #region Properties
        public static string ControllerName
        {
            get { return "SelfRegistrationQueue"; }
        }
        #endregion

        /// <summary>
        /// Only the SelfRegistrationQueue page is handled here; any other DisplayPage value gets a
        /// null result.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.SelfRegistrationQueue:
                    return HandleQueueSearch(incommingFormCollection);
                default:
                    return null;
            }
        }

        #region private methods
        private ActionResult HandleQueueSearch(IFormCollection incommingFormCollection)
        {
            SelfRegistrationQueueVM model = new SelfRegistrationQueueVM();
            ActionResult retVal = null;

            // Blocks until binding finishes. ModelState is then cleared so binding errors never
            // reach the view; errors are added later, explicitly, through setModelErrors.
            this.TryUpdateModelAsync(model).Wait();
            this.ModelState.Clear();

            //Bind dropdowns
            bindDropDownlist(model);

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Buttons_Search:
                        break;
                    case Buttons.Buttons_Proceed:
                        retVal = SelfRegistrationQueue_Proceed(model);
                        break;
                    case Buttons.Buttons_Refresh:
                        retVal = SelfRegistrationQueue_Refresh(model);
                        break;
                    case Buttons.Buttons_PendingScreen:
                        retVal = Quit();
                        break;
                    case Buttons.Buttons_GridSelect:
                        retVal = SelfRegQueue_GridSelect(model);
                        break;
                }
            }
            else
            {
                // A first, non-postback visit runs the default search, which may instead restore
                // filters saved in TempData.
                retVal = SelfRegistrationQueueSearch(model);
            }
            return retVal;
        }

        private ActionResult SelfRegQueue_GridSelect(SelfRegistrationQueueVM model)
        {
            ActionResult retVal = null;

            // A null grid_argument means no row was chosen, so the queue page is shown again with
            // the grid visible instead of navigating away.
            if (model.grid_argument != null)
            {
                retVal = goToFillSelfRegViewPage(model);
            }
            else
            {
                model.IsDisplayGrid = true;
                retVal = View(ControllerConstants.DisplayPage.SelfRegistrationQueue.ToString(), model);
            }

            return retVal;
        }

        private ActionResult goToFillSelfRegViewPage(SelfRegistrationQueueVM model)
        {
            // Both TempData entries survive the redirect. SearchOptions is what lets
            // SelfRegistrationQueueSearch rebuild the filter form when the user comes back to the
            // queue.
            TempData["SelectedRecord"] = model.grid_argument;
            // The filter string is encrypted before it goes into TempData.
            // SelfRegistrationQueueSearch expects to decrypt it with getCelticDecrypted.
            TempData["SearchOptions"] = _ServiceUtil.getCelticEncrypted(model.SearchDataForInquiry);
            return RedirectToAction("SelfRegDetailsViewForInquiry", "SelfRegistration", new { displayPage = ControllerConstants.DisplayPage.SelfRegistrationInquiry.ToString() });
        }

        private ActionResult SelfRegistrationQueue_Refresh(SelfRegistrationQueueVM model)
        {
            // The posted model is replaced, so every filter the user typed is dropped. With null
            // dates and no TempData, the search falls back to Status "P" and the last-month date
            // range.
            model = new SelfRegistrationQueueVM();

            bindDropDownlist(model);

            return SelfRegistrationQueueSearch(model);
        }

        private void SetRequiredProps(SelfRegistrationQueueVM model)
        {
            // FromDate and ToDate are marked as required on every search render.
            List<string> requiredList = new List<string>();
            requiredList.Add("FromDate");
            requiredList.Add("ToDate");
            model.setRequiredProps(requiredList);
        }

        private ActionResult SelfRegistrationQueue_Proceed(SelfRegistrationQueueVM model)
        {
            // Errors already held in webContext are copied into the local collection and cleared
            // there, so they are reported once, together with this method's own checks.
            AppErrors appErrors = new AppErrors();
            if (webContext.AppErrors != null)
            {
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }


            // The order of the dates is compared only when both dates are non-blank; (A || B) ==
            // false means neither is empty.
            if ((model.FromDate.isEmptyTrim() || model.ToDate.isEmptyTrim()) == false)
            {
                if (StringUtil.ConvertToDateTime(model.FromDate) > StringUtil.ConvertToDateTime(model.ToDate))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4350", new string[] { AppResources.lblToDate, AppResources.lblFromDate }));
                }
            }

            // A non-empty Tin that converts to 0, for example "0", is rejected with a message
            // citing the 000000001 to 999999999 range.
            if (StringUtil.ConvertToInt(model.Tin) == 0 && (model.Tin.isEmpty() == false))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblTin, "000000001", "999999999" }));
            }

            // The grid is switched on only when no errors were found. A caller that set
            // IsDisplayGrid beforehand, as SelfRegistrationQueueSearch does, keeps the grid
            // visible even with errors.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                model.IsDisplayGrid = true;
            }
            _CoreUtil.setModelErrors(appErrors, ModelState);

            string sDelimiter = "#";
            // Field order here must match the indexes 0 to 5 used when the string is split in
            // SelfRegistrationQueueSearch. For example, From "F", To "T", Status "P", empty
            // AppliedBy and RequestedFor, and Tin "123" give "F#T#P###123". That string splits
            // back into six parts, because the empty values keep their positions.
            string SearchDataForInquiry = model.FromDate + sDelimiter + model.ToDate + sDelimiter + model.Status + sDelimiter
                                           + model.AppliedBy + sDelimiter + model.RequestedFor + sDelimiter + model.Tin;

            model.SearchDataForInquiry = SearchDataForInquiry;
            return View(ControllerConstants.DisplayPage.SelfRegistrationQueue.ToString(), model);
        }

        private void bindDropDownlist(SelfRegistrationQueueVM model)
        {
            // Status and RequestedFor get a leading "All" entry with an empty value; AppliedBy has
            // no such entry, so one of its codes is always selected.
            Dictionary<string, string> StatusList = _CodeTableQueryService.getAllCodeTable("SRAPPSTS", webContext.UserLanguagePref);
            model.StatusList = Constants.AppUtil.getSelectListItemsWithCode(StatusList, false, "").ToSelectListItems();
            model.StatusList.Insert(0, new SelectListItem() { Text = AppResources.lblAll, Value = string.Empty });

            Dictionary<string, string> AppliedByList = _CodeTableQueryService.getAllCodeTable("APPLIEDBYTP", webContext.UserLanguagePref);
            model.AppliedByList = Constants.AppUtil.getSelectListItemsWithCode(AppliedByList, false, "").ToSelectListItems();

            Dictionary<string, string> RequestedForList = _CodeTableQueryService.getAllCodeTable("REQFOR", webContext.UserLanguagePref);
            model.RequestedForList = Constants.AppUtil.getSelectListItemsWithCode(RequestedForList, false, "").ToSelectListItems();
            model.RequestedForList.Insert(0, new SelectListItem() { Text = AppResources.lblAll, Value = string.Empty });
        }

        private ActionResult SelfRegistrationQueueSearch(SelfRegistrationQueueVM model)
        {
            // The view result is created first but holds the same model reference, so the changes
            // made below still show in the rendered page unless a branch replaces actionResult.
            ActionResult actionResult = View(ControllerConstants.DisplayPage.SelfRegistrationQueue.ToString(), model);
            //Set required properties
            SetRequiredProps(model);
            // Saved filters from a row selection take precedence over the defaults. The stored
            // value is passed through getCelticDecrypted and split on '#' into exactly the
            // positions written by SelfRegistrationQueue_Proceed.
            if (TempData["SearchOptions"] != null)
            {
                model.SearchDataForInquiry = TempData["SearchOptions"].ToString();
                string[] decryptedSearchDate = _ServiceUtil.getCelticDecrypted(model.SearchDataForInquiry).Split('#');

                model.FromDate = decryptedSearchDate[0];
                model.ToDate = decryptedSearchDate[1];
                model.Status = decryptedSearchDate[2];
                model.AppliedBy = decryptedSearchDate[3];
                model.RequestedFor = decryptedSearchDate[4];
                model.Tin = decryptedSearchDate[5];
                string sDelimiter = "#";
                // SearchDataForInquiry is rebuilt from the split fields, so the model ends up
                // holding the plain '#'-joined form and not the value read from TempData.
                string SearchDataForInquiry = model.FromDate + sDelimiter + model.ToDate + sDelimiter + model.Status + sDelimiter
                                               + model.AppliedBy + sDelimiter + model.RequestedFor + sDelimiter + model.Tin;

                model.SearchDataForInquiry = SearchDataForInquiry;
                model.IsDisplayGrid = true;
                actionResult = SelfRegistrationQueue_Proceed(model);
            }
            else
            {
                // Without saved filters, the queue defaults to status "P", and BindDates fills in
                // only the dates that are still null.
                model.Status = "P";

                BindDates(model);

                if (webContext.AppErrors != null)
                {
                    _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);

                    webContext.AppErrors.Clear();

                    // Only when carried-over errors exist and BaseJuris is "ID" are both dates
                    // reset to DateTime.MinValue and the search run at once through Proceed.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        model.FromDate = StringUtil.DateToString(DateTime.MinValue);
                        model.ToDate = StringUtil.DateToString(DateTime.MinValue);
                        actionResult = SelfRegistrationQueue_Proceed(model);
                    }
                }
            }
            return actionResult;
        }

        private void BindDates(SelfRegistrationQueueVM model)
        {
            if (model.FromDate == null)
            {
                // The default range runs from one month before now up to now.
                model.FromDate = StringUtil.DateToString(DateTime.Now.AddMonths(-1));
            }
            if (model.ToDate == null)
            {
                model.ToDate = StringUtil.DateToString(DateTime.Now);
            }
        }

        /// <summary>
        /// The filters are read from the raw request form, not from a bound model. The TIN field is
        /// converted to int, so a blank or invalid value gives whatever ConvertToInt returns for
        /// it.
        /// </summary>
        public ActionResult getSelfRegistrationQueue(JQueryDataTableParamModel param)
        {
            DateTime fromDate = StringUtil.ConvertToDateTime((this.Request.Form["FromDate"]).ToString().Trim());
            DateTime toDate = StringUtil.ConvertToDateTime((this.Request.Form["ToDate"].ToString().Trim()));
            string Status = this.Request.Form["Status"].ToString().Trim();
            string AppliedByCode = this.Request.Form["AppliedBy"].ToString().Trim();
            string RequestedFor = this.Request.Form["RequestFor"].ToString().Trim();
            int Tin = StringUtil.ConvertToInt((string)this.Request.Form["TIN"]);

            int PageSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);
            // For the "ID" jurisdiction the sort is always CREATE_TS ascending. Otherwise the
            // column and direction come from the DataTables request, mapped through the fields
            // array, with CREATE_TS as the fallback when no column results.
            string sortExpression = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? "CREATE_TS" : string.Empty;
            SortDirection sortDirection = SortDirection.Desc;

            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                string[] fields = { "TIN", "USDOT_NBR", "STATUS_IND", "CREATE_TS", "BUSS_NAME", "REG_TYPE", "CONTACT_NAME", "EMAIL_ADDR", "SRVC_PRVDR_F", "REQUEST_TYPE" };
                _CoreUtil.getSortExpressionsForDataTable(this.Request, param, fields, out sortExpression, out sortDirection);

                if (sortExpression.isBlank()) sortExpression = "CREATE_TS";
            }

            else
                sortDirection = SortDirection.Asc;


            // The page number is 1-based and uses integer division. For example, iDisplayStart 50
            // with PageSize 25 gives 50 / 25 + 1 = 3. totalrecord starts at -1 and is filled in by
            // the query through ref.
            int PageNumber = param.iDisplayStart / PageSize + 1;
            int totalrecord = -1;


            // These code tables turn stored codes into "code - description" text in the rows. Each
            // row's STATUS_IND, BUSS_TYPE and applied-by code is looked up by key in these
            // dictionaries.
            Dictionary<string, string> StatusList = _CodeTableQueryService.getAllCodeTable("SRAPPSTS", webContext.UserLanguagePref);
            Dictionary<string, string> bussTypeList = _CodeTableQueryService.getAllCodeTable("CARRTYP", webContext.UserLanguagePref);
            Dictionary<string, string> AppliedBy = _CodeTableQueryService.getAllCodeTable("APPLIEDBYTP", webContext.UserLanguagePref);

            DataSet dsQueueDataSet = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationQueueDto(fromDate, toDate, Status, AppliedByCode, RequestedFor, Tin,
                                                                                PageNumber, sortExpression, sortDirection, ref totalrecord);

            // Each row becomes an eleven-cell string array. The first cell is SELF_REG_UID1 and
            // STATUS_IND joined by '#' and passed through getZenleVikForUrl. TIN is left-padded to
            // nine digits, so "12345" becomes "000012345", but "0" stays "0". A USDOT number of
            // "0" is shown as blank. SRVC_PRVDR_F "Y" maps to ClientType.ServiceProvider, and any
            // other value maps to Customer.
            var queuelist = dsQueueDataSet.Tables[0].AsEnumerable().
                            Select(t => new string[] {
                _ServiceUtil.getZenleVikForUrl(t.Field<object>("SELF_REG_UID1").ToString()+"#"+t.Field<object>("STATUS_IND").ToString()),
                t.Field<object>("TIN").ToString() == "0" ? "0" : StringUtil.leftPad(t.Field<object>("TIN").ToString(), 9, '0'),
                t.Field<object>("USDOT_NBR").ToString() == "0" ? string.Empty : StringUtil.leftPad(t.Field<object>("USDOT_NBR").ToString(), 9, '0'),
                GetCodeDescription(t.Field<object>("STATUS_IND").ToString(), StatusList[t.Field<object>("STATUS_IND").ToString()]),
                StringUtil.DateToString(StringUtil.stringToDateTime(t.Field<object>("CREATE_TS").ToString())),
                t.Field<object>("BUSS_NAME").ToString(),
                GetCodeDescription(t.Field<object>("BUSS_TYPE").ToString(), bussTypeList[t.Field<object>("BUSS_TYPE").ToString()]),
                t.Field<object>("CONTACT_NAME").ToString(),
                t.Field<object>("EMAIL_ADDR").ToString(),
                GetCodeDescription(t.Field<object>("SRVC_PRVDR_F").ToString() == "Y" ? ClientType.ServiceProvider : ClientType.Customer, AppliedBy[t.Field<object>("SRVC_PRVDR_F").ToString() == "Y" ? ClientType.ServiceProvider : ClientType.Customer]),
                getAcccountType(t.Field<object>("REQUEST_TYPE").ToString())});

            // sEcho is echoed back for DataTables request matching. Both record counts report the
            // same total, and maxRecord is true only when that total exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new { sEcho = param.sEcho, iTotalDisplayRecords = totalrecord, iTotalRecords = totalrecord, aaData = queuelist, maxRecord = (totalrecord > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });

        }

        /// <summary>
        /// The checks are independent substring tests, so one request type can yield several
        /// labels, joined with commas. A type that matches none of them gives the result of an
        /// empty list.
        /// </summary>
        private string getAcccountType(string RequestType)
        {
            List<string> list = new List<string>();

            if (RequestType.Contains(Constants.CMV_FLEET_TYPES.OO))
                list.Add(AppResources.lblCustomer);

            if (RequestType.Contains(Constants.CMV_FLEET_TYPES.IRP))
                list.Add(AppResources.lblIRPAccount);

            if (RequestType.Contains(Constants.CMV_FLEET_TYPES.INTRASTATE))
                list.Add(AppResources.lblCMVAccount);

            return StringUtil.getCommaSeparatedStringFromList(list);
        }

        /// <summary>
        /// For example, code "P" with description "Pending" gives "P - Pending".
        /// </summary>
        private string GetCodeDescription(string code, string desc)
        {
            return code + " - " + desc;
        }
        #endregion
    }

    /// <summary>
    /// The GET action renders its view with an empty AddressVM. The POST action ignores the posted
    /// model and returns only the current server time as text/html content.
    /// </summary>
    public class TestController : Controller
    {
        public ActionResult Index()
        {
            return View(new AddressVM());
        }

        [HttpPost]
        public ActionResult Index(AddressVM model)
        {
            return Content(DateTime.Now.ToString(), "text/html");
        }
    }
}
