/*
 * Reads and writes permit account records through the connection, command and parameter helpers of
 * BasicDaoSql. Rows come back as ODAccountDto, ODBusClientDto, ODClientAddrDto, ODReportDto and
 * EntClientDto objects, or as DataSets for grids. Records are kept as versions: an insert adds a
 * new row under a UID taken from a stored-procedure sequence, and most reads pick the current
 * version with a correlated MAX(UID) subquery per account number or CAN. History reads cap that
 * MAX at a UID stored on a coo.MCS_PERMIT_CLIENT_HISTORY row, which gives the row as it stood at
 * that snapshot. Search methods append one AND clause and one named parameter per supplied filter,
 * and fill the parameter array in the same order the clauses were added. Each query or insert
 * method opens its own connection and closes it in finally; on a caught failure it logs the search
 * values and rethrows with the cause attached.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao.sql
{
    public class ODAccountDaoSql : BasicDaoSql, ODAccountDao
    {
        /// <summary>
        /// Static logger shared by all instances; the query methods write an entering and an ending
        /// debug line, plus a fatal line with the search values before they rethrow.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODAccountDaoSql));
        /// <summary>
        /// Names of stored procedures rather than SQL text. The sequence methods run them with
        /// CommandType.StoredProcedure and read the single value each one returns through
        /// ExecuteScalar.
        /// </summary>
        private static string PERMIT_AC_NBR_SEQUENCE = "coo.PERMIT_AC_NBR_SEQUENCE";
        private static string PERMIT_AC_UID_SEQUENCE = "coo.PERMIT_AC_UID_SEQUENCE";
        private static string PERMIT_ADDR_UID_SEQUENCE = "coo.PERMIT_ADDR_UID_SEQUENCE";
        private static string PERMIT_BUS_UID_SEQUENCE = "coo.PERMIT_BUS_UID_SEQUENCE";
        private static string PERMIT_HIST_UID_SEQUENCE = "coo.PERMIT_HIST_UID_SEQUENCE";

        /// <summary>
        /// Inserts one complete version of a permit client row. The 37 columns and the 37
        /// placeholders line up one-for-one with the parameters that setStatement builds. Adding a
        /// column therefore means adding it to the column list, to the VALUES list, to setStatement
        /// and to the array size passed to CreateDBParameter there.
        /// </summary>
        private static String SQL_INSERT_ODACCOUNT = "INSERT INTO coo.MCS_PERMIT_CLIENT\r\n" +
                  "               (ACCOUNT_NBR\r\n" +
                  "           ,ACCOUNT_UID\r\n" +
                  "           ,MCS_CAN\r\n" +
                  "           ,MCS_CLIENT_UID\r\n" +
                  "           ,TIN_TYPE\r\n" +
                  "           ,TIN\r\n" +
                  "           ,PERMIT_APP_TYPE\r\n" +
                  "           ,AC_STAT_IND\r\n" +
                  "           ,AC_STAT_EFF_DT\r\n" +
                  "           ,USDOT_NBR\r\n" +
                  "           ,MCS_COMMENT\r\n" +
                  "           ,VOID_F\r\n" +
                  "           ,VOID_REASON\r\n" +
                  "           ,BLANKET_F\r\n" +
                  "           ,PRE_ISSUE_F\r\n" +
                  "           ,OTHER_VIOLATION_F\r\n" +
                  "           ,VOID_DT\r\n" +
                  "           ,MONTHLY_BILL\r\n" +
                  "           ,REFUND_TO_ESCROW_F\r\n" +
                  "           ,ESCROW_ALLOWED_F\r\n" +
                  "           ,Batch_F\r\n" +
                  "           ,LAST_UPD_TS\r\n" +
                  "           ,LAST_UPD_USERID\r\n" +
                  "           ,COURIER_ACCT_NBR\r\n" +
                  "           ,COURIER_N\r\n" +
                  "           ,COURIER_PHONE\r\n" +
                  "           ,COURIER_PHONE_EXT\r\n" +
                  "           ,CRED_LANG_PREF\r\n" +
                  "           ,EMAIL_IND\r\n" +
                  "           ,EXEMPTION_TYPE\r\n" +
                  "           ,NSF_F\r\n" +
                  "           ,BAD_CHECK_LAST_DT\r\n" +
                  "           ,CREATE_TS\r\n" +
                  "           ,CREATE_USERID\r\n" +
                  "           ,OFFICE_ID\r\n" +
                  "           ,SRVC_LOCATION,PREPAID_THRESHOLD) VALUES\r\n" +
                  "           (@ACCOUNT_NBR\r\n" +
                  "           ,@ACCOUNT_UID\r\n" +
                  "           ,@MCS_CAN\r\n" +
                  "           ,@MCS_CLIENT_UID\r\n" +
                  "           ,@TIN_TYPE\r\n" +
                  "           ,@TIN\r\n" +
                  "           ,@PERMIT_APP_TYPE\r\n" +
                  "           ,@AC_STAT_IND\r\n" +
                  "           ,@AC_STAT_EFF_DT\r\n" +
                  "           ,@USDOT_NBR\r\n" +
                  "           ,@MCS_COMMENT\r\n" +
                  "           ,@VOID_F\r\n" +
                  "           ,@VOID_REASON\r\n" +
                  "           ,@BLANKET_F\r\n" +
                  "           ,@PRE_ISSUE_F\r\n" +
                  "           ,@OTHER_VIOLATION_F\r\n" +
                  "           ,@VOID_DT\r\n" +
                  "           ,@MONTHLY_BILL\r\n" +
                  "           ,@REFUND_TO_ESCROW_F\r\n" +
                  "           ,@ESCROW_ALLOWED_F\r\n" +
                  "           ,@Batch_F\r\n" +
                  "           ,@LAST_UPD_TS\r\n" +
                  "           ,@LAST_UPD_USERID\r\n" +
                  "           ,@COURIER_ACCT_NBR\r\n" +
                  "           ,@COURIER_N\r\n" +
                  "           ,@COURIER_PHONE\r\n" +
                  "           ,@COURIER_PHONE_EXT\r\n" +
                  "           ,@CRED_LANG_PREF\r\n" +
                  "           ,@EMAIL_IND\r\n" +
                  "           ,@EXEMPTION_TYPE\r\n" +
                  "           ,@NSF_F\r\n" +
                  "           ,@BAD_CHECK_LAST_DT\r\n" +
                  "           ,@CREATE_TS\r\n" +
                  "           ,@CREATE_USERID\r\n" +
                  "           ,@OFFICE_ID\r\n" +
                  "           ,@SRVC_LOCATION,@PREPAID_THRESHOLD)";

        /// <summary>
        /// Joins the permit row for a CAN with that CAN's client and business rows. It keeps only
        /// the highest ACCOUNT_UID per account number and the highest UID1 per CAN, so each account
        /// yields its current version. A.* comes first so rsToDtoForAllField can read the permit
        /// columns by their own names; the B and C columns ride along unmapped.
        /// </summary>
        private static String SQL_GET_OD_ACCOUNT_ = " SELECT A.*,B.UID1,B.CAN,B.TIN_TYPE,\r\n" +
                "                B.TIN,B.CLIENT_APP_TYPE,B.CLIENT_STATUS,B.DUP_CAN, B.CLIENT_TYPE,B.LEGACY_IRP_NBR ,B.BANKRPTCY_F,B.CASH_ONLY_F,B.BAD_CHECK_LAST_DT,\r\n" +
                "                B.IF_PENALTY_WAIVED_YR_QTR,B.IR_LAST_WAIVED_DT,B.BANKRPTCY_END_DT,B.REFUND_TO_ESCROW_F,B.ESCROW_ALLOWED_F,B.BANKRPTCY_START_DT,\r\n" +
                "                B.LAST_UPD_TS AS ENT_TS ,B.LAST_UPD_USERID AS ENT_USERID, \r\n" +
                "                B.MCS_COMMENT AS ENT_COMMENT,B.REFUND_TO_ESCROW_F, \r\n" +
                "                B.ESCROW_ALLOWED_F,B.USDOT_NBR, C.BUS_NAME,C.BUS_SHORT_NAME,\r\n" +
                "                B.RECORD_RETENTION_F ,  B.RECORD_RETENTION_F , \r\n" +
                "                C.BUS_TYPE,C.CONTACT_NAME,C.EMAIL_ADDR,\r\n" +
                "                C.BUS_PHONE,C.BUS_PHONE_EXT,C.BUS_FAX,C.LAST_UPD_TS AS BUS_TS, \r\n" +
                "                C.LAST_UPD_USERID AS BUS_USERID,C.E_FILER_F ,C.SRVC_PRVDR_ID \r\n" +
                "                FROM coo.MCS_PERMIT_CLIENT A,coo.MCS_CLIENT B,coo.MCS_BUS_CLIENT C \r\n" +
                "                WHERE A.MCS_CAN = B.CAN AND B.CAN = C.CAN AND \r\n" +
                "                A.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID)\r\n" +
                "                FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR=A.ACCOUNT_NBR) AND\r\n" +
                "                C.UID1 =( SELECT MAX(UID1) FROM coo.MCS_BUS_CLIENT \r\n" +
                "                WHERE CAN = B.CAN ) AND B.UID1 =\r\n" +
                "                (SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN = B.CAN )\r\n" +
                "                AND A.MCS_CAN = @CAN ";


        /// <summary>
        /// Looks up by TIN on the client table with no latest-version filter, so several versions
        /// or accounts can match. getTINAccount reads only the first row returned, and there is no
        /// ORDER BY to decide which row that is.
        /// </summary>
        private static String SQL_GET_TIN_ACCOUNT = " SELECT A.*,B.UID1,B.CAN,B.TIN_TYPE,\r\n" +
                "                B.TIN,B.CLIENT_APP_TYPE,B.CLIENT_STATUS,B.DUP_CAN, B.CLIENT_TYPE,B.LEGACY_IRP_NBR ,B.BANKRPTCY_F,B.CASH_ONLY_F,B.BAD_CHECK_LAST_DT,\r\n" +
                "                B.IF_PENALTY_WAIVED_YR_QTR,B.IR_LAST_WAIVED_DT,B.BANKRPTCY_END_DT,B.REFUND_TO_ESCROW_F,B.ESCROW_ALLOWED_F,B.BANKRPTCY_START_DT,\r\n" +
                "                B.LAST_UPD_TS AS ENT_TS ,B.LAST_UPD_USERID AS ENT_USERID, \r\n" +
                "                B.MCS_COMMENT AS ENT_COMMENT,B.REFUND_TO_ESCROW_F, \r\n" +
                "                B.ESCROW_ALLOWED_F,B.USDOT_NBR, C.BUS_NAME,C.BUS_SHORT_NAME,B.CONTACT_SUPERVISOR , \r\n" +
                "                B.RECORD_RETENTION_F , B.RETENTION_DATE, B.RECORD_RETENTION_F , B.RETENTION_DATE, \r\n" +
                "                C.BUS_TYPE,C.CONTACT_NAME,C.EMAIL_ID,\r\n" +
                "                C.BUS_PHONE,C.BUS_PHONE_EXT,C.BUS_FAX,C.LAST_UPD_TS AS BUS_TS, \r\n" +
                "                C.LAST_UPD_USERID AS BUS_USERID,C.E_FILER_F ,C.SRVC_PRVDR_ID \r\n" +
                "                FROM coo.MCS_PERMIT_CLIENT A, coo.MCS_CLIENT B, \r\n" +
                "                coo.MCS_BUS_CLIENT C WHERE A.MCS_CAN = B.CAN AND B.CAN = C.CAN AND B.TIN = @TIN ";

        /// <summary>
        /// The aliases ACT_COMMENT, ACT_TS and ACT_USERID hold the permit row's comment and audit
        /// fields apart from the ENT_ and BUS_ copies taken from the client and business tables.
        /// AccrsToDto reads those aliases.
        /// </summary>
        private static String SQL_FETCH_ACCOUNT = @"SELECT A.ACCOUNT_NBR, A.MCS_CAN, B.CAN, A.AC_STAT_IND, A.MCS_COMMENT AS ACT_COMMENT, A.AC_STAT_EFF_DT,A.LAST_UPD_TS AS ACT_TS, A.LAST_UPD_USERID AS ACT_USERID, B.UID1, B.TIN_TYPE,B.TIN,B.CLIENT_APP_TYPE, B.CLIENT_STATUS,B.DUP_CAN,B.CLIENT_TYPE,B.USDOT_NBR, B.LAST_UPD_TS AS ENT_TS,B.LAST_UPD_USERID AS ENT_USERID,B.REFUND_TO_ESCROW_F,B.ESCROW_ALLOWED_F,B.BANKRPTCY_START_DT, B.MCS_COMMENT AS ENT_COMMENT,B.REFUND_TO_ESCROW_F,B.IF_PENALTY_WAIVED_YR_QTR,B.IR_LAST_WAIVED_DT,B.BANKRPTCY_END_DT, B.ESCROW_ALLOWED_F,B.USDOT_NBR,B.LEGACY_IRP_NBR , B.BANKRPTCY_F,B.CASH_ONLY_F,B.BAD_CHECK_LAST_DT,B.CONTACT_SUPERVISOR ,B.RECORD_RETENTION_F , B.RETENTION_DATE,C.BUS_NAME,C.BUS_SHORT_NAME,C.BUS_TYPE,C.CONTACT_NAME,C.EMAIL_ID, C.BUS_PHONE,C.BUS_PHONE_EXT,C.BUS_FAX ,C.LAST_UPD_TS AS BUS_TS, C.SRVC_PRVDR_ID,C.LAST_UPD_USERID AS BUS_USERID,C.E_FILER_F FROM coo.MCS_PERMIT_CLIENT A,coo.MCS_CLIENT B,coo.MCS_BUS_CLIENT C WHERE B.CAN = C.CAN AND C.UID1 = (  SELECT MAX(UID1)  FROM coo.MCS_BUS_CLIENT WHERE CAN = B.CAN ) AND B.UID1 = ( SELECT MAX(UID1) FROM coo.MCS_CLIENT WHERE CAN = B.CAN ) AND A.ACCOUNT_NBR = @ACCOUNT_NBR";

        private static String SQL_UPDATE_ACCOUNT = " UPDATE coo.MCS_OD_CLIENT SET CAN = @CAN, AC_STAT_IND = @AC_STAT_IND, CELL_NO = @CELL_NO, VOID_REASON = @VOID_REASON, MCS_COMMENT = @MCS_COMMENT, BUS_TYPE = @BUS_TYPE, AC_STAT_EFF_DT = @AC_STAT_EFF_DT, LAST_UPD_TS = @LAST_UPD_TS, LAST_UPD_USERID = @LAST_UPD_USERID,  VOID_F = @VOID_F,  VOID_DT = @VOID_DT SRVC_PRVDR_ID=@SRVC_PRVDR_ID  WHERE  CAN = @CAN AND UID= @UID ";

        public static String GET_SQL_BY_ACCOUNTNBR = "SELECT B.ACCOUNT_NBR,B.MCS_CAN,B.ACCOUNT_UID,B.TIN_TYPE,B.TIN,B.PERMIT_APP_TYPE,\r\n" +
                "        B.AC_STAT_IND,C.E_FILER_F,B.REFUND_TO_ESCROW_F,B.ESCROW_ALLOWED_F,B.USDOT_NBR,B.LAST_UPD_TS AS ENT_TS ,B.LAST_UPD_USERID AS ENT_USERID,\r\n" +
                "        B.MCS_COMMENT AS ENT_COMMENT,B.PREPAID_THRESHOLD, C.CAN ,C.BUS_NAME,C.BUS_SHORT_NAME,\r\n" +
                "        C.BUS_TYPE,C.CONTACT_NAME,C.EMAIL_ADDR,C.BUS_PHONE,C.BUS_PHONE_EXT,C.BUS_FAX,\r\n" +
                "        C.LAST_UPD_TS AS BUS_TS,C.LAST_UPD_USERID AS BUS_USERID, B.MONTHLY_BILL , B.BATCH_F\r\n" +
                "        FROM coo.MCS_PERMIT_CLIENT B, dbo.MCS_BUS_CLIENT C \r\n" +
                "        WHERE \r\n" +
                "      \t  B.ACCOUNT_NBR = C.CAN\r\n" +
                "\t    AND \t  \r\n" +
                "\t      B.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                "\t    AND \r\n" +
                "          C.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = B.ACCOUNT_NBR) AND\r\n" +
                "\t\t  B.ACCOUNT_UID = (Select MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN)";

        /// <summary>
        /// Inquiry base: each account's current permit row joined to its current business row. The
        /// text ends in a closing parenthesis and a space, so callers can append AND clauses to it
        /// directly.
        /// </summary>
        public static String GET_SQL_BY_ACCOUNTNBR_FOR_INQUIRY = "SELECT * FROM coo.MCS_PERMIT_CLIENT B,dbo.MCS_BUS_CLIENT C WHERE \r\n" +
                "      \t        B.ACCOUNT_NBR = C.CAN AND \r\n" +
                "\t\t        B.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID)\r\n" +
                "                FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR=B.ACCOUNT_NBR) \r\n" +
                "                AND C.UID1=(SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN=B.ACCOUNT_NBR) ";

        public static String SQL_FETCH_HIST_RECORD = "SELECT *\r\n" +
                   "FROM   coo.MCS_PERMIT_CLIENT A\r\n" +
                   "WHERE  ACCOUNT_NBR = @ACCOUNT_NBR\r\n" +
                   "       AND ACCOUNT_UID = (SELECT Max(MCS_PERMIT_CLIENT_UID)\r\n" +
                   "                          FROM   coo.MCS_PERMIT_CLIENT_HISTORY\r\n" +
                   "                          WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR\r\n" +
                   "                                 AND MCS_PERMIT_CLIENT_UID < @HIST_UID)";

        /// <summary>
        /// The table name has no schema, so it resolves against the connection's default schema.
        /// The query picks the single highest ACCOUNT_UID among all rows that carry the TIN, so
        /// when several accounts share a TIN only the most recently numbered version comes back.
        /// </summary>
        private static String GET_SQL_BY_TIN = "SELECT * FROM MCS_PERMIT_CLIENT WHERE TIN=@TIN_IN AND ACCOUNT_UID IN \r\n" +
                    "        (SELECT MAX(ACCOUNT_UID) FROM MCS_PERMIT_CLIENT WHERE TIN=@TIN_IN )";

        /// <summary>
        /// Base query for getDsAccountDtosFor: each account's current permit row joined to its
        /// current business row on account number. This text and SqlInqiryForBaseJur both use A for
        /// the permit table and C for the business table. The filters appended later refer to
        /// A.ACCOUNT_NBR, A.MCS_CAN, A.TIN, A.USDOT_NBR and C.BUS_NAME.
        /// </summary>
        private static String SqlInqiry = "SELECT A.ACCOUNT_NBR,C.BUS_NAME, A.TIN, A.USDOT_NBR,A.MCS_CAN,C.CELL_PHONE ,C.BUS_TYPE FROM coo.MCS_PERMIT_CLIENT A,coo.MCS_PERMIT_BUS_CLIENT C WHERE A.ACCOUNT_NBR = C.ACCOUNT_NBR AND A.ACCOUNT_UID = (  SELECT MAX(ACCOUNT_UID)  FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = C.ACCOUNT_NBR )AND C.BUS_UID=(SELECT MAX(BUS_UID)  FROM MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR=A.ACCOUNT_NBR) ";
        /// <summary>
        /// Variant used when only a CAN is supplied. It reaches the business name through the
        /// client tables keyed by CAN, keeps the latest UID1 version of each, and keeps the latest
        /// permit version per MCS_CAN. Like SqlInqiry it ends in a parenthesis and a space, ready
        /// for appended clauses.
        /// </summary>
        private static String SqlInqiryForBaseJur = "SELECT A.ACCOUNT_NBR,C.BUS_NAME, B.TIN, A.MCS_CAN, \r\n" +
                    "            B.USDOT_NBR,C.BUS_TYPE FROM MCS_PERMIT_CLIENT A,MCS_CLIENT B,MCS_BUS_CLIENT C WHERE A.MCS_CAN = B.CAN AND \r\n" +
                    "            B.CAN = C.CAN AND C.UID1 = (SELECT MAX(UID1) FROM MCS_BUS_CLIENT WHERE CAN = B.CAN ) AND B.UID1 = \r\n" +
                    "            (SELECT MAX(UID1) FROM MCS_CLIENT WHERE CAN = B.CAN ) AND A.ACCOUNT_UID=(SELECT MAX(ACCOUNT_UID) \r\n" +
                    "            FROM MCS_PERMIT_CLIENT WHERE MCS_CAN=B.CAN) ";

        /// <summary>
        /// Adds one business-client version. Its 14 bracketed columns match the 14 parameter slots
        /// that setStatementForBusClient fills by fixed index, in the same order.
        /// </summary>
        private static String INSERT_MCS_PERMIT_BUS_CLIENT = "INSERT INTO coo.MCS_PERMIT_BUS_CLIENT\r\n" +
                    "           ([ACCOUNT_NBR],[BUS_UID],[BUS_NAME],[BUS_SHORT_NAME],[BUS_TYPE],[CONTACT_NAME],[E_FILER_F],[EMAIL_ID]\r\n" +
                    "           ,[CELL_PHONE],[BUS_PHONE],[BUS_PHONE_EXT],[BUS_FAX],[LAST_UPD_TS],[LAST_UPD_USERID]) VALUES (\r\n" +
                    "            @ACCOUNT_NBR, @BUS_UID,@BUS_NAME, @BUS_SHORT_NAME,@BUS_TYPE,@CONTACT_NAME,@E_FILER_F, @EMAIL_ID, \r\n" +
                    "            @CELL_PHONE,@BUS_PHONE,@BUS_PHONE_EXT,@BUS_FAX,@LAST_UPD_TS,@LAST_UPD_USERID)";
        /// <summary>
        /// Adds one address version. Its 18 placeholders match the fixed parameter slots 0 to 17 in
        /// setStatementForAddrClient, in column order.
        /// </summary>
        private static String INSERT_MCS_PERMIT_CLIENT_ADDR = "INSERT INTO coo.MCS_PERMIT_CLIENT_ADDR\r\n" +
                    "           ([ACCOUNT_NBR],[ADDR_UID],[PERMIT_TYPE_IND],[ADDR_TYPE],[ADDR_LINE1],[ADDR_LINE2],[CITY],[JUR],[ZIP]\r\n" +
                    "           ,[CITY_CD],[ZIP_DEL_POINT],[COUNTRY],[CNTY],[ADDR_EFF_DT],[ADDR_EXP_DT],[CNTY_CD],[LAST_UPD_TS]\r\n" +
                    "           ,[LAST_UPD_USERID]) VALUES(@ACCOUNT_NBR,@ADDR_UID,@PERMIT_TYPE_IND,@ADDR_TYPE,@ADDR_LINE1,@ADDR_LINE2,\r\n" +
                    "            @CITY, @JUR, @ZIP, @CITY_CD, @ZIP_DEL_POINT,@COUNTRY, @CNTY, @ADDR_EFF_DT, @ADDR_EXP_DT,@CNTY_CD,\r\n" +
                    "            @LAST_UPD_TS, @LAST_UPD_USERID)";

        private static String SQL_GET_ADDRESS_DETAIL = " SELECT * FROM coo.MCS_PERMIT_CLIENT_ADDR A,coo.MCS_PERMIT_CLIENT_HISTORY B " +
                    " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR " +
                    " AND A.ACCOUNT_NBR = @ACCOUNT_NBR " +
                    " AND B.HIST_UID = @HIST_UID " +
                    " AND A.ADDR_UID = ( SELECT MAX (ADDR_UID) " +
                    " FROM coo.MCS_PERMIT_CLIENT_ADDR " +
                    " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR " +
                    " AND ADDR_TYPE LIKE @ADDR_TYPE " +
                    " AND ADDR_UID <= B.MCS_PERMIT_CLIENT_ADDR_UID )";

        /// <summary>
        /// Latest address of one type from the client address table, keyed by CAN. The caller's
        /// account number is bound as that CAN.
        /// </summary>
        private static String SQL_GET_ADDRESS_DETAIL1 = " SELECT * FROM dbo.MCS_CLIENT_ADDR A WHERE A.CAN = @ACCOUNT_NBR " +
                    " AND A.UID1 = ( SELECT MAX (UID1) " +
                    " FROM dbo.MCS_CLIENT_ADDR " +
                    " WHERE CAN = A.CAN " +
                    " AND ADDR_TYPE LIKE @ADDR_TYPE )";
        /// <summary>
        /// Current report row for an account, meaning the row with the highest UID.
        /// </summary>
        private static String SQL_GET_REPORT_DETAIL = " SELECT * FROM coo.MCS_PERMIT_REPORT A WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR " +
                    " AND A.UID = ( SELECT MAX(UID) FROM coo.MCS_PERMIT_REPORT " +
                    " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR )";

        public static String SQL_GET_REPORT_DETAIL1 = " SELECT * FROM coo.MCS_PERMIT_REPORT A,coo.MCS_PERMIT_CLIENT_HISTORY B " +
                    " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR " +
                    " AND A.ACCOUNT_NBR = @ACCOUNT_NBR " +
                    " AND B.HIST_UID = @HIST_UID " +
                    " AND A.UID = ( SELECT MAX (UID) " +
                    " FROM coo.MCS_PERMIT_REPORT " +
                    " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR " +
                    " AND UID <= B.MCS_PERMIT_REPORT_UID )";


        /// <summary>
        /// Current permit client version: the row with the highest ACCOUNT_UID for the account.
        /// Both getMaxClientUIDDetail and getMaxClientUID run this same text; one maps the whole
        /// row and the other reads only the UID.
        /// </summary>
        private static String SQL_GET_CLIENT_DETAIL = " SELECT * FROM coo.MCS_PERMIT_CLIENT A\r\n" +
                      "                  WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR AND A.ACCOUNT_UID = \r\n" +
                      "                  (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT \r\n" +
                      "                  WHERE ACCOUNT_NBR = A.ACCOUNT_NBR)";

        /// <summary>
        /// Current business version of an account, chosen by the highest BUS_UID.
        /// </summary>
        private static String SQL_GET_BUS_CLIENT_DETAIL = " SELECT * FROM coo.MCS_PERMIT_BUS_CLIENT A\r\n" +
                      "                  WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR AND A.BUS_UID = \r\n" +
                      "                  (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT \r\n" +
                      "                  WHERE ACCOUNT_NBR = A.ACCOUNT_NBR)";


        /// <summary>
        /// Most recent address of any type for the account, chosen by the highest ADDR_UID. No
        /// ADDR_TYPE filter applies, so whichever type was inserted last is the one returned.
        /// </summary>
        private static String SQL_GET_CLIENT_ADDR_DETAIL = " SELECT * FROM coo.MCS_PERMIT_CLIENT_ADDR A\r\n" +
                      "                  WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR AND A.ADDR_UID = \r\n" +
                      "                  (SELECT MAX(ADDR_UID) FROM coo.MCS_PERMIT_CLIENT_ADDR \r\n" +
                      "                  WHERE ACCOUNT_NBR = A.ACCOUNT_NBR)";

        private static String SEARCH_ACOUNTNBR_TIN = "SELECT B.ACCOUNT_NBR,B.ACCOUNT_UID,B.TIN_TYPE,B.TIN,B.PERMIT_APP_TYPE,\r\n" +
                   "                B.AC_STAT_IND,C.E_FILER_F,B.REFUND_TO_ESCROW_F,B.ESCROW_ALLOWED_F,B.USDOT_NBR,B.LAST_UPD_TS AS ENT_TS ,B.LAST_UPD_USERID AS ENT_USERID,\r\n" +
                   "                B.MCS_COMMENT AS ENT_COMMENT, C.ACCOUNT_NBR ,C.BUS_NAME,C.BUS_SHORT_NAME,\r\n" +
                   "                C.BUS_TYPE,C.CONTACT_NAME,C.EMAIL_ID,C.BUS_PHONE,C.BUS_PHONE_EXT,C.BUS_FAX,\r\n" +
                   "                C.LAST_UPD_TS AS BUS_TS,C.LAST_UPD_USERID AS BUS_USERID\r\n" +
                   "                FROM MCS_PERMIT_CLIENT B, MCS_PERMIT_BUS_CLIENT C \r\n" +
                   "                WHERE B.ACCOUNT_NBR = C.ACCOUNT_NBR AND B.ACCOUNT_NBR = @ACCOUNT_NBR_IN or TIN=@TIN_IN AND \r\n" +
                   "                B.ACCOUNT_UID = (Select MAX(ACCOUNT_UID) FROM MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN or TIN=@TIN_IN )";

        /// <summary>
        /// Returns up to four rows: the latest address of each of the types 'P', 'M', 'S' and 'R'
        /// for the CAN. The join to MCS_PERMIT_CLIENT repeats each address once for every stored
        /// client version of the account, and DISTINCT folds those repeats back into one row.
        /// </summary>
        private static String SQL_GET_ADDRESS = "SELECT  DISTINCT A.ACCOUNT_NBR, A.ADDR_UID, A.PERMIT_TYPE_IND, \r\n" +
            "            A.ADDR_TYPE, A.ADDR_LINE1,A.ADDR_LINE2, A.CITY, \r\n" +
            "  \t \t\tA.JUR, A.ZIP, A.CITY_CD, A.ZIP_DEL_POINT,A.COUNTRY,\r\n" +
            "  \t \t\tA.LAST_UPD_TS, A.LAST_UPD_USERID, A.CNTY,\r\n" +
            "  \t \t\tA.ADDR_EFF_DT, A.ADDR_EXP_DT, A.CNTY_CD\r\n" +
            "  \t        FROM \r\n" +
            "  \t \t\tMCS_PERMIT_CLIENT_ADDR A,\r\n" +
            "  \t \t\tMCS_PERMIT_CLIENT B\r\n" +
            "  \t         WHERE \r\n" +
            "\t\t    A.ACCOUNT_NBR = B.ACCOUNT_NBR\r\n" +
            "  \t        AND\r\n" +
            "  \t \t\tB.MCS_CAN= @CAN_IN\r\n" +
            "  \t        AND\r\n" +
            "  \t \t\tA.ADDR_UID IN ((SELECT MAX(ADDR_UID) FROM MCS_PERMIT_CLIENT_ADDR WHERE MCS_CAN=@CAN_IN AND ADDR_TYPE='P'),\r\n" +
            "  \t \t\t\t\t  (SELECT MAX(ADDR_UID) FROM MCS_PERMIT_CLIENT_ADDR WHERE MCS_CAN=@CAN_IN AND ADDR_TYPE='M'),\r\n" +
            "                      (SELECT MAX(ADDR_UID) FROM MCS_PERMIT_CLIENT_ADDR WHERE MCS_CAN=@CAN_IN AND ADDR_TYPE='S'),\r\n" +
            "                      (SELECT MAX(ADDR_UID) FROM MCS_PERMIT_CLIENT_ADDR WHERE MCS_CAN=@CAN_IN AND ADDR_TYPE='R')\r\n" +
            "  \t \t\t\t\t )";

        /// <summary>
        /// Same pattern against the client address table keyed by CAN, with a fifth type 'Q'. The
        /// account number is matched as the CAN, and DISTINCT again collapses the repeats that come
        /// from several permit client versions of the same account.
        /// </summary>
        private static String SQL_GET_ADDRESS_BY_ACCOUNTNBR = "SELECT  DISTINCT A.CAN, A.UID1, A.APP_TYPE_IND, \r\n" +
                  "            A.ADDR_TYPE, A.ADDR_LINE1,A.ADDR_LINE2, A.CITY, \r\n" +
                  "  \t \t\tA.JUR, A.ZIP, A.CITY_CD, A.ZIP_DEL_POINT,A.COUNTRY,\r\n" +
                  "  \t \t\tA.LAST_UPD_TS, A.LAST_UPD_USERID, A.CNTY,\r\n" +
                  "  \t \t\tA.ADDR_EFF_DT, A.ADDR_EXP_DT \r\n" +
                  "  \t        FROM dbo.MCS_CLIENT_ADDR A,coo.MCS_PERMIT_CLIENT B \r\n" +
                  "  \t         WHERE A.CAN = B.ACCOUNT_NBR  AND\r\n" +
                  "  \t \t\tB.ACCOUNT_NBR= @ACCOUNT_NBR\r\n" +
                  "  \t        AND\r\n" +
                  "  \t \t\tA.UID1 IN ((SELECT MAX(UID1) FROM dbo.MCS_CLIENT_ADDR WHERE CAN=@ACCOUNT_NBR AND ADDR_TYPE='P'),\r\n" +
                  "  \t \t\t\t\t  (SELECT MAX(UID1) FROM dbo.MCS_CLIENT_ADDR WHERE CAN=@ACCOUNT_NBR AND ADDR_TYPE='M'),\r\n" +
                  "                      (SELECT MAX(UID1) FROM dbo.MCS_CLIENT_ADDR WHERE CAN=@ACCOUNT_NBR AND ADDR_TYPE='S'),\r\n" +
                  "                      (SELECT MAX(UID1) FROM dbo.MCS_CLIENT_ADDR WHERE CAN=@ACCOUNT_NBR AND ADDR_TYPE='R'),\r\n" +
                  "                      (SELECT MAX(UID1) FROM dbo.MCS_CLIENT_ADDR WHERE CAN=@ACCOUNT_NBR AND ADDR_TYPE='Q')\r\n" +
                  "  \t \t\t\t\t )";



        /// <summary>
        /// The table name has no schema. The query picks the latest ACCOUNT_UID per MCS_CAN, so one
        /// CAN maps to the single most recent permit version among all of its accounts.
        /// </summary>
        private static String GET_CAN = "SELECT * FROM MCS_PERMIT_CLIENT C WHERE C.ACCOUNT_UID=(SELECT MAX(ACCOUNT_UID) FROM MCS_PERMIT_CLIENT WHERE\r\n" +
                                        "            MCS_CAN=C.MCS_CAN) AND MCS_CAN=@CAN";

        /// <summary>
        /// Static base for getDtoForAccCliUsdot: the current permit version per account joined to
        /// the current business row whose CAN equals the account number. It ends with a space so
        /// AND clauses can follow. getDsAccountDtosForInquiry declares a local with the same name,
        /// which hides this field inside that method.
        /// </summary>
        private static String SQL_GET_INFO_ACC_CLI_USDOT = "SELECT A.ACCOUNT_NBR ,A.MCS_CAN ,A.USDOT_NBR,A.TIN, B.BUS_NAME FROM coo.MCS_PERMIT_CLIENT A ,dbo.MCS_BUS_CLIENT B WHERE \r\n" +
                                                            "                    A.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE \r\n" +
                                                            "                    ACCOUNT_NBR=A.ACCOUNT_NBR) AND B.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT\r\n" +
                                                            "                    WHERE CAN=B.CAN) AND A.ACCOUNT_NBR=B.CAN ";

        /// <summary>
        /// Builds one display string per account: the account number cast to text, then ' - ', then
        /// the business name, for example 1042 - ABC Freight. An account appears only when its
        /// latest report row carries the given service provider ID; an older report row with that
        /// ID does not count.
        /// </summary>
        private static String GET_REPORTING_SERVICE_LIST = "SELECT CAST((R.ACCOUNT_NBR) AS VARCHAR) + ' - ' + C.BUS_NAME AS SELECTEDCLIENTS\r\n" +
                                                            "                  FROM coo.MCS_PERMIT_REPORT R, coo.MCS_PERMIT_BUS_CLIENT C\r\n" +
                                                            "                  WHERE R.SRVC_PRVDR_ID = @SRVC_PRVDR_ID_IN AND\r\n" +
                                                            "\t                    R.ACCOUNT_NBR = C.ACCOUNT_NBR AND\t\t\t\t\t\t\r\n" +
                                                            "\t\t\t\t\t\tR.UID =  (SELECT MAX(UID) FROM coo.MCS_PERMIT_REPORT\r\n" +
                                                            "\t\t\t\t\t\t\t\t  WHERE ACCOUNT_NBR =  R.ACCOUNT_NBR) AND\r\n" +
                                                            "\t                    C.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT\r\n" +
                                                            "\t\t\t\t                     WHERE ACCOUNT_NBR = C.ACCOUNT_NBR) ";


        /// <summary>
        /// Current permit version of one account, read with SELECT * so that rsToDto finds every
        /// column it asks for.
        /// </summary>
        private static String SQL_GET_ODACCOUNT_BY_ACCOUNT_NBR = " SELECT* FROM coo.MCS_PERMIT_CLIENT A\r\n" +
"    WHERE ACCOUNT_UID=( SELECT MAX(ACCOUNT_UID) FROM coo. MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR=A.ACCOUNT_NBR)\r\n" +
"     AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";

        /// <summary>
        /// One exact version of an account, addressed by the account number and ACCOUNT_UID
        /// together.
        /// </summary>
        private static String SQL_GET_ODACCOUNT_BY_ACCOUNT_NBR_UID = " SELECT* FROM coo.MCS_PERMIT_CLIENT\r\n" +
"          WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND ACCOUNT_UID=@ACCOUNT_UID";

        /// <summary>
        /// Highest account number across all versions of all rows; MAX yields NULL when the table
        /// is empty.
        /// </summary>
        private string getMaxAccountNbr = " SELECT MAX(ACCOUNT_NBR) FROM coo.MCS_PERMIT_CLIENT ";

        /// <summary>
        /// Current permit version per account. The text ends in AND, so a predicate has to be
        /// appended before it can run.
        /// </summary>
        private string SQL_GET_ACCOUNTDTO_BY_ACCOUNT_STRING = "SELECT * FROM coo.MCS_PERMIT_CLIENT A WHERE \r\n" +
                    "         A.ACCOUNT_UID=(SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT\r\n" +
                    "         WHERE  ACCOUNT_NBR=A.ACCOUNT_NBR) AND ";

        /// <summary>
        /// Current versions of the client and business rows, leaving out CLIENT_TYPE 'S'. The
        /// A-to-B join condition is not part of this text; each filter that
        /// getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName appends carries B.CAN=A.CAN with it.
        /// </summary>
        private string SQL_SEARCH_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME = "SELECT DISTINCT A.*,B.BUS_NAME FROM dbo.MCS_CLIENT A,dbo.MCS_BUS_CLIENT B \r\n" +
                    "          WHERE B.UID1=(SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN=B.CAN)\r\n" +
                    "          AND A.UID1=(SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN=A.CAN) \r\n" +
                    "          AND CLIENT_TYPE !='S' ";

        /// <summary>
        /// Returns the highest stored account number by running the plain SELECT MAX in
        /// getMaxAccountNbr as a scalar command.
        /// </summary>
        public int GetMaxAccountNbr()
        {
            logger.debug("Entering in ODAccountDaoSql.GetMaxAccountNbr()");
            int maxid = 0;
            DbConnection con = null;
            try
            {
                // getDatabaseConnection comes from BasicDaoSql; the finally block closes whatever
                // connection it returns.
                con = getDatabaseConnection();
                // ExecuteScalar returns the single MAX value. On an empty table that value is
                // DBNull, which Convert.ToInt32 rejects, so the call ends in DaoException instead
                // of returning 0.
                maxid = Convert.ToInt32(this.CreateDBCommand(con, getMaxAccountNbr).ExecuteScalar());
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.GetMaxAccountNbr()-" + ex.Message, ex);
                // The original exception becomes the inner exception of DaoException, and the
                // fatal log records both its message and the exception itself.
                throw new DaoException("Exception : ODAccountDaoSql.GetMaxAccountNbr()-" + ex.Message, ex);
            }
            finally
            {
                // Closing in finally releases the connection even when the catch block rethrows.
                if (con != null) con.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.GetMaxAccountNbr()");
            return maxid;
        }

        /**
         * Get the new AccountNbrSeqId
         */
        public int getNewAccountNbrSeqId()
        {
            logger.debug("Entering in ODAccountDaoSql.getNewAccountNbrSeqId()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader result = null;

            // The 1 is only a starting value. The procedure's result overwrites it, and a failure
            // leaves through the catch block, so 1 is never what a failed call returns.
            int accountNbrSeqId = 1;

            try
            {
                conn = getDatabaseConnection();

                cStmt = conn.CreateCommand();
                // The command text is a procedure name rather than SQL, which is why CommandType
                // is set to StoredProcedure before the call.
                cStmt.CommandText = PERMIT_AC_NBR_SEQUENCE;
                cStmt.CommandType = System.Data.CommandType.StoredProcedure;
                // Convert.ToInt32 turns a null scalar into 0 and throws on DBNull. A procedure
                // that returns no result set therefore yields 0, while one that returns a NULL
                // value ends in DaoException.
                accountNbrSeqId = Convert.ToInt32(cStmt.ExecuteScalar());

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getNewAccountNbrSeqId():" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getNewAccountNbrSeqId():" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (cStmt != null) cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of ODAccountDaoSql.getNewAccountNbrSeqId()");
            return accountNbrSeqId;

        }

        /**
         * Get the new AccountUIDSeqId
         */
        public int getNewAccountUIDSeqId()
        {
            logger.debug("Entering in ODAccountDaoSql.getNewAccountUIDSeqId()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader result = null;

            // Same pattern as getNewAccountNbrSeqId, run against the account UID procedure. The
            // reads treat the largest ACCOUNT_UID per account as current, so a row inserted with a
            // UID lower than an existing one would not become the current version.
            int accountUIDSeqId = 1;

            try
            {
                conn = getDatabaseConnection();

                cStmt = conn.CreateCommand();
                cStmt.CommandText = PERMIT_AC_UID_SEQUENCE;
                cStmt.CommandType = System.Data.CommandType.StoredProcedure;
                accountUIDSeqId = Convert.ToInt32(cStmt.ExecuteScalar());

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getNewAccountUIDSeqId():" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getNewAccountUIDSeqId():" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (cStmt != null) cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of ODAccountDaoSql.getNewAccountUIDSeqId()");
            return accountUIDSeqId;

        }
        /**
         * Get the newAccountAddrUIDSeqId
         */
        public int getNewAccountAddrUIDSeqId()
        {
            logger.debug("Entering in ODAccountDaoSql.getNewAccountAddrUIDSeqId()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader result = null;

            int accountAddrUIDSeqId = 1;

            try
            {
                conn = getDatabaseConnection();

                cStmt = conn.CreateCommand();
                // Same pattern with the address UID procedure. Reads such as
                // SQL_GET_CLIENT_ADDR_DETAIL take the largest ADDR_UID as the current address.
                cStmt.CommandText = PERMIT_ADDR_UID_SEQUENCE;
                cStmt.CommandType = System.Data.CommandType.StoredProcedure;
                accountAddrUIDSeqId = Convert.ToInt32(cStmt.ExecuteScalar());

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getNewAccountAddrUIDSeqId():" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getNewAccountAddrUIDSeqId():" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (cStmt != null) cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of ODAccountDaoSql.getNewAccountAddrUIDSeqId()");
            return accountAddrUIDSeqId;

        }

        /**
         * Get the getNewAccountBusUIDSeqId
         */
        public int getNewAccountBusUIDSeqId()
        {
            logger.debug("Entering in ODAccountDaoSql.getNewAccountBusUIDSeqId()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader result = null;

            int accountBusUIDSeqId = 1;

            try
            {
                conn = getDatabaseConnection();

                cStmt = conn.CreateCommand();
                // Same pattern with the business UID procedure. SQL_GET_BUS_CLIENT_DETAIL and the
                // inquiry queries treat the largest BUS_UID per account as the current business
                // row.
                cStmt.CommandText = PERMIT_BUS_UID_SEQUENCE;
                cStmt.CommandType = System.Data.CommandType.StoredProcedure;
                accountBusUIDSeqId = Convert.ToInt32(cStmt.ExecuteScalar());

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getNewAccountBusUIDSeqId():" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getNewAccountBusUIDSeqId():" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (cStmt != null) cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of ODAccountDaoSql.getNewAccountBusUIDSeqId()");
            return accountBusUIDSeqId;

        }

        /**
         * Get the getNewAccountHistUIDSeqId
         */
        public int getNewAccountHistUIDSeqId()
        {
            logger.debug("Entering in ODAccountDaoSql.getNewAccountHistUIDSeqId()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader result = null;

            int accountHistUIDSeqId = 1;

            try
            {
                conn = getDatabaseConnection();

                cStmt = conn.CreateCommand();
                cStmt.CommandText = PERMIT_BUS_UID_SEQUENCE;
                cStmt.CommandType = System.Data.CommandType.StoredProcedure;
                accountHistUIDSeqId = Convert.ToInt32(cStmt.ExecuteScalar());

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getNewAccountHistUIDSeqId():" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getNewAccountHistUIDSeqId():" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (cStmt != null) cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of ODAccountDaoSql.getNewAccountHistUIDSeqId()");
            return accountHistUIDSeqId;

        }


        /// <summary>
        /// Inserts one new permit client version built from the DTO; nothing is updated in place.
        /// The DTO must already carry an ACCOUNT_UID above the account's existing ones, or the
        /// MAX(ACCOUNT_UID) reads will keep showing the older version.
        /// </summary>
        public void saveAccount(ODAccountDto odAccountDto)
        {
            logger.debug("Entering in ODAccountDaoSql.saveAccount()");
            DbConnection conn = null;
            DbCommand st = null;

            try
            {
                conn = getDatabaseConnection();
                // setStatement is called with a null method name, the only value for which it
                // attaches parameters to the command.
                st = this.CreateDBCommand(conn, SQL_INSERT_ODACCOUNT);
                setStatement(null, st, odAccountDto);
                st.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.saveAccount()-Data["
            + StringUtil.InvokeMethods(odAccountDto) + "] Exception :"
            + ex.Message, ex);
                // Any failure, including a constraint or conversion error raised by the insert, is
                // wrapped in DaoException with the cause attached. The fatal log prints the DTO's
                // values through StringUtil.InvokeMethods.
                throw new DaoException("Exception : ODAccountDaoSql.saveAccount(): " + ex.Message, ex);
            }
            finally
            {
                if (st != null) st.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.saveAccount()");

        }

        /// <summary>
        /// Fills the 37 @-parameters of SQL_INSERT_ODACCOUNT from the DTO. Slots are taken in the
        /// order index++ walks them, so the size passed to CreateDBParameter must equal the number
        /// of PopulateDBParameter calls. One call fewer would leave an unfilled slot for AddRange;
        /// one call more would run past the end of the array.
        /// </summary>
        public void setStatement(String methodName, DbCommand command, ODAccountDto odAccountDto)
        {
            // The array size, 37, is the number of placeholders in SQL_INSERT_ODACCOUNT.
            DbParameter[] param = this.CreateDBParameter(command, 37);
            int index = 0;
            // Only a null methodName attaches parameters; any other value returns with the command
            // still having none.
            if (methodName == null)
            {
                // The slot order follows the INSERT column list, which makes the two easy to
                // compare side by side.
                this.PopulateDBParameter(param[index++], "ACCOUNT_NBR", odAccountDto.AccountNbr);
                this.PopulateDBParameter(param[index++], "ACCOUNT_UID", odAccountDto.AccountUID);
                this.PopulateDBParameter(param[index++], "MCS_CAN", odAccountDto.CAN);
                this.PopulateDBParameter(param[index++], "MCS_CLIENT_UID", odAccountDto.CANUID);
                this.PopulateDBParameter(param[index++], "TIN_TYPE", odAccountDto.TINType);
                this.PopulateDBParameter(param[index++], "TIN", odAccountDto.TIN);
                this.PopulateDBParameter(param[index++], "PERMIT_APP_TYPE", odAccountDto.PermitAppType);
                this.PopulateDBParameter(param[index++], "AC_STAT_IND", odAccountDto.AcStatusInd);
                this.PopulateDBParameter(param[index++], "AC_STAT_EFF_DT", odAccountDto.AcStatEffDt);
                this.PopulateDBParameter(param[index++], "USDOT_NBR", odAccountDto.USDOTNo);
                this.PopulateDBParameter(param[index++], "MCS_COMMENT", odAccountDto.Comment);
                this.PopulateDBParameter(param[index++], "VOID_F", odAccountDto.VoidF);
                this.PopulateDBParameter(param[index++], "VOID_REASON", odAccountDto.VoidReason);
                this.PopulateDBParameter(param[index++], "BLANKET_F", odAccountDto.BlanketF);
                this.PopulateDBParameter(param[index++], "PRE_ISSUE_F", odAccountDto.PreIssueF);
                this.PopulateDBParameter(param[index++], "OTHER_VIOLATION_F", odAccountDto.ViolationF);
                this.PopulateDBParameter(param[index++], "VOID_DT", odAccountDto.VoidDate);
                this.PopulateDBParameter(param[index++], "MONTHLY_BILL", odAccountDto.MonthlyBill);
                this.PopulateDBParameter(param[index++], "REFUND_TO_ESCROW_F", odAccountDto.RefToEscrF);
                this.PopulateDBParameter(param[index++], "ESCROW_ALLOWED_F", odAccountDto.EscrAllowedF);
                this.PopulateDBParameter(param[index++], "BATCH_F", odAccountDto.BatchF);
                this.PopulateDBParameter(param[index++], "LAST_UPD_TS", odAccountDto.LastUpdTs);
                // The user ID is the one value here routed through PopulateDBParameterToUpper
                // rather than PopulateDBParameter.
                this.PopulateDBParameterToUpper(param[index++], "LAST_UPD_USERID", odAccountDto.LastUpdUserId);
                this.PopulateDBParameter(param[index++], "COURIER_ACCT_NBR", odAccountDto.CourierAcctNbr);
                this.PopulateDBParameter(param[index++], "COURIER_N", odAccountDto.CourierN);
                this.PopulateDBParameter(param[index++], "COURIER_PHONE", odAccountDto.CourierPh);
                this.PopulateDBParameter(param[index++], "COURIER_PHONE_EXT", odAccountDto.CourierPhExt);
                this.PopulateDBParameter(param[index++], "CRED_LANG_PREF", odAccountDto.CredLangPref);
                this.PopulateDBParameter(param[index++], "EMAIL_IND", odAccountDto.EmailInd);
                this.PopulateDBParameter(param[index++], "EXEMPTION_TYPE", odAccountDto.ExemptionType);
                this.PopulateDBParameter(param[index++], "NSF_F", odAccountDto.NsfF);
                this.PopulateDBParameter(param[index++], "BAD_CHECK_LAST_DT", odAccountDto.BadCheckLastDt);
                this.PopulateDBParameter(param[index++], "CREATE_TS", odAccountDto.CreateTs);
                this.PopulateDBParameter(param[index++], "CREATE_USERID", odAccountDto.CreateUserid);
                this.PopulateDBParameter(param[index++], "OFFICE_ID", odAccountDto.OfficeId);
                this.PopulateDBParameter(param[index++], "SRVC_LOCATION", odAccountDto.ServiceLocation);
                // PREPAID_THRESHOLD takes the last slot, index 36.
                this.PopulateDBParameter(param[index++], "PREPAID_THRESHOLD", odAccountDto.PrepaidThreshold);

                // AddRange attaches all 37 parameters at once, after every slot has been named and
                // given its value.
                command.Parameters.AddRange(param);
            }

        }
        /// <summary>
        /// Returns the current version of the account tied to a CAN, or null when no row matches.
        /// Only the permit columns are mapped, through rsToDtoForAllField.
        /// </summary>
        public GenUtil.Dto.OO.ODAccountDto getCANAccount(int CANNbr)
        {
            logger.debug("Entering in ODAccountDaoSql.getCANAccount()");
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;

            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;
            GenUtil.Dto.Enterprise.EntClientDto entClientDto = null;
            GenUtil.Dto.Enterprise.BusinessClientDto businessClientDto = null;

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("CANNbr", CANNbr);
            try
            {
                conn = getDatabaseConnection();
                // SQL_GET_OD_ACCOUNT_ filters the permit table by MCS_CAN = @CAN, so the argument
                // is a CAN and not an account number.
                st = this.CreateDBCommand(conn, SQL_GET_OD_ACCOUNT_);
                // One parameter for @CAN. The search value is also kept in searchCriteria, which
                // exists only so the fatal log can print it.
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "CAN", CANNbr);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                // Read is called once, so when several accounts share the CAN only the first row
                // returned is used.
                if (result.Read())
                {
                    odAccountDto = new ODAccountDto();
                    entClientDto = new EntClientDto();
                    odAccountDto = rsToDtoForAllField(result);
                    odAccountDto.setEntClientDto(entClientDto);
                    businessClientDto = new BusinessClientDto();
                    entClientDto.setBussClient(businessClientDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.getCANAccount()-Data["
                    + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                    + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getCANAccount(): " + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (st != null) st.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getCANAccount()");
            return odAccountDto;
        }

        /// <summary>
        /// Maps every column of a MCS_PERMIT_CLIENT row into ODAccountDto properties, so it needs a
        /// reader over SELECT * on that table or over all 37 named columns. It returns null only
        /// when the reader itself is null. It never calls Read, so callers must position the reader
        /// on a row first.
        /// </summary>
        public GenUtil.Dto.OO.ODAccountDto rsToDto(DbDataReader rs)
        {
            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;
            if (rs != null)
            {
                odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                // The getIntValue, getStringValue, getDateTimeValue and getDecimalValue helpers
                // come from BasicDaoSql and take the column name, so the order of these
                // assignments does not matter.
                odAccountDto.AccountNbr = getIntValue(rs, "ACCOUNT_NBR");
                odAccountDto.AccountUID = getIntValue(rs, "ACCOUNT_UID");
                odAccountDto.CAN = getIntValue(rs, "MCS_CAN");
                odAccountDto.CANUID = getIntValue(rs, "MCS_CLIENT_UID");
                odAccountDto.TINType = getStringValue(rs, "TIN_TYPE");
                odAccountDto.TIN = getIntValue(rs, "TIN");
                odAccountDto.PermitAppType = getStringValue(rs, "PERMIT_APP_TYPE");
                odAccountDto.AcStatusInd = getStringValue(rs, "AC_STAT_IND");
                odAccountDto.AcStatEffDt = getDateTimeValue(rs, "AC_STAT_EFF_DT");
                odAccountDto.USDOTNo = getIntValue(rs, "USDOT_NBR");
                odAccountDto.Comment = getStringValue(rs, "MCS_COMMENT");
                odAccountDto.VoidF = getStringValue(rs, "VOID_F");
                odAccountDto.VoidReason = getStringValue(rs, "VOID_REASON");
                odAccountDto.BlanketF = getStringValue(rs, "BLANKET_F");
                odAccountDto.PreIssueF = getStringValue(rs, "PRE_ISSUE_F");
                odAccountDto.ViolationF = getStringValue(rs, "OTHER_VIOLATION_F");
                odAccountDto.VoidDate = getDateTimeValue(rs, "VOID_DT");
                odAccountDto.MonthlyBill = getStringValue(rs, "MONTHLY_BILL");
                odAccountDto.RefToEscrF = getStringValue(rs, "REFUND_TO_ESCROW_F");
                odAccountDto.EscrAllowedF = getStringValue(rs, "ESCROW_ALLOWED_F");
                odAccountDto.BatchF = getStringValue(rs, "Batch_F");
                odAccountDto.LastUpdTs = getDateTimeValue(rs, "LAST_UPD_TS");
                odAccountDto.LastUpdUserId = getStringValue(rs, "LAST_UPD_USERID");
                odAccountDto.CourierN = getStringValue(rs, "COURIER_N");
                odAccountDto.CourierAcctNbr = getStringValue(rs, "COURIER_ACCT_NBR");
                odAccountDto.CourierPh = getStringValue(rs, "COURIER_PHONE");
                odAccountDto.CourierPhExt = getStringValue(rs, "COURIER_PHONE_EXT");
                odAccountDto.CredLangPref = getStringValue(rs, "CRED_LANG_PREF");
                odAccountDto.EmailInd = getStringValue(rs, "EMAIL_IND");
                odAccountDto.ExemptionType = getStringValue(rs, "EXEMPTION_TYPE");
                odAccountDto.NsfF = getStringValue(rs, "NSF_F");
                odAccountDto.BadCheckLastDt = getDateTimeValue(rs, "BAD_CHECK_LAST_DT");
                odAccountDto.CreateTs = getDateTimeValue(rs, "CREATE_TS");
                odAccountDto.CreateUserid = getStringValue(rs, "CREATE_USERID");
                odAccountDto.OfficeId = getStringValue(rs, "OFFICE_ID");
                odAccountDto.ServiceLocation = getStringValue(rs, "SRVC_LOCATION");
                // PrepaidThreshold is the one decimal column in the row, read with
                // getDecimalValue.
                odAccountDto.PrepaidThreshold = getDecimalValue(rs, "PREPAID_THRESHOLD");
            }
            return odAccountDto;
        }

        /// <summary>
        /// Maps a subset of the permit columns through the setter methods: IDs, status, flags,
        /// comment, audit fields, TIN and PREPAID_THRESHOLD. The courier, office, creation and
        /// service-location columns are left unset, so callers that need them use rsToDto instead.
        /// </summary>
        private GenUtil.Dto.OO.ODAccountDto rsToDtoForAllField(DbDataReader rs)
        {
            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;
            if (rs != null)
            {
                odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                odAccountDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                odAccountDto.setAccountUID(getIntValue(rs, "ACCOUNT_UID"));
                odAccountDto.setAcStatEffDt(getDateTimeValue(rs, "AC_STAT_EFF_DT"));
                odAccountDto.setAcStatusInd(getStringValue(rs, "AC_STAT_IND"));
                odAccountDto.setBlanketF(getStringValue(rs, "BLANKET_F"));
                odAccountDto.setCAN(getIntValue(rs, "MCS_CAN"));
                odAccountDto.setCANUID(getIntValue(rs, "MCS_CLIENT_UID"));
                odAccountDto.setComment(getStringValue(rs, "MCS_COMMENT"));
                odAccountDto.setEscrAllowedF(getStringValue(rs, "ESCROW_ALLOWED_F"));
                odAccountDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odAccountDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                odAccountDto.setMonthlyBill(getStringValue(rs, "MONTHLY_BILL"));
                odAccountDto.setPermitAppType(getStringValue(rs, "PERMIT_APP_TYPE"));
                odAccountDto.setPreIssueF(getStringValue(rs, "PRE_ISSUE_F"));
                odAccountDto.setRefToEscrF(getStringValue(rs, "REFUND_TO_ESCROW_F"));
                odAccountDto.setTIN(getIntValue(rs, "TIN"));
                odAccountDto.setTINType(getStringValue(rs, "TIN_TYPE"));
                odAccountDto.setUSDOTNo(getIntValue(rs, "USDOT_NBR"));
                odAccountDto.setViolationF(getStringValue(rs, "OTHER_VIOLATION_F"));
                odAccountDto.setVoidDate(getDateTimeValue(rs, "VOID_DT"));
                odAccountDto.setVoidF(getStringValue(rs, "VOID_F"));
                odAccountDto.setVoidReason(getStringValue(rs, "VOID_REASON"));
                odAccountDto.setBatchF(getStringValue(rs, "BATCH_F"));
                odAccountDto.PrepaidThreshold = getDecimalValue(rs, "PREPAID_THRESHOLD");

            }
            return odAccountDto;
        }

        /// <summary>
        /// Builds an ODBusClientDto from the current row. The account number comes from a CAN
        /// column, the UID from UID1 and the e-mail from EMAIL_ADDR, so the reader must expose
        /// those column names.
        /// </summary>
        private GenUtil.Dto.OO.ODBusClientDto rsToDtoForBusClient(DbDataReader rs)
        {
            GenUtil.Dto.OO.ODBusClientDto busClientDto = null;
            if (rs != null)
            {
                busClientDto = new GenUtil.Dto.OO.ODBusClientDto();
                busClientDto.setAccountNbr(getIntValue(rs, "CAN"));
                busClientDto.setBusFax(getStringValue(rs, "BUS_FAX"));
                busClientDto.setBusName(getStringValue(rs, "BUS_NAME"));
                busClientDto.setBusPhone(getStringValue(rs, "BUS_PHONE"));
                busClientDto.setBusPhoneExt(getStringValue(rs, "BUS_PHONE_EXT"));
                busClientDto.setBusShortName(getStringValue(rs, "BUS_SHORT_NAME"));
                busClientDto.setBusType(getStringValue(rs, "BUS_TYPE"));
                busClientDto.setBusUID(getIntValue(rs, "UID1"));
                busClientDto.setCellPhone(getStringValue(rs, "CELL_PHONE"));
                busClientDto.setContactName(getStringValue(rs, "CONTACT_NAME"));
                busClientDto.setEFilerF(getStringValue(rs, "E_FILER_F"));
                busClientDto.setEmailId(getStringValue(rs, "EMAIL_ADDR"));
                busClientDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                busClientDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
            }
            return busClientDto;
        }
        /// <summary>
        /// Builds an ODClientAddrDto from the current row. It reads CAN, UID and APP_TYPE_IND as
        /// the account number, address UID and permit type indicator, so the result set has to
        /// carry columns with those names.
        /// </summary>
        private GenUtil.Dto.OO.ODClientAddrDto rsToDtoForAddress(DbDataReader rs)
        {
            GenUtil.Dto.OO.ODClientAddrDto busClientDto = null;
            if (rs != null)
            {
                busClientDto = new GenUtil.Dto.OO.ODClientAddrDto();
                busClientDto.setAccountNbr(getIntValue(rs, "CAN"));
                // Both dates go through locals before their setters; getDateTimeValue decides what
                // a NULL date becomes.
                DateTime addrEffDt = getDateTimeValue(rs, "ADDR_EFF_DT");
                busClientDto.setAddEffDate(addrEffDt);
                DateTime addrExpDt = getDateTimeValue(rs, "ADDR_EXP_DT");
                busClientDto.setAddExpDate(addrExpDt);
                busClientDto.setAddrlineOne(getStringValue(rs, "ADDR_LINE1"));
                busClientDto.setAddrlineTwo(getStringValue(rs, "ADDR_LINE2"));
                busClientDto.setAddrType(getStringValue(rs, "ADDR_TYPE"));
                busClientDto.setAddrUID(getIntValue(rs, "UID"));
                busClientDto.setCity(getStringValue(rs, "CITY"));
                busClientDto.setCityCd(getStringValue(rs, "CITY_CD"));
                busClientDto.setCountry(getStringValue(rs, "COUNTRY"));
                busClientDto.setCounty(getStringValue(rs, "CNTY"));
                busClientDto.setJur(getStringValue(rs, "JUR"));
                busClientDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                busClientDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                busClientDto.setPermitTypeInd(getStringValue(rs, "APP_TYPE_IND"));
                busClientDto.setZip(getStringValue(rs, "ZIP"));
                busClientDto.setZipDelPoint(getStringValue(rs, "ZIP_DEL_POINT"));

            }
            return busClientDto;
        }
        /// <summary>
        /// Maps a coo.MCS_PERMIT_REPORT row, column by column, into ODReportDto. getReportDetail
        /// and getReportHistDetail both use it, so the current and the history lookups produce the
        /// same shape.
        /// </summary>
        private GenUtil.Dto.OO.ODReportDto rsToDtoForReportAddress(DbDataReader rs)
        {
            GenUtil.Dto.OO.ODReportDto reportDto = null;
            if (rs != null)
            {
                reportDto = new GenUtil.Dto.OO.ODReportDto();
                reportDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                reportDto.setBondF(getStringValue(rs, "BOND_F"));
                reportDto.setCellNo(getStringValue(rs, "CELL_NO"));
                reportDto.setInternetAddr(getStringValue(rs, "INTERNET_ADDR"));
                reportDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                reportDto.setLastUpdUserid(getStringValue(rs, "LAST_UPD_USERID"));
                reportDto.setPreparerFax(getStringValue(rs, "PREPARER_FAX"));
                reportDto.setPreparerName(getStringValue(rs, "PREPARER_NAME"));
                reportDto.setPreparerPhone(getStringValue(rs, "PREPARER_PHONE"));
                reportDto.setPreparerPhoneExt(getStringValue(rs, "PREPARER_PHONE_EXT"));
                // SRVC_PRVDR_ID is the same provider ID that GET_REPORTING_SERVICE_LIST filters
                // on.
                reportDto.setSrvcProviderId(getIntValue(rs, "SRVC_PRVDR_ID"));
                reportDto.setUID(getIntValue(rs, "UID"));
            }
            return reportDto;
        }

        /**
         * To get client Details
         * @param TINNbr
         */
        public GenUtil.Dto.OO.ODAccountDto getTINAccount(int TINNbr)
        {
            // getTINAccount returns the permit fields of the first row found for a TIN, or null
            // when nothing matches.
            logger.debug("Entering in ODAccountDaoSql.getTINAccount()");
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;

            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;

            GenUtil.Dto.Enterprise.EntClientDto entClientDto = null;
            GenUtil.Dto.Enterprise.BusinessClientDto businessClientDto = null;

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("TINNbr", TINNbr);
            try
            {
                conn = getDatabaseConnection();
                // Binds the TIN to SQL_GET_TIN_ACCOUNT. The result also carries client and
                // business columns, but only the permit columns are mapped.
                st = this.CreateDBCommand(conn, SQL_GET_TIN_ACCOUNT);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "TIN", TINNbr);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                // A single Read, so with several matching rows only the first is used, and no
                // ORDER BY fixes which row that is.
                if (result.Read())
                {
                    odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                    odAccountDto = rsToDtoForAllField(result);
                    entClientDto = new EntClientDto();
                    odAccountDto.setEntClientDto(entClientDto);
                    businessClientDto = new BusinessClientDto();
                    entClientDto.setBussClient(businessClientDto);

                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.getTINAccount()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                        + ex.Message, ex);
                // Unlike most methods here, the message carries GetBaseException().ToString(): the
                // innermost exception with its type and stack trace, not just ex.Message.
                throw new DaoException("Exception : ODAccountDaoSql.getTINAccount(): "
                    + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (st != null) st.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of ODAccountDaoSql.getTINAccount()");
            return odAccountDto;
        }

        /// <summary>
        /// Static mapper for the SQL_FETCH_ACCOUNT column shape; it reads the ACT_ aliases instead
        /// of the raw permit column names. NULLs become -1 for the account number, 0 for the CAN,
        /// an empty string for text and DateTime.MinValue for dates.
        /// </summary>
        public static GenUtil.Dto.OO.ODAccountDto AccrsToDto(DbDataReader rs)
        {
            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;
            if (rs != null)
            {
                odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                // -1 marks a NULL account number, which keeps it apart from the 0 used for a NULL
                // CAN on the next line.
                odAccountDto.setAccountNbr(rs["ACCOUNT_NBR"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["ACCOUNT_NBR"]));
                odAccountDto.setCAN(rs["MCS_CAN"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["MCS_CAN"]));
                odAccountDto.setCarrierName(rs["BUS_NAME"] == System.DBNull.Value ? "" : Convert.ToString(rs["BUS_NAME"]));
                odAccountDto.setAcStatusInd(rs["AC_STAT_IND"] == System.DBNull.Value ? "" : Convert.ToString(rs["AC_STAT_IND"]));
                // Only the comment is trimmed; the other text values are copied as stored.
                odAccountDto.setComment(rs["ACT_COMMENT"] == System.DBNull.Value ? "" : Convert.ToString(rs["ACT_COMMENT"]).Trim());
                // NULL dates become DateTime.MinValue, so callers test for that value rather than
                // for null.
                odAccountDto.setAcStatEffDt(rs["AC_STAT_EFF_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["AC_STAT_EFF_DT"]));
                odAccountDto.setLastUpdTs(rs["ACT_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["ACT_TS"]));
                odAccountDto.setLastUpdUserId(rs["ACT_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["ACT_USERID"]));
            }
            return odAccountDto;
        }
        /**
        * To fetch Account hdr details 
        * @param AccountNbr
        * @return
        */
        public ODAccountDto fetchAccount(long accountNbr)
        {

            // fetchAccount binds the long account number unchanged to SQL_FETCH_ACCOUNT and maps
            // only the first row; when no row comes back it returns null.
            logger.debug("Entering in ODAccountDaoSql.fetchAccount()");
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;

            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountNbr", accountNbr);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_FETCH_ACCOUNT);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountNbr);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                    odAccountDto = rsToDto(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.fetchAccount()-Data["
                       + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                       + ex.Message, ex);
                // As in getTINAccount, the thrown message includes the base exception's full
                // ToString text.
                throw new DaoException("Exception : ODAccountDaoSql.fetchAccount(): "
                      + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (st != null) st.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of ODAccountDaoSql.fetchAccount()");
            return odAccountDto;
        }
        /**
         * To update the client details.
         * @param accountDto
         */
        public void updateAccount(ODAccountDto accountDto)
        {
            logger.debug("Entering in ODAccountDaoSql.updateAccount()");
            DbConnection conn = null;
            DbCommand st = null;
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_UPDATE_ACCOUNT);
                setStatement(null, st, accountDto);
                st.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.updateAccount()-Data["
                        + StringUtil.InvokeMethods(accountDto) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.updateAccount(): " + ex.Message, ex);
            }
            finally
            {
                if (st != null) st.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.updateAccount()");
        }


        /// <summary>
        /// Returns the current version of an account with its business contact fields attached
        /// through setODBusClientDto. Because the query inner-joins both tables, it returns null
        /// when the account has no matching business row.
        /// </summary>
        public ODAccountDto getAccountDetailsByAccountNbr(int AccountNbr)
        {
            logger.debug("Entering in ODAccountDaoSql.getAccountDetailsByAccountNbr()");
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("AccountNbr", AccountNbr);
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader rs = null;
            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;
            BusinessClientDto businessClientDto = null;
            EntClientDto entClientDto = null;

            try
            {
                conn = this.getDatabaseConnection();
                st = this.CreateDBCommand(conn, GET_SQL_BY_ACCOUNTNBR);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                // One parameter object fills both @ACCOUNT_NBR_IN references in
                // GET_SQL_BY_ACCOUNTNBR.
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR_IN", AccountNbr);
                st.Parameters.AddRange(param);
                rs = st.ExecuteReader();

                // This is a while loop, so the DTO built from the last row read is the one
                // returned. The two MAX filters leave one row per account when the UIDs are unique
                // within each table.
                while (rs.Read())
                {
                    entClientDto = new EntClientDto();
                    businessClientDto = new BusinessClientDto();
                    businessClientDto.setBusName(getStringValue(rs, "BUS_NAME"));
                    businessClientDto.setBusPhone(getStringValue(rs, "BUS_PHONE"));
                    businessClientDto.setBusPhoneExt(getStringValue(rs, "BUS_PHONE_EXT"));
                    businessClientDto.setBusFax(getStringValue(rs, "BUS_FAX"));
                    businessClientDto.setEmailId(getStringValue(rs, "EMAIL_ADDR"));
                    odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                    // Typed getters such as GetInt32 and GetString throw when a column is NULL, so
                    // TIN_TYPE, USDOT_NBR and the other columns read this way must hold values.
                    // ENT_COMMENT is the one column checked for DBNull first.
                    odAccountDto.setAccountNbr(rs.GetInt32(rs.GetOrdinal("ACCOUNT_NBR")));
                    odAccountDto.setCAN(rs.GetInt32(rs.GetOrdinal("MCS_CAN")));
                    odAccountDto.setAccountUID(rs.GetInt32(rs.GetOrdinal("ACCOUNT_UID")));
                    odAccountDto.setTINType(rs.GetString(rs.GetOrdinal("TIN_TYPE")));
                    odAccountDto.setTIN(rs.GetInt32(rs.GetOrdinal("TIN")));
                    odAccountDto.setCarrierName(rs.GetString(rs.GetOrdinal("BUS_NAME")));
                    odAccountDto.setPermitAppType(rs.GetString(rs.GetOrdinal("PERMIT_APP_TYPE")));
                    odAccountDto.setAcStatusInd(rs.GetString(rs.GetOrdinal("AC_STAT_IND")));
                    odAccountDto.setUSDOTNo(rs.GetInt32(rs.GetOrdinal("USDOT_NBR")));
                    // ENT_TS and ENT_USERID are aliases for the permit row's LAST_UPD_TS and
                    // LAST_UPD_USERID in GET_SQL_BY_ACCOUNTNBR.
                    odAccountDto.setLastUpdTs(rs.GetDateTime(rs.GetOrdinal("ENT_TS")));
                    odAccountDto.setLastUpdUserId(rs.GetString(rs.GetOrdinal("ENT_USERID")));
                    // A NULL comment becomes an empty string; a present one is trimmed.
                    odAccountDto.setComment(rs["ENT_COMMENT"] == System.DBNull.Value ?
                        "" : rs.GetString(rs.GetOrdinal("ENT_COMMENT")).Trim());
                    odAccountDto.setMonthlyBill(getStringValue(rs, "MONTHLY_BILL"));
                    odAccountDto.setBatchF(getStringValue(rs, "BATCH_F"));
                    odAccountDto.setEntClientDto(entClientDto);
                    // The business contact fields go in through setODBusClientDto; the
                    // EntClientDto set on the line before is a new instance created for each row.
                    odAccountDto.setODBusClientDto(businessClientDto);
                    // PREPAID_THRESHOLD comes from the permit row aliased B.
                    odAccountDto.PrepaidThreshold = getDecimalValue(rs, "PREPAID_THRESHOLD");
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getAccountDetailsByAccountNbr()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getAccountDetailsByAccountNbr()-" + ex.Message, ex);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getAccountDetailsByAccountNbr()");
            return odAccountDto;
        }



        /// <summary>
        /// Returns the current version of each account matched by the string, mapped through
        /// rsToDtoForAllField. When nothing matches it returns an empty list rather than null.
        /// </summary>
        public List<ODAccountDto> getAccountDtoBystrAccountNo(string strAccountNo)
        {
            logger.debug("Entering in ODAccountDaoSqlgetAccountDtoBystrAccountNo()");
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();

            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader rs = null;
            List<ODAccountDto> odAccountDtoList = new List<ODAccountDto>();
            searchCriteria.Add("AccountNbr", strAccountNo);
            try
            {
                conn = this.getDatabaseConnection();
                int count = 0;
                // A local copy of the base text, so appending to it leaves the field itself
                // unchanged for later calls.
                string query = SQL_GET_ACCOUNTDTO_BY_ACCOUNT_STRING;
                // A non-empty string appends the IN predicate and raises the parameter count to
                // one. The whole string is bound as a single value, so IN compares against that
                // one value and does not split a list.
                if (strAccountNo != string.Empty)
                {
                    query += " ACCOUNT_NBR IN (@ACCOUNT_NBR)";
                    count++;
                }
                st = this.CreateDBCommand(conn, query);
                // count is 0 or 1 here, matching the number of placeholders present in the query.
                DbParameter[] param = this.CreateDBParameter(st, count);
                if (strAccountNo != string.Empty)
                    this.PopulateDBParameter(param[0], "ACCOUNT_NBR", strAccountNo);
                st.Parameters.AddRange(param);
                rs = st.ExecuteReader();

                // Each row is mapped on its own, so the list follows whatever order the server
                // returns.
                while (rs.Read())
                    odAccountDtoList.Add(rsToDtoForAllField(rs));

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.getAccountDtoBystrAccountNo()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                        + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getAccountDtoBystrAccountNo(): "
                                        + ex.Message, ex);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getAccountDtoBystrAccountNo()");
            return odAccountDtoList;

        }

        /// <summary>
        /// Looks up the current permit and business rows by account number, TIN or both, and
        /// returns the permit fields of the first row, or null.
        /// </summary>
        public ODAccountDto getAccountDetailsByAccountNbrForInquiry(int accountno, int tin)// GET_SQL_BY_ACCOUNTNBR_FOR_INQUIRY
        {
            logger.debug("Entering in ODAccountDaoSql.getAccountDetailsByAccountNbrForInquiry()");
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            searchCriteria.Add("tin", tin);
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader rs = null;
            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;
            String query = "";
            // Strings are immutable, so the appends below build new text and leave
            // GET_SQL_BY_ACCOUNTNBR_FOR_INQUIRY intact for the next call.
            query = GET_SQL_BY_ACCOUNTNBR_FOR_INQUIRY;
            try
            {
                conn = this.getDatabaseConnection();
                int count = 0;
                // The account filter applies to any value of 0 or more, so -1 is how a caller
                // leaves it out; the TIN filter needs a value above 0. Example: accountno -1 and
                // tin 123456789 give the single clause AND B.TIN=@TIN and one parameter.
                if (accountno >= 0)
                {
                    // The parameter is named CAN_IN but is compared against B.ACCOUNT_NBR.
                    query += " AND B.ACCOUNT_NBR=@CAN_IN ";
                    count++;
                }
                if (tin > 0)
                {
                    query += "AND B.TIN=@TIN ";
                    count++;
                }
                st = this.CreateDBCommand(conn, query);
                // count equals the number of appended clauses, and the slots are filled below in
                // the same order, with index tracking the next free slot.
                DbParameter[] param = this.CreateDBParameter(st, count);
                int index = 0;
                if (accountno >= 0)
                {
                    this.PopulateDBParameter(param[index++], "CAN_IN", accountno);
                }
                if (tin > 0)
                {
                    this.PopulateDBParameter(param[index++], "TIN", tin);
                }
                st.Parameters.AddRange(param);
                rs = st.ExecuteReader();
                // Only the first row is mapped, and rsToDtoForAllField supplies the permit fields
                // that are returned.
                if (rs.Read())
                {
                    odAccountDto = new ODAccountDto();
                    ODBusClientDto busClientDto = new ODBusClientDto();
                    EntClientDto entClientDto = new EntClientDto();
                    odAccountDto = this.rsToDtoForAllField(rs);
                    busClientDto = this.rsToDtoForBusClient(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.getAccountDetailsByAccountNbrForInquiry()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                        + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getAccountDetailsByAccountNbrForInquiry(): "
                                        + ex.Message, ex);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (st != null) st.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getAccountDetailsByAccountNbrForInquiry()");
            return odAccountDto;
        }

        /// <summary>
        /// Returns the permit version that was current before history entry histuid, as selected by
        /// SQL_FETCH_HIST_RECORD, or null when none qualifies.
        /// </summary>
        public ODAccountDto getAccountHistDetailForInquiry(int accountno, int histuid) //SQL_FETCH_HIST_RECORD
        {
            logger.debug("Entering in ODAccountDaoSql.getAccountHistDetailForInquiry()");
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;

            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            searchCriteria.Add("histuid", histuid);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_FETCH_HIST_RECORD);
                DbParameter[] param = this.CreateDBParameter(st, 2);
                int count = 0;
                // Two slots are created for the two placeholders. Each is filled only when its
                // argument is not -1, account number first and history UID second.
                if (accountno != -1)
                {
                    this.PopulateDBParameter(param[count++], "ACCOUNT_NBR", accountno);
                }
                if (histuid != -1)
                {
                    this.PopulateDBParameter(param[count++], "HIST_UID", histuid);
                }
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                    // rsToDto needs every permit column, which the SELECT * in
                    // SQL_FETCH_HIST_RECORD provides.
                    odAccountDto = rsToDto(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.getAccountHistDetailForInquiry()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                      + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getAccountHistDetailForInquiry(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (st != null) st.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of ODAccountDaoSql.getAccountHistDetailForInquiry())");
            return odAccountDto;
        }

        /// <summary>
        /// Returns the newest account version among all rows that carry the TIN, or null. The
        /// fields are read with typed getters, so a NULL in any of them other than MCS_COMMENT
        /// throws and surfaces as DaoException.
        /// </summary>
        public GenUtil.Dto.OO.ODAccountDto searchTinAccountDao(int tin)//SQL FOR GET_SQL_BY_TIN
        {
            logger.debug("Entering in ODAccountDaoSql.searchTinAccountDao()");
            DbCommand st = null;
            DbConnection conn = null;
            DbDataReader result = null;
            GenUtil.Dto.OO.ODAccountDto odAccountDto = null;

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("tin", tin);
            try
            {
                conn = this.getDatabaseConnection();
                st = this.CreateDBCommand(conn, GET_SQL_BY_TIN);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                // GET_SQL_BY_TIN uses @TIN_IN twice, and this one parameter fills both.
                this.PopulateDBParameter(param[0], "TIN_IN", tin);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                    odAccountDto.setAccountNbr(result.GetInt32(result.GetOrdinal("ACCOUNT_NBR")));
                    odAccountDto.setAccountUID(result.GetInt32(result.GetOrdinal("ACCOUNT_UID")));
                    odAccountDto.setTINType(result.GetString(result.GetOrdinal("TIN_TYPE")));
                    odAccountDto.setTIN(result.GetInt32(result.GetOrdinal("TIN")));
                    odAccountDto.setPermitAppType(result.GetString(result.GetOrdinal("PERMIT_APP_TYPE")));
                    odAccountDto.setAcStatusInd(result.GetString(result.GetOrdinal("AC_STAT_IND")));
                    odAccountDto.setUSDOTNo(result.GetInt32(result.GetOrdinal("USDOT_NBR")));
                    // LAST_UPD_TS and LAST_UPD_USERID are read under their own names here, not
                    // through ENT_ aliases, because the query is SELECT * on the permit table.
                    odAccountDto.setLastUpdTs(result.GetDateTime(result.GetOrdinal("LAST_UPD_TS")));
                    odAccountDto.setLastUpdUserId(result.GetString(result.GetOrdinal("LAST_UPD_USERID")));
                    odAccountDto.setComment(result["MCS_COMMENT"] == System.DBNull.Value ?
                        "" : result.GetString(result.GetOrdinal("MCS_COMMENT")).Trim());
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.searchTinAccountDao()- Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.searchTinAccountDao()-" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.searchTinAccountDao()");
            return odAccountDto;
        }

        /// <summary>
        /// Fills a DataSet for the inquiry grid. It picks a base query, appends one AND clause per
        /// supplied filter, binds the matching parameters in the same order and lets a data adapter
        /// run the query.
        /// </summary>
        public DataSet getDsAccountDtosFor(int accountNbr, int mcsCan, int tin, int usdot, String accname)
        {
            logger.debug("Entering in ODAccountDaoSql.getDsAccountDtosFor()");
            DbConnection conn = null;
            DbCommand st = null;
            DataSet ds = new DataSet();

            String Sql = "";
            // With both a CAN and an account number, or with neither, SqlInqiry is used; a CAN
            // alone switches to SqlInqiryForBaseJur. Example: mcsCan 77 with accountNbr -1 chooses
            // SqlInqiryForBaseJur, while mcsCan 77 with accountNbr 5 chooses SqlInqiry.
            if (mcsCan > 0 && accountNbr > 0)
                Sql = SqlInqiry;
            else if (mcsCan > 0)
            {
                Sql = SqlInqiryForBaseJur;
            }
            else
                Sql = SqlInqiry;

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountNbr", accountNbr);
            searchCriteria.Add("tin", tin);
            searchCriteria.Add("usdot", usdot);
            searchCriteria.Add("accname", accname);
            try
            {
                conn = this.getDatabaseConnection();
                // The adapter comes from the provider factory named by getProviderName, so it
                // matches whatever ADO.NET provider the base class is configured for.
                DbDataAdapter adapter = DbProviderFactories.GetFactory
                        (this.getProviderName()).CreateDataAdapter();
                int count = 0;
                // The account number filters at 0 and above; callers pass -1 to leave it out.
                if (accountNbr >= 0)
                {
                    Sql = Sql + " AND A.ACCOUNT_NBR=@CAN_IN ";
                    count++;
                }
                if (mcsCan > 0)
                {
                    // This clause has no leading space. It relies on the base text and the account
                    // clause both ending in a space.
                    Sql = Sql + "AND A.MCS_CAN=@CAN ";
                    count++;
                }
                if (tin > 0)
                {
                    Sql = Sql + " AND A.TIN=@TIN_IN ";
                    count++;
                }
                // For an int, usdot > -1 && usdot != 0 means the same as usdot > 0.
                if (usdot > -1 && usdot != 0)
                {
                    Sql = Sql + " AND A.USDOT_NBR = @USDOT_NBR_IN ";
                    count++;
                }
                if (!StringUtil.isBlank(accname) && accname != null)
                {
                    Sql = Sql + " AND C.BUS_NAME LIKE @BUS_NAME";
                    count++;
                }
                st = this.CreateDBCommand(conn, Sql);
                // count equals the number of clauses appended above, so CreateDBParameter makes
                // exactly one slot per placeholder.
                DbParameter[] param = this.CreateDBParameter(st, count);
                int index = 0;
                if (accountNbr >= 0)
                {
                    this.PopulateDBParameter(param[index++], "CAN_IN", accountNbr);
                }
                if (mcsCan > 0)
                {
                    this.PopulateDBParameter(param[index++], "CAN", mcsCan);
                }
                if (tin > 0)
                {
                    this.PopulateDBParameter(param[index++], "TIN_IN", tin);
                }
                if (usdot > -1 && usdot != 0)
                {
                    this.PopulateDBParameter(param[index++], "USDOT_NBR_IN", usdot);
                }
                if (accname != null && accname.Length > 0)
                {
                    // The trailing % turns the business name into a prefix match. Example: 'ABC'
                    // matches 'ABC Freight' but not 'The ABC Co'.
                    this.PopulateDBParameter(param[index++], "BUS_NAME", accname + "%");
                }
                st.Parameters.AddRange(param);
                adapter.SelectCommand = st;
                // Fill runs the SELECT and adds the result to ds as a table; with no matches the
                // DataSet comes back without rows.
                adapter.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getDsAccountDtosFor()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                        + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getDsAccountDtosFor(): "
                                    + ex.Message, ex);
            }
            finally
            {
                // The connection is closed only when it is not already Closed, since the adapter
                // may leave it in either state.
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getDsAccountDtosFor()");
            return ds;

        }
        /// <summary>
        /// Inserts one business-client version from the DTO through INSERT_MCS_PERMIT_BUS_CLIENT
        /// and wraps any failure in DaoException.
        /// </summary>
        public void insertBusClient(GenUtil.Dto.OO.ODBusClientDto busClientDto)
        {
            logger.debug("Entering in ODAccountDaoSql.insertBusClient()");
            DbConnection conn = null;
            DbCommand st = null;

            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, INSERT_MCS_PERMIT_BUS_CLIENT);
                setStatementForBusClient(null, st, busClientDto);
                st.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.insertBusClient()-Data["
            + StringUtil.InvokeMethods(busClientDto) + "] Exception :"
                + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.insertBusClient(): " + ex.Message, ex);
            }
            finally
            {
                if (st != null) st.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.insertBusClient()");
        }

        /// <summary>
        /// Fills the 14 parameters by fixed slot number. The slot, the name and the INSERT column
        /// list have to change together. A non-null methodName leaves the command without
        /// parameters.
        /// </summary>
        public void setStatementForBusClient(String methodName, DbCommand cStmt, GenUtil.Dto.OO.ODBusClientDto busClientDto)
        {
            DbParameter[] param = this.CreateDBParameter(cStmt, 14);
            if (methodName == null)
            {
                // Slot numbers are literals here, so inserting a column means renumbering every
                // later slot and raising the 14.
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", busClientDto.getAccountNbr());
                this.PopulateDBParameter(param[1], "BUS_UID", busClientDto.getBusUID());
                this.PopulateDBParameter(param[2], "BUS_NAME", busClientDto.getBusName());
                this.PopulateDBParameter(param[3], "BUS_SHORT_NAME", busClientDto.getBusShortName());
                this.PopulateDBParameter(param[4], "BUS_TYPE", busClientDto.getBusType());
                this.PopulateDBParameter(param[5], "CONTACT_NAME", busClientDto.getContactName());
                this.PopulateDBParameter(param[6], "E_FILER_F", busClientDto.getEFilerF());
                this.PopulateDBParameter(param[7], "EMAIL_ID", busClientDto.getEmailId());
                this.PopulateDBParameter(param[8], "CELL_PHONE", busClientDto.getCellPhone());
                this.PopulateDBParameter(param[9], "BUS_PHONE", busClientDto.getBusPhone());
                this.PopulateDBParameter(param[10], "BUS_PHONE_EXT", busClientDto.getBusPhoneExt());
                this.PopulateDBParameter(param[11], "BUS_FAX", busClientDto.getBusFax());
                this.PopulateDBParameter(param[12], "LAST_UPD_TS", busClientDto.getLastUpdTs());
                this.PopulateDBParameterToUpper(param[13], "LAST_UPD_USERID", busClientDto.getLastUpdUserId());

                cStmt.Parameters.AddRange(param);
            }

        }

        /// <summary>
        /// Inserts one address version through INSERT_MCS_PERMIT_CLIENT_ADDR. The ADDR_UID the DTO
        /// carries decides whether the MAX(ADDR_UID) reads treat the new row as current.
        /// </summary>
        public void insertClientAddr(GenUtil.Dto.OO.ODClientAddrDto clientAddrDto)
        {
            logger.debug("Entering in ODAccountDaoSql.insertClientAddr()");
            DbConnection conn = null;
            DbCommand st = null;

            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, INSERT_MCS_PERMIT_CLIENT_ADDR);
                setStatementForAddrClient(null, st, clientAddrDto);
                st.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.insertClientAddr()-Data["
            + StringUtil.InvokeMethods(clientAddrDto) + "] Exception :"
                + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.insertClientAddr(): " + ex.Message, ex);
            }
            finally
            {
                if (st != null) st.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.insertClientAddr()");
        }

        /// <summary>
        /// Fills the 18 address parameters by fixed slot, in the column order of
        /// INSERT_MCS_PERMIT_CLIENT_ADDR. As with the other setters, only a null methodName
        /// attaches them.
        /// </summary>
        public void setStatementForAddrClient(String methodName, DbCommand cStmt, GenUtil.Dto.OO.ODClientAddrDto busClientDto)
        {
            DbParameter[] param = this.CreateDBParameter(cStmt, 18);
            if (methodName == null)
            {
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", busClientDto.getAccountNbr());
                this.PopulateDBParameter(param[1], "ADDR_UID", busClientDto.getAddrUID());
                this.PopulateDBParameter(param[2], "PERMIT_TYPE_IND", busClientDto.getPermitTypeInd());
                this.PopulateDBParameter(param[3], "ADDR_TYPE", busClientDto.getAddrType());
                this.PopulateDBParameter(param[4], "ADDR_LINE1", busClientDto.getAddrlineOne());
                this.PopulateDBParameter(param[5], "ADDR_LINE2", busClientDto.getAddrlineTwo());
                this.PopulateDBParameter(param[6], "CITY", busClientDto.getCity());
                this.PopulateDBParameter(param[7], "JUR", busClientDto.getJur());
                this.PopulateDBParameter(param[8], "ZIP", busClientDto.getZip());
                this.PopulateDBParameter(param[9], "CITY_CD", busClientDto.getCityCd());
                this.PopulateDBParameter(param[10], "ZIP_DEL_POINT", busClientDto.getZipDelPoint());
                this.PopulateDBParameter(param[11], "COUNTRY", busClientDto.getCountry());
                this.PopulateDBParameter(param[12], "CNTY", busClientDto.getCounty());
                // The effective and expiry dates are passed exactly as the DTO holds them.
                this.PopulateDBParameter(param[13], "ADDR_EFF_DT", busClientDto.getAddEffDate());
                this.PopulateDBParameter(param[14], "ADDR_EXP_DT", busClientDto.getAddExpDate());
                this.PopulateDBParameter(param[15], "CNTY_CD", busClientDto.getCountyCd());
                this.PopulateDBParameter(param[16], "LAST_UPD_TS", busClientDto.getLastUpdTs());
                this.PopulateDBParameterToUpper(param[17], "LAST_UPD_USERID", busClientDto.getLastUpdUserId());

                cStmt.Parameters.AddRange(param);
            }

        }

        /// <summary>
        /// Returns one page of inquiry rows (account number, business name, CAN, TIN, USDOT
        /// number), sorted by a column the caller chooses. Only accounts with a current 'P' address
        /// row appear, because the address table is inner-joined on its latest 'P' ADDR_UID.
        /// getAccountDtosCountForInquiry applies the same joins and filters to give the total.
        /// </summary>
        public DataSet getDsAccountDtosForInquiry(int can, int clientId, int tin, int usdot, String accname, string sortexpression,
        SortDirection direction, int pagesize, int pageindex)
        {
            logger.debug("Entering in ODAccountDaoSql.getDsAccountDtosForInquiry()");
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("can", can);
            searchCriteria.Add("clientId", clientId);
            searchCriteria.Add("tin", tin);
            searchCriteria.Add("usdot", usdot);
            searchCriteria.Add("accname", accname);
            searchCriteria.Add("sortexpression", sortexpression);
            searchCriteria.Add("direction", direction);
            searchCriteria.Add("pageindex", pageindex);
            searchCriteria.Add("pagesize", pagesize);
            DbConnection conn = null;
            DbCommand st = null;
            DataSet ds = new DataSet();
            // Any value other than SortDirection.Ascending sorts descending.
            string sortDir = direction == SortDirection.Ascending ? "ASC" : "DESC";
            // Known column names get the alias of the table that owns them: ACCOUNT_NBR and
            // MCS_CAN get A, and BUS_NAME gets B. ACCOUNT_NBR exists in all three joined tables,
            // so ORDER BY needs the alias to name one column.
            if (StringUtil.equalsIgnoreCaseOr(sortexpression, "ACCOUNT_NBR", "MCS_CAN"))
            {
                sortexpression = "A." + sortexpression;
            }
            else if (StringUtil.equalsIgnoreCaseOr(sortexpression, "BUS_NAME"))
            {
                sortexpression = "B." + sortexpression;
            }
            // The sort expression is joined into the ORDER BY text, which cannot take a parameter,
            // so only letters, digits, underscores and dots are let through. Anything else, or
            // null, falls back to A.ACCOUNT_NBR. Example: 'BUS_NAME' becomes 'B.BUS_NAME' and
            // passes, while 'ACCOUNT_NBR DESC' fails on the space and becomes 'A.ACCOUNT_NBR'.
            if (sortexpression == null || !Regex.IsMatch(sortexpression, @"^[A-Za-z0-9_.]+$"))
            {
                sortexpression = "A.ACCOUNT_NBR";
            }
            string SqlInqiry = "";

            // This local hides the static field with the same name. It opens a CTE that numbers
            // the rows with ROW_NUMBER in the chosen order, so paging happens on the server.
            string SQL_GET_INFO_ACC_CLI_USDOT = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " +
                    sortDir + ")Row,A.ACCOUNT_NBR,B.BUS_NAME,A.MCS_CAN,A.TIN,A.USDOT_NBR";

            // Current permit, business and 'P' address versions per account. An account with no
            // 'P' address is dropped by the inner join. The count query repeats this text and has
            // to stay identical to it.
            string SQLCondition = " FROM coo.MCS_PERMIT_CLIENT A,coo.MCS_PERMIT_BUS_CLIENT B,coo.MCS_PERMIT_CLIENT_ADDR C " +
                    " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR " +
                    " AND B.ACCOUNT_NBR = C.ACCOUNT_NBR " +
                    " AND B.BUS_UID = ( SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT " +
                    " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR ) " +
                    " AND A.ACCOUNT_UID = ( SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT " +
                    " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR ) " +
                    " AND C.ADDR_UID = ( SELECT MAX(ADDR_UID) FROM coo.MCS_PERMIT_CLIENT_ADDR " +
                    " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR " +
                    " AND ADDR_TYPE IN ('P'))";
            try
            {
                conn = this.getDatabaseConnection();
                DbDataAdapter adapter = DbProviderFactories.GetFactory
                        (this.getProviderName()).CreateDataAdapter();
                int count = 0;
                // The account number filters at 0 and above; the CAN, TIN and USDOT number filter
                // only above 0.
                if (can >= 0)
                {
                    SQLCondition = SQLCondition + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    count++;
                }
                if (clientId > 0)
                {
                    SQLCondition = SQLCondition + " AND A.MCS_CAN = @MCS_CAN ";
                    count++;
                }
                if (tin > 0)
                {
                    SQLCondition = SQLCondition + " AND A.TIN = @TIN ";
                    count++;
                }
                if (usdot > -1 && usdot != 0)
                {
                    SQLCondition = SQLCondition + " AND A.USDOT_NBR = @USDOT_NBR ";
                    count++;
                }
                // StringUtil.isNotBlank decides both the clause here and its parameter below, so
                // the two stay in step.
                if (StringUtil.isNotBlank(accname))
                {
                    SQLCondition = SQLCondition + " AND B.BUS_NAME LIKE @BUS_NAME ";
                    count++;
                }
                // The closing parenthesis ends the CTE before the outer SELECT picks the page.
                SqlInqiry = SQL_GET_INFO_ACC_CLI_USDOT + SQLCondition + ")";
                // Pages are 1-based: rows (@PageIndex - 1) * @PageSize + 1 through @PageIndex *
                // @PageSize. Example: page 3 with size 10 returns rows 21 to 30, while page 0 asks
                // for rows -9 to 0 and returns nothing.
                SqlInqiry += " SELECT *  FROM TempEntries  WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                st = CreateDBCommand(conn, SqlInqiry);

                // Two extra slots for @PageIndex and @PageSize. They are always bound, and always
                // last, after the optional filters.
                count = count + 2;
                DbParameter[] param = this.CreateDBParameter(st, count);
                int index = 0;
                if (can >= 0)
                {
                    this.PopulateDBParameter(param[index++], "ACCOUNT_NBR", can);
                }
                if (clientId > 0)
                {
                    this.PopulateDBParameter(param[index++], "MCS_CAN", clientId);
                }
                if (tin > 0)
                {
                    this.PopulateDBParameter(param[index++], "TIN", tin);
                }
                if (usdot > -1 && usdot != 0)
                {
                    this.PopulateDBParameter(param[index++], "USDOT_NBR", usdot);
                }
                if (StringUtil.isNotBlank(accname))
                {
                    this.PopulateDBParameter(param[index++], "BUS_NAME", accname + "%");
                }
                this.PopulateDBParameter(param[index++], "PageIndex", pageindex);
                this.PopulateDBParameter(param[index++], "PageSize", pagesize);
                st.Parameters.AddRange(param);
                // The adapter runs the command it is given here; Fill then adds the page as a
                // table in ds.
                adapter.SelectCommand = st;
                adapter.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getDsAccountDtosForInquiry()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "] : "
                        + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getDsAccountDtosForInquiry(): "
                                    + ex.Message, ex);
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getDsAccountDtosForInquiry()");
            return ds;

        }

        /// <summary>
        /// Counts the rows the paged inquiry numbers before it cuts a page, so a grid can work out
        /// how many pages there are. The filter rules must stay identical to those in
        /// getDsAccountDtosForInquiry, or the count and the pages will disagree.
        /// </summary>
        public int getAccountDtosCountForInquiry(int can, int clientId, int tin, int usdot, String accname)
        {
            logger.debug("Entering in ODAccountDaoSql.getAccountDtosCountForInquiry()");
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("can", can);
            searchCriteria.Add("clientId", clientId);
            searchCriteria.Add("tin", tin);
            searchCriteria.Add("usdot", usdot);
            searchCriteria.Add("accname", accname);

            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader rs = null;

            int count = 0;

            string SQL_GET_INFO_ACC_CLI_USDOT1 = "(SELECT COUNT (*) AS RecordCount ";

            string SQLCondition = "FROM coo.MCS_PERMIT_CLIENT A,coo.MCS_PERMIT_BUS_CLIENT B,coo.MCS_PERMIT_CLIENT_ADDR C " +
                        " WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR " +
                        " AND B.ACCOUNT_NBR = C.ACCOUNT_NBR " +
                        " AND B.BUS_UID = ( SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT " +
                        " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR ) " +
                        " AND A.ACCOUNT_UID = ( SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT " +
                        " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR ) " +
                        " AND C.ADDR_UID = ( SELECT MAX(ADDR_UID) FROM coo.MCS_PERMIT_CLIENT_ADDR " +
                        " WHERE ACCOUNT_NBR = A.ACCOUNT_NBR " +
                        " AND ADDR_TYPE IN ('P'))";
            string SqlInqiry = "";
            try
            {
                conn = this.getDatabaseConnection();
                int paramCount = 0;

                // Same thresholds as the paged query: account number 0 or more, the other numbers
                // above 0, and the name when not blank.
                if (can >= 0)
                {
                    SQLCondition = SQLCondition + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paramCount++;
                }
                if (clientId > 0)
                {
                    SQLCondition = SQLCondition + " AND A.MCS_CAN = @MCS_CAN ";
                    paramCount++;
                }
                if (tin > 0)
                {
                    SQLCondition = SQLCondition + " AND A.TIN= @TIN ";
                    paramCount++;
                }
                if (usdot > -1 && usdot != 0)
                {
                    SQLCondition = SQLCondition + " AND A.USDOT_NBR = @USDOT_NBR ";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(accname))
                {
                    SQLCondition = SQLCondition + " AND B.BUS_NAME LIKE @BUS_NAME";
                    paramCount++;
                }
                // The trailing ) closes the parenthesis opened in SQL_GET_INFO_ACC_CLI_USDOT1.
                SqlInqiry = SQL_GET_INFO_ACC_CLI_USDOT1 + SQLCondition + ")";

                st = this.CreateDBCommand(conn, SqlInqiry);
                // There are no paging parameters here, so the array holds only the filters.
                DbParameter[] param = this.CreateDBParameter(st, paramCount);
                int index = 0;
                if (can >= 0)
                {
                    this.PopulateDBParameter(param[index++], "ACCOUNT_NBR", can);
                }
                if (clientId > 0)
                {
                    this.PopulateDBParameter(param[index++], "MCS_CAN", clientId);
                }
                if (tin > 0)
                {
                    this.PopulateDBParameter(param[index++], "TIN", tin);
                }
                if (usdot > -1 && usdot != 0)
                {
                    this.PopulateDBParameter(param[index++], "USDOT_NBR", usdot);
                }
                if (StringUtil.isNotBlank(accname))
                {
                    this.PopulateDBParameter(param[index++], "BUS_NAME", accname + "%");
                }
                st.Parameters.AddRange(param);
                rs = st.ExecuteReader();

                while (rs.Read())
                {
                    // The loop reads the single COUNT(*) row, with DBNull mapped to 0.
                    count = rs["RecordCount"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getAccountDtosCountForInquiry()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                        + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getAccountDtosCountForInquiry(): "
                                    + ex.Message, ex);
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getAccountDtosCountForInquiry()");
            return count;
        }


        /// <summary>
        /// Returns the address of one type as it stood at history entry histUid, or null. The type
        /// is matched as a prefix, addresstype + '%'; a null addresstype concatenates to just '%'
        /// and so matches any type.
        /// </summary>
        public GenUtil.Dto.OO.ODClientAddrDto getAddressDetail(int accountno, int histUid, String addresstype)
        {
            logger.debug("Entering in ODAccountDaoSql.getAddressDetail()");
            GenUtil.Dto.OO.ODClientAddrDto odClientAddrDto = null;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            searchCriteria.Add("histUid", histUid);
            searchCriteria.Add("addresstype", addresstype);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_ADDRESS_DETAIL);
                // Three parameters: the account number, the history UID and the type prefix.
                DbParameter[] param = this.CreateDBParameter(st, 3);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountno);
                this.PopulateDBParameter(param[1], "HIST_UID", histUid);
                this.PopulateDBParameter(param[2], "ADDR_TYPE", addresstype + "%");
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                // Only the first row is mapped, and the MAX subquery leaves at most one address
                // per history row.
                if (result.Read())
                {
                    odClientAddrDto = new GenUtil.Dto.OO.ODClientAddrDto();
                    odClientAddrDto = this.rsToDtoForAddress(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getAddressDetail()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getAddressDetail(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getAddressDetail()");
            return odClientAddrDto;
        }

        /// <summary>
        /// Overload without history: the latest address of one type from the client address table,
        /// keyed by CAN = accountno, with the same prefix matching and the same null-to-'%'
        /// behaviour.
        /// </summary>
        public GenUtil.Dto.OO.ODClientAddrDto getAddressDetail(int accountno, String addresstype)
        {
            logger.debug("Entering in ODAccountDaoSql.getAddressDetail()");
            GenUtil.Dto.OO.ODClientAddrDto odClientAddrDto = null;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            searchCriteria.Add("addresstype", addresstype);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_ADDRESS_DETAIL1);
                DbParameter[] param = this.CreateDBParameter(st, 2);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountno);
                this.PopulateDBParameter(param[1], "ADDR_TYPE", addresstype + "%");
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odClientAddrDto = new GenUtil.Dto.OO.ODClientAddrDto();
                    odClientAddrDto = this.rsToDtoForAddress(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getAddressDetail()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message);
                throw new DaoException("Exception : ODAccountDaoSql.getAddressDetail(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getAddressDetail()");
            return odClientAddrDto;
        }

        /// <summary>
        /// Returns the current report row for the account through rsToDtoForReportAddress, or null
        /// when there is none.
        /// </summary>
        public GenUtil.Dto.OO.ODReportDto getReportDetail(int accountno)
        {
            logger.debug("Entering in ODAccountDaoSql.getReportDetail()");
            GenUtil.Dto.OO.ODReportDto reportDto = null;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_REPORT_DETAIL);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountno);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    reportDto = new GenUtil.Dto.OO.ODReportDto();
                    reportDto = this.rsToDtoForReportAddress(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getReportDetail()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message);
                throw new DaoException("Exception : ODAccountDaoSql.getReportDetail(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getReportDetail()");
            return reportDto;
        }

        /// <summary>
        /// Returns the report row as it stood at history entry histUId, using the report UID cap
        /// stored on that history row, or null.
        /// </summary>
        public GenUtil.Dto.OO.ODReportDto getReportHistDetail(int accountno, int histUId)
        {
            logger.debug("Entering in ODAccountDaoSql.getReportHistDetail()");
            GenUtil.Dto.OO.ODReportDto reportDto = null;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            searchCriteria.Add("histUId", histUId);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_REPORT_DETAIL1);
                DbParameter[] param = this.CreateDBParameter(st, 2);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountno);
                this.PopulateDBParameter(param[1], "HIST_UID", histUId);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    reportDto = new GenUtil.Dto.OO.ODReportDto();
                    reportDto = this.rsToDtoForReportAddress(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getReportHistDetail()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message);
                throw new DaoException("Exception : ODAccountDaoSql.getReportHistDetail(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getReportHistDetail()");
            return reportDto;
        }

        /**
        * To get the Client details.
        * @param accountno
        * @return
        */
        public ODAccountDto getMaxClientUIDDetail(int accountno)
        {
            // getMaxClientUIDDetail returns the full current permit version through rsToDto, or
            // null when the account has no rows.
            logger.debug("Entering in ODAccountDaoSql.getMaxClientUIDDetail()");
            ODAccountDto accountDto = null;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_CLIENT_DETAIL);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountno);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    accountDto = new ODAccountDto();
                    accountDto = this.rsToDto(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getMaxClientUIDDetail()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message);
                throw new DaoException("Exception : ODAccountDaoSql.getMaxClientUIDDetail(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getMaxClientUIDDetail()");
            return accountDto;
        }
        /// <summary>
        /// Runs the same current-version query but keeps only ACCOUNT_UID; it returns 0 when the
        /// account has no rows.
        /// </summary>
        public int getMaxClientUID(int accountno)
        {
            logger.debug("Entering in ODAccountDaoSql.getMaxClientUID()");
            int maxUid = 0;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_CLIENT_DETAIL);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountno);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    // The row is the current version, so its ACCOUNT_UID is the account's highest
                    // UID.
                    maxUid = Convert.ToInt32(result["ACCOUNT_UID"]);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getMaxClientUID()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message);
                throw new DaoException("Exception : ODAccountDaoSql.getMaxClientUID(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getMaxClientUID()");
            return maxUid;
        }

        /// <summary>
        /// Returns the current business version of an account, mapped by rsToDtoForBusClient, or
        /// null.
        /// </summary>
        public ODBusClientDto getMaxBusClientUIDDetail(int accountno)
        {
            logger.debug("Entering in ODAccountDaoSql.getMaxBusClientUIDDetail()");
            ODBusClientDto busClientDto = null;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_BUS_CLIENT_DETAIL);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountno);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    busClientDto = new ODBusClientDto();
                    busClientDto = this.rsToDtoForBusClient(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getMaxBusClientUIDDetail()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message);
                throw new DaoException("Exception : ODAccountDaoSql.getMaxBusClientUIDDetail(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getMaxBusClientUIDDetail()");
            return busClientDto;
        }
        /// <summary>
        /// Returns the most recent address of any type for the account, or null; see
        /// SQL_GET_CLIENT_ADDR_DETAIL for how the row is chosen.
        /// </summary>
        public GenUtil.Dto.OO.ODClientAddrDto getMaxClientAddrUIDDetail(int accountno)
        {
            logger.debug("Entering in ODAccountDaoSql.getMaxClientAddrUIDDetail()");
            GenUtil.Dto.OO.ODClientAddrDto odClientAddrDto = null;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountno);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_CLIENT_ADDR_DETAIL);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountno);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odClientAddrDto = new GenUtil.Dto.OO.ODClientAddrDto();
                    odClientAddrDto = this.rsToDtoForAddress(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getMaxClientAddrUIDDetail()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message);
                throw new DaoException("Exception : ODAccountDaoSql.getMaxClientAddrUIDDetail(): "
                      + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getMaxClientAddrUIDDetail()");
            return odClientAddrDto;
        }
        /// <summary>
        /// Binds an account number and a TIN to SEARCH_ACOUNTNBR_TIN, maps the first row with
        /// rsToDtoForVeh, and returns null when no row comes back.
        /// </summary>
        public ODAccountDto searchAccountNbrTin(int accountNbr, int tin)
        {
            logger.debug("Entering of ODAccountDaoSql.searchAccountNbrTin()");
            DbCommand st = null;
            DbConnection conn = null;
            DbDataReader result = null;
            ODAccountDto odAccountDto = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountno", accountNbr);
            searchCriteria.Add("tin", tin);
            try
            {
                conn = this.getDatabaseConnection();
                st = this.CreateDBCommand(conn, SEARCH_ACOUNTNBR_TIN);
                DbParameter[] param = this.CreateDBParameter(st, 2);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR_IN", accountNbr);
                this.PopulateDBParameter(param[1], "TIN_IN", tin);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                    odAccountDto = rsToDtoForVeh(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.searchAccountNbrTin()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.searchAccountNbrTin()-"
                    + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.searchAccountNbrTin()");
            return odAccountDto;
        }

        /// <summary>
        /// Maps the SEARCH_ACOUNTNBR_TIN column shape, including its ENT_TS and ENT_USERID aliases,
        /// with typed getters. Every column except ENT_COMMENT must hold a value, or its getter
        /// throws.
        /// </summary>
        private ODAccountDto rsToDtoForVeh(DbDataReader rs)
        {
            ODAccountDto odAccountDto = new ODAccountDto();
            odAccountDto.setAccountNbr(rs.GetInt32(rs.GetOrdinal("ACCOUNT_NBR")));
            odAccountDto.setAccountUID(rs.GetInt32(rs.GetOrdinal("ACCOUNT_UID")));
            odAccountDto.setTINType(rs.GetString(rs.GetOrdinal("TIN_TYPE")));
            odAccountDto.setTIN(rs.GetInt32(rs.GetOrdinal("TIN")));
            odAccountDto.setCarrierName(rs.GetString(rs.GetOrdinal("BUS_NAME")));
            odAccountDto.setPermitAppType(rs.GetString(rs.GetOrdinal("PERMIT_APP_TYPE")));
            odAccountDto.setAcStatusInd(rs.GetString(rs.GetOrdinal("AC_STAT_IND")));
            odAccountDto.setUSDOTNo(rs.GetInt32(rs.GetOrdinal("USDOT_NBR")));
            odAccountDto.setLastUpdTs(rs.GetDateTime(rs.GetOrdinal("ENT_TS")));
            odAccountDto.setLastUpdUserId(rs.GetString(rs.GetOrdinal("ENT_USERID")));
            odAccountDto.setComment(rs["ENT_COMMENT"] == System.DBNull.Value ? "" : rs.GetString(rs.GetOrdinal("ENT_COMMENT")).Trim());
            return odAccountDto;
        }

        /// <summary>
        /// Returns the latest address of each of the four types for a CAN. The list is created
        /// before reading, so no match gives an empty list rather than null.
        /// </summary>
        public List<ODClientAddrDto> getAddressByCAN(int CANNbr)
        {
            logger.debug("Entering in ODAccountDaoSql.getAddressByCAN()");
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            List<ODClientAddrDto> odClientAddrDtoList = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("CANNbr", CANNbr);
            try
            {
                conn = getDatabaseConnection();
                // @CAN_IN appears five times in SQL_GET_ADDRESS, and one parameter covers all of
                // them.
                st = this.CreateDBCommand(conn, SQL_GET_ADDRESS);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "CAN_IN", CANNbr);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                odClientAddrDtoList = new List<ODClientAddrDto>();
                while (result.Read())
                {
                    ODClientAddrDto odClientAddrDto = new ODClientAddrDto();
                    odClientAddrDto = this.rsToDtoForAddress(result);
                    odClientAddrDtoList.Add(odClientAddrDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getAddressByCAN()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getAddressByCAN()-"
                    + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getAddressByCAN()");
            return odClientAddrDtoList;
        }

        /// <summary>
        /// Returns up to five addresses, the latest of each type listed in
        /// SQL_GET_ADDRESS_BY_ACCOUNTNBR, or an empty list when there are none.
        /// </summary>
        public List<ODClientAddrDto> getAddressByAccountNbr(int accountNbr)
        {
            logger.debug("Entering in ODAccountDaoSql.getAddressByAccountNbr()");
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            List<ODClientAddrDto> odClientAddrDtoList = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountNbr", accountNbr);
            try
            {
                conn = getDatabaseConnection();
                // @ACCOUNT_NBR appears six times in the query, and this one parameter fills them
                // all.
                st = this.CreateDBCommand(conn, SQL_GET_ADDRESS_BY_ACCOUNTNBR);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountNbr);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                odClientAddrDtoList = new List<ODClientAddrDto>();
                while (result.Read())
                {
                    ODClientAddrDto odClientAddrDto = new ODClientAddrDto();
                    odClientAddrDto = this.rsToDtoForAddress(result);
                    odClientAddrDtoList.Add(odClientAddrDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoDb2sp.getAddressByAccountNbr()-Data["
                      + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoDb2sp.getAddressByAccountNbr()-"
                    + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getAddressByAccountNbr()");
            return odClientAddrDtoList;
        }

        /// <summary>
        /// Returns the most recent permit version across all accounts tied to the CAN, mapped by
        /// rsToDtoForAllField, or null.
        /// </summary>
        public ODAccountDto searchByCAN(int can)
        {
            logger.debug("Entering in ODAccountDaoSql.searchByCAN()");
            DbCommand st = null;
            DbConnection conn = null;
            DbDataReader result = null;
            ODAccountDto odAccountDto = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("can", can);
            try
            {
                conn = this.getDatabaseConnection();
                st = this.CreateDBCommand(conn, GET_CAN);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "CAN", can);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odAccountDto = new GenUtil.Dto.OO.ODAccountDto();
                    odAccountDto = this.rsToDtoForAllField(result);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.searchByCAN()-Data["
                                        + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.searchByCAN()"
                    + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.searchByCAN()");
            return odAccountDto;
        }

        /// <summary>
        /// Returns one account summary (number, CAN, TIN, USDOT number, business name) for the
        /// supplied filters. The numbers filter only when above 0, and the name only when it is not
        /// blank.
        /// </summary>
        public GenUtil.Dto.OO.ODAccountDto getDtoForAccCliUsdot(int accountNumber, int clientNumber, int usdotNumber, string regName)
        {
            logger.debug("Entering of ODAccountDaoSql.getDtoForAccCliUsdot()");
            DbConnection conn = null;
            DbDataReader rs = null;
            DbCommand st = null;
            ODAccountDto odAccountDto = null;
            int count = 0;
            int index = 0;
            String query = "";

            // Starts from the static SQL_GET_INFO_ACC_CLI_USDOT field; the appended clauses use
            // its A and B aliases.
            query = SQL_GET_INFO_ACC_CLI_USDOT;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("accountNumber", accountNumber);
            searchCriteria.Add("clientNumber", clientNumber);
            searchCriteria.Add("usdotNumber", usdotNumber);
            searchCriteria.Add("regName", regName);
            try
            {
                conn = getDatabaseConnection();
                st = conn.CreateCommand();
                // Only values above 0 filter here, unlike the inquiry methods, where an account
                // number of 0 still filters.
                if (accountNumber > 0)
                {
                    query += " AND A.ACCOUNT_NBR=@ACCOUNT_NBR";
                    count++;
                }
                if (clientNumber > 0)
                {
                    query += " AND A.MCS_CAN=@MCS_CAN";
                    count++;
                }
                if (usdotNumber > 0)
                {
                    query += " AND A.USDOT_NBR=@USDOT_NBR";
                    count++;
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    query = query + " AND B.BUS_NAME LIKE @BUS_NAME";
                    count++;
                }
                DbParameter[] param = this.CreateDBParameter(st, count);
                if (accountNumber > 0)
                {
                    this.PopulateDBParameter(param[index++], "ACCOUNT_NBR", accountNumber);
                }
                if (clientNumber > 0)
                {
                    this.PopulateDBParameter(param[index++], "MCS_CAN", clientNumber);
                }
                if (usdotNumber > 0)
                {
                    this.PopulateDBParameter(param[index++], "USDOT_NBR", usdotNumber);
                }
                if (regName != null && regName.Length > 0)
                {
                    // The name is bound with a trailing %, making it a prefix match on B.BUS_NAME.
                    this.PopulateDBParameter(param[index++], "BUS_NAME", regName + "%");
                }
                // The command came from CreateCommand with no text, so CommandText is set here
                // once the full query is known.
                st.CommandText = query;
                st.Parameters.AddRange(param);
                rs = st.ExecuteReader();
                // Each row replaces the previous DTO, so with several matches the last row read is
                // the one returned.
                while (rs.Read())
                {
                    odAccountDto = new ODAccountDto();
                    odAccountDto = this.rsToDtoForVehSearch(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getDtoForAccCliUsdot()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getDtoForAccCliUsdot()-"
                    + ex.Message, ex);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getDtoForAccCliUsdot()");
            return odAccountDto;
        }

        /// <summary>
        /// Reads the five columns that SQL_GET_INFO_ACC_CLI_USDOT selects; each typed getter throws
        /// on NULL.
        /// </summary>
        private ODAccountDto rsToDtoForVehSearch(DbDataReader rs)
        {
            ODAccountDto odAccountDto = new ODAccountDto();
            odAccountDto.setAccountNbr(rs.GetInt32(rs.GetOrdinal("ACCOUNT_NBR")));
            odAccountDto.setUSDOTNo(rs.GetInt32(rs.GetOrdinal("USDOT_NBR")));
            odAccountDto.setCAN(rs.GetInt32(rs.GetOrdinal("MCS_CAN")));
            odAccountDto.setTIN(rs.GetInt32(rs.GetOrdinal("TIN")));
            odAccountDto.setCarrierName(rs.GetString(rs.GetOrdinal("BUS_NAME")));
            return odAccountDto;
        }

        /// <summary>
        /// Lists 'account number - business name' strings for the accounts whose current report row
        /// names the given service provider, or an empty list when there are none.
        /// </summary>
        public List<String> getReportingServiceList(int reportingServiceID)
        {
            logger.debug("Entering ODAccountDaoSql.getReportingServiceList()");
            List<String> reportingServicelist = new List<String>();
            DbConnection conn = null;
            DbDataReader rs = null;
            DbCommand st = null;

            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            // The ID is stored as text only for the log line.
            searchCriteria.Add("reportingServiceID", reportingServiceID.ToString());
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, GET_REPORTING_SERVICE_LIST);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "SRVC_PRVDR_ID_IN", reportingServiceID);
                st.Parameters.AddRange(param);
                rs = st.ExecuteReader();

                while (rs.Read())
                {
                    // DBNull.ToString() gives an empty string, so a NULL result adds an empty
                    // entry rather than throwing.
                    reportingServicelist.Add(rs["SELECTEDCLIENTS"].ToString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.getReportingServiceList()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                        + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.getReportingServiceList() : "
                        + ex.GetBaseException()?.ToString(), ex);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.getReportingServiceList()");
            return reportingServicelist;
        }

        /// <summary>
        /// Returns the current permit version through rsToDto, or null. Only DbException is caught,
        /// logged and rethrown as a plain Exception; any other exception passes out unwrapped and
        /// unlogged.
        /// </summary>
        public ODAccountDto getODAccountDtoByAccountNbr(int accountNbr) //SQL_GET_ODACCOUNT_BY_ACCOUNT_NBR
        {
            logger.debug("entering ODAccountDaoSql.getODAccountDtoByAccountNbr()");
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            ODAccountDto odAccountDto = null;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("CANNbr", accountNbr);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_ODACCOUNT_BY_ACCOUNT_NBR);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                this.PopulateDBParameter(param[0], "ACCOUNT_NBR", accountNbr);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odAccountDto = new ODAccountDto();
                    odAccountDto = this.rsToDto(result);
                }

            }
            catch (DbException ex)
            {
                logger.fatal("Excepton ODAccountDaoSql.getODAccountDtoByAccountNbr()-Data["
                        + AppUtil.GiveStringOfParas(searchCriteria) + "] Exception @ "
                        + ex.Message, ex);
                // The wrapper is Exception, not DaoException, so callers that catch only
                // DaoException do not catch this one.
                throw new Exception("Exception @ ODAccountDaoSql.getODAccountDtoByAccountNbr() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (st != null) st.Dispose();
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("exiting ODAccountDaoSql.getODAccountDtoByAccountNbr()");
            return odAccountDto;
        }
        //SQL_FATCH_ACCOUNTVO_BY_ACCOUNTNBR_CVOR_NSC_NBR_LEGAL_NAME_ACCOUNT_STATUS
        public static string SQL_FATCH_ACCOUNTVO_BY_ACCOUNTNBR_CVOR_NSC_NBR_LEGAL_NAME_ACCOUNT_STATUS = "SELECT A.AC_STAT_IND,A.ACCOUNT_NBR,\r\n" +
                      "                   CASE WHEN B.PARENT_RIN_IND <> '" + GenUtil.Util.Constants.RinCvorInd.CVOR +
                                             "' THEN 0  ELSE B.PARENT_RIN END AS PARENT_RIN,\r\n" +
                      "                    B.NSC\r\n" +
                      "                     ,C.BUS_NAME " +
                      " FROM coo.MCS_PERMIT_CLIENT A,\r\n               dbo.MCS_CLIENT B, dbo.MCS_BUS_CLIENT C WHERE" +
                      " C.UID1=(SELECT MAX(UID1)FROM\r\n               dbo.MCS_BUS_CLIENT WHERE CAN=C.CAN) " +
                      "AND B.UID1=(SELECT MAX(UID1) FROM \r\n               dbo.MCS_CLIENT WHERE CAN=B.CAN) AND A.ACCOUNT_UID=(SELECT \r\n                   MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR=A.ACCOUNT_NBR)\r\n "+
                      "                 AND C.CAN=B.CAN AND B.CAN=A.ACCOUNT_NBR ";

        /// <summary>
        /// Fills a DataSet page of account number, status, NSC, business name and PARENT_RIN for
        /// the filters given. The base query reports PARENT_RIN as 0 unless PARENT_RIN_IND equals
        /// Constants.RinCvorInd.CVOR. totalCount is in and out: pass -1 to have givePagedCount
        /// recompute it; any other value is left as passed.
        /// </summary>
        public DataSet getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus(int accountNbr, int cvor, string nscNbr, string legalName, string accStatus,
            int CurrentIndex, string SortExpression, SortDirection sortDirection, ref int totalCount)
        {
            logger.debug("Entering in ODAccountDaoSql.getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus()");
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("AccountNbr", accountNbr);
            searchCriteria.Add("CVOR", cvor);
            searchCriteria.Add("NscNbr", nscNbr);
            searchCriteria.Add("LegalName", legalName);
            searchCriteria.Add("AccountStatus", accStatus);
            DataSet ds = new DataSet();
            DbConnection conn = null;
            DbCommand st = null;
            // Any value other than Ascending sorts descending.
            string sortDir = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            int index = 0;
            int count = 0;
            try
            {
                // Starts from the static
                // SQL_FATCH_ACCOUNTVO_BY_ACCOUNTNBR_CVOR_NSC_NBR_LEGAL_NAME_ACCOUNT_STATUS text,
                // which already joins the permit, client and business rows through C.CAN=B.CAN and
                // B.CAN=A.ACCOUNT_NBR and keeps the current version of each.
                string query = SQL_FATCH_ACCOUNTVO_BY_ACCOUNTNBR_CVOR_NSC_NBR_LEGAL_NAME_ACCOUNT_STATUS;
                conn = getDatabaseConnection();
                DbDataAdapter adapter = DbProviderFactories.GetFactory
                        (BasicDaoSql.ProviderName).CreateDataAdapter();
                if (accountNbr > 0)
                {
                    query = query + " AND A.ACCOUNT_NBR= @ACCOUNT_NBR";
                    count++;
                }
                // A cvor above 0 also requires PARENT_RIN_IND 'C', so only rows with that
                // indicator can match the number.
                if (cvor > 0)
                {
                    query = query + " AND B.PARENT_RIN_IND='C' AND B.PARENT_RIN=@PARENT_RIN";
                    count++;
                }
                // Only the empty string skips these text filters. A null is not equal to "" and so
                // adds its clause, with null as the bound value.
                if (nscNbr != "")
                {
                    query = query + " AND B.NSC=@NSC ";
                    count++;
                }
                if (legalName != "")
                {
                    query = query + " AND C.BUS_NAME LIKE  @BUS_NAME";
                    count++;
                }
                if (accStatus != "")
                {
                    query = query + " AND  A.AC_STAT_IND=@AC_STAT_IND";
                    count++;
                }
                st = this.CreateDBCommand(conn, query);
                DbParameter[] param = this.CreateDBParameter(st, count);
                if (accountNbr > 0)
                {
                    this.PopulateDBParameter(param[index++], "ACCOUNT_NBR", accountNbr);
                }
                if (cvor > 0)
                {
                    this.PopulateDBParameter(param[index++], "PARENT_RIN", cvor);
                }
                if (nscNbr != "")
                {
                    this.PopulateDBParameter(param[index++], "NSC", nscNbr);
                }
                if (legalName != "")
                {
                    // The trailing % makes the legal name a prefix match.
                    this.PopulateDBParameter(param[index++], "BUS_NAME", legalName + "%");
                }
                if (accStatus != "")
                {
                    this.PopulateDBParameter(param[index++], "AC_STAT_IND", accStatus);
                }
                // The count runs on the same connection, parameters and filtered query before
                // paging, so it covers every page.
                if (totalCount == -1)
                {
                    totalCount = this.givePagedCount(conn, param, query);
                }
                // givePaged builds the page command from the filtered query, the page index, the
                // sort expression and the direction.
                adapter.SelectCommand = this.givePaged(conn, param, query, CurrentIndex, SortExpression, sortDir);
                adapter.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in ODAccountDaoSql.ODAccountDaoSql.getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus()-Data["
                        + StringUtil.GiveStringOfParas(searchCriteria) + "] Exception : "
                        + ex.Message, ex);
                throw new DaoException("Exception : ODAccountDaoSql.ODAccountDaoSql.getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus(): "
                        + ex.Message, ex);
            }
            finally
            {
                if (st != null) st.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of ODAccountDaoSql.ODAccountDaoSql.getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus()");
            return ds;
        }

        #region
        /// <summary>
        /// Fetches one specific version by account number and ACCOUNT_UID, mapped by rsToDto, or
        /// null. As in getODAccountDtoByAccountNbr, only DbException is wrapped.
        /// </summary>
        public GenUtil.Dto.OO.ODAccountDto getODAccountDtoByAccountNbrUid(int accountNbr, int accountUid) //SQL_GET_ODACCOUNT_BY_ACCOUNT_NBR_UID
        {
            logger.debug("entering ODAccountDaoSql.getODAccountDtoByAccountNbrUid()");
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            ODAccountDto odAccountDto = null;
            int count = 0;
            Dictionary<string, object> searchCriteria = new Dictionary<string, object>();
            searchCriteria.Add("AccountNbr", accountNbr);
            searchCriteria.Add("AccountUid", accountUid);
            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_GET_ODACCOUNT_BY_ACCOUNT_NBR_UID);
                DbParameter[] param = this.CreateDBParameter(st, 2);
                // count walks the two slots in placeholder order: account number, then UID.
                this.PopulateDBParameter(param[count++], "ACCOUNT_NBR", accountNbr);
                this.PopulateDBParameter(param[count++], "ACCOUNT_UID", accountUid);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    odAccountDto = new ODAccountDto();
                    odAccountDto = this.rsToDto(result);
                }

            }
            catch (DbException ex)
            {
                logger.fatal("Excepton ODAccountDaoSql.getODAccountDtoByAccountNbrUid()-Data["
                        + AppUtil.GiveStringOfParas(searchCriteria) + "] Exception @ "
                        + ex.Message, ex);
                throw new Exception("Exception @ ODAccountDaoSql.getODAccountDtoByAccountNbrUid() @ "
                    + ex.Message, ex);
            }
            finally
            {
                if (st != null) st.Dispose();
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("exiting ODAccountDaoSql.getODAccountDtoByAccountNbrUid()");
            return odAccountDto;
        }

        #endregion getODAccountDtoByAccountNbrUid

        #region InquirypageMethods

        /// <summary>
        /// to get the Client detailt fro the input values
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="nscNo">nscNo</param>
        /// <param name="cvor">cvor</param>
        /// <param name="legalName">legalName</param>
        /// <returns>EntClientDto</returns>
        public List<GenUtil.Dto.Enterprise.EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName) //SQL_SEARCH_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME
        {
            // Searches current client versions, leaving out CLIENT_TYPE 'S', by any mix of CAN,
            // NSC, PARENT_RIN and a business-name prefix. It returns one EntClientDto per row, and
            // an empty list when nothing matches.
            logger.debug("Entering ODAccountDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            GenUtil.Dto.Enterprise.EntClientDto entClientDto = null;
            List<GenUtil.Dto.Enterprise.EntClientDto> clientList = new List<GenUtil.Dto.Enterprise.EntClientDto>();
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            int count = 0;
            int index = 0;
            // A local copy of the field text; the appends below do not change the field.
            string query = SQL_SEARCH_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME;
            try
            {
                // Each filter brings its own A-to-B join condition with it. The CAN filter uses
                // accountNo as the client CAN.
                if (accountNo > 0)
                {
                    query = query + "  AND B.CAN=A.CAN AND A.CAN= @CAN ";
                    count++;
                }
                if (nscNo != "")
                {
                    query = query + "  AND B.CAN=A.CAN AND A.NSC = @NSC ";
                    count++;
                }
                // A cvor above 0 also requires PARENT_RIN_IND 'C'.
                if (cvor > 0)
                {
                    query = query + " AND B.CAN=A.CAN AND A.PARENT_RIN_IND='C' AND A.PARENT_RIN = @PARENT_RIN ";
                    count++;
                }
                if (legalName != "")
                {
                    query = query + " AND A.CAN=B.CAN AND  B.BUS_NAME LIKE @BUS_NAME ";
                    count++;
                }
                conn = getDatabaseConnection();
                st = CreateDBCommand(conn, query);
                // count matches the clauses appended above, and index fills the slots in the same
                // order below.
                DbParameter[] param = this.CreateDBParameter(st, count);
                if (accountNo > 0)
                {
                    this.PopulateDBParameter(param[index++], "CAN", accountNo);
                }
                if (nscNo != "")
                {
                    this.PopulateDBParameter(param[index++], "NSC", nscNo);
                }
                if (cvor > 0)
                {
                    this.PopulateDBParameter(param[index++], "PARENT_RIN", cvor);
                }
                if (legalName != "")
                {
                    this.PopulateDBParameter(param[index++], "BUS_NAME", legalName + "%");
                }
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();

                // The DISTINCT in the base query collapses identical rows before they reach this
                // loop.
                while (result.Read())
                {
                    entClientDto = this.rsToEntClientDto(result);
                    clientList.Add(entClientDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()-" + ex.Message, ex);
                // Failures surface as a plain Exception with the cause inside.
                throw new Exception("Exception in ODAccountDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()-" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODAccountDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            return clientList;
        }

        /// <summary>
        /// Maps a reader over MCS_CLIENT columns plus BUS_NAME into EntClientDto. Text columns
        /// checked for DBNull get a single space, and dates get DateTime.MinValue. Reading by name
        /// needs every listed column, so the query must return A.* with all of them.
        /// </summary>
        public GenUtil.Dto.Enterprise.EntClientDto rsToEntClientDto(DbDataReader rs)
        {
            GenUtil.Dto.Enterprise.EntClientDto entClientDto = null;
            if (rs != null)
            {
                entClientDto = new GenUtil.Dto.Enterprise.EntClientDto();
                entClientDto.setCan(getIntValue(rs, "CAN"));
                entClientDto.setUid(getIntValue(rs, "UID1"));
                // A NULL TIN_TYPE becomes a single space, not an empty string.
                entClientDto.setTinType(rs["TIN_TYPE"] == System.DBNull.Value ? " " : Convert.ToString(rs["TIN_TYPE"]));
                entClientDto.setTin(getIntValue(rs, "TIN"));
                entClientDto.setClientAppType(rs["CLIENT_APP_TYPE"] == System.DBNull.Value ? " " : Convert.ToString(rs["CLIENT_APP_TYPE"]));
                entClientDto.setClientStatus(rs["CLIENT_STATUS"] == System.DBNull.Value ? " " : Convert.ToString(rs["CLIENT_STATUS"]));
                entClientDto.setDupCan(getIntValue(rs, "DUP_CAN"));
                entClientDto.setClientType(rs["CLIENT_TYPE"] == System.DBNull.Value ? " " : Convert.ToString(rs["CLIENT_TYPE"]));
                entClientDto.setUsdotNo(getIntValue(rs, "USDOT_NBR"));
                entClientDto.setIrpLegacyNbr(getIntValue(rs, "LEGACY_IRP_NBR"));
                // LEGACY_IRP_NBR is written to two properties.
                entClientDto.setLegacyIRPNo(getIntValue(rs, "LEGACY_IRP_NBR"));
                entClientDto.setBankRPCT_F(getStringValue(rs, "BANKRPTCY_F"));
                entClientDto.setCash_Only_F(getStringValue(rs, "CASH_ONLY_F"));
                entClientDto.setBadCheckLastDate(rs["BAD_CHECK_LAST_DT"] == System.DBNull.Value ? DateTime.MinValue : getDateTimeValue(rs, "BAD_CHECK_LAST_DT"));
                entClientDto.setPenalty_YR_QTR(getStringValue(rs, "IF_PENALTY_WAIVED_YR_QTR"));
                entClientDto.setIR_Last_Date(rs["IR_LAST_WAIVED_DT"] == System.DBNull.Value ? DateTime.MinValue : getDateTimeValue(rs, "IR_LAST_WAIVED_DT"));
                entClientDto.setRefundToEscrow_F(getStringValue(rs, "REFUND_TO_ESCROW_F"));
                entClientDto.setESCROW_ALLOWED_F(getStringValue(rs, "ESCROW_ALLOWED_F"));
                entClientDto.setBankRPCT_StartDate(rs["BANKRPTCY_START_DT"] == System.DBNull.Value ? DateTime.MinValue : getDateTimeValue(rs, "BANKRPTCY_START_DT"));
                entClientDto.setBankRPCT_EndDate(rs["BANKRPTCY_END_DT"] == System.DBNull.Value ? DateTime.MinValue : getDateTimeValue(rs, "BANKRPTCY_END_DT"));
                // CONTACT_SUPERVISOR_F and RETENTION_DT are read under these names, so the reader
                // must provide them.
                entClientDto.setContactSupervisorF(rs["CONTACT_SUPERVISOR_F"] == System.DBNull.Value ? " " : Convert.ToString(rs["CONTACT_SUPERVISOR_F"]));
                entClientDto.setRecordRetentionF(rs["RECORD_RETENTION_F"] == System.DBNull.Value ? " " : Convert.ToString(rs["RECORD_RETENTION_F"]));
                entClientDto.setRetentionDate(rs["RETENTION_DT"] == System.DBNull.Value ? DateTime.MinValue : getDateTimeValue(rs, "RETENTION_DT"));
                entClientDto.setNSFFlag(getStringValue(rs, "NSF_F"));
                entClientDto.setparentRin(getIntValue(rs, "PARENT_RIN"));
                entClientDto.RinCoveInd = getStringValue(rs, "PARENT_RIN_IND");
                entClientDto.CredLangPref = getStringValue(rs, "CRED_LANG_PREF");
                entClientDto.OfficeId = getStringValue(rs, "OFFICE_ID");
                entClientDto.OwnerRin = getIntValue(rs, "OWNER_RIN");
                entClientDto.NscNo = getStringValue(rs, "NSC");
                entClientDto.NscExempCode = getStringValue(rs, "NSC_EXMPT_NBR");
                entClientDto.PrePaidF = getStringValue(rs, "PRE_PAID_F");
                entClientDto.comment = getStringValue(rs, "MCS_COMMENT");
                entClientDto.lastUpdUserId = getStringValue(rs, "LAST_UPD_USERID");
                // LAST_UPD_TS is read as text and parsed back with Convert.ToDateTime, so the
                // result depends on the string form that getStringValue produces.
                entClientDto.lastUpdTs = Convert.ToDateTime(getStringValue(rs, "LAST_UPD_TS"));
                // Cvor copies PARENT_RIN only when the indicator is 'C', compared
                // case-sensitively; any other indicator gives 0. Example: PARENT_RIN_IND 'C' with
                // PARENT_RIN 4821 gives Cvor 4821, while 'N' gives 0.
                if (entClientDto.RinCoveInd == "C")
                {
                    entClientDto.Cvor = getIntValue(rs, "PARENT_RIN");
                }
                else
                {
                    entClientDto.Cvor = 0;
                }
                
                // The business name goes on the nested bussClient object, which has to exist
                // already on a new EntClientDto.
                entClientDto.bussClient.BussName = getStringValue(rs, "BUS_NAME");
                


            }
            return entClientDto;
        }
        #endregion InquirypageMethods
        #region UpdatePage
        /// <summary>
        /// to get the Client detailt fro the input values
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="nscNo">nscNo</param>
        /// <param name="cvor">cvor</param>
        /// <param name="legalName">legalName</param>
        /// <returns>EntClientDto</returns>
        public List<GenUtil.Dto.Enterprise.EntClientDto> getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName)
        {
            // getUpdateClientBYAccountNoOrNscNoOrCVOROrLegalName uses the same filters as the
            // search variant, but runs them over
            // SQL_UPDATE_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME. That text already joins the
            // tables and keeps only clients that have a permit account. Its log lines carry the
            // search method's name.
            logger.debug("Entering ODAccountDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            GenUtil.Dto.Enterprise.EntClientDto entClientDto = null;
            List<GenUtil.Dto.Enterprise.EntClientDto> clientList = new List<GenUtil.Dto.Enterprise.EntClientDto>();
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            int count = 0;
            int index = 0;
            // The field is declared further down. Instance field initializers all run before any
            // method is called, so its position in the class does not matter.
            string query = SQL_UPDATE_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME;
            try
            {
                if (accountNo > 0)
                {
                    query = query + " AND  A.CAN= @CAN ";
                    count++;
                }
                if (nscNo != "")
                {
                    query = query + " AND  A.NSC = @NSC ";
                    count++;
                }
                // As in the search variant, a cvor above 0 also requires PARENT_RIN_IND 'C'.
                if (cvor > 0)
                {
                    query = query + " AND A.PARENT_RIN_IND='C' AND A.PARENT_RIN = @PARENT_RIN ";
                    count++;
                }
                if (legalName != "")
                {
                    query = query + " AND B.BUS_NAME LIKE @BUS_NAME ";
                    count++;
                }
                conn = getDatabaseConnection();
                st = CreateDBCommand(conn, query);
                DbParameter[] param = this.CreateDBParameter(st, count);
                if (accountNo > 0)
                {
                    this.PopulateDBParameter(param[index++], "CAN", accountNo);
                }
                if (nscNo != "")
                {
                    this.PopulateDBParameter(param[index++], "NSC", nscNo);
                }
                if (cvor > 0)
                {
                    this.PopulateDBParameter(param[index++], "PARENT_RIN", cvor);
                }
                if (legalName != "")
                {
                    this.PopulateDBParameter(param[index++], "BUS_NAME", legalName + "%");
                }
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();

                // Each row goes through rsToEntClientDto, so this method has the same column
                // requirements as that mapper.
                while (result.Read())
                {
                    entClientDto = this.rsToEntClientDto(result);
                    clientList.Add(entClientDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()-" + ex.Message, ex);
                throw new Exception("Exception in ODAccountDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()-" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODAccountDaoSql.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            return clientList;
        }

        /// <summary>
        /// Current client and business versions joined on CAN, limited to CANs that have a current
        /// permit client version with the same account number. Filters are appended after its
        /// trailing space.
        /// </summary>
        string SQL_UPDATE_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME = "SELECT A.*,B.BUS_NAME \r\n" +
                "            FROM dbo.MCS_CLIENT A,dbo.MCS_BUS_CLIENT B,coo.MCS_PERMIT_CLIENT C \r\n" +
                "                WHERE A.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN=A.CAN) \r\n" +
                "                    AND B.UID1= (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN=B.CAN) \r\n" +
                "                    AND A.CAN=B.CAN \r\n" +
                "                    AND A.CAN = C.ACCOUNT_NBR \r\n" +
                "                    AND C.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR=A.CAN) ";
        #endregion UpdatePage

        #region display client Details
        /// <summary>
        /// Returns one page of client details as EntClientDto objects. totalCount is recomputed
        /// when it is passed as -1 or 0. count is handed to givePaged together with the page index,
        /// the sort expression and the direction.
        /// </summary>
        public List<GenUtil.Dto.Enterprise.EntClientDto> getClientDetails(int accountNo, string nscNo, int cvor, string legalName, int CurrentIndex, string SortExpression,
            ref int totalCount, int count, SortDirection sortDirection)
        {
            logger.debug("Entering ODAccountDaoSql.getClientDetails()");
            List<GenUtil.Dto.Enterprise.EntClientDto> clientList = new List<GenUtil.Dto.Enterprise.EntClientDto>();

            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;
            int index = 0;
            int paramCount = 0;
            DataSet mDS = new DataSet();

            // Any value other than Ascending sorts descending.
            string sortDir = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";

            string query = SQL_UPDATE_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME;
            try
            {
                if (accountNo > 0)
                {
                    query = query + " AND  A.CAN= @CAN ";
                    paramCount++;
                }
                if (nscNo != "")
                {
                    query = query + " AND  A.NSC = @NSC ";
                    paramCount++;
                }
                if (cvor > 0)
                {
                    query = query + " AND A.PARENT_RIN_IND='C' AND A.PARENT_RIN = @PARENT_RIN ";
                    paramCount++;
                }
                if (legalName != "")
                {
                    query = query + " AND B.BUS_NAME LIKE @BUS_NAME ";
                    paramCount++;
                }

                conn = getDatabaseConnection();
                st = CreateDBCommand(conn, query);
                // paramCount equals the clauses appended above, and index fills the slots in the
                // same order.
                DbParameter[] param = this.CreateDBParameter(st, paramCount);

                if (accountNo > 0)
                {
                    this.PopulateDBParameter(param[index++], "CAN", accountNo);
                }
                if (nscNo != "")
                {
                    this.PopulateDBParameter(param[index++], "NSC", nscNo);
                }
                if (cvor > 0)
                {
                    this.PopulateDBParameter(param[index++], "PARENT_RIN", cvor);
                }
                if (legalName != "")
                {
                    this.PopulateDBParameter(param[index++], "BUS_NAME", legalName + "%");
                }
                // Unlike the other paged method, 0 also triggers a recount, so a search that found
                // nothing is counted again on the next call.
                if ((totalCount == -1) || (totalCount == 0))
                {
                    totalCount = this.givePagedCount(conn, param, query);
                }
                DbDataAdapter adapter = DbProviderFactories.GetFactory
                      (this.getProviderName()).CreateDataAdapter();

                // This givePaged overload also takes the count argument; the other paged method
                // calls the overload without it.
                adapter.SelectCommand = this.givePaged(conn, param, query, CurrentIndex, SortExpression, sortDir, count);
                adapter.Fill(mDS);
                // Fill puts the page into the first table, and each DataRow becomes one DTO.
                foreach (DataRow row in mDS.Tables[0].Rows)
                {
                    // Text columns checked for DBNull default to string.Empty here, not the single
                    // space that rsToEntClientDto uses. Cvor compares the indicator
                    // case-insensitively, so 'c' also copies PARENT_RIN.
                    GenUtil.Dto.Enterprise.EntClientDto entClientDto = new GenUtil.Dto.Enterprise.EntClientDto
                    {
                        can = StringUtil.ConvertToInt(row["CAN"].ToString()),
                        uid = StringUtil.ConvertToInt(row["UID1"].ToString()),
                        LegalName = row["BUS_NAME"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["BUS_NAME"]),
                        tinType = row["TIN_TYPE"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["TIN_TYPE"]),
                        tin = StringUtil.ConvertToInt(row["TIN"].ToString()),
                        clientAppType = row["CLIENT_APP_TYPE"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["CLIENT_APP_TYPE"]),
                        clientStatus = row["CLIENT_STATUS"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["CLIENT_STATUS"]),
                        dupCan = StringUtil.ConvertToInt(row["DUP_CAN"].ToString()),
                        clientType = row["CLIENT_TYPE"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["CLIENT_TYPE"]),
                        usdotNo = StringUtil.ConvertToInt(row["USDOT_NBR"].ToString()),
                        irpLegacyNbr = StringUtil.ConvertToInt(row["LEGACY_IRP_NBR"].ToString()),
                        LegacyIRPNo = StringUtil.ConvertToInt(row["LEGACY_IRP_NBR"].ToString()),
                        BankRPTCY_F = Convert.ToString(row["BANKRPTCY_F"]),
                        CashOnly_F = Convert.ToString(row["CASH_ONLY_F"]),
                        BadCheckLastDate = row["BAD_CHECK_LAST_DT"] == System.DBNull.Value ? DateTime.MinValue : StringUtil.ConvertToDateTime(row["BAD_CHECK_LAST_DT"]),
                        Penalty_YR_QTR = row["IF_PENALTY_WAIVED_YR_QTR"] == System.DBNull.Value ? "" : Convert.ToString(row["IF_PENALTY_WAIVED_YR_QTR"]),
                        IR_Last_Date = row["IR_LAST_WAIVED_DT"] == System.DBNull.Value ? DateTime.MinValue : StringUtil.ConvertToDateTime(row["IR_LAST_WAIVED_DT"]),
                        RefundToEscrow = row["REFUND_TO_ESCROW_F"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["REFUND_TO_ESCROW_F"]),
                        ESCROW_ALLOWED_F = Convert.ToString(row["ESCROW_ALLOWED_F"]),
                        BankRPCT_StartDate = row["BANKRPTCY_START_DT"] == System.DBNull.Value ? DateTime.MinValue : StringUtil.ConvertToDateTime(row["BANKRPTCY_START_DT"]),
                        BankEndDate = row["BANKRPTCY_END_DT"] == System.DBNull.Value ? DateTime.MinValue : StringUtil.ConvertToDateTime(row["BANKRPTCY_END_DT"]),
                        ContactSupervisorF = row["CONTACT_SUPERVISOR_F"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["CONTACT_SUPERVISOR_F"]),
                        RecordRetentionF = row["RECORD_RETENTION_F"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["RECORD_RETENTION_F"]),
                        RetentionDate = row["RETENTION_DT"] == System.DBNull.Value ? DateTime.MinValue : StringUtil.ConvertToDateTime(row["RETENTION_DT"]),
                        NSFFlag = Convert.ToString(row["NSF_F"]),
                        ParentRin = StringUtil.ConvertToInt(row["PARENT_RIN"].ToString()),
                        RinCoveInd = Convert.ToString(row["PARENT_RIN_IND"]),
                        CredLangPref = Convert.ToString(row["CRED_LANG_PREF"]),
                        OfficeId = Convert.ToString(row["OFFICE_ID"]),
                        OwnerRin = StringUtil.ConvertToInt(row["OWNER_RIN"].ToString()),
                        NscNo = Convert.ToString(row["NSC"]),
                        NscExempCode = Convert.ToString(row["NSC_EXMPT_NBR"]),
                        PrePaidF = Convert.ToString(row["PRE_PAID_F"]),
                        comment = Convert.ToString(row["MCS_COMMENT"]),
                        lastUpdUserId = Convert.ToString(row["LAST_UPD_USERID"]),
                        lastUpdTs = StringUtil.ConvertToDateTime(row["LAST_UPD_TS"]),
                        UsdotTypeF = row["USDOT_TYPE_F"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["USDOT_TYPE_F"]),
                        MinEscrowBalM = row["MIN_ESCROW_BAL_M"] == System.DBNull.Value ? (decimal)0 : Convert.ToDecimal(row["MIN_ESCROW_BAL_M"]),
                        WorkstationId = Convert.ToString(row["WORKSTATION_ID"]),
                        ContactTitle = row["CONTACT_TITLE"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["CONTACT_TITLE"]),
                        BondExp_Dt = row["BOND_EXP_DT"] == System.DBNull.Value ? DateTime.MinValue : StringUtil.ConvertToDateTime(row["BOND_EXP_DT"]),
                        Bond_Nbr = row["BOND_NBR"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["BOND_NBR"]),
                        Bond_M = row["BOND_M"] == System.DBNull.Value ? (decimal)0 : Convert.ToDecimal(row["BOND_M"]),
                        BondF = row["BOND_F"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["BOND_F"]),
                        regType = row["REG_TYPE"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["REG_TYPE"]),
                        carrierType = row["CARRIER_TYPE"] == System.DBNull.Value ? string.Empty : Convert.ToString(row["CARRIER_TYPE"]),
                        Cvor = StringUtil.equalsIgnoreCase(Convert.ToString(row["PARENT_RIN_IND"]), "C") ? StringUtil.ConvertToInt(row["PARENT_RIN"].ToString()) : 0

                    };
                    // BussName is copied from LegalName so the nested business object carries the
                    // same name.
                    entClientDto.bussClient.BussName = entClientDto.LegalName;
                    clientList.Add(entClientDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODAccountDaoSql.getClientDetails()-" + ex.Message, ex);
                throw new Exception("Exception in ODAccountDaoSql.getClientDetails()-" + ex.Message, ex);
            }
            finally
            {
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODAccountDaoSql.getClientDetails()");
            return clientList;
        }
        #endregion displayType

        #region
        /// <summary>
        /// Same text as SQL_GET_ODACCOUNT_BY_ACCOUNT_NBR: the account's current permit version.
        /// </summary>
        private const string SQL_BADCHECKDATE_BY_ACCOUNTNO = "SELECT* FROM coo.MCS_PERMIT_CLIENT A\r\n    WHERE ACCOUNT_UID=( SELECT MAX(ACCOUNT_UID) FROM coo. MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR=A.ACCOUNT_NBR)\r\n     AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";

        /// To fetch the BadCheckLastDt from the AccountNo and returning the BadCheckLastDt
        public DateTime getBadCheckDateByAccountNo(int accountNo)
        {
            logger.debug("Entering ODAccountDaoSql.getBadCheckDateByAccountNo()");

            // DateTime.MinValue is what the caller gets when the account has no row.
            DateTime badCheckdate = DateTime.MinValue;
            DbConnection conn = null;
            DbCommand st = null;
            DbDataReader result = null;

            try
            {
                conn = getDatabaseConnection();
                st = this.CreateDBCommand(conn, SQL_BADCHECKDATE_BY_ACCOUNTNO);
                DbParameter[] param = this.CreateDBParameter(st, 1);
                int count = 0;
                this.PopulateDBParameter(param[count++], "ACCOUNT_NBR", accountNo);
                st.Parameters.AddRange(param);
                result = st.ExecuteReader();
                if (result.Read())
                {
                    // Only BAD_CHECK_LAST_DT is read from the SELECT * row; getDateTimeValue
                    // decides what a NULL becomes.
                    badCheckdate = this.getDateTimeValue(result, "BAD_CHECK_LAST_DT");
                }
            }
            catch (Exception ex)
            {
                // The fatal line logs the exception's full ToString text, including its stack
                // trace.
                logger.fatal("Exception in ODAccountDaoSql.getBadCheckDateByAccountNo():" + ex?.ToString());
                throw new Exception("Exception in ODAccountDaoSql.getBadCheckDateByAccountNo():" + ex.Message, ex);
            }
            finally
            {
                if (st != null) st.Dispose();
                if (result != null) result.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting ODAccountDaoSql.getBadCheckDateByAccountNo()");
            return badCheckdate;
        }

        #endregion getBadCheckDateByAccountNo
    }
}
