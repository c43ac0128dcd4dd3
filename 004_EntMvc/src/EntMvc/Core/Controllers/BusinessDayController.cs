/*
 * Runs the business-day pages for the location held in the web context: opening a new business
 * day, updating an existing one, confirming the change on a view page, and searching past days.
 * ProcessRequest routes each request by page to a handler. Each handler binds the posted form into
 * a view model and dispatches on the pressed button. Instance fields (the working business-day
 * DTO, the error collection and the cash drawer list) are filled by early steps such as doinit,
 * reset and updateDtoInfo and read by later ones, so the order of calls matters. The session key
 * "busDt" carries a date picked in the search grid to the edit page. webContext.IrpFunction
 * decides whether a day is opened or updated.
 */
#nullable enable
 using System;
using System.Collections.Generic;
using System.Linq;
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.DependencyModel;
using Microsoft.Extensions.Options;
using Serilog;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.BusinessDay;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Core.SessionExtensions;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.StringUtil;

namespace EntMvc.Core.Controllers
{
    public class BusinessDayController : BaseController
    {
        readonly ICashDrawerQueryService _cashDrawerQueryService;
        readonly IBusinessDayQueryService _businessDayQueryService;
        readonly IBusinessDayCommandService _businessDayCommandService;
        readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        readonly ICodeTableQueryService _CodeTableQueryService;
        readonly ICdLocationQueryService _CdLocationQueryService;
        readonly IHolidayQueryService _HolidayQueryService;
        readonly IMvUserQueryService _MvUserQueryService;
        readonly ICoreUtil _CoreUtil; 
        /// <summary>
        /// Collects errors across helper calls on this instance. SetErrors copies them into
        /// ModelState and then clears them, so each batch is reported once; later checks of this
        /// field see only errors added after that.
        /// </summary>
        private AppErrors _AppErrors = new AppErrors();
        /// <summary>
        /// Working business-day record. reset, doinit and updateDtoInfo replace or fill it;
        /// validation, BindHeader and the insert and update calls read it afterwards. Until one of
        /// those runs, it holds whatever a new MvBusinessDayDto holds.
        /// </summary>
        private MvBusinessDayDto mvBusinessDayDto = new MvBusinessDayDto();
        /// <summary>
        /// Last location row fetched by the start and end time setters or by the update validation;
        /// each lookup overwrites it.
        /// </summary>
        private CdLocationDto cdLocationDto = null;
        private AppLogger logger = new AppLogger(typeof(BusinessDayController));
        /// <summary>
        /// Open and held cash drawers for the working date and location. doinit,
        /// enabledConfiormMessage, the close-day validation and BusinessDayViewBack all refresh it.
        /// </summary>
        private List<CashDrawerInqVO> cashDrawerInqVOList = new List<CashDrawerInqVO>();
    
        public BusinessDayController(ICashDrawerQueryService cashDrawerQueryService, IBusinessDayQueryService businessDayQueryService,
            IBusinessDayCommandService businessDayCommandService, IMcsSessionActivityCommandService mcsSessionActivityCommandService, 
                ICodeTableQueryService codeTableQueryService, ICdLocationQueryService cdLocationQueryService, IHolidayQueryService 
                    holidayQueryService, ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider,
                        IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil, 
                    IMvUserQueryService mvUserQueryService, IWebHostEnvironment webHostEnvironment)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator,
                compositeViewEngine, modelMetadataProvider,
                viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            // Services that only this class uses are kept in fields; the rest go to
            // BaseController. The session activity service is passed to the base and also kept
            // here.
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _businessDayQueryService = businessDayQueryService;
            _businessDayCommandService = businessDayCommandService;
            _CodeTableQueryService = codeTableQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _HolidayQueryService = holidayQueryService;
            _MvUserQueryService = mvUserQueryService;
            _CoreUtil = coreUtil;
        }
        /// <summary>
        /// Drops the last 10 characters, the length of "Controller", so "BusinessDayController"
        /// becomes "BusinessDay". That is the controller name every RedirectToAction in this class
        /// uses to route back to ProcessRequest.
        /// </summary>
        public static string ControllerName { get; } = nameof(BusinessDayController)[..^10];


