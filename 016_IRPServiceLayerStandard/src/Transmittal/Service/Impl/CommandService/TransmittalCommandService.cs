/*
 * Builds the transmittal recap tables for a reporting date range, then produces the transmittal
 * PDFs and a text file of records to be remitted from those tables. initialiseTransmittal empties
 * the four recap tables and refills them in three passes: ordinary supplements, audit records
 * handed to the audit scheduling service, and error-correction supplements. The supplement and
 * error-correction passes write header, mileage, detail and vehicle rows for each base
 * jurisdiction. The instance fields juris and totMileage carry the current base jurisdiction and a
 * running mileage total between the loops and the conversion helpers, so each helper call depends
 * on juris being set just before it and on totMileage being reset after each detail row.
 * generateReport reads the filled tables back, runs every report per jurisdiction and merges the
 * per-jurisdiction PDFs into one file per report type, while progress and timings go to both the
 * BatchLogger and the batch process detail records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Dao = IRPDataLayer.Standard.Dao;
using ErrorCorrectionDao = IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using IRPServiceLayer.Standard.Transmittal.Util;
using IRPServiceLayer.Standard.Transmittal.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using GenDataService = GenDataLayer.Standard.Dao;
using GenService = GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using System.Linq;
using IRPDataLayer.Standard.dao;

namespace IRPServiceLayer.Standard.Transmittal.Service.Impl.CommandService
{
    /// <summary>
    /// Every write goes straight through a DAO call. Nothing here opens a transaction or undoes
    /// earlier writes, so a failure part way through a pass leaves the rows already written in the
    /// recap tables until the next initialiseTransmittal clears them.
    /// </summary>
    public class TransmittalCommandService : Transmittal.Service.ICommand.ITransmittalCommandService
    {
        /// <summary>
        /// DAOs over the live registration data: account, fleet, registrant, vehicle, fees and
        /// weight groups. The ordinary supplement pass reads them, and the constructor replaces
        /// each default value.
        /// </summary>
        private readonly Dao.AccountDao _accountDao = default;
        private readonly Dao.FleetDao _fleetDao = default;
        private readonly Dao.RegistrantDao _registrantDao = default;
        private readonly Dao.TransmittalDao _transmittalDao = default;
        private readonly Dao.VehicleDao _vehicleDao = default;
        private readonly Dao.VehicleFeeDao _vehicleFeeDao = default;
        private readonly Dao.WeightGroupDao _weightGroupDao = default;
        private readonly Dao.WeightGroupSelectionDao _weightGroupSelectionDao = default;
        private readonly Dao.VehicleSupplementDao _vehicleSupplementDao = default;
        /// <summary>
        /// DAOs over the error-correction copies of the same data, keyed in addition by a
        /// correction UID. The audit and error-correction paths read these first and fall back to
        /// the live DAOs when a correction row is missing.
        /// </summary>
        private readonly ErrorCorrectionDao.CorrectionDao _correctionDao = default;
        private readonly ErrorCorrectionDao.CorrectionFleetDao _correctionFleetDao = default;
        private readonly ErrorCorrectionDao.CorrectionMileageDao _correctionMileageDao = default;
        private readonly ErrorCorrectionDao.CorrectionOriginalMileageDao _correctionOriginalMileageDao = default;
        private readonly ErrorCorrectionDao.CorrectionRegistrantDao _correctionRegistrantDao = default;
        private readonly ErrorCorrectionDao.CorrectionVehicleDao _correctionVehicleDao = default;
        private readonly ErrorCorrectionDao.CorrectionVehicleFeeDao _correctionVehicleFeeDao = default;
        private readonly ErrorCorrectionDao.CorrectionVehicleSupplementDao _correctionVehicleSupplementDao = default;
        private readonly ErrorCorrectionDao.CorrectionWeightDao _correctionWeightDao = default;
        private readonly ErrorCorrectionDao.CorrectionWeightGroupDao _correctionWeightGroupDao = default;
        private readonly ErrorCorrectionDao.McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao = default;
		/// <summary>
		/// Base jurisdiction of the rows being built. Processing loops assign it before each call
		/// into ProcessMilage, initialisedVehicleForAudit, VehicleProcessOptimized or the convertTo
		/// helpers, which read it instead of taking a parameter. convertToTransmittalHeaderDto
		/// trims it, so it must never be null. As instance state, two runs sharing one instance
		/// would overwrite each other's value.
		/// </summary>
		private string juris = "";
        /// <summary>
        /// Running sum of mileage numbers added by ProcessMilage, initialisedVehicle and
        /// initialisedVehicleForAudit. The loops copy it into a detail row through
        /// convertToTransmittalDetailDto and then set it back to 0. A skipped reset would carry one
        /// jurisdiction's total into the next detail row.
        /// </summary>
        long totMileage = 0;
        /// <summary>
        /// Percentage passed along with totMileage into each detail row built by
        /// convertToTransmittalDetailDto.
        /// </summary>
        decimal totPercent = 0.0m;
        private readonly ITransmittalQueryService _iTransmittalQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IRPNotice _iRPNotice;
        /// <summary>
        /// Report generators that generateReport calls once per selected jurisdiction. Each returns
        /// a file name, which is collected for merging only when it is neither null nor empty.
        /// </summary>
        private readonly TransmittalReport _TransmittalReport;
        private readonly TransmittalRecapReport _TransmittalRecapReport;
        private readonly IrpRefundDetails _IrpRefundDetails;
        private readonly AuditUniformTransmittalNoticeReport _AuditUniformTransmittalNoticeReport;
        private readonly ErrorCorrectionTransmittalRecapReport _ErrorCorrectionTransmittalRecapReport;
        private readonly UniformNoticeReport _uniformNoticeReport;
        private readonly SummaryReport _summaryReport;
        private readonly GenService.IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        /// <summary>
        /// Static, so all instances write through one logger tagged with this type.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(TransmittalCommandService));
        private readonly GenDataService.AddressDao _addressDao;
        private readonly GenService.ICdJurQueryService _iCdJurQueryService;
        /// <summary>
        /// Writes progress, count and timing lines against the OnlineBatchProcessDto of the current
        /// run, alongside the BatchLogger lines.
        /// </summary>
        private readonly IBatchProcessUtiltiyCommandService _iBatchProcessUtiltiyCommandService;
        /// <summary>
        /// Writes the audit transmittal rows for the audit IDs that initalizeAuditData collects.
        /// </summary>
        private readonly AuditSchedulingProcessQueryService _auditSchedulingProcessQueryService;
        private readonly McsIrAuditfeesDao _mcsIrAuditfeesDao;
        /// <summary>
        /// Supplies the batch office and workstation IDs that are stamped, together with the batch
        /// user ID constant, on every row written here.
        /// </summary>
        private readonly IIrpSettings irpSettings;
        /// <summary>
        /// Builds the report file names and merges the per-jurisdiction PDFs in generateReport.
        /// </summary>
        private readonly IAppUtil appUtil;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="accountDao"></param>
        /// <param name="fleetDao"></param>
        /// <param name="registrantDao"></param>
        /// <param name="transmittalDao"></param>
        /// <param name="onlineBatchProcessDao"></param>
        /// <param name="vehicleDao"></param>
        /// <param name="vehicleFeeDao"></param>
        /// <param name="vehicleSupplementDao"></param>
        /// <param name="weightGroupDao"></param>
        /// <param name="weightGroupSelectionDao"></param>
        /// <param name="correctionDao"></param>
        /// <param name="correctionFleetDao"></param>
        /// <param name="correctionMileageDao"></param>
        /// <param name="correctionOriginalMileageDao"></param>
        /// <param name="correctionRegistrantDao"></param>
        /// <param name="correctionVehicleDao"></param>
        /// <param name="correctionVehicleFeeDao"></param>
        /// <param name="correctionVehicleSupplementDao"></param>
        /// <param name="correctionWeightDao"></param>
        /// <param name="correctionWeightGroupDao"></param>
        /// <param name="mcsIrAuditFeeAdjustmentDao"></param>
        /// <param name="iSupplementQueryService"></param>
        /// <param name="iTransmittalQueryService"></param>
        /// <param name="TransmittalReport"></param>
        /// <param name="TransmittalRecapReport"></param>
        /// <param name="AuditUniformTransmittalNoticeReport"></param>
        /// <param name="ErrorCorrectionTransmittalRecapReport"></param>
        /// <param name="iBatchProcessUtiltiyCommandService"></param>
        /// <param name="iRPNotice"></param>
        /// <param name="uniformNoticeReport"></param>
        /// <param name="summaryReport"></param>
        /// <param name="iMcsIrVehCreditQueryService"></param>
        /// <param name="addressDao"></param>
        /// <param name="iCdJurQueryService"></param>
        /// <param name="auditSchedulingProcessQueryService"></param>
        /// <param name="mcsIrAuditfeesDao"></param>
        /// <param name="irpSettings"></param>
        /// <param name="appUtil"></param>
        /// <param name="IrpRefundDetails"></param>
        public TransmittalCommandService(
			Dao.AccountDao accountDao
			, Dao.FleetDao fleetDao
			, Dao.RegistrantDao registrantDao
			, Dao.TransmittalDao transmittalDao
			, GenDataService.OnlineBatchProcessDao onlineBatchProcessDao
			, Dao.VehicleDao vehicleDao
			, Dao.VehicleFeeDao vehicleFeeDao
			, Dao.VehicleSupplementDao vehicleSupplementDao
			, Dao.WeightGroupDao weightGroupDao
			, Dao.WeightGroupSelectionDao weightGroupSelectionDao
			, ErrorCorrectionDao.CorrectionDao correctionDao
			, ErrorCorrectionDao.CorrectionFleetDao correctionFleetDao
			, ErrorCorrectionDao.CorrectionMileageDao correctionMileageDao
			, ErrorCorrectionDao.CorrectionOriginalMileageDao correctionOriginalMileageDao
			, ErrorCorrectionDao.CorrectionRegistrantDao correctionRegistrantDao
			, ErrorCorrectionDao.CorrectionVehicleDao correctionVehicleDao
			, ErrorCorrectionDao.CorrectionVehicleFeeDao correctionVehicleFeeDao
			, ErrorCorrectionDao.CorrectionVehicleSupplementDao correctionVehicleSupplementDao
			, ErrorCorrectionDao.CorrectionWeightDao correctionWeightDao
			, ErrorCorrectionDao.CorrectionWeightGroupDao correctionWeightGroupDao
			, ErrorCorrectionDao.McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao
            , ISupplementQueryService iSupplementQueryService
			, ITransmittalQueryService iTransmittalQueryService
			, TransmittalReport TransmittalReport
			, TransmittalRecapReport TransmittalRecapReport
			, AuditUniformTransmittalNoticeReport AuditUniformTransmittalNoticeReport
			, ErrorCorrectionTransmittalRecapReport ErrorCorrectionTransmittalRecapReport
			, IBatchProcessUtiltiyCommandService iBatchProcessUtiltiyCommandService
			, IRPNotice iRPNotice
			, UniformNoticeReport uniformNoticeReport
			, SummaryReport summaryReport
			, GenService.IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService
			, GenDataService.AddressDao addressDao
			, GenService.ICdJurQueryService iCdJurQueryService
			, AuditSchedulingProcessQueryService auditSchedulingProcessQueryService
			, McsIrAuditfeesDao mcsIrAuditfeesDao,
			IIrpSettings irpSettings,
            IAppUtil appUtil,
            IrpRefundDetails IrpRefundDetails)
        {
			// Only assignments happen here. No dependency is checked for null, so a missing one
			// surfaces at its first use.
			_iBatchProcessUtiltiyCommandService = iBatchProcessUtiltiyCommandService;
			_iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
			_TransmittalReport = TransmittalReport;
			_TransmittalRecapReport = TransmittalRecapReport;
			_AuditUniformTransmittalNoticeReport = AuditUniformTransmittalNoticeReport;
			_ErrorCorrectionTransmittalRecapReport = ErrorCorrectionTransmittalRecapReport;
			_transmittalDao = transmittalDao;
			_iRPNotice = iRPNotice;
			_summaryReport = summaryReport;
			_addressDao = addressDao;
			_uniformNoticeReport = uniformNoticeReport;
            _iSupplementQueryService = iSupplementQueryService;
            _iTransmittalQueryService= iTransmittalQueryService;
			_weightGroupDao = weightGroupDao;
			_weightGroupSelectionDao = weightGroupSelectionDao;
			_vehicleSupplementDao = vehicleSupplementDao;
			_correctionFleetDao = correctionFleetDao;
			_correctionDao = correctionDao;
			_correctionMileageDao = correctionMileageDao;
			_accountDao = accountDao;
			_fleetDao = fleetDao;
			_registrantDao = registrantDao;
			_transmittalDao = transmittalDao;
			_vehicleDao = vehicleDao;
			_vehicleFeeDao = vehicleFeeDao;
			_correctionOriginalMileageDao = correctionOriginalMileageDao;
			_correctionRegistrantDao = correctionRegistrantDao;
			_correctionVehicleDao = correctionVehicleDao;
			_correctionVehicleFeeDao = correctionVehicleFeeDao;
			_correctionVehicleSupplementDao = correctionVehicleSupplementDao;
			_correctionWeightDao = correctionWeightDao;
			_correctionWeightGroupDao = correctionWeightGroupDao;
			_mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
			_iCdJurQueryService = iCdJurQueryService;
			_auditSchedulingProcessQueryService = auditSchedulingProcessQueryService;
			_mcsIrAuditfeesDao = mcsIrAuditfeesDao;
            _IrpRefundDetails = IrpRefundDetails;
            this.irpSettings = irpSettings;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// TO clear the transmittal data
        /// </summary>

        public void clearTransmittalData()
        {
            // Empties the four recap tables in the order detail, header, mileage, vehicle, which
            // is the same order initialiseTransmittal uses before refilling them. A failing delete
            // stops the remaining ones, and the deletes already done stay done. The exception is
            // rethrown wrapped, with the original as its inner exception.
            logger.debug("Entering TransmittalQueryService.clearTransmittalData()");
            try
            {
                _transmittalDao.deleteRecapDetail();
                _transmittalDao.deleteRecapHeader();
                _transmittalDao.deleteRecapMlg();
                _transmittalDao.deleteRecapVeh();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalQueryService.clearTransmittalData() from database.", ex);
                throw new Exception("Exception while initialising TransmittalQueryService.clearTransmittalData() from database." + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting TransmittalQueryService.clearTransmittalData()");
        }


        /// <summary>
        /// To Populate Data in Recap Header
        /// </summary>
        /// <param name="query"></param>
        public int initialiseTransmittal(Query query, BatchLogger batchLogger, ref BatchResponse batchResponse, ref int totalRecords, ref int successfullRecords, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            // Runs the whole recap build: clear the tables, then the supplement, audit and
            // error-correction passes, each timed and logged. It returns 1 only when all three
            // finish. Any exception is logged and rethrown wrapped, so this method never returns
            // 0. totalRecords and successfullRecords are set by the supplement pass and then added
            // to by the error-correction pass; the audit pass reports through batchResponse
            // instead.
            logger.debug("Entering TrasmittalServiceImpl.initialiseTransmittal()");
            // response, response1 and response2 keep each pass's result for inspection only;
            // response3 is the returned value.
            int response = 0;
            int response1 = 0;
            int response2 = 0;
            int response3 = 0;
            DateTime time = DateTime.MinValue;
            double timeTakenInSec = 0;
            try
            {
                // Deletion Code added
                _transmittalDao.deleteRecapDetail();
                // The tables are cleared first so that rows from an earlier run never mix with
                // this run's rows.
                _transmittalDao.deleteRecapHeader();
                _transmittalDao.deleteRecapMlg();
                _transmittalDao.deleteRecapVeh();
                // Each pass restarts the clock, so each logged time covers that pass alone.
                time = DateTime.Now;
                // Ordinary supplements come first. This call overwrites totalRecords and
                // successfullRecords rather than adding to them, so any values the caller passed
                // in are replaced.
                response = initialiseSupplementProcessing(query, batchLogger, ref totalRecords, ref successfullRecords, onlineBatchProcessDto);
                // TotalSeconds is a double, so the logged time includes fractions of a second.
                timeTakenInSec = (DateTime.Now - time).TotalSeconds;
                batchLogger.CommonProcess("Time taken for Initialize Supplement Processing : " + timeTakenInSec.ToString() + " sec");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Time taken for Initialize Supplement Processing : " + timeTakenInSec.ToString() + " sec");
                //Audit Adjustment Bifurcation Supplement Processing
                time = DateTime.Now;

                // The list created here is replaced by the value initalizeAuditData returns.
                List<int> AuditId = new List<int>();
                AuditId = initalizeAuditData(query, AuditId);
                // Audit rows are written by the audit scheduling service rather than by this
                // class. Its return value goes into response1 and does not affect the result.
                response1 = _auditSchedulingProcessQueryService.insertAuditTransmittalRecord(AuditId, ref batchResponse, batchLogger, onlineBatchProcessDto);

                timeTakenInSec = (DateTime.Now - time).TotalSeconds;
                batchLogger.CommonProcess("Time taken for Initialize Audit Supplement Processing : " + timeTakenInSec.ToString() + " sec");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Time taken for Initialize Audit Supplement Processing : " + timeTakenInSec.ToString() + " sec");
                time = DateTime.Now;
                // Error correction runs last and adds its counts onto the totals left by the
                // supplement pass.
                response2 = initialiseErrorCorrSupplementProcessing(query, batchLogger, ref totalRecords, ref successfullRecords, onlineBatchProcessDto);
                timeTakenInSec = (DateTime.Now - time).TotalSeconds;
                batchLogger.CommonProcess("Time taken for Initialize Error Correction Supplement Processing : " + timeTakenInSec.ToString() + " sec");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Time taken for Initialize Error Correction Supplement Processing : " + timeTakenInSec.ToString() + " sec");
                // Reached only when all three passes returned without throwing.
                response3 = 1;
            }
            catch (Exception ex)
            {
                response3 = 0;
                logger.fatal("Exception while initializing TrasmittalServiceImpl.initialiseTransmittal() from database.", ex);
                throw new Exception("Exception while initialising TrasmittalServiceImpl.initialiseTransmittal() from database." + ex.Message, ex);
            }
            logger.debug("Exiting TrasmittalServiceImpl.initialiseTransmittal()");
            return response3;
        }

        /// <summary>
        /// Reads the audit fee rows dated between FromDate and ToDate and returns their distinct
        /// Auditid values in first-seen order. The incoming list is ignored and replaced. Example:
        /// fee rows with Auditid 5, 5 and 9 give [5, 9]; no rows give an empty list.
        /// </summary>
        private List<int> initalizeAuditData(Query query, List<int> auditId)
        {
            List<McsIrAuditfeesDto> mcsIrAuditfeesDtos = _mcsIrAuditfeesDao.getMcsIrAuditfeesDtoOFAUDITIDforTransmittal(query.FromDate, query.ToDate);
            auditId = mcsIrAuditfeesDtos.Select(x => x.Auditid).Distinct().ToList();
            return auditId;
        }
        /// <summary>
        /// Builds recap rows for audit supplements ('A') from their fee adjustments rather than
        /// from vehicle data. For every jurisdiction found in the nonzero correction mileage rows
        /// or in the adjustments, it makes sure a header exists and merges the adjustment's mileage
        /// and percent into the detail and mileage rows. It then writes one vehicle row per
        /// adjustment. Existing rows are updated by adding to them, so running it twice over the
        /// same supplements without clearing the tables adds the adjustments twice.
        /// </summary>
        private int initialiseAuditSupplementProcessingForAdjustment(Query query)
        {
            logger.debug("Entering in TrasmittalServiceImpl.initialiseAuditSupplementProcessingForAdjustment()");
            int response = 0;
            CorrectionMileageDto[] correctionMileageDtos = null;
            SupplementDto[] auditSupplementDtos = null;
            AccountDto accountDto = null;
            FleetDto fleetDto = null;
            AddressDto physicalAddressDto = null;
            AddressDto mailAddressDto = null;
            int size = 0;
            int success = 0;
            ArrayList successList = null;
            ArrayList failureList = null;
            try
            {
                // The success and failure lists only gather text for the supplements handled; the
                // method returns before using them further.
                successList = new ArrayList();
                failureList = new ArrayList();
                // There is no per-supplement catch. Any exception, including the UID check, aborts
                // the whole method, and the supplements already handled keep the rows they wrote.
                auditSupplementDtos = _iSupplementQueryService.getSupplementsDetailForTransmittal(query.FromDate, query.ToDate, 'A');
                size = auditSupplementDtos.Length;
                for (int i = 0; auditSupplementDtos != null && i < auditSupplementDtos.Length; i++)
                {
                    SupplementDto auditSupplementDto = auditSupplementDtos[i];
                    // The UID keys the correction mileage lookup below, so a value below 1 stops
                    // the run.
                    if (auditSupplementDto.getUId() < 1)
                    {
                        throw new Exception("Cor UID is <1");
                    }
                    // The account, both addresses and the fleet are fetched for every supplement,
                    // with no caching between iterations.
                    accountDto = _accountDao.fetchAccount(Convert.ToInt64(auditSupplementDto.getAccountNbr()));
                    // Addresses are looked up with the literal application type "I" here, where
                    // the other passes use AppType.IRP.
                    physicalAddressDto = _addressDao.getAddress(auditSupplementDto.getAccountNbr(), "P", "I", auditSupplementDto.getFltNbr(), auditSupplementDto.FltExpCcYy);
                    mailAddressDto = _addressDao.getAddress(auditSupplementDto.getAccountNbr(), "M", "I", auditSupplementDto.getFltNbr(), auditSupplementDto.FltExpCcYy);
                    fleetDto = _fleetDao.fetchFleet(auditSupplementDto.getAccountNbr(), auditSupplementDto.getFltNbr(), auditSupplementDto.getFltExpCcYy(), auditSupplementDto.FltExpMm);
                    // The last argument "U" is passed as a filter to the correction mileage query,
                    // where the other passes pass an empty string. Zero-mileage rows are then
                    // dropped.
                    correctionMileageDtos = _correctionMileageDao.getMileageDetails(auditSupplementDto.getAccountNbr(), auditSupplementDto.getFltNbr(), auditSupplementDto.getFltExpCcYy(), auditSupplementDto.getFltExpMm(), auditSupplementDto.getUId(), "U");
                    correctionMileageDtos = correctionMileageDtos.Where(a => a.MileageNumber != 0).ToArray();
                    // Each jurisdiction is collected once, in first-seen order, first from the
                    // nonzero mileage rows and then from the fee adjustments. List.Contains is
                    // case-sensitive, while the adjustment match below ignores case.
                    List<string> jurs = new List<string>();

                    for (int j = 0; correctionMileageDtos != null && j < correctionMileageDtos.Length; j++)
                    {
                        if (!jurs.Contains(correctionMileageDtos[j].Jur))
                        {
                            jurs.Add(correctionMileageDtos[j].Jur);
                        }
                    }
                    // Adjustments are read for this supplement's own account, fleet, expiry year,
                    // expiry month and supplement number.
                    List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustmentDtos = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(auditSupplementDto.AccountNbr, auditSupplementDto.FltNbr, auditSupplementDto.FltExpCcYy, auditSupplementDto.FltExpMm, auditSupplementDto.SuppNbr);

                    foreach (McsIrAuditFeeAdjustmentDto auditFeeAdjustmentDto in auditFeeAdjustmentDtos)
                    {
                        if (!jurs.Contains(auditFeeAdjustmentDto.Jur))
                        {
                            jurs.Add(auditFeeAdjustmentDto.Jur);
                        }
                    }
                    // For each collected jurisdiction: ensure a header exists, merge into the
                    // detail row, then merge into the mileage rows.
                    for (int jj = 0; jj < jurs.Count; jj++)
                    {
                        // Takes the first adjustment whose Jur matches ignoring case. When none
                        // matches, auditFeeAdjustmentDto stays null and the detail and mileage
                        // steps below write nothing for this jurisdiction; only the header may be
                        // inserted.
                        McsIrAuditFeeAdjustmentDto auditFeeAdjustmentDto = null;
                        foreach (McsIrAuditFeeAdjustmentDto tempAuditFeeAdjustmentDto in auditFeeAdjustmentDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(tempAuditFeeAdjustmentDto.Jur, jurs[jj]))
                            {
                                auditFeeAdjustmentDto = tempAuditFeeAdjustmentDto;
                                break;
                            }
                        }
                        // A header row is inserted only when none exists yet for this supplement
                        // and jurisdiction. juris is set first because
                        // convertToTransmittalHeaderDto reads it for the header's Juris.
                        TransmittalHeaderDetailDto transmittalHeaderDetailDto = _transmittalDao.getTransmittalHeaderDetailDto(auditSupplementDto.AccountNbr, auditSupplementDto.FltNbr, auditSupplementDto.FltExpCcYy, auditSupplementDto.FltExpMm, auditSupplementDto.SuppNbr, jurs[jj]);
                        if (transmittalHeaderDetailDto == null)
                        {
                            juris = jurs[jj];
                            transmittalHeaderDetailDto = convertToTransmittalHeaderDto(accountDto, fleetDto, physicalAddressDto, mailAddressDto, auditSupplementDto, query);
                            _transmittalDao.insertTrasmittalHeader(transmittalHeaderDetailDto);
                        }

                        // When the detail row is missing, one is inserted from the adjustment's
                        // mileage and percent. When it exists, those values are added on. Example:
                        // an existing TotMileage of 1200 and an adjustment Mlg of 300 give an
                        // updated TotMileage of 1500.
                        TransmittalDetailDto transmittalDetailDto = _transmittalDao.getTransmittalDetailDto(auditSupplementDto.AccountNbr, auditSupplementDto.FltNbr, auditSupplementDto.FltExpCcYy, auditSupplementDto.FltExpMm, auditSupplementDto.SuppNbr, jurs[jj]);
                        if (transmittalDetailDto == null)
                        {
                            if (auditFeeAdjustmentDto != null)
                            {
                                juris = jurs[jj];
                                transmittalDetailDto = convertToTransmittalDetailDto2(auditSupplementDto, auditFeeAdjustmentDto.Mlg, auditFeeAdjustmentDto.MlgPercent);
                                _transmittalDao.insertTransmittalDetail(transmittalDetailDto);
                            }
                        }
                        else
                        {
                            if (auditFeeAdjustmentDto != null)
                            {
                                transmittalDetailDto.TotMileage += auditFeeAdjustmentDto.Mlg;
                                transmittalDetailDto.MileagePercent += auditFeeAdjustmentDto.MlgPercent;
                                _transmittalDao.updateTransmittalDetailDto(transmittalDetailDto);
                            }
                        }



                        // The inner loop pairs the outer jurisdiction jurs[jj] with every
                        // collected jurisdiction jurs[jur]. juris is set to jurs[jur] before each
                        // lookup, so after both loops it holds the last collected jurisdiction.
                        for (int jur = 0; jur < jurs.Count; jur++)
                        {
                            juris = jurs[jur];
                            // The lookup key is the supplement key followed by jurs[jj] and then
                            // jurs[jur].
                            TransmittalMileageDto transmittalMileageDto = _transmittalDao.getTransmittalMileageDto(auditSupplementDto.AccountNbr, auditSupplementDto.FltNbr, auditSupplementDto.FltExpCcYy, auditSupplementDto.FltExpMm, auditSupplementDto.SuppNbr, jurs[jj], jurs[jur]);
                            if (transmittalMileageDto == null)
                            {
                                if (auditFeeAdjustmentDto != null)
                                {
                                    // A new row takes Jur = jurs[jj] as its detail jurisdiction,
                                    // while convertToTransmittalMileageDto takes the base
                                    // jurisdiction from juris, which is jurs[jur] at this point.
                                    // The mileage type and the plan are both set to "A".
                                    MileageDto mileageDto = new MileageDto();
                                    mileageDto.Jur = jurs[jj];
                                    mileageDto.MileageNumber = auditFeeAdjustmentDto.Mlg;
                                    mileageDto.MileagePercentage = auditFeeAdjustmentDto.MlgPercent;

                                    mileageDto.MileageType = "A";

                                    transmittalMileageDto = convertToTransmittalMileageDto(auditSupplementDto, mileageDto);
                                    transmittalMileageDto.DetailPlan = "A";

                                    _transmittalDao.insertTransmittalMileageDetail(transmittalMileageDto);
                                }
                            }
                            else
                            {
                                if (auditFeeAdjustmentDto != null)
                                {
                                    // DetailMileage is stored as text, so it is trimmed, parsed,
                                    // increased and written back as text. Example: " 800" plus an
                                    // Mlg of 200 becomes "1000". A non-numeric value makes
                                    // Convert.ToInt32 throw and ends the run.
                                    transmittalMileageDto.DetailMileage = (Convert.ToInt32(transmittalMileageDto.DetailMileage.Trim()) + auditFeeAdjustmentDto.Mlg).ToString();
                                    transmittalMileageDto.DetailPercent += auditFeeAdjustmentDto.MlgPercent;
                                    _transmittalDao.updateTransmittalMileageDto(transmittalMileageDto);
                                }
                            }
                        }
                    }

                    // One vehicle row is written per adjustment, not per vehicle. VehId is -1, the
                    // IRP fee is the adjustment's FeeDueM, and the descriptive text columns are
                    // set to empty strings.
                    foreach (McsIrAuditFeeAdjustmentDto auditFeeAdjustmentDto in auditFeeAdjustmentDtos)
                    {
                        TransmittalVehicleDto transmittalVehicleDto = new TransmittalVehicleDto();
                        transmittalVehicleDto.AccountNo = auditSupplementDto.AccountNbr;
                        transmittalVehicleDto.FleetNo = auditSupplementDto.FltNbr;
                        transmittalVehicleDto.FleetExpYear = auditSupplementDto.FltExpCcYy;
                        transmittalVehicleDto.FleetExpMonth = auditSupplementDto.FltExpMm;
                        transmittalVehicleDto.SupNo = auditSupplementDto.SuppNbr;
                        transmittalVehicleDto.Juris = auditFeeAdjustmentDto.Jur;
                        transmittalVehicleDto.VehId = -1;
                        transmittalVehicleDto.IrpFeeM = auditFeeAdjustmentDto.FeeDueM;

                        transmittalVehicleDto.ModelMakeInd = "";
                        transmittalVehicleDto.BodyStyleInd = "";
                        transmittalVehicleDto.SrvcType = "";
                        transmittalVehicleDto.CalrarioFlag = "";
                        transmittalVehicleDto.PurchaseDate = "";
                        transmittalVehicleDto.FuelTypeInd = "";
                        transmittalVehicleDto.ModelCcYy = "";
                        transmittalVehicleDto.LAST_UPD_TS = System.DateTime.Now;
                        // Office and workstation IDs come from irpSettings and the user ID from a
                        // constant, as on every row written here.
                        transmittalVehicleDto.WorkStationId = irpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId).ToString();
                        transmittalVehicleDto.LAST_UPD_USERID = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                        transmittalVehicleDto.OfficeId = irpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId).ToString();
                        _transmittalDao.insertTransmittalVehicleDetail(transmittalVehicleDto);
                    }

                    // Counted only after every row for this supplement has been written.
                    success += 1;
                    successList.Add("Account Number :" + auditSupplementDtos[i].getAccountNbr().ToString() + ",Fleet Number :" + auditSupplementDtos[i].getFltNbr().ToString() + ",Fleet Expiration Year :" + auditSupplementDtos[i].getFltExpCcYy().ToString() + ",Fleet Expiration Month :" + auditSupplementDtos[i].getFltExpMm().ToString() + ",Supplement Number :" + auditSupplementDtos[i].getSuppNbr().ToString());
                    logger.info("Writing Audit part: " + i);

                }
                response = 1;
            }
            catch (Exception ex)
            {
                // response is set to 0, but the rethrow means that value is never returned.
                response = 0;
                throw new Exception("Exception while initialising TrasmittalServiceImpl.initialiseAuditSupplementProcessingForAdjustment() ." + ex.Message, ex);
            }

            logger.debug("Exiting from TrasmittalServiceImpl.initialiseAuditSupplementProcessingForAdjustment()");
            return response;
        }
        /// <summary>
        /// To Populate Data in Recap Detail Tables
        /// </summary>
        private int initialiseErrorCorrSupplementProcessing(Query query, BatchLogger batchLogger, ref int totalRecords, ref int succesfullrsecords, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            // Error-correction pass over supplements of type 'E'. For each supplement it reads the
            // corrected fleet, the correction mileage and vehicle rows, and the rows from
            // _correctionOriginalMileageDao. Then, per jurisdiction, it writes a header, a mileage
            // row for every jurisdiction, the qualifying vehicle rows and a detail row with the
            // total. Its processed and successful counts are added onto totalRecords and
            // succesfullrsecords. A failure in any supplement is rethrown and ends the pass before
            // the totals are updated.
            logger.debug("Entering in TrasmittalServiceImpl.initialiseErrorCorrSupplementProcessing()");
            batchLogger.CommonProcess("Starting Initialize Error Correction Supplement Processing");
            int response = 0;
            CorrectionMileageDto[] correctionMileageDtos = null;
            SupplementDto[] errorCorrSupplementDtos = null;
            AccountDto accountDto = null;
            FleetDto fleetDto = null;
            AddressDto physicalAddressDto = null;
            AddressDto mailAddressDto = null;
            int size = 0;
            int response2 = 0;
            int success = 0;
            ArrayList successList = null;
            ArrayList failureList = null;
            try
            {
                successList = new ArrayList();
                failureList = new ArrayList();
                errorCorrSupplementDtos = _iSupplementQueryService.getSupplementsDetailForTransmittal(query.FromDate, query.ToDate, 'E');
                size = errorCorrSupplementDtos.Length;
                // The total is recorded in the batch process detail before any supplement is
                // processed.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Error Correction Record :" + size.ToString());
                for (int i = 0; errorCorrSupplementDtos != null && i < errorCorrSupplementDtos.Length; i++)
                {

                    try
                    {
                        SupplementDto corrSupplementDto = errorCorrSupplementDtos[i];
                        // A UID below 1 cannot key the correction lookups that follow, so it
                        // throws. The catch below lists the supplement and rethrows, which ends
                        // the pass.
                        if (corrSupplementDto.getUId() < 1) { throw new Exception("Cor UID is <1"); }
                        // The account and addresses come from the live tables, while the fleet
                        // comes from the correction tables keyed by the correction UID.
                        accountDto = _accountDao.fetchAccount((long)corrSupplementDto.getAccountNbr());
                        physicalAddressDto = _addressDao.getAddress(corrSupplementDto.getAccountNbr(), "P", AppType.IRP, corrSupplementDto.getFltNbr(), corrSupplementDto.getFltExpCcYy());
                        mailAddressDto = _addressDao.getAddress(corrSupplementDto.getAccountNbr(), "M", AppType.IRP, corrSupplementDto.getFltNbr(), corrSupplementDto.getFltExpCcYy());
                        fleetDto = _correctionFleetDao.getCorrFlDetails(corrSupplementDto.getAccountNbr(), corrSupplementDto.getFltNbr(), corrSupplementDto.getFltExpCcYy(), corrSupplementDto.getFltExpMm(), corrSupplementDto.getUId());
                        // Correction mileage rows with zero mileage or plan "R" are dropped before
                        // any rows are built.
                        correctionMileageDtos = _correctionMileageDao.getMileageDetails(corrSupplementDto.getAccountNbr(), corrSupplementDto.getFltNbr(), corrSupplementDto.getFltExpCcYy(), corrSupplementDto.getFltExpMm(), corrSupplementDto.getUId(), string.Empty);
                        correctionMileageDtos = correctionMileageDtos.Where(a => a.MileageNumber != 0).ToArray();
                        correctionMileageDtos = correctionMileageDtos.Where(a => a.MileagePlan != "R").ToArray();
                        CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtos = _correctionVehicleSupplementDao.fetchCorrVehDetailsForTransmittal(corrSupplementDto.getAccountNbr(), corrSupplementDto.getFltNbr(), corrSupplementDto.getFltExpCcYy(), corrSupplementDto.getFltExpMm(), corrSupplementDto.getUId());
                        // The same two filters are applied to the rows from the original-mileage
                        // table.
                        CorrectionMileageDto[] originalCorrectionMileage = _correctionOriginalMileageDao.getMileageDetails(corrSupplementDto.getAccountNbr(), corrSupplementDto.getFltNbr(), corrSupplementDto.getFltExpCcYy(), corrSupplementDto.getFltExpMm(), corrSupplementDto.getUId(), string.Empty);
                        originalCorrectionMileage = originalCorrectionMileage.Where(a => a.MileagePlan != "R").ToArray();
                        originalCorrectionMileage = originalCorrectionMileage.Where(a => a.MileageNumber != 0).ToArray();
                        // The working list is the original rows whose jurisdiction no longer
                        // appears among the correction rows, followed by all correction rows.
                        // Example: original rows X, Y, Z and correction rows X, Y give [Z, X, Y],
                        // so a jurisdiction dropped by the correction still gets rows.
                        List<CorrectionMileageDto> missedCorrectionMileageDtos = getMissingCorrectionMileageDtos(originalCorrectionMileage, correctionMileageDtos);
                        missedCorrectionMileageDtos.AddRange(correctionMileageDtos);
                        // Always false on this path, so setVehicleDetailsForAuditAndErrCorr keeps
                        // the correction fees instead of zeroing them.
                        bool isOriginalTransmittedWithThisEc = false;
                        for (int j = 0; missedCorrectionMileageDtos != null && j < missedCorrectionMileageDtos.Count; j++)
                        {
                            // Each entry in turn becomes the base jurisdiction. juris must be set
                            // before initialisedVehicleForAudit, because the header, mileage and
                            // vehicle rows all take their Juris from it.
                            juris = missedCorrectionMileageDtos[j].getJur();
                            string mileageType = missedCorrectionMileageDtos[j].getMileageType();
                            // The whole list is passed on every iteration. Each base jurisdiction
                            // therefore gets a mileage row for every jurisdiction in the list, and
                            // the vehicle rows are rebuilt for the current juris.
                            initialisedVehicleForAudit(accountDto, fleetDto, corrSupplementDto, missedCorrectionMileageDtos.ToArray(),
                                correctionVehicleSupplementDtos, physicalAddressDto, mailAddressDto,
                                isOriginalTransmittedWithThisEc, query);
                            // totMileage now holds the sum over every entry in the list, after any
                            // substitution from the original rows. It is written into this
                            // jurisdiction's detail row and reset to 0 before the next one.
                            // Example: entries with 700 and 300 give a detail TotMileage of "1000"
                            // for each base jurisdiction.
                            TransmittalHeaderDetailDto transmittalDetailDto = convertToTransmittalDetailDto(corrSupplementDto, totMileage, totPercent);
                            if (transmittalDetailDto != null)
                            {
                                insertTransmittalDetail(transmittalDetailDto);
                            }
                            totMileage = 0;
                        }

                        successList.Add("Account Number :" + errorCorrSupplementDtos[i].getAccountNbr().ToString() + ",Fleet Number :" + errorCorrSupplementDtos[i].getFltNbr().ToString() + ",Fleet Expiration Year :" + errorCorrSupplementDtos[i].getFltExpCcYy().ToString() + ",Fleet Expiration Month :" + errorCorrSupplementDtos[i].getFltExpMm().ToString() + ",Supplement Number :" + errorCorrSupplementDtos[i].getSuppNbr().ToString());
                        success += 1;
                        logger.info("Writing Error Correction part: " + i);

                    }
                    catch (Exception ex)
                    {
                        // The failing supplement is listed and counted, and then the exception is
                        // rethrown. The outer catch wraps it again, so the summary lines after the
                        // try are not written.
                        failureList.Add("Account Number :" + errorCorrSupplementDtos[i].getAccountNbr().ToString() + ",Fleet Number :" + errorCorrSupplementDtos[i].getFltNbr().ToString() + ",Fleet Expiration Year :" + errorCorrSupplementDtos[i].getFltExpCcYy().ToString() + ",Fleet Expiration Month :" + errorCorrSupplementDtos[i].getFltExpMm().ToString() + ",Supplement Number :" + errorCorrSupplementDtos[i].getSuppNbr().ToString() + ex.Message);
                        response2 += 1;
                        throw new Exception("Exception in TrasmittalServiceImpl.initialiseErrorCorrSupplementProcessing():" + ex.Message, ex);
                    }

                }
                // Reached only when every supplement succeeded, so size equals success here. The
                // totals are added to rather than overwritten, so the supplement pass's counts are
                // kept.
                size = success + response2;
                totalRecords = totalRecords + size;
                succesfullrsecords = succesfullrsecords + success;
                response = 1;
            }
            catch (Exception ex)
            {
                // Set before the rethrow; the method exits through the throw, not through the
                // return below.
                response = 0;
                throw new Exception("Exception while initialising TrasmittalServiceImpl.initialiseErrorCorrSupplementProcessing() ." + ex.Message, ex);
            }
            batchLogger.CommonProcess("Total Error Correction Records :" + size.ToString());
            batchLogger.CommonProcess("Success Error Correction Record :" + success.ToString());
            batchLogger.CommonProcess("Failed Error Correction Record :" + response2.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Error Correction Record :" + success.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failed Error Correction Record :" + response2.ToString());
            logger.debug("Exiting from TrasmittalServiceImpl.initialiseErrorCorrSupplementProcessing()");
            batchLogger.CommonProcess("End Initialize Error Correction Supplement Processing");
            return response;
        }

        /// <summary>
        /// Same flow as the error-correction pass, but for audit supplements ('A') and with the
        /// fleet read from the live fleet table; it does not touch the record totals. response
        /// becomes 1 only inside the loop, after a supplement succeeds, so with no audit
        /// supplements the method returns 0.
        /// </summary>
        private int initialiseAuditSupplementProcessing(Query query, BatchLogger batchLogger, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Entering in TrasmittalServiceImpl.initialiseAuditSupplementProcessing()");
            batchLogger.CommonProcess("Staring Initialize Audit Supplement Processing");
            int response = 0;
            CorrectionMileageDto[] correctionMileageDtos = null;
            SupplementDto[] auditSupplementDtos = null;
            AccountDto accountDto = null;
            FleetDto fleetDto = null;
            AddressDto physicalAddressDto = null;
            AddressDto mailAddressDto = null;
            int size = 0;
            int success = 0;
            int failure = 0;
            ArrayList successList = null;
            ArrayList failureList = null;
            try
            {
                successList = new ArrayList();
                failureList = new ArrayList();
                auditSupplementDtos = _iSupplementQueryService.getSupplementsDetailForTransmittal(query.FromDate, query.ToDate, 'A');
                size = auditSupplementDtos.Length;
                // The total is recorded in the batch process detail before the loop starts.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Audit Records :" + size.ToString());
                for (int i = 0; auditSupplementDtos != null && i < auditSupplementDtos.Length; i++)
                {
                    try
                    {
                        SupplementDto auditSupplementDto = auditSupplementDtos[i];
                        // A UID below 1 cannot key the correction lookups, so the supplement fails
                        // and the pass ends through the catches.
                        if (auditSupplementDto.getUId() < 1) { throw new Exception("Cor UID is <1"); }
                        accountDto = _accountDao.fetchAccount(Convert.ToInt64(auditSupplementDto.getAccountNbr()));
                        physicalAddressDto = _addressDao.getAddress(auditSupplementDto.getAccountNbr(), "P", AppType.IRP, auditSupplementDto.getFltNbr(), auditSupplementDto.getFltExpCcYy());
                        mailAddressDto = _addressDao.getAddress(auditSupplementDto.getAccountNbr(), "M", AppType.IRP, auditSupplementDto.getFltNbr(), auditSupplementDto.getFltExpCcYy());
                        // Unlike the error-correction pass, the fleet here comes from the live
                        // fleet table.
                        fleetDto = _fleetDao.fetchFleet(auditSupplementDto.getAccountNbr(), auditSupplementDto.getFltNbr(), auditSupplementDto.getFltExpCcYy(), auditSupplementDto.FltExpMm);
                        // Rows with plan "R" and rows with zero mileage are dropped, in that
                        // order, from both the correction rows and the original rows.
                        correctionMileageDtos = _correctionMileageDao.getMileageDetails(auditSupplementDto.getAccountNbr(), auditSupplementDto.getFltNbr(), auditSupplementDto.getFltExpCcYy(), auditSupplementDto.getFltExpMm(), auditSupplementDto.getUId(), string.Empty);
                        correctionMileageDtos = correctionMileageDtos.Where(a => a.MileagePlan != "R").ToArray();
                        correctionMileageDtos = correctionMileageDtos.Where(a => a.MileageNumber != 0).ToArray();

                        CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtos = _correctionVehicleSupplementDao.fetchCorrVehDetailsForTransmittal(auditSupplementDto.getAccountNbr(), auditSupplementDto.getFltNbr(), auditSupplementDto.getFltExpCcYy(), auditSupplementDto.getFltExpMm(), auditSupplementDto.getUId());
                        CorrectionMileageDto[] originalCorrectionMileage = _correctionOriginalMileageDao.getMileageDetails(auditSupplementDto.getAccountNbr(), auditSupplementDto.getFltNbr(), auditSupplementDto.getFltExpCcYy(), auditSupplementDto.getFltExpMm(), auditSupplementDto.getUId(), string.Empty);
                        originalCorrectionMileage = originalCorrectionMileage.Where(a => a.MileagePlan != "R").ToArray();
                        originalCorrectionMileage = originalCorrectionMileage.Where(a => a.MileageNumber != 0).ToArray();
                        // Original-row jurisdictions that are missing from the correction rows
                        // come first, followed by every correction row. The same ordering and
                        // example apply as in the error-correction pass.
                        List<CorrectionMileageDto> missedCorrectionMileageDtos = getMissingCorrectionMileageDtos(originalCorrectionMileage, correctionMileageDtos);

                        missedCorrectionMileageDtos.AddRange(correctionMileageDtos);
                        bool isOriginalTransmittedWithThisEc = false;

                        for (int j = 0; missedCorrectionMileageDtos != null && j < missedCorrectionMileageDtos.Count; j++)
                        {
                            // juris must be set before initialisedVehicleForAudit and
                            // convertToTransmittalDetailDto, which both read it.
                            juris = missedCorrectionMileageDtos[j].getJur();
                            string mileageType = missedCorrectionMileageDtos[j].getMileageType();
                            initialisedVehicleForAudit(accountDto, fleetDto, auditSupplementDto,
                                missedCorrectionMileageDtos.ToArray(), correctionVehicleSupplementDtos,
                                physicalAddressDto, mailAddressDto,
                                isOriginalTransmittedWithThisEc, query);
                            // The detail row carries the total over the whole list. Resetting the
                            // total afterwards keeps base jurisdictions from adding into each
                            // other.
                            TransmittalHeaderDetailDto transmittalDetailDto = convertToTransmittalDetailDto(auditSupplementDto, totMileage, totPercent);
                            if (transmittalDetailDto != null)
                            {
                                insertTransmittalDetail(transmittalDetailDto);
                            }
                            totMileage = 0;
                        }
                        success += 1;
                        successList.Add("Account Number :" + auditSupplementDtos[i].getAccountNbr().ToString() +
                            ",Fleet Number :" + auditSupplementDtos[i].getFltNbr().ToString() +
                            ",Fleet Expiration Year :" + auditSupplementDtos[i].getFltExpCcYy().ToString() +
                            ",Fleet Expiration Month :" + auditSupplementDtos[i].getFltExpMm().ToString() +
                            ",Supplement Number :" + auditSupplementDtos[i].getSuppNbr().ToString());
                        logger.info("Writing Audit part: " + i);
                    }
                    catch (Exception ex)
                    {
                        // The failure is counted and listed, then rethrown, so the pass ends and
                        // the counts logged below are not reached.
                        failure += 1;
                        failureList.Add("Account Number :" + auditSupplementDtos[i].getAccountNbr().ToString() +
                            ",Fleet Number :" + auditSupplementDtos[i].getFltNbr().ToString() +
                            ",Fleet Expiration Year :" + auditSupplementDtos[i].getFltExpCcYy().ToString() +
                            ",Fleet Expiration Month :" + auditSupplementDtos[i].getFltExpMm().ToString() +
                            ",Supplement Number :" + auditSupplementDtos[i].getSuppNbr().ToString());
                        logger.fatal("Exception in TrasmittalServiceImpl.initialiseAuditSupplementProcessing() :", ex);
                        throw new Exception("Exception in TrasmittalServiceImpl.initialiseAuditSupplementProcessing():" + ex.Message, ex);
                    }
                    response = 1;
                }
            }
            catch (Exception ex)
            {
                response = 0;
                throw new Exception("Exception while initialising TrasmittalServiceImpl.initialiseAuditSupplementProcessing() ." + ex.Message, ex);
            }
            batchLogger.CommonProcess("Total Audit Records :" + size.ToString());
            batchLogger.CommonProcess("Success Audit Record :" + success.ToString());
            batchLogger.CommonProcess("Failed Audit Record :" + failure.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Audit Record :" + success.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failed Audit Record :" + failure.ToString());
            logger.debug("Exiting from TrasmittalServiceImpl.initialiseAuditSupplementProcessing()");
            batchLogger.CommonProcess("End Initialize Audit Supplement Processing");
            return response;
        }

        /// <summary>
        /// Builds the per-jurisdiction detail row from the supplement key, the juris field and the
        /// totals that are passed in. The parameters totMileage and totPercent hide the fields of
        /// the same name, so the caller decides which values go in.
        /// </summary>
        private TransmittalHeaderDetailDto convertToTransmittalDetailDto(SupplementDto supplementDto, long totMileage, decimal totPercent)
        {
            logger.debug("Entering TransmittalQueryService.convertToTransmittalDetailDto()");
            TransmittalHeaderDetailDto transmittalDetailDto = new TransmittalHeaderDetailDto();
            transmittalDetailDto.AccountNo = supplementDto.getAccountNbr();
            transmittalDetailDto.FleetNo = supplementDto.getFltNbr();
            transmittalDetailDto.FleetExpYear = supplementDto.getFltExpCcYy();
            transmittalDetailDto.FleetExpMonth = supplementDto.getFltExpMm();
            transmittalDetailDto.SupNo = supplementDto.getSuppNbr();
            transmittalDetailDto.Juris = juris;
            // The mileage total is stored as text; for example, 1500 becomes "1500".
            transmittalDetailDto.TotMileage = totMileage.ToString();
            transmittalDetailDto.Percent = totPercent;
            transmittalDetailDto.OfficeId = irpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId).ToString();
            transmittalDetailDto.LAST_UPD_TS = System.DateTime.Now;
            transmittalDetailDto.WorkStationId = irpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId).ToString();
            transmittalDetailDto.LAST_UPD_USERID = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
            logger.debug("Exiting TransmittalQueryService.convertToTransmittalDetailDto()");
            return transmittalDetailDto;
        }
        /// <summary>
        /// Start of Supplement Process
        /// </summary>
        /// <param name="query"></param>
        private int initialiseSupplementProcessing(Query query, BatchLogger batchLogger, ref int totalRecords, ref int succesfullrsecords, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            // Ordinary supplement pass ('S'). For each supplement with at least one vehicle, it
            // resolves the account, fleet and addresses, the supplement's mileage and any
            // correction that overrides it. Then, for every jurisdiction that is not skipped, it
            // writes a header, the mileage rows and a detail row, and finally bulk-inserts one
            // vehicle row per vehicle and kept jurisdiction. totalRecords is set to the number of
            // supplements processed and succesfullrsecords to the number that succeeded, replacing
            // the caller's values.
            logger.debug("Entering in TrasmittalServiceImpl.initialiseSupplementProcessing()");
            batchLogger.CommonProcess("Starting Initialize Supplement Processing");
            int response = 0;
            int response1 = 0;
            int response2 = 0;
            int response3 = 0;
            ArrayList successList = null;
            ArrayList failureList = null;
            try
            {
                successList = new ArrayList();
                failureList = new ArrayList();

                SupplementDto[] supplementDtos = _iSupplementQueryService.getSupplementsDetailForTransmittal(query.FromDate, query.ToDate, 'S');
                response1 = supplementDtos.Length;
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Supplement Record:" + response1.ToString());
                // totalRecords first gets the raw count of supplements read. After the loop it is
                // replaced by the number actually processed.
                totalRecords = response1;
                AccountDto accountDto = null;
                FleetDto fleetDto = null;
                AddressDto physicalAddressDto = null;
                AddressDto mailAddressDto = null;
                for (int i = 0; supplementDtos != null && i < supplementDtos.Length; i++)
                {
                    try
                    {
                        SupplementDto supplementDto = supplementDtos[i];
                        // The account is refetched only when the account number differs from the
                        // previous supplement's, so supplements grouped by account share one
                        // fetch. Ungrouped input still works; it just causes more fetches.
                        if ((accountDto == null) || (accountDto.AccountNbr != supplementDto.AccountNbr))
                        {
                            accountDto = _accountDao.fetchAccount(Convert.ToInt64(supplementDto.getAccountNbr()));
                        }
                        // The fleet and both addresses are refetched together when any part of the
                        // fleet key (account, fleet number, expiry year, expiry month) differs
                        // from the cached fleet. This keeps the addresses in step with the fleet
                        // they were read for.
                        if ((fleetDto == null) || fleetDto.AccountNbr != supplementDto.AccountNbr || fleetDto.FleetNbr != supplementDto.FltNbr || fleetDto.FltExpYear != supplementDto.FltExpCcYy
                            || fleetDto.FltExpMonth != supplementDto.FltExpMm)
                        {
                            fleetDto = _fleetDao.fetchFleet(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.FltExpMm);
                            physicalAddressDto = _addressDao.getAddress(supplementDto.getAccountNbr(), "P", AppType.IRP, supplementDto.getFltNbr(), supplementDto.getFltExpCcYy());
                            mailAddressDto = _addressDao.getAddress(supplementDto.getAccountNbr(), "M", AppType.IRP, supplementDto.getFltNbr(), supplementDto.getFltExpCcYy());
                        }
                        // The mileage rows come from the transmittal query service. If a
                        // correction record exists for the same supplement key, the skip and
                        // override rules switch to that correction's mileage.
                        MileageDto[] mileageDtos = _iTransmittalQueryService.getMileageDetails(supplementDto);
                        CorrectionDto correctionDto = _correctionDao.getCorrectionDetailsForTransmittal(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());

                        // The map from jurisdiction to original correction mileage row stays null
                        // when there is no correction. Both isMileageSkippedForTransmittal and
                        // ProcessMilage test for that case.
                        Dictionary<string, CorrectionMileageDto> correctionMileageMap = null;
                        if (correctionDto != null)
                        {
                            correctionMileageMap = _correctionOriginalMileageDao.getCorrectionMileageDtosForTransmittal(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), correctionDto.CorUid);
                        }
                        VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.getVehiclesForTransmittal(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.SuppNbr);

                        // A supplement without vehicles writes nothing and is counted neither as a
                        // success nor as a failure, so it drops out of totalRecords.
                        if (!(vehicleSupplementDtos.Count() > 0))
                        {
                            continue;
                        }

                        // Outer loop over base jurisdictions. Example without a correction:
                        // mileage rows X 1000, Y 500, and Z of type "A" with 0. Z is skipped. Pass
                        // X writes header X, mileage rows (base X, detail X, 1000) and (base X,
                        // detail Y, 500), and a detail of 1500. Pass Y does the same with Y as
                        // base. Z still reaches ProcessMilage each time but is dropped there by
                        // the same rule.
                        for (int j = 0; mileageDtos != null && j < mileageDtos.Length; j++)
                        {
                            if (isMileageSkippedForTransmittal(mileageDtos[j], correctionDto, correctionMileageMap))
                            {
                                continue;
                            }
                            juris = mileageDtos[j].getJur();
                            // ProcessMilage sees every mileage row each time and may overwrite a
                            // row's type, number and percentage with correction values. The
                            // overwrite is on the shared objects, so later passes see the
                            // corrected values.
                            ProcessMilage(accountDto, fleetDto, supplementDto, mileageDtos, physicalAddressDto, mailAddressDto, query, correctionDto, correctionMileageMap);
                            TransmittalHeaderDetailDto transmittalDetailDto = convertToTransmittalDetailDto(supplementDto, totMileage, totPercent);
                            if (transmittalDetailDto != null)
                            {
                                insertTransmittalDetail(transmittalDetailDto);
                            }
                            // Reset so the next base jurisdiction starts its total from zero.
                            totMileage = 0;
                        }
                        // Vehicle rows are written only when the supplement has mileage rows; with
                        // none, only the counters change.
                        if (mileageDtos.Length != 0)
                        {
                            List<TransmittalVehicleDto> transmittalVehicleDetailDtos = new List<TransmittalVehicleDto>();

                            for (int k = 0; vehicleSupplementDtos != null && k < vehicleSupplementDtos.Length; k++)
                            {
                                VehicleSupplementDto vehicleSupplementDtoOld = null;
                                RegistrantDto registrantDtoOld = null;
                                WeightDto weightDtoOld = null;
                                WeightGroupDto wgtGroupDtoOld = null;
                                VehicleSupplementDto vehicleSupplementDto = vehicleSupplementDtos[k];
                                // The vehicle, registrant and weight group for the registrant's
                                // group number do not depend on jurisdiction, so they are fetched
                                // once per vehicle, outside the jurisdiction loop.
                                VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                                WeightGroupDto weightGroupDto = _weightGroupDao.fetchWeightGroup(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());

                                // When vehicleExistsInPreviousMaxSupplement returns a row, that
                                // row's registrant and weight group supply the old values behind
                                // OldGrossWgt. When it returns null, the old values stay null and
                                // OldGrossWgt stays 0.
                                vehicleSupplementDtoOld = _vehicleSupplementDao.vehicleExistsInPreviousMaxSupplement(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), vehicleSupplementDto.getVehId());
                                if (vehicleSupplementDtoOld != null)
                                {
                                    registrantDtoOld = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtoOld.getRegId());
                                    wgtGroupDtoOld = _weightGroupDao.fetchWeightGroup(vehicleSupplementDtoOld.getAccountNo(), vehicleSupplementDtoOld.getFleetNo(), registrantDtoOld.getWgtGrpNo(), vehicleSupplementDtoOld.getFltExpCcYy(), vehicleSupplementDtoOld.getFltExpMm(), vehicleSupplementDtoOld.getSupNo());
                                }

                                // The inner loop applies the same skip rule as the mileage loop,
                                // so vehicle rows exist for exactly the jurisdictions that got
                                // detail rows. Example: 3 vehicles and 2 kept jurisdictions give 6
                                // vehicle rows.
                                for (int j = 0; mileageDtos != null && j < mileageDtos.Length; j++)
                                {
                                    if (isMileageSkippedForTransmittal(mileageDtos[j], correctionDto, correctionMileageMap))
                                    {
                                        continue;
                                    }
                                    // juris must be set before VehicleProcessOptimized, which
                                    // reads it for the fee and weight-selection lookups and for
                                    // the row's Juris.
                                    juris = mileageDtos[j].getJur();
                                    // weightDtoOld is passed as null; VehicleProcessOptimized
                                    // fetches the old weight itself when an old supplement exists.
                                    transmittalVehicleDetailDtos.Add(VehicleProcessOptimized(vehicleSupplementDtoOld, registrantDtoOld, weightDtoOld, wgtGroupDtoOld, vehicleSupplementDto, vehicleDto, registrantDto, weightGroupDto));
                                }
                            }
                            // All vehicle rows of the supplement go into the database in one bulk
                            // insert, through a DataTable built from the list.
                            if (transmittalVehicleDetailDtos != null && transmittalVehicleDetailDtos.Count > 0)
                            {
                                DataTable dtTransmital = Utility.Standard.Util.Constants.AppUtil.ToDataTable(transmittalVehicleDetailDtos);
                                bulkinsertTransmitalVehicle(dtTransmital);
                            }
                        }
                        successList.Add("Account Number :" + supplementDtos[i].getAccountNbr().ToString() + ",Fleet Number :" + supplementDtos[i].getFltNbr().ToString() + ",Fleet Expiration Year :" + supplementDtos[i].getFltExpCcYy().ToString() + ",Fleet Expiration Month :" + supplementDtos[i].getFltExpMm().ToString() + ",Supplement Number :" + supplementDtos[i].getSuppNbr().ToString());
                        logger.info("Writing SUPPLEMENT: " + i);
                        response2 += 1;
                    }
                    catch (Exception ex)
                    {
                        // The failure is counted and rethrown, so the outer catch ends the pass.
                        response3 += 1;
                        failureList.Add("Account Number :" + supplementDtos[i].getAccountNbr().ToString() + ",Fleet Number :" + supplementDtos[i].getFltNbr().ToString() + ",Fleet Expiry Year :" + supplementDtos[i].getFltExpCcYy().ToString() + ",Fleet Expiry Month :" + supplementDtos[i].getFltExpMm().ToString() + ",Supplement Number :" + supplementDtos[i].getSuppNbr().ToString());
                        logger.fatal("Exception in TrasmittalServiceImpl.initialiseSupplementProcessing() :", ex);
                        throw new Exception("Exception in TrasmittalServiceImpl.initialiseSupplementProcessing():" + ex.Message, ex);
                    }
                }
                // Chained assignment: response1 and totalRecords both become the processed count.
                // Because failures rethrow, this line is reached only when every processed
                // supplement succeeded. Example: 10 supplements read, 2 without vehicles and 8
                // succeeding give totalRecords 8 and succesfullrsecords 8.
                totalRecords = response1 = response2 + response3;
                succesfullrsecords = response2;
                response = 1;
            }
            catch (Exception ex)
            {
                response = 0;
                throw new Exception("Exception while initializing TrasmittalServiceImpl.initialiseSupplementProcessing() ."
                                    + ex.Message, ex);
            }
            batchLogger.CommonProcess("Total Supplement record :" + response1.ToString());
            batchLogger.CommonProcess("Success Supplement Record :" + response2.ToString());
            batchLogger.CommonProcess("Failed Supplement Record :" + response3.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Supplement  Record :" + response2.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failed Supplement Record :" + response3.ToString());
            logger.debug("Exiting from TrasmittalServiceImpl.initialiseSupplementProcessing()");
            batchLogger.CommonProcess("End Initialize Supplement Processing");
            return response;
        }

        /// <summary>
        /// Tells whether a supplement mileage row is left out of the transmittal.
        /// </summary>
        private bool isMileageSkippedForTransmittal(MileageDto mileageDto, CorrectionDto correctionDto, Dictionary<string, CorrectionMileageDto> correctionMileageMap)
        {
            // With a correction, the decision uses the correction's row for the same jurisdiction.
            // The row is skipped when that correction row's type, trimmed and compared ignoring
            // case, is "N" or "R", or when its mileage number is 0. A jurisdiction that is absent
            // from the map is kept.
            if (correctionDto != null)
            {
                CorrectionMileageDto correctionMileageDto = null;
                if (correctionMileageMap != null && correctionMileageMap.Keys.Contains(mileageDto.Jur))
                {
                    correctionMileageDto = correctionMileageMap[mileageDto.Jur];
                }
                return (correctionMileageDto != null && StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(correctionMileageDto.getMileageType()), "N", "R"))
                    || (correctionMileageDto != null && correctionMileageDto.getMileageNumber() == 0);
            }
            // Without a correction, only rows whose type is "A", "E1" or "E2" and whose mileage
            // number is 0 are skipped. Zero-mileage rows of any other type are kept.
            return StringUtil.equalsIgnoreCaseOr(mileageDto.MileageType, "A", "E1", "E2")
                && mileageDto.MileageNumber == 0;
        }

        /// <summary>
        /// Process and perform DML operations on mileage data.
        /// </summary>
        private void ProcessMilage(
            AccountDto accountDto,
            FleetDto fleetDto,
            SupplementDto supplementDto,
            MileageDto[] mileageDtos,
            AddressDto phyAdressDto,
            AddressDto mailAddressDto,
            Query query,
            CorrectionDto correctionDto,
            Dictionary<string, CorrectionMileageDto> dicCorrectionMileageDtos)
        {
            // Writes the header for the current juris and one mileage row for every kept mileage
            // row, adding each kept row's mileage to totMileage; the caller writes the detail row
            // afterwards. The mileage rows are collected and bulk-inserted once at the end, so a
            // throw inside the loop leaves the header inserted but no mileage rows from this call.
            logger.debug("Entering TransmittalCommandService.ProcessMilage()");
            try
            {
                // The header takes its Juris from the juris field set by the caller.
                TransmittalHeaderDetailDto transmittalHeaderDetailDto = convertToTransmittalHeaderDto(accountDto, fleetDto, phyAdressDto, mailAddressDto, supplementDto, query);
                if (transmittalHeaderDetailDto != null)
                {
                    insertTransmittalHeader(transmittalHeaderDetailDto);
                }
                List<TransmittalMileageDto> transimittMileageDtos = new List<TransmittalMileageDto>();
                for (int i = 0; i < mileageDtos.Length; i++)
                {

                    MileageDto mileageDto = mileageDtos[i];
                    // When a correction exists, each row is checked against the original
                    // correction mileage row of its jurisdiction.
                    if (correctionDto != null)
                    {
                        CorrectionMileageDto correctionMileageDto = null;
                        if (dicCorrectionMileageDtos != null && dicCorrectionMileageDtos.Keys.Contains(mileageDto.Jur))
                        {
                            correctionMileageDto = dicCorrectionMileageDtos[mileageDto.Jur];
                        }

                        // A row typed "N" or "R" that has no original correction row is logged.
                        // For supplement type "XFF" the row is just left out; for any other type
                        // the exception fails the whole supplement.
                        if ((correctionMileageDto == null)
                            && StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(mileageDto.getMileageType()),
                            "N", "R"))
                        {
                            logger.error("Mileage should have been present in ORI table: mileageDto[" + mileageDto + "] ");
                            if (StringUtil.equalsIgnoreCase(supplementDto.getSuppTypeInd(), "XFF"))
                            {
                                continue;
                            }
                            else
                            {
                                throw new Exception("Mileage should have been present in ORI table: mileageDto[" + mileageDto + "] ");
                            }
                        }
                        else
                        {
                            // A usable correction row (type neither "N" nor "R", mileage nonzero)
                            // replaces the row's type, number and percentage. Example: a
                            // supplement row X with 900 and a correction row X with 1100 adds 1100
                            // to the total and to DetailMileage.
                            if (correctionMileageDto != null && !StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(correctionMileageDto.getMileageType()), "N", "R")
                           && correctionMileageDto.getMileageNumber() != 0)
                            {
                                mileageDto.MileageType = correctionMileageDto.getMileageType();
                                mileageDto.setMileageNumber(correctionMileageDto.getMileageNumber());
                                mileageDto.setMileagePercentage(correctionMileageDto.getMileagePercentage());
                            }
                            else
                            {
                                // A correction row typed "N" or "R", or with zero mileage, drops
                                // the jurisdiction. This matches isMileageSkippedForTransmittal.
                                if ((correctionMileageDto != null && StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(correctionMileageDto.getMileageType()), "N", "R"))
                                    || (correctionMileageDto != null && correctionMileageDto.getMileageNumber() == 0))
                                {
                                    continue;
                                }
                                mileageDto.MileageType = mileageDto.getMileageType();
                            }
                        }
                    }
                    else
                    {
                        // Without a correction, the same zero-mileage rule as in
                        // isMileageSkippedForTransmittal applies.
                        if (StringUtil.equalsIgnoreCaseOr(mileageDto.MileageType, "A", "E1", "E2")
                            && mileageDto.MileageNumber == 0)
                        {
                            continue;
                        }
                    }
                    // Accumulates into the field rather than a local, so the total spans every
                    // kept row; the caller resets it.
                    totMileage += mileageDto.getMileageNumber();
                    // The base jurisdiction comes from juris and the detail jurisdiction from the
                    // row itself.
                    TransmittalMileageDto transmittalMileageDto = convertToTransmittalMileageDto(supplementDto, mileageDto);
                    if (transmittalMileageDto != null)
                    {
                        transimittMileageDtos.Add(transmittalMileageDto);
                    }


                }
                // Nothing is inserted when every row was dropped.
                if (transimittMileageDtos.Count > 0)
                {
                    DataTable dtTransmital = new DataTable();
                    dtTransmital = Utility.Standard.Util.Constants.AppUtil.ToDataTable(transimittMileageDtos);
                    bulkinsertTransmitalMilage(dtTransmital);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalCommandService.ProcessMilage from database.", ex);
                throw new Exception("Exception while initialising TransmittalCommandService.ProcessMilage() from database." + ex.Message, ex);

            }
            logger.debug("Exiting TransmittalCommandService.ProcessMilage()");
        }

        /// <summary>
        /// Passes the DataTable of mileage rows, built from TransmittalMileageDto objects, straight
        /// to the DAO's bulk insert and wraps any failure with this method's name.
        /// </summary>
        private void bulkinsertTransmitalMilage(DataTable transmittalMileageDto)
        {
            logger.debug("Entering TransmittalCommandService.bulkinsertTransmitalMilage()");
            try
            {
                _transmittalDao.bulkinsertTransmitalMilage(transmittalMileageDto);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalCommandService.bulkinsertTransmitalMilage from database.", ex);
                throw new Exception("Exception while initialising TransmittalCommandService.bulkinsertTransmitalMilage() from database." + ex.Message, ex);

            }
            logger.debug("Exiting TransmittalCommandService.bulkinsertTransmitalMilage()");
        }
        /// <summary>
        /// Builds one vehicle row for the current juris from data the caller already fetched,
        /// adding only the lookups that depend on jurisdiction: the vehicle fee, the current weight
        /// selection and, when an old supplement exists, the old weight selection, which overwrites
        /// the wgtDtoOld argument. A missing weight group throws with the key values listed, and
        /// the callers' catches then end the supplement pass.
        /// </summary>
        private TransmittalVehicleDto VehicleProcessOptimized(VehicleSupplementDto vehSuppDtoOld, RegistrantDto regDtoOld, WeightDto wgtDtoOld, WeightGroupDto wgtGroupDtoOld, VehicleSupplementDto vehicleSupplementDto, VehicleDto vehicleDto, RegistrantDto registrantDto, WeightGroupDto weightGroupDto)
        {
            logger.debug("Entering TransmittalCommandService.VehicleProcessOptimized()");
            TransmittalVehicleDto transmittalVehicleDto = null;
            try
            {
                VehicleFeeDto vehicleFeeDto = _vehicleFeeDao.getVehicleFeeForTransmittal(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), vehicleSupplementDto.getVehId(), juris);
                // These key values are collected only so the error message below identifies the
                // vehicle.
                Dictionary<string, object> dicData = new Dictionary<string, object>();
                dicData.Add("Account No.:", vehicleSupplementDto.getAccountNo());
                dicData.Add("Fleet No.:", vehicleSupplementDto.getFleetNo());
                dicData.Add("Fleet Expiration Month:", vehicleSupplementDto.getFltExpMm());
                dicData.Add("Fleet Expiration Year:", vehicleSupplementDto.getFltExpCcYy());
                dicData.Add("Supplement No.:", vehicleSupplementDto.SuppNo);
                dicData.Add("Vehicle Id:", vehicleSupplementDto.VehID);
                if (weightGroupDto == null)
                {
                    dicData.Add("Weight Group No.", registrantDto.WeightGroupNo);
                    throw new Exception("Exception @ TrasmittalServiceImpl.TransmittalCommandService(): [-Data: Weight Group Not found for :"
                                        + SerializationUtil.GiveStringOfParas(dicData) + "]");
                }

                // The weight selection for the registrant's group in juris. When it is null or
                // zero, convertToTransmittalVehicleDto falls back to the weight group's maximum.
                WeightDto weightDto = _weightGroupSelectionDao.fetchWeightGroupSelection(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), juris, vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                if (vehSuppDtoOld != null)
                {
                    // regDtoOld is dereferenced here, so callers must pass it whenever
                    // vehSuppDtoOld is non-null, as initialiseSupplementProcessing does.
                    wgtDtoOld = _weightGroupSelectionDao.fetchWeightGroupSelection(vehSuppDtoOld.getAccountNo(), vehSuppDtoOld.getFleetNo(), regDtoOld.getWgtGrpNo(), juris, vehSuppDtoOld.getFltExpCcYy(), vehSuppDtoOld.getFltExpMm(), vehSuppDtoOld.getSupNo());
                }
                transmittalVehicleDto = convertToTransmittalVehicleDto(vehicleSupplementDto, vehicleDto, registrantDto, vehicleFeeDto, weightDto, weightGroupDto, wgtDtoOld, wgtGroupDtoOld);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalCommandService.VehicleProcessOptimized from database.", ex);
                throw new Exception("Exception while initialising TransmittalCommandService.VehicleProcessOptimized() from database." + ex.Message, ex);
            }
            logger.debug("Exiting TransmittalCommandService.VehicleProcessOptimized()");
            return transmittalVehicleDto;
        }

        /// <summary>
        /// Passes the DataTable of vehicle rows to the DAO's bulk insert and wraps any failure with
        /// this method's name.
        /// </summary>
        private void bulkinsertTransmitalVehicle(DataTable transmittalVehicleDto)
        {
            logger.debug("Entering TransmittalCommandService.bulkinsertTransmitalVehicle()");
            try
            {
                _transmittalDao.bulkinsertTransmitalVehicle(transmittalVehicleDto);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalCommandService.bulkinsertTransmitalVehicle from database.", ex);
                throw new Exception("Exception while initialising TransmittalCommandService.bulkinsertTransmitalVehicle() from database." + ex.Message, ex);

            }
            logger.debug("Exiting TransmittalCommandService.bulkinsertTransmitalVehicle()");
        }



        /// <summary>
        /// Process and perform DML operations for supplement.
        /// </summary>
        private void initialisedVehicle(
            AccountDto accountDto,
            FleetDto fleetDto,
            SupplementDto supplementDto,
            MileageDto[] mileageDtos,
            AddressDto phyAdressDto,
            AddressDto mailAddressDto,
            Query query,
            CorrectionDto correctionDto,
            Dictionary<string, CorrectionMileageDto> dicCorrectionMileageDtos,
            VehicleSupplementDto[] vehicleSupplementDtos
            )
        {
            // Row-by-row counterpart of ProcessMilage followed by the vehicle loop. It applies the
            // same correction and skip rules to the mileage rows, adding to totMileage and
            // inserting each mileage row as it goes. It then inserts one vehicle row per vehicle,
            // all for the current juris. The fee and weight lookups use juris as set by the
            // caller, so one call covers one base jurisdiction.
            logger.debug("Entering TransmittalQueryService.initialisedVehicle()");
            try
            {
                // The header is inserted first, for the juris the caller set.
                TransmittalHeaderDetailDto transmittalHeaderDetailDto = convertToTransmittalHeaderDto(accountDto, fleetDto, phyAdressDto, mailAddressDto, supplementDto, query);
                TransmittalReportResponse transmittalReportResponse;
                if (transmittalHeaderDetailDto != null)
                {
                    transmittalReportResponse = insertTransmittalHeader(transmittalHeaderDetailDto);
                }
                for (int i = 0; i < mileageDtos.Length; i++)
                {
                    MileageDto mileageDto = mileageDtos[i];
                    if (correctionDto != null)
                    {
                        CorrectionMileageDto correctionMileageDto = null;
                        if (dicCorrectionMileageDtos != null && dicCorrectionMileageDtos.Keys.Contains(mileageDto.Jur))
                        {
                            correctionMileageDto = dicCorrectionMileageDtos[mileageDto.Jur];
                        }

                        // A row typed "N" or "R" with no original correction row is left out for
                        // supplement type "XFF" and fails the call for any other type, as in
                        // ProcessMilage.
                        if ((correctionMileageDto == null)
                            && StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(mileageDto.getMileageType()),
                            "N", "R"))
                        {
                            logger.error("Mileage should have been present in ORI table: mileageDto[" + mileageDto + "] ");
                            if (StringUtil.equalsIgnoreCase(supplementDto.getSuppTypeInd(), "XFF"))
                            {
                                continue;
                            }
                            else
                            {
                                throw new Exception("Mileage should have been present in ORI table: mileageDto[" + mileageDto + "] ");
                            }
                        }
                        else
                        {
                            // A usable correction row overrides type, number and percentage; a
                            // correction row typed "N" or "R", or with zero mileage, drops the
                            // jurisdiction.
                            if (correctionMileageDto != null && !StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(correctionMileageDto.getMileageType()), "N", "R")
                           && correctionMileageDto.getMileageNumber() != 0)
                            {
                                mileageDto.MileageType = correctionMileageDto.getMileageType();
                                mileageDto.setMileageNumber(correctionMileageDto.getMileageNumber());
                                mileageDto.setMileagePercentage(correctionMileageDto.getMileagePercentage());
                            }
                            else
                            {
                                if ((correctionMileageDto != null && StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(correctionMileageDto.getMileageType()), "N", "R"))
                                    || (correctionMileageDto != null && correctionMileageDto.getMileageNumber() == 0))
                                {
                                    continue;
                                }
                                mileageDto.MileageType = mileageDto.getMileageType();
                            }
                        }
                    }
                    else
                    {
                        if (StringUtil.equalsIgnoreCaseOr(mileageDto.MileageType, "A", "E1", "E2")
                            && mileageDto.MileageNumber == 0)
                        {
                            continue;
                        }
                    }
                    // The running total spans every kept row; the caller is responsible for
                    // resetting it.
                    totMileage += mileageDto.getMileageNumber();
                    TransmittalMileageDto transmittalMileageDto = convertToTransmittalMileageDto(supplementDto, mileageDto);
                    if (transmittalMileageDto != null)
                    {
                        TransmittalReportResponse mileageResponse = insertMileageDetail(transmittalMileageDto);
                    }
                }
                // One vehicle row per vehicle, all filed under the current juris.
                for (int i = 0; vehicleSupplementDtos != null && i < vehicleSupplementDtos.Length; i++)
                {
                    VehicleSupplementDto vehicleSupplementDtoOld = null;
                    RegistrantDto registrantDtoOld = null;
                    WeightDto wgtDtoOld = null;
                    WeightGroupDto wgtGroupDtoOld = null;
                    VehicleSupplementDto vehicleSupplementDto = vehicleSupplementDtos[i];
                    VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                    RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                    // The fee for this vehicle in juris. It may be null, in which case the fee
                    // columns stay unset.
                    VehicleFeeDto vehicleFeeDto = _vehicleFeeDao.getVehicleFeeForTransmittal(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), vehicleSupplementDto.getVehId(), juris);


                    WeightGroupDto weightGroupDto = _weightGroupDao.fetchWeightGroup(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                    // A missing weight group throws with the key values in the message, aborting
                    // the whole call.
                    if (weightGroupDto == null)
                    {
                        throw new Exception("WeightGroup Not Found : Account No.:" + vehicleSupplementDto.getAccountNo().ToString()
                                            + ", Fleet No.:" + vehicleSupplementDto.getFleetNo().ToString()
                                            + ",Weight group No. " + registrantDto.getWgtGrpNo().ToString() + ", Fleet Exp Yr. "
                                            + vehicleSupplementDto.getFltExpCcYy().ToString() + ",Supp No." +
                                            vehicleSupplementDto.getSupNo().ToString());
                    }

                    WeightDto weightDto = _weightGroupSelectionDao.fetchWeightGroupSelection(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), juris, vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo());
                    //fetch the max supplement in which this vehicle occurs
                    vehicleSupplementDtoOld = _vehicleSupplementDao.vehicleExistsInPreviousMaxSupplement(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), vehicleSupplementDto.getVehId());
                    // When an earlier supplement exists, its registrant's group gives the old
                    // weight selection and the old weight group used for OldGrossWgt.
                    if (vehicleSupplementDtoOld != null)
                    {
                        registrantDtoOld = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtoOld.getRegId());
                        wgtDtoOld = _weightGroupSelectionDao.fetchWeightGroupSelection(vehicleSupplementDtoOld.getAccountNo(), vehicleSupplementDtoOld.getFleetNo(), registrantDtoOld.getWgtGrpNo(), juris, vehicleSupplementDtoOld.getFltExpCcYy(), vehicleSupplementDtoOld.getFltExpMm(), vehicleSupplementDtoOld.getSupNo());
                        wgtGroupDtoOld = _weightGroupDao.fetchWeightGroup(vehicleSupplementDtoOld.getAccountNo(), vehicleSupplementDtoOld.getFleetNo(), registrantDtoOld.getWgtGrpNo(), vehicleSupplementDtoOld.getFltExpCcYy(), vehicleSupplementDtoOld.getFltExpMm(), vehicleSupplementDtoOld.getSupNo());
                    }
                    TransmittalVehicleDto transmittalVehicleDto = convertToTransmittalVehicleDto(vehicleSupplementDto, vehicleDto, registrantDto, vehicleFeeDto, weightDto, weightGroupDto, wgtDtoOld, wgtGroupDtoOld);
                    if (transmittalVehicleDto != null)
                    {
                        TransmittalReportResponse vehicleResponse = insertVehicleDetail(transmittalVehicleDto);
                    }
                }



            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalQueryService.initialisedVehicle from database.", ex);
                throw new Exception("Exception while initialising TransmittalQueryService.initialisedVehicle() from database." + ex.Message, ex);
            }
            logger.debug("Exiting TransmittalQueryService.initialisedVehicle()");
        }

        /// <summary>
        /// Method to convert supplement dto to transmittal Mileage Dto
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <param name="mileageDto"></param>
        /// <returns></returns>
        private TransmittalMileageDto convertToTransmittalMileageDto(SupplementDto supplementDto, MileageDto mileageDto)
        {
            // Each row has two jurisdictions: Juris is the base jurisdiction from the juris field,
            // and DetailJuris is the one the mileage belongs to. The mileage number is stored as
            // text, and the type and plan are copied unchanged. Example: juris X and a row for Y
            // with 500 give Juris X, DetailJuris Y and DetailMileage "500".
            logger.debug("Entering TransmittalQueryService.convertToTransmittalMileageDto()");
            TransmittalMileageDto transmittalMileageDto = new TransmittalMileageDto();
            transmittalMileageDto.AccountNo = supplementDto.getAccountNbr();
            transmittalMileageDto.FleetNo = supplementDto.getFltNbr();
            transmittalMileageDto.FleetExpYear = supplementDto.getFltExpCcYy();
            transmittalMileageDto.FleetExpMonth = supplementDto.getFltExpMm();
            transmittalMileageDto.SupNo = supplementDto.getSuppNbr();
            transmittalMileageDto.DetailJuris = mileageDto.getJur();
            transmittalMileageDto.Juris = juris;
            transmittalMileageDto.DetailMileage = mileageDto.getMileageNumber().ToString();
            transmittalMileageDto.DetailPercent = mileageDto.getMileagePercentage();
            transmittalMileageDto.DetailMileageType = mileageDto.getMileageType();
            transmittalMileageDto.DetailPlan = mileageDto.getMileagePlan();
            transmittalMileageDto.OfficeId = irpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId).ToString();
            transmittalMileageDto.LAST_UPD_TS = System.DateTime.Now;
            transmittalMileageDto.WorkStationId = irpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId).ToString();
            transmittalMileageDto.LAST_UPD_USERID = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
            logger.debug("Exiting TransmittalQueryService.convertToTransmittalMileageDto()");
            return transmittalMileageDto;
        }

        /// <summary>
        /// Writes, for the current juris, the header, one mileage row per entry and the vehicle
        /// rows for the audit and error-correction passes. Mileage rows are inserted one at a time,
        /// unlike in ProcessMilage. Each entry's number is added to totMileage for the caller's
        /// detail row. Each vehicle goes to setVehicleDetailsForAuditAndErrCorr, whose failures are
        /// logged there and do not stop this loop.
        /// </summary>
        private void initialisedVehicleForAudit(
            AccountDto accountDto,
            FleetDto fleetDto,
            SupplementDto supplementDto,
            CorrectionMileageDto[] correctionMileageDtos,
            CorrectionVehicleSupplementDto[] vehicleSupplementDtos,
            AddressDto phyAdressDto,
            AddressDto mailAddressDto,
            bool isOriginalTransmittedWithThisEc,
            Query query)
        {
            logger.debug("Entering TrasmittalServiceImpl.initialisedVehicleForAudit()");
            try
            {
                TransmittalHeaderDetailDto transmittalHeaderDetailDto = convertToTransmittalHeaderDto(accountDto, fleetDto, phyAdressDto, mailAddressDto, supplementDto, query);
                if (transmittalHeaderDetailDto != null)
                {
                    insertTransmittalHeader(transmittalHeaderDetailDto);
                }
                for (int i = 0; i < correctionMileageDtos.Length; i++)
                {
                    String mileageType = correctionMileageDtos[i].getMileageType();
                    // A CorrectionMileageDto is used as a MileageDto here. The changes below
                    // modify the entry the caller also holds, so later base jurisdictions see the
                    // substituted values.
                    MileageDto mileageDto = correctionMileageDtos[i];
                    // Entries typed "N" or "R", after trimming and ignoring case, take their type
                    // and number from the original correction row for their jurisdiction when one
                    // exists. Otherwise they are written as they are.
                    if (StringUtil.equalsIgnoreCaseOr(StringUtil.trimToEmpty(mileageType), "N", "R"))
                    {
                        // Get Correction Original Mileage
                        CorrectionMileageDto originalCorrectionMileageDto = _correctionOriginalMileageDao.get(supplementDto.getAccountNbr(),
                        supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(),
                        (short)supplementDto.getUId(), mileageDto.getJur());

                        // Only the type and the number are replaced; the percentage stays as it is
                        // in the correction row.
                        if (originalCorrectionMileageDto != null)
                        {
                            // Update the mileage type.
                            mileageDto.setMileageType(originalCorrectionMileageDto.getMileageType());
                            mileageDto.setMileageNumber(originalCorrectionMileageDto.getMileageNumber());
                        }
                    }
                    // Every entry counts toward the total, with no zero or type filter here; the
                    // callers drop zero-mileage and plan "R" rows before building the list.
                    totMileage += mileageDto.getMileageNumber();
                    TransmittalMileageDto transmittalMileageDto = convertToTransmittalMileageDto(supplementDto, mileageDto);
                    if (transmittalMileageDto != null)
                    {
                        insertMileageDetail(transmittalMileageDto);
                    }


                }
                // isOriginalTransmittedWithThisEc is forwarded unchanged to each vehicle.
                for (int i = 0; vehicleSupplementDtos != null && i < vehicleSupplementDtos.Length; i++)
                {
                    setVehicleDetailsForAuditAndErrCorr(vehicleSupplementDtos[i], isOriginalTransmittedWithThisEc);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TrasmittalServiceImpl.initialisedVehicleForAudit from database.", ex);
                throw new Exception("Exception while initialising TrasmittalServiceImpl.initialisedVehicleForAudit() from database." + ex.Message, ex);
            }
            logger.debug("Exiting TrasmittalServiceImpl.initialisedVehicleForAudit()");
        }

        /// <summary>
        /// To Insert TransimittalHeaderDetail
        /// </summary>
        /// <param name="transmittalHeaderDto"></param>
        /// <returns></returns>
        private TransmittalReportResponse insertTransmittalHeader(TransmittalHeaderDetailDto transmittalHeaderDto)
        {
            // Inserts one header row and returns the DAO's inserted-row count in Response. The
            // response object exists before the insert, so the catch can set Response to 0, but
            // the catch then throws, so callers never receive that 0.
            logger.debug("Entering TransmittalQueryService.insertTransmittalHeader()");
            TransmittalReportResponse transmittalReportResponse = null;
            try
            {
                transmittalReportResponse = new TransmittalReportResponse();
                int recordsInserted = _transmittalDao.insertTrasmittalHeader(transmittalHeaderDto);
                transmittalReportResponse.Response = recordsInserted;

            }
            catch (Exception ex)
            {
                transmittalReportResponse.Response = 0;
                logger.fatal("Exception while initialising TransmittalQueryService.insertTransmittalHeader from database.", ex);
                throw new Exception("Exception while initialising TransmittalQueryService.insertTransmittalHeader() from database." + ex.Message, ex);
            }
            logger.debug("Exiting TransmittalQueryService.insertTransmittalHeader()");
            return transmittalReportResponse;
        }

        /// <summary>
        /// To Insert TransimittalHeaderDetail
        /// </summary>
        /// <param name="transmittalDetailDto"></param>
        /// <returns></returns>
        private TransmittalReportResponse insertTransmittalDetail(TransmittalHeaderDetailDto transmittalDetailDto)
        {
            // Inserts one detail row, which is carried in a TransmittalHeaderDetailDto, and
            // returns the DAO's count in Response; on failure it throws wrapped.
            logger.debug("Entering TransmittalQueryService.insertTransmittalDetail()");
            TransmittalReportResponse transmittalDetailResponse = null;
            try
            {
                transmittalDetailResponse = new TransmittalReportResponse();
                int recordsInserted = _transmittalDao.insertTransmittalDetail(transmittalDetailDto);
                transmittalDetailResponse.Response = recordsInserted;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalQueryService.insertTransmittalDetail from database.", ex);
                throw new Exception("Exception while initialising TransmittalQueryService.insertTransmittalDetail() from database." + ex.Message, ex);
            }
            logger.debug("Exiting TransmittalQueryService.insertTransmittalDetail()");
            return transmittalDetailResponse;
        }

        /// <summary>
        /// Inserts a single mileage row; the row-by-row paths use it, while ProcessMilage
        /// bulk-inserts.
        /// </summary>
        private TransmittalReportResponse insertMileageDetail(TransmittalMileageDto transmittalMileageDto)
        {
            logger.debug("Entering TransmittalQueryService.insertMileageDetail()");
            TransmittalReportResponse transmittalMileageResponse = null;
            try
            {
                transmittalMileageResponse = new TransmittalReportResponse();
                int recordsInserted = _transmittalDao.insertTransmittalMileageDetail(transmittalMileageDto);
                transmittalMileageResponse.Response = recordsInserted;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalQueryService.insertMileageDetail from database.", ex);
                throw new Exception("Exception while initialising TransmittalQueryService.insertMileageDetail() from database." + ex.Message, ex);
            }
            logger.debug("Exiting TransmittalQueryService.insertMileageDetail()");
            return transmittalMileageResponse;
        }

        /// <summary>
        /// To Insert TransimittalVehicleDetail
        /// </summary>
        /// <param name="transmittalVehicleDto"></param>
        /// <returns></returns>
        private TransmittalReportResponse insertVehicleDetail(TransmittalVehicleDto transmittalVehicleDto)
        {
            // Single-row vehicle insert used by initialisedVehicle and
            // setVehicleDetailsForAuditAndErrCorr; the supplement pass bulk-inserts instead.
            logger.debug("Entering TransmittalQueryService.insertVehicleDetail()");
            TransmittalReportResponse transmittalVehDetailResponse = null;
            try
            {
                transmittalVehDetailResponse = new TransmittalReportResponse();
                int recordsInserted = _transmittalDao.insertTransmittalVehicleDetail(transmittalVehicleDto);
                transmittalVehDetailResponse.Response = recordsInserted;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while initialising TransmittalQueryService.insertVehicleDetail from database.", ex);
                throw new Exception("Exception while initialising TransmittalQueryService.insertVehicleDetail() from database." + ex.Message, ex);
            }
            logger.debug("Exiting TransmittalQueryService.insertVehicleDetail()");
            return transmittalVehDetailResponse;
        }
        /// <summary>
        /// Method to convert supplement dto to transmittal Detail Dto
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <param name="totMileage"></param>
        /// <param name="totPercent"></param>
        /// <returns></returns>
        private TransmittalDetailDto convertToTransmittalDetailDto2(SupplementDto supplementDto, int totMileage, decimal totPercent)
        {
            // Builds a TransmittalDetailDto with numeric mileage for the fee-adjustment path,
            // where the caller sets juris first. By contrast, convertToTransmittalDetailDto stores
            // the total as text in a TransmittalHeaderDetailDto.
            logger.debug("Entering TransmittalQueryService.convertToTransmittalDetailDto2()");
            TransmittalDetailDto transmittalDetailDto = new TransmittalDetailDto();
            transmittalDetailDto.AccountNo = supplementDto.getAccountNbr();
            transmittalDetailDto.FleetNo = supplementDto.getFltNbr();
            transmittalDetailDto.FleetExpYear = supplementDto.getFltExpCcYy();
            transmittalDetailDto.FleetExpMonth = supplementDto.getFltExpMm();
            transmittalDetailDto.SupNo = supplementDto.getSuppNbr();
            transmittalDetailDto.Juris = juris;
            transmittalDetailDto.TotMileage = totMileage;
            transmittalDetailDto.MileagePercent = totPercent;
            transmittalDetailDto.OfficeId = irpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId).ToString();
            transmittalDetailDto.LAST_UPD_TS = System.DateTime.Now;
            transmittalDetailDto.WorkStationId = irpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId).ToString();
            transmittalDetailDto.LAST_UPD_USERID = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
            logger.debug("Exiting TransmittalQueryService.convertToTransmittalDetailDto2()");
            return transmittalDetailDto;
        }

        /// <summary>
        /// Method to convert supplement dto to HeaderDetail Dto
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <returns></returns>
        private TransmittalHeaderDetailDto convertToTransmittalHeaderDto(AccountDto accountDto, FleetDto fleetDto, AddressDto phyAdressDto, AddressDto mailAddressDto, SupplementDto supplementDto, Query query)
        {
            // Builds the header row for one supplement and base jurisdiction. The account, fleet
            // number and expiry come from fleetDto, and only the supplement number comes from
            // supplementDto, so the two must describe the same fleet. fleetDto must not be null,
            // since its fields are read without a check, unlike the addresses.
            logger.debug("Entering TransmittalQueryService.convertToTransmittalHeaderDto()");
            TransmittalHeaderDetailDto transmittalHeaderDto = new TransmittalHeaderDetailDto();
            transmittalHeaderDto.AccountNo = fleetDto.AccountNbr;
            transmittalHeaderDto.FleetNo = fleetDto.FleetNbr;
            transmittalHeaderDto.FleetExpYear = fleetDto.FltExpYear;
            transmittalHeaderDto.FleetExpMonth = fleetDto.FltExpMonth;
            transmittalHeaderDto.SupNo = supplementDto.SuppNbr;
            // Trimmed here, so juris must not be null when this method is called.
            transmittalHeaderDto.Juris = juris.Trim();
            // Without a physical address, the physical fields keep whatever the new object starts
            // with. Without a mail address, the mail fields become empty strings.
            if (phyAdressDto != null)
            {
                transmittalHeaderDto.PhyAddrLineOne = phyAdressDto.Line1;
                transmittalHeaderDto.PhyAddrLineTwo = phyAdressDto.Line2;
                transmittalHeaderDto.PhyAddrCity = phyAdressDto.CityDesc;
                transmittalHeaderDto.PhyAddrCountyCd = phyAdressDto.CountyDesc == null ? string.Empty : phyAdressDto.CountyDesc.Trim();
                transmittalHeaderDto.PhyAddrZip = phyAdressDto.ZIP == null ? string.Empty : phyAdressDto.ZIP;
                transmittalHeaderDto.PhyAddrJur = phyAdressDto.JUR;
            }
            if (mailAddressDto != null)
            {
                transmittalHeaderDto.MailAddrLineOne = mailAddressDto.Line1 == null ? string.Empty : mailAddressDto.Line1;
                transmittalHeaderDto.MailAddrLineTwo = mailAddressDto.Line2 == null ? "" : mailAddressDto.Line2;
                transmittalHeaderDto.MailAddrCity = mailAddressDto.CityDesc == null ? "" : mailAddressDto.CityDesc;
                transmittalHeaderDto.MailAddrCountyCd = mailAddressDto.CountyDesc == null ? "" : mailAddressDto.CountyDesc;
                transmittalHeaderDto.MailAddrZip = mailAddressDto.ZIP == null ? "" : mailAddressDto.ZIP.Trim();
                transmittalHeaderDto.MailAddrJur = mailAddressDto.JUR;
            }
            else
            {
                transmittalHeaderDto.MailAddrLineOne = "";
                transmittalHeaderDto.MailAddrLineTwo = "";
                transmittalHeaderDto.MailAddrCity = "";
                transmittalHeaderDto.MailAddrCountyCd = "";
                transmittalHeaderDto.MailAddrZip = "";
                transmittalHeaderDto.MailAddrJur = "";

            }
            transmittalHeaderDto.FlDbaName = fleetDto.DBA;
            // Registration months run from the supplement's effective month to the fleet's expiry
            // month, inclusive; see getRegMonths for the arithmetic.
            int regMonths = getRegMonths(supplementDto, fleetDto);
            transmittalHeaderDto.NoOfMonth = regMonths.ToString();
            // The report period is taken from the query, so every header in a run carries the same
            // from and to dates.
            transmittalHeaderDto.RptFromDate = StringUtil.DateToString(query.FromDate);
            transmittalHeaderDto.RptToDate = StringUtil.DateToString(query.ToDate);
            transmittalHeaderDto.InvoiceNbr = supplementDto.getInvoiceNbrInd().ToString();
            // The exchange rate falls back to BaseTrlFeeM when ExchangeRate is exactly zero and
            // BaseTrlFeeM renders as non-blank text; otherwise ExchangeRate itself is used.
            transmittalHeaderDto.ExchangeRate = supplementDto.ExchangeRate == 0.000000m && StringUtil.isNotBlank(supplementDto.BaseTrlFeeM.ToString()) ? supplementDto.BaseTrlFeeM : supplementDto.ExchangeRate;
            transmittalHeaderDto.InvoiceDate = supplementDto.InvoiceD;
            // LastPaymentDate and PaidDate are both formatted from the same payment date.
            transmittalHeaderDto.LastPaymentDate = StringUtil.DateToString(supplementDto.getPaymentD());
            transmittalHeaderDto.LastRemmittedDate = StringUtil.DateToString(supplementDto.getRemmitedD());
            transmittalHeaderDto.CarrierType = fleetDto.getFltType();
            transmittalHeaderDto.SupType = supplementDto.getSuppTypeInd();
            transmittalHeaderDto.PaidDate = StringUtil.DateToString(supplementDto.getPaymentD());

            transmittalHeaderDto.OfficeId = irpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId).ToString();
            transmittalHeaderDto.LAST_UPD_TS = System.DateTime.Now;
            transmittalHeaderDto.WorkStationId = irpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId).ToString();
            transmittalHeaderDto.LAST_UPD_USERID = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
            logger.debug("Exiting TransmittalQueryService.convertToTransmittalHeaderDto()");
            return transmittalHeaderDto;

        }

        /// <summary>
        /// Returns the entries of the first array whose jurisdiction, compared ignoring case,
        /// matches no entry of the second array, keeping the first array's order. The Contains
        /// check skips an entry equal to one already added. Example: original rows X, Y, Z against
        /// correction rows x and Y give [Z]; an empty first array gives an empty list.
        /// </summary>
        private List<CorrectionMileageDto> getMissingCorrectionMileageDtos(CorrectionMileageDto[] correctionOriginalMileageDtos, CorrectionMileageDto[] correctionMileageDtos)
        {
            List<CorrectionMileageDto> missingCorrectionMileageDtos = new List<CorrectionMileageDto>();
            foreach (CorrectionMileageDto correctionMileageDto in correctionOriginalMileageDtos)
            {
                bool found = false;
                if (!missingCorrectionMileageDtos.Contains(correctionMileageDto))
                {
                    foreach (CorrectionMileageDto correctionMileageDtoSel in correctionMileageDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(correctionMileageDtoSel.Jur, correctionMileageDto.Jur))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        missingCorrectionMileageDtos.Add(correctionMileageDto);
                    }
                }
            }
            return missingCorrectionMileageDtos;

        }


        /// <summary>
        /// Counts registration months inclusively: expiry month + 12 × (expiry year − effective
        /// year) + 1 − effective month, floored at 0. Example: effective month 3 and expiry month 2
        /// of the following year give 2 + 12 + 1 − 3 = 12. The same month and year give 1. An
        /// expiry before the effective month gives a negative value, which becomes 0. Days do not
        /// affect the result.
        /// </summary>
        private int getRegMonths(SupplementDto suppDto, FleetDto fleetDto)
        {

            int suppDay = suppDto.getSuppEffDate().Day;
            int suppMonth = suppDto.getSuppEffDate().Month;
            int suppYear = suppDto.getSuppEffDate().Year;
            int exptDay = fleetDto.getFltExpDay();
            int exptMonth = fleetDto.getFltExpMonth();
            int exptYear = fleetDto.getFltExpYear();
            int regmonths = -1;
            int diffYears = (exptYear - suppYear) * 12;
            int sumM = diffYears + 1;
            regmonths = exptMonth + sumM - suppMonth;
            if (regmonths < 0)
            {
                regmonths = 0;
            }
            return regmonths;
        }

        /// <summary>
        /// Builds and inserts one vehicle row for a correction vehicle in the current juris,
        /// preferring correction-table data and falling back to the live tables. Vehicles whose
        /// body style is not in Constants.PowerUnitFleetBodyTypes get no row. Every exception,
        /// including the deliberate one for a weight group number of 0, is logged in the catch and
        /// not rethrown, so the vehicle is left out and the caller carries on.
        /// </summary>
        private void setVehicleDetailsForAuditAndErrCorr(CorrectionVehicleSupplementDto vehicleSupplementDto, bool isOriginalTransmittedWithThisEc)
        {
            logger.debug("Entering TrasmittalServiceImpl.setVehicleDetailsForAuditAndErrCorr()");
            try
            {
                // The correction copy of the vehicle is used first, and the live vehicle only when
                // there is none.
                VehicleDto vehicleDto = _correctionVehicleDao.get(vehicleSupplementDto.getCorUid(), vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                if (vehicleDto == null)
                {
                    vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                }
                // Body style outside the power unit list: return before any further lookups,
                // writing nothing.
                if (!StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, Constants.PowerUnitFleetBodyTypes.ToArray()))
                {
                    return;
                }

                // The correction copy of the registrant is used first, and the live registrant
                // only when there is none.
                RegistrantDto registrantDto = _correctionRegistrantDao.get(vehicleSupplementDto.getCorUid(), vehicleSupplementDto.getRegId());
                if (registrantDto == null)
                {
                    registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                }

                // Fees come from the correction fee table for juris. When
                // isOriginalTransmittedWithThisEc is true, the IRP, full and credit amounts are
                // zeroed, which needs the lookup to have returned a row; both callers in this
                // class pass false.
                VehicleFeeDto vehicleFeeDto = _correctionVehicleFeeDao.getJurisFeesForTransmittal(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(),
                        vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getCorUid(), vehicleSupplementDto.getVehId(), juris);
                if (isOriginalTransmittedWithThisEc)
                {
                    vehicleFeeDto.IrpFeeM = 0.00m;
                    vehicleFeeDto.VehFullM = 0.00m;
                    vehicleFeeDto.CreditM = 0.00m;
                }

                CorrectionWeightGroupDto correctionWeightGroupDto;
                // A weight group number of 0 is treated as an error. The message lists the key
                // values, and the catch below only logs it.
                if (registrantDto.WeightGroupNo == 0)
                {
                    Dictionary<string, object> dicData = new Dictionary<string, object>();
                    dicData.Add("Account No.:", vehicleSupplementDto.getAccountNo());
                    dicData.Add("Fleet No.:", vehicleSupplementDto.getFleetNo());
                    dicData.Add("Fleet Expiration Month:", vehicleSupplementDto.getFltExpMm());
                    dicData.Add("Fleet Expiration Year:", vehicleSupplementDto.getFltExpCcYy());
                    dicData.Add("Supplement No.:", vehicleSupplementDto.SuppNo);
                    dicData.Add("Vehicle Id:", vehicleSupplementDto.VehID);
                    dicData.Add("Correction Uid:", vehicleSupplementDto.getCorUid());
                    throw new Exception("Exception @ TrasmittalServiceImpl.setVehicleDetailsForAuditAndErrCorr(): [-Data: Weight Group No is :" +
                         registrantDto.WeightGroupNo.ToString() + "for : " + SerializationUtil.GiveStringOfParas(dicData) + "]");
                }

                // The correction weight group is used first. Otherwise the live weight group is
                // copied into a CorrectionWeightGroupDto stamped with this correction UID and the
                // current time, keeping the live row's user, office and workstation. If both are
                // missing it stays null, and then, for a CA or US juris without a nonzero weight,
                // the conversion throws and the catch leaves this vehicle out.
                correctionWeightGroupDto = _correctionWeightGroupDao.get(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), vehicleSupplementDto.getCorUid());
                if (correctionWeightGroupDto == null)
                {
                    WeightGroupDto tempweightGroupDto = _weightGroupDao.fetchWeightGroup(vehicleSupplementDto.AccountNo,
                        vehicleSupplementDto.FleetNo, registrantDto.getWgtGrpNo(), vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo);


                    if (tempweightGroupDto != null)
                    {
                        correctionWeightGroupDto = new CorrectionWeightGroupDto();

                        correctionWeightGroupDto = ConvertDtoToCorrectionDto.WeightGroupDtoToCorrectionWeightGroupDto(tempweightGroupDto);

                        correctionWeightGroupDto.setCorUid(vehicleSupplementDto.getCorUid());
                        correctionWeightGroupDto.setLastUpdTs(System.DateTime.Now);
                        
                        correctionWeightGroupDto.setlastUpdUserId(tempweightGroupDto.getLastUpdUserId());
                        correctionWeightGroupDto.OfficeId = tempweightGroupDto.OfficeId;
                        correctionWeightGroupDto.WorkStationId = tempweightGroupDto.WorkStationId;

                    }
                }

                // Same pattern for the weight selection in juris: the correction row is used
                // first, otherwise the live weight is converted and stamped with the correction
                // UID and the current time.
                CorrectionWeightDto correctionWeightDto = _correctionWeightDao.get(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), registrantDto.getWgtGrpNo(), juris, vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), vehicleSupplementDto.getCorUid());
                if (correctionWeightDto == null)
                {
                    WeightDto tempWeightDO = _weightGroupDao.fetchWeight(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, juris, registrantDto.getWgtGrpNo());
                    if (tempWeightDO != null)
                    {
                        correctionWeightDto = new CorrectionWeightDto();

                        correctionWeightDto = ConvertDtoToCorrectionDto.WeightDtoToCorrectionWeightDto(tempWeightDO);
                        correctionWeightDto.setCorUid(vehicleSupplementDto.getCorUid());
                        correctionWeightDto.setLastUpdTs(System.DateTime.Now);
                        correctionWeightDto.setLastUpdUserId(tempWeightDO.LastUpdUserId);
                        correctionWeightDto.WorkStationId = tempWeightDO.WorkStationId;
                    }
                }

                // The correction record's getCorSuppNbr selects a supplement whose number is then
                // copied onto the vehicle, registrant, fee and both weight objects, so the row is
                // filed under that supplement number.
                CorrectionDto correctionDto = _correctionDao.get(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getCorUid());
                SupplementDto tmpSupDto = _iSupplementQueryService.getSupplement(correctionDto.getAccountNbr(), correctionDto.getFltNbr(),
                correctionDto.getFltExpCcYy(), correctionDto.getFltExpMm(), correctionDto.getCorSuppNbr());

                vehicleSupplementDto.setSupNo(tmpSupDto.getSuppNbr());
                registrantDto.setSupNo(tmpSupDto.getSuppNbr());
                if (vehicleFeeDto != null) vehicleFeeDto.setSupNbr(tmpSupDto.getSuppNbr());
                if (correctionWeightDto != null) correctionWeightDto.setSupNbr(tmpSupDto.getSuppNbr());
                if (correctionWeightGroupDto != null) correctionWeightGroupDto.setSupNbr(tmpSupDto.getSuppNbr());

                // Consumed credits of three kinds for this vehicle are summed into local totals.
                // Only the GVW credits are first narrowed to those whose ConInvoiceNbr equals the
                // supplement's invoice number. An empty list leaves its total at 0.
                decimal gvwCredM = 0, sicCredM = 0, cntyCredM = 0;
                var mcsIrVehCreditsForGVWCredit = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(
                    registrantDto.AccountNo, Constants.CREDIT.GVW_CREDIT,
                    registrantDto.getFltExpCcYy(), registrantDto.FltExpMm, registrantDto.FleetNo,
                    Constants.paymentStatusInd.Consumed, (int)correctionDto.SuppNo,
                    -1, vehicleSupplementDto.VehID, -1, 0, 0);

                var mcsIrVehCreditsForSicCredit = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(
                    registrantDto.AccountNo, Constants.CREDIT.CNTY_STATE_CREDIT,
                    registrantDto.getFltExpCcYy(), registrantDto.FltExpMm, registrantDto.FleetNo,
                    Constants.paymentStatusInd.Consumed, (int)correctionDto.SuppNo,
                    -1, vehicleSupplementDto.VehID, -1, 0, 0);

                var mcsIrVehCreditsForCntyCredit = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(
                    registrantDto.AccountNo, Constants.CREDIT.CNTY_CREDIT,
                    registrantDto.getFltExpCcYy(), registrantDto.FltExpMm, registrantDto.FleetNo,
                    Constants.paymentStatusInd.Consumed, (int)correctionDto.SuppNo,
                    -1, vehicleSupplementDto.VehID, -1, 0, 0);

                mcsIrVehCreditsForGVWCredit = mcsIrVehCreditsForGVWCredit.Where(a => a.ConInvoiceNbr == tmpSupDto.InvoiceNbrInd).ToList();

                if (mcsIrVehCreditsForGVWCredit.Count > 0)
                {
                    gvwCredM = mcsIrVehCreditsForGVWCredit.Sum(m => m.ConCrdtM);
                }

                if (mcsIrVehCreditsForSicCredit.Count > 0)
                {
                    sicCredM = mcsIrVehCreditsForSicCredit.Sum(m => m.ConCrdtM);
                }

                if (mcsIrVehCreditsForCntyCredit.Count > 0)
                {
                    cntyCredM = mcsIrVehCreditsForCntyCredit.Sum(m => m.ConCrdtM);
                }

                // The correction weight objects stand in for the live ones and no old weights are
                // passed, so OldGrossWgt stays 0 on this path.
                TransmittalVehicleDto transmittalVehicleDto = convertToTransmittalVehicleDto(vehicleSupplementDto,
                        vehicleDto, registrantDto, vehicleFeeDto, correctionWeightDto,
                        correctionWeightGroupDto, null, null);

                if (transmittalVehicleDto != null)
                {
                    insertVehicleDetail(transmittalVehicleDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransmittalQueryService.setVehicleDetailsForAuditAndErrCorr() :", ex);
            }
            logger.debug("Exiting from TrasmittalServiceImpl.setVehicleDetailsForAuditAndErrCorr()");
        }

        /// <summary>
        /// Method to convert supplement dto to transmittal vehicle Dto
        /// </summary>
        /// <returns></returns>
        private TransmittalVehicleDto convertToTransmittalVehicleDto(
                VehicleSupplementDto vehicleSupplementDto,
                VehicleDto vehicleDto,
                RegistrantDto registrantDto,
                VehicleFeeDto vehicleFeeDto,
                WeightDto weightDto,
                WeightGroupDto weightGroupDto,
                WeightDto wgtDtoOld,
                WeightGroupDto wgtGroupDtoOld)
        {
            // Assembles one vehicle row for the base jurisdiction in juris from whatever lookups
            // the caller made. A null vehicle or fee object leaves those columns unset.
            // registrantDto must not be null, because PurchaseDate reads it outside the null
            // check.
            logger.debug("Entering TransmittalQueryService.convertToTransmittalVehicleDto()");
            TransmittalVehicleDto transmittalVehicleDto = null;
            {
                transmittalVehicleDto = new TransmittalVehicleDto();
                transmittalVehicleDto.AccountNo = vehicleSupplementDto.getAccountNo();
                transmittalVehicleDto.FleetNo = vehicleSupplementDto.getFleetNo();
                transmittalVehicleDto.FleetExpYear = vehicleSupplementDto.getFltExpCcYy();
                transmittalVehicleDto.FleetExpMonth = vehicleSupplementDto.getFltExpMm();
                transmittalVehicleDto.SupNo = vehicleSupplementDto.getSupNo();
                transmittalVehicleDto.VehId = vehicleSupplementDto.getVehId();
                // OfficeId is assigned without the ToString used on the other row types.
                transmittalVehicleDto.OfficeId = irpSettings.BatchOffceId(Constants.BatchOffceIdStr.BatchOffceId);
                transmittalVehicleDto.LAST_UPD_TS = System.DateTime.Now;
                transmittalVehicleDto.WorkStationId = irpSettings.BatchWorkstationId(Constants.BatchWorkstationIdStr.BatchWorkstationId).ToString();
                transmittalVehicleDto.LAST_UPD_USERID = Utility.Standard.Util.Constants.UtilSettings.BatchLastUpdUserId;
                if (vehicleDto != null)
                {
                    transmittalVehicleDto.ModelCcYy = vehicleDto.getModelCcYy();
                    transmittalVehicleDto.Axles = vehicleDto.getAxles();
                    transmittalVehicleDto.CombinedAxles = vehicleDto.getCombinedAxles();
                    transmittalVehicleDto.Seats = vehicleDto.getSeats();
                    transmittalVehicleDto.UnladenWgt = vehicleDto.getUnladenWgt();
                    transmittalVehicleDto.ModelMakeInd = vehicleDto.getModelMakeInd();
                    transmittalVehicleDto.BodyStyleInd = vehicleDto.getBodyStyleInd();
                    transmittalVehicleDto.FuelTypeInd = vehicleDto.getFuelTypeInd();
                }
                if (registrantDto != null)
                {
                    transmittalVehicleDto.PurchM = registrantDto.PurchaseMCad;
                    transmittalVehicleDto.FactoryPriceM = registrantDto.getFactoryPrice();
                }
                // gvwinKgms holds the current gross weight and gvwInKgms the old one; both stay 0
                // unless juris maps to country code CA or US.
                int gvwinKgms = 0;
                int gvwInKgms = 0;
                // CA jurisdictions use kilograms: the selected weight when it is nonzero,
                // otherwise the weight group's maximum. Example: WgtKgs 0 and MaxGrossWgtKgs 36000
                // give GrossWgt 36000. weightGroupDto must be non-null whenever the selected
                // weight is missing or zero.
                if (StringUtil.equalsIgnoreCase(Constants.AppUtil.getCountryCode(juris), "CA"))
                {
                    if (weightDto != null && weightDto.WgtKgs != 0)
                        gvwinKgms = weightDto.WgtKgs;
                    else
                        gvwinKgms = weightGroupDto.MaxGrossWgtKgs;
                    // The old weight follows the same rule with the old objects, but stays 0 when
                    // both are null.
                    if (wgtDtoOld != null && wgtDtoOld.WgtKgs != 0)
                        gvwInKgms = wgtDtoOld.WgtKgs;
                    else if (wgtGroupDtoOld != null)
                        gvwInKgms = wgtGroupDtoOld.MaxGrossWgtKgs;

                }
                else if (StringUtil.equalsIgnoreCase(Constants.AppUtil.getCountryCode(juris), "US"))
                {
                    // US jurisdictions use the WgtQ and MaxGrossWgtQ values with the same fallback
                    // order.
                    if (weightDto != null && weightDto.getWgtQ() != 0)
                        gvwinKgms = weightDto.getWgtQ();
                    else
                        gvwinKgms = weightGroupDto.getMaxGrossWgtQ();
                    if (wgtDtoOld != null && wgtDtoOld.getWgtQ() != 0)
                        gvwInKgms = wgtDtoOld.getWgtQ();
                    else if (wgtGroupDtoOld != null)
                        gvwInKgms = wgtGroupDtoOld.getMaxGrossWgtQ();

                }
                transmittalVehicleDto.GrossWgt = gvwinKgms;
                transmittalVehicleDto.OldGrossWgt = gvwInKgms;
                // The fee columns stay unset when no fee row was found.
                if (vehicleFeeDto != null)
                {
                    transmittalVehicleDto.IrpFeeM = vehicleFeeDto.IrpFeeM;
                    transmittalVehicleDto.VehFullM = vehicleFeeDto.VehFullM;
                    transmittalVehicleDto.CreditM = vehicleFeeDto.CreditM;
                    transmittalVehicleDto.ExcessCreditM = vehicleFeeDto.ExcessCreditM;

                }
                transmittalVehicleDto.SrvcType = vehicleSupplementDto.getSrvcTypeInd();
                transmittalVehicleDto.Juris = juris;
                transmittalVehicleDto.CalrarioFlag = vehicleSupplementDto.getCalrarioF();
                transmittalVehicleDto.PurchaseDate = StringUtil.DateToString(registrantDto.getPurDt());
            }
            logger.debug("Exiting TransmittalQueryService.convertToTransmittalVehicleDto()");
            return transmittalVehicleDto;
        }

        /// <summary>
        /// report 
        /// </summary>
        /// <param name="query"></param>
        /// <param name="jurList"></param>
        public void generateReport(Query query, List<string> jurList, ref string tempData, ref int totalRecords, ref int sucessfullRecords, BatchLogger batchLogger, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            // Produces the transmittal PDFs from the filled recap tables. For each base
            // jurisdiction in the tables, optionally limited by jurList, it runs the uniform
            // notice, transmittal, recap, audit notice, error-correction recap and IRP notice
            // reports, plus the two refund reports for CA jurisdictions. Then the summary report
            // runs once, and each report type's files are merged into one PDF. tempData is
            // rewritten along the way, so after a failure it holds whatever was last assigned to
            // it.
            logger.debug("Entering TransmittalQueryService.generateReport()");
            batchLogger.CommonProcess("Start -  Generate Transmittal Reports.");
            DateTime time = DateTime.Now;
            AppErrors errors = new AppErrors();
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start -  Generate Transmittal Reports.");
            TransmittalHeaderDetailDto[] transmittalHeaderDetailDtos = null; ;
            TransmittalHeaderDetailDto transmittalHeaderDetailDto = null;

            // Local aliases of the injected report objects; the summary report is assigned only
            // after the loop.
            UniformNoticeReport uniformNoticeReport = this._uniformNoticeReport;
            TransmittalReport transmittalReport = this._TransmittalReport;
            TransmittalRecapReport transmittalRecapReport = this._TransmittalRecapReport;
            IrpRefundDetails irpRefundDetails = this._IrpRefundDetails;
            AuditUniformTransmittalNoticeReport auditUniformTransmittalNoticeReport = this._AuditUniformTransmittalNoticeReport;
            ErrorCorrectionTransmittalRecapReport errorCorrectionTransmittalRecapReport = this._ErrorCorrectionTransmittalRecapReport;
            IRPNotice iRPNotice = this._iRPNotice;
            SummaryReport summaryReport = null;
            tempData = "";
            List<string> uniformNoticePrePrintedPDFFile = new List<string>();
            List<string> transmittalPDFFile = new List<string>();
            List<string> transmittalRecapPDFFile = new List<string>();
            List<string> irpRefundDetailsPDFFile = new List<string>();
            List<string> irpRefundDetailsSummaryPDFFile = new List<string>();
            List<string> auditUniformTransmittalNoticeReportPDFFile = new List<string>();
            List<string> errorCorrectionTransmittalRecapReportPDFFile = new List<string>();
            List<string> generateNoticePDFFile = new List<string>();
            //Report_1: Uniform Notice Report
            string uniformNoticePrePrintedMergeFileName = "Uniform_Notice_Report_" + query.FromDate.ToString("ddMMyy") + "_" + query.ToDate.ToString("ddMMyy") + "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string uniformNoticePrePrintedDestinationFilePath = Constants.ReportFolderPath.IRP.TransmittalsPath +
                System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles/";
            // The final names are built by getReportFileName with the PDF suffix constant before
            // any report runs, so they carry the time the run started.
            uniformNoticePrePrintedMergeFileName = appUtil.getReportFileName(uniformNoticePrePrintedMergeFileName, Constants.CredentialFileSuffix.PDF, "");
            string uniformNoticeOutputFileName = null;
            //Report_2:Transmittal
            string transmittalPDFMergeFileName = "Transmittal_" + query.FromDate.ToString("ddMMyy") + "_" + query.ToDate.ToString("ddMMyy") + "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string transmittalPDFDestinationFilePath = Constants.ReportFolderPath.IRP.TransmittalsPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles/";
            transmittalPDFMergeFileName = appUtil.getReportFileName(transmittalPDFMergeFileName, Constants.CredentialFileSuffix.PDF, "");
            string transmittalOutputFileName = null;
            //Report_3:Transmittal Recap Report
            string transmittalRecapPDFMergeFileName = "Transmittal_Recap_" + query.FromDate.ToString("ddMMyy") + "_" + query.ToDate.ToString("ddMMyy") + "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string transmittalRecapPDFDestinationFilePath = Constants.ReportFolderPath.IRP.TransmittalsPath +
                System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles/";
            transmittalRecapPDFMergeFileName = appUtil.getReportFileName(transmittalRecapPDFMergeFileName, Constants.CredentialFileSuffix.PDF, "");
            string transmittalRecapOutputFileName = null;
            //Report_4:IRPRefundDetail Report
            string irpRefundDetailsPDFMergeFileName = "IRP_Refund_Report_" + query.FromDate.ToString("ddMMyy") + "_" + query.ToDate.ToString("ddMMyy") + "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string irpRefundDetailsPDFDestinationFilePath = Constants.ReportFolderPath.IRP.TransmittalsPath +
                System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles/";
            irpRefundDetailsPDFMergeFileName = appUtil.getReportFileName(irpRefundDetailsPDFMergeFileName, Constants.CredentialFileSuffix.PDF, "");
            string irpRefundDetailsOutputFileName = null;
            //Report_5:IRPRefundDetail Summary Report
            string irpRefundDetailsSummaryPDFMergeFileName = "IRP_Refund_Summary_Report_" + query.FromDate.ToString("ddMMyy") + "_" + query.ToDate.ToString("ddMMyy") + "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string irpRefundDetailsSummaryPDFDestinationFilePath = Constants.ReportFolderPath.IRP.TransmittalsPath +
                System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles/";
            irpRefundDetailsSummaryPDFMergeFileName = appUtil.getReportFileName(irpRefundDetailsSummaryPDFMergeFileName, Constants.CredentialFileSuffix.PDF, "");
            string irpRefundDetailsSummaryOutputFileName = null;
            //Report_6: Audit uniform transmittal notice report
            string auditUniformTransmittalNoticeReportPDFMergeFileName = "Audit_Transmittal_Report_" + query.FromDate.ToString("ddMMyy") + "_" + query.ToDate.ToString("ddMMyy") + "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string auditUniformTransmittalNoticeReportPDFDestinationFilePath = Constants.ReportFolderPath.IRP.TransmittalsPath +
                System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles/";
            auditUniformTransmittalNoticeReportPDFMergeFileName = appUtil.getReportFileName(auditUniformTransmittalNoticeReportPDFMergeFileName, Constants.CredentialFileSuffix.PDF, "");
            string auditUniformTransmittalNoticeReportOutputFileName = null;
            //Report_7: Error correction transmittal recap report
            string errorCorrectionTransmittalRecapReportPDFMergeFileName = "ErrorCorrection_Transmittal_Recap_Report_" + query.FromDate.ToString("ddMMyy") + "_" + query.ToDate.ToString("ddMMyy") + "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string errorCorrectionTransmittalRecapReportPDFDestinationFilePath = Constants.ReportFolderPath.IRP.TransmittalsPath +
                System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles/";
            errorCorrectionTransmittalRecapReportPDFMergeFileName = appUtil.getReportFileName(errorCorrectionTransmittalRecapReportPDFMergeFileName, Constants.CredentialFileSuffix.PDF, "");
            string errorCorrectionTransmittalRecapReportOutputFileName = null;
            //Report_8:IRP_Notice
            string generateNoticeMergeFile = "IRP_Transmittal_Notice_" + query.FromDate.ToString("ddMMyy") + "_" + query.ToDate.ToString("ddMMyy") + "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string generateNoticePDFDestinationFilePath = Constants.ReportFolderPath.IRP.TransmittalsPath +
                System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles/";
            generateNoticeMergeFile = appUtil.getReportFileName(generateNoticeMergeFile, Constants.CredentialFileSuffix.PDF, "");
            string generateNoticeOutputFileName = null;
            try
            {

                // totalRecords is first set to the jurisdiction count and then overwritten with
                // the number of distinct supplements. Only the latter survives, and on success
                // sucessfullRecords is set to it as well.
                transmittalHeaderDetailDtos = _transmittalDao.getDistinctJur();
                totalRecords = transmittalHeaderDetailDtos.Length;
                List<SupplementDto> supplementDtos = _transmittalDao.getDistinctsSupplement();


                totalRecords = supplementDtos.Count;

                // The base jurisdiction's name is fetched once and passed to every report.
                string baseJurisdictionName = _transmittalDao.getJurisdictionName(Utility.Standard.Util.Constants.UtilSettings.BaseJuris);
                for (int i = 0; i < transmittalHeaderDetailDtos.Length; i++)
                {
                    // An empty jurList means all jurisdictions. Otherwise only the listed ones
                    // run, matched with List.Contains, which is case-sensitive.
                    if (jurList.Count != 0 && !jurList.Contains(transmittalHeaderDetailDtos[i].Juris))
                    {
                        continue;
                    }
                    transmittalHeaderDetailDto = transmittalHeaderDetailDtos[i];
                    // tempData is set to the serialized header before the reports run; each report
                    // also receives it by ref and may replace it.
                    tempData = Utility.Standard.Util.SerializationUtil.InvokeMethods(transmittalHeaderDetailDto);
                    // query.Juris is changed on the caller's Query object, so after the loop it
                    // holds the last jurisdiction processed, and the summary report gets that same
                    // query.
                    query.Juris = transmittalHeaderDetailDto.Juris;
                    string jurisdictionName = _transmittalDao.getJurisdictionName(query.Juris);
                    //Below method will print the pdf for the notice report  which is per jurisdiction 

                    uniformNoticeOutputFileName = uniformNoticeReport.printUniformNoticeReport(query, ref tempData, baseJurisdictionName, jurisdictionName);
                    // Only non-empty file names are collected for merging; the same check follows
                    // every report below.
                    if (uniformNoticeOutputFileName != null && uniformNoticeOutputFileName != "")
                    {
                        uniformNoticePrePrintedPDFFile.Add(uniformNoticeOutputFileName);
                    }

                    transmittalOutputFileName = transmittalReport.generateTransmittalReport(query, ref tempData, baseJurisdictionName, jurisdictionName);
                    if (transmittalOutputFileName != null && transmittalOutputFileName != "")
                    {
                        transmittalPDFFile.Add(transmittalOutputFileName);
                    }


                    transmittalRecapOutputFileName = transmittalRecapReport.printTransmittalRecapReport(query, ref tempData, baseJurisdictionName, jurisdictionName);
                    if (transmittalRecapOutputFileName != null && transmittalRecapOutputFileName != "")
                    {
                        transmittalRecapPDFFile.Add(transmittalRecapOutputFileName);
                    }

                    // The refund detail and refund summary reports are produced only for
                    // jurisdictions whose country code is CA.
                    if (StringUtil.equalsIgnoreCase(Constants.AppUtil.getCountryCode(query.Juris), "CA"))
                    {
                        //Below method will print iRpRefundDetailReport
                        irpRefundDetailsOutputFileName = irpRefundDetails.printRefundDetailsReport(query, ref tempData, baseJurisdictionName, jurisdictionName);
                        if (irpRefundDetailsOutputFileName != null && irpRefundDetailsOutputFileName != "")
                        {
                            irpRefundDetailsPDFFile.Add(irpRefundDetailsOutputFileName);
                        }

                        // Below method will print print_refundDetailsSummary which is per jurisdiction
                        irpRefundDetailsSummaryOutputFileName = irpRefundDetails.printRefundDetailsSummary(query, ref tempData, baseJurisdictionName, jurisdictionName);
                        if (irpRefundDetailsSummaryOutputFileName != null && irpRefundDetailsSummaryOutputFileName != "")
                        {
                            irpRefundDetailsSummaryPDFFile.Add(irpRefundDetailsSummaryOutputFileName);
                        }
                    }

                    //Below Method will print the auditTransmittal report
                    auditUniformTransmittalNoticeReportOutputFileName = auditUniformTransmittalNoticeReport.printAuditUniformTransmittalNoticeReport(query, ref tempData, baseJurisdictionName, jurisdictionName);
                    if (auditUniformTransmittalNoticeReportOutputFileName != null && auditUniformTransmittalNoticeReportOutputFileName != "")
                    {
                        auditUniformTransmittalNoticeReportPDFFile.Add(auditUniformTransmittalNoticeReportOutputFileName);
                    }

                    //Below Method will print the error correction report
                    errorCorrectionTransmittalRecapReportOutputFileName = errorCorrectionTransmittalRecapReport.printTransmittalsRecapReport(query, ref tempData, baseJurisdictionName, jurisdictionName);
                    if (errorCorrectionTransmittalRecapReportOutputFileName != null && errorCorrectionTransmittalRecapReportOutputFileName != "")
                    {
                        errorCorrectionTransmittalRecapReportPDFFile.Add(errorCorrectionTransmittalRecapReportOutputFileName);
                    }

                    //Below method will print notice 
                    generateNoticeOutputFileName = iRPNotice.generateNotice(query, ref tempData, baseJurisdictionName, jurisdictionName);
                    if (generateNoticeOutputFileName != null && generateNoticeOutputFileName != string.Empty)
                    {
                        generateNoticePDFFile.Add(generateNoticeOutputFileName);
                    }

                }
                //Below method will print print_SummaryReport needs to be generated one time only
                summaryReport = this._summaryReport;
                // The summary report runs once, after the loop, with the full jurList, and its
                // output is not part of any merge.
                summaryReport.printSummaryReport(query, jurList, ref tempData);

                //Below method will  merge the individual PDF that was generated in multiple folder and merge it into one folder wiith different file.
                if (uniformNoticePrePrintedPDFFile.Count > 0) appUtil.mergePdfFiles(uniformNoticePrePrintedPDFFile, uniformNoticePrePrintedDestinationFilePath, uniformNoticePrePrintedMergeFileName, false);
                if (transmittalPDFFile.Count > 0) appUtil.mergePdfFiles(transmittalPDFFile, transmittalPDFDestinationFilePath, transmittalPDFMergeFileName, false);
                if (transmittalRecapPDFFile.Count > 0) appUtil.mergePdfFiles(transmittalRecapPDFFile, transmittalRecapPDFDestinationFilePath, transmittalRecapPDFMergeFileName, false);
                if (irpRefundDetailsPDFFile.Count > 0) appUtil.mergePdfFiles(irpRefundDetailsPDFFile, irpRefundDetailsPDFDestinationFilePath, irpRefundDetailsPDFMergeFileName, false);
                if (irpRefundDetailsSummaryPDFFile.Count > 0) appUtil.mergePdfFiles(irpRefundDetailsSummaryPDFFile, irpRefundDetailsSummaryPDFDestinationFilePath, irpRefundDetailsSummaryPDFMergeFileName, false);
                if (auditUniformTransmittalNoticeReportPDFFile.Count > 0) appUtil.mergePdfFiles(auditUniformTransmittalNoticeReportPDFFile, auditUniformTransmittalNoticeReportPDFDestinationFilePath, auditUniformTransmittalNoticeReportPDFMergeFileName, false);
                if (errorCorrectionTransmittalRecapReportPDFFile.Count > 0) appUtil.mergePdfFiles(errorCorrectionTransmittalRecapReportPDFFile, errorCorrectionTransmittalRecapReportPDFDestinationFilePath, errorCorrectionTransmittalRecapReportPDFMergeFileName, false);
                if (generateNoticePDFFile.Count > 0) appUtil.mergePdfFiles(generateNoticePDFFile, generateNoticePDFDestinationFilePath, generateNoticeMergeFile, false);
                // Every counted supplement is marked successful once all reports and merges have
                // finished.
                sucessfullRecords = totalRecords;

            }
            catch (Exception ex)
            {
                // Only the message is logged and rethrown; the new exception has no inner
                // exception, so the original stack trace does not reach the caller.
                logger.fatal("Exception in TransmittalQueryService.generateReport():" + ex.Message);
                throw new Exception("Exception in TransmittalQueryService.generateReport():" + ex.Message);
            }
            double timeTakenInSec = (DateTime.Now - time).TotalSeconds;
            batchLogger.CommonProcess("Time Taken for Generate Transmittal Report :" + timeTakenInSec.ToString() + " sec");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Time Taken for Generate Transmittal Report : " + timeTakenInSec.ToString() + " sec");
            batchLogger.CommonProcess("End -Generate Transmittal Reports.");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End -Generate Transmittal Reports.");
            logger.debug("Exiting TransmittalQueryService.generateReport");
        }

        /// <summary>
        /// Writes one fixed-width text line per row returned by getDistinctAccountsForRemittedBatch
        /// into a timestamped file under the transmittals folder for today and ToDate's month. No
        /// file or folder is created when there are no rows. There is no catch here, so I/O and
        /// formatting errors go straight to the caller. tempData ends up holding the last row
        /// serialized.
        /// </summary>
        public void printDistinctAccountsForRemittedBatch(Query query, ref string tempData, BatchLogger batchLogger, OnlineBatchProcessDto onlineBatchprocessDto)
        {
            TransmittalHeaderDetailDto[] transmittalHeaderDetailDtos = null;
            tempData = "";
            logger.debug("Entering in TransmittalQueryService.printDistinctAccountsForRemittedBatch()");
            batchLogger.CommonProcess("Start - Generate Remitted batch file.");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Start - Generate Remitted batch file.");
            DateTime time = DateTime.Now;
            transmittalHeaderDetailDtos = _transmittalDao.getDistinctAccountsForRemittedBatch();
            string fileName = "RecordsToBeRemitted_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".txt";
            string directoryPath = Constants.ReportFolderPath.IRP.TransmittalsPath;
            string destinationFilePath = directoryPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/" + "RecordsToBeRemitted/";
            if (transmittalHeaderDetailDtos.Length > 0)
            {
                // The dated folder is created on first use, so repeated runs on the same day share
                // it, each writing its own timestamped file.
                if (!Directory.Exists(destinationFilePath))
                {
                    Directory.CreateDirectory(destinationFilePath);
                }
                // The using block disposes of the writer even when a row fails part way, leaving a
                // partly written file.
                using (TextWriter tw = new StreamWriter(destinationFilePath + fileName))
                {
                    for (int i = 0; transmittalHeaderDetailDtos != null && i < transmittalHeaderDetailDtos.Length; i++)
                    {
                        // Line layout: account padded to 9 digits, fleet to 4, expiry year as
                        // stored, month to 2, supplement to 4, the first 3 characters of SupType,
                        // then the invoice left-padded with '0' to 9. Example: account 1234, fleet
                        // 7, month 3 and supplement 12 give "000001234", "0007", "03" and "0012".
                        // Numbers with more digits than the pattern print in full, which widens
                        // that line.
                        string zeros = "000000000";
                        string zeros2 = "0000";
                        tempData = Utility.Standard.Util.SerializationUtil.InvokeMethods(transmittalHeaderDetailDtos[i]);
                        tw.Write(transmittalHeaderDetailDtos[i].AccountNo.ToString(zeros));
                        tw.Write(transmittalHeaderDetailDtos[i].FleetNo.ToString(zeros2));
                        tw.Write(transmittalHeaderDetailDtos[i].FleetExpYear);
                        tw.Write(transmittalHeaderDetailDtos[i].FleetExpMonth.ToString("00"));
                        tw.Write(transmittalHeaderDetailDtos[i].SupNo.ToString(zeros2));
                        // SupType must hold at least 3 characters; Substring(0, 3) throws
                        // otherwise.
                        tw.Write(transmittalHeaderDetailDtos[i].SupType.Substring(0, 3));
                        tw.Write(StringUtil.leftPad(transmittalHeaderDetailDtos[i].InvoiceNbr, 9, '0'));

                        tw.WriteLine();
                    }
                    tw.Close();
                }
            }
            // The logged time covers the query and the file writing together.
            double timeTakenInSec = (DateTime.Now - time).TotalSeconds;
            batchLogger.CommonProcess("Time Taken to Generate Remitted file : " + timeTakenInSec.ToString() + " sec");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Time Taken to Generate Remitted file : " + timeTakenInSec.ToString() + " sec");
            batchLogger.CommonProcess("End - Generate Remitted batch file.");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "End - Generate Remitted batch file.");
            logger.debug("Exiting from TransmittalQueryService.printDistinctAccountsForRemittedBatch()");
        }

    }

}
