/*
 * Holds the SQL text that this partial class runs against client-account tables. Every statement
 * is a static string assembled once, when the type initializes, from the schema-name constants on
 * BasicDao, so a different schema value changes every query at once. Client, business and address
 * rows are kept as versions rather than edited in place: most reads take the highest UID1 per CAN
 * as the current version, and the as-of reads take the latest LAST_UPD_TS at or before a given
 * time. New account numbers and version ids come from database sequences. A few strings end in
 * WHERE or AND, or contain a {0} slot, and are only complete once the caller appends or formats in
 * the remaining conditions.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.DataLayer;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /* Method Find Tin Dullicate for New Account*/
        private static string SEARCH_TIN_DUP = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C WHERE  TIN = @TIN  \r\n          and C.CLIENT_STATUS='A' AND C.UID1=(SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN = C.CAN)  ";
        /// <summary>
        /// Same as above but with any status, so closed or inactive accounts also count as
        /// duplicates.
        /// </summary>
        private static string SEARCH_TIN_DUP_FOR_ALL_STATUS = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C WHERE  TIN = @TIN  \r\n           AND C.UID1=(SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN = C.CAN)  ";
        /// <summary>
        /// Duplicate check on the legacy customer id, limited to active current versions.
        /// </summary>
        private static string SEARCH_GRATISCUSTID_DUP = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C WHERE  LEGACY_CUST_ID = @LEGACY_CUST_ID  \r\n          and C.CLIENT_STATUS='A' AND C.UID1=(SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN = C.CAN)  ";

        /* For ENT_SEARCH*/
        private static string SEARCH_TIN =
          "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C WHERE  TIN = @TIN  \r\n            AND C.UID1=(SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN = C.CAN)";

        /// <summary>
        /// Matches a row by account number or by TIN, then keeps only the row whose UID1 equals the
        /// single highest UID1 across everything either condition matched. It is not one row per
        /// account. For example, if CAN 100's newest version has UID1 40 and another account with
        /// the same TIN has UID1 55, only the UID1 55 row comes back. If no row matches either
        /// value, the result is empty.
        /// </summary>
        private static string SEARCH_TIN_CAN = "SELECT *\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n              WHERE  ( CAN = @CAN\r\n                      OR TIN = @TIN_IN )\r\n                         AND UID1 IN (SELECT Max(UID1)\r\n                                      FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                                      WHERE  CAN = @CAN\r\n                                              OR TIN = @TIN_IN) \r\n              ";

        /// <summary>
        /// Both CAN and TIN must match, and only the newest version of that CAN counts. If the
        /// newest version carries a different TIN, no row comes back even though older versions
        /// match.
        /// </summary>
        private static string SEARCH_ENT_TIN_CAN = "SELECT *\r\n            FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n            WHERE  CAN = @CAN\r\n                   AND TIN = @TIN_IN\r\n                   AND UID1 IN (SELECT Max(UID1)\r\n                                FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                                WHERE  CAN = @CAN) \r\n            ";

        /// <summary>
        /// The newest version is taken per USDOT number, not per CAN, so at most one row comes back
        /// per number even if several accounts share it.
        /// </summary>
        private static string SEARCH_USDOT =
          "SELECT * FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C WHERE  USDOT_NBR = @USDOT_NBR  \r\n            AND C.UID1=(SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE USDOT_NBR = C.USDOT_NBR)";

        /// <summary>
        /// Current client version joined to the current business version; an account with no
        /// business record is left out.
        /// </summary>
        private static string SQL_SEARCH_CLIENT =
           "SELECT A.*,\r\n                  B.BUS_NAME\r\n           FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT A,\r\n                  " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT B\r\n           WHERE  A.CAN = B.CAN\r\n                  AND A.UID1 IN (SELECT Max(UID1)\r\n                                 FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                                 WHERE  CAN = A.CAN)\r\n                  AND B.UID1 IN (SELECT Max(UID1)\r\n                                FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT\r\n                                WHERE  CAN = B.CAN) \r\n           ";

        /// <summary>
        /// Unlike the other fields, this holds a bare identifier rather than a statement. Code that
        /// uses it must treat the value as a name to invoke, not as query text to run.
        /// </summary>
        private static String INSERT_ENT_ACCOUNT_HIST = "INSERT_ENT_ACCOUNT_HIST";

        /// <summary>
        /// Yields the current physical (P) and mailing (M) address: up to two rows, and fewer if a
        /// type is missing. DISTINCT collapses the duplicates produced by joining one row per
        /// client version.
        /// </summary>
        private static String SQL_GET_ADDR = "SELECT DISTINCT A.*\r\n                                        FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR A,\r\n                                               " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT B\r\n                                        WHERE  A.CAN = B.CAN\r\n                                               AND B.CAN = @CAN_IN\r\n                                               AND A.UID1 IN ( (SELECT Max(UID1)\r\n                                                               FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n                                                               WHERE  CAN = @CAN_IN\r\n                                                                      AND ADDR_TYPE = 'P'), (SELECT Max(UID1)\r\n                                                                                             FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n                                                                                             WHERE  CAN = @CAN_IN\r\n                                                                                                    AND ADDR_TYPE = 'M') )";

        /// <summary>
        /// Draws a new account number from the database sequence. A value drawn is consumed even if
        /// the insert later fails.
        /// </summary>
        private static String GET_ACCOUNTNO_SEQ = "SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_MCS_CLIENT__CAN AS seq";

        private static String DELETE_MCS_TRANS_LOG = "DELETE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_TRANS_LOG\r\nWHERE  ( SRVC_TRANS_ID IN (SELECT SRVC_TRANS_ID\r\n                           FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_TRANS\r\n                           WHERE  SESSION_NBR IN (SELECT SESSION_NBR\r\n                                                  FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP SUP\r\n                                                  WHERE  FL_EXP_CCYY < @FL_EXP_CCYY\r\n                                                         AND FINANCIAL_TRANS NOT IN (SELECT DISTINCT sp.FINANCIAL_TRANS\r\n                                                                                     FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL FLT,\r\n                                                                                            " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP sp\r\n                                                                                     WHERE  sp.FL_EXP_CCYY = SUP.FL_EXP_CCYY\r\n                                                                                            AND sp.FL_EXP_MM = FLT.FL_EXP_MM\r\n                                                                                            AND sp.FL_EXP_CCYY = FLT.FL_EXP_CCYY\r\n                                                                                            AND FLT.FL_CARRIER_TYPE_IND = 'TRL'\r\n                                                                                            AND FLT.FL_NBR = sp.FL_NBR\r\n                                                                                            AND SP.ACCOUNT_NBR = FLT.ACCOUNT_NBR)\r\n                                                         AND ACCOUNT_NBR NOT IN (SELECT DISTINCT( ACCOUNT_NBR )\r\n                                                                                 FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT\r\n                                                                                 WHERE  NO_PURGE_F = 'Y'\r\n                                                                                         OR AC_STAT_IND IN ( 'S', 'P' ))\r\n                                                         AND SUP.SUP_STAT_IND IN ( 'P', 'C', 'R' ))) )";

        private static String DELETE_MCS_EVENT_LOG = "DELETE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_EVENT_LOG\r\n                                            WHERE CREATE_TS < @LAST_UPD_TS";

        private static String DELETE_MCS_USER_ACTIVITY = "DELETE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_USER_ACTIVITY\r\n                                                     WHERE LAST_UPD_TS < @LAST_UPD_TS";

        /// <summary>
        /// Same strict-before cutoff as the other purges, applied to exception-log rows by
        /// LAST_UPD_TS. Running it twice with the same cutoff deletes nothing the second time.
        /// </summary>
        private static String DELETE_MCS_EXCEPTION_LOGS = "DELETE FROM " + BasicDao.SCHEMA_TRANS + ".MCS_EXCEPTION_LOGS\r\n                                                    WHERE LAST_UPD_TS < @LAST_UPD_TS";

        /// <summary>
        /// Deletes UICMASTER rows whose LAST_UPD_TS is before the cutoff. Unlike the
        /// transaction-log purge, there are no status or exclusion rules; age alone decides.
        /// </summary>
        private static String DELETE_UICMASTER = "DELETE FROM " + BasicDao.SCHEMA_TRANS + ".UICMASTER\r\n                                            WHERE LAST_UPD_TS < @LAST_UPD_TS";



        /* For create acoount start*/
        private static String SQL_FETCH_ADDRESS_BY_TIMESTAMP = "SELECT *\r\n                                                          FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR A\r\n                                                          WHERE  A.CAN = @CAN\r\n                                                                 AND A.LAST_UPD_TS = (SELECT Max(LAST_UPD_TS)\r\n                                                                                      FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n                                                                                      WHERE  CAN = @CAN\r\n                                                                                             AND LAST_UPD_TS <= @LAST_UPD_TS\r\n                                                                                             AND ADDR_TYPE = A.ADDR_TYPE) \r\n                                                          ";

        /// <summary>
        /// Sequence for the UID1 of business records; each new version takes the next value.
        /// </summary>
        private static String GET_BUS_CLIENT_UID_SEQ = "SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_MCS_BUS_CLIENT__UID1 AS seq";

        /// <summary>
        /// Sequence for address UID1s. Queries here treat the highest UID1 as the newest address.
        /// </summary>
        private static String GET_ADDR_CLIENT_UID_SEQ = "SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_MCS_CLIENT_ADDR__UID1 AS seq";

        /// <summary>
        /// Adds one version row to the client table; reads here treat the row with the highest UID1
        /// for a CAN as the account's current state. A change is therefore recorded by inserting a
        /// fresh row with a new, higher UID1 and the same CAN, not by updating. Every @ name must
        /// be added to the command. With SqlClient, a parameter whose value is null rather than
        /// DBNull.Value counts as not supplied, and the statement fails. LEGACY_CUST_ID is not
        /// among the columns and is set separately by SQL_UPDATE_GRATIS_ENT_CLIENT.
        /// </summary>
        private static String SQL_INSERT_ENT_CLIENT = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                    (BAD_CHECK_LAST_DT,\r\n                                                                     BANKRPTCY_END_DT,\r\n                                                                     BANKRPTCY_F,\r\n                                                                     BANKRPTCY_START_DT,\r\n                                                                     CAN,\r\n                                                                     CASH_ONLY_F,\r\n                                                                     CLIENT_APP_TYPE,\r\n                                                                     CLIENT_STATUS,\r\n                                                                     CLIENT_TYPE,\r\n                                                                     CONTACT_SUPERVISOR_F,\r\n                                                                     CRED_LANG_PREF,\r\n                                                                     DUP_CAN,\r\n                                                                     ESCROW_ALLOWED_F,\r\n                                                                     IF_PENALTY_WAIVED_YR_QTR,\r\n                                                                     IR_LAST_WAIVED_DT,\r\n                                                                     LAST_UPD_TS,\r\n                                                                     LAST_UPD_USERID,\r\n                                                                     LEGACY_IRP_NBR,\r\n                                                                     MCS_COMMENT,\r\n                                                                     NSC,\r\n                                                                     NSC_EXMPT_NBR,\r\n                                                                     NSF_F,\r\n                                                                     OFFICE_ID,\r\n                                                                     OWNER_RIN,\r\n                                                                     PARENT_RIN,\r\n                                                                     PARENT_RIN_IND,\r\n                                                                     RECORD_RETENTION_F,\r\n                                                                     REFUND_TO_ESCROW_F,\r\n                                                                     RETENTION_DT,\r\n                                                                     TIN,\r\n                                                                     TIN_TYPE,\r\n                                                                     UID1,\r\n                                                                     USDOT_NBR,\r\n                                                                     USDOT_TYPE_F,\r\n                                                                     PRE_PAID_F,\r\n                                                                     WORKSTATION_ID)\r\n                                                        VALUES      ( @BAD_CHECK_LAST_DT,\r\n                    @BANKRPTCY_END_DT,\r\n                    @BANKRPTCY_F,\r\n                    @BANKRPTCY_START_DT,\r\n                    @CAN,\r\n                    @CASH_ONLY_F,\r\n                    @CLIENT_APP_TYPE,\r\n                    @CLIENT_STATUS,\r\n                    @CLIENT_TYPE,\r\n                    @CONTACT_SUPERVISOR_F,\r\n                    @CRED_LANG_PREF,\r\n                    @DUP_CAN,\r\n                    @ESCROW_ALLOWED_F,\r\n                    @IF_PENALTY_WAIVED_YR_QTR,\r\n                    @IR_LAST_WAIVED_DT,\r\n                    @LAST_UPD_TS,\r\n                    @LAST_UPD_USERID,\r\n                    @LEGACY_IRP_NBR,\r\n                    @MCS_COMMENT,\r\n                    @NSC,\r\n                    @NSC_EXMPT_NBR,\r\n                    @NSF_F,\r\n                    @OFFICE_ID,\r\n                    @OWNER_RIN,\r\n                    @PARENT_RIN,\r\n                    @PARENT_RIN_IND,\r\n                    @RECORD_RETENTION_F,\r\n                    @REFUND_TO_ESCROW_F,\r\n                    @RETENTION_DT,\r\n                    @TIN,\r\n                    @TIN_TYPE,\r\n                    @UID1,\r\n                    @USDOT_NBR,\r\n                    @USDOT_TYPE_F,\r\n                    @PRE_PAID_F,\r\n                    @WORKSTATION_ID)";

        /// <summary>
        /// Deletes a single address row by UID1, with no check on account or type.
        /// </summary>
        private static string SQL_DEL_IF_OWNER_ADDRESS = "DELETE FROM " + BasicDao.SCHEMA_TRANS
                                                    + ".MCS_CLIENT_ADDR\r\n                                                    WHERE  UID1 = @UID1 \r\n                                                    ";

        /// <summary>
        /// Unlike SEARCH_USDOT, this is per account and active only, so several accounts can be
        /// returned.
        /// </summary>
        private static string SEARCH_USDOT_LIST =
          "SELECT * FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C WHERE  USDOT_NBR = @USDOT_NBR  \r\n            AND  C.CLIENT_STATUS='A' AND C.UID1=(SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN = C.CAN)  ";

        /* Get Entity Client Details by CAN*/
        private static string SQL_GET_ENT_DETAIL =
           "SELECT *                                    \r\n               FROM                                            \r\n               " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT                       \r\n                WHERE                                          \r\n                      CAN = @CAN_IN                            \r\n                      AND UID1 = (Select MAX(UID1)             \r\n                FROM                                           \r\n                " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT                                \r\n                WHERE CAN = @CAN_IN)";

        private static string SQL_GET_ENT_DETAILS_BY_CAN =
                     @"SELECT A.*,B.DBA_NAME,B.BUS_NAME,B.BUS_TYPE,B.BUS_PHONE,B.BUS_PHONE_EXT,B.CONTACT_NAME,B.EMAIL_ADDR,
B.BUS_FAX,B.CELL_PHONE, B.NAME_CHNG_COND_F,B.BUS_NAME,B.DBA_NAME,B.DOCS_COLLECTED
  FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT A, " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B
WHERE 
A.CAN = B.CAN   AND A.UID1 = (Select MAX(C.UID1)             
                FROM                                           
                " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C                               
                WHERE C.CAN = A.CAN) AND
                B.UID1 = (Select MAX(D.UID1)             
                FROM                                           
                " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT D
                WHERE D.CAN = B.CAN)
AND A.CAN = @CAN";

        private static string SQL_GET_ENT_DETAILS_BY_CAN_AND_LAST_UPD_TS =
                     @"SELECT A.*
  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A WHERE  A.CAN = @CAN AND A.LAST_UPD_TS = (Select MAX(C.LAST_UPD_TS)             
                FROM                                           
                " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C                               
                WHERE C.CAN = A.CAN AND C.LAST_UPD_TS <= @LAST_UPD_TS)";


        /* For uPDATE ACCOUNT */

        private static string SQL_UPDATE_ENT_CLIENT = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT SET\r\n                                                                    DOCS_COLLECTED = @DOCS_COLLECTED,\r\n                                                                    LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                                                                    LAST_UPD_TS = @LAST_UPD_TS\r\n                                                                WHERE CAN= @CAN";

        /// <summary>
        /// Looks up address rows by UID1 alone. There is no filter on account or address type, so
        /// the id by itself must pick the row.
        /// </summary>
        private static string SQL_GET_ADDR_UID =
           "SELECT *\r\n                                        FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR \r\n                                        WHERE  UID1 = @UID1";

        private static string SQL_GET_ADDR_BY_CAN_AND_LAST_UPD_TS =
                    @"SELECT DISTINCT A.*
                                        FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR A
                                        WHERE  A.CAN = @CAN_IN
                                               AND A.LAST_UPD_TS IN ( (SELECT Max(B.LAST_UPD_TS)
                                                               FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR B
                                                               WHERE  B.CAN = @CAN_IN
                                                                      AND B.ADDR_TYPE = 'P' AND B.LAST_UPD_TS <= @LAST_UPD_TS), (SELECT Max(C.LAST_UPD_TS)
                                                                                             FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR C
                                                                                             WHERE  C.CAN = @CAN_IN
                                                                                                    AND C.ADDR_TYPE = 'M' AND C.LAST_UPD_TS <= @LAST_UPD_TS) )";

        /* For get MaxCan from the MCS_Client*/

        private static String GetMaxCanString = " SELECT MAX(CAN) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT ";
        /// <summary>
        /// Same text as GetMaxCanString; returns NULL when the table is empty.
        /// </summary>
        private static String GetMaxCanValueString = " SELECT MAX(CAN) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT ";
        /// <summary>
        /// Cvor repeats PARENT_RIN only when PARENT_RIN_IND is 'C', and is an empty string
        /// otherwise. ParentRin is always the raw value.
        /// </summary>
        private static string GET_DS_CLIENT_DTO_FOR =
           "SELECT A.*,\r\n                                                        B.BUS_NAME,\r\n                                                        ( A.PARENT_RIN ) ParentRin,\r\n                                                        ( CASE\r\n                                                            WHEN A.PARENT_RIN_IND = 'C' THEN A.PARENT_RIN\r\n                                                            ELSE ''\r\n                                                          END )          Cvor\r\n                                                         FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT A,\r\n                                                                " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT B\r\n                                                         WHERE  A.CAN = B.CAN\r\n                                                                AND A.UID1 = (SELECT Max(UID1)\r\n                                                                              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                              WHERE  CAN = A.CAN)\r\n                                                                AND B.UID1 = (SELECT Max(UID1)\r\n                                                                             FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT\r\n                                                                             WHERE  CAN = B.CAN) \r\n                                                         ";

        /// <summary>
        /// Adds one business-record version for an account. Lookups in this class select the
        /// current business row as the highest UID1 per CAN. The UID1 bound here therefore decides
        /// whether the new row supersedes the earlier ones; GET_BUS_CLIENT_UID_SEQ is the sequence
        /// for this column. As with the client insert, every parameter must be bound, using
        /// DBNull.Value for empty optional fields.
        /// </summary>
        private static String SQL_INSERT_MCS_BUS_CLIENT =
                      "Insert into " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT
            (BUS_FAX,
             BUS_NAME,
             BUS_PHONE,
             BUS_PHONE_EXT,
             BUS_SHORT_NAME,
             BUS_TYPE,
             CAN,
             CELL_PHONE,
             CELL_PHONE_CARRIER,
             CONTACT_NAME,
             DBA_NAME,
             DBA_SHORT_NAME,
             E_FILER_F,
             EMAIL_ADDR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             SRVC_PRVDR_ID,
             UID1,
             DOB,
             GENDER,
             NAME_CHNG_COND_F,
             FIRST_NAME,
             MIDDLE_NAME,
             DOCS_COLLECTED,
             LAST_NAME,
             NAME_SUFFIX,WORKSTATION_ID,
AP_VENDOR_ID,AP_VENDOR_ADDR_SEQ,IRP_JUR,IFTA_JUR,MOBILE_IND)
            values
            ( @BUS_FAX,
                    @BUS_NAME,
                    @BUS_PHONE,
                    @BUS_PHONE_EXT,
                    @BUS_SHORT_NAME,
                    @BUS_TYPE,
                    @CAN,
                    @CELL_PHONE,
                    @CELL_PHONE_CARRIER,
                    @CONTACT_NAME,
                    @DBA_NAME,
                    @DBA_SHORT_NAME,
                    @E_FILER_F,
                    @EMAIL_ADDR,
                    @LAST_UPD_TS,
                    @LAST_UPD_USERID,
                    @OFFICE_ID,
                    @SRVC_PRVDR_ID,
                    @UID1,
                    @DOB,
                    @GENDER,
                    @NAME_CHNG_COND_F,
                    @FIRST_NAME,
                    @MIDDLE_NAME,
                    @DOCS_COLLECTED,
                    @LAST_NAME,
                    @NAME_SUFFIX,@WORKSTATION_ID,
@AP_VENDOR_ID,@AP_VENDOR_ADDR_SEQ,@IRP_JUR,@IFTA_JUR,@MOBILE_IND)";

        /// <summary>
        /// Current version id of an account, or NULL if the CAN does not exist.
        /// </summary>
        private static string GET_MAX_UID_FROM_CLIENT = "SELECT Max(UID1) maxid\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n              WHERE  CAN = @CAN \r\n              ";

        /// <summary>
        /// Adds one address version. ADDR_TYPE puts the row in the physical ('P') or mailing ('M')
        /// track that the current-address queries pick from, each by its highest UID1. A new row
        /// changes the current address only if its UID1, drawn from GET_ADDR_CLIENT_UID_SEQ's
        /// sequence, is above those already stored for the same CAN and type.
        /// </summary>
        private static String SQL_INSERT_MCS_CLIENT_ADDR =
                     "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n                                                                         (ADDR_EFF_DT,\r\n                                                                          ADDR_EXP_DT,\r\n                                                                          ADDR_LINE1,\r\n                                                                          ADDR_LINE2,\r\n                                                                          ADDR_TYPE,\r\n                                                                          APP_TYPE_IND,\r\n                                                                          CAN,\r\n                                                                          CITY,\r\n                                                                          CITY_CD,\r\n                                                                          CNTY,\r\n                                                                          COUNTRY,\r\n                                                                          JUR,\r\n                                                                          LAST_UPD_TS,\r\n                                                                          LAST_UPD_USERID,\r\n                                                                          OFFICE_ID,\r\n                                                                          UID1,\r\n                                                                          ZIP,\r\n                                                                          ZIP_DEL_POINT,\r\n                                                                          CNTY_CD,\r\n                                                                          VALID_ADDRESS_IND,WORKSTATION_ID,ATTENTION)\r\n                                                             VALUES      ( @ADDR_EFF_DT,\r\n                    @ADDR_EXP_DT,\r\n                    @ADDR_LINE1,\r\n                    @ADDR_LINE2,\r\n                    @ADDR_TYPE,\r\n                    @APP_TYPE_IND,\r\n                    @CAN,\r\n                    @CITY,\r\n                    @CITY_CD,\r\n                    @CNTY,\r\n                    @COUNTRY,\r\n                    @JUR,\r\n                    @LAST_UPD_TS,\r\n                    @LAST_UPD_USERID,\r\n                    @OFFICE_ID,\r\n                    @UID1,\r\n                    @ZIP,\r\n                    @ZIP_DEL_POINT,\r\n                    @CNTY_CD,\r\n                    @VALID_ADDRESS_IND,@WORKSTATION_ID,@ATTENTION) \r\n                                                             ";


        /* Update ACCOUNT */

        private static String SQL_GET_Owner_ADDR =
           "SELECT DISTINCT CAN,\r\n                              UID1,\r\n                              APP_TYPE_IND,\r\n                              ADDR_TYPE,\r\n                              ADDR_LINE1,\r\n                              ADDR_LINE2,\r\n                              CITY,\r\n                              JUR,\r\n                              ZIP,\r\n                              CITY_CD,\r\n                              ZIP_DEL_POINT,\r\n                              COUNTRY,\r\n                              LAST_UPD_TS     AS ADD_TS,\r\n                              LAST_UPD_USERID AS ADD_USERID,\r\n                              CNTY,\r\n                              ADDR_EFF_DT,\r\n                              ADDR_EXP_DT,\r\n                              CNTY,\r\n                              CARRIER_TYPE,\r\n                              CNTY_CD,WORKSTATION_ID\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n              WHERE  CAN = @CAN\r\n                     AND UID1 = (SELECT Max(MCS_CLIENT_ADDR_UID)\r\n                                FROM   " + BasicDao.IftaSCHEMA_TRANS + ".MCS_IF_CLIENT_OWNERS\r\n                                WHERE  CAN = @CAN\r\n                                       AND OWNERS_ID = @OWNERS_ID\r\n                                       AND AC_SEQ_NBR = (SELECT Max(AC_SEQ_NBR)\r\n                                                         FROM   " + BasicDao.IftaSCHEMA_TRANS + ".MCS_IF_CLIENT_OWNERS\r\n                                                         WHERE  CAN = @CAN)) \r\n              ";

        /// <summary>
        /// Highest UID1 among 'O' addresses, which is the most recently added owner address.
        /// </summary>
        private static string SQL_FETCH_UID = "SELECT Max(UID1)AS LAST_OWNERS_ID\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n              WHERE  CAN = @CAN\r\n                     AND APP_TYPE_IND LIKE 'O' \r\n              ";

        /// <summary>
        /// Lowest UID1 among 'O' addresses, used here instead of the highest.
        /// </summary>
        private static string SQL_FETCH_UID_update = "SELECT Min(UID1)AS LAST_OWNERS_ID\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n              WHERE  CAN = @CAN\r\n                     AND APP_TYPE_IND LIKE 'O' \r\n              ";

        /// <summary>
        /// Lists every version of the account except the current one, newest first. An account with
        /// a single version returns nothing.
        /// </summary>
        private static String SQL_FETCH_CLIENT_HISTORY =
                      "SELECT *\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C\r\n              WHERE  UID1 != (SELECT Max(UID1)\r\n                              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                              WHERE  CAN = C.CAN)\r\n                     AND CAN = @CAN\r\n              ORDER  BY UID1 DESC \r\n              ";

        private static String SQL_FETCH_CLIENT_BASED_ON_HISTORY =
                      "SELECT A.*,\r\n                   B.*\r\n            FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT A,\r\n                   " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT B\r\n            WHERE  A.CAN = B.CAN\r\n                   AND A.CAN = @CAN\r\n                   AND B.LAST_UPD_TS = (SELECT Max(LAST_UPD_TS)\r\n                                        FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                        WHERE  CAN = B.CAN
                                               AND LAST_UPD_TS <= A.LAST_UPD_TS) AND
                                               A.LAST_UPD_TS >= @FROM_LAST_UPD_TS AND
                                               A.LAST_UPD_TS < @TO_LAST_UPD_TS";

        /// <summary>
        /// The same rule applied to all accounts: every superseded client version.
        /// </summary>
        private static String SQL_FETCH_CLIENT_HISTORY_TREE = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C WHERE  UID1 != (SELECT Max(UID1)\r\n            FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE  CAN = C.CAN) ";

        private static String SQL_FIND_ADDRESS_FROM_HISTORY =
           "SELECT CAN,\r\n                     1,\r\n                     APP_TYPE_IND,\r\n                     ADDR_TYPE,\r\n                     ADDR_LINE1,\r\n                     ADDR_LINE2,\r\n                     CITY,\r\n                     JUR,\r\n                     ZIP,\r\n                     CITY_CD,\r\n                     ZIP_DEL_POINT,\r\n                     COUNTRY,\r\n                     LAST_UPD_TS     AS ADD_TS,\r\n                     LAST_UPD_USERID AS ADD_USERID,\r\n                     CNTY,\r\n                     ADDR_EFF_DT,\r\n                     ADDR_EXP_DT,\r\n                     CNTY_CD,WORKSTATION_ID\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n              WHERE  UID1 IN ( (SELECT Max(UID1)\r\n                               FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n                               WHERE  UID1 <= @UID1\r\n                                      AND CAN = @CAN\r\n                                      AND ADDR_TYPE = 'P'\r\n                                      AND APP_TYPE_IND NOT IN ( 'F', 'O' )), (SELECT Max(UID1)\r\n                                                                                            FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n                                                                                            WHERE  UID1 <= @UID1\r\n                                                                                                   AND CAN = @CAN1\r\n                                                                                                   AND ADDR_TYPE = 'M'\r\n                                                                                                   AND APP_TYPE_IND NOT IN ( 'F', 'O' )) ) \r\n              ";

        private static string SQL_GET_ENT_CLIENT_DETAILS_FOR_CANs =
          "SELECT A.CAN       AS CAN,\r\n                  A.TIN       AS TIN,\r\n                  A.USDOT_NBR AS USDOT_NBR\r\n           FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT A\r\n           WHERE  A.CAN = @CAN\r\n                  AND A.UID1 = (SELECT Max(UID1)\r\n                                FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                                WHERE  CAN = @CAN_IN) \r\n           ";

        /// <summary>
        /// Picks the single address with the highest UID1 for the account, whatever its type. So
        /// whichever of the physical or mailing address was stored last is the one returned; for
        /// both types, use SQL_GET_ADDR.
        /// </summary>
        private static String SQL_GET_CLIENT_ADDRESS =
            "SELECT CAN,\r\n                     UID1,\r\n                     APP_TYPE_IND,\r\n                     ADDR_TYPE,\r\n                     ADDR_LINE1,\r\n                     ADDR_LINE2,\r\n                     CITY,\r\n                     JUR,\r\n                     ZIP,\r\n                     CITY_CD,\r\n                     ZIP_DEL_POINT,\r\n                     COUNTRY,\r\n                     LAST_UPD_TS,\r\n                     LAST_UPD_USERID,\r\n                     CNTY,\r\n                     ADDR_EFF_DT,\r\n                     ADDR_EXP_DT,\r\n                     CNTY_CD,WORKSTATION_ID\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR\r\n              WHERE  CAN = @CAN_ADR\r\n                     AND UID1 = (SELECT Max(UID1)\r\n                                FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR MCS_CLIENT_ADDR_1\r\n                                WHERE  CAN = @CAN_ADR) \r\n              ";

        private static String SQL_GET_BUS_NAME =
            @"SELECT A.REG_TYPE,
                B.BUS_NAME,
                B.DBA_NAME,
                B.FIRST_NAME,
                B.LAST_NAME,
                B.MIDDLE_NAME,
                B.NAME_SUFFIX,
                B.LAST_NAME
                FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT A," + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                WHERE A.CAN = B.CAN
                AND A.UID1  =
                (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT WHERE CAN = A.CAN
                )
                AND B.UID1 =
                (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = B.CAN
                )  AND A.CAN= @CAN_BUS";

        private static string SQL_GET_ENT_CLIENT_DETAILS = " SELECT *                                   \r\n       FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT         \r\n              WHERE CAN = @CAN AND UID1 = (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN = @CAN_IN)";

        /// <summary>
        /// Ends in WHERE, so the caller must append the conditions or the statement will not parse.
        /// </summary>
        private static string SEARCH_ENTCLIENT_BY_CAN_OR_TIN = " SELECT *                                   \r\n       FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE ";

        /* For Audut : 1.1    Ent Client*/
        private static String SQL_GET_CLIENT_ADDRESS_FOR_AUDIT =
            @"SELECT CAN,
                      UID1,
                      APP_TYPE_IND,
                      ADDR_TYPE,
                      ADDR_LINE1,
                      ADDR_LINE2,
                      CITY,
                      JUR,
                      ZIP,
                      CITY_CD,
                      ZIP_DEL_POINT,
                      COUNTRY,
                      LAST_UPD_TS,
                      LAST_UPD_USERID,
                      CNTY,
                      ADDR_EFF_DT,
                      ADDR_EXP_DT,
                      CNTY_CD,WORKSTATION_ID
               FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR" + @"
               WHERE  CAN = @CAN_ADR
                      AND UID1 = (SELECT Max(UID1)
                                 FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR AS MCS_CLIENT_ADDR_1" + @"
                                 WHERE  CAN = @CAN_ADR
                                        AND ADDR_TYPE = @ADDR_TYPE) 
               ";
        /* For Audut : 1.2    Ent Client*/
        private static String SQL_GET_BUS_NAME_FOR_AUDIT =
            @"SELECT CAN,
                     UID1,
                     BUS_NAME,
                     BUS_SHORT_NAME,
                     BUS_TYPE,
                     CONTACT_NAME,
                     E_FILER_F,
                     EMAIL_ID,
                     BUS_PHONE,
                     BUS_PHONE_EXT,
                     BUS_FAX,
                     SRVC_PRVDR_ID,
                     LAST_UPD_TS,
                     LAST_UPD_USERID,
                     DBA_NAME,
                     CELL_PHONE,
                     FIRST_NAME,
                     DBA_NAME,
                     DOCS_COLLECTED,
                     LAST_NAME,
                     NAME_SUFFIX,WORKSTATION_ID
              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT" + @"
              WHERE  CAN = @CAN_BUS
                     AND UID1 IN (SELECT Max(UID1) AS MAX_UID
                                  FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT AS MCS_BUS_CLIENT_1
                                  GROUP  BY CAN) 
                ";

        /* For Audut : 2    Ent Client*/
        private static String SQL_GET_ENT_CLIENT_DETAILS_FOR_AUDIT =
            @"SELECT CAN,
                     UID1,
                     TIN_TYPE,
                     TIN,
                     CLIENT_APP_TYPE,
                     CLIENT_STATUS,
                     DUP_CAN,
                     CLIENT_TYPE,
                     USDOT_NBR,
                     LEGACY_IRP_NBR,
                     MCS_COMMENT,
                     BANKRPTCY_START_DT,
                     BANKRPTCY_END_DT,
                     BANKRPTCY_F,
                     CASH_ONLY_F,
                     BAD_CHECK_LAST_DT,
                     IF_PENALTY_WAIVED_YR_QTR,
                     IR_LAST_WAIVED_DT,
                     REFUND_TO_ESCROW_F,
                     ESCROW_ALLOWED_F,
                     LAST_UPD_TS,
                     LAST_UPD_USERID,
                     USDOT_TYPE_F,
                     CONTACT_SUPERVISOR_F,
                     RECORD_RETENTION_F,
                     RETENTION_DT,
                     NSF_F,
                     CARRIER_TYPE,
                     BOND_M,
                     BOND_NBR,
                     BOND_EXP_DT,
                     CONTACT_TITLE,
                     MIN_ESCROW_BAL_M,
					 PARENT_RIN_IND
              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT" + @"
              WHERE  CAN = @CAN
                     AND UID1 = (SELECT Max(UID1)
                                 FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT" + @"
                                 WHERE  CAN = @CAN_IN) 
              ";

        /// <summary>
        /// Joins business and client rows that share both CAN and UID1, so only version pairs whose
        /// ids coincide in the two tables qualify; older matching pairs are included, not only
        /// current ones. Both the business name and the TIN must equal the parameters exactly, with
        /// no wildcard matching. Rows are sorted by CAN.
        /// </summary>
        private static string SQL_GET_ENTCLIENT_FOR_TIN_OR_BUSSNAME =
                       @"SELECT *
                 FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT AS B,\r\n                        " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT AS C
                 WHERE  B.CAN = C.CAN
                        AND B.UID1 = C.UID1
                        AND B.BUS_NAME = @BUS_NAME
                        AND C.TIN = @TIN
                 ORDER  BY B.CAN 
                 ";

        /// <summary>
        /// The subquery must return at most one supplement, or the comparison fails at run time.
        /// </summary>
        private static String FETCH_INVOICE_AMOUNT = "SELECT INVOICE_AMT_DUE\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_INVOICE\r\n              WHERE  INVOICE_NBR = (SELECT INV_NBR_IND\r\n                                    FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP\r\n                                    WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n                                           AND FL_NBR = @FL_NBR_IN\r\n                                           AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n                                           AND FL_EXP_MM = @FL_EXP_MM_IN\r\n                                           AND SUP_NBR = @SUP_NBR_IN) \r\n              ";

        /// <summary>
        /// Newest physical address per account, with app type 'I' excluded after the newest row is
        /// chosen. An account whose newest P address is 'I' returns nothing.
        /// </summary>
        private static string SQL_GET_ADDRESS_FOR_COUNTY =
                   @"SELECT A.CAN,
                     A.UID1,
                     A.APP_TYPE_IND,
                     A.ADDR_TYPE,
                     A.ADDR_LINE1,
                     A.ADDR_LINE2,
                     A.CITY,
                     A.JUR,
                     A.ZIP,
                     A.CITY_CD,
                     A.ZIP_DEL_POINT,
                     A.COUNTRY,
                     A.LAST_UPD_TS,
                     A.LAST_UPD_USERID,
                     A.CNTY,
                     A.ADDR_EFF_DT,
                     A.ADDR_EXP_DT,
                     A.CNTY_CD,
                     A.VALID_ADDRESS_IND,A.WORKSTATION_ID
              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR" + @" A,
                     (SELECT CAN,
                             ADDR_TYPE,
                             Max(UID1)AS UD
                      FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_ADDR" + @"
                      GROUP  BY CAN,
                                ADDR_TYPE
                      HAVING ADDR_TYPE = 'P') B
              WHERE  A.CAN = B.CAN
                     AND A.UID1 = B.UD
                     AND A.APP_TYPE_IND NOT IN ( 'I' ) 
              ";

        private static string GET_ENT_CLIENT = " SELECT *                                   \r\n       FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT          
             WHERE CAN = @CAN
             AND UID1 = (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT 
                        WHERE CAN= @CAN)";

        /// <summary>
        /// The newest row for the TIN across all accounts must have an app type starting with 'F';
        /// otherwise nothing is returned.
        /// </summary>
        private static string GET_CAN_FROM_TIN =
           "SELECT CAN\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n              WHERE  TIN = @TIN\r\n                     AND CLIENT_APP_TYPE LIKE 'F%'\r\n                     AND UID1 = (SELECT Max(UID1)\r\n                                 FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                                 WHERE  TIN = @TIN) \r\n              ";

        private static String SEARCH_CLIENT_FOR_DUP_CAN =
            @"SELECT CAN,
                      UID1,
                      TIN_TYPE,
                      TIN,
                      CLIENT_APP_TYPE,
                      CLIENT_STATUS,
                      DUP_CAN,
                      CLIENT_TYPE,
                      USDOT_NBR,
                      LEGACY_IRP_NBR,
                      MCS_COMMENT,
                      BANKRPTCY_START_DT,
                      BANKRPTCY_END_DT,
                      BANKRPTCY_F,
                      CASH_ONLY_F,
                      BAD_CHECK_LAST_DT,
                      IF_PENALTY_WAIVED_YR_QTR,
                      IR_LAST_WAIVED_DT,
                      REFUND_TO_ESCROW_F,
                      ESCROW_ALLOWED_F,
                      LAST_UPD_TS,
                      LAST_UPD_USERID,
                      USDOT_TYPE_F,
                      CONTACT_SUPERVISOR_F,
                      RECORD_RETENTION_F,
                      RETENTION_DT,
                      NSF_F,
                      CARRIER_TYPE,
                      BOND_M,
                      BOND_NBR,
                      BOND_EXP_DT,
                      CONTACT_TITLE,
                      MIN_ESCROW_BAL_M,PARENT_RIN_IND 
               FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT" + @"
               WHERE  DUP_CAN = @CAN_IN 
               ";

        /// <summary>
        /// Returns 0 or more; a non-zero count means at least one version of the account exists.
        /// </summary>
        private static String SQL_CAN_EXIST = " SELECT COUNT(*) AS COUNT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN= @ACCOUNT_NBR ";

        /// <summary>
        /// UNION removes duplicates across IRP, IFTA and permit sources before sorting ascending.
        /// </summary>
        private static String GET_REPORTING_SERVICE_CUSTOMERS =
            @"SELECT DISTINCT SELECTEDCLIENTS  FROM( SELECT DISTINCT ACCOUNT_NBR AS SELECTEDCLIENTS FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL 
                                                                WHERE SRVC_PRVDR_ID = @SRVC_PRVDR_ID_IN 
                                                                UNION
                                                                SELECT CAN AS SELECTEDCLIENTS  FROM  " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_FL
                                                                WHERE SRVC_PRVDR_ID =  @SRVC_PRVDR_ID_IN
                                                                UNION
                                                                SELECT ACCOUNT_NBR AS SELECTEDCLIENTS
                                                                FROM " + BasicDao.OOSCHEMA_TRANS + @".MCS_PERMIT_SRVC_PROVIDER
                                                                WHERE  SRVC_PRVDR_ID = @SRVC_PRVDR_ID_IN)
                                                                TEMP ORDER BY TEMP.SELECTEDCLIENTS ";

        /// <summary>
        /// IRP-only part of GET_REPORTING_SERVICE_CUSTOMERS: distinct fleet account numbers for the
        /// provider, highest first. The combined query sorts ascending instead.
        /// </summary>
        private static string GET_REPORTING_SERVICE_CUSTOMERS_IRP = " SELECT DISTINCT ACCOUNT_NBR as SELECTEDCLIENTS FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL WHERE SRVC_PRVDR_ID = @SRVC_PRVDR_ID_IN ORDER BY ACCOUNT_NBR DESC ";

        /// <summary>
        /// IFTA-only part of the combined reporting query: distinct accounts holding an IFTA fleet
        /// under the provider, sorted descending by CAN.
        /// </summary>
        private static string GET_REPORTING_SERVICE_CUSTOMERS_IFTA = " SELECT DISTINCT CAN as SELECTEDCLIENTS FROM " + BasicDao.IftaSCHEMA_TRANS + ".MCS_IF_FL WHERE SRVC_PRVDR_ID = @SRVC_PRVDR_ID_IN ORDER BY CAN DESC ";

        /// <summary>
        /// Current client versions joined to their current business row and to the IR client table.
        /// The IR join is not narrowed to one row, so an account with several IR rows appears once
        /// per row. An account with none is left out. As written, the text carries no search
        /// criteria and matches every account that qualifies.
        /// </summary>
        private static string SQL_SEARCH_CLIENT_BY_ACOUNTNO_TIN_USDOT_BUSNAME =
          "SELECT A.*\r\n          FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A
                 INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                         ON A.CAN = B.CAN
                            AND B.UID1 = (SELECT Max(D.UID1)
                                         FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT D
                                         WHERE  D.CAN = A.CAN)
                 INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_IR_CLIENT I
                         ON I.CAN = A.CAN
          WHERE  A.UID1 IN (SELECT Max(C.UID1)
                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                            WHERE  C.CAN = A.CAN) 
          ";

        /// <summary>
        /// Text is identical to SQL_SEARCH_CLIENT_BY_TIN_ACOUNTNO_USDOT and
        /// SQL_SEARCH_CLIENT_BY_OWNER_RIN. As written, it returns the current version of every
        /// account and filters on nothing else.
        /// </summary>
        private static string SQL_SEARCH_CLIENT_BY_ACOUNTNO_USDOT_TIN_NAME =
          "SELECT A.*\r\n         FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A
         WHERE  A.UID1 IN (SELECT Max(C.UID1)
                           FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                           WHERE  C.CAN = A.CAN) 
         ";

        /// <summary>
        /// Returns the current version of every client, one row per CAN, chosen by MAX(UID1). The
        /// text holds no TIN, account or USDOT condition.
        /// </summary>
        private static string SQL_SEARCH_CLIENT_BY_TIN_ACOUNTNO_USDOT =
            "SELECT A.*\r\n          FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A
          WHERE  A.UID1 IN (SELECT Max(C.UID1)
                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                            WHERE  C.CAN = A.CAN) 
          ";

        /// <summary>
        /// Same every-account, current-version text as the two searches above. Nothing in it refers
        /// to the owner RIN column.
        /// </summary>
        private static string SQL_SEARCH_CLIENT_BY_OWNER_RIN =
          "SELECT A.*\r\n          FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A
          WHERE  A.UID1 IN (SELECT Max(C.UID1)
                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                            WHERE  C.CAN = A.CAN) 
          ";


        /// <summary>
        /// Current business record of one account, by highest UID1. If the account has no business
        /// row, the result is empty.
        /// </summary>
        private static String GET_BUS_CLIENT_DTO_BY_CAN =
        "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT B\r\n                where CAN = @CAN\r\n                    AND B.UID1=(Select Max(UID1) from " + BasicDao.SCHEMA_TRANS + ".MCS_BUS_CLIENT\r\n                        where CAN = B.CAN)";

        private static String GET_BUS_CLIENT_DTO_BY_CAN_AND_LAST_UPD_TS =
        @"Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                where CAN = @CAN
                    AND B.LAST_UPD_TS = (Select MAX(D.LAST_UPD_TS)             
                FROM                                           
                " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT D
                WHERE D.CAN = B.CAN AND D.LAST_UPD_TS <= @LAST_UPD_TS ) ";

        /// <summary>
        /// Current version of each account whose current CLIENT_TYPE equals the parameter, ordered
        /// by CAN. An account whose older versions had that type but whose newest does not is
        /// excluded, because the type and the newest-UID1 test apply to the same row.
        /// </summary>
        private static String SQL_GET_ALL_CUSTOMER_BY_CUST_TYPE =
           "SELECT *\r\n                                                                    FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C\r\n                                                                    WHERE  CLIENT_TYPE = @CLIENT_TYPE\r\n                                                                           AND UID1 = (SELECT Max(UID1)\r\n                                                                                       FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT\r\n                                                                                       WHERE  CAN = C.CAN) order by C.CAN";

        /// <summary>
        /// Current client version with its current business and DBA names, for every account that
        /// has both. No field filter appears in the text, so as written it covers all such
        /// accounts.
        /// </summary>
        private static string SQL_GET_ALL_CLIENTSDET_BY_MULTI_FIELDS =
           "SELECT B.*,\r\n                                                                                A.BUS_NAME,\r\n                                                                                A.DBA_NAME\r\n                                                                         FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT B, " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT A
                                                                         WHERE  A.CAN = B.CAN
                                                                                AND B.UID1 = (SELECT Max(UID1)
                                                                                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT
                                                                                            WHERE  CAN = B.CAN)
                                                                                AND A.UID1 = (SELECT Max(UID1)
                                                                                             FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                                                             WHERE  CAN = B.CAN) 
                                                                         ";

        /// <summary>
        /// Same text as the other current-version searches: one current row per account for all
        /// accounts, with no NSC or CVOR condition in it.
        /// </summary>
        private static string SQL_SEARCH_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR =
          "SELECT A.*\r\n           FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A
           WHERE  A.UID1 IN (SELECT Max(C.UID1)
                             FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                             WHERE  C.CAN = A.CAN) 
           ";

        /// <summary>
        /// Ends in AND and needs appended conditions. It also has no CAN join between A and B, so
        /// the caller's conditions must link them.
        /// </summary>
        private static string SQL_SEARCH_CLIENT_BY_ACOUNTNO_NSCNUMBER_CVOR_LEGALNAME =
            "SELECT *\r\n                                                                                  FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A,
                                                                                         " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                                                                                  WHERE  B.UID1 = (SELECT Max(UID1)
                                                                                                  FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                                                                  WHERE  CAN = B.CAN)
                                                                                         AND A.UID1 = (SELECT Max(UID1)
                                                                                                       FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT
                                                                                                       WHERE  CAN = A.CAN)
                                                                                         AND ";

        private static string SQL_GET_BY_ACCOUNT_NAME =
            @"Select A.* from " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A, " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B
            where A.CAN = B.CAN AND B.UID1 = (SELECT Max(UID1) FROM " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = B.CAN)
            AND B.BUS_NAME like @BUS_NAME";

        /// <summary>
        /// Same P/M current-address rule as above, without the client join.
        /// </summary>
        private static String SQL_GET_ADDR_FOR_PAYMENT =
           "SELECT *\r\n                                                           FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR A
                                                           WHERE  CAN = @CAN
                                                                  AND A.UID1 IN ( (SELECT Max(UID1)
                                                                                  FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                                  WHERE  CAN = @CAN
                                                                                         AND ADDR_TYPE = 'P'), (SELECT Max(UID1)
                                                                                                                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                                                                WHERE  CAN = @CAN
                                                                                                                       AND ADDR_TYPE = 'M') ) 
                                                           ";

        /// <summary>
        /// Current client, current business, and current physical and mailing addresses, so each
        /// account gives up to two rows. There is no ORDER BY, which leaves the choice of the 100
        /// rows kept by TOP to the server. Columns such as CAN and UID1 appear once per joined
        /// table in the result.
        /// </summary>
        private static String SQL_GET_CMCS_CUSTOMERS =
           @" SELECT TOP 100 A.*,
                                                               B.*,
                                                               I.*
                                                        FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A
                                                               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                                                                       ON A.CAN = B.CAN
                                                                          AND B.UID1 = (SELECT Max(D.UID1)
                                                                                       FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT D
                                                                                       WHERE  D.CAN = A.CAN)
                                                               INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR I
                                                                       ON I.CAN = A.CAN
                                                        WHERE  A.UID1 IN (SELECT Max(C.UID1)
                                                                          FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                                                                          WHERE  C.CAN = A.CAN)
                                                               AND I.UID1 IN ( (SELECT Max(UID1)
                                                                               FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR D
                                                                               WHERE  D.CAN = A.CAN
                                                                                      AND D.ADDR_TYPE = 'P'), (SELECT Max(UID1)
                                                                                                             FROM " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR D
                                                                                                             WHERE  D.CAN = A.CAN
                                                                                                                    AND D.ADDR_TYPE = 'M') )";

        /// <summary>
        /// Updates every version row of the account at once.
        /// </summary>
        private static string SQL_UPDATE_GRATIS_ENT_CLIENT = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT SET\r\n                                                                    LEGACY_CUST_ID = @LEGACY_CUST_ID,\r\n                                                                     LAST_UPD_TS = @LAST_UPD_TS,\r\n                                                                     LAST_UPD_USERID = @LAST_UPD_USERID\r\n                                                                   \r\n                                                                WHERE CAN= @CAN";

        /// <summary>
        /// Distinct fleet and expiry combinations served by the provider. The same fleet number
        /// appears once for each expiry month and year it has, sorted by fleet number descending.
        /// </summary>
        private static string GET_REPORTING_SERVICE_FLTEXPMMYY = " SELECT DISTINCT FL_NBR, FL_EXP_MM,FL_EXP_CCYY FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL WHERE SRVC_PRVDR_ID = @SRVC_PRVDR_ID_IN ORDER BY FL_NBR DESC ";

        /// <summary>
        /// Matches every version with that bond expiry date, not only the current one; DISTINCT
        /// collapses them to one CAN each.
        /// </summary>
        private static String GET_SRVC_PROVIDER_REMINDER_LIST = " SELECT DISTINCT(CAN) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE BOND_EXP_DT  = @BOND_EXP_DT AND CLIENT_TYPE = 'S'";

        /// <summary>
        /// Strictly earlier expiry dates, checked on current versions only.
        /// </summary>
        private static String GET_SRVC_PROVIDER_UPDATE_LIST = " SELECT DISTINCT(CAN) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT C WHERE C.BOND_EXP_DT < @BOND_EXP_DT AND C.CLIENT_TYPE = 'S'  AND UID1 = (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT WHERE CAN= C.CAN) ";

        /// <summary>
        /// Reads the whole invalid-physical-address table with no filter, so the result size grows
        /// with the table.
        /// </summary>
        private static String GET_INVALI_ADDRES_LIST = " SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT_INVALID_PADDR";


        /// <summary>
        /// Sequence for bad-check record ids.
        /// </summary>
        private static string GET_MCS_NSF_CHECK_UID_SEQ = "SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_MCS_NSF_CHECK__UID1 AS seq";

        /// <summary>
        /// Latest bad-check record for the account, chosen by the highest CUST_UID.
        /// </summary>
        private static string SQL_GET_NSF_CHECK =
                       @"SELECT *
                                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_NSF_CHECK nfs
                                            WHERE  nfs.ACCOUNT_NBR = @ACCOUNT_NBR
                                                    AND nfs.CUST_UID IN (SELECT Max(CUST_UID)
                                                                        FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_NSF_CHECK
                                                                        WHERE  ACCOUNT_NBR = nfs.ACCOUNT_NBR) 
                                            ";

        /// <summary>
        /// Fetches one bad-check record by account and CUST_UID. Pairs with SQL_GET_NSF_CHECK,
        /// which picks the highest CUST_UID, to step back to earlier records.
        /// </summary>
        private static string SQL_GET_NSF_CHECK_HIST = "SELECT *\r\n                                            FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_NSF_CHECK nfs\r\n                                            WHERE  nfs.ACCOUNT_NBR = @ACCOUNT_NBR\r\n                                                    AND nfs.CUST_UID = @CUST_UID";

        /// <summary>
        /// Full invoice row for one invoice number. It returns an empty set if the number is
        /// absent.
        /// </summary>
        private static string FETCH_INVOICE_DETAILS =
          "SELECT *\r\n              FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_INVOICE\r\n              WHERE  INVOICE_NBR = @INVOICE_NBR\r\n              ";

        /// <summary>
        /// The current address of one caller-supplied type only.
        /// </summary>
        private static string SQL_GET_ADDR_FOR_CLIENT =
          @"SELECT DISTINCT A.*
                                        FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR A,
                                               " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT B
                                        WHERE  A.CAN = B.CAN
                                               AND B.CAN = @CAN_IN
                                               AND A.UID1 IN ( (SELECT Max(UID1)
                                                               FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                               WHERE  CAN = @CAN_IN
                                                                      AND ADDR_TYPE =@ADDR_TYPE ))";

        /// <summary>
        /// Restricted to the newest IFTA account sequence and to fleets in the latest expiry year
        /// for the account. Several fleets in that year give several rows.
        /// </summary>
        private static String SQL_GET_CAN_ACCOUNT =
           @"SELECT *, FL.FL_STATUS_IND
                                                      FROM   " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_CLIENT A,
                                                      	    " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_FL FL,
                                                             " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT B
                                                      WHERE  A.CAN = B.CAN
                                                             AND B.UID1 = (SELECT Max(UID1)
                                                                           FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT
                                                                           WHERE  CAN = B.CAN)
                                                             and FL.CAN = A.CAN
                                                             and FL.FL_EXP_CCYY = (select max(FL_EXP_CCYY) from  " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_FL fltmp where fltmp.can = A.CAN)
                                                             AND A.CAN = @CAN_IN
                                                             AND A.AC_SEQ_NBR = (SELECT Max(AC_SEQ_NBR)
                                                                                 FROM    " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_CLIENT
                                                                                 WHERE  CAN = @CAN_IN)";

        /// <summary>
        /// Joins to the newest fuel-tax account sequence only.
        /// </summary>
        private static String SQL_GET_CAN_ACCOUNT_FTAX = @"SELECT *
                                                      FROM   " + BasicDao.FuelTaxSCHEMA_TRANS + @".MCS_FT_CLIENT A,
                                                             " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT B
                                                      WHERE  A.CAN = B.CAN
                                                             AND B.UID1 = (SELECT Max(UID1)
                                                                           FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT
                                                                           WHERE  CAN = B.CAN)
                                                             AND A.CAN = @CAN_IN
                                                             AND A.AC_SEQ_NBR = (SELECT Max(AC_SEQ_NBR)
                                                                                 FROM    " + BasicDao.FuelTaxSCHEMA_TRANS + @".MCS_FT_CLIENT
                                                                                 WHERE  CAN = @CAN_IN)";

        /// <summary>
        /// Every IRP fleet of every account, paired with the account's current client version.
        /// Fleets link through ACCOUNT_NBR to CAN, and no provider filter appears in the text, so
        /// the result grows with the fleet table.
        /// </summary>
        private static String SQL_GET_DETAILS_FOR_IRP_FOR_SRVC = @"SELECT *
                                                      FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL F,
                                                             " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                                                      WHERE  F.ACCOUNT_NBR = C.CAN
                                                             AND C.UID1 = (SELECT Max(UID1)
                                                                           FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT
                                                                           WHERE  CAN = C.CAN)";

        /// <summary>
        /// Same as the IRP form, but over the IFTA fleet table, which links to the client through
        /// CAN rather than ACCOUNT_NBR.
        /// </summary>
        private static String SQL_GET_DETAILS_FOR_IFTA_FOR_SRVC = @"SELECT *
                                                      FROM   " + BasicDao.IftaSCHEMA_TRANS + @".MCS_IF_FL F,
                                                             " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                                                      WHERE  F.CAN = C.CAN
                                                             AND C.UID1 = (SELECT Max(UID1)
                                                                           FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT
                                                                           WHERE  CAN = C.CAN)";

        /// <summary>
        /// Keeps provider links with no expiry date, taking the highest UID per account and
        /// provider pair.
        /// </summary>
        private static String SQL_GET_DETAILS_FOR_PRMT_FOR_SRVC = @"SELECT *
                                                      FROM   " + BasicDao.OOSCHEMA_TRANS + @".MCS_PERMIT_SRVC_PROVIDER F,
                                                             " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C
                                                      WHERE  F.ACCOUNT_NBR = C.CAN
                                                            AND F.SPROVIDER_EXP_DT IS NULL 
                                                             AND C.UID1 = (SELECT Max(UID1)
                                                                           FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT
                                                                           WHERE  CAN = C.CAN) AND F.UID = (SELECT Max(B.UID)
              FROM    " + BasicDao.OOSCHEMA_TRANS + @".MCS_PERMIT_SRVC_PROVIDER B
              WHERE  B.ACCOUNT_NBR = F.ACCOUNT_NBR 
                     AND B.SRVC_PRVDR_ID = F.SRVC_PRVDR_ID)";

        /// <summary>
        /// {0} is replaced through string formatting before execution with extra conditions on the
        /// escrow join. Because the join is a LEFT OUTER JOIN, an account with no matching 'AVL'
        /// escrow row gets a null CR_AMT_CUR and is still reported as below its minimum.
        /// </summary>
        private static string SQL_FOR_MINIMUM_ESCROW_NOTIFICATION1 = @" SELECT cl.*, 
                                                                       c.DBA_NAME, 
                                                                       c.BUS_NAME, 
                                                                       c.BUS_TYPE, 
                                                                       c.BUS_PHONE, 
                                                                       c.BUS_PHONE_EXT, 
                                                                       c.CONTACT_NAME, 
                                                                       c.EMAIL_ADDR, 
                                                                       c.BUS_FAX, 
                                                                       c.CELL_PHONE, 
                                                                       c.NAME_CHNG_COND_F, 
                                                                       c.BUS_NAME, 
                                                                       c.DBA_NAME, 
                                                                       c.DOCS_COLLECTED 
                                                                FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT cl 
                                                                       INNER JOIN " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT c 
                                                                               ON ( c.CAN = cl.CAN 
                                                                                    AND c.UID1 = (SELECT Max(UID1) 
                                                                                                  FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT 
                                                                                                  WHERE  CAN = cl.CAN) ) 
                                                                       LEFT OUTER JOIN " + BasicDao.SCHEMA_TRANS + @".MV_CUST_CR_ESCROW es 
                                                                                    ON ( es.CAN = cl.CAN 
                                                                                         AND es.ESCROW_STAT_IND = 'AVL' 
                                                                                          {0} ) 
                                                                WHERE  cl.UID1 = (SELECT Max(UID1) 
                                                                                  FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT 
                                                                                  WHERE  CAN = cl.CAN) 
                                                                       AND cl.MIN_ESCROW_BAL_M > 0
                                                                       AND cl.ESCROW_ALLOWED_F = 'Y'
                                                                       AND cl.CLIENT_STATUS = 'A'
                                                                       AND ( es.CR_AMT_CUR is null 
                                                                                    OR es.CR_AMT_CUR < cl.MIN_ESCROW_BAL_M )
                                                                       ORDER BY cl.CAN ASC";

        /// <summary>
        /// Ends in AND; the caller appends the search conditions. Only active customers with a
        /// current physical address match.
        /// </summary>
        private static string SQL_SEARCH_CLIENT_BY_DBANAME_BUSNAME = "select * from " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT A,
              " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B,
			  " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR C			
			where
			A.CAN = B.CAN
			AND A.UID1 = ( (SELECT Max(UID1)
                                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT
                                           WHERE can = A.CAN))
			AND B.CAN = C.CAN
			AND B.UID1 = ( (SELECT Max(UID1)
                                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                           WHERE can = B.CAN))
			AND C.UID1 = ( (SELECT Max(UID1)
                                            FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                            WHERE  ADDR_TYPE = 'P' and can = C.CAN))
			AND A.CLIENT_STATUS = 'A'
			AND";

        /// <summary>
        /// Has no WHERE clause; the join between B and A and the filters come from the caller.
        /// </summary>
        private static String SQL_GET_SERVICE_PROVIDER_ACCOUNT_REPORT =
            @"SELECT 
                                                                                B.SRVC_PRVDR_ID,
                                                                                A.BUS_NAME,
                                                                                B.ACCOUNT_NBR,
                                                                                B.FL_NBR,
                                                                                B.FL_EXP_CCYY,
                                                                                B.REGISTRANT_NAME,
                                                                                B.FL_DBA_NAME   
                                                                          FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL B,
                                                                               " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT A";

        private static string SQL_GET_ENT_PREV_DETAILS_BY_CAN_AND_LASTUPDTS =
                   @"SELECT A.*,B.DBA_NAME,B.BUS_NAME,B.BUS_TYPE,B.BUS_PHONE,B.BUS_PHONE_EXT,B.CONTACT_NAME,B.EMAIL_ADDR,
                B.BUS_FAX,B.CELL_PHONE, B.NAME_CHNG_COND_F,B.BUS_NAME,B.DBA_NAME,B.DOCS_COLLECTED
           FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT A, " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT B
           WHERE 
                A.CAN = B.CAN   AND A.UID1 = (Select MAX(C.UID1)             
                FROM                                           
                " + BasicDao.SCHEMA_TRANS + @".MCS_CLIENT C                               
                WHERE C.CAN = A.CAN
                AND LAST_UPD_TS < @LAST_UPD_TS)
                AND B.UID1 = (Select MAX(D.UID1)             
                FROM                                           
                " + BasicDao.SCHEMA_TRANS + @".MCS_BUS_CLIENT D
                WHERE D.CAN = B.CAN)
                AND A.CAN = @CAN";
        /// <summary>
        /// Returns every stored version of every client whose PARENT_RIN matches, with no
        /// newest-version filter. It reads the table through BasicDao.SCHEMA rather than
        /// SCHEMA_TRANS, which every other statement here uses.
        /// </summary>
        private static String SQL_GET_BY_PARENT_RIN = "Select * from " + BasicDao.SCHEMA + @".MCS_CLIENT
            where PARENT_RIN = @PARENT_RIN";

        /// <summary>
        /// Looks up clients by legacy IRP number across all versions, through the BasicDao.SCHEMA
        /// prefix. An account whose versions all carry the number returns one row per version.
        /// </summary>
        private static String SQL_GET_CAN_BY_LEGACY_NBR =
                      @"Select * from " + BasicDao.SCHEMA + @".MCS_CLIENT 
                where LEGACY_IRP_NBR=@LEGACY_IRP_NBR";


    }
}
