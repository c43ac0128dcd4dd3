/*
 * Reads and writes the MCS_IR_CLIENT account table, alone or joined to MCS_CLIENT and
 * MCS_BUS_CLIENT. It looks accounts up by account number, CAN, TIN, USDOT number or parent RIN,
 * inserts, updates and deletes them, and runs filtered or paged inquiries into DataSets. Each
 * query method gets a connection from the injected IDao, builds a command from a static SQL string
 * and binds named parameters through IDao helpers. It then executes the command and maps rows into
 * DTOs with rsToDto, rsToDtos or rsToAccountDto. Each method that touches the database opens its
 * own connection and closes it in a finally block, so nothing carries over between calls and they
 * can run in any order. Failures are logged at fatal level, mostly with the inputs, and rethrown
 * wrapped in a new Exception or DaoException with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data-access object for accounts whose SQL text is held in static strings built once from the
    /// schema constants. The only instance state it uses is the IDao, the logger and the
    /// initialization flag set in the constructor. It does not declare these fields itself, so they
    /// come from BasicDao.
    /// </summary>
    public class AccountDaoSql : BasicDao, AccountDao
    {
		/// <summary>
		/// Stores the IDao that supplies connections, commands, parameters and typed column
		/// readers, and creates a logger tagged with this type. It then marks the instance as
		/// initialized; no database access happens here.
		/// </summary>
		public AccountDaoSql(IDao daoImpl) 
		{
			_daoImpl = daoImpl;
            logger = new AppLogger(typeof(AccountDaoSql));
			_isInitialized = true;
		}

        /// <summary>
        /// Joins client, business-client and IR-client rows on CAN and keeps a row when any one of
        /// the four criteria matches, because they are combined with OR, not AND. The two MAX(UID1)
        /// subqueries keep only the MCS_BUS_CLIENT and MCS_CLIENT rows with the highest UID1 for
        /// each CAN. So a CAN with several stored client rows yields one result per matching
        /// MCS_IR_CLIENT row instead of one per combination. Results come sorted by account number
        /// ascending.
        /// </summary>
        private static string SQL_SEARCH_ACCOUNT = " SELECT   C.ACCOUNT_NBR AS ACCOUNT_NBR, B.BUS_NAME " +
                                                  " FROM " + SCHEMA_TRANS + ".MCS_CLIENT A ," + SCHEMA_TRANS + ".MCS_BUS_CLIENT B," + SCHEMA_TRANS + ".MCS_IR_CLIENT C " +
                                                  " WHERE A.CAN = B.CAN " +
                                                  " AND B.CAN=C.CAN " +
                                                  "    AND " +
                                                  "    ( " +
                                                  "		 C.ACCOUNT_NBR = @ACCOUNT_NBR " +
                                                  "		 OR A.TIN = @TIN " +
                                                  "		 OR B.BUS_NAME LIKE @BUS_NAME " +
                                                  "		 OR A.USDOT_NBR = @USDOT_NBR " +
                                                  "    ) " +
                                                  "    AND " +
                                                  "    B.UID1= " +
                                                  "      (" +
                                                  "          SELECT MAX(UID1) " +
                                                  "          FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT " +
                                                  "          WHERE CAN = A.CAN" +
                                                  "      ) " +
                                                  "    AND " +
                                                  "    A.UID1 = " +
                                                  "     (" +
                                                  "          SELECT MAX(UID1) " +
                                                  "          FROM " + SCHEMA_TRANS + ".MCS_CLIENT " +
                                                  "          WHERE CAN = A.CAN " +
                                                  "     ) " +
                                                  "    ORDER BY C.ACCOUNT_NBR ASC";

        /// <summary>
        /// Returns the CAN tied to one account number; getCan reads only the first row.
        /// </summary>
        private static string SQL_FETCH_CAN = " SELECT CAN FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT WHERE ACCOUNT_NBR= @ACCOUNT_NBR ";

        /// <summary>
        /// Aliases the account's comment, timestamp and user columns as ACT_COMMENT, ACT_TS and
        /// ACT_USERID, and the client and business ones with ENT_ and BUS_ prefixes. The three
        /// tables share names such as LAST_UPD_TS, and rsToDto reads the account values through
        /// those aliases. Only MCS_CLIENT is narrowed to its highest UID1 per CAN; MCS_BUS_CLIENT
        /// is joined without that filter. So one account number can return several rows, which
        /// fetchAccounts collects and fetchAccount reduces to the first.
        /// </summary>
        private static string SQL_FETCH_ACCOUNT = "SELECT A.*,A.AC_STAT_IND,A.MCS_COMMENT AS ACT_COMMENT,A.LAST_UPD_TS AS ACT_TS,A.LAST_UPD_USERID AS ACT_USERID, B.*,B.LAST_UPD_TS AS ENT_TS,B.LAST_UPD_USERID AS ENT_USERID,B.MCS_COMMENT AS ENT_COMMENT,C.*,C.LAST_UPD_TS AS BUS_TS,C.LAST_UPD_USERID AS BUS_USERID, A.NO_SUSP_F\n                FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT A," + SCHEMA_TRANS + ".MCS_CLIENT B, " + SCHEMA_TRANS + ".MCS_BUS_CLIENT C WHERE A.CAN = B.CAN\n                 and b.can=c.can\n                 AND B.UID1 = ( \n                             SELECT MAX(UID1) \n                             FROM " + SCHEMA_TRANS + ".MCS_CLIENT \n                             WHERE CAN = B.CAN \n                            ) \n                            AND \n                 A.ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// Explicit column list for the three-table join filtered by client TIN, carrying the same
        /// ACT_, ENT_ and BUS_ aliases that rsToDto expects. The query has no UID1 filter and no
        /// ORDER BY, so when several rows match, the database decides which one getTINAccount reads
        /// first.
        /// </summary>
        private static string SQL_GET_TIN_ACCOUNT = " SELECT A.CAN, A.ACCOUNT_NBR, A.AC_STAT_IND, A.NO_TEAR_DT,\t         \n                A.FEE_COMP_IND, A.AC_PRIVACY_IND, A.MCS_COMMENT AS ACT_COMMENT, A.OFFICE_ID, B.CARRIER_TYPE,                     \n                A.DESTROY_PLATE_IND, A.AC_STAT_EFF_DT, A.LAST_UPD_TS AS ACT_TS, A.BATCH_RENEWAL_F,  \n                A.LAST_UPD_USERID AS ACT_USERID, A.EMAIL_IND, A.AC_AUDIT_LOCK_F, A.AC_PARENT_RIN_IND, A.AC_TEAR_LOCK_F, A.NO_LOCK_F, \n                A.NO_SPLT_YR, A.PRISM_OOS, A.NO_TEAR, A.AC_LOCK_F, A.AC_LOCK_F, A.AC_PARENT_RIN, A.CASH_ONLY_LAST_DT, A.CRED_LANG_PREF, A.CASH_ONLY_F, A.NO_SUSP_F, A.NO_PURGE_F, A.CONTACT_SUPERVISOR_F,A.AC_RETENTION_IND,A.FAX_IND,A.RETURN_NOTICE_F,A.RETURN_NOTICE_DT,A.MCSIP_LEVEL,                                   \n                A.WORKSTATION_ID,B.UID1, B.TIN_TYPE, B.TIN,               \n                B.CLIENT_APP_TYPE, B.CLIENT_STATUS, B.DUP_CAN, B.CLIENT_TYPE,                               \n                B.USDOT_NBR, B.LAST_UPD_TS AS ENT_TS , B.NY_MAINFRAME_ID,                                                   \n                B.LAST_UPD_USERID AS ENT_USERID, B.MCS_COMMENT AS ENT_COMMENT, B.REFUND_TO_ESCROW_F,       \n                B.LEGACY_IRP_NBR, B.BANKRPTCY_F, B.CASH_ONLY_F, B.CASH_ONLY_LAST_DT,                      \n                B.IF_PENALTY_WAIVED_YR_QTR, B.IR_LAST_WAIVED_DT, B.BANKRPTCY_END_DT, B.REFUND_TO_ESCROW_F,  \n                B.ESCROW_ALLOWED_F, B.BANKRPTCY_START_DT, B.CONTACT_SUPERVISOR_F, B.RECORD_RETENTION_F,     \n				B.RETENTION_DT, B.ESCROW_ALLOWED_F, B.USDOT_TYPE_F, C.BUS_NAME, C.BUS_SHORT_NAME, C.NAME1, C.DBA_NAME,                           \n                C.BUS_TYPE, C.CONTACT_NAME, C.EMAIL_ADDR, C.BUS_PHONE, C.BUS_PHONE_EXT, C.SRVC_PRVDR_ID,    \n                C.BUS_FAX, C.LAST_UPD_TS AS BUS_TS, C.UID1,                                                     \n                C.LAST_UPD_USERID AS BUS_USERID,                                                      \n                C.E_FILER_F, B.REFUND_TO_ESCROW_F,\r\n                C.LAST_UPD_TS, C.CELL_PHONE_CARRIER,                                                        \n                B.ESCROW_ALLOWED_F, B.CASH_ONLY_F                                                              \n                FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT A, " + SCHEMA_TRANS + ".MCS_CLIENT B, " + SCHEMA_TRANS + ".MCS_BUS_CLIENT C \n                WHERE A.CAN = B.CAN \n                AND B.CAN = C.CAN \n                AND B.TIN = @TIN ";

        /// <summary>
        /// Joins only the account and client tables for one CAN, keeping the MCS_CLIENT row with
        /// the highest UID1. No BUS_ columns appear in this result, which is enough because rsToDto
        /// reads none of them.
        /// </summary>
        private static string SQL_GET_CAN_ACCOUNT = "SELECT A.*,A.MCS_COMMENT AS ACT_COMMENT,A.LAST_UPD_TS AS ACT_TS,A.LAST_UPD_USERID AS ACT_USERID, B.*,B.LAST_UPD_TS AS ENT_TS,B.LAST_UPD_USERID AS ENT_USERID,  B.MCS_COMMENT AS ENT_COMMENT, A.NO_SUSP_F, A.OFFICE_ID FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT A, " + SCHEMA_TRANS + ".MCS_CLIENT B WHERE \n                A.CAN = B.CAN \n                AND B.UID1 = \n                            ( \n                              SELECT MAX(UID1)\n                              FROM " + SCHEMA_TRANS + ".MCS_CLIENT \n                              WHERE CAN = B.CAN\n                             ) \n                AND A.CAN = @CAN ";

        /// <summary>
        /// Same shape as the TIN query but filtered by USDOT_NBR on MCS_CLIENT. It also has no UID1
        /// filter or ordering, so getUsdotAccount maps whichever matching row the reader returns
        /// first.
        /// </summary>
        private static string SQL_GET_USDOT_ACCOUNT = "SELECT A.CAN,A.ACCOUNT_NBR,A.AC_STAT_IND, A.NO_TEAR_DT,         \n                A.FEE_COMP_IND,A.AC_PRIVACY_IND, A.MCS_COMMENT AS ACT_COMMENT,                          \n                A.DESTROY_PLATE_IND,A.AC_STAT_EFF_DT,A.LAST_UPD_TS AS ACT_TS,A.BATCH_RENEWAL_F,         \n                A.LAST_UPD_USERID AS ACT_USERID, A.EMAIL_IND , A.OFFICE_ID, B.CARRIER_TYPE, A.NO_LOCK_F, A.AC_AUDIT_LOCK_F, A.AC_PARENT_RIN_IND, A.AC_TEAR_LOCK_F,\r\n                A.NO_SPLT_YR, A.PRISM_OOS, A.NO_TEAR, A.AC_LOCK_F,A.AC_LOCK_F,A.AC_PARENT_RIN,A.CASH_ONLY_LAST_DT,A.CRED_LANG_PREF,A.CASH_ONLY_F, A.NO_SUSP_F,  A.NO_PURGE_F, A.CONTACT_SUPERVISOR_F,A.AC_RETENTION_IND,A.FAX_IND,A.RETURN_NOTICE_F,A.RETURN_NOTICE_DT,A.MCSIP_LEVEL,                                   \n                A.WORKSTATION_ID,B.UID1,B.TIN_TYPE,                    \n                B.TIN,B.CLIENT_APP_TYPE,B.CLIENT_STATUS,B.DUP_CAN,                                      \n                B.CLIENT_TYPE,B.USDOT_NBR,B.LAST_UPD_TS AS ENT_TS ,B.LEGACY_IRP_NBR , B.BANKRPTCY_F,    \n                B.CASH_ONLY_F,B.CASH_ONLY_LAST_DT,                                                      \n                B.IF_PENALTY_WAIVED_YR_QTR,B.IR_LAST_WAIVED_DT,B.BANKRPTCY_END_DT,B.REFUND_TO_ESCROW_F, \n                B.ESCROW_ALLOWED_F,B.BANKRPTCY_START_DT, B.RECORD_RETENTION_F , B.RETENTION_DT,       \n                B.LAST_UPD_USERID AS ENT_USERID,                                                        \n                B.MCS_COMMENT AS ENT_COMMENT,                                                           \n                B.REFUND_TO_ESCROW_F,B.ESCROW_ALLOWED_F, B.CONTACT_SUPERVISOR_F , B.NY_MAINFRAME_ID,                        \n                B.USDOT_TYPE_F, C.BUS_NAME,C.BUS_SHORT_NAME, C.NAME1, C.DBA_NAME,                                           \n                C.BUS_TYPE,C.CONTACT_NAME,C.EMAIL_ADDR,                                                   \n                C.BUS_PHONE,C.BUS_PHONE_EXT,C.BUS_FAX,C.LAST_UPD_TS AS BUS_TS ,C.SRVC_PRVDR_ID,         \n                C.LAST_UPD_USERID AS BUS_USERID, C.UID,    \n                C.CELL_PHONE_CARRIER,      \n                C.LAST_UPD_TS,                                              \n                C.E_FILER_F,B.REFUND_TO_ESCROW_F, B.ESCROW_ALLOWED_F, B.CASH_ONLY_F                           \n                FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT A, " + SCHEMA_TRANS + ".MCS_CLIENT B, " + SCHEMA_TRANS + ".MCS_BUS_CLIENT C\r\n                WHERE \r\n                A.CAN = B.CAN \r\n                AND B.CAN = C.CAN \r\n                AND B.USDOT_NBR = @USDOT_NBR";

        /// <summary>
        /// Requires USDOT_NBR and TIN to match on the same MCS_CLIENT row; used by the two-argument
        /// getUsdotAccount overload.
        /// </summary>
        private static string SQL_GET_USDOT_TIN_ACCOUNT = "SELECT A.CAN,A.ACCOUNT_NBR,A.AC_STAT_IND,       \n                A.FEE_COMP_IND,A.AC_PRIVACY_IND, A.MCS_COMMENT AS ACT_COMMENT, NO_TEAR_DT,                           \n                A.DESTROY_PLATE_IND,A.AC_STAT_EFF_DT,A.LAST_UPD_TS AS ACT_TS,                             \n                A.LAST_UPD_USERID AS ACT_USERID,A.EMAIL_IND ,A.BATCH_RENEWAL_F,\r\n                A.NO_SPLT_YR, A.PRISM_OOS, A.NO_TEAR, A.AC_LOCK_F,A.AC_LOCK_F,A.AC_PARENT_RIN,A.CASH_ONLY_LAST_DT,A.CRED_LANG_PREF,A.CASH_ONLY_F, A.NO_SUSP_F,  A.NO_PURGE_F, A.CONTACT_SUPERVISOR_F,                                   \n                A.WORKSTATION_ID,                                   \n                B.UID1,B.TIN_TYPE,   \n                B.TIN,B.CLIENT_APP_TYPE,B.CLIENT_STATUS,B.DUP_CAN, B.CLIENT_TYPE,                         \n                B.USDOT_NBR,B.LAST_UPD_TS AS ENT_TS ,B.LAST_UPD_USERID AS ENT_USERID,                     \n                B.MCS_COMMENT AS ENT_COMMENT, B.REFUND_TO_ESCROW_F,B.LEGACY_IRP_NBR , B.BANKRPTCY_F,      \n                B.CASH_ONLY_F,B.CASH_ONLY_LAST_DT,B.CONTACT_SUPERVISOR_F ,                                  \n                B.IF_PENALTY_WAIVED_YR_QTR,B.IR_LAST_WAIVED_DT,B.BANKRPTCY_END_DT,B.REFUND_TO_ESCROW_F,   \n                B.ESCROW_ALLOWED_F,B.BANKRPTCY_START_DT, B.RECORD_RETENTION_F , B.RETENTION_DT,         \n                B.ESCROW_ALLOWED_F,B.USDOT_TYPE_F,B.CASH_ONLY_F,C.BUS_NAME, C.NAME1, C.DBA_NAME,                                         \n                C.BUS_SHORT_NAME,C.BUS_TYPE,C.CONTACT_NAME,C.EMAIL_ADDR,                                    \n                C.BUS_PHONE,C.BUS_PHONE_EXT,C.BUS_FAX,C.LAST_UPD_TS AS BUS_TS,                            \n                C.LAST_UPD_USERID AS BUS_USERID,C.E_FILER_F , C.SRVC_PRVDR_ID                             \n                FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT A, " + SCHEMA_TRANS + ".MCS_CLIENT B, " + SCHEMA_TRANS + ".MCS_BUS_CLIENT C \n                WHERE \n                A.CAN = B.CAN \n                AND B.CAN = C.CAN \n                AND B.USDOT_NBR = @USDOT_NBR \n                AND B.TIN = @TIN ";

        /// <summary>
        /// Rewrites every account column, CAN included, of the row chosen by ACCOUNT_NBR;
        /// ACCOUNT_NBR itself serves only as the key. Its 44 placeholders are the names
        /// setStatement fills. Adding a column therefore means adding it here, in SQL_SET_ACCOUNT
        /// and in setStatement, and raising the array size there.
        /// </summary>
        private static string SQL_UPDATE_ACCOUNT = " UPDATE " + SCHEMA_TRANS + ".MCS_IR_CLIENT\r\n               SET    CAN = @CAN,\r\n                      AC_STAT_IND = @AC_STAT_IND,\r\n                      FEE_COMP_IND = @FEE_COMP_IND,\r\n                      AC_PRIVACY_IND = @AC_PRIVACY_IND,\r\n                      MCS_COMMENT = @MCS_COMMENT,\r\n                      DESTROY_PLATE_IND = @DESTROY_PLATE_IND,\r\n                      AC_STAT_EFF_DT = @AC_STAT_EFF_DT,\r\n                      LAST_UPD_TS = @LAST_UPD_TS,\r\n                      LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                      EMAIL_IND = @EMAIL_IND,\r\n                      BATCH_RENEWAL_F = @BATCH_RENEWAL_F,\r\n                      NO_SPLT_YR = @NO_SPLT_YR,\r\n                      PRISM_OOS = @PRISM_OOS,\r\n\t\t\t\t                  NO_TEAR = @NO_TEAR,\r\n\t\t\t\t                  AC_LOCK_F = @AC_LOCK_F,\r\n                      AC_PARENT_RIN = @AC_PARENT_RIN,\r\n                      OFFICE_ID = @OFFICE_ID,\r\n                      AC_AUDIT_LOCK_F = @AC_AUDIT_LOCK_F,\r\n                      AC_PARENT_RIN_IND = @AC_PARENT_RIN_IND,\r\n\t\t\t\t                  CASH_ONLY_LAST_DT = @CASH_ONLY_LAST_DT,\r\n\t\t\t\t                  CRED_LANG_PREF = @CRED_LANG_PREF,\r\n\t\t\t\t                  CASH_ONLY_F = @CASH_ONLY_F,\r\n\t\t\t\t                  NO_LOCK_F = @NO_LOCK_F,\r\n\t\t\t\t                  NO_SUSP_F = @NO_SUSP_F,\r\n\t\t\t\t                  AC_TEAR_LOCK_F = @AC_TEAR_LOCK_F,\r\n\t\t\t\t                  NO_TEAR_DT = @NO_TEAR_DT,\r\n\t\t\t\t                  NO_PURGE_F = @NO_PURGE_F,\r\n                      CONTACT_SUPERVISOR_F = @CONTACT_SUPERVISOR_F,\r\n                      AC_RETENTION_IND = @AC_RETENTION_IND,\r\n                      FAX_IND = @FAX_IND,\r\n                      RETURN_NOTICE_F = @RETURN_NOTICE_F,\r\n                      RETURN_NOTICE_DT = @RETURN_NOTICE_DT,\r\n                      MCSIP_LEVEL = @MCSIP_LEVEL,WORKSTATION_ID= @WORKSTATION_ID,\r\n                      IFTA_ACCT_NBR = @IFTA_ACCT_NBR,\r\n                      RETURN_NOTICE_TYPE= @RETURN_NOTICE_TYPE,\r\n                      AC_LOCK_LP_F= @AC_LOCK_LP_F,\r\n                      AC_LOCK_PAYMENT_PLAN_F= @AC_LOCK_PAYMENT_PLAN_F,\r\n                      SELF_ISSUANCE_INVENTORY = @SELF_ISSUANCE_INVENTORY,\r\n                      AC_OTHER_LOCK_F = @AC_OTHER_LOCK_F,\r\n                      BAD_CHECK_LAST_DT = @BAD_CHECK_LAST_DT,\r\n                      NSF_F = @NSF_F,\r\n                      NSF_US_FLAG = @NSF_US_FLAG\r\n                     WHERE  ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// Removes the account row only; this statement leaves the MCS_CLIENT and MCS_BUS_CLIENT
        /// rows for the same CAN in place.
        /// </summary>
        private static string SQL_DEL_ACCOUNT = "DELETE \r\n                                                     FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT \r\n                                                      WHERE \r\n                                                      ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// Draws the next number from a sequence in SCHEMA rather than SCHEMA_TRANS, using the
        /// VALUES form, which returns one unnamed column. getAccountNo therefore reads it by
        /// position.
        /// </summary>
        private static string SQL_GET_ACCOUNT_NO = "VALUES NEXT VALUE FOR " + SCHEMA + ".SEQUENCE_CLIENT_ACCOUNT_NBR";

        /// <summary>
        /// Draws the next value from the IR-client account-number sequence in SCHEMA_TRANS and
        /// names the column seq so getIrClientAccountNo can read it by name. Each execution
        /// consumes a value whether or not a row is inserted afterwards.
        /// </summary>
        private static string SQL_GET_IR_CLIENT_ACCOUNT_NO = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_CLIENT__ACCOUNT_NBR as seq";

        /// <summary>
        /// Inserts one account row with all 44 columns, ACCOUNT_NBR and CAN included. The statement
        /// generates no number, so the DTO must already carry both. The placeholder names are what
        /// tie each column to its value in setStatement, whose fill order differs from this column
        /// order.
        /// </summary>
        private static string SQL_SET_ACCOUNT = " INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_CLIENT\r\n                           (CAN,\r\n                            ACCOUNT_NBR,\r\n                            AC_STAT_IND,\r\n                            FEE_COMP_IND,\r\n                            AC_PRIVACY_IND,\r\n                            MCS_COMMENT,\r\n                            DESTROY_PLATE_IND,\r\n                            AC_STAT_EFF_DT,\r\n                            LAST_UPD_TS,\r\n                            LAST_UPD_USERID,\r\n                            EMAIL_IND,\r\n                            BATCH_RENEWAL_F,\r\n                            NO_SPLT_YR,\r\n                            PRISM_OOS,\r\n                            NO_TEAR,\r\n                            AC_LOCK_F,\r\n                            OFFICE_ID,\r\n                            AC_AUDIT_LOCK_F,\r\n                            AC_PARENT_RIN_IND,\r\n                            AC_PARENT_RIN,\r\n                            CASH_ONLY_LAST_DT,\r\n                            CRED_LANG_PREF,\r\n                            CASH_ONLY_F,\r\n                            NO_LOCK_F,\r\n                            NO_SUSP_F,\r\n                            AC_TEAR_LOCK_F,\r\n                            NO_TEAR_DT,\r\n                            NO_PURGE_F,\r\n                            CONTACT_SUPERVISOR_F,\r\n                            AC_RETENTION_IND,\r\n                            FAX_IND,\r\n                            RETURN_NOTICE_F,\r\n                            RETURN_NOTICE_DT,\r\n                            MCSIP_LEVEL,WORKSTATION_ID,\r\n                            IFTA_ACCT_NBR,\r\n                            RETURN_NOTICE_TYPE,\r\n                            AC_LOCK_LP_F,\r\n                            AC_LOCK_PAYMENT_PLAN_F,\r\n                            SELF_ISSUANCE_INVENTORY,\r\n                            AC_OTHER_LOCK_F,\r\n                            BAD_CHECK_LAST_DT,\r\n                            NSF_F,\r\n                            NSF_US_FLAG\r\n                            )\r\n               VALUES      ( @CAN,\r\n\t\t\t\t@ACCOUNT_NBR,\r\n\t\t\t\t@AC_STAT_IND,\r\n\t\t\t\t@FEE_COMP_IND,\r\n\t\t\t\t@AC_PRIVACY_IND,\r\n\t\t\t\t@MCS_COMMENT,\r\n\t\t\t\t@DESTROY_PLATE_IND,\r\n\t\t\t\t@AC_STAT_EFF_DT,\r\n\t\t\t\t@LAST_UPD_TS,\r\n\t\t\t\t@LAST_UPD_USERID,\r\n\t\t\t\t@EMAIL_IND,\r\n\t\t\t\t@BATCH_RENEWAL_F,\r\n\t\t\t\t@NO_SPLT_YR,\r\n\t\t\t\t@PRISM_OOS,\r\n\t\t\t\t@NO_TEAR,\r\n\t\t\t\t@AC_LOCK_F,\r\n\t\t\t\t@OFFICE_ID,\r\n\t\t\t\t@AC_AUDIT_LOCK_F,\r\n\t\t\t\t@AC_PARENT_RIN_IND,\r\n\t\t\t\t@AC_PARENT_RIN,\r\n\t\t\t\t@CASH_ONLY_LAST_DT,\r\n\t\t\t\t@CRED_LANG_PREF,\r\n\t\t\t\t@CASH_ONLY_F,\r\n\t\t\t\t@NO_LOCK_F,\r\n\t\t\t\t@NO_SUSP_F,\r\n\t\t\t\t@AC_TEAR_LOCK_F,\r\n\t\t\t\t@NO_TEAR_DT,\r\n\t\t\t\t@NO_PURGE_F,\r\n\t\t\t\t@CONTACT_SUPERVISOR_F,\r\n\t\t\t\t@AC_RETENTION_IND,\r\n\t\t\t\t@FAX_IND,\r\n\t\t\t\t@RETURN_NOTICE_F,\r\n\t\t\t\t@RETURN_NOTICE_DT,\r\n\t\t\t\t@MCSIP_LEVEL, @WORKSTATION_ID,\r\n\t\t\t\t@IFTA_ACCT_NBR,\r\n\t\t\t\t@RETURN_NOTICE_TYPE,\r\n\t\t\t\t@AC_LOCK_LP_F,\r\n\t\t\t\t@AC_LOCK_PAYMENT_PLAN_F,\r\n                @SELF_ISSUANCE_INVENTORY,\r\n                @AC_OTHER_LOCK_F,\r\n                @BAD_CHECK_LAST_DT,\r\n                @NSF_F,\r\n                @NSF_US_FLAG\r\n               ) \r\n               ";

        /// <summary>
        /// Base query shared by AccInquiry and getDsAccountDtosFor. It returns account number, TIN,
        /// CAN and USDOT number from each account row and the highest-UID1 client row for its CAN.
        /// It ends inside the WHERE clause, so callers append filters that each begin with a space
        /// and AND.
        /// </summary>
        private static string SqlInqiry = "SELECT A.ACCOUNT_NBR,B.TIN, A.CAN, B.USDOT_NBR \r\n                FROM\r\n                    " + SCHEMA_TRANS + ".MCS_IR_CLIENT A,\r\n                    " + SCHEMA_TRANS + ".MCS_CLIENT B\r\n                 WHERE \r\n                    A.CAN = B.CAN \r\n                    AND B.UID1 = \r\n                            ( \r\n                             SELECT MAX(UID1) \r\n                             FROM " + SCHEMA_TRANS + ".MCS_CLIENT \r\n                             WHERE CAN = B.CAN \r\n\r\n                            ) ";


        /// <summary>
        /// Runs SQL_SEARCH_ACCOUNT with all four criteria from the DTO bound at once. It returns
        /// one DTO per row holding only the account number and business name, and an empty array
        /// when nothing matches.
        /// </summary>
        public SearchAccountDto[] searchAccount(SearchAccountDto searchAccountDto)
        {
            logger.debug("entering AccountDaoSql.searchAccount()");
            // Declared outside the try so the finally block can close whatever was opened before a
            // failure.
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            List<SearchAccountDto> lstSearchAccountDto = new List<SearchAccountDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_SEARCH_ACCOUNT);

                // All four values are bound on every call, including ones the caller did not mean
                // to search by. Because the criteria are ORed, such a number still matches any row
                // that holds that same value.
                int accountNbr = searchAccountDto.AccountNbr;
                int tIn = searchAccountDto.TIN;
                string accName = searchAccountDto.AccountName;
                // Turns the name into an uppercase prefix pattern: "acme" becomes "ACME%" and
                // matches "ACME TRUCKING". A null name stays null rather than becoming "%", which
                // would match every business name.
                accName = (accName == null) ? null : accName.ToUpper() + '%';
                int usdotNbr = searchAccountDto.getUsdot();

                // The array size must equal the number of populate calls below, and each slot's
                // name must match an @ placeholder in the SQL.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 4);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "TIN", tIn);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "BUS_NAME", accName);
                _daoImpl.PopulateIDbDataParameter(parameter[3], "USDOT_NBR", usdotNbr);
                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();
                // Reads every row; only the account number and business name are copied, and every
                // other SearchAccountDto field is left as a new DTO has it.
                while (rs.Read())
                {
                    SearchAccountDto accDto = new SearchAccountDto();
                    int ac_nbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    accDto.setAccountNbr(ac_nbr);
                    String bus_name = _daoImpl.getStringValue(rs, "BUS_NAME");
                    accDto.setAccountName(bus_name);
                    lstSearchAccountDto.Add(accDto);
                }
            }
            catch (Exception ex)
            {
                // Logs the whole search DTO, serialized through SerializationUtil.InvokeMethods,
                // together with the error. It then rethrows a plain Exception whose message embeds
                // the base exception's full text and whose inner exception is the original.
                logger.fatal("Excepton AccountDaoSql.searchAccount()" + "-Data[" + SerializationUtil.InvokeMethods(searchAccountDto) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.searchAccount() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                // The reader is closed before the connection; this method does not dispose the
                // command.
                if (rs != null)
                    rs.Close();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDao.searchAccount()");
            return lstSearchAccountDto.ToArray();
        }


        /// <summary>
        /// Looks up the CAN for an account number. Returns -1 when no row exists and the first
        /// row's CAN when several do. Convert.ToInt32 throws if the column holds DBNull, and that
        /// error is wrapped and rethrown like any other.
        /// </summary>
        public int getCan(int accountNbr)
        {
            logger.debug("entering AccountDaoSql.getCan()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            int can = -1;

            // errParams exists only for the failure log, so the input shows up readably there if
            // the query fails.
            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("accountNbr", accountNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_CAN);

                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();

                // Only the first row is consulted; can stays -1 when the reader is empty.
                if (rs.Read())
                {
                    can = Convert.ToInt32(rs["CAN"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getCan()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getCan() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDao.getCan()");
            return can;
        }

        /// <summary>
        /// Returns the first row of SQL_FETCH_ACCOUNT mapped by rsToDto, or null when the account
        /// number matches nothing. The long argument is narrowed with Convert.ToInt32, so a value
        /// above int.MaxValue, such as 3000000000, raises OverflowException, which the catch wraps
        /// and rethrows.
        /// </summary>
        public AccountDto fetchAccount(long accountNbr)
        {
            logger.debug("entering AccountDao.fetchAccount()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            AccountDto accountDto = null;

            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("accountNbr", accountNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_ACCOUNT);
                // Creates the single parameter directly on the command instead of through
                // CreateIDbDataParameter and AddRange. Its name ACCOUNT_NBR still has to match the
                // placeholder.
                IDbDataParameter parameter = cStmt.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "ACCOUNT_NBR", Convert.ToInt32(accountNbr));
                cStmt.Parameters.Add(parameter);
                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    accountDto = new AccountDto();
                    accountDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.fetchAccount()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.fetchAccount() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                // Closes the reader, disposes the command and then closes the connection, so all
                // three are released even when mapping fails.
                if (rs != null)
                    rs.Close();
                if (cStmt != null)
                    cStmt.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDaoSql.fetchAccount()");
            return accountDto;
        }

        /// <summary>
        /// Maps the first row whose client TIN equals the argument, or returns null when none does;
        /// later matching rows are not read.
        /// </summary>
        public AccountDto getTINAccount(int TINNbr)
        {
            logger.debug("entering AccountDaoSql.getTINAccount()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            AccountDto accountDto = null;

            Dictionary<string, object> errParams = new Dictionary<string, object>();
            // Logged under the key TINNbr if the query fails.
            errParams.Add("TINNbr", TINNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_GET_TIN_ACCOUNT);

                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "TIN", TINNbr);
                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    accountDto = new AccountDto();
                    accountDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getTINAccount()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getTINAccount() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDaoSql.getTINAccount()");
            return accountDto;
        }

        /// <summary>
        /// Returns the account for one CAN from the two-table query, or null when the CAN has no
        /// account row. The rethrown exception message carries only ex.Message, not the base
        /// exception's full text as in getCan.
        /// </summary>
        public AccountDto getCANAccount(int CANNbr)
        {
            logger.debug("entering AccountDaoSql.getCANAccount()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            AccountDto accountDto = null;

            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("CANNbr", CANNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_GET_CAN_ACCOUNT);

                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "CAN", CANNbr);
                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    accountDto = new AccountDto();
                    accountDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getCANAccount()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getCANAccount() @ " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cStmt != null)
                    cStmt.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDaoSql.getCANAccount()");
            return accountDto;
        }

        /// <summary>
        /// Maps the first account whose client USDOT number matches, or returns null; rows after
        /// the first are not read.
        /// </summary>
        public AccountDto getUsdotAccount(int UsdotNbr)
        {
            logger.debug("entering AccountDaoSql.getUsdotAccount()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            AccountDto accountDto = null;

            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("UsdotNbr", UsdotNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_GET_USDOT_ACCOUNT);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "USDOT_NBR", UsdotNbr);
                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    accountDto = new AccountDto();
                    accountDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getUsdotAccount()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getUsdotAccount() @ " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDaoSql.getUsdotAccount()");
            return accountDto;
        }

        /// <summary>
        /// Overload that requires USDOT number and TIN to match together. The names USDOT_NBR and
        /// TIN must match the placeholders in SQL_GET_USDOT_TIN_ACCOUNT. Returns null when no row
        /// matches.
        /// </summary>
        public AccountDto getUsdotAccount(int usdotInt, int tinNoInt)
        {
            logger.debug("entering AccountDaoSql.getUsdotAccount(int usdotInt, int tinNoInt)");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            AccountDto accountDto = null;

            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("usdotInt", usdotInt);
            errParams.Add("tinNoInt", tinNoInt);
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_GET_USDOT_TIN_ACCOUNT);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 2);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "USDOT_NBR", usdotInt);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "TIN", tinNoInt);
                _daoImpl.AddRange(cStmt, parameter);
                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    accountDto = new AccountDto();
                    accountDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getUsdotAccount(int usdotInt, int tinNoInt)" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getUsdotAccount(int usdotInt, int tinNoInt) @ " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDaoSql.getUsdotAccount(int usdotInt, int tinNoInt)");
            return accountDto;
        }

        /// <summary>
        /// Binds all 44 account fields through setStatement and runs SQL_UPDATE_ACCOUNT. The
        /// affected-row count from ExecuteNonQuery is discarded, so an account number that matches
        /// no row ends without error and nothing changed. No transaction is opened here, so the
        /// update stands on its own.
        /// </summary>
        public void updateAccount(AccountDto accountDto)
        {
            logger.debug("Entering AccountDaoSql.updateAccount()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_ACCOUNT);
                // Passing null selects the only branch of setStatement that fills and attaches
                // parameters.
                setStatement(null, cStmt, accountDto);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The whole DTO is serialized into the log, so the failure record shows every
                // value that was being written.
                logger.fatal("Excepton AccountDaoSql.updateAccount()" + "-Data[" + SerializationUtil.InvokeMethods(accountDto) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.updateAccount() @ " + ex.Message, ex);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Dispose();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountDao.updateAccount()");
        }

        /// <summary>
        /// Deletes by account number. A number that does not exist affects zero rows and raises no
        /// error, since the count is not checked.
        /// </summary>
        public void deleteAccount(int accountNbr)
        {
            logger.debug("Entering AccountDaoSql.deleteAccount()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;

            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("accountNbr", accountNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_DEL_ACCOUNT);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(cStmt, parameter);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.deleteAccount() -" + "Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.deleteAccount() @ " + ex.Message, ex);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting AccountDaoSql.deleteAccount()");
        }


        /// <summary>
        /// Fetches the next value of SEQUENCE_CLIENT_ACCOUNT_NBR as a long, reading column 0
        /// because the VALUES query names none. Returns 0 only if the query yields no row; if
        /// several rows came back, the loop would keep the last.
        /// </summary>
        public long getAccountNo()
        {
            logger.debug("entering AccountDaoSql.getAccountNo()");
            long accNo = 0;
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_ACCOUNT_NO);
                // Each execution advances the sequence by one, so calling this method twice hands
                // out two different numbers.
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    accNo = reader.GetInt64(0);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getAccountNo() - Exception @ " + ex);
                throw new Exception("Exception @ AccountDaoSql.getAccountNo() @ " + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.debug("exiting AccountDaoSql.getAccountNo()");

            return accNo;
        }

        /// <summary>
        /// Fetches the next IR-client account number through the seq alias; a DBNull result maps to
        /// 0. Convert.ToInt32 throws OverflowException if the value ever exceeds int.MaxValue, and
        /// that error is wrapped and rethrown.
        /// </summary>
        public int getIrClientAccountNo()
        {
            logger.debug("entering AccountDaoSql.getIrClientAccountNo()");
            int accNo = 0;
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_IR_CLIENT_ACCOUNT_NO);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    accNo = reader["seq"] == DBNull.Value ? 0 : Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getIrClientAccountNo() - Exception @ " + ex);
                throw new Exception("Exception @ AccountDaoSql.getIrClientAccountNo() @ " + ex.Message, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (cmd != null) cmd.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.debug("exiting AccountDaoSql.getIrClientAccountNo()");

            return accNo;
        }
        /// <summary>
        /// Inserts a new account row from the DTO through setStatement and SQL_SET_ACCOUNT. If the
        /// database rejects the row, for example over a key it already holds, the error surfaces as
        /// the wrapped exception. The DTO is not read back afterwards, so the account number and
        /// CAN must be set before the call.
        /// </summary>
        public void saveAccount(AccountDto accountDto)
        {
            logger.debug("entering AccountDaoSql.saveAccount()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_SET_ACCOUNT);
                // null routes to the branch of setStatement that binds the 44 names
                // SQL_SET_ACCOUNT uses.
                setStatement(null, cStmt, accountDto);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.saveAccount()" + "-Data[" + SerializationUtil.InvokeMethods(accountDto) + "] Exception @" + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.saveAccount() @ " + ex.Message, ex);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDaoSql.saveAccount()");
        }

        /// <summary>
        /// Creates 44 parameters on the command. Only when methodName is null does it fill each one
        /// with a DTO value under the placeholder name shared by SQL_SET_ACCOUNT and
        /// SQL_UPDATE_ACCOUNT, then attach them all. Any other methodName leaves the created
        /// parameters unfilled and unattached. Both writers pass null, so one method serves insert
        /// and update because the two statements use the same 44 names.
        /// </summary>
        public void setStatement(String methodName, IDbCommand cStmt, AccountDto accountDto)
        {
            // The size 44 must equal the number of populate calls. An index past 43 would throw
            // IndexOutOfRangeException, and fewer calls would attach slots that were never
            // populated.
            IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 44);

            if (methodName == null)
            {
                _daoImpl.PopulateIDbDataParameter(parameter[0], "AC_STAT_IND", accountDto.AcStatusInd);
                _daoImpl.PopulateIDbDataParameter(parameter[1], "FEE_COMP_IND", accountDto.FeeCompInd);
                _daoImpl.PopulateIDbDataParameter(parameter[2], "AC_PRIVACY_IND", accountDto.AcPrivacyInd);
                _daoImpl.PopulateIDbDataParameter(parameter[3], "MCS_COMMENT", accountDto.Comment);
                _daoImpl.PopulateIDbDataParameter(parameter[4], "DESTROY_PLATE_IND", accountDto.DestroyPlateInd);
                // CAN and ACCOUNT_NBR come straight from the DTO. In an update, ACCOUNT_NBR
                // selects the row and CAN overwrites the stored value.
                _daoImpl.PopulateIDbDataParameter(parameter[5], "CAN", accountDto.Can);
                _daoImpl.PopulateIDbDataParameter(parameter[6], "ACCOUNT_NBR", accountDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameter[7], "AC_STAT_EFF_DT", accountDto.AcStatEffDt);
                _daoImpl.PopulateIDbDataParameter(parameter[8], "LAST_UPD_TS", accountDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameter[9], "LAST_UPD_USERID", accountDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameter[10], "EMAIL_IND", accountDto.EmailInd);
                _daoImpl.PopulateIDbDataParameter(parameter[11], "BATCH_RENEWAL_F", accountDto.BatchRenewalF);
                _daoImpl.PopulateIDbDataParameter(parameter[12], "NO_SPLT_YR", accountDto.NoSplitYear);
                _daoImpl.PopulateIDbDataParameter(parameter[13], "PRISM_OOS", accountDto.PrismOos);
                _daoImpl.PopulateIDbDataParameter(parameter[14], "NO_TEAR", accountDto.NoTear);
                _daoImpl.PopulateIDbDataParameter(parameter[15], "AC_LOCK_F", accountDto.AcLockF);
                _daoImpl.PopulateIDbDataParameter(parameter[16], "OFFICE_ID", accountDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameter[17], "AC_AUDIT_LOCK_F", accountDto.AuditLockF);
                _daoImpl.PopulateIDbDataParameter(parameter[18], "AC_PARENT_RIN_IND", accountDto.AcParentRinInd);
                _daoImpl.PopulateIDbDataParameter(parameter[19], "AC_PARENT_RIN", accountDto.AcParentRin);
                _daoImpl.PopulateIDbDataParameter(parameter[20], "CASH_ONLY_LAST_DT", accountDto.CashOnlyLastDt);
                _daoImpl.PopulateIDbDataParameter(parameter[21], "CRED_LANG_PREF", accountDto.CredLangPref);
                _daoImpl.PopulateIDbDataParameter(parameter[22], "CASH_ONLY_F", accountDto.CashOnlyF);
                _daoImpl.PopulateIDbDataParameter(parameter[23], "NO_LOCK_F", accountDto.NoLockF);
                // NO_SUSP_F is filled from SuspensionF, and AC_TEAR_LOCK_F and NO_TEAR_DT from
                // TearSusF and TearSusDate. rsToDto reads them back into the same properties, so a
                // read-then-write round trip keeps these three values.
                _daoImpl.PopulateIDbDataParameter(parameter[24], "NO_SUSP_F", accountDto.SuspensionF);
                _daoImpl.PopulateIDbDataParameter(parameter[25], "AC_TEAR_LOCK_F", accountDto.TearSusF);
                _daoImpl.PopulateIDbDataParameter(parameter[26], "NO_TEAR_DT", accountDto.TearSusDate);
                _daoImpl.PopulateIDbDataParameter(parameter[27], "NO_PURGE_F", accountDto.NoPurgeF);
                _daoImpl.PopulateIDbDataParameter(parameter[28], "CONTACT_SUPERVISOR_F", accountDto.ContactSupervisorF);
                _daoImpl.PopulateIDbDataParameter(parameter[29], "AC_RETENTION_IND", accountDto.AcRetenInd);
                _daoImpl.PopulateIDbDataParameter(parameter[30], "FAX_IND", accountDto.FaxInd);

                _daoImpl.PopulateIDbDataParameter(parameter[31], "RETURN_NOTICE_F", accountDto.ReturnNoticeF);
                _daoImpl.PopulateIDbDataParameter(parameter[32], "RETURN_NOTICE_DT", accountDto.ReturnDate);
                _daoImpl.PopulateIDbDataParameter(parameter[33], "MCSIP_LEVEL", accountDto.MCSIP_LEVEL);
                _daoImpl.PopulateIDbDataParameter(parameter[34], "IFTA_ACCT_NBR", accountDto.IFTAAccountNo);
                _daoImpl.PopulateIDbDataParameter(parameter[35], "AC_LOCK_LP_F", accountDto.AccountLockLatePF);
                _daoImpl.PopulateIDbDataParameter(parameter[36], "RETURN_NOTICE_TYPE", accountDto.ReturnNoticeType);
                _daoImpl.PopulateIDbDataParameter(parameter[37], "WORKSTATION_ID", accountDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameter[38], "AC_LOCK_PAYMENT_PLAN_F", accountDto.AccountLockPaymentPlanF);
                _daoImpl.PopulateIDbDataParameter(parameter[39], "SELF_ISSUANCE_INVENTORY", accountDto.SelfIssuanceInventory);
                _daoImpl.PopulateIDbDataParameter(parameter[40], "AC_OTHER_LOCK_F", accountDto.AcOtherLockF);
                _daoImpl.PopulateIDbDataParameter(parameter[41], "BAD_CHECK_LAST_DT", accountDto.BadCheckLastDt);
                _daoImpl.PopulateIDbDataParameter(parameter[42], "NSF_F", accountDto.NsfF);
                _daoImpl.PopulateIDbDataParameter(parameter[43], "NSF_US_FLAG", accountDto.NsfUsFlag);

                // All 44 parameters are attached in one step, after every slot has been filled.
                _daoImpl.AddRange(cStmt, parameter);
            }
        }

        /// <summary>
        /// Copies the current reader row into a new AccountDto using the IDao's typed getters by
        /// column name, and returns null for a null reader. The account timestamp, user and comment
        /// come through the ACT_TS, ACT_USERID and ACT_COMMENT aliases, which every query mapped
        /// here defines, because the joined tables reuse those base names. The caller must already
        /// have called Read; this method does not move the reader.
        /// </summary>
        public AccountDto rsToDto(IDataReader rs)
        {
            logger.debug("entering AccountDaoSql.rsToDto()");
            AccountDto accountDto = null;
            // validate input
            if (rs != null)
            {
                accountDto = new AccountDto();
                accountDto.Can = _daoImpl.getIntValue(rs, "CAN");
                accountDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                accountDto.AcStatusInd = _daoImpl.getStringValue(rs, "AC_STAT_IND");
                accountDto.FeeCompInd = _daoImpl.getStringValue(rs, "FEE_COMP_IND");
                accountDto.AcPrivacyInd = _daoImpl.getStringValue(rs, "AC_PRIVACY_IND");
                accountDto.DestroyPlateInd = _daoImpl.getStringValue(rs, "DESTROY_PLATE_IND");
                // Reads ACT_COMMENT rather than MCS_COMMENT because the client table's own
                // MCS_COMMENT is returned by the same joins, aliased as ENT_COMMENT.
                accountDto.Comment = _daoImpl.getStringValue(rs, "ACT_COMMENT");
                accountDto.AcStatEffDt = _daoImpl.getDateTimeValue(rs, "AC_STAT_EFF_DT");
                // ACT_TS keeps the account row's LAST_UPD_TS apart from the client and business
                // timestamps in the same result.
                accountDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "ACT_TS");
                accountDto.LastUpdUserId = _daoImpl.getStringValue(rs, "ACT_USERID");
                accountDto.EmailInd = _daoImpl.getStringValue(rs, "EMAIL_IND");
                accountDto.BatchRenewalF = _daoImpl.getStringValue(rs, "BATCH_RENEWAL_F");
                accountDto.NoSplitYear = _daoImpl.getStringValue(rs, "NO_SPLT_YR");
                accountDto.PrismOos = _daoImpl.getStringValue(rs, "PRISM_OOS");
                accountDto.NoTear = _daoImpl.getStringValue(rs, "NO_TEAR");
                accountDto.AcLockF = _daoImpl.getStringValue(rs, "AC_LOCK_F");
                accountDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                accountDto.AuditLockF = _daoImpl.getStringValue(rs, "AC_AUDIT_LOCK_F");
                accountDto.AcParentRinInd = _daoImpl.getStringValue(rs, "AC_PARENT_RIN_IND");
                accountDto.AcOtherLockF = _daoImpl.getStringValue(rs, "AC_OTHER_LOCK_F");
                accountDto.AcRin = _daoImpl.getIntValue(rs, "AC_PARENT_RIN");
                accountDto.CashOnlyLastDt = _daoImpl.getDateTimeValue(rs, "CASH_ONLY_LAST_DT");
                accountDto.CredLangPref = _daoImpl.getStringValue(rs, "CRED_LANG_PREF");
                accountDto.CashOnlyF = _daoImpl.getStringValue(rs, "CASH_ONLY_F");
                accountDto.NoLockF = _daoImpl.getStringValue(rs, "NO_LOCK_F");
                accountDto.SuspensionF = _daoImpl.getStringValue(rs, "NO_SUSP_F");
                accountDto.TearSusF = _daoImpl.getStringValue(rs, "AC_TEAR_LOCK_F");
                accountDto.TearSusDate = _daoImpl.getDateTimeValue(rs, "NO_TEAR_DT");
                accountDto.NoPurgeF = _daoImpl.getStringValue(rs, "NO_PURGE_F");
                accountDto.ContactSupervisorF = _daoImpl.getStringValue(rs, "CONTACT_SUPERVISOR_F");
                accountDto.AcRetenInd = _daoImpl.getStringValue(rs, "AC_RETENTION_IND");
                accountDto.FaxInd = _daoImpl.getStringValue(rs, "FAX_IND");
                accountDto.ReturnNoticeF = _daoImpl.getStringValue(rs, "RETURN_NOTICE_F");
                accountDto.ReturnDate = _daoImpl.getDateTimeValue(rs, "RETURN_NOTICE_DT");
                accountDto.MCSIP_LEVEL = _daoImpl.getStringValue(rs, "MCSIP_LEVEL");
                accountDto.IFTAAccountNo = _daoImpl.getStringValue(rs, "IFTA_ACCT_NBR");
                accountDto.AccountLockLatePF = _daoImpl.getStringValue(rs, "AC_LOCK_LP_F");
                accountDto.ReturnNoticeType = _daoImpl.getStringValue(rs, "RETURN_NOTICE_TYPE");
                accountDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                accountDto.AccountLockPaymentPlanF = _daoImpl.getStringValue(rs, "AC_LOCK_PAYMENT_PLAN_F");
                accountDto.SelfIssuanceInventory = _daoImpl.getStringValue(rs, "SELF_ISSUANCE_INVENTORY");
                accountDto.AcOtherLockF = _daoImpl.getStringValue(rs, "AC_OTHER_LOCK_F");
                accountDto.BadCheckLastDt = _daoImpl.getDateTimeValue(rs, "BAD_CHECK_LAST_DT");
                accountDto.NsfF = _daoImpl.getStringValue(rs, "NSF_F");
                accountDto.NsfUsFlag = _daoImpl.getStringValue(rs, "NSF_US_FLAG");

            }
            logger.debug("exiting AccountDaoSql.rsToDto()");
            return accountDto;
        }


        /// <summary>
        /// Appends up to three filters to SqlInqiry and returns one SearchAccountDto per row
        /// through rsToDtos. A filter is added when can is zero or more, when tin is above zero, or
        /// when usdot is above -1. Callers therefore pass -1 for can or usdot, and 0 or less for
        /// tin, to leave a filter out. For example, (-1, 123, -1) filters by TIN alone, while (0,
        /// 0, 0) filters by CAN 0 and USDOT 0.
        /// </summary>
        public SearchAccountDto[] AccInquiry(int can, int tin, int usdot)
        {
            List<SearchAccountDto> searchAccountDtos = new List<SearchAccountDto>();
            SearchAccountDto searchAccountDto = null;
            IDataReader rs = null;
            IDbConnection connection = null;
            IDbCommand cStmt = null;

            String sql = SqlInqiry;
            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("can", can);
            errParams.Add("tin", tin);
            errParams.Add("usdot", usdot);
            logger.debug("entering from AccountDaoSql.AccInquiry()");
            try
            {

                // This first pass builds the SQL and counts filters. The second pass below must
                // test exactly the same conditions in the same order, because i indexes an array
                // sized by this count.
                int parameterCount = 0;
                if (!(can < 0))
                {

                    // Each filter starts with a space and AND so it extends the WHERE clause
                    // SqlInqiry leaves open.
                    sql += " AND B.CAN= @CAN_IN ";
                    parameterCount++;
                }

                if (tin > 0)
                {

                    sql += " AND B.TIN= @TIN_IN ";
                    parameterCount++;
                }

                if (usdot > -1)
                {

                    sql += " AND B.USDOT_NBR = @USDOT_NBR_IN ";
                    parameterCount++;
                }

                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, sql);


                // With no filters, parameterCount is 0 and an empty array is attached. The base
                // query then returns every account row paired with its highest-UID1 client row.
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, parameterCount);

                int i = 0;
                if (!(can < 0))
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "CAN_IN", can);
                }

                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "TIN_IN", tin);
                }

                if (usdot > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "USDOT_NBR_IN", usdot);
                }

                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();

                // Every row becomes a new DTO; no rows gives an empty array.
                while (rs.Read())
                {
                    searchAccountDto = rsToDtos(rs);
                    searchAccountDtos.Add(searchAccountDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in AccountDaoSql.AccInquiry()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.AccInquiry() @ " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting from AccountDaoSql.AccInquiry()");
            return searchAccountDtos.ToArray();
        }
        /// <summary>
        /// Static mapper that fills name, CAN, USDOT number and TIN from the current row. A DBNull
        /// name becomes an empty string and DBNull numbers become -1, a value AccInquiry also
        /// treats as no filter for each of the three. A null reader yields an empty DTO rather than
        /// null, unlike rsToDto.
        /// </summary>
        public static SearchAccountDto rsToDtos(IDataReader rs)
        {
            SearchAccountDto searchAccountDto = new SearchAccountDto();
            if (rs != null)
            {
                searchAccountDto.setAccountName((rs["BUS_NAME"] == DBNull.Value) ? "" : Convert.ToString(rs["BUS_NAME"]));
                searchAccountDto.setCan((rs["CAN"] == DBNull.Value) ? -1 : Convert.ToInt32(rs["CAN"]));
                searchAccountDto.setUsdot((rs["USDOT_NBR"] == DBNull.Value) ? -1 : Convert.ToInt32(rs["USDOT_NBR"]));
                searchAccountDto.setTIN((rs["TIN"] == DBNull.Value) ? -1 : Convert.ToInt32(rs["TIN"]));
            }
            return searchAccountDto;
        }

        /// <summary>
        /// Builds a filtered SqlInqiry query like AccInquiry but fills a DataSet through a data
        /// adapter instead of mapping DTOs. A can of zero or more filters B.CAN. A positive tin is
        /// bound to the PARENT_RIN placeholder and compared with B.PARENT_RIN. usdot filters only
        /// when it is above zero, since usdot &gt; -1 &amp;&amp; usdot != 0 excludes 0 here, unlike
        /// AccInquiry.
        /// </summary>
        public DataSet getDsAccountDtosFor(int can, int tin, int usdot)
        {
            logger.debug("Entering in AccountDaoSql.getDsAccountDtosFor()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDbDataAdapter da = null;
            DataSet selectedDataSet = new DataSet();
            String sql = SqlInqiry;
            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("can", can);
            errParams.Add("tin", tin);
            errParams.Add("usdot", usdot);
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                int parameterCount = 0;
                if (!(can < 0))
                {
                    sql += " AND B.CAN= @CAN_IN ";
                    parameterCount++;
                }

                if (tin > 0)
                {

                    sql += " AND B.PARENT_RIN= @PARENT_RIN ";
                    parameterCount++;
                }

                // For an int, usdot > -1 && usdot != 0 holds exactly when usdot > 0; the identical
                // test in the second pass keeps the count and the populated slots equal.
                if (usdot > -1 && usdot != 0)
                {

                    sql += " AND B.USDOT_NBR = @USDOT_NBR_IN ";
                    parameterCount++;
                }


                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, sql);


                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, parameterCount);

                int i = 0;
                if (!(can < 0))
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "CAN_IN", can);
                }

                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "PARENT_RIN", tin);
                }

                if (usdot > -1 && usdot != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "USDOT_NBR_IN", usdot);
                }

                // Sets the same SQL text the command was created with and fixes the command type
                // to plain text before the command becomes the adapter's SelectCommand.
                cStmt.CommandText = sql;
                cStmt.CommandType = CommandType.Text;
                _daoImpl.AddRange(cStmt, parameter);
                da.SelectCommand = cStmt;
                // Fill runs the query on the connection obtained above and loads the rows into a
                // table of the DataSet; the finally block closes the connection after Fill
                // returns.
                da.Fill(selectedDataSet);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountDaoSql.getDsAccountDtosFor() -" + "Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getDsAccountDtosFor() @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting in AccountDaoSql.getDsAccountDtosFor()");
            return selectedDataSet;
        }


        /// <summary>
        /// Builds a filtered inquiry over the highest-UID1 client and business-client rows joined
        /// to account rows, then returns one page of it as a DataSet. Each positive number and each
        /// non-blank name adds a predicate through ConcateSqlQueryUtil.concateSqlQuery. totalCount
        /// is both input and output. When it is 0 or less, givePagedCount counts all matches and
        /// the result is written back, so a caller can pass the returned total on later pages to
        /// skip the recount. givePaged handles paging from the start index, page size, sort column,
        /// direction and total.
        /// </summary>
        public DataSet getDsAccountDtosForInquiry(int can, int parentRin, int tin, int usdot, String LegalName,
                                                   String accountNameFirst, String accountNameLast, String dbaName, int currentindex, String sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in AccountDaoSql.getDsAccountDtosForInquiry()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            // Any value other than Ascending maps to DESC.
            String sortDirection = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            // CUSTOMER_TYPE is derived from REG_TYPE: C, L or P gives 'B', and every other value,
            // null included, gives 'I'. BUS_NAME is selected twice, the second time as NAME.
            String selectClause = "SELECT A.CAN,A.TIN,A.PARENT_RIN,A.USDOT_NBR,B.BUS_NAME,B.DBA_NAME,B.FIRST_NAME,B.MIDDLE_NAME,B.LAST_NAME,B.NAME_SUFFIX,REG_TYPE,I.ACCOUNT_NBR,i.AC_STAT_IND,\r\n "
                                + "  CASE\r\n "
                                + "    WHEN REG_TYPE IN ('C', 'L', 'P')\r\n "
                                + "    THEN 'B'\r\n "
                                + "    ELSE 'I'\r\n "
                                + "  END AS CUSTOMER_TYPE,\r\n  B.BUS_NAME\r\n  AS NAME ";
            // B is narrowed to the highest UID1 per CAN in its join condition and A in the WHERE
            // clause, so each account row pairs with one client row and one business row. Later
            // predicates extend this WHERE clause.
            String fromClause = "FROM " + SCHEMA_TRANS + ".MCS_CLIENT A \r\n                            INNER JOIN " + SCHEMA_TRANS + ".MCS_BUS_CLIENT B ON A.CAN = B.CAN and B.UID1 = (SELECT MAX(D.UID1) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT D                             \r\n                            WHERE D.CAN = A.CAN)\r\n                            INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_CLIENT I ON I.CAN = A.CAN\r\n                            WHERE A.UID1 IN (SELECT MAX(C.UID1) FROM " + SCHEMA_TRANS + ".MCS_CLIENT C                              \r\n                            WHERE C.CAN = A.CAN)";
            IDbDataAdapter da = null;
            DataSet selectedDataSet = new DataSet();
            String sql = "";

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                int parameterCount = 0;
                // The argument named can is compared with I.ACCOUNT_NBR through the CAN_IN
                // placeholder, not with a CAN column.
                if (can > 0)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " I.ACCOUNT_NBR = @CAN_IN");
                    parameterCount++;
                }

                if (parentRin > 0)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " A.PARENT_RIN = @PARENTRIN_IN");
                    parameterCount++;
                }

                if (tin > 0)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " A.TIN = @TIN_IN");
                    parameterCount++;
                }

                if (usdot > 0)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " A.USDOT_NBR = @USDOT_NBR_IN");
                    parameterCount++;
                }

                // Name filters are added only when StringUtil.isNotBlank accepts the value. Their
                // parameters below wrap the text as %value%, a contains match: dbaName "Haul"
                // becomes "%Haul%" and matches "Big Hauling Co". Unlike in searchAccount, the text
                // is not uppercased.
                if (StringUtil.isNotBlank(LegalName))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " B.BUS_NAME LIKE @BUS_NAME");
                    parameterCount++;
                }

                if (StringUtil.isNotBlank(accountNameFirst))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " B.FIRST_NAME LIKE @FIRST_NAME");
                    parameterCount++;
                }

                if (StringUtil.isNotBlank(accountNameLast))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " B.LAST_NAME LIKE @LAST_NAME");
                    parameterCount++;
                }

                if (StringUtil.isNotBlank(dbaName))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " B.DBA_NAME LIKE @DBA_NAME");
                    parameterCount++;
                }

                // The SELECT list is prefixed only now, after every predicate has been added to
                // the FROM/WHERE text.
                sql = selectClause + fromClause;

                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, sql);

                // The array created here is filled below and then handed, with the SQL text, to
                // both givePagedCount and givePaged.
                IDbDataParameter[] paramters = _daoImpl.CreateIDbDataParameter(cStmt, parameterCount);

                int i = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramters[i++], "CAN_IN", can);
                }

                if (parentRin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramters[i++], "PARENTRIN_IN", parentRin);
                }

                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramters[i++], "TIN_IN", tin);
                }

                // The same condition as usdot > 0 in the first pass for any int, so the number of
                // predicates and the number of populated parameters stay equal.
                if (usdot > -1 && usdot != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(paramters[i++], "USDOT_NBR_IN", usdot);
                }

                if (StringUtil.isNotBlank(LegalName))
                {
                    _daoImpl.PopulateIDbDataParameter(paramters[i++], "BUS_NAME", "%" + LegalName + "%");
                }

                if (StringUtil.isNotBlank(accountNameFirst))
                {
                    _daoImpl.PopulateIDbDataParameter(paramters[i++], "FIRST_NAME", "%" + accountNameFirst + "%");
                }

                if (StringUtil.isNotBlank(accountNameLast))
                {
                    _daoImpl.PopulateIDbDataParameter(paramters[i++], "LAST_NAME", "%" + accountNameLast + "%");
                }

                if (StringUtil.isNotBlank(dbaName))
                {
                    _daoImpl.PopulateIDbDataParameter(paramters[i++], "DBA_NAME", "%" + dbaName + "%");
                }

                // A totalCount of 0 or below means the total is not known yet, so the count query
                // runs only on such a call.
                if (!(totalCount > 0))
                {
                    totalCount = _daoImpl.givePagedCount(connection, paramters, sql);
                }

                // givePaged returns the command the adapter runs, and Fill then loads only that
                // page.
                da.SelectCommand = _daoImpl.givePaged(connection, paramters, sql, currentindex, count, sortExpression, sortDirection, totalCount);

                da.Fill(selectedDataSet);
            }
            catch (Exception ex)
            {
                // This log line carries no input values, unlike most other methods.
                logger.fatal("Exception in AccountDaoSql.getDsAccountDtosForInquiry() " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getDsAccountDtosForInquiry() @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting in AccountDaoSql.getDsAccountDtosForInquiry()");
            return selectedDataSet;
        }

        /// <summary>
        /// Counts rows for the same can, tin and usdot filters AccInquiry uses, except that usdot
        /// must be above zero. The statement is wrapped in parentheses, and account and client rows
        /// are joined on A.ACCOUNT_NBR = B.CAN. Returns 0 when the count is DBNull or no row is
        /// read.
        /// </summary>
        public int getAccountDtosCountForInquiry(int can, int tin, int usdot)
        {
            logger.debug("Entering in AccountDaoSql.getAccountDtosCountForInquiry()");
            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("can", can);
            errParams.Add("tin", tin);
            errParams.Add("usdot", usdot);
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            int RecordCount = 0;
            String selectClause = "(SELECT COUNT (1) AS RecordCount ";
            String fromClause = "FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT A," + SCHEMA_TRANS + ".MCS_CLIENT B\r\n                              WHERE \r\n                              A.ACCOUNT_NBR = B.CAN \r\n                              AND B.UID1 = \r\n                              ( \r\n                              SELECT MAX(UID1) \r\n                              FROM " + SCHEMA_TRANS + ".MCS_CLIENT \r\n                              WHERE CAN = B.CAN \r\n                              ) ";
            String sql = "";

            try
            {
                int parameterCount = 0;
                if (!(can < 0))
                {
                    fromClause += " AND B.CAN= @CAN_IN ";
                    parameterCount++;
                }

                if (tin > 0)
                {
                    fromClause += " AND B.TIN= @TIN_IN ";
                    parameterCount++;
                }

                if (usdot > -1 && usdot != 0)
                {
                    fromClause += " AND B.USDOT_NBR = @USDOT_NBR_IN ";
                    parameterCount++;
                }

                // For example, can -1, tin 5 and usdot 0 produce (SELECT COUNT (1) AS RecordCount
                // FROM … AND B.TIN= @TIN_IN ) with the single parameter TIN_IN bound to 5.
                sql = selectClause + fromClause + ")";

                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, sql);

                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, parameterCount);

                int i = 0;
                if (!(can < 0))
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "CAN_IN", can);
                }

                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "TIN_IN", tin);
                }

                if (usdot > -1 && usdot != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameter[i++], "USDOT_NBR_IN", usdot);
                }

                // Attaches the parameters one at a time instead of through AddRange, in the same
                // order they were filled.
                for (int count = 0; count < parameter.Length; count++)
                {
                    cStmt.Parameters.Add(parameter[count]);
                }

                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    RecordCount = (rs["RecordCount"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountDaoSql.getAccountDtosCountForInquiry() -" + "Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getAccountDtosCountForInquiry() @ " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (cStmt != null)
                    cStmt.Dispose();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting in AccountDaoSql.getAccountDtosCountForInquiry()");
            return RecordCount;
        }

        /// <summary>
        /// Returns true when SQL_CAN_EXIST counts at least one account row whose ACCOUNT_NBR equals
        /// the argument. SQL_CAN_EXIST is declared further down the class, which does not matter
        /// here because it is read only when the method runs.
        /// </summary>
        public bool isCanExist(int accountNbr)
        {
            logger.debug("entering AccountDaoSql.isCanExist()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            int canCnt = -1;
            bool isCanExist = false;
            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("accountNbr", accountNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_CAN_EXIST);

                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();

                if (rs.Read())
                {
                    // COUNT(*) returns a row even when nothing matches, so false comes from a
                    // count of 0, not from an empty reader.
                    canCnt = Convert.ToInt32(rs["COUNT"]);
                    if (canCnt > 0)
                    {
                        isCanExist = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.isCanExist()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.isCanExist() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDaoSql.isCanExist()");
            return isCanExist;
        }

        /// <summary>
        /// Returns the account row only when its AC_LOCK_F is 'Y'. getAccountLockFlag just tests
        /// for a row, so any other value, null included, reads as unlocked.
        /// </summary>
        private static String SQL_CHK_ACCOUNT_LOCK = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT WHERE ACCOUNT_NBR= @ACCOUNT_NBR AND  AC_LOCK_F='Y'";

        /// <summary>
        /// Lists active accounts (AC_STAT_IND 'A') with NSF_F 'Y' whose BAD_CHECK_LAST_DT is on or
        /// after the given date, highest account number first. The business-client join matches
        /// B.CAN to the account number and keeps the highest-UID1 row. The code-table join adds
        /// TABLE_E from the IACCSTS row whose TABLE_CD equals the status, and an account with no
        /// such row is dropped by the inner join. DISTINCT removes duplicate result rows.
        /// </summary>
        private static String SQL_CHK_NOTIFICATION = "  SELECT  distinct A.ACCOUNT_NBR, A.AC_PARENT_RIN, A.AC_STAT_IND, A.AC_STAT_EFF_DT,\r\nA.BAD_CHECK_LAST_DT, A.NSF_F,  B.BUS_NAME, cdtbl.TABLE_E\r\n  FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT A\r\n  inner join  " + SCHEMA_TRANS + ".MCS_BUS_CLIENT B on B.CAN = A.ACCOUNT_NBR  AND B.UID1 IN (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT                     \r\n                    WHERE CAN = B.CAN)\r\n  inner join  " + SCHEMA_CD + " .CD_TABLE_OF cdtbl on cdtbl.TABLE_CD = A.AC_STAT_IND and cdtbl.TABLE_NAME = 'IACCSTS'\r\n  where A.BAD_CHECK_LAST_DT >= @BAD_CHECK_LAST_DT and A.NSF_F='Y' and A.AC_STAT_IND='A' ORDER BY A.ACCOUNT_NBR DESC";

        /// <summary>
        /// Counts account rows by number under the alias COUNT, the name isCanExist reads.
        /// </summary>
        private static String SQL_CAN_EXIST = " SELECT COUNT(*) AS COUNT FROM " + SCHEMA_TRANS + ".MCS_IR_CLIENT WHERE ACCOUNT_NBR= @ACCOUNT_NBR ";

        /// <summary>
        /// Fetches every column of one account row; getBadCheckDateByAccountNo uses only
        /// BAD_CHECK_LAST_DT.
        /// </summary>
        private static String SQL_BADCHECKDATE_BY_ACCOUNTNO = "Select * from " + SCHEMA_TRANS + ".MCS_IR_CLIENT\r\n            where ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// Reads only MCS_IR_CLIENT but adds the ACT_COMMENT, ACT_TS and ACT_USERID aliases in
        /// front of *, so rsToDto finds the names it expects even without a join.
        /// </summary>
        private static String SQL_GET_ACCOUNT_DTO_BY_PARENT_RIN = "Select MCS_COMMENT AS ACT_COMMENT,\r\n                LAST_UPD_TS AS ACT_TS,\r\n                LAST_UPD_USERID AS ACT_USERID,\r\n                AC_PARENT_RIN_IND AS PARENT_RIN_IND, * from " + SCHEMA_TRANS + ".MCS_IR_CLIENT\r\n            where AC_PARENT_RIN = @AC_PARENT_RIN";

        /// <summary>
        /// Lists inactive accounts (AC_STAT_IND 'I') with legacy customer id, business name, email
        /// and registration type, sorted by account number. The client and business-client values
        /// come from the highest-UID1 rows for each CAN. getInactiveEntClientDto and
        /// getInactiveClientDto share this query and map different subsets of its columns.
        /// </summary>
        private static String SQL_INACTIVE_ACCOUNT = "SELECT  DISTINCT C.ACCOUNT_NBR, \r\n                     A.LEGACY_CUST_ID, \r\n                     B.BUS_NAME,\r\n                     B.EMAIL_ADDR,\r\n                     A.REG_TYPE,\r\n                     C.AC_STAT_IND, C.AC_STAT_EFF_DT                                                 \r\n           FROM " + SCHEMA_TRANS + ".MCS_CLIENT A ," + SCHEMA_TRANS + ".MCS_BUS_CLIENT B," + SCHEMA_TRANS + ".MCS_IR_CLIENT C \r\n           WHERE A.CAN = B.CAN                                                                              \r\n           AND B.CAN=C.CAN                                                                                  \r\n           AND C.AC_STAT_IND = 'I' \r\n            AND A.UID1         =\r\n            ( SELECT MAX(U.UID1) FROM " + SCHEMA_TRANS + ".MCS_CLIENT U WHERE U.CAN = A.CAN\r\n             )\r\n            AND B.UID1=\r\n            ( SELECT MAX(Y.UID1) FROM " + SCHEMA_TRANS + ".MCS_BUS_CLIENT Y WHERE Y.CAN = A.CAN\r\n            )                                                            \r\n           ORDER BY C.ACCOUNT_NBR ASC";

        /// <summary>
        /// Runs SQL_CHK_NOTIFICATION with currDate as the lower bound on the last bad-check date
        /// and returns the rows in a DataSet. Passing a date 30 days back, for instance, lists
        /// active NSF accounts whose last bad check fell within those 30 days; any time part of
        /// currDate takes part in the comparison.
        /// </summary>
        public DataSet getChkNotification(DateTime currDate)
        {
            logger.debug("Entering in AccountDaoSql.getChkNotification()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDbDataAdapter da = null;
            DataSet selectedDataSet = new DataSet();
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_CHK_NOTIFICATION);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                int i = 0;
                // The array holds only this date, so i ends at 1.
                _daoImpl.PopulateIDbDataParameter(parameter[i++], "BAD_CHECK_LAST_DT", currDate);

                cStmt.CommandText = SQL_CHK_NOTIFICATION;
                cStmt.CommandType = CommandType.Text;
                _daoImpl.AddRange(cStmt, parameter);
                da.SelectCommand = cStmt;
                da.Fill(selectedDataSet);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountDaoSql.getChkNotification() ");
                throw new Exception("Exception @ AccountDaoSql.getChkNotification() @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting in AccountDaoSql.getChkNotification()");
            return selectedDataSet;

        }
        /// <summary>
        /// Returns the account's BAD_CHECK_LAST_DT as read by getDateTimeValue, or
        /// DateTime.MinValue when no account row has that number.
        /// </summary>
        public DateTime getBadCheckDateByAccountNo(int accountNo)
        {
            logger.debug("Entering AccountDaoSql().getBadCheckDateByAccountNo()");
            DateTime badCheckLastDt = DateTime.MinValue;
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_BADCHECKDATE_BY_ACCOUNTNO);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[i++], "ACCOUNT_NBR", accountNo);
                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    badCheckLastDt = _daoImpl.getDateTimeValue(rs, "BAD_CHECK_LAST_DT");
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountDaoSql().getBadCheckDateByAccountNo():" + ex);
                throw new Exception("Exception in AccountDaoSql().getBadCheckDateByAccountNo():" + ex.Message, ex);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountDaoSql().getBadCheckDateByAccountNo()");
            return badCheckLastDt;
        }
        /// <summary>
        /// Maps the first account row whose AC_PARENT_RIN equals the argument, or returns null.
        /// When several accounts share the parent RIN, the rest are ignored, and no ORDER BY fixes
        /// which one comes first.
        /// </summary>
        public AccountDto getAccountDtoByParentRIN(int parentRin)
        {
            logger.debug("Entering AccountDaoSql().getAccountDtoByParentRIN()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            AccountDto accountDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_GET_ACCOUNT_DTO_BY_PARENT_RIN);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameter[i++], "AC_PARENT_RIN", parentRin);
                _daoImpl.AddRange(cStmt, parameter);

                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    // rsToDto maps the row, with comment, timestamp and user supplied by the ACT_
                    // aliases in the query.
                    accountDto = rsToDto(rs);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AccountDaoSql().getAccountDtoByParentRIN():" + ex);
                throw new Exception("Exception in AccountDaoSql().getAccountDtoByParentRIN():" + ex.Message, ex);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting AccountDaoSql().getAccountDtoByParentRIN()");
            return accountDto;
        }

        /// <summary>
        /// Runs the same SQL_FETCH_ACCOUNT as fetchAccount but maps every row into the list, so it
        /// keeps the extra rows produced when a CAN has several business-client rows. Returns an
        /// empty list, not null, when nothing matches. Failures are rethrown as DaoException.
        /// DbException is caught first and logged in its own branch, and both branches wrap the
        /// error the same way.
        /// </summary>
        public List<AccountDto> fetchAccounts(long accountNbr)
        {
            logger.debug("entering AccountDao.fetchAccounts()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            List<AccountDto> accList = new List<AccountDto>();
            AccountDto accountDto = null;

            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("accountNbr", accountNbr);
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_ACCOUNT);
                IDbDataParameter parameter = cStmt.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "ACCOUNT_NBR", Convert.ToInt32(accountNbr));
                cStmt.Parameters.Add(parameter);
                rs = cStmt.ExecuteReader();

                // Each row becomes its own AccountDto, in the order the reader returns them.
                while (rs.Read())
                {
                    accountDto = new AccountDto();
                    accountDto = rsToDto(rs);
                    accList.Add(accountDto);
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("Excepton AccountDaoSql.fetchAccounts()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + dbex.Message, dbex);
                throw new DaoException("DbException @ AccountDaoSql.fetchAccounts() @ " + dbex.GetBaseException().ToString(), dbex);
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.fetchAccounts()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new DaoException("DbException @ AccountDaoSql.fetchAccounts() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDao.fetchAccounts()");
            return accList;
        }
        /// <summary>
        /// Maps each inactive-account row into an EntClientDto: the account number goes to setCan
        /// and LEGACY_CUST_ID to setGratisCustomerId. Name and email go to the object from
        /// getBussClient, and REG_TYPE passes through AppUtil.getRegType before it is stored.
        /// Returns an empty array when no account is inactive.
        /// </summary>
        public EntClientDto[] getInactiveEntClientDto()
        {
            logger.debug("entering AccountDao.getInactiveEntClientDto()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            List<EntClientDto> entClientDtos = new List<EntClientDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_INACTIVE_ACCOUNT);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    EntClientDto entClientDto = new EntClientDto();
                    int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    entClientDto.setCan(accountNbr);
                    int legacyCustId = _daoImpl.getIntValue(rs, "LEGACY_CUST_ID");
                    entClientDto.setGratisCustomerId(legacyCustId);
                    String bussName = _daoImpl.getStringValue(rs, "BUS_NAME");
                    entClientDto.getBussClient().BussName = bussName;
                    String emailId = _daoImpl.getStringValue(rs, "EMAIL_ADDR");
                    entClientDto.getBussClient().emailId = emailId;
                    String regType = _daoImpl.getStringValue(rs, "REG_TYPE");
                    // The raw REG_TYPE code is converted by AppUtil.getRegType rather than stored
                    // as read.
                    entClientDto.regType = AppUtil.getRegType(regType);
                    String clientStatus = _daoImpl.getStringValue(rs, "AC_STAT_IND");
                    entClientDto.clientStatus = clientStatus;
                    DateTime IR_Last_Date = _daoImpl.getDateTimeValue(rs, "AC_STAT_EFF_DT");
                    entClientDto.IR_Last_Date = IR_Last_Date;
                    entClientDtos.Add(entClientDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getInactiveEntClientDto()" + "Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getInactiveEntClientDto() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDao.getInactiveEntClientDto()");
            return entClientDtos.ToArray();
        }
        /// <summary>
        /// Same query as getInactiveEntClientDto but maps only number, status and status date
        /// through rsToAccountDto, and wraps failures in DaoException.
        /// </summary>
        public List<AccountDto> getInactiveClientDto()
        {
            logger.debug("entering AccountDao.getInactiveClientDto()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            List<AccountDto> accountList = new List<AccountDto>();
            AccountDto accountDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_INACTIVE_ACCOUNT);
                rs = cStmt.ExecuteReader();
                while (rs.Read())
                {
                    accountDto = new AccountDto();
                    accountDto = rsToAccountDto(rs);
                    accountList.Add(accountDto);
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("Excepton AccountDaoSql.getInactiveClientDto() Exception @ " + dbex.Message, dbex);
                throw new DaoException("DbException @ AccountDaoSql.getInactiveClientDto() @ " + dbex.GetBaseException().ToString(), dbex);
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getInactiveClientDto() Exception @ " + ex.Message, ex);
                throw new DaoException("DbException @ AccountDaoSql.getInactiveClientDto() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDao.getInactiveClientDto()");
            return accountList;
        }
        /// <summary>
        /// Reads only ACCOUNT_NBR, AC_STAT_IND and AC_STAT_EFF_DT, which SQL_INACTIVE_ACCOUNT
        /// supplies. Every other AccountDto property keeps the value a new AccountDto starts with,
        /// and a null reader returns null.
        /// </summary>
        public AccountDto rsToAccountDto(IDataReader rs)
        {
            AccountDto accountDto = null;
            // validate input
            if (rs != null)
            {
                accountDto = new AccountDto();
                accountDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                accountDto.AcStatusInd = _daoImpl.getStringValue(rs, "AC_STAT_IND");
                accountDto.AcStatEffDt = _daoImpl.getDateTimeValue(rs, "AC_STAT_EFF_DT");
            }
            return accountDto;
        }

        /// <summary>
        /// Returns true when the account exists and its AC_LOCK_F is 'Y'. It returns false both for
        /// an unlocked account and for an account number that does not exist, so this result alone
        /// cannot tell the two apart.
        /// </summary>
        public bool getAccountLockFlag(int accNo)
        {
            bool flag = false;
            logger.debug("entering AccountDao.getAccountLockFlag()");
            IDbConnection connection = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            Dictionary<string, object> errParams = new Dictionary<string, object>();
            errParams.Add("accountNbr", accNo);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(connection, SQL_CHK_ACCOUNT_LOCK);
                IDbDataParameter[] parameter = _daoImpl.CreateIDbDataParameter(cStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameter[0], "ACCOUNT_NBR", accNo);
                _daoImpl.AddRange(cStmt, parameter);
                rs = cStmt.ExecuteReader();
                if (rs.Read())
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton AccountDaoSql.getAccountLockFlag()" + "-Data[" + SerializationUtil.GiveStringOfParas(errParams) + "] Exception @ " + ex.Message, ex);
                throw new Exception("Exception @ AccountDaoSql.getAccountLockFlag() @ " + ex.GetBaseException().ToString(), ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("exiting AccountDao.getAccountLockFlag()");
            return flag;
        }

    }
}
