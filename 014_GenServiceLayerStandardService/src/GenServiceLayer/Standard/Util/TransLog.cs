/*
 * Writes audit rows to a transaction log and undoes logged changes from it. insertTransLog first
 * makes sure the caller's SessionContext has a session number and a service transaction id,
 * creating and storing them when they are zero. It then writes one log row whose service timestamp
 * is kept unique under a static lock. The back-out methods read a row image out of a log entry,
 * act on the live table for the logged action, and then call updateTransLog for each entry they
 * handled. For updates they also read the next entry in tlogDtos as the before image, moving the
 * caller's counter forward through a ref parameter. The merge helpers build a field-by-field row
 * from the database, after and before images for those undo steps.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using System;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace GenServiceLayer.Standard.Util
{
    public partial class TransLog
    {
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger( typeof(TransLog));

        /// <summary>
        /// Readonly, so these are set only by the injecting constructor; on an instance built with
        /// the parameterless constructor they stay null and any method that uses them throws
        /// NullReferenceException.
        /// </summary>
        private readonly ServiceTransDao _ServiceTransDao;
        private readonly SessionNbrDao _SessionNbrDao;
        private readonly McsRefundTransDao _McsRefundTransDao;
        private readonly TransLogDao _TransLogDao;
        private readonly CommentDao _CommentDao;
        private readonly CommentHistDao _CommentHistDao;
        private readonly CommentRelCparsDao _CommentRelCparsDao;
        private readonly CommentRelCommonDao _CommentRelCommonDao;
        private readonly McsCommentRelIrpDao _McsCommentRelIrpDao;
        private readonly McsCommentRelIftaDao _McsCommentRelIftaDao;
        private readonly McsCommentRelFtaxDao _McsCommentRelFtaxDao;
        private readonly McsCommentRelLicDao _McsCommentRelLicDao;
        private readonly MvCartInvPayDao _MvCartInvPayDao;
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        private readonly MvSrvcTransFeeDao _MvSrvcTransFeeDao;
        private readonly McsMiscellaneousDao _McsMiscellaneousDao;
        private readonly McsMiscellaneousFeeDao _McsMiscellaneousFeeDao;
        private readonly EntInvoiceDao _EntInvoiceDao;
        private readonly McsPaymentPlanDao _McsPaymentPlanDao;
        private readonly McsIfWebProcessDao _McsIfWebProcessDao;
        private readonly McsPmtVehSupDao _McsPmtVehSupDao;
        private readonly McsPmtSupFeeDao _McsPmtSupFeeDao;
        private readonly McsInventoryDao _McsInventoryDao;
        private readonly McsDocumentDao _McsDocumentDao;
        private readonly McsDocumentRelIrpDao _McsDocumentRelIrpDao;
        private readonly McsDocumentRelIftaDao _McsDocumentRelIftaDao;
        private readonly PermitDao _PermitDao;
        private readonly PermitClientDao _PermitClientDao;
        private readonly PermitSuppDao _PermitSuppDao;
        private readonly McsPmtOwnerAddrDao _McsPmtOwnerAddrDao;
        private readonly McsBondDao _McsBondDao;

        /// <summary>
        /// Used only by backoutMainFrame to send a cancel request; appUtil is used there to check
        /// the reply for errors or messages.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IAppUtil appUtil;

        /// <summary>
        /// Leaves every DAO, the connector and appUtil null; only members that touch none of them
        /// work on such an instance.
        /// </summary>
        public TransLog()
        {
        }

        /// <summary>
        /// Stores each injected dependency in its matching field and does nothing else, so a null
        /// argument is only found when a method later uses that field.
        /// </summary>
        public TransLog(
            ServiceTransDao serviceTransDao,
            SessionNbrDao sessionNbrDao,
            McsRefundTransDao mcsRefundTransDao,
            TransLogDao transLogDao,
            CommentDao CommentDao,
            CommentHistDao CommentHistDao,
            CommentRelCparsDao commentRelCparsDao,
            CommentRelCommonDao commentRelCommonDao,
            McsCommentRelIrpDao mcsCommentRelIrpDao,
            McsCommentRelIftaDao mcsCommentRelIftaDao,
            McsCommentRelFtaxDao mcsCommentRelFtaxDao,
            McsCommentRelLicDao mcsCommentRelLicDao,
            MvCartInvPayDao MvCartInvPayDao,
            MvCustCrEscrowDao mvCustCrEscrowDao,
            MvSrvcTransFeeDao mvSrvcTransFeeDao,
            McsMiscellaneousDao mcsMiscellaneousDao,
            McsMiscellaneousFeeDao mcsMiscellaneousFeeDao,
            EntInvoiceDao entInvoiceDao,
            McsPaymentPlanDao mcsPaymentPlanDao,
            McsIfWebProcessDao McsIfWebProcessDao,
            McsPmtVehSupDao mcsPmtVehSupDao,
            McsPmtSupFeeDao mcsPmtSupFeeDao,
            McsInventoryDao mcsInventoryDao,
            McsDocumentDao mcsDocumentDao,
            McsDocumentRelIrpDao mcsDocumentRelIrpDao,
            McsDocumentRelIftaDao mcsDocumentRelIftaDao,
            PermitDao permitDao,
            PermitClientDao permitClientDao,
            PermitSuppDao permitSuppDao,
            McsPmtOwnerAddrDao mcsPmtOwnerAddrDao,
            McsBondDao mcsBondDao,

            IUICConnectorQueryService iUICConnectorQueryService,
            IAppUtil appUtil
            )
        {
            _iUICConnectorQueryService = iUICConnectorQueryService;
            this.appUtil = appUtil;

            _ServiceTransDao = serviceTransDao;
            _SessionNbrDao = sessionNbrDao;
            _McsRefundTransDao = mcsRefundTransDao;
            _TransLogDao = transLogDao;
            _CommentDao = CommentDao;
            _CommentHistDao = CommentHistDao;
            _CommentRelCparsDao = commentRelCparsDao;
            _CommentRelCommonDao = commentRelCommonDao;
            _McsCommentRelIrpDao = mcsCommentRelIrpDao;
            _McsCommentRelIftaDao = mcsCommentRelIftaDao;
            _McsCommentRelFtaxDao = mcsCommentRelFtaxDao;
            _McsCommentRelLicDao = mcsCommentRelLicDao;
            _MvCartInvPayDao = MvCartInvPayDao;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            _MvSrvcTransFeeDao = mvSrvcTransFeeDao;
            _McsMiscellaneousDao = mcsMiscellaneousDao;
            _McsMiscellaneousFeeDao = mcsMiscellaneousFeeDao;
            _EntInvoiceDao = entInvoiceDao;
            _McsPaymentPlanDao = mcsPaymentPlanDao;
            _McsIfWebProcessDao = McsIfWebProcessDao;
            _McsPmtVehSupDao = mcsPmtVehSupDao;
            _McsPmtSupFeeDao = mcsPmtSupFeeDao;
            _McsInventoryDao = mcsInventoryDao;
            _McsDocumentDao = mcsDocumentDao;
            _McsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _McsDocumentRelIftaDao = mcsDocumentRelIftaDao;
            _PermitDao = permitDao;
            _PermitClientDao = permitClientDao;
            _PermitSuppDao = permitSuppDao;
            _McsPmtOwnerAddrDao = mcsPmtOwnerAddrDao;
            _McsBondDao = mcsBondDao;
        }

        /// <summary>
        /// Shared log entries that the back-out methods index with the caller's counter; an update
        /// entry's before image is expected at the next index.
        /// </summary>
        protected TransLogDto[] tlogDtos = null;
        protected int transLogCounter = 0;
        /// <summary>
        /// Static, so every TransLog instance in the process takes the same lock and
        /// lastLogServiceTs is guarded across all of them, not per object.
        /// </summary>
        private static readonly object lastLogServiceTsLock = new object();


        /// <summary>
        /// Returns the new log row's uid; any failure, including a null table name, action, image
        /// type or text, which throws on .Length, is rewrapped with the method name in the message.
        /// </summary>
        public long insertTransLog(SessionContext SessionContext, int serviceTransactionId, string db2TableName, string tableActionInd, string rowImageTypeInd, string programGroupInd, string rowImageText)
        {
            TransLogDto tlogDto = new TransLogDto();
            SessionNbrDto sessDto = new SessionNbrDto();
            ServiceTransDto srv = new ServiceTransDto();
            long rowImageLength = 0;

            try
            {
                // Read once and reused as the last-update user on the session, service transaction
                // and log rows.
                string userName = SessionContext.getUserId();

                int sessNbr = SessionContext.SessionNbr;
                // Zero means no session yet: a new number is taken, saved as its own row, and
                // written back into the context so later calls in the same session reuse it.
                if (sessNbr == 0)
                {
                    sessNbr = _SessionNbrDao.getNewSessionNbr();
                    sessDto.setSessionNbr(sessNbr);
                    sessDto.setLastUpdUserId(userName);
                    sessDto.setLastUpdTs(DateTime.Now);
                    sessDto.OfficeId = SessionContext.OfficeId;
                    sessDto.WorkStationId = SessionContext.WorkstationId;
                    _SessionNbrDao.insertSessionNbr(sessDto);
                    // Set only after the insert succeeds, so a failed insert leaves the context at
                    // zero and the next call tries again.
                    SessionContext.SessionNbr = sessNbr;
                }


                int transId = serviceTransactionId;
                // Zero means start a new service transaction; the new id is saved with the session
                // number from above, so the session step must run first.
                if (transId == 0)
                {
                    transId = _ServiceTransDao.getNewServiceTransID();
                    srv.setServiceTransId(transId);
                    srv.setSessionNbr(sessNbr);
                    srv.setLastUpdUserId(userName);
                    srv.setLastUpdTs(DateTime.Now);
                    srv.OfficeId = SessionContext.OfficeId;
                    srv.WorkStationId = SessionContext.WorkstationId;
                    _ServiceTransDao.insertServiceTransId(srv);
                    
                    // The id goes back into the context, but this method reads its id from the
                    // parameter, so the caller has to pass it on in later calls to group rows
                    // under one transaction.
                    SessionContext.TransectionId = transId;
                }

                tlogDto.setServiceTransID(transId);

                // Bounds checked: table name 1 to 18 characters, action and image type exactly 1,
                // program group null or longer than 1, row text 1 to 700; each failed check stores
                // code 1 to 5, and the value is still set on the dto.
                if (db2TableName.Length > 18 || db2TableName.Length == 0)
                {
                    rowImageLength = 1;        // --error(1) 
                }
                tlogDto.setdb2TableName(db2TableName);

                if (tableActionInd.Length > 1 || tableActionInd.Length == 0)
                {
                    rowImageLength = 2;      // --error(2) 
                }
                tlogDto.setTableActionInd(tableActionInd);

                if (rowImageTypeInd.Length > 1 || rowImageTypeInd.Length == 0)
                {
                    rowImageLength = 3;       // --error(3) 
                }
                tlogDto.setRowImageTyeInd(rowImageTypeInd);

                // Unlike the other inputs, programGroupInd is checked for null before its length,
                // so an empty string passes here.
                if (programGroupInd == null || programGroupInd.Length > 1)
                {
                    rowImageLength = 4;       // --error(4) 
                }
                tlogDto.setProgramGroupInd(programGroupInd);

                if (rowImageText.Length > 700 || rowImageText.Length == 0)
                {
                    rowImageLength = 5;       // --error(5) 
                }
                tlogDto.setRowImageText(rowImageText);

                // O.K. -- Write out the TRANS-LOG record  
                // The timestamp is picked, written and recorded under lastLogServiceTsLock, so two
                // threads cannot pick the same one.
                lock (lastLogServiceTsLock)
                {
                // Moves ts forward in 4 ms steps until it is more than 4 ms past the last written
                // one; e.g. last 10:00:00.000 and now 10:00:00.002 gives 0.006, while now 0.010 is
                // kept as is.
                DateTime ts = DateTime.Now;
                while (ts <= lastLogServiceTs.AddMilliseconds(4))
                {
                    ts = ts.AddMilliseconds(4);
                }
                // The uid is fetched inside the lock, so the uid and timestamp are taken together
                // for one insert.
                tlogDto.TransLogUid = _TransLogDao.getTransLogUid();
                tlogDto.setControlRecordF(" ");     // --col 16 
                // Last-update time is a fresh DateTime.Now, not the adjusted ts, so the two can
                // differ by the steps added above.
                tlogDto.setlastUpdTs(DateTime.Now);
                tlogDto.setlastUpdUser(userName);
                tlogDto.OfficeId = SessionContext.OfficeId;
                tlogDto.WorkStationId = SessionContext.WorkstationId;
                tlogDto.LogSrvcTs = ts;

                _TransLogDao.insertTransLog(tlogDto);
                // Recorded only after the insert returns; if insert throws, the previous timestamp
                // stays the reference for the next caller.
                lastLogServiceTs = ts;
                }

                // On success the result is the uid read back from the dto, not any code set by the
                // length checks above.
                rowImageLength = tlogDto.getTransLogUid();
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in TransLog.insertTransLog() :" + ex.Message, ex);
            }
            finally
            {
            }

            // Reached only on success, since the catch always rethrows.
            return rowImageLength;
        }






        /// <summary>
        /// Sends a cancel for a logged change to an external system through the UIC connector,
        /// passing the row image text as the payload.
        /// </summary>
        protected void backoutMainFrame(SessionContext irpContext, TransLogDto transLogDto, AppErrors errors)
        {
            // Case-insensitive match; a cart-payment action skips both the cancel call and the log
            // update.
            if (StringUtil.equalsIgnoreCase(irpContext.CurrentAction, "CART_PAYMENT"))
            {
                
            }
            else
            {
                long transLogUid = transLogDto.getTransLogUid();  // -- A record was added; 
                int serviceTransId = (int)transLogDto.getServiceTransID();

                MnFrmCancelDto mnFrmCancelDto = new MnFrmCancelDto();

                // The whole stored row image becomes the cancel request's content.
                mnFrmCancelDto.setObject(transLogDto.Row_Image_Text);

                UICInput uicInput = new UICInput { ParameterDto = mnFrmCancelDto, InterfaceName = "ELNENOR", OperationName = "VehRegCancel", UNAME = irpContext.UserId };
                // The context is passed along with the input so the connector can read the
                // session.
                UICOutput uicOutput = _iUICConnectorQueryService.execute(uicInput, irpContext);

                // A null reply adds nothing to errors, but the log update below still runs.
                if (uicOutput != null)
                {
                    // Either errors or messages in the reply are copied in full into the caller's
                    // errors collection.
                    if (appUtil.extractErrors(uicOutput.AppErrors) != null || appUtil.extractMessages(uicOutput.AppErrors) != null)
                    {

                        errors.addAppErrors(uicOutput.AppErrors);
                    }
                }

                // Runs whether or not the cancel reported errors, so the entry is handled once per
                // call regardless of the reply.
                _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
            }

        }

        /// <summary>
        /// Undoes one logged change to the web-process table; returns 0 on success, and on failure
        /// it logs and rethrows instead of returning.
        /// </summary>
        protected int backOutIfWebProcess(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string transLogAction;
            McsIfWebProcessDto currIfWebProcessDto = new McsIfWebProcessDto();
            McsIfWebProcessDto transIfWebProcessDto = new McsIfWebProcessDto();
            int errorSign = 0;
            logger.debug("Entering TransLog.backOutIfWebProcess()");

            try
            {
                // The logged row image supplies the key used to read the live row and, for
                // inserts, the row to delete.
                transIfWebProcessDto.setObject(transLogDto.getRowImageText());
               

                // The fleet, year, quarter and amendment numbers are turned to Int16 here; values
                // that do not fit or do not parse throw and reach the catch below.
                currIfWebProcessDto = _McsIfWebProcessDao.getMcsIfWebProcessDto(transIfWebProcessDto.Can, Convert.ToInt16(transIfWebProcessDto.FleetNo), Convert.ToInt16(transIfWebProcessDto.ReturnYear), Convert.ToInt16(transIfWebProcessDto.ReturnQtr), Convert.ToInt16(transIfWebProcessDto.AmendNbr), transIfWebProcessDto.Uid);

                transLogAction = transLogDto.getTableActionInd();

                // Only insert and update entries are undone; a delete entry or any other action
                // letter is left as is and nothing is logged as handled.
                switch (transLogAction)
                {
                   
                    case "I":
                        {

                            // Only the after image of an insert is acted on; a new empty dto is
                            // used as the before image since an insert has none.
                            if (transLogDto.Row_Image_Type_Ind == "A")
                            {
                              
                                McsIfWebProcessDto newCurrDto = new McsIfWebProcessDto();
                                // The merge helper returns its match flag, which stays false, so
                                // the delete and log update below run for every after image.
                                bool locMatch = mergeMcsIfWebProcessDto(currIfWebProcessDto, transIfWebProcessDto, new McsIfWebProcessDto(), newCurrDto);

                                // -- Delete the newly added McsIfWebProcessDto from the McsIfWebProcess Table. 
                                if (!locMatch)
                                {
                                    // Deletes by the key from the logged image plus the web user
                                    // id, with Uid cast to short.
                                    _McsIfWebProcessDao.deleteMcsIfWebProcessDto(transIfWebProcessDto.Can, Convert.ToInt16(transIfWebProcessDto.FleetNo), Convert.ToInt16(transIfWebProcessDto.ReturnYear), Convert.ToInt16(transIfWebProcessDto.ReturnQtr), Convert.ToInt16(transIfWebProcessDto.AmendNbr), (short)transIfWebProcessDto.Uid, transIfWebProcessDto.WebUserId);
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                }
                            }

                            break;
                        }

                    case "U":
                        {

                            if (transLogDto.Row_Image_Type_Ind == "A")
                            {

                                // Takes the next log entry as this update's before image and
                                // advances the caller's counter, so the caller does not handle
                                // that entry again; if it is the last entry the index throws.
                                TransLogDto br = tlogDtos[++locTransLogCounter];
                                McsIfWebProcessDto dbIfWebProcessDto = new McsIfWebProcessDto();
                                dbIfWebProcessDto.setObject(br.getRowImageText());

                                // -- 1. The McsIfWebProcess record has the value not specified in BR transaction. COMPARE BEFORE AND AFTER IMAGE
                                // --    To DB RECORD. IF NOT EQUAL, do rollback using after image.
                                // -- 2. The McsIfWebProcess record has the same value as specified in BR transaction. COMPARE BEFORE AND AFTER IMAGE
                                // --    TO DB RECORD. IF EQUAL, DO ROLLBACK USING BEFORE IMAGE.
                                McsIfWebProcessDto locMcsIfWebProcessDto = new McsIfWebProcessDto();
                                // Merges the live row, after image and before image into the row
                                // written back, in that argument order.
                                bool locMatch = mergeMcsIfWebProcessDto(currIfWebProcessDto, transIfWebProcessDto, dbIfWebProcessDto, locMcsIfWebProcessDto);
                                // -- rollback the update target   
                                locMcsIfWebProcessDto.LastUpdTs = DateTime.Now;
                                // Audit columns come from the context of the user doing the
                                // back-out, not from any image.
                                locMcsIfWebProcessDto.LastUpdUserId = irpContext.UserId;
                                locMcsIfWebProcessDto.WorkstationId = irpContext.WorkstationId;
                                locMcsIfWebProcessDto.OfficeId = irpContext.OfficeId;

                                if (!locMatch)
                                {
                                    _McsIfWebProcessDao.updateMcsIfWebProcessDto(locMcsIfWebProcessDto);
                                    // Both the after-image entry and the paired before-image entry
                                    // are handled, since both were used.
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    // -- rollback BR Transaction.
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), br.getTransLogUid(), irpContext.getUserId());
                                }
                            }

                            break;
                        }

                    // Delete entries are not restored for this table.
                    case "D":
                        {

                            break;
                        }

                    default:
                        {

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Serialises the context and the log entry into the message so the failing data is
                // in the log.
                logger.fatal("Exception in TransLog.backOutIfWebProcess()-Data[" + SerializationUtil.InvokeMethods(irpContext) + "," + SerializationUtil.InvokeMethods(transLogDto) + "]" + ex.Message, ex);
                // Set only so the finally log line shows 3; the rethrow means this value is never
                // returned.
                errorSign = 3;
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLog.backOutIfWebProcess()" + errorSign.ToString());
            }

            return errorSign;
        }

        /// <summary>
        /// Undoes one logged change to the comment table by the same pattern as the web-process
        /// back-out, and also restores deleted comments.
        /// </summary>
        protected int backOutComment(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            string transLogAction;
            CommentDto currCommentDto = new CommentDto();
            CommentDto transCommentDto = new CommentDto();
            int errorSign = 0;
            logger.debug("Entering TransLog.backOutComment()");

            try
            {
                // The comment number comes from the logged row image.
                transCommentDto.setObject(transLogDto.getRowImageText());
                int commentNbr = transCommentDto.CommentNbr;

                // With number 0 the live row is not read and an empty dto stands for it in the
                // merge.
                if (commentNbr != 0)
                {
                    currCommentDto = _CommentDao.getMcsCommentDto(commentNbr);
                }

                transLogAction = transLogDto.getTableActionInd();

                switch (transLogAction)
                {
                   
                    case "I":
                        {

                            if (transLogDto.Row_Image_Type_Ind == "A")
                            {
                                CommentDto newCurrDto = new CommentDto();
                                // As with the web-process merge, the flag returned stays false, so
                                // the delete always runs for an insert after image.
                                bool locMatch = mergeCommentDto(currCommentDto, transCommentDto, new CommentDto(), newCurrDto);

                                // -- Delete the newly added Comment from the Comment Table. 
                                if (!locMatch)
                                {
                                    // History rows for the number are deleted before the comment
                                    // row itself.
                                    _CommentHistDao.deleteMcsCommentHistDto(commentNbr);
                                    _CommentDao.deleteMcsCommentDto(commentNbr);
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                }
                            }

                            break;
                        }

                    case "U":
                        {

                            if (transLogDto.Row_Image_Type_Ind == "A")
                            {

                                // The next entry is taken as the before image and the caller's
                                // counter moves past it.
                                TransLogDto br = tlogDtos[++locTransLogCounter];

                                CommentDto dbCommentDto = new CommentDto();
                                dbCommentDto.setObject(br.getRowImageText());

                                // -- 1. The Comment record has the value not specified in BR transaction. COMPARE BEFORE AND AFTER IMAGE
                                // --    To DB RECORD. IF NOT EQUAL, do rollback using after image.
                                // -- 2. The Comment record has the same value as specified in BR transaction. COMPARE BEFORE AND AFTER IMAGE
                                // --    TO DB RECORD. IF EQUAL, DO ROLLBACK USING BEFORE IMAGE.
                                CommentDto locCommentDto = new CommentDto();
                                bool locMatch = mergeCommentDto(currCommentDto, transCommentDto, dbCommentDto, locCommentDto);
                                // -- rollback the update target   

                                locCommentDto.LastUpdTs = DateTime.Now;
                                // Only user and workstation are taken from the context here;
                                // office id keeps the merged value.
                                locCommentDto.LastUpdUserid = irpContext.UserId;
                                locCommentDto.WorkstationId = irpContext.WorkstationId;

                                if (!locMatch)
                                {
                                    // Writes the merged row back, then handles both log entries.
                                    _CommentDao.updateMcsCommentDto(locCommentDto);
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    // -- rollback BR Transaction.
                                    _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), br.getTransLogUid(), irpContext.getUserId());
                                }
                            }

                            break;
                        }

                    // A delete is undone by inserting the logged row image again with a fresh
                    // timestamp and the current user; unlike insert and update, the image type is
                    // not checked, so whatever image the entry holds is inserted.
                    case "D":
                        {

                            // --rollback the delete target   
                            transCommentDto.setLastUpdTs(DateTime.Now);
                            transCommentDto.setLastUpdUserid(irpContext.getUserId());

                            _CommentDao.insertMcsCommentDto(transCommentDto);
                            _TransLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());

                            break;
                        }

                    default:
                        {

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Same logging, error flag and rethrow pattern as the web-process back-out.
                logger.fatal("Exception in TransLog.backOutComment()-Data[" + SerializationUtil.InvokeMethods(irpContext) + "," + SerializationUtil.InvokeMethods(transLogDto) + "]" + ex.Message, ex);
                errorSign = 3;
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLog.backOutComment()" + errorSign.ToString());
            }
            return errorSign;
        }

        // -- NEW DTOs for confliction
        private bool mergeCommentDto(CommentDto dbCommentDto, CommentDto transAfterCommentDto, CommentDto transBeforeCommentDto, CommentDto newDto)
        {
            // Fills newDto field by field with mergeData, passing the live value, the after-image
            // value and the before-image value in that order; the flag returned is never changed
            // from false.
            bool match = false;

            newDto.setCommentNbr(mergeData(dbCommentDto.CommentNbr, transAfterCommentDto.CommentNbr, transBeforeCommentDto.CommentNbr));
            newDto.setApplicationType(mergeData(dbCommentDto.ApplicationType, transAfterCommentDto.ApplicationType, transBeforeCommentDto.ApplicationType));
            newDto.setAcessLevel(mergeData(dbCommentDto.AcessLevel, transAfterCommentDto.AcessLevel, transBeforeCommentDto.AcessLevel));
            newDto.setDelAllowed(mergeData(dbCommentDto.DelAllowed, transAfterCommentDto.DelAllowed, transBeforeCommentDto.DelAllowed));
            newDto.setLogDel(mergeData(dbCommentDto.LogDel, transAfterCommentDto.LogDel, transBeforeCommentDto.LogDel));
            newDto.setCommentTxt(mergeData(dbCommentDto.CommentTxt, transAfterCommentDto.CommentTxt, transBeforeCommentDto.CommentTxt));
            newDto.setWorkstationId(mergeData(dbCommentDto.WorkstationId, transAfterCommentDto.WorkstationId, transBeforeCommentDto.WorkstationId));
            newDto.setLastUpdTs(mergeData(dbCommentDto.LastUpdTs, transAfterCommentDto.LastUpdTs, transBeforeCommentDto.LastUpdTs));
            newDto.setLastUpdUserid(mergeData(dbCommentDto.LastUpdUserid, transAfterCommentDto.LastUpdUserid, transBeforeCommentDto.LastUpdUserid));
            newDto.OfficeId = mergeData(dbCommentDto.OfficeId, transAfterCommentDto.OfficeId, transBeforeCommentDto.OfficeId);
            return match;
        }

        // -- NEW DTOs for confliction
        private bool mergeMcsIfWebProcessDto(McsIfWebProcessDto dbMcsIfWebProcessDto, McsIfWebProcessDto transAfterMcsIfWebProcessDto, McsIfWebProcessDto transBeforeMcsIfWebProcessDto, McsIfWebProcessDto newDto)
        {
            // Same merge as for comments, over every web-process column, key columns included; the
            // flag returned is never changed from false.
            bool match = false;

            newDto.Can = mergeData(dbMcsIfWebProcessDto.Can, transAfterMcsIfWebProcessDto.Can, transBeforeMcsIfWebProcessDto.Can);
            newDto.FleetNo = mergeData(dbMcsIfWebProcessDto.FleetNo, transAfterMcsIfWebProcessDto.FleetNo, transBeforeMcsIfWebProcessDto.FleetNo);
            newDto.ReturnYear = mergeData(dbMcsIfWebProcessDto.ReturnYear, transAfterMcsIfWebProcessDto.ReturnYear, transBeforeMcsIfWebProcessDto.ReturnYear);
            newDto.ReturnQtr = mergeData(dbMcsIfWebProcessDto.ReturnQtr, transAfterMcsIfWebProcessDto.ReturnQtr, transBeforeMcsIfWebProcessDto.ReturnQtr);
            newDto.AmendNbr = mergeData(dbMcsIfWebProcessDto.AmendNbr, transAfterMcsIfWebProcessDto.AmendNbr, transBeforeMcsIfWebProcessDto.AmendNbr);
            newDto.WebUserId = mergeData(dbMcsIfWebProcessDto.WebUserId, transAfterMcsIfWebProcessDto.WebUserId, transBeforeMcsIfWebProcessDto.WebUserId);
            newDto.CreatedTs = mergeData(dbMcsIfWebProcessDto.CreatedTs, transAfterMcsIfWebProcessDto.CreatedTs, transBeforeMcsIfWebProcessDto.CreatedTs);
            newDto.Uid = mergeData(dbMcsIfWebProcessDto.Uid, transAfterMcsIfWebProcessDto.Uid, transBeforeMcsIfWebProcessDto.Uid);
            newDto.FuelType = mergeData(dbMcsIfWebProcessDto.FuelType, transAfterMcsIfWebProcessDto.FuelType, transBeforeMcsIfWebProcessDto.FuelType);
            newDto.SuppTypeInd = mergeData(dbMcsIfWebProcessDto.SuppTypeInd, transAfterMcsIfWebProcessDto.SuppTypeInd, transBeforeMcsIfWebProcessDto.SuppTypeInd);
            newDto.AppTypeInd = mergeData(dbMcsIfWebProcessDto.AppTypeInd, transAfterMcsIfWebProcessDto.AppTypeInd, transBeforeMcsIfWebProcessDto.AppTypeInd);
            newDto.StatusInd = mergeData(dbMcsIfWebProcessDto.StatusInd, transAfterMcsIfWebProcessDto.StatusInd, transBeforeMcsIfWebProcessDto.StatusInd);
            newDto.SubmittedDt = mergeData(dbMcsIfWebProcessDto.SubmittedDt, transAfterMcsIfWebProcessDto.SubmittedDt, transBeforeMcsIfWebProcessDto.SubmittedDt);
            newDto.Comment = mergeData(dbMcsIfWebProcessDto.Comment, transAfterMcsIfWebProcessDto.Comment, transBeforeMcsIfWebProcessDto.Comment);
            newDto.SrvcLocation = mergeData(dbMcsIfWebProcessDto.SrvcLocation, transAfterMcsIfWebProcessDto.SrvcLocation, transBeforeMcsIfWebProcessDto.SrvcLocation);
            newDto.WorkstationId = mergeData(dbMcsIfWebProcessDto.WorkstationId, transAfterMcsIfWebProcessDto.WorkstationId, transBeforeMcsIfWebProcessDto.WorkstationId);
            newDto.LastUpdTs = mergeData(dbMcsIfWebProcessDto.LastUpdTs, transAfterMcsIfWebProcessDto.LastUpdTs, transBeforeMcsIfWebProcessDto.LastUpdTs);
            newDto.LastUpdUserId = mergeData(dbMcsIfWebProcessDto.LastUpdUserId, transAfterMcsIfWebProcessDto.LastUpdUserId, transBeforeMcsIfWebProcessDto.LastUpdUserId);
            newDto.OfficeId = mergeData(dbMcsIfWebProcessDto.OfficeId, transAfterMcsIfWebProcessDto.OfficeId, transBeforeMcsIfWebProcessDto.OfficeId);
            return match;
        }


    }
}
