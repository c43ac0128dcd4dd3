/*
 * Serves the clearing house data load pages: a search form whose grid rows come from a separate
 * JSON action, and a details page for one customer. ProcessRequest sends three display pages to
 * HandleCHDataLoadSearch, which binds the posted form only on postback and shows the grid only
 * after the Search button. BindCHUploadGrid reads its filters from Request.Form, fetches one block
 * of rows and ends each row with a "jurisdiction-account" key. CHDataLoadView splits that key to
 * load the customer, and both pages call FillLists so the dropdowns are rebuilt on every render.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.CHDataLoad;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.MVC;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Clearing house data load: search of the loaded clearing house records (CHDataLoadSearch)
    /// and the customer details of one record (CHDataLoadDetails).
    /// </summary>
    [SecurityURlCopyValidateAttribute("CHDataLoadSearch")]
    public class CHDataLoadController : BaseController
    {
        private readonly IClearingHouseQueryService _iClearingHouseQueryService;
        private readonly ICdJurQueryService _iCdJurQueryService;
        private readonly ICoreUtil _CoreUtil;

        /// <summary>
        /// Framework services go to BaseController. Only the clearing house query, jurisdiction
        /// query and core utility services are kept here.
        /// </summary>
        public CHDataLoadController(IClearingHouseQueryService iClearingHouseQueryService, ICdJurQueryService iCdJurQueryService, ServiceUtil serviceUtil, IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options,
            ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings,
                  httpContextAccessor, htmlGenerator, compositeViewEngine,
                  modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _iClearingHouseQueryService = iClearingHouseQueryService;
            _iCdJurQueryService = iCdJurQueryService;
            _CoreUtil = coreUtil;
        }

        public static string ControllerName
        {
            get { return "CHDataLoad"; }
        }

        /// <summary>
        /// Comment transaction code of the clearing house details page.
        /// </summary>
        public const string TranCode = "CHDATALOAD";

        /// <summary>
        /// The display pages of this controller, as the views name them.
        /// </summary>
        public static class DisplayPage
        {
            public const ControllerConstants.DisplayPage CHDataLoadIndex = ControllerConstants.DisplayPage.CHDataLoadIndex;
            public const ControllerConstants.DisplayPage CHDataLoadDetails = ControllerConstants.DisplayPage.CHDataLoadDetails;
        }

        /// <summary>
        /// Any display page not listed in the switch falls through and returns a null result.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.CHDataLoadSearchPage:
                case ControllerConstants.DisplayPage.CHDataLoadIndex:
                case ControllerConstants.DisplayPage.CHDataLoadSearch:
                    actionResult = HandleCHDataLoadSearch();
                    break;
            }
            return actionResult;
        }

        [NonAction]
        private ActionResult HandleCHDataLoadSearch()
        {
            var model = new CHDataLoadVM();
            if (IsPostBack)
            {
                // The bind is awaited synchronously with Wait(), so the request thread blocks
                // until the posted values are copied into the model.
                TryUpdateModelAsync(model).Wait();
                // Clearing ModelState makes the view render the bound model values rather than the
                // raw posted values, and drops any binding errors.
                this.ModelState.Clear();
                // The grid shows only when the posted button is the Search button. Any other
                // button posts back with the grid hidden.
                model.isDisplayGrid = model.form_button_Name == Buttons.SearchButton;
            }
            else
            {
                model.isDisplayGrid = false;
            }
            // The select lists are not posted with the form, so they are rebuilt on both the first
            // load and every postback.
            FillLists(model);
            return View(ControllerConstants.DisplayPage.CHDataLoadSearch.ToString(), model);
        }

        [NonAction]
        private void FillLists(CHDataLoadVM model)
        {
            // Values are unpadded and texts are two digits, so month 3 has value "3" and text
            // "03".
            model.MonthList = Enumerable.Range(1, 12).Select(m => new SelectListItem { Value = m.ToString(), Text = m.ToString("00") }).ToList();
            // The blank first entry lets the search run with no month chosen.
            model.MonthList.Insert(0, new SelectListItem { Value = string.Empty, Text = string.Empty });
            model.JurList = _CoreUtil.getJurisdictionSelectListItemsWithOutCode(_iCdJurQueryService.getAllJurisdiction().ToArray(), true, string.Empty).ToSelectListItems();
            // A list already on the model is kept. Only a null list is replaced by a single blank
            // entry, and the same holds for the error code list below.
            model.RecordStatusList = model.RecordStatusList ?? new List<SelectListItem> { new SelectListItem { Value = string.Empty, Text = string.Empty } };
            model.ErrorCodeList = model.ErrorCodeList ?? new List<SelectListItem> { new SelectListItem { Value = string.Empty, Text = string.Empty } };
        }

        /// <summary>
        /// One page of the search grid. Each row holds the eight shown columns, the payment date
        /// and, last, the key the view link passes back (base jurisdiction and clearing house
        /// account).
        /// </summary>
        public ActionResult BindCHUploadGrid(JQueryDataTableParamModel param)
        {
            // Each index matches a grid column. Column 0 is the empty link column, so it reuses
            // BASE_JUR as its sort key.
            string[] colNames = { "BASE_JUR", "BASE_JUR", "CH_ACCOUNT_NBR", "CRS_ACCOUNT_NBR", "FL_NBR", "SUP_NBR", "SUP_EFF_DT", "FL_EXP_CCYY" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, colNames, out string sortExpressionName, out Utility.Standard.Vo.Enterprise.SortDirection sortDirection);
            // With no sortable column chosen, rows are ordered by payment date.
            if (StringUtil.isBlank(sortExpressionName))
            {
                sortExpressionName = "PAYMENT_DT";
            }
            // The service overwrites rowCount by ref with the total number of matches, which is
            // not limited to this page.
            int rowCount = -1;
            // The page number is iDisplayStart / BlockSize + 1. For example, if BlockSize were 50,
            // a start of 100 gives page 3 and a start of 0 gives page 1.
            DataSet dataSet = _iClearingHouseQueryService.getCHUploadSearchtDS(
                StringUtil.ConvertToInt((string)Request.Form["MonthSelectedId"]), StringUtil.ConvertToInt((string)Request.Form["Year"]),
                (string)Request.Form["RecordStatusSelectedId"], (string)Request.Form["ErrorCodeSelectedId"], (string)Request.Form["BaseJur"],
                StringUtil.ConvertToInt((string)Request.Form["BaseJurAccountNbr"]), StringUtil.ConvertToInt((string)Request.Form["ICOVSAccountNbr"]),
                StringUtil.ConvertToInt((string)Request.Form["TIN"]), StringUtil.ConvertToInt((string)Request.Form["USDOT"]),
                (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1, sortExpressionName, sortDirection, Constants.UtilSettings.BlockSize, ref rowCount);

            // Element 0 is left empty for the view link. The expiry joins month and year without
            // padding, so month 6 and year 2025 give "6/2025".
            IEnumerable<string[]> filteredData =
                from t in dataSet.Tables[0].AsEnumerable()
                select new[]
                {
                    string.Empty,
                    t["BASE_JUR"].ToString(),
                    t["CH_ACCOUNT_NBR"].ToString(),
                    t["CRS_ACCOUNT_NBR"].ToString(),
                    t["FL_NBR"].ToString(),
                    t["SUP_NBR"].ToString(),
                    StringUtil.ConvertToDateTime(t["SUP_EFF_DT"].ToString()).ToString("MM/dd/yyyy"),
                    t["FL_EXP_MM"].ToString() + "/" + t["FL_EXP_CCYY"].ToString(),
                    StringUtil.ConvertToDateTime(t["PAYMENT_DT"].ToString()).ToString("MM/dd/yyyy"),
                    t["BASE_JUR"].ToString().Trim() + "-" + t["CH_ACCOUNT_NBR"].ToString()
                };

            // The same rowCount is sent as both the total and the filtered count.
            // isClientSideSorting is true only when rowCount is above CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                recordsTotal = rowCount,
                recordsFiltered = rowCount,
                aaData = filteredData,
                isClientSideSorting = (rowCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// The clearing house customer of one grid row (id is "base jurisdiction-CH account").
        /// </summary>
        public ActionResult CHDataLoadView(string id)
        {
            // A null id becomes an empty string, so Split never gets a null. The grid key
            // "AB-1234" splits into "AB" and "1234".
            string[] key = (id ?? string.Empty).Split('-');
            var model = new CHDataLoadVM();
            // Any id that does not split into exactly two parts leaves the model empty. The
            // details page is still rendered.
            if (key.Length == 2)
            {
                // The first part is the base jurisdiction as given, and the second part is
                // converted to the clearing house account number.
                McsIrClrCustDto cust = _iClearingHouseQueryService.getMcsIrClrCustDto(key[0], StringUtil.ConvertToInt(key[1]));
                // When no customer is found, the details page shows an empty model rather than an
                // error.
                if (cust != null)
                {
                    model.BaseJur = cust.BaseJur;
                    model.BaseJurAccountNbr = cust.ChAccountNbr.ToString();
                    model.ICOVSAccountNbr = cust.CrsAccountNbr.ToString();
                    model.CustomerName = cust.LegalName;
                    model.DBAName = cust.DbaName;
                    model.TIN = cust.Tin.ToString();
                    model.USDOT = cust.Usdot.ToString();
                    model.PhoneNumber = cust.Phone;
                    model.RecordStatusSelectedId = cust.RecordStatus;
                    // Two addresses are built. The physical address "P" carries a county, while
                    // the mailing address "M" is built without one.
                    model.Addressess = new List<AddressVM>
                    {
                        new AddressVM { AddressType = "P", AddrLine1 = cust.PhAddrLine1, AddrLine2 = cust.PhAddrLine2, City = cust.PhCity, County = cust.PhCounty, Jur = cust.PhJur, Zip = cust.PhZip },
                        new AddressVM { AddressType = "M", AddrLine1 = cust.MaAddrLine1, AddrLine2 = cust.MaAddrLine2, City = cust.MaCity, Jur = cust.MaJur, Zip = cust.MaZip }
                    };
                }
            }
            // The lists are filled whether or not a customer was found, so the view's dropdowns
            // always have their blank first entries.
            FillLists(model);
            return View(ControllerConstants.DisplayPage.CHDataLoadDetails.ToString(), model);
        }
    }
}
