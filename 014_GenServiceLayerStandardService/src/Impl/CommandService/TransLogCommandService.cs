/*
 * Backs out permit transactions and updates transaction log rows. permitBackOut reads the fleet
 * and supplement keys from the SessionContext and loads the supplement. It then branches on the
 * program group inside one read-committed TransactionScope. INV and the micro payment group only
 * back out the transaction log and write an activity entry. Any other group sets the supplement
 * status to D, backs out the log, may update session activity, and logs a supplement cancel. The
 * two update methods forward to TransLogDao with logging and rethrow.
 */
using System;
using System.Collections;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Interface;
using Utility.Standard.Util;
using System.Transactions;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class TransLogCommandService : ITransLogCommandService
    {
            private readonly ServiceTransDao _ServiceTransDao;
            private readonly TransLogDao _TransLogDao;
            private readonly PermitSuppDao _PermitSuppDao;
            private readonly TransLog _TransLog;
            private readonly ActivityLog _ActivityLog;
            private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
            private readonly IUtilSettings utilSettings;
            public TransLogCommandService(
                TransLogDao transLogDao,
                ServiceTransDao serviceTransDao,
                PermitSuppDao permitSuppDao,
                TransLog transLog,
                ActivityLog activityLog,
                IMcsSessionActivityCommandService mcsSessionActivityCommandService,
                IUtilSettings utilSettings) {
                _ServiceTransDao = serviceTransDao;
                _TransLogDao = transLogDao;
                _PermitSuppDao = permitSuppDao;
                _ActivityLog = activityLog;
                _TransLog = transLog;
                _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
                this.utilSettings = utilSettings;
            }

    /**
     * logger
     */
    static AppLogger logger = new AppLogger(typeof(TransLogCommandService));

    /**
     * permitBackOut.
     *
     * @param transId       the trans id
     * @param programGrpId  the program grp id
     * @param irpSessionContext @throws Exception the app exception
     * @param path          the path
     * @param baseJuris     the base juris
     * @param addlParameters 
     */
    public AppErrors permitBackOut(int transId, String programGrpId, SessionContext irpSessionContext, String path,
            string baseJuris, Hashtable addlParameters)
    {

        AppErrors appErrors = new AppErrors();
        try
        {

            // TimeSpan(0, n, 0) is n minutes, so a TransactionTimeout setting of 10 gives the
            // scope ten minutes.
            TransactionOptions transopt = new TransactionOptions();
            transopt.IsolationLevel = IsolationLevel.ReadCommitted;
            transopt.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            // Required joins an ambient transaction if one exists and otherwise starts a new one.
            // Writes that enlist in the scope commit only if Complete is reached; any exception
            // before that lets disposal roll them back.
            using (TransactionScope tranScope = new TransactionScope(TransactionScopeOption.Required, transopt))
            {

                String function = irpSessionContext.IrpFunction;
                int accNbr = Convert.ToInt32(irpSessionContext.AccountNumber);
                short flt = irpSessionContext.getFleetNumber();
                short fltMm = irpSessionContext.getFleetExpMm();
                short fltCcyy = irpSessionContext.getFleetExpCcYy();
                short supNbr = irpSessionContext.SupplementNbr;

                bool fromBackOutServices = false;

                // The supplement is loaded for every branch but changed only in the last one. The
                // DAO takes its keys in the order account, fleet year, fleet number, supplement
                // number.
                PermitSuppDto permitSuppDto = _PermitSuppDao.getPermitSuppDto(accNbr, fltCcyy, flt, supNbr);

                if (appErrors != null && appErrors.size() > 0)
                {
                    return appErrors;
                }
                // Only a FromWS value of exactly "Y" sets the flag; a null table, a missing key or
                // any other value leaves it false. The cast expects the stored value to be a
                // string.
                if (addlParameters != null && addlParameters["FromWS"] != null
                        && ((String)addlParameters["FromWS"]) == "Y")
                {
                    fromBackOutServices = true;
                }

                // Invoice proceesing backout logic .
                if ((programGrpId != null) && StringUtil.equalsIgnoreCase(programGrpId, "INV"))
                {
                    // Transaction log
                    _TransLog.transLogBackOut(irpSessionContext.SessionNbr, transId, programGrpId,
                            irpSessionContext);

                    // Activity log for invoice processing
                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT),
                                                  irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.WorkstationId, 
                                                  irpSessionContext.IPAddress,
                           "INVOICE CANCEL", irpSessionContext.AccountNumber,
                            irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                            irpSessionContext.getFleetExpMm(), irpSessionContext.SupplementNbr, 0, "",
                            irpSessionContext);
                            // The INV branch, matched without regard to case, backs out the log
                            // under that group and records an INVOICE CANCEL activity. It then
                            // adds the GEN1062 message under the global key and leaves the
                            // supplement unchanged.
                            AppError appError = new AppError("global", utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062),
                                "", false, null);
                        appErrors.addAppError(appError);
                }
                else if ((programGrpId != null) && StringUtil.equalsIgnoreCase(programGrpId, TransLog.MICRO_PAYMENT_PROCESS))
                {
                    // The micro payment group, also compared without regard to case, follows the
                    // INV pattern: it backs out the log under its own group id, records CANCEL
                    // PAYMENT and adds the same global message.
                    _TransLog.transLogBackOut(irpSessionContext.SessionNbr, transId, programGrpId,
                            irpSessionContext);

                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT),
                                                  irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.WorkstationId, 
                                                  irpSessionContext.IPAddress, "CANCEL PAYMENT",
                            irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(),
                            irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.SupplementNbr, "", 0, "",
                            irpSessionContext);

                    AppError appError = new AppError("global", utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062),
                            "", false, null);
                    appErrors.addAppError(appError);
                }
                else
                {
                    // Any other group, including a null one, changes the supplement itself. The
                    // status, update timestamp and user are set on the loaded DTO and written back
                    // before the log is backed out with an empty program group.
                    permitSuppDto.SupStatInd = "D";
                    permitSuppDto.LastUpdTs=DateTime.Now;
                    permitSuppDto.LastUpdUserId = irpSessionContext.getUserId();
                    _PermitSuppDao.updatePermitSupp(permitSuppDto);

                    _TransLog.transLogBackOut(irpSessionContext.SessionNbr, transId, "", irpSessionContext);

                    // Session activity is updated only when supplement locking is enabled. The
                    // call uses the session number stored on the supplement, not the one in the
                    // current context.
                    if (Constants.isSupplementlockingAllowed)
                    {
                        _mcsSessionActivityCommandService.checkAndUpdateStatusOnQuit(permitSuppDto.SessionNbr, string.Empty, true);
                    }

                    // This activity entry is built from the supplement's own fields, such as Can,
                    // SupNo and StartPermitNbr, and not from the session values the other branches
                    // use.
                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT),
                                                  irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.WorkstationId, 
                                                  irpSessionContext.IPAddress, "SUPPLEMENT CANCEL", permitSuppDto.Can,
                            permitSuppDto.SupNo, permitSuppDto.PermitType, (short)permitSuppDto.FleetExpCcyy, 0, 0,0, permitSuppDto.StartPermitNbr, string.Empty, permitSuppDto.SupTypeInd,
                            (short)0, permitSuppDto.FinancialTrans, irpSessionContext);

                    // Unlike the other two branches, this AppError is built without the global key
                    // argument.
                    AppError appError = new AppError(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062), false, null);
                    appErrors.addAppError(appError);
                }
                // Every branch adds exactly one GEN1062 entry before Complete, so a successful
                // call returns AppErrors holding one message.
                tranScope.Complete();
            }
        }
        catch (Exception e)
        {
            // Any failure is logged and rethrown with the original as the inner exception. The
            // scope is then disposed without Complete, and the caller never receives appErrors.
            logger.fatal("Exception in TransLogServiceImpl.permitBackOut(): ", e);
            throw new Exception("Exception in TransLogServiceImpl.permitBackOut():" + e.Message, e);
        }
        finally
        {

        }
        return appErrors;
    }

    /**
     * Update
     *
     * @param translogDto @throws Exception the app exception
     */
    public void updateTransLogDto(TransLogDto translogDto)
    {

        logger.debug("Entering TransLogServiceImpl.updateTransLogDto()");
        try
        {

            _TransLogDao.updateTransLogDto(translogDto);

        }
        catch (Exception e)
        {
            logger.fatal("Exception in TransLogServiceImpl.updateTransLogDto():" + e);
            throw new Exception("Exception in TransLogServiceImpl.updateTransLogDto():" + e.Message, e);
        }
        logger.debug("Exiting TransLogServiceImpl.updateTransLogDto()");
    }

    public void UpdateTranlogForError(long serviceTransID, long transLogUid, String Userid, String rowImageText)
    {

        logger.debug("Entering TransLogServiceImpl.UpdateTranlogForError()");
        try
        {

            // Passes the service transaction id, transaction log uid, user id and row image text
            // in that order. Failures are wrapped and rethrown in the same way as in
            // updateTransLogDto.
            _TransLogDao.updateTransLogForError(serviceTransID, transLogUid, Userid, rowImageText);

        }
        catch (Exception e)
        {
            logger.fatal("Exception in TransLogServiceImpl.UpdateTranlogForError():" + e);
            throw new Exception("Exception in TransLogServiceImpl.UpdateTranlogForError():" + e.Message, e);
        }
        logger.debug("Exiting TransLogServiceImpl.UpdateTranlogForError()");
        }
    }
}
