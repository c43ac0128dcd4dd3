/*
 * Reads and writes rows of coo.MCS_WORK_QUEUE that are linked to ODOW permit supplements, and runs
 * the searches built on them. The single-row methods insert, update, fetch or delete by queue id,
 * and share the column list that setStatement, updateWorkQueue and rsToDto map field by field.
 * GetMaxQueueId returns a number from a stored procedure and getNewWorkQueueCycle returns the next
 * cycle number. getDsForWorkQueue and getWorkQueueDtosCountForInquiry build their SQL from
 * optional filters and the caller's visibility flags. The two hold queries return queues in status
 * 'HL' whose hold window has reached a given date. Each database method opens its own connection,
 * closes it in finally, and logs any failure before rethrowing it wrapped; only the constant SQL
 * text and the static logger are shared between calls.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitGenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using _Util = GenUtil.Util.OO.ODOWSettings;
namespace PermitDataLayer.Dao.sql
{
    
    
    /// <summary>
    /// Implements ODWorkQueueDao with the connection, command and parameter helpers inherited from
    /// BasicDaoSql. An instance holds only the stored procedure name, so no data from one call
    /// carries into the next.
    /// </summary>
    public class ODWorkQueueDaoSql : BasicDaoSql, ODWorkQueueDao
    {
        /// <summary>
        /// Shared by all instances. The data methods log entry and exit at debug level, and log
        /// failures at fatal level before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODWorkQueueDaoSql));

        private const string SQL_getHoldedQueueIdForApproval = @"SELECT QUEUE_ID FROM (
select COUNT(r.QUEUE_ID)AS REASONS_COUNT ,r.QUEUE_ID from (SELECT d.QUEUE_ID
  FROM coo.MCS_PERMIT_ODOW_SUP as a
  inner join  coo.MCS_PERMIT_ODOW as b
  on  a.PERMIT_CD=b.PERMIT_CD and a.PERMIT_CCYY =b.PERMIT_CCYY
  and a.PERMIT_MM =b.PERMIT_MM and a.ACCOUNT_NBR = b.ACCOUNT_NBR
  and a.SEQ_NBR =b.SEQ_NBR 
  and a.SUP_NBR = (select MAX(SUP_NBR) from coo.MCS_PERMIT_ODOW_SUP c where c.PERMIT_CD=a.PERMIT_CD and c.PERMIT_CCYY =a.PERMIT_CCYY
  and c.PERMIT_MM =a.PERMIT_MM and c.ACCOUNT_NBR = a.ACCOUNT_NBR
  and c.SEQ_NBR =a.SEQ_NBR)
  inner join coo.MCS_WORK_QUEUE d on a.QUEUE_ID = d.QUEUE_ID
  and d.STATUS ='HL' 
  where  d.QUEUE_HOLD_DAYS >0
  -- and d.QUEUE_ID not in(149)
  and DATEADD(day,(d.QUEUE_HOLD_DAYS-1)*-1,b.PERMIT_EFF_DT) <= @date
  ) as result
  inner join coo.MCS_WORK_QUEUE_REASONS r
  on result.QUEUE_ID =r.QUEUE_ID
  and r.REASON_VALUE='Y'
  group by r.QUEUE_ID
  )AS A 
  WHERE REASONS_COUNT =1";

        /// <summary>
        /// Uses the same latest-supplement join and hold-window test as
        /// SQL_getHoldedQueueIdForApproval but has no reason count, so any held queue inside its
        /// window qualifies. getHoldedQueueIdForSubmit reads only QUEUE_ID; the status, effective
        /// date and computed date columns are returned but not used. The text ends on the date
        /// test, so that method can append an extra "and d.QUEUE_ID not in(...)" condition
        /// directly.
        /// </summary>
        private const string SQL_getHoldedQueueIdForSubmit = @"SELECT d.QUEUE_ID, b.PERMIT_APP_STATUS,d.STATUS,b.PERMIT_EFF_DT,DATEADD(day,d.QUEUE_HOLD_DAYS,GETDATE())
  FROM coo.MCS_PERMIT_ODOW_SUP as a
  inner join  coo.MCS_PERMIT_ODOW as b
  on  a.PERMIT_CD=b.PERMIT_CD and a.PERMIT_CCYY =b.PERMIT_CCYY
  and a.PERMIT_MM =b.PERMIT_MM and a.ACCOUNT_NBR = b.ACCOUNT_NBR
  and a.SEQ_NBR =b.SEQ_NBR 
  and a.SUP_NBR = (select MAX(SUP_NBR) from coo.MCS_PERMIT_ODOW_SUP c where c.PERMIT_CD=a.PERMIT_CD and c.PERMIT_CCYY =a.PERMIT_CCYY
  and c.PERMIT_MM =a.PERMIT_MM and c.ACCOUNT_NBR = a.ACCOUNT_NBR
  and c.SEQ_NBR =a.SEQ_NBR)
  inner join coo.MCS_WORK_QUEUE d on a.QUEUE_ID = d.QUEUE_ID
  and d.STATUS ='HL' 
  where  d.QUEUE_HOLD_DAYS >0
 and DATEADD(day,(d.QUEUE_HOLD_DAYS-1)*-1,b.PERMIT_EFF_DT) <= @date";

        /// <summary>
        /// Inserts one queue row with all 27 columns. Each @ placeholder is filled by the parameter
        /// of the same name in setStatement, so adding a column means changing both places.
        /// </summary>
        private static string SQL_INSERT_WORK_QUEUE = @" INSERT INTO coo.MCS_WORK_QUEUE 
             (QUEUE_ID,ACCOUNT_NBR,QUEUE_TYPE,STATUS,ALT_INDEX_TYPE,ALTERNATIVE_INDEX,QUEUE_AGENT,
              QUEUE_PRIORITY,DUE_DATE,DUE_TIME,QUEUE_RECEIPT_ACK,WORKSTATION_ID,CREATE_USERID,CREATE_TS,
             LAST_UPD_TS,LAST_UPD_USERID,QUEUE_CYCLE,OFFICE_ID,APPLICATION_NBR,PERMIT_NBR,VCE_FILE_NBR,SRVC_LOC_ID,
             FINAL_DISPOSITION_TS,FR_INTERNAL_USER_F,QUEUE_HOLD_DAYS, MCS_PRMT_JSON_UID, IS_MODIFIED) 
             VALUES (@QUEUE_ID,@ACCOUNT_NBR,@QUEUE_TYPE,@STATUS,@ALT_INDEX_TYPE,@ALTERNATIVE_INDEX,@QUEUE_AGENT,
             @QUEUE_PRIORITY, @DUE_DATE,@DUE_TIME, @QUEUE_RECEIPT_ACK, @WORKSTATION_ID,
             @CREATE_USERID,@CREATE_TS,@LAST_UPD_TS,@LAST_UPD_USERID,@QUEUE_CYCLE,@OFFICE_ID,@APPLICATION_NBR,@PERMIT_NBR,@VCE_FILE_NBR,
             @SRVC_LOC_ID,@FINAL_DISPOSITION_TS,@FR_INTERNAL_USER_F,@QUEUE_HOLD_DAYS, @MCS_PRMT_JSON_UID, @IS_MODIFIED)";

        /// <summary>
        /// Rewrites every column except CREATE_USERID and CREATE_TS, which are left out of the SET
        /// list so the creation values stay as inserted. The row is found by both ACCOUNT_NBR and
        /// QUEUE_ID, and updateWorkQueue supplies the 25 matching parameters.
        /// </summary>
        private static string SQL_UPDATE_WORK_QUEUE = @"UPDATE coo.MCS_WORK_QUEUE
                                                        SET 
                                                        QUEUE_TYPE=@QUEUE_TYPE,
                                                        STATUS=@STATUS,
                                                        ALT_INDEX_TYPE=@ALT_INDEX_TYPE,
                                                        ALTERNATIVE_INDEX=@ALTERNATIVE_INDEX,
                                                        QUEUE_AGENT	=@QUEUE_AGENT,
                                                        QUEUE_PRIORITY=@QUEUE_PRIORITY,
                                                        DUE_DATE=@DUE_DATE,
                                                        DUE_TIME=@DUE_TIME,
                                                        QUEUE_RECEIPT_ACK=@QUEUE_RECEIPT_ACK,
                                                        WORKSTATION_ID=@WORKSTATION_ID,
                                                        --CREATE_USERID=@CREATE_USERID,                          
                                                        --CREATE_TS=@CREATE_TS,
                                                        LAST_UPD_TS=@LAST_UPD_TS,
                                                        LAST_UPD_USERID=@LAST_UPD_USERID ,  
                                                        QUEUE_CYCLE = @QUEUE_CYCLE,
                                                        OFFICE_ID = @OFFICE_ID,
                                                        APPLICATION_NBR = @APPLICATION_NBR,
                                                        PERMIT_NBR = @PERMIT_NBR,
                                                        VCE_FILE_NBR = @VCE_FILE_NBR,
                                                        SRVC_LOC_ID = @SRVC_LOC_ID,
                                                        FINAL_DISPOSITION_TS = @FINAL_DISPOSITION_TS,
                                                        FR_INTERNAL_USER_F = @FR_INTERNAL_USER_F,
                                                        QUEUE_HOLD_DAYS = @QUEUE_HOLD_DAYS,
                                                        MCS_PRMT_JSON_UID = @MCS_PRMT_JSON_UID, 
                                                        IS_MODIFIED = @IS_MODIFIED
                                                        WHERE
                                                        ACCOUNT_NBR=@ACCOUNT_NBR AND
                                                        QUEUE_ID=@QUEUE_ID";

        /// <summary>
        /// Holds the name of a stored procedure, not SQL text. GetMaxQueueId runs it with
        /// CommandType.StoredProcedure and reads its "seq" column.
        /// </summary>
        private string SQL_GET_MAX_QUEUE_ID = "coo.PERMIT_MAX_QUEUE_ID_SEQ_NBR";

        /// <summary>
        /// Returns every column so rsToDto can read each field by name. If several rows share the
        /// QUEUE_ID, getWorkQueueDto keeps the last one read.
        /// </summary>
        private static string SQL_GET_WORK_QUEUE_DTO = @"SELECT * FROM coo.MCS_WORK_QUEUE WHERE
        QUEUE_ID=@QUEUE_ID";

        /// <summary>
        /// Ends at WHERE. getWorkQueueDtoFromApplicationNbrs appends the APPLICATION_NBR condition
        /// built by addQueryArray to a local copy of this text.
        /// </summary>
        private static string SQL_GET_WORK_QUEUE_DTO_FROM_APPLICATION_NBR = "SELECT * FROM coo.MCS_WORK_QUEUE WHERE ";

        /// <summary>
        /// MAX over no matching rows still yields one row holding NULL. getNewWorkQueueCycle turns
        /// that NULL into 0 before adding 1.
        /// </summary>
        private static string GET_MAX_WORK_QUEUE_CYCLE = @"SELECT MAX(QUEUE_CYCLE) FROM coo.MCS_WORK_QUEUE WHERE QUEUE_ID = @QUEUE_ID ";

        /// <summary>
        /// Deletes by QUEUE_ID alone, so every row carrying that id is removed whatever its
        /// ACCOUNT_NBR.
        /// </summary>
        private static string SQL_DELETE_WORK_QUEUE_DTO = @"DELETE  FROM coo.MCS_WORK_QUEUE WHERE
            QUEUE_ID=@QUEUE_ID";


        public ODWorkQueueDaoSql()
        {
        }
        
        /// <summary>
        /// Runs the stored procedure and returns the "seq" value from its first row, or 0 when the
        /// procedure returns no rows. Nothing is written here; the number is only handed back to
        /// the caller. Failures are logged and rethrown as DaoException.
        /// </summary>
        public int GetMaxQueueId()
        {
            logger.debug("Entering in ODWorkQueueDaoSql.GetMaxQueueId()");
            int maxqueueid = 0;
            DbConnection connection = null;
            DbDataReader dataReader = null;

            try
            {
                connection = getDatabaseConnection();
                DbCommand dbCommand = CreateDBCommand(connection, SQL_GET_MAX_QUEUE_ID);
                // Required because the command text holds a procedure name rather than a SQL
                // statement.
                dbCommand.CommandType = CommandType.StoredProcedure;

                dataReader = dbCommand.ExecuteReader();
                // Only the first row is used; any further rows are not read.
                if (dataReader.Read())
                {
                    maxqueueid = getIntValue(dataReader, "seq");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in ODWorkQueueDaoSql.GetMaxQueueId()-" + e.Message, e);
                throw new DaoException("Exception in ODWorkQueueDaoSql.GetMaxQueueId()-" + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting from ODWorkQueueDaoSql.GetMaxQueueId()");
            return maxqueueid;
        }

        /// <summary>
        /// Writes the DTO as a new row through SQL_INSERT_WORK_QUEUE. The DTO must already carry
        /// its QUEUE_ID and QUEUE_CYCLE, because nothing here assigns them. In finally the command
        /// is cancelled and the connection closed, whether or not the insert succeeded. A failure
        /// is logged with the DTO's values from StringUtil.InvokeMethods and rethrown as
        /// DaoException.
        /// </summary>
        public void insertWorkQueue(ODWorkQueueDto workQueueDto)
        {
            logger.debug("entering ODWorkQueueDaoSql.insertWorkQueue()");

            DbConnection connection = null;
            DbCommand cStmt = null;
            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_INSERT_WORK_QUEUE);

                // The null method name is what makes setStatement fill and attach the parameters.
                // With any other name the command would run without them.
                setStatement(null, cStmt, workQueueDto);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueDaoSql.insertWorkQueue()-Data[" + StringUtil.InvokeMethods(workQueueDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoSql.insertWorkQueue() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting ODWorkQueueDaoSql.insertWorkQueue()");
        }

        /// <summary>
        /// Fills 27 parameters from the DTO's getters and properties, one for each placeholder of
        /// SQL_INSERT_WORK_QUEUE. Only a null methodName fills them and adds them to cStmt. For any
        /// other value the method creates the array and returns without adding it.
        /// </summary>
        public void setStatement(string methodName, DbCommand cStmt, ODWorkQueueDto workQueueDto)
        {
            DbParameter[] param = CreateDBParameter(cStmt, 27);
            if (methodName == null)
            {
                // The slot order does not follow the column order of the INSERT: QUEUE_CYCLE comes
                // before WORKSTATION_ID, and CREATE_TS comes before CREATE_USERID. Each slot
                // carries the placeholder name it is meant for.
                PopulateDBParameter(param[0], "QUEUE_ID", workQueueDto.getQueueId());
                PopulateDBParameter(param[1], "ACCOUNT_NBR", workQueueDto.getAccountNbr());
                PopulateDBParameter(param[2], "QUEUE_TYPE", workQueueDto.getQueueType());
                PopulateDBParameter(param[3], "STATUS", workQueueDto.getStatus());
                PopulateDBParameter(param[4], "ALT_INDEX_TYPE", workQueueDto.getAltIndexType());
                PopulateDBParameter(param[5], "ALTERNATIVE_INDEX", workQueueDto.getAlternativeIndex());
                PopulateDBParameter(param[6], "QUEUE_AGENT", workQueueDto.getQueueAgent());
                PopulateDBParameter(param[7], "QUEUE_PRIORITY", workQueueDto.getQueuePriority());
                PopulateDBParameter(param[8], "DUE_DATE", workQueueDto.getDueDate());
                PopulateDBParameter(param[9], "DUE_TIME", workQueueDto.getDueTime());
                PopulateDBParameter(param[10], "QUEUE_RECEIPT_ACK", workQueueDto.getQueueRecipientAck());
                PopulateDBParameter(param[11], "QUEUE_CYCLE", workQueueDto.getQueueCycle());
                PopulateDBParameter(param[12], "WORKSTATION_ID", workQueueDto.getWorkStationId());
                PopulateDBParameter(param[13], "CREATE_TS", workQueueDto.getCreateTS());
                PopulateDBParameter(param[14], "CREATE_USERID", workQueueDto.getCreateUserId());
                PopulateDBParameter(param[15], "LAST_UPD_TS", workQueueDto.getLastUpdTs());
                // LAST_UPD_USERID, OFFICE_ID, PERMIT_NBR and VCE_FILE_NBR go through
                // PopulateDBParameterToUpper instead of PopulateDBParameter. updateWorkQueue uses
                // the same split, so change both together.
                PopulateDBParameterToUpper(param[16], "LAST_UPD_USERID", workQueueDto.getLastUpdUserId());
                PopulateDBParameterToUpper(param[17], "OFFICE_ID", workQueueDto.getOfficeId());
                PopulateDBParameter(param[18], "APPLICATION_NBR", workQueueDto.getApplicationNo());
                PopulateDBParameterToUpper(param[19], "PERMIT_NBR", workQueueDto.getPermitNo());
                PopulateDBParameterToUpper(param[20], "VCE_FILE_NBR", workQueueDto.getVceFileNo());
                PopulateDBParameter(param[21], "SRVC_LOC_ID", workQueueDto.getServiceLocationId());
                PopulateDBParameter(param[22], "FINAL_DISPOSITION_TS", workQueueDto.getFinalDispositionTime());
                PopulateDBParameter(param[23], "FR_INTERNAL_USER_F", workQueueDto.getFrInternalUserF());
                // The last three fields are read through properties rather than get methods,
                // matching how rsToDto sets them.
                PopulateDBParameter(param[24], "QUEUE_HOLD_DAYS", workQueueDto.QueueHoldDays);
                PopulateDBParameter(param[25], "MCS_PRMT_JSON_UID", workQueueDto.JSonDataUid);
                PopulateDBParameter(param[26], "IS_MODIFIED", workQueueDto.IsModified);
                // Added only after every slot is filled, so this method never attaches a partly
                // populated set.
                cStmt.Parameters.AddRange(param);
            }
        }

        /// <summary>
        /// Returns one page of the work-queue search as a DataSet. The SQL is built in three
        /// strings: a select list (sqlSelect1) with correlated subqueries, a FROM clause (sqlfrom),
        /// and filters (sqlwhere). The filters also close the inner query as derived table TEMP and
        /// add an outer visibility test, followed by ORDER BY sortexpression. A parameter array
        /// sized by paramcount is then filled. givePagedCount sets totalCount when the caller
        /// passes -1 or 0, and givePaged produces the page command that the adapter fills.
        /// roleDtoList is used only in the failure log.
        /// </summary>
        public DataSet getDsForWorkQueue(int pageindex, int pagesize, string sortexpression, SortDirection direction,
                                        ref int totalCount, int accNo, int cvor, string NSCNo,
                                        string legalName, string dbaName, int appNo, DateTime appSubmitFromDate,
                                        DateTime appSubmitToDate, string permitVCENbr, DateTime permitFromEffDate,
                                        DateTime permitToEffDate, string createUser, string userType, string srvcloc,
                                        string permitType, string applStatus, string workGroup, string primaryUser, string approvalChk, string queuePriority, string queueType, List<MvRoleDto> roleDtoList, bool viewAllRecordsInQueue, bool viewRecordsAssignedtoTheirWorkgrp, bool viewRecordsAssignedtoThem,string tagUids)
        {
            logger.debug("Entering in ODWorkQueueDaoSql.getDsForWorkQueue()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataAdapter dAdapter = null;
            DataSet dSet = new DataSet();
            int paramcount = 0;
            // Only givePaged receives the direction. The ORDER BY appended to the full query uses
            // sortexpression alone.
            string sorttype = direction == SortDirection.Ascending ? "ASC" : "DESC";
            string sqlSelect = "";

            // Opens the outer SELECT * FROM ( ... ) AS TEMP. TAG_CODE joins the supplement's tag
            // codes with FOR XML PATH, and STUFF then drops the first character: codes X and Y
            // give ', X, Y' and then ' X, Y', keeping the leading space. When B.SUP_NBR differs
            // from the permit's current O.SUP_NBR, each CASE column reads MCS_PERMIT_ODOW_HIST for
            // this exact supplement, taking the newest PERMIT_TS (the highest
            // NBR_OF_IDENTICAL_PERMIT for that column). Otherwise it reads O. The final subquery,
            // GROUP_COUNT, is left open for conditions added below.
            string sqlSelect1 = @"SELECT * FROM ( SELECT
                STUFF(
                    (SELECT ', ' + T1.TAG_CODE
                     FROM coo.MCS_PERMIT_TAG T
		             INNER JOIN coo.CD_TAG T1 ON T1.TAG_UID = T.TAG_UID
                      WHERE T.ACCOUNT_NBR = B.ACCOUNT_NBR AND
                            T.PERMIT_CCYY = B.PERMIT_CCYY AND 
                            T.SEQ_NBR = B.SEQ_NBR AND 
                            T.SUP_NBR = B.SUP_NBR AND 
                            T.PERMIT_CD = B.PERMIT_CD AND  
                            T.PERMIT_MM = B.PERMIT_MM
                     FOR XML PATH('')), 
                     1, 1, '') AS TAG_CODE, 
                O.ACCOUNT_NBR, B.APPLICATION_NBR , B.SUP_TYPE_IND, B.PERMIT_NBR,
                --(Q.DUE_DATE) AS DUE_DATETIME, 
				CASE
					WHEN B.SUP_NBR <>  O.SUP_NBR  THEN
                        (
						    SELECT TOP 1 NBR_OF_IDENTICAL_PERMIT
						    FROM coo.MCS_PERMIT_ODOW_HIST HIST
						    WHERE HIST.ACCOUNT_NBR = B.ACCOUNT_NBR
							    AND HIST.PERMIT_CD = B.PERMIT_CD
							    AND HIST.PERMIT_CCYY = B.PERMIT_CCYY
							    AND HIST.PERMIT_MM = B.PERMIT_MM
							    AND HIST.SEQ_NBR = B.SEQ_NBR
							    AND HIST.SUP_NBR = B.SUP_NBR
						    ORDER BY HIST.NBR_OF_IDENTICAL_PERMIT DESC
				        )  ELSE O.NBR_OF_IDENTICAL_PERMIT END AS NBR_OF_IDENTICAL_PERMIT,
				CASE
					WHEN B.SUP_NBR <>  O.SUP_NBR  THEN
                        (
						    SELECT TOP 1 PERMIT_STATUS
						    FROM coo.MCS_PERMIT_ODOW_HIST HIST
						    WHERE HIST.ACCOUNT_NBR = B.ACCOUNT_NBR
							    AND HIST.PERMIT_CD = B.PERMIT_CD
							    AND HIST.PERMIT_CCYY = B.PERMIT_CCYY
							    AND HIST.PERMIT_MM = B.PERMIT_MM
							    AND HIST.SEQ_NBR = B.SEQ_NBR
							    AND HIST.SUP_NBR = B.SUP_NBR
						    ORDER BY HIST.PERMIT_TS DESC
				        )  ELSE O.PERMIT_STATUS END AS PERMIT_STATUS,
				CASE
                    WHEN B.SUP_NBR <> O.SUP_NBR THEN
                        (
						    SELECT TOP 1 PERMIT_APP_STATUS
						    FROM coo.MCS_PERMIT_ODOW_HIST HIST
						    WHERE HIST.ACCOUNT_NBR = B.ACCOUNT_NBR
							    AND HIST.PERMIT_CD = B.PERMIT_CD
							    AND HIST.PERMIT_CCYY = B.PERMIT_CCYY
							    AND HIST.PERMIT_MM = B.PERMIT_MM
							    AND HIST.SEQ_NBR = B.SEQ_NBR
							    AND HIST.SUP_NBR = B.SUP_NBR
						    ORDER BY HIST.PERMIT_TS DESC )
                    ELSE O.PERMIT_APP_STATUS
                END  AS PERMIT_APP_STATUS,
				CASE
                    WHEN B.SUP_NBR <> O.SUP_NBR THEN
                        (
						    SELECT TOP 1 PERMIT_ISSUE_TS
						    FROM coo.MCS_PERMIT_ODOW_HIST HIST
						    WHERE HIST.ACCOUNT_NBR = B.ACCOUNT_NBR
							    AND HIST.PERMIT_CD = B.PERMIT_CD
							    AND HIST.PERMIT_CCYY = B.PERMIT_CCYY
							    AND HIST.PERMIT_MM = B.PERMIT_MM
							    AND HIST.SEQ_NBR = B.SEQ_NBR
							    AND HIST.SUP_NBR = B.SUP_NBR
						    ORDER BY HIST.PERMIT_TS DESC )
                    ELSE O.PERMIT_ISSUE_TS
                END AS PERMIT_ISSUE_TS,
                CASE
                    WHEN B.SUP_NBR <> O.SUP_NBR THEN
                        (
						    SELECT TOP 1 PERMIT_EFF_DT
						    FROM coo.MCS_PERMIT_ODOW_HIST HIST
						    WHERE HIST.ACCOUNT_NBR = B.ACCOUNT_NBR
							    AND HIST.PERMIT_CD = B.PERMIT_CD
							    AND HIST.PERMIT_CCYY = B.PERMIT_CCYY
							    AND HIST.PERMIT_MM = B.PERMIT_MM
							    AND HIST.SEQ_NBR = B.SEQ_NBR
							    AND HIST.SUP_NBR = B.SUP_NBR
						    ORDER BY HIST.PERMIT_TS DESC )
                    ELSE O.PERMIT_EFF_DT
                END AS PERMIT_EFF_DT,
                CASE 
                    WHEN O.PERMIT_APP_STATUS = 'CM'
                            THEN UPPER(B.LAST_UPD_USERID)
                            ELSE UPPER(Q.CREATE_USERID)
                END AS CREATE_USERID ,
                Q.QUEUE_ID, 
                --Q.QUEUE_TYPE, 
                Q.IS_MODIFIED, 
                (SELECT TABLE_E FROM dbo.CD_TABLE_OF WHERE TABLE_NAME = 'QPRIOR' AND TABLE_CD = Q.QUEUE_PRIORITY)AS QUEUE_PRIORITY,
                S.ASSIGN_TO_GROUP,
                S.ASSIGN_TO_USER,
                P.PERMIT_NAME , 
                P.PERMIT_NAME_F,
                CM.COMMENT_TXT,
                (SELECT COUNT(*) FROM coo.MCS_WORK_QUEUE_ASSIGN WHERE QUEUE_ID =Q.QUEUE_ID AND APPROVAL_ORDER=1 AND STATUS <> 'DL' ) AS ADDITIONAL_APPROVER,
                --S.APPROVAL_ORDER,
                Q.CREATE_TS AS SUBMISSION_DATE,
                (SELECT COUNT(*) FROM coo.MCS_WORK_QUEUE_ASSIGN WHERE QUEUE_ID = Q.QUEUE_ID AND APPROVAL_ORDER = 1 ";

            // GROUP_COUNT counts the queue's assignments with APPROVAL_ORDER 1. When approvalChk
            // is "Y" it counts only STATUS 'P'. Any other value, null included, counts every
            // status except 'DL'.
            if (approvalChk == "Y")
            {
                sqlSelect1 +=@" AND STATUS IN ('P') ";
            }
            else
            {
                sqlSelect1 +=@" AND STATUS <> 'DL' ";
            }

            // The remaining GROUP_COUNT conditions follow the same visibility flags as the outer
            // filter further down. workGroup and primaryUser are placed inside IN ( ) as given, so
            // they must already be valid SQL value lists.
            if (!viewAllRecordsInQueue)
            {
                if (viewRecordsAssignedtoTheirWorkgrp)
                {
                    sqlSelect1 = ConcateSqlQueryUtil.concateSqlQuery(sqlSelect1, " ASSIGN_TO_GROUP IN (" + workGroup + ")");
                    paramcount++;

                    if (StringUtil.isNotBlank(primaryUser))
                    {
                        sqlSelect1 = ConcateSqlQueryUtil.concateSqlQuery(sqlSelect1, " ASSIGN_TO_USER IN (" + primaryUser + ")");
                        paramcount++;
                    }
                }

                else if (viewRecordsAssignedtoThem)
                {
                    sqlSelect1 = ConcateSqlQueryUtil.concateSqlQuery(sqlSelect1, " ASSIGN_TO_USER IN (" + primaryUser + ")");
                    paramcount++;

                }

                else
                {
                    // Adds the false condition 1=0 to GROUP_COUNT when the user may see neither
                    // their workgroup's records nor their own.
                    sqlSelect1 = ConcateSqlQueryUtil.concateSqlQuery(sqlSelect1, " 1=0 ");
                }

            }
            else
            {
                // With viewAllRecordsInQueue set, workgroup and user conditions are added only for
                // the filters actually supplied. With both blank, GROUP_COUNT counts every
                // approval-order-1 assignment that passed the status test.
                if (StringUtil.isNotBlank(workGroup))
                {
                    sqlSelect1 = ConcateSqlQueryUtil.concateSqlQuery(sqlSelect1, " ASSIGN_TO_GROUP IN (" + workGroup + ") ");
                    paramcount++;
                }

                if (StringUtil.isNotBlank(primaryUser))
                {
                    sqlSelect1 = ConcateSqlQueryUtil.concateSqlQuery(sqlSelect1, " ASSIGN_TO_USER IN (" + primaryUser + ")");
                    paramcount++;
                }
            }

            // Closes GROUP_COUNT and adds the load and route columns. With a load chart row,
            // LOAD_DESC lists category, sub-category, type and equipment with '-' for NULLs, and
            // REPLACE drops an empty entry: 'A', '', 'T', 'E' gives 'A, , T, E' and then 'A, T,
            // E'. Without a chart, LOAD_DESC joins the 'LOADDESC' and 'SLOADTYP' descriptions
            // around Environment.NewLine. LOAD_DIM then shows overall width, length, height and
            // group weight unless all are empty (CONCAT renders that as 'W:, L:, H:, WGT:'), in
            // which case it returns a newline. ROUTE is a single space when origin, destination
            // and via route are all empty.
            sqlSelect1 = sqlSelect1 + @") AS GROUP_COUNT,
                                    DIM.LD_UID, CHART_VAL.LOAD_CHART_UID, LCHART.LOAD_ID,
                                    CASE 
                                        WHEN LCHART.LOAD_ID IS NOT NULL 
                                            THEN REPLACE(CONCAT(ISNULL(LOAD_CATEGORY_E, '-'), ', ', ISNULL(LOAD_SUB_CATEGORY_E, '-'), ', ', ISNULL(LOAD_TYPE_E, '-'), ', ',  ISNULL(EQUIP_TYPE_E, '-')),', ,', ',')
                                        ELSE 
                                            CONCAT( (SELECT TABLE_E FROM  CD_TABLE_OF where table_name='LOADDESC' AND TABLE_CD = LD_DESC), ' " + System.Environment.NewLine + @" ', (SELECT TABLE_E FROM  CD_TABLE_OF where table_name='SLOADTYP' AND TABLE_CD = CHART_VAL.LOAD_TYPE)) 
                                        END  AS LOAD_DESC,
                                        CASE 
                                        WHEN LCHART.LOAD_ID IS NOT NULL AND CONCAT('W(TL):', CHART_VAL.ALLWD_WIDTH_TWO_LANE, ', W(ML):', CHART_VAL.ALLWD_WIDTH_MULTI_LANE, ', H:', CHART_VAL.ALLWD_HEIGHT, ', L:', CHART_VAL.ALLWD_LENGTH) <> 'W:, L:, H:, WGT:'
                                            THEN CONCAT('W(TL):', CHART_VAL.ALLWD_WIDTH_TWO_LANE, ', W(ML):', CHART_VAL.ALLWD_WIDTH_MULTI_LANE, ', H:', CHART_VAL.ALLWD_HEIGHT, ', L:', CHART_VAL.ALLWD_LENGTH)
                                        WHEN LCHART.LOAD_ID IS NULL AND CONCAT('W:', DIM.OVER_ALL_WIDTH, ', L:', DIM.OVER_ALL_LENGTH, ', H:', DIM.OVER_ALL_HEIGHT, ', WGT:', DIM.GROUP_WGT) <> 'W:, L:, H:, WGT:'
                                            THEN CONCAT('W:', DIM.OVER_ALL_WIDTH, ', L:', DIM.OVER_ALL_LENGTH, ', H:', DIM.OVER_ALL_HEIGHT, ', WGT:', DIM.GROUP_WGT)
                                        ELSE  ' " + System.Environment.NewLine + @" '
                                        END  AS LOAD_DIM,
                                        CASE
                                            WHEN
                                                CONCAT ('Origin:', ORIGIN, ', Destination:', DESTINATION, ', Via Route:', VIA_ROUTES) = 'Origin:, Destination:, Via Route:'
                                                THEN ' '
                                            ELSE
                                                CONCAT ('Origin:', ORIGIN, ', Destination:', DESTINATION, ', Via Route:', VIA_ROUTES)
                                        END  AS ROUTE ";

            // Besides the columns noted above, the finished select list has three more.
            // CREATE_USERID is the supplement's last updater when the permit's PERMIT_APP_STATUS
            // is 'CM' and the queue creator otherwise, upper-cased in both cases. QUEUE_PRIORITY
            // is the 'QPRIOR' description text rather than the code. ADDITIONAL_APPROVER counts
            // approval-order-1 assignments not in status 'DL'.
            sqlSelect = sqlSelect1;

            // The O-B join does not include SUP_NBR, so every supplement B of the permit with
            // SESSION_NBR > 0 can yield its own row. S is restricted to APPROVAL_ORDER 0, so
            // TEMP.ASSIGN_TO_GROUP and ASSIGN_TO_USER come from that assignment. The client and
            // business-client rows used are those with the highest UID1 for the account. The chart
            // value used has the lowest LOAD_ID for its chart, and the route the highest SEQ_NBR.
            // Comments join only for type 'QUEUE_SEARCH' with LOG_DEL 'N', and PERMIT_CD is
            // compared under DATABASE_DEFAULT collation.
            string sqlfrom = @"FROM coo.MCS_PERMIT_ODOW O 
                 INNER JOIN coo.MCS_PERMIT_ODOW_SUP B
                       ON O.ACCOUNT_NBR = B.ACCOUNT_NBR AND 
                         O.PERMIT_CD = B.PERMIT_CD AND 
                         O.PERMIT_CCYY = B.PERMIT_CCYY AND
                         O.PERMIT_MM = B.PERMIT_MM AND
                         O.SEQ_NBR = B.SEQ_NBR AND
                         B.SESSION_NBR > 0
                 INNER JOIN coo.MCS_WORK_QUEUE Q 
                       ON B.QUEUE_ID =Q.QUEUE_ID 
                 INNER JOIN  coo.MCS_WORK_QUEUE_ASSIGN S 
                       ON Q.QUEUE_ID =S.QUEUE_ID AND S.APPROVAL_ORDER = 0
                 INNER JOIN dbo.MCS_CLIENT C 
                       ON O.ACCOUNT_NBR=C.CAN   AND C.UID1=(SELECT MAX(UID1) FROM DBO.MCS_CLIENT WHERE CAN = C.CAN) 
                 INNER JOIN dbo.MCS_BUS_CLIENT D 
                       ON O.ACCOUNT_NBR=D.CAN AND D.UID1 =( SELECT MAX(UID1) FROM DBO.MCS_BUS_CLIENT WHERE CAN = D.CAN)
                 INNER JOIN coo.CD_PERMIT_TYPE AS P 
                       ON P.PERMIT_CD =B.PERMIT_CD AND P.PERMIT_SEQ_NBR =B.PERMIT_SEQ_NBR  
                          --AND (B.SUP_STAT_IND NOT IN ( 'C', 'P' ) OR (O.PERMIT_STATUS IN ('D','DR') AND O.PERMIT_CD IN ('CF01','CF02'))) 
                 LEFT JOIN coo.MCS_PERMIT_ODOW_LOAD_DIM DIM
                       ON DIM.LD_UID = B.LD_UID
                 LEFT JOIN coo.MCS_PERMIT_LOAD_CHART_VAL CHART_VAL
                       ON CHART_VAL.LOAD_CHART_UID = DIM.LOAD_CHART_UID  
                          AND CHART_VAL.LOAD_ID = (SELECT MIN(LOAD_ID) FROM coo.MCS_PERMIT_LOAD_CHART_VAL WHERE LOAD_CHART_UID = DIM.LOAD_CHART_UID)
                 LEFT JOIN coo.MCS_PERMIT_LOAD_CHART LCHART 
                       ON LCHART.LOAD_ID = CHART_VAL.LOAD_ID AND LCHART.PERMIT_SEQ_NBR = P.PERMIT_SEQ_NBR AND LCHART.PERMIT_CD = P.PERMIT_CD
                 LEFT JOIN coo.MCS_PERMIT_ROUTE ROUTE
                       ON ROUTE.ROUTE_UID = B.ROUTE_UID 
                          AND ROUTE.SEQ_NBR = (SELECT MAX(SEQ_NBR) FROM coo.MCS_PERMIT_ROUTE WHERE ROUTE_UID = B.ROUTE_UID)
                 LEFT JOIN coo.MCS_COMMENT_REL_CPARS P1
                       ON P1.ACCOUNT_NBR=B.ACCOUNT_NBR AND 
                          P1.PERMIT_CCYY=B.PERMIT_CCYY AND 
                          P1.SEQ_NBR=B.SEQ_NBR AND 
                          P1.SUP_NBR=B.SUP_NBR AND 
                          P1.PERMIT_CD COLLATE DATABASE_DEFAULT =B.PERMIT_CD COLLATE DATABASE_DEFAULT AND  
                          P1.PERMIT_MM = B.PERMIT_MM AND
                          P1.COMMENT_TYPE = 'QUEUE_SEARCH'
                          AND EXISTS (SELECT 1 FROM dbo.MCS_COMMENT WHERE COMMENT_NBR = P1.COMMENT_NBR AND LOG_DEL = 'N')
                 LEFT JOIN dbo.MCS_COMMENT CM
                       ON CM.COMMENT_NBR = P1.COMMENT_NBR
                          AND CM.LOG_DEL ='N'";
            // For userType 'I' or 'W', the queue creator must exist in dbo.MV_USER so the
            // USER_TYPE filter added later can test it. The same check appears again for that
            // condition and for its parameter, and all three must stay in agreement.
            if (StringUtil.equalsIgnoreCaseOr(userType, new string[] { "I", "W" }))
            {
                sqlfrom += @"
                 INNER JOIN dbo.MV_USER U
                       ON U.USER_ID = Q.CREATE_USERID";
            }

            try
            {
                connection = getDatabaseConnection();
                // The adapter is created from the provider factory named by getProviderName rather
                // than from a fixed adapter class.
                dAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                // Collects the inner query's conditions. The approval branch below adds one in
                // every case, so the inner query is filtered even when no search field is set.
                string sqlwhere = "";
                if (StringUtil.equalsIgnoreCaseOr(userType, new string[] { "I", "W" }))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, "  U.USER_TYPE = @USER_TYPE \n");
                    paramcount++;
                }

                // Numeric filters apply only when above 0, and date filters only when not
                // DateTime.MinValue, so 0 and MinValue mean "not searched". Text filters are
                // skipped when blank.
                if (accNo > 0)
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " O.ACCOUNT_NBR = @ACCOUNT_NBR \n");
                    paramcount++;
                }

                if (cvor > 0)
                {
                    // The cvor filter also requires PARENT_RIN_IND 'C' on the client row.
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " C.PARENT_RIN_IND ='C' AND  C.PARENT_RIN = @PARENT_RIN \n");
                    paramcount++;
                }

                if (appNo > 0)
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " B.APPLICATION_NBR = @APPLICATION_NBR \n");
                    paramcount++;
                }


                if (StringUtil.isNotBlank(permitVCENbr))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " B.PERMIT_NBR = @PERMIT_NBR \n");
                    paramcount++;
                }

                if (StringUtil.isNotBlank(legalName))
                {
                    // The BUS_NAME parameter gets % on both sides when it is filled, so 'Acme'
                    // matches any business name that contains it.
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " D.BUS_NAME LIKE @BUS_NAME \n");
                    paramcount++;
                }

                if (StringUtil.isNotBlank(dbaName))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " D.DBA_NAME LIKE @DBA_NAME \n");
                    paramcount++;
                }

                if (StringUtil.isNotBlank(srvcloc))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " Q.SRVC_LOC_ID = @SRVC_LOC_ID \n");
                    paramcount++;
                }

                if (appSubmitFromDate != DateTime.MinValue)
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " Q.CREATE_TS >= @APPLICATION_FROM_DATE \n");
                    paramcount++;
                }

                if (appSubmitToDate != DateTime.MinValue)
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " Q.CREATE_TS <= @APPLICATION_TO_DATE \n");
                    paramcount++;
                }

                // Application statuses are written into the SQL as a list and take no parameter
                // slot, so applStatus must already be a valid SQL value list.
                if (StringUtil.isNotBlank(applStatus))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " O.PERMIT_APP_STATUS IN (" + applStatus + ") \n");
                }

                if (StringUtil.isNotBlank(queuePriority))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " Q.QUEUE_PRIORITY IN (" + queuePriority + ") \n");
                    paramcount++;
                }

                if (StringUtil.isNotBlank(permitType))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " P.PERMIT_CD IN (" + permitType + ") \n");
                    paramcount++;
                }

                if (StringUtil.isNotBlank(createUser))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " Q.CREATE_USERID = @CREATE_USERID \n");
                    paramcount++;
                }

                if (StringUtil.isNotBlank(NSCNo))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " C.NSC = @NSC \n");
                    paramcount++;
                }

                if (StringUtil.isNotBlank(queueType))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " Q.QUEUE_TYPE IN (" + queueType + ") \n");
                    paramcount++;
                }

                // Keeps supplements tagged with any of the listed TAG_UIDs. The list is written
                // into the SQL and takes no parameter slot.
                if (StringUtil.isNotBlank(tagUids))
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " EXISTS (SELECT TOP 1 T.TAG_UID FROM COO.MCS_PERMIT_TAG T WHERE " +
                        "T.ACCOUNT_NBR = B.ACCOUNT_NBR AND T.PERMIT_CD = B.PERMIT_CD AND T.PERMIT_CCYY = B.PERMIT_CCYY AND" +
                        " T.PERMIT_MM = B.PERMIT_MM AND T.SEQ_NBR = B.SEQ_NBR AND T.SUP_NBR = B.SUP_NBR and T.TAG_UID in (" + tagUids + ")) \n");
                }
                // Both ends of the effective-date range must be set; one end alone adds no filter.
                // Two slots are counted for the pair.
                if (permitFromEffDate != DateTime.MinValue && permitToEffDate != DateTime.MinValue)
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " O.PERMIT_EFF_DT >= @FROM_PERMIT_EFF_DT AND O.PERMIT_EFF_DT <= @TO_PERMIT_EFF_DT \n");
                    paramcount = paramcount + 2;
                }

                // This is the approval filter on S.QUEUE_ID. For "N" it keeps queues with no
                // approval-order-1 assignment in status 'P'. When workGroup is set, it also keeps
                // queues with an approval-order-1 assignment to one of those groups. The
                // parenthesis opened here is closed after that optional OR. Any other approvalChk
                // value keeps only queues with at least one pending approval-order-1 assignment.
                if (approvalChk == "N")
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, @" ( S.QUEUE_ID NOT IN (SELECT QUEUE_ID FROM coo.MCS_WORK_QUEUE_ASSIGN 
                                WHERE  STATUS='P' AND APPROVAL_ORDER =1 ) ");


                    if (StringUtil.isNotBlank(workGroup))
                    {
                        sqlwhere += @" OR S.QUEUE_ID IN (SELECT QUEUE_ID FROM coo.MCS_WORK_QUEUE_ASSIGN 
                                WHERE APPROVAL_ORDER =1  AND ASSIGN_TO_GROUP IN (" + workGroup + ") ) ";
                    }
                    sqlwhere += @" ) ";

                }
                else
                {
                    sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, @" ( S.QUEUE_ID IN (SELECT QUEUE_ID FROM coo.MCS_WORK_QUEUE_ASSIGN 
                                WHERE  STATUS='P' 
                                    AND APPROVAL_ORDER =1 
                                    GROUP BY QUEUE_ID,STATUS)) ");
                }

                // Ends the derived table TEMP and opens the outer WHERE. Its parenthesised
                // visibility test is judged on the primary-assignment columns carried in TEMP.
                sqlwhere += "\n ) as TEMP WHERE ( ";
                if (!viewAllRecordsInQueue)
                {
                    if (viewRecordsAssignedtoTheirWorkgrp)
                    {
                        sqlwhere += " TEMP.ASSIGN_TO_GROUP IN (" + workGroup + ") ";

                        if (StringUtil.isNotBlank(primaryUser))
                        {
                            sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " TEMP.ASSIGN_TO_USER IN (" + primaryUser + ") ");
                        }
                    }

                    else if (viewRecordsAssignedtoThem)
                    {
                        sqlwhere += " TEMP.ASSIGN_TO_USER IN (" + primaryUser + ") ";
                    }
                    else
                    {
                        // With neither workgroup nor own-record rights the visibility test is
                        // false, so only a positive GROUP_COUNT can return a row.
                        sqlwhere += " 1=0  ";
                    }

                }
                else
                {
                    if (StringUtil.isNotBlank(workGroup))
                    {
                        sqlwhere += " TEMP.ASSIGN_TO_GROUP IN (" + workGroup + ") ";
                    }

                    if (StringUtil.isNotBlank(primaryUser))
                    {
                        sqlwhere = ConcateSqlQueryUtil.concateSqlQuery(sqlwhere, " TEMP.ASSIGN_TO_USER IN (" + primaryUser + ") ");
                    }
                    // 1=1 keeps the parentheses from being empty when view-all has no workgroup or
                    // user filter, which makes every row pass the visibility test.
                    if (StringUtil.isBlank(workGroup) && StringUtil.isBlank(primaryUser))
                    {
                        sqlwhere += " 1=1 ";
                    }
                }


                // A row that fails the visibility test still appears when its GROUP_COUNT is above
                // 0. Example: GROUP_COUNT 1 with a false test returns the row, while GROUP_COUNT 0
                // leaves the decision to the test.
                sqlwhere += " ) OR TEMP.GROUP_COUNT > 0";
                // sortexpression is appended as given to the outer query over TEMP, so it must
                // name a column of the select list or an expression over those columns.
                sqlSelect = sqlSelect + sqlfrom + "\n" + sqlwhere + "\n ORDER BY " + sortexpression;
                cStmt = CreateDBCommand(connection, sqlSelect);
                // c walks the slots in the order the checks below run. That order differs from the
                // order in which the conditions were added above; for example, BUS_NAME is filled
                // near the end.
                DbParameter[] param = CreateDBParameter(cStmt, paramcount);
                int c = 0;

                if (StringUtil.equalsIgnoreCaseOr(userType, new string[] { "I", "W" }))
                {
                    PopulateDBParameter(param[c++], "USER_TYPE", userType);
                }

                if (accNo > 0)
                {
                    PopulateDBParameter(param[c++], "ACCOUNT_NBR", accNo);
                }
                if (appNo > 0)
                {
                    PopulateDBParameter(param[c++], "APPLICATION_NBR", appNo);
                }
                if (StringUtil.isNotBlank(permitVCENbr))
                {
                    PopulateDBParameter(param[c++], "PERMIT_NBR", permitVCENbr);
                }
                if (cvor > 0)
                {
                    PopulateDBParameter(param[c++], "PARENT_RIN", cvor);
                }
                if (StringUtil.isNotBlank(srvcloc))
                {
                    PopulateDBParameter(param[c++], "SRVC_LOC_ID", srvcloc);
                }
                if (StringUtil.isNotBlank(dbaName))
                {
                    PopulateDBParameter(param[c++], "DBA_NAME", dbaName);
                }
                if (appSubmitFromDate != DateTime.MinValue)
                {
                    PopulateDBParameter(param[c++], "APPLICATION_FROM_DATE", appSubmitFromDate);
                }
                if (appSubmitToDate != DateTime.MinValue)
                {
                    PopulateDBParameter(param[c++], "APPLICATION_TO_DATE", appSubmitToDate);
                }
                if (StringUtil.isNotBlank(queuePriority))
                {
                    PopulateDBParameter(param[c++], "QUEUE_PRIORITY", queuePriority);
                }

                if (StringUtil.isNotBlank(permitType))
                {
                    PopulateDBParameter(param[c++], "PERMIT_CD", permitType);
                }
                if (StringUtil.isNotBlank(createUser))
                {
                    PopulateDBParameter(param[c++], "CREATE_USERID", createUser);
                }
                if (StringUtil.isNotBlank(NSCNo))
                {
                    PopulateDBParameter(param[c++], "NSC", NSCNo);
                }
                if (StringUtil.isNotBlank(queueType))
                {
                    PopulateDBParameter(param[c++], "QUEUE_TYPE", queueType);
                }
                if (permitFromEffDate != DateTime.MinValue && permitToEffDate != DateTime.MinValue)
                {
                    PopulateDBParameter(param[c++], "FROM_PERMIT_EFF_DT", permitFromEffDate);
                    PopulateDBParameter(param[c++], "TO_PERMIT_EFF_DT", permitToEffDate);
                }

                if (StringUtil.isNotBlank(legalName))
                {
                    // Wrapped in % here to match the LIKE written into the conditions.
                    PopulateDBParameter(param[c++], "BUS_NAME", "%" + legalName + "%");
                }

                if (!viewAllRecordsInQueue)
                {
                    if (viewRecordsAssignedtoTheirWorkgrp)
                    {
                        PopulateDBParameter(param[c++], "ASSIGN_TO_GROUP", workGroup);
                        if (StringUtil.isNotBlank(primaryUser))
                        {
                            PopulateDBParameter(param[c++], "ASSIGN_TO_USER", primaryUser);
                        }
                    }

                    else if (viewRecordsAssignedtoThem)
                    {
                        PopulateDBParameter(param[c++], "ASSIGN_TO_USER", primaryUser);
                    }
                }
                else
                {
                    if (StringUtil.isNotBlank(workGroup))
                    {
                        PopulateDBParameter(param[c++], "ASSIGN_TO_GROUP", workGroup);
                    }

                    if (StringUtil.isNotBlank(primaryUser))
                    {
                        PopulateDBParameter(param[c++], "ASSIGN_TO_USER", primaryUser);
                    }
                }

                // The count runs only when the caller passes -1 or 0; any other value is treated
                // as already known. Example: asking for page 3 with totalCount 57 keeps 57 and
                // skips the count query.
                if (totalCount == -1 || totalCount == 0)
                {
                    totalCount = givePagedCount(connection, param, sqlSelect);
                }
                // givePaged builds the paging command from the same SQL and parameter array, using
                // pageindex, pagesize, sortexpression and sorttype. Fill then loads that page into
                // dSet.
                dAdapter.SelectCommand = givePaged(connection, param, sqlSelect, pageindex, sortexpression, sorttype, pagesize);
                dAdapter.Fill(dSet);
            }
            catch (Exception e)
            {
                // Every input, roleDtoList included, is written to the fatal log before the
                // failure is rethrown as DaoException.
                Dictionary<string, object> paras = new Dictionary<string, object>();
                paras.Add("sortexpression", sortexpression);
                paras.Add("direction", direction);
                paras.Add("pageindex", pageindex);
                paras.Add("pagesize", pagesize);
                paras.Add("accno", accNo);
                paras.Add("cvor", cvor);
                paras.Add("NSCNo", NSCNo);
                paras.Add("legalName", legalName);
                paras.Add("dbaName", dbaName);
                paras.Add("appNo", appNo);
                paras.Add("appSubmitFromDate", appSubmitFromDate);
                paras.Add("appSubmitToDate", appSubmitToDate);
                paras.Add("permitVCENbr", permitVCENbr);
                paras.Add("permitFromEffDate", permitFromEffDate);
                paras.Add("permitToEffDate", permitToEffDate);
                paras.Add("createUser", createUser);
                paras.Add("userType", userType);
                paras.Add("srvcloc", srvcloc);
                paras.Add("PermitType", permitType);
                paras.Add("applStatus", applStatus);
                paras.Add("WorkGroup", workGroup);
                paras.Add("PrimaryUser", primaryUser);
                paras.Add("Approvalchk", approvalChk);
                paras.Add("queuePriority", queuePriority);
                paras.Add("queueType", queueType);
                paras.Add("roleDtoList", roleDtoList);
                paras.Add("viewallrecordsinQueue", viewAllRecordsInQueue);
                paras.Add("ViewRecordsAssignedtoTheirWorkgrp", viewRecordsAssignedtoTheirWorkgrp);
                paras.Add("ViewRecordsAssignedtoThem", viewRecordsAssignedtoThem);
                paras.Add("tagUids", tagUids);
                logger.fatal("Exception occured in ODWorkQueueDaoSql.getDsForWorkQueue()-Data["
                        + StringUtil.GiveStringOfParas(paras)
                        + "] : " + e.Message, e);
                throw new DaoException(
                        "Exception : ODWorkQueueDaoSql.getDsForWorkQueue() : "
                                + e.Message, e);
            }
            finally
            {
                // Closes the connection only when its state is not Closed. This runs after both
                // success and failure.
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending in ODWorkQueueDaoSql.getDsForWorkQueue() ");
            return dSet;
        }

        /// <summary>
        /// Counts the queue rows an inquiry would show. Unlike getDsForWorkQueue, it reads the
        /// viewer's role and user id from the session context and fixes the client join to
        /// PARENT_RIN_IND 'C'. It keeps only queue statuses 'S', 'A', 'D', 'F' and assignment
        /// statuses 'S', 'A', 'D', 'F', 'P', and it compares single values with = rather than IN
        /// lists. availableQTypes and roleDtoList appear only in the failure log. Each supplied
        /// filter becomes an AND condition whose parameter is filled afterwards.
        /// </summary>
        public int getWorkQueueDtosCountForInquiry(int accno, int applno, int cvor, string legalName,
                                        string srvcLoc, DateTime applDate, string applStatus, string qPriority, string qtype,
                                        string permitType, string primWrkgrp, string primUser, string createUser,
                                        string NscNo, string Approvalchk, List<MvRoleDto> roleDtoList, bool viewallRecordsinQueue, List<string> availableQTypes, List<string> defaultwrkgrp, bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem)
        {
            logger.debug("Entering in ODWorkQueueDaoSql.getWorkQueueDtosCountForInquiry()");

            // The role "Admin" (exact, case-sensitive match) becomes an empty userrole, which
            // later skips the workgroup condition. Any other role is upper-cased and used as the
            // ASSIGN_TO_GROUP value.
            SessionContext sessioncontext = _Util.SessionContext;
            string userrole = "";

            if (sessioncontext.Role == "Admin")
            {
                userrole = "";
            }
            else
            {
                userrole = sessioncontext.Role.ToUpper();
            }

            string userid = "";
            userid = sessioncontext.getUserId();

            // paras exists only for the failure log. It stops at defaultwrkgrp and omits the two
            // view flags.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accno", accno);
            paras.Add("applno", applno);
            paras.Add("cvor", cvor);
            paras.Add("legalName", legalName);
            paras.Add("srvcLoc", srvcLoc);
            paras.Add("applDate", applDate);
            paras.Add("applStatus", applStatus);
            paras.Add("qPriority", qPriority);
            paras.Add("qtype", qtype);
            paras.Add("permitType", permitType);
            paras.Add("primWrkgrp", primWrkgrp);
            paras.Add("primUser", primUser);
            paras.Add("createUser", createUser);
            paras.Add("NscNo", NscNo);
            paras.Add("Approvalchk", Approvalchk);
            paras.Add("roleDtoList", roleDtoList);
            paras.Add("viewallRecordsinQueue", viewallRecordsinQueue);
            paras.Add("availableQTypes", availableQTypes);
            paras.Add("defaultwrkgrp", defaultwrkgrp);


            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader dReader = null;
            int count = 0;
            // The base text already ends inside WHERE, so every filter below is appended with a
            // leading AND.
            string sqlSelect = @"SELECT COUNT (*) AS RecordCount FROM coo.MCS_PERMIT_ODOW O INNER JOIN coo.MCS_PERMIT_ODOW_SUP B
                ON O.ACCOUNT_NBR = B.ACCOUNT_NBR AND 
                 O.PERMIT_CD = B.PERMIT_CD AND 
                 O.PERMIT_CCYY = B.PERMIT_CCYY AND
                 O.SEQ_NBR = B.SEQ_NBR 
                 INNER JOIN coo.MCS_WORK_QUEUE Q ON B.QUEUE_ID =Q.QUEUE_ID 
                 INNER JOIN  coo.MCS_WORK_QUEUE_ASSIGN S ON Q.QUEUE_ID =S.QUEUE_ID
                 INNER JOIN dbo.MCS_CLIENT C ON O.ACCOUNT_NBR=C.CAN  AND C.PARENT_RIN_IND ='C' AND C.UID1=(SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN = C.CAN) 
                 INNER JOIN dbo.MCS_BUS_CLIENT D ON O.ACCOUNT_NBR=D.CAN AND D.UID1 =( SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = D.CAN)
                 INNER JOIN coo.CD_PERMIT_TYPE AS P on p.PERMIT_CD =B.PERMIT_CD and p.PERMIT_SEQ_NBR =B.PERMIT_SEQ_NBR
WHERE 
Q.STATUS in ('S', 'A', 'D', 'F') AND  
S.STATUS in ('S', 'A', 'D', 'F', 'P') ";

            string sql = "";

            try
            {

                connection = getDatabaseConnection();

                int paramcount = 0;


                // Uses the raw session role, not the upper-cased userrole. A role listed in
                // defaultwrkgrp counts primary assignments (APPROVAL_ORDER 0); any other role
                // counts approval-order-1 assignments. A null defaultwrkgrp throws here, and the
                // catch wraps it as DaoException.
                if (defaultwrkgrp.Contains(sessioncontext.Role))
                {
                    sqlSelect += " AND S.APPROVAL_ORDER = 0  ";
                }
                else
                {
                    sqlSelect += " AND S.APPROVAL_ORDER = 1  ";
                }


                if (accno > 0)
                {
                    sqlSelect += " AND O.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paramcount++;
                }

                if (cvor > 0)
                {
                    sqlSelect += " AND C.PARENT_RIN = @PARENT_RIN ";
                    paramcount++;
                }

                if (applno > 0)
                {
                    sqlSelect += " AND B.APPLICATION_NBR = @APPLICATION_NBR  ";
                    paramcount++;
                }

                if (StringUtil.isNotBlank(legalName))
                {
                    sqlSelect += " AND D.BUS_NAME LIKE @BUS_NAME ";
                    paramcount++;
                }

                if (StringUtil.isNotBlank(srvcLoc))
                {
                    sqlSelect += " AND Q.SRVC_LOC_ID = @SRVC_LOC_ID ";
                    paramcount++;
                }

                if (applDate != DateTime.MinValue)
                {
                    // DUE_DATE is converted with style 101 to mm/dd/yyyy text before being
                    // compared with the parameter that holds applDate.
                    sqlSelect += " AND CONVERT(VARCHAR(12), Q.DUE_DATE, 101) = @DUE_DATE ";
                    paramcount++;
                }

                if (StringUtil.isNotBlank(applStatus))
                {
                    sqlSelect += " AND O.PERMIT_APP_STATUS = @PERMIT_APP_STATUS ";
                    paramcount++;
                }

                if (StringUtil.isNotBlank(qPriority))
                {
                    sqlSelect += " AND Q.QUEUE_PRIORITY = @QUEUE_PRIORITY  ";
                    paramcount++;
                }

                if (StringUtil.isNotBlank(permitType))
                {
                    sqlSelect += " AND P.PERMIT_CD = @PERMIT_CD ";
                    paramcount++;
                }


                if (StringUtil.isNotBlank(createUser))
                {
                    sqlSelect += " AND Q.CREATE_USERID = @CREATE_USERID ";
                    paramcount++;
                }


                if (StringUtil.isNotBlank(NscNo))
                {
                    sqlSelect += " AND C.NSC = @NSC ";
                    paramcount++;
                }

                if (StringUtil.isNotBlank(qtype))
                {
                    sqlSelect += " AND Q.QUEUE_TYPE = @QUEUE_TYPE ";
                    paramcount++;
                }

                // Without view-all rights, the workgroup flag filters on the upper-cased role
                // (skipped for Admin) and the own-records flag filters on the session user id.
                // With neither flag set, no assignment condition is added.
                if (!viewallRecordsinQueue)
                {

                    if (ViewRecordsAssignedtoTheirWorkgrp)
                    {
                        if (StringUtil.isNotBlank(userrole))
                        {
                            sqlSelect += " AND S.ASSIGN_TO_GROUP = @ASSIGN_TO_GROUP ";
                            paramcount++;
                        }
                    }

                    else if (ViewRecordsAssignedtoThem)
                    {
                        if (StringUtil.isNotBlank(userid))
                        {
                            sqlSelect += "And S.ASSIGN_TO_USER = @ASSIGN_TO_USER ";
                            paramcount++;
                        }
                    }

                }

                else
                {
                    // View-all matches group and user with LIKE and % on both sides. A blank or
                    // null primWrkgrp becomes '%%', which matches every non-null group. Example:
                    // primUser 'JS' matches 'JSMITH' and 'AJS'.
                    sqlSelect += " AND S.ASSIGN_TO_GROUP like @LIKE_ASSIGN_TO_GROUP And S.ASSIGN_TO_USER like @LIKE_ASSIGN_TO_USER  ";
                    paramcount++;
                    paramcount++;
                }

                sql = sqlSelect;
                cStmt = CreateDBCommand(connection, sql);
                DbParameter[] param = CreateDBParameter(cStmt, paramcount);
                int c = 0;

                if (accno > 0)
                {
                    PopulateDBParameter(param[c++], "ACCOUNT_NBR", accno);
                }
                if (applno > 0)
                {
                    PopulateDBParameter(param[c++], "APPLICATION_NBR", applno);
                }
                if (cvor > 0)
                {
                    PopulateDBParameter(param[c++], "PARENT_RIN", cvor);
                }
                if (StringUtil.isNotBlank(srvcLoc))
                {
                    PopulateDBParameter(param[c++], "SRVC_LOC_ID", srvcLoc);
                }
                if (applDate != DateTime.MinValue)
                {
                    PopulateDBParameter(param[c++], "DUE_DATE", applDate);
                }
                if (StringUtil.isNotBlank(applStatus))
                {
                    PopulateDBParameter(param[c++], "PERMIT_APP_STATUS", applStatus);
                }
                if (StringUtil.isNotBlank(qPriority))
                {
                    PopulateDBParameter(param[c++], "QUEUE_PRIORITY", qPriority);
                }

                if (StringUtil.isNotBlank(permitType))
                {
                    PopulateDBParameter(param[c++], "PERMIT_CD", permitType);
                }
                if (StringUtil.isNotBlank(createUser))
                {
                    PopulateDBParameter(param[c++], "CREATE_USERID", createUser);
                }
                if (StringUtil.isNotBlank(NscNo))
                {
                    PopulateDBParameter(param[c++], "NSC", NscNo);
                }
                if (StringUtil.isNotBlank(qtype))
                {
                    PopulateDBParameter(param[c++], "QUEUE_TYPE", qtype);
                }

                if (StringUtil.isNotBlank(legalName))
                {
                    PopulateDBParameter(param[c++], "BUS_NAME", "%" + legalName + "%");
                }

                if (!viewallRecordsinQueue)
                {

                    if (ViewRecordsAssignedtoTheirWorkgrp)
                    {
                        if (StringUtil.isNotBlank(userrole))
                        {
                            PopulateDBParameter(param[c++], "ASSIGN_TO_GROUP", userrole);
                        }
                    }

                    else if (ViewRecordsAssignedtoThem)
                    {
                        if (StringUtil.isNotBlank(userid))
                        {
                            PopulateDBParameter(param[c++], "ASSIGN_TO_USER", userid);
                        }
                    }

                }

                else
                {
                    PopulateDBParameter(param[c++], "LIKE_ASSIGN_TO_GROUP", "%" + primWrkgrp + "%");
                    PopulateDBParameter(param[c++], "LIKE_ASSIGN_TO_USER", "%" + primUser + "%");
                }

                cStmt.Parameters.AddRange(param);

                dReader = cStmt.ExecuteReader();


                // COUNT returns a single row, and a NULL in it is read as 0.
                while (dReader.Read())
                {
                    count = dReader["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(dReader["RecordCount"]);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ODWorkQueueDaoSql.getWorkQueueDtosCountForInquiry() -Data["
                    + StringUtil.GiveStringOfParas(paras)
                    + "] Exception : " + e.Message, e);
                throw new DaoException(
                        "Exception : ODWorkQueueDaoSql.getWorkQueueDtosCountForInquiry() : "
                                + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODWorkQueueDaoSql.getWorkQueueDtosCountForInquiry() -Data["
                    + StringUtil.GiveStringOfParas(paras)
                    + "] Exception : " + e.Message, e);
                throw new DaoException(
                        "Exception : ODWorkQueueDaoSql.getWorkQueueDtosCountForInquiry() : "
                                + e.Message, e);
            }
            finally
            {
                if (connection != null && connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }

            return count;
        }

        /// <summary>
        /// Overwrites the row identified by the DTO's ACCOUNT_NBR and QUEUE_ID with the DTO's
        /// current values, except the two creation fields. The affected-row count is not checked,
        /// so when no row matches, the call returns normally. Cleanup and failure handling follow
        /// insertWorkQueue.
        /// </summary>
        public void updateWorkQueue(ODWorkQueueDto odWorkQueueDto)
        {
            logger.debug("Entering ODWorkQueueDaoSql.updateWorkQueue()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_UPDATE_WORK_QUEUE);
                int q = 0;
                // There are 25 slots: the 27 insert fields without CREATE_TS and CREATE_USERID. q
                // advances once per field, so this count must change whenever the list does.
                DbParameter[] param = CreateDBParameter(cStmt, 25);
                PopulateDBParameter(param[q++], "QUEUE_ID", odWorkQueueDto.getQueueId());
                PopulateDBParameter(param[q++], "ACCOUNT_NBR", odWorkQueueDto.getAccountNbr());
                PopulateDBParameter(param[q++], "QUEUE_TYPE", odWorkQueueDto.getQueueType());
                PopulateDBParameter(param[q++], "STATUS", odWorkQueueDto.getStatus());
                PopulateDBParameter(param[q++], "ALT_INDEX_TYPE", odWorkQueueDto.getAltIndexType());
                PopulateDBParameter(param[q++], "ALTERNATIVE_INDEX", odWorkQueueDto.getAlternativeIndex());
                PopulateDBParameter(param[q++], "QUEUE_AGENT", odWorkQueueDto.getQueueAgent());
                PopulateDBParameter(param[q++], "QUEUE_PRIORITY", odWorkQueueDto.getQueuePriority());
                PopulateDBParameter(param[q++], "DUE_DATE", odWorkQueueDto.getDueDate());
                PopulateDBParameter(param[q++], "DUE_TIME", odWorkQueueDto.getDueTime());
                PopulateDBParameter(param[q++], "QUEUE_RECEIPT_ACK", odWorkQueueDto.getQueueRecipientAck());
                PopulateDBParameter(param[q++], "QUEUE_CYCLE", odWorkQueueDto.getQueueCycle());
                PopulateDBParameter(param[q++], "WORKSTATION_ID", odWorkQueueDto.getWorkStationId());
                PopulateDBParameter(param[q++], "LAST_UPD_TS", odWorkQueueDto.getLastUpdTs());
                // Upper-cases the same four fields as setStatement.
                PopulateDBParameterToUpper(param[q++], "LAST_UPD_USERID", odWorkQueueDto.getLastUpdUserId());
                PopulateDBParameterToUpper(param[q++], "OFFICE_ID", odWorkQueueDto.getOfficeId());
                PopulateDBParameter(param[q++], "APPLICATION_NBR", odWorkQueueDto.getApplicationNo());
                PopulateDBParameterToUpper(param[q++], "PERMIT_NBR", odWorkQueueDto.getPermitNo());
                PopulateDBParameterToUpper(param[q++], "VCE_FILE_NBR", odWorkQueueDto.getVceFileNo());
                PopulateDBParameter(param[q++], "SRVC_LOC_ID", odWorkQueueDto.getServiceLocationId());
                PopulateDBParameter(param[q++], "FINAL_DISPOSITION_TS", odWorkQueueDto.getFinalDispositionTime());
                PopulateDBParameter(param[q++], "FR_INTERNAL_USER_F", odWorkQueueDto.getFrInternalUserF());
                PopulateDBParameter(param[q++], "QUEUE_HOLD_DAYS", odWorkQueueDto.QueueHoldDays);
                PopulateDBParameter(param[q++], "MCS_PRMT_JSON_UID", odWorkQueueDto.JSonDataUid);
                PopulateDBParameter(param[q++], "IS_MODIFIED", odWorkQueueDto.IsModified);
                cStmt.Parameters.AddRange(param);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueDaoSql.updateWorkQueue()-Data[" + StringUtil.InvokeMethods(odWorkQueueDto) + "]" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoSql.updateWorkQueue() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting ODWorkQueueDaoSql.updateWorkQueue()");
        }

        /// <summary>
        /// Returns the row for queueId mapped by rsToDto, or null when none exists. If several rows
        /// share the id, the last one read wins.
        /// </summary>
        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            logger.debug("Entering ODWorkQueueDaoSql.getWorkQueueDto()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader dReader = null;
            ODWorkQueueDto workQueueDto = null;
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("queueId", queueId);
            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_GET_WORK_QUEUE_DTO);
                DbParameter[] param = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(param[0], "QUEUE_ID", queueId);
                cStmt.Parameters.AddRange(param);
                dReader = cStmt.ExecuteReader();
                while (dReader.Read())
                {
                    workQueueDto = rsToDto(dReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueDaoSql.getWorkQueueDto()-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoSql.getWorkQueueDto() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting ODWorkQueueDaoSql.getWorkQueueDto()");
            return workQueueDto;
        }

        /// <summary>
        /// Returns every queue row whose APPLICATION_NBR is in the list, mapped by rsToDto, or an
        /// empty list when none match. The condition is built by addQueryArray and appended to the
        /// prefix query rather than bound as a parameter. A null list throws at ToArray before the
        /// try, so that failure is neither logged nor wrapped.
        /// </summary>
        public List<ODWorkQueueDto> getWorkQueueDtoFromApplicationNbrs(List<int> applicationNbrs)
        {
            logger.debug("Entering ODWorkQueueDaoSql.getWorkQueueDtoFromApplicationNbrs()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader dReader = null;
            List<ODWorkQueueDto> workQueueDtos = new List<ODWorkQueueDto>();
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("applicationNbrs", applicationNbrs.ToArray());
            StringUtil.getCommaSeparatedStringFromArray(applicationNbrs.ToArray());
            try
            {
                connection = getDatabaseConnection();
                // Works on a local copy, so the shared static prefix is not changed between calls.
                string SQL_GET_WORK_QUEUE_DTO_FROM_APPLICATION_NBR2 = SQL_GET_WORK_QUEUE_DTO_FROM_APPLICATION_NBR;

                // The condition is appended only for a non-empty list.
                if (applicationNbrs.Count > 0)
                {
                    SQL_GET_WORK_QUEUE_DTO_FROM_APPLICATION_NBR2 = SQL_GET_WORK_QUEUE_DTO_FROM_APPLICATION_NBR2 + addQueryArray("APPLICATION_NBR", applicationNbrs.ToArray(), true);
                }

                cStmt = CreateDBCommand(connection, SQL_GET_WORK_QUEUE_DTO_FROM_APPLICATION_NBR2);



                dReader = cStmt.ExecuteReader();
                while (dReader.Read())
                {
                    workQueueDtos.Add(rsToDto(dReader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueDaoSql.getWorkQueueDtoFromApplicationNbrs()-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoSql.getWorkQueueDtoFromApplicationNbrs() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting ODWorkQueueDaoSql.getWorkQueueDtoFromApplicationNbrs()");
            return workQueueDtos;
        }

        /// <summary>
        /// Builds a DTO from the reader's current row by column name; a null reader gives null. The
        /// reader must already be positioned on a row. All 27 columns are read, so the query must
        /// return each of them, which SELECT * does in both callers.
        /// </summary>
        private ODWorkQueueDto rsToDto(DbDataReader rs)
        {
            ODWorkQueueDto workQueueDto = null;
            if (rs != null)
            {
                workQueueDto = new ODWorkQueueDto();
                workQueueDto.setQueueId(getIntValue(rs, "QUEUE_ID"));
                workQueueDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                workQueueDto.setQueueType(getStringValue(rs, "QUEUE_TYPE"));
                workQueueDto.setStatus(getStringValue(rs, "STATUS"));
                workQueueDto.setAltIndexType(getStringValue(rs, "ALT_INDEX_TYPE"));
                workQueueDto.setAlternativeIndex(getStringValue(rs, "ALTERNATIVE_INDEX"));
                workQueueDto.setQueueAgent(getStringValue(rs, "QUEUE_AGENT"));
                workQueueDto.setQueuePriority(getIntValue(rs, "QUEUE_PRIORITY"));
                workQueueDto.setDueDate(getDateTimeValue(rs, "DUE_DATE"));
                // DUE_TIME is read with getTimeStampValue, while the other date columns use
                // getDateTimeValue.
                workQueueDto.setDueTime(getTimeStampValue(rs, "DUE_TIME"));
                workQueueDto.setQueueRecipientAck(getStringValue(rs, "QUEUE_RECEIPT_ACK"));
                workQueueDto.setQueueCycle(getIntValue(rs, "QUEUE_CYCLE"));
                workQueueDto.setWorkStationId(getStringValue(rs, "WORKSTATION_ID"));
                workQueueDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
                workQueueDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                workQueueDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                workQueueDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                workQueueDto.setOfficeId(getStringValue(rs, "OFFICE_ID"));
                workQueueDto.setApplicationNo(getIntValue(rs, "APPLICATION_NBR"));
                workQueueDto.setPermitNo(getStringValue(rs, "PERMIT_NBR"));
                workQueueDto.setVceFileNo(getStringValue(rs, "VCE_FILE_NBR"));
                workQueueDto.ServiceLocationId = getStringValue(rs, "SRVC_LOC_ID");
                workQueueDto.setFinalDispositionTime(getDateTimeValue(rs, "FINAL_DISPOSITION_TS"));
                workQueueDto.setFrInternalUserF(getStringValue(rs, "FR_INTERNAL_USER_F"));
                workQueueDto.QueueHoldDays = getIntValue(rs, "QUEUE_HOLD_DAYS");
                workQueueDto.JSonDataUid = getIntValue(rs, "MCS_PRMT_JSON_UID");
                workQueueDto.IsModified = getStringValue(rs, "IS_MODIFIED");
            }
            return workQueueDto;
        }

        /// <summary>
        /// Returns the next cycle for queueid: the highest existing QUEUE_CYCLE plus 1, or 1 when
        /// the queue has no rows. Example: existing cycles 1, 2 and 3 give 4. The command is made
        /// with connection.CreateCommand rather than CreateDBCommand, and failures are logged
        /// through OdowUtil.GiveStringOfParas.
        /// </summary>
        public int getNewWorkQueueCycle(int queueid)
        {
            logger.debug("Entering ODWorkQueueDaoSql.getNewWorkQueueCycle()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader dReader = null;
            int queueCycle = 0;
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("queueid", queueid);
            try
            {
                connection = getDatabaseConnection();
                cStmt = connection.CreateCommand();
                cStmt.CommandText = GET_MAX_WORK_QUEUE_CYCLE;
                cStmt.CommandType = CommandType.Text;
                DbParameter[] param = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(param[0], "QUEUE_ID", queueid);
                cStmt.Parameters.AddRange(param);
                object queueId = cStmt.ExecuteScalar();
                // ExecuteScalar gives DBNull for the NULL MAX, and it is replaced by 0 before
                // conversion.
                queueCycle = Convert.ToInt32(queueId != DBNull.Value ? queueId : 0);
                queueCycle = queueCycle + 1;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODWorkQueueDaoSql.getNewWorkQueueCycle()-Data[" + OdowUtil.GiveStringOfParas(paras) + "]:" + e.Message, e);
                throw new DaoException("Exception in ODWorkQueueDaoSql.getNewWorkQueueCycle():" + e.Message, e);
            }
            finally
            {
                if (dReader != null)
                    dReader.Close();
                if (cStmt != null)
                    cStmt.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending ODWorkQueueDaoSql.getNewWorkQueueCycle()");
            return queueCycle;
        }

        /// <summary>
        /// Removes every row with queueId whatever its account. Removing no rows is not treated as
        /// an error.
        /// </summary>
        public void deleteWorkQueueDto(int queueId)
        {
            logger.debug("Entering ODWorkQueueDaoSql.deleteWorkQueueDto()");
            DbConnection connection = null;
            DbCommand cStmt = null;
            int x = 0;
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("queueId", queueId);
            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_DELETE_WORK_QUEUE_DTO);
                DbParameter[] param = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(param[x++], "QUEUE_ID", queueId);
                cStmt.Parameters.AddRange(param);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueDaoSql.deleteWorkQueueDto()-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoSql.deleteWorkQueueDto() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting ODWorkQueueDaoSql.deleteWorkQueueDto()");
        }

        /// <summary>
        /// Returns the ids that SQL_getHoldedQueueIdForApproval yields for the given date, or an
        /// empty list when none qualify. Failures are logged and rethrown as plain Exception, not
        /// DaoException, so callers catching only DaoException will not see them. The finally
        /// closes the connection first, then disposes the command and closes the reader.
        /// </summary>
        public List<int> getHoldedQueueIdForApproval(DateTime date)
        {
            logger.debug("Entering ODWorkQueueDaoSql.getHoldedQueueIdForApproval()");


            List<int> queueIds = new List<int>();
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader dReader = null;

            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_getHoldedQueueIdForApproval);
                DbParameter[] param = CreateDBParameter(cStmt, 1);
                // The parameter name "date" must match the @date placeholder in the query.
                PopulateDBParameter(param[0], "date", date);
                cStmt.Parameters.AddRange(param);
                dReader = cStmt.ExecuteReader();
                while (dReader.Read())
                {
                    queueIds.Add(getIntValue(dReader, "QUEUE_ID"));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODWorkQueueDaoSql.getHoldedQueueIdForApproval():" + ex);
                throw new Exception("Exception in ODWorkQueueDaoSql.getHoldedQueueIdForApproval():" + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
            logger.debug("Exiting ODWorkQueueDaoSql.getHoldedQueueIdForApproval()");
            return queueIds;
        }

        /// <summary>
        /// Returns held queues inside their window as of date, leaving out the ids in
        /// ExcludeQueueids. The list is joined by StringUtil.getCommaSeparatedStringFromArray and
        /// written into a not in( ) clause; a blank result adds nothing. A null list throws inside
        /// the try and is rethrown as Exception. Cleanup matches getHoldedQueueIdForApproval.
        /// </summary>
        public List<int> getHoldedQueueIdForSubmit(DateTime date, List<int> ExcludeQueueids)
        {
            logger.debug("Entering ODWorkQueueDaoSql.getHoldedQueueIdForSubmit()");

            List<int> queueIds = new List<int>();
            DbConnection connection = null;
            DbCommand cStmt = null;
            DbDataReader dReader = null;

            try
            {
                string nquery = SQL_getHoldedQueueIdForSubmit;

                string queids = StringUtil.getCommaSeparatedStringFromArray(ExcludeQueueids.ToArray());

                if (!StringUtil.isBlank(queids))
                {
                    nquery = nquery + @" and d.QUEUE_ID not in(" + queids + ")";
                }

                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, nquery);
                DbParameter[] param = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(param[0], "date", date);
                cStmt.Parameters.AddRange(param);
                dReader = cStmt.ExecuteReader();
                while (dReader.Read())
                {
                    queueIds.Add(getIntValue(dReader, "QUEUE_ID"));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODWorkQueueDaoSql.getHoldedQueueIdForSubmit():" + ex);
                throw new Exception("Exception in ODWorkQueueDaoSql.getHoldedQueueIdForSubmit():" + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
            logger.debug("Exiting ODWorkQueueDaoSql.getHoldedQueueIdForSubmit()");
            return queueIds;
        }
    }
}
