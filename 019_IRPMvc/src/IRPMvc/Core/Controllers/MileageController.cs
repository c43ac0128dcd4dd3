/*
 * Routes posted mileage page requests to page handlers and implements the AVD chart inquiry and
 * the mileage list lookup. ProcessRequest first sets the error correction and audit flags from the
 * web context's IRP function, then picks a handler by display page. The AVD chart path binds the
 * form into a view model, checks the effective year, loads estimated mileages for that year,
 * orders and labels the rows by jurisdiction, and renders the inquiry view. MileageList binds the
 * form, fills the jurisdiction list, checks the jurisdiction entry and answers with JSON.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.ActionFilters;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.IQuery;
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
using System.Linq;
using System.Web;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Mileage;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute(nameof(ControllerConstants.DisplayPage.MileageInquiry) + "," +
         nameof(ControllerConstants.DisplayPage.AVDChartInquiry))]
    public partial class MileageController : BaseController
    {
        /// <summary>
        /// Collaborators arrive through the constructor and are only set there, so each controller
        /// instance keeps the same services for its whole life.
        /// </summary>
        readonly ActivityLog _activityLog;
        readonly ProgramPredictor _programPredictor;
        readonly WebUserUtilityIRP _webUserUtilityIRP;
        readonly ErrorProgramPredictor _errorProgramPredictor;
        readonly ServiceUtil _serviceUtil;
        readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        readonly IVehicleQueryService _iVehicleQueryService;
        readonly IVehicleCommandService _iVehicleCommandService;
        readonly IMileageCommandService _iMileageCommandService;
        readonly IMileageQueryService _iMileageQueryService;
        readonly ISupplementQueryService _iSupplementQueryService;
        readonly IEstimatedMileageQueryService _iEstimatedMileageQueryService;
        readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
        readonly IFleetCommandService _iFleetCommandService;
        readonly IFleetQueryService _iFleetQueryService;
        readonly IAuditMileageQueryService _iAuditMileageQueryService;
        readonly IAuditMileageCommandService _iAuditMileageCommandService;
        readonly IErrorCorrectionFleetQueryService _iErrorCorrectionFleetQueryService;
        readonly IErrorCorrectionFleetCommandService _iErrorCorrectionFleetCommandService;
        readonly IEntCustomerQueryService _iEntCustomerQueryService;
        readonly ICommentQueryService _iCommentQueryService;
        readonly ITransLogQueryService _iTransLogQueryService;
        readonly ICodeTableQueryService _iCodeTableQueryService;
        readonly IDocumentQueryService _iDocumentQueryService;
        readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        readonly ICdJurQueryService _iCdJurQueryService;
        readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        /// <summary>
        /// The new modifier hides an inherited member of the same name, so reads of _UtilSettings
        /// inside this class get this injected instance.
        /// </summary>
        readonly new IUtilSettings _UtilSettings;
        readonly ICoreUtil _CoreUtil;     
        readonly IHtmlHelper<MileageVM> _MileageModelHelper;
        #region ctor 
        /// <summary>
        /// Stores the services this controller uses and forwards the shared MVC and session
        /// services to the base controller, which needs them for rendering and session activity.
        /// </summary>
        public MileageController(
            WebUserUtilityIRP webUserUtilityIRP,
            ProgramPredictor programPredictor,
            ErrorProgramPredictor errorProgramPredictor,
            IVehicleQueryService iVehicleQueryService,
            IVehicleCommandService iVehicleCommandService,
            IMileageCommandService iMileageCommandService,
            IMileageQueryService iMileageQueryService,
            ISupplementQueryService iSupplementQueryService,
            IEstimatedMileageQueryService iEstimatedMileageQueryService,
            IIrpTransLogCommandService iIrpTransLogCommandService,
            IIrpTransLogQueryService iIrpTransLogQueryService,
            IFleetCommandService iFleetCommandService,
            IFleetQueryService iFleetQueryService,
            IAuditMileageQueryService iAuditMileageQueryService,
            IAuditMileageCommandService iAuditMileageCommandService,
            IErrorCorrectionFleetQueryService iErrorCorrectionFleetQueryService,
            IErrorCorrectionFleetCommandService iErrorCorrectionFleetCommandService,
            IEntCustomerQueryService iEntCustomerQueryService,
            ActivityLog activityLog,
            ServiceUtil serviceUtil,
            ICommentQueryService iCommentQueryService,
            IDocumentTrackingQueryService iDocumentTrackingQueryService,
            ITransLogQueryService iTransLogQueryService,
            IMcsEventLogCommandService iMcsEventLogCommandService,
            ICodeTableQueryService iCodeTableQueryService,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            IDocumentQueryService iDocumentQueryService,
            ICdJurQueryService iCdJurQueryService,
            IFleetSupplementQueryService iFleetSupplementQueryService,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IAppUtil appUtil, ICoreUtil coreUtil, IHtmlHelper<MileageVM> mileageModelHelper, IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            this._programPredictor = programPredictor;
            this._iMcsEventLogCommandService = iMcsEventLogCommandService;
            this._iDocumentQueryService = iDocumentQueryService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._iTransLogQueryService = iTransLogQueryService;
            this._serviceUtil = serviceUtil;
            this._activityLog = activityLog;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            this._iErrorCorrectionFleetCommandService = iErrorCorrectionFleetCommandService;
            this._iErrorCorrectionFleetQueryService = iErrorCorrectionFleetQueryService;
            this._iAuditMileageCommandService = iAuditMileageCommandService;
            this._iAuditMileageQueryService = iAuditMileageQueryService;
            this._iFleetQueryService = iFleetQueryService;
            this._iFleetCommandService = iFleetCommandService;
            this._iEstimatedMileageQueryService = iEstimatedMileageQueryService;
            this._iIrpTransLogCommandService = iIrpTransLogCommandService;
            this._iIrpTransLogQueryService = iIrpTransLogQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._webUserUtilityIRP = webUserUtilityIRP;
            this._iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            this._errorProgramPredictor = errorProgramPredictor;
            this._iVehicleQueryService = iVehicleQueryService;
            this._iVehicleCommandService = iVehicleCommandService;
            this._iMileageCommandService = iMileageCommandService;
            this._iMileageQueryService = iMileageQueryService;
            this._iCommentQueryService = iCommentQueryService;
            this._iCdJurQueryService = iCdJurQueryService;
            this._iFleetSupplementQueryService = iFleetSupplementQueryService;
            this._UtilSettings = utilSettings;
            this._CoreUtil = coreUtil;
            this._MileageModelHelper = mileageModelHelper;
        }
        #endregion

        /// <summary>
        /// Fixed controller route name, usable without an instance because it is static.
        /// </summary>
        public static string ControllerName => "Mileage";
        /// <summary>
        /// Per request state, recomputed at the start of every ProcessRequest call from the current
        /// IRP function.
        /// </summary>
        public bool IsErrorCorr { get; set; }
        public bool IsAudit { get; set; }

        /// <summary>
        /// The filter type is resolved from dependency injection, so it can take constructor
        /// services.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Error correction is matched case-sensitively against "EOD", while audit below
            // ignores case, so "aud" turns on audit but "eod" leaves error correction off.
            IsErrorCorr = (webContext.IrpFunction == "EOD");
            IsAudit = webContext.IrpFunction.equalsIgnoreCase("AUD");
            ActionResult result;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.MileageDetail:
                    result = HandleMileageDetail(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.AddedJuris:
                    result = AddedJuris(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.MileageList:
                    result = MileageList(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.MileageInquiry:
                case ControllerConstants.DisplayPage.MILEAGE:   // the inquiry's Refresh hands on by this name (MileageInquiry_btnRefresh)
                    result = HandleMileageInquiry(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.MileageView:
                    result = HandleMileageView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.AVDChartInquiry:
                    result = HandleAVDChartInquiry(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.MileageInquiryView:
                    result = HandleMileageInquiryView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.ErrorCorrMileageDetail:
                    result = HandleErrorCorrMileageDetail(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.ErrorCorrMileageView:
                    result = HandleErrorCorrMileageView(incommingFormCollection);
                    break;
                // Display pages this controller does not handle produce a null result for the
                // caller.
                default:
                    result = null;
                    break;
            }
            return result;
        }
        private ActionResult HandleAVDChartInquiry(IFormCollection incommingFormCollection)
        {
            AVDChartInquiryVM mdlAVDChartInquiryVM = new AVDChartInquiryVM();
            ActionResult result = null;
            // Binding is run synchronously by blocking on the task, and the binding errors are
            // then cleared so that only the messages from AVDChartInquiry_Validate reach the page.
            TryUpdateModelAsync(mdlAVDChartInquiryVM).Wait();
            ModelState.Clear();
            // A first visit, not a post back, ignores any bound values and shows an empty inquiry
            // form.
            if (IsPostBack)
            {
                // The pressed button decides the action; an unrecognised button name leaves result
                // null.
                switch (mdlAVDChartInquiryVM.form_button_Name)
                {
                    case Buttons.Proceed:
                        result = AVDChartInquiry_Proceed(mdlAVDChartInquiryVM, incommingFormCollection);
                        break;
                    case Buttons.Reset:
                        // Reset throws away the bound input and renders a blank form.
                        mdlAVDChartInquiryVM = new AVDChartInquiryVM();
                        ModelState.Clear();
                        result = AVDChartInquiry_Pageload(mdlAVDChartInquiryVM);
                        break;
                    case Buttons.Quit:
                        result = Quit();
                        break;
                    default:
                        break;

                }
            }
            else
            {
                mdlAVDChartInquiryVM = new AVDChartInquiryVM();
                result = AVDChartInquiry_Pageload(mdlAVDChartInquiryVM);
            }
            return result;
        }
        private ActionResult AVDChartInquiry_Proceed(AVDChartInquiryVM mdlAVDChartInquiryVM, IFormCollection incommingFormCollection)
        {
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                // A non-null result from extractErrors means at least one message was added, and
                // those messages are copied into ModelState for the view to show.
                var errors = AVDChartInquiry_Validate(mdlAVDChartInquiryVM);
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
                else
                {
                    // The year has already passed validation here, so it lies between 1900 and
                    // 2100.
                    var effectiveYear = mdlAVDChartInquiryVM.EffectiveYear.ConvertToShort();
                    EstimatedMileageDto[] EstimatedMileagedtos = _iEstimatedMileageQueryService.getEstimatedMileages(effectiveYear);
                    // With no estimates for the year, GridData stays unset and the grid shows no
                    // rows.
                    if (EstimatedMileagedtos.Length > 0)
                    {
                        mdlAVDChartInquiryVM.GridData = new List<Tuple<string, string>>();
                        // Each grid row is a pair of jurisdiction code and mileage text, in the
                        // order the service returned them until sorting.
                        EstimatedMileagedtos.ToList().ForEach(a => mdlAVDChartInquiryVM.GridData.Add(new Tuple<string, string>(a.Jur_cd, a.Mileage.ToString())));
                        mdlAVDChartInquiryVM.GridData = SortGridData(mdlAVDChartInquiryVM.GridData);
                    }
                }
                // The grid flag is set whenever this block runs, including after validation
                // errors, so the grid area is shown in every such case.
                mdlAVDChartInquiryVM.isDisplayGrid = true;
            }
            return AVDChartInquiry_Pageload(mdlAVDChartInquiryVM);
        }
        /// <summary>
        /// Reorders the rows by country group and then relabels them. The home country's group
        /// comes first, Canadian when Constants.IsCanadianJurisdiction is set and US otherwise,
        /// then the other country, then codes found in neither list, keeping input order inside
        /// each group. The base jurisdiction then moves to the front. For rows U1 (US), C1
        /// (Canadian) and X (neither) on a non-Canadian setup, the order is U1, C1, X. If C1 is the
        /// base jurisdiction, the result is C1, U1, X.
        /// </summary>
        private List<Tuple<string, string>> SortGridData(List<Tuple<string, string>> lstGridData)
        {
            List<Tuple<string, string>> lstSortedGridData = new List<Tuple<string, string>>();
            List<Tuple<string, string>> lstUSJuriHit = new List<Tuple<string, string>>();
            List<Tuple<string, string>> lstCanadaJuriHit = new List<Tuple<string, string>>();
            List<Tuple<string, string>> lstRemainingLst = new List<Tuple<string, string>>();

            // Both country lists are fetched once per call and then reused for every row test
            // below.
            var canadianJurisdictions = _iCdJurQueryService.getJurisByCountryCode("C");
            var usJurisdictions = _iCdJurQueryService.getJurisByCountryCode("U");

            lstUSJuriHit = lstGridData.Where(a => usJurisdictions.Contains(a.Item1)).ToList();
            lstCanadaJuriHit = lstGridData.Where(a => canadianJurisdictions.Contains(a.Item1)).ToList();
            // Rows that belong to neither country are kept rather than dropped, so the output has
            // as many rows as the input.
            lstRemainingLst = lstGridData.Where(a => (!canadianJurisdictions.Contains(a.Item1))
                                                    && (!usJurisdictions.Contains(a.Item1))).ToList();

            if (Constants.IsCanadianJurisdiction)
            {
                lstSortedGridData.AddRange(lstCanadaJuriHit);
                lstSortedGridData.AddRange(lstUSJuriHit);
            }
            else
            {
                lstSortedGridData.AddRange(lstUSJuriHit);
                lstSortedGridData.AddRange(lstCanadaJuriHit);
            }
            lstSortedGridData.AddRange(lstRemainingLst);

            #region BaseJuris should be first
            // This existence check ensures that First below always finds a match. If the base code
            // appears more than once, only its first row is moved.
            if (lstGridData.Where(x => x.Item1 == Constants.UtilSettings.BaseJuris).Select(x => x).Count() > 0)
            {
                // Tuples compare by value, so Remove takes out the first equal row from the sorted
                // list before it is placed again at index 0.
                lstSortedGridData.Remove(lstGridData.First(a => a.Item1 == Constants.UtilSettings.BaseJuris));
                lstSortedGridData.Insert(0, lstGridData.First(a => a.Item1 == Constants.UtilSettings.BaseJuris));
            }
            #endregion

            Utility.Standard.Dto.Enterprise.CdJurDto[] jurisdictionDtos = _iCdJurQueryService.getIRPJurisdiction();
            List<Tuple<string, string>> resultList = new List<Tuple<string, string>>();
            lstSortedGridData.ForEach(a =>
            {
                // Codes are matched to IRP jurisdictions ignoring case. A code with no match keeps
                // an empty name, which gives a label such as "X - ".
                var jurisdictionDto = jurisdictionDtos.Where((x) => x.Jur.equalsIgnoreCase(a.Item1)).FirstOrDefault();
                string jurName = "";
                if (jurisdictionDto != null)
                {
                    jurName = jurisdictionDto.JurName;
                }
                // The label replaces the bare code, so callers get "code - name" text in Item1 and
                // the mileage text unchanged in Item2.
                resultList.Add(new Tuple<string, string>(a.Item1 + " - " + jurName, a.Item2));
            }
            );
            return resultList;
        }
        private AppErrors AVDChartInquiry_Validate(AVDChartInquiryVM mdlAVDChartInquiryVM)
        {
            AppErrors errors = new AppErrors();
            var effectiveYear = mdlAVDChartInquiryVM.EffectiveYear.ConvertToShort();
            // A year that converts to zero is reported as missing (GEN01) and returned at once, so
            // no range message is added on top of it.
            if (effectiveYear == 0)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01",
                                                                AppResources.lblEffectiveYear));
                return errors;
            }
            else
            {
                // Both bounds are inclusive. For example, 1899 and 2101 fail with GEN05, which
                // names the 1900 and 2100 limits, while 1900 passes.
                if (effectiveYear > 2100 || effectiveYear < 1900)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05",
                                                                          AppResources.lblEffectiveYear, 1900.ToString(), 2100.ToString()));
                }
                return errors;
            }
        }
        /// <summary>
        /// Every render of the AVD chart inquiry goes through here, so the effective year is always
        /// marked required before the view is built.
        /// </summary>
        private ActionResult AVDChartInquiry_Pageload(AVDChartInquiryVM mdlAVDChartInquiryVM)
        {
            List<string> listOfRequireProps = new List<string>();
            listOfRequireProps.Add(nameof(AVDChartInquiryVM.EffectiveYear));
            mdlAVDChartInquiryVM.setRequiredProps(listOfRequireProps);

            return View(ControllerConstants.DisplayPage.AVDChartInquiry.ToString(), mdlAVDChartInquiryVM);
        }
        /// <summary>
        /// Binds the posted form into a mileage view model, fills its jurisdiction choices and
        /// answers with JSON. Problems go into ErroMessages instead of changing the response type.
        /// </summary>
        public ActionResult MileageList(IFormCollection incommingFormCollection)
        {
            MileageVM mdlMileageVM = new MileageVM();
            SessionContext sessionContext = webContext.ToSessionContext();

            TryUpdateModelAsync(mdlMileageVM).Wait();

            FillJurisdictionList(mdlMileageVM);
            AppErrors errors = new AppErrors();
            // For the RWC and AJU functions, when mileage rows already exist and the jurisdiction
            // is one of the listed codes, the IRPMLG47 text is set as a session message. This is
            // not recorded as an error and does not stop the request.
            if (sessionContext.IrpFunction == "RWC" || sessionContext.IrpFunction == "AJU")
            {
                if (mdlMileageVM.MileageDataVMList != null && mdlMileageVM.MileageDataVMList.Count > 0)
                {
                    if (mdlMileageVM.Jurisdiction.equalsIgnoreCaseOr("S", "AJ", "SJ", "US", "A"))
                    {
                        sessionContext.IrpMessage = Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMLG47).Message;
                    }
                }
            }
            // With neither a jurisdiction id nor a jurisdiction entered, the IRPMLG49 error is
            // raised.
            if (StringUtil.isBlank(mdlMileageVM.JurisdictionId) && StringUtil.isBlank(mdlMileageVM.Jurisdiction))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMLG49));
            }
            else if (mdlMileageVM.JurisdictionId == "SL" && StringUtil.isNotBlank(mdlMileageVM.Jurisdiction))
            {
                CdJurDto[] jurisDto = null;
                jurisDto = _iCdJurQueryService.getIRPJurisdiction();
                // The entry is trimmed but compared case-sensitively, so " ab " becomes "ab" and
                // matches only a code stored exactly as "ab".
                bool isExists = jurisDto.Any(a => a.Jur.Equals(mdlMileageVM.Jurisdiction.Trim()));
                if (!isExists)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMLG53));
                }
            }
            // Both paths return the same model as JSON; the error path differs only in filling
            // ErroMessages with the extracted message text.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                mdlMileageVM.ErroMessages = Constants.AppUtil.extractString(errors);
                return Json(mdlMileageVM);
            }

            return Json(mdlMileageVM);
        }
    }

}
