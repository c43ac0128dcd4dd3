/*
 * Reads and writes over-dimension permit rows and their history through parameterized SQL
 * commands, and computes next sequence and permit numbers. Each public method opens its own
 * connection with getDatabaseConnection, builds a command with CreateDBCommand, binds values
 * through CreateDBParameter and PopulateDBParameter, and then executes it. On any exception the
 * method logs the input and rethrows it wrapped in a DaoException, and its finally block releases
 * the reader, command and connection. insertPermitODOW hands parameter binding to setStatement,
 * while insertPermitODOWHist binds its own list. The only state the methods share is the static
 * logger and the SQL text fields.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>Data Access Object Class Specific to Permit Approval Maintenance.</summary>
    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        /// <summary>
        /// A single static logger serves every instance; each method logs entry and exit at debug
        /// level and failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODPermitDaoSql));
        /// <summary>
        /// The static SQL fields from here down are declared without initial values in this class,
        /// and every instance shares them.
        /// </summary>
        private static string SQL_FETCH_PERMITRECORD_FOR_AMEND_PERMIT;
        private static string SQL_FETCH_PERMIT_RECORDS_FOR_AMEND_PERMIT;
        private static string FETCH_LATEST_PERMIT_SUP_RECORD;
        private static string SQL_UPDATE_ASYNC_TB;
        private static string SQL_UPDATE_FOR_WORKFLOW;
        private static string SQL_GET_PERMIT_DTO;
        private static string SQL_GET_PERMIT_DTO_BY_PERMIT_NBR;
        private static string SQL_GET_PERMIT_DTO_FOR_AMEND;
        private static string SQL_SEARCH_PERMIT_YEAR;
        private static string SQL_DELETE_PERMIT_ODOW;
        private static string SQL_GET_PERMIT_HIST_DTO;
        private static string SQL_GET_PERMIT_HIST_DTOS;
        private static string SQL_GET_PERMIT_HIST_DTO_FOR_ENQ;
        private static string SQL_GET_ISSUE_DATE_FROM_INVOICE_NBR;
        private static string SQL_UPDATE_ODOW_HIST;
        private static string SQL_DELETE_ODOW_HIST;
        private static string SQL_GET_DS_FOR_ANUAL_IN_PERMIT_ODOW;
        private static string SQL_GET_PERMIT_DTO_BY_PERMITID;
        private static string SQL_GET_ROUTE_FOR_ROUTEUID;
        private static string PERMIT_SUMMARY_REPORT;
        private static string SQL_GET_PERMIT_DETAILS;
        private static string SQL_GET_DS_FOR_VCE_IN_PERMIT_ODOW;
        /// <summary>
        /// Public static query text, so code outside this class can read it as well as the methods
        /// here.
        /// </summary>
        public static String ANNUAL_ISSUE_TOW_TRUCKS;
        // Query to Get Permit details by annual permit number
        public static String PERMIT_BY_ANNUAL_PERMIT_NBR;
        // View Query for Tow Trucks
        public static String TOW_TRUCK_CERTIFICATE_SEARCH;
        /// <summary>
        /// Private static query text for permit renewal lookups.
        /// </summary>
        private static string SQL_GET_PERMIT_DTO_RENEWAL;
        /// <summary>
        /// The expired-status update and select texts are public, so callers outside this class can
        /// use them directly.
        /// </summary>
        public static string UPDATE_PERMIT_EXPIRED_STATUS;
        public static string SELECT_PERMIT_EXPIRED_STATUS;
        /// <summary>
        /// Query texts for the batch jobs that process expired permits, stale-dated permits and
        /// renewal notices.
        /// </summary>
        private static string BATCH_PROCESS_DATA_FOR_EXPIRED_PERMITS;
        private static string BATCH_PROCESS_DATA_FOR_STALE_DATED_PERMITS;
        private static string BATCH_PROCESS_DATA_FOR_RENEWAL_NOTICE;
        /// <summary>
        /// Public query text for listing permits by account number.
        /// </summary>
        public static string SELECT_PERMIT_LIST_BY_ACC_NBR;
        /// <summary>
        /// Private query texts for counting permits and for fetching supplements by permit code and
        /// account, or by a special field value.
        /// </summary>
        private static string SQL_GET_PRV_NBR_PUR_PERMIT;
        private static string SQL_GET_NBR_ACTIVE_PERMIT;
        private static string SQL_GET_SUPPS_BY_PERMIT_CD_AND_ACCOUNT_NO;
        private static string SQL_GET_SUPPS_BY_SPECIAL_FIELD_VALUE;
        //Get the 'max permit year' details for the given account
        private String GET_DTO_FOR_MAX_YEAR_SQL = " SELECT C.SUP_NBR, A.*, BC.BUS_NAME FROM coo.MCS_PERMIT_ODOW A, coo.MCS_PERMIT_ODOW_SUP C, coo.MCS_PERMIT_BUS_CLIENT BC  \r\n\t\t   WHERE  A.PERMIT_CCYY = C.PERMIT_CCYY AND \r\n\t\t\t\t  A.ACCOUNT_NBR = C.ACCOUNT_NBR AND \r\n\t\t\t\t  A.PERMIT_CD = C.PERMIT_CD AND\r\n\t\t\t\t  A.PERMIT_CCYY = C.PERMIT_CCYY AND A.PERMIT_MM = C.PERMIT_MM AND  \r\n\t\t\t\t  A.SEQ_NBR = C.SEQ_NBR AND\r\n\t\t\t\t  C.SUP_NBR = (SELECT MAX(D.SUP_NBR) FROM coo.MCS_PERMIT_ODOW_SUP D \r\n\t\t\t\t\t\t\t   WHERE C.ACCOUNT_NBR = D.ACCOUNT_NBR AND \r\n\t\t\t\t\t\t\t\t\t C.PERMIT_CD = D.PERMIT_CD AND \r\n\t\t\t\t\t\t\t\t\t C.PERMIT_CCYY = D.PERMIT_CCYY AND  \r\n\t\t\t\t\t\t\t\t\t C.PERMIT_MM = D.PERMIT_MM AND \r\n\t\t\t\t\t\t\t\t\t C.SEQ_NBR = D.SEQ_NBR \r\n\t\t\t\t\t\t\t   ) AND \r\n\t\t\t\t  C.SUP_STAT_IND = 'C' AND\r\n\t\t\t\t  BC.ACCOUNT_NBR = A.ACCOUNT_NBR AND\r\n\t\t\t\t  BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT \r\n\t\t\t\t\t\t\t\tWHERE ACCOUNT_NBR = A.ACCOUNT_NBR)";

        //Permit Revocation Query
        private String COMMON_SEARCH_PERMIT_REVOCATION = " FROM MCS_PERMIT_ODOW A,\r\n\t\t\t\t\t\t  MCS_PERMIT_ODOW_SUP B,\r\n\t\t\t\t\t\t  MCS_PERMIT_ODOW_VEH C, \r\n\t\t\t\t\t\t  MCS_PERMIT_VEH D\r\n\t\t\t\t\t WHERE A.PERMIT_CCYY = (SELECT MAX(PERMIT_CCYY) FROM MCS_PERMIT_ODOW\r\n\t\t\t\t\t\t\t\t\t\t\tWHERE ACCOUNT_NBR = A.ACCOUNT_NBR) AND\t\t\r\n\t\t\t\t\t\t   B.ACCOUNT_NBR = A.ACCOUNT_NBR AND\r\n\t\t\t\t\t\t   B.PERMIT_CD = A.PERMIT_CD AND\r\n\t\t\t\t\t\t   B.PERMIT_CCYY = A.PERMIT_CCYY AND\r\n\t\t\t\t\t\t   B.SEQ_NBR = A.SEQ_NBR AND\r\n\t\t\t\t\t\t   C.ACCOUNT_NBR = A.ACCOUNT_NBR AND\r\n\t\t\t\t\t\t   C.PERMIT_CD = A.PERMIT_CD AND\r\n\t\t\t\t\t\t   C.PERMIT_CCYY = A.PERMIT_CCYY AND\r\n\t\t\t\t\t\t   C.SEQ_NBR = A.SEQ_NBR AND\r\n\t\t\t\t\t\t   C.AMENDMENT_NBR = B.SUP_NBR AND\r\n\t\t\t\t\t\t   C.VEH_ID = D.VEH_ID AND \r\n\t\t\t\t\t\t   C.VEH_UID = D.UID AND \r\n\t\t\t\t\t\t   (C.UNIT_NBR = 'PU1' OR C.UNIT_NBR = 'TRP') ";

        /// <summary>
        /// Leaves the three tables unjoined; only when SQL_PERMIT_DTO_WHERE is appended after it do
        /// the tables get their join and filter conditions.
        /// </summary>
        private String SQL_PERMIT_DTO_FROM = "Select * from coo.MCS_PERMIT_ODOW O,coo.MCS_PERMIT_ODOW_SUP S, coo.MCS_PERMIT_ROUTE R ";
        private String SQL_PERMIT_DTO_WHERE = "where \r\n\t\t\t\t\t\t\t\t\t\tO.ACCOUNT_NBR = @ACCOUNT_NBR AND \r\n\t\t\t\t\t\t\t\t\t\tS.PERMIT_NBR = @PERMIT_NBR AND\r\n\t\t\t\t\t\t\t\t\t\tO.ACCOUNT_NBR = S.ACCOUNT_NBR AND  \r\n\t\t\t\t\t\t\t\t\t\tO.PERMIT_CD=S.PERMIT_CD AND \r\n\t\t\t\t\t\t\t\t\t\tO.PERMIT_CCYY=S.PERMIT_CCYY AND O.PERMIT_MM = S.PERMIT_MM AND \r\n\t\t\t\t\t\t\t\t\t\tO.SEQ_NBR=S.SEQ_NBR AND\r\n\t\t\t\t\t\t\t\t\t\tR.R_UID = (Select ROUTE_UID from MCS_PERMIT_ODOW_SUP OS \r\n\t\t\t\t\t\t\t\t\t\twhere  O.ACCOUNT_NBR = OS.ACCOUNT_NBR AND  \r\n\t\t\t\t\t\t\t\t\t\tO.PERMIT_CD= OS.PERMIT_CD AND O.PERMIT_MM = OS.PERMIT_MM AND \r\n\t\t\t\t\t\t\t\t\t\tO.PERMIT_CCYY=OS.PERMIT_CCYY AND \r\n\t\t\t\t\t\t\t\t\t\tO.SEQ_NBR=OS.SEQ_NBR) ";
        /// <summary>
        /// Returns every ODOW row carrying the given request number, in ascending SEQ_NBR order.
        /// </summary>
        public String GET_PERMIT_DTO_LIST_BY_REQUEST_NBR = "SELECT * FROM coo.MCS_PERMIT_ODOW WHERE REQUEST_NBR = @REQUEST_NBR_IN ORDER BY SEQ_NBR";
        /// <summary>
        /// These six fields hold the qualified names of database sequence objects, one per permit
        /// kind plus one for VCE numbers, and not complete statements.
        /// </summary>
        public String GET_MAX_ANNUAL_PERMIT_SEQ_NBR = "coo.ANNUAL_PERMIT_NBR_SEQ_NBR_SEQUENCE";
        public String GET_MAX_SINGLE_PERMIT_SEQ_NBR = "coo.SINGLE_PERMIT_NBR_SEQ_NBR_SEQUENCE";
        public String GET_MAX_PROJECT_PERMIT_SEQ_NBR = "coo.PROJECT_PERMIT_NBR_SEQ_NBR_SEQUENCE";
        public String GET_MAX_SVC_PERMIT_SEQ_NBR = "coo.SVC_PERMIT_NBR_SEQ_NBR_SEQUENCE";
        public String GET_MAX_CERTIFICATE_PERMIT_SEQ_NBR = "coo.CERTIFICATE_PERMIT_NBR_SEQ_NBR_SEQUENCE";
        public String VCE_NBR_SEQ_NBR_SEQUENCE = "coo.VCE_NBR_SEQ_NBR_SEQUENCE";
        /// <summary>
        /// Yields NULL rather than a row count of zero when the account has no permit of that code,
        /// so a reader of the result has to treat DBNull as a possible value.
        /// </summary>
        public String GET_PERMIT_SEQ_NBR = "SELECT MAX(SEQ_NBR) FROM coo.MCS_PERMIT_ODOW WHERE\r\n\t\t\tACCOUNT_NBR=@ACCOUNT_NBR AND PERMIT_CD=@PERMIT_CD";
        /// <summary>
        /// Selects the identical-permit count and invoice number over the five-column ODOW-to-SUP
        /// join, and carries no filter of its own.
        /// </summary>
        private String SQL_GET_NO_OF_IDENTICAL_PERMIT = "Select O.NBR_OF_IDENTICAL_PERMIT, S.INVOICE_NBR from coo.MCS_PERMIT_ODOW O,coo.MCS_PERMIT_ODOW_SUP S\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t   WHERE \r\n\t\t\t\t\t\t\t\t\t\tO.ACCOUNT_NBR = S.ACCOUNT_NBR AND \r\n\t\t\t\t\t\t\t\t\t\tO.PERMIT_CD=S.PERMIT_CD AND \r\n\t\t\t\t\t\t\t\t\t\tO.PERMIT_CCYY=S.PERMIT_CCYY AND O.PERMIT_MM = S.PERMIT_MM AND \r\n\t\t\t\t\t\t\t\t\t\tO.SEQ_NBR=S.SEQ_NBR ";
        /// <summary>
        /// Reads the highest PERMIT_SEQ_NBR recorded in the permit type table for one base
        /// jurisdiction and permit code.
        /// </summary>
        private String GET_MAX_PERMIT_SEQ_NUMBER = "select MAX(PERMIT_SEQ_NBR) from  coo.CD_PERMIT_TYPE \r\n\t\t\t\t\t\t\t\t\t\t\t\t\twhere BASE_JUR=@BASE_JUR AND PERMIT_CD=@PERMIT_CD";

        /** Attribute declaration **/
        private static string SQL_INSERT_PERMIT_ODOW;
        /** SQl to Insert PermitODOW History **/
        private static string SQL_INSERT_PERMIT_ODOW_HIST;

        /** End of attribute declaration **/

        /// <summary>To Insert A Permit ODOW History into Database</summary>
        public void insertPermitODOWHist(ODPermitHistDto odPermitHistDto)
        {
            // Writes one history row, binding 48 named parameters: the 47 that setStatement binds
            // plus PERMIT_TS.
            logger.debug("Entering ODPermitDaoSql.insertPermitODOWHist()");
            DbConnection conn = null;
            DbCommand stmt = null;
            try
            {
                // A failure anywhere from here on lands in the catch block, where it is logged
                // with the full DTO and rethrown as a DaoException with the original exception as
                // its inner exception.
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_INSERT_PERMIT_ODOW_HIST);
                // The array size must equal the number of PopulateDBParameter calls below (37 + 3
                // + 8 = 48). Adding a column without raising it fails with an index out of range,
                // and raising it without filling the new slot leaves an empty entry in the array.
                DbParameter[] dbParms = CreateDBParameter(stmt, 48);
                // parmIndx advances once per call, so the array order follows the order of the
                // lines below. The third effective and expiry date pair sits right after the
                // second pair here, whereas setStatement places it last.
                int parmIndx = 0;
                PopulateDBParameter(dbParms[parmIndx++], "ACCOUNT_NBR", odPermitHistDto.getAccountNbr());
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_CD", odPermitHistDto.getPermitCD());
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_CCYY", odPermitHistDto.getPermitCCYY());
                PopulateDBParameter(dbParms[parmIndx++], "SEQ_NBR", odPermitHistDto.getSeqNbr());
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_TS", odPermitHistDto.PermitTs);
                PopulateDBParameter(dbParms[parmIndx++], "AC_UID", odPermitHistDto.getAccUID());
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_ISSUE_TS", odPermitHistDto.getPermitIssueTS());
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_EFF_DT", odPermitHistDto.getPermitEffDT());
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_EXP_DT", odPermitHistDto.getPermitExpDT());
                // Trim is called directly on the status, so a null status throws before the
                // insert, and the catch below reports it as a DaoException.
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_STATUS", odPermitHistDto.getPermitStatus().Trim());
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_STATUS_DT", odPermitHistDto.getPermitStatusDT());
                PopulateDBParameter(dbParms[parmIndx++], "REQUESTOR_NAME", odPermitHistDto.getRequesterName());
                PopulateDBParameter(dbParms[parmIndx++], "REQUEST_NBR", odPermitHistDto.getRequesterNbr());
                PopulateDBParameter(dbParms[parmIndx++], "REQUEST_DT", odPermitHistDto.getRequestDt());
                PopulateDBParameter(dbParms[parmIndx++], "REQUEST_TYPE", odPermitHistDto.getRequestType());
                PopulateDBParameter(dbParms[parmIndx++], "GROSS_WGT", odPermitHistDto.getGrossWGT());
                PopulateDBParameter(dbParms[parmIndx++], "TOTAL_AXLES", odPermitHistDto.getTotalAxles());
                PopulateDBParameter(dbParms[parmIndx++], "CREATE_TS", odPermitHistDto.getCreateTS());
                PopulateDBParameter(dbParms[parmIndx++], "CREATE_USERID", odPermitHistDto.getCreateUserId());
                PopulateDBParameter(dbParms[parmIndx++], "ESCORT_F", odPermitHistDto.getEscortF());
                PopulateDBParameter(dbParms[parmIndx++], "ISSUED_TO", odPermitHistDto.getIssueTo());
                PopulateDBParameter(dbParms[parmIndx++], "ISSUED_TO_LIMIT", odPermitHistDto.getIssueToLimit());
                PopulateDBParameter(dbParms[parmIndx++], "ROUTING_REQUIRED_F", odPermitHistDto.getRoutingReqF());
                PopulateDBParameter(dbParms[parmIndx++], "LAST_UPD_TS", odPermitHistDto.getLastUpdTs());
                PopulateDBParameter(dbParms[parmIndx++], "LAST_UPD_USERID", odPermitHistDto.getLastUpdUserId());
                PopulateDBParameter(dbParms[parmIndx++], "CONSECUTIVE_DAYS", odPermitHistDto.getIsConsecutiveDays());
                PopulateDBParameter(dbParms[parmIndx++], "LESSOR", odPermitHistDto.getLessorName());
                PopulateDBParameter(dbParms[parmIndx++], "SAFETY_USDOT", odPermitHistDto.getSafetyUsdot());
                PopulateDBParameter(dbParms[parmIndx++], "OFFICE_ID", odPermitHistDto.OfficeId);
                PopulateDBParameter(dbParms[parmIndx++], "NBR_OF_IDENTICAL_PERMIT", odPermitHistDto.IdenticalPermits);
                PopulateDBParameter(dbParms[parmIndx++], "CRED_LANG_PREF", odPermitHistDto.BilingualF);
                PopulateDBParameter(dbParms[parmIndx++], "MAILING_ADDR_UID", odPermitHistDto.MailingAddrUid);
                PopulateDBParameter(dbParms[parmIndx++], "EXEMPTION_CODE", odPermitHistDto.ExemptionCode);
                PopulateDBParameter(dbParms[parmIndx++], "FARM_PLT_VEH_F", odPermitHistDto.FarmPltVehF);
                PopulateDBParameter(dbParms[parmIndx++], "SRVC_LOCATION", odPermitHistDto.SrvcLocation);
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_APP_STATUS", odPermitHistDto.PermitAppStatus);
                PopulateDBParameter(dbParms[parmIndx++], "ORIGINAL_APPLICATION_F", odPermitHistDto.OriginalApplicationF);

                PopulateDBParameter(dbParms[parmIndx++], "EVALUATION_ONLY_F", odPermitHistDto.EvaluationOnlyF);
                PopulateDBParameter(dbParms[parmIndx++], "SUP_NBR", odPermitHistDto.SuppNbr);
                PopulateDBParameter(dbParms[parmIndx++], "WEEKEND_TRAVEL_F", odPermitHistDto.WeekendTravelF);

                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_EFF_DT2", odPermitHistDto.PermitEffDt2);
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_EXP_DT2", odPermitHistDto.PermitExpDt2);
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_EFF_DT3", odPermitHistDto.PermitEffDt3);
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_EXP_DT3", odPermitHistDto.PermitExpDt3);
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_MM", odPermitHistDto.PermitMm);
                PopulateDBParameter(dbParms[parmIndx++], "PERMIT_APP_STATUS_DT", odPermitHistDto.AppStatusDate);
                PopulateDBParameter(dbParms[parmIndx++], "CONTACT_UID", odPermitHistDto.ContactUid);
                PopulateDBParameter(dbParms[parmIndx++], "SRVC_PROVIDER_MAILING_ADDR_F", odPermitHistDto.SrvcProviderMailingAddF);

                // The parameters are attached only after every slot has been filled, so the
                // command never runs with a partly built list.
                stmt.Parameters.AddRange(dbParms);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log entry includes StringUtil.InvokeMethods output for the whole history DTO
                // next to the exception message, so it shows the input that failed.
                logger.fatal(
                    "Excepton ODPermitDaoSql.insertPermitODOWHist()-Data["
                        + StringUtil.InvokeMethods(odPermitHistDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.insertPermitODOWHist() : " + e.Message, e);
            }
            finally
            {
                // The command is disposed and the connection closed on both the success path and
                // the failure path. A failure in setup leaves stmt or conn null, which these
                // checks skip.
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            // Reached only on success; a failure leaves through the throw in the catch block after
            // the finally block has run.
            logger.debug("Exiting ODPermitDaoSql.insertPermitODOWHist()");
        }

        /// <summary>To Insert A Permit ODOW into Database</summary>
        public void insertPermitODOW(ODPermitDto permitDto)
        {
            // Inserts one current permit row and leaves the history table untouched;
            // insertPermitODOWHist writes history separately.
            logger.debug("Entering ODPermitDaoSql.insertPermitODOW()");
            DbConnection conn = null;
            DbCommand stmt = null;
            try
            {
                // The connection exists only for this call and is closed in the finally block, so
                // this insert does not join a transaction held by another method in this class.
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_INSERT_PERMIT_ODOW);
                // Passing null as the method name selects the only branch in setStatement that
                // fills and attaches parameters.
                setStatement(null, stmt, permitDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Excepton ODPermitDaoSql.insertPermitODOW()-Data["
                        + StringUtil.InvokeMethods(permitDto) + "] Exception :" + e.Message, e);
                // Callers see only DaoException, and the provider's exception travels as its inner
                // exception.
                throw new DaoException("Exception : ODPermitDaoSql.insertPermitODOW() : " + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.insertPermitODOW()");
        }

        /// <summary>
        /// Creates 47 parameters on the given command. Only when methodName is null does it fill
        /// them by fixed index and attach them; for any other value, none are attached to the
        /// command.
        /// </summary>
        public void setStatement(string methodName, DbCommand cStmt, ODPermitDto permitDto)
        {
            // The count here must match the highest index used below plus one (0 to 46 gives 47).
            DbParameter[] dbParms = CreateDBParameter(cStmt, 47);
            if (methodName == null)
            {
                PopulateDBParameter(dbParms[0], "ACCOUNT_NBR", permitDto.getAccountNbr());
                PopulateDBParameter(dbParms[1], "PERMIT_CD", permitDto.getPermitCD());
                PopulateDBParameter(dbParms[2], "PERMIT_CCYY", permitDto.getPermitCCYY());
                PopulateDBParameter(dbParms[3], "SEQ_NBR", permitDto.getSeqNbr());
                PopulateDBParameter(dbParms[4], "AC_UID", permitDto.getAccUID());
                PopulateDBParameter(dbParms[5], "PERMIT_ISSUE_TS", permitDto.getPermitIssueTS());
                PopulateDBParameter(dbParms[6], "PERMIT_EFF_DT", permitDto.getPermitEffDT());
                PopulateDBParameter(dbParms[7], "PERMIT_EXP_DT", permitDto.getPermitExpDT());
                // As in the history insert, a null status throws NullReferenceException here, and
                // insertPermitODOW turns it into a DaoException.
                PopulateDBParameter(dbParms[8], "PERMIT_STATUS", permitDto.getPermitStatus().Trim());
                PopulateDBParameter(dbParms[9], "PERMIT_STATUS_DT", permitDto.getPermitStatusDT());
                PopulateDBParameter(dbParms[10], "REQUESTOR_NAME", permitDto.getRequesterName());
                PopulateDBParameter(dbParms[11], "REQUEST_NBR", permitDto.getRequesterNbr());
                PopulateDBParameter(dbParms[12], "REQUEST_DT", permitDto.getRequestDt());
                PopulateDBParameter(dbParms[13], "REQUEST_TYPE", permitDto.getRequestType());
                PopulateDBParameter(dbParms[14], "GROSS_WGT", permitDto.getGrossWGT());
                PopulateDBParameter(dbParms[15], "TOTAL_AXLES", permitDto.getTotalAxles());
                PopulateDBParameter(dbParms[16], "CREATE_TS", permitDto.getCreateTS());
                PopulateDBParameter(dbParms[17], "CREATE_USERID", permitDto.getCreateUserId());
                PopulateDBParameter(dbParms[18], "ESCORT_F", permitDto.getEscortF());
                PopulateDBParameter(dbParms[19], "ISSUED_TO", permitDto.getIssueTo());
                PopulateDBParameter(dbParms[20], "ISSUED_TO_LIMIT", permitDto.getIssueToLimit());
                PopulateDBParameter(dbParms[21], "ROUTING_REQUIRED_F", permitDto.getRoutingReqF());
                PopulateDBParameter(dbParms[22], "LAST_UPD_TS", permitDto.getLastUpdTs());
                PopulateDBParameter(dbParms[23], "LAST_UPD_USERID", permitDto.getLastUpdUserId());
                PopulateDBParameter(dbParms[24], "CONSECUTIVE_DAYS", permitDto.getIsConsecutiveDays());
                PopulateDBParameter(dbParms[25], "LESSOR", permitDto.getLessorName());
                PopulateDBParameter(dbParms[26], "SAFETY_USDOT", permitDto.getSafetyUsdot());
                PopulateDBParameter(dbParms[27], "OFFICE_ID", permitDto.OfficeId);
                // The DTO's IdenticalPermits value feeds the NBR_OF_IDENTICAL_PERMIT column.
                PopulateDBParameter(dbParms[28], "NBR_OF_IDENTICAL_PERMIT", permitDto.IdenticalPermits);
                PopulateDBParameter(dbParms[29], "CRED_LANG_PREF", permitDto.BilingualF);
                PopulateDBParameter(dbParms[30], "MAILING_ADDR_UID", permitDto.MailingAddrUid);
                PopulateDBParameter(dbParms[31], "EXEMPTION_CODE", permitDto.ExemptionCode);
                PopulateDBParameter(dbParms[32], "FARM_PLT_VEH_F", permitDto.FarmPltVehF);
                PopulateDBParameter(dbParms[33], "SRVC_LOCATION", permitDto.SrvcLocation);
                PopulateDBParameter(dbParms[34], "PERMIT_APP_STATUS", permitDto.PermitAppStatus);
                PopulateDBParameter(dbParms[35], "ORIGINAL_APPLICATION_F", permitDto.OriginalApplicationF);

                PopulateDBParameter(dbParms[36], "EVALUATION_ONLY_F", permitDto.EvaluationOnlyF);
                PopulateDBParameter(dbParms[37], "SUP_NBR", permitDto.SuppNbr);
                PopulateDBParameter(dbParms[38], "WEEKEND_TRAVEL_F", permitDto.WeekendTravelF);

                PopulateDBParameter(dbParms[39], "PERMIT_EFF_DT2", permitDto.PermitEffDt2);
                PopulateDBParameter(dbParms[40], "PERMIT_EXP_DT2", permitDto.PermitExpDt2);
                // PERMIT_MM comes after the second date pair here, and the third date pair is
                // bound last, at indexes 45 and 46.
                PopulateDBParameter(dbParms[41], "PERMIT_MM", permitDto.PermitMm);
                PopulateDBParameter(dbParms[42], "PERMIT_APP_STATUS_DT", permitDto.AppStatusDate);
                PopulateDBParameter(dbParms[43], "CONTACT_UID", permitDto.ContactUid);
                PopulateDBParameter(dbParms[44], "SRVC_PROVIDER_MAILING_ADDR_F", permitDto.SrvcProviderMailingAddF);

                PopulateDBParameter(dbParms[45], "PERMIT_EFF_DT3", permitDto.PermitEffDt3);
                PopulateDBParameter(dbParms[46], "PERMIT_EXP_DT3", permitDto.PermitExpDt3);
                // All 47 parameters are attached in one step after they have been filled.
                cStmt.Parameters.AddRange(dbParms);
            }
        }

        /// <summary>
        /// Query text for updating the ODOW permit row.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_ODOW;

        /// <summary>To fetch the next sequence nbr for the given account and permit code</summary>
        public int getNewSeqNbr(int accountNo, String permitCD, int permitCCYY)
        {
            // Returns the NEW_SEQ value for one account and permit code, or -1 when the query
            // yields no row.
            logger.debug("Entering ODPermitDaoSql.getNewSeqNbr()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            // Held as Int16 because the column is read with getShortValue, then widened to int on
            // return; -1 marks "no row read".
            Int16 sequence = -1;
            // Used only to build the fatal log message; permitCCYY is not part of it and is not
            // bound to the query either.
            Dictionary<String, Object> methodParas = new Dictionary<String, Object>();
            methodParas.Add("accountNo", accountNo);
            methodParas.Add("permitCD", permitCD);
            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, GET_NEW_SEQ_NBR);
                DbParameter[] dbParms = CreateDBParameter(stmt, 2);
                // Only account number and permit code are bound, so the result depends on those
                // two values alone.
                PopulateDBParameter(dbParms[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(dbParms[1], "PERMIT_CD", permitCD);
                stmt.Parameters.AddRange(dbParms);
                rs = stmt.ExecuteReader();
                // Only the first row is read; any further rows are ignored.
                if (rs.Read())
                {
                    sequence = getShortValue(rs, "NEW_SEQ");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODPermitDaoSql.getNewSeqNbr()-Data["
                             + StringUtil.GiveStringOfParas(methodParas)
                             + "] " + e);
                throw new DaoException("Exception : ODPermitDaoSql.getNewSeqNbr() : " + e.Message, e);
            }
            finally
            {
                // Resources are closed in reverse order of creation, so the reader is closed
                // before its command is disposed and the connection is closed last.
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getNewSeqNbr()");
            return sequence;
        }

        /// <summary>
        /// Query texts used by getNewSeqNbr and getMaxPermitNbr.
        /// </summary>
        private static string GET_NEW_SEQ_NBR;
        private static string GET_MAX_PERMIT_NBR;
        private static string GET_MAX_END_PERMIT_NBR;

        /// <summary>To fetch the maximum permit nbr for the annual online permit process of ODOW Permits</summary>
        public int getMaxPermitNbr()
        {
            // Combines two scalar queries on one connection and returns the larger result, cut
            // down and stepped up by one when it is longer than five digits.
            logger.debug("Entering ODPermitDaoSql.getMaxPermitNbr()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbCommand anpStmt = null;
            int permitNbr = -1;
            int anpNbr = -1;
            int permitsupNbr = -1;
            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, GET_MAX_PERMIT_NBR);
                // Each scalar query runs once for the DBNull test and once more for the value. A
                // NULL result maps to 0, and an empty result, which ADO.NET returns as null, also
                // converts to 0 through Convert.ToInt32.
                permitNbr = Convert.ToInt32(stmt.ExecuteScalar() != DBNull.Value ? stmt.ExecuteScalar() : 0);
                anpStmt = CreateDBCommand(conn, GET_MAX_END_PERMIT_NBR);
                anpNbr = Convert.ToInt32(anpStmt.ExecuteScalar() != DBNull.Value ? anpStmt.ExecuteScalar() : 0);
                // Takes the larger of the two maxima; when they are equal, either value is used.
                permitsupNbr = permitNbr > anpNbr ? permitNbr : anpNbr;
                // Only values with more than five characters are trimmed and incremented. Example:
                // 1234567 drops its first four characters to "567", giving 567 + 1 = 568. A value
                // such as 12345 is returned as it is, with no increment.
                if (permitsupNbr.ToString().Length > 5)
                  permitsupNbr = (Convert.ToInt32(permitsupNbr.ToString().Remove(0, 4))) + 1;
            }
            catch (Exception e)
            {
                // No input values are logged because the method takes no parameters.
                logger.fatal("Exception occured in ODPermitDaoSql.getMaxPermitNbr()-Data[] " + e);
                throw new DaoException("Exception : ODPermitDaoSql.getMaxPermitNbr() : " + e.Message, e);
            }
            finally
            {
                // Both commands share the connection, so both are disposed before the connection
                // is closed.
                if (anpStmt != null)
                    anpStmt.Dispose();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getMaxPermitNbr()");
            // On the success path this is always the computed value; the initial -1 can only be
            // seen if the method exits through the exception path, which throws instead.
            return permitsupNbr;
        }
    }
}
