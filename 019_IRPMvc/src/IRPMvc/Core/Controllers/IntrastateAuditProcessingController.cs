/*
 * Runs the two-page intrastate audit flow for the fleet and supplement held in webContext.
 * ProcessRequest sends each display page to a handler, and each handler binds the posted form and
 * branches on the button pressed. The entry page shows read-only fleet header fields and a vehicle
 * grid that FetchVehicleRecords fills as JSON. Proceed there checks the audited distances and, if
 * nothing fails, shows the review page. Proceed on the review page sends one supplement record per
 * grid row to the audit command service, copies the returned transaction and session numbers back
 * into webContext, and redirects to the BILLING intrastate audit page.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Audit;
using Utility.Core.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Handlers share no per-request fields of their own; they read account, fleet, expiry and
    /// supplement numbers from webContext and report problems through ModelState.
    /// </summary>
    public class IntrastateAuditProcessingController : BaseController
    {
        /// <summary>
        /// Query and command services the handlers call; each is stored once by the constructor and
        /// never reassigned.
        /// </summary>
        private readonly GenServiceLayer.Standard.Service.IQuery.ITransLogQueryService _iTransLogQueryService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService _iVehicleQueryService;
        private readonly IRPServiceLayer.Standard.Service.ICommand.IBillingCommandService _iBillingCommandService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService _iSupplementQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        private readonly IRPServiceLayer.Standard.Service.ICommand.IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService _iFleetQueryService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService _iAuditCommandService;
        private readonly IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly ICoreUtil _CoreUtil;
        private AppErrors errors = new AppErrors();
        private List<string> requiredProps = new List<string>();
        /// <summary>
        /// Typed HTML helper for the view model, used only by DisableOnMileagePage to turn property
        /// expressions into the ids of the elements to disable.
        /// </summary>
        private readonly Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelper<IntrastateAuditProcessingVM> _IntrastateAuditProcessingModelHelper;

        /// <summary>
        /// Shared MVC, view and session dependencies go straight to the base constructor; only the
        /// services this class calls are kept in fields.
        /// </summary>
        public IntrastateAuditProcessingController(IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService iVehicleQueryService, IRPServiceLayer.Standard.Service.ICommand.IBillingCommandService iBillingCommandService, IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService iSupplementQueryService, IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService, IRPServiceLayer.Standard.Service.ICommand.IIrpTransLogCommandService iIrpTransLogCommandService, IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService iFleetQueryService, IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService iAuditCommandService, IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService iEntCustomerQueryService, GenServiceLayer.Standard.Util.ServiceUtil serviceUtil,
            ITransLogQueryService iTransLogQueryService, ICodeTableQueryService iCodeTableQueryService, GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
           IHtmlGenerator htmlGenerator,
           ICompositeViewEngine compositeViewEngine,
           IModelMetadataProvider modelMetadataProvider,
           IViewBufferScope viewBufferScope,
           IActionContextAccessor actionContextAccessor,
           IOptions<MvcViewOptions> options, IAppUtil appUtil, ICoreUtil coreUtil,
            Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelper<IntrastateAuditProcessingVM> IntrastateAuditProcessingModelHelper, IWebHostEnvironment webHostEnvironment) : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _CoreUtil = coreUtil;
            _IntrastateAuditProcessingModelHelper = IntrastateAuditProcessingModelHelper;
            _iTransLogQueryService = iTransLogQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iAuditCommandService = iAuditCommandService;
            _iFleetQueryService = iFleetQueryService;
            _iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iBillingCommandService = iBillingCommandService;
            _iIrpTransLogCommandService = iIrpTransLogCommandService;
            _iSupplementQueryService = iSupplementQueryService;
        }

        /// <summary>
        /// Strips "Controller" from the type name, giving "IntrastateAuditProcessing"; Replace
        /// removes every occurrence, not just the suffix.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return typeof(IntrastateAuditProcessingController).Name.ToString().Replace("Controller", "");
            }
        }

        /// <summary>
        /// Static, so one logger instance serves every request handled by this controller type.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(IntrastateAuditProcessingController));

        /// <summary>
        /// Display pages not listed below fall through, and the method returns null for them.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult returnToView = null;
            switch (displayPage)
            {
                case DisplayPage.PAGE359:   // the audit's review hands on by this name (AuditController)
                case DisplayPage.intrastateAuditProcessing:
                case DisplayPage.Intrastate_Audit_Processing:   // WIP resumes an open intrastate audit by this name (WIPController)
                    returnToView = HandleIntrastateAuditProcessing(incommingFormCollection);
                    break;
                case DisplayPage.intrastateAuditProcessingView:
                    returnToView = HandleIntrastateAuditProcessingView(incommingFormCollection);
                    break;
            }
            return returnToView;
        }
        /// <summary>
        /// Handles the review page: a postback dispatches on the bound button name, and a first
        /// visit loads the entry page instead of the review page. An unmatched button name leaves
        /// the result null.
        /// </summary>
        private ActionResult HandleIntrastateAuditProcessingView(IFormCollection incommingFormCollection)
        {
            ActionResult returnToView = null;
            IntrastateAuditProcessingVM intrastateAuditProcessingVm = new IntrastateAuditProcessingVM();
            // Wait blocks until model binding finishes, so ModelState is complete before any
            // handler checks IsValid.
            TryUpdateModelAsync(intrastateAuditProcessingVm).Wait();
            if (IsPostBack)
            {
                switch (intrastateAuditProcessingVm.form_button_Name)
                {
                    case Buttons.proceed:
                        returnToView = IntrastateAuditProcessingViewProceedButton(intrastateAuditProcessingVm, incommingFormCollection);
                        break;
                    case Buttons.Back:
                        returnToView = IntrastateAuditProcessing_Back(intrastateAuditProcessingVm);
                        break;
                }
            }
            else
            {
                // A fresh model drops whatever binding put into the first one, so the page load
                // starts from database values only.
                intrastateAuditProcessingVm = new IntrastateAuditProcessingVM();
                DisableOnMileagePage(intrastateAuditProcessingVm);
                returnToView = IntrastateAuditProcessingPageLoad(intrastateAuditProcessingVm, incommingFormCollection);
            }
            return returnToView;
        }
        /// <summary>
        /// Turns each review-grid row into a CorrectionVehicleSupplementDto. VehId becomes VehID
        /// and AuditedDistance becomes Mileage; for example, a row with VehId "1234" and
        /// AuditedDistance "15000" yields VehID 1234 and Mileage 15000. Each record is stamped with
        /// the current office, user and time.
        /// </summary>
        private ActionResult IntrastateAuditProcessingViewProceedButton(IntrastateAuditProcessingVM intrastateAuditProcessingVm, IFormCollection incommingFormCollection)
        {
            // Starts as the review page, so an invalid ModelState re-renders the same page with
            // its errors.
            ActionResult returnToView = View(DisplayPage.intrastateAuditProcessingView.ToString(), intrastateAuditProcessingVm);
            AppErrors appErrors = new AppErrors();
            if (ModelState.IsValid)
            {
                // Clearing ModelState drops the posted-value entries before the service call and
                // redirect.
                ModelState.Clear();
                List<CorrectionVehicleSupplementDto> VehicleSupplementList = new List<CorrectionVehicleSupplementDto>();
                // One DTO per posted grid row, in grid order; zero distances are sent as zero, not
                // skipped.
                for (int i = 0; i < intrastateAuditProcessingVm.VehicleTrackingGridRows.Count; i++)
                {
                    CorrectionVehicleSupplementDto correctionVehicleSupplementDto = new CorrectionVehicleSupplementDto();
                    correctionVehicleSupplementDto.VehID = intrastateAuditProcessingVm.VehicleTrackingGridRows[i].VehId.ConvertToInt();
                    correctionVehicleSupplementDto.Mileage = intrastateAuditProcessingVm.VehicleTrackingGridRows[i].AuditedDistance.ConvertToInt();
                    correctionVehicleSupplementDto.OfficeId = webContext.OfficeId;
                    correctionVehicleSupplementDto.LastUpdTs = System.DateTime.Now;
                    correctionVehicleSupplementDto.LastUpdUserId = webContext.UserId;
                    VehicleSupplementList.Add(correctionVehicleSupplementDto);
                }
                // The session context goes to the service, and its TransectionId and SessionNbr
                // are read back afterwards. Copying them into webContext is how the billing page
                // learns which transaction to bill, because the redirect carries only the display
                // page.
                SessionContext session = webContext.ToSessionContext();
                _iAuditCommandService.initialisedIntrastateAuditAudit(VehicleSupplementList, session);
                webContext.TransectionId = session.TransectionId;
                webContext.SessionNbr = session.SessionNbr;
                // The redirect means a browser refresh on the billing page does not post the audit
                // again.
                returnToView = RedirectToAction("ProcessRequest", "BILLING", new
                {
                    displayPage = DisplayPage.intrastateAuditBilling,
                });
            }
            // Messages reach ModelState only when extractErrors returns non-null, which the code
            // treats as meaning errors exist.
            if (appErrors.extractErrors() != null)
                _CoreUtil.setModelErrors(appErrors, ModelState);

            return returnToView;
        }

        /// <summary>
        /// Re-renders the entry page with the model exactly as bound; it does not reload header
        /// data or call DisableOnMileagePage.
        /// </summary>
        private ActionResult IntrastateAuditProcessing_Back(IntrastateAuditProcessingVM intrastateAuditProcessingVm)
        {
            ActionResult returnToView = null;
            returnToView = View(DisplayPage.intrastateAuditProcessing.ToString(), intrastateAuditProcessingVm);
            return returnToView;
        }

        /// <summary>
        /// Backs out the open correction. It looks up the earlier service transaction for the
        /// current session number and passes it to irpCorrBackOut. If nothing comes back, any
        /// pending webContext messages are replaced and the user leaves through Quit. Otherwise the
        /// entry page is shown with the back-out errors.
        /// </summary>
        private ActionResult IntrastateAuditProcessingCancelButton(IntrastateAuditProcessingVM intrastateAuditProcessingVm, IFormCollection incommingFormCollection)
        {
            ActionResult returnToView = View(DisplayPage.intrastateAuditProcessing.ToString(), intrastateAuditProcessingVm);
            AppErrors appErrors = new AppErrors();
            SessionContext session = webContext.ToSessionContext();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // The transaction id is looked up by session number, so this depends on
                // webContext.SessionNbr still holding the audit's session.
                int Tsn = Convert.ToInt32(_iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr));
                AppErrors cancelErrors = new AppErrors();
                // Whatever irpCorrBackOut returns is merged into a new collection, so an empty
                // return counts as success at the check below.
                cancelErrors.addAppErrors(_iIrpTransLogCommandService.irpCorrBackOut(Tsn, "", session, string.Empty, Constants.UtilSettings.BaseJuris, null));
                if (cancelErrors.extractErrors() == null)
                {
                    // Pending messages in webContext are cleared first, so earlier messages are
                    // not carried into the page after Quit.
                    if (webContext.AppErrors != null)
                    {
                        webContext.AppErrors.Clear();
                        webContext.AppErrors.AddAppErrors(cancelErrors);
                    }
                    returnToView = Quit();
                }
                else
                {
                    _CoreUtil.setModelErrors(cancelErrors, ModelState);
                }
            }
            if (appErrors.extractErrors() != null)
                _CoreUtil.setModelErrors(appErrors, ModelState);
            // Disabling the header after the result is built still takes effect, because the view
            // holds this same model instance and renders only after the action returns.
            DisableOnMileagePage(intrastateAuditProcessingVm);
            return returnToView;
        }

        /// <summary>
        /// Validates the entry grid before showing the review page. An empty grid fails at once.
        /// Otherwise it flags heavy vehicles whose audited distance ends in a configured ending,
        /// and it requires at least one positive distance. It then refills the header from the
        /// services, and any error sends the user back to the entry page.
        /// </summary>
        private ActionResult IntrastateAuditProcessingProceedButton(IntrastateAuditProcessingVM intrastateAuditProcessingVm, IFormCollection incommingFormCollection)
        {
            ActionResult returnToView = null;
            AppErrors appErrors = new AppErrors();
            List<string> lstDistanceEndsVins = new List<string>();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // A missing or empty grid adds IRPERRCORR05 and skips every other check and the
                // header refill.
                if (intrastateAuditProcessingVm.VehicleTrackingGridRows == null ||
                    intrastateAuditProcessingVm.VehicleTrackingGridRows.Count == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPERRCORR05));
                }
                else
                {
                    foreach (IntrastateAuditProcessingVM.VehicleTrackingGridRowVM Vo in intrastateAuditProcessingVm.VehicleTrackingGridRows)
                    {
                        // Blank and zero distances are exempt from the ending check; only entered
                        // non-zero values are tested.
                        if (Vo.AuditedDistance != null && Vo.AuditedDistance.ConvertToInt() != 0)
                        {
                            // The comma-separated setting is split again for every row; each piece
                            // is matched as a suffix of the raw text entered.
                            List<string> lstDistanceEndingValuesForActual = Constants.UtilSettings.DistanceEndsValueForActual.Split(',').ToList();
                            // Both conditions must hold: the text ends with a listed ending and
                            // the weight is at least 62000. If the setting were "000", then
                            // "15000" on a 62000-lb vehicle matches, while "15001", or the same
                            // distance on a 61999-lb vehicle, does not.
                            if ((lstDistanceEndingValuesForActual.Any(x => Vo.AuditedDistance.EndsWith(x))) && Vo.Weight.ConvertToInt() >= 62000)
                            {
                                // Trimming and upper-casing lets Distinct below merge VINs that
                                // differ only in spacing or case.
                                lstDistanceEndsVins.Add(Vo.Vin.Trim().ToUpper());
                            }
                        }
                    }
                    if (lstDistanceEndsVins.Count > 0)
                    {
                        lstDistanceEndsVins = lstDistanceEndsVins.Distinct().ToList();
                        // Only one IRPMLG77 message is added, with every flagged VIN joined by
                        // commas; for example " For VIN ID: A1, B2." is appended to the configured
                        // text.
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG77) + " For VIN ID: " + StringUtil.getCommaSeparatedStringFromList(lstDistanceEndsVins.ToList()) + "."), false));
                    }

                    // Checked across all rows: if every distance is blank or zero (for example "0"
                    // and "0"), IRPMLG78 is raised once, naming the audited distance label.
                    bool anyGreaterVal = intrastateAuditProcessingVm.VehicleTrackingGridRows.Any(a => a.AuditedDistance.ConvertToInt() > 0);
                    if (!anyGreaterVal)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG78, AppResources.lblAuditedDistance));
                    }

                    // The header is re-read from the fleet, customer and code tables instead of
                    // taken from the post, and this runs even when errors were added above. The
                    // entry page shown on error therefore still has its header.
                    FleetDto fltDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    intrastateAuditProcessingVm.AccountNo = webContext.AccountNumber.ToString();
                    // Display formats used here and in the page load: fleet 7 becomes "007",
                    // supplement 3 becomes "003", expiry month 4 becomes "04". A USDOT number of 0
                    // becomes empty, and 12345 becomes "000012345".
                    intrastateAuditProcessingVm.FleetNo = webContext.FleetNumber.ToString().PadLeft(3, '0');
                    intrastateAuditProcessingVm.SupplementNo = webContext.SupplementNbr.ToString("000");
                    intrastateAuditProcessingVm.RegistrantName = webContext.RegistrantName;
                    intrastateAuditProcessingVm.DbaName = fltDto.DBA;
                    intrastateAuditProcessingVm.FleetExpMm = webContext.FleetExpMm.ToString("00");
                    intrastateAuditProcessingVm.FleetExpCcYy = webContext.FleetExpCcYy.ToString();
                    intrastateAuditProcessingVm.UsdotNbr = fltDto.UsdotNbr == 0 ? string.Empty : fltDto.UsdotNbr.ToString("000000000");
                    intrastateAuditProcessingVm.Tin = fltDto.TinNbr;
                    // FLTTYPEI and REGTYP are the code tables whose hyphenated descriptions are
                    // shown for fleet type and registrant type, in the user's language.
                    intrastateAuditProcessingVm.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fltDto.FltType, webContext.UserLanguagePref);
                    intrastateAuditProcessingVm.FleetEffDate = Utility.Standard.Util.StringUtil.DateToString(fltDto.FltEffDate);
                    intrastateAuditProcessingVm.SupplementDesc = webContext.SupplementDescHeader.ToUpper();
                    EntClientDto entDto = _iEntCustomerQueryService.getEntClientDtoByCan(Convert.ToInt32(webContext.AccountNumber));
                    intrastateAuditProcessingVm.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("REGTYP", entDto.regType, webContext.UserLanguagePref);
                    // Blank distances become "0", so every row carries a number to the review
                    // page.
                    for (int i = 0; i < intrastateAuditProcessingVm.VehicleTrackingGridRows.Count; i++)
                    {
                        if (intrastateAuditProcessingVm.VehicleTrackingGridRows[i].AuditedDistance == null)
                        {
                            intrastateAuditProcessingVm.VehicleTrackingGridRows[i].AuditedDistance = "0";
                        }
                    }
                }
            }

            // Called whether or not errors were added, unlike the other handlers, which check
            // extractErrors first.
            _CoreUtil.setModelErrors(appErrors, ModelState);

            // The page choice depends only on appErrors: any error returns the entry page, and
            // none shows the review page.
            if (appErrors.extractErrors() != null)
            {
                returnToView = View(DisplayPage.intrastateAuditProcessing.ToString(), intrastateAuditProcessingVm);
            }
            else
            {
                returnToView = View(DisplayPage.intrastateAuditProcessingView.ToString(), intrastateAuditProcessingVm);
            }
            DisableOnMileagePage(intrastateAuditProcessingVm);
            return returnToView;
        }

        /// <summary>
        /// Builds the entry page from scratch. It clears ModelState so the rendered fields come
        /// from the model just filled. The header is loaded from the fleet, customer and code-table
        /// services. Messages left in webContext by an earlier request are shown once.
        /// </summary>
        private ActionResult IntrastateAuditProcessingPageLoad(IntrastateAuditProcessingVM intrastateAuditProcessingVm, IFormCollection incommingFormCollection)
        {
            ActionResult returnToView = null;
            AppErrors appErrors = new AppErrors();
            ModelState.Clear();

            FleetDto fltDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            intrastateAuditProcessingVm.AccountNo = webContext.AccountNumber.ToString();
            intrastateAuditProcessingVm.FleetNo = webContext.FleetNumber.ToString().PadLeft(3, '0');
            intrastateAuditProcessingVm.SupplementNo = webContext.SupplementNbr.ToString("000");
            intrastateAuditProcessingVm.RegistrantName = webContext.RegistrantName;
            intrastateAuditProcessingVm.DbaName = fltDto.DBA;
            intrastateAuditProcessingVm.FleetExpMm = webContext.FleetExpMm.ToString("00");
            intrastateAuditProcessingVm.FleetExpCcYy = webContext.FleetExpCcYy.ToString();
            intrastateAuditProcessingVm.UsdotNbr = fltDto.UsdotNbr == 0 ? string.Empty : fltDto.UsdotNbr.ToString("000000000");
            intrastateAuditProcessingVm.Tin = fltDto.TinNbr;
            intrastateAuditProcessingVm.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fltDto.FltType, webContext.UserLanguagePref);
            intrastateAuditProcessingVm.FleetEffDate = Utility.Standard.Util.StringUtil.DateToString(fltDto.FltEffDate);
            intrastateAuditProcessingVm.SupplementDesc = webContext.SupplementDescHeader.ToUpper();

            EntClientDto entDto = _iEntCustomerQueryService.getEntClientDtoByCan(Convert.ToInt32(webContext.AccountNumber));
            intrastateAuditProcessingVm.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("REGTYP", entDto.regType, webContext.UserLanguagePref);

            // Pending messages are moved into ModelState and then cleared, so they appear on this
            // render only.
            if (webContext.AppErrors != null)
            {
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }
            _CoreUtil.setModelErrors(appErrors, ModelState);
            DisableOnMileagePage(intrastateAuditProcessingVm);
            returnToView = View(DisplayPage.intrastateAuditProcessing.ToString(), intrastateAuditProcessingVm);
            return returnToView;
        }

        /// <summary>
        /// Handles the entry page. Clear reloads it from scratch, discarding the posted grid
        /// values. Quit leaves the flow, and coolookup and unknown buttons return null.
        /// </summary>
        private ActionResult HandleIntrastateAuditProcessing(IFormCollection incommingFormCollection)
        {
            ActionResult returnToView = null;
            IntrastateAuditProcessingVM intrastateAuditProcessingVm = new IntrastateAuditProcessingVM();
            TryUpdateModelAsync(intrastateAuditProcessingVm).Wait();
            if (IsPostBack)
            {
                switch (intrastateAuditProcessingVm.form_button_Name)
                {
                    case Buttons.proceed:
                        returnToView = IntrastateAuditProcessingProceedButton(intrastateAuditProcessingVm, incommingFormCollection);
                        break;
                    case Buttons.cancel:
                        returnToView = IntrastateAuditProcessingCancelButton(intrastateAuditProcessingVm, incommingFormCollection);
                        break;
                    case Buttons.quit:
                        returnToView = Quit();
                        break;
                    case Buttons.clear:
                        // A new model guarantees that no posted value survives into the reloaded
                        // page.
                        intrastateAuditProcessingVm = new IntrastateAuditProcessingVM();
                        returnToView = IntrastateAuditProcessingPageLoad(intrastateAuditProcessingVm, incommingFormCollection);
                        break;
                    case Buttons.coolookup:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                intrastateAuditProcessingVm = new IntrastateAuditProcessingVM();
                returnToView = IntrastateAuditProcessingPageLoad(intrastateAuditProcessingVm, incommingFormCollection);
            }
            return returnToView;
        }

        /// <summary>
        /// Collects the element ids of the eleven header fields and hands them to the model's
        /// setDisableProp. The grid columns are not in the list, so they stay editable. It returns
        /// the same instance it was given, and every caller here ignores the return value.
        /// </summary>
        private IntrastateAuditProcessingVM DisableOnMileagePage(IntrastateAuditProcessingVM IntrastateAuditProcessingmodel)
        {
            List<string> listPropsToDisable = new List<string>();
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.AccountNo).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.FleetExpCcYy).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.FleetExpMm).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.FleetNo).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.RegistrantName).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.RegistrantType).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.DbaName).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.SupplementDesc).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.SupplementNo).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.CMVFleetType).ToString());
            listPropsToDisable.Add(_IntrastateAuditProcessingModelHelper.cIdForController(m => m.FleetEffDate).ToString());
            IntrastateAuditProcessingmodel.setDisableProp(listPropsToDisable);

            return IntrastateAuditProcessingmodel;
        }

        /// <summary>
        /// Serves the vehicle grid as JSON for a DataTables request (sEcho, iDisplayStart). It
        /// reads one page of fleet vehicles, keeps rows under the intrastate mileage limit, and
        /// adds each row's tier and any audited mileage already saved for the current supplement.
        /// </summary>
        public ActionResult FetchVehicleRecords(JQueryDataTableParamModel param)
        {
            int accountNumber = System.Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = System.Convert.ToInt16(webContext.FleetNumber);
            short fleetExpDtMonth = System.Convert.ToInt16(webContext.FleetExpMm);
            short fleetExpDtYear = System.Convert.ToInt16(webContext.FleetExpCcYy);
            short supplNbr = System.Convert.ToInt16(webContext.SupplementNbr);

            DataSet ds = null;
            int totalRecords = -1;
            string sortExpressionRendered = string.Empty;
            var sortDirection = SortDirection.asc;

            // The order of these names must match the row arrays built below, because the sort
            // helper maps the requested column index to a name in this list.
            string[] displayedColumnsInGrid = new string[] { "VIN_ID", "PLATE_NBR", "UNIT_NBR", "TITLE_NBR", "GROSS_WGT_LBS", "MLG", "ORIGIONAL TIER", "AUDITED_DISTANCE", "AUDITED_TIER", "VEH_ID" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, displayedColumnsInGrid, out sortExpressionRendered, out sortDirection);
            // With no sortable column requested, rows are ordered by VIN_ID.
            if (StringUtil.isBlank(sortExpressionRendered))
            {
                sortExpressionRendered = "VIN_ID";
            }
            // The page number is 1-based: iDisplayStart divided by the BLOCK_SIZE setting, plus
            // one. For example, a start of 100 with a block of 50 gives page 3, and a start of 0
            // gives page 1.
            int pageNumber = (param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            int blockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize);

            // totalRecords goes in as -1 and is passed by ref, so the response reports whatever
            // count the service writes back.
            ds = _iVehicleQueryService.fetchVehicleDataForAuditDS(accountNumber, fleetNumber, fleetExpDtYear, fleetExpDtMonth, pageNumber, sortDirection, blockSize, sortExpressionRendered, ref totalRecords);

            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNumber, fleetNumber, fleetExpDtYear, fleetExpDtMonth, supplNbr);
            List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtos = new List<CorrectionVehicleSupplementDto>();
            // With no supplement the correction list stays empty, and the audited-distance column
            // becomes "" for every row.
            if (supplementDto != null)
            {
                correctionVehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetailsforAuditInvoice(accountNumber, fleetNumber, fleetExpDtYear,
                        fleetExpDtMonth, supplementDto.UId).ToList();
            }
            // Only rows with MLG below IntrastateAuditMileage are sent. Each row's original tier
            // is getTierValue applied to MLG. The audited distance is the saved mileage for a
            // matching VEH_ID, "0" when corrections exist but none match, and "" when there are
            // none. The audited tier is always "0".
            var listVehicles = (from t in ds.Tables[0].AsEnumerable()
                                where t.Field<int>("MLG") < Constants.UtilSettings.IntrastateAuditMileage
                                select new string[]
                {
                    t["VIN_ID"].ToString(),
                    t["PLATE_NBR"].ToString(),
                    t["UNIT_NBR"].ToString(),
                    t["TITLE_NBR"].ToString(),
                    t["GROSS_WGT_LBS"].ToString(),
                    t["MLG"].ToString(),
                    _iBillingCommandService.getTierValue(StringUtil.ConvertToDecimal(t.Field<object>("MLG").ToString())).ToString(),
                    correctionVehicleSupplementDtos.Count > 0 ? correctionVehicleSupplementDtos.Where(a=>a.VehID.ToString().equalsIgnoreCase(t["VEH_ID"].ToString())).Count() > 0 ? correctionVehicleSupplementDtos.Where(a => a.VehID.ToString().equalsIgnoreCase(t["VEH_ID"].ToString())).First().Mileage.ToString() : "0" : "",
                    decimal.Zero.ToString(),
                    t["VEH_ID"].ToString(),
                });

            // Both DataTables totals use the service count; tooManyRecords is true once that count
            // exceeds CLIENT_SIDE_MAX_RECORDS, and UiPgNbr echoes the page read.
            var rc = new { sEcho = param.sEcho, iTotalRecords = totalRecords, iTotalDisplayRecords = totalRecords, aaData = listVehicles, tooManyRecords = (totalRecords > System.Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)), UiPgNbr = pageNumber };
            return Json(rc);
        }
        #region Copy SupplementVM

        /// <summary>
        /// Returns the model's own supplementVM when one is present. Otherwise it builds one from
        /// the header strings: for example, FleetNo "007" becomes 7 and FleetExpMm "04" becomes 4.
        /// FleetType receives the hyphenated description, not the raw code, and ModulesName is
        /// fixed to "VEHICLE".
        /// </summary>
        public static SupplementVM CopySupplementVMData(IntrastateAuditProcessingVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM suppVm = new SupplementVM();
            suppVm.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            suppVm.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            suppVm.FleetExpiryMonth = StringUtil.ConvertToShort(model.FleetExpMm);
            suppVm.FleetExpiryYear = StringUtil.ConvertToShort(model.FleetExpCcYy);
            suppVm.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            suppVm.Tin = (model.Tin);
            suppVm.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
            suppVm.DBA = (model.DbaName);
            suppVm.FleetType = (model.CMVFleetType);
            suppVm.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            suppVm.SupplementDesc = (model.SupplementDesc);
            suppVm.RegistrantName = (model.RegistrantName);
            suppVm.ModulesName = "VEHICLE";
            return suppVm;
        }
        #endregion
    }
}
