/*
 * Serves two reprint screens, payment receipts and deposit statements, which ProcessRequest
 * selects by DisplayPage. Each screen has a handler that binds the posted form into a fresh view
 * model and, on postback, routes on form_button_Name to a search, reset, quit or grid-selection
 * path. On GET it renders a blank form. Separate JSON actions page the search grids through query
 * services in BLOCK_SIZE blocks. Selecting a grid row generates PDFs through EntGenerateReport and
 * writes an event-log row. The PDF is then delivered by local viewer, email, fax or printer, using
 * the code picked from a dropdown built from the DELTYPE code table. The instance field appErrors
 * is shared by several methods, which either append to it or replace it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;

using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;

using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Reprint;
using Utility.Core.Extensions;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.Util;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Most infrastructure dependencies go straight to BaseController. The fields below keep only
    /// the services the reprint flows call themselves.
    /// </summary>
    public class ReprintController : BaseController
    {
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IUtilityQueryService _utilityQueryService;
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly ServiceUtil _ServiceUtil;
        /// <summary>
        /// The report generator carries state between calls. OutPutMode, ElectronicDeliveryType and
        /// ElectronicDeliveryDetails are set before a generation call, and Message is read after
        /// it, all within the same grid selection.
        /// </summary>
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly IMcsEventLogCommandService _McsEventLogCommandService;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// This field is not readonly and is never cleared on its own.
        /// ReprintPaymentReceipt_Proceed and both GridSelect paths append to it. email,
        /// validateReprintDepositStatement callers and the deposit email branch replace it, so what
        /// a later step reads depends on which earlier steps ran.
        /// </summary>
        AppErrors appErrors = new AppErrors();
        private static AppLogger logger = new AppLogger(typeof(ReprintController));

        /// <summary>
        /// The same ServiceUtil instance is cast to IServiceUtil for the base class and also stored
        /// as the concrete type, because bindElecronicDelieveryDdl calls DefaultPrinters on it. The
        /// session-activity service is likewise given to both the base and a field.
        /// </summary>
        public ReprintController(IEntClientQueryService iEntClientQueryService, IUtilityQueryService utilityQueryService, ICashDrawerQueryService cashDrawerQueryService, IPaymentQueryService paymentQueryService, ServiceUtil serviceUtil, EntGenerateReport entGenerateReport, IMcsSessionActivityCommandService mcsSessionActivityCommandService, ICartQueryService cartQueryService, ICodeTableQueryService codeTableQueryService, ICdLocationQueryService cdLocationQueryService, ICorrespondenceCommandService correspondenceCommandService, IMcsEventLogCommandService mcsEventLogCommandService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment) : base((IServiceUtil)serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _CorrespondenceCommandService = correspondenceCommandService;
            _CartQueryService = cartQueryService;
            _entClientQueryService = iEntClientQueryService;
            _utilityQueryService = utilityQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _paymentQueryService = paymentQueryService;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _CodeTableQueryService = codeTableQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _McsEventLogCommandService = mcsEventLogCommandService;
            _CoreUtil = coreUtil;
            _EntGenerateReport = entGenerateReport;
        }

        /// <summary>
        /// The new modifier hides the base class's static ControllerName rather than overriding it,
        /// so callers get "Reprint" only when they go through this type.
        /// </summary>
        public static new string ControllerName { get { return "Reprint"; } }

        #region Controller actions

        /// <summary>
        /// A DisplayPage other than the two reprint pages matches no case, so this returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            switch (displayPage)
            {
                case DisplayPage.ReprintPaymentReceipt:
                    actionResult = HandleReprintPaymentReceipt(incommingFormCollection);
                    break;
                case DisplayPage.ReprintDepositStatement:
                    actionResult = HandleReprintDepositStatement(incommingFormCollection);
                    break;
            }
            return actionResult;
        }

        #region Reprint Payment Receipt

        /// <summary>
        /// Binds the post into a new model, then branches on IsPostBack. reprintButton_NextClick,
        /// or any button name not listed, leaves actionResult null. That null still goes to
        /// getModelNameFromActionResult and is returned.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintPaymentReceipt(IFormCollection incommingFormCollection)
        {
            ReprintPaymentReceiptVM sessionModel = new ReprintPaymentReceiptVM();
            ActionResult actionResult = null;

            // Wait() blocks until binding finishes, so form_button_Name and the search fields are
            // filled before the switch reads them.
            TryUpdateModelAsync(sessionModel).Wait();

            if (IsPostBack)
            {
                #region POST

                switch (sessionModel.form_button_Name)
                {
                    case Buttons.reprintButton_NextClick:
                        break;
                    case Buttons.reprintPaymentReceipt_Proceed:
                        actionResult = ReprintPaymentReceipt_Proceed(sessionModel);
                        break;
                    case Buttons.reprintButton_QuitClick:
                        // Quit returns at once, so this is the only POST path that skips
                        // DoWebProLogicForIrpOO.
                        return Quit();
                    case Buttons.quit_ncrb_session_reset:
                        // The session-reset button renders a blank form, because
                        // ReprintPaymentReceipt throws away the bound model.
                        actionResult = ReprintPaymentReceipt(sessionModel);
                        break;
                    case Buttons.grid_select:
                        // Overload resolution on ReprintPaymentReceiptVM picks the public receipt
                        // GridSelect, not the private deposit one.
                        actionResult = GridSelect(sessionModel);
                        break;
                }

                // Runs after every POST branch except Quit. It receives the model name taken from
                // whatever result the branch produced.
                _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
                return actionResult;
                #endregion
            }
            else
            {
                #region GET
                // A GET always shows an empty search form with the default delivery choice.
                actionResult = ReprintPaymentReceipt(sessionModel);
                _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
                return actionResult;
                #endregion
            }
        }

        /// <summary>
        /// ModelState is cleared before the model is replaced. Otherwise MVC tag helpers would
        /// redisplay the posted values from ModelState instead of the empty model.
        /// </summary>
        [NonAction]
        public ActionResult ReprintPaymentReceipt(ReprintPaymentReceiptVM model)
        {
            ModelState.Clear();
            model = new ReprintPaymentReceiptVM();
            return returnReprintPaymentReceipt(model);
        }
        /// <summary>
        /// Every receipt render goes through here: reset, proceed and grid select. This keeps the
        /// delivery dropdown filled each time the view is returned.
        /// </summary>
        private ActionResult returnReprintPaymentReceipt(ReprintPaymentReceiptVM model)
        {
            setPageLoadForReprintPaymentReceipt(model);
            return View("ReprintPaymentReceipt", model);
        }

        /// <summary>
        /// Only the receipt model is passed, and the deposit model argument is null. This is
        /// allowed because the receipt branch of bindElecronicDelieveryDdl never touches the
        /// deposit model.
        /// </summary>
        [NonAction]
        private void setPageLoadForReprintPaymentReceipt(ReprintPaymentReceiptVM model)
        {
            bindElecronicDelieveryDdl(DisplayPage.ReprintPaymentReceipt, model, null);
        }

        /// <summary>
        /// Fills the delivery-type dropdown for one page, using the DELTYPE code table in the
        /// user's language. Only the model matching DisplayPage is used, so the other argument may
        /// be null. Example: the table has keys D, E, F, P and X, and the location has no default
        /// printer. P is removed, the filter keeps D, E and F, and the receipt page then drops F,
        /// leaving D and E.
        /// </summary>
        private void bindElecronicDelieveryDdl(DisplayPage DisplayPage, ReprintPaymentReceiptVM reprintPaymentReceiptVM, ReprintDepositStatementVM reprintDepositStatementVM)
        {
            Dictionary<string, string> dDL = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

            // P is removed before filtering. Dictionary.Remove returns false when the key is
            // absent, so this is harmless if the code table has no P.
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                dDL.Remove("P");
            }

            string[] paymentElecType = { "D", "E", "F", "P" };
            switch (DisplayPage)
            {
                case DisplayPage.ReprintPaymentReceipt:
                    // ToDictionary builds a new dictionary from the filtered pairs. The keys stay
                    // unique because the source is itself a dictionary.
                    dDL = dDL.Where(a => a.Key.equalsIgnoreCaseOr(paymentElecType)).ToDictionary(a => a.Key, a => a.Value);
                    // F is removed only for receipts, so the receipt dropdown never offers fax,
                    // while the deposit dropdown can.
                    dDL.Remove("F");
                    reprintPaymentReceiptVM.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(dDL, false).ToSelectListItems();
                    // The default D is applied only when nothing was posted. A re-rendered form
                    // therefore keeps the user's earlier choice.
                    if (reprintPaymentReceiptVM.SelectedElectronicDelieveryType == null || reprintPaymentReceiptVM.SelectedElectronicDelieveryType.Trim().Length == 0)
                    {
                        reprintPaymentReceiptVM.SelectedElectronicDelieveryType = "D"; //Default Print Locally
                    }
                    break;
                case DisplayPage.ReprintDepositStatement:
                    // The deposit page uses the same D, E, F, P filter but keeps F.
                    dDL = dDL.Where(a => a.Key.equalsIgnoreCaseOr(paymentElecType)).ToDictionary(a => a.Key, a => a.Value);
                    reprintDepositStatementVM.ElecDelTypeList = Constants.AppUtil.getSelectListItemsWithCode(dDL, false).ToSelectListItems();
                    if (reprintDepositStatementVM.ElecDelType == null || reprintDepositStatementVM.ElecDelType.Trim().Length == 0)
                    {
                        reprintDepositStatementVM.ElecDelType = "D"; //Default Print Locally
                    }

                    //Filling Service Locations
                    List<CdLocationDto> cdLocationlist = new List<CdLocationDto>();
                    // Locations are fetched with the argument F, and entries whose OffType is D
                    // are then dropped before the list is built.
                    cdLocationlist = _CdLocationQueryService.getCdLocationDtoList("F");
                    cdLocationlist.RemoveAll(a => a.OffType.Equals("D")); //Depot
                    reprintDepositStatementVM.LocationList = new List<SelectListItem>();
                    // The blank first entry lets the form post an empty location.
                    // FillReprintDepositStatementGrid turns a blank SrvcLocation into an empty
                    // string filter.
                    reprintDepositStatementVM.LocationList.Add(new SelectListItem() { Text = "", Value = "" });
                    foreach (CdLocationDto dto in cdLocationlist)
                    {
                        // The shown text joins the id and name, for example LocId 12 with name
                        // Main gives "12-Main". The value is the id alone.
                        reprintDepositStatementVM.LocationList.Add(new SelectListItem() { Text = dto.LocId.ToString() + "-" + dto.LocName, Value = dto.LocId.ToString() });
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs only when binding left ModelState valid. It first asks getWebProLogicForEnt about
        /// the account, then runs local validation only when that produced no errors, and copies
        /// any errors into ModelState. The posted model is kept, unlike a reset, so the search
        /// fields stay filled.
        /// </summary>
        [NonAction]
        private ActionResult ReprintPaymentReceipt_Proceed(ReprintPaymentReceiptVM model)
        {
            if (ModelState.IsValid)
            {
                this.ModelState.Clear();
                // This appends to the appErrors field rather than a fresh list, so anything
                // already in the field also counts toward the error check below.
                appErrors.addAppErrors(
              _utilityQueryService.getWebProLogicForEnt(StringUtil.ConvertToInt(model.AccountNo), -1, -1, webContext.ToSessionContext(), false)
              );

                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Assigning here replaces the field's contents with the validation result.
                    appErrors = validateReprintPaymentReceipt(model);
                }

                //Return ModelState if Application errors
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }


            //Set Grid display flag
            if (ModelState.IsValid)
            {
                model.DisplaySearchGrid = true;
            }

            return returnReprintPaymentReceipt(model);
        }

        /// <summary>
        /// A server-side jQuery DataTables endpoint: sEcho, iDisplayStart and aaData are
        /// DataTables' legacy protocol names. The search filters come from Request.Form, not from
        /// param. A blank field becomes a sentinel: -1 for ids, DateTime.MinValue for the date, ""
        /// for the name. A non-numeric id or an unparsable date makes Convert throw.
        /// </summary>
        public ActionResult FillReprintPaymentReceiptGrid(JQueryDataTableParamModel param)
        {
            ReprintPaymentReceiptVM reprintPaymentReceiptVM = new ReprintPaymentReceiptVM();
            AppErrors appErrors = new AppErrors();
            int cartId = (this.Request.Form["CartId"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(this.Request.Form["CartId"]);
            int accountNo = (this.Request.Form["AccountNo"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"]);
            DateTime paymentDate = (this.Request.Form["PaymentDate"].ToString().Trim() == string.Empty) ? DateTime.MinValue : Convert.ToDateTime(this.Request.Form["PaymentDate"]);
            string legalName = (this.Request.Form["CustomerName"].ToString().Trim() == string.Empty) ? string.Empty : Convert.ToString(this.Request.Form["CustomerName"]);
            string orderBy;
            SortDirection sortDirection;
            // These are the candidate sort columns passed to getSortExpressionsForDataTable. A
            // blank result falls back to CART_ID.
            string[] sortExpressionArray = { "CART_ID", "RECT_DT", "CAN", "NAME", "PROGRAM_AREA" };

            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, sortExpressionArray, out orderBy, out sortDirection);

            if (StringUtil.isBlank(orderBy))
            {
                orderBy = "CART_ID";
            }

            int iTotalRecordsCount = -1;
            // Integer division gives a one-based block number. With BLOCK_SIZE 25, iDisplayStart
            // 50 gives 50/25+1 = 3, and iDisplayStart 30 gives 2. The page size passed to the
            // query comes from BlockSize, a separate setting.
            int blockNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            PostPaymentSearchDto vo = new PostPaymentSearchDto();

            vo.CartId = cartId;
            vo.AccountNo = accountNo;
            vo.PaymentDt = paymentDate;
            vo.LegalName = legalName;
            List<string> paymentType = new List<string>();
            // The same three payment-type codes are used by
            // SelectedElectronicDelieveryType_changeEvent.
            paymentType.Add("P"); paymentType.Add("C"); paymentType.Add("R");
            // iTotalRecordsCount starts at -1 and is filled through ref by the query service. It
            // becomes both total counts in the JSON.
            DataSet ds = _paymentQueryService.getPostPaymentDtosSearch(webContext.ToSessionContext(), blockNumber, Constants.UtilSettings.BlockSize, orderBy, sortDirection, vo, paymentType, ref iTotalRecordsCount);
            DataSet tempDs = new DataSet();
            // ToTable(true, "CART_ID") builds a table of the distinct cart ids on this page.
            tempDs.Tables.Add(ds.Tables[0].DefaultView.ToTable(true, "CART_ID"));
            // For each distinct cart id, the first matching row keeps its id and every later row
            // with that id is set to -1. j is declared in the inner loop's initializer, so it
            // restarts at 0 for each id. Example: rows with carts 7, 7, 9, 7 become 7, -1, 9, -1.
            // The cost is the number of distinct ids times the number of rows.
            for (int i = 0; i < tempDs.Tables[0].Rows.Count; i++)
            {
                for (int j = 0, k = 0; k < ds.Tables[0].Rows.Count; k++)
                {
                    if (ds.Tables[0].Rows[k]["CART_ID"].ToString() == tempDs.Tables[0].Rows[i][0].ToString())
                    {
                        if (j == 0)
                        {
                            j++;
                        }
                        else
                        {
                            ds.Tables[0].Rows[k]["CART_ID"] = -1;
                        }
                    }
                }
            }
            // Commits the -1 edits so the rows read back with their new values.
            ds.AcceptChanges();
            reprintPaymentReceiptVM.DisplaySearchGrid = true;
            var codeTableDictionary = _CodeTableQueryService.getAllCodeTable("REGTYP", webContext.UserLanguagePref);
            // Each row becomes five strings in grid column order. A -1 cart id becomes blank, so
            // only the first row of a cart shows its id. This query is deferred and runs when Json
            // serializes aaData.
            var data =
                from t in ds.Tables[0].AsEnumerable()
                select new string[]
                {
                    (t.Field<object>("CART_ID").ToString() == "-1")?"":t.Field<object>("CART_ID").ToString(),
                    StringUtil.DateToString(t.Field<DateTime>("RECT_DT")),
                    t.Field<object>("CAN").ToString(),
                    t.Field<object>("BUS_NAME").ToString(),
                    t.Field<object>("PROGRAM_AREA").ToString()
                };
            // Both total counts are the service's total, and displayWarning is always true here.
            // The deposit grid instead compares its count with CLIENT_SIDE_MAX_RECORDS.
            return Json(new { sEcho = param.sEcho, iTotalRecords = iTotalRecordsCount, iTotalDisplayRecords = iTotalRecordsCount, aaData = data, displayWarning = true });
        }

        /// <summary>
        /// The first '#'-separated part of grid_argument, read from the raw form, is the cart id.
        /// The search fields are validated again before any report is built. A blank path from
        /// generatePaymentReport means failure: ENTCLT119 is added only when the generator reported
        /// no error of its own. Otherwise the reprint is logged and then delivered by the selected
        /// type.
        /// </summary>
        [NonAction]
        public ActionResult GridSelect(ReprintPaymentReceiptVM model)
        {
            ModelState.Clear();
            string[] gridValue = this.Request.Form["grid_argument"].ToString().Split('#');
            List<string> files = new List<string>();
            AppErrors errors = new AppErrors();
            // This snapshot is taken before report generation. It is handed back to
            // webContext.FromSessionContextVO right after the local viewer call.
            SessionContext context = webContext.ToSessionContext();

            errors = validateReprintPaymentReceipt(model);

            if (Constants.AppUtil.extractErrors(errors) == null)
            {
                if (gridValue.Length > 0)
                {
                    int cartId = StringUtil.ConvertToInt(gridValue[0]);
                    var mvCartDto = _CartQueryService.getMvCartDtoForPaymentReceipt(cartId);
                    int accountNbr = mvCartDto.PayerCan;
                    string officeId = mvCartDto.OfficeId;
                    string agencyNbr = mvCartDto.InvoiceNbr.ToString();
                    int finTransId = mvCartDto.FinTransId;
                    string filePath = "";
                    // Delivery type and details are passed as null for this first PDF. Generator
                    // errors come back through ref errors, and an empty path is the failure signal
                    // checked next.
                    filePath = _EntGenerateReport.generatePaymentReport(officeId, accountNbr, agencyNbr, finTransId, mvCartDto.CartId, null, null, ref errors, webContext.ToSessionContext());
                    if (filePath == "")
                    {
                        if (Constants.AppUtil.extractErrors(errors) == null)
                        {
                            errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT119")));
                        }
                    }
                    else
                    {
                        // The event row uses zero or empty placeholders for every field except the
                        // account. FlExpMm is set from tVers, which is 0.
                        McsEventLogDto dto = new McsEventLogDto();

                        int accountNumber = accountNbr;
                        short flNbr = Convert.ToInt16(0);
                        short expCcyy = Convert.ToInt16(0);
                        int actId = Convert.ToInt32(0);
                        int tId = Convert.ToInt32(0);
                        string tCode = string.Empty;
                        string rCode = string.Empty;
                        string adjId = string.Empty;
                        short tVers = Convert.ToInt16(0);

                        dto.AccountNbr = accountNumber;
                        dto.FlNbr = flNbr;
                        dto.FlExpCcyy = expCcyy;
                        dto.FlExpMm = tVers;
                        // With account 12345, and writing the separator as S, this gives "Reprint
                        // S 12345 S 0 S 0 S S S S", seven separators in all, with the three empty
                        // codes between the last four.
                        dto.Eventdata = "Reprint" + Constants.CmndStrSep + dto.AccountNbr + Constants.CmndStrSep + actId + Constants.CmndStrSep + tId + Constants.CmndStrSep + tCode + Constants.CmndStrSep + rCode + Constants.CmndStrSep + adjId + Constants.CmndStrSep;
                        dto.EventTs = DateTime.Now;
                        dto.EventType = EventLog.REPRINT_PAYMENT_RECEIPT;
                        dto.ApplicationType = "ENT";
                        dto.WorkStationId = webContext.WorkstationId;
                        // The log entry is written before delivery, so it records the generated
                        // receipt whether or not the delivery below succeeds.
                        _McsEventLogCommandService.insertMcsEventLogDto(dto, webContext.ToSessionContext());

                        // files starts with the receipt PDF. The printer branch adds a second PDF
                        // and merges both.
                        files.Add(filePath);

                        // The comparisons are ordinal and case-sensitive. A type that matches none
                        // of D, E, F or P delivers nothing, but the grid is still re-rendered.
                        if (model.SelectedElectronicDelieveryType.Equals("D"))
                        { /// Locally print
                            string viewerPath;
                            // The viewer path goes to ViewBag.JavaScript so the returned view can
                            // open the report.
                            errors.addAppErrors(_CoreUtil.ShowOrPrintReport(filePath, AppResources.lblPaymentReceiprt, "D", Utility.Standard.Util.Constants.UtilSettings.AppUrl, out viewerPath, webContext, null));
                            webContext.FromSessionContextVO(context);
                            ViewBag.JavaScript = viewerPath;
                        }
                        else if (model.SelectedElectronicDelieveryType.Equals("E"))
                        {    /// Email
                            // email also stores its result in the appErrors field. Here that
                            // result is appended to the local errors list.
                            errors.addAppErrors(email(filePath, model));
                        }
                        else if (model.SelectedElectronicDelieveryType.Equals("F"))
                        {    /// Fax
                            // The receipt dropdown omits F, but a posted F still reaches this
                            // branch. validateReprintPaymentReceipt checks FaxNo for F.
                            errors.addAppErrors(fax(filePath, model));
                        }
                        else if (model.SelectedElectronicDelieveryType.Equals("P"))
                        {    /// Printer
                            // These generator properties must be set before generatePaymentDetail,
                            // which is called with the same printer and delivery type.
                            _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                            _EntGenerateReport.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
                            filePath = _EntGenerateReport.generatePaymentDetail(officeId, accountNbr, agencyNbr, finTransId, mvCartDto.CartId, model.SelectedElectronicDelieveryType, model.Printer, webContext.ToSessionContext());

                            files.Add(filePath);
                            if (files.Count > 0)
                            {
                                String destinationFile = Constants.IrpSettings.MergeFilePath;
                                // The name is "PaymentReceipt_", the account and a
                                // yyyyMMdd_HHmmssfff timestamp. getReportFileName then adds the
                                // PDF suffix and the user id, or an empty string when there is no
                                // webContext.
                                String fileName = "PaymentReceipt_" + accountNbr + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff");
                                fileName = Constants.AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, webContext != null ? webContext.UserId : string.Empty);
                                filePath = Constants.AppUtil.mergePdfFiles(files, destinationFile, fileName, false);
                            }

                            // The generator's Message is surfaced to the page through the errors
                            // list, with false as AppError's second argument.
                            string message = _EntGenerateReport.Message;
                            errors.addAppError(new AppError(message, false));
                        }
                    }
                }
            }

            //Return ModelState if Application messages/errors exist
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            else
            {
                if (Constants.AppUtil.extractMessages(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
            }

            // The grid stays visible after a selection, so the user can pick another row.
            model.DisplaySearchGrid = true;
            return returnReprintPaymentReceipt(model);
        }

        /// <summary>
        /// The PDF path goes as the single-item list argument, and the attachment argument is null.
        /// The result is assigned to the appErrors field and also returned, so the field holds the
        /// send result afterwards.
        /// </summary>
        private AppErrors email(string path, ReprintPaymentReceiptVM model)
        {
            string officeId = string.Empty;
            EmailVo emailObject = new EmailVo();
            emailObject.Subject = AppResources.lblPaymentReceiprt;
            string templateVersion = EmailTemplateTxt.TemplateVersion;
            appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string> { path }, emailObject, model.EmailId, templateVersion, "Email", null/*attachment*/);
            return appErrors;
        }

        /// <summary>
        /// An empty or whitespace path skips doFax, leaves isFaxSent false, and returns the GEN1262
        /// message. On success GEN1261 names the report and the fax number.
        /// </summary>
        private AppErrors fax(string path, ReprintPaymentReceiptVM model)
        {
            AppErrors errors = new AppErrors();
            bool isFaxSent = false;
            string phoneNumber = model.FaxNo;
            if (path.Trim().Length > 0)
            {
                isFaxSent = FaxSender.doFax(phoneNumber, path);
            }
            if (isFaxSent)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, AppResources.lblPaymentReceiprt, model.FaxNo));
            }
            else
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, AppResources.lblPaymentReceiprt));
            }
            return errors;
        }

        /// <summary>
        /// At least one of cart id, account, payment date, legal name, first name or last name must
        /// be filled. An account that converts to 0 or less gets GEN1225 with the range 1 to
        /// 999999999; for example "0" converts to 0 and fails. A cart id whose text is exactly "0"
        /// gets the same message. E then requires a valid email, and F a valid fax number.
        /// </summary>
        private AppErrors validateReprintPaymentReceipt(ReprintPaymentReceiptVM model)
        {
            AppErrors validateErrors = new AppErrors();
            validateErrors.addAppErrors(Constants.AppUtil.ValidateForRequiredAtleastOneField(new string[] { model.cartId.ToString(), model.AccountNo.ToString(), model.PaymentDt.ToString(), model.LegalName, model.FirstName, model.LastName }, webContext.ApplicationType));

            if (StringUtil.isNotBlank(model.AccountNo.ToString()))
            {
                if (StringUtil.ConvertToInt(model.AccountNo.ToString()) <= 0)
                {
                    validateErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, AppResources.lblAccountNo, "1", "999999999"));
                }
            }
            if (StringUtil.isNotBlank(model.PaymentDt.ToString()))
            {
                // The date is converted and reformatted before ValidateDate checks it, so the
                // check runs on StringUtil's string form of the value.
                validateErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.PaymentDt))));
            }
            if (StringUtil.isNotBlank(model.cartId.ToString()))
            {
                if (model.cartId.ToString().Trim() == "0")
                {
                    validateErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, AppResources.lblCartId, "1", "999999999"));
                }
            }
            // Equals is called on SelectedElectronicDelieveryType, so this needs a non-null value.
            // Rendering fills in "D" when nothing is set.
            if (model.SelectedElectronicDelieveryType.Equals("E"))
            {
                if (model.EmailId == null || model.EmailId.Trim() == "")
                {
                    validateErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblEmail));
                }
                else
                {
                    validateErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                }
            }
            if (model.SelectedElectronicDelieveryType.Equals("F"))
            {
                if (StringUtil.isBlank(model.FaxNo))
                {
                    validateErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblFaxNo));
                }
                else
                {
                    validateErrors.addAppErrors(Constants.AppUtil.ValidateFaxNbr(AppResources.lblFaxNo, model.FaxNo.Trim()));
                }
            }

            return validateErrors;
        }

        /// <summary>
        /// An AJAX lookup that returns the client email for type E, or the business fax for any
        /// other type. The contact comes from the first matching payment's CAN. A lookup runs only
        /// when account, legal name, first name or last name is non-blank; a cart id alone returns
        /// an empty value. An invalid payment date is reported in error and stops the lookup.
        /// </summary>
        public ActionResult SelectedElectronicDelieveryType_changeEvent(string accountNbr, string cartId, string paymentdate, string legalName, string firstName, string lastName, string selectedElectronicDdlType)
        {
            AppErrors errors = new AppErrors();
            string txtElectronicDdlContantType = string.Empty;
            PostPaymentSearchDto vo = new PostPaymentSearchDto();

            vo.CartId = StringUtil.ConvertToInt(cartId);
            vo.AccountNo = StringUtil.ConvertToInt(accountNbr);
            vo.PaymentDt = DateTime.MinValue;
            vo.LegalName = legalName;
            vo.FirstName = firstName;
            vo.LastName = lastName;
            if (StringUtil.isNotBlank(accountNbr) || vo.PaymentDt != DateTime.MinValue || StringUtil.isNotBlank(legalName) || StringUtil.isNotBlank(firstName) || StringUtil.isNotBlank(lastName))
            {
                if (!StringUtil.isBlank(paymentdate))
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentDate, paymentdate));
                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        // The date is applied to the search only after ValidateDate has reported
                        // no errors.
                        vo.PaymentDt = StringUtil.stringToDateTime(paymentdate);
                    }
                }
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    List<string> paymentType = new List<string>();
                    paymentType.Add("P"); paymentType.Add("C"); paymentType.Add("R");
                    int totalRecords = 1;
                    string sortExpression = "CART_ID";
                    int minCartId = -1;
                    SortDirection sortDirection = SortDirection.ASC;

                    // totalRecords (1) is passed as the block number, so only the first block is
                    // searched. minCartId receives the record count through ref.
                    DataSet ds = _paymentQueryService.getPostPaymentDtosSearch(webContext.ToSessionContext(), totalRecords, Constants.UtilSettings.BlockSize, sortExpression, sortDirection, vo, paymentType, ref minCartId);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only row 0's CAN is used, and Convert.ToInt32 turns the cell into the
                        // account number.
                        EntClientDto clientDto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(ds.Tables[0].Rows[0]["CAN"]));

                        if (selectedElectronicDdlType == "E")
                        {
                            txtElectronicDdlContantType = clientDto.bussClient.emailId;
                        }
                        else
                        {
                            txtElectronicDdlContantType = clientDto.bussClient.busFax; /// Fax
                        }
                    }
                }
            }
            // elecDdlConstantType stays empty when no lookup ran or no row was found. error
            // carries any date-validation text.
            var retData = new { elecDdlConstantType = txtElectronicDdlContantType, error = Constants.AppUtil.extractString(errors) };
            return Json(retData);
        }


        #endregion Reprint Payment Receipt

        #region Reprint Deposit Statement

        /// <summary>
        /// Same structure as the receipt handler, except DoWebProLogicForIrpOO is called once after
        /// both branches. The null from reprintButton_NextClick also reaches that call.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintDepositStatement(IFormCollection incommingFormCollection)
        {
            ReprintDepositStatementVM sessionModel = new ReprintDepositStatementVM();
            ActionResult actionResult = null;

            TryUpdateModelAsync(sessionModel).Wait();

            if (IsPostBack)
            {
                #region POST

                switch (sessionModel.form_button_Name)
                {
                    case Buttons.reprintButton_NextClick:
                        break;
                    case Buttons.ReprintDepositStatement_Proceed:
                        actionResult = ReprintDepositStatement_Proceed(sessionModel);
                        break;
                    case Buttons.reprintButton_QuitClick:
                        return Quit();
                    case Buttons.quit_ncrb_session_reset:
                        actionResult = ReprintDepositStatement(sessionModel);
                        break;
                    case Buttons.grid_select:
                        // The model's type selects the private deposit GridSelect overload.
                        actionResult = GridSelect(sessionModel);
                        break;
                }
                #endregion
            }
            else
            {
                #region GET
                actionResult = ReprintDepositStatement(sessionModel);
                #endregion
            }
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }

        /// <summary>
        /// A reset or GET discards the bound model and clears ModelState, like the receipt reset.
        /// The view name is DisplayPage.ReprintDepositStatement.ToString().
        /// </summary>
        [NonAction]
        public ActionResult ReprintDepositStatement(ReprintDepositStatementVM model)
        {
            ModelState.Clear();
            model = new ReprintDepositStatementVM();
            bindElecronicDelieveryDdl(DisplayPage.ReprintDepositStatement, null, model);
            return View(DisplayPage.ReprintDepositStatement.ToString(), model);
        }

        /// <summary>
        /// Unlike the receipt proceed, this runs only local validation. The posted model is passed
        /// back to bindElecronicDelieveryDdl, so its ElecDelType is kept.
        /// </summary>
        private ActionResult ReprintDepositStatement_Proceed(ReprintDepositStatementVM model)
        {
            if (ModelState.IsValid)
            {
                this.ModelState.Clear();
                appErrors = validateReprintDepositStatement(model);
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }


            //Set Grid display flag
            if (ModelState.IsValid)
            {
                model.DisplaySearchGrid = true;
            }
            bindElecronicDelieveryDdl(DisplayPage.ReprintDepositStatement, null, model);
            return View(DisplayPage.ReprintDepositStatement.ToString(), model);
        }

        /// <summary>
        /// Each non-null date is reformatted and checked, and both checks use the payment-date
        /// label. GEN2015 is raised only when both dates are null. The E and F contact checks match
        /// the receipt validation.
        /// </summary>
        private AppErrors validateReprintDepositStatement(ReprintDepositStatementVM model)
        {
            AppErrors errors = new AppErrors();

            if (model.BusinessDate != null)
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.BusinessDate))));
            }
            if (model.DepositDate != null)
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.DepositDate))));
            }
            // Validate depoist date or Business date is mandatory.
            if (model.BusinessDate == null && model.DepositDate == null)
            {
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2015"), AppResources.lblBusinessDate, AppResources.lblDepoDate));
            }
            // ElecDelType must be non-null for Equals. The form default of "D" covers rendered
            // pages.
            if (model.ElecDelType.Equals("E"))
            {
                if (model.EmailId == null || model.EmailId.Trim() == "")
                {
                    errors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblEmail));
                }
                else
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                }
            }
            if (model.ElecDelType.Equals("F"))
            {
                if (StringUtil.isBlank(model.FaxNo))
                {
                    errors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblFaxNo));
                }
                else
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateFaxNbr(AppResources.lblFaxNo, model.FaxNo.Trim()));
                }
            }
            return errors;
        }

        /// <summary>
        /// grid_argument comes from the bound model and is split on '#' as depId, business date,
        /// deposit date and location id. This is the order of the first four columns that
        /// FillReprintDepositStatementGrid returns. Fewer than four parts throws
        /// IndexOutOfRangeException when the location is read.
        /// </summary>
        private ActionResult GridSelect(ReprintDepositStatementVM model)
        {
            ModelState.Clear();
            var gridData = model.grid_argument.Split('#');
            var locId = gridData[3].ToString().Trim();
            DateTime businessDate = StringUtil.ConvertToDateTime(gridData[1]);
            DateTime depositDate = StringUtil.ConvertToDateTime(gridData[2]);
            int depId = StringUtil.ConvertToInt(gridData[0].ToString().Trim());
            SessionContext context = webContext.ToSessionContext();
            // Electronic Delivery type
            string message = string.Empty;
            // For printing, the generator is switched to print output before any report call
            // below, so each PDF it generates uses these settings.
            if (model.ElecDelType.Equals("P"))
            {
                _EntGenerateReport.OutPutMode = EntGenerateReport.OUTPUT_PRINT;
                _EntGenerateReport.ElectronicDeliveryType = model.ElecDelType;
                _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
            }
            else if (model.ElecDelType.Equals("E"))
            {
                // For email, a blank address adds GEN1226. Otherwise full validation replaces the
                // appErrors field. Any message or error returns the form with the grid, before any
                // report is generated.
                if (model.EmailId == null || model.EmailId == "")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, AppResources.lblEmail));
                }
                else
                {
                    appErrors = validateReprintDepositStatement(model);
                }
                if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    bindElecronicDelieveryDdl(DisplayPage.ReprintDepositStatement, null, model);
                    model.DisplaySearchGrid = true;
                    return View(DisplayPage.ReprintDepositStatement.ToString(), model);
                }
            }
            var checks = new List<CheckDetailVO>();
            var cashDetails = new List<CheckDetailVO>();
            var electronicCheckDetails = new List<CheckDetailVO>();
            var electronicTranDetails = new List<CheckDetailVO>();
            var filePath = string.Empty;
            // The pay types from Constants.ChequeCheckDetails are joined into a comma-separated
            // string for the detail query.
            var payTypesIn = StringUtil.getCommaSeparatedStringFromArray(Constants.ChequeCheckDetails.ToArray());
            var depId_ = string.Empty;
            var receiptAgency = _cashDrawerQueryService.getReconDtoByDepID(depId);
            // Every recon row for the deposit contributes its ReconId to a comma-separated list.
            // That list is passed with the numeric depId.
            depId_ = StringUtil.getCommaSeparatedStringFromArray(receiptAgency.Select(a => a.ReconId).ToArray());
            var partyTypes = StringUtil.getCommaSeparatedStringFromArray(new[] { "R", "C" });
            // One query fetches all cheque-type details, and four filters split the rows by
            // PayType. For example, a row with PayType CICEF lands in checks. Rows whose type
            // matches none of the listed codes are left out.
            var checkDetailsVOs = _cashDrawerQueryService.getPayTypeDetails(0, locId, businessDate, partyTypes, payTypesIn, depId_, depId);
            if (checkDetailsVOs != null)
            {
                cashDetails = checkDetailsVOs.Where(a => a.PayType.equalsIgnoreCaseOr(new[] { "UICHQ", "UICEF" })).ToList();
                checks = checkDetailsVOs.Where(a => a.PayType.equalsIgnoreCaseOr(new[] { "CICHQ", "CICEF" })).ToList();
                electronicTranDetails = checkDetailsVOs.Where(a => a.PayType.equalsIgnoreCaseOr(new[] { "CIEFT" })).ToList();
                electronicCheckDetails = checkDetailsVOs.Where(a => a.PayType.equalsIgnoreCaseOr(new[] { "UIEFT" })).ToList();
            }
            List<string> pdfList = new List<string>();
            var payTypesData = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            // In a Canadian jurisdiction a CAD deposit report is added before the USD one. pdfList
            // order decides page order in the merged PDF. Both use generateDepositForUSD with a
            // currency argument, and each receives the appErrors field.
            if(Constants.IsCanadianJurisdiction)
            {
                pdfList.Add(_EntGenerateReport.generateDepositForUSD(webContext.ToSessionContext(), StringUtil.ConvertToDateTime(businessDate), locId, depId, model.ElecDelType, model.Printer, appErrors, "CAD"));
            }
            pdfList.Add(_EntGenerateReport.generateDepositForUSD(webContext.ToSessionContext(), StringUtil.ConvertToDateTime(businessDate), locId, depId, model.ElecDelType, model.Printer, appErrors, "USD"));
            var chequeReportGenerationStatus = false;
            // The cheque-detail report is added only when at least one of the four lists has rows.
            if (checks.Count > 0 || cashDetails.Count > 0 || electronicTranDetails.Count > 0 || electronicCheckDetails.Count > 0)
            {
                pdfList.Add(_EntGenerateReport.generateChequeDetailsReport(checks, cashDetails, electronicTranDetails, electronicCheckDetails, depId, 0, ref chequeReportGenerationStatus, AppResources.lblDepositStatement, webContext.ToSessionContext(), false));
            }
            var onlyCashPaymentTypes = StringUtil.getCommaSeparatedStringFromArray(new[] { "UICSH", "CICSH" });
            var achPaymentTypes = StringUtil.getCommaSeparatedStringFromArray(new[] { "ACH" });
            var cashDetailsList = _cashDrawerQueryService.getPayTypeDetails(0, locId, businessDate, partyTypes, onlyCashPaymentTypes, depId_, depId);
            var achDetailsList = _cashDrawerQueryService.getPayTypeDetails(0, locId, businessDate, partyTypes, achPaymentTypes, depId_, depId);
            var ccdDetailsTypeIn = StringUtil.getCommaSeparatedStringFromArray(new[] { "UIECH", "UICRD" });
            var ccdDetailsList = _cashDrawerQueryService.getPayTypeDetails(0, locId, businessDate, partyTypes, ccdDetailsTypeIn, depId_, depId);

            // With depId 42 the name is the deposit-report label, "_42_" and an
            // MM.dd.yyyy.HH.mm.ss.fff timestamp. getReportFileName then adds the PDF suffix and
            // the user id.
            var reportFileFormat = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            string fileName = AppResources.lblDepositReport + "_" + depId + "_" + reportFileFormat;
            fileName = Constants.AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, webContext.UserId);
            // A blank merged path skips the event log below. Each delivery branch also checks the
            // path before using it.
            filePath = Constants.AppUtil.mergePdfFiles(pdfList, Constants.IrpSettings.MergeFilePath, fileName, false);
            if (StringUtil.isNotBlank(filePath))
            {
                // Unlike the receipt log, the account is 0 here. The deposit id does not appear in
                // Eventdata.
                McsEventLogDto dto = new McsEventLogDto();
                int accountNumber = Convert.ToInt16(0);
                short flNbr = Convert.ToInt16(0);
                short expCcyy = Convert.ToInt16(0);
                int actId = Convert.ToInt32(0);
                int tysId = Convert.ToInt32(0);
                string tCode = string.Empty;
                string rCode = string.Empty;
                string adjId = string.Empty;
                short tVers = Convert.ToInt16(0);

                dto.AccountNbr = accountNumber;
                dto.FlNbr = flNbr;
                dto.FlExpCcyy = expCcyy;
                dto.FlExpMm = tVers;
                dto.Eventdata = "Reprint" + Constants.CmndStrSep + dto.AccountNbr + Constants.CmndStrSep + actId + Constants.CmndStrSep + tysId + Constants.CmndStrSep + tCode + Constants.CmndStrSep + rCode + Constants.CmndStrSep + adjId + Constants.CmndStrSep;
                dto.EventTs = DateTime.Now;
                dto.EventType = EventLog.REPRINT_DEPOSIT_STATEMENT;
                dto.ApplicationType = "ENT";
                dto.WorkStationId = webContext.WorkstationId;
                _McsEventLogCommandService.insertMcsEventLogDto(dto, webContext.ToSessionContext());
            }
            // Only D, E, F and P are handled. The dropdown and grid are rebuilt afterwards
            // whichever branch ran.
            if (model.ElecDelType.Equals("D"))
            {
                /// Locally print
                if (StringUtil.isNotBlank(filePath))
                {
                    string viewerPath;
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(filePath, AppResources.lblDepositStatement, "D", Utility.Standard.Util.Constants.UtilSettings.AppUrl, out viewerPath, webContext, null));
                    webContext.FromSessionContextVO(context);
                    ViewBag.JavaScript = viewerPath;
                }
            }
            else if (model.ElecDelType.Equals("E"))
            {
                /// Email
                if (filePath != "")
                {
                    // DisplayPageInCredential is cleared before sending. The send result replaces
                    // the appErrors field, including anything the report calls had added to it.
                    webContext.DisplayPageInCredential = string.Empty;
                    List<string> attachment = new List<string>();
                    attachment.Add(filePath);
                    string fileName1 = AppResources.lblDepositReport;
                    EmailVo emailObject = new EmailVo();
                    emailObject.Subject = AppResources.lblDepositReport;
                    string templateVersion = EmailTemplateTxt.TemplateVersion;
                    appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string> { filePath }, emailObject, model.EmailId, templateVersion, "Email", null/*attachment*/);
                }
            }
            else if (model.ElecDelType.Equals("F"))
            {
                /// Fax
                if (filePath != string.Empty)
                {
                    bool isFaxSent = false;
                    webContext.DisplayPageInCredential = string.Empty;
                    string phoneNumber = model.FaxNo;
                    // PhoneFaxForm is used only to split the number into three parts for the
                    // failure message, joined with hyphens.
                    PhoneFaxForm phoneFaxForm = new PhoneFaxForm(phoneNumber);
                    string reportName = AppResources.lblDepositReport;
                    if (filePath.Trim().Length > 0)
                    {
                        // doFax runs only for a non-blank path. On success GEN1261 names the
                        // report and fax number, and on failure GEN1262 shows the split number.
                        isFaxSent = FaxSender.doFax(phoneNumber, filePath);
                    }
                    if (isFaxSent)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, reportName, model.FaxNo));
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1262), phoneFaxForm.getFirstNum() + "-" + phoneFaxForm.getSecNum() + "-" + phoneFaxForm.getThrdNum())));
                    }
                }
            }
            else if (model.ElecDelType.Equals("P"))
            {
                // For printing, the generator's Message is shown to the user as an AppError with
                // false as the second argument.
                message = _EntGenerateReport.Message;
                appErrors.addAppError(new AppError(message, false));
            }
            bindElecronicDelieveryDdl(DisplayPage.ReprintDepositStatement, null, model);
            model.DisplaySearchGrid = true;
            //Return ModelState if Application messages/errors exist
            if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return View(DisplayPage.ReprintDepositStatement.ToString(), model);
        }

        /// <summary>
        /// A server-side DataTables endpoint with filters read from Request.Form. Blank dates
        /// become DateTime.MinValue and a blank location becomes "". Sorting falls back to BUS_DT.
        /// BLOCK_SIZE sets both the block number and the page size, so iDisplayStart 50 with
        /// BLOCK_SIZE 25 requests block 3 of 25 rows.
        /// </summary>
        public ActionResult FillReprintDepositStatementGrid(JQueryDataTableParamModel param)
        {
            ReprintPaymentReceiptVM reprintPaymentReceiptVM = new ReprintPaymentReceiptVM();
            AppErrors appErrors = new AppErrors();
            DateTime bussDt = (this.Request.Form["BusDt"].ToString().Trim() == string.Empty) ? DateTime.MinValue : StringUtil.ConvertToDateTime(this.Request.Form["BusDt"]);
            DateTime depositDate = (this.Request.Form["DepositDate"].ToString().Trim() == string.Empty) ? DateTime.MinValue : StringUtil.ConvertToDateTime(this.Request.Form["DepositDate"]);
            string srvcLocation = (this.Request.Form["SrvcLocation"].ToString().Trim() == string.Empty) ? string.Empty : this.Request.Form["SrvcLocation"].ToString().Trim();
            string orderBy;
            SortDirection sortDirection;
            string[] sortExpressionArray = { "LOC_ID", "BUS_DT", "DEPOSIT_DT", "DEP_ID", "CREATE_USERID", "DEPOSIT_AMT" };

            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, sortExpressionArray, out orderBy, out sortDirection);

            if (StringUtil.isBlank(orderBy))
            {
                orderBy = "BUS_DT";
            }

            int iTotalRecordsCount = -1;
            int blockNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            DataSet ds = _cashDrawerQueryService.getDepositDetailsForReprint(bussDt, depositDate, srvcLocation, blockNumber, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), orderBy, sortDirection, ref iTotalRecordsCount);

            // Columns come out as DEP_ID, BUS_DT, DEPOSIT_DT, LOC_ID, amount and creator. The
            // amount is formatted with amtToString and any "$" is stripped.
            var data =
                from t in ds.Tables[0].AsEnumerable()
                select new object[]
                {
                    t.Field<object>("DEP_ID"), StringUtil.DateToString(t.Field<DateTime>("BUS_DT")), StringUtil.DateToString(t.Field<DateTime>("DEPOSIT_DT")), t.Field<object>("LOC_ID"), StringUtil.amtToString(t.Field<decimal>("DEPOSIT_AMT"),true).Replace("$", ""), t.Field<object>("CREATE_USERID")
                };
            // displayWarning is true only when the total exceeds CLIENT_SIDE_MAX_RECORDS. For
            // example, a limit of 500 and 612 records turns it on.
            return Json(new { sEcho = param.sEcho, iTotalRecords = iTotalRecordsCount, iTotalDisplayRecords = iTotalRecordsCount, aaData = data, displayWarning = (iTotalRecordsCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
        }

        #endregion Reprint Deposit Statement

        #endregion Controller actions
    }
}
