/*
 * Two methods set up an audit correction for the fleet held in the session. initialisedAudit
 * reserves a correction uid and a new supplement number, then inserts a correction row and a
 * supplement row built from the session. It logs each insert to the transaction log, stores the
 * new numbers back in the session, can stamp the fleet's last audit date, and finally calls
 * transferDataToCorOriginal. If any step throws, it deletes what it can find for that correction
 * uid and the new supplement, then rethrows. initialisedIntrastateAuditAudit reads the correction
 * uid and supplement number from the session, so it relies on that state, and inside one
 * TransactionScope it copies original vehicle supplement rows into correction vehicle supplement
 * rows with permit and county amounts cleared.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;

using IAuditCommandService = IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService;
namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : IAuditCommandService
    {
        /// <summary>
        /// This method is used to initialized the AuditQueryService.initialisedAudit() method.This method
        /// performs the adding new record in the MCS_IR_CORRECTION table and MCS_IR_SUP table.
        ///
        /// @param correctionDto
        /// @param irpSessionContext
        /// </summary>
        public void initialisedAudit(CorrectionDto correctionDto, SessionContext irpSessionContext)
        {
            Applogger.debug("Entering in AuditQueryService.initialisedAudit()");
            // These four values form the fleet key (account, fleet number, expiration year and
            // month) used for the supplement number lookup, the effective date lookup and the
            // supplement delete in the catch block.
            int accountNbr = irpSessionContext.AccountNumber;
            short fltNbr = irpSessionContext.getFleetNumber();
            short fltExpMonth = irpSessionContext.getFleetExpMm();
            short fltExpCcYear = irpSessionContext.getFleetExpCcYy();
            // Starting at 0 lets the catch block tell whether a supplement number was reserved;
            // only a positive value leads to the supplement delete and its log entry.
            short lSuppNbr = 0;

            TransLog genTransLog = _transLog;
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            // Declared outside the try so the catch block can log the supplement's string; if the
            // failure comes before convertToSupDto it stays null and an empty string is logged
            // instead.
            SupplementDto supDto = null;
            try
            {
                IrpTransLog irpTransLog = _irpTransLog;
                // The uid and supplement number are both reserved before any insert, and the catch
                // block uses them to find the rows to remove.
                int corNextUidVal = _correctionDao.getCorUid();//Getting the corUid
                // The new supplement number is drawn for the fleet key taken from the session, not
                // from correctionDto.
                lSuppNbr = _supplementDao.getNewSupplementNbr(accountNbr, fltNbr, fltExpCcYear, fltExpMonth);
                correctionDto.setCorSuppNbr(lSuppNbr);
                correctionDto.setCorUid(corNextUidVal);
                correctionDto.OfficeId = irpSessionContext.OfficeId;
                // A new correction always starts with the audit refund and simple audit flags set
                // to "N".
                correctionDto.setAuditRefundF("N");
                correctionDto.setSimpleAuditF("N");
                // Only an empty or null value is replaced by "N"; a value the caller already set
                // is kept.
                if (string.IsNullOrEmpty(correctionDto.getFullFeeF())) correctionDto.setFullFeeF("N");   // a correction of a supplement leaves it unset (ErrorCorrectionController.convertToDto)
                correctionDto.WorkStationId = irpSessionContext.WorkstationId;
                //insert into MCS_IR_CORRECTION table
                _correctionDao.insert(correctionDto);
                // The first log entry is written with session number 0 and transaction id 0. The
                // transaction id is then read back from the session and passed to the supplement's
                // log entry, so both inserts share one transaction id.
                irpSessionContext.SessionNbr = 0;
                irpTransLog.insertTransLog(irpSessionContext, 0, DBTablesNames.MCS_IR_CORRECTION, "I", "A", "", correctionDto.getString());
                int transId = irpSessionContext.getTransectionId();
                // These must be set before convertToSupDto, because the supplement is built from
                // session values and needs the new uid and supplement number.
                irpSessionContext.setCorUid(corNextUidVal);
                irpSessionContext.setSupplementNbr(lSuppNbr);

                //Mapping of session values into supplementDto
                supDto = convertToSupDto(irpSessionContext);

                // The effective date comes from the old supplement named in the session.
                // DateTime.MinValue means none was found, and the date from the session mapping is
                // kept.
                DateTime suppEffDt = _supplementDao.getSuppEffDate(accountNbr, fltNbr, fltExpCcYear, fltExpMonth, irpSessionContext.OldSupplementNbr);
                if (suppEffDt != DateTime.MinValue)
                {
                    supDto.SuppEffDate = suppEffDt;
                }
                //Get supp_type description from codetable
                String tableName = "SUPPTYPE";
                // The trimmed supplement type indicator is looked up in the SUPPTYPE code table in
                // the user's language. A null result leaves the session's supplement description
                // unchanged.
                String suppTypeDesc = _iCodeTableQueryService.getCodeTableDesc(tableName, supDto.getSuppTypeInd().Trim(), irpSessionContext.UserLanguagePref);
                //Update IRP Session Object with the Fetched value
                if (suppTypeDesc != null)
                {
                    irpSessionContext.setSupplementDesc(suppTypeDesc.Trim());
                }

                // A new supplement starts with single-space text fields and "N" flags. The office
                // comes from the session.
                supDto.setPaymentOption(" ");
                supDto.setAPPEAL_F(" ");
                supDto.PickupLocation = " ";
                supDto.ElecDeliveryType = " ";
                supDto.PenaltyOverF = "N";
                supDto.OfficeId = irpSessionContext.OfficeId;
                supDto.QuatPaymF = "N";
                supDto.PwrAttorneyF = "N";
                // The mailing method is copied to the supplement and then cleared in the session
                // at the step below, so it is not carried into later work on the same session.
                supDto.MailF = irpSessionContext.MailingMethodF;
                //Get carrier type
                FleetDto fleetDtoForType = _fleetDao.fetchFleet(correctionDto.getAccountNbr(), correctionDto.getFltNbr(),
                                                                correctionDto.getFltExpCcYy(), correctionDto.getFltExpMm());
                // The fleet is fetched by correctionDto's key, and its type is stored as the
                // supplement's old carrier type. The same fleet object is reused below for the
                // audit date update.
                supDto.OldCarrierTypeInd = fleetDtoForType.getFltType();
                irpSessionContext.MailingMethodF = String.Empty;
                supDto.WorkStationId = irpSessionContext.WorkstationId;
                //START, Need to set the following properties for Non RSA User
                supDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                supDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                //END
                //Insert into MCS_IR_SUP table
                _supplementDao.insertSupplement(supDto);
                irpTransLog.insertTransLog(irpSessionContext, transId, DBTablesNames.MCS_IR_SUP, "I", "A", "", supDto.getString());

                // A session activity record for the new supplement is only added when supplement
                // locking is enabled.
                if (Constants.isSupplementlockingAllowed)
                {
                    _iMcsSessionActivityCommandService.addSessionActivityForSupplement(supDto, irpSessionContext, 0);
                }
                // The supplement's state indicator is stored in the session for later steps.
                irpSessionContext.setSuppStatus(supDto.getSuppStateInd());

                // The fleet is only updated when the session function is "AUD" (compared ignoring
                // case) and a result entry date is set, meaning it is not DateTime.MinValue. In
                // that case the last audit date, timestamp and user are written through the fleet
                // command service.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                {
                    if (correctionDto != null && correctionDto.getCorResultEntryDt() != DateTime.MinValue)
                    {
                        fleetDtoForType.setLastAuditDate(correctionDto.getCorResultEntryDt());
                        fleetDtoForType.setLastUpdTs(DateTime.Now);
                        fleetDtoForType.setUserId(irpSessionContext.getUserId());
                        _iFleetCommandService.updateFleet(irpSessionContext, fleetDtoForType, "", true, false);
                    }
                }

                // This runs last, after both rows exist, so any exception it throws also goes
                // through the delete steps below.
                transferDataToCorOriginal(irpSessionContext);
            }
            catch (Exception ex)
            {
                // The delete steps run only when the dto carries a positive correction uid. Rows
                // tied to that uid are removed from each correction and correction-original table
                // these DAOs cover, and the correction row itself is deleted last at the end of
                // the block.
                if (correctionDto != null && correctionDto.CorUid > 0)
                {
                    int corUid = correctionDto.getCorUid();
                    _correctionVehicleFeeDao.deleteInitialSpecialValues(correctionDto.AccountNo, correctionDto.FleetNo,
                                                                        correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    _mcsIrCorOriVehSpecialFeesDao.deleteInitialValues(correctionDto.AccountNo, correctionDto.FleetNo,
                                                                  correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    _correctionOriginalVehicleSuppFeeDao.deleteCorrectionVehicleSuppFeeDtoEOU(corUid);
                    _correctionVehicleFeeDao.deleteInitialValues(correctionDto.AccountNo, correctionDto.FleetNo,
                                                                   correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    _correctionOriginalVehicleFeeDao.deleteInitialValues(correctionDto.AccountNo, correctionDto.FleetNo,
                                                                   correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    _correctionBaseVehFeesDao.deleteInitialCorBaseVehFees(correctionDto.AccountNo, correctionDto.FleetNo,
                                                                   correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    _correctionOriginalBaseVehFeesDao.deleteInitialValues(correctionDto.AccountNo, correctionDto.FleetNo,
                                                                   correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    _correctionRegistrantDao.deleteInitialValues(corUid);
                    _correctionVehicleDao.deleteInitialValues(corUid);
                    _correctionVehicleSupplementDao.deleteInitialValues(correctionDto.AccountNo, correctionDto.FleetNo,
                                                                   correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    _correctionOriginalVehicleSupplementDao.deleteInitialValues(corUid);
                    _correctionWeightDao.deleteInitialValuesEOU(corUid);
                    _correctionOriginalWeightDao.deleteInitialValuesEOU(corUid);
                    _correctionWeightGroupDao.deleteInitialValuesEOU(corUid);
                    _correctionOriginalWeightGroupDao.deleteInitialValuesEOU(corUid);
                    _correctionMileageDao.deleteInitialValues(corUid);
                    _correctionOriginalMileageDao.deleteInitialValues(correctionDto.AccountNo, correctionDto.FleetNo,
                                                                   correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    _correctionSupplementDao.deleteInitialValues(corUid);
                    _correctionOriginalSupplementDao.deleteInitialValues(corUid);
                    _correctionFleetDao.deleteInitialValues(corUid);
                    // The supplement is deleted only if a number was reserved. A "D"/"B" log entry
                    // is written under the session's current transaction id.
                    if (lSuppNbr > 0)
                    {
                        _supplementDao.deleteSupplement(accountNbr, fltNbr, fltExpCcYear, fltExpMonth, lSuppNbr);
                        IrpTransLog irpTransLog = _irpTransLog;
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, "D", "B", "",
                                                   supDto != null ? supDto.getString() : string.Empty);
                    }
                    // The correction row is deleted after all the tables keyed by its uid.
                    _correctionDao.delete(correctionDto.AccountNo, correctionDto.FleetNo, correctionDto.FltExpYear, correctionDto.FltExpMonth, corUid);
                    Applogger.fatal("Exception while fetching AuditCommandService.initialisedAudit() - Backout successful :- Acc: "
                                    + correctionDto.AccountNo + ", Fl_No: " + correctionDto.FleetNo + ", Fl_ExpYear: " + correctionDto.FltExpYear
                                    + ", Fl_ExpMo: " + correctionDto.FltExpMonth + ", CorUid: " + correctionDto.CorUid);
                }
                else
                {
                    // With no positive uid, nothing is deleted and only the message is logged.
                    Applogger.fatal("Exception while fetching AuditCommandService.initialisedAudit() - CorUid not found : " + correctionDto.CorUid);
                }
                Applogger.fatal("Exception while fetching AuditQueryService.initialisedAudit() - ", ex);
                // The original exception is wrapped as the inner exception, so callers always see
                // a failure, even after the delete steps have run.
                throw new Exception("Exception in AuditQueryService.initialisedAudit() -" + ex.Message, ex);
            }

            Applogger.debug("Exiting in AuditQueryService.initialisedAudit()");
        }

        /// <summary>
        /// Another preparation step for CMV audit system
        /// </summary>
        /// <param name="correctionVehicleSupplementDtoList"></param>
        /// <param name="irpSessionContext"></param>
        public void initialisedIntrastateAuditAudit(List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtoList,
                                                    SessionContext irpSessionContext)
        {
            Applogger.debug("Entered AuditQueryService.initialisedIntrastateAuditAudit()");

            // Every local IrpTransLog here refers to the same injected _irpTransLog instance.
            IrpTransLog irpTransLog = _irpTransLog;
            IrpTransLog _irpTransLogg = _irpTransLog;

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                // Required joins an ambient transaction or starts a new one, using ReadCommitted
                // and a timeout in minutes from settings. Nothing is committed unless Complete is
                // reached at the end of the block.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    IrpTransLog _irpTransLoggg = _irpTransLog;

                    // The correction uid and supplement number read here are the ones
                    // initialisedAudit stored in the session.
                    int accountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
                    short fleetNbr = irpSessionContext.getFleetNumber();
                    short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
                    short fleetExpMm = irpSessionContext.getFleetExpMm();
                    short supNbr = irpSessionContext.getSupplementNbr();
                    int sessNbr = irpSessionContext.getSessionNbr();
                    int transactionId = irpSessionContext.getTransectionId();
                    int corUid = irpSessionContext.getCorUid();
                    string userId = irpSessionContext.getUserId();

                    //******Back out Logic******************
                    _irpTransLoggg.transLogBackOut(sessNbr, transactionId, "FADJ", irpSessionContext, null);
                    // The back-out call runs before any insert and uses the same session number,
                    // transaction id and "FADJ" code that the inserts below are logged under.
                    foreach (CorrectionVehicleSupplementDto vehicleSupplementDto in correctionVehicleSupplementDtoList)
                    {
                        // Null entries in the list are skipped rather than failing the loop.
                        if (vehicleSupplementDto == null)
                        {
                            continue;
                        }
                        // Original rows are fetched by the vehicle id and correction uid, both
                        // passed as strings.
                        List<CorrectionVehicleSupplementDto> corOriginalvehicleSupplementDtoldvList = _correctionOriginalVehicleSupplementDao.getCorrOriVehSupDetailsForCMVAudit(vehicleSupplementDto.VehID.ToString(), corUid.ToString()).ToList();

                        foreach (CorrectionVehicleSupplementDto correctionVehicleSupplementDto in corOriginalvehicleSupplementDtoldvList)
                        {
                            // Inserting the record with the correction ID corUid
                            if (vehicleSupplementDto.Mileage != 0)
                            {
                                correctionVehicleSupplementDto.Mileage = vehicleSupplementDto.Mileage;
                                // The copy keeps the original's other values but clears permit and
                                // county data: dates become DateTime.MinValue and amounts become
                                // 0. PermitNo is set to null here, while the AXT branch uses an
                                // empty string.
                                correctionVehicleSupplementDto.PermitIssueDate = DateTime.MinValue;
                                correctionVehicleSupplementDto.PermitNo = null;
                                correctionVehicleSupplementDto.CreditPermitAmount = 0;
                                correctionVehicleSupplementDto.ActualCreditPermitAmount = 0;
                                correctionVehicleSupplementDto.CntyPlateExpDT = DateTime.MinValue;
                                correctionVehicleSupplementDto.CntyPlateNbr = string.Empty;
                                correctionVehicleSupplementDto.CNTYCreditAmt = 0;
                                correctionVehicleSupplementDto.CntyFee = 0;
                                correctionVehicleSupplementDto.CountyCreditConsumedAmt = 0;
                                correctionVehicleSupplementDto.CntyStateAmt = 0;
                                correctionVehicleSupplementDto.CntyStateCreditAmt = 0;
                                correctionVehicleSupplementDto.CntyStateCreditConAmt = 0;

                                correctionVehicleSupplementDto.setLastUpdUserId(userId);
                                correctionVehicleSupplementDto.setLastUpdTs(DateTime.Now);
                                // Each copied row is stamped with the session's correction uid,
                                // user, office and workstation, and the current time.
                                correctionVehicleSupplementDto.setCorUid(corUid);
                                correctionVehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                                correctionVehicleSupplementDto.WorkStationId = irpSessionContext.WorkstationId;
                                //START, Need to set the following properties for Non RSA User
                                correctionVehicleSupplementDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                                correctionVehicleSupplementDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                                //END
                                _correctionVehicleSupplementDao.insert(correctionVehicleSupplementDto);
                                _irpTransLoggg.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "FADJ",
                                                             correctionVehicleSupplementDto.getString());

                                // For service type "AXT" (compared ignoring case), one more
                                // original row is fetched by the copied row's key, correction uid
                                // and vehicle id. It gets the same fields cleared and stamped, and
                                // is also inserted and logged under "FADJ".
                                if (StringUtil.equalsIgnoreCase(correctionVehicleSupplementDto.SrvcTypeInd, "AXT"))
                                {
                                    CorrectionVehicleSupplementDto dtoXX = null;

                                    dtoXX = _correctionOriginalVehicleSupplementDao.getFromCorrOriVehSuppAXV(correctionVehicleSupplementDto.AccountNo,
                                                                                                             correctionVehicleSupplementDto.FleetNo,
                                                                                                             correctionVehicleSupplementDto.FltExpYr,
                                                                                                             correctionVehicleSupplementDto.getFltExpMm(),
                                                                                                             correctionVehicleSupplementDto.SuppNo,
                                                                                                             correctionVehicleSupplementDto.getCorUid(),
                                                                                                             correctionVehicleSupplementDto.VehID);

                                    dtoXX.CntyFee = 0;
                                    dtoXX.CNTYCreditAmt = 0;
                                    dtoXX.CountyCreditConsumedAmt = 0;
                                    dtoXX.CntyStateAmt = 0;
                                    dtoXX.CntyStateCreditAmt = 0;
                                    dtoXX.CntyStateCreditConAmt = 0;
                                    dtoXX.PermitNo = string.Empty;
                                    dtoXX.PermitIssueDate = DateTime.MinValue;
                                    dtoXX.ActualCreditPermitAmount = 0;
                                    dtoXX.CreditPermitAmount = 0;
                                    dtoXX.CntyPlateExpDT = DateTime.MinValue;
                                    dtoXX.CntyPlateNbr = string.Empty;

                                    dtoXX.setLastUpdUserId(userId);
                                    dtoXX.setLastUpdTs(DateTime.Now);
                                    dtoXX.setCorUid(corUid);
                                    dtoXX.OfficeId = irpSessionContext.OfficeId;
                                    dtoXX.WorkStationId = irpSessionContext.WorkstationId;
                                    //START, Need to set the following properties for Non RSA User
                                    dtoXX.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                                    dtoXX.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                                    //END
                                    _correctionVehicleSupplementDao.insert(dtoXX);
                                    _irpTransLoggg.insertTransLog(irpSessionContext, transactionId, DBTablesNames.MCS_IR_COR_VEH_SUP, "I", "A", "FADJ", dtoXX.getString());
                                }
                            }
                        }
                    }
                    // This is only reached after every insert succeeds. Any exception leaves the
                    // scope without Complete, so its work is rolled back.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while fetching AuditQueryService.initialisedIntrastateAuditAudit() - ", ex);
                // The exception is logged, then rethrown wrapped with the original as its inner
                // exception.
                throw new Exception("Exception in AuditQueryService.initialisedIntrastateAuditAudit() -" + ex.Message, ex);
            }

            Applogger.debug("Entered AuditQueryService.initialisedIntrastateAuditAudit()");
        }

    }
}
