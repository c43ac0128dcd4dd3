/*
 * Serves two pages for looking up IRP fee rates: a search page with criteria and a paged results
 * grid, and a detail page for one rate row. ProcessRequest sends each display-page value to its
 * handler, and the search handler fills dropdowns, binds the form and, on Proceed, logs, validates
 * and flags the grid for display. getFeesScheduleInquirySearchList re-reads the criteria from the
 * posted form and returns one page as JSON, each row carrying a '#'-joined key value for its link.
 * The detail page takes that value from the "id" query string, splits it in the same field order
 * and loads the matching rate.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.FeesSchedule;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.Extensions;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Handles the search and detail pages of the fee schedule through the shared ProcessRequest
    /// entry point, keeping only injected services as per-request state.
    /// </summary>
    [SecurityURlCopyValidateAttribute("FeesScheduleInquirySearch")]
    public class FeesScheduleController : BaseController
    {
        #region Class Variables

        /// <summary>
        /// Query service behind three of the dropdowns, the paged grid search and the single-rate
        /// lookup on the detail page.
        /// </summary>
        readonly IStagRateQueryService _iStagRateQueryService;
        readonly ServiceUtil _serviceUtil;
        readonly ICodeTableQueryService _iCodeTableQueryService;
        readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        readonly ICdJurQueryService _iCdJurQueryService;
        readonly ICoreUtil _CoreUtil;
        AppErrors appErrors = new AppErrors();

        /// <summary>
        /// Static, so one logger instance is shared by every controller instance and request.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(FeesScheduleController));

        #endregion

        #region Constructor

        /// <summary>
        /// Dependencies that the base controller needs are passed up unchanged; only the services
        /// this controller calls directly are kept in fields.
        /// </summary>
        public FeesScheduleController(IStagRateQueryService iStagRateQueryService,
                                            ServiceUtil serviceUtil,
                                            IMcsEventLogCommandService iMcsEventLogCommandService,
                                            IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
                                            ICodeTableQueryService iCodeTableQueryService,
                                            ICdJurQueryService iCdJurQueryService,
                                            IUtilSettings utilSettings,
                                            IHttpContextAccessor httpContextAccessor,
                                            IHtmlGenerator htmlGenerator,
                                            ICompositeViewEngine compositeViewEngine,
                                            IModelMetadataProvider modelMetadataProvider,
                                            IViewBufferScope viewBufferScope,
                                            IActionContextAccessor actionContextAccessor,
                                            IOptions<MvcViewOptions> options,
                                            IAppUtil appUtil,
                                            ICoreUtil coreUtil,
                                            IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _serviceUtil = serviceUtil;
            _iStagRateQueryService = iStagRateQueryService;
            _iCdJurQueryService = iCdJurQueryService;
            _CoreUtil = coreUtil;
        }

        #endregion Constructor

        #region ProcessRequest Function
        /// <summary>
        /// Controller name without the "Controller" suffix, as RedirectToAction expects; used by
        /// the Refresh button to route back to this controller.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "FeesSchedule";
            }
        }
        /// <summary>
        /// Each recognised display page goes to its own handler; any other DisplayPage value falls
        /// through the switch and returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.FEES_SCHEDULE_INQUIRY:
                    actionResult = HandleFeesScheduleInquirySearch(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.FEES_SCHEDULE_DETAIL:
                    actionResult = HandleFeesScheduleDetails(incommingFormCollection);
                    break;
            }

            return actionResult;
        }
        #endregion

        #region Fees Schedule Inquiry
        /// <summary>
        /// Entry point for the search page on both the first load and every button post.
        /// </summary>
        public ActionResult HandleFeesScheduleInquirySearch(IFormCollection incommingFormCollection)
        {
            FeesScheduleInquirySearchVM mdlFeesScheduleInquiry = new FeesScheduleInquirySearchVM();
            ActionResult returnValue = null;

            // Dropdowns are filled before binding so the model sent back to the view always
            // carries option lists, including on validation errors.
            FillDropDownList(mdlFeesScheduleInquiry);
            // Binds posted values onto the new model, blocking the thread on the async call
            // because this handler is synchronous.
            TryUpdateModelAsync<FeesScheduleInquirySearchVM>(mdlFeesScheduleInquiry).Wait();

            if (IsPostBack)
            {
                // form_button_Name, bound from the posted form, tells which button was pressed. A
                // name matching no case, or BTN_RECEIPT_INFO, leaves the result null.
                switch (mdlFeesScheduleInquiry.form_button_Name)
                {
                    case Buttons.BTN_PROCEED:
                        returnValue = FeesScheduleInquirySearch_btnProceed(mdlFeesScheduleInquiry, incommingFormCollection);
                        break;
                    case Buttons.BTN_REFRESH:
                        returnValue = FeesScheduleInquirySearch_btnRefresh();
                        break;
                    case Buttons.BTN_QUIT:
                        returnValue = FeesScheduleInquirySearch_btnQuit();
                        break;
                    case Buttons.BTN_RECEIPT_INFO:
                        break;
                }
            }
            else
            {
                // A first, non-postback load shows an empty search form.
                returnValue = FeesScheduleInquirySearch(mdlFeesScheduleInquiry);
            }

            return returnValue;
        }

        /// <summary>
        /// Event Method for Proceed Button
        /// </summary>
        [NonAction]
        public ActionResult FeesScheduleInquirySearch_btnProceed(FeesScheduleInquirySearchVM mdlFeesScheduleInquiry, IFormCollection incommingFormCollection)
        {
            // Logging comes before validation, so every Proceed press is recorded, including one
            // with no criteria. An exception while logging stops the request here.
            this.SetMcsEventLog(mdlFeesScheduleInquiry);
            AppErrors appErrs = new AppErrors();
            string FeesEffMM = string.Empty;
            string FeesEffYear = string.Empty;
            string IrpFeeType = String.Empty;
            string VehicleType = String.Empty;
            // -1 is the "not entered" value for numeric criteria and an empty string is the one
            // for text criteria. The all-blank check below and the grid search both rely on these
            // values.
            short AxlesSeats = -1;
            string CarrierType = String.Empty;
            string CommodityClass = String.Empty;
            short YearInService = -1;
            string Jurisdiction = String.Empty;
            int VehicleWeight = -1;
            IrpFeeType = mdlFeesScheduleInquiry.IRPFeeType == null ? string.Empty : mdlFeesScheduleInquiry.IRPFeeType;
            VehicleType = mdlFeesScheduleInquiry.VehicleType == null ? string.Empty : mdlFeesScheduleInquiry.VehicleType;
            AxlesSeats = mdlFeesScheduleInquiry.AxlesSeats == null ? Convert.ToInt16(-1) : mdlFeesScheduleInquiry.AxlesSeats.Value;
            CarrierType = mdlFeesScheduleInquiry.CarrierType == null ? string.Empty : mdlFeesScheduleInquiry.CarrierType;
            CommodityClass = mdlFeesScheduleInquiry.CommodityClass == null ? string.Empty : mdlFeesScheduleInquiry.CommodityClass;
            YearInService = mdlFeesScheduleInquiry.YearInService == null ? Convert.ToInt16(-1) : mdlFeesScheduleInquiry.YearInService.Value;
            Jurisdiction = mdlFeesScheduleInquiry.Jurisdiction == null ? string.Empty : mdlFeesScheduleInquiry.Jurisdiction;
            VehicleWeight = mdlFeesScheduleInquiry.VehicleWeight == null ? Convert.ToInt32(-1) : mdlFeesScheduleInquiry.VehicleWeight.Value;
            FeesEffMM = mdlFeesScheduleInquiry.FeesEffMM == null ? string.Empty : mdlFeesScheduleInquiry.FeesEffMM;
            FeesEffYear = mdlFeesScheduleInquiry.FeesEffYear == null ? string.Empty : mdlFeesScheduleInquiry.FeesEffYear;

            // Proceed needs at least one criterion. Only when all ten fields are blank is GEN1001
            // added, and the grid flag then stays unset.
            if (IrpFeeType == string.Empty && VehicleType == string.Empty && AxlesSeats == -1 && CarrierType == string.Empty && CommodityClass == string.Empty
                    && YearInService == -1 && Jurisdiction == string.Empty && VehicleWeight == -1 && FeesEffMM == string.Empty && FeesEffYear == string.Empty)
            {
                appErrs.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1001));
            }
            else
            {
                // The year is the only criterion checked for range here; blank years skip the
                // check.
                if (FeesEffYear != string.Empty)
                {
                    int fee_Eff_Year = StringUtil.ConvertToInt(FeesEffYear.Trim());
                    // Accepted range is 1900 to 2100 inclusive: "2024" passes, while "1899" or
                    // "2101" adds GEN1393.
                    if (fee_Eff_Year > 2100 || fee_Eff_Year < 1900)
                    {
                        appErrs.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1393));
                        if (Constants.AppUtil.extractErrors(appErrs) != null)
                        {
                            _CoreUtil.setModelErrors(appErrs, this.ModelState);
                        }
                        // Returns straight away so the out-of-range case never reaches the grid
                        // flag; the errors were already copied into ModelState just above.
                        return View(ControllerConstants.DisplayPage.FEES_SCHEDULE_INQUIRY.ToString(), mdlFeesScheduleInquiry);
                    }
                }

                if (Constants.AppUtil.extractErrors(appErrs) == null)
                {
                    // Setting this flag only tells the view to show the grid. The rows themselves
                    // are fetched by getFeesScheduleInquirySearchList.
                    mdlFeesScheduleInquiry.isDisplayFeesScheduleGrid = true;
                }
            }

            // Copies any collected message (here only GEN1001) into ModelState so the view shows
            // it beside the search form.
            if (Constants.AppUtil.extractErrors(appErrs) != null)
            {
                _CoreUtil.setModelErrors(appErrs, this.ModelState);
            }

            return View(ControllerConstants.DisplayPage.FEES_SCHEDULE_INQUIRY.ToString(), mdlFeesScheduleInquiry);
        }

        /// <summary>
        /// Event Method for Refresh Button
        /// </summary>
        [NonAction]
        public ActionResult FeesScheduleInquirySearch_btnRefresh()
        {
            // Clearing ModelState drops posted values and errors. The redirect then starts a new
            // request for the search page, so the form comes back empty.
            this.ModelState.Clear();
            return this.RedirectToAction("ProcessRequest", FeesScheduleController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.FEES_SCHEDULE_INQUIRY });
        }
        /// <summary>
        /// Event Method for Quit Button
        /// </summary>
        [NonAction]
        public ActionResult FeesScheduleInquirySearch_btnQuit()
        {
            return Quit();
        }

        /// <summary>
        /// Builds the initial search view. FillDropDownList runs a second time on this path, which
        /// is harmless because that method rebuilds its lists from scratch.
        /// </summary>
        public ActionResult FeesScheduleInquirySearch(FeesScheduleInquirySearchVM mdlFeesScheduleInquiry)
        {
            FillDropDownList(mdlFeesScheduleInquiry);

            return View(ControllerConstants.DisplayPage.FEES_SCHEDULE_INQUIRY.ToString(), mdlFeesScheduleInquiry);
        }

        /// <summary>
        /// Fills the FeesScheduleInquirySearch grid.
        /// </summary>
        public ActionResult getFeesScheduleInquirySearchList(JQueryDataTableParamModel param)
        {
            // Criteria are read from Request.Form rather than from a bound model, so the grid
            // request must post fields with exactly these names.
            string IrpFeeType = Request.Form["IRPFeeType"].ToString().Trim();
            string VehicleType = Request.Form["VehicleType"].ToString().Trim();
            // A blank value becomes -1 ("not entered"). Otherwise Convert.ToInt16 parses the raw
            // text, throwing FormatException for non-numeric text and OverflowException outside
            // -32768..32767.
            short AxlesSeats = string.IsNullOrEmpty(Request.Form["AxlesSeats"].ToString().Trim()) ? System.Convert.ToInt16(-1) : System.Convert.ToInt16((string)Request.Form["AxlesSeats"]);
            string CarrierType = Request.Form["CarrierType"].ToString().Trim();
            string CommodityClass = Request.Form["CommodityClass"].ToString().Trim();
            short YearInService = string.IsNullOrEmpty(Request.Form["YearInService"].ToString().Trim()) ? System.Convert.ToInt16(-1) : System.Convert.ToInt16((string)Request.Form["YearInService"]);
            string Jurisdiction = Request.Form["Jurisdiction"].ToString().Trim();
            int VehicleWeight = string.IsNullOrEmpty(Request.Form["VehicleWeight"].ToString().Trim()) ? System.Convert.ToInt32(-1) : System.Convert.ToInt32((string)Request.Form["VehicleWeight"]);
            string FeesEffMM = Request.Form["FeesEffMM"].ToString().Trim();
            string FeesEffYear = Request.Form["FeesEffYear"].ToString().Trim();
            int totalCount = -1;
            // Turns the DataTables row offset into a 1-based page number. With a block size of 50,
            // a start of 0 gives page 1 and a start of 100 gives 100/50+1 = 3.
            int currentIndex = param.iDisplayStart / Constants.UtilSettings.BlockSize + 1;
            SortDirection sortDirection = SortDirection.ASC;
            string sortExpression = string.Empty;
            // Sortable columns, listed in the same order as the data columns that follow the link
            // column in each row below. The sort helper maps a grid column to a name here, so the
            // two lists must stay in step.
            string[] dbFields = { "JUR",
                                    "IRP_FEE_TYPE",
                                    "VEH_TYPE",
                                    "FEE_EFF_CCYYMM",
                                    "COMMODITY_CLASS",
                                    "VEH_WGT",
                                    "AXLES_SEATS",
                                    "YEARS_IN_SRVC",
                                    "CARRIER_TYPE"
                                };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, dbFields,
                out sortExpression, out sortDirection);

            // With no usable sort column from the request, results are sorted by JUR, the first
            // entry.
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = dbFields[0];
            }

            /*call service layer*/
            DataSet ds = getFeesScheduleInquiryList(IrpFeeType, VehicleType, AxlesSeats, CarrierType.Trim(), CommodityClass, YearInService, Jurisdiction, VehicleWeight, FeesEffMM, FeesEffYear, currentIndex, sortExpression, sortDirection, ref totalCount);
            System.Collections.Generic.IEnumerable<string[]> result = ds.Tables[0].AsEnumerable()
                .Select(t => new string[] {
                    this._serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.FEES_SCHEDULE_INQUIRY.ToString() + "#" + string.Empty + "#" + t.Field<string>("JUR").ToString()
                    +"#"+t.Field<string>("IRP_FEE_TYPE").ToString()+"#"+t.Field<string>("VEH_TYPE").ToString()+"#"+t.Field<string>("CARRIER_TYPE").ToString()
                    +"#"+t.Field<string>("COMMODITY_CLASS").ToString()+"#"+t.Field<object>("VEH_WGT").ToString()+"#"+t.Field<object>("AXLES_SEATS").ToString()
                    +"#"+t.Field<object>("YEARS_IN_SRVC").ToString()+"#"+t.Field<string>("FEE_EFF_CCYYMM").ToString()),
                    t.Field<string>("JUR").ToString(),
                    t.Field<string>("IRP_FEE_TYPE").ToString(),
                    t.Field<string>("VEH_TYPE").ToString(),
                    t.Field<string>("FEE_EFF_CCYYMM").ToString().Substring(4) +"/"+
                    t.Field<string>("FEE_EFF_CCYYMM").ToString().ToString().Substring(0,4),
                    t.Field<string>("COMMODITY_CLASS").ToString(),
                    t.Field<object>("VEH_WGT").ToString(),
                    t.Field<object>("AXLES_SEATS").ToString(),
                    t.Field<object>("YEARS_IN_SRVC").ToString(),
                    t.Field<string>("CARRIER_TYPE").ToString()
                });
            // JSON in the legacy DataTables shape: sEcho is echoed back so the client can match
            // the response to its request, and both totals are the same count because the service
            // applies all filtering.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = result,
                tooManyRecordsFlag = (totalCount > System.Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Thin wrapper over the rate query service that adds the page size.
        /// </summary>
        protected DataSet getFeesScheduleInquiryList(string IrpFeeType, string VehicleType, short AxlesSeats, string CarrierType, string CommodityClass, short YearInService, string Jurisdiction,
                                                                      int VehicleWeight, string FeesEffMM, string FeesEffYear, int currentIndex, string sortingText,
                                                                      SortDirection sortDirection, ref int totalCount)
        {
            AppErrors appErrors = new AppErrors();
            DataSet ds = null;
            // Uses the same BlockSize that getFeesScheduleInquirySearchList used to compute
            // currentIndex, so page numbers and page length agree.
            int pageSize = Constants.UtilSettings.BlockSize;
            ds = _iStagRateQueryService.getstagrateinformation(IrpFeeType, VehicleType, AxlesSeats, CarrierType, CommodityClass, YearInService, Jurisdiction,
                                                                        VehicleWeight, FeesEffMM, FeesEffYear, currentIndex, sortingText,
                                                                        sortDirection, pageSize, ref totalCount);

            return ds;
        }


        /// <summary>
        /// This method will fill dropdown lists
        /// </summary>
        /// <param name="mdlFeesScheduleInquiry"></param>
        private void FillDropDownList(FeesScheduleInquirySearchVM mdlFeesScheduleInquiry)
        {
            // Resetting the lists to null makes the null checks below always create new lists.
            // Without this, calling the method twice on one model would append duplicate options.
            mdlFeesScheduleInquiry.IRPFeeTypes = null;
            mdlFeesScheduleInquiry.CarrierTypes = null;
            mdlFeesScheduleInquiry.CommodityClasses = null;
            mdlFeesScheduleInquiry.FeesEffMMs = null;
            mdlFeesScheduleInquiry.VehicleTypes = null;

            List<string> GetFeeTypeDescList = _iStagRateQueryService.getFeeType();
            mdlFeesScheduleInquiry.IRPFeeTypes = mdlFeesScheduleInquiry.IRPFeeTypes == null ? new List<SelectListItem>() : mdlFeesScheduleInquiry.IRPFeeTypes;
            // Each service-backed list starts with a blank option so the criterion can be left
            // unset. The code text serves as both label and value.
            mdlFeesScheduleInquiry.IRPFeeTypes.Add(new SelectListItem { Text = string.Empty, Value = string.Empty });
            foreach (var typeDesc in GetFeeTypeDescList)
            {
                mdlFeesScheduleInquiry.IRPFeeTypes.Add(new SelectListItem { Text = typeDesc, Value = typeDesc });
            }

            List<string> GetCarrierTypeDescList = _iStagRateQueryService.getCarrierType();
            mdlFeesScheduleInquiry.CarrierTypes = mdlFeesScheduleInquiry.CarrierTypes == null ? new List<SelectListItem>() : mdlFeesScheduleInquiry.CarrierTypes;
            mdlFeesScheduleInquiry.CarrierTypes.Add(new SelectListItem { Text = string.Empty, Value = string.Empty });
            foreach (var typeDesc in GetCarrierTypeDescList)
            {
                mdlFeesScheduleInquiry.CarrierTypes.Add(new SelectListItem { Text = typeDesc, Value = typeDesc });
            }

            List<string> GetVehicleTypesDescList = _iStagRateQueryService.getBodyType();
            mdlFeesScheduleInquiry.VehicleTypes = mdlFeesScheduleInquiry.VehicleTypes == null ? new List<SelectListItem>() : mdlFeesScheduleInquiry.VehicleTypes;
            mdlFeesScheduleInquiry.VehicleTypes.Add(new SelectListItem { Text = string.Empty, Value = string.Empty });
            foreach (var typeDesc in GetVehicleTypesDescList)
            {
                mdlFeesScheduleInquiry.VehicleTypes.Add(new SelectListItem { Text = typeDesc, Value = typeDesc });
            }

            // Commodity classes come from the COMMCLS code table in the user's preferred language
            // rather than from the rate service.
            Dictionary<string, string> codeTable = _iCodeTableQueryService.getAllCodeTable("COMMCLS", webContext.UserLanguagePref);
            mdlFeesScheduleInquiry.CommodityClasses = Constants.AppUtil.getSelectListItemsWithCode(codeTable, true, "").ToSelectListItems();

            mdlFeesScheduleInquiry.FeesEffMMs = mdlFeesScheduleInquiry.FeesEffMMs == null ? new List<SelectListItem>() : mdlFeesScheduleInquiry.FeesEffMMs;
            mdlFeesScheduleInquiry.FeesEffMMs.Add(new SelectListItem { Text = string.Empty, Value = string.Empty });
            // Adds months 01 to 12, padded to two digits by the "00" format to match the MM part
            // of the effective date.
            for (int ctr = 1; ctr <= 12; ctr++)
            {
                mdlFeesScheduleInquiry.FeesEffMMs.Add(new SelectListItem { Text = ctr.ToString("00"), Value = ctr.ToString("00") });
            }

            List<CdJurDto> jurisdiction = _iCdJurQueryService.getAllJurisdiction();
            // Single throws unless exactly one jurisdiction matches the configured base
            // jurisdiction, so a missing or duplicated base entry stops the page from loading.
            CdJurDto baseJurisdictionUsaIn = jurisdiction.Single(m => m.Jur == Constants.UtilSettings.BaseJuris);
            // Order is the base jurisdiction first, then those with country code "C", then "U",
            // each group excluding the base. Jurisdictions with any other country code are left
            // out of the list.
            List<CdJurDto> canadian = jurisdiction.Where(m => m.Jur != Constants.UtilSettings.BaseJuris && m.CountryCodeInd == "C").ToList();
            List<CdJurDto> reciprocalCanadian = new List<CdJurDto>();
            reciprocalCanadian.Insert(0, baseJurisdictionUsaIn);
            reciprocalCanadian.AddRange(canadian);
            List<CdJurDto> usaJurisdictions = jurisdiction.Where(m => m.Jur != Constants.UtilSettings.BaseJuris && m.CountryCodeInd == "U").ToList();
            reciprocalCanadian.AddRange(usaJurisdictions);
            // The array keeps that order; the helper call gets the same true and "" arguments as
            // the commodity-class list.
            mdlFeesScheduleInquiry.JurisdictionList = _CoreUtil.getJurisdictionSelectListItemsWithOutCode(reciprocalCanadian.ToArray(), true, "").ToSelectListItems();
        }
        #endregion

        #region Event Logging

        /// <summary>
        /// Writes an event log entry for the fees schedule inquiry.
        /// </summary>
        /// <param name="mdlFeesScheduleInquiry"></param>
        public void SetMcsEventLog(FeesScheduleInquirySearchVM mdlFeesScheduleInquiry)
        {
            logger.debug("Entering FeesScheduleController.SetMcsEventLog()");
            McsEventLogDto mcsEventLogDto = new McsEventLogDto();

            try
            {
                // Account and fleet fields are zeroed because a schedule search is not tied to any
                // account or fleet.
                int acctNumber = System.Convert.ToInt32(0);
                short flNumber = Convert.ToInt16(0);
                short flExpCCYY = Convert.ToInt16(0);
                short flExpMM = Convert.ToInt16(0);
                // Raw, untrimmed form text is logged, so a criterion left blank appears as an
                // empty slot between separators.
                string _IRPFeeType = this.Request.Form["IRPFeeType"].ToString() == null ? string.Empty : this.Request.Form["IRPFeeType"].ToString();
                string _VehicleType = this.Request.Form["VehicleType"].ToString() == null ? string.Empty : this.Request.Form["VehicleType"].ToString();
                string _AxlesSeats = this.Request.Form["AxlesSeats"].ToString() == null ? string.Empty : this.Request.Form["AxlesSeats"].ToString();
                string _CarrierType = this.Request.Form["CarrierType"].ToString() == null ? string.Empty : this.Request.Form["CarrierType"].ToString();
                string _CommodityClass = this.Request.Form["CommodityClass"].ToString() == null ? string.Empty : this.Request.Form["CommodityClass"].ToString();
                string _YearInService = this.Request.Form["YearInService"].ToString() == null ? string.Empty : this.Request.Form["YearInService"].ToString();
                string _Jurisdiction = this.Request.Form["Jurisdiction"].ToString() == null ? string.Empty : this.Request.Form["Jurisdiction"].ToString();
                string _VehicleWeight = this.Request.Form["VehicleWeight"].ToString() == null ? string.Empty : this.Request.Form["VehicleWeight"].ToString();
                string _FeesEffMM = this.Request.Form["FeesEffMM"].ToString() == null ? string.Empty : this.Request.Form["FeesEffMM"].ToString();
                string _FeesEffYear = this.Request.Form["FeesEffYear"].ToString() == null ? string.Empty : this.Request.Form["FeesEffYear"].ToString();
                mcsEventLogDto.AccountNbr = acctNumber;
                mcsEventLogDto.FlNbr = flNumber;
                mcsEventLogDto.FlExpCcyy = flExpCCYY;
                mcsEventLogDto.FlExpMm = flExpMM;
                // The ten criteria are joined in a fixed order, each followed by CmndStrSep, so
                // the data always ends with a separator. Example: fee type "A", vehicle type "B"
                // and nothing else gives "A", "B" and eight empty slots.
                mcsEventLogDto.Eventdata = _IRPFeeType + Constants.CmndStrSep + _VehicleType + Constants.CmndStrSep
                                            + _AxlesSeats + Constants.CmndStrSep + _CarrierType + Constants.CmndStrSep
                                              + _CommodityClass + Constants.CmndStrSep + _YearInService + Constants.CmndStrSep
                                              + _Jurisdiction + Constants.CmndStrSep + _VehicleWeight + Constants.CmndStrSep
                                              + _FeesEffMM + Constants.CmndStrSep + _FeesEffYear + Constants.CmndStrSep;
                mcsEventLogDto.EventTs = DateTime.Now;
                mcsEventLogDto.EventType = EventLog.FEE_SCHEDULER_INQUIRY;
                mcsEventLogDto.ApplicationType = "IRP";
                mcsEventLogDto.WorkStationId = webContext.WorkstationId;
                // The event is written under the current session context and workstation.
                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());
            }
            catch (Exception ex)
            {
                // The failure is logged at fatal level and rethrown wrapped with the original as
                // inner exception, so the caller's Proceed request fails rather than going on
                // unlogged.
                logger.fatal("Exception in FeesScheduleController.SetMcsEventLog(): " + ex.Message, ex);
                throw new Exception("Exception in FeesScheduleController.SetMcsEventLog(): " + ex.Message, ex);
            }
            logger.debug("Exiting FeesScheduleController.SetMcsEventLog()");
        }
        #endregion

        #region FEES SCHEDULE DETAILS
        /// <summary>
        /// Entry point for the detail page. Only the non-postback load builds a view; on a postback
        /// the result stays null.
        /// </summary>
        [NonAction]
        public ActionResult HandleFeesScheduleDetails(IFormCollection incommingFormCollection)
        {
            FeesScheduleDetailsVM mdlFeesScheduleDetails = new FeesScheduleDetailsVM();
            ActionResult returnValue = null;

            // Binds request values onto the new detail model before loading.
            TryUpdateModelAsync<FeesScheduleDetailsVM>(mdlFeesScheduleDetails).Wait();

            if (IsPostBack)
            {


            }
            else
            {
                returnValue = FeesScheduleDetails(mdlFeesScheduleDetails);
            }
            return returnValue;
        }


        public ActionResult FeesScheduleDetails(FeesScheduleDetailsVM mdlFeesScheduleDetails)
        {
            // Fills the model from the "id" link value, then renders the detail view.
            FeesScheduleDetails_Load(mdlFeesScheduleDetails);
            return View(ControllerConstants.DisplayPage.FEES_SCHEDULE_DETAIL.ToString(), mdlFeesScheduleDetails);
        }

        public void FeesScheduleDetails_Load(FeesScheduleDetailsVM mdlFeesScheduleDetails)
        {
            // "id" holds the link value built in getFeesScheduleInquirySearchList; without it the
            // model is left as bound and no rate is fetched.
            string val = Constants.AppUtil.getQueryStringValue("id");
            string search = Constants.AppUtil.getQueryStringValue("search");
            TryUpdateModelAsync<FeesScheduleDetailsVM>(mdlFeesScheduleDetails).Wait();
            if (StringUtil.isNotBlank(val))
            {
                // The getCelticDecryptionForUrl result is expected to hold the same '#'-joined
                // fields the grid link was built from.
                string decryptedValue = this._serviceUtil.getCelticDecryptionForUrl(val);
                string[] split = decryptedValue.Split('#');
                if(split != null && split.Length > 0)
                {
                    // Only values whose first field names the search page are read; anything else
                    // leaves the model unchanged.
                    if (split[0].Trim().Equals(ControllerConstants.DisplayPage.FEES_SCHEDULE_INQUIRY.ToString()))
                    {
                        
                        mdlFeesScheduleDetails.IrpFunction = ControllerConstants.DisplayPage.FEES_SCHEDULE_INQUIRY.ToString();
                        // Slot 1 is skipped here. Slots 2 to 10 follow the grid's join order: JUR,
                        // fee type, vehicle type, carrier type, commodity class, weight,
                        // axles/seats, years in service, then the CCYYMM date.
                        mdlFeesScheduleDetails.Jurisdiction = split[2];
                        mdlFeesScheduleDetails.IRPFeeType = split[3];
                        mdlFeesScheduleDetails.VehicleType = split[4];
                        mdlFeesScheduleDetails.CarrierType = split[5];
                        mdlFeesScheduleDetails.CommodityClass = split[6];
                        mdlFeesScheduleDetails.VehicleWeight = StringUtil.ConvertToInt(split[7]);
                        mdlFeesScheduleDetails.AxlesSeats = StringUtil.ConvertToShort(split[8]);
                        mdlFeesScheduleDetails.YearInService = StringUtil.ConvertToShort(split[9]);
                        mdlFeesScheduleDetails.FeesEffMMYear = split[10];
                        // Splits the CCYYMM value the same way the grid does: "202307" gives month
                        // "07" and year "2023".
                        string d = split[10];
                        mdlFeesScheduleDetails.FeesEffMM = d.Substring(4);
                        mdlFeesScheduleDetails.FeesEffYear = d.Substring(0, 4);

                        // A "History" marker in slot 1, matched regardless of case, stops here
                        // with keys filled but no rate fetched. Grid links carry an empty slot 1,
                        // so they go on to the lookup.
                        if (StringUtil.equalsIgnoreCase(split[1],"History"))
                        {
                            return;
                        } else
                        {
                            this.fillFeesScheduleDetails(mdlFeesScheduleDetails);
                        }
                    }
                }

                


            }
        }

        /// <summary>
        /// Loads one rate by its full key from the model and formats the twelve monthly rates for
        /// display.
        /// </summary>
        public void fillFeesScheduleDetails(FeesScheduleDetailsVM mdlFeesScheduleDetails)
        {
            StagRateDto stagRate = null;
            stagRate = _iStagRateQueryService.getViewdetails(mdlFeesScheduleDetails.Jurisdiction,
                                                             mdlFeesScheduleDetails.IRPFeeType,
                                                             mdlFeesScheduleDetails.VehicleType,
                                                             (short)mdlFeesScheduleDetails.AxlesSeats,
                                                             mdlFeesScheduleDetails.CarrierType,
                                                             mdlFeesScheduleDetails.CommodityClass,
                                                             (short)mdlFeesScheduleDetails.YearInService,
                                                             mdlFeesScheduleDetails.FeesEffMMYear,
                                                             (int)mdlFeesScheduleDetails.VehicleWeight
                                                             );

            // The grid is flagged for display even when no rate is found; the rate fields then
            // stay unset.
            mdlFeesScheduleDetails.isDisplayGrid = true;

            if (stagRate != null)
            {
                // Fee types ending in an uppercase F use the "N" number format with group
                // separators and the culture's default decimals (1234.5 becomes "1,234.50" under
                // en-US). All other types are rounded to five decimals instead.
                if (mdlFeesScheduleDetails.IRPFeeType.EndsWith("F"))
                {
                    mdlFeesScheduleDetails.FeeRate1M = stagRate.FeeRate1M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate2M = stagRate.FeeRate2M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate3M = stagRate.FeeRate3M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate4M = stagRate.FeeRate4M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate5M = stagRate.FeeRate5M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate6M = stagRate.FeeRate6M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate7M = stagRate.FeeRate7M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate8M = stagRate.FeeRate8M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate9M = stagRate.FeeRate9M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate10M = stagRate.FeeRate10M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate11M = stagRate.FeeRate11M.ToString("N");
                    mdlFeesScheduleDetails.FeeRate12M = stagRate.FeeRate12M.ToString("N");
                }
                else
                {
                    // Rounding to five places: 0.1234567 becomes 0.12346 before conversion to
                    // text.
                    mdlFeesScheduleDetails.FeeRate1M = System.Math.Round(stagRate.FeeRate1M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate2M = System.Math.Round(stagRate.FeeRate2M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate3M = System.Math.Round(stagRate.FeeRate3M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate4M = System.Math.Round(stagRate.FeeRate4M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate5M = System.Math.Round(stagRate.FeeRate5M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate6M = System.Math.Round(stagRate.FeeRate6M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate7M = System.Math.Round(stagRate.FeeRate7M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate8M = System.Math.Round(stagRate.FeeRate8M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate9M = System.Math.Round(stagRate.FeeRate9M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate10M = System.Math.Round(stagRate.FeeRate10M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate11M = System.Math.Round(stagRate.FeeRate11M, 5).ToString();
                    mdlFeesScheduleDetails.FeeRate12M = System.Math.Round(stagRate.FeeRate12M, 5).ToString();
                }

                // Audit fields are turned into display strings. The user and office IDs pass
                // through TruncatedUserId before display.
                mdlFeesScheduleDetails.FeeAddedTs = StringUtil.DateToString(stagRate.FeeAddedTs);
                mdlFeesScheduleDetails.LastUpdatedTimeStamp = StringUtil.DateTimeToString(stagRate.getLastUpTs());
                mdlFeesScheduleDetails.LastUpdatedUserID = Constants.AppUtil.TruncatedUserId(stagRate.UserId);
                mdlFeesScheduleDetails.OfficeId = Constants.AppUtil.TruncatedUserId(stagRate.OfficeId);

            }
        }
        #endregion
    }



}
