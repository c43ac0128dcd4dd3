/*
 * Serves the error-correction pages: a supplement search that starts an error correction, and an
 * inquiry of past corrections through the vehicle page. ProcessRequest sends each display page to
 * a handler, and the handler binds a fresh view model and picks the step from the pressed button's
 * name. On the search path, Proceed validates the criteria. It then either shows the paged grid
 * fed by getErrorCorrList or calls SelectRecord. SelectRecord is also reached from the grid's
 * Select through ErrorCorrectionSearch_GridSelect. SelectRecord looks up the supplement, writes
 * its keys into the shared webContext, gathers blocking, overridable and informational AppErrors,
 * and then initialises an audit and redirects to the mileage or vehicle controller. The errors are
 * copied into ModelState through _CoreUtil before the view is built, and webContext carries the
 * chosen account, fleet and supplement from one request to the next.
 */
using IRPMvc.Core.ActionFilters;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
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
using System.Web;
using Utility.Core.Models;
using Utility.Core.Models.ErrorCorr;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Constants = Utility.Standard.Util.Constants;

using IAuditCommandService = IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService;
namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// MVC controller for error correction, built on BaseController; every page it renders is
    /// ERRORCORRECTIONSEARCH or ERRORCORRVEHICLEINQUIRY, and it leaves the correction itself to the
    /// MILEAGE and VEHICLE controllers.
    /// </summary>
    public class ErrorCorrectionController : BaseController
    {
        #region Constructor

        /// <summary>
        /// Receives its services through dependency injection, passes those BaseController needs to
        /// the base constructor, and keeps the rest in readonly fields; serviceUtil goes to both.
        /// </summary>
        public ErrorCorrectionController(IRPServiceLayer.Standard.Util.MT_Status_Check MT_Status_Check, IAccountQueryService iAccountQueryService,
            IVehicleQueryService iVehicleQueryService, ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService,
            IAuditCommandService iAuditCommandService, IErrorCorrectionQueryService iErrorCorrectionQueryService, ICustomerQueryService iCustomerQueryService,
            GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService,
            GenServiceLayer.Standard.Util.ActivityLog activityLog, GenServiceLayer.Standard.Util.ServiceUtil serviceUtil,
            IMcsEventLogCommandService iMcsEventLogCommandService, IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            ICodeTableQueryService iCodeTableQueryService, IFleetSupplementQueryService iFleetSupplementQueryService,
            Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, Microsoft.Extensions.Options.IOptions<MvcViewOptions> options, Utility.Standard.Interface.IAppUtil appUtil
            , Utility.Core.Interface.ICoreUtil coreUtil, IHtmlHelper<ErrorCorrectionSearchVM> errorCorrectionSearchVM, IWebHostEnvironment webHostEnvironment
            )
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            this._iMcsEventLogCommandService = iMcsEventLogCommandService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._serviceUtil = serviceUtil;
            this._activityLog = activityLog;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            this._iAuditCommandService = iAuditCommandService;
            this._iFleetQueryService = iFleetQueryService;
            this._MT_Status_Check = MT_Status_Check;
            this._iAccountQueryService = iAccountQueryService;
            this._iVehicleQueryService = iVehicleQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._iFleetSupplementQueryService = iFleetSupplementQueryService;
            this._CoreUtil = coreUtil;
            this._ErrorCorrectionSearchVM = errorCorrectionSearchVM;
        }
        #endregion

        #region instance variables

        /// <summary>
        /// MT_Stat_Check used to validate MT status
        /// </summary>
        private readonly IRPServiceLayer.Standard.Util.MT_Status_Check _MT_Status_Check;
        /// <summary>
        /// AccountQueryService
        /// </summary>
        private readonly IAccountQueryService _iAccountQueryService;
        /// <summary>
        /// VehicleQueryService
        /// </summary>
        private readonly IVehicleQueryService _iVehicleQueryService;
        /// <summary>
        /// SupplementQueryService
        /// </summary>
        private readonly ISupplementQueryService _iSupplementQueryService;
        /// <summary>
        /// FleetQueryService
        /// </summary>
        private readonly IFleetQueryService _iFleetQueryService;
        /// <summary>
        /// AuditCommandService
        /// </summary>
        private readonly IAuditCommandService _iAuditCommandService;
        /// <summary>
        /// ErrorCorrectionQueryService
        /// </summary>
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        /// <summary>
        /// CustomerQueryService
        /// </summary>
        private readonly ICustomerQueryService _iCustomerQueryService;
        /// <summary>
        /// serviceUtil
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _serviceUtil;
        /// <summary>
        /// UICConnectorQueryService
        /// </summary>
        private readonly GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
        /// <summary>
        /// ActivityLog
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.ActivityLog _activityLog;
        /// <summary>
        /// CodeTableQueryService
        /// </summary>
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        /// <summary>
        /// Logger for MCS Event Logging
        /// </summary>
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        /// <summary>
        /// GenServiceLayer Fleet_Supp Qyery Service
        /// </summary>
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;

        /// <summary>
        /// Core helper used to copy AppErrors into ModelState, to parse DataTables sort parameters
        /// and to run DoWebProLogicForIrpOO after each handler.
        /// </summary>
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        private readonly IHtmlHelper<ErrorCorrectionSearchVM> _ErrorCorrectionSearchVM;
        /// <summary>
        /// The button prefix
        /// </summary>
        private string buttonPrefix = "btn";

        /// <summary>
        /// The logger
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ErrorCorrectionController));
        #endregion

        #region Action methods
        /// <summary>
        /// The OverrideAuthenticateFilter service filter is resolved from the container and wraps
        /// this entry point; the method maps the requested display page to its handler and returns
        /// null for ERRORCORRECTIONSEARCHGRID and for any page not listed.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH:
                    result = HandleErrorCorrectionSearch(incommingFormCollection);
                    break;
                // No view is produced for this page; result stays null and is returned as is.
                case ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCHGRID:
                    break;
                case ControllerConstants.DisplayPage.ERRORCORRVEHICLEINQUIRY:
                    result = HandleErrorCorrVehicleInquiry(incommingFormCollection);
                    break;
            }
            return result;
        }
        #region Error Correction Search
        /// <summary>
        /// Handles the search page: the model is bound from the request, a postback is dispatched
        /// on form_button_Name, and a first visit renders the search page with whatever was bound.
        /// </summary>
        [NonAction]
        private ActionResult HandleErrorCorrectionSearch(IFormCollection incommingFormCollection)
        {
            ErrorCorrectionSearchVM model = new ErrorCorrectionSearchVM();
            // ProcessRequest is synchronous, so the async binding is waited on here; any binding
            // failures land in ModelState, which ErrorCorrectionSearch_Proceed checks through
            // IsValid.
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                // Several button names share a branch, so the same step runs whichever of the
                // page's buttons posted the form.
                switch (model.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.PROCEED:
                    case Utility.Core.Util.Buttons.Search:   // the search page's button (ErrorCorrectionSearch.cshtml)
                    case Utility.Core.Util.Buttons.DoSearch:   // its other search button
                        result = ErrorCorrectionSearch_Proceed(model);
                        break;
                    case Utility.Core.Util.Buttons.GRIDSELECT:
                    case Utility.Core.Util.Buttons.Select:   // the grid's pick (its rows' Select)
                        result = ErrorCorrectionSearch_GridSelect(model);
                        break;
                    case Utility.Core.Util.Buttons.QUIT:
                    case Utility.Core.Util.Buttons.Cancel:   // the search page's Cancel
                        result = Quit();
                        break;
                    // HELP leaves result null, so the request ends with no view.
                    case Utility.Core.Util.Buttons.HELP:
                        break;
                    case Utility.Core.Util.Buttons.REFRESH:
                        // A brand-new model is passed, so every value the user typed is dropped,
                        // and ErrorCorrectionSearch also clears ModelState.
                        result = ErrorCorrectionSearch(new ErrorCorrectionSearchVM());
                        break;
                    default:
                        result = null;
                        break;
                }
            }

            else
            {
                result = ErrorCorrectionSearch(model);
            }
            // Runs after every branch, including the null results of HELP and of an unknown button
            // name, with the model name that _CoreUtil reads from the result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            return result;
        }
        /// <summary>
        /// Method to handle ERRORCORRECTIONSEARCH
        /// </summary>
        /// <returns></returns>
        [NonAction]
        private ActionResult ErrorCorrectionSearch(ErrorCorrectionSearchVM model)
        {
            // Clearing ModelState makes the view render from the model rather than from posted
            // values or earlier errors, because tag helpers prefer ModelState entries over model
            // properties.
            this.ModelState.Clear();
            model.setRequiredProps(new List<string>() { "AccountNO" });
            // Visibility keys are the prefix plus the button name, so the AUDIT button is keyed as
            // "btn" followed by Buttons.AUDIT.
            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.AUDIT] = false;
            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.EDIT] = false;
            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.ROUTING] = false;
            return View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
        }

        /// <summary>
        /// Runs the search: when ModelState is invalid it returns null and no view is shown;
        /// otherwise it validates, applies the account checks, and either shows the grid or goes
        /// straight to SelectRecord.
        /// </summary>
        [NonAction]
        private ActionResult ErrorCorrectionSearch_Proceed(ErrorCorrectionSearchVM model)
        {
            ActionResult result = null;
            if (this.ModelState.IsValid)
            {
                // ModelState is cleared once it has passed, so only the AppErrors gathered below
                // reach the page.
                this.ModelState.Clear();
                AppErrors appErrors = new Utility.Standard.Util.AppErrors();
                model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.AUDIT] = false;
                model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.EDIT] = false;
                model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.ROUTING] = false;

                // Replaces the empty AppErrors created above. ErrorCorrectionSearch_ServerValidate
                // also writes webContext.AccountNumber when its checks find no error.
                appErrors = ErrorCorrectionSearch_ServerValidate(model);

                #region For Other State
                // The three account checks run only when the configured base jurisdiction is not
                // ONT. A null AccountNO goes through Convert.ToInt32 of a null value and asks for
                // account 0.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.BaseJuris.ONT))
                {
                    AccountDto accountDto = _iAccountQueryService.getAccount(Convert.ToInt32(model.AccountNO));
                    if (accountDto != null)
                    {
                        // An account whose ContactSupervisorF equals YES_IND gets error GEN1179.
                        if (StringUtil.equalsIgnoreCase(accountDto.ContactSupervisorF,
                            Constants.YES_IND))
                        {

                            appErrors.addAppError(
                                Constants.UtilSettings.ApplicationMessages(
                                    Constants.ErrorMessages.GEN1179));
                        }
                        if (accountDto != null)
                        {
                            // A locked account (AcLockF equal to YES_IND) gets GEN1390 with the
                            // account-lock label as its argument.
                            if (StringUtil.equalsIgnoreCaseOr(Constants.YES_IND, accountDto.AcLockF))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1390, new[] { AppResources.lblAccLock }));
                            }
                        }
                        if (accountDto != null)
                        {

                            // A privacy indicator of YES_IND also raises GEN1390, here formatted
                            // with the delinquent-tax-hold label through string.Format rather than
                            // passed as a message argument.
                            if (StringUtil.equalsIgnoreCase(accountDto.AcPrivacyInd,
                                Constants.YES_IND))
                            {

                                appErrors.addAppError(
                                    string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1390), AppResources.lblDelinquentTaxHold));
                              }
                        }
                    }
                }
                #endregion
                // The search goes on only when there are no errors and no message text at all; any
                // text left by the checks above sends the user back to the search page.
                if (Constants.AppUtil.extractErrors(appErrors) == null && StringUtil.isBlank(Constants.AppUtil.extractString(appErrors)))
                {
                    // Outside ONT the search always ends on the grid, and the user picks a row
                    // from it; for ONT the record is selected at once from the typed criteria.
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.BaseJuris.ONT))
                    {
                        // The account is mapped to its customer number, and the NSF check is added
                        // only when a client record exists for that number; whatever it returns is
                        // shown above the grid.
                        int Can = _iAccountQueryService.getCan(model.AccountNO.Value);
                        EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(Can);
                        if (entClientDto != null)
                        {
                            appErrors.addAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(entClientDto));
                        }
                        // The account's supplements listed in the page's grid, for the user to pick one (the grid's Select).
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        model.isDisplayGrid = true;
                        result = View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
                    }
                    else
                    {
                        // Each blank criterion is passed as -1, the same value getErrorCorrList
                        // sends for blanks. The arguments follow SelectRecord's order: fleet,
                        // expiry month, expiry year, supplement.
                        result = SelectRecord(model, !model.FleetNo.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNo), !model.FleetExpiryMonth.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetExpiryMonth),
                         !model.FleetExpiryYear.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetExpiryYear), !model.SupplementNo.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupplementNo), appErrors);
                    }
                }
                else
                {
                    // Validation or account errors re-render the search page, and isDisplayGrid
                    // keeps the value bound from the form.
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    result = View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
                }
            }
            return result;
        }

        /// <summary>
        /// Method to handle Record Selection
        /// </summary>
        /// <returns></returns>
        [NonAction]
        private ActionResult SelectRecord(ErrorCorrectionSearchVM model, short fleetNo, short fltExpMonth, short fltExpYear, short suppNo, AppErrors mcsErrors)
        {
            // Picks a supplement for correction. It fetches the first page of matches sorted by
            // ACCOUNT_NBR ascending and may reject a single trailer-type fleet for the operation
            // level. With no rows it reports IRPDOCT03, with several it shows the grid, and with
            // exactly one it stores the keys and runs the correction checks. result_flag decides
            // whether each later stage runs.
            ActionResult result = null;
            // A null AccountNO is queried as account 0.
            int accountNbr = model.AccountNO.HasValue ? model.AccountNO.Value : 0;
            bool result_flag = true;
            // Filled by the paging query through ref; SelectRecord does not read it afterwards.
            int totalCount = -1;
            model.isDisplayGrid = true;
            // The session context is built here, before the selected row's keys are written into
            // webContext below. The same sc is handed to the status, audit, open-edit and activity
            // services, and is copied back into webContext after the audit is initialised.
            SessionContext sc = webContext.ToSessionContext();
            // Passes 5 where getErrorCorrList passes the block size, and page 1, so the row-count
            // tests below see only that first page.
            DataSet resultDataSet = _iErrorCorrectionQueryService.fetchSupplementForErrorCorrectionWithPaging(accountNbr, fleetNo, fltExpYear, fltExpMonth, suppNo, webContext.OperationLevel, "ACCOUNT_NBR", SortDirection.ASC, 5, ref totalCount, 1);
            // A null data set skips every branch, and the method returns null.
            if (resultDataSet != null)
            {
                // Mileage correction outside ONT is refused when the only row's
                // FL_CARRIER_TYPE_IND is the trailer type or one of the listed CMV fleet types.
                // The message IRPSUPP61 is given the supplement header and that type's FLTTYPEI
                // code-table description in the user's language.
                if (StringUtil.equalsIgnoreCase(webContext.OperationLevel, Constants.ErrorCorrectionModule.Mileage) && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.BaseJuris.ONT))
                {
                    if (resultDataSet.Tables[0].Rows.Count == 1)
                    {
                        if (StringUtil.equalsIgnoreCase(resultDataSet.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString(),
                            Constants.FleetTypes.Trailer)
                            || StringUtil.equalsIgnoreCaseOr(resultDataSet.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString(), Utility.Standard.Util.Constants.CMVFleetTypes.Foreign_Power_Fleet, Utility.Standard.Util.Constants.CMVFleetTypes.Logo_Fleet_Type, Utility.Standard.Util.Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Utility.Standard.Util.Constants.CMVFleetTypes.Rental_Trailer_Fleet, Utility.Standard.Util.Constants.CMVFleetTypes.Full_Fee_Power, Utility.Standard.Util.Constants.CMVFleetTypes.Full_Fee_Fleet, Utility.Standard.Util.Constants.CMVFleetTypes.Annual_Trailer_Fleet)
                            )
                        {
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPSUPP61, new string[] {
                                            webContext.SupplementDescHeader ,_iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", resultDataSet.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString(),webContext.UserLanguagePref)  }));
                            model.isDisplayGrid = true;
                            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.AUDIT] = false;
                            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.EDIT] = false;
                            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.ROUTING] = false;
                            result = View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
                            // Clearing result_flag skips the general selection block, so the
                            // rejection view built just above is the one returned.
                            result_flag = false;
                            // Errors are copied after View() has been called. This still shows
                            // them, because the ViewResult holds the same ViewData and ModelState
                            // and is rendered only after the action returns.
                            _CoreUtil.setModelErrors(mcsErrors, this.ModelState);
                        }
                    }
                }
                #region Vehicle correction on trailer fleet
                // Vehicle correction on a single trailer-fleet row is refused with GEN1354 unless
                // the IRP function is GeneralFunctions.EOU.
                if (StringUtil.equalsIgnoreCase(webContext.OperationLevel, Constants.ErrorCorrectionModule.Vehicle))
                {
                    if (resultDataSet.Tables[0].Rows.Count == 1)
                    {
                        if (StringUtil.equalsIgnoreCase(resultDataSet.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString(),
                                Constants.FleetTypes.Trailer) && !StringUtil.equalsIgnoreCase(webContext.IrpFunction,Constants.GeneralFunctions.EOU))
                        {
                            result_flag = false;
                            string strFunction = string.Empty;
                            if (webContext.IrpFunction.Equals(Constants.EOU))
                            {
                                strFunction = AppResources.lblErrorUndoVehicle;
                            }
                            else
                            {
                                strFunction = AppResources.lblErrorDoVehicle;
                            }
                            mcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1354, 
                                new string[] {strFunction}   ));
                            model.isDisplayGrid = true;
                            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.AUDIT] = false;
                            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.EDIT] = false;
                            model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.ROUTING] = false;
                            result = View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
                            _CoreUtil.setModelErrors(mcsErrors, this.ModelState);

                        }
                    }
                }
                #endregion
                // Runs only when neither trailer-fleet rejection above fired.
                if (result_flag)
                {
                    // No matching supplement gives IRPDOCT03 and the search page.
                    if (resultDataSet.Tables[0].Rows.Count == 0)
                    {
                        mcsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPDOCT03));
                        _CoreUtil.setModelErrors(mcsErrors, this.ModelState);
                        result = View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
                        // Set after View() was built, but the ViewResult keeps a reference to this
                        // model, so the grid is still hidden when the page renders.
                        model.isDisplayGrid = false;
                    }
                    else if (resultDataSet.Tables[0].Rows.Count == 1)
                    {
                        // With exactly one match, the row's account, fleet, expiry and supplement
                        // keys become the current selection in webContext. convertToDto, the fleet
                        // and vehicle lookups below and the controller redirected to all read them
                        // from there.
                        webContext.AccountNumber = Convert.ToInt32(resultDataSet.Tables[0].Rows[0]["ACCOUNT_NBR"]);
                        webContext.FleetNumber = Convert.ToInt16(resultDataSet.Tables[0].Rows[0]["FL_NBR"]);
                        webContext.FleetExpCcYy = Convert.ToInt16(resultDataSet.Tables[0].Rows[0]["FL_EXP_CCYY"]);
                        webContext.FleetExpMm = Convert.ToInt16(resultDataSet.Tables[0].Rows[0]["FL_EXP_MM"]);
                        webContext.OldSupplementNbr = Convert.ToInt16(resultDataSet.Tables[0].Rows[0]["SUP_NBR"]);
                        webContext.VehSupp = resultDataSet.Tables[0].Rows[0]["SUP_STAT_IND"].ToString();
                        // Trailer status comes from the row's carrier type, compared without
                        // regard to case.
                        webContext.IsTrailerFleet = StringUtil.equalsIgnoreCase(resultDataSet.Tables[0].Rows[0]["FL_CARRIER_TYPE_IND"].ToString(),
                            Constants.FleetTypes.Trailer);
                        // The FRP flag is looked up with the keys just stored and kept in
                        // webContext.IsFRPFleet.
                        bool isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber),
                            webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                        
                        webContext.IsFRPFleet = isFRPFleet;
                        #region For other state
                        // Checks that run for every jurisdiction except ONT: the fleet and USDOT
                        // lookup, the IERC status check and the NSF check.
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.BaseJuris.ONT))
                        {
                            // Skipped when the IRP function equals Constants.EOU. Otherwise the
                            // fleet is loaded to set IsIntrastateFleet and, when it has a USDOT
                            // number, to query it.
                            if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.EOU))
                            {
                                FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber),
                                            webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                                webContext.IsIntrastateFleet = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE);
                                               
                                // The external USDOT lookup happens only for a positive USDOT
                                // number.
                                if (fleetDto.UsdotNbr > 0)
                                {
                                    int tmpUSDOT = fleetDto.UsdotNbr;
                                    var USDOTSearchData = new CviewRequestObj();
                                    USDOTSearchData.USDOT = tmpUSDOT > 0 ? tmpUSDOT.ToString() : string.Empty;
                                    USDOTSearchData.TIN = string.Empty;
                                    USDOTSearchData.VIN = string.Empty;
                                    USDOTSearchData.APPTYPE = "IRP";
                                    USDOTSearchData.OFFICEID = webContext.OfficeId;


                                    // The connector request names the CVIEW interface, the
                                    // single-USDOT search operation and the FLEET entity, and
                                    // carries the current user for the call.
                                    var UICInput1 = new UICInput
                                                    {
                                                        ParameterDto = USDOTSearchData,
                                                        InterfaceName = Constants.CVIEW,
                                                        UNAME = webContext.UserId,
                                                        OperationName = Constants.GETSINGLEUSDOTSEARCHDATAOP,
                                                        Enitity = Constants.Entity.FLEET
                                                    };

                                    // The call is made only when the USDOT text is not blank and
                                    // the IsCVIEWPrismAvailable setting is YES_IND or PROXY.
                                    if (!StringUtil.isBlank(USDOTSearchData.USDOT) && StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, Constants.YES_IND, Constants.PROXY))
                                    {
                                        
                                        var xioutput = _iUICConnectorQueryService.execute(UICInput1, webContext.ToSessionContext());

                                        // A reply with no errors adds nothing; otherwise its
                                        // errors may be softened below and are then merged into
                                        // mcsErrors.
                                        if (xioutput != null && Constants.AppUtil.extractErrors(xioutput.AppErrors) != null)
                                        {
                                            // For internal users, a reply carrying error code
                                            // GEN6001 has each item whose Message contains that
                                            // code turned into an overridable non-error tagged
                                            // USDOT_NOT_SAFE_OTHER. The presence test reads
                                            // ErrorCode, while the loop reads Message.
                                            if (webContext.IsInternal && xioutput.AppErrors.IrpError.Any(a => StringUtil.equalsIgnoreCase(a.ErrorCode, Constants.ErrorMessages.GEN6001)))
                                            {
                                                foreach (var item in xioutput.AppErrors.IrpError)
                                                {
                                                    if (item.Message.Contains(Constants.ErrorMessages.GEN6001))
                                                    {
                                                        item.IsError = false;
                                                        item.IsOverridable = true;
                                                        item.FieldName = Constants.CviewErrorCodes.USDOT_NOT_SAFE_OTHER;
                                                    }
                                                }
                                            }
                                            // When the intrastate setting is on, every CVIEW item
                                            // on an intrastate fleet becomes a non-error that is
                                            // not overridable. This pass runs after the GEN6001
                                            // pass, so it also sets those items' IsOverridable
                                            // back to false.
                                            if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)
                                                && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                            {
                                                foreach (var item in xioutput.AppErrors.IrpError)
                                                {
                                                    item.IsError = false;
                                                    item.IsOverridable = false;
                                                }
                                            }

                                            mcsErrors.addAppErrors(xioutput.AppErrors);
                                        }
                                    }
                                }
                            }
                            #region webcontext status check for Different States

                            MT_Status_Check m = _MT_Status_Check;
                            // The MT status check for "IERC" adds its messages to the same
                            // collection that decides the outcome below.
                            mcsErrors.addAppErrors(m.getStatusForIRP(sc, "IERC"));

                            // This NSF check uses accountNbr from the model, not the row's
                            // ACCOUNT_NBR, and it has no null test on the client record, unlike
                            // the one in ErrorCorrectionSearch_Proceed.
                            int can = _iAccountQueryService.getCan(accountNbr);
                            EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                            mcsErrors.addAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(entClientDto));

                            #endregion

                        }
                        #endregion
                        #region For Elreria or Other States ( Error Undo / Error Do )
                        // The correction checks, the override handling and the redirect all run
                        // only for the EOD and EOU functions. For any other function a single
                        // match returns null.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.GeneralFunctions.EOD, Constants.GeneralFunctions.EOU))
                        {
                            // Looks for a correction already open for edit, passing an empty
                            // string and the base jurisdiction.
                            mcsErrors.addAppErrors(_iErrorCorrectionQueryService.checkCorrectionOpenEdit(sc, "", Constants.UtilSettings.BaseJuris));
                            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,
                                Constants.BaseJuris.ID, Constants.BaseJuris.CT))
                            {

                                // For ID and CT the non-deliverable-address result goes into
                                // sc.AppErrors, not mcsErrors, so it has no part in the override
                                // and blocking tests below, which read mcsErrors.
                                FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber),
                                    webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                                sc.AppErrors.addAppErrors(_iSupplementQueryService.CheckforNonDeliverableAddress(fleetDto));

                            }

                            //Check for Vehicles
                            FleetVehicleDto[] activeVehicles = _iVehicleQueryService.fetchActiveVehicle(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                               webContext.FleetExpCcYy, webContext.FleetExpMm);
                            // Two vehicle lookups for the same fleet: the active list is used by
                            // the EOU test and the full detail list by the mileage test.
                            List<FleetVehicleDto> vehiclesList = _iVehicleQueryService.fetchFleetVehicleDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                                webContext.FleetExpCcYy, webContext.FleetExpMm);
                            // An error undo with no active vehicles gets IRPERRCORR65.
                            if (webContext.IrpFunction == Constants.GeneralFunctions.EOU)
                            {
                                if (activeVehicles == null || activeVehicles.Length == 0)
                                {
                                    AppError error = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR65));
                                    mcsErrors.addAppError(error);
                                }
                            }

                            //Check for Mileage
                            if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Mileage && vehiclesList.Count == 0)
                            {
                                // Mileage correction on a fleet with no vehicles gets IRPSUPP44.
                                AppError error = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP44));
                                mcsErrors.addAppError(error);
                            }

                            // Reset so that only the override handling below can stop the
                            // redirect.
                            result_flag = true;

                            #region Adding logic for Override authenticator 
                            // When any overridable error exists, the override authenticator model
                            // is read from the route values under "overrideAuthenticatorVM" and
                            // given those errors.
                            if (Constants.AppUtil.extractOverridableErrors(mcsErrors) != null)
                            {
                                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                                model.ShowOverrideAuthenticator = true;
                                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];

                                // Once the authenticator reports success, the flow goes on and the
                                // override panel is hidden.
                                if (overrideAuthenticatorVM.IsAuthenticated)
                                {
                                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(mcsErrors);
                                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    result_flag = true;
                                    model.ShowOverrideAuthenticator = false;

                                }
                                else
                                {
                                    // Without authentication, ShowOverrideAuthenticator stays true
                                    // and result_flag goes false, so the grid view with the errors
                                    // and the override panel is returned.
                                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(mcsErrors);
                                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    result_flag = false;
                                }
                            }
                            #endregion

                            if (result_flag)
                            {
                                // Remaining errors block the redirect. Overridable items are
                                // dropped before display. For example, a collection of one
                                // overridable and one blocking error shows only the blocking one.
                                if (Constants.AppUtil.extractErrors(mcsErrors) != null && StringUtil.isNotBlank(Constants.AppUtil.extractString(mcsErrors)))
                                {
                                    mcsErrors.IrpError = mcsErrors.IrpError.Where(a => !a.IsOverridable).ToArray();
                                    _CoreUtil.setModelErrors(mcsErrors, this.ModelState);
                                    model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.AUDIT] = false;
                                    model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.EDIT] = false;
                                    model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.ROUTING] = false;
                                    result = View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);

                                }
                                else
                                {
                                    // With nothing blocking, the remaining messages travel in
                                    // webContext.AppErrors to the next page, the audit is
                                    // initialised as not approved, and webContext is refreshed
                                    // from sc so the next page sees what initialisedAudit wrote
                                    // into it.
                                    webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractMessages(mcsErrors));
                                    CorrectionDto correctionDto = convertToDto();
                                    correctionDto.setOperationType(webContext.OperationLevel);
                                    correctionDto.AuditApprovalF = Constants.NO_IND;
                                    _iAuditCommandService.initialisedAudit(correctionDto, sc);
                                    webContext.FromSessionContextVO(sc);

                                    //Redirect to corresponding controller
                                    if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Mileage)
                                    {
                                        result = RedirectToAction("ProcessRequest", "MILEAGE",
                                            new { displayPage = ControllerConstants.DisplayPage.ErrorCorrMileageDetail });   // the correction's distance page MileageController answers (MILEAGEDATA: none)
                                    }
                                    else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Vehicle)
                                    {
                                        // Vehicle-level corrections go to the VEHICLE controller's
                                        // error-correction vehicle search page.
                                        result = RedirectToAction("ProcessRequest", "VEHICLE",
                                            new { displayPage = ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE_SEARCH });

                                    }
                                    else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Weight)
                                    {
                                        throw new NotSupportedException("Need url for Error Correction Weight");

                                    }
                                    else if (webContext.OperationLevel == Constants.ErrorCorrectionModule.Fleet)
                                    {
                                        throw new NotSupportedException("Need url for Error Correction Fleet");
                                    }

                                    // RedirectToAction only builds the result, so the activity log
                                    // below is still written in this request before the redirect
                                    // is sent.
                                    string address = webContext.IPAddress;
                                    //For Data Recovery
                                    string event_type = string.Empty;
                                    // Event type: VEHICLE gives SUP_EOD_VEH and MILEAGE gives
                                    // SUP_EOD_DIST, and the EOU function then replaces either. For
                                    // example, a VEHICLE undo is logged as SUP_EOU. Any other
                                    // operation level logs an empty event type.
                                    if (StringUtil.equalsIgnoreCase(webContext.OperationLevel,
                                        "VEHICLE"))
                                        event_type = Constants.SUP_EOD_VEH;
                                    if (StringUtil.equalsIgnoreCase(webContext.OperationLevel,
                                        "MILEAGE"))
                                        event_type = Constants.SUP_EOD_DIST;
                                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.EOU))
                                        event_type = Constants.SUP_EOU;
                                    // The application type comes from the intrastate flag set
                                    // during the fleet lookup; the fleet keys are converted to int
                                    // for the log.
                                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, address, event_type, webContext.AccountNumber, StringUtil.ConvertToInt(webContext.FleetNumber), StringUtil.ConvertToInt(webContext.FleetExpCcYy), StringUtil.ConvertToInt(webContext.FleetExpMm), sc);
                                }
                            }
                            else
                            {
                                // The user has not been authenticated for override, so the errors
                                // are shown on the search page with the grid.
                                _CoreUtil.setModelErrors(mcsErrors, this.ModelState);
                                model.isDisplayGrid = true;
                                model.VisiblePropDictionary[buttonPrefix + Utility.Core.Util.Buttons.AUDIT] = false;
                                model.VisiblePropDictionary[buttonPrefix + Utility.Core.Util.Buttons.EDIT] = false;
                                model.VisiblePropDictionary[buttonPrefix + Utility.Core.Util.Buttons.ROUTING] = false;
                                result = View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Several matches: the grid is shown for the user to pick one, which comes
                        // back through ErrorCorrectionSearch_GridSelect.
                        model.isDisplayGrid = true;
                        model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.AUDIT] = false;
                        model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.EDIT] = false;
                        model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.ROUTING] = false;
                        result = View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Populates CorrectionDto from Web Context Object
        /// </summary>
        [NonAction]
        private CorrectionDto convertToDto()
        {
            // Builds the correction record from the selection in webContext, with the
            // error-correction type, the current user and office, an empty comment and the fixed
            // case number "IRP Fix". The three timestamps come from separate DateTime.Now calls
            // and can differ by a few ticks.
            CorrectionDto correctionDto = new CorrectionDto();
            correctionDto.setAccountNbr(Convert.ToInt32(webContext.AccountNumber));
            correctionDto.setFltNbr(Convert.ToInt16(webContext.FleetNumber));
            correctionDto.setFltExpCcYy(Convert.ToInt16(webContext.FleetExpCcYy));
            correctionDto.setFltExpMm(Convert.ToInt16(webContext.FleetExpMm));
            correctionDto.setSuppNbr(Convert.ToInt16(webContext.OldSupplementNbr));
            correctionDto.setCorTypeInd(Constants.ERROR_CORRECTION_TYPE);
            correctionDto.setCorDt(DateTime.Now);
            correctionDto.setLastUpdTs(DateTime.Now);
            correctionDto.setCreateTS(DateTime.Now);
            correctionDto.setLastUpdUserId(webContext.UserId);
            correctionDto.setCreateUserId(webContext.UserId);
            correctionDto.OfficeId = webContext.OfficeId;
            correctionDto.setComment(string.Empty);
            correctionDto.setCaseNbr("IRP Fix");
            return correctionDto;
        }
        #endregion

        #region Error Correction Search Grid

        /// <summary>
        /// JSON endpoint for the search page's DataTables grid. The criteria are bound from the
        /// request, each blank one is sent as -1, and one page of supplements comes back as rows of
        /// strings.
        /// </summary>
        public ActionResult getErrorCorrList(JQueryDataTableParamModel param)
        {
            ErrorCorrectionSearchVM model = new ErrorCorrectionSearchVM();
            TryUpdateModelAsync(model).Wait();
            model.AccountNO = model.AccountNO.HasValue ? model.AccountNO : -1;
            model.FleetExpiryYear = model.FleetExpiryYear.HasValue ? model.FleetExpiryYear : Convert.ToInt16(-1);
            model.FleetExpiryMonth = model.FleetExpiryMonth.HasValue ? model.FleetExpiryMonth : Convert.ToInt16(-1);
            model.FleetNo = model.FleetNo.HasValue ? model.FleetNo : Convert.ToInt16(-1);
            model.SupplementNo = model.SupplementNo.HasValue ? model.SupplementNo : Convert.ToInt16(-1);
            int totalCount = -1;
            string sortExp = string.Empty;
            SortDirection sortDir = SortDirection.DESC;
            // Maps the grid's sortable columns, in display order, to data-set column names for the
            // sort helper.
            string[] ColSortMaps = new string[5] { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "SUP_NBR" };
            // Parses the sort column and direction from the DataTables request. The query below
            // receives ACCOUNT_NBR as its column and this direction.
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, ColSortMaps, out sortExp, out sortDir);
            if (StringUtil.isBlank(sortExp)) { sortExp = "AccountNbr"; }

            //Gets the Page Size
            int pageSize = 0;
            pageSize = int.Parse(Constants.UtilSettings.BLOCK_SIZE);

            DataSet dsResult = null;
            #region getting the data from DB

            // The page number is iDisplayStart divided by the block size, plus one, in integer
            // division. With a block size of 10, iDisplayStart 0 gives page 1 and 20 gives page 3.
            dsResult = _iErrorCorrectionQueryService.fetchSupplementForErrorCorrectionWithPaging
                (model.AccountNO.Value, model.FleetNo.Value, model.FleetExpiryYear.Value, model.FleetExpiryMonth.Value, model.SupplementNo.Value,
                webContext.OperationLevel, ColSortMaps[0], sortDir, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalCount,
                ((param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1));

            #endregion
            #region populates the records for grid view

            // Each row becomes an object array: an empty first cell, the account, the fleet padded
            // to three digits (7 becomes "007"), the year, the month padded to two digits (3
            // becomes "03"), the supplement, the raw type, the status with its code-table text,
            // and the raw carrier type. Select is deferred, so the code-table lookups run when
            // Json serialises the rows.
            EnumerableRowCollection<object[]> result = dsResult.Tables[0].AsEnumerable().Select(x => new object[] { "",
                        x.Field<object>("ACCOUNT_NBR").ToString(),
                        Convert.ToInt32(x.Field<object>("FL_NBR")).ToString("000"),
                        x.Field<object>("FL_EXP_CCYY").ToString(),
                        Convert.ToInt32(x.Field<object>("FL_EXP_MM")).ToString("00"),
                        x.Field<object>("SUP_NBR").ToString(),
                        x.Field<object>("SUP_TYPE_IND"),
                        //To display Supplement Status as 1-EDITED
                        _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", x.Field<object>("SUP_STAT_IND").ToString(),webContext.UserLanguagePref),
                        x.Field<object>("FL_CARRIER_TYPE_IND")}
                        );
            #endregion
            // The total count fills both the total and filtered counts. The last flag is true only
            // when the total exceeds CLIENT_SIDE_MAX_RECORDS; with a limit of 500, a total of 501
            // sets it.
            return Json(new JQueryDataTable<string, int, int, EnumerableRowCollection<object[]>, bool>(
                              param.sEcho,
                              totalCount,
                              totalCount,
                              result,
                              totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
                              ));
        }

        /// <summary>
        /// Method to perform Server side validation
        /// </summary>
        [NonAction]
        protected AppErrors ErrorCorrectionSearch_ServerValidate(ErrorCorrectionSearchVM model)
        {
            // Checks the search criteria one after another and collects the messages. Blank fleet,
            // year and supplement are skipped, but a blank account becomes "0" and fails the
            // positive test.
            AppErrors mcsErrors = new AppErrors();
            string strAccountNumber = model.AccountNO.HasValue ? model.AccountNO.ToString() : "0";
            string strFleetNumber = model.FleetNo.HasValue ? model.FleetNo.ToString() : "0";
            string strFleetExpiryYear = model.FleetExpiryYear.HasValue ? model.FleetExpiryYear.ToString() : "0";
            string strSupplementNumber = model.SupplementNo.HasValue ? model.SupplementNo.ToString() : "0";
            // The account checks stop at the first failure: not numeric gives GEN1006, above
            // int.MaxValue gives GEN1048, and zero or negative gives GEN05 with the range 1 to
            // 999999999.
            if (!StringUtil.isNumeric(strAccountNumber))
            {
                mcsErrors.addAppError((Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1006)));
            }
            else if (Convert.ToInt64(strAccountNumber) > int.MaxValue)
            {
                mcsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1048));
            }
            // handler for if any errors encountered while converting
            else if (!(Convert.ToInt32(strAccountNumber) > 0))
            {
                mcsErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN05"), Utility.Standard.Resources.AppResources.lblAccountNo, "1", "999999999"));
            }

            if (model.FleetNo.HasValue)
            {
                // Fleet number: not numeric gives GEN1007, above short.MaxValue gives GEN1049, and
                // zero or less gives GEN1008.
                if (!StringUtil.isNumeric(strFleetNumber.Trim()))
                {
                    mcsErrors.addAppError((Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1007)));
                }
                else if (Convert.ToInt32(strFleetNumber.Trim()) > short.MaxValue)
                {
                    mcsErrors.addAppError((Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1049)));
                }
                else if (!(Convert.ToInt32(strFleetNumber.Trim()) > 0))
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1008));
                }
            }
            if (model.FleetExpiryYear.HasValue)
            {
                // Expiry year: not numeric gives GEN1009, and zero or less gives GEN1010.
                if (!StringUtil.isNumeric(strFleetExpiryYear))
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1009));
                }
                // handler for if any errors encountered while converting
                else if (!(Convert.ToInt32(strFleetExpiryYear.Trim()) > 0))
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1010));
                }
            }
            if (model.SupplementNo.HasValue)
            {
                // Supplement number: not numeric gives GEN1044, above short.MaxValue gives
                // GEN1051, and negative gives GEN1045, so supplement 0 passes.
                if (!StringUtil.isNumeric(strSupplementNumber.Trim()))
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1044));
                }
                else if (Convert.ToInt32(strSupplementNumber) > short.MaxValue)
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1051));
                }

                else if (Convert.ToInt32(strSupplementNumber) < 0)
                {
                    mcsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1045));
                } 
            }

            //Assign values of Web Context

            if (Constants.AppUtil.extractErrors(mcsErrors) == null)
            {
                // The account becomes the current webContext account only when every check above
                // passed; the account checks in ErrorCorrectionSearch_Proceed run after this has
                // been set.
                int accountNumber = Convert.ToInt32(strAccountNumber.Trim());
                webContext.AccountNumber = accountNumber;
            }

            return mcsErrors;
        }

        /// <summary>
        /// Handle select
        /// </summary>
        public ActionResult ErrorCorrectionSearch_GridSelect(ErrorCorrectionSearchVM model)
        {

            // Handles a grid row's Select. grid_argument must hold five '#'-separated numbers in
            // the order account, fleet, expiry year, expiry month, supplement. Fewer fields make
            // the indexing throw, and non-numeric fields make the conversions throw.
            SessionContext sc = webContext.ToSessionContext();
            string[] parameters = model.grid_argument.Split('#');
            model.AccountNO = Convert.ToInt32(parameters[0]);
            short fltNumber = Convert.ToInt16(parameters[1]);
            short fltExpCCYear = Convert.ToInt16(parameters[2]);
            short fltExpMonth = Convert.ToInt16(parameters[3]);
            short suppNumber = Convert.ToInt16(parameters[4]);

            // The row's keys are stored in webContext before the status check, so they stay set
            // even when the check sends the user back.
            webContext.AccountNumber = model.AccountNO.Value;
            webContext.FleetExpCcYy = fltExpCCYear;
            webContext.FleetExpMm = fltExpMonth;
            webContext.FleetNumber = fltNumber;
            #region Warning Messages when NSF List is down
            AppErrors appErrors = new AppErrors();
            MT_Status_Check m = _MT_Status_Check;
            // Replaces the empty collection. Any IrpError from the IERC status check returns the
            // search page at once, without SelectRecord.
            appErrors = m.getStatusForIRP(sc, "IERC");
            if (appErrors.getIrpError() != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                model.setRequiredProps(new List<string>() { "AccountNO" });
                model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.AUDIT] = false;
                model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.EDIT] = false;
                model.VisiblePropDictionary[this.buttonPrefix + Utility.Core.Util.Buttons.ROUTING] = false;
                return View(ControllerConstants.DisplayPage.ERRORCORRECTIONSEARCH.ToString(), model);
            }

            #endregion

            // The collection from the status check is passed on, so SelectRecord adds its messages
            // to it; month goes before year to match SelectRecord's parameters.
            return SelectRecord(model, fltNumber, fltExpMonth, fltExpCCYear, suppNumber, appErrors);
        }
        #endregion
        #endregion

        #region ERROR CORRECTION INQUIRY THROUGH VEHICLE
        #region MCS View 1659	DataCleanUp Module using Notice enhancements for error undo
        /// <summary>
        /// Handles the vehicle inquiry page in the same way as the search page: the model is bound,
        /// PROCEED, QUIT and REFRESH are dispatched, HELP and unknown buttons return null, and a
        /// first visit shows an empty inquiry page.
        /// </summary>
        [NonAction]
        private ActionResult HandleErrorCorrVehicleInquiry(IFormCollection formCollection)
        {
            ErrorCorrectionVehicleSearchVM model = new ErrorCorrectionVehicleSearchVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.PROCEED:
                        result = ErrorCorrectionInquiry_Proceed(model, formCollection);
                        break;
                    case Utility.Core.Util.Buttons.QUIT:
                        result = ErrorCorrectionInquiry_Quit();
                        break;
                    case Utility.Core.Util.Buttons.HELP:
                        break;
                    case Utility.Core.Util.Buttons.REFRESH:
                        result = ErrorCorrectionInquiry_Refresh();
                        break;
                    default:
                        result = null;
                        break;
                }
            }

            else
            {
                result = ErrorCorrectionInquiry();
            }
            // As on the search page, this runs for every outcome, including a null result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            return result;
        }

        /// <summary>
        /// This method is used when Procceed button is pressed
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult ErrorCorrectionInquiry_Proceed(ErrorCorrectionVehicleSearchVM model, IFormCollection incommingFormCollection)
        {

            // The inquiry event is logged before the validity check, so invalid submissions are
            // logged too, and a logging failure throws out of this action.
            SetMcsEventLog(model);
            // An invalid model renders the same view without running the inquiry validation.
            if (this.ModelState.IsValid)
            {
                AppErrors appError = new Utility.Standard.Util.AppErrors();
                appError = validateForErrorCorrectionInquiry(model);
                if (Constants.AppUtil.extractErrors(appError) == null)
                {
                    // The vehicle list is shown only when the account and year validation finds no
                    // error; otherwise the errors go into ModelState and the list stays hidden.
                    model.IsDisplayVehicleList = true;
                }
                else
                {
                    model.IsDisplayVehicleList = false;
                    _CoreUtil.setModelErrors(appError, this.ModelState);
                }
            }
            return View(ControllerConstants.DisplayPage.ERRORCORRVEHICLEINQUIRY.ToString(), model);
        }

        /// <summary>
        /// This method is used when Error correction is called form the menu
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult ErrorCorrectionInquiry()
        {
            // A first visit renders a fresh model with ModelState cleared, so no posted value or
            // error is shown.
            ErrorCorrectionVehicleSearchVM mode = new ErrorCorrectionVehicleSearchVM();
            ModelState.Clear();

            return View(ControllerConstants.DisplayPage.ERRORCORRVEHICLEINQUIRY.ToString(), mode);
        }

        /// <summary>
        /// This method is used when Quit button is pressed
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult ErrorCorrectionInquiry_Quit()
        {
            // Quit is shared with the search page's QUIT and Cancel buttons.
            return Quit();
        }

        /// <summary>
        /// This method is used when Refresh button is pressed
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult ErrorCorrectionInquiry_Refresh()
        {
            // Refresh gives the same empty page as a first visit.
            ErrorCorrectionVehicleSearchVM mode = new ErrorCorrectionVehicleSearchVM();
            ModelState.Clear();
            return View(ControllerConstants.DisplayPage.ERRORCORRVEHICLEINQUIRY.ToString(), mode);
        }

        /// <summary>
        /// Sets the MCS Event Log Method with 'Inquiry,AccountNbr,FlNbr,FlExpCCyy'
        /// </summary>
        public void SetMcsEventLog(ErrorCorrectionVehicleSearchVM model)
        {
            // Writes an ERROR_CORRECTION_INQUIRY event for the IRP application, holding the
            // account, fleet and expiry values and the workstation. Any exception is logged as
            // fatal and thrown again wrapped.
            logger.debug("Entering ErrorCorrectionController.SetMcsEventLog()");
            McsEventLogDto objDto = new McsEventLogDto();
            try
            {
                // A null account is logged as 0; non-numeric text makes Convert throw, which the
                // catch below logs and throws again.
                int accountNbr = model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo);
                short fleetNbr = Convert.ToInt16(model.FleetNo);
                short flExpCCyy = (StringUtil.isBlank(model.FleetExpirationMonth) ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetExpirationMonth));

                 objDto.AccountNbr=accountNbr ;
                 objDto.FlNbr=fleetNbr ;
                 objDto.FlExpCcyy=flExpCCyy ;
                 // Eventdata is "Inquiry" followed by the account, fleet and expiry values, each
                 // followed by CmndStrSep. Account 123, fleet 4 and expiry 0 give "Inquiry",
                 // separator, "123", separator, "4", separator, "0", separator.
                 objDto.Eventdata = "Inquiry" + Constants.CmndStrSep + objDto.AccountNbr + Constants.CmndStrSep + objDto.FlNbr + Constants.CmndStrSep + objDto.FlExpCcyy + Constants.CmndStrSep;
                 objDto.EventTs= DateTime.Now;
                 objDto.EventType=Constants.EventLog.ERROR_CORRECTION_INQUIRY;
                 objDto.ApplicationType= Constants.APP_TYPE_IRP;
                 objDto.WorkStationId=webContext.WorkstationId;
                _iMcsEventLogCommandService.insertMcsEventLogDto(objDto, webContext.ToSessionContext());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ErrorCorrectionController.SetMcsEventLog(): " + e.Message, e);
                throw new Exception("Exception in ErrorCorrectionController.SetMcsEventLog(): " + e.Message, e);
            }
            logger.debug("Exiting ErrorCorrectionController.SetMcsEventLog()");
        }

        /// <summary>
        /// This method is used for server side validation
        /// </summary>
        /// <returns></returns>
        private AppErrors validateForErrorCorrectionInquiry(ErrorCorrectionVehicleSearchVM model)
        {
            // Gathers the inquiry's validation messages; a null account is checked as an empty
            // string.
            AppErrors appError = new AppErrors();

            appError.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.AccountNo ?? "", AppResources.lblAccountNo));

            // The model holds the year as text (null when left empty), so the year is validated only
            // when one was entered.
            if ((model.FleetExpirationMonth ?? "") != "")
            {
                appError.addAppErrors(Constants.AppUtil.ValidateYear(model.FleetExpirationMonth.ToString(), AppResources.lblFleetExpirationYear));
            }

            return appError;
        }


        /// <summary>
        /// This method is used for grid initial load
        /// </summary>
        /// <returns></returns>
        public ActionResult getErrCorrListForInq(JQueryDataTableParamModel param)
        {
            // JSON endpoint for the inquiry grid. The criteria are read straight from the posted
            // form, each blank one becomes -1, and the reply carries the rows plus a link string
            // for a single result.
            ErrorCorrectionVehicleSearchVM model = new ErrorCorrectionVehicleSearchVM();
            TryUpdateModelAsync(model).Wait();
            AppErrors appErrors = new AppErrors();

            int totalCount = -1;
            string link = string.Empty;

            // Only blank is mapped to -1; non-numeric text makes Convert throw.
            int accountNum = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"].ToString().Trim());
            short fltNum = this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetNo"].ToString().Trim());
            short fltExpYear = this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpYear"].ToString().Trim());
            short fltExpMonth = this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpMonth"].ToString().Trim());
            DataSet resultSet = null;
            int pageSize = (Constants.UtilSettings.BlockSize);
            #region populates the records for grid view
            try
            {
                int pageNumber = ((param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1);
            }
            catch (Exception)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY76").getMessage());
            }
            
            if (resultSet.Tables[0].Rows.Count == 1)
            {
                // The single-result link joins the display page name and the row's ACCOUNT_NBR,
                // FL_NBR, Fl_EXP_CCYY, COR_SUP_NBR, OPERATION_TYPE, FL_EXP_MM, SUP_TYPE_IND and
                // PAYMENT_DT with CmndStrSep, in the same order GetResult uses for each row's
                // link.
                link = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.ERRORCORRVEHICLESEARCHRESULTS.ToString() + Constants.CmndStrSep + resultSet.Tables[0].Rows[0]["ACCOUNT_NBR"]?.ToString()
                   + Constants.CmndStrSep + resultSet.Tables[0].Rows[0]["FL_NBR"]?.ToString() + Constants.CmndStrSep + resultSet.Tables[0].Rows[0]["Fl_EXP_CCYY"]?.ToString() + Constants.CmndStrSep
                + resultSet.Tables[0].Rows[0]["COR_SUP_NBR"]?.ToString() + Constants.CmndStrSep + resultSet.Tables[0].Rows[0]["OPERATION_TYPE"]?.ToString() + Constants.CmndStrSep
                + resultSet.Tables[0].Rows[0]["FL_EXP_MM"]?.ToString() + Constants.CmndStrSep + resultSet.Tables[0].Rows[0]["SUP_TYPE_IND"].ToString() + Constants.CmndStrSep + resultSet.Tables[0].Rows[0]["PAYMENT_DT"]?.ToString()).ToString();
            }

            // Turns the data set into string rows, each with its own link.
            List<string[]> result = GetResult(resultSet);

            #endregion
            // Like getErrorCorrList's reply, plus a sixth value: the URL-decoded link, which stays
            // empty unless exactly one row was found.
            return Json(new JQueryDataTable<string, int, int, List<string[]>, bool, string>(
                              param.sEcho,
                              totalCount,
                              totalCount,
                              result,
                              totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                              HttpUtility.UrlDecode(link)
                              ));
        }

        /// <summary>
        /// This method is used in getErrCorrListForInq() for populating list
        /// </summary>
        /// <returns></returns>
        public List<string[]> GetResult(DataSet dt)
        {
            // Builds one string array per row of the first table; a null table gives an empty
            // list.
            List<string[]> searchResults = new List<string[]>();
            int cols = dt.Tables[0] != null ? dt.Tables[0].Columns.Count : 0;
            int rows = dt.Tables[0] != null ? dt.Tables[0].Rows.Count : 0;
            for (int iRowCount = 0; iRowCount < rows; iRowCount++)
            {
                List<string> errCorrList = new List<string>();
                // The first cell is left empty, as in getErrorCorrList's rows.
                errCorrList.Add(string.Empty);
                // Appending string.Empty turns a DBNull value into an empty string, since DBNull
                // converts to "".
                errCorrList.Add(dt.Tables[0].Rows[iRowCount]["ACCOUNT_NBR"]?.ToString() + string.Empty);
                // Padded to three digits, so fleet 7 shows as "007"; a DBNull fleet becomes "",
                // which Convert.ToInt16 rejects by throwing.
                short fltNumFmt = Convert.ToInt16(dt.Tables[0].Rows[iRowCount]["FL_NBR"]?.ToString() + string.Empty);
                errCorrList.Add(fltNumFmt.ToString("000"));
                // The expiry shows as month and year: month 3 becomes "03", then "/", then the
                // year. A DBNull month makes Convert.ToInt32 throw.
                errCorrList.Add(Convert.ToInt32(dt.Tables[0].Rows[iRowCount]["FL_EXP_MM"]).ToString("00") + "/" + dt.Tables[0].Rows[iRowCount]["FL_EXP_CCYY"]?.ToString() + string.Empty);
                errCorrList.Add(dt.Tables[0].Rows[iRowCount]["COR_SUP_NBR"] + string.Empty);
                errCorrList.Add(dt.Tables[0].Rows[iRowCount]["OPERATION_TYPE"] + string.Empty);
                errCorrList.Add(dt.Tables[0].Rows[iRowCount]["SUP_TYPE_IND"] + string.Empty);
                errCorrList.Add(dt.Tables[0].Rows[iRowCount]["PAYMENT_DT"] + string.Empty);

                // Each row's link is made from the page name and that row's fields joined by
                // CmndStrSep, and is added as the row's ninth and last cell.
                var link = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.ERRORCORRVEHICLESEARCHRESULTS.ToString() + Constants.CmndStrSep + dt.Tables[0].Rows[iRowCount]["ACCOUNT_NBR"]?.ToString()
                    + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[iRowCount]["FL_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[iRowCount]["Fl_EXP_CCYY"]?.ToString() + string.Empty + Constants.CmndStrSep
                    + dt.Tables[0].Rows[iRowCount]["COR_SUP_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[iRowCount]["OPERATION_TYPE"]?.ToString() + string.Empty + Constants.CmndStrSep
                    + dt.Tables[0].Rows[iRowCount]["FL_EXP_MM"]?.ToString() + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[iRowCount]["SUP_TYPE_IND"]?.ToString() + string.Empty + Constants.CmndStrSep + dt.Tables[0].Rows[iRowCount]["PAYMENT_DT"]?.ToString() + string.Empty);
                errCorrList.Add(link);
                searchResults.Add(errCorrList.ToArray());
            }
            return searchResults;
        }
        #endregion
        #endregion
    }
}
