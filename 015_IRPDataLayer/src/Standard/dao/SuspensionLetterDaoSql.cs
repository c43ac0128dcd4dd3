/*
 * Reads and writes rows of the MCS_IR_SUSP_LETTERS table, each keyed by account number, fleet
 * number, fleet expiry year and month, and supplement number, and joins them to supplement,
 * client, fleet, registration and document tables to decide which letters a batch run should act
 * on. Most public methods follow one path: take a connection from the injected IDao, build a
 * command from one of the SQL constants, size a parameter array to the placeholders, fill it by
 * name, execute it, and turn each row into a SuspensionLetterDto through rsToDto. The batch
 * searches take a run date and keep letters whose waiting period has passed, filtering on
 * supplement status, appeal flag, account and client status, bankruptcy dates and letter dates.
 * The two reprint searches build their WHERE clause from whichever filters are set and leave
 * counting and paging to the IDao. Every method logs failures as fatal, rethrows them wrapped in a
 * new Exception, and closes its connection in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements SuspensionLetterDao on top of BasicDao and holds no connection between calls:
    /// each method opens its own connection from _daoImpl and closes it before returning, so calls
    /// do not depend on one another and need no set order.
    /// </summary>
    public class SuspensionLetterDaoSql : BasicDao,SuspensionLetterDao
    {


        private string INSERT_SUSP_LETTER = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS  \r\n" +
                                "            (ACCOUNT_NBR,\r\n" +
                                "             FL_EXP_CCYY,\r\n" +
                                "             FL_EXP_MM,\r\n" +
                                "             FL_NBR,\r\n" +
                                "             INVOICE_NBR,\r\n" +
                                "             LAST_UPD_TS,\r\n" +
                                "             LAST_UPD_USERID,\r\n" +
                                "             LETTER_DT,\r\n" +
                                "             LETTER_TYPE,\r\n" +
                                "             LETTER_VARIABLE1,\r\n" +
                                "             LETTER_VARIABLE2,\r\n" +
                                "             LETTER_VARIABLE3,\r\n" +
                                "             LETTER_VARIABLE4,\r\n" +
                                "             OFFICE_ID,\r\n" +
                                "             SUP_NBR,\r\n" +
                                "             TOTAL_AMT_DUE,WORKSTATION_ID)\r\n" +
                                "            values\r\n" +
                                "            ( @ACCOUNT_NBR,\r\n" +
                "\t\t\t\t@FL_EXP_CCYY,\r\n" +
                "\t\t\t\t@FL_EXP_MM,\r\n" +
                "\t\t\t\t@FL_NBR,\r\n" +
                "\t\t\t\t@INVOICE_NBR,\r\n" +
                "\t\t\t\t@LAST_UPD_TS,\r\n" +
                "\t\t\t\t@LAST_UPD_USERID,\r\n" +
                "\t\t\t\t@LETTER_DT,\r\n" +
                "\t\t\t\t@LETTER_TYPE,\r\n" +
                "\t\t\t\t@LETTER_VARIABLE1,\r\n" +
                "\t\t\t\t@LETTER_VARIABLE2,\r\n" +
                "\t\t\t\t@LETTER_VARIABLE3,\r\n" +
                "\t\t\t\t@LETTER_VARIABLE4,\r\n" +
                "\t\t\t\t@OFFICE_ID,\r\n" +
                "\t\t\t\t@SUP_NBR,\r\n" +
                           "\t\t\t\t@TOTAL_AMT_DUE, @WORKSTATION_ID)";

        private string FETCH_SUPP_FOR_SUSPENSION = "SELECT SL.ACCOUNT_NBR,\r\n" +
            "              SL.FL_EXP_CCYY,\r\n" +
            "              SL.FL_EXP_MM,\r\n" +
            "              SL.FL_NBR,\r\n" +
            "              SL.INVOICE_NBR,\r\n" +
            "              SL.LAST_UPD_TS,\r\n" +
            "              SL.LAST_UPD_USERID,\r\n" +
            "              SL.LETTER_DT,\r\n" +
            "              SL.LETTER_TYPE,\r\n" +
            "              SL.LETTER_VARIABLE1,\r\n" +
            "              SL.LETTER_VARIABLE2,\r\n" +
            "              SL.LETTER_VARIABLE3,\r\n" +
            "              SL.LETTER_VARIABLE4,\r\n" +
            "              SL.SUP_NBR,\r\n" +
            "              SL.TOTAL_AMT_DUE,\r\n" +
            "              SL.OFFICE_ID,SL.WORKSTATION_ID\r\n" +
            "            FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS SL, \r\n" +
            "              " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S , \r\n" +
            "              " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT C, \r\n" +
            "              " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT CL , \r\n" +
            "              " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL F\r\n" +
            "            WHERE SL.ACCOUNT_NBR =S.ACCOUNT_NBR\r\n" +
            "            AND CL.CAN           =C.CAN\r\n" +
            "            AND C.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
            "            AND SL.ACCOUNT_NBR   =F.ACCOUNT_NBR\r\n" +
            "            AND SL.FL_NBR        =F.FL_NBR\r\n" +
            "            AND SL.FL_EXP_CCYY   =F.FL_EXP_CCYY\r\n" +
            "            AND SL.FL_EXP_MM     =F.FL_EXP_MM\r\n" +
            "            AND F.FL_STATUS_IND  ='A'\r\n" +
            "            AND CL.UID1          =\r\n" +
            "              (SELECT MAX(UID1)\r\n" +
            "              FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT MCNT\r\n" +
            "              WHERE MCNT.CAN = C.CAN\r\n" +
            "              )\r\n" +
            "            AND (SL.ACCOUNT_NBR                             = C.ACCOUNT_NBR)\r\n" +
            "            AND SL.FL_NBR                                   =S.FL_NBR\r\n" +
            "            AND SL.FL_EXP_CCYY                              =S.FL_EXP_CCYY\r\n" +
            "            AND SL.SUP_NBR                                  =S.SUP_NBR\r\n" +
            "            AND S.SUP_TYPE_IND NOT                         IN ('SHP')\r\n" +
            "            AND SL.INVOICE_NBR                              =S.INVOICE_NBR_IND\r\n" +
            "            AND (S.SUP_STAT_IND                             = 'I')\r\n" +
            "            AND EXISTS (SELECT 1 FROM MCS_IR_VEH_SUP VS,  " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R\r\n" +
            "                WHERE VS.REG_ID=R.REG_ID\r\n" +
            "                AND VS.ACCOUNT_NBR   =S.ACCOUNT_NBR\r\n" +
            "                AND VS.FL_NBR        =S.FL_NBR\r\n" +
            "                AND VS.FL_EXP_CCYY   =S.FL_EXP_CCYY\r\n" +
            "                AND VS.FL_EXP_MM     =S.FL_EXP_MM\r\n" +
            "                AND VS.SUP_NBR       =S.SUP_NBR\r\n" +
            "                AND R.TMP_AUTH_EXP_DT IS NOT NULL\r\n" +
            "                AND R.TMP_AUTH_EXP_DT < @RUN_DATE)\r\n" +
            "            AND SL.LETTER_VARIABLE3 <  CONVERT(VARCHAR(12), @RUN_DATE, 101)\r\n" +
            "            AND SL.LETTER_TYPE = '" + Constants.SuspensionLetterTypes.DeliquencyTear + "'\r\n" +
            "            AND S.APPEAL_F                                 <> 'Y'\r\n" +
            "            AND C.AC_STAT_IND                               ='A'\r\n" +
            "            AND CL.CLIENT_STATUS                            = 'A'\r\n" +
            "            AND ((CL.BANKRPTCY_F                           <> 'Y')\r\n" +
            "            OR (CL.BANKRPTCY_F                              = 'Y'\r\n" +
            "            AND (CL.BANKRPTCY_END_DT                       IS NOT NULL)\r\n" +
            "            AND (CL.BANKRPTCY_END_DT                        < @RUN_DATE))\r\n" +
            "            OR(CL.BANKRPTCY_F                               = 'Y'\r\n" +
            "            AND (CL.BANKRPTCY_START_DT                     IS NOT NULL)\r\n" +
            "            AND ( CL.BANKRPTCY_START_DT                     > @RUN_DATE)))\r\n" +
            "            AND (CL.CASH_ONLY_F                            <> 'Y')\r\n" +
            "            ORDER BY SL.ACCOUNT_NBR, SL.FL_NBR, SL.FL_EXP_CCYY, SL.SUP_NBR";

        /// <summary>
        /// Selects DeliquencyFinalPayment letters whose supplement has PAY_OPTION 'H', is not under
        /// appeal and belongs to an active account and client, provided no SHP supplement points
        /// back at it through SUP_NBR_XREF with status P, C or R. Unlike FETCH_SUPP_FOR_SUSPENSION
        /// it has no supplement status, SUP_TYPE_IND, cash-only or vehicle registration test. A
        /// supplement in any status therefore qualifies as long as no such SHP row exists. The
        /// bankruptcy test and the LETTER_VARIABLE3 test are the same as in the other batch
        /// queries.
        /// </summary>
        private string FETCH_SHP_SUPP_FOR_SUSPENSION = "SELECT SL.ACCOUNT_NBR,\r\n" +
            "              SL.FL_EXP_CCYY,\r\n" +
            "              SL.FL_EXP_MM,\r\n" +
            "              SL.FL_NBR,\r\n" +
            "              SL.INVOICE_NBR,\r\n" +
            "              SL.LAST_UPD_TS,\r\n" +
            "              SL.LAST_UPD_USERID,\r\n" +
            "              SL.OFFICE_ID,\r\n" +
            "              LETTER_DT,\r\n" +
            "              LETTER_TYPE,\r\n" +
            "              LETTER_VARIABLE1,\r\n" +
            "              LETTER_VARIABLE2,\r\n" +
            "              LETTER_VARIABLE3,\r\n" +
            "              LETTER_VARIABLE4,\r\n" +
            "              SL.SUP_NBR,SL.WORKSTATION_ID,\r\n" +
            "              TOTAL_AMT_DUE\r\n" +
            "            FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS SL, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S , " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT C, " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT CL , " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL F\r\n" +
            "            WHERE SL.ACCOUNT_NBR =S.ACCOUNT_NBR\r\n" +
            "            AND CL.CAN           =C.CAN\r\n" +
            "            AND C.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
            "            AND SL.ACCOUNT_NBR   =F.ACCOUNT_NBR\r\n" +
            "            AND SL.FL_NBR        =F.FL_NBR\r\n" +
            "            AND SL.FL_EXP_CCYY   =F.FL_EXP_CCYY\r\n" +
            "            AND F.FL_STATUS_IND  ='A'\r\n" +
            "            AND CL.UID1          =\r\n" +
            "              (SELECT MAX(UID1)\r\n" +
            "              FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT MCNT\r\n" +
            "              WHERE MCNT.CAN = C.CAN\r\n" +
            "              )\r\n" +
            "            AND (SL.ACCOUNT_NBR                           = C.ACCOUNT_NBR)\r\n" +
            "            AND SL.FL_NBR                                 =S.FL_NBR\r\n" +
            "            AND SL.FL_EXP_CCYY                            =S.FL_EXP_CCYY\r\n" +
            "            AND SL.SUP_NBR                                =S.SUP_NBR\r\n" +
            "            AND SL.INVOICE_NBR                            =S.INVOICE_NBR_IND\r\n" +
            "            AND SL.LETTER_VARIABLE3 < CONVERT(VARCHAR(12), @RUN_DATE, 101)\r\n" +
            "            AND SL.LETTER_TYPE = '" + Constants.SuspensionLetterTypes.DeliquencyFinalPayment + "'\r\n" +
            "            AND S.APPEAL_F                               <> 'Y'\r\n" +
            "            AND C.AC_STAT_IND                             ='A'\r\n" +
            "            AND CL.CLIENT_STATUS                          = 'A'\r\n" +
            "            AND ((CL.BANKRPTCY_F                         <> 'Y')\r\n" +
            "            OR (CL.BANKRPTCY_F                            = 'Y'\r\n" +
            "            AND (CL.BANKRPTCY_END_DT                     IS NOT NULL)\r\n" +
            "            AND (CL.BANKRPTCY_END_DT                      < @RUN_DATE))\r\n" +
            "            OR(CL.BANKRPTCY_F                             = 'Y'\r\n" +
            "            AND (CL.BANKRPTCY_START_DT                   IS NOT NULL)\r\n" +
            "            AND ( CL.BANKRPTCY_START_DT                   > @RUN_DATE)))\r\n" +
            "            AND NOT EXISTS\r\n" +
            "              (SELECT 1\r\n" +
            "              FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP\r\n" +
            "              WHERE ACCOUNT_NBR =S.ACCOUNT_NBR\r\n" +
            "              AND FL_NBR        =S.FL_NBR\r\n" +
            "              AND FL_EXP_CCYY   =S.FL_EXP_CCYY\r\n" +
            "              AND SUP_NBR_XREF  = S.SUP_NBR\r\n" +
            "              AND SUP_TYPE_IND  ='SHP'\r\n" +
            "              AND SUP_STAT_IND IN ('P','C','R')\r\n" +
            "              )\r\n" +
            "            AND S.PAY_OPTION='H'\r\n" +
            "            ORDER BY SL.ACCOUNT_NBR, SL.FL_NBR, SL.FL_EXP_CCYY, SL.SUP_NBR";

        /// <summary>
        /// Looks up the letters of one supplement by its full key: account, fleet, expiry year,
        /// expiry month and supplement number. It keeps only rows whose INVOICE_NBR equals the
        /// supplement's INVOICE_NBR_IND, whose supplement is not under appeal and whose account
        /// status is not 'S'. SearchDeliquencyRecords may append a LETTER_TYPE condition to the end
        /// of this text, so the text has to keep ending in a plain WHERE condition, with no ORDER
        /// BY or other clause after it.
        /// </summary>
        private static String SEARCH_FROM_SUPS_LETTER = "SELECT SL.ACCOUNT_NBR,\r\n" +
            "              SL.FL_EXP_CCYY,\r\n" +
            "              SL.FL_EXP_MM,\r\n" +
            "              SL.FL_NBR,\r\n" +
            "              SL.INVOICE_NBR,\r\n" +
            "              SL.LAST_UPD_TS,\r\n" +
            "              SL.LAST_UPD_USERID,\r\n" +
            "              SL.LETTER_DT,\r\n" +
            "              SL.LETTER_TYPE,\r\n" +
            "              SL.LETTER_VARIABLE1,\r\n" +
            "              SL.LETTER_VARIABLE2,\r\n" +
            "              SL.LETTER_VARIABLE3,\r\n" +
            "              SL.LETTER_VARIABLE4,\r\n" +
            "              SL.SUP_NBR,\r\n" +
            "              SL.TOTAL_AMT_DUE,\r\n" +
            "              SL.OFFICE_ID,SL.WORKSTATION_ID\r\n" +
            "            FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS SL, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT C , " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S \r\n" +
            "            WHERE (SL.ACCOUNT_NBR = @ACCOUNT_NBR_IN)\r\n" +
            "            AND (SL.FL_NBR        = @FL_NBR_IN)\r\n" +
            "            AND (SL.FL_EXP_CCYY   = @FL_EXP_CCYY_IN)\r\n" +
            "            AND (SL.FL_EXP_MM     = @FL_EXP_MM_IN)\r\n" +
            "            AND (SL.SUP_NBR       = @SUP_NBR_IN)\r\n" +
            "            AND (SL.ACCOUNT_NBR   = C.ACCOUNT_NBR)\r\n" +
            "            AND (SL.ACCOUNT_NBR   = S.ACCOUNT_NBR)\r\n" +
            "            AND (SL.FL_NBR        = S.FL_NBR)\r\n" +
            "            AND (SL.FL_EXP_CCYY   = S.FL_EXP_CCYY)\r\n" +
            "            AND (SL.FL_EXP_MM     = S.FL_EXP_MM)\r\n" +
            "            AND (SL.SUP_NBR       = S.SUP_NBR)\r\n" +
            "            AND (SL.INVOICE_NBR   = S.INVOICE_NBR_IND)\r\n" +
            "            AND S.APPEAL_F       <> 'Y'\r\n" +
            "            AND C.AC_STAT_IND    <>'S'";

        /// <summary>
        /// Existence probe used by SearchLetterDtoIfExist: it matches any row with the given
        /// supplement key and LETTER_TYPE. It has no join to the supplement or client tables, so
        /// appeal and account status play no part in the answer.
        /// </summary>
        public static String searchLetterDtoIfExist = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS S \r\n" +
        "\t                                                        WHERE S.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
        "\t                                                        AND S.FL_NBR = @FL_NBR_IN\r\n" +
        "\t                                                        AND S.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
        "\t                                                        AND S.FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
        "\t                                                        AND S.SUP_NBR = @SUP_NBR_IN\r\n" +
        "\t                                                        AND S.LETTER_TYPE = @LETTER_TYPE";

        /// <summary>
        /// Works like searchLetterDtoIfExist but also matches LETTER_VARIABLE2, which tells apart
        /// letters of one type for the same supplement. A row with the same type but a different
        /// LETTER_VARIABLE2 does not count as existing.
        /// </summary>
        public static String searchLetterDtoIfExistForInstallmentplan = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS S \r\n" +
            "\t                                                        WHERE S.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "\t                                                        AND S.FL_NBR = @FL_NBR_IN\r\n" +
            "\t                                                        AND S.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "\t                                                        AND S.FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "\t                                                        AND S.SUP_NBR = @SUP_NBR_IN\r\n" +
            "\t                                                        AND S.LETTER_TYPE = @LETTER_TYPE\r\n"+
            "                                                            AND S.LETTER_VARIABLE2 = @LETTER_VARIABLE2";

        private static String SEARCH_FOR_DELQ = "SELECT SL.ACCOUNT_NBR,               \r\n" +
            "       SL.FL_EXP_CCYY,                              \r\n" +
            "       SL.FL_EXP_MM,                                \r\n" +
            "       SL.FL_NBR,                                   \r\n" +
            "       SL.INVOICE_NBR,                              \r\n" +
            "       SL.LAST_UPD_TS,                              \r\n" +
            "       SL.LAST_UPD_USERID,                          \r\n" +
            "       SL.LETTER_DT,                                \r\n" +
            "       SL.LETTER_TYPE,                              \r\n" +
            "       SL.LETTER_VARIABLE1,                         \r\n" +
            "       SL.LETTER_VARIABLE2,                         \r\n" +
            "       SL.LETTER_VARIABLE3,                         \r\n" +
            "       SL.LETTER_VARIABLE4,                         \r\n" +
            "       SL.SUP_NBR,                                  \r\n" +
            "       SL.TOTAL_AMT_DUE,\r\n"+
            "       SL.OFFICE_ID,SL.WORKSTATION_ID                            \r\n" +
            "  FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS AS SL," + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT AS C ," + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP AS S                       \r\n" +
            "        WHERE  (SL.FL_EXP_CCYY= @RUNDATE_YEAR) AND   \r\n" +
            "  (SL.LETTER_TYPE = 'DELQ') AND                     \r\n" +
            "  (CAST(SL.LETTER_DT AS DATE)  < CAST(@RUN_DATE AS DATE)) \r\n" +
            "  AND (CAST(SL.LETTER_DT AS DATE)  > CAST(@LAST_RUN_DATE AS DATE))\r\n" +
            "  AND (SL.ACCOUNT_NBR= C.ACCOUNT_NBR)               \r\n" +
            "  AND (SL.ACCOUNT_NBR = S.ACCOUNT_NBR)              \r\n" +
            "  AND (SL.FL_NBR = S.FL_NBR)                        \r\n" +
            "  AND (SL.FL_EXP_CCYY = S.FL_EXP_CCYY)              \r\n" +
            "  AND (SL.FL_EXP_MM = S.FL_EXP_MM)                  \r\n" +
            "  AND (SL.SUP_NBR = S.SUP_NBR)                      \r\n" +
            "  AND S.APPEAL_F <> 'Y'                             \r\n" +
            "  AND C.AC_STAT_IND <>'S'";


        /// <summary>
        /// sql query to fetch supplement from dao.
        /// </summary>
        private static String SQL_FETCH_SUPPLEMENT_FOR_SUSPENSION="SELECT *                           \r\n" +
                                                     "FROM                                             \r\n"+ BasicDao.SCHEMA_TRANS +".MCS_IR_SUSP_LETTERS               \r\n" +
                                                    "            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  \r\n" +
                                                    "            AND FL_NBR = @FL_NBR_IN              \r\n" +
                                                    "            AND FL_EXP_CCYY = @FL_EXP_CCYY_IN    \r\n" +
                                                    "            AND FL_EXP_MM = @FL_EXP_MM_IN  \r\n" +
                                                    "            AND SUP_NBR = @SUP_NBR\r\n" +
                                                    "            AND LETTER_TYPE = @LETTER_TYPE      \r\n" +
                                                    "            ";

        /// <summary>
        /// Uses the same window and filters as SEARCH_FOR_DELQ for letters of type 'SUSP'.
        /// LETTER_DT must lie strictly after the last run date and strictly before the run date,
        /// both compared as dates only, and the fleet expiry year must equal the year of the run.
        /// </summary>
        private static String SEARCH_FOR_SUSP = "SELECT SL.ACCOUNT_NBR,               \r\n" +
            "       SL.FL_EXP_CCYY,                             \r\n" +
            "       SL.FL_EXP_MM,                               \r\n" +
            "       SL.FL_NBR,                                  \r\n" +
            "       SL.INVOICE_NBR,                             \r\n" +
            "       SL.LAST_UPD_TS,                             \r\n" +
            "       SL.LAST_UPD_USERID,                         \r\n" +
            "       SL.LETTER_DT,                               \r\n" +
            "       SL.LETTER_TYPE,                             \r\n" +
            "       SL.LETTER_VARIABLE1,                        \r\n" +
            "       SL.LETTER_VARIABLE2,                        \r\n" +
            "       SL.LETTER_VARIABLE3,                        \r\n" +
            "       SL.LETTER_VARIABLE4,                        \r\n" +
            "       SL.SUP_NBR,                                 \r\n" +
            "       SL.TOTAL_AMT_DUE  ,\r\n"+
            "       SL.OFFICE_ID,SL.WORKSTATION_ID                          \r\n" +
            "FROM                                               \r\n" +
            "" + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS  AS SL," + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT AS C , " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP AS S"
            +"\r\n             WHERE   (SL.FL_EXP_CCYY= @RUNDATE_YEAR) AND                                               \r\n" +
            "             SL.LETTER_TYPE = 'SUSP' AND                                                              \r\n" +
            "             (CAST(SL.LETTER_DT AS DATE)< CAST(@RUN_DATE AS DATE)) AND       \r\n" +
            "             (CAST(SL.LETTER_DT AS DATE)> CAST(@LAST_RUN_DATE AS DATE)) AND  \r\n" +
            "              SL.ACCOUNT_NBR =S.ACCOUNT_NBR  AND                                                      \r\n" +
            "              SL.FL_NBR=S.FL_NBR AND                                                                  \r\n" +
            "             SL.FL_EXP_CCYY=S.FL_EXP_CCYY AND                                                         \r\n" +
            "             SL.FL_EXP_CCYY= @RUNDATE_YEAR AND                                                         \r\n" +
            "             SL.SUP_NBR=S.SUP_NBR AND                                                                 \r\n" +
            "             SL.ACCOUNT_NBR =C.ACCOUNT_NBR AND                                                        \r\n" +
            "             S.APPEAL_F <> 'Y' AND                                                                    \r\n" +
            "             C.AC_STAT_IND <>'S'";

        /// <summary>
        /// Returns the DELQTEAR letters for one supplement key and invoice number that have no
        /// SUSPTEAR letter with the same supplement key and the same LETTER_VARIABLE2. Each
        /// DELQTEAR letter is checked on its own, so two DELQTEAR rows with different
        /// LETTER_VARIABLE2 values can give different answers.
        /// </summary>
        public static String FETCH_NON_SUSPENDED_SUSPENSION_LETTER_DTOS_FOR_TEAR = "select * from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS sl\r\n" +
            "where account_nbr= @Account_nbr\r\n" +
            "and fl_nbr= @Fl_nbr\r\n" +
            "and fl_exp_ccyy= @Fl_exp_ccyy\r\n" +
            "and fl_exp_mm= @Fl_exp_mm\r\n" +
            "and sup_nbr= @Sup_nbr\r\n" +
            "and INVOICE_NBR= @INVOICE_NBR\r\n"+
            "and not EXISTS (select 1 from " + BasicDao.SCHEMA_TRANS + ".mcs_ir_susp_letters where account_nbr= sl.account_nbr\r\n" +
            "and fl_nbr= sl.fl_nbr and fl_exp_ccyy= sl.fl_exp_ccyy and fl_exp_mm= sl.fl_exp_mm\r\n" +
            "and sup_nbr= sl.sup_nbr and letter_variable2= sl.letter_variable2 and letter_type='SUSPTEAR')\r\n" +
            "and letter_type='DELQTEAR'";

      

        /// <summary>
        /// AUD counterpart of FETCH_SUPP_FOR_SUSPENSION: it selects DELQAUD letters on supplements
        /// whose SUP_TYPE_IND is 'AUD' and whose status is 'I'. It keeps the same active fleet,
        /// account, client, appeal, bankruptcy and cash-only filters but has no vehicle
        /// registration test. Once those filters pass, a letter qualifies on the LETTER_VARIABLE3
        /// comparison alone.
        /// </summary>
        private static String SQL_GET_DATA_FOR_SUSP_AUD = "SELECT SL.ACCOUNT_NBR,\r\n" +
            "              SL.FL_EXP_CCYY,\r\n" +
            "              SL.FL_EXP_MM,\r\n" +
            "              SL.FL_NBR,\r\n" +
            "              SL.INVOICE_NBR,\r\n" +
            "              SL.LAST_UPD_TS,\r\n" +
            "              SL.LAST_UPD_USERID,\r\n" +
            "              SL.LETTER_DT,\r\n" +
            "              SL.LETTER_TYPE,\r\n" +
            "              SL.LETTER_VARIABLE1,\r\n" +
            "              SL.LETTER_VARIABLE2,\r\n" +
            "              SL.LETTER_VARIABLE3,\r\n" +
            "              SL.LETTER_VARIABLE4,\r\n" +
            "              SL.SUP_NBR,\r\n" +
            "              SL.TOTAL_AMT_DUE,\r\n" +
            "              SL.OFFICE_ID,SL.WORKSTATION_ID \r\n" +
            "            FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS SL, \r\n" +
            "              " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S , \r\n" +
            "              " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT C, \r\n" +
            "              " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT CL , \r\n" +
            "              " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL F\r\n" +
            "            WHERE SL.ACCOUNT_NBR =S.ACCOUNT_NBR\r\n" +
            "            AND CL.CAN           =C.CAN\r\n" +
            "            AND C.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
            "            AND SL.ACCOUNT_NBR   =F.ACCOUNT_NBR\r\n" +
            "            AND SL.FL_NBR        =F.FL_NBR\r\n" +
            "            AND SL.FL_EXP_CCYY   =F.FL_EXP_CCYY\r\n" +
            "            AND F.FL_STATUS_IND  ='A'\r\n" +
            "            AND CL.UID1          =\r\n" +
            "              (SELECT MAX(UID1)\r\n" +
            "              FROM " + BasicDao.SCHEMA_TRANS + ".MCS_CLIENT MCNT\r\n" +
            "              WHERE MCNT.CAN = C.CAN\r\n" +
            "              )\r\n" +
            "            AND (SL.ACCOUNT_NBR                             = C.ACCOUNT_NBR)\r\n" +
            "            AND SL.FL_NBR                                   =S.FL_NBR\r\n" +
            "            AND SL.FL_EXP_CCYY                              =S.FL_EXP_CCYY\r\n" +
            "            AND SL.SUP_NBR                                  =S.SUP_NBR\r\n" +
            "            AND S.SUP_TYPE_IND                         IN ('AUD')\r\n" +
            "            AND SL.INVOICE_NBR                              =S.INVOICE_NBR_IND\r\n" +
            "            AND (S.SUP_STAT_IND                             = 'I')\r\n" +
            "            AND SL.LETTER_VARIABLE3 < CONVERT(VARCHAR(12), @RUN_DATE, 101)\r\n" +
            "            AND LETTER_TYPE                                 = 'DELQAUD'\r\n" +
            "            AND S.APPEAL_F                                 <> 'Y'\r\n" +
            "            AND C.AC_STAT_IND                               ='A'\r\n" +
            "            AND CL.CLIENT_STATUS                            = 'A'\r\n" +
            "            AND ((CL.BANKRPTCY_F                           <> 'Y')\r\n" +
            "            OR (CL.BANKRPTCY_F                              = 'Y'\r\n" +
            "            AND (CL.BANKRPTCY_END_DT                       IS NOT NULL)\r\n" +
            "            AND (CL.BANKRPTCY_END_DT                        < @RUN_DATE))\r\n" +
            "            OR(CL.BANKRPTCY_F                               = 'Y'\r\n" +
            "            AND (CL.BANKRPTCY_START_DT                     IS NOT NULL)\r\n" +
            "            AND ( CL.BANKRPTCY_START_DT                     > @RUN_DATE)))\r\n" +
            "            AND (CL.CASH_ONLY_F                            <> 'Y')\r\n" +
            "            ORDER BY SL.ACCOUNT_NBR, SL.FL_NBR, SL.FL_EXP_CCYY, SL.SUP_NBR";

        /// <summary>
        /// Rewrites every non-key column of the letter rows that match account, fleet, expiry year,
        /// expiry month and supplement number. LETTER_TYPE and INVOICE_NBR are set here, not
        /// matched, so if a supplement has letters of several types, all of them receive the same
        /// values. setStatement supplies the 17 parameters named here: five for the WHERE clause
        /// and twelve for the SET list.
        /// </summary>
        private string UPDATE_SUSP_LETTER = " UPDATE "+BasicDao.SCHEMA_TRANS+" .MCS_IR_SUSP_LETTERS \r\n" +
                                "                      SET                              \r\n" +
                "             INVOICE_NBR= @INVOICE_NBR,              \r\n" +
                "             LETTER_TYPE= @LETTER_TYPE,              \r\n" +
                "             LETTER_DT= @LETTER_DT,                  \r\n" +
                "             TOTAL_AMT_DUE = @TOTAL_AMT_DUE  ,      \r\n" +
                "             LETTER_VARIABLE1 = @LETTER_VARIABLE1,  \r\n" +
                "             LETTER_VARIABLE2= @LETTER_VARIABLE2,    \r\n" +
                "             LETTER_VARIABLE3= @LETTER_VARIABLE3,    \r\n" +
                "             LETTER_VARIABLE4 = @LETTER_VARIABLE4,  \r\n" +
                "             LAST_UPD_TS = @LAST_UPD_TS,            \r\n" +
                "             LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
                "             OFFICE_ID= @OFFICE_ID,WORKSTATION_ID= @WORKSTATION_ID      \r\n" +
                      "                      WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND  \r\n" +
                      "                      FL_NBR = @FL_NBR AND                  \r\n" +
                      "                      FL_EXP_CCYY= @FL_EXP_CCYY AND          \r\n" +
                      "                      FL_EXP_MM= @FL_EXP_MM AND              \r\n" +
                      "                      SUP_NBR = @SUP_NBR";

        
        public static String FETCH_LETTER_RECORD_AFTER_WARRNING = "select SUSP.* from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS SUSP, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S\r\n" +
            "                                                                    where SUSP.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
            "                                                                    AND SUSP.FL_NBR = S.FL_NBR\r\n" +
            "                                                                    AND SUSP.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n" +
            "                                                                    AND SUSP.FL_EXP_MM = S.FL_EXP_MM\r\n" +
            "                                                                    AND SUSP.SUP_NBR = S.SUP_NBR\r\n" +
            "                                                                    AND S.SUP_STAT_IND = 'I'\r\n" +
            "                                                                    AND PAY_OPTION != 'Y'\r\n" +
            "                                                                    AND LETTER_TYPE IN ('{0}') \r\n" +
            "                                                                    AND SUSP.LAST_UPD_TS  = (SELECT MAX(L.LAST_UPD_TS) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS L \r\n" +
            "                                                                                                    WHERE L.ACCOUNT_NBR = S.ACCOUNT_NBR \r\n" +
            "                                                                                                        AND L.FL_NBR = S.FL_NBR\r\n" +
            "\t\t\t\t\t                                                                                    AND L.FL_EXP_CCYY = S.FL_EXP_CCYY \r\n" +
                        "\t\t\t\t\t                                                                                    AND L.FL_EXP_MM = S.FL_EXP_MM \r\n" +
                        "                                                                                                        AND L.SUP_NBR = S.SUP_NBR)\r\n" +
                        "                                                                    AND CAST(LETTER_VARIABLE4 AS DATETIME) < @RUN_DATE";

        public static String FETCH_LETTER_RECORD_AFTER_WARRNING_INSTALMENTPLAN = "select SUSP.* from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS SUSP, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S\r\n" +
            "                                                                    where SUSP.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n" +
            "                                                                    AND SUSP.FL_NBR = S.FL_NBR\r\n" +
            "                                                                    AND SUSP.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n" +
            "                                                                    AND SUSP.FL_EXP_MM = S.FL_EXP_MM\r\n" +
            "                                                                    AND SUSP.SUP_NBR = S.SUP_NBR\r\n" +
            "                                                                    AND S.SUP_STAT_IND in ('I','P','C')\r\n" +
            "                                                                    AND PAY_OPTION != 'Y'\r\n" +
            "                                                                    AND LETTER_TYPE IN \r\n"+
            "('INSTP1Q1', 'INSTP1Q2', 'INSTP1Q3', 'INSTP1Q4') AND SUSP.LAST_UPD_TS  = (SELECT MAX(L.LAST_UPD_TS) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS L \r\n" +
            "                                                                                                    WHERE L.ACCOUNT_NBR = S.ACCOUNT_NBR \r\n" +
            "                                                                                                        AND L.FL_NBR = S.FL_NBR\r\n" +
            "\t\t\t\t\t                                                                                    AND L.FL_EXP_CCYY = S.FL_EXP_CCYY \r\n" +
                        "\t\t\t\t\t                                                                                    AND L.FL_EXP_MM = S.FL_EXP_MM \r\n" +
                        "                                                                                                        AND L.SUP_NBR = S.SUP_NBR)\r\n" +
                        "                                                                    AND CAST(LETTER_VARIABLE4 AS DATETIME) < @RUN_DATE";
            public static String FETCH_LETTER_RECORD_AFTER_WARNING_2290 = "SELECT DISTINCT SUSP.*\r\n"
            + "                                                                        FROM "+ BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS SUSP\r\n"
            + "                                                                        INNER JOIN "+ BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S ON SUSP.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n"
            + "                                                                                AND SUSP.FL_NBR = S.FL_NBR\r\n"
            + "                                                                                AND SUSP.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n"
            + "                                                                                AND SUSP.FL_EXP_MM = S.FL_EXP_MM\r\n"
            + "                                                                                AND SUSP.SUP_NBR = S.SUP_NBR\r\n"
            + "                                                                                AND S.SUP_STAT_IND NOT IN ('I','P', 'C', 'R')\r\n"
            + "                                                                        INNER JOIN "+ BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R ON R.ACCOUNT_NBR = SUSP.ACCOUNT_NBR\r\n"
            + "                                                                                AND R.FL_NBR = SUSP.FL_NBR\r\n"
            + "                                                                                AND R.FL_EXP_CCYY = SUSP.FL_EXP_CCYY\r\n"
            + "                                                                                AND R.FL_EXP_MM = SUSP.FL_EXP_MM\r\n"
            + "                                                                                AND R.SUP_NBR = SUSP.SUP_NBR\r\n"
            + "                                                                                AND R.GROSS_WGT_LBS > @GROSS_WGT_LBS\r\n"
            + "                                                                                AND DATEADD(day, @NOOFDAYSAFTERINVOICE, R.PURCH_DT)  < @RUN_DATE  \r\n"
            + "                                                                        INNER JOIN "+ BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP DI ON DI.ACCOUNT_NBR = SUSP.ACCOUNT_NBR\r\n"
            + "                                                                                AND DI.FL_NBR = SUSP.FL_NBR\r\n"
            + "                                                                                AND DI.FL_EXP_CCYY = SUSP.FL_EXP_CCYY\r\n"
            + "                                                                                AND DI.FL_EXP_MM = SUSP.FL_EXP_MM\r\n"
            + "                                                                                AND DI.SUP_NBR = SUSP.SUP_NBR\r\n"
            + "                                                                                AND DI.VEH_ID = R.VEH_ID\r\n"
            + "                                                                                AND DI.DOC_TYPE = 'HVUT'\r\n"
            + "                                                                        INNER JOIN "+ BasicDao.SCHEMA_TRANS + ". MCS_DOCUMENT D ON D.DOC_NBR = DI.DOC_NBR\r\n"
            + "                                                                                AND D.DOC_STAT_IND IN ('N','O')\r\n"
            + "                                                                        WHERE SUSP.LETTER_TYPE = @LETTER_TYPE\r\n"
            + "                                                                          AND SUSP.LAST_UPD_TS =\r\n"
            + "                                                                            (SELECT MAX(L.LAST_UPD_TS)\r\n"
            + "                                                                             FROM "+ BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS L\r\n"
            + "                                                                             WHERE L.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n"
            + "                                                                               AND L.FL_NBR = S.FL_NBR\r\n"
            + "                                                                               AND L.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n"
            + "                                                                               AND L.FL_EXP_MM = S.FL_EXP_MM\r\n"
            + "                                                                               AND L.SUP_NBR = S.SUP_NBR)\r\n"
            + "                                                                          AND CAST(LETTER_VARIABLE4 AS DATETIME) < @RUN_DATE";


        public static string FETCH_SUSPENSION_LETTER_DTOS_AFTER_WARNING = "\r\n" +
            "select susp.* from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS susp, MCS_IR_SUP sup\r\n" +
            "where susp.ACCOUNT_NBR = sup.ACCOUNT_NBR\r\n" +
            "And susp.FL_NBR = sup.FL_NBR\r\n" +
            "and susp.FL_EXP_CCYY = sup.FL_EXP_CCYY\r\n" +
            "and susp.SUP_NBR = sup.SUP_NBR\r\n" +
            "and sup.SUP_STAT_IND != 'I'\r\n" +
            "AND cast( susp.LETTER_VARIABLE2 as date) >= cast( @LETTER_VARIABLE2 as date)\r\n" +
            "AND cast( susp.LETTER_VARIABLE2 as date) < cast( @LETTER_VARIABLE3 as date)";

        /// <summary>
        /// Returns letters whose LETTER_VARIABLE2 date is on or before the given date and whose
        /// supplement status is not 'I'. The account must currently have AC_STAT_IND 'A', and its
        /// newest history row (the highest UID1 for the CAN) must record a different AC_STAT_IND.
        /// Accounts whose latest history already shows 'A' drop out.
        /// </summary>
        public static string FETCH_SUSPENSION_LETTER_DTOS_AFTER_WARNING_ACC_ACTIVE = "\r\n" +
            "select susp.* from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS susp\r\n" +
            "INNER JOIN " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP sup on sup.ACCOUNT_NBR = susp.ACCOUNT_NBR and sup.FL_NBR  = susp.FL_NBR and sup.FL_EXP_CCYY = susp.FL_EXP_CCYY \r\n" +
            "\t\t\t\t\t\t\t and sup.SUP_NBR = susp.SUP_NBR and sup.SUP_STAT_IND != 'I'\r\n" +
            "INNER JOIN " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT cl on cl.ACCOUNT_NBR = susp.ACCOUNT_NBR and cl.AC_STAT_IND='A'\r\n" +
            "INNER JOIN " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CLIENT_HIST cHist on cHist.CAN = cl.CAN and cHist.UID1 = (Select MAX(UID1) from MCS_IR_CLIENT_HIST where CAN = cHist.CAN)\r\n" +
            "\t\t\t\t\t\t\t\t\t   and cHist.AC_STAT_IND <> cl.AC_STAT_IND \r\n" +
            "where cast( susp.LETTER_VARIABLE2 as date) <= cast( @LETTER_VARIABLE2 as date)";

        /// <summary>
        /// Mirror of FETCH_SUSPENSION_LETTER_DTOS_AFTER_WARNING for supplements whose status is
        /// exactly 'I', with the same half-open range on LETTER_VARIABLE2. Between them, the two
        /// queries cover status 'I' and every other non-null status.
        /// </summary>
        public static string FETCH_SUSPENSION_LETTER_DTOS_AFTER_WARNING_Suspend_ACTIVE = "\r\n" +
            "select susp.* from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS susp, MCS_IR_SUP sup\r\n" +
            "where susp.ACCOUNT_NBR = sup.ACCOUNT_NBR\r\n" +
            "And susp.FL_NBR = sup.FL_NBR\r\n" +
            "and susp.FL_EXP_CCYY = sup.FL_EXP_CCYY\r\n" +
            "and susp.SUP_NBR = sup.SUP_NBR\r\n" +
            "and sup.SUP_STAT_IND = 'I'\r\n" +
            "AND cast( susp.LETTER_VARIABLE2 as date) >= cast( @LETTER_VARIABLE2 as date)\r\n" +
            "AND cast( susp.LETTER_VARIABLE2 as date) < cast( @LETTER_VARIABLE3 as date)";

        /// <summary>
        /// Returns every letter row of one account, with no filter on fleet, supplement, letter
        /// type or status.
        /// </summary>
        public static string FETCH_SUSPENSION_LETTER_DTOS_FOR_OTHER_SUPPLEMENT = "SELECT * FROM  " +BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS  WHERE ACCOUNT_NBR= @ACCOUNT_NBR";


        /// <summary>
        /// Receives the IDao that every method below uses for connections, commands, parameters,
        /// paging and typed column reads.
        /// </summary>
        public SuspensionLetterDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            // These three fields are not declared in this class, so they come from BasicDao. The
            // constructor does not check daoImpl: a null value surfaces only on the first call, as
            // a wrapped exception from inside that method's try block.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(SuspensionLetterDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Adds one letter row built from every field of the DTO. No check for an existing row is
        /// made here; callers that need at most one letter of a type per supplement can probe first
        /// with SearchLetterDtoIfExist or its installment variant.
        /// </summary>
        public void InsertIntoSuspensionLetter(SuspensionLetterDto suspensionLetterDto)
        {
            logger.debug("Entering SuspensionLetterDaoSql.InsertIntoSuspensionLetter()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, INSERT_SUSP_LETTER);
                // The 17 here must equal both the number of populate calls below and the number of
                // placeholders in INSERT_SUSP_LETTER. The i++ in each index walks the array from 0
                // to 16, so a missing call leaves a slot unfilled and an extra call indexes past
                // the end of the array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 17);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", suspensionLetterDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", suspensionLetterDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", suspensionLetterDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", suspensionLetterDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_NBR", suspensionLetterDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", suspensionLetterDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", suspensionLetterDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_DT", suspensionLetterDto.LetterDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_TYPE", suspensionLetterDto.LetterType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE1", suspensionLetterDto.LetterVariable1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE2", suspensionLetterDto.LetterVariable2);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE3", suspensionLetterDto.LetterVariable3);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE4", suspensionLetterDto.LetterVariable4);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", suspensionLetterDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suspensionLetterDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TOTAL_AMT_DUE", suspensionLetterDto.TotalAmtDue);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", suspensionLetterDto.WorkStationId);

                _daoImpl.AddRange(cmd, parameters);
                // The row count returned by ExecuteNonQuery is ignored; success means only that no
                // exception was thrown.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Failures from opening the connection, building the command, binding or executing
                // all end here. The log entry carries the DTO's values serialized by
                // SerializationUtil, and the new Exception keeps the original as its
                // InnerException.
                logger.fatal("Exception in  SuspensionLetterDaoSql.InsertIntoSuspensionLetter()-Data[" + SerializationUtil.InvokeMethods(suspensionLetterDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ SuspensionLetterDaoSql.InsertIntoSuspensionLetter() @ " + e.Message, e);
            }
            finally
            {
                // The connection is closed before the command is disposed. Both are checked for
                // null because a failure in getDatabaseConnection or CreateIDbCommand leaves them
                // unset.
                if (con != null)
                    con.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting SuspensionLetterDaoSql.InsertIntoSuspensionLetter()");
        }

        /// <summary>
        /// Binds the 17 parameters of UPDATE_SUSP_LETTER and attaches them to cmd; the caller still
        /// has to execute the command. The first five populate calls fill the WHERE key and the
        /// rest fill the SET list. The count passed to CreateIDbDataParameter must match the number
        /// of calls, and each name must match a placeholder in the update text.
        /// </summary>
        private void setStatement(IDbCommand cmd, SuspensionLetterDto suspensionLetterDto)
        {
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 17);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "ACCOUNT_NBR", suspensionLetterDto.AccountNbr);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_NBR", suspensionLetterDto.FlNbr);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_CCYY", suspensionLetterDto.FlExpCcyy);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_MM", suspensionLetterDto.FlExpMm);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "SUP_NBR", suspensionLetterDto.SupNbr);
            i++;

            _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_TYPE", suspensionLetterDto.LetterType);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_DT", suspensionLetterDto.LetterDt);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "INVOICE_NBR", suspensionLetterDto.InvoiceNbr);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "TOTAL_AMT_DUE", suspensionLetterDto.TotalAmtDue);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_VARIABLE1", suspensionLetterDto.LetterVariable1);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_VARIABLE2", suspensionLetterDto.LetterVariable2);
            i++;

            _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_VARIABLE3", suspensionLetterDto.LetterVariable3);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_VARIABLE4", suspensionLetterDto.LetterVariable4);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "LAST_UPD_TS", suspensionLetterDto.LastUpdTs);

            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "LAST_UPD_USERID", suspensionLetterDto.LastUpdUserid);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "OFFICE_ID", suspensionLetterDto.OfficeId);
            i++;
            _daoImpl.PopulateIDbDataParameter(parameters[i], "WORKSTATION_ID", suspensionLetterDto.WorkStationId);
            i++;
            // Only after AddRange does cmd carry the values, so UpdateIntoSuspensionLetter must
            // call this method before ExecuteNonQuery.
            _daoImpl.AddRange(cmd, parameters);
        }

        /// <summary>
        /// Returns the first letter of one supplement that passes SEARCH_FROM_SUPS_LETTER,
        /// optionally narrowed to one letter type, or null when nothing matches. The query has no
        /// ORDER BY, so when several rows match, the database decides which one comes first.
        /// </summary>
        public SuspensionLetterDto SearchDeliquencyRecords(int accountNbr,short flNbr,short flExpYear,short flExpMnth,short suppNbr, String letterType)
        {
            logger.debug("Entering SuspensionLetterDaoSql.SearchDeliquencyRecords()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            SuspensionLetterDto suspensionLetterDto = null;
            // inputParams holds the arguments only so the fatal log entry can show them; it is
            // never bound to the command.
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            inputParams.Add("accountNbr",accountNbr);
            inputParams.Add("flNbr",flNbr);
            inputParams.Add("flExpYear",flExpYear);
            inputParams.Add("flExpMnth",flExpMnth);
            inputParams.Add("suppNbr",suppNbr);
            inputParams.Add("letterType",letterType);
            try
            {
                var query = SEARCH_FROM_SUPS_LETTER;
                bool hasLetterType = false;
                // An empty or all-blank letterType skips the type filter. A null letterType makes
                // Trim throw inside the try, so it reaches the catch and is rethrown wrapped.
                if (letterType.Trim() != null && letterType.Trim() != "")
                {
                    // The condition is appended directly after the last condition of the shared
                    // text, which itself stays unchanged because strings are immutable. The value
                    // later bound to LETTER_TYPE_IN is the trimmed type.
                    query = query + "AND LETTER_TYPE = @LETTER_TYPE_IN";
                    hasLetterType = true;
                }

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);
                // Five key parameters are always bound, plus one when the type filter was
                // appended. For a letterType of "DELQ" the array holds six, and the last slot,
                // reached by the extra i++ inside the if, receives LETTER_TYPE_IN.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, hasLetterType ? 6 : 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "ACCOUNT_NBR_IN", accountNbr);
                i++;

                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_NBR_IN", flNbr);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_CCYY_IN", flExpYear);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_MM_IN", flExpMnth);
                i++;

                _daoImpl.PopulateIDbDataParameter(parameters[i], "SUP_NBR_IN", suppNbr);
                if (hasLetterType)
                {
                    i++;
                    _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_TYPE_IN", letterType.Trim());
                }

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                // Only the first row is read; the finally block then closes the reader without
                // reading any further rows.
                if (rs.Read())
                {
                    suspensionLetterDto = new SuspensionLetterDto();
                    suspensionLetterDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SuspensionLetterDaoSql.SearchDeliquencyRecords()-Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ SuspensionLetterDaoSql.SearchDeliquencyRecords() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting SuspensionLetterDaoSql.SearchDeliquencyRecords()");
            return suspensionLetterDto;
        }

        /// <summary>
        /// Answers whether any row exists with the supplement key and letter type, using
        /// searchLetterDtoIfExist. No DTO is built; the answer turns true as soon as the reader
        /// returns one row.
        /// </summary>
        public bool SearchLetterDtoIfExist(int accountNbr, short flNbr, short flExpYear, short flExpMnth, short suppNbr, String letterType,int invoiceNbr)
        {
            bool recordExist = false;
            logger.debug("Entering SuspensionLetterDaoSql.SearchLetterDtoIfExist()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("flNbr", flNbr);
            inputParams.Add("flExpYear", flExpYear);
            inputParams.Add("flExpMnth", flExpMnth);
            inputParams.Add("suppNbr", suppNbr);
            inputParams.Add("letterType", letterType);
            try
            {
                
                var query = searchLetterDtoIfExist;

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);
                // Six parameters: the five key fields and LETTER_TYPE, which is bound untrimmed,
                // as given.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "ACCOUNT_NBR_IN", accountNbr);
                i++;

                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_NBR_IN", flNbr);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_CCYY_IN", flExpYear);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_MM_IN", flExpMnth);
                i++;


                _daoImpl.PopulateIDbDataParameter(parameters[i], "SUP_NBR_IN", suppNbr);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_TYPE", letterType);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    recordExist = true;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SuspensionLetterDaoSql.SearchLetterDtoIfExist()-Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ SuspensionLetterDaoSql.SearchLetterDtoIfExist() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting SuspensionLetterDaoSql.SearchLetterDtoIfExist()");
            return recordExist;
        }

        /// <summary>
        /// Works like SearchLetterDtoIfExist but also matches LETTER_VARIABLE2, so seven parameters
        /// are bound. It returns false unless some row matches all seven values.
        /// </summary>
        public bool SearchLetterDtoIfExistForInstallmentplan(int accountNbr, short flNbr, short flExpYear, short flExpMnth, short suppNbr, String letterType, string letterVariable2)
        {
            bool recordExist = false;
            logger.debug("Entering SuspensionLetterDaoSql.SearchLetterDtoIfExistForInstallmentplan()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            inputParams.Add("accountNbr", accountNbr);
            inputParams.Add("flNbr", flNbr);
            inputParams.Add("flExpYear", flExpYear);
            inputParams.Add("flExpMnth", flExpMnth);
            inputParams.Add("suppNbr", suppNbr);
            inputParams.Add("letterType", letterType);
            inputParams.Add("letterVariable2", letterVariable2);
            try
            {

                var query = searchLetterDtoIfExistForInstallmentplan;

                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 7);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "ACCOUNT_NBR_IN", accountNbr);
                i++;

                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_NBR_IN", flNbr);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_CCYY_IN", flExpYear);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "FL_EXP_MM_IN", flExpMnth);
                i++;


                _daoImpl.PopulateIDbDataParameter(parameters[i], "SUP_NBR_IN", suppNbr);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_TYPE", letterType);
                i++;
                _daoImpl.PopulateIDbDataParameter(parameters[i], "LETTER_VARIABLE2", letterVariable2);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    recordExist = true;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SuspensionLetterDaoSql.SearchLetterDtoIfExistForInstallmentplan()-Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ SuspensionLetterDaoSql.SearchLetterDtoIfExistForInstallmentplan() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting SuspensionLetterDaoSql.SearchLetterDtoIfExistForInstallmentplan()");
            return recordExist;
        }


        /// <summary>
        /// Collects every DELQ letter issued between lastRunDate and runDate, both ends exclusive
        /// and compared as dates, for fleets whose expiry year is runDate's year. Each row is
        /// mapped through rsToDto. When nothing matches, an empty array comes back.
        /// </summary>
        public SuspensionLetterDto[] SearchDeliquencyRecordsForRMode(DateTime runDate, DateTime lastRunDate)
        {
            logger.debug("Entering SuspensionLetterDaoSql.SearchDeliquencyRecordsForRMode()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            SuspensionLetterDto suspensionLetterDto = null;
            List<SuspensionLetterDto> list = new List<SuspensionLetterDto>();
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SEARCH_FOR_DELQ);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RUN_DATE", runDate);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_RUN_DATE", lastRunDate);
                // runDate.Year is bound as an int and compared with FL_EXP_CCYY. This third slot
                // is filled without i++ because no parameter follows it.
                _daoImpl.PopulateIDbDataParameter(parameters[i], "RUNDATE_YEAR", runDate.Year);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDto = new SuspensionLetterDto();
                    suspensionLetterDto = rsToDto(rs);
                    list.Add(suspensionLetterDto);
                }
            }
            catch (Exception e)
            {
                // suspensionLetterDto holds the last row mapped before the failure, or null if
                // none was mapped, so the logged data shows that row or nothing.
                logger.fatal("Exception in  SuspensionLetterDaoSql.SearchDeliquencyRecordsForRMode()-Data[" + SerializationUtil.InvokeMethods(suspensionLetterDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ SuspensionLetterDaoSql.SearchDeliquencyRecordsForRMode() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting SuspensionLetterDaoSql.SearchDeliquencyRecordsForRMode()");
            // ToArray copies the list, so an empty result becomes a zero-length array.
            return list.ToArray();
        }

        /// <summary>
        /// Runs the reprint search and returns one page as a DataSet. Each letter row is joined to
        /// its fleet to add REGISTRANT_NAME. Account, fleet number, expiry year, expiry month and
        /// invoice filter only when above 0, supplement only when above -1, and lettertype, which
        /// is matched against LETTER_VARIABLE1, only when it is not blank.
        /// </summary>
        public DataSet getReprintSuspensiondata(int accountno, short fleetno, short fleetyear, short fleetmm,
short suppno, String lettertype, int invoiceNum, int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            IDbDataAdapter da = null;
            DataSet ds = new DataSet();
            IDbConnection con = null;
            IDbCommand cmd = null;
            logger.debug("Entering in SuspensionLetterDaoSql.getReprintSuspensiondata()");
            // Any SortDirection other than ASC sorts descending; the resulting text goes to
            // givePaged together with sortExpression.
            String sort = (sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC");
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            try
            {
                // The base text already has a WHERE clause holding the four join conditions, and
                // each optional filter is added to it through ConcateSqlQueryUtil.concateSqlQuery.
                String query = " select A.*, f.REGISTRANT_NAME from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS A, "
                    + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL f \r\n" 
                    + "                                               where A.ACCOUNT_NBR = f.ACCOUNT_NBR\r\n" 
                                                   + "                                               and A.FL_NBR = f.FL_NBR\r\n" 
                                                   + "                                               and A.FL_EXP_CCYY = f.FL_EXP_CCYY\r\n" 
                                                   + "                                               and A.FL_EXP_MM = f.FL_EXP_MM  ";
                String countQuery = query;
                // i counts the filters added and later becomes the length of the parameter array.
                int i = 0;
                da = _daoImpl.CreateIDbDataAdapter();
                // This chain and the binding chain below must test the same conditions in the same
                // order, because parameters[j++] is filled in the order the filters were added.
                // Take accountno 100, suppno 0 and every other filter 0 or blank: the account and
                // supplement filters are added and i ends at 2.
                if (accountno > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    i++;
                }
                if (fleetno > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.FL_NBR = @FL_NBR ");
                    i++;
                }
                if (fleetyear > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    i++;
                }
                if (fleetmm > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.FL_EXP_MM = @FL_EXP_MM ");
                    i++;
                }
                // Supplement number 0 is a real filter value here, unlike the other numeric
                // filters. Callers pass -1 or lower to search all supplements.
                if (suppno > -1)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.SUP_NBR = @SUP_NBR ");
                    i++;
                }
                if (invoiceNum > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.INVOICE_NBR = @INVOICE_NBR ");
                    i++;
                }
                // The filter targets LETTER_VARIABLE1, not LETTER_TYPE. A null lettertype throws
                // at Trim and is rethrown wrapped by the catch.
                if (lettertype.Trim() != "")
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.LETTER_VARIABLE1 = @LETTER_VARIABLE1 ");
                    i++;
                }

                String cquery = countQuery;
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, cquery);
                // With no filters i is 0, an empty array is passed on, and only the join
                // conditions restrict the rows.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, i);
                int j = 0;

                // Binding follows the order of the chain above. With the example of account 100
                // and supplement 0, slot 0 gets ACCOUNT_NBR and slot 1 gets SUP_NBR.
                if (accountno > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "ACCOUNT_NBR", accountno);
                }
                if (fleetno > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_NBR", fleetno);
                }
                if (fleetyear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_EXP_CCYY", fleetyear);
                }
                if (fleetmm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_EXP_MM", fleetmm);
                }
                if (suppno > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "SUP_NBR", suppno);
                }
                if (invoiceNum > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "INVOICE_NBR", invoiceNum);
                }
                if (lettertype.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "LETTER_VARIABLE1", lettertype);
                }
                // totalCount is a ref argument. A value of -1 asks givePagedCount for a fresh
                // count, which is written back to the caller; any other value is kept, so later
                // page requests can pass the known total and skip the count.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(con, parameters, cquery);
                }
                IDbDataParameter[] parametersForSql = parameters;
                // givePaged receives the connection, the same parameter array used for the count,
                // the filtered text, the page position and size, the sort, and the total. It
                // returns the command that becomes the adapter's SelectCommand, and Fill then runs
                // that command to load ds.
                da.SelectCommand = _daoImpl.givePaged(con, parametersForSql, cquery, currentindex, count, sortExpression, sort, totalCount);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  SuspensionLetterDaoSql.getReprintSuspensiondata() -Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + ex);
                throw new Exception("Exception @ SuspensionLetterDaoSql.getReprintSuspensiondata() @ " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("exiting SuspensionLetterDaoSql.getReprintSuspensiondata()");
            return ds;
        }



        /// <summary>
        /// Returns the first letter of the given type for the supplement key, or null when none
        /// exists. Unlike SearchDeliquencyRecords, no supplement, client, appeal or invoice filter
        /// applies.
        /// </summary>
        public SuspensionLetterDto getSupplementforsuspension(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supp_no, String letterType)
        {
            logger.debug("entering SupplementDaoSql.getSupplementforsuspension()");
            SuspensionLetterDto suspensionLetterDto = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            inputParams.Add("account_nbr", account_nbr);

            inputParams.Add("fleet_no", fleet_no);
            inputParams.Add("fleet_exp_ccyy", fleet_exp_ccyy);
            inputParams.Add("fleet_exp_mm", fleet_exp_mm);
            inputParams.Add("supp_no", supp_no);
            inputParams.Add("letterType", letterType);
            try
            {
                // create & initialize all objects
                con = _daoImpl.getDatabaseConnection();
                // SQL_FETCH_SUPPLEMENT_FOR_SUSPENSION names its supplement placeholder SUP_NBR,
                // not SUP_NBR_IN as the other key lookups do, so the name bound in slot 4 below
                // must stay SUP_NBR.
                cmd = _daoImpl.CreateIDbCommand(con, SQL_FETCH_SUPPLEMENT_FOR_SUSPENSION);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                // Slots are addressed by fixed index 0 to 5 rather than by a counter, so the six
                // calls below must fill exactly the six slots created above.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", account_nbr);

                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleet_no);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleet_exp_mm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", supp_no);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "LETTER_TYPE", letterType);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    suspensionLetterDto = rsToDto(rs);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SupplementDaoSql.getSupplementforsuspension() -Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + e);
                throw new Exception("Exception @ SupplementDaoSql.getSupplementforsuspension() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
            }
            logger.debug("exiting SupplementDaoSql.getSupplementforsuspension()");
            return suspensionLetterDto;
        }

        /// <summary>
        /// Returns the DeliquencyTear letters selected by FETCH_SUPP_FOR_SUSPENSION, in account,
        /// fleet, expiry year and supplement order. Its bankruptcy clause admits a client when the
        /// flag is not 'Y', when a bankruptcy end date lies before the run date, or when a
        /// bankruptcy start date lies after it. A NULL flag satisfies none of the three branches,
        /// so such clients drop out; NULL APPEAL_F or CASH_ONLY_F values drop out the same way
        /// under their &lt;&gt; 'Y' tests.
        /// </summary>
        public SuspensionLetterDto[] SearchSuspensionRecordsForTEAR(int dayDiff, DateTime runDate, DateTime lastRunDate)
        {
            logger.debug("Entering SuspensionLetterDaoSql.SearchSuspensionRecordsForTEAR()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            SuspensionLetterDto suspensionLetterDto = null;
            List<SuspensionLetterDto> list = new List<SuspensionLetterDto>();
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            inputParams.Add("dayDiff", dayDiff);
            inputParams.Add("runDate", runDate);
            inputParams.Add("lastRunDate", lastRunDate);
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_SUPP_FOR_SUSPENSION);
                // One parameter serves every @RUN_DATE in the query, including those in the
                // bankruptcy clause and the registration subquery.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "RUN_DATE", runDate);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                // Every row is read and mapped, and the ORDER BY of the query decides the order of
                // the returned array.
                while (rs.Read())
                {
                    suspensionLetterDto = new SuspensionLetterDto();
                    suspensionLetterDto = rsToDto(rs);
                    list.Add(suspensionLetterDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton SuspensionLetterDaoSql.SearchSuspensionRecordsForTEAR() -Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + e);
                throw new Exception("SQLException @ SuspensionLetterDaoSql.SearchSuspensionRecordsForTEAR() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
            }
            logger.debug("exiting SuspensionLetterDaoSql.SearchSuspensionRecordsForTEAR()");
            return list.ToArray();
        }

        /// <summary>
        /// Returns the DeliquencyFinalPayment letters for pay-option 'H' supplements that
        /// FETCH_SHP_SUPP_FOR_SUSPENSION selects, in the same key order. runDate is the only value
        /// bound, and an empty result gives a zero-length array.
        /// </summary>
        public SuspensionLetterDto[] SearchSuspensionRecordsForSHPSup(int dayDifference, DateTime runDate, DateTime lastRunDate)
        {
            logger.debug("Entering SuspensionLetterDaoSql.SearchSuspensionRecordsForSHPSup()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            SuspensionLetterDto suspensionLetterDto = null;
            List<SuspensionLetterDto> list = new List<SuspensionLetterDto>();
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            inputParams.Add("runDate", runDate);
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_SHP_SUPP_FOR_SUSPENSION);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "RUN_DATE", runDate);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDto = new SuspensionLetterDto();
                    suspensionLetterDto = rsToDto(rs);
                    list.Add(suspensionLetterDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton SuspensionLetterDaoSql.SearchSuspensionRecordsForSHPSup() -Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + e);
                throw new Exception("SQLException @ SuspensionLetterDaoSql.SearchSuspensionRecordsForSHPSup() @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
            }
            logger.debug("exiting SuspensionLetterDaoSql.SearchSuspensionRecordsForSHPSup()");
            return list.ToArray();
        }

        /// <summary>
        /// Overwrites the stored letter rows for the DTO's supplement key with the DTO's other
        /// fields. The affected-row count is not read, so a key with no matching row completes
        /// without any error.
        /// </summary>
        public void UpdateIntoSuspensionLetter(SuspensionLetterDto suspensionLetterDto)
        {
            logger.debug("Entering SuspensionLetterDaoSql.UpdateIntoSuspensionLetter()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, UPDATE_SUSP_LETTER);
                // setStatement both creates the parameters and attaches them, so the command is
                // ready to execute when it returns.
                setStatement(cmd, suspensionLetterDto);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception @ SuspensionLetterDaoSql.UpdateIntoSuspensionLetter() @ " + e.Message, e);
                // Here the log line carries only the message, and the DTO's serialized values go
                // into the rethrown exception's text instead.
                throw new Exception("Exception in  SuspensionLetterDaoSql.UpdateIntoSuspensionLetter()-Data[" + SerializationUtil.InvokeMethods(suspensionLetterDto) + "] Exception @ " + e.Message, e);
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting SuspensionLetterDaoSql.UpdateIntoSuspensionLetter()");
        }


        /// <summary>
        /// Collects SUSP letters dated strictly between lastRunDate and runDate for fleets whose
        /// expiry year is runDate's year, through SEARCH_FOR_SUSP. In its finally block the reader
        /// and command are released before the connection is closed.
        /// </summary>
        public SuspensionLetterDto[] SearchSuspensionRecordsForRMode(DateTime runDate, DateTime lastRunDate)
        {
            logger.debug("Entering SuspensionLetterDaoSql.SearchSuspensionRecordsForRMode()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            SuspensionLetterDto suspensionLetterDto = null;
            List<SuspensionLetterDto> list = new List<SuspensionLetterDto>();
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SEARCH_FOR_SUSP);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RUN_DATE", runDate);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_RUN_DATE", lastRunDate);
                // RUNDATE_YEAR is the int year of runDate. SEARCH_FOR_SUSP refers to it twice, and
                // one parameter serves both references.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RUNDATE_YEAR", runDate.Year);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDto = new SuspensionLetterDto();
                    suspensionLetterDto = rsToDto(rs);
                    list.Add(suspensionLetterDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  SuspensionLetterDaoSql.SearchSuspensionRecordsForRMode()-Data[" + SerializationUtil.InvokeMethods(suspensionLetterDto) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ SuspensionLetterDaoSql.SearchSuspensionRecordsForRMode() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting SuspensionLetterDaoSql.SearchSuspensionRecordsForRMode()");
            return list.ToArray();
        }

        /// <summary>
        /// Builds a DTO from the reader's current row by column name, so every query handed to it
        /// must return all 17 columns read here. The SL column lists, SELECT * and SUSP.* queries
        /// in this class all do. Conversion of each value, including database nulls, is left to the
        /// typed getters of _daoImpl, and callers place the reader on a row with Read before
        /// calling.
        /// </summary>
        private SuspensionLetterDto rsToDto(IDataReader rs)
        {
            logger.debug("entering from SuspensionLetterDaoSql.rsToDto()");
            SuspensionLetterDto suspensionLetterDto = new SuspensionLetterDto();
            suspensionLetterDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
            suspensionLetterDto.FlNbr = _daoImpl.getShortValue(rs, "FL_NBR");
            suspensionLetterDto.FlExpCcyy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            suspensionLetterDto.FlExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            suspensionLetterDto.SupNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
            suspensionLetterDto.InvoiceNbr = _daoImpl.getIntValue(rs, "INVOICE_NBR");
            suspensionLetterDto.LetterType = _daoImpl.getStringValue(rs, "LETTER_TYPE");
            suspensionLetterDto.LetterDt = _daoImpl.getDateTimeValue(rs, "LETTER_DT");
            suspensionLetterDto.TotalAmtDue = _daoImpl.getDecimalValue(rs, "TOTAL_AMT_DUE");
            suspensionLetterDto.LetterVariable1 = _daoImpl.getStringValue(rs, "LETTER_VARIABLE1");
            suspensionLetterDto.LetterVariable2 = _daoImpl.getStringValue(rs, "LETTER_VARIABLE2");
            suspensionLetterDto.LetterVariable3 = _daoImpl.getStringValue(rs, "LETTER_VARIABLE3");
            suspensionLetterDto.LetterVariable4 = _daoImpl.getStringValue(rs, "LETTER_VARIABLE4");
            suspensionLetterDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            suspensionLetterDto.LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            suspensionLetterDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            suspensionLetterDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            logger.debug("entering from SuspensionLetterDaoSql.rsToDto()");
            return suspensionLetterDto;
        }

        /// <summary>
        /// Returns the DELQAUD letters on AUD supplements that SQL_GET_DATA_FOR_SUSP_AUD selects
        /// for runDate. Each row goes through rsToDto straight into the list, in key order.
        /// </summary>
        public SuspensionLetterDto[] SearchSuspensionRecordsForAUDSup(int daysDiffForAUD, DateTime runDate, DateTime lastRunDate)
        {
            logger.debug("Entering SuspensionLetterDaoSql.SearchSuspensionRecordsForAUDSup()");
            List<SuspensionLetterDto> suspensionLetterDtoLst = new List<SuspensionLetterDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_DATA_FOR_SUSP_AUD);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "RUN_DATE", runDate);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDtoLst.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SuspensionLetterDaoSql.SearchSuspensionRecordsForAUDSup()" + ex.Message, ex);
                throw new Exception("Exception in SuspensionLetterDaoSql.SearchSuspensionRecordsForAUDSup()" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("exiting SuspensionLetterDaoSql.SearchSuspensionRecordsForAUDSup()");
            return suspensionLetterDtoLst.ToArray();
        }

        /// <summary>
        /// Lists the DELQTEAR letters for one supplement and invoice for which no SUSPTEAR letter
        /// with the same key and LETTER_VARIABLE2 exists. An empty list means either that no such
        /// letter was issued or that each one already has a SUSPTEAR match.
        /// </summary>
        public List<SuspensionLetterDto> fetchNonSuspendedSuspensionLetterDtosForTear(int accountNbr,short fltNbr,short fltExpYear,short fltExpMonth,short supNbr,int invoiceNbr)
        {
            logger.debug("Entering SuspensionLetterDaoSql.fetchNonSuspendedSuspensionLetterDtosForTear()");
            List<SuspensionLetterDto> suspensionLetterDtoLst = new List<SuspensionLetterDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_NON_SUSPENDED_SUSPENSION_LETTER_DTOS_FOR_TEAR);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "sup_nbr", supNbr);
                // The sixth slot narrows the outer DELQTEAR rows to one invoice; the NOT EXISTS
                // check does not use the invoice.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "INVOICE_NBR", invoiceNbr);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDtoLst.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SuspensionLetterDaoSql.fetchNonSuspendedSuspensionLetterDtosForTear()@" + ex.Message, ex);
                throw new Exception("Exception in SuspensionLetterDaoSql.fetchNonSuspendedSuspensionLetterDtosForTear()@" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exting SuspensionLetterDaoSql.fetchNonSuspendedSuspensionLetterDtosForTear()");
            return suspensionLetterDtoLst;
        }

        /// <summary>
        /// Finds letters on supplements with a status other than 'I' whose LETTER_VARIABLE2 date is
        /// the run day. runDate arrives as text: it is parsed by StringUtil.ConvertToDateTime,
        /// moved forward one day and turned back into text. Both strings are then bound, so the
        /// date casts in the query form the range from the run day up to, but not including, the
        /// next day.
        /// </summary>
        public List<SuspensionLetterDto> FetchSuspLetterDtoAfterWarning(String runDate)
        {
            logger.debug("Entering SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarning()");
            List<SuspensionLetterDto> suspensionLetterDtoLst = new List<SuspensionLetterDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_SUSPENSION_LETTER_DTOS_AFTER_WARNING);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                String date;
                DateTime tmpDate = StringUtil.ConvertToDateTime(runDate);
                tmpDate = tmpDate.AddDays(1);
                // DateTime.ToString with no format follows the current culture, and SQL Server
                // casts this text to a date. Both sides must agree on the date format for the
                // upper bound to land on the next day.
                date = tmpDate.ToString();

                // runDate is bound as the caller gave it, so its text must also be readable as a
                // date by SQL Server's CAST.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE2", runDate);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE3", date);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDtoLst.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarning()@" + ex.Message, ex);
                throw new Exception("Exception in SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarning()@" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exting SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarning()");
            return suspensionLetterDtoLst;
        }

        /// <summary>
        /// Chooses the query from processType, compared without regard to case: SUSPRO2 and AUDPRO2
        /// fill the warning template with SUSPRO1 or AUDPRO1, INSTPRO2 takes the installment query,
        /// and 2290PRO2 takes the HVUT query with three more parameters. Any other value leaves
        /// query as String.Empty, and the command is built with no text.
        /// </summary>
        public List<SuspensionLetterDto> FetchRecordAfterSuspensionWarrniNg(DateTime runDt, String processType)
        {
            List<SuspensionLetterDto> suspensionLetterDtoLst = new List<SuspensionLetterDto>();
            logger.debug("Entering SuspensionLetterDaoSql.FetchRecordAfterSuspensionWarrniNg()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            string query = String.Empty;
            // Every branch binds RUN_DATE, so the count starts at 1; only 2290PRO2 adds
            // GROSS_WGT_LBS, NOOFDAYSAFTERINVOICE and LETTER_TYPE, which raises it to 4.
            int parameterLength = 1;
            try
            {
                if (StringUtil.equalsIgnoreCase(processType, "SUSPRO2"))
                {
                    // string.Format puts the type inside the quotes of IN ('{0}'), so processType
                    // SUSPRO2 gives LETTER_TYPE IN ('SUSPRO1').
                    query = string.Format(FETCH_LETTER_RECORD_AFTER_WARRNING, "SUSPRO1");
                }
                else if (StringUtil.equalsIgnoreCase(processType, "AUDPRO2"))
                {
                    query = string.Format(FETCH_LETTER_RECORD_AFTER_WARRNING, "AUDPRO1");
                }
                else if (StringUtil.equalsIgnoreCase(processType, "INSTPRO2"))
                {
                    query = FETCH_LETTER_RECORD_AFTER_WARRNING_INSTALMENTPLAN;
                }
                else if (StringUtil.equalsIgnoreCase(processType, "2290PRO2"))
                {
                    query = FETCH_LETTER_RECORD_AFTER_WARNING_2290;
                    parameterLength += 3;
                }
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, query);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, parameterLength);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RUN_DATE", runDt);
                // This test must match the branch that raised parameterLength. Otherwise an array
                // of four would keep three unfilled slots, or an array of one would be indexed
                // past its end.
                if(StringUtil.equalsIgnoreCase(processType, "2290PRO2"))
				{
                    // The weight threshold and the day count come from Constants.UtilSettings, and
                    // the letter type searched for is fixed to 2290PRO1. A registration qualifies
                    // only while PURCH_DT plus that many days is still earlier than runDt. A
                    // purchase exactly that many days before runDt, at the same time of day, gives
                    // equal values and is not counted.
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "GROSS_WGT_LBS", Constants.UtilSettings.GVW54999);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "NOOFDAYSAFTERINVOICE", Constants.UtilSettings._2290PRO2);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_TYPE", "2290PRO1");
                } 
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDtoLst.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SuspensionLetterDaoSql.FetchRecordAfterSuspensionWarrniNg()@" + ex.Message, ex);
                throw new Exception("Exception in SuspensionLetterDaoSql.FetchRecordAfterSuspensionWarrniNg()@" + ex.Message, ex);
            }
            finally
            {
                // Here the connection is closed first and the reader and command after it, the
                // reverse of the order used in the neighbouring methods.
                if (con != null)
                    con.Close();
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exting SuspensionLetterDaoSql.FetchRecordAfterSuspensionWarrniNg()");
            return suspensionLetterDtoLst;
        }
        
        /// <summary>
        /// Returns letters whose LETTER_VARIABLE2 date is on or before runDate, for non-'I'
        /// supplements on active accounts whose latest history status differs from the current one.
        /// runDate is bound as the raw string and cast to a date in the query, with no day added,
        /// because the query has only an upper bound.
        /// </summary>
        public List<SuspensionLetterDto> FetchSuspLetterDtoAfterWarningActiveAccount(String runDate)
        {
            logger.debug("Entering SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarningActiveAccount()");
            List<SuspensionLetterDto> suspensionLetterDtoLst = new List<SuspensionLetterDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_SUSPENSION_LETTER_DTOS_AFTER_WARNING_ACC_ACTIVE);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE2", runDate);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDtoLst.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarningActiveAccount()@" + ex.Message, ex);
                throw new Exception("Exception in SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarningActiveAccount()@" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exting SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarningActiveAccount()");
            return suspensionLetterDtoLst;
        }

        /// <summary>
        /// Builds the same one-day window as FetchSuspLetterDtoAfterWarning, in the same way, but
        /// for supplements whose status is 'I'. For one run day, the two methods together cover
        /// both status groups.
        /// </summary>
        public List<SuspensionLetterDto> FetchSuspLetterDtoAfterWarningSuspendAccount(String runDate)
        {
            logger.debug("Entering SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarningSuspendAccount()");
            List<SuspensionLetterDto> suspensionLetterDtoLst = new List<SuspensionLetterDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_SUSPENSION_LETTER_DTOS_AFTER_WARNING_Suspend_ACTIVE);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                String date;
                // An unparsable runDate fails inside the try and comes back as the wrapped
                // exception of this method.
                DateTime tmpDate = StringUtil.ConvertToDateTime(runDate);
                tmpDate = tmpDate.AddDays(1);
                date = tmpDate.ToString();
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE2", runDate);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LETTER_VARIABLE3", date);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDtoLst.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarningSuspendAccount()@" + ex.Message, ex);
                throw new Exception("Exception in SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarningSuspendAccount()@" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exting SuspensionLetterDaoSql.FetchSuspLetterDtoAfterWarningSuspendAccount()");
            return suspensionLetterDtoLst;
        }

        /// <summary>
        /// Returns every letter row of the account, whatever its fleet, supplement or type, each
        /// mapped through rsToDto. An account with no letters gives an empty list.
        /// </summary>
        public List<SuspensionLetterDto> FetchSuspLetterDtoForChekothersupplement(int accNo)
        {
            logger.debug("Entering SuspensionLetterDaoSql.FetchSuspLetterDtoForChekothersupplement()");
            List<SuspensionLetterDto> suspensionLetterDtoLst = new List<SuspensionLetterDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, FETCH_SUSPENSION_LETTER_DTOS_FOR_OTHER_SUPPLEMENT);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accNo);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    suspensionLetterDtoLst.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in SuspensionLetterDaoSql.FetchSuspLetterDtoForChekothersupplement()@" + ex.Message, ex);
                throw new Exception("Exception in SuspensionLetterDaoSql.FetchSuspLetterDtoForChekothersupplement()@" + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exting SuspensionLetterDaoSql.FetchSuspLetterDtoForChekothersupplement()");
            return suspensionLetterDtoLst;
        }

        /// <summary>
        /// Uses the same filters, count handling and paging as getReprintSuspensiondata but reads
        /// the page into DTOs instead of a DataSet. Only the key fields, the invoice and
        /// LETTER_VARIABLE1 are filled, and LetterVariable2 carries the fleet's REGISTRANT_NAME.
        /// Passing these DTOs to UpdateIntoSuspensionLetter would write that name into
        /// LETTER_VARIABLE2.
        /// </summary>
        public List<SuspensionLetterDto> getReprintSuspensiondataList(int accountno, short fleetno, short fleetyear, short fleetmm,
short suppno, String lettertype, int invoiceNum, int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering SuspensionLetterDaoSql.getReprintSuspensiondataList()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<SuspensionLetterDto> list = new List<SuspensionLetterDto>();
            String sort = (sortDirection == SortDirection.ASC ? "ASC" : "DESC");
            Dictionary<String, Object> inputParams = new Dictionary<String, Object>();
            try
            {
                String query = " select A.*, f.REGISTRANT_NAME from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUSP_LETTERS A, "
                    + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL f \r\n" 
                    + "                                               where A.ACCOUNT_NBR = f.ACCOUNT_NBR\r\n" 
                                                   + "                                               and A.FL_NBR = f.FL_NBR\r\n" 
                                                   + "                                               and A.FL_EXP_CCYY = f.FL_EXP_CCYY\r\n" 
                                                   + "                                               and A.FL_EXP_MM = f.FL_EXP_MM  ";
                String countQuery = query;
                int i = 0;
                // As in getReprintSuspensiondata, each test here has a twin in the binding chain
                // below, and both chains must keep the same order. With fleetno 3, suppno -1 and
                // everything else 0 or blank, only the fleet filter is added and i ends at 1.
                if (accountno > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    i++;
                }
                if (fleetno > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.FL_NBR = @FL_NBR ");
                    i++;
                }
                if (fleetyear > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    i++;
                }
                if (fleetmm > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.FL_EXP_MM = @FL_EXP_MM ");
                    i++;
                }
                if (suppno > -1)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.SUP_NBR = @SUP_NBR ");
                    i++;
                }
                if (invoiceNum > 0)
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.INVOICE_NBR = @INVOICE_NBR ");
                    i++;
                }
                if (lettertype.Trim() != "")
                {
                    countQuery = ConcateSqlQueryUtil.concateSqlQuery(countQuery, " A.LETTER_VARIABLE1 = @LETTER_VARIABLE1 ");
                    i++;
                }

                String cquery = countQuery;
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, cquery);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, i);
                int j = 0;

                if (accountno > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "ACCOUNT_NBR", accountno);
                }
                if (fleetno > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_NBR", fleetno);
                }
                if (fleetyear > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_EXP_CCYY", fleetyear);
                }
                if (fleetmm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "FL_EXP_MM", fleetmm);
                }
                if (suppno > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "SUP_NBR", suppno);
                }
                if (invoiceNum > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "INVOICE_NBR", invoiceNum);
                }
                if (lettertype.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[j++], "LETTER_VARIABLE1", lettertype);
                }
                // -1 requests a fresh count; the result returns through the ref argument so later
                // pages can reuse it.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(con, parameters, cquery);
                }
                IDbDataParameter[] parametersForSql = parameters;
                // cmd is replaced by the paged command from givePaged, so the reader comes from
                // that command and the finally block disposes that command.
                cmd = _daoImpl.givePaged(con, parametersForSql, cquery, currentindex, count, sortExpression, sort, totalCount);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    SuspensionLetterDto suspLetDto = new SuspensionLetterDto();
                    suspLetDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    suspLetDto.FlNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                    suspLetDto.FlExpCcyy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    suspLetDto.SupNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                    suspLetDto.FlExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                    suspLetDto.InvoiceNbr = _daoImpl.getIntValue(rs, "INVOICE_NBR");
                    suspLetDto.LetterVariable1 = _daoImpl.getStringValue(rs, "LETTER_VARIABLE1");
                    // The fleet's registrant name, taken from the MCS_IR_FL join, is stored in
                    // LetterVariable2, and callers of this method read it from there.
                    suspLetDto.LetterVariable2 = _daoImpl.getStringValue(rs, "REGISTRANT_NAME");
                    list.Add(suspLetDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  SuspensionLetterDaoSql.getReprintSuspensiondataList() -Data[" + SerializationUtil.GiveStringOfParas(inputParams) + "] Exception @ " + ex);
                throw new Exception("Exception @ SuspensionLetterDaoSql.getReprintSuspensiondataList() @ " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("exiting SuspensionLetterDaoSql.getReprintSuspensiondataList()");
            return list;
        }
    }
}
