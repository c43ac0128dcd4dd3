/*
 * Records row images of database changes in a transaction log, and replays those log rows to back
 * out a session's changes to permit, permit history, supplement and related tables. insertTransLog
 * makes sure the caller's session and service transaction exist, creating them and storing them in
 * the SessionContext when they are zero. It then writes one log row whose timestamp stays strictly
 * increasing across threads. transLogBackOutOdow loads the log rows for a session and walks them
 * with the inherited tlogDtos array and transLogCounter, passing each row to a handler chosen by
 * its table name. Update handlers read two consecutive log rows and advance the shared counter
 * themselves, so an update row needs a companion row after it.
 */
using System;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;
using GenDataLayer.Dao;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Util
{
    public partial class PermitTransLog : GenServiceLayer.Util.TransLog 
    {
        /// <summary>
        /// Logger for this class type. The back-out methods log entry and exit at debug level, and
        /// log failures at fatal level with the context and the log row dumped.
        /// </summary>
        private GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(PermitServiceLayer.Util.PermitTransLog));

        #region Private but Preset Instance Variables

        /// <summary>
        /// These DAO fields are assigned in the constructor. The back-out handlers use them to
        /// read, delete and update the rows named in log entries.
        /// </summary>
        private EntInvoiceDao entInvoiceDao;

        private PermitDataLayer.Dao.EntPaymentDao entPaymentDao;
        private ODSupplementDao oDSupplementDao;
        private ODSupplementFeeDao oDSupplemntFeeDao;
        private ODPermitDao oDPermitDao;
        private ODPermitVehDao oDPermitVehDao;
        private ODLoadDimensionDao oDLoadDimensionDao;
        private PermitDataLayer.Dao.ODMonthlyBillingDao oDMonthlyBillingDao;
        private PermitDataLayer.Dao.ODMonthlyStmtDao oDMonthlyStmtDao;

        private PermitAddressDao addressDao;

        private McsDocumentDao documentDao;

        private McsDocumentRelCparsDao documentRelCparsDao;

        private McsPermitAxleWgtDao mcsPermitAxleWgtDao;

        private McsPermitLoadChartValDao mcsPermitLoadChartValDao;

        private McsPermitOdowCondDao mcsPermitOdowCondDao;

        private McsPermitBridgeCalcDao mcsPermitBridgeCalcDao;

        private McsPermitAttachmentsDao mcsPermitAttachmentsDao;

        private McsOoCredAssignDao mcsOoCredAssignDao;

        private PermitWebProcessDao mcsWebProcessDao;
       
        private McsOdowBulkTransactionDao mcsOdowBulkTransactionDao;

        private McsPermitTagDao mcsPermitTagDao;

        private McsPermitRouteDao mcsPermitRouteDao;
        #endregion

        /// <summary>
        /// Besides this class's own DAOs, this also sets the inherited snDao, stDao, transLogDao,
        /// commentDao and commentHistDao, which insertTransLog and the base back-out methods use.
        /// General DAOs come from GenDaoFactory and permit DAOs come from odowDaoFactory.
        /// </summary>
        public PermitTransLog()
        {
             snDao = GenDaoFactory.getSessionNbrDao();
             stDao = GenDaoFactory.getServiceTransDao();
             transLogDao = GenDataLayer.Dao.GenDaoFactory.getTransLogDao();
             entInvoiceDao = GenDaoFactory.getEntInvoiceDao();
             entPaymentDao = odowDaoFactory.getEntPaymentDao();
             addressDao = odowDaoFactory.getAddressDao();
             oDPermitDao = odowDaoFactory.getPermitDao();
             oDPermitVehDao = odowDaoFactory.getpermitVehDao();
             oDSupplementDao = odowDaoFactory.getODSupplementDao();
             oDSupplemntFeeDao = odowDaoFactory.getODSupplementFeeDao();
             oDLoadDimensionDao = odowDaoFactory.getODLoadDimensionDao();
             oDMonthlyBillingDao = odowDaoFactory.getODMonthlyBillingDao();
             oDMonthlyStmtDao = odowDaoFactory.getODMonthlyStmtDao();
             commentDao = GenDaoFactory.getCommentDao();
             commentHistDao = GenDaoFactory.getCommentHistDao();
             documentDao = GenDaoFactory.getMcsDocumentDao();
             documentRelCparsDao = GenDaoFactory.getMcsDocumentRelCparsDao();
             mcsPermitAxleWgtDao = odowDaoFactory.getMcsPermitAxleWgtDao();
             mcsPermitLoadChartValDao = odowDaoFactory.getMcsPermitLoadChartValDao();
             mcsPermitOdowCondDao = odowDaoFactory.getMcsPermitOdowCondDao();
             mcsPermitBridgeCalcDao = odowDaoFactory.getMcsPermitBridgeCalcDao();
             mcsPermitAttachmentsDao = odowDaoFactory.getMcsPermitAttachmentsDao();
             mcsPermitRouteDao = odowDaoFactory.getMcsPermitRouteDao();
             mcsOoCredAssignDao = odowDaoFactory.getMcsOoCredAssignDao();
             mcsWebProcessDao = odowDaoFactory.getWebProcessDao();
             mcsOdowBulkTransactionDao = odowDaoFactory.getMcsOdowBulkTransactionDao();
             mcsPermitTagDao = odowDaoFactory.getMcsPermitTagDao();
        }

        #region Public Method

        /// <summary>
        /// Static, so one lock is shared by every instance in the process. It guards the inherited
        /// lastLogServiceTs together with the log insert.
        /// </summary>
        private static readonly object lastLogServiceTsLock = new object();

        /// <summary>
        /// Insert TranLog Record
        /// </summary>
        public int insertTransLog(GenUtil.Util.SessionContext irpSessionContext,
            long serviceTransactionId, string db2TableName, string tableActionInd,
            string rowImageTypeInd, string programGroupInd, string rowImageText)
        {
            TransLogDto transLogDto = new TransLogDto();
            GenUtil.Dto.SessionNbrDto sessionNbrDto = new GenUtil.Dto.SessionNbrDto();
            GenUtil.Dto.ServiceTransDto serviceTransDto = new GenUtil.Dto.ServiceTransDto();
            // Stays 0 when every field check passes. Otherwise it holds a code from 1 to 5 that
            // names a failing check.
            int returnValue = 0;

            try
            {
                // The user id becomes the last-update user on the session, service transaction and
                // log rows.
                String userName = irpSessionContext.getUserId();
                int sessionNumber = irpSessionContext.getSessionNbr();
                int transactionId = 0; 
                // A session number of 0 means the context has none yet. A new number is drawn, a
                // session row is inserted, and the number is stored back in the context so later
                // calls with the same context reuse it.
                if (sessionNumber == 0)
                {
                    sessionNumber = Convert.ToInt32(snDao.getNewSessionNbr());
                    sessionNbrDto.setSessionNbr(sessionNumber);
                    sessionNbrDto.setLastUpdUserId(userName);
                    sessionNbrDto.setLastUpdTs(DateTime.Now);

                    sessionNbrDto.OfficeId = irpSessionContext.getOfficeId();
                    sessionNbrDto.WorkStationId = irpSessionContext.WorkstationId;
                    snDao.insertSessionNbr(sessionNbrDto);
                    irpSessionContext.setSessionNbr(sessionNumber);
                }

                // Convert.ToInt32 on a long throws OverflowException beyond the Int32 range, and
                // the catch below turns that into a BusinessException.
                transactionId = Convert.ToInt32(serviceTransactionId);
                // As with the session, 0 means there is no service transaction yet. A new id is
                // drawn and its row is linked to the session number resolved above, so the session
                // step must come first. The context is then updated so that following log rows
                // share the id.
                if (transactionId == 0)
                {
                    transactionId = Convert.ToInt32(stDao.getNewServiceTransID());
                    serviceTransDto.setServiceTransId(transactionId);
                    serviceTransDto.setSessionNbr(sessionNumber);
                    serviceTransDto.setLastUpdUserId(userName);
                    serviceTransDto.setLastUpdTs(DateTime.Now);

                    serviceTransDto.OfficeId = irpSessionContext.getOfficeId();
                    stDao.insertServiceTransId(serviceTransDto);
                    irpSessionContext.setTransectionId(transactionId);
                }
                                                
                transLogDto.setServiceTransID(transactionId);

                // These checks only choose the return code: each value is still set on the dto and
                // the row is inserted either way. A later failing check overwrites an earlier
                // code, so a 20-character table name with an empty row image returns 5, not 1. A
                // null table name, action, image type or image text throws instead.
                if (db2TableName.Length > 18 || db2TableName.Length == 0)
                {
                    returnValue = 1;
                }
                transLogDto.setdb2TableName(db2TableName);

                if (tableActionInd.Length > 1 || tableActionInd.Length == 0)
                {
                    returnValue = 2;
                }
                transLogDto.setTableActionInd(tableActionInd);

                if (rowImageTypeInd.Length > 1 || rowImageTypeInd.Length == 0)
                {
                    returnValue = 3;
                }
                transLogDto.setRowImageTyeInd(rowImageTypeInd);

                // Unlike the other fields, the program group may be empty. Only null, or more than
                // one character, gives code 4.
                if (programGroupInd == null || programGroupInd.Length > 1)
                {
                    returnValue = 4;
                }
                transLogDto.setProgramGroupInd(programGroupInd);

                // Row image text must be 1 to 700 characters long to avoid code 5.
                if (rowImageText.Length > 700 || rowImageText.Length == 0)
                {
                    returnValue = 5;
                }
                transLogDto.setRowImageText(rowImageText);
 
                // The timestamp is picked, written and recorded under lastLogServiceTsLock, so two
                // threads cannot pick the same one.
                lock (lastLogServiceTsLock)
                {
                System.DateTime logServiceTs = System.DateTime.Now;

                // The new timestamp must be more than 4 ms after the last one written. If the last
                // was 12:00:00.000 and now is 12:00:00.002, the loop moves 0.002 to 0.006, which
                // passes. If now is already 0.010, it is used unchanged.
                while (logServiceTs <= lastLogServiceTs.AddMilliseconds(4))
                {
                    logServiceTs = logServiceTs.AddMilliseconds(4);
                }

                transLogDto.LogSrvcTs = logServiceTs;

                // The uid comes through a fresh DAO from the factory. It is fetched inside the
                // lock, so uids and timestamps are taken in the same order within the process.
                transLogDto.TransLogUid = GenDaoFactory.getTransLogDao().getTransLogUid();

                // The control record flag is written as a single space.
                transLogDto.setControlRecordF(" ");
                transLogDto.setlastUpdTs(DateTime.Now);
                transLogDto.setlastUpdUser(userName);
                transLogDto.OfficeId = irpSessionContext.OfficeId;

                transLogDao.insertTransLog(transLogDto);

                // lastLogServiceTs is updated only after the insert returns. If the insert throws,
                // the next call compares against the previous value.
                lastLogServiceTs = logServiceTs;
                }
            }
            catch (Exception e)
            {
                // Every failure, including DAO errors and null arguments, is rethrown as a
                // BusinessException that carries the original as its inner exception. No code is
                // returned in that case.
                throw new BusinessException("Exception in TransLogDto.insertTransLog() :" +
                        e.Message, e);
            }
            return returnValue;
        }

        #region transLogBackOutOdow

        /// <summary>
        /// Backs out the logged changes of a session
        /// </summary>
        public int transLogBackOutOdow(long sessionNbr, long serviceTransID, string programGroupInd, GenUtil.Util.SessionContext context)
        {
            logger.debug("Entering TransLogDto.transLogBackOutOdow()");
            // The arguments are collected only so that the fatal log in the catch can print them.
            Dictionary<string, object> dataDictory = new Dictionary<string, object>();
            dataDictory.Add("sessionNbr", sessionNbr);
            dataDictory.Add("serviceTransID", serviceTransID);
            dataDictory.Add("programGroupInd", programGroupInd);
            int returnValue = 0;
            String tableName = null;
            try
            {
                // The listed program groups load the session's log rows by group. Any other value
                // loads them by session and service transaction id. A null programGroupInd throws
                // here and ends in the catch.
                if (programGroupInd.Equals("PIV"))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, "PIV");
                }
                else if (programGroupInd.Equals("ILD"))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, "ILD");
                }
                else if (programGroupInd.Equals("IRT"))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, "IRT");
                }
                else if (programGroupInd.Equals(PermitTransLog.INVOICE_PROGRAM_ID))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, PermitTransLog.INVOICE_PROGRAM_ID);
                }
                else if (programGroupInd.Equals(GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, GenServiceLayer.Util.TransLog.MICRO_PAYMENT_PROCESS);
                }
                else if (programGroupInd.Equals(CONDITIONS_PROGRAM_ID))
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, PermitTransLog.CONDITIONS_PROGRAM_ID);
                }
                else
                {
                    tlogDtos = transLogDao.fetchTransLog(sessionNbr, serviceTransID);
                }

                // tlogDtos and transLogCounter are inherited and shared with the handlers. The
                // counter is not set to zero here, so the walk starts from its current value.
                // Update handlers advance it past the companion row they read, and the increment
                // at the bottom then moves past both rows.
                while (tlogDtos != null && transLogCounter < tlogDtos.Length)
                {
                    TransLogDto tLog = tlogDtos[transLogCounter];
                    // Null entries in the array are skipped, but they still advance the counter.
                    if (tLog != null)
                    {
                        // The stored table name is trimmed before matching, and a null name
                        // throws.
                        tableName = tLog.getdb2TableName().Trim();

                        // Most table names are matched case-insensitively, and a name with no
                        // matching branch is skipped without error. Only some branches assign
                        // returnValue, so the method returns the result of the last such handler
                        // that ran, or 0.
                        if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ODOW_SUP))
                        {
                            returnValue = backOutOdowSupplement(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ODOW))
                        {
                            returnValue = backOutPermitOdow(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ODOW_HIST))
                        {
                            returnValue = backOutPermitOdowHist(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ODOW_LOAD_DIM))
                        {
                            returnValue = backOutPermitOdowLoadDimension(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ODOW_LOAD_DIM_HIST))
                        {
                            returnValue = backOutPermitOdowLoadDimensionHist(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ROUTE))
                        {
                            returnValue = backOutMcsPermitRouteDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_INVOICE))
                        {
                            returnValue = backOutEntInvoice(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_SAVE_ROUTE_TRIP))
                        {
                            returnValue = backOutSaveRouteTrip(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_SPL_FIELD_VAL))
                        {
                            returnValue = backOutPermitSPFieldValueDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ODOW_SUP_FEE))
                        {
                            returnValue = backOutOdowSupplementFeeDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_COMMENT_HIST))
                        {
                            // Comment and comment-relation rows are backed out by the base class,
                            // and their results are not kept.
                            base.backOutCommentHist(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_COMMENT))
                        {
                            base.backOutComment(context, tLog);
                        }

                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_COMMENT_REL_CPARS))
                        {
                            base.backOutCommentRelCprasDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_DOCUMENT))
                        {
                            returnValue = backOutDocument(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_DOCUMENT_REL_CPARS))
                        {
                            returnValue = backOutDocumentRelCparsDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_AXLE_WGT))
                        {
                            returnValue = backOutMcsPermitAxleWgtDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_LOAD_CHART_VAL))
                        {
                            returnValue = backOutMcsPermitLoadChartValDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ODOW_COND))
                        {
                            returnValue = backOutMcsPermitOdowCondDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_BRIDGE_CALC))
                        {
                            returnValue = backOutBridgeCalcResultDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_ATTACHMENTS))
                        {
                            returnValue = backOutMcsPermitAttachmentsDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_OO_CRED_ASSIGN))
                        {
                            returnValue = backOutMcsOoCredAssignDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_WORK_QUEUE))
                        {
                            // The work queue handlers are called for their effect only; their
                            // results do not change returnValue.
                            backOutPermitOdowWorkQueue(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_WORK_QUEUE_HISTORY))
                        {
                            backOutPermitOdowWorkQueueHistory(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_WORK_QUEUE_ASSIGN))
                        {
                            backOutPermitOdowWorkQueueAssign(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_WORK_QUEUE_ASSIGN_HIST))
                        {
                            backOutPermitOdowWorkQueueAssignHistory(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_QUEUE_NOTIFICATION))
                        {
                            backOutPermitOdowWorkQueueNotification(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MV_SRVC_TRANS_FEE))
                        {
                            // Service transaction fee rows are handled by a new base TransLog
                            // instance rather than by this one.
                            returnValue = new GenServiceLayer.Util.TransLog().backOutMvSrvcTransFee(context, tLog);
                        }
                        else if (tableName.Equals(DBTablesNames.MV_CUST_CR_ESCROW))
                        {
                            base.backOutmvCustCrEscrowDto(context, tLog);
                        }
                        else if (tableName.Equals(DBTablesNames.MCS_PERMIT_WEB_PROCESS))
                        {
                            backOutWebProcess(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_WORK_QUEUE_REASONS))
                        {
                            backOutMcsWorkQueueReasonsDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PRMT_JSON_DATA))
                        {
                            backOutMcsPermitJsonDataDto(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_ODOW_BULK_TRANSACTION))
                        {
                            backOutOdowBulkTransaction(context, tLog);
                        }
                        else if (StringUtil.equalsIgnoreCase(tableName, DBTablesNames.MCS_PERMIT_TAG))
                        {
                            backOutMcsPermitTag(context, tLog);
                        }
                    }

                    // Advances past the row just handled, or past the second row of an update
                    // pair.
                    transLogCounter++;
                }
            }
            catch (Exception e)
            {
                // The failure is logged with the call arguments and the context, then rethrown, so
                // callers get a BusinessException rather than a return code.
                logger.fatal("Exception in TransLogDto.transLogBackOutOdow()-Data[" + StringUtil.GiveStringOfParas(dataDictory) + ";" +
                        StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                returnValue = 2;
                throw new BusinessException("Exception in TransLogDto.transLogBackOutOdow() :" +
                        e.Message, e);
            }
            logger.debug("Exiting TransLogDto.transLogBackOutOdow()");
            return returnValue;
        }

        /// <summary>
        /// Handles log rows for the saved route trip table. Unlike the permit handlers, it neither
        /// reads the current row nor writes to the route trip table. It only runs the merge helper
        /// and, when that returns false, updates the matching log rows through transLogDao.
        /// </summary>
        int backOutSaveRouteTrip(SessionContext irpContext, GenUtil.Dto.Enterprise.TransLogDto transLogDto)
        {
            List<ODSaveRouteTripDto> tempOdowSaveRouteTripDtos = new List<ODSaveRouteTripDto>();
            ODSaveRouteTripDto transLogOdowSaveRouteTripDto = new ODSaveRouteTripDto();
            
            int returnValue = 0;
            logger.debug("Entering TransLogDto.backOutSaveRouteTrip()");
            try
            {
                // The logged row image text is parsed into the dto that feeds the merge.
                transLogOdowSaveRouteTripDto.setObject(transLogDto.getRowImageText());
                int accountNbr = irpContext.getPermitAccountNo();

                // Only the first character of the action and image-type indicators is read, and an
                // empty string throws IndexOutOfRangeException into the catch. Delete rows and
                // unknown actions do nothing.
                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            ODSaveRouteTripDto newOdowSaveRouteTripDto = new ODSaveRouteTripDto();
                            // tempOdowSaveRouteTripDtos is always empty at this point, so an empty
                            // dto stands in for the current row.
                            if (!margeOdowSaveRouteTripDto(tempOdowSaveRouteTripDtos.Count > 0 ? tempOdowSaveRouteTripDtos[0] : new ODSaveRouteTripDto(),
                                transLogOdowSaveRouteTripDto, new ODSaveRouteTripDto(), newOdowSaveRouteTripDto))
                            {
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }                        
                        
                        break;
                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // An update takes the next log row as its companion image by
                            // pre-incrementing the shared counter. If the update row is the last
                            // in the array, the index throws.
                            TransLogDto transLogGet = tlogDtos[++transLogCounter];
                            ODSaveRouteTripDto transLogOdowSaveRouteTripDto1 = new ODSaveRouteTripDto();
                            transLogOdowSaveRouteTripDto1.setObject(transLogGet.getRowImageText());

                            ODSaveRouteTripDto newOdowSaveRouteTripDto = new ODSaveRouteTripDto();
                            if (!margeOdowSaveRouteTripDto(tempOdowSaveRouteTripDtos.Count > 0 ? tempOdowSaveRouteTripDtos[0] : new ODSaveRouteTripDto(),
                            transLogOdowSaveRouteTripDto, transLogOdowSaveRouteTripDto1, newOdowSaveRouteTripDto))
                            {
                                // Both the update row and its companion row are passed to
                                // updateTransLog.
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogGet.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        
                        break;
                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutSaveRouteTrip()-Data[" + StringUtil.InvokeMethods(irpContext) + "," +
                StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                // Code 3 appears only in the finally debug log, because the exception is rethrown.
                returnValue = 3;
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, logging 0 or 3.
                logger.debug("Exiting in TransLogDto.backOutSaveRouteTrip()" + returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Backs out an insert or update of a permit supplement record based on
        /// the row image stored in the transaction log.
        /// </summary>
        int backOutOdowSupplement(SessionContext irpContext, TransLogDto transLogDto)
        {
            // Handles supplement log rows. It reads the current supplement by the key in the
            // logged image, merges, and then either deletes the row (insert) or writes the merged
            // row back (update).
            char transAction;

            ODSupplementDto tempOdowSupplementDto = new ODSupplementDto();
            ODSupplementDto transLogOdowSupplementDto = new ODSupplementDto();

            int returnValue = 0;
            logger.debug("Entering TransLogDto.backOutOdowSupplement()");
            try
            {
                // The row key comes from the logged image, except the account number, which is
                // taken from the context.
                transLogOdowSupplementDto.setObject(transLogDto.getRowImageText());
                int accountNbr = irpContext.getPermitAccountNo();
                short permitYear = transLogOdowSupplementDto.getPermitYear();
                string permitType = transLogOdowSupplementDto.getPermitCode();
                int seqNbr = transLogOdowSupplementDto.getSupplimentSeqNbr();
                short suppNbr = transLogOdowSupplementDto.getSuppNbr();
                short permitMm = transLogOdowSupplementDto.PermitMm;
               
                // The current row is read only when every key part is set: nonzero account and
                // year, sequence not -1, a non-empty code, a supplement number of 0 or more, and a
                // month above 0. Otherwise tempOdowSupplementDto stays a new empty dto and is
                // passed to the merge as it is. For example, a logged image with month 0 skips the
                // read.
                if (accountNbr != 0 && permitYear != 0 && seqNbr != -1 && permitType != "" && suppNbr >= 0 && permitMm > 0)
                {
                    tempOdowSupplementDto = oDSupplementDao.getSupplement (accountNbr,
                            permitType, permitYear, seqNbr, suppNbr, permitMm);
                }

                transAction = transLogDto.getTableActionInd()[0];

                switch (transAction)
                {
                    case 'I': //rollback the insert, delete the record
                        // Only rows with image type 'A' are acted on; other types fall through to
                        // break.
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            ODSupplementDto newOdowSupplementDto = new ODSupplementDto();
                            // An insert has no second image, so an empty dto fills that argument.
                            // When the merge returns false, the inserted row is deleted by its key
                            // and its log row is updated.
                            if (!margeOdowSupplementDto(tempOdowSupplementDto,
                                transLogOdowSupplementDto, new ODSupplementDto(), newOdowSupplementDto))
                            {
                                oDSupplementDao.deleteSupplement(accountNbr, permitYear, seqNbr, permitType, suppNbr, permitMm);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Same pairing as the other handlers: the next log row is the
                            // companion image, read through the shared counter.
                            TransLogDto transLogGet = tlogDtos[++transLogCounter];
                            ODSupplementDto transLogOdowSupplementDto1 = new ODSupplementDto();
                            transLogOdowSupplementDto1.setObject(transLogGet.getRowImageText());

                            ODSupplementDto newOdowSupplementDto = new ODSupplementDto();
                            // The merge builds newOdowSupplementDto from the current row and both
                            // images, and its result decides whether the write happens.
                            bool update = margeOdowSupplementDto(tempOdowSupplementDto,
                                transLogOdowSupplementDto, transLogOdowSupplementDto1, newOdowSupplementDto);
                                
                            // The audit fields are stamped on the merged dto before the check, but
                            // they are saved only when the update runs.
                            newOdowSupplementDto.setLastUpdTs(DateTime.Now);
                            newOdowSupplementDto.setLastUpdUserId(irpContext.getUserId());

                            if (!update)
                            {
                                // The merged dto is written first, then both log rows of the pair
                                // are updated.
                                oDSupplementDao.updatePermitSup(newOdowSupplementDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogGet.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;

                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutOdowSupplement()-Data[" + StringUtil.InvokeMethods(irpContext) + "," +
                StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                // The code 3 is seen only by the finally log, since the exception is rethrown.
                returnValue = 3;
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutOdowSupplement()" + returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Backs out insert and update log rows for the permit table in the same way as the
        /// supplement handler. It reads the current row by key, merges it with the logged image or
        /// pair of images, then deletes or updates the row and updates the log rows.
        /// </summary>
        int backOutPermitOdow(SessionContext irpContext, TransLogDto transLogDto)
        {
            char transAction;

            ODPermitDto tempOdowPermitDto = new ODPermitDto();
            ODPermitDto transLogOdowPermitDto = new ODPermitDto();

            int returnValue = 0;
            logger.debug("Entering TransLogDto.backOutPermitOdow()");
            try
            {
                transLogOdowPermitDto.setObject(transLogDto.getRowImageText());
                int accountNbr = irpContext.getPermitAccountNo();
                short permitYear = transLogOdowPermitDto.getPermitCCYY();
                string permitType = transLogOdowPermitDto.getPermitCD();
                int seqNbr = transLogOdowPermitDto.getSeqNbr();
                short permitMM = transLogOdowPermitDto.PermitMm;
                // This guard requires a month other than 0, where the supplement handler requires
                // a month above 0, so a negative month still reaches the read. When the guard
                // fails, the merge gets an empty dto as the current row.
                if (accountNbr != 0 && permitYear != 0 && seqNbr != -1 && permitType != "" && permitMM != 0)
                {
                    tempOdowPermitDto = oDPermitDao.getPermitDto(accountNbr, permitType, permitYear, seqNbr, permitMM);
                }

                transAction = transLogDto.getTableActionInd()[0];

                switch (transAction)
                {
                    case 'I': //rollback the insert, delete the record
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            ODPermitDto newOdPermitDto = new ODPermitDto();
                            
                            if (!margePermitOdowDto(tempOdowPermitDto,
                                transLogOdowPermitDto, new ODPermitDto(), newOdPermitDto))
                            {
                                // The delete key is the account from the context plus the year,
                                // sequence, code and month from the logged image.
                                oDPermitDao.deletePermitOdow(accountNbr, permitYear, seqNbr, 
                                    permitType, permitMM);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Consumes the companion log row for the update; an update row at the
                            // end of the array throws here.
                            TransLogDto transLogGet = tlogDtos[++transLogCounter];
                            ODPermitDto transLogOdowPermitDto1 = new ODPermitDto();
                            transLogOdowPermitDto1.setObject(transLogGet.getRowImageText());

                            ODPermitDto newOdowPermitDto = new ODPermitDto();
                            // The merged permit is written only when the merge returns false, and
                            // the audit fields are stamped on it first.
                            bool update = margePermitOdowDto(tempOdowPermitDto,
                                transLogOdowPermitDto, transLogOdowPermitDto1, newOdowPermitDto);
                            
                            newOdowPermitDto.setLastUpdTs(DateTime.Now);
                            newOdowPermitDto.setLastUpdUserId(irpContext.getUserId());

                            if (!update)
                            {
                                // After the permit row is written, both log rows of the pair are
                                // updated.
                                oDPermitDao.updateMcsPermitOdowDto(newOdowPermitDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogGet.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        
                        break;

                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdow()-Data[" + StringUtil.InvokeMethods(irpContext) + "," +
                    StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                returnValue = 3;
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdow()" + returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Same flow for permit history rows, whose key also includes the permit timestamp and
        /// month from the logged image.
        /// </summary>
        int backOutPermitOdowHist(SessionContext irpContext, TransLogDto transLogDto)
        {
            char transAction;

            ODPermitHistDto tempOdowPermitHistDto = new ODPermitHistDto();
            ODPermitHistDto transLogOdowPermitHistDto = new ODPermitHistDto();

            int returnValue = 0;
            logger.debug("Entering TransLogDto.backOutPermitOdowHist()");
            try
            {
                transLogOdowPermitHistDto.setObject(transLogDto.getRowImageText());
                int accountNbr = irpContext.getPermitAccountNo();
                short permitYear = transLogOdowPermitHistDto.getPermitCCYY();
                string permitType = transLogOdowPermitHistDto.getPermitCD();
                int seqNbr = transLogOdowPermitHistDto.getSeqNbr();
                System.DateTime permitTs = transLogOdowPermitHistDto.PermitTs;
                short permitMM = transLogOdowPermitHistDto.PermitMm;
                // This guard does not test the month, so the row is still read with month 0 when
                // the other key parts are set.
                if (accountNbr != 0 && permitYear != 0 && seqNbr != -1 && permitType != "")
                {
                    tempOdowPermitHistDto = oDPermitDao.getPermitHistDto(accountNbr, permitType, permitYear, seqNbr, permitTs, permitMM);
                }

                transAction = transLogDto.getTableActionInd()[0];
                
                switch (transAction)
                {
                    case 'I': //rollback the insert, delete the record
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            ODPermitHistDto newOdPermitHistDto = new ODPermitHistDto();
                            
                            if (!margePermitOdowHistDto(tempOdowPermitHistDto,
                                transLogOdowPermitHistDto, new ODPermitHistDto(), newOdPermitHistDto))
                            {
                                // The delete includes the logged permit timestamp and month in its
                                // key.
                                oDPermitDao.deletePermitOdowHist(accountNbr, permitYear, seqNbr, 
                                    permitType, permitTs, permitMM);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // Consumes the companion log row, as in the other update branches.
                            TransLogDto transLogGet = tlogDtos[++transLogCounter];
                            ODPermitHistDto transLogOdowPermitHistDto1 = new ODPermitHistDto();
                            transLogOdowPermitHistDto1.setObject(transLogGet.getRowImageText());

                            ODPermitHistDto newOdowPermitHistDto = new ODPermitHistDto();
                            bool update = margePermitOdowHistDto(tempOdowPermitHistDto,
                                transLogOdowPermitHistDto, transLogOdowPermitHistDto1, newOdowPermitHistDto);

                            newOdowPermitHistDto.setLastUpdTs(DateTime.Now);
                            newOdowPermitHistDto.setLastUpdUserId(irpContext.getUserId());

                            if (!update)
                            {
                                // The merged history dto is written back, and then both log rows
                                // of the pair are updated.
                                oDPermitDao.updatePermitODOWHist(newOdowPermitHistDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(),
                                    transLogGet.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                        
                    case 'D':
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogDto.backOutPermitOdowHist()-Data[" + StringUtil.InvokeMethods(irpContext) + "," +
                StringUtil.InvokeMethods(transLogDto) + "]" + e.Message, e);
                returnValue = 3;
                // Failures are logged with the context and log row, and rethrown as a
                // BusinessException.
                throw new BusinessException(e.Message, e);
            }
            finally
            {
                logger.debug("Ending of TransLogDto.backOutPermitOdowHist()" + returnValue);
            }

            return returnValue;
        }

        #endregion

        #endregion
    }
}
