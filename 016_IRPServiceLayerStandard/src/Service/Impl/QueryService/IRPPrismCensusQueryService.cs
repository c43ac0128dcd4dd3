/*
 * Runs the IRP vehicle safety batch. It checks the carrier behind each registered vehicle, sorts
 * vehicles into those now unsafe and those back to safe, writes report files and emails them,
 * suspends or reactivates vehicles and their accounts, and produces suspension letters.
 * executeVehicleSafetyCheckThroughWebService is the main path: its operation code picks which
 * stages run, and it calls UpdateAccountAndVehicleStatus (which in turn calls
 * updateAccountForVehicleSafety) and GeneratePrismLetter. All of these share one BatchResponse,
 * whose Info log and record counters each stage writes into. executeVehicleSafetyCheck is a
 * lighter path that joins vehicle lists to precomputed carrier lists and only writes the two
 * reports. GenrateReportFile writes a fixed-width text listing of vehicles.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Dto.CVIEW;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Unity;
using IRPServiceLayer.Standard.Util;
using System.IO;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using static IRPDataLayer.Standard.Dao.FleetVehicleDao;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Keeps no per-run state in fields. Each run's lists, caches and counters live in locals and
    /// in the BatchResponse that is passed from method to method, so one instance can serve
    /// separate runs without carrying data between them.
    /// </summary>
    public class IRPPrismCensusQueryService: IIRPPrismCensusQueryService
    {
        /// <summary>
        /// Unlike the other dependencies this field is not readonly, but it is only assigned in the
        /// constructor. It is used to resolve a fresh GenerateReport each time a safety report or
        /// suspension letter has to be produced.
        /// </summary>
        private Unity.IUnityContainer _iUnityContainer;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly RegistrantDao _registrantDao;
        private readonly VehicleDao _vehicleDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly CviewDao _cviewDao;
        private readonly ICViewQueryService _iCViewQueryService;
        private readonly IBatchProcessUtiltiyCommandService _iBatchProcessUtiltiyCommandService;
        private readonly IMcsIrPrismSuspVehQueryService _iMcsIrPrismSuspVehQueryService;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly ICommentQueryService _iCommentQueryService;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly FleetDao _fleetDao;
        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly AccountDao _accountDao;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IAccountCommandService _iAccountCommandService;
        private readonly IMcsIrPrismSuspVehCommandService _iMcsIrPrismSuspVehCommandService;
        private readonly IBatchMailingCommandService _iBatchMailingCommandService;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        /// <summary>
        /// Static, so every instance shares it. In this class it is written to from the failure
        /// paths of GenrateReportFile.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(IRPPrismCensusQueryService));
        /// <summary>
        /// Stores each injected dependency as given, with no checks. A null argument is kept and
        /// only fails when a method first calls through it. The mcsIrPrismSuspVehQueryService
        /// parameter feeds the field named _iMcsIrPrismSuspVehQueryService.
        /// </summary>
        public IRPPrismCensusQueryService(FleetVehicleDao fleetVehicleDao, RegistrantDao registrantDao, VehicleDao vehicleDao,
            IVehicleQueryService iVehicleQueryService, Unity.IUnityContainer iUnityContainer, CviewDao cviewDao, ICViewQueryService iCViewQueryService,
            IBatchProcessUtiltiyCommandService iBatchProcessUtiltiyCommandService, IMcsIrPrismSuspVehQueryService mcsIrPrismSuspVehQueryService,
            ICommentCommandService iCommentCommandService, ICommentQueryService iCommentQueryService, ICorrespondenceCommandService iCorrespondenceCommandService,
            ICustomerQueryService iCustomerQueryService, FleetDao fleetDao, IVehicleCommandService iVehicleCommandService,
            AccountDao accountDao, IAccountQueryService iAccountQueryService, IAccountCommandService iAccountCommandService,
            IMcsIrPrismSuspVehCommandService  iMcsIrPrismSuspVehCommandService, IBatchMailingCommandService iBatchMailingCommandService,
            VehicleSupplementDao vehicleSupplementDao)
        {
            _iUnityContainer = iUnityContainer;
            _cviewDao = cviewDao;
            _fleetVehicleDao = fleetVehicleDao;
            _registrantDao = registrantDao;
            _vehicleDao = vehicleDao;
            _iVehicleQueryService = iVehicleQueryService;
            _iCViewQueryService = iCViewQueryService;
            _iBatchProcessUtiltiyCommandService = iBatchProcessUtiltiyCommandService;
            _iMcsIrPrismSuspVehQueryService = mcsIrPrismSuspVehQueryService;
            _iCommentCommandService = iCommentCommandService;
            _iCommentQueryService = iCommentQueryService;
            _iCorrespondenceCommandService = iCorrespondenceCommandService;
            _iCustomerQueryService = iCustomerQueryService;
            _fleetDao = fleetDao;
            _iVehicleCommandService = iVehicleCommandService;
            _accountDao = accountDao;
            _iAccountQueryService = iAccountQueryService;
            _iAccountCommandService = iAccountCommandService;
            _iMcsIrPrismSuspVehCommandService = iMcsIrPrismSuspVehCommandService;
            _iBatchMailingCommandService = iBatchMailingCommandService;
            _vehicleSupplementDao = vehicleSupplementDao;
        }

        /// <summary>
        /// Main batch entry point. It looks up operationcode in Constants.VehicleSafetyOperations
        /// and compares the result, case-insensitively, against All, GENREPORT,
        /// UPDATE_ACCOUNT_VEHICLE_STATUS and GENERATE_PRISM_LETTER to decide which stages run.
        /// Progress goes both to response.Info and, through insertBatchProcessDetail, to
        /// onlineBatchProcessDto. Exceptions are caught and reported in the returned response
        /// rather than thrown. textfilepath is only passed on to the methods it calls.
        /// </summary>
        public BatchResponse executeVehicleSafetyCheckThroughWebService(SessionContext context, string textfilepath, string operationcode, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            BatchResponse response = new BatchResponse();
            // Holds the serialized form of the vehicle currently being processed. If anything
            // throws, the catch block writes this into the log, so the last vehicle that was
            // serialized is shown next to the error.
            string databasedata = string.Empty;
            try
            {
                response.SuccessRecords = 0;
                response.TotalRecords = 0;
                // Records the code together with its looked-up operation name. Every gate below
                // repeats this lookup and compares the name instead of the raw code.
                response.AddPara("operationCode", operationcode + " - " + Constants.VehicleSafetyOperations[operationcode]);
                string urlPath = string.Empty;
                string vehSafetyUnsafe = string.Empty;
                string mailAttatchment = string.Empty;
                // successnonprocessed, successprocessed and processingCount are passed by value to
                // UpdateAccountAndVehicleStatus, so each call starts its own counts at zero.
                // unsafeTotalRecords and safeTotalRecord build the totals that are written at the
                // end of the method.
                int successnonprocessed = 0, successprocessed = 0, unsafeTotalRecords = 0, safeTotalRecord = 0, processingCount = 0;
                response.Info.AppendLine("Entering IRPPrismCensusQueryService.executeVehicleSafetyCheckThroughWebService()");
                // The vehicle check stage runs for All, GENREPORT and
                // UPDATE_ACCOUNT_VEHICLE_STATUS. A GENERATE_PRISM_LETTER-only run skips straight
                // to the letter stage below with both report lists empty.
                if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT, Constants.VehicleSafetyOperationCode.UPDATE_ACCOUNT_VEHICLE_STATUS))
                {
                    // objCviewInqDto caches one carrier result per validated carrier that returned
                    // a status. It is shared by both loops and searched by USDOT when a later
                    // vehicle of the same carrier needs report data.
                    List<CviewInqDto> objCviewInqDto = new List<CviewInqDto>();
                    // Rows for vehicles whose carrier fails validation. Only the active-vehicle
                    // loop fills it, and it drives the unsafe report and the suspension update.
                    List<CviewInqDto> objCviewInqDtoForUnsafeReport = new List<CviewInqDto>();
                    // Rows for suspended vehicles whose carrier now passes validation. Only the
                    // suspended-vehicle loop fills it, and it drives the safe report and the
                    // reactivation update.
                    List<CviewInqDto> objCviewInqDtoForSafeReport = new List<CviewInqDto>();
                    // Collects vehicles whose carrier check returned a blank status or "N", that
                    // is, no usable answer.
                    List<PrismcensusvehicleDto> objPrismcensusvehicleDtowitoutCvieworprism = new List<PrismcensusvehicleDto>();
                    // Active vehicles come through the vehicle query service, while not-active
                    // vehicles come straight from VehicleDao. Both are fetched before any progress
                    // is logged.
                    var activevehicle = _iVehicleQueryService.getAllActiveVehiclesForSafetyCheck();
                    var notactivevehicle = _vehicleDao.getAllNotActiveVehiclesForSafetyCheck();
                    // Progress lines are written only for All and GENREPORT, so an update-only run
                    // logs only its update steps.
                    if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode],Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT))
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Processing Active Vehicles...");
                        response.Info.AppendLine("Processing Active Vehicles...");
                    }
                    if (activevehicle.Length == 0 || activevehicle == null)
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No active vehicle data found  ...!");
                        response.Info.Append("No active vehicle data found  ...!");
                    }
                    else
                    {
                        // TotalRecords is replaced by the suspended count further down and by the
                        // final sum at the end, so this value only holds while the active loop
                        // runs.
                        response.TotalRecords = activevehicle.Length;
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Active records to process : " + response.TotalRecords.ToString());
                        // Memoizes the carrier check per (UsDotNo, Tin) pair: false means
                        // validation returned errors (unsafe), true means it passed. For example,
                        // three active vehicles under USDOT 100 and TIN 5 cause one validator
                        // call. If it fails, the first vehicle stores false and is reported, and
                        // the next two hit the cache and are reported too, which adds 3 to
                        // SuccessRecords.
                        Dictionary<KeyValuePair<int, int>, bool> checkedTable = new Dictionary<KeyValuePair<int, int>, bool>();
                        int recordno = 0;
                        foreach (PrismcensusvehicleDto data in activevehicle)
                        {
                            var key = new KeyValuePair<int, int>(data.UsDotNo, data.Tin);
                            // Serialized before any lookups, so a failure later in this iteration
                            // is logged with this vehicle's data.
                            databasedata = SerializationUtil.InvokeMethods(data);
                            if (checkedTable.ContainsKey(key))
                            {
                                // A cached pass (true) is skipped silently here. Only vehicles of
                                // a carrier already found unsafe are counted and added to the
                                // unsafe report.
                                if (!checkedTable[key])
                                {
                                    response.SuccessRecords++;
                                    // Matches on USDOT alone and takes the first cached entry. The
                                    // helper then combines that carrier data with this vehicle's
                                    // own account, fleet and VIN.
                                    CviewInqDto element = objCviewInqDto.Where(x => x.USDOT == data.UsDotNo).Select(x => x).FirstOrDefault();
                                    if (element != null)
                                    {
                                        objCviewInqDtoForUnsafeReport.Add(getCviewInquiryDtoForReport(data, element));
                                    }
                                }
                            }
                            else
                            {
                                var entityTypeFromCview = string.Empty;
                                var inspActionLevelFromCview = string.Empty;
                                var carrierStatusFromCview = string.Empty;
                                var carrierInterstateFromCview = string.Empty;
                                var carrierUpdatedStatusFromCview = string.Empty;
                                var entityLastOOSDueToTemproryCessDateFromCview = string.Empty;
                                // The validator fills the six ref strings with carrier details and
                                // returns an AppErrors. The arguments "V" and "IRP" and the
                                // session's office id are passed as given. Whether the carrier is
                                // unsafe depends only on the returned errors, and whether it is
                                // cached depends on the updated-status string.
                                AppErrors vApperror = _iCViewQueryService.validateCustomerInCViewOrPrism(context, data.UsDotNo, data.Tin, "V", "IRP", context.OfficeId, ref entityTypeFromCview,ref inspActionLevelFromCview,ref carrierStatusFromCview,ref carrierInterstateFromCview,ref carrierUpdatedStatusFromCview, ref entityLastOOSDueToTemproryCessDateFromCview);
                                // Only a non-blank status other than "N" counts as an answer.
                                // Otherwise the vehicle goes to the without list and the key is
                                // not stored, so the next vehicle with the same key calls the
                                // validator again.
                                if (StringUtil.isNotBlank(carrierUpdatedStatusFromCview) && !StringUtil.equalsIgnoreCase(carrierUpdatedStatusFromCview, "N"))
                                {
                                    CviewInqDto objCviewInqDtoForData = new CviewInqDto();
                                    objCviewInqDtoForData.USDOT = data.UsDotNo;
                                    objCviewInqDtoForData.entityType = entityTypeFromCview;
                                    objCviewInqDtoForData.carrierInterstate = carrierInterstateFromCview;
                                    objCviewInqDtoForData.cviewCarrierStatus = carrierStatusFromCview;
                                    objCviewInqDtoForData.MCSIPLevel = inspActionLevelFromCview;
                                    // The out-of-service date arrives as a string from the
                                    // validator and is converted here for the report row.
                                    objCviewInqDtoForData.MCSIPLevelDate = StringUtil.ConvertToDateTime(entityLastOOSDueToTemproryCessDateFromCview);
                                    objCviewInqDtoForData.VIN = data.Vin;
                                    objCviewInqDto.Add(objCviewInqDtoForData);
                                    // Either hard errors or overridable errors mark the carrier
                                    // unsafe. Both the count and the report row are added only on
                                    // this first sighting of the key; later vehicles of the same
                                    // carrier are handled by the cached branch above.
                                    if (Constants.AppUtil.extractErrors(vApperror) != null || Constants.AppUtil.extractOverridableErrors(vApperror) != null)
                                    {
                                        response.SuccessRecords++;
                                        checkedTable.Add(key, false);
                                        objCviewInqDtoForUnsafeReport.Add(getCviewInquiryDtoForReport(data, objCviewInqDtoForData));
                                    }
                                    else
                                    {
                                        checkedTable.Add(key, true);
                                    }
                                }
                                else
                                {
                                    objPrismcensusvehicleDtowitoutCvieworprism.Add(data);
                                }
                            }
                            recordno++;
                        }
                    }
                    if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT))
                    {
                        response.Info.AppendLine("Process completed for Active Vehicles.");
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total success records to update Unsafe: " + objCviewInqDtoForUnsafeReport.Count.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Process completed for Active Vehicles.");
                        response.Info.AppendLine("Processing Suspended Vehicles...");
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Processing Suspended Vehicles...");
                    }
                    if (notactivevehicle.Length == 0 || notactivevehicle == null)
                    {
                        response.Info.AppendLine("No suspended vehicle data found ...!");
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No suspended vehicle data found ...!");
                    }
                    else
                    {
                        // Overwrites the active count set earlier. The final line of the try block
                        // replaces it again with the safe and unsafe totals.
                        response.TotalRecords = notactivevehicle.Length;
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Suspended records to process : " + notactivevehicle.Length);
                        // A fresh cache for this loop, with the same meaning: true means
                        // validation passed. Here, though, only passing carriers produce report
                        // rows, because these vehicles are candidates to be put back in service.
                        Dictionary<KeyValuePair<int, int>, bool> checkedTable = new Dictionary<KeyValuePair<int, int>, bool>();
                        var count = 0;
                        foreach (PrismcensusvehicleDto data in notactivevehicle)
                        {
                            var key = new KeyValuePair<int, int>(data.UsDotNo, data.Tin);
                            databasedata = SerializationUtil.InvokeMethods(data); 
                            // Only cached passes short-circuit. A key cached as failing falls
                            // through to the else branch, so the validator is called again for
                            // every further vehicle of that carrier.
                            if (checkedTable.ContainsKey(key) && checkedTable[key])
                            {
                                response.SuccessRecords++;
                                // objCviewInqDto also holds entries added during the active loop,
                                // so the first entry with this USDOT may come from that loop.
                                CviewInqDto element = objCviewInqDto.Where(x => x.USDOT == data.UsDotNo).Select(x => x).FirstOrDefault();
                                if (element != null)
                                {
                                    objCviewInqDtoForSafeReport.Add(getCviewInquiryDtoForReport(data, element));
                                }
                            }
                            else
                            {
                                var entityTypeFromCview = string.Empty;
                                var inspActionLevelFromCview = string.Empty;
                                var carrierStatusFromCview = string.Empty;
                                var carrierInterstateFromCview = string.Empty;
                                var carrierUpdatedStatusFromCview = string.Empty;
                                var entityLastOOSDueToTemproryCessDateFromCview = string.Empty;
                                AppErrors vApperror = _iCViewQueryService.validateCustomerInCViewOrPrism(context, data.UsDotNo, data.Tin, "V", "IRP", context.OfficeId, ref entityTypeFromCview, ref inspActionLevelFromCview, ref carrierStatusFromCview, ref carrierInterstateFromCview, ref carrierUpdatedStatusFromCview, ref entityLastOOSDueToTemproryCessDateFromCview);
                                if (StringUtil.isNotBlank(carrierUpdatedStatusFromCview) && !StringUtil.equalsIgnoreCase(carrierUpdatedStatusFromCview, "N"))
                                {
                                    CviewInqDto objCviewInqDtoForData = new CviewInqDto();
                                    objCviewInqDtoForData.USDOT = data.UsDotNo;
                                    objCviewInqDtoForData.entityType = entityTypeFromCview;
                                    objCviewInqDtoForData.carrierInterstate = carrierInterstateFromCview;
                                    objCviewInqDtoForData.cviewCarrierStatus = carrierStatusFromCview;
                                    objCviewInqDtoForData.MCSIPLevel = inspActionLevelFromCview;
                                    objCviewInqDtoForData.MCSIPLevelDate = StringUtil.ConvertToDateTime(entityLastOOSDueToTemproryCessDateFromCview);
                                    objCviewInqDto.Add(objCviewInqDtoForData);
                                    objCviewInqDtoForData.VIN = data.Vin;
                                    // Reversed from the active loop: failing carriers are only
                                    // remembered, while passing ones are counted and reported as
                                    // back to safe.
                                    if (Constants.AppUtil.extractErrors(vApperror) != null || Constants.AppUtil.extractOverridableErrors(vApperror) != null)
                                    {
                                        // Guards the add because a key already cached as false
                                        // reaches this branch again on each later vehicle of that
                                        // carrier.
                                        if (!checkedTable.ContainsKey(key))
                                            checkedTable.Add(key, false);
                                    }
                                    else
                                    {
                                        response.SuccessRecords++;
                                        checkedTable.Add(key, true);
                                        objCviewInqDtoForSafeReport.Add(getCviewInquiryDtoForReport(data, objCviewInqDtoForData));
                                    }

                                }
                                else
                                {
                                    objPrismcensusvehicleDtowitoutCvieworprism.Add(data);
                                }
                            }
                            count++;
                        }
                    }
                    if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT))
                    {
                        response.Info.AppendLine("Processe completed for Suspended Vehicles.");
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total success records to update safe: " + objCviewInqDtoForSafeReport.Count.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Process completed for Suspended Vehicles.");
                    }
                    // One report generator, resolved from the container, serves both the unsafe
                    // and the safe report of this run.
                    GenerateReport oGenarateReportFile = _iUnityContainer.Resolve<GenerateReport>();
                    // With no unsafe rows, no unsafe report is written and no suspension update
                    // runs, so vehSafetyUnsafe stays empty and nothing is attached for it.
                    if ((objCviewInqDtoForUnsafeReport != null && objCviewInqDtoForUnsafeReport.Count > 0))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT))
                        {
                            response.Info.AppendLine("Generating Vehicle Unsafe Report...");
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Generating Vehicle Unsafe Report...");
                        }
                        if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT))
                        {
                            // The returned path is kept in vehSafetyUnsafe and later attached to
                            // the notification email.
                            vehSafetyUnsafe = oGenarateReportFile.VehSafetyVehicleIdentifiedUnsafe(objCviewInqDtoForUnsafeReport, context);
                            // For All, the update block below also runs and overwrites this report
                            // count with the count that the update returns.
                            unsafeTotalRecords = unsafeTotalRecords + objCviewInqDtoForUnsafeReport.Count;
                            response.Info.AppendLine("Generated Vehicle Unsafe Report.");
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Generated Vehicle Unsafe Report.");
                        }
                        if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.UPDATE_ACCOUNT_VEHICLE_STATUS))
                        {
                            List<CviewInqDto> objCviewInqDtos = objCviewInqDtoForUnsafeReport;
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Updating the unsafe vehicles for total records :" + objCviewInqDtoForUnsafeReport.Count.ToString());
                            // Passes isForSuspension = true and the shared response.
                            // UpdateAccountAndVehicleStatus leaves its own listed-row count in
                            // response.TotalRecords, which is read back on the next line.
                            UpdateAccountAndVehicleStatus(context, textfilepath, objCviewInqDtos, true, response, successnonprocessed, successprocessed, processingCount);
                            // Takes the number of rows the update listed in response.Info. For
                            // example, 3 suspended vehicles plus 1 suspended account give 4.
                            unsafeTotalRecords = response.TotalRecords;
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Vehicles updated unsafe successfully");
                        }
                    }
                    if (objCviewInqDtoForSafeReport != null  && objCviewInqDtoForSafeReport.Count > 0)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT))
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Generating Vehicle Safe Report");
                            response.Info.AppendLine("Generating Vehicle Safe Report...");
                        }
                        if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT))
                        {
                            // The safe report path goes into urlPath, which also decides whether
                            // the email below is sent and what it attaches.
                            urlPath = oGenarateReportFile.VehSafetyVehicleBackAsSafe(objCviewInqDtoForSafeReport, context);
                            safeTotalRecord = safeTotalRecord + objCviewInqDtoForSafeReport.Count;
                            response.Info.AppendLine("Generated Vehicle Safe Report.");
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Generated Vehicle Safe Report.");
                        }
                        if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.UPDATE_ACCOUNT_VEHICLE_STATUS))
                        {
                            List<CviewInqDto> objCviewInqDtos = objCviewInqDtoForSafeReport;
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Updating the safe vehicles for total records :" + objCviewInqDtoForSafeReport.Count.ToString());
                            // isForSuspension = false selects the reactivation branch, which sets
                            // response.TotalRecords to its own listed-row count.
                            UpdateAccountAndVehicleStatus(context, textfilepath, objCviewInqDtos, false, response, successnonprocessed, successprocessed, processingCount);
                            safeTotalRecord = response.TotalRecords;
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Vehicles updated to safe successfully");
                        }
                    }
                }
                // The letter stage runs for All and GENERATE_PRISM_LETTER, after the report and
                // update stages of an All run.
                if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENERATE_PRISM_LETTER))
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Generating Prism Letter..");
                    int PrismLetterCount = GeneratePrismLetter(context, textfilepath, response);
                    // Only a letter-only run reports the letter count, as its unsafe total. In an
                    // All run the letters do not enter the totals.
                    if(StringUtil.equalsIgnoreCase(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.GENERATE_PRISM_LETTER))
                        unsafeTotalRecords = PrismLetterCount;
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Prism Letter Generated for total records" + PrismLetterCount.ToString());
                }
                if (StringUtil.equalsIgnoreCaseOr(Constants.VehicleSafetyOperations[operationcode], Constants.VehicleSafetyOperationCode.All, Constants.VehicleSafetyOperationCode.GENREPORT))
                {
                    // The email goes out only if at least one report was produced, so only All and
                    // GENREPORT runs that yield rows send it.
                    if (!StringUtil.isBlank(vehSafetyUnsafe) || !StringUtil.isBlank(urlPath))
                    {
                        // Built with the configured VehSafetyEmailAddress as both of its first two
                        // arguments. Each non-blank report path is then attached.
                        MailSender objEmailSender = new MailSender(Constants.IrpSettings.VehSafetyEmailAddress, Constants.IrpSettings.VehSafetyEmailAddress, "");
                        if (StringUtil.isNotBlank(vehSafetyUnsafe))
                            objEmailSender.attachFile(vehSafetyUnsafe);
                        if (StringUtil.isNotBlank(urlPath))
                            objEmailSender.attachFile(urlPath);
                        objEmailSender.setSubject(Constants.IrpSettings.VehSafetyEmailSubject);
                        objEmailSender.setBody(Constants.IrpSettings.VehSafetyEmailBody);
                        // The send result is only logged. A failed send leaves SuccessFlag true.
                        bool status = objEmailSender.send();
                        if (status)
                        {
                            response.Info.AppendLine("Email successfully sent to " + Constants.IrpSettings.VehSafetyEmailAddress);
                        }
                        else
                        {
                            response.Info.AppendLine("Failed to send email to " + Constants.IrpSettings.VehSafetyEmailAddress);
                        }
                    }
                }
                // Both counters are overwritten with the same sum, discarding the per-vehicle
                // SuccessRecords increments from the loops. For example, 4 unsafe and 2 safe give
                // TotalRecords = SuccessRecords = 6.
                response.TotalRecords = safeTotalRecord + unsafeTotalRecords;
                response.SuccessRecords = safeTotalRecord + unsafeTotalRecords;
                response.Info.AppendLine("Total Number of vehicles Identified Unsafe: " + unsafeTotalRecords.ToString());
                response.Info.AppendLine("Total Number of vehicles Reported Back as Safe: " + safeTotalRecord.ToString());
                response.Info.AppendLine("Ending IRPPrismCensusQueryService.executeVehicleSafetyCheckThroughWebService()");
                response.SuccessFlag = true;
            }
            catch (Exception exception)
            {
                // The exception is not rethrown. Callers see SuccessFlag false with zero counts,
                // and any updates, files or emails already done before the failure stay in place.
                response.SuccessFlag = false;
                response.TotalRecords = 0;
                response.SuccessRecords = 0;
                response.Info.AppendLine("Data while error:" + databasedata);
                response.Info.Append("Exception occured at IRPPrismCensusQueryService.executeVehicleSafetyCheckThroughWebService(): " + exception.Message);
                response.InsertException(exception);
            }
            return response;
        }


        ///This function will generate prism letter
        public int GeneratePrismLetter(SessionContext irpSessionContext, string textfilepath,  BatchResponse response)
        {
            int vehicleCount = 0;
            string printFilePath = string.Empty;
            // When this returns null or an empty list, no letter is made and 0 is returned.
            List<McsIrPrismSuspVehDto> PrismSuspensionDtoList = _iMcsIrPrismSuspVehQueryService.GetDataForPrismSuspension();

            if (PrismSuspensionDtoList != null && PrismSuspensionDtoList.Count > 0)
            {
                // Rows with ActionCd of 0 or below are dropped before grouping.
                PrismSuspensionDtoList = PrismSuspensionDtoList.Where(a => a.ActionCd > 0).ToList();
                // One letter per group. For example, five rows for account 10, fleet 2 and the
                // same expiry, split over two USDOT numbers, make two groups and two letters.
                var unqAcc = PrismSuspensionDtoList.GroupBy(a => new { a.UsdotNo, a.AccountNo, a.FleetNbr, a.FltExpYear, a.FltExpMonth });
                foreach (var dataGrp in unqAcc)
                {
                    PrismSuspensionSearchVo PrismSuspensionSearchVo = new PrismSuspensionSearchVo();
                    PrismSuspensionSearchVo.AccountNo = dataGrp.Key.AccountNo;
                    // Gets the stored rows for the group's account, which decide whether this is a
                    // first issue or a reprint.
                    List<McsIrPrismSuspVehDto> Data = _iMcsIrPrismSuspVehQueryService.CheckDataForPeismSuspensionMT(PrismSuspensionSearchVo.AccountNo.Value, Convert.ToInt32(PrismSuspensionSearchVo.USDOTNo), Convert.ToInt32(PrismSuspensionSearchVo.TIN));
                    // Pending rows take precedence: if any row is PND, only those are kept, so the
                    // first remaining row's status decides the path.
                    if (Data.Where(a => a.ProcStatus == "PND").ToList().Count > 0)
                    {
                        Data = Data.Where(a => a.ProcStatus == "PND").ToList();
                    }
                    var processingStatusToCheck = Data[0].ProcStatus;
                    // PRC means the letter was already issued. The stored comment is loaded, its
                    // text becomes addressInfo, and function is set so the code below takes the
                    // reprint branch.
                    if (processingStatusToCheck == "PRC")
                    {
                        CommentDto commentdto1 = _iCommentQueryService.getMcsCommentDto(Data[0].CommentNbr);
                        PrismSuspensionSearchVo.addressInfo = commentdto1 != null ? commentdto1.CommentTxt : string.Empty;
                        List<string> reprintfiles = new List<string>();
                        if (PrismSuspensionSearchVo.addressInfo != null && PrismSuspensionSearchVo.addressInfo.Trim() != "")
                            reprintfiles.Add("addressInfo");
                        // function is set only here, so the null check below tells a first issue
                        // apart from a reprint.
                        PrismSuspensionSearchVo.function = AppResources.hdrReprint;
                        if (commentdto1 != null)
                            PrismSuspensionSearchVo.commentNbr = commentdto1.CommentNbr;
                    }

                    // The account is turned into its customer account number to load the carrier's
                    // client record, which supplies the name and address printed on the letter.
                    int customerAccountNbr = _iAccountQueryService.getCan(PrismSuspensionSearchVo.AccountNo.Value);
                    EntClientDto objEntClientDto = _iCustomerQueryService.getEntClientDtoByCan(customerAccountNbr);
                    PrismSuspensionSearchVo.carrierName = objEntClientDto.bussClient.BussName;
                    // Prefers a mailing address ("M") with a non-blank first line, and falls back
                    // to type "P" only when none exists.
                    var carrierAddress = objEntClientDto.address.Where(a => a.addrType == "M" && a.addrlineOne.Trim() != "").ToList();

                    if (carrierAddress.Count == 0)
                    {
                        carrierAddress = objEntClientDto.address.Where(a => a.addrType == "P").ToList();
                    }

                    // Takes the first address of whichever list was chosen.
                    PrismSuspensionSearchVo.street = carrierAddress[0].addrlineOne;
                    PrismSuspensionSearchVo.zipCode = carrierAddress[0].zip;
                    PrismSuspensionSearchVo.jur = carrierAddress[0].juris;
                    PrismSuspensionSearchVo.city = carrierAddress[0].city;
                    PrismSuspensionSearchVo.county = carrierAddress[0].county;
                    PrismSuspensionSearchVo.country = carrierAddress[0].country;

                    // First issue: writes a new PRISMSUSP comment for the account, then marks
                    // every row in the group as processed.
                    if (PrismSuspensionSearchVo.function == null)
                    {
                        irpSessionContext.AccountNumber = dataGrp.Key.AccountNo;
                        List<CommentDtoVO> commentDtos = new List<CommentDtoVO>();
                        CommentDtoVO commentDtoVO = new CommentDtoVO();
                        commentDtoVO.CommentNbr = -1;
                        commentDtoVO.ApplicationType = AppType.IRP;
                        commentDtoVO.AccessLevel = "I";
                        // When addressInfo is null the comment text falls back to empty.
                        commentDtoVO.CommentTxt = PrismSuspensionSearchVo.addressInfo != null ? PrismSuspensionSearchVo.addressInfo.Trim() : string.Empty;
                        commentDtoVO.DelAllowed = "N";
                        commentDtoVO.LastUpdTs = DateTime.Now;
                        commentDtoVO.LastUpdUserid = irpSessionContext.getUserId();
                        commentDtoVO.LogDel = "N";
                        commentDtoVO.CommentType = "PRISMSUSP";
                        commentDtoVO.OfficeId = irpSessionContext.OfficeId;
                        commentDtos.Add(commentDtoVO);
                        // Inserts the comment for this account number, with the "ACCOUNTNO" and
                        // "PRISMSUSP" keys, through the comment command service.
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentDtos, PrismSuspensionSearchVo.AccountNo.Value, "ACCOUNTNO", "PRISMSUSP", TransLog.BLANK);
                        if (dataGrp.Count() > 0)
                        {
                            foreach (McsIrPrismSuspVehDto McsIrPrismSuspVehDto in dataGrp)
                            {
                                // Reads commentDtos[0].CommentNbr back after the insert to link
                                // each row to the comment. Setting ProcStatus to PRC makes a later
                                // run take the reprint path for this account.
                                McsIrPrismSuspVehDto.CommentNbr = commentDtos[0].CommentNbr;
                                McsIrPrismSuspVehDto.ProcStatus = "PRC";
                                McsIrPrismSuspVehDto.LastUpdTs = DateTime.Now;
                                McsIrPrismSuspVehDto.LastUpdUserid = irpSessionContext.getUserId();
                                _iMcsIrPrismSuspVehCommandService.updateMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto);
                                // Counts each row updated on this path, so the return value is a
                                // vehicle count, not a letter count.
                                vehicleCount++;
                            }
                        }
                    }
                    else
                    {
                        CommentDto commentDto = _iCommentQueryService.getMcsCommentDto(PrismSuspensionSearchVo.commentNbr);
                        // On reprint, the stored comment is changed only when its text is blank
                        // and addressInfo has text; an existing text is never replaced.
                        if (commentDto != null && StringUtil.isBlank(commentDto.CommentTxt) && StringUtil.isNotBlank(PrismSuspensionSearchVo.addressInfo))
                        {
                            commentDto.CommentTxt = PrismSuspensionSearchVo.addressInfo != null ? PrismSuspensionSearchVo.addressInfo.Trim() : PrismSuspensionSearchVo.addressInfo;
                            commentDto.LastUpdTs = DateTime.Now;
                            commentDto.LastUpdUserid = irpSessionContext.UserId;
                            _iCommentCommandService.updateCommentDto(commentDto);
                        }
                        irpSessionContext.AccountNumber = PrismSuspensionSearchVo.AccountNo.Value;
                    }

                    GenerateReport oGenarateReportFile = _iUnityContainer.Resolve<GenerateReport>();
                    // The letter covers every row of the group, not the PND-filtered rows fetched
                    // above.
                    printFilePath = oGenarateReportFile.generateprismSuspension(dataGrp.ToList(), PrismSuspensionSearchVo, irpSessionContext.UserId);
                        // The target keeps the letter's file name inside the vehicle safety report
                        // folder; the file is copied there at the end of this iteration.
                        string urlVehSafetyReportPath = Constants.ReportFolderPath.IRP.VehicleSafetyReportPath + Path.GetFileName(printFilePath);
                        FleetDto objFleetDto = _fleetDao.fetchFleet(dataGrp.Key.AccountNo, dataGrp.Key.FleetNbr, dataGrp.Key.FltExpYear, dataGrp.Key.FltExpMonth);
                        // The fleet is looked up from the group key, and the email is sent only
                        // when that fleet has an address on file.
                        if (StringUtil.isNotBlank(urlVehSafetyReportPath) && StringUtil.isNotBlank(objFleetDto.EMailID))
                        {
                            List<string> attachmentList = new List<string>();
                            attachmentList.Add(printFilePath);
                            string notificationType = Constants.NotificationType.IRPVEHSAFTYNOTICE;
                            EmailVo emailVO = new EmailVo();
                            emailVO.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                            emailVO.Subject = Constants.IrpSettings.VehSafetyEmailSubject;
                            emailVO.LegalName = objFleetDto.AccountName;
                            emailVO.AccountNbr = objFleetDto.AccountNbr;
                            emailVO.FleetNo = objFleetDto.FleetNbr.ToString("000");
                            emailVO.FleetExpyr = objFleetDto.FltExpYear;
                            emailVO.FleetExpMonth = objFleetDto.FltExpMonth.ToString("00");
                            emailVO.USDOT = objFleetDto.UsdotNbr.ToString();
                            // Sends through the correspondence service with "ENT", the letter
                            // attached, and the fleet's identifiers formatted into emailVO: fleet
                            // number as three digits ("007") and month as two ("06").
                            AppErrors sendedEmailStatus = _iCorrespondenceCommandService.sendEmailForAllApp(irpSessionContext, "ENT", attachmentList, emailVO, objFleetDto.EMailID, notificationType, "Email");
                            if (Constants.AppUtil.extractErrors(sendedEmailStatus) == null)
                            {
                                response.Info.AppendLine("Email successfully sent to " + objFleetDto.EMailID);
                                // After a successful send, one correspondence row is logged per
                                // vehicle in the group: account, fleet, expiry year and month,
                                // SupNo, now, "VSUSP" and "M".
                                foreach (McsIrPrismSuspVehDto ip2 in dataGrp)
                                 {
                                Tuple<int, short, short, short, short, DateTime, string, Tuple<string>> corrReference = new Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>(ip2.AccountNo, ip2.FleetNbr, ip2.FltExpYear, ip2.FltExpMonth, ip2.SupNo, DateTime.Now, "VSUSP", new Tuple<string>("M"));
                                List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>> corrDetails = new List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>>();
                                    corrDetails.Add(corrReference);
                                     _iBatchMailingCommandService.LogToTable(irpSessionContext, corrDetails);
                                }
                            }
                            else
                            {
                                response.Info.AppendLine("Failed to send email to " + objFleetDto.EMailID);
                            }
                        }
                       
                        // Runs whether or not the email was sent. A group that was emailed and
                        // also batch-mailed therefore logs a second set of identical
                        // correspondence rows.
                        if (Constants.isBatchMailingAvailable == true && StringUtil.isNotBlank(printFilePath))
                        {
                            foreach (McsIrPrismSuspVehDto ip1 in dataGrp)
                             {
                                    Tuple<int, short, short, short, short, DateTime, string, Tuple<string>> corrReference = new Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>(ip1.AccountNo, ip1.FleetNbr, ip1.FltExpYear, ip1.FltExpMonth, ip1.SupNo, DateTime.Now, "VSUSP", new Tuple<string>("M"));
                                    List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>> corrDetails = new List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>>();
                                    corrDetails.Add(corrReference);
                                     _iBatchMailingCommandService.LogToTable(irpSessionContext, corrDetails);
                            }
                            // Both folders are named by today's date in MM-dd-yyyy, under the
                            // batch-mailing root, with the archive folder under "Archive".
                            string batchMailDirectory = Constants.UtilSettings.BatchMailingRootPath + DateTime.Now.ToString("MM-dd-yyyy") + "\\VehicleSafety\\";
                            string batchMailArchiveDirectory = Constants.UtilSettings.BatchMailingRootPath + "Archive\\" + DateTime.Now.ToString("MM-dd-yyyy") + "\\VehicleSafety\\";
                            if (!Directory.Exists(batchMailDirectory))
                            {
                                Directory.CreateDirectory(batchMailDirectory);
                            }
                            else
                            {
                                // Any files already in today's folder, including subfolders, are
                                // moved into the archive flat by file name. So after each group
                                // only the newest letter is left in the dated folder.
                                int numberofFiles = Directory.GetFiles(batchMailDirectory, "*", SearchOption.AllDirectories).Length;
                                if (numberofFiles > 0)
                                {
                                    if (!Directory.Exists(batchMailArchiveDirectory)) { Directory.CreateDirectory(batchMailArchiveDirectory); }
                                    string[] fileCopyList = Directory.GetFiles(batchMailDirectory, "*", SearchOption.AllDirectories);
                                    foreach (string FilePath in fileCopyList)
                                    {
                                        string filename = Path.GetFileName(FilePath);
                                        string sourceDir2 = (batchMailArchiveDirectory + filename);
                                        File.Move(FilePath, sourceDir2);
                                    }
                                }
                            }
                            string printFileName = Path.GetFileName(printFilePath);
                            string fileBatchMail = batchMailDirectory + printFileName;
                            // The letter is then copied, under its own file name, into the emptied
                            // batch-mail folder.
                            File.Copy(printFilePath, fileBatchMail);
                        }
                        // The report folder is created on first use, and the letter is copied in
                        // as well, apart from any email or batch mailing.
                        if (!StringUtil.isBlank(urlVehSafetyReportPath))
                        {
                            if (!Directory.Exists(Constants.ReportFolderPath.IRP.VehicleSafetyReportPath))
                            {
                                Directory.CreateDirectory(Constants.ReportFolderPath.IRP.VehicleSafetyReportPath);
                            }
                            File.Copy(printFilePath, urlVehSafetyReportPath);
                        }
                }

            }
            return vehicleCount;
        }

        /// <summary>
        /// Builds a new report row rather than changing the cached carrier entry. Account, fleet,
        /// expiry, VIN, TIN, USDOT and registration status come from the vehicle, and entity type,
        /// inspection level, its date, carrier status and interstate flag come from the carrier
        /// result.
        /// </summary>
        private CviewInqDto getCviewInquiryDtoForReport(PrismcensusvehicleDto prismCensusVehicleDto, CviewInqDto cviewInqDto)
        {
            CviewInqDto objCviewInqDto = new CviewInqDto();
            objCviewInqDto.AccountNbr = prismCensusVehicleDto.AccountNbr;
            objCviewInqDto.FlNbr = prismCensusVehicleDto.FleetNo;
            objCviewInqDto.FlExpCCYY = prismCensusVehicleDto.FleetExpCcYy;
            objCviewInqDto.FlExpMM = prismCensusVehicleDto.FleetExpMm;
            objCviewInqDto.VIN = prismCensusVehicleDto.Vin;
            objCviewInqDto.TIN = prismCensusVehicleDto.Tin;
            objCviewInqDto.USDOT = prismCensusVehicleDto.UsDotNo;
            objCviewInqDto.IRPCarrierStatus = prismCensusVehicleDto.RegStat;
            objCviewInqDto.entityType = cviewInqDto.entityType;
            objCviewInqDto.MCSIPLevel = cviewInqDto.MCSIPLevel;
            objCviewInqDto.MCSIPLevelDate = cviewInqDto.MCSIPLevelDate;
            objCviewInqDto.cviewCarrierStatus = cviewInqDto.cviewCarrierStatus;
            objCviewInqDto.carrierInterstate = cviewInqDto.carrierInterstate;
            return objCviewInqDto;
        }
        /// <summary>
        /// Report-only path: joins vehicle lists to carrier lists that CviewDao supplies already
        /// split into out-of-service and not out-of-service, writes the unsafe and safe reports,
        /// and makes no status changes. Unlike the main path, a failure here is rethrown after the
        /// response is filled.
        /// </summary>
        public BatchResponse executeVehicleSafetyCheck(SessionContext context, string textfilepath) {
            BatchResponse response = new BatchResponse();
            string databasedata = "";
            string urlVehSafetyReportPathUnsafe = "";
            string urlVehSafetyReportPathSafe = "";
            try
            {
                response.SuccessRecords = 0;
                response.TotalRecords = 0;
                response.Info.AppendLine("Entering IRPPrismCensusQueryService.executeVehicleSafetyCheck()");
                List<PrismcensusvehicleDto> PrismcensusvehicleDtowithoutCvieworprism = new List<PrismcensusvehicleDto>();
                var activevehicle = _vehicleDao.getAllActiveVehiclesForSafetyCheck();
                var notactivevehicle = _vehicleDao.getAllNotActiveVehiclesForSafetyCheck();
                // Returns early only when both lists are empty. If just one is empty, the run goes
                // on and its report is generated from an empty list.
                if(activevehicle.Length == 0 && notactivevehicle.Length == 0)
                {
                    response.SuccessFlag = true;
                    response.Info.Append("No Data found ...!");
                    return response;
                }
                // The first list feeds the unsafe join with active vehicles; the second feeds the
                // safe join with not-active vehicles.
                List<CviewInqDto> CviewVseCodevehica = _cviewDao.getOOSUsdotListFromCview();
                List<CviewInqDto> CviewVseCodevehicb = _cviewDao.getNOTOOSUsdotListFromCview();
                // Inner join on USDOT: a vehicle whose USDOT is not in the list is dropped, and a
                // USDOT listed twice yields two rows for each of its vehicles. TIN comes from the
                // carrier side and the carrier status from its mcmisStatus.
                var PrismcensusvehicleDtoForUnsafeReport = activevehicle
                            .Join(CviewVseCodevehica,
                            temp1 => temp1.UsDotNo,
                            temp2 => temp2.USDOT,
                            (temp1, temp2) => new CviewInqDto()
                            {
                                AccountNbr = temp1.AccountNbr,
                                FlNbr = temp1.FleetNo,
                                FlExpCCYY = temp1.FleetExpCcYy,
                                FlExpMM = temp1.FleetExpMm,
                                VIN = temp1.Vin,
                                TIN = temp2.TIN,
                                USDOT = temp2.USDOT,
                                entityType = temp2.entityType,
                                carrierInterstate = temp2.carrierInterstate,
                                MCSIPLevel = temp2.MCSIPLevel,
                                MCSIPLevelDate = temp2.MCSIPLevelDate,
                                cviewCarrierStatus = temp2.mcmisStatus,
                                IRPCarrierStatus = temp1.RegStat
                            });
                // Same join shape for not-active vehicles against the not-out-of-service list,
                // giving the rows for vehicles reported back as safe.
                var PrismcensusvehicleDtoForSafeReport = notactivevehicle
                           .Join(CviewVseCodevehicb,
                           temp1 => temp1.UsDotNo,
                            temp2 => temp2.USDOT,
                           (temp1, temp2) => new CviewInqDto()
                           {
                               AccountNbr = temp1.AccountNbr,
                               FlNbr = temp1.FleetNo,
                               FlExpCCYY = temp1.FleetExpCcYy,
                               FlExpMM = temp1.FleetExpMm,
                               VIN = temp1.Vin,
                               TIN = temp2.TIN,
                               USDOT = temp2.USDOT,
                               entityType = temp2.entityType,
                               carrierInterstate = temp2.carrierInterstate,
                               MCSIPLevel = temp2.MCSIPLevel,
                               MCSIPLevelDate = temp2.MCSIPLevelDate,
                               cviewCarrierStatus = temp2.mcmisStatus,
                               IRPCarrierStatus = temp1.RegStat
                           });

                GenerateReport oGenarateReportFile = _iUnityContainer.Resolve<GenerateReport>();
                // Both joins are deferred queries, so each ToList call here and below runs the
                // join again over the arrays.
                urlVehSafetyReportPathUnsafe = oGenarateReportFile.VehSafetyVehicleIdentifiedUnsafe(PrismcensusvehicleDtoForUnsafeReport.ToList(), context);
                urlVehSafetyReportPathSafe = oGenarateReportFile.VehSafetyVehicleBackAsSafe(PrismcensusvehicleDtoForSafeReport.ToList(), context);
                response.SuccessFlag = true;
                int finalreccount = 0;
                // Both counters get the same joined-row total, so every reported row counts as a
                // success.
                finalreccount = PrismcensusvehicleDtoForUnsafeReport.ToList().Count + PrismcensusvehicleDtoForSafeReport.ToList().Count;
                response.TotalRecords = finalreccount;
                response.SuccessRecords = finalreccount;
                response.Info.AppendLine("Total Number of vehicles Identified Unsafe: " + PrismcensusvehicleDtoForUnsafeReport.ToList().Count.ToString());
                response.Info.AppendLine("Total Number of vehicles Reported Back as Safe: " + PrismcensusvehicleDtoForSafeReport.ToList().Count.ToString());
                response.Info.AppendLine("Ending PrismCensusQueryService.executeVehicleSafetyCheck()");
            }
            catch(Exception exception)
            {
                response.SuccessFlag = false;
                response.TotalRecords = 0;
                response.SuccessRecords = 0;
                response.Info.AppendLine("Data while error:" + databasedata);
                response.Info.Append("Exception occured at IRPPrismCensusQueryService.executeVehicleSafetyCheck(): " + exception.Message);
                response.InsertException(exception);
                // The response filled in above is never returned on failure, because the wrapped
                // exception replaces the return.
                throw new Exception("Exception IRPPrismCensusQueryService.executeVehicleSafetyCheck():" + exception.Message, exception);
            }
            return response;
        }
        /// <summary>
        /// Writes a fixed-width text report of vehicles tied to out-of-service carriers into a new
        /// timestamped file under textfilepath, enriching each row with unit number and body style.
        /// A failure on one row is logged and skipped; any other failure is rethrown.
        /// </summary>
        public void GenrateReportFile(List<PrismcensusvehicleDto> PrismcensusvehicleDto, string textfilepath, BatchResponse response)
        {
            StreamWriter sw = null;
            try
            {
                // First title line of the report, centered like the lines after it.
                string format = "EXAMPLE STATE AGENCY";
                if (!Directory.Exists(textfilepath))
                {
                    Directory.CreateDirectory(textfilepath);
                }
                // The name is appended straight onto textfilepath, so the folder path must end
                // with a separator. The time part includes hundredths of a second, which keeps
                // names from two runs in the same second apart.
                string getDateTime = "VehicleSafety_" + DateTime.Now.ToString("MM-dd-yyyy HH-mm-ss-ff") + Constants.CredentialFileSuffix.TEXT;
                textfilepath = textfilepath + getDateTime;
                // The full path is handed back through the response parameters for the caller.
                response.AddPara("VehicleSafetyCheckFilePathWithExtension", textfilepath);
                response.Info.AppendLine("Path of Text file: " + textfilepath);
                FileInfo f = new FileInfo(textfilepath);
                // A file with the same name is deleted first, so CreateText starts from empty.
                if (System.IO.File.Exists(textfilepath))
                {
                    f.Delete();
                }

                sw = f.CreateText();
                // The title lines are centered in 115 columns. The column header below is padded
                // to widths 13, 11, 29, 19, 11, 12, 11, 13 and 20, which each data row repeats.
                sw.WriteLine(StringUtil.center(format, 115));
                sw.WriteLine(StringUtil.center("MOTOR CARRIER SERVICES", 115));
                sw.WriteLine(StringUtil.center("VEHICLES ASSIGNED TO OOS CARRIER", 115));
                sw.WriteLine(StringUtil.center("RUN DATE : " + StringUtil.DateTimeToString(DateTime.Now), 115));
                sw.WriteLine();
                sw.WriteLine(StringUtil.rightPad("ACCOUNT NO.", 13) + StringUtil.rightPad("FLEET NO.", 11) + StringUtil.rightPad("FLEET EXPIRATION MONTH/YEAR", 29) + StringUtil.rightPad("VIN", 19) + StringUtil.rightPad("UNIT NO.", 11) + StringUtil.rightPad("BODY STYLE", 12) + StringUtil.rightPad("USDOT NO.", 11) + StringUtil.rightPad("STATUS CODE", 13) + StringUtil.rightPad("USDOT STATUS", 20));
                sw.WriteLine();
                var databasedata = "";
                foreach (var outItems in PrismcensusvehicleDto)
                {
                    try
                    { 
                       databasedata = SerializationUtil.InvokeMethods(outItems);
                        var motorCarierStatusCode = string.Empty;
                        var unitNo = string.Empty;
                        var bodyStyp = string.Empty;
                        var carrierType = string.Empty;
                        // The fleet vehicle row leads to the registrant, for the unit number, and
                        // to the vehicle, for the body style. A missing lookup leaves that column
                        // blank and is noted in response.Info.
                        var fleetVehicleDetails = _fleetVehicleDao.fetchFleetVehicleDetails(outItems.AccountNbr, outItems.FleetNo, outItems.FleetExpCcYy, outItems.FleetExpMm, outItems.Vin);
                        if (fleetVehicleDetails != null)
                        {
                            var getUnitNo = _registrantDao.fetchRegistrantDetails(fleetVehicleDetails.getRegId());
                            if (getUnitNo != null)
                            {
                                unitNo = getUnitNo.getUnitNo();
                            }
                            else
                            {
                                response.Info.AppendLine("Could not find RegistrantDto for RegId: " + fleetVehicleDetails.getRegId().ToString());
                            }
                            var getBodyStyp = _vehicleDao.getAllVehicleDetails(fleetVehicleDetails.getVehId());
                            if (getBodyStyp != null)
                            {
                                bodyStyp = getBodyStyp.getBodyStyleInd();
                            }
                            else
                            {
                                response.Info.AppendLine("Could not find VehicleDto for VehId: " + fleetVehicleDetails.getVehId().ToString());
                            }
                        }
                        // A null McsIpLevel prints as blank.
                        motorCarierStatusCode = outItems.McsIpLevel != null ? outItems.McsIpLevel : "";
                        if (outItems.CarriarType != null)
                        {
                            if (StringUtil.equals(outItems.CarriarType, "R"))
                                carrierType = "REGISTRANT ONLY";
                            else if (StringUtil.equals(outItems.CarriarType, "S"))
                                carrierType = "SHIPPER";
                            else if (StringUtil.equals(outItems.CarriarType, "I"))
                                carrierType = "INACTIVE";
                            else if (StringUtil.equals(outItems.CarriarType, "C"))
                                carrierType = "INTRASTATE";
                        }
                        // Fleet numbers print as three digits (7 becomes "007"), the expiry as
                        // two-digit month, slash and year, and USDOT is zero-padded to nine digits
                        // (12345 becomes "000012345") before padding to 11.
                        var OutputData = StringUtil.rightPad(outItems.AccountNbr.ToString(), 13) + StringUtil.rightPad(outItems.FleetNo.ToString("000"), 11) + StringUtil.rightPad(outItems.FleetExpMm.ToString("00") + "/" + outItems.FleetExpCcYy.ToString(), 29) + StringUtil.rightPad(outItems.Vin.ToString().Trim(), 19) + StringUtil.rightPad(unitNo.Trim(), 11) + StringUtil.rightPad(bodyStyp, 12) + StringUtil.rightPad(StringUtil.leftPad(outItems.UsDotNo.ToString(), 9, '0'), 11) + StringUtil.rightPad(motorCarierStatusCode, 13) + StringUtil.rightPad(carrierType, 20);
                        sw.WriteLine(OutputData);
                    }
                    catch (Exception exception)
                    {
                        // Catching per row lets one bad vehicle be logged with its serialized data
                        // while the rest are still written.
                        response.Info.AppendLine("Exception while fetching IRPPrismCensusQueryService.GenrateReportFile() from database.[ " + databasedata + " ]" + exception.Message);
                        logger.fatal("Exception while fetching IRPPrismCensusQueryService.GenrateReportFile() from database." + exception.Message, exception);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure outside the row loop, such as creating the folder or file, is logged
                // and rethrown wrapped.
                logger.fatal("Exception while fetching IRPPrismCensusQueryService.GenrateReportFile() from database.", exception);
                throw new Exception("Exception while fetching IRPPrismCensusQueryService.GenrateReportFile() from database."+ exception.Message, exception);
            }
            finally
            {
                // Closes the writer on every path, including after a rethrow. The null check
                // covers failures before the file was opened.
                sw?.Close();  
            }
        }
        /// <summary>
        /// Suspends (isForSuspension = true) or reactivates the vehicles behind each given row,
        /// then suspends, locks, reactivates or unlocks their accounts, and lists what changed in
        /// response.Info. The last three int parameters are only start values for local counters;
        /// the listed-row count is returned through response.TotalRecords. Exceptions are rethrown
        /// wrapped.
        /// </summary>
        public BatchResponse UpdateAccountAndVehicleStatus(SessionContext context, string textfilepath, List<CviewInqDto> objCviewInqDto, bool isForSuspension, BatchResponse response, int safeTotalRecord, int unsafeTotalRecords, int Totalcount)
        {
            var msg = string.Empty;
            try
            {
                List<CviewInqDto> objCviewInqDtoForSuspendedVIN = new List<CviewInqDto>();
                List<CviewInqDto> objCviewInqDtoForUnlockedAccount = new List<CviewInqDto>();
                List<CviewInqDto> objCviewInqDtoForSafeVIN = new List<CviewInqDto>();
                List<CviewInqDto> objCviewInqDtoForLockedAccount = new List<CviewInqDto>();
                // One AppErrors instance is passed to every vehicle update of the run and checked
                // before each account step, so errors recorded for one row also count when later
                // rows are checked.
                AppErrors apperrors = new AppErrors();
                string veh_id = string.Empty;
                if (isForSuspension)
                {
                    // Accounts to suspend, one entry per account with the inspection level of the
                    // row that first added it; acclistToLock holds accounts that will only be
                    // locked.
                    List<Tuple<int, string>> acclistToSuspend = new List<Tuple<int, string>>();
                    List<int> acclistToLock = new List<int>();
                    if (objCviewInqDto != null && objCviewInqDto.Count > 0)
                    {
                        Totalcount = Totalcount + objCviewInqDto.Count();
                        if (objCviewInqDto.Count() == 0)
                        {
                            response.SuccessFlag = true;
                            response.Info.Append("No Data found ...!");
                            return response;
                        }
                        foreach (CviewInqDto item in objCviewInqDto)
                        {
                            // Uses the vehicle's latest supplement to find the registrant whose
                            // status and USDOT drive the rest of the step.
                            VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(item.AccountNbr, item.FlNbr, item.FlExpCCYY, item.FlExpMM, item.VIN);
                            if (vehicleSupplementDto != null)
                            {
                                RegistrantDto registrantDtoForCurrentVehicleSupplement = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);
                                // Skips vehicles whose registrant is already suspended, so running
                                // the batch again does not suspend them twice.
                                if (!StringUtil.equalsIgnoreCase(registrantDtoForCurrentVehicleSupplement.RegStsCd, Constants.VehicleStatus.SUSPENDED))
                                {
                                    // The current year and month are used as the registration
                                    // period to fetch the account's active fleet vehicles.
                                    short finyear = StringUtil.ConvertToShort(DateTime.Now.Year.ToString());
                                    short finmonth = StringUtil.ConvertToShort(DateTime.Now.Month.ToString());
                                    AccountDto accountDto = _accountDao.fetchAccount(item.AccountNbr);
                                    EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                                    FleetVehicleDto[] fleetVehicleDto = _iVehicleQueryService.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount(item.AccountNbr, finyear, finmonth);
                                    if (fleetVehicleDto.Length != 0)
                                    {
                                        foreach (FleetVehicleDto fleetVehicleData in fleetVehicleDto)
                                        {

                                            CviewInqDto objCviewInqDto1 = new CviewInqDto();
                                            RegistrantDto registrantDtoForCurrentAccount = _registrantDao.fetchRegistrantDetails(fleetVehicleData.RegId);
                                            // Acts only on vehicles registered under the same
                                            // USDOT as the flagged vehicle; other carriers'
                                            // vehicles in the account are left alone.
                                            if (registrantDtoForCurrentAccount.UsdotNo == registrantDtoForCurrentVehicleSupplement.UsdotNo)
                                            {
                                                VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(registrantDtoForCurrentAccount.VehicleID);
                                                objCviewInqDto1.AccountNbr = fleetVehicleData.AccountNo;
                                                objCviewInqDto1.FlNbr = fleetVehicleData.FltNbr;
                                                objCviewInqDto1.FlExpCCYY = fleetVehicleData.FltExpCcYy;
                                                objCviewInqDto1.FlExpMM = fleetVehicleData.FltExpMm;
                                                objCviewInqDto1.USDOT = item.USDOT;
                                                objCviewInqDto1.VIN = vehicleDto.VIN;
                                                // At vehicle-level suspension only the flagged
                                                // vehicle itself, matched by VehID, is suspended.
                                                // Any other level suspends every vehicle of that
                                                // USDOT in the account.
                                                if (StringUtil.equalsIgnoreCase(item.MCSIPLevel, Constants.VehicleSuspension.VehicleLevelSuspension))
                                                {
                                                    if (vehicleSupplementDto.VehID == registrantDtoForCurrentAccount.VehicleID)
                                                    {
                                                        _iVehicleCommandService.suspendRevokeVehicle(context, registrantDtoForCurrentAccount, vehicleDto, entClientDto, fleetVehicleData.SeqNo, item.MCSIPLevel, Constants.VehicleStatus.SUSPENDED, "SUSP", ref msg, apperrors, item.MCSIPLevel);
                                                        objCviewInqDtoForSuspendedVIN.Add(objCviewInqDto1);
                                                    }

                                                }
                                                else
                                                {
                                                    _iVehicleCommandService.suspendRevokeVehicle(context, registrantDtoForCurrentAccount, vehicleDto, entClientDto, fleetVehicleData.SeqNo, item.MCSIPLevel, Constants.VehicleStatus.SUSPENDED, "SUSP", ref msg, apperrors, item.MCSIPLevel);
                                                  
                                                    objCviewInqDtoForSuspendedVIN.Add(objCviewInqDto1);
                                                }
                                            }
                                        }
                                        // Account action happens only when no errors have been
                                        // collected and the account is not already suspended as
                                        // out of service. It runs only when the account had active
                                        // vehicles this period.
                                        if (Constants.AppUtil.extractErrors(apperrors) == null && !StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, Constants.AccountStatus.AccountSuspendedOOS))
                                        {
                                            // If the account's own client has this USDOT, the
                                            // whole account is suspended; otherwise the account
                                            // only holds a vehicle of another carrier and is
                                            // locked.
                                            if (entClientDto.usdotNo == registrantDtoForCurrentVehicleSupplement.UsdotNo)
                                            {
                                                // Keeps one entry per account; the first row's
                                                // inspection level is the one saved on the account.
                                                if (!acclistToSuspend.Any(a => a.Item1 == accountDto.AccountNbr))
                                                {
                                                    acclistToSuspend.Add(Tuple.Create(accountDto.AccountNbr,item.MCSIPLevel));
                                                    objCviewInqDtoForUnlockedAccount.Add(item);
                                                }
                                            }
                                            else 
                                            {
                                                if (!acclistToLock.Contains(accountDto.AccountNbr))
                                                {
                                                    acclistToLock.Add(accountDto.AccountNbr);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                response.Info.AppendLine("No vehicle Supplement record found for account" + item.AccountNbr.ToString() + " VIN-" + item.VIN);
                            }
                        }
                        foreach (var item1 in acclistToSuspend)
                        {
                            // Suspends each listed account, writing its inspection level and an
                            // out-of-service comment.
                            updateAccountForVehicleSafety(context, item1.Item1, item1.Item2, false, true, false, false);
                        }
                        foreach (var AccountToLock in acclistToLock)
                        {
                            // Suspension wins: an account in both lists is suspended and not also
                            // locked.
                            if (!acclistToSuspend.Any(a => a.Item1 == AccountToLock))
                            {
                                updateAccountForVehicleSafety(context, AccountToLock, null, true, false, false, false);
                            }
                        }
                        // Each section prints a 120-character rule, a centered title, column
                        // headers and one line per row.
                        if (objCviewInqDtoForSuspendedVIN.Count > 0)
                        {
                            StringBuilder hifenBuilder = new StringBuilder();
                            int lines = 120;
                            response.Info.AppendLine();
                            string hifen = hifenBuilder.Append('-', lines).ToString();
                            response.Info.AppendLine(hifen);
                            response.Info.AppendLine(StringUtil.center("For Following Vehicles Updated to Suspend:", 120));
                            response.Info.AppendLine(hifen);
                            response.Info.AppendLine(StringUtil.rightPad("ACCOUNT NO.", 13) + StringUtil.center("FLEET NO.", 13) + StringUtil.center("FL REG YEAR", 14) + StringUtil.center("FL REG MONTH", 14) + StringUtil.center("USDOT", 15) + StringUtil.center("VIN ID", 16));
                            response.Info.AppendLine(StringUtil.rightPad("___________", 13) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("___________", 14) + StringUtil.center("___________", 15) + StringUtil.center("_________________", 16));
                            for (int i = 0; objCviewInqDtoForSuspendedVIN != null && i < objCviewInqDtoForSuspendedVIN.Count(); i++)
                            {
                                var outputText1 = StringUtil.rightPad(objCviewInqDtoForSuspendedVIN[i].AccountNbr.ToString(), 13) + StringUtil.center(objCviewInqDtoForSuspendedVIN[i].FlNbr.ToString(), 14) + StringUtil.center(objCviewInqDtoForSuspendedVIN[i].FlExpCCYY.ToString(), 14) + StringUtil.center(objCviewInqDtoForSuspendedVIN[i].FlExpMM.ToString(), 14) + StringUtil.center(objCviewInqDtoForSuspendedVIN[i].USDOT.ToString(), 15) + StringUtil.center(objCviewInqDtoForSuspendedVIN[i].VIN.ToString(), 17);
                                response.Info.AppendLine(outputText1);
                                // Every listed line adds one, across both sections. For example, 3
                                // vehicle lines plus 1 account line give 4.
                                unsafeTotalRecords++;
                            }
                        }
                        if (objCviewInqDtoForUnlockedAccount.Count > 0)
                        {
                            StringBuilder hifenBuilder = new StringBuilder();
                            int lines = 120;
                            response.Info.AppendLine();
                            string hifen = hifenBuilder.Append('-', lines).ToString();
                            response.Info.AppendLine(hifen);
                            response.Info.AppendLine(StringUtil.center("For Following Vehicle's Account Updated to Suspend:", 120));
                            response.Info.AppendLine(hifen);
                            response.Info.AppendLine(StringUtil.rightPad("ACCOUNT NO.", 13) + StringUtil.center("FLEET NO.", 13) + StringUtil.center("FL REG YEAR", 14) + StringUtil.center("FL REG MONTH", 14) + StringUtil.center("USDOT", 15) + StringUtil.center("VIN ID", 16));
                            response.Info.AppendLine(StringUtil.rightPad("___________", 13) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("___________", 14) + StringUtil.center("___________", 15) + StringUtil.center("_________________", 16));

                            for (int i = 0; objCviewInqDtoForUnlockedAccount != null && i < objCviewInqDtoForUnlockedAccount.Count(); i++)
                            {
                                var outputText1 = StringUtil.rightPad(objCviewInqDtoForUnlockedAccount[i].AccountNbr.ToString(), 13) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].FlNbr.ToString(), 14) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].FlExpCCYY.ToString(), 14) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].FlExpMM.ToString(), 14) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].USDOT.ToString(), 15) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].VIN.ToString(), 17);
                                response.Info.AppendLine(outputText1);
                                unsafeTotalRecords++;
                            }

                        }
                    }
                    // The caller reads this back as its unsafe total.
                    response.TotalRecords = unsafeTotalRecords;
                    response.Info.AppendLine("Process completed.");
                }
                else
                {
                    // Accounts to reactivate, with their inspection level, and accounts to unlock.
                    List<Tuple<int, string>> acclistToSafe = new List<Tuple<int, string>>();
                    List<int> acclistToUnlock = new List<int>();
                    response.Info.AppendLine("Processing Suspended Vehicles...");
                    if (objCviewInqDto != null && objCviewInqDto.Count > 0)
                    {
                        Totalcount = Totalcount + objCviewInqDto.Count();
                        if (objCviewInqDto.Count() == 0)
                        {
                            response.SuccessFlag = true;
                            response.Info.Append("No Data found ...!");
                            return response;
                        }
                        foreach (CviewInqDto item in objCviewInqDto)
                        {
                            VehicleSupplementDto fetchVehicleSupplement = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(item.AccountNbr, item.FlNbr, item.FlExpCCYY, item.FlExpMM, item.VIN);
                            // A vehicle with no supplement record is noted and skipped, as in the
                            // suspension branch.
                            if (fetchVehicleSupplement == null)
                            {
                                response.Info.AppendLine("No vehicle Supplement record found for account" + item.AccountNbr.ToString() + " VIN-" + item.VIN);
                                continue;
                            }
                            RegistrantDto registrantForFetchVehicleSupplement = _registrantDao.fetchRegistrantDetails(fetchVehicleSupplement.RegId);
                            // Skips vehicles whose registrant is already active.
                            if (!StringUtil.equalsIgnoreCase(registrantForFetchVehicleSupplement.RegStsCd, Constants.VehicleStatus.ACTIVE))
                            {
                                short finyear = StringUtil.ConvertToShort(DateTime.Now.Year.ToString());
                                short finmonth = StringUtil.ConvertToShort(DateTime.Now.Month.ToString());
                                AccountDto accountDto = _accountDao.fetchAccount(item.AccountNbr);
                                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                                FleetVehicleDto[] getFleetVehicles = _iVehicleQueryService.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount(item.AccountNbr, finyear, finmonth);
                                if (getFleetVehicles.Length != 0)
                                {
                                    foreach (FleetVehicleDto getFleetVehicle in getFleetVehicles)
                                    {
                                        // Here the registrant comes through the vehicle query
                                        // service, where the suspension branch uses RegistrantDao.
                                        RegistrantDto oRegistrantDto = _iVehicleQueryService.fetchRegistrantDetails(getFleetVehicle.RegId);
                                        CviewInqDto CviewInqDto1 = new CviewInqDto();
                                        if (oRegistrantDto.UsdotNo == registrantForFetchVehicleSupplement.UsdotNo)
                                        {
                                            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(oRegistrantDto.VehicleID);
                                            CviewInqDto1.AccountNbr = getFleetVehicle.AccountNo;
                                            CviewInqDto1.FlNbr = getFleetVehicle.FltNbr;
                                            CviewInqDto1.FlExpCCYY = getFleetVehicle.FltExpCcYy;
                                            CviewInqDto1.FlExpMM = getFleetVehicle.FltExpMm;
                                            CviewInqDto1.USDOT = item.USDOT;
                                            CviewInqDto1.VIN = vehicleDto.VIN;

                                            if (StringUtil.equalsIgnoreCase(item.MCSIPLevel, Constants.VehicleSuspension.VehicleLevelSuspension))
                                            {
                                                if (fetchVehicleSupplement.VehID == oRegistrantDto.VehicleID)
                                                {
                                                    // Same call as in suspension, but with the ACTIVE
                                                    // status, which puts the vehicle back in service.
                                                    _iVehicleCommandService.suspendRevokeVehicle(context, oRegistrantDto, vehicleDto, entClientDto, getFleetVehicle.SeqNo, item.MCSIPLevel, Constants.VehicleStatus.ACTIVE, "SUSP", ref msg, apperrors, item.MCSIPLevel);
                                                    objCviewInqDtoForSafeVIN.Add(CviewInqDto1);
                                                }

                                            }
                                            else
                                            {
                                                _iVehicleCommandService.suspendRevokeVehicle(context, oRegistrantDto, vehicleDto, entClientDto, getFleetVehicle.SeqNo, item.MCSIPLevel, Constants.VehicleStatus.ACTIVE, "SUSP", ref msg, apperrors, item.MCSIPLevel);
                                               
                                                objCviewInqDtoForSafeVIN.Add(CviewInqDto1);
                                            }
                                        }
                                    }
                                    // Account changes are skipped at vehicle-level suspension,
                                    // since only single vehicles were affected, and skipped if any
                                    // errors have been collected.
                                    if (Constants.AppUtil.extractErrors(apperrors) == null && !StringUtil.equalsIgnoreCase(item.MCSIPLevel, Constants.VehicleSuspension.VehicleLevelSuspension))
                                    {
                                        // Reactivated only when the account's own client has this
                                        // USDOT and the account is currently suspended as out of
                                        // service.
                                        if (entClientDto.usdotNo == registrantForFetchVehicleSupplement.UsdotNo && StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, Constants.AccountStatus.AccountSuspendedOOS))
                                        {
                                            if (!acclistToSafe.Any(a => a.Item1 == accountDto.AccountNbr))
                                            {
                                                acclistToSafe.Add(Tuple.Create(accountDto.AccountNbr, item.MCSIPLevel));
                                                objCviewInqDtoForUnlockedAccount.Add(item);
                                            }
                                        }
                                        else if (entClientDto.usdotNo != registrantForFetchVehicleSupplement.UsdotNo && StringUtil.equalsIgnoreCase(accountDto.AcLockF, "Y"))
                                        {
                                            if (!acclistToUnlock.Contains(accountDto.AccountNbr))
                                            {
                                                // A locked account of another carrier is unlocked
                                                // only when it has no vehicle still suspended.
                                                int unlockresult = _vehicleSupplementDao.getVehicleCountByRegStatus(accountDto.AccountNbr, Constants.VehicleStatus.SUSPENDED);
                                                if (unlockresult == 0)
                                                {
                                                    acclistToUnlock.Add(accountDto.AccountNbr);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        foreach (var item1 in acclistToSafe)
                        {
                            // Sets each account back to ACTIVE with its inspection level and a
                            // back-in-service comment.
                            updateAccountForVehicleSafety(context, item1.Item1, item1.Item2, false, false, true, false);
                        }
                        foreach (var item2 in acclistToUnlock)
                            updateAccountForVehicleSafety(context, item2, null, false, false, false, true);
                        if (objCviewInqDtoForSafeVIN.Count > 0)
                        {
                            StringBuilder hifenBuilder = new StringBuilder();
                            int lines = 120;
                            response.Info.AppendLine();
                            string hifen = hifenBuilder.Append('-', lines).ToString();
                            response.Info.AppendLine(hifen);
                            response.Info.AppendLine(StringUtil.center("For Following Vehicles Updated to Safe:", 120));
                            response.Info.AppendLine(hifen);
                            response.Info.AppendLine(StringUtil.rightPad("ACCOUNT NO.", 13) + StringUtil.center("FLEET NO.", 13) + StringUtil.center("FL REG YEAR", 14) + StringUtil.center("FL REG MONTH", 14) + StringUtil.center("USDOT", 15) + StringUtil.center("VIN ID", 16));
                            response.Info.AppendLine(StringUtil.rightPad("___________", 13) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("___________", 14) + StringUtil.center("___________", 15) + StringUtil.center("_________________", 16));
                            for (int i = 0; objCviewInqDtoForSafeVIN != null && i < objCviewInqDtoForSafeVIN.Count(); i++)
                            {
                                var outputText1 = StringUtil.rightPad(objCviewInqDtoForSafeVIN[i].AccountNbr.ToString(), 13) + StringUtil.center(objCviewInqDtoForSafeVIN[i].FlNbr.ToString(), 14) + StringUtil.center(objCviewInqDtoForSafeVIN[i].FlExpCCYY.ToString(), 14) + StringUtil.center(objCviewInqDtoForSafeVIN[i].FlExpMM.ToString(), 14) + StringUtil.center(objCviewInqDtoForSafeVIN[i].USDOT.ToString(), 15) + StringUtil.center(objCviewInqDtoForSafeVIN[i].VIN.ToString(), 17);
                                response.Info.AppendLine(outputText1);
                                // As in suspension, each listed line adds one to the count that
                                // the caller reads back as its safe total.
                                safeTotalRecord++;
                            }
                        }
                        if (objCviewInqDtoForUnlockedAccount.Count > 0)
                        {
                            StringBuilder hifenBuilder = new StringBuilder();
                            int lines = 120;
                            response.Info.AppendLine();
                            string hifen = hifenBuilder.Append('-', lines).ToString();
                            response.Info.AppendLine(hifen);
                            response.Info.AppendLine(StringUtil.center("For Following Vehicle's Account Updated to Safe:", 120));
                            response.Info.AppendLine(hifen);
                            response.Info.AppendLine(StringUtil.rightPad("ACCOUNT NO.", 13) + StringUtil.center("FLEET NO.", 13) + StringUtil.center("FL REG YEAR", 14) + StringUtil.center("FL REG MONTH", 14) + StringUtil.center("USDOT", 15) + StringUtil.center("VIN ID", 16));
                            response.Info.AppendLine(StringUtil.rightPad("___________", 13) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("___________", 14) + StringUtil.center("___________", 15) + StringUtil.center("_________________", 16));

                            for (int i = 0; objCviewInqDtoForUnlockedAccount != null && i < objCviewInqDtoForUnlockedAccount.Count(); i++)
                            {
                                var outputText1 = StringUtil.rightPad(objCviewInqDtoForUnlockedAccount[i].AccountNbr.ToString(), 13) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].FlNbr.ToString(), 14) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].FlExpCCYY.ToString(), 14) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].FlExpMM.ToString(), 14) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].USDOT.ToString(), 15) + StringUtil.center(objCviewInqDtoForUnlockedAccount[i].VIN.ToString(), 17);
                                response.Info.AppendLine(outputText1);
                                safeTotalRecord++;
                            }

                        }
                    }
                    // Becomes the count the caller reads as safeTotalRecord.
                    response.TotalRecords = safeTotalRecord;
                    response.Info.AppendLine("Process completed.");
                }
            }
            catch(Exception exception)
            {
                // Marks the response as failed, then rethrows, so the caller's own catch decides
                // what is returned.
                response.SuccessFlag = false;
                response.Info.Append("Exception occured at IRPPrismCensusQueryService.UpdateAccountAndVehicleStatus(): " + exception.Message);
                response.InsertException(exception);
                throw new Exception("Exception IRPPrismCensusQueryService.UpdateAccountAndVehicleStatus():" + exception.Message, exception);
            }
            return response;
        }

        /// <summary>
        /// Applies one account change and saves it together with a new account comment. The flags
        /// are checked in the order suspend, lock, activate, unlock, and only the first true one is
        /// applied. If all are false, only the audit fields are updated and the comment text is
        /// empty.
        /// </summary>
        private void updateAccountForVehicleSafety(SessionContext context, int accountNbr, string mcsipLevel, bool isToLock, bool isToSuspnded, bool isToActive, bool isToUnlock)
        {
            AccountDto accountDtoForPrismCensus = _iAccountQueryService.getAccount(accountNbr);
            // The workstation, office, user and timestamp are set on every call, whichever flag
            // applies.
            accountDtoForPrismCensus.WorkStationId = context.WorkstationId;
            if (isToSuspnded)
            {
                accountDtoForPrismCensus.AcStatusInd = Constants.AccountStatus.AccountSuspendedOOS;
                accountDtoForPrismCensus.AcStatEffDt = DateTime.Now;
                // The inspection level is stored on the account both when it is suspended and when
                // it is reactivated.
                accountDtoForPrismCensus.MCSIP_LEVEL = mcsipLevel;
            }
            else if (isToLock)
            {
                accountDtoForPrismCensus.AcLockF = "Y";
            }
            else if (isToActive)
            {
                // Reactivation uses the fleet status code for ACTIVE.
                accountDtoForPrismCensus.AcStatusInd = Constants.FleetStatusCodes.ACTIVE;
                accountDtoForPrismCensus.AcStatEffDt = DateTime.Now;
                accountDtoForPrismCensus.MCSIP_LEVEL = mcsipLevel;
            }
            else if (isToUnlock)
            {
                accountDtoForPrismCensus.AcLockF = "N";
            }
            accountDtoForPrismCensus.LastUpdTs = DateTime.Now;
            accountDtoForPrismCensus.OfficeId = context.OfficeId;
            accountDtoForPrismCensus.LastUpdUserId = context.UserId;
            string carrierCommentTxt = "";
            // Suspending and locking share the out-of-service text; activating and unlocking share
            // the back-in-service text.
            if (isToSuspnded || isToLock)
            {
                carrierCommentTxt = "VEHICLES IDENTIFIED OUT OF SERVICE";
            } else if (isToActive || isToUnlock)
            {
                carrierCommentTxt = "VEHICLES REPORTED BACK IN SERVICE";
            }
            // Loads the account's existing ACT comments so the update receives them together with
            // the new one.
            List<CommentDtoVO> commentDtoVOLst = _iCommentQueryService.getCommentDtosForIRP(-1, accountNbr, -1, -1, -1, -1, -1, "ACT", string.Empty, -1); ;
            // Changes the shared session context, so the account number stays set for later calls
            // that use the same context.
            context.AccountNumber = accountDtoForPrismCensus.AccountNbr;
            // CommentNbr -1 marks the appended entry as the new comment, as with the PRISMSUSP
            // comment built in GeneratePrismLetter.
            commentDtoVOLst.Add(new CommentDtoVO() { ApplicationType = "IRP", CommentTxt = carrierCommentTxt, CommentType = "ACT", DelAllowed = "Y", AccessLevel = string.Empty, CommentNbr = -1, LastUpdTs = DateTime.Now, LastUpdUserid = context.UserId });
            // Saves the changed account and the full comment list in one update call.
            _iAccountCommandService.updateAccount(accountDtoForPrismCensus, context.WorkstationId, context, commentDtoVOLst, null, null, null);
        }
    }
}
