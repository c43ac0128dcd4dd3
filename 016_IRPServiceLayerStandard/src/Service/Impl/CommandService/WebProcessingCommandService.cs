/*
 * Persists web-processing records through a data-access object. Each public method logs entry and
 * exit, and on failure logs at fatal level and rethrows a new Exception that carries the original
 * as its inner exception. updateByUID runs inside one ReadCommitted transaction: it picks a
 * transaction name from the supplement's state, writes before and after images to the transaction
 * log around the update, then adds an activity-log entry whose code comes from
 * getActivityCodeBasedOnWebProcStatus. checkForDocumentsAndUpdateWbProcessing moves a record in
 * review to closed or approved once the document checks for its supplement type pass.
 * updateWebprocessingDet sets a given status on the record found from the session context's keys.
 */
using static Utility.Standard.Util.Constants;
using System;
using System.Transactions;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class WebProcessingCommandService : IWebProcessingCommandService
    {
        /// <summary>
        /// Static, so every instance writes to the same logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WebProcessingCommandService));

        /// <summary>
        /// The DAO through which every read and write of web-processing records in this class goes.
        /// </summary>
        private WebProcessingDao _webProcessingDao;
        /// <summary>
        /// Writes the before and after images that updateByUID records around its update.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        /// <summary>
        /// Read by updateByUID to get the supplement's session number and state indicator.
        /// </summary>
        private readonly SupplementDao _supplementDao;

        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        /// <summary>
        /// Turns a session number into the service transaction id stamped on transaction-log
        /// entries.
        /// </summary>
        private readonly ServiceTransDao _serviceTransDao;
        /// <summary>
        /// These query services are used only by checkForDocumentsAndUpdateWbProcessing.
        /// </summary>
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IMcsIrWebProcessingQueryService _iMcsIrWebProcessingQueryService;

        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;

        /// <summary>
        /// Only stores the injected dependencies and checks none of them for null, so a missing one
        /// shows up only when a method first uses it.
        /// </summary>
        public WebProcessingCommandService(IrpTransLog irpTransLog, SupplementDao supplementDao, WebProcessingDao webProcessingDao,
            IMcsIrWebProcessingQueryService iMcsIrWebProcessingQueryService, TransLog transLog, ActivityLog activityLog, ServiceTransDao serviceTransDao,
            ISupplementQueryService iSupplementQueryService, IVehicleQueryService iVehicleQueryService, IDocumentTrackingQueryService iDocumentTrackingQueryService,
            IWeightGroupQueryService iWeightGroupQueryService)
        {
            _serviceTransDao = serviceTransDao;
            _transLog = transLog;
            _activityLog = activityLog;
            _irpTransLog = irpTransLog;
            _supplementDao = supplementDao;
            _webProcessingDao = webProcessingDao;
            _iSupplementQueryService = iSupplementQueryService;
            _iMcsIrWebProcessingQueryService = iMcsIrWebProcessingQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
        }


        /* 
         * Writes the Web processing records
         * @param      McsIrWebProcessDto
        */

        public void insert(McsIrWebProcessDto webProcessingDto)
        {
            logger.debug("Entering WebProcessingCommandService.insert()");
            try
            {
                // The DTO goes to the DAO unchanged, with no validation here.
                _webProcessingDao.insert(webProcessingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WebProcessingCommandService.insert() while inserting Records : ", e);
                // This wrapper's message leaves out e.Message, so the cause can be read only from
                // InnerException.
                throw new Exception("Exception at WebProcessingCommandService.insert() while inserting Records : ", e);
            }
            finally
            {
            }
            logger.debug("Exiting WebProcessingCommandService.insert()");
        }

        /*
         * Updates the webProcess Status
         * @param  McsIrWebProcessDto 
         * @return int
         */
        public int update(McsIrWebProcessDto webProcessingDto)
        {
            logger.debug("Entering WebProcessingCommandService.update()");
            int retVal = 0;

            try
            {
                // Whatever count the DAO reports is handed straight back to the caller.
                retVal = _webProcessingDao.update(webProcessingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WebProcessingCommandService.update() while updating VehicleDto : ", e);
                throw new Exception("Exception at WebProcessingCommandService.update() while updating VehicleDto : " + e.Message, e);
            }

            logger.debug("exiting WebProcessingCommandService.update()");
            return retVal;
        }

        /* 
       * Deletes the Web processing record for an external user
       * @param Account Number
       * @param Fleet Number
       * @param Fleet Exp CY
       * @param Fleet Exp MY
       * @param Supplement Number
       */
        public void deleteRecordForExternalUser(int accountNo, short fleetNo,
            short fltExpCcYy, short fltExpMm, short suppNo)
        {
            logger.debug("Entering WebProcessingCommandService.deleteRecordForExternalUser()");

            try
            {
                // The row to delete is chosen by account, fleet, fleet expiry year and month, and
                // supplement number.
                _webProcessingDao.deleteRecordForExternalUser(accountNo, fleetNo,
                    fltExpCcYy, fltExpMm, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WebProcessingCommandService.deleteRecordForExternalUser()  : ", e);
                throw new Exception("Exception at WebProcessingCommandService.deleteRecordForExternalUser()  : ", e);
            }
            logger.debug("Exiting WebProcessingCommandService.deleteRecordForExternalUser()");
        }

        /// <summary>
        /// Updates the tax return web process record
        /// </summary>
        /// <param name="webProcessingDto">IRP WebProcessingDto</param>
        /// <returns>count</returns>
        public int updateTaxReturnWebProRecord(McsIrWebProcessDto webProcessingDto)
        {
            logger.debug("Entering in WebProcessingQueryService.updateTaxReturnWebProRecord()");

            // This method does no transaction handling of its own.
            int retVal_updateTaxReturnWebProRecord = 0;

            try
            {
                //Call the dao to update the record into DB
                retVal_updateTaxReturnWebProRecord = _webProcessingDao.updateTaxReturnWebProRecord(webProcessingDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebProcessingQueryService.updateTaxReturnWebProRecord(): ", e);
                throw new Exception("Exception in WebProcessingQueryService.updateTaxReturnWebProRecord(): " + e.Message, e);
            }

            logger.debug("Ending of WebProcessingQueryService.updateTaxReturnWebProRecord()");

            return retVal_updateTaxReturnWebProRecord;
        }

        /// <summary>
        /// All writes below share one transaction scope. Either the log images, the record update
        /// and the activity entry all commit together, or none of them does.
        /// </summary>
        public int updateByUID(McsIrWebProcessDto newWebProcessingDto, SessionContext irpSessionContext, McsIrWebProcessDto oldWebProcessingDto)
        {
            logger.debug("Entering in WebProcessingQueryService.updateByUID()");

            int retVal_updateByUID = 0;
            // A local alias for the injected transaction logger. Both log calls below go through
            // it.
            IrpTransLog irpTransLog_insertTransLog = _irpTransLog;
            // These defaults stay in place when the app type is not IRP or no supplement is found:
            // session 0, transaction id taken from session 0, and an empty transaction name.
            int TransId_insertTransLog = 0;
            string TransName_insertTransLog = "";
            int sessionId_insertTransLog = 0;

            TransactionOptions transactionOption = new TransactionOptions();
            transactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds): if IrpSettings.TransactionTimeout is 5, the scope
            // times out after 5 minutes.
            transactionOption.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);

            try
            {
                // Required joins an ambient transaction if there is one and otherwise starts a new
                // one. An exception before Complete disposes the scope without committing, so the
                // writes roll back.
                using (TransactionScope tx = new TransactionScope(TransactionScopeOption.Required, transactionOption))
                {
                    if (StringUtil.equalsIgnoreCase(newWebProcessingDto.AppTypeInd, AppType.IRP))
                    {
                        // The supplement is looked up by the record's own account, fleet, expiry
                        // and supplement keys, with AccountNbr converted to int first.
                        SupplementDto dto_supplementDao = _supplementDao.getSupplement(Convert.ToInt32(newWebProcessingDto.AccountNbr), newWebProcessingDto.FlNbr, newWebProcessingDto.FlExpCcyy, newWebProcessingDto.FlExpMm, newWebProcessingDto.SupNbr);
                        if (dto_supplementDao != null)
                        {
                            sessionId_insertTransLog = dto_supplementDao.getSessionNbr();
                            // Case-insensitive mapping: "O" gives BLANK, "I" gives
                            // INVOICE_PROGRAM_IND, and "P", "C" or "R" give MICRO_PAYMENT_PROCESS.
                            // Any other state leaves the name empty.
                            if (StringUtil.equalsIgnoreCase(dto_supplementDao.getSuppStateInd(), "O"))
                            {
                                TransName_insertTransLog = TransLog.BLANK;
                            }
                            else if (StringUtil.equalsIgnoreCase(dto_supplementDao.getSuppStateInd(), "I"))
                            {
                                TransName_insertTransLog = TransLog.INVOICE_PROGRAM_IND;
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(dto_supplementDao.getSuppStateInd(), new string[] { "P", "C", "R" }))
                            {
                                TransName_insertTransLog = TransLog.MICRO_PAYMENT_PROCESS;
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(newWebProcessingDto.AppTypeInd, AppType.IFTA))
                    {
                        if (StringUtil.equalsIgnoreCase(newWebProcessingDto.SupTypeInd, "TAX"))
                        {
                        }
                        else
                        {
                        }
                    }
                    // Runs for every app type, using whatever session number was set above.
                    TransId_insertTransLog = _serviceTransDao.getOldServiceTransId(sessionId_insertTransLog);
                    // The old DTO is logged as the before image ("B") before the update, and the
                    // new DTO as the after image ("A") after it, under the same transaction id.
                    irpTransLog_insertTransLog.insertTransLog(irpSessionContext, TransId_insertTransLog, DBTablesNames.MCS_IR_WEB_PROCESS, "U", "B", TransName_insertTransLog, oldWebProcessingDto.getString());
                    retVal_updateByUID = _webProcessingDao.updateByUID(newWebProcessingDto);
                    irpTransLog_insertTransLog.insertTransLog(irpSessionContext, TransId_insertTransLog, DBTablesNames.MCS_IR_WEB_PROCESS, "U", "A", TransName_insertTransLog, newWebProcessingDto.getString());
                    // A status with no mapping yields an empty activity code, which is still
                    // logged.
                    string activityCode = getActivityCodeBasedOnWebProcStatus(newWebProcessingDto.StatusInd);
                    // The fleet app type comes from the session's intrastate flag. The activity is
                    // keyed by the new record's account, fleet, expiry and supplement.
                    _activityLog.addActivityToLog(AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress, activityCode, newWebProcessingDto.AccountNbr, newWebProcessingDto.FlNbr, newWebProcessingDto.FlExpCcyy, newWebProcessingDto.FlExpMm, newWebProcessingDto.SupNbr, 0, "", irpSessionContext);

                    // Must be the last step inside the scope. Anything that throws after it would
                    // still leave the work committed when the scope is disposed.
                    tx.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebProcessingQueryService.updateByUID(): ", e);
                // Rethrowing after the scope is disposed means the caller gets the error only once
                // the rollback has happened.
                throw new Exception("Exception in WebProcessingQueryService.updateByUID(): " + e.Message, e);
            }
            finally
            {
            }

            logger.debug("Ending of WebProcessingQueryService.updateByUID()");

            return retVal_updateByUID;
        }

        /// <summary>
        /// Case-sensitive mapping of the four status codes: "APR" gives "WEB APPROVED", while
        /// "apr", null or an unknown code gives an empty string.
        /// </summary>
        public string getActivityCodeBasedOnWebProcStatus(string webStatus)
        {
            string activityCode = "";
            switch (webStatus)
            {
                case "INP":
                    activityCode = "WEB IN PROCESS";
                    break;
                case "PEN":
                    activityCode = "WEB PENDING";
                    break;
                case "APR":
                    activityCode = "WEB APPROVED";
                    break;
                case "CLS":
                    activityCode = "WEB CLOSED";
                    break;
                default:
                    break;

            }
            return activityCode;
        }

        /// <summary>
        /// Unlike updateByUID, this writes no transaction-log or activity entries and opens no
        /// transaction scope. The count returned by the DAO update is discarded.
        /// </summary>
        public void updateWebprocessingDet(SessionContext context, string status, string[] appType)
        {
            logger.debug("Entering in WebProcessingQueryService.updateWebprocessingDet()");

            // This instance is replaced by the fetch result. If nothing matches, the update is
            // skipped.
            McsIrWebProcessDto dto = new McsIrWebProcessDto();

            try
            {

                // The lookup passes the context's account, fleet, expiry year and supplement plus
                // the allowed app types. No expiry month is passed.
                dto = _webProcessingDao.fetchRecordForUpdate(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getSupplementNbr(), appType);

                if (dto != null)
                {

                    dto.StatusInd = status;
                    // DateTime.Now is local server time, the same clock used by
                    // checkForDocumentsAndUpdateWbProcessing.
                    dto.LastUpdTs = DateTime.Now;
                    dto.LastUpdUserid = context.getUserId();
                    _webProcessingDao.update(dto);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebProcessingQueryService.updateWebprocessingDet(): ", e);
                throw new Exception("Exception in WebProcessingQueryService.updateWebprocessingDet(): " + e.Message, e);
            }

            logger.debug("Ending of WebProcessingQueryService.updateWebprocessingDet()");

        }

        /// <summary>
        /// Reads the supplement, the web-processing record and any outstanding VEH documents, and
        /// changes nothing unless the record is in review ("RVW").
        /// </summary>
        public void checkForDocumentsAndUpdateWbProcessing(int accountNbr, short fleetNo,
            short fleetExpCCYY,
            short fleetExpMM,
            short supNo, SessionContext context)
        {
            logger.debug("Entering in WebProcessingQueryService.checkForDocumentsAndUpdateWbProcessing()");

            try
            {
                SupplementDto getSupplement_supplementQueryService = _iSupplementQueryService.getSupplement(accountNbr, fleetNo, fleetExpCCYY, fleetExpMM, supNo);

                // The web-processing record is looked up with an empty string as its last
                // argument, unlike the app-type list used in updateWebprocessingDet.
                McsIrWebProcessDto mcsIrWebProcessingDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(accountNbr, fleetExpCCYY, fleetNo, supNo, string.Empty);
                // Only VEH documents with outstanding status are fetched. An empty list is what
                // allows the general branch below.
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDto = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithStatus(accountNbr, fleetNo, fleetExpCCYY, fleetExpMM, supNo, "VEH", new List<string>() { Constants.DocumentStatus.OUTSTANDING });
                // The record is updated only from review status. Any other status, or no record,
                // leaves it as it is.
                if (mcsIrWebProcessingDto != null && StringUtil.equalsIgnoreCase(mcsIrWebProcessingDto.StatusInd, "RVW"))
                {
                    // General case: the supplement exists, no VEH documents are outstanding, and
                    // the type is neither RTG nor CWT. For example, a supplement of another type
                    // with 0 outstanding documents is updated, while the same one with 1
                    // outstanding document is left alone.
                    if (getSupplement_supplementQueryService != null && mcsDocumentRelIrpDto.Count == 0 && mcsIrWebProcessingDto != null 
                        && !StringUtil.equalsIgnoreCaseOr(getSupplement_supplementQueryService.SuppTypeInd, new string[]{"RTG" , "CWT"}))
                    {

                        // Supplement state "C" closes the web record; any other state approves it.
                        // The RTG and CWT branches repeat this rule.
                        if (StringUtil.equalsIgnoreCase(getSupplement_supplementQueryService.SuppStateInd, "C"))
                        {
                            mcsIrWebProcessingDto.StatusInd = "CLS";
                        }
                        else
                        {
                            mcsIrWebProcessingDto.StatusInd = "APR";
                        }
                        mcsIrWebProcessingDto.LastUpdTs = DateTime.Now;
                        mcsIrWebProcessingDto.LastUpdUserid = context.getUserId();
                        _webProcessingDao.update(mcsIrWebProcessingDto);
                    }
                    else if (getSupplement_supplementQueryService != null && StringUtil.equalsIgnoreCase(getSupplement_supplementQueryService.SuppTypeInd, "RTG"))
                    {
                        VehicleSupplementDto[] vehicleSupplementDtos = _iVehicleQueryService.getVehicleSupplementFor(accountNbr, fleetNo, fleetExpCCYY, fleetExpMM, supNo);
                        List<VehicleSupplementDto> vehicleSupplementDtosResult = new List<VehicleSupplementDto>();

                        // Collects vehicles deleted as LOST or STLN (case-insensitive). These are
                        // the only ones that need a document.
                        foreach (VehicleSupplementDto vehSupDto in vehicleSupplementDtos)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(vehSupDto.DelReasonInd, new string[] { "LOST", "STLN" }))
                            {
                                vehicleSupplementDtosResult.Add(vehSupDto);
                            }
                        }

                        List<McsDocumentRelIrpDto> mcsreturnDocumentRelIrpDto = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithStatus(accountNbr, fleetNo, fleetExpCCYY, fleetExpMM, supNo, "INV", new List<string>());
                        // Of the INV documents, fetched with no status filter, this keeps the
                        // LSAFD ones that are not outstanding. The DocType match is
                        // case-sensitive.
                        mcsreturnDocumentRelIrpDto = mcsreturnDocumentRelIrpDto.Where(a => a.DocType.Equals("LSAFD") && !StringUtil.equalsIgnoreCase(a.DocStatus, Constants.DocumentStatus.OUTSTANDING)).ToList();


                        // Approve when no vehicle was lost or stolen, or when at least one filed
                        // LSAFD document exists. With 2 lost vehicles and 0 such documents the
                        // record stays in review; with 2 and 1 it is updated.
                        if (((vehicleSupplementDtosResult.Count == 0) || (mcsreturnDocumentRelIrpDto.Count > 0)))
                        {
                            if (StringUtil.equalsIgnoreCase(getSupplement_supplementQueryService.SuppStateInd, "C"))
                            {
                                mcsIrWebProcessingDto.StatusInd = "CLS";
                            }
                            else
                            {
                                mcsIrWebProcessingDto.StatusInd = "APR";
                            }
                            mcsIrWebProcessingDto.LastUpdTs = DateTime.Now;
                            mcsIrWebProcessingDto.LastUpdUserid = context.getUserId();
                            _webProcessingDao.update(mcsIrWebProcessingDto);
                        }
                    }
                    else if (getSupplement_supplementQueryService != null && StringUtil.equalsIgnoreCase(getSupplement_supplementQueryService.SuppTypeInd, "CWT"))
                    {
                        // These setters overwrite the caller's session context with the method's
                        // keys, and the change stays after the method returns.
                        context.setAccountNumber(accountNbr);
                        context.setFleetNumber(fleetNo);
                        context.setFleetExpCcYy(fleetExpCCYY);
                        context.setFleetExpMm(fleetExpMM);
                        context.setSupplementNbr(supNo);

                        // The keys are read back from the context just set and converted with
                        // StringUtil, so they match the method's arguments.
                        List<WeightGroupDto> weightGroupList = _iWeightGroupQueryService.getWeightGroupDtosForCurrentSupplement(StringUtil.ConvertToInt(context.AccountNumber),
             StringUtil.ConvertToShort(context.FleetNumber), StringUtil.ConvertToShort(context.FleetExpCcYy), StringUtil.ConvertToShort(context.FleetExpMm), StringUtil.ConvertToShort(context.SupplementNbr));
                        // An empty result from the weight check lets the update go ahead without
                        // an HVUT document.
                        List<WeightDto> weightDtolist = _iWeightGroupQueryService.CheckWgtGreaterThen54999(context, weightGroupList);

                        List<McsDocumentRelIrpDto> mcsreturnDocumentRelIrpDto = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDtoListWithStatus(accountNbr, fleetNo, fleetExpCCYY, fleetExpMM, supNo, "INV", new List<string>());
                        // Keeps the INV documents of type HVUT that are not outstanding, using the
                        // same case-sensitive type match as the RTG branch.
                        mcsreturnDocumentRelIrpDto = mcsreturnDocumentRelIrpDto.Where(a => a.DocType.Equals("HVUT") && !StringUtil.equalsIgnoreCase(a.DocStatus, Constants.DocumentStatus.OUTSTANDING)).ToList();

                        //Logic to Update Status in MCS_IR_WEB_PROCESS - Starts
                        if (((weightDtolist.Count == 0) || (mcsreturnDocumentRelIrpDto.Count > 0)))
                        {
                            // Reached when the weight check returned nothing or a filed HVUT
                            // document exists. The same "C"-means-closed rule applies.
                            if (StringUtil.equalsIgnoreCase(getSupplement_supplementQueryService.SuppStateInd, "C"))
                            {
                                mcsIrWebProcessingDto.StatusInd = "CLS";
                            }
                            else
                            {
                                mcsIrWebProcessingDto.StatusInd = "APR";
                            }
                            mcsIrWebProcessingDto.LastUpdTs = DateTime.Now;
                            mcsIrWebProcessingDto.LastUpdUserid = context.getUserId();
                            _webProcessingDao.update(mcsIrWebProcessingDto);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in WebProcessingQueryService.checkForDocumentsAndUpdateWbProcessing(): ", e);
                // Updates already made through the DAO in this method are not rolled back here,
                // since the method opens no transaction scope.
                throw new Exception("Exception in WebProcessingQueryService.checkForDocumentsAndUpdateWbProcessing(): " + e.Message, e);
            }

            logger.debug("Ending of WebProcessingQueryService.checkForDocumentsAndUpdateWbProcessing()");

        }

    }
}
