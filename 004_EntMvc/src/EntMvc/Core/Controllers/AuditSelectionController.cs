/*
 * Drives a multi-step audit selection workflow in ASP.NET Core MVC. The workflow creates a sample
 * of accounts, sizes each account against mileage thresholds, weights selection criteria, builds
 * and delivers merged PDF reports, saves the chosen accounts for tracking, and reopens samples
 * still in progress. ProcessRequest routes each page to a handler, which binds the posted form
 * into one view model and dispatches on the pressed button to a step method. The current sample's
 * id is kept in webContext.SampleId from one request to the next: a step sets it when a sample is
 * created or picked from the in-progress list, and later steps read it. SelectionPageNo on the
 * model tracks the sub-step within a page, and each step method advances or resets it before
 * rendering. Ajax actions feed paged grids with JSON in the sEcho/aaData shape that the DataTables
 * parameter model implies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Serilog;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Audit;
using Utility.Core.Interface;
using Utility.Core.Util;
using Model = Utility.Core.Models.Audit.AuditSelectionVM;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using EntServiceLayer.Standard.Util;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Every page rendered here is named by a ControllerConstants.DisplayPage value. Most steps act
    /// on the sample whose id is held in webContext.SampleId rather than on an id posted by the
    /// form, so the order in which pages are visited decides which sample a step changes.
    /// </summary>
    public class AuditSelectionController : BaseController
    {

        /// <summary>
        /// Carries the writes of the sampling, criteria and tracking steps: loading a new sample,
        /// updating thresholds and detail rows, adding and deleting accounts, processing criteria
        /// weights and inserting tracking samples.
        /// </summary>
        private readonly IAuditSchedulingProcessCommandService _auditSchedulingProcessCommandService;
        /// <summary>
        /// Reads the final weighted rows of a sample, both as a list for reports and as a paged
        /// DataSet for the tracking grid, plus the IFTA range-wise weight list and vehicle details.
        /// </summary>
        private readonly IAuditSchedulingProcessQueryService _auditSchedulingProcessQueryService;

        /// <summary>
        /// Used only by auditSelectionCancellation to cancel a sample.
        /// </summary>
        private readonly IAuditSamplingCommandService _auditSamplingCommandService;
        /// <summary>
        /// Loads a sample by id, tests whether a sample name already exists, and runs the paged
        /// search behind the in-progress list.
        /// </summary>
        private readonly IAuditSamplingQueryService _auditSamplingQueryService;

        /// <summary>
        /// Returns the per-account detail rows of a sample, either as a list that setSizeF can
        /// reclassify or as a paged DataSet for the selection grid.
        /// </summary>
        private readonly IAuditSelectionIrpDtlsQueryService _auditSelectionIrpDtlsQueryService;

        /// <summary>
        /// Supplies the criterion definitions for an application; their descriptions also become
        /// keys of the report weight dictionary.
        /// </summary>
        private readonly IAuditSelectionCriteriaQueryService _auditSelectionCriteriaQueryService;
        /// <summary>
        /// Returns the weights already saved for the current sample, read back when the reports are
        /// built.
        /// </summary>
        private readonly IAuditSelectionCriteriaDtlsQueryService _auditSelectionCriteriaDtlsQueryService;

        /// <summary>
        /// Fleet searches used only when adding an IRP account to an existing sample.
        /// </summary>
        private readonly IAuditSelectionMiscellaneousQueryService _auditSelectionMiscellaneousQueryService;

        /// <summary>
        /// Report builder whose OutPutMode, ElectronicDeliveryType and Message properties are set
        /// or read between calls, so its state carries over from one report call to the next within
        /// a request.
        /// </summary>
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly ServiceUtil _ServiceUtil;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;

        /// <summary>
        /// Reads the DELTYPE code table for the delivery options and IFFUEL for fuel types and fuel
        /// descriptions.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;

        /// <summary>
        /// County list for the dropdown and county name lookups by numeric code.
        /// </summary>
        private readonly ICdCountyQueryService _cdCountyQueryService;

        /// <summary>
        /// Sends the merged report as an email attachment.
        /// </summary>
        private readonly ICorrespondenceCommandService _correspondenceCommandService;

        /// <summary>
        /// Shared helper that copies AppErrors into ModelState, reads DataTables sort parameters
        /// and produces report download links.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Chooses the handler for the requested page. Any DisplayPage value not listed leaves
        /// result null, and that null is returned unchanged to the caller.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {

            ActionResult result = null;

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.AUDIT_SAMPLING:
                    result = HandleAuditSampling(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CRITERIA_SELECTION:
                    result = HandleCriteriaSelection(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.AUDIT_TRACKING:
                    result = HandleAuditTracking(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.AUDIT_WIP:
                    result = HandleAuditWIP(incommingFormCollection);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Controller name as a plain string, without the Controller suffix of the class name.
        /// </summary>
        public static string ControllerName
        {
            get { return "AuditSelection"; }
        }

        /// <summary>
        /// Binds the posted form into a new model, blocking on the async binder, then runs the step
        /// named by form_button_Name. A button name with no case returns null. A first visit that
        /// is not a postback shows AuditSampling with whatever the binder found, which normally
        /// leaves SelectionPageNo at 0, the blank creation form.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditSampling(IFormCollection incommingFormCollection)
        {
            Model model = new Model();
            TryUpdateModelAsync(model).Wait();

            ActionResult abc = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED:
                        abc = AuditSamplingProceed(incommingFormCollection, model);
                        break;
                    case Buttons.REFRESH:
                        abc = AuditSampling(model);
                        break;
                    case Buttons.QUIT:
                        abc = Quit();
                        break;
                    // Reset only refills the dropdowns and redisplays the bound values; it does
                    // not clear fields the way AuditSampling does on page 0.
                    case Buttons.RESET:
                        fillDropdown(model);
                        abc = View(ControllerConstants.DisplayPage.AUDIT_SAMPLING.ToString(), model);
                        break;
                    case Buttons.DELETE:
                        abc = AuditSamplingDelete(incommingFormCollection, model);
                        break;
                    case Buttons.ADD:
                        abc = AuditSamplingAdd(incommingFormCollection, model);
                        break;
                    case Buttons.BACK:
                        abc = AuditSampling(model);
                        break;
                    case Buttons.CANCELLATION:
                        abc = auditSelectionCancellation(model, ControllerConstants.DisplayPage.AUDIT_SAMPLING.ToString());
                        break;
                }
            }
            else
            {
                abc = AuditSampling(model);
            }
            return abc;
        }

        /// <summary>
        /// Same bind-then-dispatch pattern for the criteria page. A first visit runs
        /// CriteriaSelection, which loads the criteria of the current sample when SelectionPageNo
        /// is 0.
        /// </summary>
        [NonAction]
        private ActionResult HandleCriteriaSelection(IFormCollection incommingFormCollection)
        {
            Model model = new Model();
            TryUpdateModelAsync(model).Wait();

            ActionResult abc = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED:
                        abc = CriteriaSelectionProceed(incommingFormCollection, model);
                        break;
                    case Buttons.REFRESH:
                        abc = CriteriaSelection(model);
                        break;
                    case Buttons.EXPORT:
                        abc = exportToExcel(model);
                        break;
                    // Save Selection leaves the criteria page and renders the tracking page, with
                    // default accounts already picked.
                    case Buttons.SAVE_SELECTION:
                        abc = CriteriaSelectionSaveSelection(model);
                        break;
                    case Buttons.QUIT:
                        abc = Quit();
                        break;
                    case Buttons.RESET:
                        abc = View(ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString(), model);
                        break;
                    case Buttons.CANCELLATION:
                        abc = auditSelectionCancellation(model, ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString());
                        break;
                }
            }
            else
            {
                abc = CriteriaSelection(model);
            }
            return abc;
        }

        /// <summary>
        /// Tracking page handler. A first visit and Refresh both rebuild the page from the saved
        /// final rows, so any accounts the user picked are replaced by the defaults.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditTracking(IFormCollection incommingFormCollection)
        {
            Model model = new Model();
            TryUpdateModelAsync(model).Wait();

            ActionResult abc = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.REFRESH:
                        abc = AuditTrackingRefresh(model);
                        break;
                    case Buttons.SAVE_SELECTION:
                        abc = AuditTrackingSaveSelection(model);
                        break;
                    case Buttons.QUIT:
                        abc = Quit();
                        break;
                    case Buttons.RESET:
                        abc = View(ControllerConstants.DisplayPage.AUDIT_TRACKING.ToString(), model);
                        break;
                    case Buttons.BACK:
                        abc = AuditTrackingBack(model);
                        break;
                    case Buttons.CANCELLATION:
                        abc = auditSelectionCancellation(model, ControllerConstants.DisplayPage.AUDIT_TRACKING.ToString());
                        break;
                }
            }
            else
            {
                abc = AuditTrackingRefresh(model);
            }
            return abc;
        }

        /// <summary>
        /// In-progress list handler. A first visit and Refresh both show an empty search form.
        /// Select opens the chosen sample on the page that matches its status.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditWIP(IFormCollection incommingFormCollection)
        {
            Model model = new Model();
            TryUpdateModelAsync(model).Wait();

            ActionResult abc = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.REFRESH:
                        abc = AuditWIPRefresh(model);
                        break;
                    case Buttons.PROCEED:
                        abc = AuditWIPProceed(model);
                        break;
                    case Buttons.QUIT:
                        abc = Quit();
                        break;
                    case Buttons.RESET:
                        abc = View(ControllerConstants.DisplayPage.AUDIT_WIP.ToString(), model);
                        break;
                    case Buttons.SELECT:
                        abc = AuditWIPSelect(model);
                        break;
                }
            }
            else
            {
                abc = AuditWIPRefresh(model);
            }
            return abc;
        }

        /// <summary>
        /// Framework services are passed to BaseController. The audit services are kept in fields
        /// for the steps below, and serviceUtil and the session activity service go both to the
        /// base and into fields here.
        /// </summary>
        public AuditSelectionController(
            IAuditSchedulingProcessCommandService auditSchedulingProcessCommandService,
            IAuditSchedulingProcessQueryService auditSchedulingProcessQueryService,

            IAuditSamplingCommandService auditSamplingCommandService,
            IAuditSamplingQueryService auditSamplingQueryService,

            IAuditSelectionIrpDtlsQueryService auditSelectionIrpDtlsQueryService,

            IAuditSelectionCriteriaQueryService auditSelectionCriteriaQueryService,
            IAuditSelectionCriteriaDtlsQueryService auditSelectionCriteriaDtlsQueryService,
            IAuditSelectionMiscellaneousQueryService auditSelectionMiscellaneousQueryService,

            EntGenerateReport entGenerateReport,
            ServiceUtil serviceUtil,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,

            ICodeTableQueryService codeTableQueryService,

            ICdCountyQueryService cdCountyQueryService,

            Utility.Standard.Interface.IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            ICoreUtil iCoreUtil,
            IWebHostEnvironment webHostEnvironment,
            ICorrespondenceCommandService correspondenceCommandService

            )
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine,
                 modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {

            this._auditSchedulingProcessCommandService = auditSchedulingProcessCommandService;
            this._auditSchedulingProcessQueryService = auditSchedulingProcessQueryService;

            this._auditSamplingCommandService = auditSamplingCommandService;
            this._auditSamplingQueryService = auditSamplingQueryService;

            this._auditSelectionIrpDtlsQueryService = auditSelectionIrpDtlsQueryService;

            this._auditSelectionCriteriaQueryService = auditSelectionCriteriaQueryService;
            this._auditSelectionCriteriaDtlsQueryService = auditSelectionCriteriaDtlsQueryService;
            this._auditSelectionMiscellaneousQueryService = auditSelectionMiscellaneousQueryService;

            this._EntGenerateReport = entGenerateReport;
            this._ServiceUtil = serviceUtil;
            this._mcsSessionActivityCommandService = mcsSessionActivityCommandService;

            this._CodeTableQueryService = codeTableQueryService;

            this._cdCountyQueryService = cdCountyQueryService;
            this._correspondenceCommandService = correspondenceCommandService;

            this._CoreUtil = iCoreUtil;
        }

        /// <summary>
        /// Shows the sampling page for the sub-step in SelectionPageNo. Page 0 is a blank creation
        /// form, page 1 reloads a saved sample, and any other value is forced back to page 1.
        /// </summary>
        private ActionResult AuditSampling(Model model)
        {

            this.ModelState.Clear();
            // On page 0 every input is reset to its default. The sample percentage default comes
            // from settings, and the audit year is the next calendar year, so a request made
            // during 2024 shows 2025.
            if (model.SelectionPageNo == 0)
            {
                fillDropdown(model);

                model.Application = "";
                model.AuditorName = null;
                model.SampleName = null;
                model.SamplePercentage = Convert.ToInt32(Constants.UtilSettings.AuditSamplingPercentage);
                model.SamplingType = "";
                model.AuditYear = DateTime.Today.Year+1;
                model.AuditYearDuration = null;
                model.CountyCd = null;
                model.FromQtr = string.Empty;
                model.ToQtr = string.Empty;
                model.FromYear = string.Empty;
                model.ToYear = string.Empty;

                // Names the inputs that setRequiredProps marks as required on the creation form.
                // Once a sample exists, AuditSamplingProceed passes an empty list instead.
                List<string> requiredProperties = new List<string>();
                requiredProperties.Add("Application");
                requiredProperties.Add("AuditorName");
                requiredProperties.Add("SampleName");
                requiredProperties.Add("SamplePercentage");
                requiredProperties.Add("SamplingType");
                requiredProperties.Add("AuditYear");
                requiredProperties.Add("AuditYearDuration");
                requiredProperties.Add("CountyCd");
                requiredProperties.Add("FromQtr");
                requiredProperties.Add("ToQtr");
                requiredProperties.Add("FromYear");
                requiredProperties.Add("ToYear");
                requiredProperties.Add("LowMpg");
                requiredProperties.Add("HighMpg");
                model.setRequiredProps(requiredProperties);
            }
            else if (model.SelectionPageNo == 1)
            {
                // Reloads the sample named by the posted SampleId. The cast needs SampleId to have
                // a value; a null SampleId throws InvalidOperationException.
                var dto = _auditSamplingQueryService.getMcsAuditSamplingDto((int)model.SampleId);
                fillAuditSelectiondetail(dto, ref model);
            }
            else
            {
                // Any other page number shows page 1 with the posted values, without reloading the
                // sample.
                model.SelectionPageNo = 1;
            }
            return View(ControllerConstants.DisplayPage.AUDIT_SAMPLING.ToString(), model);
        }

        /// <summary>
        /// Runs one of three sub-steps keyed by SelectionPageNo. Page 0 validates the form and
        /// creates the sample. Page 1 checks the size thresholds. Page 2 saves the thresholds and
        /// the reclassified accounts, then moves to criteria selection. When a sub-step finds
        /// errors, the page number stays the same, so that sub-step is shown again with the
        /// messages.
        /// </summary>
        private ActionResult AuditSamplingProceed(IFormCollection incommingFormCollection, Model model)
        {
            this.ModelState.Clear();

            AppErrors appErrors = new AppErrors();
            if (model.SelectionPageNo == 0)
            {
                // The dropdowns are refilled before validation because the view needs them on both
                // outcomes, and the success branch looks up display text in them.
                fillDropdown(model);
                appErrors.addAppErrors(ServerValidate_AuditSampling(model));

                // The percentage range is checked on its own. Because the creation branch is an
                // else-if, an out-of-range value such as 0 or 101 blocks creation even when every
                // other check passed; 1 and 100 are accepted.
                if (model.SamplePercentage > 100 || model.SamplePercentage < 1)
                {
                    appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), AppResources.lblSamplePercentage, "1", "100"));
                }
                else if (!appErrors.isErrorFound())
                {
                    McsAuditSamplingDto mcsAuditSamplingDto = new McsAuditSamplingDto();
                    mcsAuditSamplingDto =
                    convertToDto(model);

                    // The DTO goes in with SampleId 0, and a positive SampleId in the returned DTO
                    // means the sample was created. That id is stored in webContext so that every
                    // later step and request acts on this sample.
                    mcsAuditSamplingDto = _auditSchedulingProcessCommandService.loadSamplingData(mcsAuditSamplingDto, webContext.WorkstationId);
                    if (mcsAuditSamplingDto.SampleId > 0)
                    {
                        webContext.SampleId = mcsAuditSamplingDto.SampleId;
                        model.SampleId = mcsAuditSamplingDto.SampleId;
                        model.LargeThreshold = mcsAuditSamplingDto.HighThres;
                        model.SmallThreshold = mcsAuditSamplingDto.LowThres;
                        // The posted codes for sampling type and county are replaced by their
                        // dropdown text for display. First() throws when no item matches, so the
                        // posted value must be one of the listed values.
                        model.SamplingType = model.SamplingTypeList.Where(a => a.Value.Equals(model.SamplingType)).First().Text;
                        model.CountyCd = model.CountycodeList.Where(a => a.Value.Equals(model.CountyCd)).First().Text;

                        model.FuelType = _CodeTableQueryService.getCodeTableDescWithHyphen("IFFUEL", mcsAuditSamplingDto.FuelType, webContext.UserLanguagePref);

                        // Page 1 has no required inputs, so an empty list is set.
                        model.RequiredProps = "";
                        model.SelectionPageNo = 1;
                        List<string> requiredProperties = new List<string>();
                        model.setRequiredProps(requiredProperties);
                    }
                    else
                    {
                        // A non-positive id from loadSamplingData is reported with GEN1100, and
                        // the form stays on page 0.
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100));
                    }
                }
            }
            else
            {
                // Pages 1 and 2 reload the sample through webContext.SampleId, not the SampleId
                // field in the form.
                McsAuditSamplingDto mcsAuditSamplingDto = _auditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
                if (model.SelectionPageNo == 1)
                {
                    appErrors.addAppErrors(ServerValidate_AuditSampling(model));

                    // Both thresholds must be present. Their order is checked only when both
                    // exist, so small 5000 with large 1000 gives IRPAUDSEL21, while equal values
                    // pass.
                    if (model.LargeThreshold == null || model.SmallThreshold == null)
                    {
                        if (model.SmallThreshold == null) appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblSmallThreshold));
                        if (model.LargeThreshold == null) appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1226), AppResources.lblLargeThreshold));
                    }
                    else
                    {
                        if (model.SmallThreshold > model.LargeThreshold) appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL21), AppResources.lblSmallThreshold, AppResources.lblLargeThreshold));
                    }

                    if (!appErrors.isErrorFound())
                    {
                        // Stores the accepted pair as large#small on the model; for example, 5000
                        // and 1000 become "5000#1000".
                        model.SearchDataForInquiry = model.LargeThreshold.ToString() + "#" + model.SmallThreshold.ToString();

                        model.SelectionPageNo = 2;
                    }


                }
                else if (model.SelectionPageNo == 2)
                {

                    // All detail rows are loaded, but sizes are recomputed only when a posted
                    // threshold differs from the stored one. For example, stored 4000/800 against
                    // posted 5000/1000 triggers setSizeF. Convert.ToInt32 of a null nullable
                    // threshold yields 0.
                    var auditSelectionIrpDtlsDtos = _auditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos(webContext.SampleId);
                    if (mcsAuditSamplingDto.getHighThres() != Convert.ToInt32(model.LargeThreshold) || mcsAuditSamplingDto.getLowThres() != Convert.ToInt32(model.SmallThreshold))
                    {
                        mcsAuditSamplingDto.HighThres = Convert.ToInt32(model.LargeThreshold);
                        mcsAuditSamplingDto.LowThres = Convert.ToInt32(model.SmallThreshold);
                        setSizeF(auditSelectionIrpDtlsDtos, null, model);
                    }
                    // Only IFTA samples store MPG bounds, parsed from the page 1 inputs that
                    // ServerValidate_AuditSampling already checked.
                    if (mcsAuditSamplingDto.Application.Equals("IFTA"))
                    {
                        mcsAuditSamplingDto.HighMpg = Convert.ToDecimal(model.HighMpg);
                        mcsAuditSamplingDto.LowMpg = Convert.ToDecimal(model.LowMpg);
                    }
                    // A single call persists the sample together with every detail row, including
                    // any size flags that setSizeF just changed.
                    _auditSchedulingProcessCommandService.updateAuditSelection(mcsAuditSamplingDto, auditSelectionIrpDtlsDtos.ToArray());

                    // CriteriaSelection is called with page 0 only to fill the model: it loads the
                    // criteria and the sample fields. Its own view result is discarded, and the
                    // criteria page is returned here.
                    model.SelectionPageNo = 0;
                    CriteriaSelection(model);
                    return View(ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString(), model);

                }
            }
            // Messages are copied into ModelState only when an error was recorded, and the
            // sampling page is rendered at whatever sub-step was reached.
            if (appErrors.isErrorFound())
                _CoreUtil.setModelErrors(appErrors, ModelState);

            return View(ControllerConstants.DisplayPage.AUDIT_SAMPLING.ToString(), model);
        }

        /// <summary>
        /// Collects every validation message without stopping at the first one. Page 0 checks the
        /// creation form, page 1 checks only the IFTA MPG bounds, and any other page returns an
        /// empty AppErrors.
        /// </summary>
        private AppErrors ServerValidate_AuditSampling(Model model)
        {
            var appErrors = new AppErrors();

            if (model.SelectionPageNo == 0)
            {
                // IRP needs an analysis duration and a fleet expiration year between 1900 and 2100
                // inclusive.
                if (model.Application.Equals("IRP"))
                {
                    if (model.AuditYearDuration == null)
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL00), "Analysis Duration"));
                    if (model.AuditYear == null)
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL00), "Fleet Expiration Year"));
                    else if (model.AuditYear > 2100 || model.AuditYear < 1900)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), "Fleet Expiration Year", "1900", "2100"));
                    }
                }
                else if (model.Application.Equals("IFTA"))
                {
                    // IFTA needs both a from pair and a to pair, each made of a quarter and a
                    // year.
                    if (StringUtil.isEmptyTrim(model.FromYear) || StringUtil.isEmptyTrim(model.FromQtr))
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL00), "From Quarter and Year"));
                    }
                    if (StringUtil.isEmptyTrim(model.ToYear) || StringUtil.isEmptyTrim(model.ToQtr))
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL00), "To Quarter and Year"));
                    }
                    // A quarter must parse as an integer from 1 to 4; int.Parse throws on text
                    // that is not numeric. The year range is checked only when the quarter is
                    // blank or valid, so each side reports at most one range error.
                    if (!StringUtil.isEmptyTrim(model.FromQtr) && ((int.Parse(model.FromQtr) > 4 || int.Parse(model.FromQtr) < 1)))
                    {
                        appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), AppResources.lblFromQtr, "1", "4"));
                    }
                    else if (StringUtil.ConvertToInt(model.FromYear) > 2100 || StringUtil.ConvertToInt(model.FromYear) < 1900)
                    { 
                        appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), AppResources.lblFromYear, "1900", "2100"));
                    }
                    if (!StringUtil.isEmptyTrim(model.ToQtr) && ((int.Parse(model.ToQtr) > 4 || int.Parse(model.ToQtr) < 1)))
                    {
                        appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), AppResources.lblToQtr, "1", "4"));
                    }
                    else if (StringUtil.ConvertToInt(model.ToYear) > 2100 || StringUtil.ConvertToInt(model.ToYear) < 1900)
                    {
                        appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL13), AppResources.lblToYear, "1900", "2100"));
                    }
                    // Neither year may be later than the current calendar year.
                    if (!StringUtil.isEmptyTrim(model.FromYear) && int.Parse(model.FromYear) > DateTime.Today.Year)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL23), "From"));
                    }
                    if (!StringUtil.isEmptyTrim(model.ToYear) && int.Parse(model.ToYear) > DateTime.Today.Year)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL23), "To"));
                    }
                    // Order is compared only when no earlier error exists, so all four values are
                    // known to be numeric here. From 2023 Q3 to 2023 Q1 fails, and from 2022 Q4 to
                    // 2023 Q1 passes.
                    if (!appErrors.isErrorFound() && (Convert.ToInt32(model.FromYear) > Convert.ToInt32(model.ToYear) || ((Convert.ToInt32(model.FromYear) == Convert.ToInt32(model.ToYear)) && Convert.ToInt32(model.ToQtr) < Convert.ToInt32(model.FromQtr))))
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL22), "From Quarter and Year", "To Quarter and Year"));
                    }
                }
                if (StringUtil.isEmptyTrim(model.SampleName))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL02));
                }
                // The name overload of getMcsAuditSamplingDto returns a bool, and a true result
                // for the entered name adds IRPAUDSEL24.
                if (StringUtil.isNotBlank(model.SampleName) && _auditSamplingQueryService.getMcsAuditSamplingDto(model.SampleName))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL24));
                }
                if (StringUtil.isEmptyTrim(model.AuditorName))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL01));
                }
                // Only presence is checked here; AuditSamplingProceed checks the 1 to 100 range.
                if (model.SamplePercentage == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL04));
                }


            }
            else if (model.SelectionPageNo == 1)
            {
                // On page 1, IFTA samples need both MPG values. Each must parse as a double no
                // greater than 999999.99, and Double.Parse throws on text that is not numeric.
                if (model.Application.Equals("IFTA"))
                {
                    if (StringUtil.isEmptyTrim(model.HighMpg))
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL00), "High Mpg"));
                    }
                    if (StringUtil.isEmptyTrim(model.LowMpg))
                    {
                        appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL00), "Low Mpg"));
                    }
                    if (!StringUtil.isEmptyTrim(model.HighMpg) && Double.Parse(model.HighMpg) > 999999.99)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL15), "High Mpg", "999999.99"));
                    }
                    if (!StringUtil.isEmptyTrim(model.LowMpg) && Double.Parse(model.LowMpg) > 999999.99)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL15), "Low Mpg", "999999.99"));
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Deletes the detail rows whose ids are in grid_argument. "#12#15#" yields ids 12 and 15
        /// once the empty pieces are filtered out, and each id must be an integer or Convert
        /// throws. The service's AppErrors replaces the local one, so its messages, whether errors
        /// or notices, are shown.
        /// </summary>
        private ActionResult AuditSamplingDelete(IFormCollection incommingFormCollection, Model model)
        {
            this.ModelState.Clear();

            AppErrors appErrors = new AppErrors();

            if (model.grid_argument == null || model.grid_argument.Equals(""))
            {
                appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL07), "Delete"));
            }
            else
            {
                string[] id_s = model.grid_argument.Split('#').Where(a => !a.Equals("")).ToArray();

                var dtos = new List<Utility.Standard.Dto.IRP.AuditSelectionIrpDtlsVO>();
                foreach (string id in id_s)
                {
                    dtos.Add(_auditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDto(Convert.ToInt32(id)));
                }

                appErrors = _auditSchedulingProcessCommandService.deleteAuditSelection(dtos);
            }
            if (Constants.AppUtil.extractMessages(appErrors) != null || appErrors.isErrorFound())
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            // Clears the selection, so the page is redisplayed with no rows ticked.
            model.grid_argument = null;
            return View(ControllerConstants.DisplayPage.AUDIT_SAMPLING.ToString(), model);
        }

        /// <summary>
        /// Adds one account to the current sample. A null or zero account number gives ENTCLT34. A
        /// negative number does nothing and shows no message.
        /// </summary>
        private ActionResult AuditSamplingAdd(IFormCollection incommingFormCollection, Model model)
        {
            AppErrors appErrors = new AppErrors();

            if (model.AccountNo != null && model.AccountNo != 0)
            {
                int accountNo = Convert.ToInt32(model.AccountNo);
                if (accountNo > 0)
                {
                    McsAuditSamplingDto mcsAuditSamplingDto = _auditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
                    if (mcsAuditSamplingDto.Application.Equals("IRP"))
                    {

                        // IRP searches fleets once for each year in the sample's inclusive year
                        // range; 2023 to 2025 makes three searches. Each fleet found is reloaded
                        // against the sample, and null results are skipped.
                        List<FleetDto> fleets = new List<FleetDto>();
                        int fromYear = mcsAuditSamplingDto.getFromCcyy();
                        int toYear = mcsAuditSamplingDto.getToCcyy();
                        while (fromYear <= toYear)
                        {
                            var fleetDtos1 = _auditSelectionMiscellaneousQueryService.searchFleetForMaxYear(accountNo, 0, (short)fromYear, 0, "ACCOUNT_NBR", SortDirection.Asc);
                            if (fleetDtos1.Length > 0)
                            {
                                foreach (var fleetDto in fleetDtos1)
                                {
                                    var fleetDto2 = _auditSelectionMiscellaneousQueryService.getFleetDtoForAuditSelectionAddIrpAccount(fleetDto.AccountNbr, fleetDto.FleetNbr, fleetDto.FltExpYear, mcsAuditSamplingDto);
                                    if (fleetDto2 != null)
                                    {
                                        fleets.Add(fleetDto2);
                                    }
                                }
                            }
                            fromYear++;
                        }

                        // If no fleet qualified across the whole range, IRPAUDSEL06 is reported
                        // and the service is not called.
                        if (fleets.Count > 0)
                        {
                            appErrors = _auditSchedulingProcessCommandService.addAccount(fleets, mcsAuditSamplingDto, webContext.WorkstationId);
                        }
                        else
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL06));
                        }
                    }
                    else
                    {
                        // Any application other than IRP goes to addAccountIfta, which takes the
                        // user id rather than the workstation id.
                        appErrors = _auditSchedulingProcessCommandService.addAccountIfta(mcsAuditSamplingDto, accountNo, webContext.UserId);
                    }
                }
            }
            else { 
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTCLT34"));
                    }
            // The account box is cleared before rendering, whatever the outcome.
            model.AccountNo = null;
            if (appErrors.isErrorFound() || Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(ControllerConstants.DisplayPage.AUDIT_SAMPLING.ToString(), model);
        }

        /// <summary>
        /// With SelectionPageNo 0, shows the criteria list of the current sample. With any other
        /// value, it shows the delivery options and clears the limit fields and the chosen delivery
        /// type.
        /// </summary>
        private ActionResult CriteriaSelection(Model model)
        {
            this.ModelState.Clear();
            if (model.SelectionPageNo == 0)
            {
                McsAuditSamplingDto mcsAuditSamplingDto = _auditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);

                // Criteria are fetched with the posted Application before fillAuditSelectiondetail
                // replaces that field with the AUD_APPL_TYPE entry for the stored code, so these
                // two calls must stay in this order.
                var auditSelectionCriteriaDtos = _auditSelectionCriteriaQueryService.getMcsAuditSelectionCriteriaDtos(model.Application);
                model.criteriaSelectionDto = auditSelectionCriteriaDtos.Select(a => new AuditSelectionCriteriaVM(a)).ToList();
                // The first criterion defaults to weight 100. This indexing requires the query to
                // return at least one criterion.
                model.criteriaSelectionDto[0].Weightage = 100;

                fillAuditSelectiondetail(mcsAuditSamplingDto, ref model);
            }
            else
            {
                // Delivery options come from the DELTYPE code table, minus the codes X, C and M
                // compared case-insensitively. The same list is rebuilt wherever the delivery step
                // is shown.
                List<SelectListItem> EDCitem = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
                model.EDC = EDCitem.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, new string[] { "X", "C", "M" })).ToList();
                model.LargeAccount = null;
                model.smallAccount = null;
                model.MediumAccount = null;
                model.selectEDC = string.Empty;
            }

            return View(ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString(), model);
        }

        /// <summary>
        /// On page 0, saves the criteria weights. On any other page, validates the delivery
        /// details, builds the selected reports, merges them into one PDF and delivers it by the
        /// chosen method. The session state is captured first so it can be put back after the
        /// download helper uses webContext.
        /// </summary>
        private ActionResult CriteriaSelectionProceed(IFormCollection incommingFormCollection, Model model)
        {
            var backupSessionContext = webContext.ToSessionContext();
            this.ModelState.Clear();
            String message = string.Empty;
            if (model.SelectionPageNo == 0)
            {
                // Each criterion is checked on its own against 100, not as a total; weights of 100
                // and 40 pass, while a single 120 keeps the page at 0 with IRPAUDSEL21.
                Utility.Standard.Dto.Enterprise.McsAuditSelectionCriteriaDtlsDto[] mcsAuditSelectionCriteriaDtlsDtos = convertToSelectionCriteriaDtlsDtos(model, webContext);
                var mcsAuditSelectionCriteriaDtlsDtos1 = mcsAuditSelectionCriteriaDtlsDtos.Where(a => a.Wgt > 100).ToList();
                if (mcsAuditSelectionCriteriaDtlsDtos1.Count > 0)
                {
                    var appErrors = new AppErrors();
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL21), "Weighted Points", "100"));
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    model.SelectionPageNo = 0;
                }
                else
                {
                    // Valid weights are handed to processData for the current sample, and the page
                    // moves to the delivery step.
                    _auditSchedulingProcessCommandService.processData(webContext.SampleId, mcsAuditSelectionCriteriaDtlsDtos, webContext.WorkstationId, webContext.UserId);
                    model.SelectionPageNo = 1;
                    List<SelectListItem> EDCitem = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
                    model.EDC = EDCitem.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, new string[] { "X", "C", "M" })).ToList();
                }
            }
            else
            {
                AppErrors appErrors = new AppErrors();
                // The delivery list is rebuilt on every pass because the view needs it for both
                // success and error outcomes.
                List<SelectListItem> EDCitem = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
                model.EDC = EDCitem.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, new string[] { "X", "C", "M" })).ToList();
                // E requires a valid email address and F requires a fax number. The other delivery
                // types have no extra input to check.
                if (model.selectEDC.Equals("E"))
                {
                    if (model.Email == "" || model.Email == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));
                    }
                    else
                    {
                        appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, model.Email));
                    }
                }
                else if (model.selectEDC.Equals("F"))
                {
                    // The fax number is compared after removing underscores and dashes and
                    // trimming. "555-123-4567" becomes ten digits and passes; "555-1234" has seven
                    // and gives IRPBILL34.
                    if (model.Fax == null || model.Fax.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[] { AppResources.lblFaxNo }));
                    }
                    else if (!(model.Fax.Replace("_", "").Replace("-", "").Trim().Length.Equals(10)))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                    }
                }
                // Reports are built only after the delivery input passed validation; otherwise
                // only the messages are shown.
                if (!appErrors.isErrorFound())
                {

                    // Ticked report names arrive joined by '#'. For example, "#accBywgt#Detail"
                    // splits into an empty piece, accBywgt and Detail, and report choices are
                    // tested with Contains on these pieces.
                    string[] checkboxes = model.grid_argument == null ? new string[] { } : model.grid_argument.Split('#');
                    List<string> filePaths = new List<string>();
                    string sourceFolder = Constants.IrpSettings.MergeFilePath;
                    // The merged file is named AuditSelection_, then the local time as
                    // month-day-year-hour-minute-second, then _ and the user id, with a .pdf
                    // extension. The folder is created when it does not exist.
                    string mergedFileName = "AuditSelection_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + "_" + webContext.UserId + ".pdf";
                    if (!Directory.Exists(sourceFolder))
                    {
                        Directory.CreateDirectory(sourceFolder);
                    }

                    McsAuditSamplingDto m = _auditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
                    var dtos1 = _auditSelectionCriteriaDtlsQueryService.getMcsAuditSelectionCriteriaDtlsDtos(webContext.SampleId);
                    // Maps each saved criterion's description to its weight for the main report.
                    // Dictionary.Add throws if two saved criteria share a description.
                    Dictionary<String, decimal> dico = new Dictionary<string, decimal>();
                    foreach (var d in dtos1)
                    {
                        var selectionCriteriaDto = _auditSelectionCriteriaQueryService.getMcsAuditSelectionCriteriaDto(d.CriteriaId);
                        dico.Add(selectionCriteriaDto.Description, d.Wgt);
                    }

                    var finalVos1 = _auditSchedulingProcessQueryService.getAuditSelectionFinalVO(webContext.SampleId);
                    // A blank limit becomes 0, which filterByStratPercent treats as no cap. The
                    // counts of large, medium and small rows it keeps come back through the ref
                    // arguments.
                    int L_limit = (model.LargeAccount == null) ? 0 : Convert.ToInt32(model.LargeAccount);
                    int S_limit = (model.smallAccount == null) ? 0 : Convert.ToInt32(model.smallAccount);
                    int M_limit = (model.MediumAccount == null) ? 0 : Convert.ToInt32(model.MediumAccount);

                    List<AuditSchedulingFinalDataVO> finalVos = null;
                    int L_Count = 0, M_Count = 0, S_Count = 0;
                    finalVos = filterByStratPercent(finalVos1.ToArray(), L_limit, M_limit, S_limit, ref L_Count, ref M_Count, ref S_Count);

                    // A blank sample-vehicle setting means 0 is passed to the vehicle query.
                    int noSamleVeh = StringUtil.isEmptyTrim(Constants.UtilSettings.NoofSampleVehicle) ? 0 : Convert.ToInt32(Constants.UtilSettings.NoofSampleVehicle);

                    List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>> finalDatas = null;
                    // The IFTA range-wise data is loaded only when Detail or Summary is ticked,
                    // and it is capped by the same limits. It stays null otherwise, and only those
                    // two reports read it.
                    if (m.Application.Equals("IFTA"))
                    {
                        if (checkboxes.Contains("Detail") || checkboxes.Contains("Summary"))
                        {
                            finalDatas = _auditSchedulingProcessQueryService.getFinalRangewiseweightagelist(webContext.SampleId);
                            finalDatas = filterByStratPercent(finalDatas, L_limit, M_limit, S_limit);
                        }
                    }
                    // Print delivery switches the report builder's output mode before any report
                    // is generated, so every report below is produced in that mode.
                    if (model.selectEDC == "P")
                    {
                        _EntGenerateReport.OutPutMode = EntGenerateReport.OUTPUT_PRINT;
                        _EntGenerateReport.ElectronicDeliveryType = model.selectEDC;
                    }
                    // The main selection report is always added first. The others follow in a
                    // fixed order: by weight, sample vehicles, stratification, summary, detail.
                    // This order decides the page order of the merged PDF. Reports built from the
                    // kept rows are skipped when no row was kept.
                    if (checkboxes.Length > 0)
                    {
                        string report;
                        report = _EntGenerateReport.getAuditSelectionReportFile(dico, m, webContext.UserId, model.selectEDC, model.Prinnter, appErrors);
                        filePaths.Add(report);

                        if (checkboxes.Contains("accBywgt") && finalVos.Count > 0)
                        {
                            var report1 = _EntGenerateReport.getAuditSelAccByWeightReportFile(finalVos, m, webContext.UserId, model.selectEDC, model.Prinnter, appErrors);
                            filePaths.Add(report1);
                        }

                        if (checkboxes.Contains("sampleVeh") && finalVos.Count > 0)
                        {
                            // Vehicle details are fetched for the detail ids of the kept rows,
                            // limited by the configured vehicle count, and the report is added
                            // only when some vehicle came back.
                            var veh = _auditSchedulingProcessQueryService.getVehicleDetailForAuditReport(m.SampleId, finalVos.Select(a => a.DetailId).ToList(), noSamleVeh);
                            if (veh.Length > 0)
                            {
                                var report1 = _EntGenerateReport.getAuditSelSampleVehReportFile(veh, webContext.UserId, model.selectEDC, model.Prinnter, appErrors, m);
                                filePaths.Add(report1);
                            }
                        }
                        // The stratification report uses the raw limits rather than the filtered
                        // rows, and a null result is left out of the merge.
                        if (checkboxes.Contains("Stratification"))
                        {
                            var report1 = _EntGenerateReport.getAuditSelStratificationReportFile(m, L_limit, M_limit, S_limit, webContext.UserId, model.selectEDC, model.Prinnter, appErrors);
                            if (report1 != null)
                                filePaths.Add(report1);
                        }
                        // Summary adds the yearly summary and, for IFTA, a second summary built
                        // from the range-wise data.
                        if (checkboxes.Contains("Summary") && finalVos.Count > 0)
                        {
                            var report1 = _EntGenerateReport.getAuditSelSummaryReportFileyear(finalVos, webContext.UserId, model.selectEDC, model.Prinnter, appErrors, m);
                            filePaths.Add(report1);
                            if (m.Application.Equals("IFTA"))
                                filePaths.Add(_EntGenerateReport.getAuditSelSummaryReportFile(m, webContext.UserId, finalDatas, model.selectEDC, model.Prinnter, appErrors));
                        }
                        // Detail uses the range-wise data for IFTA. Other applications use the
                        // large, medium and small counts returned by filterByStratPercent.
                        if (checkboxes.Contains("Detail") && finalVos.Count > 0)
                        {
                            if (m.Application.Equals("IFTA"))
                                filePaths.Add(_EntGenerateReport.getAuditSelDetailReportFileIFTA(finalDatas, m, webContext.UserId, model.selectEDC, model.Prinnter, appErrors));
                            else
                                filePaths.Add(_EntGenerateReport.getAuditSelDetailReportFile(L_Count, M_Count, S_Count, m, webContext.UserId, model.selectEDC, model.Prinnter, appErrors));
                        }

                    }
                    else appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL17)));

                    // The collected files are merged into one PDF, which is then sent by the
                    // chosen delivery type.
                    if (filePaths.Count > 0)
                    {
                        string finalFilePath = Constants.AppUtil.mergePdfFiles(filePaths, sourceFolder, mergedFileName, false);
                        // Download clears CurrentAction and lets ShowOrPrintReport produce a link,
                        // which the view receives through ViewBag.javascript. webContext is then
                        // reset from the snapshot taken on entry.
                        if (model.selectEDC.Equals("D"))
                        {
                            webContext.CurrentAction = "";
                            string downloadLink = "";
                            appErrors.addAppErrors(
                                _CoreUtil.ShowOrPrintReport(finalFilePath, "Audit Selection Report", "D", Constants.UtilSettings.AppUrl, out downloadLink, webContext)
                            );
                            webContext.FromSessionContextVO(backupSessionContext);

                            ViewBag.javascript = downloadLink;
                            // An empty kept set still delivers the main report, but adds GEN1355
                            // with its flag set to false.
                            if (finalVos.Count.Equals(0))
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }
                        }
                        else if (model.selectEDC.Equals("E"))
                        {
                            // Email attaches the merged file under an uppercased subject with the
                            // shared text template. A null result from extractErrors counts as
                            // sent and reports IRPAUDSEL09 with the address; any error gives a
                            // fixed failure text.
                            List<string> attachments = new List<string>();
                            attachments.Add(finalFilePath);
                            EmailVo emailVo = new EmailVo();
                            emailVo.Subject = AppResources.lblAuditSelectionReport.ToUpper();

                            string EmailBody = Utility.Standard.Util.Constants.EmailTemplateTxt.Template;
                            AppErrors emilAppErrors = _correspondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", attachments, emailVo, model.Email, EmailBody, "Email");
                            if (Constants.AppUtil.extractErrors(emilAppErrors) == null)
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL09), model.Email));
                            }
                            else appErrors.addAppError("Failed to send the mail.");

                        }
                        else if (model.selectEDC.Equals("F"))
                        {
                            // Fax sends to the trimmed number, and the boolean result chooses
                            // between IRPAUDSEL10 and IRPAUDSEL12.
                            if (mergedFileName != "")
                            {
                                var phoneNo = model.Fax; 
                                var faxResult = FaxSender.doFax(phoneNo.Trim(), mergedFileName);
                                if (faxResult)
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL10), phoneNo.Trim()));
                                }
                                else
                                {
                                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL12), "Fax"));
                                }
                            }
                        }
                        else if (model.selectEDC.Equals("P"))
                        {

                            // Print copies the report builder's Message so it can be added to the
                            // messages below, and adds GEN1355 when no row was kept.
                            message = _EntGenerateReport.Message;
                            if (finalVos.Count.Equals(0))
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                            }

                        }
                    }
                }
                // A message containing GEN1238 is added with the AppError flag set to false; any
                // other message is added with true.
                if (StringUtil.IsNotNull(message))
                {

                    bool false1 = true;
                    if (message.Contains("GEN1238"))
                    {
                        false1 = false;
                    }
                    appErrors.addAppError(new AppError(message, false1));

                }
                // Messages reach ModelState only when extractString finds some text. Every path
                // then renders the criteria page.
                if (Constants.AppUtil.extractString(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }

            }
            return View(ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString(), model);
        }

        /// <summary>
        /// Moves to the tracking page for the current sample. The page number is 0 when final rows
        /// exist and -1 when none do, and selectDefaultAccounts pre-ticks the default accounts in
        /// grid_argument. Clearing grid_argument first means earlier picks are always discarded.
        /// </summary>
        private ActionResult CriteriaSelectionSaveSelection(Model model)
        {
            this.ModelState.Clear();
            model.grid_argument = "";
            var dto = _auditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);

            fillAuditSelectiondetail(dto, ref model);

            var dtos = _auditSchedulingProcessQueryService.getAuditSelectionFinalVO(dto.SampleId);
            if (dtos.Count > 0)
                model.SelectionPageNo = 0;
            else
                model.SelectionPageNo = -1;

            selectDefaultAccounts(dtos, model);

            return View(ControllerConstants.DisplayPage.AUDIT_TRACKING.ToString(), model);
        }

        /// <summary>
        /// Returns from tracking to the delivery step of the criteria page as page 2. The delivery
        /// list is rebuilt and the limits are cleared; any page number other than 0 is handled as
        /// the delivery step there.
        /// </summary>
        private ActionResult AuditTrackingBack(Model model)
        {
            model.SelectionPageNo = 2;

            List<SelectListItem> EDCitem = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
            model.EDC = EDCitem.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, new string[] { "X", "C", "M" })).ToList();
            model.LargeAccount = null;
            model.smallAccount = null;
            model.MediumAccount = null;

            return View(ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString(), model);
        }

        /// <summary>
        /// Saves the ticked final rows as tracking samples, then redirects home. The success text
        /// goes into webContext.IrpMessage because ModelState does not survive the redirect. With
        /// no ticked row, IRPAUDSEL07 is shown on the tracking page.
        /// </summary>
        private ActionResult AuditTrackingSaveSelection(Model model)
        {
            var appErrors = new AppErrors();

            McsAuditSamplingDto mcsAuditSamplingDto = _auditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
            List<AuditSchedulingFinalDataVO> finalVos = _auditSchedulingProcessQueryService.getAuditSelectionFinalVO(mcsAuditSamplingDto.SampleId);
            var dtos = auditedVoToAuditSampleTrackingDto(finalVos, mcsAuditSamplingDto.Application, webContext.UserId, webContext.SampleId, model);

            if (dtos.Count > 0)
            {
                _auditSchedulingProcessCommandService.insertAuditTrackingSamples(dtos, mcsAuditSamplingDto);
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL18));
                webContext.IrpMessage = Constants.AppUtil.extractString(appErrors);
                return RedirectToAction("ProcessRequest", "General", new
                {
                    displayPage = ControllerConstants.DisplayPage.Home
                });
            }
            else
            {
                var appErrors1 = new AppErrors();
                appErrors1.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPAUDSEL07), "Auditing"));
                _CoreUtil.setModelErrors(appErrors1, ModelState);
                return View(ControllerConstants.DisplayPage.AUDIT_TRACKING.ToString(), model);
            }
        }

        /// <summary>
        /// Refresh is the same as Save Selection: it reloads the rows and re-applies the default
        /// picks.
        /// </summary>
        private ActionResult AuditTrackingRefresh(Model model)
        {
            return CriteriaSelectionSaveSelection(model);
        }

        /// <summary>
        /// Opens the sample whose id is in grid_argument and stores that id in webContext, so the
        /// steps that follow act on it. The page chosen depends on SampleStatInd. An invalid
        /// ModelState leaves the user on the in-progress list.
        /// </summary>
        private ActionResult AuditWIPSelect(Model model)
        {
            string view = "";
            if (ModelState.IsValid)
            {
                ModelState.Clear();

                int sampleId = Convert.ToInt32(model.grid_argument);
                webContext.SampleId = sampleId;
                McsAuditSamplingDto mcsAuditSamplingDto = _auditSamplingQueryService.getMcsAuditSamplingDto(sampleId);
                fillAuditSelectiondetail(mcsAuditSamplingDto, ref model);

                // Status S reopens the sampling page at its threshold sub-step. Status M reopens
                // criteria weighting with a fresh criteria list, the first criterion at 100. C, R
                // and T go straight to the delivery step.
                if (mcsAuditSamplingDto.SampleStatInd.Equals("S"))
                {
                    fillDropdown(model);
                    model.SelectionPageNo = 1;
                    model.grid_argument = "";
                    view = ControllerConstants.DisplayPage.AUDIT_SAMPLING.ToString();
                }
                else if (mcsAuditSamplingDto.SampleStatInd.Equals("M"))
                {
                    model.SelectionPageNo = 0;

                    var mcsAuditSelectionCriteriaDtos = _auditSelectionCriteriaQueryService.getMcsAuditSelectionCriteriaDtos(model.Application);
                    model.criteriaSelectionDto = mcsAuditSelectionCriteriaDtos.Select(a => new AuditSelectionCriteriaVM(a)).ToList();
                    model.criteriaSelectionDto[0].Weightage = 100;

                    view = ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString();
                }
                else if (mcsAuditSamplingDto.SampleStatInd.Equals("C") || mcsAuditSamplingDto.SampleStatInd.Equals("R") || mcsAuditSamplingDto.SampleStatInd.Equals("T"))
                {
                    model.SelectionPageNo = 1;
                    List<SelectListItem> EDCitem = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
                    model.EDC = EDCitem.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, new string[] { "X", "C", "M" })).ToList();
                    view = ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString();
                }
            }
            else view = ControllerConstants.DisplayPage.AUDIT_WIP.ToString();
            return View(view, model);
        }
        /// <summary>
        /// Validates the in-progress search, runs it once, and shows page 1 when at least one
        /// sample matches; page 0 is used when the search finds nothing or the input is invalid.
        /// </summary>
        private ActionResult AuditWIPProceed(Model model)
        {
            this.ModelState.Clear();

            AppErrors appErrors = new AppErrors();
            // When every filter is empty, the search is refused with GEN1104.
            if (model.SampleId == null && model.AuditYear == null && (model.AuditorName == null || model.AuditorName.Trim().Equals("")) && (model.SampleName == null || model.SampleName.Trim().Equals("")) && StringUtil.isEmptyTrim(model.Application))
            {
                model.SelectionPageNo = 0;
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1104));
            }
            else
            {
                // Comparisons on a null AuditYear are false, so an empty year passes, while 1899
                // or 2101 fails. A SampleId of exactly 0 is rejected with GEN4031.
                if (model.AuditYear < 1900 || model.AuditYear > 2100 || (model.SampleId != null && model.SampleId == 0))
                {
                    if (model.SampleId != null && model.SampleId == 0)
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN4031), AppResources.lblSampleID));
                    if (model.AuditYear != null && (model.AuditYear < 1900 || model.AuditYear > 2100))
                        appErrors.addAppError(string.Format("{0} {1} and {2}.", Constants.UtilSettings.ErrorMessages("ENTCLT96"), 1900, 2100));
                }
                else
                {
                    // Only the filters that were given are set on the DTO. Text filters are
                    // uppercased and trimmed, the same way getWIPDetails prepares them.
                    McsAuditSamplingDto mcsAuditSamplingDto = new McsAuditSamplingDto();

                    if (model.SampleId != null && !model.SampleId.Equals(0))
                        mcsAuditSamplingDto.SampleId = (int)model.SampleId;

                    if (model.AuditYear != null && !model.AuditYear.Equals(0))
                        mcsAuditSamplingDto.AuditCcyy = (short)model.AuditYear;

                    if (StringUtil.isNotEmpty(model.AuditorName))
                        mcsAuditSamplingDto.AuditorName = model.AuditorName.ToUpper().Trim();

                    if (StringUtil.isNotEmpty(model.SampleName))
                        mcsAuditSamplingDto.SampleName = model.SampleName.ToUpper().Trim();

                    if (StringUtil.isNotEmpty(model.Application))
                        mcsAuditSamplingDto.Application = model.Application.ToUpper().Trim();

                    // A null sort with page arguments 0 and 0 is used only to test whether table 0
                    // has any rows.
                    int totalCount = -1;
                    DataSet ds = _auditSamplingQueryService.getAuditSampling(mcsAuditSamplingDto, null, SortDirection.Asc, 0, 0, ref totalCount);
                    if (ds.Tables[0].Rows.Count > 0)
                        model.SelectionPageNo = 1;
                    else
                    {
                        model.SelectionPageNo = 0;
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100));
                    }
                }
            }
            // setModelErrors is called even when the AppErrors is empty.
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return View(ControllerConstants.DisplayPage.AUDIT_WIP.ToString(), model);
        }

        /// <summary>
        /// Replaces the bound model with a new one, so the list page starts empty whatever was
        /// posted.
        /// </summary>
        private ActionResult AuditWIPRefresh(Model model)
        {
            ModelState.Clear();
            model = new Model();
            return View(ControllerConstants.DisplayPage.AUDIT_WIP.ToString(), model);
        }

        #region Ajax Methods

        /// <summary>
        /// Returns one page of the current sample's account rows for the selection grid. Blank
        /// threshold fields become -1, which this method treats as not given.
        /// </summary>
        public ActionResult getselectionDetails(JQueryDataTableParamModel param)
        {
            Model model = new Model();
            TryUpdateModelAsync(model).Wait();
            int SampleId = (webContext.SampleId);
            int LargeThreshold = Convert.ToInt32(Request.Form["LargeThreshold"].ToString().Trim().Equals("") ? "-1" : Request.Form["LargeThreshold"].ToString().Trim());
            int SmallThreshold = Convert.ToInt32(Request.Form["SmallThreshold"].ToString().Trim().Equals("") ? "-1" : Request.Form["SmallThreshold"].ToString().Trim());
            string OfficeId = webContext.OfficeId; ;

            int totalCount = -1;
            // The page number is 1-based. For example, iDisplayStart 50 with a BLOCK_SIZE of 25
            // gives page 3.
            int pageIndex = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            string sortBy = string.Empty;
            SortDirection SortDirection = SortDirection.Asc;
            // The array lists the sortable grid columns in display order, and the helper picks the
            // sort column and direction from the request. ACCOUNT_NBR is used when none is chosen.
            String[] columnNames = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "SIZE_F", "MLG_Q" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames,
                out sortBy, out SortDirection);

            if (StringUtil.isBlank(sortBy))
            {
                sortBy = "ACCOUNT_NBR";
            }
            DataSet mcsAuditSelectionIrpDtlsDtos = null;
            mcsAuditSelectionIrpDtlsDtos = _auditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos(sortBy, SortDirection, SampleId, pageIndex, StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref totalCount);

            // When both thresholds are given, only the rows of this page are reclassified, in
            // memory, so the grid shows sizes for thresholds not yet saved. A value of -1 typed by
            // the user is taken as not given.
            if (LargeThreshold != -1 && SmallThreshold != -1)
            {
                model.LargeThreshold = LargeThreshold;
                model.SmallThreshold = SmallThreshold;
                setSizeF(null,mcsAuditSelectionIrpDtlsDtos, model);

            }


            // Each row becomes a string array in grid column order, with fleet numbers zero-padded
            // to three digits, so 7 becomes "007".
            IEnumerable<string[]> dataSource =
                    (from DataRow dataRow in mcsAuditSelectionIrpDtlsDtos.Tables[0].AsEnumerable()

                     select new String[] {
                         dataRow.Field<object>("DETAIL_ID").ToString(),
                         dataRow.Field<object>("ACCOUNT_NBR").ToString(),
                         dataRow.Field<object>("FL_NBR").ToString().PadLeft(3, '0'),
                         dataRow.Field<object>("FL_EXP_CCYY").ToString(),
                         dataRow.Field<object>("SIZE_F").ToString(),
                         dataRow.Field<object>("MLG_Q").ToString()
                     });

            // The total is sent as both record counts, and bServerError is true when it exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount.ToString(),
                iTotalDisplayRecords = totalCount.ToString(),
                aaData = dataSource,
                bServerError = totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
            });
        }
        /// <summary>
        /// Returns one page of final weighted rows for the sample id posted as Id, with the same
        /// paging and sort handling as getselectionDetails. A page with no rows renders the
        /// tracking view instead of JSON.
        /// </summary>
        public ActionResult gettrackingDetails(JQueryDataTableParamModel param)
        {
            Model model = new Model();
            TryUpdateModelAsync(model).Wait();

            int sampleId = Convert.ToInt32(Request.Form["Id"].ToString().Trim());
            string OfficeId = webContext.OfficeId; ;

            int totalCount = -1;
            int pageIndex = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            string sortBy = string.Empty;
            SortDirection SortDirection = SortDirection.Asc;
            String[] columnNames = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "SIZE_F", "MLG_Q", "WGT_PT" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames,
                out sortBy, out SortDirection);

            if (StringUtil.isBlank(sortBy))
            {
                sortBy = "ACCOUNT_NBR";
            }
            DataSet dtos = null;
            dtos = _auditSchedulingProcessQueryService.getAuditSelectionFinalVO(sortBy, SortDirection, sampleId, pageIndex, StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref totalCount);


            if (dtos.Tables[0].Rows.Count > 0)
            {

                // Expiry is shown as a two-digit month, a slash and the year, so month 3 of 2025
                // becomes "03/2025". The weight points form the last column.
                IEnumerable<string[]> dataSource =
                    (from DataRow dataRow in dtos.Tables[0].AsEnumerable()

                     select new String[] {
                         dataRow.Field<object>("DETAIL_ID").ToString(),
                         dataRow.Field<object>("ACCOUNT_NBR").ToString(),
                         dataRow.Field<object>("FL_NBR").ToString().PadLeft(3, '0'),
                         dataRow.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0') +"/"+dataRow.Field<object>("FL_EXP_CCYY").ToString(),
                         dataRow.Field<object>("SIZE_F").ToString(),
                         dataRow.Field<object>("MLG_Q").ToString(),
                         dataRow.Field<object>("WGT_PT").ToString()
                     });


                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalRecords = totalCount.ToString(),
                    iTotalDisplayRecords = totalCount.ToString(),
                    aaData = dataSource,
                    bServerError = totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                });
            }
            else
            {
                return View(ControllerConstants.DisplayPage.AUDIT_TRACKING.ToString(), model);
            }
        }
        /// <summary>
        /// Returns one page of samples matching the posted filters. A blank Id or year becomes 0,
        /// which leaves that filter unset, and text filters are uppercased and trimmed. Sorting
        /// falls back to AUDIT_CCYY.
        /// </summary>
        public ActionResult getWIPDetails(JQueryDataTableParamModel param)
        {
            Model model = new Model();
            TryUpdateModelAsync(model).Wait();

            int SampleId = Convert.ToInt32(Request.Form["Id"].ToString().Trim().Equals("") ? "0" : Request.Form["Id"].ToString().Trim());
            int AuditYear = Convert.ToInt32(Request.Form["AuditYear"].ToString().Trim().Equals("") ? "0" : Request.Form["AuditYear"].ToString().Trim());
            string AuditorName = Request.Form["AuditorName"].ToString().ToUpper().Trim();
            string SampleName = Request.Form["SampleName"].ToString().ToUpper().Trim();
            string Application = Request.Form["Application"].ToString().ToUpper().Trim();

            int totalCount = -1;
            McsAuditSamplingDto mcsAuditSamplingDto = new McsAuditSamplingDto();
            if (!SampleId.Equals(0))
                mcsAuditSamplingDto.SampleId = SampleId;

            if (!AuditYear.Equals(0))
                mcsAuditSamplingDto.AuditCcyy = (short)AuditYear;

            if (StringUtil.isNotEmpty(AuditorName))
                mcsAuditSamplingDto.AuditorName = AuditorName;

            if (StringUtil.isNotEmpty(SampleName))
                mcsAuditSamplingDto.SampleName = SampleName;

            if (StringUtil.isNotEmpty(Application))
                mcsAuditSamplingDto.Application = Application;

            int pageIndex = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            string sortBy = string.Empty;
            SortDirection SortDirection = SortDirection.Asc;
            String[] columnNames = { "AUDIT_CCYY", "STRATIFICATION_PERC", "APPLICATION", "AUDITOR_NAME", "CREATE_TS" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames,
                out sortBy, out SortDirection);

            if (StringUtil.isBlank(sortBy))
            {
                sortBy = "AUDIT_CCYY";
            }
            DataSet dtos = null;
            dtos = _auditSamplingQueryService.getAuditSampling(mcsAuditSamplingDto, sortBy, SortDirection, pageIndex, StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref totalCount);

            if (dtos.Tables[0].Rows.Count > 0)
            {
                // The sample id is placed in the last column, after the creation timestamp, which
                // is converted and then formatted through StringUtil.
                IEnumerable<string[]> dataSource =
                    (from DataRow dataRow in dtos.Tables[0].AsEnumerable()
                     select new String[] {
                         dataRow.Field<object>("SAMPLE_NAME").ToString(),
                         dataRow.Field<object>("AUDIT_CCYY").ToString(),
                         dataRow.Field<object>("STRATIFICATION_PERC").ToString(),
                         dataRow.Field<object>("APPLICATION").ToString(),
                         dataRow.Field<object>("AUDITOR_NAME").ToString(),
                         StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(dataRow.Field<object>("CREATE_TS"))),
                         dataRow.Field<object>("SAMPLE_ID").ToString()
                     });

                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalRecords = totalCount.ToString(),
                    iTotalDisplayRecords = totalCount.ToString(),
                    aaData = dataSource,
                    bServerError = totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                });
            }
            else
            {
                return View(ControllerConstants.DisplayPage.AUDIT_WIP.ToString(), model);
            }
        }
        #endregion

        /// <summary>
        /// Builds the stratification report with no limits (all three 0), delivery type X and a
        /// blank printer, and offers it through a download link. The delivery list is rebuilt
        /// first, and webContext is reset from the snapshot afterwards, as on the download path of
        /// CriteriaSelectionProceed.
        /// </summary>
        private ActionResult exportToExcel(Model model)
        {
            var backupSessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            string message = "";
            List<SelectListItem> EDCitem = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
            model.EDC = EDCitem.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, new string[] { "X", "C", "M" })).ToList();
            McsAuditSamplingDto m = _auditSamplingQueryService.getMcsAuditSamplingDto(webContext.SampleId);
            string report;
            report = _EntGenerateReport.getAuditSelStratificationReportFile(m, 0, 0, 0, webContext.UserId, "X", "", appErrors);
            string downloadReport1 = string.Empty;
            appErrors.addAppErrors(
                           _CoreUtil.ShowOrPrintReport(report,
                           Utility.Standard.Resources.AppResources.hdrAuditSelection, "D", Constants.UtilSettings.AppUrl, out downloadReport1, webContext)
                       );
            webContext.FromSessionContextVO(backupSessionContext);
            ViewBag.javascript = downloadReport1;

            appErrors.addAppError(message);
            _CoreUtil.setModelErrors(appErrors, ModelState);

            return View(ControllerConstants.DisplayPage.CRITERIA_SELECTION.ToString(), model);
        }

        /// <summary>
        /// Fills the three dropdowns. Counties start with ALL, then follow in FIPS code order, each
        /// shown as the code padded to three digits plus a dash and the name, so code 7 shows as
        /// "007-" followed by the name. Sampling types come from AUD_SAMPLING_TYPE, and fuel types
        /// start with a selected ALL entry.
        /// </summary>
        private void fillDropdown(Model model)
        {
            model.CountycodeList = new List<SelectListItem>();
            model.CountycodeList.Add(new SelectListItem() { Text = "ALL", Value = "ALL" });

            var cdCountyDtos = _cdCountyQueryService.getAllCountyDetails();
            cdCountyDtos = cdCountyDtos.OrderBy(b => b.FipsCntyCd).ToList();

            model.CountycodeList.AddRange(
                cdCountyDtos.Select(a => new SelectListItem()
                {
                    Text = a.FipsCntyCd.ToString("000") + "-" + a.CntyName,
                    Value = a.FipsCntyCd.ToString()
                }).ToList());

            model.SamplingTypeList = Constants.AUD_SAMPLING_TYPE.Select(a => { return new SelectListItem() { Text = a.Value, Value = a.Key }; }).ToList();

            model.FuelTypeList = new List<SelectListItem>();
            var fuelNameDtos = _CodeTableQueryService.getAllCodeTable("IFFUEL", webContext.UserLanguagePref);
            model.FuelTypeList.Add(new SelectListItem() { Text = ("ALL"), Value = "ALL", Selected = true });
            model.FuelTypeList.AddRange(Constants.AppUtil.getSelectListItemsWithCode(fuelNameDtos, false).ToSelectListItems());
        }

        /// <summary>
        /// Builds a new sample from the creation form, with status S, zero thresholds and SampleId
        /// 0 for loadSamplingData to fill.
        /// </summary>
        private McsAuditSamplingDto convertToDto(Model model)
        {

            // IRP takes the audit year from the form and counts back by the duration. Year 2025
            // with duration 3 gives 2023 to 2025. IFTA takes its from and to years directly from
            // the year fields.
            short AuditYear = (short)(model.Application == "IRP" ? model.AuditYear : Convert.ToInt32(model.ToYear)).Value;
            short AuditYearDuration = (short)model.AuditYearDuration.GetValueOrDefault();
            short fromNo = (short)(model.Application == "IRP" ? AuditYear - AuditYearDuration + 1 : Convert.ToInt32(model.FromYear));
            McsAuditSamplingDto mcsAuditSamplingDto = new McsAuditSamplingDto();
            mcsAuditSamplingDto.setApplication(model.Application);
            mcsAuditSamplingDto.setAuditCcyy(AuditYear);
            mcsAuditSamplingDto.setAuditorName(model.AuditorName);
            mcsAuditSamplingDto.setCntyCd(model.CountyCd);
            // The county name is looked up only for a numeric code; ALL stores an empty name.
            if (!model.CountyCd.Equals("ALL"))
                mcsAuditSamplingDto.setCnty(_cdCountyQueryService.getCntyNameByCntyCd(System.Convert.ToInt32(model.CountyCd)));
            else
                mcsAuditSamplingDto.setCnty("");
            mcsAuditSamplingDto.setFromCcyy(fromNo);
            mcsAuditSamplingDto.setToCcyy(AuditYear);
            mcsAuditSamplingDto.setSampleName(model.SampleName.ToUpper().Trim());
            mcsAuditSamplingDto.setSampleType(model.SamplingType);
            mcsAuditSamplingDto.setStratificationPerc((short)model.SamplePercentage);
            // A blank quarter is stored as 0.
            mcsAuditSamplingDto.FromReturnQtr = StringUtil.isEmptyTrim(model.FromQtr) ? (short)0 : Convert.ToInt16(model.FromQtr);
            mcsAuditSamplingDto.ToReturnQtr = StringUtil.isEmptyTrim(model.ToQtr) ? (short)0 : Convert.ToInt16(model.ToQtr);
            mcsAuditSamplingDto.setSampleStatInd("S");
            mcsAuditSamplingDto.setSampleStatDt(DateTime.Now);
            mcsAuditSamplingDto.FuelType = model.FuelType;

            mcsAuditSamplingDto.setCreateTs(DateTime.Now);
            string username = webContext.UserId;
            // The creator id is cut to 12 characters, while the last-update id is stored in full.
            if (username.Length > 12)
                mcsAuditSamplingDto.setCreateUserid(username.Substring(0, 12));
            else
                mcsAuditSamplingDto.setCreateUserid(username);
            mcsAuditSamplingDto.setLastUpdTs(DateTime.Now);
            mcsAuditSamplingDto.setLastUpdUserid(webContext.UserId);

            mcsAuditSamplingDto.setHighThres(0);
            mcsAuditSamplingDto.setLowThres(0);
            mcsAuditSamplingDto.setSampleId(0);

            return mcsAuditSamplingDto;
        }

        /// <summary>
        /// Copies a stored sample back onto the model for display. The county is shown as
        /// code-name, or ALL, and the IFTA fuel, years and quarters are copied only for IFTA
        /// samples.
        /// </summary>
        private void fillAuditSelectiondetail(McsAuditSamplingDto mcsAuditSamplingDto, ref Model model)
        {

            model.SampleId = mcsAuditSamplingDto.SampleId;
            model.AuditYear = mcsAuditSamplingDto.AuditCcyy;
            // The duration is derived from the stored years, counting both ends, so 2023 to 2025
            // gives 3. This is the inverse of the calculation in convertToDto.
            model.AuditYearDuration = mcsAuditSamplingDto.ToCcyy - mcsAuditSamplingDto.FromCcyy + 1;
            model.Application = Constants.AUD_APPL_TYPE[mcsAuditSamplingDto.Application];
            // Resets the threshold pair to "#", the empty form of the large#small value set by
            // AuditSamplingProceed.
            model.SearchDataForInquiry = "#";
            string CountyCd = "";
            if (mcsAuditSamplingDto.CntyCd.Equals("ALL"))
                CountyCd = "ALL";
            else
            {
                CountyCd = _cdCountyQueryService.getCntyNameByCntyCd(System.Convert.ToInt32(mcsAuditSamplingDto.CntyCd));
                CountyCd = mcsAuditSamplingDto.CntyCd + "-" + CountyCd;
            }
            model.CountyCd = CountyCd;
            model.AuditorName = mcsAuditSamplingDto.AuditorName;
            model.SampleName = mcsAuditSamplingDto.SampleName;
            model.SamplePercentage = mcsAuditSamplingDto.StratificationPerc;
            // The stored type code is replaced by its AUD_SAMPLING_TYPE text, and the thresholds
            // are widened to long for the model.
            model.SamplingType = Constants.AUD_SAMPLING_TYPE[mcsAuditSamplingDto.SampleType];
            model.LargeThreshold = (long)mcsAuditSamplingDto.getHighThres();
            model.SmallThreshold = (long)mcsAuditSamplingDto.getLowThres();
            if (mcsAuditSamplingDto.Application == "IFTA")
            {
                model.FuelType = _CodeTableQueryService.getCodeTableDescWithHyphen("IFFUEL", mcsAuditSamplingDto.FuelType, webContext.UserLanguagePref);
                model.FromYear = mcsAuditSamplingDto.FromCcyy.ToString();
                model.ToYear = mcsAuditSamplingDto.ToCcyy.ToString();
                model.FromQtr = mcsAuditSamplingDto.FromReturnQtr.ToString();
                model.ToQtr = mcsAuditSamplingDto.ToReturnQtr.ToString();
            }
        }

        /// <summary>
        /// Creates one weight row for each criterion on the model, in list order, stamped with the
        /// current time and the given context's user id.
        /// </summary>
        private Utility.Standard.Dto.Enterprise.McsAuditSelectionCriteriaDtlsDto[] convertToSelectionCriteriaDtlsDtos(Model model, WebSessionContext webContext)
        {
            List<Utility.Standard.Dto.Enterprise.McsAuditSelectionCriteriaDtlsDto> mcsAuditSelectionCriteriaDtlsDtos = new List<Utility.Standard.Dto.Enterprise.McsAuditSelectionCriteriaDtlsDto>();

            for (int i = 0; i < model.criteriaSelectionDto.Count; i++)
            {
                var mcsAuditSelectionCriteriaDtlsDto = new Utility.Standard.Dto.Enterprise.McsAuditSelectionCriteriaDtlsDto();
                mcsAuditSelectionCriteriaDtlsDto.CriteriaId = model.criteriaSelectionDto[i].CriteriaId;
                mcsAuditSelectionCriteriaDtlsDto.Wgt = model.criteriaSelectionDto[i].Weightage;
                mcsAuditSelectionCriteriaDtlsDto.LastUpdTs = DateTime.Now;
                mcsAuditSelectionCriteriaDtlsDto.LastUpdUserid = webContext.UserId;
                mcsAuditSelectionCriteriaDtlsDtos.Add(mcsAuditSelectionCriteriaDtlsDto);
            }

            return mcsAuditSelectionCriteriaDtlsDtos.ToArray();
        }

        /// <summary>
        /// Caps the rows of each size class and returns the kept rows sorted by total weight,
        /// highest first. A limit of 0, or one larger than the class count, keeps the whole class.
        /// The kept counts are added to the ref arguments, so callers start them at 0.
        /// </summary>
        protected List<AuditSchedulingFinalDataVO> filterByStratPercent(AuditSchedulingFinalDataVO[] finalDtos, int largeAccPer, int mediumAccPer, int smallAccPer, ref int L_limit, ref int M_limit, ref int S_limit)
        {
            var finaldto = new List<AuditSchedulingFinalDataVO>();
            int large = 0;
            int small = 0;
            int medium = 0;

            foreach (var dto in finalDtos)
            {
                if (StringUtil.equals(dto.SizeF, "L"))
                {
                    large++;
                }
                else if (StringUtil.equals(dto.SizeF, "S"))
                {
                    small++;
                }
                else if (StringUtil.equals(dto.SizeF, "M"))
                {
                    medium++;
                }
            }
            // For example, with 5 large, 3 small and 2 medium rows and limits L=2, S=5, M=0, the
            // caps become 2 large, 3 small and 2 medium.
            large = ((!largeAccPer.Equals(0)) && largeAccPer <= large) ? largeAccPer : large;
            small = ((!smallAccPer.Equals(0)) && smallAccPer <= small) ? smallAccPer : small;
            medium = ((!mediumAccPer.Equals(0)) && mediumAccPer <= medium) ? mediumAccPer : medium;
            int largeLimit = 0;
            int smallLimit = 0;
            int mediumLimit = 0;

            // The rows kept are the first ones of each class in input order. Rows with any other
            // size flag are dropped.
            foreach (var dto in finalDtos)
            {
                if (StringUtil.equals(dto.SizeF, "L") && largeLimit < large)
                {
                    finaldto.Add(dto);
                    largeLimit++;
                    L_limit++;
                }
                else if (StringUtil.equals(dto.SizeF, "S") && smallLimit < small)
                {
                    finaldto.Add(dto);
                    smallLimit++;
                    S_limit++;
                }
                else if (StringUtil.equals(dto.SizeF, "M") && mediumLimit < medium)
                {
                    finaldto.Add(dto);
                    mediumLimit++;
                    M_limit++;
                }
            }

            finaldto = finaldto.OrderByDescending(a => Convert.ToDecimal(a.TotalWgtPoint))
                .ToList();
            return finaldto;
        }

        /// <summary>
        /// Same caps for the IFTA pairs of detail row and criteria list, but the input order is
        /// kept and no counts are returned.
        /// </summary>
        protected List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>> filterByStratPercent(List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>> finalDtos, int largeAccPer, int mediumAccPer, int smallAccPer)
        {
            var finaldto = new List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>>();
            int large = 0;
            int small = 0;
            int medium = 0;

            foreach (var dto in finalDtos)
            {
                if (StringUtil.equals(dto.Key.SizeF, "L"))
                {
                    large++;
                }
                else if (StringUtil.equals(dto.Key.SizeF, "S"))
                {
                    small++;
                }
                else if (StringUtil.equals(dto.Key.SizeF, "M"))
                {
                    medium++;
                }
            }
            large = ((!largeAccPer.Equals(0)) && largeAccPer <= large) ? largeAccPer : large;
            small = ((!smallAccPer.Equals(0)) && smallAccPer <= small) ? smallAccPer : small;
            medium = ((!mediumAccPer.Equals(0)) && mediumAccPer <= medium) ? mediumAccPer : medium;
            int largeLimit = 0;
            int smallLimit = 0;
            int mediumLimit = 0;


            foreach (var dto in finalDtos)
            {
                if (StringUtil.equals(dto.Key.SizeF, "L") && largeLimit < large)
                {
                    finaldto.Add(dto);
                    largeLimit++;
                    
                }
                else if (StringUtil.equals(dto.Key.SizeF, "S") && smallLimit < small)
                {
                    finaldto.Add(dto);
                    smallLimit++;
                }
                else if (StringUtil.equals(dto.Key.SizeF, "M") && mediumLimit < medium)
                {
                    finaldto.Add(dto);
                    mediumLimit++;
                }
            }


            return finaldto;
        }


        /// <summary>
        /// Copies at most size items from the start of the list; a size of 0 or less gives an empty
        /// list.
        /// </summary>
        private List<AuditSchedulingFinalDataVO> getRecordsFromList(List<AuditSchedulingFinalDataVO> e, int size)
        {
            var finaldto = new List<AuditSchedulingFinalDataVO>();

            for (int i = 0; i < e.Count && i < size; i++)
            {
                finaldto.Add(e[i]);
            }
            return finaldto;
        }

        /// <summary>
        /// Sets each row's size flag from its mileage against the model's thresholds. Values from
        /// small to large inclusive are M, values above large are L, and the rest are S. With
        /// thresholds 1000 and 5000, 5000 is M, 5001 is L and 999 is S. When AuditSelection_Mileage
        /// is N, total units replace mileage. Exactly one source is used: the list when it is not
        /// null, otherwise the DataSet.
        /// </summary>
        private void setSizeF(List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsDtos, DataSet ds,Model model)
        {
            
            if (auditSelectionIrpDtlsDtos != null)
            {
                for (int i = 0; i < auditSelectionIrpDtlsDtos.Count; i++)
                {
                    var p = auditSelectionIrpDtlsDtos[i];
                    // The list path casts each row to McsAuditSelectionIrpDtlsDto, so rows of any
                    // other type throw InvalidCastException.
                    var mileage = Constants.UtilSettings.AuditSelection_Mileage.Equals("N") ? (long)((McsAuditSelectionIrpDtlsDto)p).TotalUnit : ((McsAuditSelectionIrpDtlsDto)p).MlgSum;
                    if (mileage <= model.LargeThreshold && mileage >= model.SmallThreshold)
                    {
                        p.setSizeF("M");
                    }
                    else if (mileage > model.LargeThreshold)
                    {
                        p.setSizeF("L");
                    }
                    else
                    {
                        p.setSizeF("S");
                    }
                }
            }
            else
            { 
                // The DataSet path writes SIZE_F into the rows of table 0 in memory only; nothing
                // in this method saves them.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow p = ds.Tables[0].Rows[i];
                    var mileage = Convert.ToInt64(Constants.UtilSettings.AuditSelection_Mileage.Equals("N") ? p["TOTAL_UNITS"] : p["MLG_Q"]);
                    if (mileage <= model.LargeThreshold && mileage >= model.SmallThreshold)
                    {
                        p["SIZE_F"] = "M";
                    }
                    else if (mileage > model.LargeThreshold)
                    {
                        p["SIZE_F"] = "L";
                    }
                    else 
                    {
                        p["SIZE_F"] = "S";
                    }
                }
            }
           
        }

        /// <summary>
        /// Converts only the final rows whose DetailId appears in grid_argument into tracking
        /// samples. Each one carries the sample id, the application, a fixed timestamp for this
        /// save and the user id.
        /// </summary>
        private List<McsAuditTrackingSampleDto> auditedVoToAuditSampleTrackingDto(List<AuditSchedulingFinalDataVO> dtos, string application, string userid, int sampleid, Model model)
        {
            List<McsAuditTrackingSampleDto> auditSampleTrackingDtos = new List<McsAuditTrackingSampleDto>();
            // A null grid_argument is treated as empty. Empty pieces from the leading "#" match no
            // DetailId.
            List<string> drrids = (model.grid_argument ?? "").Split('#').ToList();

            foreach (var dto in dtos)
            {
                if (drrids.Contains(dto.DetailId.ToString()))
                {
                    McsAuditTrackingSampleDto auditSampleTrackingDto = new McsAuditTrackingSampleDto();
                    auditSampleTrackingDto.SampleId = sampleid;
                    auditSampleTrackingDto.setAnalysisId(Convert.ToInt32(dto.AnalysisId));
                    auditSampleTrackingDto.setApplication(application);
                    auditSampleTrackingDto.setDetailsId(Convert.ToInt32(dto.DetailId));
                    auditSampleTrackingDto.setAccountNbr(Convert.ToInt32(dto.AccountNbr));
                    auditSampleTrackingDto.setFlNbr(Convert.ToInt16(dto.FlNbr));
                    auditSampleTrackingDto.setFlExpCcyy(Convert.ToInt16(dto.FlExpCcyy));
                    auditSampleTrackingDto.setFlExpMm(Convert.ToInt16(dto.FltExpMonth));
                    auditSampleTrackingDto.setSizeF(dto.SizeF);
                    auditSampleTrackingDto.Mileage = Convert.ToInt32(dto.Mlg);
                    auditSampleTrackingDto.Weight = Convert.ToDecimal(dto.TotalWgtPoint);
                    auditSampleTrackingDto.setLastUpdTs(DateTime.Now);
                    auditSampleTrackingDto.setLastUpdUserid(userid);
                    auditSampleTrackingDtos.Add(auditSampleTrackingDto);
                }
            }


            return auditSampleTrackingDtos;
        }

        /// <summary>
        /// Fills the per-size totals and pre-ticks the default accounts.
        /// AUDIT_STRATIFICATION_PERCENT is split evenly over the three sizes using integer
        /// division, so 30 gives 10 and 20 gives 6. With 47 rows and 10, Math.Round(4.7) allows 5
        /// of each size, picked in list order and joined as #id#id.
        /// </summary>
        private void selectDefaultAccounts(List<AuditSchedulingFinalDataVO> finalVos, Model model)
        {

            model.LargeAccount = (int?)finalVos.Where(dto => dto.SizeF.Equals("L")).Count();
            model.MediumAccount = (int?)finalVos.Where(dto => dto.SizeF.Equals("M")).Count();
            model.smallAccount = (int?)finalVos.Where(dto => dto.SizeF.Equals("S")).Count();

            int STRATIFICATION_PERCENT = Convert.ToInt32(Constants.UtilSettings.AUDIT_STRATIFICATION_PERCENT);

            double each_percent = STRATIFICATION_PERCENT / 3;
            string grid_argument = "";
            int totalCount = finalVos.Count;
            // Math.Round here rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
            int pickUpCount = Convert.ToInt32(Math.Round((totalCount * (each_percent) / 100)));

            int countL = 0, countM = 0, countS = 0;
            foreach (var vo in finalVos)
            {

                if (StringUtil.equalsIgnoreCase(vo.SizeF, "L") && countL < pickUpCount)
                {
                    countL++;
                    grid_argument = grid_argument + "#" + vo.DetailId.ToString();
                }
                else if (StringUtil.equalsIgnoreCase(vo.SizeF, "M") && countM < pickUpCount)
                {
                    countM++;
                    grid_argument = grid_argument + "#" + vo.DetailId.ToString();
                }
                else if (StringUtil.equalsIgnoreCase(vo.SizeF, "S") && countS < pickUpCount)
                {
                    countS++;
                    grid_argument = grid_argument + "#" + vo.DetailId.ToString();
                }


            }
            model.grid_argument = grid_argument;
        }

        /// <summary>
        /// Cancels the posted sample when SampleId is positive, then leaves through Quit with
        /// GEN1062 added to webContext.AppErrors. Without a positive id, no message is produced and
        /// the given view is rendered again.
        /// </summary>
        public ActionResult auditSelectionCancellation(Model model, string view)
        {

            var appErrors = new AppErrors();
            if (model.SampleId > 0)
            {
                _auditSamplingCommandService.cancelAuditSelection(StringUtil.ConvertToInt(model.SampleId));
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1062));
            }
            if (Constants.AppUtil.extractString(appErrors) != null)
            {
                this.webContext.AppErrors.AddAppErrors(appErrors);
                return Quit();
            }
            else return View(view, model);
        }

        
    }
}
