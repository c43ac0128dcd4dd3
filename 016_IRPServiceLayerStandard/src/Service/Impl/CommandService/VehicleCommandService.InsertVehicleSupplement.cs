/*
 * Records a vehicle supplement row after writing or refreshing its registrant and that
 * registrant's physical and mailing owner addresses, and logs each change as a before or after
 * image through the transaction log. insertVehicleSupplement derives a service-type indicator from
 * the session's IRP function and vehicle-supplement codes, then either updates the existing
 * registrant (function RWC with supplement DEV) or inserts a new one, fills defaults on the
 * supplement, inserts it, and may reset the supplement state and write an activity entry.
 * fleetToFleetTransferSupplement copies the session, points the copy at the old fleet, and creates
 * a new service transaction id. It then closes the vehicle out of the old fleet by calling
 * insertVehicleSupplement with that copy, and passes the new-fleet data to insertVehicle. Both
 * methods open a Required, ReadCommitted TransactionScope, so the nested call joins the outer
 * transaction and all writes commit or roll back together.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Transactions;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {
        /// <summary>
        /// Inserts vehicle supplement record 
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="vehicleDto"></param>
        /// <param name="registrantDto"></param>
        /// <param name="vehicleSupplementDto"></param>
        /// <param name="remoteAddr"></param>
        /// <param name="errors"></param>
        /// <param name="documentsVos"></param>
        public void insertVehicleSupplement(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, string remoteAddr, AppErrors errors, List<DocumentsVo> documentsVos)
        {
            logger.debug("Entered in -- VehicleCommandService.insertVehicleSupplement()");
            // Only function AFF, or function RWC with supplement DEV, takes the session's
            // transaction id before the scope opens. Every other case keeps 0 until just after the
            // registrant insert.
            int transId = 0;            
            // The -1 value means no registrant id has been chosen yet. Only the RWC/DEV branch
            // below replaces it with the incoming registrant's id, so every other path draws a new
            // id further down.
            int regId = -1;
            TransactionOptions txnOpt = new TransactionOptions();
            txnOpt.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds) places the configured setting in the minutes slot,
            // so the transaction timeout is that many minutes.
            txnOpt.Timeout = new System.TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0);

            if (StringUtil.equalsIgnoreCase((irpSessionContext.getIrpFunction()), "AFF"))
            {
                transId = irpSessionContext.getTransectionId();
            }
            else if (StringUtil.equalsIgnoreCase((irpSessionContext.getIrpFunction()), "RWC") && StringUtil.equalsIgnoreCase((irpSessionContext.getVehSupp()), "DEV"))
            {
                transId = irpSessionContext.getTransectionId();
            }
            // Local alias of the injected transaction log, used for every before ("B") and after
            // ("A") image written below.
            IrpTransLog irpTransLog = this._irpTransLog;

            // Captured once so the supplement's create and last-update timestamps are identical.
            DateTime time = DateTime.Now;
            try
            {
                // With TransactionScopeOption.Required this joins an ambient transaction when one
                // exists, as when fleetToFleetTransferSupplement calls in. Then only the outer
                // scope's Complete commits.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txnOpt))
                {
                    // The first matching branch wins, and AFL is the default when none match. For
                    // example, function RWC with supplement XFF matches no RWC branch, so it falls
                    // to the XFF test and gives AFT. Function CMB with supplement AFF is caught by
                    // the plain AFF test before the CMB branch and gives AFF. Function DEV gives
                    // DEV whatever the supplement code is.
                    string vehSrvcInd = "AFL";
                    if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "AAC"))
                    {
                        vehSrvcInd = "AAC";
                    }
                    else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "DEV"))
                    {
                        vehSrvcInd = "DEV";
                    }
                    else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "CVF"))
                    {
                        vehSrvcInd = "CVF";
                    }
                    else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "DEV"))
                    {
                        vehSrvcInd = "DEV";
                        // For a renewal vehicle deletion the existing registrant id is kept, so
                        // the id draw below is skipped and the registrant row is updated rather
                        // than inserted.
                        transId = irpSessionContext.getTransectionId();
                        regId = registrantDto.getRegId();
                    }

                    else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "AFF"))
                    {
                        vehSrvcInd = "AFF";
                    }
                    else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "AFT"))
                    {
                        vehSrvcInd = "AFT";
                    }
                    else if (StringUtil.notNullEqualsIgnoreCase((irpSessionContext.getVehSupp()), "AFF"))
                    {
                        vehSrvcInd = "AFF";
                    }
                    else if (StringUtil.notNullEqualsIgnoreCase((irpSessionContext.getVehSupp()), "XFF"))
                    {
                        vehSrvcInd = "AFT";
                    }
                    else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "CMB") && StringUtil.notNullEqualsIgnoreCase((irpSessionContext.getVehSupp()), "DEV"))
                    {
                        vehSrvcInd = "DEV";
                    }
                    else if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "VRE"))
                    {
                        vehSrvcInd = "VRE";
                    }


                    // Both addresses are read by the incoming registrant's id before RegID is
                    // overwritten below. Either may be null, and each is handled on its own.
                    McsIrRegOwnerAddrDto physicalOwner = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", registrantDto.RegID);
                    McsIrRegOwnerAddrDto mailingOwner = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", registrantDto.RegID);


                    string vin = vehicleDto.getVin() == null ? "" : vehicleDto.getVin();

                    string userId = irpSessionContext.getUserId();
                    // Kept so the supplement carries the same service timestamp as the vehicle.
                    DateTime vehSrvcTs = vehicleDto.getVehicleSrvcTs();

                    // Any non-positive value, including the -1 default, makes the registrant DAO
                    // supply a fresh registrant id.
                    if (regId <= 0)
                    {                      
                        regId = this._registrantDao.getRegId();
                    }
                    // Stamps the registrant with the chosen id, the session's supplement number
                    // and audit fields. A blank port location or badge number becomes an empty
                    // string.
                    registrantDto.RegID = regId;
                    registrantDto.SupNo = irpSessionContext.SupplementNbr;
                    registrantDto.LastUpdTs = DateTime.Now;
                    registrantDto.LastUpdUserId = irpSessionContext.getUserId();
                    registrantDto.WorkstationId = irpSessionContext.WorkstationId;
                    registrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    registrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;

                    if (StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.notNullEqualsIgnoreCase(irpSessionContext.getVehSupp(), "DEV"))
                    {
                        // The stored row is fetched before the update so the "B" image shows the
                        // old values and the "A" image shows the new ones. Both images use
                        // transId, which the RWC/DEV branch above set from the session.
                        RegistrantDto currentRegDto = _registrantDao.fetchRegistrantDetails(registrantDto.getRegId());
                        irpTransLog.insertTransLog(irpSessionContext, transId, Utility.Standard.Util.DBTablesNames.MCS_IR_REG, "U", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE, currentRegDto.getString());
                        _registrantDao.updateRegistrant(registrantDto);
                        irpTransLog.insertTransLog(irpSessionContext, transId, Utility.Standard.Util.DBTablesNames.MCS_IR_REG, "U", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, registrantDto.getString());

                        // On the update path only the audit fields of the address rows change, and
                        // they keep their existing RegId. These images are logged under the
                        // session's transaction id directly.
                        if (physicalOwner != null)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE, physicalOwner.getString());
                            physicalOwner.LastUpdTs = DateTime.Now;
                            physicalOwner.LastUpdUserid = irpSessionContext.getUserId();
                            physicalOwner.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(physicalOwner);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, physicalOwner.getString());
                        }
                        if (mailingOwner != null)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE, mailingOwner.getString());
                            mailingOwner.LastUpdTs = DateTime.Now;
                            mailingOwner.LastUpdUserid = irpSessionContext.getUserId();
                            mailingOwner.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.updateMcsIrRegOwnerAddrDto(mailingOwner);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "U", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, mailingOwner.getString());
                        }
                    }
                    else
                    {
                        // On every other path the registrant is inserted as a new row. Its log
                        // entry uses transId, which can still be 0 here; for example, function AAC
                        // logs this insert with 0. transId then switches to the session's id for
                        // the supplement log further down.
                        _registrantDao.insertRegistrant(registrantDto);
                        irpTransLog.insertTransLog(irpSessionContext, transId, Utility.Standard.Util.DBTablesNames.MCS_IR_REG, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, registrantDto.getString());
                        transId = irpSessionContext.getTransectionId();

                        if (physicalOwner != null)
                        {
                            // The addresses read earlier are re-pointed at the new registrant id
                            // and inserted as new rows. Their log entries use the literal "IVEH"
                            // as the category instead of TransLog.VEHICLE.
                            physicalOwner.RegId = registrantDto.RegID;
                            physicalOwner.LastUpdTs = DateTime.Now;
                            physicalOwner.LastUpdUserid = irpSessionContext.UserId;
                            physicalOwner.OfficeId = irpSessionContext.OfficeId;
                            physicalOwner.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(physicalOwner);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", physicalOwner.getString());
                        }
                        if (mailingOwner != null)
                        {
                            mailingOwner.RegId = registrantDto.RegID;
                            mailingOwner.LastUpdTs = DateTime.Now;
                            mailingOwner.LastUpdUserid = irpSessionContext.UserId;
                            mailingOwner.OfficeId = irpSessionContext.OfficeId;
                            mailingOwner.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(mailingOwner);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId, Utility.Standard.Util.DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", "IVEH", mailingOwner.getString());
                        }
                    }

                    // regId equals the RegID assigned to the registrant above, which links the
                    // supplement to the registrant row just written.
                    vehicleSupplementDto.setRegId(regId);
                    vehicleSupplementDto.setVehId(vehicleDto.getVehId());
                    vehicleSupplementDto.setSeqNo(vehicleDto.getSeqNo());
                    vehicleSupplementDto.setVehicleSrvcTs(vehSrvcTs);
                    vehicleSupplementDto.setLastUpdUserId(irpSessionContext.getUserId());
                    vehicleSupplementDto.setCreateUserId(userId);
                    vehicleSupplementDto.setCreateTs(time);
                    vehicleSupplementDto.setLastUpdTs(time);
                    // The new supplement starts with zero county and state credits, no permit
                    // number, a minimum-value permit issue date and zero permit credit.
                    vehicleSupplementDto.CountyCreditConsumedAmt = 0.0M;
                    vehicleSupplementDto.CntyStateCreditConAmt = 0.0M;
                    vehicleSupplementDto.CNTYCreditAmt = 0.0M;
                    vehicleSupplementDto.CntyStateCreditAmt = 0.0M;
                    vehicleSupplementDto.PermitIssueDate = DateTime.MinValue;
                    vehicleSupplementDto.PermitNo = string.Empty;
                    vehicleSupplementDto.CreditPermitAmount = 0M;
                    vehicleSupplementDto.ActualCreditPermitAmount = 0M;
                    vehicleSupplementDto.ActualCreditPermitAmount = 0M;
                    vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    // Stores the service-type indicator chosen at the top of the scope, such as
                    // AFF for the fleet-transfer close-out.
                    vehicleSupplementDto.setSrvcTypeInd(vehSrvcInd);
                    vehicleSupplementDto.setLatePenaltyFlag("N");

                    // The effective date is looked up for the supplement identified by the
                    // session's account, fleet, fleet expiry year and month, and supplement
                    // number.
                    DateTime vehSupEffDt = _supplementDao.getSuppEffDate(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    vehicleSupplementDto.setVehSupEffDt(vehSupEffDt);

                    // The logged image is taken before the service transaction id and the plate
                    // and sticker flags are applied, so it does not include them.
                    irpTransLog.insertTransLog(irpSessionContext, transId, Utility.Standard.Util.DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE, vehicleSupplementDto.getString());
                    vehicleSupplementDto.setSrvcTransId(irpSessionContext.getTransectionId());
                    // Both helpers return the supplement object, and the result is reassigned
                    // before further fields are set.
                    vehicleSupplementDto = addNewPlateFlagInVehSupDto(vehicleSupplementDto, irpSessionContext);
                    vehicleSupplementDto = addNewStickerFlagInVehSupDto(vehicleSupplementDto, irpSessionContext, vehicleDto, registrantDto);
                    vehicleSupplementDto.WorkStationId = irpSessionContext.WorkstationId;
                    vehicleSupplementDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                    vehicleSupplementDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                    // Inventory and sticker assignment flags are forced to "N" right before the
                    // insert, which replaces any value set earlier in this method.
                    vehicleSupplementDto.InvAssignf = "N";
                    vehicleSupplementDto.StkrAssignF = "N";
                    _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                    // Re-reads the supplement header so its state can be checked after the vehicle
                    // supplement has been inserted.
                    SupplementDto supplementDto = this._supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

                    //If supplement state is 'I' then change state to 'F' again after a vehicle is deleted 
                    if (supplementDto != null)
                    {
                        // A state of "I" changes to "F" only when the function is DEV. The
                        // one-element array means no other code matches, and a null header skips
                        // the check.
                        if (StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "I"))
                        {
                            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "DEV" }))
                            {
                                supplementDto.setSuppStateInd("F");
                                this._supplementDao.updateSupplementFor(supplementDto);
                            }
                        }
                    }
                    // A null or whitespace user id becomes the batch-process id. This changes the
                    // caller's session object, and it happens after the rows above were stamped,
                    // so it affects only the activity log and later use of the session.
                    if (irpSessionContext.getUserId() == null || irpSessionContext.getUserId().Trim() == "")
                    {
                        irpSessionContext.setUserId(Utility.Standard.Util.Constants.UserId.BatchProcess);
                    }
                    // Documents are handled only for a non-null, non-empty list.
                    // fleetToFleetTransferSupplement passes an empty list, so it never reaches
                    // this call.
                    if (documentsVos != null)
                    {
                        if (documentsVos.Count > 0)
                        {
                            insertUpdateDocuments(documentsVos, irpSessionContext, vehicleDto.VehicleID, vehicleDto.ScanDocumentNowOrLater);
                           
                        }
                    }

                    ActivityLog activityLog = _activityLog;

                    // A renewal deletion logs "RENEWAL DELETE VEH", and other functions log
                    // "DELETE VEHICLE". Function AFF logs nothing, which includes the
                    // fleet-transfer close-out.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && StringUtil.equalsIgnoreCase(irpSessionContext.getVehSupp(), "DEV"))
                    {
                        activityLog.addActivityToLogForBatchProcess(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr, "RENEWAL DELETE VEH", irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), "", vehicleDto.getVehId(), irpSessionContext);
                    }
                    else
                    {
                        if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AFF"))                           
                            activityLog.addActivityToLogForBatchProcess(Utility.Standard.Util.Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), remoteAddr, "DELETE VEHICLE", irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), "", vehicleDto.getVehId(), irpSessionContext);
                    }
                    
                    // Marks the work ready to commit. If an exception is thrown first, disposing
                    // the scope rolls back every write above.
                    scope.Complete();//Complete Transaction
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown with the method name prefixed to the message
                // and the original kept as the inner exception. A rollback has already happened by
                // this point.
                logger.fatal("Exception in VehicleCommandService.insertVehicleSupplement() " + ex);
                throw new Exception("VehicleCommandService.insertVehicleSupplement() :" + ex.Message, ex);
            }
            logger.debug("Exit from -- VehicleCommandService.insertVehicleSupplement()");
        }


        /// <summary>
        /// Insert New Vehicle Supplement Transaction for Vehicle in FleetToFleetTransfer Function
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="vehicleDto"></param>
        /// <param name="registrantDto"></param>
        /// <param name="vehicleSupplementDto"></param>
        /// <param name="vehId"></param>
        /// <param name="seqNo"></param>

        public void fleetToFleetTransferSupplement(SessionContext irpSessionContext, VehicleDto vehicleDto, RegistrantDto registrantDto, VehicleSupplementDto vehicleSupplementDto, int vehId, int seqNo, string ip, List<DocumentsVo> documents, List<McsIrRegOwnerAddrDto> regAddrDtoList, VehicleSuppFeeDto vehSuppFeeDto, List<CommentDtoVO> commentList, AppErrors errors, UsdotAddrChangeDto changeAddrDto, McsEventLogDto overrideEventDto, string scanDocumentsNowOrLater)
        {
            // A copy of the session is used to close the vehicle out of the old fleet, while the
            // caller's session keeps the new fleet keys. Function and supplement are both forced
            // to AFF, so insertVehicleSupplement uses the AFF indicator and the session
            // transaction id, and writes no activity entry.
            SessionContext IrpSessionContext = new SessionContext(irpSessionContext);
            short oldFleetNumber = irpSessionContext.getOldFleetNumber();
            short oldFleetExpCcYy = irpSessionContext.getOldFleetExpCcYy();
            short oldFleetExpMm = irpSessionContext.getOldFleetExpMm();
            short oldSupplementNbr = irpSessionContext.getOldSupplementNbr();
            IrpSessionContext.setAccountNumber(irpSessionContext.getAccountNumber());
            IrpSessionContext.setFleetNumber(oldFleetNumber);
            IrpSessionContext.setFleetExpCcYy(oldFleetExpCcYy);
            IrpSessionContext.setFleetExpMm(oldFleetExpMm);
            IrpSessionContext.setSupplementNbr(oldSupplementNbr);
            IrpSessionContext.setSessionNbr(irpSessionContext.getSessionNbr());
            IrpSessionContext.setTransectionId(irpSessionContext.getTransectionId());
            IrpSessionContext.setIrpFunction("AFF");
            IrpSessionContext.setVehSupp("AFF");
            IrpSessionContext.setUserId(irpSessionContext.getUserId());
            IrpSessionContext.setOfficeId(irpSessionContext.getOfficeId());
            IrpSessionContext.setWorkstationId(irpSessionContext.getWorkstationId());
            // These new-fleet keys from the caller's session are used below to find a supplement
            // number already opened on the old fleet.
            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber();
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short supplementNbr = irpSessionContext.getSupplementNbr();

            int sessionNbr = irpSessionContext.getSessionNbr(); 
            string userId = irpSessionContext.getUserId();

            VehicleDto currentvehDto = null;
            RegistrantDto currentRegDto = null;
            VehicleSupplementDto currentvehSuppDto = null;
            // Passed to insertVehicle empty; nothing here fills it.
            List<VehiclePermitCreditDto> permitDtoList = new List<VehiclePermitCreditDto>();
            string strLogVehicleSupplelmentDtoString = "";
            TransactionOptions txnOpt = new TransactionOptions();
            txnOpt.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txnOpt.Timeout = new System.TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txnOpt))
                {
                    // Serialized before any changes so the error log shows the supplement as it
                    // was received.
                    strLogVehicleSupplelmentDtoString = SerializationUtil.InvokeMethods(vehicleSupplementDto);

                    ServiceTransDto serviceTransDto = new ServiceTransDto();                   
                    // Each transfer gets a new service transaction row. Its id is then set on both
                    // sessions, so the close-out and the new-fleet insert log under the same
                    // transaction.
                    int serviceTransId = _serviceTransDao.getNewServiceTransID();
                    serviceTransDto.setServiceTransId(serviceTransId);
                    serviceTransDto.setSessionNbr(sessionNbr);
                    serviceTransDto.setLastUpdUserId(userId);
                    serviceTransDto.setLastUpdTs(DateTime.Now);
                    serviceTransDto.OfficeId = irpSessionContext.OfficeId;
                    serviceTransDto.WorkStationId = irpSessionContext.WorkstationId;
                    _serviceTransDao.insertServiceTransId(serviceTransDto);
                    IrpSessionContext.setTransectionId(serviceTransId);
                    irpSessionContext.setTransectionId(serviceTransId);
                    
                    // The old-fleet supplement lookup must return a row, because its registrant id
                    // is read next. A null result would throw, and the whole transfer would roll
                    // back.
                    currentvehDto = _vehicleDao.fetchVehicleDetails(vehId, seqNo);
                    currentvehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetailsFtf(IrpSessionContext.getAccountNumber(), oldFleetNumber, oldFleetExpCcYy, oldFleetExpMm, vehId);
                    currentRegDto = _iVehicleQueryService.fetchRegistrantDetails(currentvehSuppDto.getRegId());
                    DateTime supDelDt = DateTime.Today;
                    // A negative result means the old fleet has no matching supplement yet. In
                    // that case one is opened for the copied session, and its number is read back
                    // from that session. Otherwise the found number is reused. Either way, the
                    // caller's session records the number as its old supplement number.
                    short oldSupplementNumber = _vehicleSupplementDao.fetchOldFleetSuppmentNbr(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr, oldFleetNumber, oldFleetExpCcYy, oldFleetExpMm);
                    if (oldSupplementNumber < 0)
                    {
                        _iVehicleSupplementCommandSevice.newSupplement(IrpSessionContext, supDelDt, ip);
                        currentvehSuppDto.setSupNo(IrpSessionContext.getSupplementNbr());
                        irpSessionContext.setOldSupplementNbr(IrpSessionContext.getSupplementNbr());
                    }
                    else
                    {
                        currentvehSuppDto.setSupNo(oldSupplementNumber);
                        IrpSessionContext.setSupplementNbr(oldSupplementNumber);
                        irpSessionContext.setOldSupplementNbr(oldSupplementNumber);
                    }
                    // The current plate carries over only when NewPlateF is exactly "N", the
                    // current registrant has a non-blank plate, and ExistingPlateF is not "Y" in
                    // any case. The NewPlateF test is case-sensitive, unlike the ExistingPlateF
                    // test.
                    if (vehicleSupplementDto.NewPlateF == "N" && currentRegDto.getPlateNbr() != null && currentRegDto.getPlateNbr().Trim() != "" && !StringUtil.equalsIgnoreCase(vehicleSupplementDto.ExistingPlateF, "Y"))
                    {
                        registrantDto.setPlateNbr(currentRegDto.getPlateNbr());
                        registrantDto.setPlateCcYy(currentRegDto.getPlateCcYy());
                        registrantDto.setPlateType(currentRegDto.getPlateType());
                        vehicleSupplementDto.setNewPlateF("N");
                        registrantDto.setTrlLstFeeCcYy(currentRegDto.getTrlLstFeeCcYy());

                        // A change in fleet expiry month or year between the new and current
                        // registrant needs a new sticker. For example, a current month of 6 and a
                        // new month of 9 clear the sticker and set both NewStkrF and StkrAssignF
                        // to "Y". Matching expiry keeps the current sticker number with no new
                        // sticker.
                        if (!registrantDto.FltExpMm.Equals(currentRegDto.FltExpMm) || !registrantDto.FlExpCcYy.Equals(currentRegDto.FlExpCcYy))
                        {
                            vehicleSupplementDto.setNewStkrF("Y");
                            registrantDto.setStkrNbr(string.Empty);
                            registrantDto.setStkrCcYy(string.Empty);
                            vehicleSupplementDto.setStkrAssignF("Y");
                        }
                        else
                        {
                            registrantDto.setStkrNbr(currentRegDto.getStkrNbr());
                            registrantDto.setStkrCcYy(string.Empty);
                            vehicleSupplementDto.setNewStkrF(string.Empty);
                            vehicleSupplementDto.setStkrAssignF("N");
                        }

                    }
                    else
                    {
                        // Without a carried-over plate, all plate, trailer fee year and sticker
                        // fields are cleared, and no sticker assignment is flagged.
                        registrantDto.setPlateNbr(string.Empty);
                        registrantDto.setPlateCcYy(string.Empty);
                        registrantDto.setPlateType(string.Empty);
                        registrantDto.TrlLstFeeCcYy = string.Empty;
                        registrantDto.setStkrNbr(string.Empty);
                        registrantDto.setStkrCcYy(string.Empty);
                        vehicleSupplementDto.setStkrAssignF("N");
                    }

                    // The issue date is reset to its minimum, and the effective date is inherited
                    // from the current registrant.
                    registrantDto.setRegIssDt(DateTime.MinValue);
                    registrantDto.setRegEffDt(currentRegDto.getRegEffDt());
                    // currentRegDto is passed to insertVehicleSupplement, which takes the insert
                    // path for an AFF session. That path gives it a new registrant id, so it needs
                    // the current office id.
                    currentRegDto.OfficeId = irpSessionContext.OfficeId;
                    registrantDto.OfficeId = irpSessionContext.OfficeId;
                    vehicleSupplementDto.setInvAssignf("N");

                    //changes to add vehicle supplement(for new fleet) with delete date as new vehicle supplement date (vehSupEffDt)
                    currentvehSuppDto.setDelDt(vehicleSupplementDto.getVehSupEffDt());

                    // Carries the trailer fee invoice date from the old-fleet supplement to the
                    // new one.
                    vehicleSupplementDto.setTrlFeeInvDate(currentvehSuppDto.getTrlFeeInvDate());

                    // The old-fleet close-out runs first, with the copied session and no
                    // documents. The new-fleet vehicle is inserted second, with the caller's
                    // session and the new transaction id. Both join this scope, so a failure in
                    // either undoes both.
                    insertVehicleSupplement(IrpSessionContext, currentvehDto, currentRegDto, currentvehSuppDto, ip, errors, new List<DocumentsVo>());
                    insertVehicle(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, permitDtoList, ip, commentList, regAddrDtoList, vehSuppFeeDto, documents, changeAddrDto, overrideEventDto, scanDocumentsNowOrLater);
                    
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                // Logs the input snapshot taken at the start. It is an empty string if the failure
                // happened before serialization completed.
                logger.fatal("VehicleCommandService.fleetToFleetTransferSupplement() - Data before error : " + strLogVehicleSupplelmentDtoString);
                logger.fatal("Exception in VehicleCommandService.fleetToFleetTransferSupplement() "+ex);
                throw new Exception("VehicleCommandService.fleetToFleetTransferSupplement() :" + ex.Message, ex);
            }
            logger.debug("Exit from -- VehicleCommandService.fleetToFleetTransferSupplement()");
        }
    }
}
