/*
 * Writes weight group data for one IRP fleet supplement: the group row, its per-jurisdiction
 * weight selection rows, the comments tied to the group, the supplement's reprint comment and, on
 * amendment, vehicle transfer and document status changes. Each of insert, update,
 * insertForAmendWgtGrpWgt and deleteWeightGroup runs in one ReadCommitted TransactionScope, so its
 * DAO writes and trans-log entries commit together, or roll back when an exception skips
 * scope.Complete. Account, fleet, expiry and supplement keys come mostly from the SessionContext,
 * and group number and maximum gross weights from the WeightGroupDto. Weights are compared in
 * kilograms (WgtKgs) only for Canadian jurisdictions when Constants.checkWgtInKgs is set, and by
 * WgtQ otherwise.
 */
#pragma warning disable 414
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Transactions;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Implements IWeightGroupCommandService. Every collaborator is injected through the
    /// constructor and held in a read-only field, and the only static member is the logger.
    /// </summary>
    public class WeightGroupCommandService : IWeightGroupCommandService
    {

        private readonly IrpTransLog _irpTransLog;
        private readonly RegistrantDao _registrantDao;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly WeightGroupDao _weightGroupDao;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly McsCommentRelIrpDao _mcsCommentRelIrpDao;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        /// <summary>
        /// Writer for every trans-log entry in this class. Each method copies it into a local named
        /// transLog first. Updates get a pair of entries, one with the row as read and one with the
        /// row as written; inserts get one entry with the new row, and deletes one with the old
        /// row.
        /// </summary>
        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        private readonly ICommentQueryService _iCommentQueryService;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;

        /// <summary>
        /// One logger shared by all instances. Entry and exit messages go at debug level, and most
        /// caught exceptions are logged at fatal level before they are rethrown.
        /// </summary>
        private static AppLogger Applogger=new AppLogger(typeof(WeightGroupCommandService));

        /// <summary>
        /// Only stores the dependencies and does no null checks, so a missing dependency shows up
        /// only when a method that uses it runs.
        /// </summary>
        public WeightGroupCommandService(IrpTransLog irpTransLog, RegistrantDao registrantDao, SupplementDao supplementDao, VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, IWeightGroupQueryService iWeightGroupQueryService, IVehicleQueryService iVehicleQueryService, IVehicleCommandService iVehicleCommandService, ISupplementCommandService iSupplementCommandService, ISupplementQueryService iSupplementQueryService, McsCommentRelIrpDao mcsCommentRelIrpDao, TransLog transLog, ActivityLog activityLog, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, ICommentQueryService iCommentQueryService, ICommentCommandService iCommentCommandService, IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice)
        {
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsDocumentDao = mcsDocumentDao;
            _transLog = transLog;
            _activityLog = activityLog;
            _mcsCommentRelIrpDao = mcsCommentRelIrpDao;
            _iVehicleQueryService = iVehicleQueryService;
            _iSupplementCommandService = iSupplementCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _supplementDao = supplementDao;
            _irpTransLog = irpTransLog;
            _vehicleSupplementDao = vehicleSupplementDao;
            _registrantDao = registrantDao;
            _weightGroupDao = weightGroupDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iVehicleCommandService = iVehicleCommandService;
            _iCommentQueryService = iCommentQueryService;
            _iCommentCommandService = iCommentCommandService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
        }

        /// <summary>
        /// Applies amended per-jurisdiction weights to a group in an existing supplement. A first
        /// pass keeps entries that differ from the stored selection, or, when there is no stored
        /// selection for this group, entries that are non-zero and differ from the group maximum.
        /// It stamps keys and audit fields on them and picks the old weight. A second pass updates
        /// or inserts each kept entry. After that, comments and the reprint comment are saved,
        /// vehicles may be moved to a new supplement, and document statuses are recomputed. The
        /// input WeightDto objects are changed in place.
        /// </summary>
        public void insertForAmendWgtGrpWgt(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext Context, string str, List<CommentDtoVO> commentList)
        {
            Applogger.debug("Entering WeightGroupQueryService.insertForAmendWgtGrpWgt()");
            // Local copy of the shared trans-log writer, used for every audit entry in this
            // method.
            var transLog = _transLog;
            // Holds the serialized input that was last handled, so the catch block can log it with
            // the error. It stays empty if the failure comes before the first non-null weight
            // entry.
            string data = "";
            // TimeSpan(0, m, 0) means hours, minutes, seconds, so the setting is read as minutes.
            // For example, a value of 5 gives a five-minute timeout. The same options are built in
            // every transactional method here.
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                // Required joins an ambient transaction if there is one and creates one otherwise.
                // Complete is called only as the last step, so any exception below leaves the
                // scope uncompleted and disposal rolls back every write made in it.
                using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // Every lookup in this method is keyed by the session's account, fleet, expiry
                    // year and month, and supplement number. The group number comes from the DTO.
                    long can = Context.AccountNumber;
                    short fltNbr = Context.FleetNumber;
                    int wgtGrpNbr = weightGroupDto.WgtGroupNbr;
                    short flExpccYy = Context.FleetExpCcYy;
                    short flExpMm = Context.FleetExpMm;
                    short supNbr = Context.SupplementNbr;
                    long sesNbr = Context.SessionNbr;
                    long trnId = Context.TransectionId;
                    // wgtTransferred starts false. It becomes true when vehicle supplement rows
                    // exist for this supplement, or when the second pass finds a stored selection
                    // row. While it is false, the vehicles are transferred to a new supplement at
                    // the end. checkToTransferMOWgt is passed to that transfer.
                    bool wgtTransferred = false, checkToTransferMOWgt = false;

                    // A null list throws, and the catch block wraps the error with this text. An
                    // empty list passes this check, writes no weights, and the method still goes
                    // on to the comment and supplement updates.
                    if (weightDtos == null)
                        throw new Exception("Mileage Jurisdiction not found.");

                    List<WeightDto> wgtDtos = new List<WeightDto>();
                    // Any vehicle supplement row under this supplement key counts as weights
                    // already transferred. This also decides in the first pass which old weight is
                    // carried forward.
                    var vehicleSupplementDtos = ((_vehicleSupplementDao.getVehicleSupplementFor((int)can, fltNbr, flExpccYy, flExpMm, supNbr))).ToList();
                    if (vehicleSupplementDtos.Count > 0)
                        wgtTransferred = true;

                    // First pass: decides which entries need writing and fills their key, old
                    // weight and audit fields. Null entries are skipped. An entry that is kept is
                    // added to wgtDtos as the same object.
                    foreach (var weightDto in weightDtos)
                    {
                        if (weightDto != null)
                        {
                            // The stored selection is used only if it belongs to this group
                            // number. A row returned for another group is treated as if there were
                            // none, so the entry goes through the new-row branch.
                            WeightDto selWgtDto = _weightGroupSelectionDao.fetchWeightGroupSelection((int)can, fltNbr, wgtGrpNbr, weightDto.Juris, flExpccYy, flExpMm, supNbr);
                            // Serializes the whole input list, not the current entry, so a failure
                            // in this pass logs all the weights.
                            data = SerializationUtil.InvokeMethods(weightDtos);
                            // One timestamp per entry, shared by its LastUpdTs.
                            DateTime lastUpdateTimestamp = DateTime.Now;
                            #region
                            // Three cases. In kg mode, Canadian jurisdictions are compared by
                            // WgtKgs and every other jurisdiction by WgtQ. Without kg mode, every
                            // jurisdiction is compared by WgtQ.
                            if (Constants.checkWgtInKgs)
                            {
                                if (Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                                {
                                    if (selWgtDto != null && selWgtDto.WgtGroupNbr == wgtGrpNbr)
                                    {
                                        // An unchanged kilogram weight is dropped, so nothing is
                                        // written or logged for that jurisdiction.
                                        if (weightDto.WgtKgs == selWgtDto.WgtKgs)
                                            continue;
                                        // In this branch the keys come from weightGroupDto, except
                                        // the expiry year, which comes from the session.
                                        weightDto.AccountNbr = weightGroupDto.CarrierAcNbr;
                                        weightDto.FltNbr = weightGroupDto.FltNbr;
                                        weightDto.WgtGroupNbr = weightGroupDto.WgtGroupNbr;
                                        weightDto.FltExpCcYy = flExpccYy;
                                        weightDto.FltExpMm = weightGroupDto.FltExpMm;
                                        // If weights were already transferred, the stored
                                        // OldWgtKgs is carried forward. Otherwise the stored
                                        // current weight becomes the old one. For example, with
                                        // stored WgtKgs 30000, OldWgtKgs 25000 and new 32000, the
                                        // row gets old 25000 when transferred and 30000 when not.
                                        if (wgtTransferred)
                                        {
                                            weightDto.OldWgtKgs = selWgtDto.OldWgtKgs;
                                        }
                                        else
                                        {
                                            weightDto.OldWgtKgs = selWgtDto.WgtKgs;
                                        }
                                        weightDto.SupNbr = weightGroupDto.SupNbr;
                                        weightDto.LastUpdTs = lastUpdateTimestamp;
                                        weightDto.LastUpdUserId = Context.UserId;
                                        weightDto.OfficeId = Context.OfficeId;
                                        weightDto.WorkStationId = Context.WorkstationId;
                                        wgtDtos.Add(weightDto);
                                    }
                                    else if (weightDto.WgtKgs != 0 && weightDto.WgtKgs != weightGroupDto.MaxGrossWgtKgs)  //MCSNET-552
                                    {
                                        // No stored selection for this group. Entries equal to 0
                                        // or to MaxGrossWgtKgs are dropped. With a maximum of
                                        // 36000, entries of 0 and 36000 are skipped, and an entry
                                        // of 30000 is kept with OldWgtKgs 36000. Here every key
                                        // comes from the session.
                                        weightDto.AccountNbr = StringUtil.ConvertToInt(can.ToString());
                                        weightDto.FltNbr = fltNbr;
                                        weightDto.WgtGroupNbr = wgtGrpNbr;
                                        weightDto.FltExpCcYy = flExpccYy;
                                        weightDto.FltExpMm = flExpMm;
                                        weightDto.SupNbr = supNbr;
                                        weightDto.OldWgtKgs = weightGroupDto.MaxGrossWgtKgs;
                                        weightDto.LastUpdTs = lastUpdateTimestamp;
                                        weightDto.LastUpdUserId = Context.UserId;
                                        weightDto.OfficeId = Context.OfficeId;
                                        weightDto.WorkStationId = Context.WorkstationId;
                                        wgtDtos.Add(weightDto);
                                    }
                                }
                                else
                                {
                                    // Kg mode, but the jurisdiction is not Canadian: the same
                                    // rules as the branch above, applied to WgtQ and OldWgtQ.
                                    if (selWgtDto != null && selWgtDto.WgtGroupNbr == wgtGrpNbr)
                                    {
                                        if (weightDto.WgtQ == selWgtDto.WgtQ)
                                            continue;
                                        weightDto.AccountNbr = weightGroupDto.CarrierAcNbr;
                                        weightDto.FltNbr = weightGroupDto.FltNbr;
                                        weightDto.WgtGroupNbr = weightGroupDto.WgtGroupNbr;
                                        weightDto.FltExpCcYy = flExpccYy;
                                        weightDto.FltExpMm = weightGroupDto.FltExpMm;
                                        if (wgtTransferred)
                                        {
                                            weightDto.OldWgtQ = selWgtDto.OldWgtQ;
                                        }
                                        else
                                        {
                                            weightDto.OldWgtQ = selWgtDto.WgtQ;
                                        }
                                        weightDto.SupNbr = weightGroupDto.SupNbr;
                                        weightDto.LastUpdTs = lastUpdateTimestamp;
                                        weightDto.LastUpdUserId = Context.UserId;
                                        weightDto.OfficeId = Context.OfficeId;
                                        weightDto.WorkStationId = Context.WorkstationId;
                                        wgtDtos.Add(weightDto);
                                    }
                                    else if (weightDto.WgtQ != 0 && weightDto.WgtQ != weightGroupDto.MaxGrossWgtQ)  //MCSNET-552
                                    {
                                        // New-row case for WgtQ: 0 and MaxGrossWgtQ are dropped,
                                        // and the group maximum becomes OldWgtQ.
                                        weightDto.AccountNbr = StringUtil.ConvertToInt(can.ToString());
                                        weightDto.FltNbr = fltNbr;
                                        weightDto.WgtGroupNbr = wgtGrpNbr;
                                        weightDto.FltExpCcYy = flExpccYy;
                                        weightDto.FltExpMm = flExpMm;
                                        weightDto.SupNbr = supNbr;
                                        weightDto.OldWgtQ = weightGroupDto.MaxGrossWgtQ;
                                        weightDto.LastUpdTs = lastUpdateTimestamp;
                                        weightDto.LastUpdUserId = Context.UserId;
                                        weightDto.OfficeId = Context.OfficeId;
                                        weightDto.WorkStationId = Context.WorkstationId;
                                        wgtDtos.Add(weightDto);
                                    }
                                }
                            }
                            else
                            {
                                // Without kg mode, every jurisdiction is compared by WgtQ only,
                                // and the kilogram fields are left as they came in.
                                if (selWgtDto != null && selWgtDto.WgtGroupNbr == wgtGrpNbr)
                                {
                                    if (weightDto.WgtQ == selWgtDto.WgtQ)
                                        continue;
                                    weightDto.AccountNbr = weightGroupDto.CarrierAcNbr;
                                    weightDto.FltNbr = weightGroupDto.FltNbr;
                                    weightDto.WgtGroupNbr = weightGroupDto.WgtGroupNbr;
                                    weightDto.FltExpCcYy = flExpccYy;
                                    weightDto.FltExpMm = weightGroupDto.FltExpMm;
                                    //MCSNET-552 Filter for W/G fields changes
                                    if (wgtTransferred && Context.FleetExpCcYy == selWgtDto.FltExpCcYy && Context.FleetExpMm == selWgtDto.FltExpMm && Context.SupplementNbr == selWgtDto.SupNbr)
                                    {
                                        // The stored OldWgtQ is carried forward only if weights
                                        // were transferred and the stored row has the session's
                                        // expiry year, month and supplement. Otherwise the stored
                                        // WgtQ becomes old. For example, a stored row from
                                        // supplement 2 read under session supplement 3 gives old =
                                        // stored WgtQ, even after a transfer.
                                        weightDto.OldWgtQ = selWgtDto.OldWgtQ;
                                    }
                                    else
                                    {
                                        weightDto.OldWgtQ = selWgtDto.WgtQ;
                                    }
                                    // SupNbr comes from the session here, while the matching
                                    // kilogram branch takes it from weightGroupDto.
                                    weightDto.SupNbr = supNbr;
                                    weightDto.LastUpdTs = lastUpdateTimestamp;
                                    weightDto.LastUpdUserId = Context.UserId;
                                    weightDto.OfficeId = Context.OfficeId;
                                    weightDto.WorkStationId = Context.WorkstationId;
                                    wgtDtos.Add(weightDto);
                                }
                                else if (weightDto.WgtQ != 0 && weightDto.WgtQ != weightGroupDto.MaxGrossWgtQ)    //MCSNET-552 Focussed to remove the zero value objects passed from updating screen.
                                {
                                    // New-row case without kg mode. For example, with MaxGrossWgtQ
                                    // 80000, an entry of 60000 is kept with OldWgtQ 80000, and
                                    // entries of 0 or 80000 are skipped.
                                    weightDto.AccountNbr = StringUtil.ConvertToInt(can.ToString());
                                    weightDto.FltNbr = fltNbr;
                                    weightDto.WgtGroupNbr = wgtGrpNbr;
                                    weightDto.FltExpCcYy = flExpccYy;
                                    weightDto.FltExpMm = flExpMm;
                                    weightDto.SupNbr = supNbr;
                                    weightDto.OldWgtQ = weightGroupDto.MaxGrossWgtQ;
                                    weightDto.LastUpdTs = lastUpdateTimestamp;
                                    weightDto.LastUpdUserId = Context.UserId;
                                    weightDto.OfficeId = Context.OfficeId;
                                    weightDto.WorkStationId = Context.WorkstationId;
                                    wgtDtos.Add(weightDto);
                                }
                            }
                            #endregion
                        }
                    }
                    // Second pass: writes each kept entry. It re-reads the stored row so it can
                    // choose between update and insert and log the row as it was.
                    foreach (var wgtDto in wgtDtos)
                    {
                        // A read by the full supplement key, jurisdiction and group, which decides
                        // whether the entry becomes an update or an insert.
                        WeightDto selWgtDto = _weightGroupSelectionDao.getWeight((int)can, fltNbr, flExpccYy, flExpMm, supNbr, wgtDto.Juris, wgtGrpNbr);
                        // From here on the error log carries only the entry being written.
                        data = SerializationUtil.InvokeMethods(wgtDto);
                        if (selWgtDto != null)
                        {
                            // Skips a row that matches what is stored, but still counts weights as
                            // transferred. Canadian rows compare kilograms in kg mode and WgtQ
                            // otherwise; US rows compare WgtQ. A jurisdiction whose country code
                            // is neither CA nor US never matches here, so its row is always
                            // updated.
                            if ((Constants.AppUtil.getCountryCode(wgtDto.Juris) == "CA" && (Constants.checkWgtInKgs ? wgtDto.WgtKgs == selWgtDto.WgtKgs : wgtDto.WgtQ == selWgtDto.WgtQ)) || (Constants.AppUtil.getCountryCode(wgtDto.Juris) == "US" && wgtDto.WgtQ == selWgtDto.WgtQ))
                            {
                                wgtTransferred = true;
                                continue;
                            }
                            // An existing stored row means this supplement already holds weights,
                            // so the transfer at the end is not run.
                            wgtTransferred = true;
                            _weightGroupSelectionDao.updateWeightGroupSelection(wgtDto);
                            // The row as read and the row as written are both logged under the
                            // same transaction id.
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT, "U", "B", " ", selWgtDto.getString());
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT, "U", "A", " ", wgtDto.getString());
                        }
                        else
                        {
                            // No stored row: the entry is logged and then inserted. wgtTransferred
                            // is left as it was.
                            transLog.insertTransLog(Context, Context.TransectionId, "MCS_IR_WGT", "I", "A", " ", wgtDto.getString());
                            _weightGroupSelectionDao.insertWeightGroupSelection(wgtDto);
                        }
                        // Set only when both the jurisdiction and the configured base jurisdiction
                        // are MO (case-insensitive), and only for rows actually written, because
                        // skipped rows have already continued.
                        if (StringUtil.equalsIgnoreCase(wgtDto.Juris, "MO") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                        {
                            checkToTransferMOWgt = true;
                        }
                    }
                    // Comments are saved against this group number with the WGT tag. The value -1
                    // is passed unchanged as the type code.
                    int typeCodeN = -1;
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, Context, commentList, typeCodeN, weightGroupDto.WgtGroupNbr, "WGT", TransLog.BLANK);

                    // Re-reads the supplement by the keys in supplementDto, not the session. Only
                    // the reprint comment and audit fields are copied onto it, and the row is
                    // logged before and after the update.
                    SupplementDto supDto = _supplementDao.getSupplement(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.BLANK, supDto.getString());
                    supDto.setRprntComment(supplementDto.RprntComment);
                    supDto.setLastUpdUserId(Context.UserId);
                    supDto.setLastUpdTs(DateTime.Now);
                    supDto.OfficeId = Context.OfficeId;
                    supDto.WorkStationId = Context.WorkstationId;
                    _supplementDao.updateSupplementFor(supDto);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_SUP, "U", "A", " ", supDto.getString());
                    //Added this function due to truck fuel tax changes
                    //MCSIRP - 476 Task- Truck Fuel tax to be applicable if atleast one trip mileage is transferred to MO
                    bool isAnyJurisWithWgtGtThan = false;
                    // Computed over the full input list after the weight writes above. The result
                    // goes into the vehicle transfer.
                    isAnyJurisWithWgtGtThan = IsAnyJurisWithWgtGtThan(Context, weightDtos, weightGroupDto);
                    //64449 - Weight Group - Assigned Payload > 55,000 and Not Transferred
                    if (!wgtTransferred)
                    {
                        // Runs only when no vehicle supplement rows existed and the second pass
                        // found no stored selection row.
                        _iSupplementCommandService.transferWgtGrpVehicleToNewSupplement(Context, wgtGrpNbr, isAnyJurisWithWgtGtThan, checkToTransferMOWgt);
                    }
                    // Recomputes document statuses for the group's vehicles whether or not a
                    // transfer happened.
                    ChangeFedVehicleDocumentFlag(Context, weightDtos, weightGroupDto);
                    // Commits every write made above in one step.
                    scope.Complete();
                }

            }
            catch (Exception ex)
            {
                // The error message and the serialized data are logged, and the error is rethrown
                // wrapped, with the original as the inner exception.
                Applogger.debug("Exception in WeightGroupQueryService:insertForAmendWgtGrpWgt()" + ex.Message + "-Data : " + data);
                throw new Exception("Exception in WeightGroupQueryService:insertForAmendWgtGrpWgt():" + ex.Message, ex);
            }
            finally
            {
            }
            // Reached only on success, because the catch block always rethrows.
            Applogger.debug("Exiting WeightGroupQueryService.insertForAmendWgtGrpWgt()");
        }

        /// <summary>
        /// Updates the weights of an existing group under the session's supplement. Entries
        /// unchanged from their stored row are skipped. A changed entry becomes a new row when the
        /// stored row is from another expiry year or supplement, and an update otherwise. An entry
        /// with no stored row is inserted unless it is 0 or equal to the group maximum. After that,
        /// the recomputed gross weight is pushed to the group's registrants, and the comments,
        /// supplement and group audit fields are saved.
        /// </summary>
        public void update(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext Context, string str, List<CommentDtoVO> commentList)
        {
            var transLog = _transLog;

            string data = "";
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    long can = Context.AccountNumber;
                    short fltNbr = Context.FleetNumber;
                    int wgtGrpNbr = weightGroupDto.WgtGroupNbr;
                    short flExpccYy = Context.FleetExpCcYy;
                    short flExpMm = Context.FleetExpMm;
                    short supNbr = Context.SupplementNbr;
                    // The group must exist under the session keys. The row read here is the one
                    // whose audit fields are updated and logged at the end.
                    WeightGroupDto existingWgtGrpDto = _weightGroupDao.fetchWeightGroup((int)can, fltNbr, wgtGrpNbr, flExpccYy, flExpMm, supNbr);

                    if (existingWgtGrpDto == null)
                        throw new Exception("Problems in fetching weight group table.");

                    if (weightDtos == null)
                        throw new Exception("Mileage Jurisdiction not found.");

                    foreach (WeightDto dto in weightDtos)
                    {

                        if (dto != null)
                        {
                            // Records the current entry for the error log before any lookup that
                            // could fail.
                            data = SerializationUtil.InvokeMethods(dto);
                            // Stored selection for this jurisdiction. It is used as existing only
                            // if it belongs to this group.
                            WeightDto existingWeightDto = _weightGroupSelectionDao.fetchWeightGroupSelection((int)can, fltNbr, wgtGrpNbr, dto.getJuris(), flExpccYy, flExpMm, supNbr);
                            // A fresh DTO is built, so existingWeightDto stays unchanged and can
                            // be logged as the row as read.
                            WeightDto weightGroupSelectionDto = new WeightDto();
                            #region
                            // In kg mode, Canadian jurisdictions compare WgtKgs and US
                            // jurisdictions compare WgtQ. Without kg mode, both compare WgtQ. A
                            // jurisdiction that is neither CA nor US is never skipped here.
                            if (existingWeightDto != null && existingWeightDto.WgtGroupNbr == wgtGrpNbr)
                            {
                                if (Constants.checkWgtInKgs)
                                {
                                    if (Constants.AppUtil.getCountryCode(dto.Juris) == "CA")
                                    {
                                        if (dto.WgtKgs == existingWeightDto.WgtKgs)
                                            continue;
                                    }
                                    else if (Constants.AppUtil.getCountryCode(dto.Juris) == "US")
                                    {
                                        if (dto.WgtQ == existingWeightDto.WgtQ)
                                            continue;
                                    }
                                }
                                else
                                {
                                    if (Constants.AppUtil.getCountryCode(dto.Juris) == "CA")
                                    {
                                        if (dto.WgtQ == existingWeightDto.WgtQ)
                                            continue;
                                    }
                                    else if (Constants.AppUtil.getCountryCode(dto.Juris) == "US")
                                    {
                                        if (dto.WgtQ == existingWeightDto.WgtQ)
                                            continue;
                                    }
                                }
                                // Both units are copied, and the stored current values become the
                                // old values. For example, stored WgtQ 70000 and new 75000 gives
                                // OldWgtQ 70000 and WgtQ 75000.
                                weightGroupSelectionDto.AccountNbr = StringUtil.ConvertToInt(can.ToString());
                                int oldWeight = existingWeightDto.WgtQ;
                                weightGroupSelectionDto.OldWgtQ = existingWeightDto.WgtQ;
                                weightGroupSelectionDto.WgtQ = dto.WgtQ;
                                weightGroupSelectionDto.OldWgtKgs = existingWeightDto.WgtKgs;

                                weightGroupSelectionDto.WgtKgs = dto.WgtKgs;
                                weightGroupSelectionDto.FltNbr = fltNbr;
                                weightGroupSelectionDto.Juris = dto.Juris;
                                weightGroupSelectionDto.FltExpCcYy = flExpccYy;
                                weightGroupSelectionDto.FltExpMm = flExpMm;
                                weightGroupSelectionDto.SupNbr = supNbr;
                                // The group number is kept from the stored row, which the check
                                // above has already matched to wgtGrpNbr.
                                weightGroupSelectionDto.WgtGroupNbr = existingWeightDto.WgtGroupNbr;
                                weightGroupSelectionDto.LastUpdTs = DateTime.Now;
                                weightGroupSelectionDto.OfficeId = Context.OfficeId;
                                weightGroupSelectionDto.LastUpdUserId = Context.UserId;
                                weightGroupSelectionDto.WorkStationId = Context.WorkstationId;
                                // Only the expiry year and the supplement number are compared, not
                                // the month. A stored row from supplement 2 read under session
                                // supplement 3 leads to a new row for supplement 3, and the row
                                // for supplement 2 is left in place.
                                if (existingWeightDto.FltExpCcYy != flExpccYy || existingWeightDto.SupNbr != weightGroupSelectionDto.SupNbr)
                                {
                                    _weightGroupSelectionDao.insertWeightGroupSelection(weightGroupSelectionDto);
                                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT, "I", "A", " ", weightGroupSelectionDto.getString());

                                }
                                else
                                {
                                    // Same expiry year and supplement: the row is updated in place
                                    // and logged as read and as written.
                                    _weightGroupSelectionDao.updateWeightGroupSelection(weightGroupSelectionDto);
                                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT, "U", "B", " ", existingWeightDto.getString());
                                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT, "U", "A", " ", weightGroupSelectionDto.getString());
                                }
                            }
                            else
                            {
                                // No stored selection for this group. Entries of 0 or equal to the
                                // group maximum are dropped, in kilograms for Canadian
                                // jurisdictions in kg mode and by WgtQ otherwise. A jurisdiction
                                // that is neither CA nor US is never dropped here.
                                if (Constants.checkWgtInKgs)
                                {
                                    if (Constants.AppUtil.getCountryCode(dto.Juris) == "CA")
                                    {
                                        if (dto.WgtKgs == 0 ||
                                            weightGroupDto.MaxGrossWgtKgs == dto.WgtKgs)
                                            continue;

                                    }
                                    else if (Constants.AppUtil.getCountryCode(dto.Juris) == "US")
                                    {
                                        if (dto.WgtQ == 0 || weightGroupDto.MaxGrossWgtQ == dto.WgtQ)
                                        continue;
                                    }
                                }
                                else
                                {
                                    if (Constants.AppUtil.getCountryCode(dto.Juris) == "CA")
                                    {
                                        if (dto.WgtQ == 0 || weightGroupDto.MaxGrossWgtQ == dto.WgtQ)
                                            continue;

                                    }
                                    else if (Constants.AppUtil.getCountryCode(dto.Juris) == "US")
                                    {
                                        if (dto.WgtQ == 0 || weightGroupDto.MaxGrossWgtQ == dto.WgtQ)
                                        continue;
                                    }
                                }
                                DateTime createTs = DateTime.Now;
                                // Keys come from weightGroupDto, except the expiry year, which
                                // comes from the session. The input DTO itself is changed and
                                // inserted.
                                dto.AccountNbr = weightGroupDto.CarrierAcNbr;
                                dto.FltNbr = weightGroupDto.FltNbr;
                                dto.WgtGroupNbr = weightGroupDto.WgtGroupNbr;
                                dto.FltExpCcYy = flExpccYy;
                                dto.FltExpMm = weightGroupDto.FltExpMm;
                                dto.SupNbr = weightGroupDto.SupNbr;
                                dto.LastUpdTs = createTs;
                                // Both old values are set to the group maximums. For example, with
                                // MaxGrossWgtQ 80000, a new entry of 60000 is stored with OldWgtQ
                                // 80000.
                                dto.OldWgtQ = weightGroupDto.MaxGrossWgtQ;
                                dto.OldWgtKgs = weightGroupDto.MaxGrossWgtKgs;
                                dto.OfficeId = Context.OfficeId;
                                dto.LastUpdUserId = Context.UserId;
                                dto.WorkStationId = Context.WorkstationId;
                                _weightGroupSelectionDao.insertWeightGroupSelection(dto);
                                transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT, "I", "A", TransLog.BLANK, dto.getString());
                            }
                            #endregion
                        }
                    }
                    #region
                    // The int returned by getGVW, computed for this group with the configured base
                    // jurisdiction, becomes the new GrossWgtQ of every registrant in the group.
                    int wgtGGrpNbr = _iVehicleSupplementCommandSevice.getGVW(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, weightGroupDto.WgtGroupNbr, (Constants.UtilSettings.BaseJuris));  // Function to update the Registrant with New Wgt Group New Wgt
                    // Registrants are read by the supplementDto keys, then narrowed to this group
                    // number.
                    RegistrantDto[] registrantDtos = _iVehicleQueryService.fetchRegDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                    if (registrantDtos.Length > 0)
                    {
                        registrantDtos = (from a in registrantDtos.ToList()
                                          where a.WeightGroupNo == weightGroupDto.WgtGroupNbr
                                          select a).ToArray();
                        // Each matching registrant gets the same gross weight plus the current
                        // user and time, and is saved through the vehicle command service.
                        for (int i = 0; i < registrantDtos.Length; i++)
                        {
                            registrantDtos[i].GrossWgtQ = wgtGGrpNbr;
                            registrantDtos[i].LastUpdUserId = Context.UserId;
                            registrantDtos[i].LastUpdTs = DateTime.Now;
                            _iVehicleCommandService.updateRegistrant(registrantDtos[i]);
                        }
                    }
                    #endregion
                    int typeCodeN = -1;
                    // Comments are saved against the group with the WGT tag and -1 as the type
                    // code, the same way as in the other write methods.
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, Context, commentList, typeCodeN, wgtGrpNbr, "WGT", TransLog.BLANK);

                    // Only the reprint comment and the audit fields are changed on the stored
                    // supplement. It is logged before and after the update.
                    SupplementDto supDto = _supplementDao.getSupplement(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_SUP, "U", "B", " ", supDto.getString());
                    supDto.RprntComment = supplementDto.RprntComment;
                    supDto.LastUpdUserId = Context.UserId;
                    supDto.OfficeId = Context.OfficeId;
                    supDto.LastUpdTs = DateTime.Now;
                    supDto.OfficeId = Context.OfficeId;
                    supDto.WorkStationId = Context.WorkstationId;
                    _supplementDao.updateSupplementFor(supDto);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_SUP, "U", "A", " ", supDto.getString());
                    // Only the audit fields of the group row read at the start change. Values in
                    // weightGroupDto, such as its maximum gross weights, are not copied onto it.
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT_GROUP, "U", "B", " ", existingWgtGrpDto.getString());
                    existingWgtGrpDto.setLastUpdTs(DateTime.Now);
                    existingWgtGrpDto.OfficeId = Context.OfficeId;
                    existingWgtGrpDto.LastUpdUserId = Context.UserId;
                    existingWgtGrpDto.WorkStationId = Context.WorkstationId;
                    _weightGroupDao.updateWeightGroup(existingWgtGrpDto);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT_GROUP, "U", "A", " ", existingWgtGrpDto.getString());
                    // Commits the weights, registrants, comments, supplement and group together.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                // Logged at fatal level with the last serialized entry. The wrapper message omits
                // the original text, which is kept in the inner exception.
                Applogger.fatal("Exception in WeightGroupQueryService.update():" + ex.Message + "-Data : " + data);
                throw new Exception("Exception in WeightGroupQueryService:update()", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Creates a group and its first weight rows. The weight group row is inserted only if none
        /// exists for its keys, and each qualifying entry is inserted after it. Then comments and
        /// the supplement's reprint comment are saved. All keys, including the expiry year, come
        /// from weightGroupDto, and a null weightDtos list fails at the first loop and is wrapped
        /// like any other error.
        /// </summary>
        public void insert(WeightGroupDto weightGroupDto, List<WeightDto> weightDtos, SupplementDto supplementDto, SessionContext Context, string str, List<CommentDtoVO> commentList)
        {
            var transLog = _transLog;
            string data = "";
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    long sesNbr = Context.SessionNbr;
                    long trnId = Context.TransectionId;
                    // Qualifying entries are collected first, so the group row is written before
                    // any of its weights.
                    List<WeightDto> postWeightDtos = new List<WeightDto>();
                    foreach (var weightDto in weightDtos)
                    {
                        if (weightDto != null)
                        {
                            #region
                            // US entries and Canadian entries without kg mode are filtered by
                            // WgtQ, and Canadian entries in kg mode by WgtKgs. An entry equal to 0
                            // or to the matching maximum is dropped. For example, with
                            // MaxGrossWgtQ 80000, a US entry of 60000 is kept and entries of 0 or
                            // 80000 are not. A jurisdiction that is neither CA nor US is never
                            // filtered.
                            if ((Constants.AppUtil.getCountryCode(weightDto.Juris) == "US"))
                            {
                                if (weightDto.WgtQ == 0 || weightDto.WgtQ == weightGroupDto.MaxGrossWgtQ)
                                    continue;

                            }
                            else if ((Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA") && (!Constants.checkWgtInKgs))
                            {
                                if (weightDto.WgtQ == 0 || weightDto.WgtQ == weightGroupDto.MaxGrossWgtQ)
                                    continue;

                            }
                            else if ((Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA") && (Constants.checkWgtInKgs))
                            {
                                if (weightDto.WgtKgs == 0 || weightDto.WgtKgs == weightGroupDto.MaxGrossWgtKgs)
                                    continue;
                            }
                            // Old weight fields are not set here, so each new row keeps whatever
                            // old values it came in with.
                            DateTime createTs = DateTime.Now;
                            weightDto.AccountNbr = weightGroupDto.CarrierAcNbr;
                            weightDto.FltNbr = weightGroupDto.FltNbr;
                            weightDto.WgtGroupNbr = weightGroupDto.WgtGroupNbr;
                            weightDto.FltExpCcYy = weightGroupDto.FltExpCcYy;
                            weightDto.FltExpMm = weightGroupDto.FltExpMm;
                            weightDto.SupNbr = weightGroupDto.SupNbr;
                            weightDto.LastUpdTs = createTs;
                            weightDto.OfficeId = Context.OfficeId;
                            weightDto.LastUpdUserId = Context.UserId;
                            weightDto.WorkStationId = Context.WorkstationId;
                            postWeightDtos.Add(weightDto);
                            #endregion
                        }
                    }
                    // Exactly one of the two branches runs, because the second one is the opposite
                    // of this condition. A null IrpFunction always takes this branch. Only this
                    // branch replaces the group's SupNbr with supplementDto.SuppNbr. The RWC and
                    // RNC functions keep the SupNbr already on weightGroupDto.
                    if (!(StringUtil.equalsIgnoreCaseOr(Context.IrpFunction, "RWC", "RNC")) || Context.IrpFunction == null)
                    {
                        #region
                        DateTime createTs = DateTime.Now;
                        weightGroupDto.LastUpdTs = createTs;
                        // OldMaxGrossWgtQ is set to -1, and OldMaxGrossWgtKgs as well only in kg
                        // mode.
                        weightGroupDto.OldMaxGrossWgtQ = -1;
                        if (Constants.checkWgtInKgs)
                            weightGroupDto.OldMaxGrossWgtKgs = -1;
                        weightGroupDto.LastUpdUserId = Context.UserId;
                        weightGroupDto.SupNbr = supplementDto.SuppNbr;
                        weightGroupDto.OfficeId = Context.OfficeId;
                        weightGroupDto.WorkStationId = Context.WorkstationId;
                        // The existence check uses the SupNbr just assigned. If a row already
                        // exists, it is left untouched and nothing is logged, but the weight rows
                        // are still inserted below.
                        WeightGroupDto exWgtGrp = _weightGroupDao.fetchWeightGroup(weightGroupDto.CarrierAcNbr, weightGroupDto.FltNbr, weightGroupDto.WgtGroupNbr, weightGroupDto.FltExpCcYy, weightGroupDto.FltExpMm, weightGroupDto.SupNbr);
                        if (exWgtGrp == null)
                        {
                            _weightGroupDao.insertWeightGroup(weightGroupDto);
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT_GROUP, "I", "A", " ", weightGroupDto.getString());
                        }
                        #endregion
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(Context.IrpFunction, "RWC", "RNC") && Context.IrpFunction != null)
                    {
                        #region
                        // Same stamping and existence check as the branch above, without changing
                        // SupNbr.
                        DateTime createTs = DateTime.Now;
                        weightGroupDto.LastUpdTs = createTs;
                        weightGroupDto.OfficeId = Context.OfficeId;
                        weightGroupDto.LastUpdUserId = Context.UserId;
                        weightGroupDto.OldMaxGrossWgtQ = -1;
                        if (Constants.checkWgtInKgs)
                            weightGroupDto.OldMaxGrossWgtKgs = -1;
                        weightGroupDto.WorkStationId = Context.WorkstationId;
                        WeightGroupDto exWgtGrp = _weightGroupDao.fetchWeightGroup(weightGroupDto.CarrierAcNbr, weightGroupDto.FltNbr, weightGroupDto.WgtGroupNbr, weightGroupDto.FltExpCcYy, weightGroupDto.FltExpMm, weightGroupDto.SupNbr);
                        if (exWgtGrp == null)
                        {
                            _weightGroupDao.insertWeightGroup(weightGroupDto);
                            transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT_GROUP, "I", "A", " ", weightGroupDto.getString());
                        }
                        #endregion
                    }
                    // The trans-log entry is written before each insert. data tracks the row being
                    // inserted, for the error log.
                    foreach (var weightDto in postWeightDtos)
                    {
                        data = SerializationUtil.InvokeMethods(weightDto);
                        transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_WGT, "I", "A", " ", weightDto.getString());
                        _weightGroupSelectionDao.insertWeightGroupSelection(weightDto);
                    }
                    int typeCodeN = -1;
                    // Comments are tied to the group number with the WGT tag.
                    int wgtGrpNo = weightGroupDto.WgtGroupNbr;
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, Context, commentList, typeCodeN, wgtGrpNo, "WGT", TransLog.BLANK);
                    // Only the reprint comment and the audit fields are changed on the stored
                    // supplement, which is logged before and after.
                    SupplementDto supDto = _supplementDao.getSupplement(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.BLANK, supDto.getString());
                    supDto.RprntComment = supplementDto.RprntComment;
                    supDto.OfficeId = Context.OfficeId;
                    supDto.LastUpdUserId = Context.UserId;
                    supDto.LastUpdTs = DateTime.Now;
                    supDto.OfficeId = Context.OfficeId;
                    supDto.WorkStationId = Context.WorkstationId;
                    _supplementDao.updateSupplementFor(supDto);
                    transLog.insertTransLog(Context, Context.TransectionId, DBTablesNames.MCS_IR_SUP, "U", "A", " ", supDto.getString());
                    // Commits the group, its weights, the comments and the supplement together.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in WeightGroupQueryService.insert():" + ex.Message + "-Data : " + data);
                throw new Exception("Exception in WeightGroupQueryService:insert()", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Recomputes the HVUT document status of every vehicle in the group under the session's
        /// supplement. First it checks whether any vehicle belongs to the group, and if so whether
        /// any input jurisdiction's weight reaches 55000. Then it sets each vehicle's HVUT
        /// documents from that flag and the purchase date, and saves every linked vehicle document
        /// through the vehicle command service. It runs no TransactionScope of its own and is
        /// called inside the one opened by insertForAmendWgtGrpWgt.
        /// </summary>
        public void ChangeFedVehicleDocumentFlag(SessionContext context, List<WeightDto> weightDtos, WeightGroupDto wgtGroupdto)
        {
            var irpTransLog = _irpTransLog;
            // With a null group, the number 0 is used to match registrants.
            int wgtGrpNo = 0;
            if (wgtGroupdto != null)
            {
                wgtGrpNo = wgtGroupdto.WgtGroupNbr;
            }
            try
            {
                // All vehicle supplement rows for the session's account, fleet, expiry and
                // supplement.
                List<VehicleSupplementDto> vehSupDtos = (_vehicleSupplementDao.fetchVehicleSuppDetails(StringUtil.ConvertToInt(context.AccountNumber),
                                        context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm,
                                        context.SupplementNbr)).ToList();

                // Stops at the first registrant whose group number matches. The weight check below
                // is needed only when the group has a vehicle.
                bool IsGrpVeh = false;
                foreach (VehicleSupplementDto vehSupDto in vehSupDtos)
                {
                    RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehSupDto.RegId);

                    if (registrantDto.getWgtGrpNo() == wgtGrpNo)
                    {
                        IsGrpVeh = true;
                        break;
                    }
                }
                // Stays false when no vehicle is in the group. In that case the second loop below
                // has nothing to change.
                bool IsAnyJurisWithWgtGtThan = false;
                if (IsGrpVeh)
                {
                    foreach (WeightDto weightDto in weightDtos)
                    {
                        if (weightDto == null)
                            continue;
                        int selectedWgt = 0;
                        WeightDto weightGrpSelDto;
                        weightGrpSelDto = _weightGroupSelectionDao.fetchWeightGroupSelection(StringUtil.ConvertToInt(context.AccountNumber), context.FleetNumber, wgtGrpNo, weightDto.Juris, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);
                        if (weightGrpSelDto != null)
                        {
                            // The stored selection for the jurisdiction wins; the group maximum is
                            // used only when none is stored.
                            selectedWgt = weightGrpSelDto.WgtQ;
                        }
                        else
                        {
                            selectedWgt = wgtGroupdto.MaxGrossWgtQ;
                        }
                        // The test is inclusive and uses WgtQ only, even in kg mode. For example,
                        // 55000 sets the flag and 54999 does not. Any single jurisdiction at or
                        // above it is enough.
                        if (selectedWgt >= 55000)
                        {
                            IsAnyJurisWithWgtGtThan = true;
                        }
                    }
                }
                // Registrants are fetched again, and only vehicles of this group get their
                // documents recomputed.
                foreach (VehicleSupplementDto vehSupDto in vehSupDtos)
                {
                    RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehSupDto.getRegId());
                    if (registrantDto.getWgtGrpNo() == wgtGrpNo)
                    {
                        #region
                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();                       
                        // Documents linked to the vehicle with the VEH tag, read by the vehicle
                        // supplement's own account, fleet, expiry and supplement numbers.
                        List<McsDocumentRelIrpDto> vehDocDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(vehSupDto.AccountNo, (int)vehSupDto.FleetNo, (int)vehSupDto.FltExpYr, (int)vehSupDto.FltExpM, (int)vehSupDto.SuppNo, vehSupDto.VehID, "VEH");
                        List<McsDocumentDto> mcsDocumentDtos = new List<McsDocumentDto>();
                        for (int i = 0; i < vehDocDtos.Count; i++)
                        {
                            // The relation DTO comes from the query service for the session's
                            // supplement, and its DocType is copied onto the document before
                            // saving.
                            McsDocumentRelIrpDto mcsDocumentRelIrpDto = _iSupplementQueryService.getDocumentRelIrpDto(vehDocDtos[i], context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
                            McsDocumentDto mcsDocumentDto = _mcsDocumentDao.getMcsDocumentDto(vehDocDtos[i].DocNbr);
                            mcsDocumentDto.DocType = mcsDocumentRelIrpDto.DocType;
                            DateTime purchaseDate = StringUtil.ConvertToDateTime(registrantDto.PurchaseDt);
                            DateTime later60Date;
                            // The cutoff is today's date at midnight minus 60 days. A vehicle
                            // bought 61 days ago falls before it, and one bought exactly 60 days
                            // ago at midnight does not.
                            DateTime later60day = DateTime.Now;
                            later60day = StringUtil.ConvertToDateTime(later60day.Date);
                            later60Date = later60day.AddDays(-60);
                            bool isHvutDue;
                            // Due only when the purchase date is before the cutoff and the weight
                            // flag is set. The non-short-circuit & evaluates both sides of the
                            // boolean test.
                            if ((purchaseDate < (later60Date)) & IsAnyJurisWithWgtGtThan)
                            {
                                isHvutDue = true;
                            }
                            else
                            {
                                isHvutDue = false;
                            }
                            // The HVUT check uses the linked record's DocType. A due document
                            // moves from N to O, and a document that is not due moves from O to N.
                            // Any other status, or any other document type, is saved unchanged.
                            if ((isHvutDue && (vehDocDtos[i].DocType == "HVUT") && (mcsDocumentDto.DocStatInd == "N")))
                            {
                                mcsDocumentDto.DocStatInd = "O";
                            }
                            if ((!isHvutDue && (vehDocDtos[i].DocType == "HVUT") && (mcsDocumentDto.DocStatInd == "O")))
                            {
                                mcsDocumentDto.DocStatInd = "N";
                            }
                            // Every linked document is added, changed or not, together with its
                            // relation row, at matching positions in the two lists.
                            mcsDocumentDtos.Add(mcsDocumentDto);
                            mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto);
                        }
                        // Called once for each group vehicle, even when it has no linked documents
                        // and both lists are empty.
                        _iVehicleCommandService.insertUpdateDocuments(mcsDocumentRelIrpDtos, mcsDocumentDtos, context, vehSupDto.VehID);
                        #endregion
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged at fatal level and rethrown wrapped. When called from
                // insertForAmendWgtGrpWgt, this rolls back that whole transaction.
                Applogger.fatal("Exception occured in WeightGroupQueryService.ChangeFedVehicleDocumentFlag()-" + e);
                throw new Exception("Exception @ WeightGroupQueryService.ChangeFedVehicleDocumentFlag() @ " + e.Message, e);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Deletes the selection rows for this group under the given expiry and supplement keys
        /// through a single DAO call. Unlike the transactional methods, it opens no
        /// TransactionScope and writes no trans-log entry. A failure is logged and rethrown
        /// wrapped.
        /// </summary>
        public void removeWeight(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy,
            short flExpMm, short supNbr)
        {
            Applogger.debug("Entering WeightGroupQueryService.removeWeight()");
            try
            {
                _weightGroupSelectionDao.deleteWeight(carrierAcNbr,
                fleetNbr, weightGroupNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.removeWeight() while deleting Weight ErrorCode : ", e);
                throw new Exception("Exception at WeightGroupQueryService.removeWeight() while deleting Weight. ErrorCode : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.removeWeight()");
        }

        /// <summary>
        /// Inserts the DTO exactly as given. No key, timestamp or user fields are filled, and no
        /// trans-log entry is written, so the caller must set them.
        /// </summary>
        public void setWeightGroupSelection(WeightDto weightDto)
        {
            Applogger.debug("Entering WeightGroupQueryService.setWeightGroupSelection()");
            try
            {
                _weightGroupSelectionDao.insertWeightGroupSelection(weightDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.setWeightGroupSelection() while inserting WeightGroupSelection : ", e);
                throw new Exception("Exception at WeightGroupQueryService.setWeightGroupSelection() while inserting WeightGroupSelection : " + e.Message, e);
            }
            Applogger.debug("Exiting WeightGroupQueryService.setWeightGroupSelection()");
        }

        /// <summary>
        /// Deletes a group's weight rows, the group row and the comments tied to the group, logging
        /// each row as read before its delete. It still deletes the weights when the group row is
        /// not found. The returned status stays 0; failures surface as exceptions.
        /// </summary>
        public int deleteWeightGroup(int can, short fleetNo, int wgtGrpNo, short year, short month, short suppNO, SessionContext irpSessionContext)
        {
            Applogger.debug("Entering WeightGroupQueryService.deleteWeightGroup()");
            int status = 0;
            TransLog transLog = _transLog;
            WeightGroupDto weightGroupDto = null;
            var weights = new List<WeightDto>();
            TransactionOptions transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // May be null. In that case only the weights and their comments are removed
                    // below.
                    weightGroupDto = _weightGroupDao.fetchWeightGroup(can, fleetNo, wgtGrpNo, year, month, suppNO);
                    // This weight lookup uses only account, fleet and group number, so the result
                    // is narrowed to the given expiry and supplement before each row is deleted.
                    weights = _weightGroupSelectionDao.getWeightByWgtGrpNbr(can, fleetNo, wgtGrpNo).Where(w => w.FltExpCcYy == year && w.FltExpMm == month && w.SupNbr == suppNO).ToList();
                    if (weights.Count > 0)
                    {
                        foreach (var weightDto in weights)
                        {
                            // Each weight row is logged before it is deleted by its own expiry,
                            // supplement and jurisdiction.
                            transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_WGT, "D", "B", " ", weightDto.getString());
                            _weightGroupDao.deleteWeightForJur(weightDto.AccountNbr, weightDto.FltNbr, weightDto.FltExpCcYy, weightDto.FltExpMm, weightDto.SupNbr, weightDto.getJuris(), wgtGrpNo);
                            // Comments are looked up by account, fleet, expiry year, the WGT tag
                            // and the group number, with -1 in the remaining numeric positions,
                            // including the expiry month.
                            List<CommentDtoVO> otherCommentVOs = _iCommentQueryService.getCommentDtosForIRP(-1, weightDto.AccountNbr, (int)weightDto.FltNbr, (int)weightDto.FltExpCcYy, -1, -1, -1, "WGT", "", wgtGrpNo);
                            foreach (CommentDtoVO commentVO in otherCommentVOs)
                            {
                                // The comment relation row and the comment are logged first, then
                                // the comment is deleted through the comment command service.
                                McsCommentRelIrpDto mcs = _mcsCommentRelIrpDao.getMcsCommentRelIrpDto(commentVO.CommentNbr);
                                transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_COMMENT_REL_IRP, "D", "B", " ", mcs.getString());
                                CommentDto commentDto = _iCommentQueryService.convertCommentVoToCommentDto(commentVO);
                                transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_COMMENT, "D", "B", " ", commentDto.getString());
                                _iCommentCommandService.deleteCommentForIrp(commentVO.CommentNbr);

                            }

                        }
                    }
                    if (weightGroupDto != null)
                    {
                        // The group row is logged before it is deleted by its own stored keys.
                        transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_WGT_GROUP, "D", "B", " ", weightGroupDto.getString());
                        _weightGroupDao.deleteWeightGroup(weightGroupDto.CarrierAcNbr, weightGroupDto.FltNbr, weightGroupDto.WgtGroupNbr, weightGroupDto.FltExpCcYy, weightGroupDto.FltExpMm, weightGroupDto.SupNbr);
                        // This lookup passes the group's expiry month, where the lookup inside the
                        // weight loop passes -1.
                        List<CommentDtoVO> otherCommentVOs = _iCommentQueryService.getCommentDtosForIRP(-1, weightGroupDto.CarrierAcNbr, (int)weightGroupDto.FltNbr, (int)weightGroupDto.FltExpCcYy, (int)weightGroupDto.FltExpMm, -1, -1, "WGT", "", weightGroupDto.WgtGroupNbr);
                        foreach (CommentDtoVO commentVO in otherCommentVOs)
                        {
                            McsCommentRelIrpDto mcs = _mcsCommentRelIrpDao.getMcsCommentRelIrpDto(commentVO.CommentNbr);
                            transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_COMMENT_REL_IRP, "D", "B", " ", mcs.getString());
                            CommentDto commentDto = _iCommentQueryService.convertCommentVoToCommentDto(commentVO);
                            transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_COMMENT, "D", "B", " ", commentDto.getString());
                            _iCommentCommandService.deleteCommentForIrp(commentVO.CommentNbr);
                        }
                    }
                    // Commits all the deletes and their log entries together.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at WeightGroupQueryService.deleteWeightGroup()", e);
                throw new Exception("Exception at WeightGroupQueryService.deleteWeightGroup()" + e.Message, e);
            }
            finally
            {
            }
            Applogger.debug("Exiting WeightGroupQueryService.deleteWeightGroup()");
            // Always 0 on return. Errors are rethrown instead of being returned as a status.
            return status;
        }
        //Added this function due to truck fuel tax changes
        //MCSIRP - 476 Task- Truck Fuel tax to be applicable if atleast one trip mileage is transferred to MO
        public bool IsAnyJurisWithWgtGtThan(SessionContext context, List<WeightDto> weightDtos, WeightGroupDto wgtGroupdto)
        {
            var irpTransLog = _irpTransLog;
            // With a null group, lookups use group number 0.
            int wgtGrpNo = 0;
            if (wgtGroupdto != null)
            {
                wgtGrpNo = wgtGroupdto.WgtGroupNbr;
            }
            bool IsAnyJurisWithWgtGtThan = false;
            try
            {
                // The loop visits every entry and does not stop at the first match. Each entry
                // costs one selection lookup.
                foreach (WeightDto weightDto in weightDtos)
                {
                    if (weightDto == null)
                        continue;
                    int selectedWgt = 0;
                    WeightDto weightGrpSelDto;
                    weightGrpSelDto = _weightGroupSelectionDao.fetchWeightGroupSelection(StringUtil.ConvertToInt(context.AccountNumber), context.FleetNumber, wgtGrpNo, weightDto.Juris, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);

                    // Canadian jurisdictions in kg mode are compared in kilograms against the same
                    // 55000 threshold. Every other case uses WgtQ.
                    if (Constants.checkWgtInKgs && Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                    {
                        if (weightGrpSelDto != null)
                        {
                            selectedWgt = weightGrpSelDto.WgtKgs;

                        }
                        else
                        {
                            selectedWgt = wgtGroupdto.MaxGrossWgtKgs;
                        }
                    }
                    else
                    {
                        if (weightGrpSelDto != null)
                        {
                            selectedWgt = weightGrpSelDto.WgtQ;
                        }
                        else
                        {
                            selectedWgt = wgtGroupdto.MaxGrossWgtQ;
                        }
                    }
                    // The test is inclusive: 55000 sets the flag and 54999 does not.
                    if (selectedWgt >= 55000)
                    {
                        IsAnyJurisWithWgtGtThan = true;
                    }
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception occured in WeightGroupQueryService.IsAnyJurisWithWgtGtThan()-" + e);
                throw new Exception("Exception @ WeightGroupQueryService.IsAnyJurisWithWgtGtThan() @ " + e.Message, e);
            }
            finally
            {
            }
            // Reached only when no exception occurred, because the catch block rethrows.
            return IsAnyJurisWithWgtGtThan;
        }
    }
}