        /// <summary>
        /// Process all the incomming request to Business Day page
        /// @param incommingFormCollection
        /// @param displayPage
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Stays null for any display page not listed below, and that null is what
            // ProcessRequest returns.
            ActionResult actionResult = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.BusinessDay:
                    {
                        actionResult = HandleBusinessDay(incommingFormCollection);
                        break;
                    }
                case ControllerConstants.DisplayPage.BusinessDayView:
                    {
                        actionResult = HandleBusinessDayView(incommingFormCollection);
                        break;
                    }
                case ControllerConstants.DisplayPage.BusinessDaySearch:
                    {
                        actionResult = HandleBusinessDaySearch(incommingFormCollection);
                        break;
                    }
            }
            return actionResult;
        }
        /// <summary>
        /// Handles the main edit page. It binds the posted form into a new BusinessDayVM, reloads
        /// the status list and the drawers for the posted date, and then acts on the pressed
        /// button. A request that is not a postback skips all of that and builds the page from
        /// scratch in InitBusinessDay, which creates its own model.
        /// </summary>
        [NonAction]
        public ActionResult HandleBusinessDay(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleBusinessDay()");
            BusinessDayVM model = new BusinessDayVM();
            // Wait blocks until binding has filled the model, because every line below reads it.
            // ModelState is then cleared so binding errors from the raw form do not appear as
            // validation messages on the returned view.
            TryUpdateModelAsync(model).Wait();
            ModelState.Clear();
            // The dropdown options and the drawer grid are rebuilt here so that every view
            // returned from this model has them, whichever button was pressed.
            getBusinessDayStatusList(model);
            // Uses the posted BusDt. On a first visit this model is discarded by InitBusinessDay,
            // so the result only matters on postbacks.
            model.cashDrawerInqVOList = bindCashInqVoList(model);
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                    case Buttons.Update: // the page's button (BusinessDay.cshtml names it Update): the day is validated first
                        {
                            logger.info("HandleBusinessDay(), Button Clicked= Proceed");
                            // Validation may redisplay the page with errors, show the confirmation
                            // window, show the override prompt, or go straight on to
                            // BusinessDayProceed when nothing stops it.
                            actionResult = ValidateBusinessDayOnProcced(incommingFormCollection, model);
                            break;
                        }
                    case Buttons.ContinueCreate: // the button the page's confirmation presses
                        {
                            logger.info("HandleBusinessDay(), Button Clicked= Update");
                            // Validation is skipped on this path; the posted values go directly to
                            // building the confirmation view.
                            actionResult = BusinessDayProceed(incommingFormCollection, model);
                            break;
                        }
                    case Buttons.Refresh:
                        {
                            logger.info("HandleBusinessDay(), Button Clicked= Refresh");
                            // Redirects to this same page, so the posted values are dropped and
                            // the next request builds the page again.
                            actionResult = BusinessDayRefresh(incommingFormCollection, model);
                            break;
                        }
                    case Buttons.Quit:
                        {
                            logger.info("HandleBusinessDay(), Button Clicked= Quit");
                            // Quit removes the session's selected date before leaving through the
                            // base Quit.
                            actionResult = BuinessDayQuit();

                            break;
                        }
                    // This button and every other empty case below leave actionResult null, and
                    // HandleBusinessDay returns that null.
                    case Buttons.Search:
                        {
                            break;
                        }
                    case Buttons.Back:
                        {
                            logger.info("HandleBusinessDay(), Button Clicked= Back");
                            // Back removes the selected date and returns to the search page.
                            actionResult = BusinessDayBack();

                            break;
                        }
                    case Buttons.Print:
                        {
                            break;
                        }
                    case Buttons.ExportPDF:
                        {
                            break;
                        }
                    case Buttons.ExportExcel:
                        {
                            break;
                        }
                    case Buttons.Next:
                        {
                            break;
                        }
                    case Buttons.Previous:
                        {
                            break;
                        }
                    case Buttons.Accept:
                        {
                            break;
                        }
                    case Buttons.Override:
                        {
                            break;
                        }
                    case Buttons.AddProcess:
                        {
                            break;
                        }
                    case Buttons.Confirm:
                        {
                            break;
                        }

                }
            }
            else
            {
                logger.info("HandleBusinessDay(), IsPostBack = false");
                actionResult = InitBusinessDay();
            }

            logger.info("Exiting HandleBusinessDay()");
            return actionResult;
        }

        /// <summary>
        /// Builds the edit page on first entry. It starts a fresh model, fills the status list, and
        /// runs doinit to choose between opening and updating and to fill mvBusinessDayDto.
        /// BindHeader then copies that record into the model. doinit has to run first because
        /// BindHeader reads both mvBusinessDayDto and webContext.IrpFunction, and doinit may change
        /// either.
        /// </summary>
        [NonAction]
        private ActionResult InitBusinessDay()
        {
            logger.info("Entering InitBusinessDay()");
            BusinessDayVM model = new BusinessDayVM();
            ModelState.Clear();
            // "false" means the page was not entered from a grid selection. doinit sets it to
            // "true" when a date came from the search grid, and BusinessDayViewProceed reads it
            // after an update to choose where to go.
            model.hfdfromPage = "false";
            getBusinessDayStatusList(model);
            doinit(ref model);
            BindHeader(ref model);
            model.setRequiredProps(new List<string> { "LocName", "BusDt", "StatusInd", "StartTs", "UsBusFlAmt", "BusFlAmt"});
            List<string> listDisableProp = new();
            // A null DisableProp is treated as empty so that Split does not throw. An empty string
            // splits into a list holding one empty entry.
            model.DisableProp = model.DisableProp==null ? string.Empty : model.DisableProp;
            listDisableProp  = model.DisableProp.Split(',').ToList<string>();
            model.setDisableProp(listDisableProp);

            logger.info("Exiting InitBusinessDay()");
            return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDay + ".cshtml", model);
        }
        /// <summary>
        /// Decides whether a day is opened or updated, and loads mvBusinessDayDto and the drawer
        /// list to match. Under OPEN_BUSINESS_DAY it starts from reset's next-day record and then
        /// inspects the location's latest day. A closed day opens a new one. An open or processing
        /// day becomes the record, and, depending on its drawers and CurrentData, the function may
        /// switch to UPDATE_BUSINESS_DAY with an FM_608 message. Under UPDATE_BUSINESS_DAY it loads
        /// the day picked in the search grid or, without one, the location's open day. Collected
        /// errors reach ModelState at the end.
        /// </summary>
        [NonAction]
        private void doinit(ref BusinessDayVM model)
        {
            MvDepositDto mvDepositDto = null;
            logger.info("Entering doinit()");
            // This is an exact, case-sensitive match, unlike the equalsIgnoreCase test for the
            // update branch below.
            if (webContext.IrpFunction.Equals("OPEN_BUSINESS_DAY"))
            {
                logger.info("doinit(): OPEN_BUSINESS_DAY");
                // reset replaces mvBusinessDayDto with a new record for the next business day, so
                // the LocId tested next is the one just copied from webContext.
                reset(webContext);
                if (mvBusinessDayDto.LocId != "")
                {
                    MvBusinessDayDto businessDayDto = _businessDayQueryService.getLatestBusinessDayForLocId(mvBusinessDayDto.LocId);
                    if (businessDayDto != null)
                    {
                        // A closed latest day, or a status change reported by the form through
                        // hdfStatusChanged, leads to opening a new day. Its floats carry over from
                        // the previous day's deposit ending amounts, or are 0.00 when there is no
                        // previous deposit.
                        if (StringUtil.equalsIgnoreCase(businessDayDto.StatusInd, "C") || (model.hdfStatusChanged == "true"))
                        {
                            mvDepositDto = _businessDayQueryService.getPreviousBusinessDayDeposit(mvBusinessDayDto.LocId);
                            if(mvDepositDto != null) 
                            {
                                mvBusinessDayDto.BusFlAmt = ConvertToDecimal(mvDepositDto.EndFlAmtCad);
                                mvBusinessDayDto.UsBusFlAmt = ConvertToDecimal(mvDepositDto.USEndFlAmt);
                            }
                            else
                            {
                                mvBusinessDayDto.BusFlAmt = 0.00m;
                                mvBusinessDayDto.UsBusFlAmt = 0.00m;
                            }


                            // The new day starts open and with no drawers, on top of the next
                            // business date that reset set.
                            mvBusinessDayDto.StatusInd = "O";
                            cashDrawerInqVOList = new List<CashDrawerInqVO>();
                        }
                        else
                        {
                            // Otherwise the latest day itself becomes the working record, and its
                            // open ("O") and held ("H") drawers are loaded.
                            mvBusinessDayDto = businessDayDto;
                            cashDrawerInqVOList = _cashDrawerQueryService.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, ["O", "H"]);
                            // Only O and P days are handled further. Any other status that is not
                            // C keeps the latest day loaded without changing the function or
                            // raising a message.
                            if (StringUtil.equalsIgnoreCaseOr(mvBusinessDayDto.StatusInd, ["O", "P"]))
                            {
                                // With no open or held drawers, the outcome depends on status and
                                // CurrentData, which BusinessDayViewProceed sets to "true" after a
                                // status change. With CurrentData set, a P day goes back to
                                // opening the next day and anything else switches to update with
                                // FM_608. Without CurrentData, an O day switches to update with
                                // FM_608 and anything else goes back to opening.
                                if (cashDrawerInqVOList == null || cashDrawerInqVOList.Count == 0)
                                {
                                    if (webContext.CurrentData != null)
                                    {
                                        if (mvBusinessDayDto.StatusInd == "P")
                                        {
                                            // EntryFuncion is computed right after IrpFunction is
                                            // set to OPEN_BUSINESS_DAY, so here it takes
                                            // lblManageBussinessDay. reset then replaces the
                                            // record with the next day.
                                            webContext.IrpFunction = "OPEN_BUSINESS_DAY";
                                            model.EntryFuncion = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "OPEN_BUSINESS_DAY") ? AppResources.lblManageBussinessDay : AppResources.lblUpdateBussinessDay;
                                            reset(webContext);
                                        }
                                        else
                                        {
                                            webContext.IrpFunction = "UPDATE_BUSINESS_DAY";
                                            // FM_608 is raised with the upper-cased close label as
                                            // its argument, telling the user the open day must be
                                            // closed first.
                                            _AppErrors.addAppError(ApplicationMessages("FM_608", [AppResources.lblClose.ToUpper()]));
                                        }

                                    }
                                    else
                                    {
                                        if (mvBusinessDayDto.StatusInd == "O")
                                        {
                                            webContext.IrpFunction = "UPDATE_BUSINESS_DAY";
                                            _AppErrors.addAppError(ApplicationMessages("FM_608", [AppResources.lblClose.ToUpper()]));
                                        }
                                        else
                                        {
                                            webContext.IrpFunction = "OPEN_BUSINESS_DAY";
                                            model.EntryFuncion = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "OPEN_BUSINESS_DAY") ? AppResources.lblManageBussinessDay : AppResources.lblUpdateBussinessDay;
                                            reset(webContext);
                                        }
                                        // Recomputed after either branch, so the label follows
                                        // whichever function was just set.
                                        model.EntryFuncion = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "OPEN_BUSINESS_DAY") ? AppResources.lblManageBussinessDay : AppResources.lblUpdateBussinessDay;
                                    }
                                }
                                else if (mvBusinessDayDto.StatusInd == "P")
                                {
                                    webContext.IrpFunction = "OPEN_BUSINESS_DAY";
                                    model.EntryFuncion = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "OPEN_BUSINESS_DAY") ? AppResources.lblManageBussinessDay : AppResources.lblUpdateBussinessDay;
                                    reset(webContext);
                                } 
                                else
                                {
                                    // An open day whose drawers are still open or held: the
                                    // drawers are shown on the page, the function is left as it
                                    // was, and FM_608 is raised with the process label.
                                    List<CashDrawerInqVO> cashDrawerInqVOList1 = new List<CashDrawerInqVO>();
                                    foreach (CashDrawerInqVO cashDr in cashDrawerInqVOList)
                                    {
                                        cashDr.BusDt.ToString("dd/MM/yyyy");
                                        cashDrawerInqVOList1.Add(cashDr);
                                    }
                                    model.cashDrawerInqVOList = cashDrawerInqVOList1;
                                    model.EntryFuncion = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_BUSINESS_DAY") ? AppResources.lblUpdateBussinessDay : AppResources.lblManageBussinessDay;
                                    _AppErrors.addAppError(ApplicationMessages("FM_608", [AppResources.lblProcess.ToUpper()]));
                                }
                            }
                        }

                    }

                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_BUSINESS_DAY"))
            {
                logger.info("doinit(): UPDATE_BUSINESS_DAY");
                // DateTime.MinValue is treated as "no date selected".
                DateTime busDt = Utility.Core.SessionExtensions.Get<DateTime>(session, "busDt");
                if (busDt != DateTime.MinValue)
                {
                    DateTime businessDay = Utility.Core.SessionExtensions.Get<DateTime>(session, "busDt");
                    // Records that this day came from the grid; BusinessDayViewProceed reads this
                    // after the update.
                    model.hfdfromPage = "true";
                    String locId = webContext.LocId;
                    if (locId != "" && businessDay != DateTime.MinValue)
                    {
                        mvBusinessDayDto.LocId = locId;
                        mvBusinessDayDto.BusDt = businessDay;
                        // The first row returned for this location and date becomes the working
                        // record.
                        mvBusinessDayDto = _businessDayQueryService.getBusinessDtoList(locId, businessDay)[0];
                        cashDrawerInqVOList = _cashDrawerQueryService.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, ["O", "H"]);
                        // For open or processing days the open and held drawers are shown. When
                        // there are none, model.cashDrawerInqVOList keeps whatever it held before.
                        if (StringUtil.equalsIgnoreCaseOr(mvBusinessDayDto.StatusInd, ["O", "P"]))
                        {
                            if (cashDrawerInqVOList == null || cashDrawerInqVOList.Count == 0)
                            {

                            }
                            else
                            {
                                List<CashDrawerInqVO> cashDrawerInqVOList1 = new List<CashDrawerInqVO>();
                                foreach (CashDrawerInqVO cashDr in cashDrawerInqVOList)
                                {
                                    cashDr.BusDt.ToString("dd/MM/yyyy");
                                    cashDrawerInqVOList1.Add(cashDr);
                                }
                                model.cashDrawerInqVOList = cashDrawerInqVOList1;

                            }
                        }
                    }
                }
                else
                {
                    // No grid selection, so this looks up the location's days with status O
                    // through fetchBusinessDay.
                    mvBusinessDayDto.LocId = webContext.LocId;
                    if (mvBusinessDayDto.LocId != "")
                    {
                        List<MvBusinessDayDto> businessDayDtoList = _businessDayQueryService.fetchBusinessDay(mvBusinessDayDto.LocId, DateTime.MinValue, ["O"]);
                        // No open day exists, so a new open record is built with the previous
                        // deposit's ending floats (or 0.00) and the current office. IrpFunction
                        // stays UPDATE_BUSINESS_DAY on this path.
                        if (businessDayDtoList.Count == 0)
                        {
                            mvDepositDto = _businessDayQueryService.getPreviousBusinessDayDeposit(mvBusinessDayDto.LocId);
                            mvBusinessDayDto.BusFlAmt = mvDepositDto != null ? mvDepositDto.EndFlAmtCad : 0.00m;
                            mvBusinessDayDto.UsBusFlAmt = mvDepositDto != null ? mvDepositDto.USEndFlAmt : 0.00m;
                            mvBusinessDayDto.OfficeId = webContext.OfficeId;
                            mvBusinessDayDto.StatusInd = "O";
                            cashDrawerInqVOList = new List<CashDrawerInqVO>();
                        }
                        else
                        {
                            // The first open day found becomes the record. The function is set to
                            // UPDATE_BUSINESS_DAY and the page label follows it.
                            mvBusinessDayDto = businessDayDtoList[0];
                            cashDrawerInqVOList = _cashDrawerQueryService.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, ["O", "H"]);
                            mvBusinessDayDto.OfficeId = webContext.OfficeId;
                            if (StringUtil.equalsIgnoreCase(mvBusinessDayDto.StatusInd, "O"))
                            {
                                if (cashDrawerInqVOList == null || cashDrawerInqVOList.Count == 0)
                                {

                                }
                                else
                                {
                                    List<CashDrawerInqVO> cashDrawerInqVOList1 = new List<CashDrawerInqVO>();
                                    foreach (CashDrawerInqVO cashDr in cashDrawerInqVOList)
                                    {
                                        cashDr.BusDt.ToString("dd/MM/yyyy");
                                        cashDrawerInqVOList1.Add(cashDr);
                                    }
                                    model.cashDrawerInqVOList = cashDrawerInqVOList1;
                                }
                            }
                            webContext.IrpFunction = "UPDATE_BUSINESS_DAY";
                            model.EntryFuncion = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_BUSINESS_DAY") ? AppResources.lblUpdateBussinessDay : AppResources.lblManageBussinessDay;
                        }
                    }
                }
            }

            // SetErrors copies what the branches above collected into ModelState and empties
            // _AppErrors.
            if (_AppErrors.size() > 0)
            {
                logger.info("doinit(): _AppErrors: " + Constants.AppUtil.extractString(_AppErrors));
                SetErrors(_AppErrors);
            }
            logger.info("Exiting doinit()");
        }

        /// <summary>
        /// Replaces mvBusinessDayDto with a new open record for webContext's location. The record
        /// gets the location name, the next business date, the office and 0.00 floats, and then
        /// start and end timestamps from the location table. The two timestamp setters run after
        /// BusDt is assigned because both build their values from BusDt.
        /// </summary>
        [NonAction]
        private void reset(WebSessionContext webContext)
        {
            mvBusinessDayDto = new MvBusinessDayDto();
            mvBusinessDayDto.LocId = webContext.LocId;
            mvBusinessDayDto.LocName = _businessDayQueryService.getLocationName(mvBusinessDayDto.LocId);
            mvBusinessDayDto.BusDt = _businessDayQueryService.getNextBusinessDay(webContext.LocId);
            mvBusinessDayDto.StatusInd = "O";
            mvBusinessDayDto.OfficeId = webContext.OfficeId;
            mvBusinessDayDto.BusFlAmt = 0.00m;
            mvBusinessDayDto.UsBusFlAmt = 0.00m;
            mvBusinessDayDto = setStartTimeFromLocationTable(mvBusinessDayDto, webContext.LocId);
            mvBusinessDayDto = setEndTimeFromLocationTable(mvBusinessDayDto, webContext.LocId);
        }
        /// <summary>
        /// Sets EndTs from the close time of the location row returned by getCdLocationGivenLocId
        /// for the current moment. Any exception is logged and rethrown wrapped in a new Exception
        /// that names this method and keeps the original as its inner exception.
        /// </summary>
        [NonAction]
        private MvBusinessDayDto setEndTimeFromLocationTable(MvBusinessDayDto mvBusinessDayDto, String locId)
        {
            try
            {
                logger.info("Entering setEndTimeFromLocationTable()");
                logger.info("setEndTimeFromLocationTable(), mvBusinessDayDto: " + mvBusinessDayDto + " ,locId: " + locId);
                DateTime currentSysDate = DateTime.Now;
                cdLocationDto = _CdLocationQueryService.getCdLocationGivenLocId(locId, currentSysDate);
                if (cdLocationDto != null)
                {
                    // BuNbr 1 places the close time on the following calendar day and 0 on the
                    // business date itself. Without a close time, EndTs stays as reset left it.
                    if (cdLocationDto.BuNbr > -1)
                    {
                        // BuNbr is compared through its string form, so only exactly 1 or 0 match,
                        // and anything else leaves EndTs unchanged. Unlike the 0 case, the 1 case
                        // does not test BusCloseTime against TimeSpan.MinValue.
                        if (StringUtil.equalsIgnoreCase(cdLocationDto.BuNbr + "", "1"))
                        {
                            // The text is DateToString of BusDt plus one day, a space, and the
                            // TimeSpan's text. For a business date D with close time 02:00:00 it
                            // reads as D+1 followed by 02:00:00, and ConvertToDateTime parses that
                            // back into EndTs.
                            String dateString1 = DateToString(mvBusinessDayDto.BusDt.AddDays(1)) + " " + cdLocationDto.BusCloseTime;
                            DateTime dtBusinessDate1 = ConvertToDateTime(dateString1);
                            mvBusinessDayDto.EndTs = dtBusinessDate1;
                        }
                        else if (StringUtil.equalsIgnoreCase(cdLocationDto.BuNbr + "", "0") && cdLocationDto.BusCloseTime != TimeSpan.MinValue)
                        {
                            String dateString = DateToString(mvBusinessDayDto.BusDt) + " " + cdLocationDto.BusCloseTime;
                            mvBusinessDayDto.EndTs = ConvertToDateTime(dateString);
                        }
                        else
                        {
                            String dateString = DateToString(mvBusinessDayDto.BusDt);
                        }
                    }
                }
                logger.info("setEndTimeFromLocationTable(), mvBusinessDayDto.EndTs=" + mvBusinessDayDto.EndTs);
            }
            catch (Exception e)
            {
                logger.info("Exception in setEndTimeFromLocationTable(): " + e);
                throw new Exception("Exception in BusinessDay.setEndTimeFromLocationTable():" + e.Message, e);
            }
            logger.info("Exiting setEndTimeFromLocationTable()");
            return mvBusinessDayDto;
        }

        /// <summary>
        /// Sets StartTs. When the location's start time converts to a real DateTime, StartTs is
        /// that time on BusDt. Otherwise it is the current time when opening or updating, or BusDt
        /// plus the configured default start time under any other function. With no location row,
        /// or a null start time, StartTs is left as it was. Exceptions are logged and rethrown
        /// wrapped, keeping the original as inner exception.
        /// </summary>
        [NonAction]
        private MvBusinessDayDto setStartTimeFromLocationTable(MvBusinessDayDto mvBusinessDayDto, string locId)
        {
            try
            {
                logger.info("Entering setStartTimeFromLocationTable()");
                logger.info("setStartTimeFromLocationTable(), mvBusinessDayDto: " + mvBusinessDayDto + " , locId: " + locId);
                DateTime currentSysDate = DateTime.Now;
                cdLocationDto = _CdLocationQueryService.getCdLocationGivenLocId(locId, currentSysDate);
                if (cdLocationDto != null)
                {
                    if (cdLocationDto.BusStartTime !=null)
                    {
                        // Converting the start time on its own serves as a test: a result of
                        // DateTime.MinValue sends the method to the fallbacks below.
                        if (ConvertToDateTime(cdLocationDto.BusStartTime) != DateTime.MinValue)
                        {
                            String dateString = DateToString(mvBusinessDayDto.BusDt) + " " + cdLocationDto.BusStartTime;
                            DateTime dtBusinessDate = ConvertToDateTime(dateString);
                            mvBusinessDayDto.StartTs = dtBusinessDate;
                        }
                        else
                        {
                            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, ["OPEN_BUSINESS_DAY", "UPDATE_BUSINESS_DAY"]))
                            {
                                mvBusinessDayDto.StartTs = currentSysDate;
                            }
                            else
                            {
                                String dateString = DateToString(mvBusinessDayDto.BusDt) + " " + Constants.UtilSettings.DefaultStartBusinessDayTime;
                                DateTime dtBusinessDate = ConvertToDateTime(dateString);
                                mvBusinessDayDto.StartTs = dtBusinessDate;
                            }
                        }
                    }
                }
                logger.info("setStartTimeFromLocationTable(), mvBusinessDayDto.StartTs=" + mvBusinessDayDto.StartTs);
            }
            catch (Exception e)
            {
                logger.info("Exception in setStartTimeFromLocationTable(): " + e);
                throw new Exception("Exception in BusinessDay.setStartTimeFromLocationTable():" + e.Message, e);
            }
            logger.info("Exiting setStartTimeFromLocationTable()");
            return mvBusinessDayDto;
        }

        /// <summary>
        /// Passes the errors into ModelState through _CoreUtil and then clears the collection that
        /// was passed in. Calling it with _AppErrors therefore empties that field, and later size
        /// checks on it start from zero.
        /// </summary>
        [NonAction]
        private void SetErrors(AppErrors appErrors)
        {
            _CoreUtil.setModelErrors(appErrors, ModelState);
            appErrors.clear();
        }
        /// <summary>
        /// Shows the confirmation window only when the working record is in process ("P") and at
        /// least one drawer for its date and location is still open. Only status O is searched, so
        /// held drawers do not count. cashDrawerInqVOList is replaced as a side effect.
        /// </summary>
        [NonAction]
        private BusinessDayVM enabledConfiormMessage(BusinessDayVM model)
        {
            cashDrawerInqVOList = _cashDrawerQueryService.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, ["O"]);
            if (mvBusinessDayDto.StatusInd == "P"  && cashDrawerInqVOList.Count > 0)
            {
                model.ShowConfirmationWindow = true;
            }
            else
            {
                model.ShowConfirmationWindow = false;
            }
            return model;
        }

        /// <summary>
        /// Copies the working record into the page model. When opening, a missing start time
        /// (DateTime.MinValue) becomes the current time. When updating, BusDt is made read-only and
        /// the floats pass through a two-decimal string; for example 12.345 formats as "12.35" and
        /// converts back to 12.35. In both modes EndTs is copied only when it is set, and OfficeId
        /// on the record is refreshed from webContext.
        /// </summary>
        [NonAction]
        private void BindHeader(ref BusinessDayVM model)
        {
            List<String> _readonlyProps = new List<String>();

            if (webContext.IrpFunction.Equals("OPEN_BUSINESS_DAY"))
            {
                model.LocName = mvBusinessDayDto.LocName;
                mvBusinessDayDto.OfficeId = webContext.OfficeId;
                model.BusDt = mvBusinessDayDto.BusDt;
                model.StatusInd = mvBusinessDayDto.StatusInd;
                if (mvBusinessDayDto.StartTs != DateTime.MinValue)
                {
                    model.StartTs = mvBusinessDayDto.StartTs;
                }
                else
                {
                    model.StartTs = DateTime.Now;
                }
                if (mvBusinessDayDto.EndTs != DateTime.MinValue)
                {
                    model.EndTs = mvBusinessDayDto.EndTs;
                }
                model.UsBusFlAmt = mvBusinessDayDto.UsBusFlAmt;
                model.BusFlAmt = mvBusinessDayDto.BusFlAmt;
            }
            else
            {
                _readonlyProps.Add("BusDt");
                model.LocName = mvBusinessDayDto.LocName;
                mvBusinessDayDto.OfficeId = webContext.OfficeId;
                model.BusDt = mvBusinessDayDto.BusDt;
                model.StatusInd = mvBusinessDayDto.StatusInd;
                model.StartTs = mvBusinessDayDto.StartTs;
                if (mvBusinessDayDto.EndTs != DateTime.MinValue)
                {
                    model.EndTs = mvBusinessDayDto.EndTs;
                }
                model.UsBusFlAmt = ConvertToDecimal(mvBusinessDayDto.UsBusFlAmt.ToString("0.00"));
                model.BusFlAmt = ConvertToDecimal(mvBusinessDayDto.BusFlAmt.ToString("0.00"));
                model.setDisableProp(_readonlyProps);
            }
        }

        [NonAction]
        private void getBusinessDayStatusList(BusinessDayVM model)
        {
            Dictionary<String, String> sbStatusList = getBusinessDayStatusList();

            // Fills the edit model's status dropdown from the three-entry map below.
            model.businessDayStatusList = Constants.AppUtil.getSelectListItemsWithOutCode(sbStatusList, true, "").ToSelectListItems(); 
        }

        private void getBusinessDayStatusList(BusinessDaySearchVM model)
        {
            Dictionary<String, String> sbStatusList = getBusinessDayStatusList();

            // Same dropdown as the overload above, for the search model.
            model.businessDayStatusList = Constants.AppUtil.getSelectListItemsWithOutCode(sbStatusList, true, "").ToSelectListItems();
        }
        /// <summary>
        /// The keys O, P and C are the StatusInd codes tested throughout this class.
        /// </summary>
        private Dictionary<String, String> getBusinessDayStatusList()
        {
            Dictionary<String, String> sbStatusList = new Dictionary<String, String>();
            sbStatusList.Add("O", "OPEN");
            sbStatusList.Add("P", "PROCESS");
            sbStatusList.Add("C", "CLOSE");
            return sbStatusList;
        }

        /// <summary>
        /// Returns validation errors for the posted page without putting them into ModelState. When
        /// a location is set, the timestamps, both floats and the office type are checked, and the
        /// start-before-end check runs only if those pass. updateDtoInfo then copies the model into
        /// mvBusinessDayDto; if its date checks fail, the errors gathered so far are returned.
        /// Otherwise the date is checked against the next possible business day and against
        /// holidays, followed by checks for the current function.
        /// </summary>
        private AppErrors ValidateMvBusinessDayPage(BusinessDayVM model)
        {
            logger.info("Entering ValidateMvBusinessDayPage()");
            AppErrors appError = new AppErrors();
            IBusinessDayQueryService businessDayQueryService = _businessDayQueryService;
            bool unsavedChanges;
            if (webContext.LocId != "")
            {
                appError.addAppErrors(Constants.AppUtil.ValidateDateTime(AppResources.BusinessDayStartTs, DateTimeToString(model.StartTs)));
                if (model.EndTs.HasValue && !(model.EndTs.Equals(DateTime.MinValue)))
                    appError.addAppErrors(Constants.AppUtil.ValidateDateTime(AppResources.BusinessDayEndTs, DateTimeToString(ConvertToDateTime(model.EndTs))));
                appError.addAppErrors(Constants.AppUtil.ValidateDecimal(model.UsBusFlAmt.ToString(), AppResources.UsBusinessDayFlAmt, 9, 2, webContext.UserLanguagePref, 0.00m));
                appError.addAppErrors(Constants.AppUtil.ValidateDecimal(model.BusFlAmt.ToString(), AppResources.UsBusinessDayFlAmt, 9, 2, webContext.UserLanguagePref, 0.00m));

                CdLocationDto locationDto = _CdLocationQueryService.getCdLocationDto(webContext.LocId);
                // A location whose OffType is "D" cannot run this page, and ENTBUS07 is added.
                if (locationDto.OffType.Equals("D"))
                {
                    appError.addAppError(ApplicationMessages("ENTBUS07"));
                }

                // The order check runs only when extractErrors finds nothing so far. A start later
                // than the end gives ENTBUS01; for example, a start of 08:00 and an end of 07:00
                // on the same day fails.
                if (Constants.AppUtil.extractErrors(appError) == null)
                {
                    if (model.EndTs.HasValue && !model.EndTs.Equals(DateTime.MinValue))
                    {
                        appError.addAppErrors(Constants.AppUtil.ValidateDateTime(AppResources.BusinessDayEndTs,
                            DateTimeToString(ConvertToDateTime(model.EndTs))));
                        if (Constants.AppUtil.extractErrors(appError) == null)
                        {
                            if (ConvertToDateTime(model.EndTs) != DateTime.MinValue)
                            {
                                logger.info("ValidateMvBusinessDayPage(): model.EndTs= " + model.EndTs + ", DateTime.MinValue= " + DateTime.MinValue + " , model.StartTs= " + model.StartTs);
                                if ((model.StartTs) > (ConvertToDateTime(model.EndTs)))
                                {
                                    appError.addAppError(ApplicationMessages("ENTBUS01"));
                                }
                            }
                        }
                    }
                }
            }
            // When its own date checks fail, updateDtoInfo has already sent those errors to
            // ModelState. The errors gathered above are returned without the business checks
            // below.
            if (!updateDtoInfo(mvBusinessDayDto, webContext, ref model))
            {
                return appError;
            }
            else
            {
                // Adds the next-possible-date error and the holiday error. The holiday error is
                // the one ValidateBusinessDayOnProcced looks for by its ENTBUS05 text.
                appError.addAppErrors(checkforOpenBusinessDay(ConvertToDateTime(model.BusDt)));
                // Set to true before every service validation call below.
                unsavedChanges = true;


                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "OPEN_BUSINESS_DAY"))
                {
                    logger.info("OPEN_BUSINESS_DAY");
                    // Opening requires status O. Otherwise ENTCASH56 is added, and because an
                    // error was just added the size test passes and the method returns at once.
                    if (!(model.StatusInd == "O"))
                    {
                        appError.addAppError(ApplicationMessages("ENTCASH56"));
                        if (appError.size() > 0)
                        {
                            logger.info("OPEN_BUSINESS_DAY, Error= " + Constants.AppUtil.extractString(appError));
                            return appError;
                        }
                    }

                    if (webContext.LocId != "")
                    {
                        // Any error from checkForOpenStatusForLocation ends validation before the
                        // service-level validation of the record.
                        appError.addAppErrors(businessDayQueryService.checkForOpenStatusForLocation(mvBusinessDayDto.LocId));
                        if (appError.isErrorFound())
                        {
                            logger.info("OPEN_BUSINESS_DAY, checkForOpenStatusForLocation: " + Constants.AppUtil.extractString(appError));
                            return appError;
                        }
                        appError.addAppErrors(businessDayQueryService.validateMvBusinessDayDto(mvBusinessDayDto, webContext.IrpFunction, unsavedChanges,
                            webContext.ToSessionContext()));
                        logger.info("OPEN_BUSINESS_DAY, validateMvBusinessDayDto= " + Constants.AppUtil.extractString(appError));
                    }
                }
                else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_BUSINESS_DAY"))
                {
                    logger.info("UPDATE_BUSINESS_DAY");
                    cdLocationDto = _CdLocationQueryService.getCdLocationGivenLocId(mvBusinessDayDto.LocId, DateTime.Now);
                    appError.addAppErrors(businessDayQueryService.validateMvBusinessDayDto(mvBusinessDayDto, webContext.IrpFunction, unsavedChanges,
                        webContext.ToSessionContext()));
                    logger.info("UPDATE_BUSINESS_DAY, validateMvBusinessDayDto= " + Constants.AppUtil.extractString(appError));
                    // Closing a day is blocked by any drawer still open or held on that date, and
                    // FM_590 names the users. With users open and others held, the first argument
                    // is lblopnedfor plus the joined open ids and the second is a space,
                    // lblAndholdfor and the joined held ids. With only held drawers, the second
                    // argument becomes lblholdfor plus those ids and the first stays empty.
                    if (StringUtil.equalsIgnoreCase(mvBusinessDayDto.StatusInd, "C"))
                    {
                        logger.info("UPDATE_BUSINESS_DAY, Status= CLOSE");
                        cashDrawerInqVOList = _cashDrawerQueryService.searchByLocIdBusDtStatus(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId, ["O","H"]);
                        if (cashDrawerInqVOList.Count > 0)
                        {
                            List<String> listOpenedUserNames = new List<String>();
                            List<String> listHoldUserNames = new List<String>();
                            listOpenedUserNames = cashDrawerInqVOList.Where(p => StringUtil.equalsIgnoreCase(p.DrStat, "O")).Select(p => p.UserId).ToList();
                            listHoldUserNames = cashDrawerInqVOList.Where(p => StringUtil.equalsIgnoreCase(p.DrStat, "H")).Select(p => p.UserId).ToList();

                            String userids = getCommaSeparatedStringFromArray(listOpenedUserNames.ToArray());
                            String hold = getCommaSeparatedStringFromArray(listHoldUserNames.ToArray());
                            if (userids.Trim() != "")
                                userids = AppResources.lblopnedfor + " " + userids;
                            if (userids.Trim() != "" && hold.Trim() != "")
                                hold = " " + AppResources.lblAndholdfor + " " + hold;
                            if (userids.Trim() == "" && hold.Trim() != "")
                                hold = AppResources.lblholdfor + " " + hold;
                            appError.addAppError(ApplicationMessages("FM_590", new[] { userids, hold }));

                        }

                    }
                    else if (StringUtil.equalsIgnoreCase(mvBusinessDayDto.StatusInd, "O"))
                    {
                        logger.info("UPDATE_BUSINESS_DAY, Status= OPEN");
                        List<MvBusinessDayDto> businessDayDtoList = new List<MvBusinessDayDto>();
                        businessDayDtoList = businessDayQueryService.fetchBusinessDay(mvBusinessDayDto.LocId, DateTime.MinValue,
                            [mvBusinessDayDto.StatusInd]);
                        if (businessDayDtoList.Count > 0 && businessDayDtoList[0].BusDt.CompareTo(mvBusinessDayDto.BusDt) != 0)
                        {
                            string[] allBusDt = new string[businessDayDtoList.Count];
                            for (int i = 0; i < businessDayDtoList.Count; i++)
                            {
                                allBusDt[i] = businessDayDtoList[i].BusDt.ToString(Constants.DateFormat);
                            }
                            string busDtList = string.Join(",", allBusDt);
                            String locName = businessDayQueryService.getLocationName(mvBusinessDayDto.LocId);
                            appError.addAppError(ApplicationMessages("FM_573", [busDtList, locName]));
                        }
                    }
                }
                logger.info("Exiting ValidateMvBusinessDayPage() " + Constants.AppUtil.extractString(appError));
                return appError;
            }
        }
        /// <summary>
        /// Runs page validation into _AppErrors and then chooses one of three outcomes: redisplay
        /// the page (with errors or with the confirmation window), prompt for an override, or
        /// continue to BusinessDayProceed. The override prompt appears when overridable errors
        /// exist, or when the business date falls before the start timestamp's date and that date
        /// is today or later.
        /// </summary>
        public ActionResult ValidateBusinessDayOnProcced(IFormCollection incommingFormCollection, BusinessDayVM model)
        {
            logger.info("Entering ValidateBusinessDayOnProcced()");
            ModelState.Clear();
            _AppErrors.addAppErrors(ValidateMvBusinessDayPage(model)); 
            bool isErrorOverridable = true;
            // Taken from the working record, which updateDtoInfo fills from the posted model when
            // its date checks pass.
            var businessDate = mvBusinessDayDto.StartTs.Date;
            var busDt = mvBusinessDayDto.BusDt;
            var currentDate = DateTime.Today;
            // Applies only when exactly one error is present and its message contains ENTBUS05.
            // That error is written to ModelState, and _AppErrors is replaced by an empty
            // collection, so the holiday warning is shown but the checks below see no errors.
            if (_AppErrors != null && _AppErrors.AppError.Length == 1)
            {
                AppErrors errors1 = new();
                AppError? appError1 = _AppErrors.getIrpError().Where(a => a.Message.Contains("ENTBUS05")).FirstOrDefault();
                if(appError1 !=null)
                {
                    errors1.addAppError(appError1);
                    if (errors1 != null)
                    {
                        logger.info("Error found in ValidateBusinessDayOnProcced(): " + Constants.AppUtil.extractString(errors1));
                        _CoreUtil.setModelErrors(errors1, ModelState);
                        _AppErrors = new AppErrors();
                    }
                }  
            }
            // Example: business date D, start timestamp on D+1, today D+1. busDt is before the
            // start date and the start date is not before today, so the override prompt is shown
            // even with no errors. With today at D+2 the start date lies in the past and no prompt
            // appears.
            if (Constants.AppUtil.extractOverridableErrors(_AppErrors) != null || ((busDt.CompareTo(businessDate) < 0) && (!(businessDate.CompareTo(currentDate) < 0))))
            {

                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                // The override result is read from route values under "overrideAuthenticatorVM".
                // When it is authenticated, the overridable errors are attached to it. When it is
                // not, isErrorOverridable turns false and the page is shown again.
                OverrideAuthenticatorVM? overrideAuthenticatorVM = (OverrideAuthenticatorVM?)RouteData.Values["overrideAuthenticatorVM"];
                if (overrideAuthenticatorVM.IsAuthenticated)
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(_AppErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                }
                else
                {
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    isErrorOverridable = false;
                }
            }
            else
            {
                // With no override needed and no errors, enabledConfiormMessage decides whether
                // the confirmation window opens.
                if(Constants.AppUtil.extractErrors(_AppErrors) == null)
                {
                    model = enabledConfiormMessage(model);
                }
            }
            // Errors take priority: they go to ModelState and both the confirmation window and the
            // override prompt are switched off. With only the confirmation window set, the page is
            // returned so the user can confirm.
            if (model.ShowConfirmationWindow || Constants.AppUtil.extractErrors(_AppErrors) != null)
            {
                if (Constants.AppUtil.extractErrors(_AppErrors) != null)
                {
                    SetErrors(_AppErrors);
                    model.setRequiredProps(new List<string> { "LocName", "BusDt", "StatusInd", "StartTs", "UsBusFlAmt", "BusFlAmt" });
                    model.ShowConfirmationWindow = false;
                    isErrorOverridable = false;
                    model.ShowOverrideAuthenticator = false;
                }
                logger.info("Exiting ValidateBusinessDayOnProcced() 1");
                return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDay + ".cshtml", model);
            }
            else if (isErrorOverridable)
            {
                // No errors, no confirmation, and either no override needed or an authenticated
                // override: continue to the confirmation view.
                return BusinessDayProceed(incommingFormCollection, model);
            }
            else
            {
                // The override was not authenticated, so whatever is in _AppErrors goes to
                // ModelState and the edit page is shown again with the prompt model attached.
                SetErrors(_AppErrors);
                logger.info("Exiting ValidateBusinessDayOnProcced() 2");
                return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDay + ".cshtml", model);
            }
        }

        /// <summary>
        /// Copies the posted page into mvBusinessDayDto. When the dates are valid it shows the
        /// BusinessDayView confirmation page; otherwise it returns the edit page. When a location
        /// is set and both posted floats are 0.00, they are replaced on both the record and the
        /// model by the previous deposit's EndFlAmtCad and USEndFlAmt. For example, posted 0.00 and
        /// 0.00 with a deposit ending at 150.00 and 40.00 shows 150.00 and 40.00 on the
        /// confirmation page.
        /// </summary>
        [NonAction]
        private ActionResult BusinessDayProceed(IFormCollection incommingFormCollection, BusinessDayVM model)
        {
            logger.info("Entering BusinessDayProceed()");
            logger.info("Entering BusinessDayProceed(), model= " + model);
            ActionResult actionResult = View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDay + ".cshtml", model);
            IBusinessDayQueryService businessDayQueryService = _businessDayQueryService;
            model.ShowConfirmationWindow = false;
            // Validates the posted dates and overwrites mvBusinessDayDto from the model; false
            // means SetErrors has already shown the date errors.
            bool isUvivalent = updateDtoInfo(mvBusinessDayDto, webContext, ref model);
            getBusinessDayStatusList(model);
            model.EntryFuncion = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_BUSINESS_DAY") ? AppResources.lblUpdateBussinessDay : AppResources.lblManageBussinessDay;
            if (isUvivalent)
            {
                if (webContext.LocId != "")
                {

                    MvDepositDto mvDepositDto = null;
                    decimal Numb1 = 0.0m;
                    // numb2 and numb4 equal the posted floats, since zero is added to each.
                    decimal numb2 = Numb1 + model.BusFlAmt;
                    decimal Numb3 = 0.0m;
                    decimal numb4 = Numb3 + model.UsBusFlAmt;

                    if (numb2.Equals(0.00m) && numb4.Equals(0.00m))
                    {
                        mvDepositDto = businessDayQueryService.getPreviousBusinessDayDeposit(mvBusinessDayDto.LocId);
                        if (mvDepositDto != null)
                        {
                            mvBusinessDayDto.BusFlAmt = ConvertToDecimal(mvDepositDto.EndFlAmtCad);
                            mvBusinessDayDto.UsBusFlAmt = ConvertToDecimal(mvDepositDto.USEndFlAmt);
                            model.BusFlAmt = mvBusinessDayDto.BusFlAmt;
                            model.UsBusFlAmt = mvBusinessDayDto.UsBusFlAmt;
                        }
                        else
                        {
                            // No previous deposit, so the record keeps the 0.00 floats as posted.
                            mvBusinessDayDto.BusFlAmt = numb2;
                            mvBusinessDayDto.UsBusFlAmt = numb4;
                        }
                    }
                    else
                    {
                        mvBusinessDayDto.BusFlAmt = numb2;
                        mvBusinessDayDto.UsBusFlAmt = numb4;
                    }
                }
                logger.info("Exiting BusinessDayProceed() 1");
                return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDayView + ".cshtml", model);
            }
            else
            {
                logger.info("Exiting BusinessDayProceed()" );
                return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDay + ".cshtml", model);//returns to the BusinessDay Page 
            }
        }

        /// <summary>
        /// Validates BusDt, StartTs and, when present, EndTs as dates in Constants.FullDateFormat.
        /// On any error it sends them to ModelState through SetErrors and returns false without
        /// touching the DTO. On success it overwrites the passed DTO, which callers supply as the
        /// mvBusinessDayDto field, with the location from webContext, its name, the date, floats,
        /// times and status. It also stamps LastUpdTs with the current time and LastUpdUserid with
        /// the web user, then returns true.
        /// </summary>
        [NonAction]
        private bool updateDtoInfo(MvBusinessDayDto mvBusinessDayDto, WebSessionContext webContext, ref BusinessDayVM model)
        {
            logger.info("Entering updateDtoInfo()");
            logger.info("updateDtoInfo(): mvBusinessDayDto: " + mvBusinessDayDto);
            AppErrors appErrors = new AppErrors();
            appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblBusinessDate, model.BusDt.ToString(Constants.FullDateFormat)));
            appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.BusinessDayStartTs, model.StartTs.ToString(Constants.FullDateFormat)));
            if (model.EndTs.HasValue && !model.EndTs.Equals(DateTime.MinValue))
            {
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.BusinessDayEndTs, ConvertToDateTime(model.EndTs).ToString(Constants.FullDateFormat)));
            }

            if (appErrors.size() > 0)
            {
                SetErrors(appErrors);
                logger.info("Exiting updateDtoInfo(): false");
                return false;
            }
            IBusinessDayQueryService businessDayQueryService = _businessDayQueryService;
            mvBusinessDayDto.LocId = webContext.LocId;
            mvBusinessDayDto.LocName = businessDayQueryService.getLocationName(mvBusinessDayDto.LocId);
            decimal Numb1 = 0.00m;
            decimal numb2 = Numb1 + model.BusFlAmt;
            decimal numb3 = 0.00m;
            decimal numb4 = numb3 + model.UsBusFlAmt;
            mvBusinessDayDto.BusDt = ConvertToDateTime(model.BusDt);
            mvBusinessDayDto.BusFlAmt = numb2;
            mvBusinessDayDto.UsBusFlAmt = numb4;
            mvBusinessDayDto.EndTs = ConvertToDateTime(model.EndTs);
            mvBusinessDayDto.LastUpdTs = DateTime.Now;
            mvBusinessDayDto.LastUpdUserid = webContext.UserId;
            mvBusinessDayDto.StartTs = ConvertToDateTime(model.StartTs);
            mvBusinessDayDto.StatusInd = model.StatusInd;
            logger.info("Exiting updateDtoInfo(): true");
            return true;
        }

        /// <summary>
        /// Adds ENTBUS04 when the requested date is after the location's next possible business
        /// day. For example, with a next possible date of D+1, a request for D+3 gives ENTBUS04
        /// carrying the D+1 text, while D or D+1 pass. When opening, a holiday match for the
        /// location's week day adds ENTBUS05 as a separately built AppError with a false flag.
        /// </summary>
        [NonAction]
        private AppErrors checkforOpenBusinessDay(DateTime busDt)
        {
            logger.info("Entering checkforOpenBusinessDay()");
            logger.info("checkforOpenBusinessDay() busDt= " + busDt);
            AppErrors errors = new AppErrors();
            CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(webContext.LocId);
            DateTime nextPossibleBusDt = _businessDayQueryService.getnextPossibleBussinessDay(webContext.LocId);

            DateTime busDtNext = ConvertToDateTime(busDt);
            if (nextPossibleBusDt < busDtNext)
            {
                errors.addAppError(ApplicationMessages("ENTBUS04", [DateToString(nextPossibleBusDt)]));
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "OPEN_BUSINESS_DAY"))
            {
                String enteredByUser = "Y";
                // cdLocationDto here is a local fetched by getCdLocationDto and is separate from
                // the field of the same name.
                if (_HolidayQueryService.isHoliday(busDt, cdLocationDto.WeekDay, enteredByUser, "F"))
                {
                    errors.addAppError(new AppError(ApplicationMessages("ENTBUS05").Message, false));
                }
            }
            logger.info("Exiting checkforOpenBusinessDay() " + Constants.AppUtil.extractString(errors));
            return errors;
        }

        /// <summary>
        /// Clears ModelState, removes the session's selected date, and redirects through
        /// ProcessRequest to the search page.
        /// </summary>
        [NonAction]
        private ActionResult BusinessDayBack()
        {
            ModelState.Clear();
            DateTime dt = Utility.Core.SessionExtensions.Get<DateTime>(session, "busDt");
            session.Remove("busDt");
            return RedirectToAction(nameof(ProcessRequest), ControllerName, new
            {
                displayPage = ControllerConstants.DisplayPage.BusinessDaySearch
            });
        }

        /// <summary>
        /// Removes the selected date from the session and leaves through the base class's Quit.
        /// </summary>
        [NonAction]
        private ActionResult BuinessDayQuit()
        {
            DateTime dt = Utility.Core.SessionExtensions.Get<DateTime>(session, "busDt");

            session.Remove("busDt");

            return Quit();
        }
        /// <summary>
        /// Redirects to the edit page through ProcessRequest, dropping everything posted.
        /// </summary>
        [NonAction]
        private ActionResult BusinessDayRefresh(IFormCollection incommingFormCollection, BusinessDayVM model)
        {
            return RedirectToAction(nameof(ProcessRequest), ControllerName, new
            {
                displayPage = ControllerConstants.DisplayPage.BusinessDay
            });
        }


        /// <summary>
        /// Open and held drawers for the posted business date at webContext's location.
        /// </summary>
        private List<CashDrawerInqVO> bindCashInqVoList(BusinessDayVM model)
        {
            return _cashDrawerQueryService.searchByLocIdBusDtStatus(model.BusDt, webContext.LocId, ["O", "H"]);
        }
        /// <summary>
        /// Handles the confirmation page: Proceed saves the day and Back returns to the edit page
        /// with the posted values. A request that is not a postback, and any other button, returns
        /// null.
        /// </summary>
        [NonAction]
        private ActionResult HandleBusinessDayView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleBusinessDayView()");
            BusinessDayVM model = new BusinessDayVM();
            // ModelState is not cleared here, so binding errors stay in it and show on whatever
            // view is returned.
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        {
                            logger.info("HandleBusinessDayView(), Button Clicked= Proceed");
                            actionResult = BusinessDayViewProceed(incommingFormCollection, model);
                            break;
                        }
                    case Buttons.Refresh:
                        {
                            break;
                        }
                    case Buttons.Quit:
                        {
                            break;
                        }
                    case Buttons.Search:
                        {
                            break;
                        }
                    case Buttons.Back:
                        {
                            logger.info("HandleBusinessDayView(), Button Clicked= Back");
                            actionResult = BusinessDayViewBack(incommingFormCollection, model);
                            break;
                        }
                    case Buttons.Print:
                        {
                            break;
                        }
                    case Buttons.ExportPDF:
                        {
                            break;
                        }
                    case Buttons.ExportExcel:
                        {
                            break;
                        }
                    case Buttons.Next:
                        {
                            break;
                        }
                    case Buttons.Previous:
                        {
                            break;
                        }
                    case Buttons.Accept:
                        {
                            break;
                        }
                    case Buttons.Override:
                        {
                            break;
                        }
                    case Buttons.AddProcess:
                        {
                            break;
                        }
                    case Buttons.Confirm:
                        {
                            break;
                        }

                }
            }

            logger.info("Exiting HandleBusinessDayView()");
            return actionResult;
        }
        /// <summary>
        /// Returns to the edit page without losing the posted values. ModelState is cleared, and
        /// the page label, the status list and the open and held drawers for the posted date are
        /// rebuilt. cashDrawerInqVOList is replaced along the way.
        /// </summary>
        [NonAction]
        private ActionResult BusinessDayViewBack(IFormCollection incommingFormCollection, BusinessDayVM model)
        {
            logger.info("Entering BusinessDayViewBack()");
            logger.info("BusinessDayViewBack(), model: " + model);
            ModelState.Clear();
            model.EntryFuncion = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_BUSINESS_DAY") ? AppResources.lblUpdateBussinessDay : AppResources.lblManageBussinessDay;
            getBusinessDayStatusList(model);
            cashDrawerInqVOList = _cashDrawerQueryService.searchByLocIdBusDtStatus(model.BusDt, webContext.LocId, ["O", "H"]);
            model.cashDrawerInqVOList = cashDrawerInqVOList;
            logger.info("Exiting BusinessDayViewBack()");
            return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDay + ".cshtml", model);
        }
        /// <summary>
        /// Saves the confirmed day. It removes the selected date from the session, then copies the
        /// posted model into mvBusinessDayDto. Opening inserts the record; an insert error
        /// redisplays the confirmation page, and success carries FM_570 to GeneralSearch. Updating
        /// first compares the stored status with the posted one to set hdfStatusChanged, then
        /// updates the record, resets the function to opening and redirects by hdfStatusChanged and
        /// hfdfromPage. Any other function returns null.
        /// </summary>
        [NonAction]
        public ActionResult BusinessDayViewProceed(IFormCollection incommingFormCollection, BusinessDayVM model)
        {
            logger.info("Entering BusinessDayViewProceed()");
            logger.info("BusinessDayViewProceed(), model: " + model);
            DateTime dt = Utility.Core.SessionExtensions.Get<DateTime>(session, "busDt");
            session.Remove("busDt");
            // If date validation fails, SetErrors has already pushed the errors to ModelState, and
            // the confirm page is shown again with nothing saved.
            if (!updateDtoInfo(mvBusinessDayDto, webContext, ref model))
            {
                return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDayView + ".cshtml", model);
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "OPEN_BUSINESS_DAY"))
            {
                logger.info("BusinessDayViewProceed(), OPEN_BUSINESS_DAY");
                // Errors returned by insert are added to _AppErrors; any of them send the user
                // back to the confirmation page with those errors.
                _AppErrors.addAppErrors(_businessDayCommandService.insert(mvBusinessDayDto, webContext.ToSessionContext()));
                if (_AppErrors.size() > 0)
                {
                    SetErrors(_AppErrors);
                    return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDayView + ".cshtml", model);
                }
                else
                {
                    // Added to _AppErrors so that it is handed to webContext.AppErrors before the
                    // redirect and can be shown on the next page.
                    _AppErrors.addAppError(ApplicationMessages("FM_570", new[] { mvBusinessDayDto.BusDt.ToString(Constants.DateFormat), mvBusinessDayDto.LocName }));
                }
                webContext.AppErrors.Set(_AppErrors);
                logger.info("Exiting BusinessDayViewProceed() 1");
                return RedirectToAction(nameof(GeneralController.ProcessRequest),
                    GeneralController.ControllerName, new
                    {
                        displayPage = ControllerConstants.DisplayPage.GeneralSearch
                    });
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_BUSINESS_DAY"))
            {
                logger.info("BusinessDayViewProceed(), UPDATE_BUSINESS_DAY");
                List<MvBusinessDayDto> businessDayDtoList = _businessDayQueryService.getBusinessDtoList(mvBusinessDayDto.LocId, mvBusinessDayDto.BusDt);
                if(businessDayDtoList !=null && businessDayDtoList.Count > 0)
                {
                    MvBusinessDayDto businessDayDto = businessDayDtoList[0];
                    // hdfStatusChanged becomes "true" when the stored status differs from the
                    // posted one, for example stored O and posted C. When no stored row is found,
                    // the posted value is kept.
                    if (!StringUtil.equalsIgnoreCase(businessDayDto.StatusInd, mvBusinessDayDto.StatusInd))
                    {
                        model.hdfStatusChanged = "true"; 
                    }
                    else
                    {
                        model.hdfStatusChanged = "false";
                    }
                }
                
                // The floats are copied from the posted model, which carries any deposit floats
                // that BusinessDayProceed filled in.
                mvBusinessDayDto.BusFlAmt = model.BusFlAmt;
                mvBusinessDayDto.UsBusFlAmt = model.UsBusFlAmt;
                _businessDayCommandService.update(mvBusinessDayDto, webContext.ToSessionContext());
                // FM_571 carries the date in Constants.DateFormat and the location name.
                _AppErrors.addAppError(ApplicationMessages("FM_571", new[] { mvBusinessDayDto.BusDt.ToString(Constants.DateFormat), mvBusinessDayDto.LocName }));
                // The next entry to the edit page goes through the opening path of doinit.
                webContext.IrpFunction = "OPEN_BUSINESS_DAY";

                // A status changed on a day that was not picked from the grid returns to the edit
                // page with CurrentData "true", which doinit reads on the opening path. FM_571 is
                // not handed to webContext.AppErrors on this path.
                if (model.hdfStatusChanged == "true" && model.hfdfromPage == "false")
                {
                    webContext.CurrentData = "true";
                    logger.info("Exiting BusinessDayViewProceed() 2");
                    return RedirectToAction(nameof(ProcessRequest), ControllerName, new
                    {
                        displayPage = ControllerConstants.DisplayPage.BusinessDay
                    });
                }

                else if (model.hdfStatusChanged == "false" && model.hfdfromPage == "false")
                {
                    webContext.CurrentData = null;
                    webContext.AppErrors.Set(_AppErrors);
                    logger.info("Exiting BusinessDayViewProceed() 3");
                    return RedirectToAction(nameof(GeneralController.ProcessRequest),
                        GeneralController.ControllerName, new
                        {
                            displayPage = ControllerConstants.DisplayPage.GeneralSearch
                        });
                }
                else if(model.hdfStatusChanged == "false" && model.hfdfromPage == "true")
                {
                    webContext.CurrentData = null;
                    webContext.AppErrors.Set(_AppErrors);
                    logger.info("Exiting BusinessDayViewProceed() 4");
                    return RedirectToAction(nameof(GeneralController.ProcessRequest),
                        GeneralController.ControllerName, new
                        {
                            displayPage = ControllerConstants.DisplayPage.GeneralSearch
                        });
                }
                else if (model.hdfStatusChanged == "true" && model.hfdfromPage == "true")
                {
                    webContext.CurrentData = null;
                    webContext.AppErrors.Set(_AppErrors);
                    logger.info("Exiting BusinessDayViewProceed() 5");
                    return RedirectToAction(nameof(GeneralController.ProcessRequest),
                        GeneralController.ControllerName, new
                        {
                            displayPage = ControllerConstants.DisplayPage.GeneralSearch
                        });
                }
                else
                {
                    webContext.CurrentData = null;
                    webContext.AppErrors.Set(_AppErrors);
                    logger.info("Exiting BusinessDayViewProceed() 6");
                    return RedirectToAction(nameof(ProcessRequest), ControllerName, new
                    {
                        displayPage = ControllerConstants.DisplayPage.BusinessDay
                    });
                }

            }
            else
            {
                logger.info("Exiting BusinessDayViewProceed()" );
                // Neither opening nor updating, so no result is produced.
                return null;
            }
        }

        /// <summary>
        /// Handles the search page. Search runs the query, Refresh reloads the defaults, Quit
        /// leaves, and GridSelect stores the chosen date and opens the edit page. A first visit
        /// loads the defaults, and any other button returns null.
        /// </summary>
        public ActionResult HandleBusinessDaySearch(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleBusinessDaySearch()");
            BusinessDaySearchVM model = new BusinessDaySearchVM();
            TryUpdateModelAsync(model).Wait();
            // Both bounds are cut to their date part before any check, so a time of day posted
            // with them is ignored.
            model.StartTs = model.StartTs.Date;
            model.EndTs = model.EndTs.Date;
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Search:
                        {
                            logger.info("HandleBusinessDaySearch(), Button Clicked= Search");
                            actionResult = BusinessDaySearch(model);
                            break;
                        }
                    case Buttons.Refresh:
                        {
                            logger.info("HandleBusinessDaySearch(), Button Clicked= Refresh");
                            actionResult = BusinessDaySearchLoad();
                            break;
                        }
                    case Buttons.Quit:
                        {
                            logger.info("HandleBusinessDaySearch(), Button Clicked= Quit");
                            actionResult = BuinessDayQuit();
                            break;
                        }
                    case Buttons.Proceed:
                        {
                            break;
                        }
                    case Buttons.Back:
                        {
                            break;
                        }
                    case Buttons.GridSelect:
                        {
                            logger.info("HandleBusinessDaySearch(), Button Clicked= GridSelect");
                            actionResult = BusinessDaySearchGridSelect();
                            break;
                        }
                    case Buttons.Print:
                        {
                            break;
                        }
                    case Buttons.ExportPDF:
                        {
                            break;
                        }
                    case Buttons.ExportExcel:
                        {
                            break;
                        }
                    case Buttons.Next:
                        {
                            break;
                        }
                    case Buttons.Previous:
                        {
                            break;
                        }
                    case Buttons.Accept:
                        {
                            break;
                        }
                    case Buttons.Override:
                        {
                            break;
                        }
                    case Buttons.AddProcess:
                        {
                            break;
                        }
                    case Buttons.Confirm:
                        {
                            break;
                        }

                }
            }
            else
            {
                logger.info("HandleBusinessDaySearch(), IsPostBack=false");
                actionResult = BusinessDaySearchLoad();
            }

            logger.info("Exiting HandleBusinessDaySearch()");
            return actionResult;
        }
        /// <summary>
        /// Builds a clean search page: ModelState is cleared, the status filter is left empty and
        /// StartTs is marked required. The range runs from seven days before today to today; for
        /// example, a today of D gives D-7 through D, both as dates only.
        /// </summary>
        [NonAction]
        private ActionResult BusinessDaySearchLoad()
        {
            logger.info("Entering BusinessDaySearchLoad()");
            ModelState.Clear();
            BusinessDaySearchVM businessDaySearchVm = new BusinessDaySearchVM();
            getBusinessDayStatusList(businessDaySearchVm);
            DateTime from = System.DateTime.Now.AddDays(-7);
            DateTime to = System.DateTime.Now;
            String locName = _businessDayQueryService.getLocationName(webContext.LocId);
            businessDaySearchVm.LocName = locName;
            businessDaySearchVm.StartTs = from.Date;
            businessDaySearchVm.EndTs = to.Date;
            businessDaySearchVm.StatusInd = "";
            businessDaySearchVm.setRequiredProps(new List<String> { "StartTs" });
            logger.info("Exiting BusinessDaySearchLoad()");
            return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDaySearch + ".cshtml", businessDaySearchVm);
        }
        /// <summary>
        /// Searches in three stages, each returning the search view with its errors through
        /// SetErrors: the date format checks, then the range check by valiidateSearch, then
        /// fetchBusinessDayforRange for the location, range and selected status. An empty result
        /// adds CO_20. Otherwise the rows become the model's list for the grid.
        /// </summary>
        [NonAction]
        private ActionResult BusinessDaySearch(BusinessDaySearchVM model)
        {
            logger.info("Entering BusinessDaySearch()");
            getBusinessDayStatusList(model);
            _AppErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblBusinessDayStartDate, model.StartTs.ToString(Constants.FullDateFormat)));
            // The end date is checked only when it is not DateTime.MinValue.
            if (model.EndTs !=null  && !model.EndTs.Equals(DateTime.MinValue)) _AppErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblBusinessDayEndDate, model.EndTs.ToString(Constants.FullDateFormat)));
            if (_AppErrors.size() > 0)
            {
                SetErrors(_AppErrors);
                logger.info("Exiting BusinessDaySearch() 1" + Constants.AppUtil.extractString(_AppErrors));
                return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDaySearch + ".cshtml", model);
            }
            DateTime from = model.StartTs;
            DateTime to = model.EndTs;
            AppErrors errorsInRange = _businessDayQueryService.valiidateSearch(from.Date, to.Date);
            _AppErrors.addAppErrors(errorsInRange);
            if (_AppErrors.size() > 0)
            {
                SetErrors(_AppErrors);
                logger.info("Exiting BusinessDaySearch() 2" + Constants.AppUtil.extractString(_AppErrors));
                return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDaySearch + ".cshtml", model);
            }
            List<MvBusinessDayDto> businessDayDtoList = _businessDayQueryService.fetchBusinessDayforRange(webContext.LocId, from.Date, to.Date, model.StatusInd);
            if (businessDayDtoList == null || businessDayDtoList.Count == 0)
            {
                // No days matched, so CO_20 is shown on the search page.
                _AppErrors.addAppError(ApplicationMessages("CO_20"));
                if (_AppErrors.size() > 0)
                {
                    SetErrors(_AppErrors);
                    logger.info("Exiting BusinessDaySearch() 3" + Constants.AppUtil.extractString(_AppErrors));
                    return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDaySearch + ".cshtml", model);
                }
            }
            else
            {
                List<MvBusinessDayDto> mvBusinessDayDtoList = new List<MvBusinessDayDto>();
                foreach (MvBusinessDayDto b in businessDayDtoList)
                {
                    b.BusDt.ToString("dd/MM/yyyy");
                    mvBusinessDayDtoList.Add(b);
                }
                // The grid rows are the fetched records in the order fetchBusinessDayforRange
                // returned them.
                model.mvBusinessDayDtoList = mvBusinessDayDtoList;
            }
            logger.info("Exiting BusinessDaySearch()" );
            return View("~/Views/Payment/" + ControllerConstants.DisplayPage.BusinessDaySearch + ".cshtml", model);
        }
        /// <summary>
        /// Stores the grid's posted argument (the form field grid_argument) as a string under the
        /// session key "busDt", then redirects to the edit page. doinit reads that key back as a
        /// DateTime on the update path, and Back, Quit and BusinessDayViewProceed remove it.
        /// </summary>
        [NonAction]
        private ActionResult BusinessDaySearchGridSelect()
        {
            logger.info("Entering BusinessDaySearchGridSelect()");
            Utility.Core.SessionExtensions.Set<string>(session, "busDt", Request.Form["grid_argument"].ToString());
            logger.info("Exiting BusinessDaySearchGridSelect()");
            return RedirectToAction(nameof(ProcessRequest), ControllerName, new
            {
                displayPage = ControllerConstants.DisplayPage.BusinessDay
            });
        }

    }
} 
#nullable disable
