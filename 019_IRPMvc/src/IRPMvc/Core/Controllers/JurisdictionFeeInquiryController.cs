/*
 * Serves the jurisdiction fee inquiry page. On first load it shows a blank form; on Search or OK
 * it checks the user's access, logs an event, validates the keys, and shows per-country vehicle
 * fee lists with totals. ProcessRequest routes the page to HandleJurisdictionFeeInquiry, which
 * binds the posted form to a JurisdictionFeeInquiryVM and picks a branch by the pressed button.
 * JurisdictionFeeInquiryProceed fills the model from the vehicle, supplement and fleet query
 * services, while SetMcsEventLog writes the event through the event-log command service. Every
 * result of HandleJurisdictionFeeInquiry passes through ICoreUtil.DoWebProLogicForIrpOO with the
 * web session context before it is returned.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using Microsoft.Extensions.Primitives;
using System.Collections.Generic;
using System.Linq;

using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;

using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Util;
using Utility.Core.Models.JurisdictionFeeInquiry;
using static Utility.Standard.Util.Constants;
using Utility.Core.MVC;
using IRPDataLayer.Standard.Dao;
using Microsoft.VisualBasic;
using Constants = Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidate("JurisdictionFeeInquiry")]
    public class JurisdictionFeeInquiryController: BaseController
    {
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;

        /// <summary>
        /// Session, view and hosting services are forwarded to BaseController, and the query and
        /// command services this page calls are kept in fields.
        /// </summary>
        public JurisdictionFeeInquiryController(
            WebUserUtilityIRP webUserUtilityIRP, IVehicleQueryService iVehicleQueryService, ServiceUtil serviceUtil, IMcsEventLogCommandService iMcsEventLogCommandService
            , IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor
            , IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor
            , IOptions<MvcViewOptions> options, IAppUtil appUtil
            , Utility.Core.Interface.ICoreUtil coreUtil
            , IWebHostEnvironment webHostEnvironment
            , ISupplementQueryService supplementQueryService
            , IFleetQueryService fleetQueryService
            ) : base(
                iMcsSessionActivityCommandService
                , serviceUtil
                , utilSettings
                , httpContextAccessor
                , htmlGenerator
                , compositeViewEngine
                , modelMetadataProvider
                , viewBufferScope
                , actionContextAccessor
                , options
                , webHostEnvironment)
        {
            _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            _CoreUtil = coreUtil;
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iVehicleQueryService = iVehicleQueryService;
            _webUserUtilityIRP = webUserUtilityIRP;
            _iSupplementQueryService = supplementQueryService;
            _iFleetQueryService = fleetQueryService;
        }

        public static string ControllerName
        {
            get
            {
                return "JurisdictionFeeInquiry";
            }
        }
        /// <summary>
        /// Only JURISDICTION_FEE_INQUIRY is handled; any other page value returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult retView = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.JURISDICTION_FEE_INQUIRY:
                    retView = HandleJurisdictionFeeInquiry(incommingFormCollection);
                    break;
            }
            return retView;
        }
        private ActionResult HandleJurisdictionFeeInquiry(IFormCollection incommingFormCollection)
        {
            var mdlJurisdictionFeeInquiry = new JurisdictionFeeInquiryVM();
            ActionResult actionResult = null;

            // Binding runs synchronously through Wait, so the model holds the posted fields,
            // form_button_Name included, before the button switch reads it. Binding failures land
            // in ModelState and later make IsValid false.
            TryUpdateModelAsync(mdlJurisdictionFeeInquiry).Wait();
            if (IsPostBack)
            {
                // TAB, SUBMIT, SWITCH and unknown buttons leave actionResult null. Only Search/OK and
                // START_OVER produce a view.
                switch (mdlJurisdictionFeeInquiry.form_button_Name)
                {
                    case Buttons.TAB:
                        break;
                    case Buttons.SUBMIT:
                        break;
                    case Buttons.Search:   // the page's own button (the compiled JurisdictionFeeInquiry view) is Search
                    case Buttons.OK:
                        actionResult = JurisdictionFeeInquiryProceed(mdlJurisdictionFeeInquiry);
                        break;
                    case Buttons.SWITCH:
                        break;
                    case Buttons.START_OVER:
                        actionResult = JurisdictionFeeInquiry();
                        break;
                    default:
                        actionResult = null;
                        break;
                }
            }
            else
            {
                    // A first visit that is not a postback shows an empty form.
                    actionResult = JurisdictionFeeInquiry();
            }
            // Runs for every branch, including a null result, with the model name taken from that
            // result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }
        private ActionResult JurisdictionFeeInquiryProceed(JurisdictionFeeInquiryVM mdlJurisdictionFeeInquiry)
        {
            // appErrors starts empty and, for external users, is replaced by the service-provider
            // check result; validation errors found later are added to it.
            AppErrors appErrors = new AppErrors();
            SessionContext sCtx = webContext.ToSessionContext();
            // Internal users skip the check, while external users must pass it for the entered
            // account, fleet and year.
            if (!webContext.IsInternal)
            {

                appErrors = _webUserUtilityIRP.checkForServiceProvider(Convert.ToInt32(mdlJurisdictionFeeInquiry.AccountNo), Convert.ToInt16(mdlJurisdictionFeeInquiry.FleetNo), Convert.ToInt16(mdlJurisdictionFeeInquiry.FleetExpYear), sCtx);

                if (appErrors.extractErrors() != null)
                {
                    mdlJurisdictionFeeInquiry.isDisplay = false;                   
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    // This early return bypasses ModelState.IsValid, the event log and
                    // setRequiredPropertyForModel.
                    return View(ControllerConstants.DisplayPage.JURISDICTION_FEE_INQUIRY.ToString(), mdlJurisdictionFeeInquiry);
                }
                else
                {
                    mdlJurisdictionFeeInquiry.isDisplay = true;                   
                }
            }
          

            // With an invalid model, nothing is logged or searched. Otherwise the event is written
            // before the service validation, so a search that fails validation is still recorded,
            // and an exception from the log write aborts the request.
            if (ModelState.IsValid)
            {
                // Set Event Log
                SetMcsEventLog(mdlJurisdictionFeeInquiry);

                // Proceeed
                VehicleFeeDto[] vehicleFeeDto = null;
                // Totals start at zero and stay at zero when a step is skipped. vehCount in
                // particular stays 0 unless the count query below runs.
                decimal usVehFee = 0;
                decimal caVehFee = 0;
                decimal vehicleFee = 0;
                int vehCount = 0;

                // for alignment
                int accountNo = StringUtil.ConvertToInt(mdlJurisdictionFeeInquiry.AccountNo ?? -1);
                // Blank keys become -1 here, not 0 as in the event log, and these values are what
                // the search, fee and count services receive.
                short fleetNbr = StringUtil.ConvertToShort(mdlJurisdictionFeeInquiry.FleetNo ?? -1);
                short fleetYear = StringUtil.ConvertToShort(mdlJurisdictionFeeInquiry.FleetExpYear ?? -1);
                short suppNbr = StringUtil.ConvertToShort(mdlJurisdictionFeeInquiry.SupplementNo ?? -1);
                string vehicleNo = mdlJurisdictionFeeInquiry.Vin;

            
                // Errors from the service's validation of the view-model fields are merged in, and
                // the fee search runs only when none result.
                appErrors.addAppErrors(_iVehicleQueryService.ValidateJurisdictionFeeInquiry(mdlJurisdictionFeeInquiry.toJurisdictionFeeInquiryVo()));

                if (appErrors.extractErrors() == null)
                {

                    // The same keys and VIN feed the fee search, the supplement fee total and the
                    // vehicle count below.
                    vehicleFeeDto = _iVehicleQueryService.searchJurFee(accountNo, fleetNbr, fleetYear, suppNbr, vehicleNo);

                    if (vehicleFeeDto.Count() > 0)
                    {
                        //count vehicles
                        if (vehicleFeeDto.Count() > 0)
                        {
                            mdlJurisdictionFeeInquiry.isDisplay = true;

                            // Calculate subtotals
                            VehicleFeeDto vehicleFeeDtoBase =
                                vehicleFeeDto.Where(m => m.Jur == Constants.UtilSettings.BaseJuris).ToList().FirstOrDefault();

                            // Rows are ordered by the service and then split by CountryCodeInd: U
                            // rows fill VehicleFeeListUS and C rows fill VehicleFeeList. Rows with
                            // any other code appear in neither list nor subtotal.
                            List<VehicleFeeDto> lstFeeDto =
                                _iVehicleQueryService.sortVehicleFeeDto(vehicleFeeDto.ToList());

                            // US total
                            mdlJurisdictionFeeInquiry.VehicleFeeListUS = mdlJurisdictionFeeInquiry.getVehicleFeeList(lstFeeDto.Where(a => a.CountryCodeInd == "U").ToList());

                            // CA total
                            mdlJurisdictionFeeInquiry.VehicleFeeList = mdlJurisdictionFeeInquiry.getVehicleFeeList(lstFeeDto.Where(a => a.CountryCodeInd == "C").ToList());

                            // Each country subtotal sums VehFullM over its rows. Example: U rows
                            // of 100.00 and 50.00 and a C row of 30.00 give usVehFee 150.00 and
                            // caVehFee 30.00.
                            caVehFee = lstFeeDto.Where(c => c.CountryCodeInd == "C").Sum(y => y.VehFullM);
                            usVehFee = lstFeeDto.Where(c => c.CountryCodeInd == "U").Sum(y => y.VehFullM);

                            // Total
                            vehicleFee = _iSupplementQueryService.getSuppAdmFeeTotalForJurInq(accountNo, fleetNbr, fleetYear, suppNbr, vehicleNo);

                            // The registration fee shown comes from the supplement service, not
                            // from adding the two subtotals. A vehicle count is fetched only with
                            // positive account, fleet and year, a supplement of 0 or more, an
                            // existing fleet and a blank VIN, so any -1 key skips it.
                            if (accountNo > 0 && fleetNbr > 0 && fleetYear > 0 && suppNbr >= 0)
                            {
                                // The fleet lookup supplies FltExpMonth, which the count query
                                // needs and the form does not hold.
                                FleetDto fleetDtoRes = _iFleetQueryService.getFleet(accountNo, fleetNbr, fleetYear, -1);
                                if (fleetDtoRes != null)
                                {
                                    if (StringUtil.isBlank(vehicleNo))
                                    {
                                       vehCount= _iVehicleQueryService.getVehiclesCount(fleetDtoRes.AccountNbr, fleetDtoRes.FleetNbr, fleetDtoRes.FltExpYear, fleetDtoRes.FltExpMonth, suppNbr);
                                    }
                                }
                            }
                        }
                        else
                        {
                            //no vehicle found
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY182));                          
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }

                        // Amounts are formatted by StringUtil.amtToString, and the count is shown
                        // as a plain integer, so a search with a VIN displays 0 vehicles.
                        mdlJurisdictionFeeInquiry.USAmount = StringUtil.amtToString(usVehFee, true);
                        mdlJurisdictionFeeInquiry.CADAmount = StringUtil.amtToString(caVehFee, true);
                        mdlJurisdictionFeeInquiry.RegistrationFee = StringUtil.amtToString(vehicleFee, true);
                        mdlJurisdictionFeeInquiry.NoofVehicles = vehCount.ToString();
                    }
                    else if (appErrors.extractErrors() == null && vehicleFeeDto.Count() > 0)
                    {
                        mdlJurisdictionFeeInquiry.isDisplay = true;
                    }
                    else
                    {
                        // An empty result adds ENTPAY182 and hides the results section.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY182));
                        mdlJurisdictionFeeInquiry.isDisplay = false;
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    

                    }
                }
                else
                {
                    // Validation errors are copied to ModelState so the same view shows them.
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    
                }
            }


            // Runs on every path that reaches here, so required properties are set whether or not
            // results were found.
            setRequiredPropertyForModel(ref mdlJurisdictionFeeInquiry);
            return View(ControllerConstants.DisplayPage.JURISDICTION_FEE_INQUIRY.ToString(), mdlJurisdictionFeeInquiry);
        }

        private void setRequiredPropertyForModel(ref JurisdictionFeeInquiryVM mdlJurisdictionFeeInquiry)
        {
           

            // An empty list is passed, so the model receives no property names.
            List<string> propList = new List<string>();
            mdlJurisdictionFeeInquiry.setRequiredProps(propList);
        }
        public ActionResult JurisdictionFeeInquiry()
        {
            // Clearing ModelState stops posted values and errors from the previous request from
            // being rendered over the new blank model.
            this.ModelState.Clear();
            var mdlJurisdictionFeeInquiry = new JurisdictionFeeInquiryVM();
            setRequiredPropertyForModel(ref mdlJurisdictionFeeInquiry);
            return View(ControllerConstants.DisplayPage.JURISDICTION_FEE_INQUIRY.ToString(), mdlJurisdictionFeeInquiry);
        }

        /// <summary>
        /// Function to Insert McsEventLog
        /// </summary>
        /// <param name="mdlJurisdictionFeeInquiry"></param>
        public void SetMcsEventLog(JurisdictionFeeInquiryVM mdlJurisdictionFeeInquiry)
        {
            logger.debug("Entering JurisdictionFeeInquiryController.SetMcsEventLog()");

            // Create Event Log Data
            McsEventLogDto mcsEventLogDto = new McsEventLogDto();
            // Any failure while building or inserting the record is logged as fatal and rethrown
            // wrapped, which ends the inquiry request.
            try
            {
                // Set Account No
                int accountNo = StringUtil.ConvertToInt(mdlJurisdictionFeeInquiry.AccountNo ?? 0);
                // Blank keys become 0 in the log record.
                short fleetNo = StringUtil.ConvertToShort(mdlJurisdictionFeeInquiry.FleetNo ?? 0);
                short fleetYear = StringUtil.ConvertToShort(mdlJurisdictionFeeInquiry.FleetExpYear ?? 0);
                short suppNo = StringUtil.ConvertToShort(mdlJurisdictionFeeInquiry.SupplementNo ?? 0);
                string vehicleNo = mdlJurisdictionFeeInquiry.Vin;

                // The form has no expiry month, so the record always carries month 0.
                short fleetMonth = Convert.ToInt16(0);

                mcsEventLogDto.AccountNbr = accountNo;
                mcsEventLogDto.FlNbr = fleetNo;
                mcsEventLogDto.FlExpCcyy = fleetYear;
                mcsEventLogDto.FlExpMm = fleetMonth;
                mcsEventLogDto.FlExpMm = fleetMonth;
                // Eventdata joins account, fleet, year, supplement and VIN with CmndStrSep; a null
                // VIN leaves the final field empty.
                mcsEventLogDto.Eventdata = mcsEventLogDto.AccountNbr.ToString() + CmndStrSep + fleetNo + CmndStrSep
                    + fleetYear + CmndStrSep + suppNo + CmndStrSep + vehicleNo;
                // The server's local time is recorded.
                mcsEventLogDto.EventTs = DateTime.Now;
                mcsEventLogDto.EventType = EventLog.JURISDICTION_FEE_INQUIRY;
                mcsEventLogDto.ApplicationType = "IRP";
                mcsEventLogDto.WorkStationId = webContext.WorkstationId;

                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());

            }
            catch (Exception e)
            {
                logger.fatal("Exception in JurisdictionFeeInquiryController.SetMcsEventLog(): " + e.Message, e);
                throw new Exception("Exception in JurisdictionFeeInquiryController.SetMcsEventLog(): " + e.Message, e);
            }
            finally
            {
                // no proc
            }

            logger.debug("Exiting JurisdictionFeeInquiryController.SetMcsEventLog()");
        }

        /// <summary>
        /// Shared by all instances for the debug and fatal entries above.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(JurisdictionFeeInquiryController));
    }
}
