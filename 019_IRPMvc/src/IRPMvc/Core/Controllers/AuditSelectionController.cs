/*
 * Runs a staged audit-sampling workflow. ProcessRequest sends each posted page to a handler:
 * sampling setup, criteria weighting and report delivery, the tracking selection, or the
 * work-in-progress search. Each handler binds a fresh AuditSelectionVM and switches on the posted
 * button name. Once a sample is created or picked, its id lives in webContext.SampleId, and later
 * steps reload the sample and its detail rows from the query services by that id. Within a page,
 * model.SelectionPageNo records the stage: each Proceed validates the current stage, calls a
 * command service and advances the stage. Three JSON endpoints feed server-side paged grids, and
 * private helpers map between view model and DTOs, set size flags from thresholds and pick
 * stratified or default account subsets.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Core.Models;
using Utility.Core.Models.Audit;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Core.Interface;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Interface;
using static Utility.Standard.Util.ControllerConstants;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Unity;
using static Utility.Standard.Util.Constants;
using Unity.Builder;
using Microsoft.AspNetCore.Hosting;
using IRPMvc.Core.Models;

#endregion

namespace IRPMvc.Core.Controllers
{
    #region

    #endregion

    /// <summary>
    /// The public entry points are ProcessRequest and the three grid endpoints
    /// (getselectionDetails, gettrackingDetails, getWIPDetails). Every other handler here is
    /// private or marked NonAction, so it runs only through ProcessRequest's dispatch.
    /// </summary>
    public class AuditSelectionController : BaseController
    {
        #region Instantiation

        /// <summary>
        /// Kept so the report steps in CriteriaSelectionProceed and exportToExcel can resolve a
        /// GenerateReport instance at the moment they need one, rather than taking it in the
        /// constructor.
        /// </summary>
        private IUnityContainer _iUnityContainer;

        private readonly IAuditSchedulingProcessQueryService _iAuditSchedulingProcessQueryService;
        private readonly IAuditSchedulingProcessCommandService _iAuditSchedulingProcessCommandService;
        private readonly IAuditSamplingQueryService _iAuditSamplingQueryService;
        private readonly IAuditSelectionIrpDtlsQueryService _iAuditSelectionIrpDtlsQueryService;
        private readonly IAuditSelectionCriteriaQueryService _iAuditSelectionCriteriaQueryService;
        private readonly IAuditSelectionCriteriaDtlsQueryService _iAuditSelectionCriteriaDtlsQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly ServiceUtil _serviceUtil;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly ICdCountyQueryService _iCdCountyQueryService;

        /// <summary>
        /// Copies AppErrors into ModelState, turns DataTables sort parameters into a column and
        /// direction, and builds the show-or-print URL for merged report files.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;

        /// <summary>
        /// Several injected services, such as the session-activity command service and the view
        /// infrastructure, are only forwarded to the base constructor; the audit, fleet, code-table
        /// and county services are kept in fields for the handlers below.
        /// </summary>
        public AuditSelectionController(IUnityContainer container,
            IAuditSchedulingProcessQueryService iAuditSchedulingProcessQueryService
            , IAuditSchedulingProcessCommandService iAuditSchedulingProcessCommandService
            , IAuditSamplingQueryService iAuditSamplingQueryService
            , IAuditSelectionIrpDtlsQueryService iAuditSelectionIrpDtlsQueryService
            , IAuditSelectionCriteriaQueryService iAuditSelectionCriteriaQueryService
            , IAuditSelectionCriteriaDtlsQueryService iAuditSelectionCriteriaDtlsQueryService
            , IFleetQueryService iFleetQueryService
            , ServiceUtil serviceUtil
            , IMcsSessionActivityCommandService iMcsSessionActivityCommandService
            , ICodeTableQueryService iCodeTableQueryService
            , ICdCountyQueryService iCdCountyQueryService
            , IUtilSettings utilSettings
            , IHttpContextAccessor httpContextAccessor
            , IHtmlGenerator htmlGenerator
            , ICompositeViewEngine compositeViewEngine
            , IModelMetadataProvider modelMetadataProvider
            , IViewBufferScope viewBufferScope
            , IActionContextAccessor actionContextAccessor
            , IOptions<MvcViewOptions> options
            , IAppUtil appUtil
            , ICoreUtil coreUtil
            , IWebHostEnvironment webHostEnvironment
        )
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor,
                htmlGenerator, compositeViewEngine, modelMetadataProvider,
                viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _iUnityContainer = container;

            _iCodeTableQueryService = iCodeTableQueryService;
            _serviceUtil = serviceUtil;
            _iFleetQueryService = iFleetQueryService;
            _iAuditSelectionCriteriaDtlsQueryService = iAuditSelectionCriteriaDtlsQueryService;
            _iAuditSamplingQueryService = iAuditSamplingQueryService;
            _iAuditSelectionCriteriaQueryService = iAuditSelectionCriteriaQueryService;
            _iAuditSelectionIrpDtlsQueryService = iAuditSelectionIrpDtlsQueryService;
            _iAuditSchedulingProcessQueryService = iAuditSchedulingProcessQueryService;
            _iAuditSchedulingProcessCommandService = iAuditSchedulingProcessCommandService;
            _iCdCountyQueryService = iCdCountyQueryService;

            _CoreUtil = coreUtil;
        }

        #endregion

        #region Controller handlers

        /// <summary>
        /// Declared with new static, so it hides the base member of the same name and is reached
        /// through the AuditSelectionController type rather than through a base reference.
        /// </summary>
        public new static string ControllerName => "AuditSelection";

        /// <summary>
        /// Routes one posted page to its handler by the DisplayPage value; any page not listed in
        /// the switch returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection,
            DisplayPage displayPage)
        {
            ActionResult retVal = null;
            switch (displayPage)
            {
                case DisplayPage.AuditSampling:
                    retVal = HandleAuditSampling(incommingFormCollection);
                    break;
                case DisplayPage.CriteriaSelection:
                    retVal = HandleCriteriaSelection(incommingFormCollection);
                    break;
                case DisplayPage.AuditTracking:
                    retVal = HandleAuditTracking(incommingFormCollection);
                    break;
                case DisplayPage.AuditWIP:
                    retVal = HandleAuditWIP(incommingFormCollection);
                    break;
            }
            return retVal;
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Save and Proceed both run AuditSamplingProceed, which decides what to do from
        /// model.SelectionPageNo. Refresh and OTHERS_287 redraw the current stage through
        /// AuditSampling. A first, non-postback visit also goes through AuditSampling, which then
        /// shows stage 0 with defaults.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditSampling(IFormCollection incommingFormCollection)
        {
            var model = new AuditSelectionVM();
            // Wait blocks until model binding has finished, because the switch below reads
            // form_button_Name and every called step reads SelectionPageNo from the bound model.
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    // The compiled AuditSampling page's own buttons: Save (on every stage, as Proceed's steps), Quit, Clear.
                    case Buttons.AuditSelection_Select_SAVE:
                    case Buttons.PROCEED: actionResult = AuditSamplingProceed(incommingFormCollection, model); break;
                    case Buttons.REFRESH: actionResult = AuditSampling(model); break;
                    case Buttons.CommonButton_QUIT:
                    case Buttons.QUIT: actionResult = Quit(); break;
                    case Buttons.CommonButton_CLEAR:
                    case Buttons.CLEAR:
                        // Clear keeps the posted values but must rebuild the county and
                        // sampling-type lists, since this model is new and the view renders those
                        // dropdowns.
                        fillDropdown(model);
                        actionResult = View(DisplayPage.AuditSampling.ToString(), model);
                        break;
                    case Buttons.DELETE: actionResult = AuditSamplingDelete(incommingFormCollection, model); break;
                    case Buttons.ADD: actionResult = AuditSamplingAdd(incommingFormCollection, model); break;
                    case Buttons.OTHERS_287: actionResult = AuditSampling(model); break;
                }
            }
            else
                actionResult = AuditSampling(model);
            return actionResult;
        }

        /// <summary>
        /// OTHERS_95 saves the weighted result and moves on to the AuditTracking view. Export runs
        /// the stratification report on its own. The other buttons re-enter CriteriaSelection,
        /// which works from the posted stage.
        /// </summary>
        [NonAction]
        private ActionResult HandleCriteriaSelection(IFormCollection incommingFormCollection)
        {
            var model = new AuditSelectionVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED: actionResult = CriteriaSelectionProceed(incommingFormCollection, model); break;
                    case Buttons.REFRESH: actionResult = CriteriaSelection(model); break;
                    case Buttons.EXPORTTOEXCEL: actionResult = exportToExcel(model); break;
                    case Buttons.OTHERS_95: actionResult = CriteriaSelectionSaveSelection(model); break;
                    case Buttons.QUIT: actionResult = Quit(); break;
                    // Clear shows the step afresh as Refresh does (the posted model holds no delivery list: the report step's Proceed then read no selectEDC, a 500).
                    case Buttons.CLEAR: actionResult = CriteriaSelection(model); break;
                }
            }
            else
                actionResult = CriteriaSelection(model);
            return actionResult;
        }
        
        /// <summary>
        /// A first visit and Refresh both rebuild the tracking list through
        /// CriteriaSelectionSaveSelection. OTHERS_95 inserts the checked accounts, and OTHERS_287
        /// steps back to the report-delivery stage of CriteriaSelection.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditTracking(IFormCollection incommingFormCollection)
        {
            var model = new AuditSelectionVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.REFRESH: actionResult = AuditTrackingRefresh(model); break;
                    case Buttons.OTHERS_95: actionResult = AuditTrackingSaveSelection(model); break;
                    case Buttons.QUIT: actionResult = Quit(); break;
                    case Buttons.CLEAR: actionResult = View(DisplayPage.AuditTracking.ToString(), model); break;
                    case Buttons.OTHERS_287: actionResult = AuditTrackingBack(model); break;
                    case Buttons.DOWNLOAD: break;
                    case Buttons.OTHERS_285: break;
                }
            }
            else
                actionResult = AuditTrackingRefresh(model);
            return actionResult;
        }

        /// <summary>
        /// Select (OTHERS_91) opens the sample whose id is in grid_argument at the stage its status
        /// calls for. Proceed checks the search fields, and Refresh shows an empty search form.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditWIP(IFormCollection incommingFormCollection)
        {
            var model = new AuditSelectionVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.REFRESH: actionResult = AuditWIPRefresh(model); break;
                    case Buttons.PROCEED: actionResult = AuditWIPProceed(model); break;
                    case Buttons.QUIT: actionResult = Quit(); break;
                    case Buttons.CLEAR: actionResult = View(DisplayPage.AuditWIP.ToString(), model); break;
                    case Buttons.OTHERS_91: actionResult = AuditWIPSelect(model); break;
                }
            }
            else
                actionResult = AuditWIPRefresh(model);
            return actionResult;
        }
        #endregion
        #region AuditSampling

        /// <summary>
        /// Renders the sampling page for the posted stage. Stage 0 is the new-sample form with
        /// defaults, stage 1 redisplays the saved sample so thresholds can be entered, and any
        /// other stage is folded back to 1 without reloading.
        /// </summary>
        private ActionResult AuditSampling(AuditSelectionVM model)
        {
            ModelState.Clear();
            // Stage 0 resets every header field, so a first visit or Refresh on this stage always
            // shows a blank form rather than posted values.
            if (model.SelectionPageNo == 0)
            {
                fillDropdown(model);

                model.Application = "";
                model.AuditorName = null;
                model.SampleName = null;
                // The default sample percentage comes from the AuditSamplingPercentage setting and
                // must parse as an integer, or Convert.ToInt32 throws.
                model.SamplePercentage = Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.AuditSamplingPercentage);
                model.SamplingType = "";
                // The default audit year is the year after the current one on the server clock.
                model.AuditYear = DateTime.Today.Year + 1;
                model.AuditYearDuration = null;
                model.CountyCd = null;
                // Marks all eight header fields as required for the view; stage 1 later clears
                // this list in AuditSamplingProceed.
                List<string> requiredFields =new List<string>();requiredFields.Add(PropertyName(() => model.Application));requiredFields.Add(PropertyName(() => model.AuditorName));requiredFields.Add(PropertyName(() => model.SampleName));requiredFields.Add(PropertyName(() => model.SamplePercentage));requiredFields.Add(PropertyName(() => model.SamplingType));requiredFields.Add(PropertyName(() => model.AuditYear));requiredFields.Add(PropertyName(() => model.AuditYearDuration));requiredFields.Add(PropertyName(() => model.CountyCd));model.setRequiredProps(requiredFields);
            }
            else if (model.SelectionPageNo == 1)
            {
                // The cast to int requires model.SampleId to have posted back with a value; the
                // loaded sample then refills the read-only header through
                // fillAuditSelectiondetail.
                McsAuditSamplingDto mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto((int)model.SampleId);
                fillAuditSelectiondetail(mcsAuditSamplingDto, ref model);
            }
            else
                model.SelectionPageNo = 1;
            return View(DisplayPage.AuditSampling.ToString(), model);
        }

      
        /// <summary>
        /// Advances the sampling wizard one stage per post. Stage 0 creates the sample and stage 1
        /// checks the size thresholds. Stage 2 saves the thresholds and size flags, then hands over
        /// to criteria selection. Any validation error keeps the user on the AuditSampling view at
        /// the same stage.
        /// </summary>
        private ActionResult AuditSamplingProceed(IFormCollection incommingFormCollection, AuditSelectionVM model)
        {
            ModelState.Clear();
            var appError = new AppErrors();
            if (model.SelectionPageNo == 0)
            {
                fillDropdown(model);
                // The percentage must be 1 to 100 unless the sampling type code is "N", in which
                // case any percentage passes; SamplingType must not be null here or Equals throws.
                if ((model.SamplePercentage > 100 || model.SamplePercentage < 1) && !model.SamplingType.Equals("N"))
                    appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13),AppResources.lblSamplePercentage, "1", "100"));
                else
                {
                    var _mcsAuditSamplingDto = new McsAuditSamplingDto();
                    _mcsAuditSamplingDto = convertToDto(model);
                    // The command service stores the new sample and returns it; a SampleId above
                    // zero is the sign it was created, and anything else falls to the GEN1100
                    // message below.
                    _mcsAuditSamplingDto = _iAuditSchedulingProcessCommandService.loadSamplingData(_mcsAuditSamplingDto,webContext.WorkstationId);
                    if (_mcsAuditSamplingDto.SampleId > 0)
                    {
                        // webContext.SampleId is the shared state every later step (Add, Delete,
                        // criteria, reports, tracking) reads, so it must be set before the user
                        // leaves this stage.
                        webContext.SampleId = _mcsAuditSamplingDto.SampleId;
                        model.SampleId = _mcsAuditSamplingDto.SampleId;
                        model.LargeThreshold = _mcsAuditSamplingDto.HighThres;
                        model.SmallThreshold = _mcsAuditSamplingDto.LowThres;
                        // Replaces the posted codes with their display texts for the read-only
                        // stage 1 header. First throws if the posted code is not among the list
                        // items rebuilt by fillDropdown above.
                        model.SamplingType = model.SamplingTypeList.Where(a => a.Value.Equals(model.SamplingType)).First().Text;
                        model.CountyCd = model.CountycodeList.Where(a => a.Value.Equals(model.CountyCd)).First().Text;
                        model.RequiredProps = "";
                        model.SelectionPageNo = 1;
                        // Stage 1 has no required header fields, so an empty list is passed to
                        // clear them.
                        List<string> requiredFields =new List<string>();model.setRequiredProps(requiredFields);
                    }
                    else
                    {
                        appError.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100));
                    }
                }

            }
            else
            {
                // Loaded for both later stages; stage 2 compares its stored thresholds with the
                // posted ones.
                McsAuditSamplingDto mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
                if (model.SelectionPageNo == 1)
                {
                    // Both thresholds are required; each missing one gets its own GEN1226 message,
                    // so two blanks give two errors.
                    if (model.LargeThreshold == null || model.SmallThreshold == null)
                    {
                        if (model.SmallThreshold == null)
                        appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblSmallThreshold));
                        if (model.LargeThreshold == null)
                        appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblLargeThreshold));
                    }
                    else
                    {
                        // Equal thresholds are allowed; only a small threshold above the large one
                        // is rejected.
                        if (model.SmallThreshold > model.LargeThreshold)
                            appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL21), AppResources.lblSmallThreshold, AppResources.lblLargeThreshold));
                        else
                        {
                            // Packs the thresholds as "large#small", so a large threshold of 20
                            // and a small one of 5 give "20#5" for the view's inquiry data.
                            model.SearchDataForInquiry = model.LargeThreshold.ToString() + "#" + model.SmallThreshold.ToString();
                            model.SelectionPageNo = 2;
                        }
                    }
                }
                else if (model.SelectionPageNo == 2)
                {
                    // Stage 2 loads every detail row of the sample so their size flags can be
                    // saved together with the sample.
                    var auditSelectionIrpDtlsDtos = _iAuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos(webContext.SampleId);
                    // Size flags are recomputed only when a posted threshold differs from the
                    // stored one; if both match, the rows keep the flags they already carry.
                    if (mcsAuditSamplingDto.getHighThres() != Convert.ToInt32(model.LargeThreshold) ||
                        !(mcsAuditSamplingDto.getLowThres() == Convert.ToInt32(model.SmallThreshold)))
                    {
                        mcsAuditSamplingDto.HighThres = Convert.ToInt32(model.LargeThreshold);
                        mcsAuditSamplingDto.LowThres = Convert.ToInt32(model.SmallThreshold);
                        // Passing the list and a null DataSet makes setSizeF take its list branch,
                        // writing L, M or S on each row in memory before the update call saves
                        // them.
                        setSizeF(auditSelectionIrpDtlsDtos, null, model);
                    }
                    // Saves the sample with its new thresholds and all detail rows in one command
                    // call.
                    _iAuditSchedulingProcessCommandService.updateAuditSelection(mcsAuditSamplingDto,
                        auditSelectionIrpDtlsDtos.ToArray());
                    // Stage 0 of CriteriaSelection loads the criteria list and the sample header.
                    // Its own View result is discarded and the CriteriaSelection view is returned
                    // here with the filled model.
                    model.SelectionPageNo = 0;
                    CriteriaSelection(model);
                    return View(DisplayPage.CriteriaSelection.ToString(), model);
                }
            }
            if (appError.isErrorFound())
                _CoreUtil.setModelErrors(appError, ModelState);
            return View(DisplayPage.AuditSampling.ToString(), model);
        }
        /// <summary>
        /// grid_argument holds the checked detail ids joined by "#"; with none checked, IRPAUDSEL07
        /// is reported for the Delete action and nothing is removed.
        /// </summary>
        private ActionResult AuditSamplingDelete(IFormCollection incommingFormCollection, AuditSelectionVM model)
        {
            AppErrors appError = new AppErrors();
            if (model.grid_argument == null || model.grid_argument.Equals(""))
            {
                appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL07), "Delete"));
                
            }
            else
            {
                // Empty pieces are dropped, so "#3#7#" yields the ids 3 and 7; each id must parse
                // as an integer.
                string[] ids = model.grid_argument.Split('#').Where(a => !a.Equals("")).ToArray();
                List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos = new List<AuditSelectionIrpDtlsVO>();
                foreach (var id in ids)
                {
                    auditSelectionIrpDtlsDtos.Add(
                        _iAuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDto(
                            Convert.ToInt32(id)));
                }
                // The command service's AppErrors replaces the local one, so its errors and
                // messages are what get shown.
                appError= _iAuditSchedulingProcessCommandService.deleteAuditSelection(auditSelectionIrpDtlsDtos,webContext.WorkstationId);
            }
            // Copied into ModelState when the result holds either errors or plain messages, so a
            // success message from the service is shown through the same channel.
            if (Utility.Standard.Util.Constants.AppUtil.extractMessages(appError) != null || appError.isErrorFound())
            {
                _CoreUtil.setModelErrors(appError, ModelState);
                
            }
            return View(DisplayPage.AuditSampling.ToString(), model);
        }
        /// <summary>
        /// Adds one account's fleets to the current sample. Blank or zero input reports ENTCLT34. A
        /// negative number passes that check but skips the inner block, so nothing is added and no
        /// message is given.
        /// </summary>
        private ActionResult AuditSamplingAdd(IFormCollection incommingFormCollection, AuditSelectionVM model)
        {
            AppErrors appError = new AppErrors();
            if (model.AccountNo != null && model.AccountNo != 0)
            {
                int accountNo = Convert.ToInt32(model.AccountNo);
                if (accountNo > 0)
                {
                    McsAuditSamplingDto mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
                    List<FleetDto> fleets = new List<FleetDto>();
                    // Searches each year of the sample's range in turn. A range from Y-2 to Y
                    // makes three searches and gathers every fleet found into one list.
                    for (int Ccyy = mcsAuditSamplingDto.getFromCcyy(); Ccyy <= mcsAuditSamplingDto.getToCcyy(); Ccyy++)
                    {
                        // Looks up fleets of the account for that year, sorted by account number
                        // ascending; empty results are simply skipped.
                        FleetDto[] fleetDto = _iFleetQueryService.searchFleetForMaxYear(accountNo, 0, (short)Ccyy, (short)0, "ACCOUNT_NBR", Utility.Standard.Vo.Enterprise.SortDirection.ASC);
                        if (fleetDto.Length > 0)
                            fleets.AddRange(fleetDto);
                    }
                    // Only when at least one year returned fleets does the command service add
                    // them; otherwise IRPAUDSEL06 is reported.
                    if (fleets.Count > 0)
                    {
                        appError = _iAuditSchedulingProcessCommandService.addAccount(fleets, mcsAuditSamplingDto,webContext.WorkstationId);
                    }
                    else
                    {
                        appError.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL06));
                    }
                }
                
            }
            else
                appError.addAppError(Constants.UtilSettings.ErrorMessages("ENTCLT34"));
            
            if (appError.isErrorFound() || Utility.Standard.Util.Constants.AppUtil.extractMessages(appError) != null)
            {
                _CoreUtil.setModelErrors(appError,ModelState);
            }
            return View(DisplayPage.AuditSampling.ToString(), model);
        }
        #endregion

        #region CriteriaSelection
        /// <summary>
        /// Stage 0 shows the weighting grid, with every criterion loaded and the sample header
        /// refilled. Any other stage shows the report-delivery form with blank per-size
        /// percentages.
        /// </summary>
        private ActionResult CriteriaSelection(AuditSelectionVM model)
        {
            ModelState.Clear();
            if (model.SelectionPageNo == 0)
            {
                McsAuditSamplingDto mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
                var list = _iAuditSelectionCriteriaQueryService.getMcsAuditSelectionCriteriaDtos();
                model.criteriaSelectionDto = list.Select(a => new AuditSelectionCriteriaVM(a)).ToList();
                // The first criterion is preset to a weight of 100; this indexing needs the
                // criteria list to have at least one entry.
                model.criteriaSelectionDto[0].Weightage = 100;
                fillAuditSelectiondetail(mcsAuditSamplingDto, ref model);
            }
            else
            {
                // Builds the delivery choices from the DELTYPE code table in the user's language.
                // The codes P, X and C are left out, case-insensitively, so the rest of this class
                // only handles D, E and F. The same four lines recur wherever the delivery list
                // must be present in the returned view.
                var cList = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
                var li = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(cList,false,"");
                var l = li.ToSelectListItems();
                model.EDC = l.Where(a => !a.Value.equalsIgnoreCaseOr("P", "X","C")).ToList();
                model.LargeAccount = null;
                model.smallAccount = null;
                model.MediumAccount = null;
            }
            return View(DisplayPage.CriteriaSelection.ToString(), model);
        }

        /// <summary>
        /// Stage 0 saves the criterion weights and scores the sample. The later stage validates the
        /// delivery details, builds the chosen reports, merges them into one PDF and delivers it by
        /// display, mail or fax.
        /// </summary>
        private ActionResult CriteriaSelectionProceed(IFormCollection incommingFormCollection, AuditSelectionVM model)
        {
            ModelState.Clear();
            if (model.SelectionPageNo == 0)
            {
                var mcsAuditSelectionCriteriaDtlsDto = convertToSelectionCriteriaDtlsDtos(model);
                // Any single weight above 100 blocks processing; the page stays on stage 0 with
                // the posted weights.
                var err = mcsAuditSelectionCriteriaDtlsDto.Where(a => a.Wgt > 100).ToList();
                if (err.Count > 0)
                {
                    var appError = new AppErrors();
                     appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL21), "Weighted Points","100"));
                    _CoreUtil.setModelErrors(appError, ModelState);
                    model.SelectionPageNo = 0;
                }
                else
                {
                    // processData works from the sample id in the session together with the posted
                    // weights; only after it runs does the page move to the delivery stage.
                    _iAuditSchedulingProcessCommandService.processData(webContext.SampleId, mcsAuditSelectionCriteriaDtlsDto, webContext.WorkstationId,webContext.UserId);
                    model.SelectionPageNo = 1;
                    var cList = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
                    var li = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(cList, false, "");
                    var l = li.ToSelectListItems();
                    model.EDC = l.Where(a => !a.Value.equalsIgnoreCaseOr("P", "X", "C")).ToList();

                }
            }
            else
            {
                // The delivery list is rebuilt before validation, so the view can redisplay it
                // even when an error stops the reports.
                var appError = new AppErrors();
                var cList = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
                var li = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(cList, false, "");
                var l = li.ToSelectListItems();
                model.EDC = l.Where(a => !a.Value.equalsIgnoreCaseOr("P", "X", "C")).ToList();

                // selectEDC must be posted here or Equals throws. E needs a non-blank address,
                // which is then checked for format, while D needs nothing extra.
                if (model.selectEDC.Equals("E"))
                {
                    if (model.Email == "" || model.Email == null)
                    {
                        appError.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));
                    }
                    else
                    {
                        appError.addAppErrors(Utility.Standard.Util.Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, model.Email));
                    }
                }
                else if (model.selectEDC.Equals("F"))
                {
                    // Underscores and dashes are removed before counting, so a masked entry of
                    // "123-456-7890" counts 10 digits and passes. Any other length gives
                    // IRPBILL34, and a mask with no digits is treated as blank.
                    if (model.Fax == null || (model.Fax.Replace("_", "").Replace("-", "").Trim() == ""))
                    {
                        appError.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01",AppResources.lblFaxNo));
                    }
                    else
                    {
                        int len = model.Fax.Replace("_", "").Replace("-", "").Trim().Length;
                        if (!(len.Equals(10)))
                        {
                            appError.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                        }
                    }
                }

                // Each per-size percentage is optional but, when given, must be 1 to 100; each bad
                // value adds its own message.
                if (model.LargeAccount != null && (model.LargeAccount > 100 || model.LargeAccount < 1))
                    appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), AppResources.lblLargeAccount, "1", "100"));
                if (model.MediumAccount != null && (model.MediumAccount > 100 || model.MediumAccount < 1))
                    appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), AppResources.lblMediumAccount, "1", "100"));
                if (model.smallAccount != null && (model.smallAccount > 100 || model.smallAccount < 1))
                    appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), AppResources.lblSmallAccount, "1", "100"));
                if (!appError.isErrorFound())
                {
                    // grid_argument here carries the chosen report numbers "0" to "4" joined by
                    // "#"; null means no report was chosen.
                    var arrParam = (model.grid_argument == null) ? new string[] { } : model.grid_argument.Split('#');
                    var saveFiles = new List<string>();
                    string path = Constants.IrpSettings.MergeFilePath;
                    // The merged file is named from the current time to the second plus the user
                    // id, in the MergeFilePath folder, which is created if missing.
                    string targetFileName = "AuditSelection_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + "_" + webContext.UserId + ".pdf";
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }

                    #region Retriving Detail Value

                    var mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
                    var auditSelectionCriteriaDtlsDtos = _iAuditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDtos(webContext.SampleId);
                    // Maps each criterion's description to its saved weight for the selection
                    // report. Dictionary.Add throws if two criteria share a description.
                    Dictionary<string, decimal> Criterias = new Dictionary<string, decimal>();
                    foreach (var auditSelect in auditSelectionCriteriaDtlsDtos)
                    {
                        var vMcsAudit = _iAuditSelectionCriteriaQueryService.getMcsAuditSelectionCriteriaDto(auditSelect.CriteriaId);
                        Criterias.Add(vMcsAudit.Description, auditSelect.Wgt);
                    }

                    #endregion

                    var mcsAudits = _iAuditSchedulingProcessQueryService.getAuditSelectionFinalVO(webContext.SampleId);
                    int large = (model.LargeAccount == null) ? 0 : Convert.ToInt32(model.LargeAccount);
                    int small = (model.smallAccount == null) ? 0 : Convert.ToInt32(model.smallAccount);
                    int medium = (model.MediumAccount == null) ? 0 : Convert.ToInt32(model.MediumAccount);
                    // Leaving all three percentages blank (or zero) means take every account of
                    // every size: each becomes 100.
                    if (large == 0 && small == 0 && medium == 0)
                    {
                        medium = small = large = 100;
                    }

                    List<AuditSchedulingFinalDataVO> filterAuditSchedulingFinalDataVOs = null;
                    int LLimit = 0, MLimit = 0, SLimit = 0;
                    // Trims the scored accounts to the requested share of each size and returns
                    // the cumulative cut-off counts through the ref arguments. For example, 5
                    // large and 3 medium kept give LLimit 5 and MLimit 8.
                    filterAuditSchedulingFinalDataVOs = filterByStratPercent(mcsAudits.ToArray(), large, medium, small, ref LLimit, ref MLimit, ref SLimit);
                    // A blank NoofSampleVehicle setting counts as 0; otherwise it must parse as an
                    // integer.
                    int noSampleVeh = StringUtil.isEmptyTrim(Constants.UtilSettings.NoofSampleVehicle) ? 0 : Convert.ToInt32(Constants.UtilSettings.NoofSampleVehicle);
                    var generateReport = _iUnityContainer.Resolve<GenerateReport>();
                    if (arrParam.Length > 0)
                    {
                        // The selection summary with its criteria and weights always comes first
                        // whenever at least one report was chosen; each later report is added only
                        // if its number is in the list.
                        saveFiles.Add(generateReport.getAuditSelectionReportFile(Criterias, mcsAuditSamplingDto, webContext.UserId,model.selectEDC,appError, webContext.ToSessionContext()));
                        // The account-by-weight report, and also the summary (3) and detail (4)
                        // reports, are skipped when the stratified subset is empty.
                        if (arrParam.Contains("0") && filterAuditSchedulingFinalDataVOs.Count > 0)
                            saveFiles.Add(generateReport.getAuditSelAccByWeightReportFile(filterAuditSchedulingFinalDataVOs, mcsAuditSamplingDto, webContext.UserId,model.selectEDC,appError, webContext.ToSessionContext()));
                        if (arrParam.Contains("1"))
                        {
                            // The sample-vehicle report uses the cumulative limits from
                            // filterByStratPercent and the configured vehicles-per-sample count.
                            AuditReportVO[] auditReportVOs = _iAuditSchedulingProcessQueryService.getVehicleDetailForAuditReport(mcsAuditSamplingDto.SampleId, LLimit, MLimit, SLimit, noSampleVeh);
                            saveFiles.Add(generateReport.getAuditSelSampleVehReportFile(auditReportVOs, webContext.UserId,model.selectEDC,appError, webContext.ToSessionContext()));
                        }
                        if (arrParam.Contains("2"))
                        {
                            // The stratification report can return null, and then it is left out
                            // of the merge.
                            var fileName = generateReport.getAuditSelStratificationReportFile(mcsAuditSamplingDto, large, medium, small, webContext.UserId,model.selectEDC,appError, webContext.ToSessionContext());
                            if (fileName != null)
                                saveFiles.Add(fileName);
                        }
                        if (arrParam.Contains("3") && filterAuditSchedulingFinalDataVOs.Count > 0)
                        {
                            saveFiles.Add(generateReport.getAuditSelSummaryReportFile(filterAuditSchedulingFinalDataVOs, webContext.UserId, model.selectEDC, model.Prinnter, appError, webContext.ToSessionContext()));
                        }
                        if (arrParam.Contains("4") && filterAuditSchedulingFinalDataVOs.Count > 0)
                        {
                            saveFiles.Add(generateReport.getAuditSelDetailReportFile(LLimit, MLimit, SLimit, mcsAuditSamplingDto, webContext.UserId, model.selectEDC,model.Prinnter,appError, webContext.ToSessionContext()));
                        }
                    }
                    else
                        appError.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL17)));
                    // Only files actually produced are merged into the single target PDF; nothing
                    // is delivered when the list is empty.
                    if (saveFiles.Count > 0)
                    {
                        string fileName = Utility.Standard.Util.Constants.AppUtil.mergePdfFiles(saveFiles, path, targetFileName, false);
                        // D turns the merged file into a show-or-print URL, which the view
                        // receives through ViewBag.javascript; CurrentAction is blanked first.
                        if (model.selectEDC.Equals("D"))
                        {
                            webContext.CurrentAction = "";
                            string url = "";
                            appError.addAppErrors(_CoreUtil.ShowOrPrintReport(fileName, "Audit Selection", "D", Constants.UtilSettings.AppUrl, out url, webContext));
                            ViewBag.javascript = url;
                        }
                        else if (model.selectEDC.Equals("E"))
                        {
                            // E mails the merged file to the validated address. The outcome is
                            // added as a message either way, so success also appears in the page's
                            // message area.
                            if (targetFileName != "")
                            {
                                var mailSender = new MailSender(model.Email, "", "");
                                mailSender.attachFile(fileName);
                                bool isMailSent = mailSender.send();
                                if (isMailSent)
                                {
                                    appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL09), model.Email));
                                }
                                else
                                {
                                    appError.addAppError("Failed to send the mail.");
                                }
                            }
                        }
                        else if (model.selectEDC.Equals("F"))
                        {
                            // F sends by fax to the trimmed number and reports IRPAUDSEL12 if the
                            // send fails.
                            if (targetFileName != "")
                            {
                                string faxNo = model.Fax;

                                bool isFaxSent = FaxSender.doFax(faxNo.Trim(), targetFileName);
                                if (isFaxSent)
                                {
                                    string faxSuccess = string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL10), faxNo.Trim());
                                }
                                else
                                {
                                    appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL12), "Fax"));
                                }
                            }
                        }
                    }
                }
                // Runs on every post to this stage, so validation errors, report errors and
                // delivery messages all reach the view.
                _CoreUtil.setModelErrors(appError, ModelState);
            }
            return View(DisplayPage.CriteriaSelection.ToString(), model);
        }

        /// <summary>
        /// Builds the tracking page. It refills the header and loads the scored accounts. If there
        /// are none, stage -1 is used, otherwise stage 0. It then preselects a default set of
        /// accounts.
        /// </summary>
        private ActionResult CriteriaSelectionSaveSelection(AuditSelectionVM model)
        {
            ModelState.Clear();
            // Cleared first because selectDefaultAccounts writes the default picks into
            // grid_argument.
            model.grid_argument = "";
            var mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
            fillAuditSelectiondetail(mcsAuditSamplingDto, ref model);
            List<AuditSchedulingFinalDataVO> finalDtosVO = _iAuditSchedulingProcessQueryService.getAuditSelectionFinalVO(mcsAuditSamplingDto.SampleId);
            if (finalDtosVO.Count > 0)
                model.SelectionPageNo = 0;
            else
                model.SelectionPageNo = -1;
            selectDefaultAccounts(finalDtosVO, model);
            return View(DisplayPage.AuditTracking.ToString(), model);
        }
        #endregion

        #region AuditTracking
        /// <summary>
        /// Returns from tracking to stage 2 of CriteriaSelection. CriteriaSelectionProceed treats
        /// any stage other than 0 as the delivery stage, so its delivery list is rebuilt here and
        /// the per-size percentages are blanked.
        /// </summary>
        private ActionResult AuditTrackingBack(AuditSelectionVM model)
        {
            model.SelectionPageNo = 2;
            var cList = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            var li = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(cList, false, "");
            var l = li.ToSelectListItems();
            model.EDC = l.Where(a => !a.Value.equalsIgnoreCaseOr("P", "X", "C")).ToList();

            model.LargeAccount = null;
            model.smallAccount = null;
            model.MediumAccount = null;
            return View(DisplayPage.CriteriaSelection.ToString(), model);
        }


        /// <summary>
        /// Turns the checked accounts into tracking rows and saves them. On success it stores the
        /// IRPAUDSEL18 message in webContext.IrpMessage so it survives the redirect to the home
        /// page.
        /// </summary>
        private ActionResult AuditTrackingSaveSelection(AuditSelectionVM model)
        {
            var appError = new AppErrors();
            var mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
            List<AuditSchedulingFinalDataVO> auditSchedulingFinalVO = _iAuditSchedulingProcessQueryService.getAuditSelectionFinalVO(mcsAuditSamplingDto.SampleId);

            // Only scored accounts whose detail id appears in grid_argument become tracking rows;
            // the application comes from the stored sample.
            var auditSampleTrackingDtos = auditedVoToAuditSampleTrackingDto(auditSchedulingFinalVO, mcsAuditSamplingDto.Application, webContext.UserId, webContext.SampleId, model);
            if (auditSampleTrackingDtos.Count > 0)
            {
                _iAuditSchedulingProcessCommandService.insertAuditTrackingSamples(auditSampleTrackingDtos, mcsAuditSamplingDto);
                appError.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL18));
                webContext.IrpMessage = Constants.AppUtil.extractString(appError);
                
                // Redirects rather than rendering, so the message must already be in the session
                // context set just above.
                return RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.Home });
            }
            else
            {
                // With nothing checked, the tracking view is returned with IRPAUDSEL07 for the
                // Auditing action, and no rows are inserted.
                AppErrors error=new AppErrors();
                error.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL07),"Auditing"));
                _CoreUtil.setModelErrors(error, ModelState);
                return View(DisplayPage.AuditTracking.ToString(), model);
            }
        }

        /// <summary>
        /// Refresh simply reruns the tracking build, which also resets the default selection.
        /// </summary>
        private ActionResult AuditTrackingRefresh(AuditSelectionVM model)
        {
            return CriteriaSelectionSaveSelection(model);
        }

        #endregion

        #region AuditWip
        /// <summary>
        /// Opens the sample chosen in the WIP grid, whose id arrives in grid_argument. The status
        /// decides the page: S goes to sampling stage 1, M to the weighting stage, and C, R or T to
        /// report delivery.
        /// </summary>
        private ActionResult AuditWIPSelect(AuditSelectionVM model)
        {
            string pageName = "";
            // Relies on the validation state from binding; when it is invalid, the WIP page is
            // shown again.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // The selected sample becomes the session's current sample before any later step
                // reads webContext.SampleId.
                int sampleId = Convert.ToInt32(model.grid_argument);
                webContext.SampleId = sampleId;
                var mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto(sampleId);
                fillAuditSelectiondetail(mcsAuditSamplingDto, ref model);
                if (mcsAuditSamplingDto.SampleStatInd.Equals("S"))
                {
                    // An S sample has no scores yet, so it reopens at sampling stage 1 with the
                    // thresholds; the dropdowns are rebuilt for the view.
                    fillDropdown(model);
                    model.SelectionPageNo = 1;
                    model.grid_argument = "";
                    pageName = DisplayPage.AuditSampling.ToString();
                }
                else if (mcsAuditSamplingDto.SampleStatInd.Equals("M"))
                {
                    // An M sample reopens at the weighting grid, with the first criterion preset
                    // to 100 as in CriteriaSelection.
                    model.SelectionPageNo = 0;
                    var list = _iAuditSelectionCriteriaQueryService.getMcsAuditSelectionCriteriaDtos();
                    model.criteriaSelectionDto = list.Select(a => new AuditSelectionCriteriaVM(a)).ToList();
                    model.criteriaSelectionDto[0].Weightage = 100;
                    pageName = DisplayPage.CriteriaSelection.ToString();
                }
                else if (mcsAuditSamplingDto.SampleStatInd.Equals("C") || mcsAuditSamplingDto.SampleStatInd.Equals("R") || mcsAuditSamplingDto.SampleStatInd.Equals("T"))
                {
                    // Statuses C, R and T reopen at the delivery stage, so reports can be produced
                    // again for that sample.
                    model.SelectionPageNo = 1;
                    var cList = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
                    var li = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(cList, false, "");
                    var l = li.ToSelectListItems();
                    model.EDC = l.Where(a => !a.Value.equalsIgnoreCaseOr("P", "X", "C")).ToList();
                    pageName = DisplayPage.CriteriaSelection.ToString();
                }
            }
            else
                pageName = DisplayPage.AuditWIP.ToString();
            return View(pageName, model);
        }

        /// <summary>
        /// Checks the WIP search fields. If at least one sample matches, it moves to stage 1, and
        /// the grid itself is filled later by getWIPDetails.
        /// </summary>
        private ActionResult AuditWIPProceed(AuditSelectionVM model)
        {
            ModelState.Clear();
            var appError = new AppErrors();
            // All four fields blank gives GEN1104; blank names count as empty after trimming.
            if (model.SampleId == null && model.AuditYear == null && (model.AuditorName == null || model.AuditorName.Trim().Equals("")) && (model.SampleName == null || model.SampleName.Trim().Equals("")))
            {
                model.SelectionPageNo = 0;
                appError.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1104));
            }
            else
            {
                // Only an explicit sample id of 0 or a year outside 1900 to 2100 is rejected here.
                // A null id or year compares false in both tests and passes through.
                if (model.SampleId == 0 || model.AuditYear < 1900 || model.AuditYear > 2100)
                {
                    if (model.SampleId == 0 && model.SampleId != null)
                        appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN4031), AppResources.lblSampleID));
                    if (model.AuditYear < 1900 || model.AuditYear > 2100)
                        appError.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT96"), "Audit", 1900, 2100));
                }
                else
                {
                    var mcsAuditSamplingDto = new McsAuditSamplingDto();
                    // Only filled fields go into the search DTO; names are trimmed and upper-cased
                    // to match how getWIPDetails sends them.
                    if (model.SampleId != null && !model.SampleId.Equals(0))
                        mcsAuditSamplingDto.SampleId = model.SampleId.Value;
                    if (model.AuditYear != null && !model.AuditYear.Equals(0))
                        mcsAuditSamplingDto.AuditCcyy = (short)model.AuditYear.Value;
                    if (StringUtil.isNotEmpty(model.AuditorName))
                        mcsAuditSamplingDto.AuditorName = model.AuditorName.ToUpper().Trim();
                    if (StringUtil.isNotEmpty(model.SampleName))
                        mcsAuditSamplingDto.SampleName = model.SampleName.ToUpper().Trim();
                    int associatedCount = -1;
                    // Called only to see whether any row matches; rows found set stage 1, and none
                    // found give GEN1100 at stage 0.
                    var ds = _iAuditSamplingQueryService.getAuditSampling(mcsAuditSamplingDto, null, 0, 0, 0, ref associatedCount);
                    if (ds.Tables[0].Rows.Count > 0)
                        model.SelectionPageNo = 1;
                    else
                    {
                        model.SelectionPageNo = 0;
                        appError.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100));
                    }

                }
            }
            // Always called; with no errors the ModelState stays free of errors.
            _CoreUtil.setModelErrors(appError, ModelState);
            return View(DisplayPage.AuditWIP.ToString(), model);            
        }
        /// <summary>
        /// Replaces the posted model with a new one, so the WIP page comes back with every search
        /// field empty.
        /// </summary>
        private ActionResult AuditWIPRefresh(AuditSelectionVM model)
        {
            ModelState.Clear();
            model = new AuditSelectionVM();
            return View(DisplayPage.AuditWIP.ToString(), model);
        }
        #endregion

        /// <summary>
        /// Serves one page of the sample's detail rows to a server-side DataTables grid. The sample
        /// comes from the session. The thresholds come from the form, so the grid can show size
        /// flags for thresholds not yet saved.
        /// </summary>
        public ActionResult getselectionDetails(JQueryDataTableParamModel param)
        {
            AuditSelectionVM model = new AuditSelectionVM();
            TryUpdateModelAsync(model).Wait();
            int sampleId = webContext.SampleId;
            // A blank threshold becomes -1. If either is -1, the size flags are left as the query
            // returned them.
            int largeThreshold = Convert.ToInt32(Request.Form["LargeThreshold"].ToString().Trim().Equals("") ? "-1" : Request.Form["LargeThreshold"].ToString().Trim());
            int smallThreshold = Convert.ToInt32(Request.Form["SmallThreshold"].ToString().Trim().Equals("") ? "-1" : Request.Form["SmallThreshold"].ToString().Trim());
            string officeId = webContext.OfficeId;
            int associatedCount = -1;

            // Pages are 1-based. With a BLOCK_SIZE of 10, an iDisplayStart of 20 asks for page 3.
            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            
            int sortCol = Convert.ToInt32(Request.Form["iSortCol_0"]);
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;
            // Sortable columns in grid order; an unset sort falls back to ACCOUNT_NBR ascending.
            string[] columnNames = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "SIZE_F", "TOTAL_UNITS", "MLG_Q" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortExpression, out sortDirection);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            DataSet ds = null;
            ds= _iAuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos(sortExpression, sortDirection,sampleId,pageNumber,StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE),ref associatedCount);
            if (!(largeThreshold == -1 || smallThreshold == -1))
            {
                model.LargeThreshold = largeThreshold;
                model.SmallThreshold = smallThreshold;
                 // Passing a null list makes setSizeF write SIZE_F into the rows of the returned
                 // DataSet, only in memory for this response.
                 setSizeF(null,ds,model);
            }
            
            if (ds.Tables[0].Rows.Count != 0)
            {
                // Each row becomes a string array in column order. The fleet number is padded to
                // three digits ("7" becomes "007"), and the expiry shows as a two-digit month, a
                // slash and the year.
                var modData = from t in ds.Tables[0].AsEnumerable()
                              select new[]
                              {
                                  t.Field<object>("DETAIL_ID").ToString(),
                                  t.Field<object>("ACCOUNT_NBR").ToString(),
                                  t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                                  t.Field<object>("FL_EXP_MM").ToString().PadLeft(2,'0') + "/"+
                                  t.Field<object>("FL_EXP_CCYY").ToString(),
                                  t.Field<object>("SIZE_F").ToString(),
                                  t.Field<object>("TOTAL_UNITS").ToString(),
                                  t.Field<object>("MLG_Q").ToString(),
                              };
                // Both totals are the full match count from the query. hasMax tells the client
                // that the count exceeds CLIENT_SIDE_MAX_RECORDS.
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalDisplayRecords = associatedCount,
                    iTotalRecords = associatedCount,
                    aaData = modData,
                    hasMax = (associatedCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                });

            }
            else
            {
                // An empty result returns the page view instead of JSON.
                return View(DisplayPage.AuditSampling.ToString(), model);
            }
        }

        /// <summary>
        /// Serves the scored accounts of the tracking grid. Unlike getselectionDetails, the sample
        /// id comes from the posted Id field, which must be a number, not from the session.
        /// </summary>
        public ActionResult gettrackingDetails(JQueryDataTableParamModel param)
        {
            AuditSelectionVM model = new AuditSelectionVM();
            TryUpdateModelAsync(model).Wait();
            int sampleId = Convert.ToInt32(Request.Form["Id"].ToString().Trim());
            string officeId = webContext.OfficeId;
            int associatedCount = -1;
            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            int sortCol = Convert.ToInt32(Request.Form["iSortCol_0"]);
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;
            // The last sortable column is the weighted point total; the default sort is
            // ACCOUNT_NBR.
            string[] columnNames = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "SIZE_F", "MLG_Q", "WGT_PT"};
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortExpression, out sortDirection);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            DataSet ds = null;
            ds=_iAuditSchedulingProcessQueryService.getAuditSelectionFinalVO(sortExpression,sortDirection,sampleId,pageNumber,StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE),ref associatedCount);
            
            if (ds.Tables[0].Rows.Count != 0)
            {
                var modData = from t in ds.Tables[0].AsEnumerable()
                              select new[]
                              {
                                  t.Field<object>("DETAIL_ID").ToString(),
                                  t.Field<object>("ACCOUNT_NBR").ToString(),
                                  t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'),
                                  t.Field<object>("FL_EXP_MM").ToString().PadLeft(2,'0') + "/"+
                                  t.Field<object>("FL_EXP_CCYY").ToString(),
                                  t.Field<object>("SIZE_F").ToString(),
                                  t.Field<object>("MLG_Q").ToString(),
                                  t.Field<object>("WGT_PT").ToString()
                              };
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalDisplayRecords = associatedCount,
                    iTotalRecords = associatedCount,
                    aaData = modData,
                    hasMax = (associatedCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                });

            }
            else
            {
                return View(DisplayPage.AuditTracking.ToString(), model);
            }
        }
        public ActionResult getWIPDetails(JQueryDataTableParamModel param)
        {
            AuditSelectionVM model = new AuditSelectionVM();
            TryUpdateModelAsync(model).Wait();
            // Blank Id or AuditYear becomes 0, and zero values are left out of the search, so
            // those fields are optional.
            int sampleId = Convert.ToInt32(Request.Form["Id"].ToString().Trim().Equals("") ? "0" : Request.Form["Id"].ToString().Trim());
            int auditYear = Convert.ToInt32(Request.Form["AuditYear"].ToString().Trim().Equals("") ? "0" : Request.Form["AuditYear"].ToString().Trim());
            // Names are upper-cased and trimmed, matching the form AuditWIPProceed uses for the
            // same search.
            string auditorName =Request.Form["AuditorName"].ToString().ToUpper().Trim();
            string sampleName = Request.Form["SampleName"].ToString().ToUpper().Trim();
            McsAuditSamplingDto mcsAuditSamplingDto = new McsAuditSamplingDto();
            if(!sampleId.Equals(0))
            mcsAuditSamplingDto.SampleId=sampleId;
            if(!auditYear.Equals(0))
            mcsAuditSamplingDto.AuditCcyy=(short)auditYear;
            if(StringUtil.isNotEmpty(auditorName))
                mcsAuditSamplingDto.AuditorName = auditorName;
            if (StringUtil.isNotEmpty(sampleName))
                mcsAuditSamplingDto.SampleName = sampleName;
            int associatedCount = -1;
            int pageNumber = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            
            int sortCol = Convert.ToInt32(Request.Form["iSortCol_0"]);
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;
            // Sorting defaults to AUDIT_CCYY. The JSON rows put SAMPLE_ID last so the grid can
            // post it back as grid_argument for AuditWIPSelect.
            string[] columnNames = { "AUDIT_CCYY", "STRATIFICATION_PERC","APPLICATION","AUDITOR_NAME" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortExpression, out sortDirection);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "AUDIT_CCYY";
            }
            DataSet ds = null;
            ds = _iAuditSamplingQueryService.getAuditSampling(mcsAuditSamplingDto, sortExpression, sortDirection, pageNumber, StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref associatedCount);
            if (ds.Tables[0].Rows.Count != 0)
            {
                var modData = from t in ds.Tables[0].AsEnumerable()
                              select new[]
                              {
                                  t.Field<object>("SAMPLE_NAME").ToString(),
                                  t.Field<object>("AUDIT_CCYY").ToString(),
                                  t.Field<object>("STRATIFICATION_PERC").ToString(),
                                  t.Field<object>("APPLICATION").ToString(),
                                  t.Field<object>("AUDITOR_NAME").ToString(),
                                  t.Field<object>("SAMPLE_ID").ToString()
                              };
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalDisplayRecords = associatedCount,
                    iTotalRecords = associatedCount,
                    aaData = modData,
                    hasMax = (associatedCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                });

            }
            else
            {
                return View(DisplayPage.AuditWIP.ToString(), model);
            }
        }

        /// <summary>
        /// Produces only the stratification report, for all accounts of every size (100 percent
        /// each), and always shows it for display or print. The delivery list is rebuilt first,
        /// since the CriteriaSelection view is returned.
        /// </summary>
        private ActionResult exportToExcel(AuditSelectionVM model)
        {
            var appError = new AppErrors();
            string errors = "";

            var cList = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            var li = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(cList, false, "");
            var l = li.ToSelectListItems();
            model.EDC = l.Where(a => !a.Value.equalsIgnoreCaseOr("P", "X", "C")).ToList();

            var mcsAuditSamplingDto = _iAuditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
            
            
            string fileName = "";
            var generateReport = _iUnityContainer.Resolve<GenerateReport>();

            // Passes delivery code "X" to the report builder regardless of the user's choice, and
            // the weighting and delivery stages are not involved.
            fileName = generateReport.getAuditSelStratificationReportFile(mcsAuditSamplingDto,100 , 100, 100,webContext.UserId,"X",appError, webContext.ToSessionContext());
            string url = "";
            appError.addAppErrors(_CoreUtil.ShowOrPrintReport(fileName, Utility.Standard.Resources.AppResources.hdrAuditSelection, "D", Constants.UtilSettings.AppUrl, out url,webContext));
            ViewBag.javascript = url;
            appError.addAppError(errors);
            _CoreUtil.setModelErrors(appError, ModelState);
            return View(DisplayPage.CriteriaSelection.ToString(), model);
        }
        #region Private_Functions
        /// <summary>
        /// Fills both dropdowns the sampling form needs: counties with "ALL" first, then the
        /// sampling types.
        /// </summary>
        private void fillDropdown(AuditSelectionVM model)
        {
            model.CountycodeList = new List<SelectListItem>();
            model.CountycodeList.Add(new SelectListItem() { Text = "ALL", Value = "ALL" });
            var l4 = _iCdCountyQueryService.getAllCountyDetails();
            // Counties are sorted by FIPS code and shown as "code-name" with the bare code as
            // value, which is the form convertToDto and fillAuditSelectiondetail expect.
            l4 = l4.OrderBy(b => b.FipsJurCd).ToList();
            model.CountycodeList.AddRange(l4.Select(a => new SelectListItem { Text = a.FipsJurCd.ToString() + "-" + a.CntyName, Value = a.FipsJurCd.ToString() }).ToList());
            // AUD_SAMPLING_TYPE keys become the posted values and its values the shown texts;
            // fillAuditSelectiondetail reads the same map by key.
            model.SamplingTypeList = Utility.Standard.Util.Constants.AUD_SAMPLING_TYPE.Select(a => new SelectListItem{ Text = a.Value, Value = a.Key }).ToList();
        }

        /// <summary>
        /// Builds a new sample from the stage 0 form, with status "S", zero thresholds and SampleId
        /// 0 for the command service to assign. AuditYear and AuditYearDuration must have values or
        /// the casts throw.
        /// </summary>
        private McsAuditSamplingDto convertToDto(AuditSelectionVM model)
        {
            short auditCcyy = (short)model.AuditYear;
            short dur = (short)model.AuditYearDuration;
            // The range ends at the audit year and reaches back duration minus one years, so a
            // duration of 3 covers Y-2 to Y.
            short fromCcyy = (short)(auditCcyy - dur + 1);
            McsAuditSamplingDto mcsAuditSamplingDto = new McsAuditSamplingDto();
            mcsAuditSamplingDto.setApplication(model.Application);
            mcsAuditSamplingDto.setAuditCcyy(auditCcyy);
            mcsAuditSamplingDto.setAuditorName(model.AuditorName);
            mcsAuditSamplingDto.setCntyCd(model.CountyCd);
            // With "ALL", the county name is stored empty; otherwise CountyCd must be a numeric
            // code whose name is looked up.
            if (!model.CountyCd.Equals("ALL"))
                mcsAuditSamplingDto.setCnty(_iCdCountyQueryService.getCntyNameByCntyCd(Convert.ToInt32(model.CountyCd)));
            else
                mcsAuditSamplingDto.setCnty("");
            mcsAuditSamplingDto.setFromCcyy(fromCcyy);
            mcsAuditSamplingDto.setToCcyy(auditCcyy);
            mcsAuditSamplingDto.setSampleName(model.SampleName.ToUpper().Trim());
            mcsAuditSamplingDto.setSampleType(model.SamplingType);
            mcsAuditSamplingDto.setStratificationPerc((short)model.SamplePercentage);
            mcsAuditSamplingDto.setSampleStatInd("S");
            mcsAuditSamplingDto.setSampleStatDt(System.DateTime.Now);
            mcsAuditSamplingDto.setCreateTs(DateTime.Now);
            string userId = webContext.UserId;
            // The creating user id is cut to its first 12 characters; the last-update user id is
            // stored as given.
            if (userId.Length > 12)
                mcsAuditSamplingDto.setCreateUserid(userId.Substring(0, 12));
            else
                mcsAuditSamplingDto.setCreateUserid(userId);
            mcsAuditSamplingDto.setLastUpdTs(DateTime.Now);
            mcsAuditSamplingDto.setLastUpdUserid(webContext.UserId);
            mcsAuditSamplingDto.setHighThres(0);
            mcsAuditSamplingDto.setLowThres(0);
            mcsAuditSamplingDto.setSampleId(0);
            return mcsAuditSamplingDto;
        }
               
        /// <summary>
        /// Refills the read-only header from a stored sample. It turns codes into display texts and
        /// rebuilds the duration, so a range from Y-2 to Y shows 3. AccountNo is cleared so the Add
        /// box starts empty.
        /// </summary>
        private void fillAuditSelectiondetail(McsAuditSamplingDto mcsAuditSamplingDto, ref AuditSelectionVM model)
          {
              model.SampleId = mcsAuditSamplingDto.SampleId;
              model.AuditYear = mcsAuditSamplingDto.AuditCcyy;
              model.AuditYearDuration = (mcsAuditSamplingDto.ToCcyy - mcsAuditSamplingDto.FromCcyy) + 1;
              // Application and sampling type are shown through the AUD_APPL_TYPE and
              // AUD_SAMPLING_TYPE maps, keyed by the stored codes.
              model.Application = Utility.Standard.Util.Constants.AUD_APPL_TYPE[mcsAuditSamplingDto.Application];
              // "#" is the inquiry value with no thresholds, unlike the "large#small" form set in
              // AuditSamplingProceed.
              model.SearchDataForInquiry = "#";
              // Shows "ALL" as is; any other code shows as "code-name", the same format
              // fillDropdown uses for list texts.
              model.CountyCd = mcsAuditSamplingDto.CntyCd.Equals("ALL") ? "ALL" : (mcsAuditSamplingDto.CntyCd + "-" + _iCdCountyQueryService.getCntyNameByCntyCd(Convert.ToInt32(mcsAuditSamplingDto.CntyCd)));
              model.AuditorName = mcsAuditSamplingDto.AuditorName;
              model.SampleName = mcsAuditSamplingDto.SampleName;
              model.SamplePercentage = mcsAuditSamplingDto.StratificationPerc;
              model.SamplingType = Utility.Standard.Util.Constants.AUD_SAMPLING_TYPE[mcsAuditSamplingDto.SampleType];
              model.LargeThreshold = mcsAuditSamplingDto.getHighThres();
              model.SmallThreshold = mcsAuditSamplingDto.getLowThres();
              model.AccountNo = null;
            
          }

        /// <summary>
        /// Maps each posted criterion row to a detail DTO carrying its id, weight and update stamp,
        /// keeping the grid's order; an empty grid gives an empty array.
        /// </summary>
        private McsAuditSelectionCriteriaDtlsDto[] convertToSelectionCriteriaDtlsDtos(AuditSelectionVM model)
        {
            List<McsAuditSelectionCriteriaDtlsDto> mcsAuditSelectionCriteriaDtlsDtos = new List<McsAuditSelectionCriteriaDtlsDto>();
            for (int i = 0; i < model.criteriaSelectionDto.Count; i++)
            {
                McsAuditSelectionCriteriaDtlsDto criteriaDtlsDto = new McsAuditSelectionCriteriaDtlsDto();
                criteriaDtlsDto.CriteriaId = model.criteriaSelectionDto[i].CriteriaId;
                criteriaDtlsDto.Wgt = model.criteriaSelectionDto[i].Weightage;
                criteriaDtlsDto.LastUpdTs = DateTime.Now;
                criteriaDtlsDto.LastUpdUserid = webContext.UserId;
                mcsAuditSelectionCriteriaDtlsDtos.Add(criteriaDtlsDto);
            }
            return mcsAuditSelectionCriteriaDtlsDtos.ToArray();
        }

        /// <summary>
        /// Keeps a rounded share of each size class, then sorts the kept accounts by weight. The
        /// ref arguments receive cumulative cut-offs: large, then large plus medium, then all
        /// three. Rows whose size flag is not L, M or S are neither counted nor kept.
        /// </summary>
        protected List<AuditSchedulingFinalDataVO> filterByStratPercent(AuditSchedulingFinalDataVO[] finalDtos,
            int largeAccPer, int mediumAccPer, int smallAccPer,
            ref int L_limit, ref int M_limit, ref int S_limit)
        {
            List<AuditSchedulingFinalDataVO> rtnVal = new List<AuditSchedulingFinalDataVO>();

            int nLarge = 0;
            int nSmall = 0;
            int nMedium = 0;

            // The first pass only counts accounts of each size so the share can be taken of each
            // class's own total.
            foreach (AuditSchedulingFinalDataVO valueO in finalDtos)
            {
                if (StringUtil.equals(valueO.SizeF, "L"))
                {
                    nLarge++;
                }
                else if (StringUtil.equals(valueO.SizeF, "S"))
                {
                    nSmall++;
                }
                else if (StringUtil.equals(valueO.SizeF, "M"))
                {
                    nMedium++;
                }
            }




            // The multiplication is integral and the division real, then Math.Round rounds halves
            // to even. 50 percent of 10 large keeps 5. 30 percent of 7 small is 2.1 and keeps 2.
            // 50 percent of 5 is 2.5 and keeps 2.
            nLarge = Convert.ToInt32(Math.Round(largeAccPer * nLarge / 100.0));
            nSmall = Convert.ToInt32(Math.Round(smallAccPer * nSmall / 100.0));
            nMedium = Convert.ToInt32(Math.Round(mediumAccPer * nMedium / 100.0));


            int tmpL = 0;
            int tmpS = 0;
            int tmpM = 0;



            // The second pass keeps the first n accounts of each size in the order given, so which
            // accounts survive depends on the input order, not on weight.
            foreach (AuditSchedulingFinalDataVO dtoVO in finalDtos)
            {
                if (StringUtil.equals(dtoVO.SizeF, "L") && tmpL < nLarge)
                {
                    rtnVal.Add(dtoVO);
                    tmpL++;
                }
                else if (StringUtil.equals(dtoVO.SizeF, "S") && tmpS < nSmall)
                {
                    rtnVal.Add(dtoVO);
                    tmpS++;
                }
                else if (StringUtil.equals(dtoVO.SizeF, "M") && tmpM < nMedium)
                {
                    rtnVal.Add(dtoVO);
                    tmpM++;
                }
            }

            // With 5 large, 4 medium and 2 small kept, the limits are 5, 9 and 11.
            L_limit = tmpL;
            M_limit = tmpL + tmpM;
            S_limit = tmpL + tmpM + tmpS;



            // Sorting comes after the limits are set, so the limits reflect counts only, not
            // positions in the sorted list.
            rtnVal = rtnVal.OrderByDescending(a => a.TotalWgtPoint).ToList();

            return rtnVal;

        }


        /// <summary>
        /// Sets the size flag on each row from the thresholds. With a non-null list it writes to
        /// the DTOs; with a null list it writes SIZE_F in the first table of the DataSet, which
        /// must then be non-null.
        /// </summary>
        private void setSizeF(List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos, DataSet ds, AuditSelectionVM model)
        {
        if (auditSelectionIrpDtlsDtos != null)
        {
            for (int i = 0; i < auditSelectionIrpDtlsDtos.Count; i++)
            {
                AuditSelectionIrpDtlsVO auditSelectDtl = auditSelectionIrpDtlsDtos[i];
                // The AuditSelection_Mileage setting picks the measured value: "N" uses total
                // units, anything else uses summed mileage.
                long col = (Constants.UtilSettings.AuditSelection_Mileage.Equals("N")) ? auditSelectDtl.TotalUnit : auditSelectDtl.MlgSum;
                // Both bounds are inclusive for M. With small 5 and large 20, values of 5 and 20
                // are M, 21 is L and 4 is S. A null threshold makes every lifted comparison false,
                // so every row becomes S.
                if (col <= model.LargeThreshold && col >= model.SmallThreshold)
                {
                    auditSelectDtl.setSizeF("M");
                }
                else if (col > model.LargeThreshold)
                {
                    auditSelectDtl.setSizeF("L");
                }
                else
                {
                    auditSelectDtl.setSizeF("S");
                }
            }
        }
        else
        {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds.Tables[0].Rows[i];
                // Reads TOTAL_UNITS or MLG_Q from the row, by the same setting as the list branch,
                // and converts it to a long before comparing.
                long col = Convert.ToInt64((Constants.UtilSettings.AuditSelection_Mileage.Equals("N")) ? dr["TOTAL_UNITS"] : dr["MLG_Q"]);
                if (col <= model.LargeThreshold && col >= model.SmallThreshold)
                {
                    dr["SIZE_F"] = "M";
                }
                else if (col > model.LargeThreshold)
                {
                    dr["SIZE_F"] = "L";
                }
                else
                {
                    dr["SIZE_F"] = "S";
                }
            }
        }
    }

        

        
        /// <summary>
        /// Builds tracking rows only for scored accounts whose detail id is in grid_argument, each
        /// stamped with the sample, application and updating user; ids not present in the list are
        /// simply ignored.
        /// </summary>
        private List<McsAuditTrackingSampleDto> auditedVoToAuditSampleTrackingDto(List<AuditSchedulingFinalDataVO> dtos, string application, string userid, int sampleid, AuditSelectionVM model)
        {
            List<McsAuditTrackingSampleDto> mcsAuditTrackingSampleDtos = new List<McsAuditTrackingSampleDto>();
            // grid_argument is split on "#" without dropping empty pieces. The leading "#" from
            // selectDefaultAccounts gives an empty first entry, which matches no detail id.
            List<string> detailIds = model.grid_argument.Split('#').ToList();
            foreach (AuditSchedulingFinalDataVO dto in dtos)
            {
                if (detailIds.Contains(dto.DetailId.ToString()))
                {
                    McsAuditTrackingSampleDto vMcsAudit = new McsAuditTrackingSampleDto();
                    vMcsAudit.SampleId = sampleid;
                    vMcsAudit.setAnalysisId(Convert.ToInt32(dto.AnalysisId));
                    vMcsAudit.setApplication(application);
                    vMcsAudit.setDetailsId(Convert.ToInt32(dto.DetailId));
                    vMcsAudit.setAccountNbr(Convert.ToInt32(dto.AccountNbr));
                    vMcsAudit.setFlNbr(Convert.ToInt16(dto.FlNbr));
                    vMcsAudit.setFlExpCcyy(Convert.ToInt16(dto.FlExpCcyy));
                    vMcsAudit.setFlExpMm(Convert.ToInt16(dto.FltExpMonth));
                    vMcsAudit.setSizeF(dto.SizeF);
                    vMcsAudit.Mileage = Convert.ToInt32(dto.Mlg);
                    vMcsAudit.Weight = Convert.ToDecimal(dto.TotalWgtPoint);
                    vMcsAudit.setLastUpdTs(DateTime.Now);
                    vMcsAudit.setLastUpdUserid(userid);
                    mcsAuditTrackingSampleDtos.Add(vMcsAudit);
                }
            }
            return mcsAuditTrackingSampleDtos;
        }

        /// <summary>
        /// Prefills the tracking page. It shows the count of each size class and preselects up to
        /// sampleCount accounts of each class, in list order, writing their detail ids into
        /// grid_argument.
        /// </summary>
        private void selectDefaultAccounts(List<AuditSchedulingFinalDataVO> finalVos, AuditSelectionVM model)
        {
            // Each of these counts the whole scored list by flag; SizeF must not be null on any
            // entry or Equals throws.
            model.LargeAccount = finalVos.Where(dto => dto.SizeF.Equals("L")).Count();
            model.MediumAccount = finalVos.Where(dto => dto.SizeF.Equals("M")).Count();
            model.smallAccount = finalVos.Where(dto => dto.SizeF.Equals("S")).Count();

            int appPercentage = Convert.ToInt32(Constants.UtilSettings.AUDIT_STRATIFICATION_PERCENT);
            // The division is integral before it becomes a double. A setting of 30 gives 10, and
            // 20 gives 6, not 6.67.
            double appPerOfThree = appPercentage / 3;
            string vehicleIds = "";

            int finalRecCount = finalVos.Count;

            // The per-size cap comes from the total count, not from each class's count. With 45
            // accounts and 10, the product over 100 is 4.5, which rounds to even, so 4.
            int sampleCount = Convert.ToInt32(Math.Round((finalRecCount * appPerOfThree) / 100));

            int largeCnt = 0;
            int MediCnt = 0;
            int smallCnt = 0;

            // Each class fills independently up to the same cap, so a class with fewer accounts
            // than the cap contributes all of them.
            foreach (AuditSchedulingFinalDataVO dto in finalVos)
            {
                if (dto.SizeF.equalsIgnoreCase("L") && largeCnt < sampleCount)
                {
                    largeCnt++;
                    // Each pick is appended as "#" plus the detail id, so picks 12 and 15 give
                    // "#12#15".
                    vehicleIds = vehicleIds + "#" + dto.DetailId.ToString();

                }
                else if (dto.SizeF.equalsIgnoreCase("M") && MediCnt < sampleCount)
                {
                    MediCnt++;
                    vehicleIds = vehicleIds + "#" + dto.DetailId.ToString();

                }
                else if (dto.SizeF.equalsIgnoreCase("S") && smallCnt < sampleCount)
                {
                    smallCnt++;
                    vehicleIds = vehicleIds + "#" + dto.DetailId.ToString();

                }
            }
            model.grid_argument= vehicleIds;
        }

        #endregion

    }
}
