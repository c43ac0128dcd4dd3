/*
 * Writes audit rows for table changes and reverses (backs out) logged changes to comment, comment
 * history, comment relation, escrow and service fee rows. insertTransLog first makes sure a
 * session and a service transaction exist. When their ids are zero it creates them and stores them
 * in the SessionContext, then inserts one log row whose service timestamp is kept more than 4 ms
 * after the previous one under a static lock. Each back-out method parses a logged row image into
 * a DTO, reads the current database row and builds a merged row through the three-way mergeData
 * overloads. It then updates, deletes or reinserts the row and calls updateTransLog for the log
 * entries involved. For Update entries, the back-out methods read the paired before-image entry
 * from tlogDtos at the next index and advance the shared transLogCounter, so both must be loaded
 * before these methods are called.
 */
using System;
using GenUtil.Util;
using GenDataLayer.Dao;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.Util
{
    public class TransLog
    {
        /// <summary>
        /// Instance logger used by the back-out methods for entry, exit and failure messages;
        /// insertTransLog does not log through it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(TransLog));
        //---------------------------------------------------------------------
        // Constants
        //---------------------------------------------------------------------
        static public string MICRO_PAYMENT_PROCESS = "PAY";
        static public string JUR_PROGRAM_IND = "FJUR";
        static public string INVOICE_PROGRAM_IND = "INV";
        static public string MICRO_TAX_INVOICE_PROCESS = "ITX";
        static public string MICRO_TAX_RETURN_PAYMENT_PROCESS = "TXPY";
        static public string MILEAGE = "MIL";
        static public string VEHICLE = "IVEH";
        static public string BLANK = " ";
        static public string SPECIAL_PERMIT = "SPMT"; 
        // Table action and row image of a log row, as the callers' short names for Action.Update
        // and ImageType.Before/After.
        public const string UPDATE = Action.Update;
        public const string BEFORE_ACTION = ImageType.Before;
        public const string AFTER_ACTION = ImageType.After;

        /// <summary>
        /// Action
        /// </summary>
        static public class Action
        {
            /// <summary>
            /// Single-character action codes. The comment back-outs compare the whole action string
            /// against these constants, while the escrow and fee back-outs compare only its first
            /// character against the literals 'I', 'U' and 'D'.
            /// </summary>
            public const string Insert = "I";
            public const string Update = "U";
            public const string Delete = "D";
        }

        /// <summary>
        /// ImageType
        /// </summary>
        static public class ImageType
        {
            /// <summary>
            /// Row image codes. Back-out of inserts and updates acts on After entries, and back-out
            /// of a fee delete acts on Before entries.
            /// </summary>
            public const string Before = "B";
            public const string After = "A";
        }
        //--------------------------------------------------------------------
        // Member Variables
        //--------------------------------------------------------------------
        protected ServiceTransDao stDao;
        protected SessionNbrDao snDao;
        protected TransLogDao transLogDao;
        protected CommentDao commentDao;
        protected CommentHistDao commentHistDao;
        protected CommentRelCparsDao commentRelCprasDao;
        private MvSrvcTransFeeDao srvcTransFeedao;
      

        /// <summary>
        /// The Update branches read this array at transLogCounter + 1. When no entry follows the
        /// current one, that read throws IndexOutOfRangeException, which each method's catch
        /// rewraps.
        /// </summary>
        protected TransLogDto[] tlogDtos; // To hold last 700 char TransLog History retrieveved from DB
        /// <summary>
        /// Shared by all back-out methods of one instance. Every Update back-out pre-increments it,
        /// moving it onto the before-image entry it has consumed, so one instance should walk one
        /// log list at a time.
        /// </summary>
        protected int transLogCounter;    // To navigate through tlogDtos[] Array
       

        //---------------------------------------------------------------------
        // Constructors
        //---------------------------------------------------------------------
        /** Default Constructor */
        public TransLog()
        {
            // Each DAO is obtained here once and reused by every call made on this instance.
            snDao = GenDaoFactory.getSessionNbrDao();
            stDao = GenDaoFactory.getServiceTransDao();
            transLogDao = GenDaoFactory.getTransLogDao();
            commentDao = GenDaoFactory.getCommentDao();
            commentHistDao = GenDaoFactory.getCommentHistDao();
            commentRelCprasDao = GenDaoFactory.getCommentRelCparsDao();
            srvcTransFeedao = GenDaoFactory.getMvSrvcTransFeeDao();
        }
        /// <summary>
        /// Static, so the spacing of log service timestamps applies across every TransLog instance
        /// in the process. It starts at the moment the static fields are initialized.
        /// </summary>
        private static DateTime lastLogServiceTs = DateTime.Now;
        /// <summary>
        /// Private and static; only the lock block in insertTransLog reads or writes
        /// lastLogServiceTs, and it always does so under this object.
        /// </summary>
        private static readonly object lastLogServiceTsLock = new object();
        //---------------------------------------------------------------------
        // Public methods
        //---------------------------------------------------------------------
        /// <summary>
        /// Method to insert data to Service Transaction Table
        /// </summary>
        /// <param name="SessionContext"> SessionContext</param>
        /// <param name="serviceTransactionId">serviceTransactionId</param>
        /// <param name="db2TableName"> db2TableName</param>
        /// <param name="tableActionInd">tableActionInd</param>
        /// <param name="rowImageTypeInd">rowImageTypeInd</param>
        /// <param name="programGroupInd">programGroupInd</param>
        /// <param name="rowImageText">rowImageText</param>
        /// <returns>long</returns>
        /// <exception cref="ApplicationException">Exception</exception>
        public long insertTransLog(
            SessionContext SessionContext,
            int serviceTransactionId,
            string db2TableName,
            string tableActionInd,
            string rowImageTypeInd,
            string programGroupInd,
            string rowImageText)
        {
            // The session and service transaction DTOs are filled and inserted only when the
            // context lacks a number or the caller passes a zero id.
            TransLogDto transLogDto = new TransLogDto();
            SessionNbrDto sessionNbrDto = new SessionNbrDto();
            ServiceTransDto serviceTransDto = new ServiceTransDto();
            // On success this ends up holding the uid of the inserted log row.
            long retVal = 0;

            try
            {

                // A null SessionContext or a null string argument raises a NullReferenceException
                // here or at the length checks below, and the catch rewraps it.
                String currentUser = SessionContext.getUserId();
                int sessionNbr = SessionContext.getSessionNbr();
                // Zero means the context has no session number yet. A new number is taken from
                // snDao and its row is inserted with user, office and workstation. The number is
                // then stored back into SessionContext, so later calls with the same context reuse
                // it instead of creating another.
                if (sessionNbr == 0)
                {
                    sessionNbr = snDao.getNewSessionNbr();
                    sessionNbrDto.setSessionNbr(sessionNbr);
                    sessionNbrDto.setLastUpdUserId(currentUser);
                    sessionNbrDto.setLastUpdTs(DateTime.Now);
                    sessionNbrDto.OfficeId = SessionContext.OfficeId;
                    sessionNbrDto.WorkStationId = SessionContext.WorkstationId;
                    snDao.insertSessionNbr(sessionNbrDto);
                    SessionContext.setSessionNbr(sessionNbr);

                }
                // The service transaction follows the same pattern. A zero id creates a new
                // transaction row tied to the session number and records the id in the context
                // through setTransectionId. A non-zero id is used as given, and no transaction row
                // is inserted.
                int serviceTransactionID = serviceTransactionId;
                if (serviceTransactionID == 0)
                {
                    serviceTransactionID = stDao.getNewServiceTransID();
                    serviceTransDto.setServiceTransId(serviceTransactionID);
                    serviceTransDto.setSessionNbr(sessionNbr);
                    serviceTransDto.setLastUpdUserId(currentUser);
                    serviceTransDto.setLastUpdTs(DateTime.Now);
                    serviceTransDto.OfficeId = SessionContext.OfficeId;
                    stDao.insertServiceTransId(serviceTransDto);
                    SessionContext.setTransectionId(serviceTransactionID);

                }
                transLogDto.setServiceTransID(serviceTransactionID);

                if (db2TableName.Length > 18 || db2TableName.Length == 0)
                {
                    retVal = 1;
                }
                transLogDto.setdb2TableName(db2TableName);

                if (tableActionInd.Length > 1 || tableActionInd.Length == 0)
                {
                    retVal = 2;
                }
                transLogDto.setTableActionInd(tableActionInd);

                if (rowImageTypeInd.Length > 1 || rowImageTypeInd.Length == 0)
                {
                    retVal = 3;
                }

                transLogDto.setRowImageTyeInd(rowImageTypeInd);

                if (programGroupInd == null || programGroupInd.Length > 1)
                {
                    retVal = 4;
                }
                transLogDto.setProgramGroupInd(programGroupInd);

                if (rowImageText.Length > 700 || rowImageText.Length == 0)
                {
                    retVal = 5;
                }
                transLogDto.setRowImageText(rowImageText);
                // The timestamp is picked, written and recorded under lastLogServiceTsLock, so two
                // threads cannot pick the same one.
                lock (lastLogServiceTsLock)
                {
                // Example: with lastLogServiceTs at 10:00:00.000 and now at 10:00:00.003, the loop
                // adds 4 ms once, giving 10:00:00.007, the first step past 10:00:00.004. If now is
                // already past that bound the loop does not run, and if the clock has gone
                // backward it steps forward until it passes. Each new timestamp is therefore
                // strictly more than 4 ms after the last recorded one.
                DateTime logServiceTs = DateTime.Now;
                while (logServiceTs <= lastLogServiceTs.AddMilliseconds(4))
                {
                    logServiceTs = logServiceTs.AddMilliseconds(4);
                }


                // The uid is taken inside the lock from a TransLogDao obtained from the factory on
                // this call, not from the transLogDao field. The same uid is what the method
                // returns.
                transLogDto.TransLogUid = GenDaoFactory.getTransLogDao().getTransLogUid();

                // Rows written here always carry a single space as the control record flag.
                transLogDto.setControlRecordF(" ");
                // The audit stamp uses the current time and user, separately from the spaced
                // service timestamp assigned below.
                transLogDto.setlastUpdTs(DateTime.Now);
                transLogDto.setlastUpdUser(currentUser);
                transLogDto.OfficeId = SessionContext.OfficeId;
                transLogDto.LogSrvcTs = logServiceTs;

                // lastLogServiceTs moves forward only after the insert returns. If the insert
                // throws, the next call is spaced from the last successful timestamp instead.
                transLogDao.insertTransLog(transLogDto);
                lastLogServiceTs = logServiceTs;
                }
                retVal = transLogDto.getTransLogUid();

            }
            catch (Exception ex)
            {
                // Every failure, including those from the DAO calls, is rethrown as a plain
                // Exception with the method name prefixed and the original kept as the inner
                // exception. The context keeps any session number or transaction id set earlier in
                // the call.
                throw new Exception("Exception in TransLog.insertTransLog() :" + ex.Message, ex);

            }
            return retVal;
        }






        /// <summary>
        /// MCS
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto"></param>
        /// <returns></returns>
        protected int backOutComment(
            SessionContext irpContext,
            TransLogDto transLogDto)
        {
            // currCommentDto stays an empty DTO when the logged comment number is zero, so the
            // merge then compares against empty values.
            CommentDto currCommentDto = new CommentDto();
            CommentDto beforeCommentDto = new CommentDto();
            int backOutLogger = 0;

            logger.debug("Entering TransLog.backOutComment()");
            try
            {
                // setObject parses the logged row image text into the DTO. Despite its name, this
                // holds the image of the entry being backed out, which for the handled cases is
                // the After image.
                beforeCommentDto.setObject(transLogDto.getRowImageText());

                int commentNbr = beforeCommentDto.CommentNbr;

                if (commentNbr != 0)
                {
                    currCommentDto = commentDao.getMcsCommentDto(commentNbr);
                }

                // An action outside the three constants, or an entry whose image type is not
                // After, passes through with nothing changed and a return of 0.
                switch (transLogDto.getTableActionInd())
                {
                    case Action.Insert:
                        // Back-out of an insert: the logged after image is merged with the current
                        // row, using an empty DTO as the before image. When no change is reported,
                        // the comment is deleted by its number and updateTransLog is called for
                        // this entry.
                        if (transLogDto.Row_Image_Type_Ind == ImageType.After)
                        {
                            CommentDto newDto = new CommentDto();
                            bool changeFound = mergeCommentDto(currCommentDto, beforeCommentDto, new CommentDto(), newDto);
                            if (!(changeFound))
                            {
                                commentDao.deleteMcsCommentDto(commentNbr);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;

                    case Action.Update:
                        if (transLogDto.Row_Image_Type_Ind == ImageType.After)
                        {
                            // The entry after the current one in tlogDtos is taken as this
                            // update's before image. The pre-increment moves the shared counter
                            // onto it, and a missing entry throws IndexOutOfRangeException, which
                            // the catch turns into a BusinessException.
                            TransLogDto beTransLogDto = tlogDtos[++transLogCounter];
                            CommentDto beforeLastCommentDto = new CommentDto();
                            beforeLastCommentDto.setObject(beTransLogDto.getRowImageText());
                            CommentDto newDto = new CommentDto();

                            // Each field becomes the before-image value where the current row
                            // still equals the after image, and keeps the current value where it
                            // differs.
                            bool changeFound = mergeCommentDto(currCommentDto,
                            beforeCommentDto,
                            beforeLastCommentDto,
                            newDto);
                            // The update stamp is then replaced with the current time and the user
                            // doing the back-out, whatever the merge chose.
                            newDto.LastUpdTs = DateTime.Now;
                            newDto.LastUpdUserid = irpContext.UserId;
                            if (!changeFound)
                            {

                                // The restored row is written, then updateTransLog is called for
                                // both the after-image entry and its paired before-image entry.
                                commentDao.updateMcsCommentDto(newDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), beTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;
                    case Action.Delete:

                        //assumed delete not exist
                        break;
                }

            }
            catch (Exception ex)
            {
                // The failure is logged with a dump of the context and the log entry built by
                // StringUtil.InvokeMethods, then rethrown as a BusinessException. The value 3
                // reaches only the finally log line.
                logger.fatal("Exception in TransLog.backOutComment()-Data["
                + StringUtil.InvokeMethods(irpContext) + ","
                + StringUtil.InvokeMethods(transLogDto) + "]" + ex.Message, ex);
                backOutLogger = 3;
                throw new GenUtil.BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of TransLog.backOutComment()" + backOutLogger);
            }
            return backOutLogger;
        }

        /// <summary>
        /// Builds newDto field by field with the mergeData overload matching each field's type,
        /// comparing the database row with the after image. When the before image is an empty DTO,
        /// as in insert back-out, every field whose current value equals the after image comes out
        /// as that empty DTO's value.
        /// </summary>
        private bool mergeCommentDto(
            CommentDto dbCommentDto,
            CommentDto transAfterCommentDto,
            CommentDto transBeforeCommentDto,
            CommentDto newDto
            )
        {
            bool changeFound = false;
            newDto.setCommentNbr(mergeData(dbCommentDto.CommentNbr, transAfterCommentDto.CommentNbr, transBeforeCommentDto.CommentNbr));
            newDto.setApplicationType(mergeData(dbCommentDto.ApplicationType, transAfterCommentDto.ApplicationType, transBeforeCommentDto.ApplicationType));
            newDto.setAcessLevel(mergeData(dbCommentDto.AcessLevel, transAfterCommentDto.AcessLevel, transBeforeCommentDto.AcessLevel));
            newDto.setDelAllowed(mergeData(dbCommentDto.DelAllowed, transAfterCommentDto.DelAllowed, transBeforeCommentDto.DelAllowed));
            newDto.setLogDel(mergeData(dbCommentDto.LogDel, transAfterCommentDto.LogDel, transBeforeCommentDto.LogDel));
            newDto.setCommentTxt(mergeData(dbCommentDto.CommentTxt, transAfterCommentDto.CommentTxt, transBeforeCommentDto.CommentTxt));
            newDto.setWorkstationId(mergeData(dbCommentDto.WorkstationId, transAfterCommentDto.WorkstationId, transBeforeCommentDto.WorkstationId));
            // LastUpdTs goes through the DateTime overload, which yields MinValue whenever the
            // current stamp is MinValue.
            newDto.setLastUpdTs(mergeData(dbCommentDto.LastUpdTs, transAfterCommentDto.LastUpdTs, transBeforeCommentDto.LastUpdTs));
            newDto.setLastUpdUserid(mergeData(dbCommentDto.LastUpdUserid, transAfterCommentDto.LastUpdUserid, transBeforeCommentDto.LastUpdUserid));
            newDto.OfficeId = mergeData(dbCommentDto.OfficeId, transAfterCommentDto.OfficeId, transBeforeCommentDto.OfficeId);
            return changeFound;
        }



        /// <summary>
        /// MCS
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto"></param>
        /// <returns></returns>
        protected int backOutmvCustCrEscrowDto(
            SessionContext irpContext,
            TransLogDto transLogDto)
        {
            // Unlike the comment back-out, the current escrow row is read unconditionally, even
            // when the logged escrow number is zero, and replaces this empty DTO with whatever the
            // DAO returns.
            MvCustCrEscrowDto currMvCustCrEscrowDto = new MvCustCrEscrowDto();
            MvCustCrEscrowDto beforeMvCustCrEscrowDto = new MvCustCrEscrowDto();
            int backOutLogger = 0;

            logger.debug("Entering TransLog.backOutmvCustCrEscrowDto()");
            try
            {
                beforeMvCustCrEscrowDto.setObject(transLogDto.getRowImageText());

                currMvCustCrEscrowDto = GenDaoFactory.getMvCustCrEscrowDao().getMvCustCrEscrowDto(beforeMvCustCrEscrowDto.EscrowNbr);


                // Switches on the first character of the action string. An empty string throws
                // IndexOutOfRangeException, which the catch rewraps, and a longer string matches
                // on its first letter alone.
                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            MvCustCrEscrowDto newDto = new MvCustCrEscrowDto();
                            bool changeFound = margeMvCustCrEscrowDto(currMvCustCrEscrowDto, beforeMvCustCrEscrowDto, new MvCustCrEscrowDto(), newDto);
                            if (!(changeFound))
                            {
                                // The row is deleted by the escrow number taken from the logged
                                // image, and updateTransLog is called for this entry.
                                GenDaoFactory.getMvCustCrEscrowDao().deleteMvCustCrEscrowDto(beforeMvCustCrEscrowDto.EscrowNbr);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                        }
                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The next tlogDtos entry is consumed as the paired before image,
                            // advancing the shared counter, as in the other Update back-outs.
                            TransLogDto beTransLogDto = tlogDtos[++transLogCounter];
                            MvCustCrEscrowDto beforeLastCommentDto = new MvCustCrEscrowDto();
                            beforeLastCommentDto.setObject(beTransLogDto.getRowImageText());
                            MvCustCrEscrowDto newDto = new MvCustCrEscrowDto();

                            bool changeFound = margeMvCustCrEscrowDto(currMvCustCrEscrowDto,
                            beforeMvCustCrEscrowDto,
                            beforeLastCommentDto,
                            newDto);
                            // The merged row's update stamp is set to now and to the user backing
                            // out before it is written.
                            newDto.LastUpdTs = DateTime.Now;
                            newDto.LastUpdUserid = irpContext.getUserId();
                            if (!changeFound)
                            {

                                GenDaoFactory.getMvCustCrEscrowDao().updateMvCustCrEscrowDto(newDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), beTransLogDto.getTransLogUid(), irpContext.getUserId());
                            }
                            else
                            {
                                // 2 reports that the merge found a change, so neither the escrow
                                // row nor either log entry is touched.
                                backOutLogger = 2;
                            }
                        }
                        break;
                    case 'D':
                        // A Delete entry is not backed out here; it throws, and the catch rethrows
                        // it with the method name prefixed.
                        throw new Exception("Not implemented.");
                }

            }
            catch (Exception ex)
            {
                // Unlike the comment back-outs, this logs only the message and rethrows a plain
                // Exception. With no finally block, the exit debug line is written only on
                // success.
                logger.fatal("Exception in TransLog.backOutmvCustCrEscrowDto():" + ex.Message, ex);
                backOutLogger = 3;
                throw new Exception("Exception in TransLog.backOutmvCustCrEscrowDto():" + ex.Message, ex);
            }
            logger.debug("Exiting TransLog.backOutmvCustCrEscrowDto()");
            return backOutLogger;
        }

        /// <summary>
        /// Applies the same three-way merge to every escrow column, each through the mergeData
        /// overload that matches its type.
        /// </summary>
        private bool margeMvCustCrEscrowDto(
            MvCustCrEscrowDto dbDto,
            MvCustCrEscrowDto transAfterDto,
            MvCustCrEscrowDto transBeforeDto,
            MvCustCrEscrowDto newDto
            )
        {
            bool changeFound = false;
            newDto.EscrowNbr = mergeData(dbDto.EscrowNbr, transAfterDto.EscrowNbr, transBeforeDto.EscrowNbr);
            newDto.SessionNbr = mergeData(dbDto.SessionNbr, transAfterDto.SessionNbr, transBeforeDto.SessionNbr);
            newDto.SrvcTransId = mergeData(dbDto.SrvcTransId, transAfterDto.SrvcTransId, transBeforeDto.SrvcTransId);
            newDto.FinTransId = mergeData(dbDto.FinTransId, transAfterDto.FinTransId, transBeforeDto.FinTransId);
            newDto.Can = mergeData(dbDto.Can, transAfterDto.Can, transBeforeDto.Can);
            newDto.AppType = mergeData(dbDto.AppType, transAfterDto.AppType, transBeforeDto.AppType);
            newDto.TransDt = mergeData(dbDto.TransDt, transAfterDto.TransDt, transBeforeDto.TransDt);
            newDto.CrDt = mergeData(dbDto.CrDt, transAfterDto.CrDt, transBeforeDto.CrDt);
            newDto.CrAmtCur = mergeData(dbDto.CrAmtCur, transAfterDto.CrAmtCur, transBeforeDto.CrAmtCur);
            newDto.CrAmtPrev = mergeData(dbDto.CrAmtPrev, transAfterDto.CrAmtPrev, transBeforeDto.CrAmtPrev);
            newDto.RefundInd = mergeData(dbDto.RefundInd, transAfterDto.RefundInd, transBeforeDto.RefundInd);
            newDto.EscrowStatInd = mergeData(dbDto.EscrowStatInd, transAfterDto.EscrowStatInd, transBeforeDto.EscrowStatInd);
            newDto.EscrowPayType = mergeData(dbDto.EscrowPayType, transAfterDto.EscrowPayType, transBeforeDto.EscrowPayType);
            newDto.PayRefId = mergeData(dbDto.PayRefId, transAfterDto.PayRefId, transBeforeDto.PayRefId);
            newDto.PrePayInd = mergeData(dbDto.PrePayInd, transAfterDto.PrePayInd, transBeforeDto.PrePayInd);
            newDto.PrePaySessionId = mergeData(dbDto.PrePaySessionId, transAfterDto.PrePaySessionId, transBeforeDto.PrePaySessionId);
            newDto.WorkstationId = mergeData(dbDto.WorkstationId, transAfterDto.WorkstationId, transBeforeDto.WorkstationId);
            newDto.CreateTs = mergeData(dbDto.CreateTs, transAfterDto.CreateTs, transBeforeDto.CreateTs);
            newDto.CreateUserid = mergeData(dbDto.CreateUserid, transAfterDto.CreateUserid, transBeforeDto.CreateUserid);
            newDto.LastUpdTs = mergeData(dbDto.LastUpdTs, transAfterDto.LastUpdTs, transBeforeDto.LastUpdTs);
            newDto.LastUpdUserid = mergeData(dbDto.LastUpdUserid, transAfterDto.LastUpdUserid, transBeforeDto.LastUpdUserid);
            newDto.OfficeId = mergeData(dbDto.OfficeId, transAfterDto.OfficeId, transBeforeDto.OfficeId);
            newDto.EscrowReason = mergeData(dbDto.EscrowReason, transAfterDto.EscrowReason, transBeforeDto.EscrowReason);
            return changeFound;
        }
        /// <summary>
        /// MCS
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto"></param>
        /// <returns></returns>
        protected int backOutCommentHist(
            SessionContext irpContext,
            TransLogDto transLogDto)
        {
            // The history row is keyed by comment number, history timestamp and uid, all read from
            // the logged image. The current row is fetched only when the number is non-zero and
            // the timestamp is not MinValue.
            CommentHistDto currCommentHistDto = new CommentHistDto();
            CommentHistDto beforeCommentHistDto = new CommentHistDto();
            int backOutLogger = 0;

            logger.debug("Entering backOutComment.backOutCommentHist()");
            try
            {
                beforeCommentHistDto.setObject(transLogDto.getRowImageText());

                int commentNbr = beforeCommentHistDto.CommentNbr;
                DateTime histTs = beforeCommentHistDto.HistTs;
                int uid = beforeCommentHistDto.Uid;

                if (commentNbr != 0 && histTs != DateTime.MinValue)
                {
                    currCommentHistDto = commentHistDao.getMcsCommentHistDto(commentNbr, histTs, uid);
                }

                // Table_Action_Ind and Row_Image_Type_Ind are compared as whole strings with the
                // Action and ImageType constants; any other value leaves the row alone and returns
                // 0.
                switch (transLogDto.Table_Action_Ind)
                {
                    case Action.Insert:
                        if (transLogDto.Row_Image_Type_Ind == ImageType.After)
                        {
                            CommentHistDto newDto = new CommentHistDto();
                            bool changeFound = margeCommentHistDto(currCommentHistDto, beforeCommentHistDto, new CommentHistDto(), newDto);
                            if (!(changeFound))
                            {
                                // The history row is deleted by all three key parts from the
                                // logged image, then updateTransLog is called for this entry.
                                commentHistDao.deleteMcsCommentHistDto(commentNbr, histTs, uid);
                                transLogDao.updateTransLog(transLogDto.Service_Trans_ID, transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;

                    case Action.Update:
                        if (transLogDto.Row_Image_Type_Ind == ImageType.After)
                        {
                            // The following tlogDtos entry serves as the paired before image; the
                            // pre-increment advances the shared counter onto it.
                            TransLogDto beTransLogDto = tlogDtos[++transLogCounter];
                            CommentHistDto beforeLastCommentHistDto = new CommentHistDto();
                            beforeLastCommentHistDto.setObject(beTransLogDto.getRowImageText());

                            CommentHistDto newDto = new CommentHistDto();

                            bool changeFound = margeCommentHistDto(
                            currCommentHistDto,
                            beforeCommentHistDto,
                            beforeLastCommentHistDto,
                            newDto);
                            newDto.setLastUpdTs(DateTime.Now);
                            newDto.setLastUpdUserid(irpContext.getUserId());
                            if (!changeFound)
                            {

                                // The merged history row is written, then updateTransLog is called
                                // for both entries of the pair.
                                commentHistDao.updateMcsCommentHistDto(newDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), beTransLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    case Action.Delete:

                        //assumed delete not exist
                        break;
                }

            }
            catch (Exception ex)
            {
                // The failure is logged with a dump of both arguments and rethrown as a
                // BusinessException; the finally block logs the code 3.
                logger.fatal("Exception in " + "PermitTransLogDto.backOutCommentHist()-Data["
                + StringUtil.InvokeMethods(irpContext) + ","
                + StringUtil.InvokeMethods(transLogDto) + "]" + ex.Message, ex);
                backOutLogger = 3;
                throw new GenUtil.BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of " + "PermitTransLogDto.backOutCommentHist()" + backOutLogger);
            }
            return backOutLogger;
        }

        /// <summary>
        /// Merges the comment history columns, including the key parts HistTs and Uid.
        /// </summary>
        private bool margeCommentHistDto(
            CommentHistDto dbCommentDto,
            CommentHistDto transAfterCommentDto,
            CommentHistDto transBeforeCommentDto,
            CommentHistDto newDto
            )
        {
            // Key parts go through the same rule as other columns, so a key that differs in the
            // database from the logged after image keeps its current value.
            bool changeFound = false;
            newDto.setCommentNbr(mergeData(dbCommentDto.getCommentNbr(), transAfterCommentDto.getCommentNbr(), transBeforeCommentDto.getCommentNbr()));
            newDto.setCommentTxt(mergeData(dbCommentDto.getCommentTxt(), transAfterCommentDto.getCommentTxt(), transBeforeCommentDto.getCommentTxt()));
            newDto.setApplicationType(mergeData(dbCommentDto.getApplicationType(), transAfterCommentDto.getApplicationType(), transBeforeCommentDto.getApplicationType()));
            newDto.setDelAllowed(mergeData(dbCommentDto.getDelAllowed(), transAfterCommentDto.getDelAllowed(), transBeforeCommentDto.getDelAllowed()));
            newDto.setLastUpdTs(mergeData(dbCommentDto.getLastUpdTs(), transAfterCommentDto.getLastUpdTs(), transBeforeCommentDto.getLastUpdTs()));
            newDto.setLastUpdUserid(mergeData(dbCommentDto.getLastUpdUserid(), transAfterCommentDto.getLastUpdUserid(), transBeforeCommentDto.getLastUpdUserid()));
            newDto.setWorkstationId(mergeData(dbCommentDto.getWorkstationId(), transAfterCommentDto.getWorkstationId(), transBeforeCommentDto.getWorkstationId()));

            newDto.setLogDel(mergeData(dbCommentDto.getLogDel(), transAfterCommentDto.getLogDel(), transBeforeCommentDto.getLogDel()));
            newDto.HistTs = mergeData(dbCommentDto.HistTs, transAfterCommentDto.HistTs, transBeforeCommentDto.HistTs);
            newDto.Uid = mergeData(dbCommentDto.Uid, transAfterCommentDto.Uid, transBeforeCommentDto.Uid);
            return changeFound;
        }

        /// <summary>
        /// MCS
        /// </summary>
        /// <param name="irpContext"></param>
        /// <param name="transLogDto"></param>
        /// <returns></returns>
        protected int backOutCommentRelCprasDto(
            SessionContext irpContext,
            TransLogDto transLogDto)
        {
            // Same flow as the comment back-out, applied to the comment relation row, which is
            // read and deleted by comment number alone.
            CommentRelCparsDto currCommentDto = new CommentRelCparsDto();
            CommentRelCparsDto beforeCommentDto = new CommentRelCparsDto();
            int backOutLogger = 0;

            logger.debug("Entering PermitTransLogDto.backOutCommentRelCprasDto()");

            try
            {
                beforeCommentDto.setObject(transLogDto.getRowImageText());

                int commentNbr = beforeCommentDto.CommentNbr;

                if (commentNbr != 0)
                {
                    currCommentDto = commentRelCprasDao.getMcsCommentRelCparsDto(commentNbr);
                }

                // Only Insert and Update entries with an After image change anything; Delete
                // entries and other values return 0.
                switch (transLogDto.Table_Action_Ind)
                {
                    case Action.Insert:
                        if (transLogDto.Row_Image_Type_Ind == ImageType.After)
                        {
                            CommentRelCparsDto newDto = new CommentRelCparsDto();
                            bool changeFound = margeCommentRelCprasDto(currCommentDto, beforeCommentDto, new CommentRelCparsDto(), newDto);
                            if (!(changeFound))
                            {
                                commentRelCprasDao.deleteMcsCommentRelCparsDto(commentNbr);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;

                    case Action.Update:
                        if (transLogDto.Row_Image_Type_Ind == ImageType.After)
                        {
                            // The next tlogDtos entry is consumed as the before image of this
                            // update, advancing the shared counter.
                            TransLogDto beTransLogDto = tlogDtos[++transLogCounter];
                            CommentRelCparsDto beforeLastCommentDto = new CommentRelCparsDto();
                            beforeLastCommentDto.setObject(beTransLogDto.getRowImageText());
                            CommentRelCparsDto newDto = new CommentRelCparsDto();

                            bool changeFound = margeCommentRelCprasDto(currCommentDto,
                            beforeCommentDto,
                            beforeLastCommentDto,
                            newDto);
                            newDto.setLastUpdTs(DateTime.Now);
                            newDto.setLastUpdUserid(irpContext.getUserId());
                            if (!changeFound)
                            {
                                // The merged relation row is written, then updateTransLog is
                                // called for the after-image and before-image entries.
                                commentRelCprasDao.updateMcsCommentRelCparsDto(newDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), beTransLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    case Action.Delete:
                        //assumed delete not exist
                        break;
                }

            }
            catch (Exception ex)
            {
                // The failure is logged with a dump of the context and entry, then rethrown as a
                // BusinessException.
                logger.fatal("Exception in PermitTransLogDto.backOutCommentRelCprasDto()-Data["
                + StringUtil.InvokeMethods(irpContext) + ","
                + StringUtil.InvokeMethods(transLogDto) + "]" + ex.Message, ex);
                backOutLogger = 3;
                throw new GenUtil.BusinessException(ex.Message, ex);
            }
            finally
            {
                logger.debug("Ending of PermitTransLogDto.backOutCommentRelCprasDto()" + backOutLogger);
            }
            return backOutLogger;
        }

        /// <summary>
        /// Merges every relation column, including the permit and vehicle identifiers, through the
        /// typed mergeData overloads.
        /// </summary>
        private bool margeCommentRelCprasDto(
            CommentRelCparsDto dbCommentDto,
            CommentRelCparsDto transAfterCommentDto,
            CommentRelCparsDto transBeforeCommentDto,
            CommentRelCparsDto newDto
            )
        {
            bool changeFound = false;
            newDto.setCommentNbr(mergeData(dbCommentDto.getCommentNbr(), transAfterCommentDto.getCommentNbr(), transBeforeCommentDto.getCommentNbr()));
            newDto.setAccountNbr(mergeData(dbCommentDto.getAccountNbr(), transAfterCommentDto.getAccountNbr(), transBeforeCommentDto.getAccountNbr()));
            newDto.setApplicationType(mergeData(dbCommentDto.getApplicationType(), transAfterCommentDto.getApplicationType(), transBeforeCommentDto.getApplicationType()));
            newDto.setCommentType(mergeData(dbCommentDto.getCommentType(), transAfterCommentDto.getCommentType(), transBeforeCommentDto.getCommentType()));
            newDto.setLastUpdTs(mergeData(dbCommentDto.getLastUpdTs(), transAfterCommentDto.getLastUpdTs(), transBeforeCommentDto.getLastUpdTs()));
            newDto.setLastUpdUserid(mergeData(dbCommentDto.getLastUpdUserid(), transAfterCommentDto.getLastUpdUserid(), transBeforeCommentDto.getLastUpdUserid()));
            newDto.setCommentExpDt(mergeData(dbCommentDto.getCommentExpDt(), transAfterCommentDto.getCommentExpDt(), transBeforeCommentDto.getCommentExpDt()));
            newDto.setPermitCcyy(mergeData(dbCommentDto.getPermitCcyy(), transAfterCommentDto.getPermitCcyy(), transBeforeCommentDto.getPermitCcyy()));
            newDto.setPermitCd(mergeData(dbCommentDto.getPermitCd(), transAfterCommentDto.getPermitCd(), transBeforeCommentDto.getPermitCd()));
            newDto.setPermitNbr(mergeData(dbCommentDto.getPermitNbr(), transAfterCommentDto.getPermitNbr(), transBeforeCommentDto.getPermitNbr()));
            newDto.setSeqNbr(mergeData(dbCommentDto.getSeqNbr(), transAfterCommentDto.getSeqNbr(), transBeforeCommentDto.getSeqNbr()));
            newDto.setSupNbr(mergeData(dbCommentDto.getSupNbr(), transAfterCommentDto.getSupNbr(), transBeforeCommentDto.getSupNbr()));
            newDto.setVehId(mergeData(dbCommentDto.getVehId(), transAfterCommentDto.getVehId(), transBeforeCommentDto.getVehId()));
            return changeFound;
        }
        /// <summary>
        /// This three-way rule is shared by every merge. If the current database value differs from
        /// the logged after image, the row changed after the logged change, so the current value is
        /// kept; otherwise the before-image value is restored. Example: current 7, after 7, before
        /// 3 gives 3; current 9, after 7, before 3 gives 9.
        /// </summary>
        private int mergeData(int currStr, int tranStrAf, int transStrBe)
        {
            if (currStr != tranStrAf) return currStr;
            else return transStrBe;
        }
        private decimal mergeData(decimal currStr, decimal tranStrAf, decimal transStrBe)
        {
            // Amounts are compared after Math.Round to two places, which uses banker's rounding by
            // default. Example: current 12.345 and after 12.34 both round to 12.34, so the before
            // value is returned; the returned value itself is never rounded.
            if (Math.Round(currStr, 2) != Math.Round(tranStrAf, 2)) return currStr;
            else return transStrBe;
        }
        private string mergeData(string currStr, string tranStrAf, string transStrBe)
        {
            // Strings count as unchanged whenever StringUtil.isEqual says so, so its handling of
            // null and padding decides whether the before value is restored.
            if (!StringUtil.isEqual(currStr, tranStrAf)) return currStr;
            else return transStrBe;
        }
        private int? mergeData(int? currStr, int? tranStrAf, int? transStrBe)
        {
            // Nullable ints use lifted equality: two nulls count as equal, and null differs from
            // any number. Example: current null with after 5 keeps null.
            if (currStr != tranStrAf) return currStr;
            else return transStrBe;
        }
        private DateTime mergeData(DateTime currStr, DateTime tranStrAf, DateTime transStrBe)
        {
            // A MinValue current stamp returns MinValue whatever the other two values are.
            // Otherwise the stamps are compared with Equals under the usual
            // keep-current-or-restore rule.
            if (currStr == DateTime.MinValue && tranStrAf != DateTime.MinValue)
            {
                return currStr;
            }

            else if (currStr == DateTime.MinValue && tranStrAf == DateTime.MinValue)
            {
                return DateTime.MinValue;
            }

            else if (!currStr.Equals(tranStrAf)) return currStr;

            else return transStrBe;
        }

        /// <summary>
        /// Public back-out for service transaction fee rows, keyed by fee name and service
        /// transaction id from the logged image. It returns 0 when done or when nothing matched,
        /// and 1 when an insert was left in place because the merge reported a change. It also
        /// handles Delete entries, by reinserting their Before image.
        /// </summary>
        public int backOutMvSrvcTransFee(
            SessionContext irpContext,
            TransLogDto transLogDto)
        {
            MvSrvcTransFeeDto currMvSrvcTransFeeDto = new MvSrvcTransFeeDto();
            MvSrvcTransFeeDto beforeMvSrvcTransFeeDto = new MvSrvcTransFeeDto();
            int backOutLogger = 0;
            logger.debug("Entering TransLog.backOutMvSrvcTransFee()");

            try
            {

                // The logged row image is parsed into the DTO that supplies the lookup keys and,
                // for Delete entries, the row to reinsert.
                beforeMvSrvcTransFeeDto.setObject(transLogDto.getRowImageText());


                // The current row is looked up by the two key fields of the logged image. Whatever
                // the DAO returns when no row exists matters, because mergeMvSrvcTransFee fills
                // nothing when this is null.
                currMvSrvcTransFeeDto = srvcTransFeedao.getMvSrvcTransFeeDto(
                                          beforeMvSrvcTransFeeDto.SrvcTransFeeNm
                                          , beforeMvSrvcTransFeeDto.SrvcTransId);

                // As in the escrow back-out, only the first character of the action and image
                // strings is tested, and an empty string throws inside the try.
                switch (transLogDto.getTableActionInd()[0])
                {
                    case 'I':

                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {

                            bool continueDelete = false;
                            MvSrvcTransFeeDto newDto = new MvSrvcTransFeeDto();
                            bool changeFound = mergeMvSrvcTransFee(
                                currMvSrvcTransFeeDto,
                                beforeMvSrvcTransFeeDto,
                                new MvSrvcTransFeeDto(),
                                newDto);
                            if (!(changeFound))
                            {
                                // The delete uses the keys of the current database row, then
                                // updateTransLog is called for this entry.
                                srvcTransFeedao.deleteMvSrvcTransFeeDto(
                                    currMvSrvcTransFeeDto.SrvcTransFeeNm,
                                    currMvSrvcTransFeeDto.SrvcTransId);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                continueDelete = true;
                            }
                            if (!continueDelete)
                            {
                                // 1 tells the caller that the inserted fee row was kept because
                                // the merge reported a change.
                                backOutLogger = 1;
                            }
                        }

                        break;

                    case 'U':
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            // The following tlogDtos entry is consumed as this update's before
                            // image, moving the shared counter onto it.
                            TransLogDto beTransLogDto = tlogDtos[++transLogCounter];
                            MvSrvcTransFeeDto beforeLastMvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                            beforeLastMvSrvcTransFeeDto.setObject(beTransLogDto.getRowImageText());
                            MvSrvcTransFeeDto newDto = new MvSrvcTransFeeDto();

                            bool changeFound = mergeMvSrvcTransFee(currMvSrvcTransFeeDto,
                                                  beforeMvSrvcTransFeeDto,
                                                  beforeLastMvSrvcTransFeeDto,
                                                  newDto);
                            // The merged row gets the current time and the backing-out user before
                            // being written.
                            newDto.LastUpdTs = DateTime.Now;
                            newDto.LastUpdUserid = irpContext.getUserId();
                            if (!changeFound)
                            {
                                // The restored fee row is written, then updateTransLog is called
                                // for both entries of the pair.
                                srvcTransFeedao.updateMvSrvcTransFeeDto(newDto);
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                transLogDao.updateTransLog(transLogDto.getServiceTransID(), beTransLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;
                    case 'D':
                        // Delete back-out: the logged Before image is inserted again exactly as
                        // parsed, without merging against the current row, and updateTransLog is
                        // called for the entry.
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {

                            srvcTransFeedao.insertMvSrvcTransFeeDto(beforeMvSrvcTransFeeDto);
                            transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace from ToString, is logged
                // before a plain Exception with the method name prefixed is rethrown.
                logger.fatal("Error While Back Out Sales Tax Details Back Out TransLog.backOutMvSrvcTransFee():" + ex.ToString());
                backOutLogger = 4;
                throw new Exception("Exception in TransLog.backOutMvSrvcTransFee() :" + ex.Message, ex);
            }
            logger.debug("Exiting TransLog.backOutMvSrvcTransFee()");
            return backOutLogger;
        }

        /// <summary>
        /// Public merge that fills newMvSrvcTransFee only when both the database DTO and the
        /// after-image DTO are non-null; otherwise newMvSrvcTransFee keeps its initial values. With
        /// those two set, a null before image throws NullReferenceException at the first field.
        /// </summary>
        public bool mergeMvSrvcTransFee(
            MvSrvcTransFeeDto dbMvSrvcTransFee,
            MvSrvcTransFeeDto transAfterMvSrvcTransFee,
            MvSrvcTransFeeDto transBeforeMvSrvcTransFee,
            MvSrvcTransFeeDto newMvSrvcTransFee)
        {
            bool isChanged = false;
            if (dbMvSrvcTransFee != null && transAfterMvSrvcTransFee != null)
            {
                newMvSrvcTransFee.CreateTs = mergeData(dbMvSrvcTransFee.CreateTs, transAfterMvSrvcTransFee.CreateTs, transBeforeMvSrvcTransFee.CreateTs);
                newMvSrvcTransFee.CreateUserid = mergeData(dbMvSrvcTransFee.CreateUserid, transAfterMvSrvcTransFee.CreateUserid, transBeforeMvSrvcTransFee.CreateUserid);
                newMvSrvcTransFee.LastUpdTs = mergeData(dbMvSrvcTransFee.LastUpdTs, transAfterMvSrvcTransFee.LastUpdTs, transBeforeMvSrvcTransFee.LastUpdTs);
                newMvSrvcTransFee.LastUpdUserid = mergeData(dbMvSrvcTransFee.LastUpdUserid, transAfterMvSrvcTransFee.LastUpdUserid, transBeforeMvSrvcTransFee.LastUpdUserid);
                newMvSrvcTransFee.OfficeId = mergeData(dbMvSrvcTransFee.OfficeId, transAfterMvSrvcTransFee.OfficeId, transBeforeMvSrvcTransFee.OfficeId);
                newMvSrvcTransFee.OrAmt = mergeData(dbMvSrvcTransFee.OrAmt, transAfterMvSrvcTransFee.OrAmt, transBeforeMvSrvcTransFee.OrAmt);
                newMvSrvcTransFee.OrAuth = mergeData(dbMvSrvcTransFee.OrAuth, transAfterMvSrvcTransFee.OrAuth, transBeforeMvSrvcTransFee.OrAuth);
                newMvSrvcTransFee.OverF = mergeData(dbMvSrvcTransFee.OverF, transAfterMvSrvcTransFee.OverF, transBeforeMvSrvcTransFee.OverF);
                newMvSrvcTransFee.SrvcFeeAmt = mergeData(dbMvSrvcTransFee.SrvcFeeAmt, transAfterMvSrvcTransFee.SrvcFeeAmt, transBeforeMvSrvcTransFee.SrvcFeeAmt);
                newMvSrvcTransFee.SrvcTransDt = mergeData(dbMvSrvcTransFee.SrvcTransDt, transAfterMvSrvcTransFee.SrvcTransDt, transBeforeMvSrvcTransFee.SrvcTransDt);
                newMvSrvcTransFee.SrvcTransFeeNm = mergeData(dbMvSrvcTransFee.SrvcTransFeeNm, transAfterMvSrvcTransFee.SrvcTransFeeNm, transBeforeMvSrvcTransFee.SrvcTransFeeNm);
                newMvSrvcTransFee.SrvcTransFeeType = mergeData(dbMvSrvcTransFee.SrvcTransFeeType, transAfterMvSrvcTransFee.SrvcTransFeeType, transBeforeMvSrvcTransFee.SrvcTransFeeType);
                newMvSrvcTransFee.SrvcTransGlCd = mergeData(dbMvSrvcTransFee.SrvcTransGlCd, transAfterMvSrvcTransFee.SrvcTransGlCd, transBeforeMvSrvcTransFee.SrvcTransGlCd);
                newMvSrvcTransFee.SrvcTransId = mergeData(dbMvSrvcTransFee.SrvcTransId, transAfterMvSrvcTransFee.SrvcTransId, transBeforeMvSrvcTransFee.SrvcTransId);
                newMvSrvcTransFee.WorkstationId = mergeData(dbMvSrvcTransFee.WorkstationId, transAfterMvSrvcTransFee.WorkstationId, transBeforeMvSrvcTransFee.WorkstationId);

            }
            return isChanged;
        }

    }
}
