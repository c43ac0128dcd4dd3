/*
 * Stores and reads rows of coo.MCS_CHECK through the connection and parameter helpers of
 * BasicDaoSql. insertCheck binds a CheckDto through setStatement, which first calls
 * fetchMaxCheckSeqNbr on a separate connection, and then runs INSERT_CHECK, which takes the stored
 * sequence number as the table maximum plus one under an update lock. The two lookup methods each
 * bind one key, read every matching row and map each one through rsToCheckDto into an array. Every
 * public method opens its own connection and closes it in finally. On failure it logs the input
 * and rethrows the error wrapped in a DaoException.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.Common;
using System.Text;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class CheckDaoSql : BasicDaoSql, CheckDao
    {
        private static AppLogger logger = new AppLogger(typeof(CheckDaoSql));

        private static String INSERT_CHECK = "INSERT INTO coo.MCS_CHECK" +
       "(CHECK_SEQ_NBR," +
       "FINANCIAL_TRANS, CHECK_M,ACCOUNT_NBR,CHECK_NBR,CHECK_DT,LAST_UPD_TS,LAST_UPD_USERID)" +
        " SELECT ISNULL(MAX(CHECK_SEQ_NBR), 0) + 1,@FINANCIAL_TRANS_IN,@CHECK_M_IN," +
       "@CARRIER_AC_NBR_IN,@CHECK_NBR_IN,@CHECK_DT_IN,@LAST_UPD_TS_IN,@LAST_UPD_USERID_IN" +
       " FROM coo.MCS_CHECK WITH (UPDLOCK, HOLDLOCK)";

        /// <summary>
        /// Returns one row even on an empty table, with NULL as its value, which
        /// fetchMaxCheckSeqNbr maps to 0. It takes no lock, so the number can be out of date by the
        /// time an insert runs.
        /// </summary>
        private static String FETCH_MAX_CHK_SEQ = "SELECT MAX(CHECK_SEQ_NBR) AS MAX_CHECK_SEQ_NBR_IN FROM coo.MCS_CHECK";

        /// <summary>
        /// Selects every column, so each row carries all the names rsToCheckDto looks up. One
        /// financial transaction can match several checks.
        /// </summary>
        private static String GET_IF_CHECK_DETAIL = " Select * from  coo.MCS_CHECK WHERE FINANCIAL_TRANS =@FINANCIAL_TRANS_IN ";

        private static String GET_IF_CHECK_DETAIL_ODOW = " Select * from  coo.MCS_CHECK WHERE ACCOUNT_NBR =@ACCOUNT_NBR_IN ";

        public CheckDaoSql() : base()
        {
        }
        /// <summary>
        /// inserts a Check
        /// </summary>
        /// <param name="checkDto">Check</param>
        /// <returns>Int value for success or failure</returns>
 
        public int insertCheck(CheckDto checkDto)
        {
            // Returns 1 whenever it returns at all. Any failure, including one raised inside
            // setStatement or fetchMaxCheckSeqNbr, is logged with the dto's values and rethrown as
            // DaoException, so a caller never receives -1.
            logger.debug("Entering in CheckDaoDb2sp.insertCheck()");
            DbCommand stmt = null;
            DbConnection con = null;
            DbDataReader result = null;
            int outValue = -1;
            try
            {
                // The connection comes from the base class and is closed in finally whether or not
                // the insert succeeds.
                con = getDatabaseConnection();
                stmt = CreateDBCommand(con, INSERT_CHECK);
                // The stored sequence number is computed by INSERT_CHECK itself, under lock, in
                // the same statement as the insert.
                setStatement(null, stmt, checkDto);
                // The affected-row count is not checked, because the INSERT ... SELECT form always
                // supplies exactly one row.
                stmt.ExecuteNonQuery();
                outValue = 1;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CheckDaoDb2sp.insertCheck() -Data["
                        + GenUtil.Util.StringUtil.InvokeMethods(checkDto) + "]" + e.Message, e);
                throw new DaoException("Exception : CheckDaoDb2sp.insertCheck() : "
                        + e.Message, e);
            }
            finally
            {
                if (result != null) result.Close();
                // A state above 0 means anything other than ConnectionState.Closed, so a
                // connection that fails after opening is still closed.
                if (con != null && con.State > 0) con.Close();
            }
            logger.debug("Ending of CheckDaoDb2sp.insertCheck()");
            return outValue;
        }

        /// <summary>
        /// set values to columns
        /// </summary>
        /// <param name="methodName">method name, null for insert</param>
        /// <param name="cStmt">Database statement</param>
        ///  <param name="checkDto">Check</param>
        private void setStatement(String methodName, DbCommand cStmt, CheckDto checkDto)
        {
            // Only the null methodName case binds anything. Any other value leaves the command
            // with no parameters.
            if (methodName == null)
            {
                // Eight slots, filled in order 0 to 7. The names given in slots 1 to 7 must match
                // the @ placeholders of INSERT_CHECK.
                DbParameter[] param = CreateDBParameter(cStmt, 8);

                // The next number is read on its own connection before the insert runs; the
                // stored CHECK_SEQ_NBR is taken by INSERT_CHECK from the table under lock, so
                // this bound value is not what is saved.
                int maxCheckSeqNbr = fetchMaxCheckSeqNbr();

                // Both branches bind the maximum plus one: an empty table (0) binds 1, and a
                // maximum of 41 binds 42.
                if (maxCheckSeqNbr == 0)
                {
                    PopulateDBParameter(param[0], "CHECK_SEQ_NBR_IN", 1);
                }   
                else {
                    PopulateDBParameter(param[0], "CHECK_SEQ_NBR_IN", maxCheckSeqNbr + 1);
                }

                PopulateDBParameter(param[1], "FINANCIAL_TRANS_IN", checkDto.getFinancialTransId());
                PopulateDBParameter(param[2], "CHECK_M_IN", checkDto.getCheckM());
                PopulateDBParameter(param[3], "CARRIER_AC_NBR_IN", checkDto.getCarrierAcctNo());
                PopulateDBParameter(param[4], "CHECK_NBR_IN", checkDto.getCheckNbr());
                PopulateDBParameter(param[5], "CHECK_DT_IN", checkDto.getCheckDt());
                PopulateDBParameter(param[6], "LAST_UPD_TS_IN", checkDto.getLastUpdTs());
                // The user id is stored upper-cased. A null user id throws here, and insertCheck
                // wraps that exception in a DaoException.
                PopulateDBParameter(param[7], "LAST_UPD_USERID_IN", checkDto.getLastUpdUserId().ToUpper());

                cStmt.Parameters.AddRange(param);
            }
           
        }

        




        /// <summary>
        /// Gets the highest Check sequence number
        /// </summary>
        /// <returns>max sequence number, 0 if none</returns>
        public int fetchMaxCheckSeqNbr()
        {
            logger.debug("Entering in CheckDaoDb2sp.fetchMaxCheckSeqNbr()");
           
            DbConnection con =null;
            DbDataReader result = null;
            // Starts at 0, so a result with no readable row also returns 0.
            int outValue = 0;

           
            try {
                con = getDatabaseConnection();
                
                result = CreateDBCommand(con, FETCH_MAX_CHK_SEQ).ExecuteReader();
                if (result.Read())
                {                    
                    // MAX over an empty table comes back as DBNull, which is mapped to 0.
                    // Otherwise the value is returned as read; for example, a stored maximum of 41
                    // returns 41.
                    outValue = result["MAX_CHECK_SEQ_NBR_IN"] == System.DBNull.Value ? 0 : Convert.ToInt32(result["MAX_CHECK_SEQ_NBR_IN"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CheckDaoDb2sp.fetchMaxCheckSeqNbr() from database."
                        + e.Message, e);
                throw new DaoException("Exception : CheckDaoDb2sp.fetchMaxCheckSeqNbr(): "
                        + e.Message, e);
            }
            finally {

                if (result != null) result.Close();
                if (con != null && con.State > 0) con.Close();
            }
            logger.debug("Ending of CheckDaoDb2sp.fetchMaxCheckSeqNbr()");
            return outValue;
        }



        /// <summary>
        /// Gets the Check level of detail
        /// </summary>
        /// <param name="financialId">financial transaction id</param>
        /// <returns>Check Dto[]</returns>
        public CheckDto[] getCheckDetailForInquiry(int financialId)
        {

            logger.debug("Entering in CheckDaoDb2sp.getCheckDetailForInquiry()");
            
            DbCommand stmt = null;
            DbConnection con = null;
            DbDataReader result = null;

            CheckDto CheckDtoloc = null;
            // Rows collect in an untyped ArrayList and are copied into a CheckDto[] at the end. No
            // match gives an empty array, not null.
            ArrayList arrayListTemp = new ArrayList();
           

            // Used only to show the lookup key in the failure log.
            Dictionary<string, object> conditions = new Dictionary<string, object>();
            conditions.Add("financialId", financialId);

            try
            {
                con = getDatabaseConnection();
                stmt = CreateDBCommand(con, GET_IF_CHECK_DETAIL);
                
                DbParameter[] param = CreateDBParameter(stmt, 1);
                PopulateDBParameter(param[0], "FINANCIAL_TRANS_IN", financialId);
                stmt.Parameters.AddRange(param);
                
                result = stmt.ExecuteReader();
                
                // Each row goes through rsToCheckDto, whose typed getters throw on a NULL column.
                // In that case the whole call fails with a DaoException and returns no partial
                // list.
                while (result.Read())
                {
                    CheckDtoloc = new CheckDto();
                    CheckDtoloc = rsToCheckDto(result);
                    arrayListTemp.Add(CheckDtoloc);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception CheckDaoDb2sp.getCheckDetailForInquiry()-Data["
                        + GenUtil.Util.StringUtil.GiveStringOfParas(conditions)+"]"
                        + e.Message, e);
                throw new DaoException("Exception : CheckDaoDb2sp.getCheckDetailForInquiry(): "
                        + e.Message, e);
            }
            finally
            {

                if (result != null) result.Close();
                if (con != null && con.State > 0) con.Close();
            }
            logger.debug("Ending of CheckDaoDb2sp.getCheckDetailForInquiry()");
            return (CheckDto[])arrayListTemp.ToArray(typeof(CheckDto));
        }

        /// <summary>
        /// converts result set in columns to table data
        /// </summary>
        /// <param name="rs">result set</param>
        /// <returns>Check Dto</returns>
        private CheckDto rsToDto(DbDataReader rs)
        {
            // Tolerant mapper: each NULL column gets a default (0, 0.00f, empty string or
            // DateTime.MinValue) instead of throwing, and a null reader returns null. Both lookup
            // methods in this class call rsToCheckDto instead.
            CheckDto CheckDtoloc = null;
            if (rs != null)
            {
                CheckDtoloc = new CheckDto();

                CheckDtoloc.setCheckSeqNbr(rs["CHECK_SEQ_NBR"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["CHECK_SEQ_NBR"]));
                CheckDtoloc.setFinancialTransId(rs["FINANCIAL_TRANS"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["FINANCIAL_TRANS"]));
                // CHECK_M goes through Convert.ToSingle, so any numeric column type converts,
                // unlike the GetDecimal read in rsToCheckDto.
                CheckDtoloc.setCheckM(rs["CHECK_M"] == System.DBNull.Value ? 0.00f : Convert.ToSingle(rs["CHECK_M"]));
                CheckDtoloc.setCarrierAcctNo(rs["ACCOUNT_NBR"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["ACCOUNT_NBR"]));
                CheckDtoloc.setCheckNbr(rs["CHECK_NBR"] == System.DBNull.Value ? "" : Convert.ToString(rs["CHECK_NBR"]));
                CheckDtoloc.setCheckDt(rs["CHECK_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CHECK_DT"]));
                CheckDtoloc.setLastUpdTs(rs["LAST_UPD_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                CheckDtoloc.setLastUpdUserId(rs["LAST_UPD_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));

            }
            return CheckDtoloc;
        }



        /// <summary>
        /// Gets Check for Odow
        /// </summary>
        /// <param name="accountno">account number</param>
        /// <returns>Check Dto[]</returns>
        public CheckDto[] getCheckDetailForMonthlyPaymentOdow(int accountno)
        {

            logger.debug("Entering in CheckDaoDb2sp.getCheckDetailForMonthlyPaymentOdow()");
           
            DbCommand stmt = null;
            DbConnection con = null;
            DbDataReader result = null;

            CheckDto CheckDtoloc = null;
            // Same flow as getCheckDetailForInquiry, keyed on ACCOUNT_NBR instead of
            // FINANCIAL_TRANS. No match gives an empty array.
            ArrayList arrayListTemp = new ArrayList();

            
            Dictionary<string, object> conditions = new Dictionary<string, object>();
            // Used only to show the account number in the failure log.
            conditions.Add("accountno", accountno);

            try
            {
                con = getDatabaseConnection();
                stmt = CreateDBCommand(con, GET_IF_CHECK_DETAIL_ODOW);

                DbParameter[] param = CreateDBParameter(stmt, 1);
                PopulateDBParameter(param[0], "ACCOUNT_NBR_IN", accountno);
                stmt.Parameters.AddRange(param);
               
                result = stmt.ExecuteReader();
                while (result.Read())
                {
                    CheckDtoloc = new CheckDto();
                    CheckDtoloc = rsToCheckDto(result);
                    arrayListTemp.Add(CheckDtoloc);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception CheckDaoDb2sp.getCheckDetailForMonthlyPaymentOdow()-Data["
                        + GenUtil.Util.StringUtil.GiveStringOfParas(conditions) + "]"
                        + e.Message, e);
                throw new DaoException("Exception : CheckDaoDb2sp.getCheckDetailForMonthlyPaymentOdow(): "
                        + e.Message, e);
            }
            finally
            {

                if (result != null) result.Close();
                if (con != null && con.State > 0) con.Close();
            }
            logger.debug("Ending of CheckDaoDb2sp.getCheckDetailForMonthlyPaymentOdow()");
            return (CheckDto[])arrayListTemp.ToArray(typeof(CheckDto));
        }
        /// <summary>
        /// converts result set in columns to table data
        /// </summary>
        /// <param name="rs">result set</param>
        /// <returns>Check Dto</returns>
        private CheckDto rsToCheckDto(DbDataReader rs)
        {
            CheckDto CheckDtoloc = null;
            // Reads each column by ordinal with a typed getter, so every column must be non-NULL
            // and of the matching type. The ids must be 32-bit ints, and CHECK_M must come back as
            // a decimal before it is narrowed to float. A null reader is the only case that
            // returns null.
            if (rs != null)
            {
                CheckDtoloc = new CheckDto();

                CheckDtoloc.setCheckSeqNbr(rs.GetInt32(rs.GetOrdinal("CHECK_SEQ_NBR")));
               
                     CheckDtoloc.setFinancialTransId(rs.GetInt32(rs.GetOrdinal("FINANCIAL_TRANS")));
                    
                    CheckDtoloc.setCheckM(Convert.ToSingle(rs.GetDecimal(rs.GetOrdinal("CHECK_M"))));
                    
                    CheckDtoloc.setCarrierAcctNo(rs.GetInt32(rs.GetOrdinal("ACCOUNT_NBR")));
                    
                    CheckDtoloc.setCheckNbr(rs.GetString(rs.GetOrdinal("CHECK_NBR")));
                    
                    CheckDtoloc.setCheckDt(rs.GetDateTime(rs.GetOrdinal("CHECK_DT")));
                    
                    CheckDtoloc.setLastUpdTs(rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS")));
                   
                     CheckDtoloc.setLastUpdUserId(rs.GetString(rs.GetOrdinal("LAST_UPD_USERID")));
                   

            }
            return CheckDtoloc;
        }



    }
}
