/*
 * Saves a fleet supplement's per-jurisdiction mileage and keeps the related weight group
 * selections, comments, supplement fields and document records in step with it, writing "before"
 * and "after" images to the IRP transaction log. The two write paths, insertToMileageTable and
 * insertToMileageForAddJuris, follow the same order inside an ambient ReadCommitted
 * TransactionScope. They first work out which jurisdictions were added and which were dropped,
 * both measured against the stored mileage rows. Then they write the mileage rows, insert or
 * update weight selections for added jurisdictions and delete selections for dropped ones.
 * DoKIOSKStraightRWCMileage is the mobile entry point: it loads and validates a MileageVo, turns
 * it into the two DTO lists insertToMileageTable expects, saves, and fills the response DTO. All
 * keys (account, fleet, expiry year and month, supplement, session and transaction ids) come from
 * the SessionContext passed into each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using DocumentDto = Utility.Standard.Dto.Enterprise.McsDocumentDto;
using DocumentRelIrpDto = Utility.Standard.Dto.IRP.McsDocumentRelIrpDto;
using McsDocumentDao = GenDataLayer.Standard.Dao.McsDocumentDao;
using McsDocumentRelIrpDao = GenDataLayer.Standard.Dao.McsDocumentRelIrpDao;
using MileageDataVo = Utility.Standard.Vo.IRP.MileageVo.MileageDataVo;
using MileageDto = Utility.Standard.Dto.IRP.MileageDto;
using SupplementDto = Utility.Standard.Dto.IRP.SupplementDto;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Keeps no per-call state in fields; every method reads its account, fleet, expiry and
    /// supplement keys from the SessionContext argument, so one instance can serve different fleets
    /// in turn.
    /// </summary>
    public class MileageCommandService : IMileageCommandService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MileageCommandService));

        private MileageDao _mileageDao = null;
        private readonly FleetDao _fleetDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly ActivityLog _activityLog;
        private readonly CdJurDao _cdJurDao = null;
        private readonly WeightGroupDao _weightGroupDao = null;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao = null;
        private readonly McsDocumentDao _mcsDocumentDao = null;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao = null;
        private readonly ICommentCommandService _iCommentCommandService = null;
        private readonly ICdJurQueryService _iCdJurQueryService = null;
        private readonly IFleetQueryService _iFleetQueryService = null;
        private readonly ICommentQueryService _iCommentQueryService = null;
        private readonly IMileageQueryService _iMileageQueryService = null;
        private readonly IWorkInProgressQueryService _iWorkInProgressQueryService = null;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice = null;
        private readonly IDocumentQueryService _iDocumentQueryService = null;

        /// <summary>
        /// Stores each injected DAO and service in its field with no null checks, so a missing
        /// dependency only shows up when a method that uses it runs.
        /// </summary>
        public MileageCommandService(FleetDao fleetDao, MileageDao mileageDao, SupplementDao supplementDao, VehicleSupplementDao vehicleSupplementDao,
           CdJurDao cdJurDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, IBillingCommandService iBillingCommandService,
           ISupplementCommandService iSupplementCommandService, IrpTransLog irpTransLog, ISupplementQueryService iSupplementQueryService, ActivityLog activityLog,
           McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, ICommentCommandService iCommentCommandService, ICdJurQueryService iCdJurQueryService,
           IFleetQueryService iFleetQueryService, ICommentQueryService iCommentQueryService, IMileageQueryService iMileageQueryService, 
           IWorkInProgressQueryService iWorkInProgressQueryService, IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice, 
           IDocumentQueryService iDocumentQueryService)
        {
            _mcsDocumentDao = mcsDocumentDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _activityLog = activityLog;
            _iSupplementQueryService = iSupplementQueryService;
            _iBillingCommandService = iBillingCommandService;
            _iSupplementCommandService = iSupplementCommandService;
            _iDocumentQueryService = iDocumentQueryService;
            _vehicleSupplementDao = vehicleSupplementDao;
            _irpTransLog = irpTransLog;
            _fleetDao = fleetDao;
            _supplementDao = supplementDao;
            _weightGroupDao = weightGroupDao;
            _cdJurDao = cdJurDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _mileageDao = mileageDao;
            _iCommentCommandService = iCommentCommandService;
            _iCdJurQueryService = iCdJurQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iCommentQueryService = iCommentQueryService;
            _iMileageQueryService = iMileageQueryService;
            _iWorkInProgressQueryService = iWorkInProgressQueryService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
        }

        /// <summary>
        /// Writes mileageDtos as the stored rows, while mileageDetails is the full jurisdiction
        /// list used only to work out added and deleted jurisdictions; the two must describe the
        /// same submission. Returns 0 on every path that returns, and any failure is logged and
        /// rethrown wrapped, with the whole scope rolled back because Complete is never reached.
        /// </summary>
        public int insertToMileageTable(List<MileageDto> mileageDetails, List<MileageDto> mileageDtos, SessionContext irpSessionContext, string remoteAddr, 
            SupplementDto supplementDto, List<CommentDtoVO> commentList, List<DocumentDto> mcsDocumentDtoList, List<DocumentRelIrpDto> mcsDocumentRelIrpDtoList, 
            bool isFromCloseFleetBtn, string scanDocumentNowOrLater)
        {
            int result = 0;
            IrpTransLog _irpTransLog = this._irpTransLog;
            IrpTransLog irpTransLog = this._irpTransLog;
            // ReadCommitted options; the TimeSpan(0, m, 0) form reads
            // IrpSettings.TransactionTimeout as minutes, so a setting of 5 gives a five-minute
            // timeout. The same options are used by fleetDocumentCollectionFromUpdateDocument,
            // which lets its nested scope join this one.
            var txo = new TransactionOptions();
            txo.IsolationLevel = IsolationLevel.ReadCommitted;
            txo.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);

            // Filled inside the scope but read only after it ends, so the DMS popup URL is built
            // once the database work has been completed.
            List<string> documentQueueIdList = new List<string>();

            try
            {
                // Required joins an ambient transaction if the caller already has one, otherwise
                // starts a new one; disposal without Complete rolls back every write below,
                // including the document writes done in the nested call.
                using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, txo))
                {
                    int acctNumber = irpSessionContext.getAccountNumber();
                    short fleetNumber = irpSessionContext.getFleetNumber();
                    short fleetYear = irpSessionContext.getFleetExpCcYy();
                    short fleetMonth = irpSessionContext.getFleetExpMm();
                    short suppNo = irpSessionContext.getSupplementNbr();
                    int sessionNbr = irpSessionContext.getSessionNbr();
                    int transactionNumber = irpSessionContext.getTransectionId();

                    // For an FRP fleet, every IRP jurisdiction missing from mileageDetails
                    // (compared case-insensitively) gets a zero-mileage row added to both lists.
                    // Example: with IRP jurisdictions AB and BC and only AB submitted, a BC row
                    // with mileage 0 is appended to mileageDetails and a full BC row is appended
                    // to mileageDtos to be written.
                    if (irpSessionContext.IsFRPFleet)
                    {
                        // Used only for its FltEffDate, so a null result would throw a
                        // NullReferenceException when the effective year is read, and the scope
                        // would roll back.
                        FleetDto fleetBaseData = _fleetDao.fetchFleetDto(acctNumber, fleetNumber, fleetYear, fleetMonth);
                        CdJurDto[] irpJurisdictionArray = _iCdJurQueryService.getIRPJurisdiction();
                        for (int j = 0; j < irpJurisdictionArray.Length; j++)
                        {
                            CdJurDto jurisDto = irpJurisdictionArray[j];

                            bool jurisNotFound = !mileageDetails.Any(x => StringUtil.equalsIgnoreCase(x.Jur, jurisDto.Jur));
                            if (jurisNotFound)
                            {
                                // This entry carries only Jur, type and zero mileage, which is all
                                // the later jurisdiction comparisons read from mileageDetails.
                                MileageDto m = new MileageDto();
                                m.Jur = jurisDto.Jur;
                                m.MileageType = "A";
                                m.MileageTypeString = "A";
                                m.MileageNumber = 0;
                                mileageDetails.Add(m);

                                // This is the row that is actually written: it gets the full key
                                // set, mileage plan "I", percentage 0 and the fleet effective year
                                // and month as unpadded strings (March gives "3").
                                MileageDto mileageDto = new MileageDto();
                                mileageDto.AccountNbr = acctNumber;
                                mileageDto.FleetNumber = fleetNumber;
                                mileageDto.FltExpYear = fleetYear;
                                mileageDto.FltExpMonth = fleetMonth;
                                mileageDto.SuppNumber = suppNo;
                                mileageDto.Jur = jurisDto.Jur;
                                mileageDto.MileageType = "A";
                                mileageDto.MileageTypeString = "A";
                                mileageDto.MileageNumber = 0;
                                mileageDto.MileagePercentage = 0;
                                mileageDto.MileageEffYear = fleetBaseData.FltEffDate.Year.ToString();
                                mileageDto.MileageEffMonth = fleetBaseData.FltEffDate.Month.ToString();
                                mileageDto.Within100Per = "N";
                                mileageDto.MileagePlan = "I";

                                mileageDto.LastUpdTs = DateTime.Now;
                                mileageDto.LastUpdUserId = irpSessionContext.getUserId();
                                mileageDto.OfficeId = irpSessionContext.OfficeId;
                                mileageDtos.Add(mileageDto);
                            }
                        }
                    }

                    // Both lists are worked out before any mileage row is written:
                    // deletedJurisdiction compares against the mileage rows already stored for
                    // this supplement, so running it after setMileage would compare against the
                    // new rows.
                    List<string> addedJuris = _iMileageQueryService.extractAddedJuris(mileageDetails, irpSessionContext);
                    List<string> deletedJuris = deletedJurisdiction(mileageDetails, irpSessionContext);

                    // Runs for this session number and transaction id under the TransLog.MILEAGE
                    // category before any new entry is written in this pass.
                    _irpTransLog.transLogBackOut(sessionNbr, transactionNumber, TransLog.MILEAGE, irpSessionContext, null);

                    //Sets the Update User ID to the database update.
                    string updateUserId = "";
                    updateUserId = irpSessionContext.getUserId();

                    //Inserts the Mileage data into the mileage table
                    for (int i = 0; i < mileageDtos.Count; i++)
                    {
                        MileageDto m = mileageDtos[i];
                        if (m == null)
                        {
                            continue;
                        }
                        m.setLastUpdUserId(updateUserId);
                        m.setLastUpdTs(DateTime.Now);
                        m.OfficeId = irpSessionContext.OfficeId;
                        m.WorkStationId = irpSessionContext.WorkstationId;
                        _mileageDao.setMileage(m);
                        irpTransLog.insertTransLog(irpSessionContext, transactionNumber,
                            DBTablesNames.MCS_IR_MI, "I", "A", 
                            TransLog.MILEAGE, m.getString());
                    }

                    //Get IRP weight group list
                    WeightGroupDto[] weightGroupList = _weightGroupDao.fetchWeightGroupFor(irpSessionContext.getAccountNumber(),
                        irpSessionContext.getFleetNumber());
                    //Gets all jurisdictions Maximum Weights through converted Effective Date in database.
                    CdJurDto[] allJurisMaxWeights = _iCdJurQueryService.getAllJurisMaxWeightBasedOnEffDate(supplementDto.SuppEffDate);

                    // Both -1 values are passed to the comment service as the weight arguments for
                    // mileage comments.
                    int weightQ = -1, oldWeightQ = -1;

                    //Insert Mileage Comments to McsComment Table.
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, weightQ, oldWeightQ, "MLG", TransLog.BLANK);

                    // jurWeight is reset for each added jurisdiction; finalWeightGroupNo stays 0
                    // throughout, so every WeightDto built in this method carries an old weight of
                    // 0.
                    int jurWeight = 0;
                    int finalWeightGroupNo = 0;

                    //Loops till the List of added juris and Weight group list in the list
                    for (int jurCount = 0; allJurisMaxWeights != null && jurCount < addedJuris.Count; jurCount++)
                    {
                        string sJurisdictions = addedJuris[jurCount].ToString();

                        //Loops till the Max Weight Group No is obatined
                        int maxWeight = 0;
                        // Trimmed, case-insensitive match that stops at the first hit; a
                        // jurisdiction with no entry keeps a maximum weight of 0.
                        for (int h = 0; h < allJurisMaxWeights.Length; h++)
                        {
                            CdJurDto cdJurisDto = allJurisMaxWeights[h];
                            if (cdJurisDto != null && cdJurisDto.Jur.Trim().ToUpper() == sJurisdictions.Trim().ToUpper())
                            {
                                maxWeight = Convert.ToInt32(cdJurisDto.MaxWeight);
                                break;
                            }
                        }
                        jurWeight = maxWeight;
                        // A weight group is touched only when its maximum gross weight is strictly
                        // above the jurisdiction maximum. US jurisdictions compare against
                        // getMaxGrossWgtQ and all others against MaxGrossWgtKgs. Example: with a
                        // jurisdiction maximum of 80000 and groups at 26000, 80000 and 90000, only
                        // the 90000 group is processed.
                        for (int i = 0; weightGroupList != null && i < weightGroupList.Length; i++)
                        {
                            if (jurWeight < (AppUtil.getCountryCode(sJurisdictions).Trim().ToUpper().Equals("US")
                                        ? weightGroupList[i].getMaxGrossWgtQ() : weightGroupList[i].MaxGrossWgtKgs))
                            {
                                int weightGroupNo = weightGroupList[i].getWgtGroupNbr();
                                //Check if record present in weightGroupSelectionDao table
                                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new[] { "RWC", "RNC" }))
                                {
                                    var jurisWeight = _weightGroupSelectionDao.fetchWeightGroupSelection(irpSessionContext.getAccountNumber(),
                                    irpSessionContext.getFleetNumber(), weightGroupNo, sJurisdictions, irpSessionContext.getFleetExpCcYy(),
                                    irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                                    if (jurisWeight != null && (jurWeight < (AppUtil.getCountryCode(sJurisdictions).Trim().ToUpper().Equals("US") ? jurisWeight.getWgtQ() : jurisWeight.WgtKgs)))
                                    {
                                        WeightDto weightDto = convertToWeightDto(irpSessionContext, weightGroupNo, sJurisdictions, jurWeight, finalWeightGroupNo);
                                        // The "B" entry holds the row as read before the update
                                        // and the "A" entry the row written, so the log keeps both
                                        // images.
                                        irpTransLog.insertTransLog(irpSessionContext, transactionNumber, DBTablesNames.MCS_IR_WGT, "U", "B", TransLog.MILEAGE, jurisWeight.getString());
                                        _weightGroupSelectionDao.updateWeightGroupSelection(weightDto);
                                        irpTransLog.insertTransLog(irpSessionContext, transactionNumber, DBTablesNames.MCS_IR_WGT, "U", "A", TransLog.MILEAGE, weightDto.getString());
                                    }
                                    else if (jurisWeight == null && jurWeight != 0)
                                    {
                                        WeightDto weightDto = convertToWeightDto(irpSessionContext, weightGroupNo, sJurisdictions, jurWeight, finalWeightGroupNo);
                                        setWeightGroupSelection(weightDto);
                                        irpTransLog.insertTransLog(irpSessionContext, transactionNumber, DBTablesNames.MCS_IR_WGT, "I", "A", TransLog.MILEAGE, weightDto.getString());
                                    }
                                }
                                else
                                {
                                    // For other functions the selection is inserted when absent
                                    // and otherwise updated unconditionally, even when the
                                    // jurisdiction maximum is 0.
                                    var oldWeightGroup = convertToWeightDto(irpSessionContext, weightGroupNo, sJurisdictions, jurWeight, finalWeightGroupNo);
                                    var weight = _weightGroupSelectionDao.getWeight(oldWeightGroup.AccountNbr, oldWeightGroup.FltNbr, oldWeightGroup.FltExpCcYy,
                                        oldWeightGroup.FltExpMm, oldWeightGroup.SupNbr, oldWeightGroup.Juris, oldWeightGroup.WgtGroupNbr);
                                    if (weight == null)
                                    {
                                        setWeightGroupSelection(oldWeightGroup);
                                        irpTransLog.insertTransLog(irpSessionContext, transactionNumber, DBTablesNames.MCS_IR_WGT, "I", "A", TransLog.MILEAGE, oldWeightGroup.getString());
                                    }
                                    else
                                    {
                                        irpTransLog.insertTransLog(irpSessionContext, transactionNumber, DBTablesNames.MCS_IR_WGT, "U", "B", TransLog.MILEAGE, weight.getString());
                                        _weightGroupSelectionDao.updateWeightGroupSelection(oldWeightGroup);
                                        irpTransLog.insertTransLog(irpSessionContext, transactionNumber, DBTablesNames.MCS_IR_WGT, "U", "A", TransLog.MILEAGE, oldWeightGroup.getString());
                                    }
                                }
                            }
                        }
                    }

                    //loops till the deletedJurisdiction
                    for (int i = 0; i < deletedJuris.Count; i++)
                    {
                        string deletedJuris2 = deletedJuris[i].ToString();
                        // The loop expects an array here; an empty array deletes nothing for that
                        // jurisdiction.
                        WeightDto[] weightArray = _weightGroupSelectionDao.getWtForJuris(acctNumber, fleetNumber, fleetYear, fleetMonth, suppNo, deletedJuris2);
                        for (int j = 0; j < weightArray.Length; j++)
                        {
                            WeightDto weightObj = weightArray[j];
                            _weightGroupSelectionDao.deleteWeightForJuris(acctNumber, fleetNumber, weightObj.getWgtGroupNbr(),
                            fleetYear, fleetMonth, suppNo, deletedJuris2);
                            irpTransLog.insertTransLog(irpSessionContext, transactionNumber,
                                DBTablesNames.MCS_IR_WGT, "D", "B", TransLog.BLANK, weightObj.getString());
                        }
                    }

                    // The supplement comment is saved when the session holds one or when
                    // supplementDto.getVehQ() is positive.
                    if (irpSessionContext.getSupComment() != null || supplementDto.getVehQ() > 0)
                    {
                        //Insert supplement comment to database.
                        _iSupplementCommandService.UpdateSupplementComment(irpSessionContext, supplementDto);
                    }

                    if ((mcsDocumentDtoList != null) && (mcsDocumentDtoList.Count > 0))
                    {
                        // For "Y" or "L" (case-insensitive), the context's module name is set to
                        // "MILEAGE" before the document routine, which uses the same two values to
                        // request a DMS scan URL.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentNowOrLater, new[] { "Y", "L" }))
                        {
                            irpSessionContext.setTin(irpSessionContext.getTin());
                            irpSessionContext.setUsdot(irpSessionContext.getUsdotNo());
                            irpSessionContext.setRegistrantName(irpSessionContext.getRegistrantName());
                            irpSessionContext.ModuleName = "MILEAGE";
                        }

                        // Opens its own Required scope with the same options, so it joins this
                        // transaction and its document inserts and updates commit or roll back
                        // together with the mileage writes.
                        fleetDocumentCollectionFromUpdateDocument(mcsDocumentDtoList, mcsDocumentRelIrpDtoList, irpSessionContext, scanDocumentNowOrLater);

                        // Only positive QueueId values are collected, as strings, for the DMS
                        // popup built after the transaction.
                        foreach (DocumentDto mcsDocumentDto in mcsDocumentDtoList)
                        {
                            if (mcsDocumentDto.QueueId > 0)
                            {
                                documentQueueIdList.Add(Convert.ToString(mcsDocumentDto.QueueId));
                            }
                        }
                    }

                    // Closing path: the supplement is stamped with a remitted date, state "C" and
                    // update fields and logged before and after. Tier calculation and the activity
                    // log entry run even when no supplement row is found.
                    if (isFromCloseFleetBtn)
                    {
                        SupplementDto sup = _iSupplementQueryService.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                        irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                        if (sup != null)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.MILEAGE, sup.getString());
                            sup.RemmitedD = DateTime.Now;
                            sup.SuppStateInd = "C";
                            sup.setLastUpdTs(DateTime.Now);
                            sup.setLastUpdUserId(irpSessionContext.getUserId());
                            sup.OfficeId = irpSessionContext.OfficeId;
                            _supplementDao.updateSupplementFor(sup);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_SUP, "U", "A", TransLog.MILEAGE, sup.getString());
                        }
                        _iBillingCommandService.calculateAndStoreTier(acctNumber, fleetNumber, fleetYear, fleetMonth, suppNo, irpSessionContext);
                        _activityLog.addActivityToLog(AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(),
                            irpSessionContext.WorkstationId, "NEW IRP FLEET WITHOUT VEHICLE", irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(),
                            irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), "", 0, irpSessionContext.IsInternal, irpSessionContext);
                    }

                    // Only reached when every step above succeeded; without it the scope rolls
                    // back on disposal.
                    transactionScope.Complete();
                }

                // True only when scanDocumentNowOrLater equals "Y" ignoring case; "L" does not
                // open the popup here.
                if (StringUtil.equalsIgnoreCaseOr("Y", new[] { scanDocumentNowOrLater }))
                {
                    if (documentQueueIdList.Count > 0)
                    {
                        // The popup URL is built from the collected queue ids and stored on the
                        // context, replacing any URL the document routine stored earlier.
                        string dmsUrl = _iDocumentQueryService.getDMSUrlPopup("Y", irpSessionContext.UserId,
                            irpSessionContext.LocId, string.Empty, "QUEUE", documentQueueIdList.ToArray(), string.Empty);
                        irpSessionContext.OpenDMSUrl = dmsUrl;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs at fatal level and rethrows with the original exception as the inner
                // exception, so callers see one wrapped exception type.
                logger.fatal("Exception while fetching MileageCommandService.insertToMileageTable() from database.", e);
                throw new Exception("Exception while fetching MileageCommandService.insertToMileageTable() from database." + e.Message, e);
            }
            finally
            {
            }

            // Logged only on success, since every failure path throws before this point.
            logger.debug("Entered MileageModuleImpl.insertToMileageTable()");
            return result;
        }

        /// <summary>
        /// Inserts a single weight group selection row; any DAO failure is logged and rethrown
        /// wrapped, which aborts the caller's transaction scope.
        /// </summary>
        public void setWeightGroupSelection(WeightDto weightDto)
        {
            logger.debug("Entering MileageCommandService.setWeightGroupSelection()");
            try
            {
                _weightGroupSelectionDao.insertWeightGroupSelection(weightDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at MileageCommandService.setWeightGroupSelection() while inserting WeightGroupSelection : ", ex);
                throw new Exception("Exception at MileageCommandService.setWeightGroupSelection() while inserting WeightGroupSelection : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting MileageCommandService.setWeightGroupSelection()");
        }
        /// <summary>
        /// Returns the jurisdictions of the mileage rows stored for this supplement that have no
        /// case-insensitive match in mileageDetails. Example: stored AB, BC, ON against submitted
        /// AB and ON gives [BC]. When the DAO returns null, the result is an empty list.
        /// </summary>
        private List<string> deletedJurisdiction(List<MileageDto> mileageDetails, SessionContext irpSessionContext)
        {
            List<string> deletedJurisNames = new List<string>();
            logger.debug("Entering MileageCommandService.deletedJurisdiction()");
            try
            {
                MileageDto[] allMileageArray = _mileageDao.getMileageFor(
                    irpSessionContext.getAccountNumber(),
                    irpSessionContext.getFleetNumber(),
                    irpSessionContext.getFleetExpCcYy(),
                    irpSessionContext.getFleetExpMm(),
                    irpSessionContext.getSupplementNbr());
                if (allMileageArray != null && (mileageDetails != null || mileageDetails.Count > 0))
                {
                    for (int i = 0; i < allMileageArray.Length; i++)
                    {
                        string jur = allMileageArray[i].getJur();
                        bool flag = false;
                        MileageDto mileageObj = null;
                        for (int j = 0; j < mileageDetails.Count; j++)
                        {
                            mileageObj = mileageDetails[j];
                            if (StringUtil.equalsIgnoreCase(mileageObj.getJur(), jur))
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            deletedJurisNames.Add(jur);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MileageCommandService.deletedJurisdiction()--" + ex.ToString());
                throw new Exception("Exception in MileageCommandService.deletedJurisdiction() ." + ex.Message, ex);
            }
            return deletedJurisNames;
        }
        /// <summary>
        /// Differs from insertToMileageTable in four ways: it fills in no FRP jurisdictions, it
        /// replaces any stored row for a jurisdiction, it inserts weight selections only where none
        /// exist, and it moves vehicles into the supplement when it has none. It returns 0 on every
        /// path that returns.
        /// </summary>
        public int insertToMileageForAddJuris(List<MileageDto> mileageDetails, List<MileageDto> mileageDtos, SessionContext irpSessionContext,
            string remoteAddr, List<CommentDtoVO> commentList,
            List<DocumentDto> mcsDocumentDtoList, List<DocumentRelIrpDto> mcsDocumentRelIrpDtoList, SupplementDto supplementDto)
        {
            logger.info("Entered MileageCommandService.insertToMileageForAddJuris()");
            int result = 0;
            IrpTransLog _irpTransLog = this._irpTransLog;
            IrpTransLog irpTransLog = this._irpTransLog;
            TransactionOptions txo;
            txo = default(TransactionOptions);
            txo.IsolationLevel = IsolationLevel.ReadCommitted;
            // Same ReadCommitted isolation and minute-based timeout as the other write paths.
            txo.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);
            try
            {
                using TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, txo);
                int acctNumber = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fleetYear = irpSessionContext.getFleetExpCcYy();
                short fleetMonth = irpSessionContext.getFleetExpMm();
                short suppNo = irpSessionContext.getSupplementNbr();
                // The session number is held as a long here and passed to transLogBackOut with the
                // literal "MIL" category.
                long allSetssionInfo = irpSessionContext.getSessionNbr();
                int trnNo = irpSessionContext.getTransectionId();
                string insertUpdateUserInfo = "";

                //Insert the mileage info
                insertUpdateUserInfo = irpSessionContext.getUserId();

                //Extract added Juris and deleted Juris
                List<string> addedJuris = _iMileageQueryService.extractAddedJuris(mileageDetails, irpSessionContext);
                List<string> deletedJuris = deletedJurisdiction(mileageDetails, irpSessionContext);

                _irpTransLog.transLogBackOut(allSetssionInfo, trnNo, "MIL",
                    irpSessionContext, null);
                for (int i = 0; i < mileageDtos.Count; i++)
                {
                    MileageDto m = mileageDtos[i];
                    if (m == null)
                    {
                        continue;
                    }
                    m.setLastUpdUserId(insertUpdateUserInfo);
                    m.setLastUpdTs(DateTime.Now);
                    m.OfficeId = irpSessionContext.OfficeId;
                    //IF Record is present in Database then get detail and insert into transactionLog
                    //then set the Values acquired from web.
                    MileageDto temp = _mileageDao.fetchMileage(acctNumber, fleetNumber, fleetYear, fleetMonth, m.getJur());
                    if (temp != null)
                    {
                        _mileageDao.deleteMileageForJur(acctNumber, fleetNumber, fleetYear, fleetMonth, temp.getSuppNumber(), m.getJur());
                        irpTransLog.insertTransLog(irpSessionContext, trnNo,
                                DBTablesNames.MCS_IR_MI, "D", "B",
                                "MIL", temp.getString());
                        _mileageDao.setMileage(m);
                        irpTransLog.insertTransLog(irpSessionContext, trnNo, DBTablesNames.MCS_IR_MI, "I",
                            "A", "MIL", m.getString());
                    }
                    else
                    {
                        // No stored row for this jurisdiction, so the new row is inserted and
                        // logged directly.
                        _mileageDao.setMileage(m);
                        irpTransLog.insertTransLog(irpSessionContext, trnNo, DBTablesNames.MCS_IR_MI, "I",
                            "A", "MIL", m.getString());
                    }
                }

                //Gets all jurisdictions Maximum Weight.
                CdJurDto[] allJurisMaxWeights = _iCdJurQueryService.getAllJurisMaxWeight();
                // oldWgtQ is never changed, so every selection inserted here carries an old weight
                // of 0.
                int wgtQ = 0, oldWgtQ = 0;
                for (int jurCount = 0; allJurisMaxWeights != null && jurCount < addedJuris.Count; jurCount++)
                {
                    string sJurisdictions = addedJuris[jurCount].ToString();
                    int jurWgtQ = 0;
                    for (int h = 0; h < allJurisMaxWeights.Length; h++)
                    {
                        CdJurDto cdJurisDto = allJurisMaxWeights[h];
                        // Trimmed but case-sensitive match: a submitted "ab" would not match a
                        // stored "AB" and would keep a maximum weight of 0.
                        if (cdJurisDto != null && cdJurisDto.Jur.Trim().Equals(sJurisdictions.Trim()))
                        {
                            jurWgtQ = Convert.ToInt32(cdJurisDto.MaxWeight);
                            break;
                        }
                    }
                    wgtQ = jurWgtQ;
                    //Gives the weight group list
                    WeightGroupDto[] weightGroupDtos = _weightGroupDao.fetchWeightGroupFor(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber());
                    for (int i = 0; weightGroupDtos != null && i < weightGroupDtos.Length; i++)
                    {
                        //Check if the data is present in the WeightGroupSelectionDao table
                        WeightDto weightDtocheck = _weightGroupSelectionDao.fetchWeightGroupSelection(acctNumber, fleetNumber, weightGroupDtos[i].getWgtGroupNbr(),
                             sJurisdictions, fleetYear, fleetMonth, suppNo);
                        string country = AppUtil.getCountryCode(sJurisdictions);
                        // A row is inserted only when no selection exists yet and the weight is
                        // strictly below the group maximum. Country code "US" compares against
                        // pounds and "CA" against kilograms; any other code inserts nothing.
                        if (weightDtocheck == null && ((country == "US" && wgtQ < weightGroupDtos[i].getMaxGrossWgtQ()) ||
                                       (country == "CA" && wgtQ < weightGroupDtos[i].MaxGrossWgtKgs)))
                        {
                            int weightgroupNo = weightGroupDtos[i].getWgtGroupNbr();
                            WeightDto weightdto = convertToWeightDto(irpSessionContext, weightgroupNo, sJurisdictions, wgtQ, oldWgtQ);
                            weightdto.OfficeId = irpSessionContext.OfficeId;
                            setWeightGroupSelection(weightdto);
                            irpTransLog.insertTransLog(irpSessionContext, trnNo,
                            DBTablesNames.MCS_IR_WGT, "I", "A", TransLog.BLANK, weightdto.getString());
                        }
                    }
                }

                //Delete the weigths from juris based on Mileage
                for (int i = 0; i < deletedJuris.Count; i++)
                {
                    string deletedJuris2 = deletedJuris[i].ToString();
                    WeightDto[] weightArray = _weightGroupSelectionDao.getWtForJuris(acctNumber, fleetNumber,
                        fleetYear, fleetMonth, suppNo, deletedJuris2);
                    for (int j = 0; j < weightArray.Length; j++)
                    {
                        WeightDto weightObj = weightArray[j];
                        _weightGroupSelectionDao.deleteWeightForJuris(acctNumber, fleetNumber,
                        weightObj.getWgtGroupNbr(), fleetYear, fleetMonth, suppNo, deletedJuris2);
                        irpTransLog.insertTransLog(irpSessionContext, trnNo,
                            DBTablesNames.MCS_IR_WGT, "D", "B", TransLog.BLANK, weightObj.getString());
                    }
                }

                int weightQ2 = -1, oldWeightQ2 = -1;
                _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, commentList, weightQ2, oldWeightQ2, "MLG", TransLog.BLANK);

                // When the supplement has no vehicles, vehicles are transferred into it with both
                // optional arguments null.
                int vehCount = _vehicleSupplementDao.fetchVehicleSuppCount(acctNumber, fleetNumber, fleetYear, fleetMonth, suppNo);
                if (vehCount == 0)
                {
                    _iVehicleSupplementCommandSevice.transferVehicleToNewSupplement(irpSessionContext, null, null);
                }

                // Documents and relations are paired by index, so the relation list must be at
                // least as long as the document list. Each relation takes its document's DocNbr as
                // it stands after the insert call.
                for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                {
                    _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                    irpTransLog.insertTransLog(irpSessionContext, trnNo,
                    DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.MILEAGE, mcsDocumentDtoList[i].getString());
                    mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                    _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);

                    irpTransLog.insertTransLog(irpSessionContext, trnNo, DBTablesNames.MCS_DOCUMENT_REL_IRP, "I",
                    "A", TransLog.MILEAGE, mcsDocumentRelIrpDtoList[i].getString());
                    logger.info("McsDocumentDto insert : " + mcsDocumentDtoList[i].getString());
                }

                // Only the session comment triggers the supplement comment update on this path; no
                // vehicle count is checked.
                if (irpSessionContext.getSupComment() != null)
                {
                    _iSupplementCommandService.UpdateSupplementComment(irpSessionContext, supplementDto);
                }

                ts.Complete();
            }
            catch (Exception ex)
            {
                // Rethrown wrapped without a fatal log entry, unlike the other methods.
                throw new Exception("Exception while fetching MileageCommandService.insertToMileageForAddJuris() from database." + ex.Message, ex);
            }
            finally
            {
            }
            logger.info("Exiting MileageCommandService.insertToMileageForAddJuris()");
            return result;
        }
        /// <summary>
        /// Builds a WeightDto for the session's fleet supplement, jurisdiction and group. Country
        /// "CA" fills the kilogram fields and any other code fills the pound fields; for example, a
        /// CA jurisdiction with wgtQ 36000 gets WgtKgs 36000 and OldWgtKgs 0. getCountryCode must
        /// not return null, because Equals is called on its result.
        /// </summary>
        private WeightDto convertToWeightDto(SessionContext irpSessionContext, int weightGroupNo, string juris, int wgtQ, int oldWgtQ)
        {
            WeightDto _weightDto = new WeightDto();
            _weightDto.setAccountNbr(irpSessionContext.getAccountNumber());
            _weightDto.setFltNbr(irpSessionContext.getFleetNumber());
            _weightDto.setFltExpCcYy(irpSessionContext.getFleetExpCcYy());
            _weightDto.setFltExpMm(irpSessionContext.getFleetExpMm());
            _weightDto.setSupNbr(irpSessionContext.getSupplementNbr());
            _weightDto.setJuris(juris);
            _weightDto.setWgtGroupNbr(weightGroupNo);

            string country = AppUtil.getCountryCode(juris);
            if (country.Equals("CA"))
            {
                _weightDto.WgtKgs = wgtQ;
                _weightDto.OldWgtKgs = oldWgtQ;
            }
            else
            {
                _weightDto.setWgtQ(wgtQ);
                _weightDto.setOldWgtQ(oldWgtQ);
            }
            _weightDto.setLastUpdUserId(irpSessionContext.getUserId());
            _weightDto.setLastUpdTs(DateTime.Now);
            _weightDto.OfficeId = irpSessionContext.OfficeId;
            _weightDto.WorkStationId = irpSessionContext.WorkstationId;
            return _weightDto;
        }
        /// <summary>
        /// Deletes the mileage row for one jurisdiction of the given supplement, with no
        /// transaction log entry; failures are logged and rethrown wrapped.
        /// </summary>
        public void deleteMileageForJur(int accountnumber, short fleetNumber,
            short fleetYear, short fleetMonth, short suppNo, string jur)
        {
            logger.debug("Entering MileageCommandService.deleteMileageForJur()");
            try
            {
                _mileageDao.deleteMileageForJur(accountnumber,
                fleetNumber,
                fleetYear,
                fleetMonth,
                suppNo,
                jur);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while deleting MileageCommandService.deleteMileageForJur() from database.", e);
                throw
                    new Exception("Exception while deleting MileageCommandService.deleteMileageForJur() from database." + e.Message, e);
            }
            logger.debug("Exiting MileageCommandService.deleteMileageForJur()");
        }

        /// <summary>
        ///  Method to calculate Mileage based on mileage type selected
        /// </summary>
        public AppErrors DoKIOSKStraightRWCMileage(SessionContext context, MTranscationReqDto mTranscationReqDto, MTranscationRespDto mTranscationRespDto)
        {
            // For TRANS_STEP "INIT_RWC", the stored mileage is loaded and saved back with a
            // generated comment. "INIT_RWC_DIST" also applies the requested distances and
            // validates them before saving. For any other step, neither block runs and the save
            // works from the model as built here.
            logger.debug("Entering MileageCommandService.DoKIOSKStraightRWCMileage()");
            AppErrors appErrors = new AppErrors();
            try
            {
                MileageVo model = new MileageVo();
                var allCommentDtoList = new List<CommentDtoVO>();
                // Used for the mileage effective date and passed on to the save, so a missing
                // supplement would throw here and be rethrown wrapped.
                var supplementDto = _iSupplementQueryService.getSupplement(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);
                var fleetDto = _iFleetQueryService.fetchFleetDto(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);

                model.AccountNo = context.AccountNumber.ToString();
                model.FleetNo = context.FleetNumber.ToString();
                model.FltExpYear = context.FleetExpCcYy.ToString();
                model.FltExpMonth = context.FleetExpMm.ToString();
                model.SupplementNo = context.SupplementNbr.ToString();
                model.MileageEffCCYY = supplementDto.getSuppEffDate().Year.ToString();
                // The month is padded to two digits, so March gives "03", unlike the unpadded
                // months written for FRP rows.
                model.MileageEffMonth = supplementDto.getSuppEffDate().Month.ToString().PadLeft(2, '0');

                if (StringUtil.equalsIgnoreCaseOr(mTranscationReqDto.TRANS_STEP, new string[] { "INIT_RWC", "INIT_RWC_DIST" }))
                {
                    // The later steps read model.MileageDataVMList and model.DistanceType after
                    // this call, and its errors are merged into appErrors.
                    appErrors.addAppErrors(_iMileageQueryService.MileageDetail(context, model, appErrors));
                }

                if (StringUtil.equalsIgnoreCase(mTranscationReqDto.TRANS_STEP, "INIT_RWC_DIST"))
                {

                    // Session number and transaction id are taken from the supplement so the save
                    // below logs under that supplement's work-in-progress transaction.
                    ServiceTransDto serviceTransDto = _iWorkInProgressQueryService.getTransactionIdFor(supplementDto.getSessionNbr());
                    context.setSessionNbr(supplementDto.getSessionNbr());
                    context.setTransectionId(serviceTransDto.getServiceTransId());

                    List<string> irpJurs = _iCdJurQueryService.getJurisForNonIRP();

                    List<MileageDataVo> mileageDataVMList = new List<MileageDataVo>();

                    // Each requested jurisdiction updates the first model row with a matching code
                    // (case-insensitive), setting the model's distance type, mileage and
                    // percentage. Requested jurisdictions with no model row are ignored.
                    foreach (JurMileage jurMileage in mTranscationReqDto.MileageDto.JurMileage)
                    {
                        foreach (MileageDataVo mileageDto in model.MileageDataVMList)
                        {
                            if (StringUtil.equalsIgnoreCase(mileageDto.JurCode, jurMileage.JUR))
                            {
                                mileageDto.MileageType = model.DistanceType;
                                mileageDto.Mileage = jurMileage.MILEAGE;
                                mileageDto.Percent = jurMileage.PERCENTAGE;
                                break;
                            }
                        }
                    }

                    // The copy is a separate list holding the same MileageDto objects, so entries
                    // added or removed by organisedMileageData do not change the membership of
                    // mileageDtoList, which the validators read.
                    List<MileageDto> mileageDtoList = ConvertToMileageDtoList(context, model.MileageDataVMList);
                    var alteredMileageDtoList = new List<MileageDto>();
                    alteredMileageDtoList.AddRange(mileageDtoList);
                    bool dbIsFRPFleet = context.IsFRPFleet;
                    MileageDto[] organisedMileageDtos = _iMileageQueryService.organisedMileageData(alteredMileageDtoList, context, model, false, ref dbIsFRPFleet);
                    model.MileageDataVMList = _iMileageQueryService.ConvertMileageDataDtostoViewModel(context, _iMileageQueryService.ConvertMileageDtosToMileageDataDtos(organisedMileageDtos, null),false);

                    // Sums the percentages of the organised rows. The "#######.000" format keeps
                    // three decimals and drops a leading zero, so a total of 0.5 gives ".500" and
                    // 100 gives "100.000".
                    decimal totalPercentage = 0;
                    for (int i = 0; i < organisedMileageDtos.Length; i++)
                    {
                        totalPercentage = totalPercentage + Convert.ToDecimal(organisedMileageDtos[i].getMileagePercentage());
                    }

                    model.TotalPercentage = totalPercentage.ToString("#######.000");


                    appErrors.addAppErrors(_iMileageQueryService.ValidateMileagePage(model, mileageDtoList, context));


                    // extractErrors returns null when no error has been collected; the field
                    // validators run only when the page-level check passed.
                    if (AppUtil.extractErrors(appErrors) == null)
                    {
                        appErrors.addAppErrors((_iMileageQueryService.validate(mileageDtoList, context, UtilSettings.BaseJuris)));
                        appErrors.addAppErrors(_iMileageQueryService.validateForNewJurisdiction(mileageDtoList, context, appErrors));
                        appErrors.addAppErrors(_iMileageQueryService.validateForEstimateMileageChart(mileageDtoList, context, appErrors, model));
                        appErrors.addAppErrors(_iMileageQueryService.validateForOverrideContiguous(mileageDtoList, context, appErrors, model));
                        appErrors.addAppErrors(_iMileageQueryService.validateForChangedEstimatedMlg(mileageDtoList, context, appErrors, (short)fleetDto.FltEffDate.Year, model));
                        appErrors.addAppErrors(_iMileageQueryService.validateForMlgEffYearChanges(mileageDtoList, context, appErrors));

                        // When the base jurisdiction has zero mileage but some other jurisdiction
                        // has a non-zero value, external users get an error. First throws if no
                        // row's Jur equals UtilSettings.BaseJuris, so that row must be present.
                        if (AppUtil.extractErrors(appErrors) == null && (mileageDtoList.Where(a => a.Jur.Equals(UtilSettings.BaseJuris)).First().MileageNumber == 0 && mileageDtoList.Where(a => a.MileageNumber != 0).ToList().Count > 0 ))
                        {
                            if (!context.IsInternal)
                            {
                                appErrors.addAppError(new AppError("Mileage.BaseJurisType", "errors.required", UtilSettings.ErrorMessages(ErrorMessages.IRPMLG61), "IRPFL:00020"));
                            }
                        }
                    }
                }

                // Saving happens only when no step above added an error; otherwise the errors are
                // returned and nothing is written.
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    // Empty document lists, so insertToMileageTable skips all document handling on
                    // this path.
                    var pSuppDocsList = new List<DocumentDto>();
                    var pListMcsDocIrpDto = new List<DocumentRelIrpDto>();

                    if (StringUtil.equalsIgnoreCase(mTranscationReqDto.TRANS_STEP, "INIT_RWC_DIST"))
                    {
                         // The distance step reuses the stored mileage comments; the other steps
                         // add one new public "MLG" comment with CommentNbr -1 marking it as
                         // unsaved.
                         allCommentDtoList = _iCommentQueryService.getCommentDtosForIRP(context, -1, "MLG", -1);
                    }
                    else
                    {
                        CommentDtoVO cmt = new CommentDtoVO();
                        cmt.TempRowIndex = 0;
                        cmt.CommentTxt = "From Mobile Application";
                        cmt.CommentType = "MLG";
                        cmt.AccessLevel = "P";
                        cmt.setLastUpdTs(DateTime.Now);
                        cmt.LastUpdUserid = context.UserId;
                        cmt.CommentNbr = -1;
                        cmt.setDelAllowed("N");
                        allCommentDtoList.Add(cmt);
                    }
                    // The first list keeps only rows selected by visibility flag and is what gets
                    // written; the second holds every row with a code and is used only for the
                    // added and deleted jurisdiction comparisons.
                    var mileageDtoList = ConvertToMileageDtosWithPercentage(context, model);
                    var mileageDataDtoList = ConvertToMileageDtoList(context, model.MileageDataVMList);

                    // Called with isFromCloseFleetBtn false, so the supplement is not closed and
                    // no tier is calculated; any exception propagates to the catch below.
                    insertToMileageTable(mileageDataDtoList, mileageDtoList, context, context.IPAddress, supplementDto, allCommentDtoList, pSuppDocsList, pListMcsDocIrpDto, false, model.scanDocumentNowOrLater);

                    mTranscationRespDto.MileageDto = new MMileageDto();
                    mTranscationRespDto.MileageDto.ACCOUNT_NBR = context.AccountNumber.ToString();
                    // Number formats give fixed widths: fleet 7 becomes "007", month 3 becomes
                    // "03" and supplement 12 becomes "012".
                    mTranscationRespDto.MileageDto.FLEET_NBR = context.FleetNumber.ToString("000");
                    mTranscationRespDto.MileageDto.FL_EXP_CCYY = context.FleetExpCcYy.ToString();
                    mTranscationRespDto.MileageDto.FL_EXP_MM = context.FleetExpMm.ToString("00");
                    mTranscationRespDto.MileageDto.SUP_NBR = context.SupplementNbr.ToString("000");
                    mTranscationRespDto.MileageDto.TOTAL_PERCENTAGE = model.TotalPercentage;
                    mTranscationRespDto.MileageDto.TOTAL_MILEAGE = model.TotalFleetDistance;
                    // The full type name comes from MileageTypes.FullName; an unknown DistanceType
                    // leaves MILEAGE_TYPE null.
                    mTranscationRespDto.MileageDto.MILEAGE_TYPE = MileageTypes.FullName.Where(x=>x.Key==model.DistanceType).Select(x=>x.Value).FirstOrDefault();
                    mTranscationRespDto.MileageDto.JurMileage = new List<JurMileage>();

                    var allJurisDtoList = _iCdJurQueryService.getAllJurisdiction();
                    foreach (var item in mileageDataDtoList)
                    {

                        JurMileage jurMileage = new JurMileage();
                        jurMileage.JUR = item.Jur;
                        // JUR_NAME is null when no jurisdiction matches case-insensitively.
                        jurMileage.JUR_NAME = allJurisDtoList.Where(x => StringUtil.equalsIgnoreCase(x.Jur, item.Jur)).Select(x => x.JurName).FirstOrDefault();
                        jurMileage.MILEAGE = item.MileageNumber.ToString();
                        // The "00.00000" format gives two integer digits and five decimals, so 5.5
                        // becomes "05.50000".
                        jurMileage.PERCENTAGE = item.MileagePercentage.ToString("00.00000");
                        // Rows can be edited on the client except when the distance type is "E".
                        jurMileage.IS_ENABLE = model.DistanceType == "E" ? false : true;

                        mTranscationRespDto.MileageDto.JurMileage.Add(jurMileage);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in MileageCommandService.DoKIOSKStraightRWCMileage()", e);
                throw new Exception("SQLException : MileageCommandService.DoKIOSKStraightRWCMileage() : " + e.Message, e);
            }
            logger.debug("Entering MileageCommandService.DoKIOSKStraightRWCMileage()");
            return appErrors;
        }

        /// <summary>
        /// Turns view rows into MileageDto objects carrying jurisdiction, type, mileage, month and
        /// year, percentage and display flags, but no account or fleet keys. Rows with a blank
        /// JurCode are skipped. SuppNbr is converted before that check, so a non-numeric SuppNbr
        /// throws even on a row that would be skipped.
        /// </summary>
        private List<MileageDto> ConvertToMileageDtoList(SessionContext irpContext, List<MileageDataVo> mileageDatavm)
        {
            List<MileageDto> mileageDtoList = new List<MileageDto>();
            int accountNbr = Convert.ToInt32(irpContext.AccountNumber);
            short fltNbr = Convert.ToInt16(irpContext.FleetNumber);
            short fleetYear = Convert.ToInt16(irpContext.FleetExpCcYy);
            short fleetMonth = Convert.ToInt16(irpContext.FleetExpMm);
            short suppNbr = Convert.ToInt16(irpContext.SupplementNbr);
            for (int i = 0; i < mileageDatavm.Count; i++)
            {

                short suppNo = Convert.ToInt16(mileageDatavm[i].SuppNbr);
                string mileageTypeValue = "";
                mileageTypeValue = mileageDatavm[i].MileageTypeString;

                MileageDto mileageDto = new MileageDto();
                string jur = mileageDatavm[i].JurCode;
                if (StringUtil.isBlank(jur))
                {
                    continue;
                }
                int typeIndex = StringUtil.ConvertToInt(mileageDatavm[i].TypeIndex);

                mileageDto.MileageType = mileageDatavm[i].MileageTypeString;
                mileageDto.MileageTypeString = mileageTypeValue;
                // Jurisdiction codes are trimmed and upper-cased here, so later case-sensitive
                // comparisons see "AB" for a submitted " ab ".
                mileageDto.Jur = jur.Trim().ToUpper();
                mileageDto.SuppNumber = suppNo;
                mileageDto.MileageTypeIndex = typeIndex;
                mileageDto.MileageNumber = StringUtil.ConvertToLongInt(mileageDatavm[i].Mileage);
                mileageDto.MileageEffMonth = StringUtil.ConvertToInt(mileageDatavm[i].MonthNbr).ToString();
                mileageDto.MileageEffYear = StringUtil.ConvertToInt(mileageDatavm[i].YearNbr).ToString();
                mileageDto.Visibility = Convert.ToInt32(mileageDatavm[i].VisibilityFlag);
                mileageDto.MileagePercentage = Convert.ToDecimal(mileageDatavm[i].Percent);
                mileageDto.OfficeId = irpContext.OfficeId;
                mileageDto.Within100Per = mileageDatavm[i].Within100Per;
                mileageDto.DisableJur = mileageDatavm[i].DisableJur;
                mileageDto.DisableDistanceAndType = mileageDatavm[i].DisableDistanceAndType;
                mileageDto.DisableMonthYear = mileageDatavm[i].DisableMonthYear;
                mileageDto.DisableSelectChkBox = mileageDatavm[i].DisableSelectChkBox;
                mileageDto.IsFRPPrevious = mileageDatavm[i].IsFRPPrevious;
                mileageDtoList.Add(mileageDto);
            }
            return mileageDtoList;
        }

        /// <summary>
        /// Builds the rows to be written, with full keys and mileage plan. Which rows are kept
        /// depends on the visibility flag and on whether the IRP function is EOD or AUD.
        /// </summary>
        private List<MileageDto> ConvertToMileageDtosWithPercentage(SessionContext irpContext, MileageVo model)
        {
            List<MileageDto> mileageDtos = new List<MileageDto>();

            int acctNbr = Convert.ToInt32(irpContext.getAccountNumber());
            short fleetNbr = Convert.ToInt16(irpContext.getFleetNumber());
            short fleetNbrExpYear = Convert.ToInt16(irpContext.getFleetExpCcYy());
            short fleetNbrExpMonth = Convert.ToInt16(irpContext.getFleetExpMm());
            short supNbr = Convert.ToInt16(irpContext.getSupplementNbr());

            List<string> irpJurs = _iCdJurQueryService.getJurisForNonIRP();
            for (int i = 0; i < model.MileageDataVMList.Count; i++)
            {
                int visibilityFlag = model.MileageDataVMList[i].VisibilityFlag;
                string mileageType = model.MileageDataVMList[i].MileageType;
                string mileageTypeValue = model.MileageDataVMList[i].MileageTypeString;
                bool updateRow = false;
                // Outside EOD and AUD, rows with flags 0, 2, 4, 5, 6 and 7 are kept, and flag 3
                // only when the type is not "N". Under EOD or AUD only flags 0, 1, 3 and 4 are
                // kept. The EOD test is case-sensitive while the AUD test ignores case.
                if (irpContext.getIrpFunction() != "EOD" && !StringUtil.equalsIgnoreCase(irpContext.IrpFunction, "AUD"))
                {
                    switch (visibilityFlag)
                    {
                        case 7:
                        case 6:
                        case 5:
                        case 4:
                        case 0:
                        case 2:
                            updateRow = true;
                            break;
                        case 3:
                            if (!StringUtil.equalsIgnoreCase(mileageType, "N"))
                            {
                                updateRow = true;
                            }
                            break;
                    }
                }
                else
                {
                    switch (visibilityFlag)
                    {
                        case 0:
                        case 1:
                        case 3:
                            updateRow = true;
                            break;
                        default:
                            updateRow = visibilityFlag == 4;
                            break;
                    }
                }
                if (updateRow)
                {
                    MileageDto mileageDto = new MileageDto();
                    mileageDto.AccountNbr = acctNbr;
                    mileageDto.FleetNumber = fleetNbr;
                    mileageDto.FltExpYear = fleetNbrExpYear;
                    mileageDto.FltExpMonth = fleetNbrExpMonth;
                    mileageDto.SuppNumber = Convert.ToInt16(model.MileageDataVMList[i].SuppNbr);
                    string jur = model.MileageDataVMList[i].JurCode;
                    // Index from the type string by exact match: "A" gives 0, "E" gives 1, "N"
                    // gives 2 and anything else gives 3.
                    int mileageTypeIndex = (mileageTypeValue == "A" ? 0 : (mileageTypeValue == "E" ? 1 : (mileageTypeValue == "N") ? 2 : 3));
                    mileageDto.MileageType = mileageType;
                    mileageDto.MileageTypeString = mileageTypeValue;
                    mileageDto.Jur = jur;
                    mileageDto.MileageTypeIndex = mileageTypeIndex;
                    string milesStr = "";
                    // A null mileage leaves MileageNumber at its default. Commas are stripped
                    // before parsing, so "1,234" becomes 1234; any other non-digit character makes
                    // Convert.ToInt64 throw.
                    if (model.MileageDataVMList[i].Mileage != null)
                    {
                        milesStr = MilesWithoutCommas(model.MileageDataVMList[i].Mileage);
                        mileageDto.MileageNumber = Convert.ToInt64(milesStr);
                    }

                    mileageDto.MileageEffMonth = model.MileageDataVMList[i].MonthNbr;
                    mileageDto.MileageEffYear = model.MileageDataVMList[i].YearNbr;

                    // Plan "R" for jurisdictions in the non-IRP list (exact, case-sensitive
                    // Contains) and "I" for all others.
                    if (!irpJurs.Contains(model.MileageDataVMList[i].JurCode))
                    {
                        mileageDto.MileagePlan = "I";
                    }
                    else
                    {
                        mileageDto.MileagePlan = "R";
                    }
                    mileageDto.LastUpdTs = DateTime.Now;
                    mileageDto.LastUpdUserId = irpContext.getUserId();

                    //Mileage Percentage
                    mileageDto.MileagePercentage = Convert.ToDecimal(model.MileageDataVMList[i].Percent);
                    mileageDto.OfficeId = irpContext.OfficeId;
                    mileageDto.Within100Per = model.MileageDataVMList[i].Within100Per;
                    mileageDto.IsFRPPrevious = model.MileageDataVMList[i].IsFRPPrevious;
                    mileageDtos.Add(mileageDto);
                }
            }
            return mileageDtos;
        }


        /// <summary>
        /// Attaches mileage documents to the fleet at supplement 0. When relation rows of category
        /// "MLG" already exist, incoming relations of the same DocType take over the stored DocNbr
        /// and are updated. Incoming documents whose DocType has no stored match are inserted with
        /// new relations. The document and relation lists are paired by index.
        /// </summary>
        public void fleetDocumentCollectionFromUpdateDocument(List<DocumentDto> mcsDocumentDtoList, List<DocumentRelIrpDto> mcsDocumentRelIrpDtoList, SessionContext context,
            string scanDocumentsNowOrLater)
        {
            logger.info("Entering MileageCommandService.fleetDocumentCollectionFromUpdateDocument()");
            IrpTransLog _irpTransLog = this._irpTransLog;
            TransactionOptions txo = new TransactionOptions();
            txo.IsolationLevel = IsolationLevel.ReadCommitted;
            txo.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);
            try
            {
                using TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, txo);
                if ((mcsDocumentDtoList != null) && (mcsDocumentDtoList.Count > 0))
                {
                    var docNbrResultParam = string.Empty;

                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new[] { "Y", "L" }))
                    {
                        context.Tin = context.Tin;
                        context.UsdotNo = context.UsdotNo;
                        context.RegistrantName = context.RegistrantName;
                        context.ModuleName = "MILEAGE";

                        // The DMS call can fill the out URL and work on both lists by ref; its
                        // errors are added to context.AppErrors rather than thrown.
                        context.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(context, "IRP", Constants.AppConstants.IRP_SET_5_NAME, string.Empty, out docNbrResultParam, ref mcsDocumentDtoList, ref mcsDocumentRelIrpDtoList));
                    }

                    // The URL is stored only for "Y" and only when the DMS call returned a
                    // non-blank value.
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, new[] { "Y" }) && StringUtil.isNotBlank(docNbrResultParam))
                    {
                        context.OpenDMSUrl = docNbrResultParam;
                    }
                }

                // Looks up existing relations for the fleet with supplement number 0 and document
                // category "MLG", which is where this method writes its own rows.
                List<DocumentRelIrpDto> listMcsDocumentRelIrp = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), 0, "MLG");

                if (listMcsDocumentRelIrp.Count > 0)
                {
                    foreach (DocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
                    {
                        foreach (DocumentRelIrpDto documentReIrp in listMcsDocumentRelIrp)
                        {
                            if (StringUtil.equalsIgnoreCase(documentReIrp.DocType, mcsDocumentRelIrpDto.DocType))
                            {
                                _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                                            DBTablesNames.MCS_DOCUMENT_REL_IRP, "U",
                                                            "B", TransLog.BLANK, documentReIrp.getString());
                                // Copying the stored DocNbr here is what makes the index loop
                                // below update the existing document instead of inserting a new
                                // one.
                                mcsDocumentRelIrpDto.DocNbr = documentReIrp.DocNbr;
                                mcsDocumentRelIrpDto.SupNbr = 0;
                                mcsDocumentRelIrpDto.FlNbr = documentReIrp.FlNbr;
                                mcsDocumentRelIrpDto.FlExpCcyy = documentReIrp.FlExpCcyy;
                                mcsDocumentRelIrpDto.FlExpMm = documentReIrp.FlExpMm;
                                _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mcsDocumentRelIrpDto);
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP,
                                                            "U", "A", TransLog.BLANK, mcsDocumentRelIrpDto.getString());
                            }
                        }
                    }

                    for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                    {
                        // A DocType with no stored relation is inserted as a new document and
                        // relation, with the relation keyed to supplement 0 and given the
                        // document's DocNbr after the insert.
                        if (!listMcsDocumentRelIrp.Any(x => StringUtil.equalsIgnoreCase(x.DocType, mcsDocumentRelIrpDtoList[i].DocType)))
                        {
                            _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                            _irpTransLog.insertTransLog(context, context.getTransectionId(),
                            DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.BLANK, mcsDocumentDtoList[i].getString());
                            mcsDocumentRelIrpDtoList[i].SupNbr = (short)0;
                            mcsDocumentRelIrpDtoList[i].FlNbr = context.getFleetNumber();
                            mcsDocumentRelIrpDtoList[i].FlExpCcyy = context.getFleetExpCcYy();
                            mcsDocumentRelIrpDtoList[i].FlExpMm = context.getFleetExpMm();
                            mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                            _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);
                            _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I",
                            "A", TransLog.BLANK, mcsDocumentRelIrpDtoList[i].getString());
                            logger.info("McsDocumentDto insert : " + mcsDocumentDtoList[i].getString());
                            continue;
                        }
                        // Reads the document by the DocNbr copied in the first loop; when no such
                        // document exists, nothing is written for this index.
                        DocumentDto mcsDocumentDtoBefore = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoList[i].DocNbr);
                        if (mcsDocumentDtoBefore != null)
                        {
                            _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                            "U", "B", TransLog.BLANK, mcsDocumentDtoBefore.getString());
                            // The incoming document takes the stored number, so the update
                            // overwrites the existing document row.
                            mcsDocumentDtoList[i].DocNbr = mcsDocumentRelIrpDtoList[i].DocNbr;
                            _mcsDocumentDao.updateMcsDocumentDto(mcsDocumentDtoList[i]);
                            _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                            "U", "A", TransLog.BLANK, mcsDocumentDtoList[i].getString());
                            logger.info("McsDocumentDtoBefore : " + mcsDocumentDtoBefore.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDtoList[i].getString());
                        }
                    }
                }
                else
                {
                    // With no stored relations, every document and its paired relation is inserted
                    // and logged as new.
                    for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                    {
                        _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                        _irpTransLog.insertTransLog(context, context.getTransectionId(),
                        DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.BLANK, mcsDocumentDtoList[i].getString());
                        mcsDocumentRelIrpDtoList[i].SupNbr = (short)0;
                        mcsDocumentRelIrpDtoList[i].FlNbr = context.getFleetNumber();
                        mcsDocumentRelIrpDtoList[i].FlExpCcyy = context.getFleetExpCcYy();
                        mcsDocumentRelIrpDtoList[i].FlExpMm = context.getFleetExpMm();
                        mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                        _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);

                        _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I",
                        "A", TransLog.BLANK, mcsDocumentRelIrpDtoList[i].getString());
                        logger.info("McsDocumentDto insert : " + mcsDocumentDtoList[i].getString());
                    }
                }
                // Only reached when every insert and update succeeded; a failure before it leaves
                // the joined transaction to roll back.
                transactionScope.Complete();
            }
            catch (Exception ex)
            {
                // Only the message text is logged here; the full exception travels as the inner
                // exception of the rethrow.
                logger.fatal("Exception in FleetServiceImpl.fleetDocumentCollectionFromUpdateDocument() " + ex.Message);
                throw new Exception("FleetServiceImpl.fleetDocumentCollectionFromUpdateDocument() : " + ex.Message, ex);
            }
            finally
            {
                logger.info("Entering MileageCommandService.fleetDocumentCollectionFromUpdateDocument()");
            }
        }


        /// <summary>
        /// Removes commas only, by splitting and concatenating, so "12,345" gives "12345" while
        /// spaces and other characters are kept. An empty result, whether from "" or ",", becomes
        /// "0" so the Int64 parse in the caller does not fail.
        /// </summary>
        private string MilesWithoutCommas(string miles)
        {
            string milesWithoutCommas = "";
            string[] arrMiles = miles.Split(',');

            for (int i = 0; i < arrMiles.Length; i++)
            {
                milesWithoutCommas += arrMiles[i];
            }

            if (milesWithoutCommas == "")
            {
                milesWithoutCommas = "0";
            }

            return milesWithoutCommas;
        }
    }
}
