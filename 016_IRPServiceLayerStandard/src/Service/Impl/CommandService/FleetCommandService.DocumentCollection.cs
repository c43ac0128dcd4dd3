/*
 * Saves scanned-document records for a fleet or for its vehicles, updates a fleet row and writes
 * its history, and queues a renewal-notice alert. Both document methods follow one path inside a
 * ReadCommitted transaction. When a scan is requested, they fill the session from the fleet record
 * and ask the document service for a scan URL. They then read the stored relations for the fleet
 * and expiry, and update or insert McsDocument and McsDocumentRelIrp rows, logging each change.
 * The document list and the relation list are paired by index, so entry i of one belongs to entry
 * i of the other. updateFleet stamps, saves and records history in its own scope, while the alert
 * method opens no transaction scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using GenServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class FleetCommandService : IFleetCommandService
    {

        /// <summary>
        /// Saves fleet-level documents for the fleet and expiry held in the session. A
        /// scanDocumentsNowOrLater of "Y" or "L" prepares a scan request, only "Y" also exposes the
        /// scan URL, and any other value skips scanning and only saves. Any exception is logged and
        /// rethrown wrapped, and the scope is disposed without Complete, so every write made here
        /// is rolled back.
        /// </summary>
        public void fleetDocumentCollectionFromUpdateDocument(List<McsDocumentDto> mcsDocumentDtoList,
           List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, SessionContext context, string scanDocumentsNowOrLater)
        {
            Applogger.info("Entering FleetServiceImpl.fleetDocumentCollectionFromUpdateDocument()");
            var irpTransLog = _irpTransLog;
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds) makes the setting a number of minutes; a setting
            // of 5 gives a five-minute timeout.
            transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                // Required joins an ambient transaction if the caller already has one, in which
                // case Complete below only votes and the outer scope decides the commit.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    /* This logic is added to update dataBaseTable (for existing docs) and insert (in new docs) which are passed here as doc rel */
                    if (mcsDocumentDtoList != null && mcsDocumentDtoList.Count > 0)
                    {
                        // Starts empty so the URL check below sees a blank value when no scan
                        // request was made.
                        string disPlayScreenZone = "";
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y", "L"))
                        {
                            // The fleet must exist for this account, number and expiry, because
                            // its fields are read at once; they are copied into the session so the
                            // document service, which receives the session, can use them.
                            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
                            context.Tin = fleetDto.TinNbr;
                            context.UsdotNo = fleetDto.UsdotNbr;
                            context.RegistrantName = fleetDto.RegistrantName;
                            context.ModuleName = "FLEET";
                            // Both lists go by ref, so the service may change or replace them and
                            // every later step works on what it hands back. Its errors are added
                            // to the session's AppErrors rather than thrown, so saving continues
                            // after a failed request.
                            context.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(context,
                                "IRP", "", "", out disPlayScreenZone, ref mcsDocumentDtoList, ref mcsDocumentRelIrpDtoList));
                        }

                        // "L" (later) prepares the request but leaves OpenDMSUrl unset; only "Y"
                        // with a non-blank URL sets it.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y") && StringUtil.isNotBlank(disPlayScreenZone))
                            context.OpenDMSUrl = disPlayScreenZone;
                    }

                    // The branch depends on whether any fleet-level ("FLT", SupNbr 0) relation
                    // already exists for this fleet and expiry. If one does, entries whose DocType
                    // matches a stored relation are updated and the others inserted. If none does, all
                    // entries are inserted. The relation list is walked even when the document
                    // list is null or empty, so callers must pass a non-null list.
                    var mcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(context.AccountNumber, (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), 0, "FLT");
                    if (mcsDocumentRelIrpDtos.Count > 0)
                    {
                        // This pass must run before the document loop below, because it copies
                        // each stored DocNbr into the matching incoming relation, and that number
                        // is later used to find the existing document row.
                        foreach (McsDocumentRelIrpDto item in mcsDocumentRelIrpDtoList)
                        {
                            foreach (McsDocumentRelIrpDto item1 in mcsDocumentRelIrpDtos)
                            {
                                // Matching ignores case. If several stored relations share one
                                // DocType, the incoming item is rewritten and updated once for
                                // each, and the last match wins.
                                if (StringUtil.equalsIgnoreCase(item1.DocType, item.DocType))
                                {
                                    // The stored row is logged with "B" before the update and the
                                    // new values with "A" after it, giving a before and after pair
                                    // in the transaction log.
                                    irpTransLog.insertTransLog(context, context.getTransectionId(),
                                       DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", TransLog.BLANK, item1.getString());
                                    item.DocNbr = item1.DocNbr;
			                        // Key fields come from the stored relation, not from the
			                        // session, so the update targets the existing row.
			                        item.SupNbr = 0;
			                        item.FlNbr = item1.FlNbr;
			                        item.FlExpCcyy = item1.FlExpCcyy;
			                        item.FlExpMm = item1.FlExpMm;
			                        _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(item);
			                        irpTransLog.insertTransLog(context, context.getTransectionId(), 
                                        DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", TransLog.BLANK, item.getString());
                                }
                            }
                        }
                        // The loop is bounded by the document list but also indexes the relation
                        // list, so the relation list must be at least as long and kept in the same
                        // order.
                        for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                        {
                            // An entry with a DocType not yet stored is inserted. For example,
                            // with stored types {"A"} and incoming types ["A","B"], entry 0 is
                            // updated below and entry 1 takes this insert path.
                            if (!mcsDocumentRelIrpDtos.Any(x => StringUtil.equalsIgnoreCase(x.DocType, mcsDocumentRelIrpDtoList[i].DocType)))
                            {
                                _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.BLANK,
                                   mcsDocumentDtoList[i].getString());
                                mcsDocumentRelIrpDtoList[i].SupNbr = 0;
                                mcsDocumentRelIrpDtoList[i].FlNbr = context.getFleetNumber();
                                mcsDocumentRelIrpDtoList[i].FlExpCcyy = context.getFleetExpCcYy();
                                mcsDocumentRelIrpDtoList[i].FlExpMm = context.getFleetExpMm();
                                // DocNbr is read after the document insert, so any number set on
                                // the document during insertion is carried into the relation row.
                                mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);
                                irpTransLog.insertTransLog(context, context.getTransectionId(),
                                   DBTablesNames.MCS_DOCUMENT_REL_IRP,
                                   "I", "A", TransLog.BLANK, mcsDocumentRelIrpDtoList[i].getString());
                                Applogger.info("McsDocumentDto insert : " + mcsDocumentDtoList[i].getString());
                                // Skips the update path below, which is only for DocTypes already
                                // stored.
                                continue;
                            }
                            // This DocNbr is the stored number copied in the matching pass above,
                            // so the lookup finds the existing document.
                            McsDocumentDto mcsDocumentDtoFromBefore = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoList[i].DocNbr);

                            // When no document exists under that number, the entry is passed over
                            // with no write and no log.
                            if (mcsDocumentDtoFromBefore != null)
                            {
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                        "U", "B", TransLog.BLANK,mcsDocumentDtoFromBefore.getString());
                            
                            
                                // Gives the incoming document the stored number so that
                                // updateMcsDocumentDto targets the existing row.
                                mcsDocumentDtoList[i].DocNbr = mcsDocumentRelIrpDtoList[i].DocNbr;
                                _mcsDocumentDao.updateMcsDocumentDto(mcsDocumentDtoList[i]);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                "U", "A", TransLog.BLANK, mcsDocumentDtoList[i].getString());
                                Applogger.info("McsDocumentDtoBefore : " + mcsDocumentDtoFromBefore.getString() + 
                                    " ,McsDocumentDtoAfter : " +  mcsDocumentDtoList[i].getString());
                            }
                        }
                    }
                    else
                    {
                        // No stored relation exists, so every entry is inserted as a document plus
                        // a relation row keyed to the session's fleet and expiry, with SupNbr 0.
                        for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                        {
                            _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                            irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.BLANK,
                               mcsDocumentDtoList[i].getString());

                            mcsDocumentRelIrpDtoList[i].SupNbr = 0;
                            mcsDocumentRelIrpDtoList[i].FlNbr = context.getFleetNumber();
                            mcsDocumentRelIrpDtoList[i].FlExpCcyy = context.getFleetExpCcYy();
                            mcsDocumentRelIrpDtoList[i].FlExpMm = context.getFleetExpMm();
                            mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                            _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);
                            irpTransLog.insertTransLog(context, context.getTransectionId(),
                               DBTablesNames.MCS_DOCUMENT_REL_IRP, 
                               "I", "A", TransLog.BLANK, mcsDocumentRelIrpDtoList[i].getString());
                           Applogger.info("McsDocumentDto insert : " + mcsDocumentDtoList[i].getString());
                        }
                    }
                    // Reached only after every write succeeds; an exception earlier leaves the
                    // scope uncompleted, and its disposal rolls all of them back.
                    transactionScope.Complete();
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in FleetServiceImpl.fleetDocumentCollectionFromUpdateDocument() " + ex.Message);
                // The original exception stays as the inner exception; callers see its message
                // prefixed with the method name.
                throw new Exception("FleetServiceImpl.fleetDocumentCollectionFromUpdateDocument() : " + ex.Message, ex);
            }
            finally 
            {
                Applogger.info("Entering FleetServiceImpl.fleetDocumentCollectionFromUpdateDocument()");
            }
        }

        /// <summary>
        /// Follows the same path as the fleet method, but reads and matches relations stored under
        /// "VEH" and sets ModuleName to "VEHICLE". Relations are still written with SupNbr 0 and
        /// the session's fleet and expiry, and the "Y" and "L" values and the rollback on failure
        /// behave the same way.
        /// </summary>
        public void vehicleDocumentCollectionFromUpdateDocument(List<McsDocumentDto> mcsVehicleDtoList,
           List<McsDocumentRelIrpDto> mcsVehicleRelIrpDtoList, SessionContext context, string scanVehicleNowOrLater)
        {
            Applogger.info("Entering FleetServiceImpl.vehicleDocumentCollectionFromUpdateDocument()");
            var irpTransLog = _irpTransLog;
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    /* This logic is added to update dataBaseTable (for existing docs) and insert (in new docs) which are passed here as doc rel */
                    if (mcsVehicleDtoList != null && mcsVehicleDtoList.Count > 0)
                    {
                        string disPlayScreenZone = "";
                        if (StringUtil.equalsIgnoreCaseOr(scanVehicleNowOrLater, "Y", "L"))
                        {
                            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
                            context.Tin = fleetDto.TinNbr;
                            context.UsdotNo = fleetDto.UsdotNbr;
                            context.RegistrantName = fleetDto.RegistrantName;
                            context.ModuleName = "VEHICLE";
                            context.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(context, "IRP"
                                , "", "", out disPlayScreenZone, ref mcsVehicleDtoList, ref mcsVehicleRelIrpDtoList));
                        }

                        if (StringUtil.equalsIgnoreCaseOr(scanVehicleNowOrLater, "Y") && StringUtil.isNotBlank(disPlayScreenZone))
                            context.OpenDMSUrl = disPlayScreenZone;
                    }

                    // The update-or-insert choice follows the same rule as in the fleet method,
                    // applied to "VEH" relations.
                    var mcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(context.AccountNumber, (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), 0, "VEH");
                    if (mcsDocumentRelIrpDtos.Count > 0)
                    {
                        // Must run before the document loop, since it copies stored DocNbr values
                        // that the update path below relies on.
                        foreach (McsDocumentRelIrpDto item in mcsVehicleRelIrpDtoList)
                        {
                            foreach (McsDocumentRelIrpDto item1 in mcsDocumentRelIrpDtos)
                            {
                                if (StringUtil.equalsIgnoreCase(item1.DocType, item.DocType))
                                {
                                    irpTransLog.insertTransLog(context, context.getTransectionId(),
                                       DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", TransLog.BLANK, item1.getString());
                                    item.DocNbr = item1.DocNbr;
                                    item.SupNbr = 0;
                                    item.FlNbr = item1.FlNbr;
                                    item.FlExpCcyy = item1.FlExpCcyy;
                                    item.FlExpMm = item1.FlExpMm;
                                    _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(item);
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), 
                                        DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", TransLog.BLANK, item.getString());
                                }
                            }
                        }
                        // Indexes the relation list by the vehicle document list's positions, so
                        // both lists must stay aligned and equal in length.
                        for (int i = 0; i < mcsVehicleDtoList.Count; i++)
                        {
                            // A DocType not yet stored is inserted; stored types fall through to
                            // the update path.
                            if (!mcsDocumentRelIrpDtos.Any(x => StringUtil.equalsIgnoreCase(x.DocType, mcsVehicleRelIrpDtoList[i].DocType)))
                            {
                                _mcsDocumentDao.insertMcsDocumentDto(mcsVehicleDtoList[i]);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                                   "I", "A", TransLog.BLANK, mcsVehicleDtoList[i].getString());
                                mcsVehicleRelIrpDtoList[i].SupNbr = 0;
                                mcsVehicleRelIrpDtoList[i].FlNbr = context.getFleetNumber();
                                mcsVehicleRelIrpDtoList[i].FlExpCcyy = context.getFleetExpCcYy();
                                mcsVehicleRelIrpDtoList[i].FlExpMm = context.getFleetExpMm();
                                mcsVehicleRelIrpDtoList[i].DocNbr = mcsVehicleDtoList[i].DocNbr;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsVehicleRelIrpDtoList[i]);
                                irpTransLog.insertTransLog(context, context.getTransectionId(),
                                   DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.BLANK, mcsVehicleRelIrpDtoList[i].getString());
                                Applogger.info("McsDocumentDto insert : " + mcsVehicleDtoList[i].getString());
                                continue;
                            }
                            // Uses the stored DocNbr copied in the matching pass; when no document
                            // is found, the entry is skipped without logging.
                            McsDocumentDto mcsDocumentDtoFromBefore = _mcsDocumentDao.getMcsDocumentDto(mcsVehicleRelIrpDtoList[i].DocNbr);

                            if (mcsDocumentDtoFromBefore != null)
                            {
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                        "U", "B", TransLog.BLANK, mcsDocumentDtoFromBefore.getString());
                            
                            
                                mcsVehicleDtoList[i].DocNbr = mcsVehicleRelIrpDtoList[i].DocNbr;
                                _mcsDocumentDao.updateMcsDocumentDto(mcsVehicleDtoList[i]);
                                irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                "U", "A", TransLog.BLANK, mcsVehicleDtoList[i].getString());
                            Applogger.info("McsDocumentDtoBefore : " + mcsDocumentDtoFromBefore.getString() + " ,McsDocumentDtoAfter : " 
                                + mcsVehicleDtoList[i].getString());
                            }
                        }
                    }
                    else
                    {
                        // No stored "VEH" relation exists, so every entry is inserted and linked
                        // to the session's fleet and expiry.
                        for (int i = 0; i < mcsVehicleDtoList.Count; i++)
                        {
                            _mcsDocumentDao.insertMcsDocumentDto(mcsVehicleDtoList[i]);
                            irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT,
                               "I", "A", TransLog.BLANK, mcsVehicleDtoList[i].getString());

                            mcsVehicleRelIrpDtoList[i].SupNbr = 0;
                            mcsVehicleRelIrpDtoList[i].FlNbr = context.getFleetNumber();
                            mcsVehicleRelIrpDtoList[i].FlExpCcyy = context.getFleetExpCcYy();
                            mcsVehicleRelIrpDtoList[i].FlExpMm = context.getFleetExpMm();
                            mcsVehicleRelIrpDtoList[i].DocNbr = mcsVehicleDtoList[i].DocNbr;
                            _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsVehicleRelIrpDtoList[i]);
                            irpTransLog.insertTransLog(context, context.getTransectionId(),
                               DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.BLANK, mcsVehicleRelIrpDtoList[i].getString());
                             Applogger.info("McsDocumentDto insert : " + mcsVehicleDtoList[i].getString());
                        }
                    }
                    // All writes are committed together here, or none are if anything threw before
                    // this point.
                    transactionScope.Complete();
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in FleetServiceImpl.vehicleDocumentCollectionFromUpdateDocument() " + ex.Message);
                throw new Exception("FleetServiceImpl.vehicleDocumentCollectionFromUpdateDocument() : " + ex.Message, ex);
            }
            finally
            {
                Applogger.info("Entering FleetServiceImpl.vehicleDocumentCollectionFromUpdateDocument()");
            }
        }

        /// <summary>
        /// Saves the caller's FleetDto with a fresh timestamp, user and office, and writes a
        /// history row from the saved values. Transaction-log rows are added unless turned off. The
        /// whole update runs in one transaction, so a failure rolls back both the fleet and the
        /// history write.
        /// </summary>
        public void updateFleet(SessionContext irpSessionContext, FleetDto fleetDto,string remoteAddr,
            bool insertTransLog = true, bool fromEnt = false)
        {
            // Starts empty so the catch block can log it even when serialization was never
            // reached.
            string str = "";
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    FleetDto oldFleetDto = null;
                    DateTime currentDateTime = System.DateTime.Now;
                    // IRP expects it to be accurate to 10th place, so we drop the 100 nanaseconds        
                    currentDateTime = new System.DateTime(currentDateTime.Ticks / 10 * 10);
                    DateTime lastUpTs = fleetDto.getLastUpTs();

                    String irpFunction = irpSessionContext.getIrpFunction();
                    String irpFunctionFromSession = irpFunction;
                    Boolean insertTransLogFlag = false;

                    //Date based on life calendar start date                
                    var fltEffDate = new DateTime(fleetDto.getFltEffDate().Year, fleetDto.getFltEffDate().Month, 1);
                    // Serialized before any setter runs and used only in the error log, so a
                    // failure shows the input as the caller sent it.
                    str = SerializationUtil.InvokeMethods(fleetDto);

                    //In fleet_update, don't log to the transaction log table.                
                    if ((!StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "fleet_update") && insertTransLog) || fromEnt)
                    {
                        insertTransLogFlag = true;
                    }

                    IrpTransLog crsIrpLog = _irpTransLog;
                    // Fetched before the update so the pre-change row is available for the "B" log
                    // entry. When logging is on, this row must exist, because getString is called
                    // on it.
                    oldFleetDto = _fleetDao.fetchFleet(fleetDto.getAccountNbr(), fleetDto.getFleetNbr(), fleetDto.getFltExpYear(), fleetDto.getFltExpMonth());                    
                    // These setters overwrite whatever the caller put in the timestamp, state
                    // effective date, user and office fields.
                    fleetDto.setLastUpdTs(currentDateTime);
                    // The state effective date gets only the date part of the same timestamp.
                    fleetDto.setFltStEffDate(currentDateTime.Date);
                    fleetDto.setUserId(((BaseSessionContext)irpSessionContext).getUserId());
                    fleetDto.OfficeId = irpSessionContext.OfficeId;
                    _fleetDao.updateFleet(fleetDto);
                    FleetHistDto fleetHistNew = null;

                    // History is built from the dto after it was saved and with the same
                    // timestamp, so the fleet row and its history row carry the same stamp.
                    fleetHistNew = _iFleetQueryService.convertToFleetHistDto(fleetDto, currentDateTime, irpSessionContext);                   
                    _fleetHistDao.setFleetHist(fleetHistNew);

                    if (insertTransLogFlag)
                    {
                        // The history row is logged as an insert with only an "A" entry, since it
                        // has no earlier state.
                        crsIrpLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL_HIST,
                        "I", "A", TransLog.BLANK, fleetHistNew.getString());
                    }

                    if (insertTransLogFlag)
                    {
                        // Logs the fleet update as a pair: the row read before the update under
                        // "B" and the saved values under "A".
                        crsIrpLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), 
                            DBTablesNames.MCS_IR_FL, "U", "B", TransLog.BLANK, oldFleetDto.getString());

                        crsIrpLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), 
                            DBTablesNames.MCS_IR_FL, "U", "A", TransLog.BLANK, fleetDto.getString());
                    }

                    // Commits the fleet update and its history together; an exception before this
                    // point rolls both back.
                    transactionScope.Complete();
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in FleetServiceImpl.updateFleet() " + ex.Message + "- Data :" + str);
                throw new Exception("FleetServiceImpl.updateFleet() : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds one pending renewal-notice alert for the fleet's account and hands it to the
        /// alert service. The expiry date is built from the fleet's year, month and day fields.
        /// </summary>
        public void fillAlertDtoForRenewalNotice(FleetDto fleetDto, SessionContext irpSessionContext)
        {
            Applogger.info("Entering into fillAlertDto()");
            // The DateTime constructor throws ArgumentOutOfRangeException for an impossible date
            // such as month 2 and day 30, and then no alert is inserted.
            DateTime flExpCCYY = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
            // Email, text and mobile statuses all start as "PEND" with empty failure messages. The
            // fleet number is padded to three digits (7 becomes "007", 1234 stays "1234"), and the
            // same two values fill the main message and every language version of it.
            AlertDto alert = new AlertDto
            {
                AlertType = "RWL_NOTICE",
                AlertLevel = "WAR",
                EmailStatus = "PEND",
                TextStatus = "PEND",
                MobileStatus = "PEND",
                Content = String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPALT007), fleetDto.getFleetNbr().ToString("000"), flExpCCYY.ToString(Constants.DateFormat)),
                ContentMultiLang = Constants.UtilSettings.GetMultiLanguageErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPALT007, false, true)
                .Select(x => new MAlertMessageDto() { LANGUAGE_PREFERENCE = x.LANGUAGE_PREFERENCE, MESSAGE = String.Format(x.MESSAGE, fleetDto.getFleetNbr().ToString("000"), flExpCCYY.ToString(Constants.DateFormat)) }).ToList(),
                CommunicationType = "MBL",
                AccountNbr = fleetDto.AccountNbr,
                AppType = "IRP",
                ProgrameTxnArea = Constants.AppUtil.GetProgramTxnArea("IRP", "RWL_NOTICE", fleetDto.AccountNbr, fleetDto.getFleetNbr(), flExpCCYY, (short)-1, -1, -1, string.Empty),
                ModuleId = "FLT",
                EmailFailureMessage = string.Empty,
                TextFailureMessage = string.Empty,
                MobileFailureMessage = string.Empty,
                CreateTs = DateTime.Now,
                CreateUserid = ((BaseSessionContext)irpSessionContext).getUserId(),
                LastUpdTs = DateTime.Now,
                LastUpdUserid = ((BaseSessionContext)irpSessionContext).getUserId(),
                WorkstationId = ((BaseSessionContext)irpSessionContext).WorkstationId,
                OfficeId = irpSessionContext.getOfficeId()
            };

            // Create and update timestamps are taken separately with DateTime.Now, so they can
            // differ by a few ticks.
            _iAlertCommandService.insertAlertDto(alert);
            Applogger.info("Exiting from fillAlertDto()");
        }

    }
}
