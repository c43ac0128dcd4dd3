/*
 * Runs the work-in-progress lookup screen. The screen binds a search form for account, fleet,
 * expiration and supplement, lists matching supplements in a server-paged grid, and takes the user
 * on once a single supplement is chosen. A supplement can be chosen as the only search hit, from
 * the grid, or by a forward whose keys are held in webContext. ProcessRequest hands off to
 * HandleWIP, which dispatches by the posted button. Every selection path meets in goToPage, which
 * runs status, role, invoice, address and override checks, asks goToModule for the next
 * controller, and redirects there. getGvWIPList feeds the grid through the same
 * getSupplementsForGrid search. State passes between steps through webContext (keys, IrpFunction,
 * queued AppErrors, internal/external flag) and ModelState.
 */
using IRPMvc.Core.ActionFilters;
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
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Options;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.WIP;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Linq.Expressions;
using Utility.Standard.Dto.IFTA;
using IRPUICOutbound.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Controller for the WIP display page. It keeps no per-request state of its own beyond the
    /// injected services; everything a later step needs is written into webContext or the view
    /// model.
    /// </summary>
    public class WIPController : BaseController
    {
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        private readonly MT_Status_Check _MT_Status_Check;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IWorkInProgressQueryService _iWorkInProgressQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly ServiceUtil _serviceUtil;
        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IMcsSessionActivityQueryService _iMcsSessionActivityQueryService;
        private readonly ICoreUtil _CoreUtil;
        AppErrors appErrors = new AppErrors();
        /// <summary>
        /// Receives its services through dependency injection. The view, hosting and
        /// session-activity plumbing goes to the base class, and the query and command services
        /// used below are kept in fields.
        /// </summary>
        public WIPController(WebUserUtilityIRP webUserUtilityIRP,MT_Status_Check MT_Status_Check, IAccountQueryService iAccountQueryService, ISupplementQueryService iSupplementQueryService, IWorkInProgressQueryService iWorkInProgressQueryService, IFleetQueryService iFleetQueryService, ICustomerQueryService iCustomerQueryService, IIFTAQueryServices iIFTAQueryServices, ServiceUtil serviceUtil, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ICodeTableQueryService iCodeTableQueryService,IEntInvoiceQueryService iEntInvoiceQueryService, IMcsSessionActivityQueryService iMcsSessionActivityQueryService,IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment) :base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _serviceUtil = serviceUtil;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iCustomerQueryService = iCustomerQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iWorkInProgressQueryService = iWorkInProgressQueryService;
            _MT_Status_Check = MT_Status_Check;
            _webUserUtilityIRP = webUserUtilityIRP;
            _iAccountQueryService = iAccountQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            _iMcsSessionActivityQueryService = iMcsSessionActivityQueryService;
            _CoreUtil = coreUtil;            
        }
        /// <summary>
        /// Gives the controller's route name, which by the ASP.NET Core convention is the class
        /// name without its "Controller" suffix.
        /// </summary>
        public static string ControllerName()
        {
            return "WIP";
        }

        /// <summary>
        /// Single routed entry point for this controller. Only DisplayPage.WIP is handled; any
        /// other display page value leaves the result null.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.WIP:
                    result = HandleWIP(incommingFormCollection);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Builds a fresh WIPVM from the posted values. On postback it dispatches on
        /// form_button_Name; on a first load it goes to WIP(), which may forward straight to a
        /// supplement. BACK and any unlisted button leave the result null, and that null is still
        /// handed to the post-processing step.
        /// </summary>
        [NonAction]
        public ActionResult HandleWIP(IFormCollection incommingFormCollection)
        {
            WIPVM mdlWip = new WIPVM();
            ActionResult result = null;
            // The action is synchronous, so the async model binding is waited on here. Binding
            // failures land in ModelState, which WIP_btnProceed checks through IsValid before
            // doing any work.
            TryUpdateModelAsync(mdlWip).GetAwaiter().GetResult();
            if (IsPostBack)
            {
                switch (mdlWip.form_button_Name)
                {
                    case Buttons.PROCEED:
                        result = WIP_btnProceed(mdlWip, incommingFormCollection);
                        break;
                    case Buttons.REFRESH:
                        result = WIP_btnRefresh();
                        break;
                    case Buttons.QUIT:
                        // Queued messages in webContext are dropped before quitting so they do not
                        // show up on whatever page the user reaches next.
                        webContext.AppErrors.Clear();
                        result = WIP_btnQuit();
                        break;
                    case Buttons.BACK:                        
                        break;                    
                    case Buttons.GRID_SELECT:
                        result = WIP_GridSelect(mdlWip);
                        break;
                }
            }
            else
            {
                result = WIP(mdlWip);
            }
            // Runs after every branch, including a null result. The model name passed in is read
            // off whichever view or redirect the branch returned.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            return result;            
        }

        /// <summary>
        /// Handles the Proceed button: validates the search keys, runs the supplement search, and
        /// either jumps to the only matching supplement or shows the grid. Any validation error
        /// hides the grid and re-renders the WIP view with the messages set in ModelState.
        /// </summary>
        [NonAction]
        public ActionResult WIP_btnProceed(WIPVM mdlWip, IFormCollection incommingFormCollection)
        {
            logger.debug("Starting WIP_btnProceed()");
            // When binding failed, every check below is skipped and the view is rendered with the
            // existing ModelState errors.
            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                // External users are first checked against the service provider rules and the
                // account's contact-supervisor flag. Any error stops processing here with the grid
                // hidden.
                if (!webContext.IsInternal)
                {
                    // Empty account, fleet or year fields are passed as 0 for the service provider
                    // check, unlike the -1 used for the search below.
                    appErrors = _webUserUtilityIRP.checkForServiceProvider(mdlWip.AccountNo != null ? Convert.ToInt32(mdlWip.AccountNo) : 0, mdlWip.FleetNo != null ? Convert.ToInt16(mdlWip.FleetNo) : (short)0, mdlWip.FleetExpYear != null ? Convert.ToInt16(mdlWip.FleetExpYear) : (short)0, sessionContext);
                    AccountDto accountDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(mdlWip.AccountNo));
                    // An account whose ContactSupervisorF is "Y" (any case) gets GEN1179 and
                    // cannot be listed.
                    if (accountDto != null && StringUtil.equalsIgnoreCaseOr("Y", accountDto.ContactSupervisorF))
                    {
                        mdlWip.isDisplayWIPGrid = false;
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1179)));
                    }
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        mdlWip.isDisplayWIPGrid = false;
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        return View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
                    }
                    else
                    {
                        mdlWip.isDisplayWIPGrid = true;
                    }
                }
                // Search defaults: a null key becomes -1, meaning "not supplied". The search
                // starts on the first page, sorted by ACCOUNT_NBR ascending, and totalCount stays
                // -1 until the search fills it in.
                DataSet supplementDataSet = null;
                int accountNo = mdlWip.AccountNo ?? -1;
                short fleetNo = mdlWip.FleetNo ?? -1;
                short fleetExpYear = mdlWip.FleetExpYear ?? -1;
                short fleetExpMonth = mdlWip.FleetExpMonth ?? -1;
                short supplementNo = mdlWip.SupplementNo ?? -1;
                SupplementDto[] supplementDtos = null;
                int currentIndex = 1;
                string sortExpression = "ACCOUNT_NBR";
                SortDirection sortDirection = SortDirection.ASCENDING;
                int totalCount = -1;

                // Only an explicit 0 is rejected here, with a message giving the 1 to 999999999
                // range. A blank account is -1 and passes this check.
                if (accountNo == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblAccountNo, "1",
                    "999999999"));
                }

                // An explicit fleet number of 0 is rejected against the 1 to 999 range.
                if (fleetNo == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblFleetNo, "1", "999"));
                }

                // The expiration year is range-checked only when it was supplied, and the bounds
                // come from the MinYear and MaxYear settings.
                if (fleetExpYear != -1)
                {
                    if (fleetExpYear < StringUtil.ConvertToShort(Constants.UtilSettings.MinYear) ||
                    fleetExpYear > StringUtil.ConvertToShort(Constants.UtilSettings.MaxYear))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblFleetExpirationYear, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear));
                    }
                }

                // A supplied month outside 1 to 12 is rejected; for example 13 adds the GEN05
                // message for the month field.
                if (fleetExpMonth != -1)
                {
                    if (fleetExpMonth < 1 || fleetExpMonth > 12)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblFleetExpirationMonth, "1", "12"));
                    }
                }

                // This account check runs for internal users as well, using the search account
                // number, which is -1 when none was entered.
                AccountDto accountDto2 = _iAccountQueryService.fetchAccount(Convert.ToInt64(accountNo));
                if (accountDto2 != null && StringUtil.equalsIgnoreCase(accountDto2.ContactSupervisorF, "Y"))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1179));
                }

                // The search runs only when none of the checks above produced an error.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    mdlWip.isDisplayWIPGrid = true;
                    // getSupplementsForGrid sets totalCount by reference. When its prefilter finds
                    // nothing, it returns null and leaves totalCount at -1 rather than 0.
                    supplementDataSet = getSupplementsForGrid(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, ref supplementDtos, currentIndex, sortExpression, sortDirection, ref totalCount);
                    // Nothing found: external users get GEN1449 when the
                    // AllowExternalUserInvoicedTransactions setting is NO. Otherwise they get a
                    // second search that passes true as its last argument and a block size of 0.
                    // Internal users only see any errors already gathered.
                    if (totalCount == 0)
                    {
                        if (!webContext.IsInternal)
                        {
                            int blockSize = 0;
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowExternalUserInvoicedTransactions, Constants.NO))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1449));
                            }
                            else
                            {
                                supplementDataSet = _iWorkInProgressQueryService.searchSupplementForWIPWEBP(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, currentIndex, sortExpression, sortDirection, blockSize, ref totalCount, true);
                            }
                        }
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                    else if (totalCount != 0)
                    {
                        // Exactly one hit: the keys and status are read from the first row of the
                        // first table, and the user goes straight to that supplement without
                        // seeing the grid.
                        if (totalCount == 1)
                        {
                            int accountNbr = StringUtil.ConvertToInt(supplementDataSet.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString());
                            short fltNbr = StringUtil.ConvertToShort(supplementDataSet.Tables[0].Rows[0]["FL_NBR"].ToString());
                            short fltExpCcYy = StringUtil.ConvertToShort(supplementDataSet.Tables[0].Rows[0]["FL_EXP_CCYY"].ToString());
                            short fltExpMm = StringUtil.ConvertToShort(supplementDataSet.Tables[0].Rows[0]["FL_EXP_MM"].ToString());
                            short supNbr = StringUtil.ConvertToShort(supplementDataSet.Tables[0].Rows[0]["SUP_NBR"].ToString());
                            string Status = supplementDataSet.Tables[0].Rows[0]["SUP_STAT_IND"].ToString();
                            return goToPage(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, Status, mdlWip);
                        }
                        else
                        {
                            // More than one hit (or -1 when the prefilter found nothing) shows the
                            // grid. With the IFTA application present, an IFTA account in
                            // receivership adds IFTAACC52, but the grid still stays visible.
                            mdlWip.isDisplayWIPGrid = true;
                            if (Constants.IsIFTAAppPresent)
                            {
                                IfClientDto iftaClientDto = _iIFTAQueryServices.getCANAccount(accountNo);
                                if (iftaClientDto != null)
                                {
                                    if (iftaClientDto.AcStatusInd == IFTAConstants.Receivership)
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("IFTAACC52"));
                                        _CoreUtil.setModelErrors(appErrors, ModelState);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Validation errors hide the grid, and the messages are copied into ModelState
                    // for the view.
                    mdlWip.isDisplayWIPGrid = false;
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            logger.debug("Ending WIP_btnProceed()");
            return View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
        }

        /// <summary>
        /// Resets the screen with an empty model and cleared ModelState. WIP() still forwards to a
        /// supplement if IrpFunction holds one of the forwarding values.
        /// </summary>
        [NonAction]
        public ActionResult WIP_btnRefresh()
        {
            WIPVM mdlWip = new WIPVM();
            mdlWip.isDisplayWIPGrid = false;
            ModelState.Clear();
            return WIP(mdlWip);
        }

        /// <summary>
        /// Leaves the screen through the base Quit handling.
        /// </summary>
        [NonAction]
        public ActionResult WIP_btnQuit()
        {
            return Quit();
        }

        /// <summary>
        /// Shows the WIP screen with AccountNo marked as required. When the user arrives through
        /// one of the two forwarding functions, it skips the search and sends the supplement keys
        /// held in webContext straight to goToPage.
        /// </summary>
        [NonAction]
        public ActionResult WIP(WIPVM mdlWip)
        {
            ModelState.Clear();
            List<string> requiredProps = new List<string>();
            requiredProps.Add(RequiredValidationSchema.WIP.AccountNo);            
            mdlWip.setRequiredProps(requiredProps);
            ActionResult result = null;
            // The comparison ignores case and accepts either the dashboard forward or the WEB_WIP
            // function.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, IrpFunctions.FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD, IrpFunctions.WEB_WIP))
            {
                int accountNo = webContext.AccountNumber;
                short supNbr = webContext.SupplementNbr;
                // The dashboard forward takes the fleet number, year and month from the
                // FleetNumber/FleetExp* fields; WEB_WIP takes them from the Ext* fields instead.
                short fleetNo = StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD) ? webContext.FleetNumber : webContext.ExtFleetNumber;
                short fleetExpYear = StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD) ? webContext.FleetExpCcYy : webContext.ExtFleetExpCcYy;
                short fleetExpMonth = StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD) ? webContext.FleetExpMm : webContext.ExtFleetExpMm;
                string suppStatus = webContext.SupplementStatus;

                mdlWip.AccountNo = accountNo;
                mdlWip.FleetNo = fleetNo;
                mdlWip.FleetExpYear = fleetExpYear;
                mdlWip.FleetExpMonth = fleetExpMonth;
                mdlWip.SupplementNo = supNbr;
                mdlWip.SupplementStatus = suppStatus;

                // IrpFunction is reset before leaving, so a later Refresh or first load does not
                // match the forwarding values and forward again. As a result, goToPage does not
                // treat the visit as an audit payment.
                webContext.IrpFunction = IrpFunctions.WIP;

                result = goToPage(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supNbr, suppStatus, mdlWip);
            }
            else
            {                
                result = View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
            }
            return result;
        }

        /// <summary>
        /// Two-step search. getSupplementsFor first checks that any supplements exist, and only
        /// then is the paged DataSet search run. Under AUDIT_PAYMENT the prefilter is limited to
        /// AUD, EOD and EOU types in the in-pay status. When nothing matches, the method returns
        /// null and leaves totalCount untouched.
        /// </summary>
        public DataSet getSupplementsForGrid(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short supplementNo, ref SupplementDto[] supplementDtos, int currentIndex, string sortingText, SortDirection sortDirection, ref int totalCount)
        {
            DataSet searchSupplementForWIPDataSet = null;
            // The page size comes from the BLOCK_SIZE setting. currentIndex is a page number;
            // getGvWIPList passes the page computed from the grid's start offset.
            int blockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.AUDIT_PAYMENT))
            {
                supplementDtos = _iWorkInProgressQueryService.getSupplementsFor(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, new string[] { IRPCodes.AUD, IRPCodes.EOD, IRPCodes.EOU }, new string[] { IRPCodes.SUPP_STATUS_IN_PAY });
            }
            else
            {
                supplementDtos = _iWorkInProgressQueryService.getSupplementsFor(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, new string[] { }, new string[] { });
            }
            // An empty prefilter result skips the paged query entirely.
            if (supplementDtos.Length != 0)
            {
                // External users use the WEBP search with its last flag set to false, and the type
                // and status filters are not applied.
                if (!webContext.IsInternal)
                {
                    searchSupplementForWIPDataSet = _iWorkInProgressQueryService.searchSupplementForWIPWEBP(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, currentIndex, sortingText, sortDirection, blockSize, ref totalCount, false);
                }
                else
                {
                    // Internal audit-payment searches narrow the type filter to AUD only, stricter
                    // than the AUD/EOD/EOU prefilter, and keep the in-pay status filter.
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IrpFunctions.AUDIT_PAYMENT))
                    {
                        searchSupplementForWIPDataSet = _iWorkInProgressQueryService.searchSupplementForWIP(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, new string[] { IRPCodes.AUD }, new string[] { IRPCodes.SUPP_STATUS_IN_PAY }, currentIndex, sortingText, sortDirection, blockSize, ref totalCount);
                    }
                    else
                    {
                        searchSupplementForWIPDataSet = _iWorkInProgressQueryService.searchSupplementForWIP(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, new string[] { }, new string[] { }, currentIndex, sortingText, sortDirection, blockSize, ref totalCount);
                    }
                }
            }
            return searchSupplementForWIPDataSet;
        }

        /// <summary>
        /// Runs every check for one chosen supplement and decides whether to stay on WIP or
        /// redirect. Errors that block the move are rendered into ModelState on the WIP view.
        /// Messages that do not block are queued in webContext.AppErrors, or set as IrpMessage, for
        /// the next page. The next controller comes from goToModule.
        /// </summary>
        public ActionResult goToPage(int accountNbr, short fleetNbr, short fleetExpYY, short fleetExpMm, short supNbr, string Status, WIPVM mdlWip)
        {
            mdlWip.isDisplayWIPGrid = true;
            // This session context is taken before the keys are written into webContext below, so
            // it reflects the state on entry.
            SessionContext sessionContext = webContext.ToSessionContext();
            FleetDto fleetDto = _iFleetQueryService.getFleet(accountNbr, fleetNbr, fleetExpYY, fleetExpMm);
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNbr, fleetNbr, fleetExpYY, fleetExpMm, supNbr);
            AccountDto accDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(accountNbr));

            AppErrors appErrors = new AppErrors();
            if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED) || StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
            {
                webContext.IsTrailerFleet = true;
            }
            else
            {
                webContext.IsTrailerFleet = false;
            }
            // The intrastate flag is read later by goToModule and by the mileage error-correction
            // routing, so it must be set before goToModule runs.
            if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                webContext.IsIntrastateFleet = true;
            }
            else
            {
                webContext.IsIntrastateFleet = false;
            }
            List<string> mismatchedParameters = new List<string>();

            // The customer record is looked up by the account's CAN and is compared with the fleet
            // below.
            EntClientDto entClient = _iCustomerQueryService.getEntClientDtoByCan(accDto.Can);

            bool vinFlag = true;
            // IsCommonCustomerAllowed picks which comparison runs. Both fill mismatchedParameters;
            // on a mismatch the names are joined with ", " into IRPFLT143, so two mismatched
            // fields give "first, second".
            if (Constants.IsCommonCustomerAllowed)
            {

                vinFlag = _iSupplementQueryService.compareInfoWithCMVSClient(entClient.can, fleetDto, ref mismatchedParameters, sessionContext);
            }
            else
            {
                vinFlag = _iSupplementQueryService.compareInfoWithClient(entClient, fleetDto, ref mismatchedParameters);
            }

            // The mismatch and NSF findings go to webContext.AppErrors, not the local list. They
            // surface only in the webContext check after goToModule, unless the inactive-account
            // branch clears them first.
            if (!vinFlag)

                webContext.AppErrors.AddAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT143), StringUtil.join(mismatchedParameters.ToArray(), ", "))));

            webContext.AppErrors.AddAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(entClient));
            // Stays true unless an override was required and not authenticated. When false, the
            // supplement is not opened and the user stays on WIP.
            bool isSupplementCreationIndicator = true;
            // The keys are stored in webContext so that the session context goToModule builds from
            // webContext points at this supplement.
            webContext.AccountNumber = accountNbr;
            webContext.FleetExpCcYy = fleetExpYY;
            webContext.FleetExpMm = fleetExpMm;
            webContext.FleetNumber = fleetNbr;
            webContext.SupplementNbr = supNbr;


            MT_Status_Check MT_Status_Chk = _MT_Status_Check;
            if (accDto != null)
            {
                // Any status other than ACTIVE_CD blocks: "I" is reported as Inactive and every
                // other code as Locked in GEN1269. The queued webContext messages are cleared, and
                // the WIP view is returned at once.
                if (accDto.AcStatusInd != Constants.ACTIVE_CD)
                {
                    string statusCDInWords = "";
                    if (accDto.AcStatusInd.Equals("I")) statusCDInWords = "Inactive";
                    else statusCDInWords = "Locked";
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1269, statusCDInWords));
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        webContext.AppErrors.Clear();
                        return View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
                    }
                }
            }

            // The status check code depends on the supplement state and type: state "I" uses IPAY;
            // state "O" uses IAUD for AUD, IERC for EOD/EOU and ISUP otherwise. These replace the
            // local list rather than adding to it. Any other state leaves the list empty.
            if (supplementDto.SuppStateInd == "I")
            {
                appErrors = MT_Status_Chk.getStatusForIRP(sessionContext, "IPAY");
            }
            else if (supplementDto.SuppStateInd == "O")
            {
                if (supplementDto.SuppTypeInd == "AUD")
                {
                    appErrors = MT_Status_Chk.getStatusForIRP(sessionContext, "IAUD");
                }
                else if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "EOD", "EOU"))
                {
                    appErrors = MT_Status_Chk.getStatusForIRP(sessionContext, "IERC");
                }
                else
                {
                    appErrors = MT_Status_Chk.getStatusForIRP(sessionContext, "ISUP");

                }
            }
            // External users may not open trailer fleets. GEN1444 names the fleet type using its
            // code table description in the user's language.
            if (!webContext.IsInternal)
            {
                if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1444, _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref)));

                }
            }
            // Receives from validateWIP, by reference, the errors that can be overridden; these
            // are shown in the override authenticator below.
            AppErrors appErrors1 = new AppErrors();
            // validateWIP runs only when no blocking error was found so far, and its result
            // replaces the list. Copying the session context back keeps any changes validateWIP
            // made to it.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                appErrors = _iWorkInProgressQueryService.validateWIP(accountNbr, fleetNbr, fleetExpYY, fleetExpMm, supNbr, Status, sessionContext, ref appErrors1);
                webContext.FromSessionContextVO(sessionContext);
            }

            if (supplementDto != null)
            {
                // Role lists come from comma-separated settings; for example "A,B" gives two role
                // names compared case-insensitively with webContext.Role.
                string[] collectionRole = Constants.UtilSettings.CollectionRoles.Split(',');
                string[] auditRole = Constants.UtilSettings.AuditRoles.Split(',');
                string[] adminRoles = Constants.UtilSettings.AdminRoles.Split(',');

                // Admin users skip the audit role checks.
                if (adminRoles.Length != 0 && !StringUtil.equalsIgnoreCaseOr(webContext.Role, adminRoles))
                {
                    // For AUD supplements, users in neither the collection nor the audit roles get
                    // GEN5005. Collection-role users also get IRPAUDIT16 when the supplement is in
                    // the open state.
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        if ((collectionRole.Length != 0 && auditRole.Length != 0) && (!StringUtil.equalsIgnoreCaseOr(webContext.Role, collectionRole)) && (!StringUtil.equalsIgnoreCaseOr(webContext.Role, auditRole)))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5005));
                        }
                        if (StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, IRPCodes.SUPP_OPEN_STATE) && StringUtil.equalsIgnoreCaseOr(webContext.Role, collectionRole))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("IRPAUDIT16"));
                        }
                    }
                }

                EntInvoiceDto entInvoiceDto = null;
                // A supplement in the input state whose invoice is already posted gets IRPPAY47.
                // The invoice status is trimmed before it is compared.
                int invoiceNo = supplementDto.getInvoiceNbrInd();
                entInvoiceDto = this._iEntInvoiceQueryService.fetchInvDtls(invoiceNo);

                if (entInvoiceDto != null)
                {
                    if (supplementDto.getSuppStateInd().Equals(IRPCodes.SUPP_INPUT_STATE) && entInvoiceDto.getInvoiceStatus().Trim().Equals(Constants.INVOICE_STATUS_POSTED))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY47));
                    }
                }
            }

            // The power-of-attorney expiry check applies only outside the JURISDICTION_BASE_ID
            // base jurisdiction and only when a service provider CAN is set. A date before today
            // adds GEN1388, and DateTime.MinValue counts as no date.
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION_BASE_ID))
            {
                if (webContext.SrvcProviderCan != 0)
                {
                    if (fleetDto.PoaExpDt != DateTime.MinValue && fleetDto.PoaExpDt < DateTime.Today)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1388));
                    }
                }
            }
            // The non-deliverable address check runs for either of the two listed base
            // jurisdictions.
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION_BASE_ID, Constants.JURISDICTION_BASE_CT))
            {
                appErrors.addAppErrors(_iSupplementQueryService.CheckforNonDeliverableAddress(fleetDto));
            }

            // When overridable errors exist, the override authenticator is shown, and its state is
            // read from RouteData when it has been supplied there.
            if (Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
                mdlWip.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                mdlWip.ShowOverrideAuthenticator = true;
                OverrideAuthenticatorVM data = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"] == null ? new OverrideAuthenticatorVM() : (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];

                if (data != null)
                {
                    // Authenticated: only the hard errors and informational messages are kept,
                    // which drops the overridable ones, so processing continues toward the
                    // redirect.
                    if (data.IsAuthenticated)
                    {
                        data.Errors = Constants.AppUtil.extractOverridableErrors(appErrors1);
                        mdlWip.overrideAuthenticatorVM = data;
                        isSupplementCreationIndicator = true;
                        AppErrors myappError = new AppErrors();
                        myappError.addAppErrors(Constants.AppUtil.extractErrors(appErrors));
                        myappError.addAppErrors(Constants.AppUtil.extractMessages(appErrors));
                        appErrors = myappError;
                    }
                    else
                    {
                        // Not authenticated: the overridable errors from validateWIP are added and
                        // the supplement is not opened.
                        data.Errors = Constants.AppUtil.extractOverridableErrors(appErrors1);
                        mdlWip.overrideAuthenticatorVM = data;
                        isSupplementCreationIndicator = false;
                        appErrors.addAppErrors(appErrors1);
                    }
                }
            }

            // If a hard error remains, the user stays on WIP. Otherwise messages are queued in
            // webContext for the next page, or, failing those, the extracted string becomes
            // IrpMessage.
            if (isSupplementCreationIndicator)
            {
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
                }
                else if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    webContext.AppErrors.AddAppErrors(appErrors);
                }
                else if (Constants.AppUtil.extractString(appErrors) != null)
                {
                    AppErrors all_Messages = new AppErrors();
                    all_Messages.addAppError(new AppError(String.Format(Constants.AppUtil.extractString(appErrors))));
                    webContext.IrpMessage = Constants.AppUtil.extractString(all_Messages);
                }
            }
            else
            {
                // Re-renders with the chosen keys restored and the grid shown, so the user can
                // complete the override authenticator.
                _CoreUtil.setModelErrors(appErrors, ModelState);

                mdlWip.AccountNo = accountNbr;
                mdlWip.FleetNo = fleetNbr;
                mdlWip.FleetExpYear = fleetExpYY;
                mdlWip.FleetExpMonth = fleetExpMm;
                mdlWip.SupplementNo = supNbr;
                mdlWip.isDisplayWIPGrid = true;
                return View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
            }


            // goToModule finds the next controller and route values. It is treated as an audit
            // payment only when IrpFunction is exactly AUDIT_PAYMENT.
            Tuple<string, RouteValueDictionary> result = goToModule(accountNbr, fleetNbr, fleetExpYY, fleetExpMm, supNbr, Status, webContext.IrpFunction == IrpFunctions.AUDIT_PAYMENT);
            // Errors queued in webContext (mismatch, NSF and any added during goToModule) block
            // the redirect. Both lists go to ModelState and the queue is cleared.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                webContext.AppErrors.Clear();
                return View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
            }
            else if (result != null)
            {
                // With supplement locking enabled and a session number on the supplement, that
                // session's activity is marked "A" and stamped with the current user, time, IP
                // address and office. If no activity row exists for that number, a new one is
                // added.
                if (Constants.isSupplementlockingAllowed && supplementDto != null && supplementDto.SessionNbr > 0)
                {
                    McsSessionActivityDto mcsSessionActivityDto1 = _iMcsSessionActivityQueryService.getMcsSessionActivityDto(supplementDto.SessionNbr);
                    if (mcsSessionActivityDto1 != null)
                    {
                        mcsSessionActivityDto1.Status = "A";
                        mcsSessionActivityDto1.LastUpdUserid = webContext.UserId;
                        mcsSessionActivityDto1.LastUpdTs = DateTime.Now;
                        mcsSessionActivityDto1.WorkstationId = webContext.IPAddress;
                        mcsSessionActivityDto1.OfficeId = webContext.OfficeId;
                        _iMcsSessionActivityCommandService.updateMcsSessionActivityDto(mcsSessionActivityDto1);
                    }
                    else
                    {
                        _iMcsSessionActivityCommandService.addSessionActivityForSupplement(supplementDto, sessionContext, 0);
                    }
                }

                // The MCE response check uses the customer CAN and owner RIN plus the fleet's
                // registrant name and DBA. Its findings are added to the same list, which it also
                // receives as input.
                appErrors.addAppErrors(_iAccountQueryService.validateMceResponseDetails(entClient.can, entClient.OwnerRin, fleetDto.RegistrantName, fleetDto.DBA, appErrors, webContext.ToSessionContext(), ControllerConstants.UrlConstants.WIP));

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    ModelState.Clear();
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
                }
                else
                {
                    webContext.AppErrors.AddAppErrors(appErrors);
                    // The remaining messages are handed to the next page through webContext, and
                    // the user is redirected to that controller's ProcessRequest with the route
                    // values from goToModule.
                    return this.RedirectToAction(ControllerConstants.ProcessRequest, result.Item1, result.Item2);
                }
            }
            // Reached when goToModule returned null, for example when the supplement was not
            // found.
            return View(ControllerConstants.DisplayPage.WIP.ToString(), mdlWip);
        }

        /// <summary>
        /// Resolves which controller and display page continue a supplement. AUD, EOD and EOU
        /// supplements go through the error-correction path, keyed by the supplement's UId as
        /// invoice number; all others use getNextModule. Either way the session context is
        /// populated for the supplement, dual-year messages are attached, and the context is copied
        /// back into webContext. When the supplement is not found, the result is null.
        /// </summary>
        public Tuple<string, RouteValueDictionary> goToModule(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string Status, bool isAuditPayment)
        {

            Tuple<string, RouteValueDictionary> result = null;
            SessionContext sessionContext = webContext.ToSessionContext();

            try
            {
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr);

                if (supplementDto != null)
                {
                    AppErrors appErrors;

                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, IRPCodes.AUD, IRPCodes.EOD, IRPCodes.EOU))
                    {

                        int invoiceNbr = supplementDto.UId;
                        CorrectionDto correctionDto = _iWorkInProgressQueryService.get(accountNbr, fltNbr, fltExpCcYy, fltExpMm, invoiceNbr);
                        // Besides the keys, the correction record's supplement number, the
                        // audit-payment flag and the intrastate flag set by goToPage all affect
                        // the next module chosen.
                        string nextModule = _iWorkInProgressQueryService.getNextModuleForErrorCorrection(supplementDto.SuppTypeInd, supplementDto.SuppStateInd, accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, invoiceNbr, correctionDto.getSuppNbr(), isAuditPayment, webContext.IsIntrastateFleet);
                        _iWorkInProgressQueryService.populateIrpSessionContextForErrorCorrection(supplementDto, correctionDto, sessionContext);
                        result = getCorrespondingPageNameForErrorCorrection(nextModule);
                    }
                    else
                    {
                        string nextModule = _iWorkInProgressQueryService.getNextModule(supplementDto.SuppTypeInd, supplementDto.SuppStateInd, accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, webContext.IsInternal, webContext.IsIntrastateFleet);
                        result = getCorrespondingPageName(nextModule);
                        _iWorkInProgressQueryService.populateIrpSessionContext(supplementDto, sessionContext);
                    }

                    // Runs after the session context has been populated. Errors or messages are
                    // appended to the session context's AppErrors, which is created when missing.
                    appErrors = _iFleetQueryService.getDualYearMessage(sessionContext);
                    if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        if (sessionContext.AppErrors == null)
                        {
                            sessionContext.AppErrors = new AppErrors();
                        }
                        sessionContext.AppErrors.addAppErrors(appErrors);
                    }
                }
                // Copied back even when the supplement was not found, so webContext always
                // reflects this session context.
                webContext.FromSessionContextVO(sessionContext);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with a fixed prefix, and the original exception is kept
                // as the inner exception.
                throw new Exception("Exception in WorkInProgressQueryService.goToModule():" + ex.Message, ex);
            }
            finally
            {

            }

            return result;
        }

        /// <summary>
        /// Maps an error-correction module code to a target controller and route values. Fleet,
        /// weight and weight-group selection add no displayPage value. Mileage goes to intrastate
        /// audit processing when IsIntrastateFleet is set. An unknown code falls back to
        /// "GeneralController" with the General page.
        /// </summary>
        public Tuple<string, RouteValueDictionary> getCorrespondingPageNameForErrorCorrection(string nextModule)
        {
            Tuple<string, RouteValueDictionary> reslut = null;
            string URL = string.Empty;
            RouteValueDictionary dict = new RouteValueDictionary();
            switch (nextModule)
            {
                case IRPCodes.ERROR_CORRECTION_FLEET:
                    URL = ControllerConstants.UrlConstants.ERROR_FLEET;
                    break;
                case IRPCodes.ERROR_CORRECTION_WEIGHT:
                    URL = ControllerConstants.UrlConstants.ERROR_WEIGHT;
                    break;
                case IRPCodes.ERROR_CORRECTION_MILEAGE:
                    if (webContext.IsIntrastateFleet)
                    {
                        URL = ControllerConstants.UrlConstants.Intrastate_Audit_Processing;
                        dict.Add("displayPage", ControllerConstants.DisplayPage.Intrastate_Audit_Processing);
                    }
                    else
                    {
                        URL = ControllerConstants.UrlConstants.MILEAGE;
                        dict.Add("displayPage", ControllerConstants.DisplayPage.MILEAGE_ERRORCORRECTION_INVOICE);
                    }
                    break;
                case IRPCodes.ERROR_CORRECTION_FEE_ADJUSTMENT:
                    URL = ControllerConstants.UrlConstants.AUDIT;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.AUDIT_ADJUSTMENT);
                    break;
                case IRPCodes.ERROR_CORRECTION_VEHICLE:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.VEHICLE_ERRORCORRECTION);
                    break;
                case IRPCodes.ERROR_CORRECTION_BILLING:
                    URL = ControllerConstants.UrlConstants.BILLING;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.BILLING_ERRORCORRECTION);
                    break;
                case IRPCodes.ERROR_CORRECTION_PAYMENT:
                    URL = ControllerConstants.UrlConstants.PAYMENT;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.PAYMENT_ERRORCORRECTION);
                    break;
                case IRPCodes.ERROR_CORRECTION_WGT_GROUP_SELECTION:
                    URL = ControllerConstants.UrlConstants.ERROR_WGT_GROUP_SELECTION;
                    break;
                case IRPCodes.ERROR_CORRECTION_VEHICLE_CMV:
                    URL = ControllerConstants.UrlConstants.Intrastate_Audit_Processing;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.Intrastate_Audit_Processing);
                    break;
                default:
                    URL = "GeneralController";
                    dict.Add("displayPage", ControllerConstants.DisplayPage.General);
                    break;

            }
            return reslut = new Tuple<string, RouteValueDictionary>(URL, dict);
        }
        /// <summary>
        /// Maps a regular module name to a controller and displayPage. Several names share a
        /// target: the three duplicate modules all use VCHREPLACE_INVOICE, and weight-group
        /// selection uses the amend weight-group page. A few cases set no displayPage, and unknown
        /// names fall back to "GeneralController".
        /// </summary>
        public Tuple<string, RouteValueDictionary> getCorrespondingPageName(string nextModule)
        {
            Tuple<string, RouteValueDictionary> reslut = null;
            string URL = string.Empty;
            RouteValueDictionary dict = new RouteValueDictionary();
            switch (nextModule)
            {
                case Constants.ModuleName.ACCOUNT:
                    URL = ControllerConstants.UrlConstants.IRPAccount;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.ACCOUNT);
                    break;
                case Constants.ModuleName.FLEET:
                    URL = ControllerConstants.UrlConstants.Fleet;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.FLEET);
                    break;
                case Constants.ModuleName.PAYMENT:
                    URL = ControllerConstants.UrlConstants.PAYMENT;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.InitPayment);
                    break;
                case Constants.ModuleName.BILLING:
                    URL = ControllerConstants.UrlConstants.BILLING;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.BILLING);
                    break;
                case Constants.ModuleName.VEHICLE:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.VEHICLE_DETAILS);
                    break;
                case Constants.ModuleName.WEIGHT_GROUP_DETAILS:
                    URL = "WeightGroup";
                    dict.Add("displayPage", ControllerConstants.DisplayPage.WeightGroupDetails);
                    break;
                case Constants.ModuleName.AMEND_WEIGHT_GROUP:
                    URL = "WeightGroup";
                    dict.Add("displayPage", ControllerConstants.DisplayPage.AMEND_WEIGHT_GROUP);
                    break;
                case Constants.ModuleName.MILEAGE:
                    URL = ControllerConstants.UrlConstants.MILEAGE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.MileageDetail);
                    break;
                case Constants.ModuleName.DUPLICATE_PLATE:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.VCHREPLACE_INVOICE);
                    break;
                case Constants.ModuleName.DUPLICATE_CAB_CARD:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.VCHREPLACE_INVOICE);
                    break;
                case Constants.ModuleName.DUPLICATE_STICKER:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.VCHREPLACE_INVOICE);
                    break;
                case Constants.ModuleName.WEIGHT_GROUP_SELECTION:
                    URL = "WeightGroup";
                    dict.Add("displayPage", ControllerConstants.DisplayPage.AMEND_WEIGHT_GROUP);
                    break;
                case Constants.ModuleName.RENEWAL_VEHICLE_ACTIVITY:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.RENEWAL_ACTIVITY);
                    break;
                case Constants.ModuleName.FROM_FLEET_VEHICLE_SELECTION:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.FLEET_VEHICLE);
                    break;
                case Constants.ModuleName.CHANGE_COMMDTY_AND_CARRIER_TYPE:
                    URL = "CHANGE_COMMDTY_AND_CARRIER_TYPE";
                    break;
                case Constants.ModuleName.NAME_CHANGE:
                    URL = "FLEET";
                    dict.Add("displayPage", ControllerConstants.DisplayPage.FLEET);
                    break;
                case Constants.ModuleName.BUSINESS_NAME_CHANGE:
                    URL = ControllerConstants.UrlConstants.BUSINESS_NAME_CHANGE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.FLEET);
                    break;
                case Constants.ModuleName.DELETE_VEHICLE:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.VEHICLE_DELETION);
                    break;
                case Constants.ModuleName.SECOND_PAYMENT:
                    URL = ControllerConstants.UrlConstants.SECOND_PAYMENT;
                    break;
                // Matched by a literal value rather than a ModuleName constant.
                case "VIN_COR_VEH_SELECTION":
                    URL = "Vehicle";
                    dict.Add("displayPage", ControllerConstants.DisplayPage.VIN_CORRELATION);
                    break;
                case Constants.ModuleName.VEHICLE_REINSTATEMENT:
                    URL = ControllerConstants.UrlConstants.VEHICLE_REINSTATEMENT;
                    break;
                case Constants.ModuleName.FLEET_VEHICLE:
                    URL = ControllerConstants.UrlConstants.VEHICLE;
                    dict.Add("displayPage", ControllerConstants.DisplayPage.CONTINUE_FROM_FLEET);
                    break;
                default:
                    URL = "GeneralController";
                    dict.Add("displayPage", ControllerConstants.DisplayPage.General);
                    break;

            }
            return reslut = new Tuple<string, RouteValueDictionary>(URL, dict);
        }

        /// <summary>
        /// Opens the supplement picked in the grid. grid_argument is URL-decoded, passed through
        /// getCelticDecryptionForUrl, and split on GridUtil.SEPERATOR_HASH.
        /// </summary>
        public ActionResult WIP_GridSelect(WIPVM mdlWip)
        {
            ModelState.Clear();
            int accountNo = 0;
            short fleetNo = 0;
            short fleetExpYear = 0;
            short fleetExpMonth = 0;
            short supplementNo = 0;
            string suppStatus = string.Empty;
            // With no argument, all keys stay 0 and the status stays empty, and goToPage is still
            // called with them.
            if (mdlWip.grid_argument != null)
            {
                string decryptedString = _serviceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(mdlWip.grid_argument));
                string[] values = decryptedString.Split(GridUtil.SEPERATOR_HASH);
                if (values.Count() != 0)
                {
                    // Fields 0 to 4 hold account, fleet, year, month and supplement number, the
                    // same order getGvWIPList uses when it builds each row's last column.
                    accountNo = StringUtil.ConvertToInt(values[0]);
                    fleetNo = StringUtil.ConvertToShort(values[1]);
                    fleetExpYear = StringUtil.ConvertToShort(values[2]);
                    fleetExpMonth = StringUtil.ConvertToShort(values[3]);
                    supplementNo = StringUtil.ConvertToShort(values[4]);
                    // With the eight-field layout built by getGvWIPList, the status sits at index
                    // 7; shorter values take it from index 5.
                    suppStatus = values.Length > 7 ? values[7] : values[5];
                }
            }
            return goToPage(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, suppStatus, mdlWip);            
        }

        /// <summary>
        /// Serves the grid's data as JSON. It reads the search fields from the posted form, checks
        /// service provider access for external users, pages through getSupplementsForGrid, and
        /// formats one string array per row.
        /// </summary>
        public ActionResult getGvWIPList(JQueryDataTableParamModel param)
        {

            // A blank or missing form field becomes -1, meaning "not supplied", matching the
            // defaults in WIP_btnProceed.
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : StringUtil.ConvertToInt(Request.Form["AccountNo"]);
            short fleetNo = Request.Form["FleetNo"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort(Request.Form["FleetNo"]);
            short fleetExpYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort(Request.Form["FleetExpYear"]);
            short supplementNo = Request.Form["SupplementNo"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort(Request.Form["SupplementNo"]);
            short fleetExpMonth = Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort(Request.Form["FleetExpMonth"]);
            string cmvFleetType = Request.Form["CMVFleetType"].ToString().Trim();
            string supplementType = Request.Form["SupplementType"].ToString().Trim();
            string supplementStatus = Request.Form["SupplementStatus"].ToString().Trim();
            SupplementDto[] supplementDtos = null;
            DataSet supplementDataTable = null;
            int totalRecords = -1;
            SortDirection sortDirection = SortDirection.DESCENDING;
            string sortExpression = string.Empty;
            // Column order the grid sorts by; the sort helper maps the requested column index to
            // one of these names.
            string[] aColumns = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "SUP_NBR", "CMV_FL_TYPE", "SUP_TYPE_IND", "SUP_STAT_IND" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, aColumns, out sortExpression, out sortDirection);

            // With no sort column requested, the list is sorted by account number.
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }

            // Converts the grid's row offset to a 1-based page; for example, a start of 50 with a
            // block size of 25 gives page 3.
            int pageNo = param.iDisplayStart / Constants.UtilSettings.BlockSize + 1;

            bool isAllowed = true;
            // External users who fail the service provider check get zero rows, with blank keys
            // passed as 0.
            if (!webContext.IsInternal)
            {
                AppErrors spAppErrors = _webUserUtilityIRP.checkForServiceProvider(accountNo == -1 ? 0 : accountNo, fleetNo == -1 ? (short)0 : fleetNo, fleetExpYear == -1 ? (short)0 : fleetExpYear, webContext.ToSessionContext());
                isAllowed = Constants.AppUtil.extractErrors(spAppErrors) == null;
            }
            if (isAllowed)
                supplementDataTable = getSupplementsForGrid(accountNo, fleetNo, fleetExpYear, fleetExpMonth, supplementNo, ref supplementDtos, pageNo, sortExpression, sortDirection, ref totalRecords);
            else
                totalRecords = 0;
            // Status codes are shown as "code - description" using the SUPPSTS code table in the
            // user's language.
            Dictionary<string, string> supplementStatusDictionary = _iCodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);
            dynamic result = new object();
            // Each row has a blank first cell, the fleet padded to three digits (7 becomes "007")
            // and the month to two ("3" becomes "03"). The displayed carrier column comes from
            // FL_CARRIER_TYPE_IND, while the key string uses CMV_FL_TYPE. The last cell is the
            // '#'-joined keys passed through getZenleVikForUrl.
            if (supplementDataTable != null)
                result = supplementDataTable.Tables[0].AsEnumerable().Select(t => new[] { "",
            t.Field<object>("ACCOUNT_NBR").ToString(),
            t.Field<object>("FL_NBR").ToString().PadLeft(3, '0'),
            t.Field<object>("Fl_EXP_CCYY").ToString(),
            t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0'),
            t.Field<object>("SUP_NBR").ToString(),
            t.Field<object>("FL_CARRIER_TYPE_IND").ToString(),
            t.Field<object>("SUP_TYPE_IND").ToString(),
            t.Field<object>("SUP_STAT_IND").ToString() + " - " + supplementStatusDictionary[t.Field<object>("SUP_STAT_IND").ToString()],
            _serviceUtil.getZenleVikForUrl(
            t.Field<object>("ACCOUNT_NBR").ToString()+"#"+
            t.Field<object>("FL_NBR").ToString()+"#"+
            t.Field<object>("Fl_EXP_CCYY").ToString()+"#"+
            t.Field<object>("FL_EXP_MM").ToString()+"#"+
            t.Field<object>("SUP_NBR").ToString()+"#"+
            t.Field<object>("CMV_FL_TYPE").ToString()+"#"+
            t.Field<object>("SUP_TYPE_IND").ToString() + "#" +
            t.Field<object>("SUP_STAT_IND").ToString())
             }).ToArray();
            // Both record counts are the full total. The client-side paging flag is set once that
            // total exceeds the CLIENT_SIDE_MAX_RECORDS setting.
            return Json(new { param.sEcho, iTotalRecords = totalRecords, iTotalDisplayRecords = totalRecords, aaData = result, isClientSideSortingAndPaging = (totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) }); ;
        }

        /// <summary>
        /// Shared by every instance of this controller for debug tracing.
        /// </summary>
        public static AppLogger logger = new AppLogger(typeof(WIPController));

    }
}
