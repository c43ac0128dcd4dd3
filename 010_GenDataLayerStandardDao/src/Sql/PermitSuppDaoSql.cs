/*
 * Reads and writes rows of the MCS_PMT_SUP table in the SCHEMA_TRANS schema, alone or joined with
 * MCS_PMT_PERMIT, MCS_PMT_VEH_SUP, MCS_BUS_CLIENT and MCS_INVOICE. It returns them as
 * PermitSuppDto lists, single DTOs, count or service DTOs, or paged DataSets. Each data method
 * takes a fresh connection from the injected IDao, builds a command from SQL text held in this
 * class, binds values through IDao helpers, executes, maps the rows and closes the connection in
 * finally. Any failure is rethrown as DaoException. Search methods grow their WHERE text and count
 * placeholders in one pass, then fill the parameter array in that same order, and paged searches
 * run their count query only when the ref totalCount arrives as -1.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data.Common;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Supplies the PermitSuppDao operations on top of BasicDao. The only state it uses is the
    /// inherited _daoImpl and logger set by the constructor, and no connection, command or reader
    /// outlives a single method call.
    /// </summary>
    public class PermitSuppDaoSql : BasicDao, PermitSuppDao
    {
        /// <summary>
        /// The column list and the VALUES list name the same 33 columns in the same order, and
        /// setParameters binds exactly these 33 placeholder names. A new column therefore needs an
        /// edit here, in setParameters and in its parameter count together. SUPPORT_USERID, which
        /// several read queries return, is not written by this insert.
        /// </summary>
        private string INSERT_PERMITSUPP =
            "INSERT INTO " + SCHEMA_TRANS + ".MCS_PMT_SUP\r\n            (CAN,\r\n             FL_NBR,\r\n             FL_EXP_CCYY,\r\n             SUP_NBR,\r\n             SESSION_NBR,\r\n             FINANCIAL_TRANS,\r\n             SUP_TYPE_IND,\r\n             SUP_STAT_IND,\r\n             SUP_EFF_DT,\r\n             BILL_DT,\r\n             ORIG_INVOICE_NBR,\r\n             ORIG_INVOICE_DT,\r\n             INVOICE_NBR,\r\n             INVOICE_DT,\r\n             PAYMENT_DT,\r\n             PERMIT_TYPE,\r\n             TRIP_PERMIT_TYPE,\r\n             PERMIT_COUNT,\r\n             START_PERMIT_NBR,\r\n             END_PERMIT_NBR,\r\n             SHIPMENT_DT,\r\n             SUP_COMMENT,\r\n             INVOICE_GENERATED_F,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             \r\n             WORKSTATION_ID,\r\n             ELEC_DEL_TYPE,\r\n             ELEC_DEL_DTL,\r\n             CASH_DR_ID,\r\n             OWNERSHIP_F)\r\nVALUES      (@CAN,\r\n             @FL_NBR,\r\n             @FL_EXP_CCYY,\r\n             @SUP_NBR,\r\n             @SESSION_NBR,\r\n             @FINANCIAL_TRANS,\r\n             @SUP_TYPE_IND,\r\n             @SUP_STAT_IND,\r\n             @SUP_EFF_DT,\r\n             @BILL_DT,\r\n             @ORIG_INVOICE_NBR,\r\n             @ORIG_INVOICE_DT,\r\n             @INVOICE_NBR,\r\n             @INVOICE_DT,\r\n             @PAYMENT_DT,\r\n             @PERMIT_TYPE,\r\n             @TRIP_PERMIT_TYPE,\r\n             @PERMIT_COUNT,\r\n             @START_PERMIT_NBR,\r\n             @END_PERMIT_NBR,\r\n             @SHIPMENT_DT,\r\n             @SUP_COMMENT,\r\n             @INVOICE_GENERATED_F,\r\n             @CREATE_TS,\r\n             @CREATE_USERID,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @OFFICE_ID,\r\n            \r\n             @WORKSTATION_ID,\r\n             @ELEC_DEL_TYPE,\r\n             @ELEC_DEL_DTL,\r\n             @CASH_DR_ID,\r\n             @OWNERSHIP_F) ";

        /// <summary>
        /// Lists every SUP_NBR for one account and fleet expiry year, highest first, and getSuppNbr
        /// reads only the first row. FL_NBR is not part of the filter, so numbering is shared
        /// across all fleets of that account and year.
        /// </summary>
        private string GET_SUPP_NBR =
            "SELECT SUP_NBR AS SUP_NBR FROM " + SCHEMA_TRANS + ".MCS_PMT_SUP\r\n            " +
            "WHERE CAN =@CAN AND FL_EXP_CCYY =@FL_EXP_CCYY ORDER BY SUP_NBR DESC";

        /// <summary>
        /// Fetches one row by the four-column key CAN, FL_NBR, FL_EXP_CCYY, SUP_NBR, the same key
        /// the UPDATE and DELETE statements match on. SELECT * returns every column rsToDto asks
        /// for.
        /// </summary>
        private string GET_PERMIT_SUP_DTO =
            "SELECT *\r\n       FROM   " + SCHEMA_TRANS + ".MCS_PMT_SUP\r\n       WHERE  CAN = @CAN\r\n       AND FL_NBR = @FL_NBR\r\n       AND FL_EXP_CCYY = @FL_EXP_CCYY\r\n       AND SUP_NBR = @SUP_NBR ";

        /// <summary>
        /// Only CAN and PERMIT_TYPE are fixed here. getPermitDtoForInquiry appends optional AND
        /// clauses and the ORDER BY after the trailing whitespace, so this text must keep ending
        /// inside its WHERE clause.
        /// </summary>
        private string GET_PERMIT_DTO_FOR_INQUIRY =
            "SELECT CAN,\r\n                  FL_NBR,\r\n                  FL_EXP_CCYY,\r\n                  SUP_NBR,\r\n                  SESSION_NBR,\r\n                  FINANCIAL_TRANS,\r\n                  SUP_TYPE_IND,\r\n                  SUP_STAT_IND,\r\n                  SUP_EFF_DT,\r\n                  BILL_DT,\r\n                  ORIG_INVOICE_NBR,\r\n                  ORIG_INVOICE_DT,\r\n                  INVOICE_NBR,\r\n                  INVOICE_DT,\r\n                  PAYMENT_DT,\r\n                  PERMIT_TYPE,\r\n                  TRIP_PERMIT_TYPE,\r\n                  PERMIT_COUNT,\r\n                  START_PERMIT_NBR,\r\n                  END_PERMIT_NBR,\r\n                  SHIPMENT_DT,\r\n                  SUP_COMMENT,\r\n                  INVOICE_GENERATED_F,\r\n                  CREATE_TS,\r\n                  CREATE_USERID,\r\n                  LAST_UPD_TS,\r\n                  LAST_UPD_USERID,SUPPORT_USERID,WORKSTATION_ID,OWNERSHIP_F\r\n                FROM " +
            SCHEMA_TRANS + ".MCS_PMT_SUP\r\n                WHERE CAN       =@CAN\r\n                AND PERMIT_TYPE =@PERMIT_TYPE\r\n                ";

        /// <summary>
        /// Finds rows by invoice number. getPermitDto maps only the first row returned, and the
        /// query has no ORDER BY, so when several rows share an invoice, which one is mapped is not
        /// fixed by this text.
        /// </summary>
        private string
            GET_PERMIT_DTO = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_PMT_SUP WHERE INVOICE_NBR=@INVOICE_NBR";

        /// <summary>
        /// CONVERT with style 112 renders CREATE_TS as yyyymmdd, and CHAR(6) keeps its first six
        /// characters, the year and month. The start and end bounds are therefore compared as
        /// six-character year-month strings, inclusive at both ends, so rows created in the end
        /// month still match. Results come ordered by START_PERMIT_NBR.
        /// </summary>
        private string GET_PERMIT_DTOS_FOR_COUNT_REPORT = "SELECT * \r\n                FROM " + SCHEMA_TRANS +
                                                          ".MCS_PMT_SUP\r\n                WHERE PERMIT_TYPE =@PERMIT_TYPE\r\n                AND CONVERT(CHAR(6), CREATE_TS, 112) BETWEEN @START_FYEAR AND @END_FYEAR\r\n                ORDER BY START_PERMIT_NBR \r\n                ";

        /// <summary>
        /// Selects every row written under one session number and one financial transaction, in no
        /// particular order.
        /// </summary>
        private string GET_PERMIT_DTOS_FOR_PERMIT_LEDGER_REPORT = "SELECT * \r\n                FROM " + SCHEMA_TRANS +
                                                                  ".MCS_PMT_SUP\r\n                WHERE SESSION_NBR = @SESSION_NBR AND FINANCIAL_TRANS=@FINANCIAL_TRANS\r\n                ";

        private string PERMIT_SUP_FOR_WIP = "SELECT DISTINCT A.CAN,\r\n                  A.FL_NBR,\r\n                  A.FL_EXP_CCYY,\r\n                  A.SUP_NBR,\r\n\t\t\t\t  B.PERMIT_STATUS,\r\n\t\t\t\t  B.PREVIOUS_PERMIT_NBR,\r\n                  B.PERMIT_CCYY,\r\n                  A.SESSION_NBR,\r\n                  A.FINANCIAL_TRANS,\r\n                  A.SUP_TYPE_IND,\r\n                  A.SUP_STAT_IND,\r\n                  A.SUP_EFF_DT,\r\n                  A.BILL_DT,\r\n                  A.ORIG_INVOICE_NBR,\r\n                  A.ORIG_INVOICE_DT,\r\n                  A.INVOICE_NBR,\r\n                  A.INVOICE_DT,\r\n                  A.PAYMENT_DT,\r\n                  A.PERMIT_TYPE,\r\n                  A.TRIP_PERMIT_TYPE,\r\n                  A.PERMIT_COUNT,\r\n                  A.START_PERMIT_NBR,\r\n                  A.END_PERMIT_NBR,\r\n                  A.SHIPMENT_DT,\r\n                  A.SUP_COMMENT,\r\n                  A.INVOICE_GENERATED_F,\r\n                  A.CASH_DR_ID,\r\n                  A.CREATE_TS,\r\n                  A.CREATE_USERID,\r\n                  A.LAST_UPD_TS,    \r\n                  A.LAST_UPD_USERID ,A.SUPPORT_USERID,A.WORKSTATION_ID,A.OWNERSHIP_F,B.PERMIT_NBR,C.BUS_NAME         \r\n                FROM " +
                                                    SCHEMA_TRANS + ".MCS_PMT_SUP A, " + SCHEMA_TRANS +
                                                    ".MCS_PMT_PERMIT B," + SCHEMA_TRANS + ".MCS_BUS_CLIENT C, " +
                                                    SCHEMA_TRANS +
                                                    ".MCS_INVOICE i\r\n                WHERE (A.SUP_STAT_IND IN ('O','I')) AND B.CAN=A.CAN AND B.CAN = C.CAN \r\n                AND C.UID1 = (SELECT MAX(UID1) FROM " +
                                                    SCHEMA_TRANS +
                                                    ".MCS_BUS_CLIENT T1 WHERE T1.CAN = C.CAN)\r\n                AND B.FL_NBR=A.FL_NBR AND B.FL_EXP_CCYY=A.FL_EXP_CCYY AND B.SUP_NBR=A.SUP_NBR and A.INVOICE_NBR = i.INVOICE_NBR \r\n                AND i.INVOICE_STATUS!='P'";

        /// <summary>
        /// Removes one row matched on the full four-column key; the joined permit tables are not
        /// touched by this statement.
        /// </summary>
        private string DELETE_PERMITSUPP = "DELETE " + SCHEMA_TRANS +
                                           ".MCS_PMT_SUP WHERE CAN=@CAN AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND SUP_NBR=@SUP_NBR";

        /// <summary>
        /// Static text, built once for the type. The WHERE clause reuses the four key placeholders
        /// that SET also assigns, so the key columns are rewritten with their own values and cannot
        /// be changed through this statement. OFFICE_ID, ELEC_DEL_TYPE, ELEC_DEL_DTL and
        /// SUPPORT_USERID are not in SET, so an update leaves their stored values as they were.
        /// </summary>
        private static string UPDATE_PERMITSUPP = "UPDATE " + SCHEMA_TRANS +
                                                  ".MCS_PMT_SUP\r\n              SET CAN =@CAN ,\r\n                FL_NBR =@FL_NBR ,\r\n                FL_EXP_CCYY =@FL_EXP_CCYY,\r\n                SUP_NBR =@SUP_NBR ,\r\n                SESSION_NBR =@SESSION_NBR ,\r\n                FINANCIAL_TRANS =@FINANCIAL_TRANS ,\r\n                SUP_TYPE_IND =@SUP_TYPE_IND ,\r\n                SUP_STAT_IND =@SUP_STAT_IND ,\r\n                SUP_EFF_DT =@SUP_EFF_DT ,\r\n                BILL_DT =@BILL_DT ,\r\n                ORIG_INVOICE_NBR =@ORIG_INVOICE_NBR ,\r\n                ORIG_INVOICE_DT =@ORIG_INVOICE_DT ,\r\n                INVOICE_NBR =@INVOICE_NBR ,\r\n                INVOICE_DT =@INVOICE_DT ,\r\n                PAYMENT_DT =@PAYMENT_DT ,\r\n                PERMIT_TYPE =@PERMIT_TYPE ,\r\n                TRIP_PERMIT_TYPE =@TRIP_PERMIT_TYPE ,\r\n                PERMIT_COUNT =@PERMIT_COUNT ,\r\n                START_PERMIT_NBR =@START_PERMIT_NBR ,\r\n                END_PERMIT_NBR =@END_PERMIT_NBR ,\r\n                SHIPMENT_DT =@SHIPMENT_DT ,\r\n                SUP_COMMENT =@SUP_COMMENT ,\r\n                INVOICE_GENERATED_F =@INVOICE_GENERATED_F ,\r\n                CASH_DR_ID=@CASH_DR_ID,\r\n                CREATE_TS =@CREATE_TS ,\r\n                CREATE_USERID =@CREATE_USERID ,\r\n                LAST_UPD_TS =@LAST_UPD_TS ,\r\n                LAST_UPD_USERID =@LAST_UPD_USERID,WORKSTATION_ID=@WORKSTATION_ID,OWNERSHIP_F=@OWNERSHIP_F\r\n              WHERE CAN =@CAN\r\n               AND FL_NBR =@FL_NBR\r\n               AND FL_EXP_CCYY =@FL_EXP_CCYY\r\n               AND SUP_NBR =@SUP_NBR ";

        /// <summary>
        /// Static base for both fetch methods. The inner join to MCS_PMT_PERMIT on all four key
        /// columns drops supp rows with no permit row and returns one row per matching permit row,
        /// carrying B.PERMIT_CCYY along. Because the WHERE clause is already open, callers add
        /// filters as ' AND ...' fragments.
        /// </summary>
        private static string FETCH_PERMIT_SUPP_DTOS =
            "SELECT A.CAN,\r\n                  A.FL_NBR,\r\n                  A.FL_EXP_CCYY,\r\n                  A.SUP_NBR,\r\n                  A.SESSION_NBR,\r\n                  A.FINANCIAL_TRANS,\r\n                  A.SUP_TYPE_IND,\r\n                  A.SUP_STAT_IND,\r\n                  A.SUP_EFF_DT,\r\n                  A.BILL_DT,\r\n                  A.ORIG_INVOICE_NBR,\r\n                  A.ORIG_INVOICE_DT,\r\n                  A.INVOICE_NBR,\r\n                  A.INVOICE_DT,\r\n                  A.PAYMENT_DT,\r\n                  A.PERMIT_TYPE,\r\n                  A.TRIP_PERMIT_TYPE,\r\n                  A.PERMIT_COUNT,\r\n                  A.START_PERMIT_NBR,\r\n                  A.END_PERMIT_NBR,\r\n                  A.SHIPMENT_DT,\r\n                  A.SUP_COMMENT,\r\n                  A.INVOICE_GENERATED_F,\r\n                  A.CASH_DR_ID,\r\n                  A.CREATE_TS,\r\n                  A.CREATE_USERID,\r\n                  A.LAST_UPD_TS,\r\n                  A.LAST_UPD_USERID,\r\n                  B.PERMIT_CCYY,\r\n                  A.SUPPORT_USERID,\r\n                  A.WORKSTATION_ID,\r\n                  A.ELEC_DEL_TYPE,\r\n                  A.ELEC_DEL_DTL,\r\n                  A.OFFICE_ID,\r\n                  A.OWNERSHIP_F\r\n                FROM " + SCHEMA_TRANS +
            ".MCS_PMT_SUP A, " + SCHEMA_TRANS +
            ".MCS_PMT_PERMIT B\r\n                WHERE  B.CAN=A.CAN\r\n                AND B.FL_NBR=A.FL_NBR AND B.FL_EXP_CCYY=A.FL_EXP_CCYY AND B.SUP_NBR=A.SUP_NBR";

        /// <summary>
        /// Counts permits per permit type for one user, badge and port location. Each supp row is
        /// joined only to the permit row whose PERMIT_NBR equals its START_PERMIT_NBR, so only the
        /// first permit of each range is counted. Only supp rows in status C with permits in status
        /// A take part. The caller adds the optional date range and the GROUP BY.
        /// </summary>
        private string FETCH_PERMIT_COUNT_ALL = "SELECT PMT.PERMIT_TYPE, COUNT(*) TotalCount FROM " + SCHEMA_TRANS +
                                                ".MCS_PMT_SUP SUP, " + SCHEMA_TRANS + ".MCS_PMT_PERMIT PMT\r\n" +
                                                "WHERE PMT.PERMIT_NBR = SUP.START_PERMIT_NBR\r\n" +
                                                "AND PMT.CAN = SUP.CAN\r\n" +
                                                "AND PMT.FL_NBR = SUP.FL_NBR\r\n" +
                                                "AND PMT.FL_EXP_CCYY = SUP.FL_EXP_CCYY\r\n" +
                                                "AND PMT.SUP_NBR = SUP.SUP_NBR\r\n" +
                                                "AND SUP.SUP_STAT_IND = 'C'\r\n" +
                                                "AND PMT.PERMIT_STATUS = 'A'\r\n" +
                                                "AND PMT.PERMIT_LOC_ID = @PORT_LOCATION AND PMT.BADGE_NBR = @BADGE_NBR\r\n" +
                                                "AND PMT.LAST_UPD_USERID = @LAST_UPD_USERID\r\n ";


        // Service 
        private string FETCH_PERMIT_FOR_SERVICE = "\r\nSELECT PMT.CAN, PMT.PERMIT_EFF_DT, PMT.PERMIT_EXP_DT, PMT.PERMIT_TYPE ,PMT.PERMIT_NBR, VSP.VIN_ID \r\n" +
                                                  "FROM " + SCHEMA_TRANS + ".MCS_PMT_SUP SUP, " + SCHEMA_TRANS +
                                                  ".MCS_PMT_PERMIT PMT, " + SCHEMA_TRANS + ".MCS_PMT_VEH_SUP VSP\r\n" +
                                                  "WHERE PMT.PERMIT_NBR = SUP.START_PERMIT_NBR\r\n" +
                                                  "AND PMT.CAN = SUP.CAN\r\n" +
                                                  "AND PMT.FL_NBR = SUP.FL_NBR\r\n" +
                                                  "AND PMT.FL_EXP_CCYY = SUP.FL_EXP_CCYY\r\n" +
                                                  "AND PMT.SUP_NBR = SUP.SUP_NBR\r\n" +
                                                  "AND VSP.ACCOUNT_NBR = PMT.CAN\r\n" +
                                                  "AND VSP.FL_NBR = PMT.FL_NBR\r\n" +
                                                  "AND VSP.FL_EXP_CCYY = PMT.FL_EXP_CCYY\r\n" +
                                                  "AND VSP.SUP_NBR = PMT.SUP_NBR\r\n" +
                                                  "AND SUP.SUP_STAT_IND = 'C'\r\n" +
                                                  "AND PMT.PERMIT_STATUS = 'A'\r\n" +
                                                  "AND PMT.CAN = @CAN\r\n" +
                                                  "AND PMT.PERMIT_TYPE IN('HMP', 'HAP')\r\n" +
                                                  "AND YEAR(PMT.PERMIT_EXP_DT) = YEAR(GETDATE())\r\n" +
                                                  "AND VSP.VIN_ID = @VIN_ID\r\n" +
                                                  "ORDER BY PMT.PERMIT_EFF_DT DESC\r\n ";


        /// <summary>
        /// Takes the IDao that supplies connections, commands, parameters, adapters, paging and
        /// typed column readers; every method below goes through it.
        /// </summary>
        public PermitSuppDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(PermitSuppDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns the sort expression when it holds only column names, otherwise the default column
        /// </summary>
        /// <param name="sortExpression"></param>
        /// <returns></returns>
        private static String safeSortExpression(String sortExpression)
        {
            // Null is returned unchanged rather than replaced with the default column.
            if (sortExpression == null) return sortExpression;
            // The pattern admits only letters, digits, underscore, dot, comma and whitespace.
            // 'FL_NBR, SUP_NBR DESC' passes as is, while anything holding a quote, semicolon or
            // parenthesis, such as 'CAN;X', becomes 'CAN'. The empty string also matches and comes
            // back empty. The result is pasted into ORDER BY text rather than bound as a
            // parameter, which is why it is filtered here.
            return Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_.,\s]*$") ? sortExpression : "CAN";
        }

        /// <summary>
        /// This method is used to insert data into MCS_PMT_SUP table
        /// </summary>
        /// <param name="permitSuppDto"></param>
        /// <returns></returns>
        public bool insertPermitSupp(PermitSuppDto permitSuppDto)
        {
            // Stays false until ExecuteNonQuery returns. Since every exception is rethrown, the
            // method in practice returns true or throws.
            bool successfullyExecuted = false;
            logger.debug("Entering in PermitSuppDaoSql.insertPermitSupp()");
            //Declaring Arguments 
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // The INSERT text carries its own @ placeholders; setParameters supplies the 33
                // values they name.
                cstmt = _daoImpl.CreateIDbCommand(connection, INSERT_PERMITSUPP);

                // The parameters are created against this command but only attached by AddRange,
                // so both calls are needed before ExecuteNonQuery.
                IDbDataParameter[] CreateProfileArr = setParameters(cstmt, permitSuppDto);
                _daoImpl.AddRange(cstmt, CreateProfileArr);
                cstmt.ExecuteNonQuery();
                successfullyExecuted = true;
            }
            catch (Exception e)
            {
                // Logged as fatal with the original exception, then rethrown as DaoException with
                // it as the inner exception, so callers see one exception type from this class.
                logger.fatal("Exception in  PermitSuppDaoSql.insertPermitSupp() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ PermitSuppDaoSql.insertPermitSupp() @ " + e.Message, e);

            }
            finally
            {
                if (rs != null) rs.Close();
                // Runs on success and failure alike, so a failed insert does not leave its
                // connection open.
                if (connection != null) connection.Close();
            }
            logger.debug("Ending in PermitSuppDaoSql.insertPermitSupp()");
            return successfullyExecuted;
        }

        /// <summary>
        /// This method is used to Update Row in MCS_PMT_SUP table
        /// </summary>
        /// <param name="permitSuppDto"></param>
        /// <returns></returns>
        public bool updatePermitSupp(PermitSuppDto permitSuppDto)
        {
            // Same true-or-throw contract as insertPermitSupp.
            bool successfullyExecuted = false;
            logger.debug("Entering in PermitSuppDaoSql.updatePermitSupp()");
            //Declaring Arguments 
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // The row is matched by the DTO's four key values. If no row has that key,
                // ExecuteNonQuery changes nothing and the method still returns true, because the
                // affected-row count is not checked.
                cstmt = _daoImpl.CreateIDbCommand(connection, UPDATE_PERMITSUPP);

                // Reuses the insert's parameter builder, so any DTO field added there is available
                // to the UPDATE text by its placeholder name.
                IDbDataParameter[] UpdateProfileArr = setParameters(cstmt, permitSuppDto);
                _daoImpl.AddRange(cstmt, UpdateProfileArr);
                cstmt.ExecuteNonQuery();
                successfullyExecuted = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitSuppDaoSql.updatePermitSupp() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ PermitSuppDaoSql.updatePermitSupp() @ " + e.Message, e);

            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending in PermitSuppDaoSql.updatePermitSupp()");
            return successfullyExecuted;
        }

        /// <summary>
        /// This method is used to get the next supp number from MCS_PMT_SUP table
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <returns></returns>
        public int getSuppNbr(int can, int fleetExpCcyy)
        {
            // Stays 0 when no row exists for the account and year, so the first number handed out
            // for a new account and year is 0.
            int suppNbr = 0;

            logger.debug("Entering in PermitSuppDaoSql.getSuppNbr()");
            //Declaring Arguments 
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, GET_SUPP_NBR);

                // Exactly two placeholders, CAN and FL_EXP_CCYY, so the array is sized 2.
                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, 2);
                _daoImpl.PopulateIDbDataParameter(Parameters[0], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(Parameters[1], "FL_EXP_CCYY", fleetExpCcyy);

                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                // Only the top row is read, which is the highest SUP_NBR because of the DESC
                // ordering, and it is incremented. With stored numbers 1, 2 and 5 the result is 6;
                // the remaining rows are left unread when the reader closes.
                if (rs.Read())
                {
                    suppNbr = _daoImpl.getIntValue(rs, "SUP_NBR");
                    suppNbr++;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitSuppDaoSql.getSuppNbr() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ PermitSuppDaoSql.getSuppNbr() @ " + e.Message, e);

            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending in PermitSuppDaoSql.getSuppNbr()");
            return suppNbr;
        }

        /// <summary>
        /// This method is used to select data from MCS_PMT_SUP table
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="suppNbr"></param>
        /// <returns></returns>
        public PermitSuppDto getPermitSuppDto(int can, int fleetExpCcyy, int fleetNbr, int suppNbr)
        {
            logger.debug("Entering in PermitSuppDaoSql.getPermitSuppDto()");
            //Declaring Arguments 
            PermitSuppDto dto = null;
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, GET_PERMIT_SUP_DTO);

                // Values are bound by key name. The method's argument order (can, fleetExpCcyy,
                // fleetNbr, suppNbr) differs from the key order here, so callers must pass the
                // expiry year second and the fleet number third.
                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, 4);
                _daoImpl.PopulateIDbDataParameter(Parameters[0], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(Parameters[1], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(Parameters[2], "FL_EXP_CCYY", fleetExpCcyy);
                _daoImpl.PopulateIDbDataParameter(Parameters[3], "SUP_NBR", suppNbr);

                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                // At most one row is expected for a full key. When none matches, the method
                // returns null rather than an empty DTO.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitSuppDaoSql.getPermitSuppDto() - Exception @ " + e.Message, e);
                throw new DaoException("Exception @ PermitSuppDaoSql.getPermitSuppDto() @ " + e.Message, e);

            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending in PermitSuppDaoSql.getPermitSuppDto()");
            return dto;
        }

        /// <summary>
        /// This method is used to select permit supp rows for inquiry from MCS_PMT_SUP table
        /// </summary>
        /// <param name="can"></param>
        /// <param name="permitType"></param>
        /// <param name="permitNbr"></param>
        /// <param name="permitCcyy"></param>
        /// <returns></returns>
        public List<PermitSuppDto> getPermitDtoForInquiry(int can, String permitType, String permitNbr, int permitCcyy)
        {
            logger.debug("Entering in  PermitSuppDaoSql.getPermitDtoForInquiry()");
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;
            List<PermitSuppDto> list = new List<PermitSuppDto>();
            // Starts at 2 for the always-bound CAN and PERMIT_TYPE; each optional filter below
            // adds one, giving 2, 3 or 4 parameters.
            int count = 2;
            String query = "";
            try
            {
                // An empty permitNbr switches the permit-number filter off. The test is against ""
                // only, so a null permitNbr still adds the clause.
                if (permitNbr != "")
                {
                    // Matches rows whose permit range, START_PERMIT_NBR through END_PERMIT_NBR
                    // inclusive, contains the requested number, rather than comparing against a
                    // single column.
                    query += " AND @PERMIT_NBR BETWEEN START_PERMIT_NBR AND END_PERMIT_NBR ";
                    count++;
                }
                // -1 is the sentinel for no expiry-year filter.
                if (permitCcyy != -1)
                {
                    query += " AND FL_EXP_CCYY =@FL_EXP_CCYY ";
                    count++;
                }

                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, count);
                _daoImpl.PopulateIDbDataParameter(Parameters[0], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(Parameters[1], "PERMIT_TYPE", permitType);
                // j starts at the last fixed slot and is incremented before each use, so optional
                // values land in slots 2 and 3 in the order their clauses were added. With
                // permitNbr empty and permitCcyy set, count is 3 and FL_EXP_CCYY takes slot 2.
                int j = 1;
                if (permitNbr != "")
                {
                    j++;
                    _daoImpl.PopulateIDbDataParameter(Parameters[j], "PERMIT_NBR", permitNbr);
                }
                if (permitCcyy != -1)
                {
                    j++;
                    _daoImpl.PopulateIDbDataParameter(Parameters[j], "FL_EXP_CCYY", permitCcyy);
                }
                // ORDER BY must follow every optional AND clause, so it is appended last.
                query += " ORDER BY START_PERMIT_NBR ";

                connection = _daoImpl.getDatabaseConnection();
                // The command text is the fixed base plus the assembled suffix, which is why the
                // whole suffix is built before the command is created.
                cstmt = _daoImpl.CreateIDbCommand(connection, GET_PERMIT_DTO_FOR_INQUIRY + query);
                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                // Every row is mapped; an empty result gives an empty list, never null.
                while (rs.Read())
                {
                    list.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSuppDaoSql.getPermitDtoForInquiry()@" + e.Message, e);
                throw new DaoException("Exception in PermitSuppDaoSql.getPermitDtoForInquiry()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                // Unlike insert and update, this method also disposes its command before closing
                // the connection.
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending PermitSuppDaoSql.getPermitDtoForInquiry()");
            return list;
        }

        /// <summary>
        /// This will return one page of the dataset of the results of the given criteria.
        /// </summary>
        /// <param name="can"></param>
        /// <param name="permitType"></param>
        /// <param name="permitNbr"></param>
        /// <param name="permitCcyy"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet getRecordsForPermitInquiry(int can, String permitType, String permitNbr, int permitCcyy, int currentindex,
            String sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in PermitSuppDaoSql.getRecordsForPermitInquiry()");
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            // Filtered here because the sort text ends up inside ORDER BY and is also handed to
            // givePaged.
            sortExpression = safeSortExpression(sortExpression);
            // Anything other than SortDirection.ASC sorts descending.
            String sortDir = (SortDirection == SortDirection.ASC ? "ASC" : "DESC");
            // Explicit column list for the grid. It leaves out TRIP_PERMIT_TYPE, CASH_DR_ID,
            // OFFICE_ID and the ELEC_DEL columns, so the returned DataSet has none of them.
            String columns = "SELECT CAN,\r\n" +
                             "                                  FL_NBR,\r\n" +
                             "                                  FL_EXP_CCYY,\r\n" +
                             "                                  SUP_NBR,\r\n" +
                             "                                  SESSION_NBR,\r\n" +
                             "                                  FINANCIAL_TRANS,\r\n" +
                             "                                  SUP_TYPE_IND,\r\n" +
                             "                                  SUP_STAT_IND,\r\n" +
                             "                                  SUP_EFF_DT,\r\n" +
                             "                                  BILL_DT,\r\n" +
                             "                                  ORIG_INVOICE_NBR,\r\n" +
                             "                                  ORIG_INVOICE_DT,\r\n" +
                             "                                  INVOICE_NBR,\r\n" +
                             "                                  INVOICE_DT,\r\n" +
                             "                                  PAYMENT_DT,\r\n" +
                             "                                  PERMIT_TYPE,\r\n" +
                             "                                  PERMIT_COUNT,\r\n" +
                             "                                  START_PERMIT_NBR,\r\n" +
                             "                                  END_PERMIT_NBR,\r\n" +
                             "                                  SHIPMENT_DT,\r\n" +
                             "                                  SUP_COMMENT,\r\n" +
                             "                                  INVOICE_GENERATED_F,\r\n" +
                             "                                  CREATE_TS,\r\n" +
                             "                                  CREATE_USERID,\r\n" +
                             "                                  LAST_UPD_TS,\r\n" +
                             "                                  LAST_UPD_USERID,SUPPORT_USERID,WORKSTATION_ID,OWNERSHIP_F";
            // The FROM part ends at the table name; the condition text gathered below is appended
            // straight after it.
            String from = " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_PMT_SUP ";

            IDbDataAdapter da = null;
            DataSet ds = new DataSet();



            try
            {
                // i counts placeholders while conditions are added, and j later walks the
                // parameter array. Each filter block therefore has a twin further down with the
                // identical test, and the two must stay in step.
                int j = 0;
                string query = "";
                int i = 0;
                da = _daoImpl.CreateIDbDataAdapter();
                // -1 switches off the account filter, and blank strings or -1 switch off the other
                // three. With all four off the query returns every row of the table.
                if (can != -1)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " CAN =@CAN_IN ");
                    i++;

                }
                if (StringUtil.isNotBlank(permitNbr))
                {
                    // Range test, as in the inquiry list: the permit number must fall between
                    // START_PERMIT_NBR and END_PERMIT_NBR.
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " @PERMIT_NBR_IN BETWEEN START_PERMIT_NBR AND END_PERMIT_NBR ");
                    i++;

                }
                if (StringUtil.isNotBlank(permitType))
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " PERMIT_TYPE =@PERMIT_TYPE_IN ");
                    i++;

                }
                if (permitCcyy != -1)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " FL_EXP_CCYY =@FL_EXP_CCYY_IN ");
                    i++;
                }
                // ORDER BY is part of CountQuery as well, so the same text serves both the count
                // and the paged select.
                query = query + " ORDER BY " + sortExpression + " " + sortDir;
                String CountQuery = columns + from + query;

                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, CountQuery);


                // Sized by i, the number of filters switched on; with no filters the array is
                // empty.
                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, i);
                if (can != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[j++], "CAN_IN", can);

                }
                if (StringUtil.isNotBlank(permitNbr))
                {
                    // The value is trimmed before binding, while the blank test above decides
                    // whether the filter applies at all.
                    _daoImpl.PopulateIDbDataParameter(Parameters[j++], "PERMIT_NBR_IN", permitNbr.Trim());

                }
                if (StringUtil.isNotBlank(permitType))
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[j++], "PERMIT_TYPE_IN", permitType.Trim());

                }
                if (permitCcyy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[j++], "FL_EXP_CCYY_IN", permitCcyy);
                }
                // -1 asks for a fresh total. Any other value is taken as the caller's earlier
                // total and reused, so turning pages does not recount. The ref argument carries a
                // computed total back.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, Parameters, CountQuery);
                }
                // givePaged receives the base query, the bound parameters, currentindex, count,
                // the sort and the total, and returns the command the adapter fills from.
                da.SelectCommand = _daoImpl.givePaged(connection, Parameters, CountQuery, currentindex, count, sortExpression, sortDir, totalCount);

                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitSuppDaoSql.getRecordsForPermitInquiry()@ " + e.Message, e);
                throw new DaoException("Exception @ PermitSuppDaoSql.getRecordsForPermitInquiry()@ " + e.Message, e);
            }
            finally
            {
                // cstmt served only to create the parameters, and the paged command comes from
                // givePaged. The connection both use is closed here after Fill has run.
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting PermitSuppDaoSql.getRecordsForPermitInquiry()");
            return ds;
        }

        /// <summary>
        /// This method is used to convert resultset row to dto object
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        private PermitSuppDto rsToDto(IDataReader rs)
        {
            // Maps the reader's current row to a new DTO by column name, so column order in the
            // SELECT does not matter. PERMIT_CCYY and SUPPORT_USERID are not read here;
            // fetchPermitSuppDtos sets PermitYr itself afterwards.
            PermitSuppDto permitSuppDto = new PermitSuppDto();
            permitSuppDto.setCan(_daoImpl.getIntValue(rs, "CAN"));
            permitSuppDto.setFleetNbr(_daoImpl.getIntValue(rs, "FL_NBR"));
            permitSuppDto.setFleetExpCcyy(_daoImpl.getIntValue(rs, "FL_EXP_CCYY"));
            permitSuppDto.setSupNo(_daoImpl.getIntValue(rs, "SUP_NBR"));
            permitSuppDto.setSessionNbr(_daoImpl.getIntValue(rs, "SESSION_NBR"));
            permitSuppDto.setFinancialTrans(_daoImpl.getIntValue(rs, "FINANCIAL_TRANS"));
            permitSuppDto.setSupTypeInd(_daoImpl.getStringValue(rs, "SUP_TYPE_IND"));
            permitSuppDto.setSupStatInd(_daoImpl.getStringValue(rs, "SUP_STAT_IND"));
            permitSuppDto.setSupEffDt(_daoImpl.getDateTimeValue(rs, "SUP_EFF_DT"));
            permitSuppDto.setBillDt(_daoImpl.getDateTimeValue(rs, "BILL_DT"));
            permitSuppDto.setOrigInvNbr(_daoImpl.getIntValue(rs, "ORIG_INVOICE_NBR"));
            permitSuppDto.setOrigInvDt(_daoImpl.getDateTimeValue(rs, "ORIG_INVOICE_DT"));
            permitSuppDto.setInvoiceNbr(_daoImpl.getIntValue(rs, "INVOICE_NBR"));
            permitSuppDto.setInvoiceDt(_daoImpl.getDateTimeValue(rs, "INVOICE_DT"));
            permitSuppDto.setPaymentDt(_daoImpl.getDateTimeValue(rs, "PAYMENT_DT"));
            permitSuppDto.setPermitType(_daoImpl.getStringValue(rs, "PERMIT_TYPE"));
            permitSuppDto.setTripPermit(_daoImpl.getStringValue(rs, "TRIP_PERMIT_TYPE"));
            permitSuppDto.setPermitCount(_daoImpl.getIntValue(rs, "PERMIT_COUNT"));
            permitSuppDto.setStartPermitNbr(_daoImpl.getStringValue(rs, "START_PERMIT_NBR"));
            permitSuppDto.setEndPermitNbr(_daoImpl.getStringValue(rs, "END_PERMIT_NBR"));
            permitSuppDto.setShipmentDt(_daoImpl.getDateTimeValue(rs, "SHIPMENT_DT"));
            permitSuppDto.setSupComment(_daoImpl.getStringValue(rs, "SUP_COMMENT"));
            permitSuppDto.setInvGeneratedF(_daoImpl.getStringValue(rs, "INVOICE_GENERATED_F"));
            permitSuppDto.setCreateTs(_daoImpl.getDateTimeValue(rs, "CREATE_TS"));
            permitSuppDto.setCreateUserId(_daoImpl.getStringValue(rs, "CREATE_USERID"));
            permitSuppDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
            permitSuppDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            // The workstation and ELEC_DEL values go through properties rather than setters.
            // setParameters reads them back through the same properties when writing.
            permitSuppDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            permitSuppDto.ElecDelType = _daoImpl.getStringValue(rs, "ELEC_DEL_TYPE");
            permitSuppDto.ElecDelDetail = _daoImpl.getStringValue(rs, "ELEC_DEL_DTL");
            // CASH_DR_ID is read as an int and written back from the CashDrId property in
            // setParameters.
            permitSuppDto.setCashDrId(_daoImpl.getIntValue(rs, "CASH_DR_ID"));
            permitSuppDto.setOfficeId(_daoImpl.getStringValue(rs, "OFFICE_ID"));
            permitSuppDto.setOwnership(_daoImpl.getStringValue(rs, "OWNERSHIP_F"));
            return permitSuppDto;
        }

        /// <summary>
        /// This method is used to set the parameters
        /// </summary>
        /// <param name="cstmt"></param>
        /// <param name="permitSuppDto"></param>
        /// <returns></returns>
        private IDbDataParameter[] setParameters(IDbCommand cstmt, PermitSuppDto permitSuppDto)
        {
            // Creates all 33 parameters on the given command and fills them by placeholder name
            // for both the INSERT and the UPDATE. The size must match the Populate calls below,
            // because an index past 32 would throw IndexOutOfRangeException.
            IDbDataParameter[] SearchParameters = _daoImpl.CreateIDbDataParameter(cstmt, 33);
            _daoImpl.PopulateIDbDataParameter(SearchParameters[0], "CAN", permitSuppDto.getCan());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[1], "FL_NBR", permitSuppDto.getFleetNbr());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[2], "FL_EXP_CCYY", permitSuppDto.getFleetExpCcyy());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[3], "SUP_NBR", permitSuppDto.getSupNo());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[4], "SESSION_NBR", permitSuppDto.getSessionNbr());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[5], "FINANCIAL_TRANS", permitSuppDto.getFinancialTrans());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[6], "SUP_TYPE_IND", permitSuppDto.getSupTypeInd());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[7], "SUP_STAT_IND", permitSuppDto.getSupStatInd());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[8], "SUP_EFF_DT", permitSuppDto.getSupEffDt());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[9], "BILL_DT", permitSuppDto.getBillDt());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[10], "ORIG_INVOICE_NBR", permitSuppDto.getOrigInvNbr());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[11], "ORIG_INVOICE_DT", permitSuppDto.getOrigInvDt());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[12], "INVOICE_NBR", permitSuppDto.getInvoiceNbr());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[13], "INVOICE_DT", permitSuppDto.getInvoiceDt());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[14], "PAYMENT_DT", permitSuppDto.getPaymentDt());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[15], "PERMIT_TYPE", permitSuppDto.getPermitType());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[16], "TRIP_PERMIT_TYPE", permitSuppDto.getTripPermit());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[17], "PERMIT_COUNT", permitSuppDto.getPermitCount());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[18], "START_PERMIT_NBR",
                permitSuppDto.getStartPermitNbr());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[19], "END_PERMIT_NBR", permitSuppDto.getEndPermitNbr());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[20], "SHIPMENT_DT", permitSuppDto.getShipmentDt());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[21], "SUP_COMMENT", permitSuppDto.getSupComment());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[22], "INVOICE_GENERATED_F", permitSuppDto.getInvGeneratedF());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[23], "CREATE_TS", permitSuppDto.getCreateTs());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[24], "CREATE_USERID", permitSuppDto.getCreateUserId());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[25], "LAST_UPD_TS", permitSuppDto.getLastUpdTs());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[26], "LAST_UPD_USERID", permitSuppDto.getLastUpdUserId());
            // OFFICE_ID is bound ahead of WORKSTATION_ID, matching the INSERT column order.
            _daoImpl.PopulateIDbDataParameter(SearchParameters[27], "OFFICE_ID", permitSuppDto.getOfficeId());
            _daoImpl.PopulateIDbDataParameter(SearchParameters[28], "WORKSTATION_ID", permitSuppDto.WorkStationId);
            _daoImpl.PopulateIDbDataParameter(SearchParameters[29], "ELEC_DEL_TYPE", permitSuppDto.ElecDelType);
            _daoImpl.PopulateIDbDataParameter(SearchParameters[30], "ELEC_DEL_DTL", permitSuppDto.ElecDelDetail);
            _daoImpl.PopulateIDbDataParameter(SearchParameters[31], "CASH_DR_ID", permitSuppDto.CashDrId);
            // The ownership flag to store comes from the VerifyOwnership property, while rsToDto
            // fills it back through setOwnership.
            _daoImpl.PopulateIDbDataParameter(SearchParameters[32], "OWNERSHIP_F", permitSuppDto.VerifyOwnership);
            return SearchParameters;
        }

        /// <summary>
        /// This method is used to select the permit supp row of an invoice from MCS_PMT_SUP table
        /// </summary>
        /// <param name="invoiceNbr"></param>
        /// <returns></returns>
        public PermitSuppDto getPermitDto(int invoiceNbr)
        {
            logger.debug("Entering in PermitSuppDaoSql.getPermitDto()");
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;
            PermitSuppDto Dto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, GET_PERMIT_DTO);
                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, 1);
                _daoImpl.PopulateIDbDataParameter(Parameters[0], "INVOICE_NBR", invoiceNbr);
                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                // Only the first matching row is mapped; no match returns null.
                if (rs.Read())
                {
                    Dto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSuppDaoSql.getPermitDto()@" + e.Message, e);
                throw new DaoException("Exception in PermitSuppDaoSql.getPermitDto()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending PermitSuppDaoSql.getPermitDto()");
            return Dto;
        }

        /// <summary>
        /// This method is used to select permit supp rows for the count report from MCS_PMT_SUP table
        /// </summary>
        /// <param name="permitType"></param>
        /// <param name="startFYear"></param>
        /// <param name="endFYear"></param>
        /// <returns></returns>
        public List<PermitSuppDto> getPermitDtosForCountReport(String permitType, String startFYear, String endFYear)
        {
            logger.debug("Entering in  PermitSuppDaoSql.getPermitDtosForCountReport()");
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;
            List<PermitSuppDto> list = new List<PermitSuppDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, GET_PERMIT_DTOS_FOR_COUNT_REPORT);
                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, 3);
                _daoImpl.PopulateIDbDataParameter(Parameters[0], "PERMIT_TYPE", permitType);
                // The bounds are bound as strings to compare with the six-character CONVERT
                // output. A row created in March of year YYYY becomes 'YYYY03' and matches the
                // bounds 'YYYY01' to 'YYYY12'.
                _daoImpl.PopulateIDbDataParameter(Parameters[1], "START_FYEAR", startFYear);
                _daoImpl.PopulateIDbDataParameter(Parameters[2], "END_FYEAR", endFYear);
                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                // Rows arrive sorted by START_PERMIT_NBR from the SQL, and the list keeps that
                // order.
                while (rs.Read())
                {
                    list.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSuppDaoSql.getPermitDtosForCountReport()@" + e.Message, e);
                throw new DaoException("Exception in PermitSuppDaoSql.getPermitDtosForCountReport()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending PermitSuppDaoSql.getPermitDtosForCountReport()");
            return list;
        }

        /// <summary>
        /// This method is used to select permit supp rows for the permit ledger report from MCS_PMT_SUP table
        /// </summary>
        /// <param name="sessionno"></param>
        /// <param name="trasnid"></param>
        /// <returns></returns>
        public List<PermitSuppDto> getPermitDtosForPermitLedgerReport(String sessionno, String trasnid)
        {
            logger.debug("Entering in  PermitSuppDaoSql.getPermitDtosForPermitLedgerReport()");
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;
            List<PermitSuppDto> list = new List<PermitSuppDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, GET_PERMIT_DTOS_FOR_PERMIT_LEDGER_REPORT);
                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, 2);
                // Session and transaction arrive as strings and are bound against SESSION_NBR and
                // FINANCIAL_TRANS, which rsToDto reads back as ints.
                _daoImpl.PopulateIDbDataParameter(Parameters[0], "SESSION_NBR", sessionno);
                _daoImpl.PopulateIDbDataParameter(Parameters[1], "FINANCIAL_TRANS", trasnid);
                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                while (rs.Read())
                {
                    list.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSuppDaoSql.getPermitDtosForPermitLedgerReport()@" + e.Message, e);
                throw new DaoException("Exception in PermitSuppDaoSql.getPermitDtosForPermitLedgerReport()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending PermitSuppDaoSql.getPermitDtosForPermitLedgerReport()");
            return list;
        }

        /// <summary>
        /// This method is used to get permit supp info from db for WIP searching
        /// </summary>
        /// <param name="can"></param>
        /// <param name="permitType"></param>
        /// <param name="prevPermitNbr"></param>
        /// <param name="permitNo"></param>
        /// <param name="permitYr"></param>
        /// <param name="supNbr"></param>
        /// <param name="legalName"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="count"></param>
        /// <param name="isVendor"></param>
        /// <param name="isInternal"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet searchPermitSuppForWIP(int can, String permitType, String prevPermitNbr, String permitNo, short permitYr,
            short supNbr, String legalName, int currentindex, String sortExpression,
                                     SortDirection sortDirection, int count, bool isVendor, bool isInternal, ref int totalCount)
        {
            DataSet searchResult = new DataSet();
            IDbConnection connection = null;
            IDbCommand stmt = null;
            logger.debug("Entering  in PermitSuppDaoSql.searchPermitSuppForWIP()");
            Dictionary<String, Object> searchParamValues = new Dictionary<string, object>();
            searchParamValues.Add("can", can);
            searchParamValues.Add("permitno", permitNo);
            searchParamValues.Add("permitYr", permitYr);
            searchParamValues.Add("supNbr", supNbr);
            searchParamValues.Add("permitType", permitType);
            searchParamValues.Add("prevPermitNbr", prevPermitNbr);

            // Uses Equals rather than ==, with the same outcome: only ASC sorts ascending.
            String sortDir = (sortDirection.Equals(SortDirection.ASC) ? "ASC" : "DESC");
            IDbDataAdapter ada = null;
            try
            {
                ada = _daoImpl.CreateIDbDataAdapter();
                // Starts as a single space; each condition is added through concateSqlQuery and
                // ends up after the last condition of PERMIT_SUP_FOR_WIP.
                string query = " ";
                int parmCount = 0;
                // The off values differ per filter: can and supNbr are off at -1 or below,
                // permitYr is off at 0 or below, and blank strings switch off the text filters.
                if (can > -1)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " A.CAN = @CAN ");
                    parmCount++;
                }
                if (StringUtil.isNotBlank(permitNo))
                {
                    // permitNo must equal one permit row's PERMIT_NBR exactly, unlike the range
                    // test used by the inquiry methods.
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " B.PERMIT_NBR = @PERMIT_NBR ");
                    parmCount++;
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " B.PERMIT_TYPE = @PERMIT_TYPE ");
                    parmCount++;
                }
                if (StringUtil.isNotBlank(prevPermitNbr))
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " B.PREVIOUS_PERMIT_NBR = @PREVIOUS_PERMIT_NBR ");
                    parmCount++;
                }
                if (permitYr > 0)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " B.PERMIT_CCYY = @PERMIT_CCYY ");
                    parmCount++;
                }
                if (supNbr > -1)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " A.SUP_NBR = @SUP_NBR ");
                    parmCount++;
                }
                // The MCS_BUS_CLIENT name filter is written into the SQL as a quoted literal
                // rather than a parameter, so it does not add to parmCount. getNameSearchWildCard
                // shapes the pattern, and each single quote is then doubled, so ab'c becomes ab''c
                // inside the literal.
                if (StringUtil.isNotBlank(legalName))
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " C.BUS_NAME like '" + _daoImpl.getNameSearchWildCard(legalName).Replace("'", "''") + "'");
                }
                // The vendor-only and non-internal switches add fixed literal conditions and take
                // no parameter slot.
                if (isVendor == true)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " VENDOR_F = 'Y'");
                }
                // Callers that are not internal never get rows whose permit type is OTA.
                if (!isInternal)
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, " B.PERMIT_TYPE != 'OTA'");
                }
                // A blank sort is replaced by CAN, and the result is then passed through the same
                // character filter as every other sort.
                if (StringUtil.isBlank(sortExpression))
                {
                    sortExpression = "CAN";
                }
                sortExpression = safeSortExpression(sortExpression);

                // No ORDER BY is appended to this text; the sort reaches the database only through
                // givePaged.
                string searchMysqlStatement = PERMIT_SUP_FOR_WIP + query;

                connection = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(connection, searchMysqlStatement);
                // Sized by parmCount, which leaves out the literal name, vendor and OTA
                // conditions.
                IDbDataParameter[] SearchParameters = _daoImpl.CreateIDbDataParameter(stmt, parmCount);
                int i = 0;
                // These tests mirror the clause tests above in the same order, so slot i lines up
                // with the placeholders as they were added.
                if (can > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "CAN", can);

                }

                if (StringUtil.isNotBlank(permitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "PERMIT_NBR", permitNo);

                }

                if (StringUtil.isNotBlank(permitType))
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "PERMIT_TYPE", permitType);

                }
                if (StringUtil.isNotBlank(prevPermitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "PREVIOUS_PERMIT_NBR", prevPermitNbr);

                }
                if (permitYr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "PERMIT_CCYY", permitYr);

                }
                if (supNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "SUP_NBR", supNbr);

                }

                // -1 requests a new total; otherwise the caller's total is reused, as in the other
                // paged searches.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, SearchParameters, searchMysqlStatement);

                }

                ada.SelectCommand = _daoImpl.givePaged(connection, SearchParameters, searchMysqlStatement, currentindex, count, sortExpression,
                                              sortDir, totalCount);


                ada.Fill(searchResult);


            }
            catch (Exception ex)
            {
                // Unlike the other methods, this fatal log line omits the exception. Its message
                // and the inner exception travel only in the DaoException.
                logger.fatal("Exception in  PermitSuppDaoSql.searchPermitSuppForWIP()");
                throw new DaoException("Exception @ PermitSuppDaoSql.searchPermitSuppForWIP() @ " + ex.Message, ex);


            }
            finally
            {
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting in PermitSuppDaoSql.searchPermitSuppForWIP()");
            return searchResult;
        }

        /// <summary>
        /// This method is used to get permit supp data from MCS_PMT_SUP
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleet"></param>
        /// <param name="fleetExpCcYy"></param>
        /// <param name="supNbr"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet getPermitSuppForWIP(int can, short fleet, short fleetExpCcYy, short supNbr, int currentindex,
            String sortExpression, SortDirection SortDirection, ref int count, ref int totalCount)
        {
            // The base query's WHERE already holds the O/I status filter, so each optional filter
            // is appended with AND.
            String sql = "SELECT *\r\n                FROM " + BasicDao.SCHEMA_TRANS +
                         ".MCS_PMT_SUP\r\n                WHERE (SUP_STAT_IND IN ('O','I'))";
            IDbDataAdapter ada = null;
            DataSet resultSet = new DataSet();
            IDbConnection connection = null;
            IDbCommand stmt = null;

            // Filtered because it is concatenated into ORDER BY below and also handed to
            // givePaged.
            sortExpression = safeSortExpression(sortExpression);

            String sortDir = (SortDirection == SortDirection.ASC ? "ASC" : "DESC");
            logger.debug("Entering  in PermitSuppDaoSql.getPermitSuppForWIP()");
            Dictionary<String, Object> searchParamValues = new Dictionary<string, object>();
            try
            {
                int i = 0;
                int parmCount = 0;
                ada = _daoImpl.CreateIDbDataAdapter();
                if (can > -1)
                {
                    sql += " AND CAN=@CAN_IN";
                    parmCount++;

                }
                if (fleet > -1)
                {
                    sql += " AND FL_NBR=@FL_NBR";
                    parmCount++;

                }
                if (fleetExpCcYy > -1)
                {
                    sql += " AND FL_EXP_CCYY=@FL_EXP_CCYY";
                    parmCount++;

                }
                if (supNbr > -1)
                {
                    sql += " AND SUP_NBR=@SUP_NBR";
                    parmCount++;

                }
                sql = sql + "  ORDER BY " + sortExpression + " " + sortDir;

                // The count runs on the full statement, ORDER BY included.
                String CountQuery = sql;
                connection = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(connection, CountQuery);




                IDbDataParameter[] SearchParameters = _daoImpl.CreateIDbDataParameter(stmt, parmCount);

                // These tests must pick the same filters as the clause tests above, in the same
                // order, so that slot i matches its placeholder; with -1 as the off value they do.
                if (can != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "CAN_IN", can);
                }

                if (fleet != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "FL_NBR", fleet);
                }

                if (fleetExpCcYy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "FL_EXP_CCYY", fleetExpCcYy);

                }

                if (supNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(SearchParameters[i++], "SUP_NBR", supNbr);

                }
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, SearchParameters, CountQuery);
                }
                // sql is the same text as CountQuery. count is taken by ref but only read here.
                ada.SelectCommand = _daoImpl.givePaged(connection, SearchParameters, sql, currentindex, count, sortExpression,
                                              sortDir, totalCount);


                ada.Fill(resultSet);



            }
            catch (DbException dbEx)
            {
                // Database errors are caught first and everything else second, but both end up as
                // DaoException with the original as the inner exception.
                logger.fatal("Exception in  PermitSuppDaoSql.getPermitSuppForWIP()@ " + dbEx.Message, dbEx);
                throw new DaoException("Exception @ PermitSuppDaoSql.getPermitSuppForWIP()@ " + dbEx.Message, dbEx);


            }
            catch (Exception loginDtoException)
            {
                logger.fatal("Exception occured in PermitSuppDaoSql.getPermitSuppForWIP()  @ "
                    + loginDtoException.Message, loginDtoException);
                throw new DaoException("Exception @ PermitSuppDaoSql.getPermitSuppForWIP() @ " + loginDtoException.Message, loginDtoException);

            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("exiting PermitSuppDaoSql.getPermitSuppForWIP()");
            return resultSet;
        }

        /// <summary>
        /// Used to delete a row in table - MCS_PMT_SUP
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="supNbr"></param>
        public void deletePermitSupp(int accountNbr, short fltNbr, short fltExpYear, short supNbr)
        {
            logger.debug("Entering in PermitSuppDaoSql.deletePermitSupp()");
            IDbConnection connection = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(connection, DELETE_PERMITSUPP);
                // Four key parameters are bound by name in key order; j just walks the slots.
                IDbDataParameter[] searchParams = _daoImpl.CreateIDbDataParameter(stmt, 4);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(searchParams[j++], "CAN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(searchParams[j++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(searchParams[j++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(searchParams[j++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(stmt, searchParams);
                // The affected-row count is ignored, so deleting a key that does not exist
                // completes without error.
                stmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  PermitSuppDaoSql.deletePermitSupp()@" + e.Message, e);
                throw new DaoException("Exception @ PermitSuppDaoSql.deletePermitSupp()@ " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending in PermitSuppDaoSql.deletePermitSupp()");
        }

        /// <summary>
        /// Used to fetch list of permit supp details
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fltNbr"></param>
        /// <param name="PermitYr"></param>
        /// <param name="supNbr"></param>
        /// <param name="suppStatus"></param>
        /// <returns></returns>
        public List<PermitSuppDto> fetchPermitSuppDtos(int can, short fltNbr, short PermitYr, short? supNbr, String[] suppStatus)
        {
            logger.debug("Entering in PermitSuppDaoSql.fetchPermitSuppDtos()");

            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;
            List<PermitSuppDto> list = new List<PermitSuppDto>();
            // Starts from the joined base text, whose WHERE already holds the join conditions.
            String sqlQuery = FETCH_PERMIT_SUPP_DTOS;
            int j = 0;
            try
            {
                // Here 0 or below switches off the account, fleet and permit-year filters, unlike
                // the -1 sentinel of the WIP methods.
                if (can > 0)
                {
                    sqlQuery += " AND A.CAN=@CAN";
                    j++;
                }
                if (fltNbr > 0)
                {
                    sqlQuery += " AND A.FL_NBR=@FL_NBR";
                    j++;
                }

                if (PermitYr > 0)
                {
                    // The year filter is on the permit row's PERMIT_CCYY, not on FL_EXP_CCYY of
                    // the MCS_PMT_SUP row.
                    sqlQuery += " AND B.PERMIT_CCYY=@PERMIT_CCYY";
                    j++;
                }

                // supNbr is nullable. Null skips the filter, as does -1 or below, while 0 is
                // filtered on.
                if (StringUtil.IsNotNull(supNbr) && supNbr > -1)
                {
                    sqlQuery += " AND A.SUP_NBR=@SUP_NBR";
                    j++;
                }
                // Status codes are folded into the SQL by addQueryArray and take no parameter
                // slot, so j counts only the four optional key filters. An empty array means no
                // status filter. A null array makes .Length throw, which reaches the caller as a
                // DaoException.
                if (suppStatus.Length > 0)
                {
                    sqlQuery += _daoImpl.addQueryArray(" AND A.SUP_STAT_IND", suppStatus, true);
                }
                // Sorted by account, then newest fleet expiry year first, then fleet and SUP_NBR.
                sqlQuery += " ORDER BY CAN, FL_EXP_CCYY DESC, FL_NBR, SUP_NBR";

                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, sqlQuery);

                // j is between 0 and 4; the blocks below repeat the tests above in the same order,
                // so slot i matches.
                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, j);
                int i = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[i++], "CAN", can);
                }
                if (fltNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[i++], "FL_NBR", fltNbr);
                }

                if (PermitYr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[i++], "PERMIT_CCYY", PermitYr);
                }


                if (StringUtil.IsNotNull(supNbr) && supNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[i++], "SUP_NBR", supNbr);
                }
                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                while (rs.Read())
                {
                    // rsToDto does not read PERMIT_CCYY, so the permit year from the joined permit
                    // row is added to each DTO here.
                    PermitSuppDto dto = rsToDto(rs);
                    dto.PermitYr = _daoImpl.getShortValue(rs, "PERMIT_CCYY");
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSuppDaoSql.fetchPermitSuppDtos()@" + e.Message, e);
                throw new DaoException("Exception in PermitSuppDaoSql.fetchPermitSuppDtos()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending PermitSuppDaoSql.fetchPermitSuppDtos()");
            return list;
        }

        /// <summary>
        /// This method is used to count the issued permits per permit type for a user's activity
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="badgeNumber"></param>
        /// <param name="portLocation"></param>
        /// <param name="ActivityDate"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <returns></returns>
        public List<PermitCountDto> getPermitCountListForUserActivityService(string userID, string badgeNumber, string portLocation,
                                                            DateTime ActivityDate, DateTime FromDate, DateTime ToDate)
        {
            logger.debug("Entering in PermitSuppDaoSql.getPermitCountListForUserActivityService()");
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;
            List<PermitCountDto> list = new List<PermitCountDto>();
            PermitCountDto dto = null;
            String sqlQuery = FETCH_PERMIT_COUNT_ALL;
            // Three parameters are always bound: user, port location and badge. A date range adds
            // two more.
            int j = 3;
            try
            {
                // The range is added when an activity date is given, or when both ends of a
                // From/To pair are given. A lone From or To with no activity date is ignored, and
                // every date then counts.
                if (ActivityDate != DateTime.MinValue || (FromDate != DateTime.MinValue && ToDate != DateTime.MinValue))
                {
                    // The lower bound is inclusive and the upper bound exclusive, so whole days
                    // are expressed as one midnight up to the next.
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " PMT.LAST_UPD_TS >= @ActivityDateFrom");
                    j++;
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " PMT.LAST_UPD_TS < @ActivityDateTO");
                    j++;
                }
                // GROUP BY comes after any date conditions, giving one row per permit type.
                sqlQuery += " GROUP BY PMT.PERMIT_TYPE ";

                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, sqlQuery);

                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, j);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(Parameters[i++], "LAST_UPD_USERID", userID);
                _daoImpl.PopulateIDbDataParameter(Parameters[i++], "PORT_LOCATION", portLocation);
                _daoImpl.PopulateIDbDataParameter(Parameters[i++], "BADGE_NBR", badgeNumber);

                // When both From and To are set they take precedence over ActivityDate. Times are
                // dropped and one day is added to the end, so From at 14:30 Monday and To at 09:00
                // Wednesday give Monday 00:00 up to, but not including, Thursday 00:00.
                if (FromDate != DateTime.MinValue && ToDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[i++], "ActivityDateFrom", FromDate.Date);
                    _daoImpl.PopulateIDbDataParameter(Parameters[i++], "ActivityDateTO", ToDate.Date.AddDays(1));
                }
                else if (ActivityDate != DateTime.MinValue)
                {
                    // A single activity date covers exactly that calendar day, from its midnight
                    // up to the next.
                    _daoImpl.PopulateIDbDataParameter(Parameters[i++], "ActivityDateFrom", ActivityDate.Date);
                    _daoImpl.PopulateIDbDataParameter(Parameters[i++], "ActivityDateTO", ActivityDate.Date.AddDays(1));
                }

                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                while (rs.Read())
                {
                    // Each grouped row becomes one DTO holding the permit type and its TotalCount.
                    // Types with no matching permits do not appear at all.
                    dto = new PermitCountDto();
                    dto.PermitType = _daoImpl.getStringValue(rs, "PERMIT_TYPE");
                    dto.PermitCount = _daoImpl.getIntValue(rs, "TotalCount");
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSuppDaoSql.getPermitCountListForUserActivityService()@" + e.Message, e);
                throw new DaoException("Exception in PermitSuppDaoSql.getPermitCountListForUserActivityService()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending PermitSuppDaoSql.getPermitCountListForUserActivityService()");
            return list;
        }

        /// <summary>
        /// Lists the current-year HMP and HAP permits of an account that are tied to one VIN.
        /// FETCH_PERMIT_FOR_SERVICE joins supp, permit and MCS_PMT_VEH_SUP rows on the four key
        /// columns, with the vehicle table's ACCOUNT_NBR standing in for CAN. It keeps supp rows in
        /// status C, permits in status A matching the START_PERMIT_NBR, and a PERMIT_EXP_DT year
        /// equal to the database server's current year. Rows come newest PERMIT_EFF_DT first.
        /// </summary>
        public List<PermitInfoServiceDto> getPermitDetailsForService(int can, String vin)
        {
            logger.debug("Entering in PermitSuppDaoSql.getPermitDetailsForService()");
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            IDataReader rs = null;
            List<PermitInfoServiceDto> list = new List<PermitInfoServiceDto>();
            PermitInfoServiceDto dto = null;
            String sqlQuery = FETCH_PERMIT_FOR_SERVICE;
            // Exactly two placeholders, CAN and VIN_ID.
            int j = 2;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, sqlQuery);

                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, j);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(Parameters[i++], "CAN", can);
                _daoImpl.PopulateIDbDataParameter(Parameters[i++], "VIN_ID", vin);

                _daoImpl.AddRange(cstmt, Parameters);
                rs = cstmt.ExecuteReader();
                while (rs.Read())
                {
                    // Each row maps to a service DTO with account, VIN, permit number, type and
                    // effective and expiry dates; the list is empty when nothing matches.
                    dto = new PermitInfoServiceDto();
                    dto.AccountNbr = _daoImpl.getIntValue(rs, "CAN");
                    dto.Vin = _daoImpl.getStringValue(rs, "VIN_ID");
                    dto.PermitNbr = _daoImpl.getStringValue(rs, "PERMIT_NBR");
                    dto.PermitType = _daoImpl.getStringValue(rs, "PERMIT_TYPE");
                    dto.PermitEffDt = _daoImpl.getDateTimeValue(rs, "PERMIT_EFF_DT");
                    dto.PermitExpDt = _daoImpl.getDateTimeValue(rs, "PERMIT_EXP_DT");
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSuppDaoSql.getPermitDetailsForService()@" + e.Message, e);
                throw new DaoException("Exception in PermitSuppDaoSql.getPermitDetailsForService()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending PermitSuppDaoSql.getPermitDetailsForService()");
            return list;
        }



        /// <summary>
        /// Used to fetch list of permit supp details
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fltNbr"></param>
        /// <param name="PermitYr"></param>
        /// <param name="supNbr"></param>
        /// <param name="suppStatus"></param>
        /// <returns></returns>
        public DataSet fetchPermitSuppDto(int can, short fltNbr, short PermitYr, short supNbr, String[] suppStatus,
            int currentIndex, String sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering in PermitSuppDaoSql.fetchPermitSuppDto()");
            IDbConnection connection = null;
            IDbCommand cstmt = null;
            DataSet ds = new DataSet();
            // Filtered because it goes into ORDER BY and is also passed to givePaged.
            sortingText = safeSortExpression(sortingText);
            String sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            IDbDataAdapter ada = null;
            IDataReader rs = null;
            List<PermitSuppDto> list = new List<PermitSuppDto>();
            String sqlQuery = FETCH_PERMIT_SUPP_DTOS;
            int j = 0;
            try
            {
                int i = 0;
                ada = _daoImpl.CreateIDbDataAdapter();

                // Same filters and off values as fetchPermitSuppDtos, except that supNbr is not
                // nullable here and -1 or below switches it off.
                if (can > 0)
                {
                    sqlQuery += " AND A.CAN=@CAN";
                    j++;
                }
                if (fltNbr > 0)
                {
                    sqlQuery += " AND A.FL_NBR=@FL_NBR";
                    j++;
                }

                if (PermitYr > 0)
                {
                    sqlQuery += " AND B.PERMIT_CCYY=@PERMIT_CCYY";
                    j++;
                }

                if (supNbr > -1)
                {
                    sqlQuery += " AND A.SUP_NBR=@SUP_NBR";
                    j++;
                }
                // Status codes again go in through addQueryArray without a parameter slot; an
                // empty array adds no status filter.
                if (suppStatus.Length > 0)
                {
                    sqlQuery += _daoImpl.addQueryArray(" AND A.SUP_STAT_IND", suppStatus, true);
                }

                connection = _daoImpl.getDatabaseConnection();
                cstmt = _daoImpl.CreateIDbCommand(connection, sqlQuery);

                IDbDataParameter[] Parameters = _daoImpl.CreateIDbDataParameter(cstmt, j);
                int k = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[k++], "CAN", can);
                }
                if (fltNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[k++], "FL_NBR", fltNbr);
                }

                if (PermitYr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[k++], "PERMIT_CCYY", PermitYr);
                }

                if (supNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(Parameters[k++], "SUP_NBR", supNbr);
                }
                // The total is taken from the filtered query before ORDER BY is appended, since
                // ordering does not change the count.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, Parameters, sqlQuery);
                }

                // ORDER BY is added only after counting, so the paged select gets the ordered text
                // as well as the sort arguments.
                sqlQuery += " ORDER BY " + sortingText + " " + sortDir + " ";

                // givePaged receives currentIndex, Count and the total along with the ordered
                // query, and returns the command the adapter fills ds from.
                ada.SelectCommand = _daoImpl.givePaged(connection, Parameters, sqlQuery, currentIndex, Count, sortingText, sortDir, totalCount);

                ada.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSuppDaoSql.fetchPermitSuppDto()@" + e.Message, e);
                throw new DaoException("Exception in PermitSuppDaoSql.fetchPermitSuppDto()@" + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                // rs is never opened on this path, so only the command and connection need
                // releasing here.
                if (cstmt != null) cstmt.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Ending PermitSuppDaoSql.fetchPermitSuppDto()");
            return ds;
        }
    }
}
