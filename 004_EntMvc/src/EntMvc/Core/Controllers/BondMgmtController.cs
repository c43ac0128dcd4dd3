/*
 * Runs the bond maintenance, bond inquiry and bond report pages. ProcessRequest sends each display
 * page to a Handle method, which binds a BondVM from the form and, on a post back, branches on the
 * button that was pressed. A new or changed bond moves through these steps: the search page, a
 * grid selection, the details page, validateForBond, the read-only confirmation view, and finally
 * BondViewProceed, which writes the bond, its comments and an activity log entry. The JSON grid
 * actions page through the query services and give each row an opaque token of joined fields,
 * which the select, view and tree actions split and read by position. webContext carries the
 * chosen account and bond between requests, and its IrpFunction is compared with "NEW_BOND" and
 * "UPDATE_BOND" to switch validation, drop-down filtering and persistence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Web;
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Core.Models.Comments;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models.Bond;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.MVC;
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Interface;
using Utility.Core.Util;
using Utility.Standard.Vo;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Data;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The page flows enter through ProcessRequest. The public actions not marked NonAction
    /// (getCustomerList, getUpdateBondSearchGrid, getBondInquiryGrid and getTreeView) answer
    /// client-side grid and tree requests directly.
    /// </summary>
    [SecurityURlCopyValidate("EntMenuItem,BondInquiry")]
    public class BondMgmtController : BaseController
    {
        private static AppLogger logger = new AppLogger(typeof(BondMgmtController));

        private AppErrors errors = new AppErrors();
        #region Private Variables
        // Services that are required in for this controller.
        private readonly IEntClientQueryService _entClientQueryService;
        /// <summary>
        /// Used only by BondViewProceed, which logs "NEW BOND" or "UPDATE BOND" against the
        /// account.
        /// </summary>
        private readonly ActivityLog _ActivityLog;
        private readonly ServiceUtil _ServiceUtil;
        /// <summary>
        /// Creates the report files for BondReportProceed. Its ElectronicDeliveryDetails and
        /// ElectronicDeliveryType properties are set, and its Message is read, around the generate
        /// calls, so it holds state for the current request.
        /// </summary>
        private readonly EntGenerateReport _EntGenerateReport;

        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        /// <summary>
        /// Inserts and updates the main bond row, and writes the history row taken before each
        /// update.
        /// </summary>
        private readonly IMcsBondCommandService _mcsBondCommandService;
        /// <summary>
        /// The single source of bond data for the update and inquiry grids, the details page, the
        /// history tree and the balance report.
        /// </summary>
        private readonly IMcsBondQueryService _mcsBondQueryService;
        /// <summary>
        /// Saves a bond's comment list under the bond's unique id, as text.
        /// </summary>
        private readonly ICommentCommandService _CommentCommandService;
        /// <summary>
        /// Loads a bond's comments by its unique id as text, for the details page and the read-only
        /// view.
        /// </summary>
        private readonly ICommentQueryService _CommentQueryService;
        /// <summary>
        /// Supplies the code tables behind every drop-down here, and the descriptions shown in grid
        /// cells and in the read-only view.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly IFTAXCommandService _iFTAXCommandService;
        /// <summary>
        /// Used only to look up a fuel-tax location when validating CNG and LPG bonds.
        /// </summary>
        private readonly IFTAXQueryService _iFTAXQueryService;
        /// <summary>
        /// Copies AppErrors into ModelState, renders the tree partial to a string and shows or
        /// prints generated report files.
        /// </summary>
        private readonly CoreUtil _CoreUtil;
        private readonly HtmlHelper<BondVM> _BondModelHelper;

        #endregion Private Variables
        #region Constructor

        /// <summary>
        /// The MVC rendering services, settings and session-activity service go to BaseController.
        /// The bond-specific services are kept in the readonly fields above.
        /// </summary>
        public BondMgmtController(
            IEntClientQueryService iEntClientQueryService,
            ActivityLog activityLog,
            ServiceUtil serviceUtil,
            EntGenerateReport entGenerateReport,

            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMcsBondCommandService mcsBondCommandService,
            IMcsBondQueryService mcsBondQueryService,
            ICommentCommandService commentCommandService,
            ICommentQueryService commentQueryService,
            ICodeTableQueryService codeTableQueryService,
            IEntInvoiceQueryService entInvoiceQueryService,
            IFTAXCommandService iFTAXCommandService,
            IFTAXQueryService iFTAXQueryService,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            CoreUtil coreUtil,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options, HtmlHelper<BondVM> BondModelHelper, IWebHostEnvironment webHostEnvironment)
        : base(serviceUtil, utilSettings, httpContextAccessor, 
            htmlGenerator, compositeViewEngine, modelMetadataProvider,
            viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {

            // Order does not matter here; every field is assigned once and none is used before the
            // constructor ends.
            _iFTAXQueryService = iFTAXQueryService;
            _CoreUtil = coreUtil;
            _BondModelHelper = BondModelHelper;
            _iFTAXCommandService = iFTAXCommandService;
            _entClientQueryService = iEntClientQueryService;
            _ActivityLog = activityLog;
            _EntGenerateReport = entGenerateReport;
            _ServiceUtil = serviceUtil;

            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsBondCommandService = mcsBondCommandService;
            _mcsBondQueryService = mcsBondQueryService;
            _CommentCommandService = commentCommandService;
            _CommentQueryService = commentQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
        }

        #endregion Constructor
        #region Public Properties

        /// <summary>
        /// The route name of this controller. RedirectToAction uses it to come back into
        /// ProcessRequest for another display page.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "BondMgmt";
            }
        }

        #endregion Public Properties
        #region Override Methods
        /// <summary>
        /// The service filter is resolved from the dependency container for each request, before
        /// this override runs.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {

            ActionResult returnResult = null;
            // The handlers bind their own BondVM through TryUpdateModelAsync, so the form
            // collection passed in here is not read by them. A displayPage not listed below
            // returns null.
            switch (displayPage)
            {
                case DisplayPage.BondMgmt:
                    returnResult = HandleBondrSearch(incommingFormCollection);
                    break;
                case DisplayPage.BondDetails:
                    returnResult = HandleBondDetails(incommingFormCollection);
                    break;
                case DisplayPage.BondView:
                    returnResult = HandleBondView(incommingFormCollection);
                    break;
                case DisplayPage.BondInquiry:
                    returnResult = HandleBondInquiry(incommingFormCollection);
                    break;                
                case DisplayPage.BondReportSearch:
                    returnResult = HandleBondReportSearch(incommingFormCollection);
                    break;
                default:
                    break;
            }
            return returnResult;
        }
        #endregion

        #region BONDMGMT

        #region HandleBondSearch

        /// <summary>
        /// First request: renders the search page. Post back: Proceed validates the criteria,
        /// Select opens the chosen grid row, Clear shows an empty model and Exit quits. Search, and
        /// any button not listed, leave the result null.
        /// </summary>
        [NonAction]
        public ActionResult HandleBondrSearch(IFormCollection incommingFormCollection)
        {
            BondVM model = new BondVM();
            ActionResult result = null;
            // Wait blocks until model binding completes, so form_button_Name and the criteria are
            // filled before the switch reads them.
            this.TryUpdateModelAsync(model).Wait();
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Search:
                        break;
                    case Buttons.Proceed:
                        result = BondSearchProcees(model);
                        break;
                    case Buttons.Select:
                        // Both grids post Select. grid_target tells them apart, and each grid's
                        // token has a different layout, so it must go to the matching decoder.
                        if (model.grid_target == "NewBondGrid")
                        {
                            result = NewBondGridSelect(model);
                        }
                        else
                        {
                            result = UpdateBondGridSelect(model);
                        }

                        break;
                    case Buttons.Exit:
                        // Exit returns straight away through the base Quit, without rendering this
                        // page.
                        return this.Quit();
                      
                    case Buttons.Clear:
                        result = this.BondSearch(new BondVM());

                        break;
                    default:
                        break;
                }
            }
            else
            {
                result = this.BondSearch(model);
            }

            return result;

        }
        
        /// <summary>
        /// Clearing ModelState makes the view show the model's values rather than values posted
        /// earlier. Only the update flow fills the drop-downs, since its search also filters on
        /// BondType and LicenseType.
        /// </summary>
        [NonAction]
        private ActionResult BondSearch(BondVM model)
        {
            ActionResult returnResult = null;

            AppErrors errors = new AppErrors();

            this.ModelState.Clear();
            if (webContext.IrpFunction == "UPDATE_BOND")
            {
                BindDropDownValues(model);
            }


            returnResult = View(DisplayPage.BondMgmt.ToString(), model);
            return returnResult;
        }

        /// <summary>
        /// Handles Select on the new-bond customer grid. grid_argument is the token built in
        /// getCustomerList as CAN#TIN#DBA#name. Only the CAN at position 0 is used, and the account
        /// is reloaded from the client service. When no client comes back the result stays null.
        /// </summary>
        private ActionResult NewBondGridSelect(BondVM model)
        {
            ActionResult result = null;
            string grid_arg = _ServiceUtil.getCelticDecrypted(model.grid_argument);
            string[] grid_arg_splt = grid_arg.Split('#');

            // Convert.ToInt32 throws if the first '#' field is not a number.
            int client_can = Convert.ToInt32(grid_arg_splt[0]);
            EntClientDto entDetail = _entClientQueryService.getEntDetalsByCAN(client_can);
            if (entDetail != null)
            {
                this.ModelState.Clear();
                model.AccountNo = client_can;
                model.LegalName = entDetail.bussClient.BussName;
                model.DBA = entDetail.bussClient.dbaName;
                // TIN 123456 becomes "000123456". A USDOT of 0 or less becomes an empty string
                // rather than nine zeros.
                model.TIN = entDetail.tin.ToString().PadLeft(9, '0');
                model.USDOTNo = entDetail.usdotNo > 0 ? entDetail.usdotNo.ToString().PadLeft(9, '0') : "";
                model.BondStatusDate = StringUtil.DateToString(DateTime.Now.Date);

                // The account is copied into webContext because BondDetails rebuilds a NEW_BOND
                // page from these values. A later Clear on the details page then shows the same
                // account.
                webContext.AccountNumber = model.AccountNo.Value;
                webContext.RegistrantName = model.LegalName;
                webContext.DbaName = model.DBA;
                webContext.Tin = StringUtil.ConvertToInt(model.TIN);
                webContext.UsdotNo = StringUtil.ConvertToInt(model.USDOTNo);

                // For NEW_BOND this also sets BondStatus to PST and locks it.
                BindDropDownValues(model);

                // These are the required fields of the details view. BondDetails also adds LocNo
                // unless BaseJuris equals "MO"; this path does not add it.
                List<string> props = new List<string>();
                props.Add("LicenseType");
                props.Add("BondType");
                props.Add("BondStatus");
                props.Add("BondAmount");
                props.Add("BondEffDate");
                props.Add("BondReason");

                model.setRequiredProps(props);
                result = View(DisplayPage.BondDetails.ToString(), model);
            }
            return result;
        }

        /// <summary>
        /// This Function Is For getting the customer list for details
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>

        public ActionResult getCustomerList(JQueryDataTableParamModel param)
        {
            // A blank AccountNo or TIN is sent to the query as 0. DBA and customer name are passed
            // trimmed, and may be empty.
            int client_can = (this.Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["AccountNo"]);
            int client_tin = (this.Request.Form["TIN"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["TIN"]);
            string client_dba = this.Request.Form["DbaName"].ToString().Trim();
            string client_name = this.Request.Form["CustomerName"].ToString().Trim();
            int totalRecordCount = 0;
            int customerId = Constants.AppUtil.NEG_ONE;
            string sortField = string.Empty;
            // iSortCol_0 is an index into the comma-separated sColumns list, which gives the sort
            // field name. A sSortDir_0 of "asc" sorts ascending and any other value sorts
            // descending.
            int sortColumn = Convert.ToInt32(Request.Form["iSortCol_0"]);
            string sortDirection = this.Request.Form["sSortDir_0"].ToString();
            sortField = param.sColumns.Split(',')[sortColumn];
            SortDirection sortDir;
            if (sortDirection.ToString() == "asc")
            {
                sortDir = SortDirection.ASCENDING;
            }
            else
            {
                sortDir = SortDirection.DESCENDING;
            }

            IEntClientQueryService _client = _entClientQueryService;
            // The page number is iDisplayStart / BLOCK_SIZE + 1. With a BLOCK_SIZE of 25, an
            // iDisplayStart of 50 asks for page 3. totalRecordCount is also passed by ref, so
            // after the call it holds the full match count used below.
            DataSet resultDataSet = _client.getDsClientDtoFor(client_can, client_tin, totalRecordCount, customerId, client_name, client_dba, Constants.EMPTY_STRING, Constants.EMPTY_STRING,
                (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1, sortField, sortDir,
                Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalRecordCount);
            // Each DataSet row becomes one grid row: an empty first cell, CAN, TIN padded to nine
            // digits, USDOT (blank when "0"), business name, DBA, and a '#'-joined token that
            // NewBondGridSelect splits.
            var result = from t in resultDataSet.Tables[0].AsEnumerable()
                         select new[] { "",
                                        t.Field<object>("CAN").ToString(),
                                        t.Field<object>("TIN").ToString().PadLeft(9, '0'),
                                        (t.Field<object>("USDOT_NBR").ToString() == "0") ? string.Empty : t.Field<object>("USDOT_NBR").ToString().PadLeft(9, '0') ,
                                        t.Field<object>("BUS_NAME").ToString(),
                                        t.Field<object>("DBA_NAME"),
                                        _ServiceUtil.getCelticEncrypted(t.Field<object>("CAN").ToString()+"#"+t.Field<object>("TIN").ToString()+"#"+t.Field<object>("DBA_NAME").ToString()+"#"+t.Field<object>("BUS_NAME").ToString())
            

                         };
            // sEcho goes back unchanged so DataTables can match the reply to its request.
            // exceedsLimit is true once the total passes CLIENT_SIDE_MAX_RECORDS.
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalRecordCount, iTotalDisplayRecords = totalRecordCount, aaData = result, exceedsLimit = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
        }

        /// <summary>
        /// Serves the update-bond grid. Blank numeric filters become 0, the location filter is
        /// always -1, and paging and sorting work as in getCustomerList.
        /// </summary>
        public ActionResult getUpdateBondSearchGrid(JQueryDataTableParamModel param)
        {
            int account_no = (this.Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["AccountNo"]);
            int tin = (this.Request.Form["TIN"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["TIN"]);
            int usdot_no = (this.Request.Form["USDOT"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["USDOT"]);
            string bond_type = this.Request.Form["BondType"].ToString().Trim();
            string license_type = this.Request.Form["LicenseType"].ToString().Trim();
            string legal_name = this.Request.Form["LegalName"].ToString().Trim();
            string dba_name = this.Request.Form["DBA"].ToString().Trim();
            int queueId = (this.Request.Form["Id"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["Id"]);
            int totalRecordCount = -1;
            string sortField = string.Empty;
            int sortColumn = Convert.ToInt32(this.Request.Form["iSortCol_0"]);
            string sortDirection = this.Request.Form["sSortDir_0"].ToString();
            sortField = param.sColumns.Split(',')[sortColumn];
            SortDirection sortDir;
            if (sortDirection.ToString() == "asc")
                sortDir = SortDirection.ASCENDING;
            else
                sortDir = SortDirection.DESCENDING;
            List<McsBondDto> resultant = _mcsBondQueryService.getBondDetailsForUpdateGrid(account_no,queueId, tin,
                     usdot_no, bond_type, license_type, (short)-1, legal_name, dba_name, sortField, sortDir,
                     param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1,
                     Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalRecordCount);

            // The first cell is a URL-encoded token of nine fields joined by CmndStrSep, in this
            // order: CAN, TIN, USDOT, bond type, license type, location, status, reason, Uid.
            // UpdateBondGridSelect, BondView and getTreeView read these fields by position, so the
            // order must stay in step with them.
            IEnumerable<string[]> data = resultant.Select(t => new[] { HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(t.Can.ToString()+Constants.CmndStrSep.ToString()+t.Tin.ToString()+Constants.CmndStrSep.ToString()+t.UsdotNbr.ToString()+Constants.CmndStrSep.ToString()+t.BondType + Constants.CmndStrSep.ToString() + t.LicenseType + Constants.CmndStrSep.ToString() + t.LocationNo + Constants.CmndStrSep.ToString() + t.BondStatus + Constants.CmndStrSep.ToString() + t.BondReason + Constants.CmndStrSep.ToString() + t.Uid)),
                                                     t.Uid.ToString(),
                                                     t.BondNbr.ToString(),
                                                     t.Can.ToString(),
                                                     t.Tin.ToString().PadLeft(9, '0'),
                                                     t.UsdotNbr > 0 ?  t.UsdotNbr.ToString().PadLeft(9, '0'):"",
                                                     t.LegalName.ToString(),
                                                    _CodeTableQueryService.getCodeTableDesc("LICENSETYPE", t.LicenseType.ToString(), webContext.UserLanguagePref),
                                                     _CodeTableQueryService.getCodeTableDesc("BONDTYPE", t.BondType.ToString(), webContext.UserLanguagePref),
                                                     t.LocationNo.ToString(),
                                                     t.Dba.ToString(),
                                                     _CodeTableQueryService.getCodeTableDesc("BONDSTAT", t.BondStatus.ToString(), webContext.UserLanguagePref),                                                   
                                                     t.BondAmount.ToString(),
                                                     StringUtil.DateToString(t.BondPrdFrmDt),
                                                     StringUtil.DateToString(t.BondPrdToDt)
                                                    });

            // The reply has the same shape as getCustomerList, so the client grid code can treat
            // both the same way.
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalRecordCount, iTotalDisplayRecords = totalRecordCount, aaData = data, exceedsLimit = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
        }

        /// <summary>
        /// Checks the search criteria. With no errors it sets a grid flag so the view shows the
        /// matching result grid; with errors they are copied into ModelState. Either way the search
        /// page is shown again.
        /// </summary>
        [NonAction]
        private ActionResult BondSearchProcees(BondVM model)
        {
            ActionResult result = null;
            AppErrors errors = new AppErrors();

            // A TIN that is not blank must be exactly 9 characters and must not convert to 0.
            // "12345" fails the length check and "000000000" fails the range check; both errors
            // can be reported together.
            if (!StringUtil.isEmptyTrim(model.TIN))
            {
                if (!(model.TIN.Length == 9))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                                               Constants.ErrorMessages.GEN1352,
                                                               new String[] { AppResources.lblTin }));
                }
                if (StringUtil.ConvertToInt(model.TIN) == 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                                    Constants.ErrorMessages.GEN1225,
                                                    new String[] { AppResources.lblTin, "000000001", "999999999" }));
                }
            }

            if (webContext.IrpFunction == "NEW_BOND")
            {

                // The new-bond search needs at least one of account, TIN, legal name or DBA. USDOT
                // and the bond fields are not criteria here.
                if (model.AccountNo == null && model.TIN == null && model.LegalName == null && model.DBA == null)
                {
                     errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT43"));

                }
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
                else
                {
                    model.isNewBondSerachGrid = true;
                }

                result = View(DisplayPage.BondMgmt.ToString(), model);
            }
            else
            {
                // The update search accepts any one of its eight criteria. A bond unique id of 0
                // is rejected with ENTINV33, naming the bond unique id label.
                if (model.AccountNo == null && model.TIN == null && model.USDOTNo == null && model.BondType == null && model.LicenseType == null && model.bondUniqueId == null && model.LegalName == null && model.DBA == null)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT43"));
                }
               else if (model.bondUniqueId != null && model.bondUniqueId == 0)
                {
                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTINV33), AppResources.lblBondUnqId)));
                }
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
                else
                {
                    model.isUpdBondSerachGrid = true;
                }
                // The drop-downs are built on every render of the update search, with or without
                // errors.
                this.BindDropDownValues(model);
                result = View(DisplayPage.BondMgmt.ToString(), model);
            }
            return result;

        }

        #endregion
        #endregion BONDMGMT

        #region BONDDETAILS

        #region HandleBondDetails

        /// <summary>
        /// First request: builds the page from webContext. Post back: Proceed validates and moves
        /// on to the confirmation view, Clear rebuilds from an empty model, Exit quits. Other
        /// buttons return null.
        /// </summary>
        [NonAction]
        public ActionResult HandleBondDetails(IFormCollection incommingFormCollection)
        {
            BondVM model = new BondVM();
            ActionResult result = null;
            this.TryUpdateModelAsync(model).Wait();
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Search:
                        break;
                    case Buttons.Proceed:
                        result = BondDetailsProceed(model);
                        break;
                    case Buttons.Exit:
                        return this.Quit();
                    
                    case Buttons.Clear:
                        result = this.BondDetails(new BondVM());
                        break;
                   
                    default:
                        break;
                }
            }
            else
            {
                result = this.BondDetails(model);
            }
            return result;
        }

        /// <summary>
        /// Builds the details page from webContext, not from the posted model. For NEW_BOND it
        /// shows the account chosen on the search page, with today's status date. For UPDATE_BOND
        /// it throws the model away, reloads the account and the bond by QueueId, and loads the
        /// bond's comments.
        /// </summary>
        [NonAction]
        private ActionResult BondDetails(BondVM model)
        {
            ActionResult result = null;
            AppErrors errors = new AppErrors();

            this.ModelState.Clear();

            List<string> props = new List<string>();
            props.Add("LicenseType");
            props.Add("BondType");
            props.Add("BondStatus");
            props.Add("BondAmount");
            props.Add("BondEffDate");
            props.Add("BondReason");
            // LocNo is required except when BaseJuris equals "MO".
            if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "MO" }))
            {
                props.Add("LocNo");
            }

            model.setRequiredProps(props);
            if (webContext.IrpFunction == "NEW_BOND")
            {
                BindDropDownValues(model);
                model.BondStatusDate = StringUtil.DateToString(DateTime.Now.Date);
                model.AccountNo = webContext.AccountNumber;
                model.LegalName = webContext.RegistrantName;
                model.DBA = webContext.DbaName;
                // Here a USDOT of 0 shows as "000000000", while the grids and NewBondGridSelect
                // show it as blank.
                model.USDOTNo = webContext.UsdotNo.ToString().PadLeft(9, '0');
                model.TIN = webContext.Tin.ToString().PadLeft(9, '0');
            }
            if (webContext.IrpFunction == "UPDATE_BOND")
            {
                // UpdateBondGridSelect stored these values before its redirect. ApplicationType
                // holds the license type, Name1 the bond type, FleetNumber the location (-1 when
                // blank) and QueueId the bond Uid.
                int accountNo = webContext.AccountNumber;
                string accountName = webContext.AccountName;
                int Tin = webContext.Tin;
                int UsdotNo = webContext.UsdotNo;
                string applictionType = webContext.ApplicationType;
                short fleetNo = webContext.FleetNumber;
                string name1 = webContext.Name1 ;
                string supplementalStatus = webContext.SupplementStatus;
                string name2 = webContext.Name2;
                int queueId = webContext.QueueId;
                // A new BondVM drops the required-field list set above and any posted values, so
                // the page reflects only the stored bond.
                model = new BondVM();
                // The names shown come from the client record, not from the bond row.
                EntClientDto entDetail = _entClientQueryService.getEntDetalsByCAN(accountNo);

                model.AccountNo = accountNo;
                model.LegalName = entDetail.bussClient.BussName;
                model.DBA = entDetail.bussClient.dbaName;
                model.TIN = entDetail.tin.ToString().PadLeft(9, '0');
                if(entDetail.usdotNo > 0) model.USDOTNo = entDetail.usdotNo.ToString().PadLeft(9, '0');

                McsBondDto lstRes = _mcsBondQueryService.getMcsBondDto(queueId);
                this.ModelState.Clear();
                model.LicenseType = applictionType;
                model.BondType = name1;
                model.bondUniqueId = queueId;
                model.LocNo = Convert.ToInt16(fleetNo);
               
                model.BondStatus = lstRes.BondStatus;
                // oldBondStatus keeps the stored status. validateForBond uses it to tell whether
                // the user changed the status, and BindDropDownValues uses it to hide PST once a
                // bond has left that status.
                model.oldBondStatus = lstRes.BondStatus;
                model.BondStatusDate = StringUtil.DateToString(lstRes.BondStatusDate);
                model.BankName = lstRes.BankName;
                model.BondAmount = lstRes.BondAmount;
                model.BondReason = lstRes.BondReason;
                model.BondEffDate = StringUtil.DateToString(lstRes.BondEffDate);
                model.BondExpDate = StringUtil.DateToString(lstRes.BondExpDate);
                model.BondNbr = lstRes.BondNbr;
                model.BankName = lstRes.BankName;
                model.BondPrdFrmDate = StringUtil.DateToString(lstRes.BondPrdFrmDt);
                model.BondPrdToDate = StringUtil.DateToString(lstRes.BondPrdToDt);
                BindDropDownValues(model);

                // setting the bondAmount disabled contition to static list.
                List<String> diableProp = new List<string>();
                // So BondAmount can be edited only while the stored status is PST.
                if (model.BondStatus != "PST")
                {
                    diableProp.Add("BondAmount");

                }
                model.setDisableProp(diableProp);

                // Comments are looked up by the bond unique id as text. The comments section is
                // created only when at least one comment exists, so for a bond without comments
                // commentsVM1 stays null, and validateForBond then reports a missing comment if
                // the status changes.
                List<CommentDtoVO> commentList = _CommentQueryService.getCommentDtosForBond(model.bondUniqueId.ToString());
                if (commentList.Count > 0)
                {
                    model.commentsVM1 = new CommentsVM()
                    {
                        editComment = new CommentsModel()
                        {
                            commentType = "Bond"
                        },
                        CommentList = new List<CommentsModel>()
                    };
                    List<CommentsModel> commentInfo = new List<CommentsModel>();
                    foreach (CommentDtoVO cmt in commentList)
                    {
                        CommentsModel cmnt = new CommentsModel();
                        cmnt.AccessLevel = cmt.AccessLevel;
                        cmnt.ApplicationType = cmt.ApplicationType;
                        cmnt.commentType = cmt.CommentType;
                        cmnt.CommentNbr = cmt.CommentNbr;
                        cmnt.CommentTxt = cmt.CommentTxt;
                        cmnt.DelAllowed = StringUtil.equalsIgnoreCase(cmt.DelAllowed, "Y") == true ? true : false;
                        // Comments loaded here are marked editable and keep the full user id.
                        // BondView builds the same list without the flag and truncates the id.
                        cmnt.EditableComment = true;
                        cmnt.LastUpdTs = StringUtil.DateTimeToString(cmt.LastUpdTs);
                        cmnt.LastUpdUserid = cmt.LastUpdUserid;
                        cmnt.OfficeId = cmt.OfficeId;
                        cmnt.WorkstationId = cmt.WorkstationId;
                        commentInfo.Add(cmnt);
                    }
                    model.commentsVM1.CommentList = commentInfo;
                }
            }
            result = View(DisplayPage.BondDetails.ToString(), model);
            return result;
        }

        /// <summary>
        /// This Function Is For Bind DropDown In Bond Details Page
        /// </summary>
        /// <param name="model"></param>
        private void BindDropDownValues(BondVM model)
        {

            // All four lists are rebuilt from the code tables in the user's language on every
            // call. Each render of a page with these drop-downs must therefore call this method
            // first, including the re-render after validation errors.
            Dictionary<string, string> cdTableLicenseType = _CodeTableQueryService.getAllCodeTable(Constants.CodeTable.LICENSETYPE, webContext.UserLanguagePref);
            model.LicenseTypeList = Constants.AppUtil.getSelectListItemsWithCode(cdTableLicenseType, true, "").ToSelectListItems();

            Dictionary<string, string> cdTableBondType = _CodeTableQueryService.getAllCodeTable(Constants.CodeTable.BONDTYPE, webContext.UserLanguagePref);
            model.BondTypeList = Constants.AppUtil.getSelectListItemsWithCode(cdTableBondType, true, "").ToSelectListItems();

            Dictionary<string, string> cdTableBondReason = _CodeTableQueryService.getAllCodeTable(Constants.CodeTable.BONDRSN, webContext.UserLanguagePref);
            model.BondReasonList = Constants.AppUtil.getSelectListItemsWithCode(cdTableBondReason, true, "").ToSelectListItems();
            Dictionary<string, string> cdTableBondStatus = _CodeTableQueryService.getAllCodeTable(Constants.CodeTable.BONDSTAT, webContext.UserLanguagePref);
            model.BondStatusList = Constants.AppUtil.getSelectListItemsWithCode(cdTableBondStatus, true, "").ToSelectListItems();

            // For NEW_BOND the status is forced to PST and disabled, whatever was posted.
            if (webContext.IrpFunction == "NEW_BOND")
            {
                model.BondStatus = Constants.CodeTableVal.BONDSTATUS.PST;

                List<String> props = new List<string>();
                props.Add("BondStatus");
                model.setDisableProp(props);
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_BOND") &&
                     StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "MO" }))
            {
                if (StringUtil.equalsIgnoreCase(model.LicenseType, "IRP"))
                {
                    model.BondTypeList.RemoveAll(a => a.Value == "CSH");
                    model.BondReasonList.RemoveAll(a => a.Value == "IFTA");
                }
                else if (StringUtil.equalsIgnoreCase(model.LicenseType, "IFTA"))
                {
                    model.BondTypeList.RemoveAll(a => a.Value == "COD");
                    model.BondTypeList.RemoveAll(a => a.Value == "ILC");
                    model.BondTypeList.RemoveAll(a => a.Value == "SRT");
                    model.BondReasonList.RemoveAll(a => a.Value == "BP");
                    model.BondReasonList.RemoveAll(a => a.Value == "IRP");
                }
            }
            // Once the stored status is not PST, PST is removed from the choices so the status
            // cannot go back to it. On a post back, oldBondStatus comes from the bound form.
            if (webContext.IrpFunction == "UPDATE_BOND" && model.BondStatus != null)
            {
                if(model.oldBondStatus != "PST")
                {
                    model.BondStatusList.RemoveAll(a => a.Value == "PST");
                }
            }          
        }

        /// <summary>
        /// Clears ModelState so that only the errors from validateForBond decide the outcome. With
        /// errors the details page is shown again; otherwise the BondView confirmation page gets
        /// the same model. Both branches rebuild the drop-downs first.
        /// </summary>
        [NonAction]
        private ActionResult BondDetailsProceed(BondVM model)
        {
            ActionResult result = null;

            this.ModelState.Clear();
            AppErrors errors = new AppErrors();

            if (this.ModelState.IsValid)
            {

                // The result replaces the empty AppErrors created above.
                errors = validateForBond(model);

                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    BindDropDownValues(model);
                    result = View(DisplayPage.BondDetails.ToString(), model);

                }
                else
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);

                    BindDropDownValues(model);
                    result = View(DisplayPage.BondView.ToString(), model);
                }

            }
            else
                result = View(DisplayPage.BondDetails.ToString(), model);

            return result;
        }

        /// <summary>
        /// Gathers every details-page rule into one AppErrors. Most checks run on their own, so
        /// several messages can come back together. A failed account-in-application check returns
        /// at once and skips the rest. Reads webContext.IrpFunction, and may set
        /// model.commentVisible.
        /// </summary>
        public AppErrors validateForBond(BondVM model)
        {
            int iftaMinimumBondAmount = 500;
            int iftaMaximumBondAmount = 1000;
            bool isIftaBond = false;
            AppErrors errors = new AppErrors();
            // A null BondAmount compares false with 0M, so both null and zero go to the else
            // branch and give ENTBOND02. A positive amount has minimums by license type: IFTA
            // below 500 (for example 400) gives ENTBOND01 with IftaBondAmount, and CNG or LPG
            // below 1000 (for example 999) gives ENTBOND01 with FuelTaxBondAmount.
            if (model.BondAmount > 0M)
            {
                if (model.LicenseType == "IFTA" && model.BondAmount.Value < iftaMinimumBondAmount)
                {
                  errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND01"), Constants.UtilSettings.IftaBondAmount, model.LicenseType), false));
                }
                else if ((model.LicenseType == "CNG" || model.LicenseType == "LPG") && model.BondAmount.Value < iftaMaximumBondAmount)
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND01"), Constants.UtilSettings.FuelTaxBondAmount, model.LicenseType), false));
                }
               
            }
            else
            {
                if (webContext.IrpFunction == "NEW_BOND")
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND02"))));
                }
                else
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTBOND02").Message, false));
                }
                        
            }
            // Amounts above 9999999.99 give GEN05. The lower bound in the message text is "0.01"
            // for a new bond and "0" for an update.
            if (model.BondAmount > 9999999.99M)
            {
                if (webContext.IrpFunction == "NEW_BOND")
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("GEN05"), AppResources.lblAmount, "0.01", "9999999.99")));
                }
                else
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("GEN05"), AppResources.lblAmount, "0", "9999999.99")));
                }

            }
            // Unless the status is DEL, the account must already exist in the application for this
            // license type, and "O/O" is named by its CMVFleetTypesDesc.OO text. On failure the
            // method returns here: errors found so far are kept, but no later rule runs.
            if (model.LicenseType != null && model.BondStatus != Constants.CodeTableVal.BONDSTATUS.DEL)
            {
                bool chkAcctExist = _mcsBondQueryService.chkAccountExistOrNotInApp(model.LicenseType, model.AccountNo.Value);
                if (chkAcctExist == false)
                {
                    string licenseType = (model.LicenseType == "O/O") ? Constants.CMVFleetTypesDesc.OO : model.LicenseType;
                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTBOND09"), licenseType)));
                    return errors;
                }
            }
            // A CNG or LPG bond needs a location number (ENTBOND03) that exists for the account
            // (ENTBOND04) and whose FuelType equals the license type (ENTBOND08).
            if (model.LicenseType == "CNG" || model.LicenseType == "LPG")
            {
                if (!model.LocNo.HasValue)
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND03"))));
                }
                else
                {
                    FtLocationDto locationInfo = _iFTAXQueryService.getLocation(model.AccountNo.Value, model.LocNo.Value);
                    if (locationInfo == null)
                    {
                        errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND04"), model.AccountNo.ToString(), model.LocNo.ToString())));
                    }
                    else
                    {
                        if (model.LicenseType != locationInfo.FuelType)
                        {
                            errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND08"), model.AccountNo.ToString(), model.LocNo.ToString(), model.LicenseType)));
                        }
                    }
                }
            }

            // An IFTA bond with reason LTF needs both period dates, and each missing one is
            // reported with GEN01. isIftaBond then skips the both-or-neither check further down,
            // so the same gap is not reported twice.
            if (model.LicenseType == "IFTA" && model.BondReason == "LTF")
            {
                isIftaBond = true;
                if (model.BondPrdFrmDate == null || model.BondPrdToDate == null)
                {
                    if (model.BondPrdFrmDate == null)
                    {
                        errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN01"), AppResources.lblBondPrdFromDate)));
                    }
                    if (model.BondPrdToDate == null)
                    {
                        errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN01"), AppResources.lblBondPrdToDate)));
                    }
                }
            }

            // Changing the status on an update needs a comment. commentsVM1 must exist, hold a
            // comment not marked deleted, and hold a comment whose CommentNbr is -1. Failing any
            // of these gives ENTBOND13.
            if (webContext.IrpFunction == "UPDATE_BOND" && model.BondStatus != model.oldBondStatus)
            {
                if (model.commentsVM1 == null)
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND13"))));
                }
                else
                {
                    var total = model.commentsVM1.CommentList.Where(a => a.CommentNbr == -1).Count();

                    if (model.commentsVM1.CommentList.Where(a => a.CmntDeleted == false).ToList().Count == 0 || total == 0)
                    {
                        errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND13"))));
                    }

                }
            }

            // Other bonds may leave the period empty, but may not give only one of its two dates.
            // The missing side is named in ENTBOND12.
            if (!isIftaBond)
            {
                if ((model.BondPrdFrmDate != null && model.BondPrdToDate == null) || (model.BondPrdFrmDate == null & model.BondPrdToDate != null))
                {
                    if (model.BondPrdFrmDate == null)
                    {
                        errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND12"), AppResources.lblBondPrdFromDate), false));
                    }
                    if (model.BondPrdToDate == null)
                    {
                        errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTBOND12"), AppResources.lblBondPrdToDate), false));
                    }
                }
            }

            // An expiry date before the effective date gives ENTUSER35. Equal dates pass, and the
            // check runs only when both dates are present.
            if (model.BondEffDate != null && model.BondExpDate != null)
            {
                if (StringUtil.ConvertToDateTime(model.BondExpDate) < StringUtil.ConvertToDateTime(model.BondEffDate))
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTUSER35"), AppResources.lblBondEffDate,AppResources.lblBondExpDate)));
                }
            }
            // The same ordering rule applies to the period: an end date before the start date
            // gives ENTUSER35.
            if (model.BondPrdFrmDate != null && model.BondPrdToDate != null)
            {
                if (StringUtil.ConvertToDateTime(model.BondPrdToDate) < StringUtil.ConvertToDateTime(model.BondPrdFrmDate))
                {
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("ENTUSER35"), AppResources.lblBondPrdFromDate, AppResources.lblBondPrdToDate)));

                }
            }
            // A new bond needs a comments section. It also gets GEN01 if any comment in that
            // section is marked deleted. commentVisible is set on the model for the view.
            if (webContext.IrpFunction == "NEW_BOND" && ((model.commentsVM1 == null) || model.commentsVM1.CommentList.Where(a => a.CmntDeleted).ToList().Count > 0))
            {
                errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages("GEN01"), AppResources.lblComment)));
                model.commentVisible = true;
            }


            return errors;
        }

        #endregion HandleBondDetails
        #endregion BONDDETAILS

        #region BONDVIEW

        #region HandleBondView
        /// <summary>
        /// Confirmation page handler. ModelState is cleared before binding so the values come from
        /// this post. Proceed saves the bond and Back returns to the details page. A first request
        /// renders the read-only view from the query-string token, and other buttons return null.
        /// </summary>
        [NonAction]
        public ActionResult HandleBondView(IFormCollection incommingFormCollection)
        {
            BondVM model = new BondVM();
            ActionResult result = null;
            this.ModelState.Clear();
            this.TryUpdateModelAsync(model).Wait();
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        result = BondViewProceed(model);
                        break;                    
                    case Buttons.Back:
                        return BondViewBack(model);
                   
                }
            }
            else
            {
                result = this.BondView(model);
            }
            return result;
        }

        /// <summary>
        /// Saves the confirmed bond and redirects to the main menu. The success message is added to
        /// webContext.AppErrors, because ModelState does not survive a redirect.
        /// </summary>
        [NonAction]
        private ActionResult BondViewProceed(BondVM model)

        {
            AppErrors errors = new AppErrors();
            McsBondDto bondDto = new McsBondDto();
            // fillDetailsFromModel maps the form fields. Office and workstation come from
            // webContext.
            bondDto = fillDetailsFromModel(model);
            bondDto.OfficeId = webContext.OfficeId;
            bondDto.WorkstationId = webContext.WorkstationId;
            // New bond: sets the create and update user and time, inserts the row, saves its
            // comments under the Uid read from bondDto afterwards, logs NEW BOND, and reports
            // ENTBOND05 with that Uid.
            if (webContext.IrpFunction == "NEW_BOND")
            {
                bondDto.CreateTs = DateTime.Now;
                bondDto.CreateUserid = webContext.UserId;
                bondDto.LastUpdTs = DateTime.Now;
                bondDto.LastUpdUserid = webContext.UserId;
                _mcsBondCommandService.insertMcsBondDto(bondDto);
                List<CommentDtoVO> commentInfo = new List<CommentDtoVO>();

                // When there is no comments section the list is empty, and insertupdateCommentDto
                // is still called with it.
                if (model.commentsVM1 == null || model.commentsVM1.CommentList == null)
                {
                    commentInfo = new List<CommentDtoVO>();
                }
                else
                {
                    commentInfo = getCommentList(model.commentsVM1.CommentList);
                }
                // The comment reference text is the bond type, plus a comma and the location when
                // one is set. Bond type "X" at location 3 gives "X,3"; with no location it is just
                // "X".
                string refInfo = model.BondType + (model.LocNo.HasValue ? "," + model.LocNo.ToString() : "");
                _CommentCommandService.insertupdateCommentDto(model.LicenseType, webContext.ToSessionContext(), commentInfo, bondDto.Uid.ToString(), refInfo, "Bond", string.Empty);
                _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "NEW BOND",
                                                   Convert.ToInt32(model.AccountNo), webContext.ToSessionContext());
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTBOND05"), bondDto.Uid.ToString()));
                webContext.AppErrors.AddAppErrors(errors);
            }
            else
            {
                //Fleet Number is required in pk. Fleet Number is location no. In case of non fuel fleets, pass -1
                short fleetNumber = model.LocNo.HasValue ? model.LocNo.Value : (short)Constants.AppUtil.NEG_ONE;
                // Update: the stored row is copied into history and stamped with the current user
                // and time before updateMcsBondDto overwrites it, so the history keeps the earlier
                // values. If the stored row is not found, no history is written but the update
                // still runs.
                McsBondDto mcsBondPResult = _mcsBondQueryService.getMcsBondDto(model.bondUniqueId.Value);
                if (mcsBondPResult != null)
                {
                    McsBondHistoryDto mcsBondHistoryDto = ConvertToHistory(mcsBondPResult);
                    mcsBondHistoryDto.LastUpdTs = DateTime.Now;
                    mcsBondHistoryDto.LastUpdUserid = webContext.UserId;
                    _mcsBondCommandService.insertMcsBondHistoryDto(mcsBondHistoryDto);
             
                }
                bondDto.LastUpdTs = DateTime.Now;               
                bondDto.LastUpdUserid = webContext.UserId;
                // The key comes from bondUniqueId, which must have a value here, because
                // fillDetailsFromModel leaves Uid unset.
                bondDto.Uid = model.bondUniqueId.Value;
                _mcsBondCommandService.updateMcsBondDto(bondDto);

                List<CommentDtoVO> commentInfo = new List<CommentDtoVO>();

                if (model.commentsVM1 == null || model.commentsVM1.CommentList == null)
                {
                    commentInfo = new List<CommentDtoVO>();
                }
                else
                {
                    commentInfo = getCommentList(model.commentsVM1.CommentList);
                }
                // On update, comments are saved with an empty reference text.
                string refInfo = string.Empty;
                _CommentCommandService.insertupdateCommentDto(model.LicenseType, webContext.ToSessionContext(), commentInfo, bondDto.Uid.ToString(), refInfo, "Bond", string.Empty);


                _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.WorkstationId, "UPDATE BOND",
                                                   Convert.ToInt32(model.AccountNo), webContext.ToSessionContext());
                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTBOND06")));
                webContext.AppErrors.AddAppErrors(errors);
            }
            // Both branches end here, on GeneralController's MainMenu page.
            return this.RedirectToAction("ProcessRequest", (GeneralController.ControllerName), new { displayPage = DisplayPage.MainMenu });

        }

        /// <summary>
        /// Goes back to the details page with the posted values. webContext is refreshed from the
        /// model so that a later Clear for NEW_BOND rebuilds the same account. AccountNo must have
        /// a value, or .Value throws.
        /// </summary>
        [NonAction]
        private ActionResult BondViewBack(BondVM model)
        {
            ActionResult result = null;
            webContext.AccountNumber = model.AccountNo.Value;
            webContext.RegistrantName = model.LegalName;
            webContext.DbaName = model.DBA;
            webContext.Tin = StringUtil.ConvertToInt(model.TIN);
            webContext.UsdotNo = StringUtil.ConvertToInt(model.USDOTNo);
            BindDropDownValues(model);
            result = View(DisplayPage.BondDetails.ToString(), model);
            return result;
        }

        /// <summary>
        /// Builds the read-only view from the "id" query-string token. A token that starts with
        /// "BondHistoryInquiry", from the history entries in ShowTreeView, loads one history row.
        /// Any other token is the nine-field bond token and loads the current bond by its Uid. With
        /// no token, the view shows the bound model unchanged.
        /// </summary>
        [NonAction]
        private ActionResult BondView(BondVM model)
        {
            string enString = Constants.AppUtil.getQueryStringValue("id");
            string search_arg = Constants.AppUtil.getQueryStringValue("search");
            int account_no = 0;
            if (StringUtil.isNotBlank(enString))
            {
                // After splitting on CmndStrSep, fields are read by position. A token with too few
                // fields throws IndexOutOfRangeException.
                string decString = _ServiceUtil.getCelticDecryptionForUrl(enString);
                string[] enSplt = decString.Split(Constants.CmndStrSep);
                string decForFrom = string.Empty;     
                // History token layout: [0] the prefix, [1] the account, [2] the timestamp, [3]
                // the history Uid that getMcsBondHistoryDto loads.
                if (enSplt[0] == "BondHistoryInquiry")
                {
                    account_no = StringUtil.ConvertToInt(enSplt[1]);                    
                    int queueId = StringUtil.ConvertToInt(enSplt[3]);
                    McsBondHistoryDto bondHist = new McsBondHistoryDto();
                    bondHist = _mcsBondQueryService.getMcsBondHistoryDto(queueId);
                    if (bondHist != null)
                    {
                        ModelState.Clear();
                        model.AccountNo = account_no;                        
                        // bondUniqueId is set to the bond the history row belongs to, not to the
                        // history row's own Uid.
                        model.bondUniqueId = bondHist.BondUid;                       
                        model.BankName = bondHist.BankName;
                        model.BondAmount = bondHist.BondAmount;
                        model.BondEffDate = StringUtil.DateToString(bondHist.BondEffDt);
                        model.BondExpDate = StringUtil.DateToString(bondHist.BondExpDt);
                        model.BondNbr = bondHist.BondNbr;
                        model.BondPrdFrmDate = StringUtil.DateToString(bondHist.BondPrdFrmDt);
                        model.BondPrdToDate = StringUtil.DateToString(bondHist.BondPrdToDt);
                        // Codes are shown as code-dash-description: status "X" with description
                        // "Y" shows as "X-Y". A blank reason stays blank, but status, type and
                        // license type get the dash even when empty.
                        model.BondReason = (bondHist.BondReason != "")? bondHist.BondReason + "-" + _CodeTableQueryService.getCodeTableDesc("BONDRSN", bondHist.BondReason.ToString(), webContext.UserLanguagePref) : "";
                        model.BondStatus = bondHist.BondStatus + "-" + _CodeTableQueryService.getCodeTableDesc("BONDSTAT", bondHist.BondStatus, webContext.UserLanguagePref);
                        model.BondStatusDate = StringUtil.DateToString(bondHist.BondStatusDt);
                        model.BondType = bondHist.BondType + "-" + _CodeTableQueryService.getCodeTableDesc("BONDTYPE", bondHist.BondType, webContext.UserLanguagePref);
                        model.DBA = bondHist.Dba;                       
                        model.LegalName = bondHist.LegalName;                        
                        model.LicenseType = bondHist.LicenseType + "-" + _CodeTableQueryService.getCodeTableDesc("LICENSETYPE", bondHist.LicenseType, webContext.UserLanguagePref);
                        // LocationNo is stored as text. A blank value leaves LocNo unset.
                        if (bondHist.LocationNo != "") model.LocNo = Convert.ToInt16(bondHist.LocationNo);                      
                        model.TIN = bondHist.Tin.ToString().PadLeft(9, '0');
                        model.USDOTNo = bondHist.UsdotNbr > 0 ?  bondHist.UsdotNbr.ToString().PadLeft(9, '0'):"";
                        model.officeId = bondHist.OfficeId;
                        model.creteUserId = bondHist.CreateUserid;
                        model.creteTS = StringUtil.DateTimeToString(bondHist.CreateTs);
                        model.LastUpdUserId = bondHist.LastUpdUserid;
                        model.LastUpdTS = StringUtil.DateTimeToString(bondHist.LastUpdTs);
                        List<CommentDtoVO> commentList = _CommentQueryService.getCommentDtosForBond(bondHist.BondUid.ToString());
                        if (commentList.Count > 0)
                        {
                            model.commentsVM1 = new CommentsVM()
                            {
                                editComment = new CommentsModel()
                                {
                                    commentType = "Bond"
                                },
                                CommentList = new List<CommentsModel>()
                            };
                            List<CommentsModel> commentInfo = new List<CommentsModel>();
                            foreach (CommentDtoVO cmt in commentList)
                            {
                                CommentsModel cmnt = new CommentsModel();
                                cmnt.AccessLevel = cmt.AccessLevel;
                                cmnt.ApplicationType = cmt.ApplicationType;
                                cmnt.commentType = cmt.CommentType;
                                cmnt.CommentNbr = cmt.CommentNbr;
                                cmnt.CommentTxt = cmt.CommentTxt;
                                cmnt.DelAllowed = StringUtil.equalsIgnoreCase(cmt.DelAllowed, "Y") == true ? true : false;
                                cmnt.LastUpdTs = StringUtil.DateTimeToString(cmt.LastUpdTs);
                                // ViewBag ends up holding only the last comment's full user id,
                                // while each comment shows the truncated form from
                                // TruncatedUserId.
                                ViewBag.LastUpdateUserId = cmt.LastUpdUserid;
                                cmnt.LastUpdUserid = Constants.AppUtil.TruncatedUserId(cmt.LastUpdUserid);
                                cmnt.OfficeId = cmt.OfficeId;
                                cmnt.WorkstationId = cmt.WorkstationId;
                                commentInfo.Add(cmnt);
                            }
                            model.commentsVM1.CommentList = commentInfo;
                        }
                    }

                }
                else
                {
                    // Bond token positions 0 to 8 are CAN, TIN, USDOT, bond type, license type,
                    // location (-1 when blank), status, reason and Uid. Only the account and the
                    // Uid decide what is loaded here.
                    account_no = StringUtil.ConvertToInt(enSplt[0]);
                    int clientTin = StringUtil.ConvertToInt(enSplt[1]);
                    int usdotNo = StringUtil.ConvertToInt(enSplt[2]);
                    string bondType = enSplt[3];
                    string licenseType = enSplt[4];
                    short locno = enSplt[5].Trim() == "" ? (short)Constants.AppUtil.NEG_ONE : StringUtil.ConvertToShort(enSplt[5]);
                    string bondStat = enSplt[6];
                    string bondRsn = enSplt[7];
                    int queueId = StringUtil.ConvertToInt(enSplt[8]);
                    List<McsBondDto> bondResult = new List<McsBondDto>();
                    // The bond is loaded by Uid alone. The other token fields do not filter it.
                    McsBondDto MCSBondDto = _mcsBondQueryService.getMcsBondDto(queueId);
                    bondResult.Add(MCSBondDto);
                    if (bondResult.Count > 0)
                    {
                        ModelState.Clear();                       
                        model.AccountNo = account_no;                        
                        model.bondUniqueId = queueId;                       
                        model.BankName = bondResult[0].BankName;
                        model.BondAmount = bondResult[0].BondAmount;
                        model.BondEffDate = StringUtil.DateToString(bondResult[0].BondEffDate);
                        model.BondExpDate = StringUtil.DateToString(bondResult[0].BondExpDate);
                        model.BondNbr = bondResult[0].BondNbr;
                        model.BondPrdFrmDate = StringUtil.DateToString(bondResult[0].BondPrdFrmDt);
                        model.BondPrdToDate = StringUtil.DateToString(bondResult[0].BondPrdToDt);
                        model.BondReason = (bondResult[0].BondReason != "") ? bondResult[0].BondReason + "-" + _CodeTableQueryService.getCodeTableDesc("BONDRSN", bondResult[0].BondReason.ToString(),webContext.UserLanguagePref) : "";
                        model.BondStatus = bondResult[0].BondStatus + "-" + _CodeTableQueryService.getCodeTableDesc("BONDSTAT", bondResult[0].BondStatus,webContext.UserLanguagePref);
                        model.BondStatusDate = StringUtil.DateToString(bondResult[0].BondStatusDate);
                        model.BondType = bondResult[0].BondType + "-" + _CodeTableQueryService.getCodeTableDesc("BONDTYPE", bondResult[0].BondType,webContext.UserLanguagePref);
                        model.DBA = bondResult[0].Dba;                      
                        model.LegalName = bondResult[0].LegalName;                       
                        model.LicenseType = bondResult[0].LicenseType + "-" + _CodeTableQueryService.getCodeTableDesc("LICENSETYPE", bondResult[0].LicenseType, webContext.UserLanguagePref);
                        // As in the history branch, a blank location leaves LocNo unset.
                        if (bondResult[0].LocationNo != "") model.LocNo = Convert.ToInt16(bondResult[0].LocationNo);                       
                        model.TIN = bondResult[0].Tin.ToString().PadLeft(9, '0');
                        model.USDOTNo = bondResult[0].UsdotNbr > 0 ? bondResult[0].UsdotNbr.ToString().PadLeft(9, '0'):"";
                        model.officeId = bondResult[0].OfficeId;
                        model.creteUserId = bondResult[0].CreateUserid;
                        model.creteTS = StringUtil.DateTimeToString(bondResult[0].CreateTs);
                        model.LastUpdUserId = bondResult[0].LastUpdUserid;
                        model.LastUpdTS = StringUtil.DateTimeToString(bondResult[0].LastUpdTs);
                        List<CommentDtoVO> commentList = _CommentQueryService.getCommentDtosForBond(bondResult[0].Uid.ToString());
                        if (commentList.Count > 0)
                        {
                            model.commentsVM1 = new CommentsVM()
                            {
                                editComment = new CommentsModel()
                                {
                                    commentType = "Bond"
                                },
                                CommentList = new List<CommentsModel>()
                            };
                            List<CommentsModel> commentInfo = new List<CommentsModel>();
                            foreach (CommentDtoVO cmt in commentList)
                            {
                                CommentsModel cmnt = new CommentsModel();
                                cmnt.AccessLevel = cmt.AccessLevel;
                                cmnt.ApplicationType = cmt.ApplicationType;
                                cmnt.commentType = cmt.CommentType;
                                cmnt.CommentNbr = cmt.CommentNbr;
                                cmnt.CommentTxt = cmt.CommentTxt;
                                cmnt.DelAllowed = StringUtil.equalsIgnoreCase(cmt.DelAllowed, "Y") == true ? true : false;
                                cmnt.LastUpdTs = StringUtil.DateTimeToString(cmt.LastUpdTs);
                                ViewBag.LastUpdateUserId = cmt.LastUpdUserid;
                                cmnt.LastUpdUserid = Constants.AppUtil.TruncatedUserId(cmt.LastUpdUserid);
                                cmnt.OfficeId = cmt.OfficeId;
                                cmnt.WorkstationId = cmt.WorkstationId;
                                commentInfo.Add(cmnt);
                            }
                            model.commentsVM1.CommentList = commentInfo;
                        }
                    }
                }

            }
            return View(DisplayPage.BondView.ToString(), model);
        }

        /// <summary>
        /// Maps the bond form onto a new McsBondDto. AccountNo and BondAmount are cast from
        /// nullable types, so they need values or the cast throws. Blank dates become
        /// DateTime.MinValue, a null BondNbr becomes "", and a null LocNo becomes "" through
        /// ToString. .Date drops any time part. Uid and the audit fields are left for the caller.
        /// </summary>
        public McsBondDto fillDetailsFromModel(BondVM model)
        {
            McsBondDto BondResult = new McsBondDto();

            BondResult.Can = (int)model.AccountNo;
            BondResult.LegalName = model.LegalName;
            BondResult.Dba = model.DBA;
            // ConvertToInt turns the padded "000123456" back into 123456. A blank USDOT is passed
            // to ConvertToInt in the same way.
            BondResult.Tin = StringUtil.ConvertToInt(model.TIN);
            BondResult.UsdotNbr = StringUtil.ConvertToInt(model.USDOTNo);
            BondResult.LicenseType = model.LicenseType;
            BondResult.LocationNo = model.LocNo.ToString();
            BondResult.BondStatus = model.BondStatus;
            BondResult.BondStatusDate = StringUtil.ConvertToDateTime(model.BondStatusDate).Date;
            BondResult.BondType = model.BondType;
            BondResult.BondAmount = (decimal)model.BondAmount;
            BondResult.BondReason = model.BondReason;
            BondResult.BondEffDate = model.BondEffDate != null ? StringUtil.ConvertToDateTime(model.BondEffDate).Date : DateTime.MinValue;
            BondResult.BondExpDate = model.BondExpDate != null ? StringUtil.ConvertToDateTime(model.BondExpDate).Date : DateTime.MinValue;
            BondResult.BondNbr = model.BondNbr != null ? model.BondNbr : "";
            BondResult.BankName = model.BankName;
            BondResult.BondPrdFrmDt = model.BondPrdFrmDate != null ? StringUtil.ConvertToDateTime(model.BondPrdFrmDate).Date : DateTime.MinValue;
            BondResult.BondPrdToDt = model.BondPrdToDate != null ? StringUtil.ConvertToDateTime(model.BondPrdToDate).Date : DateTime.MinValue;
            return BondResult;
        }



        /// <summary>
        /// Turns the posted comments into DTOs for insertupdateCommentDto and leaves out those with
        /// CmntDeleted set. DelAllowed true becomes "Y" and false becomes "N". CommentNbr passes
        /// through unchanged, so -1 stays -1.
        /// </summary>
        public List<CommentDtoVO> getCommentList(IEnumerable<CommentsModel> commentList)
        {
            List<CommentDtoVO> commentDtoList = new List<CommentDtoVO>();
            CommentDtoVO commentDto = null;
            foreach (CommentsModel commentModel in commentList)
            {
                commentDto = new CommentDtoVO();
                if (!commentModel.CmntDeleted)
                {
                    //Ignore values which have been marked to delete
                    commentDto.TempRowIndex = 0;
                    commentDto.CommentTxt = commentModel.CommentTxt;
                    commentDto.CommentType = commentModel.commentType;
                    commentDto.AccessLevel = commentModel.AccessLevel;
                    commentDto.LastUpdTs = StringUtil.ConvertToDateTime(commentModel.LastUpdTs);
                    commentDto.LastUpdUserid = commentModel.LastUpdUserid;
                    commentDto.CommentNbr = Convert.ToInt32(commentModel.CommentNbr);
                    commentDto.setDelAllowed(commentModel.DelAllowed ? "Y" : "N");
                    commentDtoList.Add(commentDto);
                }
            }
            return commentDtoList;
        }
        #endregion
        #endregion BONDVIEW

        #region BONDUPDATEGRIDSELECT        
        /// <summary>
        /// Handles Select on the update grid. grid_argument is the nine-field token from
        /// getUpdateBondSearchGrid. Its fields query a single row (page 1, size 1, sorted by CAN),
        /// and the result is narrowed to the token's status and reason. A bond with status DEL
        /// stays on the search page with ENTBOND11. Otherwise the keys go into webContext and the
        /// browser is redirected to the details page.
        /// </summary>
        private ActionResult UpdateBondGridSelect(BondVM model)
        {
            ActionResult returnResult = null;

            AppErrors errors = new AppErrors();
            int totalRecordCount = -1;
            // The drop-downs are built first because the DEL branch returns the search view with
            // this model.
            this.BindDropDownValues(model);

            string sortField = string.Empty;
            int sortColumn = Convert.ToInt32(this.Request.Form["iSortCol_0"]);
            string sortDirection = this.Request.Form["sSortDir_0"].ToString();
            SortDirection sortDir = SortDirection.ASCENDING;
            string dec_args = _ServiceUtil.getCelticDecryptionForUrl(model.grid_argument);
            string[] dec_splt_args = dec_args.Split(Constants.CmndStrSep);
            int account_no = Convert.ToInt32(dec_splt_args[0]);
            int tin = Convert.ToInt32(dec_splt_args[1]);
            int usdot_no = Convert.ToInt32(dec_splt_args[2]);
            string app_typ = dec_splt_args[3];
            string sourc = dec_splt_args[4];
            // A blank location becomes -1, the same value the grids use for "no location".
            short locationNo = dec_splt_args[5].Trim() == "" ? (short)Constants.AppUtil.NEG_ONE : Convert.ToInt16(dec_splt_args[5]);
            string bondStat = dec_splt_args[6];
            string bondRsn = dec_splt_args[7];
            int queueId = Convert.ToInt32(dec_splt_args[8]);

            List<McsBondDto> resultant = _mcsBondQueryService.getBondDetailsForUpdateGrid(account_no, queueId, tin,
                       usdot_no, app_typ, sourc, locationNo, string.Empty, string.Empty, "CAN", sortDir,
                       1,1, ref totalRecordCount);
            // The query filters on account, Uid, TIN, USDOT, bond type, license type and location.
            // Matching the token's status and reason as well keeps exactly the row the user
            // picked.
            resultant = resultant.Where(a => a.BondStatus == bondStat && a.BondReason == bondRsn).ToList();


            if (resultant[0].BondStatus == "DEL")
            {
                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTBOND11")));
                _CoreUtil.setModelErrors(errors, this.ModelState);
                model.isUpdBondSerachGrid = true;
                // isUpdBondSerachGrid is set so the grid appears again next to the error.
                return View(DisplayPage.BondMgmt.ToString(), model);
            }
            else
            {
                if (resultant.Count > 0)
                {
                    EntClientDto enrollmentResults = _entClientQueryService.getEntDetalsByCAN(account_no);
                    model = new BondVM();
                    webContext.AccountNumber = account_no;
                    // The update path keeps the name in AccountName. BondDetails reloads the names
                    // from the client service anyway.
                    webContext.AccountName = enrollmentResults.bussClient.BussName;
                    webContext.DbaName = enrollmentResults.bussClient.dbaName;
                    webContext.Tin = enrollmentResults.tin;
                    webContext.UsdotNo = enrollmentResults.usdotNo;
                    // The row's token holds the bond type before the license type (getUpdateBondSearchGrid): app_typ
                    // is the bond type, sourc the license type, and BondDetails reads the license type from
                    // ApplicationType and the bond type from Name1.
                    webContext.ApplicationType = sourc;
                    webContext.FleetNumber = locationNo;
                    webContext.Name1 = app_typ;
                    webContext.Name2 = bondRsn;
                    webContext.SupplementStatus = bondStat;
                    // QueueId is the bond Uid that BondDetails loads with getMcsBondDto.
                    webContext.QueueId = queueId;

                    // The redirect makes the details page a new request to ProcessRequest for
                    // BondDetails, which builds the page from the webContext values set above.
                    returnResult = this.RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.BondDetails.ToString() });
                }
            }

            return returnResult;


        }

        /// <summary>
        /// Copies the stored bond field by field into a history record, linked through BondUid. The
        /// caller then replaces LastUpdTs and LastUpdUserid with the time and user of the change.
        /// </summary>
        private McsBondHistoryDto ConvertToHistory(McsBondDto bondDto)
        {
            McsBondHistoryDto historyDto = new McsBondHistoryDto();
            historyDto.BankName = bondDto.BankName;
            historyDto.BondAmount = bondDto.BondAmount;
            historyDto.BondEffDt = bondDto.BondEffDate;
            historyDto.BondExpDt = bondDto.BondExpDate;
            historyDto.BondNbr = bondDto.BondNbr;
            historyDto.BondPrdFrmDt = bondDto.BondPrdFrmDt;
            historyDto.BondPrdToDt = bondDto.BondPrdToDt;
            historyDto.BondReason = bondDto.BondReason;
            historyDto.BondStatus = bondDto.BondStatus;
            historyDto.BondStatusDt = bondDto.BondStatusDate;
            historyDto.BondType = bondDto.BondType;
            historyDto.BondUid = bondDto.Uid;
            historyDto.Can = bondDto.Can;
            historyDto.CreateTs = bondDto.CreateTs;
            historyDto.CreateUserid = bondDto.CreateUserid;
            historyDto.Dba = bondDto.Dba;
            historyDto.LastUpdTs = bondDto.LastUpdTs;
            historyDto.LastUpdUserid = bondDto.LastUpdUserid;
            historyDto.LegalName = bondDto.LegalName;
            historyDto.LicenseType = bondDto.LicenseType;
            historyDto.LocationNo = bondDto.LocationNo;
            historyDto.OfficeId = bondDto.OfficeId;
            historyDto.Tin = bondDto.Tin;
            historyDto.UsdotNbr = bondDto.UsdotNbr;
            historyDto.WorkstationId = bondDto.WorkstationId;
            return historyDto;

        }
        #endregion BONDUPDATEGRIDSELECT

        #region BONDINQUIRY

        #region HandleBondInuiry

        /// <summary>
        /// First request: shows empty criteria with drop-downs. Post back: Proceed validates and
        /// shows the grid, Clear resets ModelState and shows an empty page, Exit quits. Other
        /// buttons return null.
        /// </summary>
        [NonAction]
        public ActionResult HandleBondInquiry(IFormCollection incommingFormCollection)
        {
            BondVM model = new BondVM();
            ActionResult result = null;
            this.TryUpdateModelAsync(model).Wait();
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        result = BondInqProceed(model);
                        break;                    
                    case Buttons.Exit:
                        return this.Quit();                   
                    case Buttons.Clear:
                        this.ModelState.Clear();
                        model = new BondVM();
                        result = BondInquiryRefresh(new BondVM());
                        break;                   
                }
            }
            else
            {
                result = this.BondInquiry(model);
            }
            return result;
        }

        /// <summary>
        /// BondInquiry and BondInquiryRefresh do the same work: build the drop-downs and render the
        /// inquiry view with the given model.
        /// </summary>
        [NonAction]
        public ActionResult BondInquiry(BondVM model)
        {
            BindDropDownValues(model);
            return View(DisplayPage.BondInquiry.ToString(), model);
        }

        [NonAction]
        public ActionResult BondInquiryRefresh(BondVM model)
        {
            BindDropDownValues(model);
            return View(DisplayPage.BondInquiry.ToString(), model);
        }
        /// <summary>
        /// Criteria checks shared by the inquiry page and the balance-bond report. They require at
        /// least one criterion and a bond unique id other than 0, apply the same nine-digit
        /// non-zero TIN rule as the search page, and reject an effective date after now.
        /// </summary>
        private AppErrors BondProceedValidation(BondVM model)
        {
            AppErrors errors = new AppErrors();
            if (model.LicenseType == null && model.BondType == null && model.AccountNo == null && model.TIN == null && model.USDOTNo == null && model.bondUniqueId == null && model.LegalName == null && model.DBA == null)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT43"));
            }
            if (model.bondUniqueId != null && model.bondUniqueId == 0)
            {
                errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTINV33), AppResources.lblBondUnqId)));
            }
            if (!StringUtil.isEmptyTrim(model.TIN))
            {
                if (!(model.TIN.Length == 9))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                                               Constants.ErrorMessages.GEN1352,
                                                               new String[] { AppResources.lblTin }));
                }
                if (StringUtil.ConvertToInt(model.TIN) == 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(
                                                    Constants.ErrorMessages.GEN1225,
                                                    new String[] { AppResources.lblTin, "000000001", "999999999" }));
                }
            }           

            // A date that converts to DateTime.MinValue is skipped. Only a date later than the
            // current time raises GEN6029.
            if (StringUtil.ConvertToDateTime(model.BondEffDate) != DateTime.MinValue && StringUtil.ConvertToDateTime(model.BondEffDate) > DateTime.Now)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN6029));
            }
            return errors;
        }

        /// <summary>
        /// Builds the drop-downs before validating, so the view can show them on both outcomes.
        /// With no errors it sets isInquiryGrid for the view.
        /// </summary>
        [NonAction]
        public ActionResult BondInqProceed(BondVM model)
        {
            AppErrors errors = new AppErrors();
            BindDropDownValues(model);
            errors = BondProceedValidation(model);

            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
            else
            {
                model.isInquiryGrid = true;
            }
            return View(DisplayPage.BondInquiry.ToString(), model);
        }

        /// <summary>
        /// Serves the inquiry grid with the same filters, paging, sorting and reply shape as
        /// getUpdateBondSearchGrid, but reads through getBondDetailsForInquiryGrid.
        /// </summary>
        public ActionResult getBondInquiryGrid(JQueryDataTableParamModel param)
        {
            int account_no = (this.Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["AccountNo"]);
            int tin = (this.Request.Form["TIN"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["TIN"]);
            int usdot_no = (this.Request.Form["USDOT"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["USDOT"]);
            string bond_type = this.Request.Form["BondType"].ToString().Trim();
            string license_type = this.Request.Form["LicenseType"].ToString().Trim();
            string legal_name = this.Request.Form["LegalName"].ToString().Trim();
            string dba_name = this.Request.Form["DBA"].ToString().Trim();
            int queueId = (this.Request.Form["Id"].ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(this.Request.Form["Id"]);

            int totalRecordCount = -1;
            string sortField = string.Empty;
            int sortColumn = Convert.ToInt32(this.Request.Form["iSortCol_0"]);
            string sortDirection = this.Request.Form["sSortDir_0"].ToString();
            sortField = param.sColumns.Split(',')[sortColumn];
            SortDirection sortDir;
            if (sortDirection.ToString() == "asc")
                sortDir = SortDirection.ASCENDING;
            else
                sortDir = SortDirection.DESCENDING;
            List<McsBondDto> resultant = _mcsBondQueryService.getBondDetailsForInquiryGrid(account_no, queueId, tin,
                     usdot_no, bond_type, license_type, (short)-1, legal_name, dba_name, sortField, sortDir,
                     param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1,
                     Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalRecordCount);
            string enStringForFrom = string.Empty;

            // When exactly one bond matches, its token is also sent as headerInfo, URL-decoded
            // again before it is sent.
            if (resultant.Count == 1)
            {
                enStringForFrom = HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(resultant[0].Can.ToString() + Constants.CmndStrSep.ToString() + resultant[0].Tin.ToString() + Constants.CmndStrSep.ToString() + resultant[0].UsdotNbr.ToString() + Constants.CmndStrSep.ToString() + resultant[0].BondType + Constants.CmndStrSep.ToString() + resultant[0].LicenseType + Constants.CmndStrSep.ToString() + resultant[0].LocationNo + Constants.CmndStrSep.ToString() + resultant[0].BondStatus + Constants.CmndStrSep.ToString() + resultant[0].BondReason + Constants.CmndStrSep.ToString() + resultant[0].Uid));
            }
            // Each row carries the same nine-field token in its first and last cells, in the
            // layout getTreeView and BondView split.
            IEnumerable<string[]> data = resultant.Select(t => new[] { HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(t.Can.ToString() + Constants.CmndStrSep.ToString() + t.Tin.ToString() + Constants.CmndStrSep.ToString() + t.UsdotNbr.ToString() + Constants.CmndStrSep.ToString() + t.BondType + Constants.CmndStrSep.ToString() + t.LicenseType + Constants.CmndStrSep.ToString() + t.LocationNo + Constants.CmndStrSep.ToString() + t.BondStatus + Constants.CmndStrSep.ToString() + t.BondReason + Constants.CmndStrSep.ToString() + t.Uid)),
                                                     t.Uid.ToString(),
                                                     t.BondNbr.ToString(),
                                                     t.Can.ToString(),
                                                     t.Tin.ToString().PadLeft(9, '0'),
                                                      t.UsdotNbr > 0 ? t.UsdotNbr.ToString().PadLeft(9, '0') : "",
                                                     t.LegalName.ToString(),
                                                    _CodeTableQueryService.getCodeTableDesc(Constants.CodeTable.LICENSETYPE, t.LicenseType.ToString(), webContext.UserLanguagePref),
                                                     _CodeTableQueryService.getCodeTableDesc(Constants.CodeTable.BONDTYPE, t.BondType.ToString(), webContext.UserLanguagePref),
                                                     t.LocationNo.ToString(),
                                                     t.Dba.ToString(),
                                                     _CodeTableQueryService.getCodeTableDesc(Constants.CodeTable.BONDSTAT, t.BondStatus.ToString(), webContext.UserLanguagePref),
                                                     t.BondAmount.ToString(),
                                                     StringUtil.DateToString(t.BondPrdFrmDt),
                                                     StringUtil.DateToString(t.BondPrdToDt),
                                                     HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(t.Can.ToString() + Constants.CmndStrSep.ToString() + t.Tin.ToString() + Constants.CmndStrSep.ToString() + t.UsdotNbr.ToString() + Constants.CmndStrSep.ToString() + t.BondType + Constants.CmndStrSep.ToString() + t.LicenseType + Constants.CmndStrSep.ToString() + t.LocationNo + Constants.CmndStrSep.ToString() + t.BondStatus + Constants.CmndStrSep.ToString() + t.BondReason + Constants.CmndStrSep.ToString() + t.Uid))
                                                    });

            return Json(new { sEcho = param.sEcho, iTotalRecords = totalRecordCount, iTotalDisplayRecords = totalRecordCount, aaData = data, exceedsLimit = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)), headerInfo = HttpUtility.UrlDecode(enStringForFrom) });
        }

        /// <summary>
        /// Splits a bond token and returns the rendered _TreeView partial as a JSON string.
        /// Position 3 goes into licenseType and position 4 into bondType, the reverse of the
        /// token's order. ShowTreeView writes them back in the same swapped places, so the token it
        /// rebuilds keeps the grid's order. Position 8, the bond Uid, is stored as vehId.
        /// </summary>
        public ActionResult getTreeView(string args)
        {
            TreeViewVM model = new TreeViewVM();
            char[] delim = { Constants.CmndStrSep };
            string[] parArgs = _ServiceUtil.getCelticDecryptionForUrl(args).Split(delim);

            model.AccountNo = StringUtil.ConvertToInt(parArgs[0]);
            model.licenseType = parArgs[3];
            model.bondType = parArgs[4];
            model.locNo = parArgs[5];
            model.bondStat = parArgs[6];
            model.bondRsn = parArgs[7];
            model.vehId = StringUtil.ConvertToInt(parArgs[8]);

            ShowTreeView(model);
            // The partial view is rendered to a string on the server and returned as JSON.
            return Json(_CoreUtil.RenderViewToString(this, "_TreeView", model.TreeView, true));
        }

        /// <summary>
        /// This method builds the TreeView for the Bond Inquiry Page.
        /// The root node links to the current bond of the account and
        /// holds a Bond History node with one entry per history record.
        /// </summary>
        private void ShowTreeView(TreeViewVM mdlTreeView)
        {
            // The list holds one root node. It is assigned to the model only if the whole build
            // succeeds.
            List<TreeViewNode> nodeLst = new List<TreeViewNode>();
            try
            {
                string searchArg = string.Empty;
                TreeViewNode appTypeNode = new TreeViewNode();

                appTypeNode.Action = TreeNodeSelectAction.Nothing;
                appTypeNode.ApplyClassToOpenNode = TreeViewVM.openClass;
                // The root link's token reuses the nine-field layout with 0 for TIN and USDOT.
                // BondView's bond branch therefore loads the current bond by Uid from position 8.
                searchArg = mdlTreeView.AccountNo.ToString() + Constants.CmndStrSep + 0 + Constants.CmndStrSep + 0 + Constants.CmndStrSep + mdlTreeView.bondType + Constants.CmndStrSep + mdlTreeView.licenseType + Constants.CmndStrSep + mdlTreeView.locNo + Constants.CmndStrSep + mdlTreeView.bondStat + Constants.CmndStrSep + mdlTreeView.bondRsn + Constants.CmndStrSep + mdlTreeView.vehId;
                // The root href points two levels up into BondMgmt/ProcessRequest/BondView, with
                // the token from getZenleVikForUrl as "id".
                string txt = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblBondHist + "', 'divInquiryModal')\" href=\"../../BondMgmt/ProcessRequest/" + DisplayPage.BondView.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl(searchArg) + "\"> Account No. - " + mdlTreeView.AccountNo.ToString() + "</a>";
                appTypeNode.Text = txt;

                TreeViewNode supplementNode = new TreeViewNode();
                TreeViewNode yearsNode = new TreeViewNode();
                txt = AppResources.lblBondHist;
                supplementNode.Text = txt;
                yearsNode.Text = AppResources.hdrYears;
                yearsNode.ApplyClassToOpenNode = TreeViewVM.openClass;

                int account_no = mdlTreeView.AccountNo;

                string bond_type = mdlTreeView.bondType;
                string license_type = mdlTreeView.licenseType;
                short locNo = mdlTreeView.locNo == ""? (short)Constants.AppUtil.NEG_ONE : StringUtil.ConvertToShort(mdlTreeView.locNo);               
                int queueId = mdlTreeView.vehId;
                int pageNo = 1;
                int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
                // History rows are fetched by the bond Uid and sorted newest first by LastUpdTs.
                List<McsBondHistoryDto> resultlist = _mcsBondQueryService.getMcsBondHistoryDtoBUID(queueId);
                resultlist = resultlist.OrderByDescending(a => a.LastUpdTs).ToList();

                if (resultlist.Count > 0)
                {
                    foreach (McsBondHistoryDto invoice in resultlist)
                    {
                        // Entries are numbered from 1 in that order, so the newest shows as "1-"
                        // followed by its timestamp, the next as "2-", and so on.
                        string lstUpdTs = pageNo + "-" + StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(invoice.LastUpdTs.ToString()));
                        string supplementedDt = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(invoice.LastUpdTs.ToString()));
                        supplementNode.Action = TreeNodeSelectAction.Nothing;
                        TreeViewNode supplementLsts = new TreeViewNode();
                        // The entry token uses the "BondHistoryInquiry" layout that BondView
                        // checks for: the prefix, the account, the timestamp and the history row's
                        // Uid. Unlike the root link, this href is relative to the current page.
                        string searchParams = "BondHistoryInquiry" + Constants.CmndStrSep + mdlTreeView.AccountNo.ToString() + Constants.CmndStrSep + supplementedDt + Constants.CmndStrSep + invoice.Uid.ToString();
                        txt = "<a onclick=\"return openInquiryViewInModal(event,this, '" + AppResources.lblBondHist + "', 'divInquiryModal')\" href=\"" + DisplayPage.BondView.ToString() + "?id=" + _ServiceUtil.getZenleVikForUrl(searchParams) + "\">" + lstUpdTs + "</a>";
                        supplementLsts.Text = txt;
                        supplementLsts.Action = TreeNodeSelectAction.GetDetails;
                        supplementNode.List.Add(supplementLsts);
                        pageNo++;                       
                    }
                  
                }  
                // The history node is added even with no history rows, and then it has no
                // children.
                appTypeNode.List.Add(supplementNode);
                nodeLst.Add(appTypeNode);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception whose message ends with the
                // original exception's text.
                throw new Exception("Exception in Bond Inquiry : ShowTreeView" + e);
            }
            mdlTreeView.TreeView = nodeLst;

        }


        #endregion HandleBondInquiry


        #endregion BONDINQUIRY

        #region BONDREPORT

        /// <summary>
        /// First request: shows the report page. Post back: Proceed generates the chosen report,
        /// Clear shows an empty page, Exit quits. Search, and any button not listed, return null.
        /// </summary>
        [NonAction]
        public ActionResult HandleBondReportSearch(IFormCollection incommingFormCollection)
        {
            BondVM model = new BondVM();
            ActionResult result = null;
            this.TryUpdateModelAsync(model).Wait();
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Search:
                        break;
                    case Buttons.Proceed:
                        result = BondReportProceed(model);
                        break;                    
                    case Buttons.Exit:
                        return this.Quit();                  
                    case Buttons.Clear:
                        result = this.BondREportSearch(new BondVM());
                        break;                 
                }
            }
            else
            {
                result = this.BondREportSearch(model);
            }
            return result;
        }
        /// <summary>
        /// Clears ModelState, fills the report drop-downs and marks Date and LicenseType as
        /// required.
        /// </summary>
        public ActionResult BondREportSearch(BondVM model)
        {
            ActionResult returnResult = null;

            this.ModelState.Clear();
            bindDropDowForReport(model);
            List<string> props = new List<string>();
            props.Add("Date");
            props.Add("LicenseType");
            model.setRequiredProps(props);
            returnResult = View(DisplayPage.BondReportSearch.ToString(), model);
            return returnResult;


        }

        /// <summary>
        /// Fills the printer, delivery-type, license-type, report and bond-type lists, and is
        /// called again before every report render.
        /// </summary>
        private void bindDropDowForReport(BondVM model)
        {
            List<string> printerList = new List<string>();
            // DefaultPrinters returns a comma-separated list for the location, and each entry
            // becomes an option with the same text and value.
            printerList.AddRange(_ServiceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList());

            model.PrinterList = new List<SelectListItem>();
            foreach (string tab in printerList)
            {
                model.PrinterList.Add(new SelectListItem { Value = tab, Text = tab });
            }          
            Dictionary<string, string> devTypeList = _CodeTableQueryService.getAllCodeTable(Constants.CodeTable.DELTYPE, webContext.UserLanguagePref);
            // Delivery types are limited to the codes D and P, matched without regard to case. "D"
            // is passed to getSelectListItemsWithCode.
            devTypeList = devTypeList.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "D", "P" })).ToDictionary(a => a.Key, a => a.Value);
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(devTypeList, false, "D").ToSelectListItems();
            Dictionary<string, string> licenseTypes = new Dictionary<string, string>();
            Dictionary<string, string> licenseTypesFromCT = new Dictionary<string, string>();
            model.LicenseTypeList = new List<SelectListItem>();
            // License types begin with an "ALL" entry, followed by the code table entries. LPG and
            // CNG are removed without the fuel-tax application, O/O without the permit
            // application, and IFTA without the IFTA application. Dictionary.Add throws on
            // duplicates, so a code-table key of "ALL" would throw here.
            licenseTypes.Add("ALL", "ALL");
            licenseTypesFromCT = _CodeTableQueryService.getAllCodeTable(Constants.CodeTable.LICENSETYPE, webContext.UserLanguagePref);
            foreach (KeyValuePair<string, string> ctLics in licenseTypesFromCT)
            {
                licenseTypes.Add(ctLics.Key, ctLics.Value);
            }
            if (!Constants.IsFuelTaxAppPresent)
            {
                licenseTypes.Remove("LPG");
                licenseTypes.Remove("CNG");
            }
            if (!Constants.IsPermitAppPresent)
            {
                licenseTypes.Remove("O/O");
            }
            if (!Constants.IsIFTAAppPresent)
            {
                licenseTypes.Remove("IFTA");
            }
            model.LicenseTypeList.AddRange(Constants.AppUtil.getSelectListItemsWithCode(licenseTypes, false, "ALL").ToSelectListItems());
            List<SelectListItem> reportList = new List<SelectListItem>();

            // The report codes that BondReportProceed switches on: E is the expiring bond report,
            // R the revoked-carriers-with-bond report, B the balance bond report.
            reportList.Add(new SelectListItem { Text = AppResources.lblExpBondReport, Value = "E" });
            reportList.Add(new SelectListItem { Text = AppResources.lblRevokedCarriersWithBond, Value = "R" });
            reportList.Add(new SelectListItem { Text = AppResources.lblBalanceBond, Value = "B" });
            model.selectReportList = new List<SelectListItem>();
            if (model.selectReportList.Count == 0)
            {
                foreach (SelectListItem rpt in reportList)
                {
                    model.selectReportList.Add(rpt);
                }
            }
            Dictionary<string, string> bondTypeList = _CodeTableQueryService.getAllCodeTable(Constants.CodeTable.BONDTYPE, webContext.UserLanguagePref);
            model.BondTypeList = Constants.AppUtil.getSelectListItemsWithCode(bondTypeList, true, "").ToSelectListItems();

        }

        /// <summary>
        /// Generates the chosen report and shows the report page again with messages. For delivery
        /// "D" the file is shown through ShowOrPrintReport and its button script goes into
        /// ViewBag.JavaScript; for "P" the generator's Message is reported. The webContext snapshot
        /// taken first is restored after a shown R or B report.
        /// </summary>
        [NonAction]
        public ActionResult BondReportProceed(BondVM model)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors errors = new AppErrors();
            bindDropDowForReport(model);
            string returnString = "";
            int count = 0;
            DateTime date1 = StringUtil.ConvertToDateTime(model.Date);
            string btnInnerTxt = string.Empty;
            List<string> filesSaved = new List<string>();
            // Set before any check, so the generator has the chosen printer for whichever report
            // runs.
            _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
            // Printing needs a printer. Without one, IRPPAY00 is shown and no report is generated.
            if (model.ElecDevType == "P" && model.Printer == null)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY00)); //Select Printer Name
                _CoreUtil.setModelErrors(errors, this.ModelState);
                return View(DisplayPage.BondReportSearch.ToString(), model);
            }
            if (model.selectReport == "E")
            {
                // Expiring report for the date in model.Date. A non-blank result with a count of 0
                // is still shown and adds GEN1355; a blank result adds no message.
                returnString = _EntGenerateReport.GenerateExpiringBondREport(date1, ref count, model.ElecDevType, webContext.ToSessionContext());
                if (StringUtil.isNotBlank(returnString))
                {
                    if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                    {
                        if (count > 0)
                        {
                            errors.addAppErrors(_CoreUtil.ShowOrPrintReport(returnString, AppResources.lblExpBondReport, "D", Constants.UtilSettings.AppUrl, out btnInnerTxt, webContext));
                        }
                        else
                        {
                            _CoreUtil.ShowOrPrintReport(returnString, AppResources.lblExpBondReport, "D", Constants.UtilSettings.AppUrl, out btnInnerTxt, webContext);
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1355));//no records found error
                        }
                        ViewBag.JavaScript = btnInnerTxt;
                    }
                    if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                    {
                        var printerMsg = _EntGenerateReport.Message;
                        errors.addAppError(new AppError(printerMsg, false));
                    }
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
            }
            else if (model.selectReport == "R")
            {
                // Revoked-carrier report. The delivery type is set on the generator, and the
                // selected license type is put into webContext.Name1.
                _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                webContext.Name1 = model.LicenseType;
                // For ALL, one report runs per license type whose application is present, in the
                // order IFTA, IRP, O/O, CNG, LPG. Only files with rows are kept, and their counts
                // are added together.
                if (model.LicenseType.Trim() == "ALL")
                {
                    string returnString3 = string.Empty;
                    string returnString4 = string.Empty;
                    int totalcnt = 0;
                    if (Constants.IsIFTAAppPresent)
                    {
                        returnString4 = _EntGenerateReport.GenerateRevokedCarrierBondREport("IFTA", ref totalcnt, model.ElecDevType, webContext.ToSessionContext());
                        if (totalcnt == 0)
                        {
                            returnString3 = returnString4;
                        }
                        else
                        {
                            count = totalcnt;
                            filesSaved.Add(returnString4);
                            totalcnt = 0;
                        }
                    }
                    if (Constants.IsIRPAppPresent)
                    {
                        returnString4 = _EntGenerateReport.GenerateRevokedCarrierBondREport("IRP", ref totalcnt, model.ElecDevType, webContext.ToSessionContext());
                        if (totalcnt > 0)
                        {
                            count = count + totalcnt;
                            filesSaved.Add(returnString4);
                            totalcnt = 0;
                        }
                    }

                    if (Constants.IsPermitAppPresent)
                    {

                        returnString4 = _EntGenerateReport.GenerateRevokedCarrierBondREport("O/O", ref totalcnt, model.ElecDevType, webContext.ToSessionContext());
                        if (totalcnt > 0)
                        {
                            count = count + totalcnt;
                            filesSaved.Add(returnString4);
                            totalcnt = 0;
                        }
                    }
                    if (Constants.IsFuelTaxAppPresent)
                    {

                        returnString4 = _EntGenerateReport.GenerateRevokedCarrierBondREport("CNG", ref totalcnt, model.ElecDevType, webContext.ToSessionContext());
                        if (totalcnt > 0)
                        {
                            count = count + totalcnt;
                            filesSaved.Add(returnString4);
                            totalcnt = 0;
                        }

                        returnString4 = _EntGenerateReport.GenerateRevokedCarrierBondREport("LPG", ref totalcnt, model.ElecDevType, webContext.ToSessionContext());
                        if (totalcnt > 0)
                        {
                            count = count + totalcnt;
                            filesSaved.Add(returnString4);
                            totalcnt = 0;
                        }
                    }
                    // If no type had rows, the empty IFTA file is kept so there is still a file to
                    // merge. When IFTA is absent that value is an empty string.
                    if (count == 0)
                    {
                        filesSaved.Add(returnString3);
                    }
                }
                else
                {
                    // A single license type fills count by ref directly. Its file is kept even
                    // when it has no rows.
                    filesSaved.Add(_EntGenerateReport.GenerateRevokedCarrierBondREport(model.LicenseType, ref count, model.ElecDevType, webContext.ToSessionContext()));
                }


                string intermediateFilePath = Constants.IrpSettings.MergeFilePath;
                string pdfFileName = AppResources.lblRevokedCarriersWithBond + StringUtil.dateStringNoTime(DateTime.Now);
                pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF, webContext == null ? null : webContext.UserId);
                // The kept files are merged into one PDF named from the report label and today's
                // date. Only a non-blank merged path leads to showing or printing.
                string returnString1 = Constants.AppUtil.mergePdfFiles(filesSaved, intermediateFilePath, pdfFileName, false);

                if (StringUtil.isNotBlank(returnString1))
                {
                    if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                    {
                        if (count > 0)
                        {
                            errors.addAppErrors(_CoreUtil.ShowOrPrintReport(returnString1, AppResources.lblRevokedCarriersWithBond, "D", Constants.UtilSettings.AppUrl, out btnInnerTxt, webContext));
                            // Puts webContext back to the snapshot taken at the start of the
                            // method.
                            webContext.FromSessionContextVO(sessionContext);
                        }
                        else
                        {
                            _CoreUtil.ShowOrPrintReport(returnString1, AppResources.lblRevokedCarriersWithBond, "D", Constants.UtilSettings.AppUrl, out btnInnerTxt, webContext);
                            webContext.FromSessionContextVO(sessionContext);
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1355));//no records found error
                        }
                        ViewBag.JavaScript = btnInnerTxt;
                    }
                    if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                    {
                        var printerMsg = _EntGenerateReport.Message;
                        errors.addAppError(new AppError(printerMsg, false));
                    }
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }

            }
            else if (model.selectReport == "B")
            {
                // Balance report. It reuses the inquiry criteria checks, then builds the report
                // from getBondDetailsForReport.
                errors = BondProceedValidation(model);

                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
                else
                {
                    // A null AccountNo prints as "" and so becomes 0. A null TIN, USDOT or unique
                    // id also becomes 0. The effective date field serves as the report date.
                    int account_no = (model.AccountNo.ToString().Trim() == string.Empty) ? 0 : StringUtil.ConvertToInt(model.AccountNo);
                    int tinN = (model.TIN == null) ? 0 : StringUtil.ConvertToInt(model.TIN);
                    int usdot_no = (model.USDOTNo == null) ? 0 : StringUtil.ConvertToInt(model.USDOTNo);
                    string bondType = model.BondType;
                    string license_type = model.LicenseType;
                    string legal_name = model.LegalName;
                    string dba_name = model.DBA;
                    int queueId = (model.bondUniqueId == null) ? 0 : StringUtil.ConvertToInt(model.bondUniqueId);
                    DateTime date = StringUtil.ConvertToDateTime(model.BondEffDate);
                    _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                    webContext.Name1 = model.LicenseType;
                    // For ALL, only IFTA and IRP are reported, with the same rule as the revoked
                    // report: keep files that have rows, and fall back to the empty IFTA file.
                    if (model.LicenseType.Trim() == "ALL")
                    {
                        
                        string returnString7 = string.Empty;
                        string returnString8 = string.Empty;
                        int totalcnt = 0;
                        if (Constants.IsIFTAAppPresent)
                        {
                            List<McsBondDto> resultant1 = _mcsBondQueryService.getBondDetailsForReport(account_no, queueId, tinN,
                                                             usdot_no, bondType, "IFTA", (short)-1, legal_name, dba_name, date);
                            returnString8 = _EntGenerateReport.GenerateBondREport(resultant1, webContext.ToSessionContext(), ref totalcnt, "IFTA", date);
                            if (totalcnt == 0)
                            {
                                returnString7 = returnString8;
                            }
                            else
                            {
                                count = totalcnt;
                                filesSaved.Add(returnString8);
                                totalcnt = 0;
                            }
                        }
                        if (Constants.IsIRPAppPresent)
                        {
                            List<McsBondDto> resultant3 = _mcsBondQueryService.getBondDetailsForReport(account_no, queueId, tinN,
                                                              usdot_no, bondType, "IRP", (short)-1, legal_name, dba_name, date);
                            returnString8 = _EntGenerateReport.GenerateBondREport(resultant3, webContext.ToSessionContext(), ref totalcnt, "IRP", date);
                            if (totalcnt > 0)
                            {
                                count = count + totalcnt;
                                filesSaved.Add(returnString8);

                                totalcnt = 0;
                            }
                        }

                        if (count == 0)
                        {
                            filesSaved.Add(returnString7);
                        }
                    }
                    else
                    {
                        List<McsBondDto> resultant2 = _mcsBondQueryService.getBondDetailsForReport(account_no, queueId, tinN,
                                                              usdot_no, bondType, license_type, (short)-1, legal_name, dba_name, date);

                        // A single license type passes count by ref and keeps its file even when
                        // it has no rows.
                        filesSaved.Add(_EntGenerateReport.GenerateBondREport(resultant2, webContext.ToSessionContext(), ref count, model.LicenseType, date));
                    }
                    string intermediateFilePath = Constants.IrpSettings.MergeFilePath;
                    // The file name adds a timestamp down to milliseconds, so two runs in the same
                    // second still get different names.
                    string pdfFileName =AppResources.lblBalanceBond + "_" + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
                    pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF, webContext == null ? null : webContext.UserId);
                    string returnString1 = Constants.AppUtil.mergePdfFiles(filesSaved, intermediateFilePath, pdfFileName, false);

                    if (StringUtil.isNotBlank(returnString1))
                    {
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "D"))
                        {
                            if (count > 0)
                            {
                                errors.addAppErrors(_CoreUtil.ShowOrPrintReport(returnString1, AppResources.lblBalanceBond, "D", Constants.UtilSettings.AppUrl, out btnInnerTxt, webContext));

                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(returnString1, AppResources.lblBalanceBond, "D", Constants.UtilSettings.AppUrl, out btnInnerTxt, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1355));//no records found error
                            }

                            ViewBag.JavaScript = btnInnerTxt;
                        }
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType.Trim(), "P"))
                        {
                            var printerMsg = _EntGenerateReport.Message;
                            errors.addAppError(new AppError(printerMsg, false));
                        }
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                    }


                }


            }

            // Every path that does not return early ends on the report page, with the rebuilt
            // lists and any messages in ModelState.
            return View(DisplayPage.BondReportSearch.ToString(), model);
        }
        #endregion
    }
}
