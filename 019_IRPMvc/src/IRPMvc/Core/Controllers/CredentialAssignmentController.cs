/*
 * Runs a two-step credential entry flow for the current fleet supplement. The first step is an
 * entry page where credential numbers are posted; the second is a view where the user confirms or
 * goes back. ProcessRequest picks a handler from the requested display page. Each handler binds
 * the posted form into a fresh CredentialAssignmentVM, clears ModelState, and branches on the
 * pressed button name. Proceed validates the entry, turns the new-plate and override checkboxes
 * into Y/N strings and renders the second view; Back reverses that conversion and rerenders the
 * entry page. Account, fleet, cycle and supplement keys come from the shared webContext, which
 * Quit and the single-vehicle Refresh also reset.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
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
using System.Linq.Expressions;
using Unity;
using Utility.Core.Interface;
using Utility.Core.Models.CredentialAssignment;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Interface;
using System.Text.RegularExpressions;

using IAddressQueryService = IRPServiceLayer.Standard.Enterprise.Service.IQuery.IAddressQueryService;
namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// This class represents the controller for Credential Assignment.
    /// </summary>
    public partial class CredentialAssignmentController : BaseController
    {
        #region class properties

        #region injected properties

        private readonly ActivityLog _activityLog;
        private readonly ICoreUtil _CoreUtil;
        private IUnityContainer _iUnityContainer = null;

        private readonly MT_Status_Check _MT_Status_Check;
        private readonly IAccountQueryService _iAccountQueryService = null;
        private readonly ISupplementCommandService _iSupplementCommandService = null;
        private readonly ISupplementQueryService _iSupplementQueryService = null;
        private readonly IBatchQueryService _iBatchQueryService = null;
        private readonly IBatchCommandService _iBatchCommandService = null;
        private readonly IFleetQueryService _iFleetQueryService = null;
        private readonly ServiceUtil _serviceUtil;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IrpTransLog _irpTransLog;
        private readonly PageControllerForIRP _pageControllerForIRP;
        private readonly SupplementDao _supplementDao;
        private readonly IHtmlHelper<CredentialAssignmentVM> _CredentialAssignmentVMHelper;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly GenDataLayer.Standard.Dao.EntInvoiceDao _entInvoiceDao;
        private readonly RegistrantDao _registrantDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly PhxRegFailDao _phxRegFailDao;
        private readonly IMcsIrCredAssignQueryService _iMcsIrCredAssignQueryService;
        private readonly IMcsIrCredAssignCommandService _iMcsIrCredAssignCommandService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly McsIrCredAssignDao _mcsIrCredAssignDao;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly WeightGroupDao _weightGroupDao ;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        private readonly ICartQueryService _iCartQueryService;
        private readonly McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao;

        private readonly GenDataLayer.Standard.Dao.BatchDao _batchDao;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IPaymentCommandService _iPaymentCommandService;
        private readonly GenDataLayer.Standard.Dao.TransLogDao _TransLogDao;
        private readonly ITransLogQueryService _iTransLogQueryService;

        private readonly ICorrespondenceQueryService _iCorrespondenceQueryService;
        private readonly IMvUserQueryService _iMvUserQueryService;

        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly IMcsIrRegOwnerAddrQueryService _iMcsIrRegOwnerAddrQueryService;
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly VehSupFeeDao _vehSupFeeDao;
        private readonly McsIrSalesTaxDao _mcsIrSalesTaxDao;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly IRPDataLayer.ErrorCorrection.Dao.CorrectionDao _correctionDao = null;
        // for error handling purpose
        private AppErrors errors = new AppErrors();
        //CR 3_public rule_INS_3373_compnay type
        private bool generatePermitReport = false;

        /// <summary>
        /// Gives the controller's name without the Controller suffix as a fixed string, so callers
        /// can refer to this controller without a literal of their own.
        /// </summary>
        public static string ControllerName { get => "CredentialAssignment"; }

        //cr-4 isFirstVehicle 
        private bool isFirstVehicle = true;
        /// <summary>
        /// This is the default constructor for CredentialAssignmentController.
        /// </summary>
        /// <param name="MT_Status_Check">Instance of MT_Status_Check</param>
        /// <param name="iAccountQueryService">Instance of IAccountQueryService</param>
        /// <param name="iSupplementCommandService">Instance of ISupplementCommandService</param>
        /// <param name="iSupplementQueryService">Instance of ISupplementQueryService</param>
        /// <param name="iBatchQueryService">Instance of IBatchQueryService</param>
        /// <param name="iBatchCommandService">Instance of IBatchCommandService</param>
        /// <param name="iFleetQueryService">Instance of IFleetQueryService</param>
        /// <param name="iUnityContainer">Instance of IUnityContainer</param>
        /// <param name="serviceUtil">Instance of ServiceUtil</param>
        /// <param name="iMcsSessionActivityCommandService">Instance of IMcsSessionActivityCommandService</param>
        /// <param name="utilSettings">Instance of IUtilSettings</param>
        /// <param name="httpContextAccessor">Instance of IHttpContextAccessor</param>
        /// <param name="htmlGenerator">Instance of IHtmlGenerator</param>
        /// <param name="compositeViewEngine">Instance of ICompositeViewEngine</param>
        /// <param name="modelMetadataProvider">Instance of IModelMetadataProvider</param>
        /// <param name="viewBufferScope">Instance of IViewBufferScope</param>
        /// <param name="actionContextAccessor">Instance of IActionContextAccessor</param>
        /// <param name="options">Instance of IOptions</param>
        /// <param name="appUtil">Instance of IAppUtil</param>
        /// <param name="coreUtil">Instance of ICoreUtil</param>
        /// <param name="iCodeTableQueryService">Instance of ICodeTableQueryService</param>
        /// <param name="supplementDao">Instance of SupplementDao</param>
        /// <param name="credentialAssignmentVMHelper">Instance of CredentialAssignmentVMHelper</param>
        /// <param name="vehicleSupplementDao">Instance of VehicleSupplementDao</param>
        /// <param name="entInvoiceDao">Instance of EntInvoiceDao</param>
        /// <param name="registrantDao">Instance of RegistrantDao</param>
        /// <param name="iVehicleQueryService">Instance of IVehicleQueryService</param>
        /// <param name="phxRegFailDao">Instance of PhxRegFailDao</param>
        /// <param name="iMcsIrCredAssignQueryService">Instance of IMcsIrCredAssignQueryService</param>
        /// <param name="iMcsIrCredAssignCommandService">Instance of IMcsIrCredAssignCommandService</param>
        /// <param name="iDocumentQueryService">Instance of IDocumentQueryService</param>
        /// <param name="webHostEnvironment">Instance of webHostEnvironment</param>
        /// <param name="iFleetSupplementQueryService">Instance of iFleetSupplementQueryService</param>
        /// <param name="mcsIrCredAssignDao">Instance of McsIrCredAssignDao</param>
        /// <param name="iCustomerQueryService">Instance of ICustomerQueryService</param>
        /// <param name="iPaymentQueryService">Instance of IPaymentQueryService</param>
        /// <param name="weightGroupDao">Instance of WeightGroupDao</param>
        /// <param name="iVehicleSupplementCommandSevice">Instance of IVehicleSupplementCommandSevice</param>
        /// <param name="iCartQueryService">Instance of ICartQueryService</param>
        /// <param name="batchDao">Instance of GenDataLayer.Standard.Dao.BatchDao</param>
        /// <param name="iUICConnectorQueryService">Instance of IUICConnectorQueryService</param>
        /// <param name="iPaymentCommandService">Instance of IPaymentCommandService</param>
        /// <param name="transLogDao">Instance of transLogDao</param>
        /// <param name="iTransLogQueryService">Instance of iTransLogQueryService</param>
        /// <param name="iCorrespondenceQueryService">Instance of ICorrespondenceQueryService</param>
        /// <param name="iMvUserQueryService">Instance of iMvUserQueryService</param>
        /// <param name="activityLog">Instance of ActivityLog</param>
        /// <param name="iVehicleCommandService">Instance of VehicleCommandService</param>
        /// <param name="iMcsEventLogCommandService">Instance of McsEventLogCommandService</param>
        /// <param name="mcsIrRegOwnerAddrDao">Instance of McsIrRegOwnerAddrDao</param>
        /// <param name="iMcsIrRegOwnerAddrQueryService">Instance of IMcsIrRegOwnerAddrQueryService</param>
        /// <param name="iAddressQueryService">Instance of AddressQueryService</param>
        /// <param name="vehSupFeeDao">Instance of VehSupFeeDao</param>
        /// <param name="mcsIrSalesTaxDao">Instance of McsIrSalesTaxDao</param>
        /// <param name="iCorrespondenceCommandService">Instance of ICorrespondenceCommandService</param>
        public CredentialAssignmentController(MT_Status_Check MT_Status_Check,
            IAccountQueryService iAccountQueryService,
            ISupplementCommandService iSupplementCommandService,
            ISupplementQueryService iSupplementQueryService,
            IBatchQueryService iBatchQueryService,
            IBatchCommandService iBatchCommandService,
            IFleetQueryService iFleetQueryService,
            IUnityContainer iUnityContainer,
            ServiceUtil serviceUtil,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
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
            IWebHostEnvironment webHostEnvironment,
            ICodeTableQueryService iCodeTableQueryService,
            IrpTransLog irpTransLog,
            PageControllerForIRP pageControllerForIRP,
            SupplementDao supplementDao,
            IHtmlHelper<CredentialAssignmentVM> credentialAssignmentVMHelper,
            VehicleSupplementDao vehicleSupplementDao,
            GenDataLayer.Standard.Dao.EntInvoiceDao entInvoiceDao,
            RegistrantDao registrantDao,
            IVehicleQueryService iVehicleQueryService,
            PhxRegFailDao phxRegFailDao,
            IMcsIrCredAssignQueryService iMcsIrCredAssignQueryService,
            IMcsIrCredAssignCommandService iMcsIrCredAssignCommandService,
            IDocumentQueryService iDocumentQueryService,
            IFleetSupplementQueryService iFleetSupplementQueryService,
            McsIrCredAssignDao mcsIrCredAssignDao,
            ICustomerQueryService iCustomerQueryService,
            IPaymentQueryService iPaymentQueryService,
            WeightGroupDao weightGroupDao,
            IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
            ICartQueryService iCartQueryService,
            GenDataLayer.Standard.Dao.BatchDao batchDao,
            IUICConnectorQueryService iUICConnectorQueryService,
            IPaymentCommandService iPaymentCommandService,
            GenDataLayer.Standard.Dao.TransLogDao transLogDao,
            ITransLogQueryService iTransLogQueryService,
            ICorrespondenceQueryService iCorrespondenceQueryService,
            IMvUserQueryService iMvUserQueryService,
            IVehicleCommandService iVehicleCommandService,
            IMcsEventLogCommandService iMcsEventLogCommandService,
            McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao,
            IMcsIrRegOwnerAddrQueryService iMcsIrRegOwnerAddrQueryService,
            IAddressQueryService iAddressQueryService,
            VehSupFeeDao vehSupFeeDao,
            ActivityLog activityLog,
            McsIrSalesTaxDao mcsIrSalesTaxDao,
            ICorrespondenceCommandService iCorrespondenceCommandService,
            IRPDataLayer.ErrorCorrection.Dao.CorrectionDao correctionDao) : 
            base (iMcsSessionActivityCommandService, 
                serviceUtil, 
                utilSettings, 
                httpContextAccessor, 
                htmlGenerator, 
                compositeViewEngine, 
                modelMetadataProvider, 
                viewBufferScope, 
                actionContextAccessor, 
                options,
                webHostEnvironment)
        {
            // MVC rendering and session-activity infrastructure go to BaseController. Every other
            // dependency is kept in a field, including data-access objects that handlers call
            // directly, such as _supplementDao in btnProceedCredential.
            this._serviceUtil = serviceUtil;
            this._iUnityContainer = iUnityContainer;
            this._iFleetQueryService = iFleetQueryService;
            this._iBatchQueryService = iBatchQueryService;
            this._iAccountQueryService = iAccountQueryService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._MT_Status_Check = MT_Status_Check;
            this._iSupplementQueryService = iSupplementQueryService;
            this._iSupplementCommandService = iSupplementCommandService;
            this._iBatchCommandService = iBatchCommandService;
            this._CoreUtil = coreUtil;
            this._irpTransLog = irpTransLog;
            this._pageControllerForIRP = pageControllerForIRP;
            this._supplementDao = supplementDao;
            this._CredentialAssignmentVMHelper = credentialAssignmentVMHelper;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._entInvoiceDao = entInvoiceDao;
            this._registrantDao = registrantDao;
            this._iVehicleQueryService = iVehicleQueryService;
            this._phxRegFailDao = phxRegFailDao;
            this._iMcsIrCredAssignQueryService = iMcsIrCredAssignQueryService;
            this._iMcsIrCredAssignCommandService = iMcsIrCredAssignCommandService;
            this._iDocumentQueryService = iDocumentQueryService;
            this._iFleetSupplementQueryService = iFleetSupplementQueryService;
            this._mcsIrCredAssignDao = mcsIrCredAssignDao;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iPaymentQueryService = iPaymentQueryService;
            this._weightGroupDao = weightGroupDao;
            this._iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            this._iCartQueryService = iCartQueryService;
            this._batchDao = batchDao;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
            this._iPaymentCommandService = iPaymentCommandService;
            this._TransLogDao = transLogDao;
            this._iTransLogQueryService = iTransLogQueryService;
            this._iCorrespondenceQueryService = iCorrespondenceQueryService;
            this._iMvUserQueryService = iMvUserQueryService;
            this._iVehicleCommandService = iVehicleCommandService;
            this._iMcsEventLogCommandService = iMcsEventLogCommandService;
            this._iMcsIrRegOwnerAddrQueryService = iMcsIrRegOwnerAddrQueryService;
            this._mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            this._iAddressQueryService = iAddressQueryService;
            this._vehSupFeeDao = vehSupFeeDao;
            _activityLog = activityLog;
            this._mcsIrSalesTaxDao = mcsIrSalesTaxDao;
            this._iCorrespondenceCommandService = iCorrespondenceCommandService;
            this._correctionDao = correctionDao;
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Main action method of the controller.
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <param name="displayPage"></param>
        /// <returns>Returns the result for appropriate action</returns>
        [ServiceFilter(typeof(ActionFilters.OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            logger.debug("Entering CredentialAssignment.ProcessRequest");
            ActionResult returnActionResult = null;
            // The module name is set before dispatch, so every handler, including the default page
            // load, runs under the CREDENTIAL_ASSIGNMENT module.
            webContext.ModuleName = "CREDENTIAL_ASSIGNMENT";

            // Only two display pages have handlers. For example,
            // CREDENTIAL_ASSIGNMENTVIEW_CONTROLLERCONST goes to HandleCredentialAssignmentView,
            // while any other value, including pages not listed, falls to
            // CredentialAssignmentPageLoad.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENT_CONTROLLERCONST: returnActionResult = HandleCredentialAssignment(incommingFormCollection); break;
                case ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENTVIEW_CONTROLLERCONST: returnActionResult = HandleCredentialAssignmentView(incommingFormCollection); break;
                default: returnActionResult = CredentialAssignmentPageLoad(); break;
            }

            logger.debug("Exiting CredentialAssignment.ProcessRequest");
            return returnActionResult;
        }

        #endregion

        #region private action methods

        /// <summary>
        /// This method handles the functionality of credential assignment.
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns>Returns the credential assignment page</returns>
        [NonAction]
        public ActionResult HandleCredentialAssignment(IFormCollection incommingFormCollection)
        {
            logger.debug("Entering CredentialAssignment.HandleCredentialAssignment");
            CredentialAssignmentVM model = new CredentialAssignmentVM();
            ActionResult returnActionResult = null;
            // Form binding is waited on synchronously so the handler can stay synchronous. Any
            // binding errors land in ModelState, which is then cleared. Later validation therefore
            // starts from nothing, and HTML helpers render from the model instead of from stale
            // posted values.
            TryUpdateModelAsync(model).Wait();
            this.ModelState.Clear();
            logger.info("email value-"+model.Email);
            // Dropdown lists are filled before branching, so the non-postback page and both views
            // that Proceed can return already have their lists. Quit is the only branch that
            // leaves without a view built from this model.
            fillDropdown(model);
            // A request that is not a postback is a first visit, so CredentialAssignment builds
            // the initial page from the empty bound model.
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    // This button has no work here, so the switch breaks with returnActionResult
                    // still null, and null is returned.
                    case Buttons.CREDENTIAL_ASSIGNMENT_USPS_NOT_PERFORMED_BTN_CONST: break;
                    case Buttons.CREDENTIAL_ASSIGNMENT_QUIT_BTN_CONST:
                        {
                            // Errors and the credential script kept in webContext are cleared
                            // before quitting, so they are not carried into whatever page comes
                            // next.
                            webContext.AppErrors.Clear();
                            webContext.ScriptToOpenActiveXForCredential = null;
                            return Quit();
                        }
                    case Buttons.CREDENTIAL_ASSIGNMENT_PROCEED_BTN_CONST:
                        {
                            returnActionResult = btnProceedCredential(model, incommingFormCollection); break;
                        }

                    case Buttons.CREDENTIAL_ASSIGNMENT_REFRESH_BTN_CONST:
                        {
                            returnActionResult = btnRefreshCredential(model); break;
                        }

                    case Buttons.CREDENTIAL_ASSIGNMENT_CORRECTION_BTN_CONST:
                        {
                            returnActionResult = btnCorrectInventory(model); break;
                        }

                    // A posted button name that matches none of the constants above, such as an
                    // empty name, is handled exactly like Proceed and goes through the same
                    // validation.
                    default:
                        {
                            returnActionResult = btnProceedCredential(model, incommingFormCollection); break;
                        }
                }
            }
            else
            {
                returnActionResult = CredentialAssignment(model);
            }

            logger.debug("Exiting CredentialAssignment.HandleCredentialAssignment");
            return returnActionResult;
        }

        /// <summary>
        /// This method handles the functionality while clicking on back or proceed buttons on next page.
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleCredentialAssignmentView(IFormCollection incommingFormCollection)
        {
            logger.debug("Entering CredentialAssignment.HandleCredentialAssignmentView");
            CredentialAssignmentVM model = new CredentialAssignmentVM();
            ActionResult returnActionResult = null;

            // Binding follows the same bind-then-clear pattern as HandleCredentialAssignment, but
            // no dropdowns are filled here. The Back path fills them itself before rendering.
            TryUpdateModelAsync(model).Wait();
            this.ModelState.Clear();

            if (IsPostBack)
            {
                // Only Back and Proceed are handled. For any other button name, or for a request
                // that is not a postback, returnActionResult stays null and null is returned.
                switch (model.form_button_Name)
                {
                    case Buttons.CREDENTIAL_ASSIGNMENTVIEW_BACK_BTN_CONST:
                        {
                            returnActionResult = CredentialAssignmentView_Back(model, incommingFormCollection); break;
                        }
                    case Buttons.CREDENTIAL_ASSIGNMENT_PROCEED_BTN_CONST:
                        {
                            returnActionResult = CredentialAssignmentProceed(model, incommingFormCollection); break;
                        }
                }
            }
            logger.info("email value-" + model.Email);
            logger.debug("Exiting CredentialAssignment.HandleCredentialAssignmentView");
            return returnActionResult;

        }

        /// <summary>
        /// This method returns to the first page for credential assignment.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="incommingFormCollection"></param>
        /// <returns>Returns the credential assignment view</returns>
        [NonAction]
        public ActionResult CredentialAssignmentView_Back(CredentialAssignmentVM model, IFormCollection incommingFormCollection)
        {
            logger.debug("Entering CredentialAssignment.CredentialAssignmentView_Back");
            // ModelState is cleared so the entry page is rebuilt from the model values carried on
            // the second view, not from the values bound from that form.
            this.ModelState.Clear();
            if (this.ModelState.IsValid)
            {
                // These lines turn the Y/N strings back into checkbox flags, reversing what
                // btnProceedCredential did before showing the second view. Only an exact "Y" gives
                // true; "N", "y" or null all give false.
                model.chkNewPlateInd = model.NewPlateInd == "Y" ? true : false;
                model.ChkOverrideFromLcs = model.OverrideFromLcs == "Y" ? true : false;

                if (model.chkNewPlateInd)
                {
                    logger.info("New plate checkbox is checked on CredentialAssignment.CredentialAssignmentView_Back for plate:" + model.PlateNo + " UnitNbr:" + model.UnitNo);
                }
                if (model.ChkOverrideFromLcs)
                {
                    logger.info("Override checkbox is checked on CredentialAssignment.CredentialAssignmentView_Back for plate:" + model.PlateNo + " UnitNbr:" + model.UnitNo);
                }
                // Field states and dropdown lists are rebuilt before rendering, because the model
                // arrived fresh from the second view's post without them.
                setDisableProp(model);
                fillDropdown(model);

                logger.debug("Exiting CredentialAssignment.CredentialAssignmentView_Back");
                // The view name is the enum member's name from ToString, so the view file must be
                // named exactly like the DisplayPage member.
                return View(ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENT_CONTROLLERCONST.ToString(), model);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The method for Credential Assignment Proceed Button click.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult btnProceedCredential(CredentialAssignmentVM model, IFormCollection incommingFormCollection)
        {
            logger.debug("Entering CredentialAssignment.btnProceedCredential");
            ActionResult returnActionResult = null;

            // The custom validator receives the model by ref, so it may replace the instance.
            // Whatever errors it records in ModelState decide which page is shown next.
            CustomValidatorServerValidate(ref model);
            if (this.ModelState.IsValid)
            {
                // Once validation has passed, ModelState is cleared so the second view shows the
                // converted model values. Checkbox flags become Y/N strings, for example
                // ChkOverrideFromLcs true becomes "Y" and false becomes "N";
                // CredentialAssignmentView_Back reverses this.
                this.ModelState.Clear();
                model.OverrideFromLcs = model.ChkOverrideFromLcs == true ? "Y" : "N";
                model.NewPlateInd = model.chkNewPlateInd == true ? "Y" : "N";

                if (model.NewPlateInd == "Y")
                {
                    logger.info("New plate checkbox is checked on CredentialAssignment.btnProceedCredential for plate:" + model.PlateNo + " UnitNbr:" + model.UnitNo);
                }
                if (model.OverrideFromLcs == "Y")
                {
                    logger.info("Override checkbox is checked on CredentialAssignment.btnProceedCredential for plate:" + model.PlateNo + " UnitNbr:" + model.UnitNo);
                }

                //IRP_Project_3679: SSC and VIN fields must be ALPHANUMERIC (a-z, A-Z, and 0-9) & should be not matched for RTG should not throw any validation.
                int acctNumber = Convert.ToInt32(webContext.AccountNumber);
                Int16 fleetNumber = webContext.FleetNumber;
                Int16 fleetCycleMonth = webContext.FleetExpMm;
                Int16 fleetCycleYear = webContext.FleetExpCcYy;
                // The current supplement is read with the account, fleet, cycle year, cycle month
                // and supplement number from webContext, with the year passed before the month. A
                // null result skips both of the supplement-dependent checks below.
                SupplementDto supplement = _supplementDao.getSupplement(acctNumber, fleetNumber, fleetCycleYear, fleetCycleMonth, webContext.SupplementNbr);
                // The VICN number is required only when its field is editable, it is blank, the
                // supplement was found and its type is not RTG. For example, a blank VicnNo on an
                // editable field with SuppTypeInd "ABC" adds IRPGEN340, while SuppTypeInd "RTG"
                // adds nothing.
                if (!isVicnNoReadOnly && StringUtil.isBlank(model.VicnNo)) //Hotfix for Exception when ActiveX is not installed.
                {
                    if (supplement != null)
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, "RTG"))
                        {
                            errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPGEN340), AppResources.lblVicnNo));
                        }
                    }
                }

                //Changes for IRP 3766 : SSC & Emission Info fields has to be ALPHANUMERIC (a-z A-Z and 0-9). Hyphens should not be allowed.
                string sscNbrRegex = Constants.IrpSettings.SSCNbrRegex ?? "";
                // A missing setting falls back to an empty pattern, so Regex.IsMatch is never
                // handed a null pattern.
                string emissionNbrRegex = Constants.IrpSettings.EmissionNbrRegex ?? "";
                // The SSC number is checked only when it is filled in, and a non-matching value
                // adds IRPGEN231 labelled with the SSC field. The VICN number below is checked
                // against the emission pattern and reuses the same message with its own label, so
                // both can appear at once.
                if (StringUtil.isNotBlank(model.SSCNo) && !Regex.IsMatch(model.SSCNo, sscNbrRegex))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPGEN231), AppResources.lblSSCNo));
                }
                if (StringUtil.isNotEmpty(model.VicnNo) && !Regex.IsMatch(model.VicnNo, emissionNbrRegex))
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPGEN231), AppResources.lblVicnNo));
                }

                //IRP 4105 EDC edit: use the electronic delivery type of the supplement to do the check.
                if (StringUtil.ConvertToInt(model.TotalVeh) > 1 && StringUtil.ConvertToInt(model.NoOfVeh) == 1 &&
                        supplement != null && (supplement.ElecDeliveryType ?? "").Trim() == "")
                {
                    // This check fires when the account has more than one vehicle but only one is
                    // requested here, and the supplement has no electronic delivery type. For
                    // example, TotalVeh "5" with NoOfVeh "1" and an ElecDeliveryType of null or "
                    // " trims to an empty string and adds IRPCRED16. A missing supplement skips
                    // the check.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPCRED16));
                }

                // The collected messages are moved into ModelState so the view can display them.
                // The second view is then returned whether or not any message was added, which
                // means these checks do not send the user back to the entry page.
                _CoreUtil.setModelErrors(errors, this.ModelState);
                returnActionResult = View(ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENTVIEW_CONTROLLERCONST.ToString(), model);

            }
            else
            {
                // When the custom validator recorded errors, the entry page is shown with
                // ModelState kept, so its messages display. The dropdowns on this model were
                // already filled by HandleCredentialAssignment before it called this method.
                returnActionResult = View(ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENT_CONTROLLERCONST.ToString(), model);
            }

            logger.debug("Exiting CredentialAssignment.btnProceedCredential");
            return returnActionResult;
        }

        /// <summary>
        /// This method takes care of Credential Assignment Refresh functionality.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult btnRefreshCredential(CredentialAssignmentVM model)
        {
            logger.debug("Entering CredentialAssignment.btnRefreshCredential");
            ActionResult returnActionResult = null;

            CredentialAssignmentVM credAssignForNSPL = new CredentialAssignmentVM();
            // When more than one vehicle is requested, the posted model itself is reused, so the
            // blanking below clears the credential fields on the same instance that kept all the
            // other entries. For a single vehicle a brand-new model is used, and only EDC and
            // Email carry over.
            if (model.NoOfVeh != 1)
            {
                credAssignForNSPL = model;
            }

            // For the multi-vehicle case these two assignments copy a value onto itself. For the
            // single-vehicle case they are the only data kept from the post.
            credAssignForNSPL.EDC = model.EDC;
            credAssignForNSPL.Email = model.Email;

            // All credential numbers and the plate are blanked so the user can enter a fresh set.
            // For example, with NoOfVeh 3 the other posted fields survive, but PermitNo,
            // StickerNo, VicnNo, SSCNo, MV1, MV2 and PlateNo become empty strings.
            credAssignForNSPL.PermitNo = "";
            credAssignForNSPL.StickerNo = "";
            credAssignForNSPL.VicnNo = "";
            credAssignForNSPL.SSCNo = "";
            credAssignForNSPL.MV1 = "";
            credAssignForNSPL.MV2 = "";
            credAssignForNSPL.PlateNo = "";

            // ModelState is cleared so HTML helpers render the blanked values instead of the
            // numbers that were just posted.
            this.ModelState.Clear();
            if (model.NoOfVeh != 1)
            {
                // For several vehicles, the entry page is redrawn directly from the cleared model
                // after its dropdowns are refilled.
                fillDropdown(credAssignForNSPL);
                returnActionResult = View(ControllerConstants.DisplayPage.CREDENTIAL_ASSIGNMENT_CONTROLLERCONST.ToString(), credAssignForNSPL);
            }
            else
            {
                // For a single vehicle, the requested-vehicle counter in webContext goes back to 0
                // before CredentialAssignment rebuilds the page from the fresh model, so the
                // rebuild does not see the previous request count.
                webContext.VehRequestedForCredAssign = 0;
                returnActionResult = CredentialAssignment(credAssignForNSPL);
            }

            logger.debug("Exiting CredentialAssignment.btnRefreshCredential");
            return returnActionResult;
        }
        #endregion

        #endregion
    }
}
