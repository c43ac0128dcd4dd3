/*
 * Stores and retrieves permit report rows in coo.MCS_PERMIT_REPORT for an account. insertReport
 * binds twelve fields of an ODReportDto through setStatement into a parameterized INSERT.
 * getNewReportSeqId runs a stored procedure and converts its scalar result to an int. getReport
 * selects the account's row with the highest UID and maps it with rsToDto, so the UID stored on
 * insert decides which report counts as the latest. Each public method opens its own connection
 * through getDatabaseConnection and closes it in finally; on any exception it logs at fatal level
 * and rethrows as DaoException with the original as inner exception.
 */
using System;
using System.Data;
using System.Collections.Generic;

using GenUtil.Util;

using GenUtil.Dto.OO;

using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// ODReportDaoSql is Data access object. This object is used for performing
    /// operations described in ODReportDao interface.
    /// </summary>
    public class ODReportDaoSql : BasicDaoSql, ODReportDao
    {
        /// <summary>
        /// The subquery finds the largest UID for the same account, so for rows with UID 5 and 9 on
        /// account 100 only the UID 9 row matches. With no rows for the account, the subquery
        /// yields NULL, nothing matches, and getReport returns null. The single ACCOUNT_NBR
        /// parameter feeds both placeholders.
        /// </summary>
        private string SQL_GET_REPORT = " SELECT * FROM coo.MCS_PERMIT_REPORT WHERE ACCOUNT_NBR =@ACCOUNT_NBR " +
            @"AND UID = (SELECT MAX(UID) FROM coo.MCS_PERMIT_REPORT WHERE ACCOUNT_NBR = @ACCOUNT_NBR)";

        /// <summary>
        /// Instance of AppLogger used for writing log messages
        /// in log files.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODReportDaoSql));

        private static string INSERT_REPORT = " INSERT INTO coo.MCS_PERMIT_REPORT(SRVC_PRVDR_ID,ACCOUNT_NBR,UID,PREPARER_NAME," +
           "PREPARER_PHONE,PREPARER_PHONE_EXT, PREPARER_FAX,INTERNET_ADDR,CELL_NO,BOND_F,LAST_UPD_TS,LAST_UPD_USERID)" +
           "VALUES(@SRVC_PRVDR_ID,@ACCOUNT_NBR_IN,@UID_IN,@PREPARER_NAME_IN," +
           "@PREPARER_PHONE_IN,@PREPARER_PHONE_EXT_IN,@PREPARER_FAX_IN,@INTERNET_ADDR_IN," +
           "@CELL_NO_IN,@BOND_F_IN,@LAST_UPD_TS_IN,@LAST_UPD_USERID_IN)";

        /// <summary>
        /// This is run as a stored procedure, not as SQL text, and its single scalar result becomes
        /// the new report UID.
        /// </summary>
        private static string PERMIT_REPORT_UID_SEQUENCE = "coo.PERMIT_REPORT_UID_SEQUENCE";

        ///<summary>
        ///Insert the Report record in table MCS_PERMIT_REPORT 
        ///</summary>
        ///<param name="reportDto">report to insert</param>  
        public void insertReport(ODReportDto reportDto)
        {
            logger.debug("Entering in ODReportDaoDb2sp.insertReport()");
            DbCommand cStmt = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, INSERT_REPORT);
                // setStatement reads every field of reportDto inside the try, so a failure there,
                // such as a null preparer name, is caught and wrapped the same way as a database
                // error.
                setStatement(null, cStmt, reportDto);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The message includes the DTO as rendered by StringUtil.InvokeMethods, so the
                // failing input can be read from the log.
                logger.fatal("Exception in ODReportDaoDb2sp.insertReport()-Data["+StringUtil.InvokeMethods(reportDto)+"]:" + e.Message,e);
                throw new DaoException("Exception in OdReportDaoDb2sp.insertReport():" + e.Message,e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting of ODReportDaoDb2sp.insertReport()");
        }

        ///<summary>
        ///Returns a new report UID from the sequence procedure
        ///</summary>
        public int getNewReportSeqId()
        {
            logger.debug("Entering ODReportDaoDb2sp.getNewReportSeqId()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            // The initial 1 is overwritten on every path that returns. A failure rethrows. If the
            // procedure yields no row, ExecuteScalar returns null, which Convert.ToInt32 turns
            // into 0. A DB NULL value makes Convert.ToInt32 throw InvalidCastException, which ends
            // in DaoException.
            int reportUID = 1;
            try
            {
                conn = getDatabaseConnection();
                cStmt = conn.CreateCommand();
                cStmt.CommandText = PERMIT_REPORT_UID_SEQUENCE;
                cStmt.CommandType = CommandType.StoredProcedure;
                reportUID = Convert.ToInt32(cStmt.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODReportDaoDb2sp.getNewReportSeqId():" + e.Message,e);
                throw new DaoException("Exception in ODReportDaoDb2sp.getNewReportSeqId():" + e.Message,e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODReportDaoDb2sp.getNewReportSeqId()");
            return reportUID;
        }

        /// <summary>
        /// Builds the twelve INSERT parameters from the DTO and adds them to cStmt. The preparer
        /// name is uppercased directly with ToUpper, so a null name throws NullReferenceException,
        /// which insertReport wraps in DaoException. Phone, extension, fax, internet address and
        /// user id go through PopulateDBParameterToUpper instead. Provider id, account, UID, cell
        /// number, bond flag and timestamp are bound unchanged.
        /// </summary>
        private void setStatement(string methodName, DbCommand cStmt, ODReportDto reportDto)
        {
            // The count 12 must equal the number of slots filled below and the number of
            // placeholders in INSERT_REPORT.
            DbParameter[] dbParams = CreateDBParameter(cStmt,12);
            PopulateDBParameter(dbParams[0], "SRVC_PRVDR_ID", reportDto.getSrvcProviderId());
            PopulateDBParameter(dbParams[1], "ACCOUNT_NBR_IN", reportDto.getAccountNbr());
            PopulateDBParameter(dbParams[2], "UID_IN", reportDto.getUID());
            PopulateDBParameter(dbParams[3], "PREPARER_NAME_IN", reportDto.getPreparerName().ToUpper());
            PopulateDBParameterToUpper(dbParams[4], "PREPARER_PHONE_IN", reportDto.getPreparerPhone());
            PopulateDBParameterToUpper(dbParams[5], "PREPARER_PHONE_EXT_IN", reportDto.getPreparerPhoneExt());
            PopulateDBParameterToUpper(dbParams[6], "PREPARER_FAX_IN", reportDto.getPreparerFax());
            PopulateDBParameterToUpper(dbParams[7], "INTERNET_ADDR_IN", reportDto.getInternetAddr());
            PopulateDBParameter(dbParams[8], "CELL_NO_IN", reportDto.getCellNo());
            PopulateDBParameter(dbParams[9], "BOND_F_IN", reportDto.getBondF());
            PopulateDBParameter(dbParams[10], "LAST_UPD_TS_IN", reportDto.getLastUpdTs());
            PopulateDBParameterToUpper(dbParams[11], "LAST_UPD_USERID_IN", reportDto.getLastUpdUserid());
            cStmt.Parameters.AddRange(dbParams);
        }

        ///<summary>
        ///Method returns the report 
        ///</summary>
        ///<param name="accountNbr">accountNbr</param>
        ///<returns>  Report Dto</returns>  
        public ODReportDto getReport(int accountNbr)
        {
            logger.debug("Entering in ODReportDaoDb2sp.getReport()");
            ODReportDto reportDto = null;
            DbConnection conn = null;
            DbDataReader rs = null;
            // This is used only to render the input into the error message.
            Dictionary<string,object> logMap=new Dictionary<string,object>();
            logMap.Add("accountNbr",accountNbr);

            try
            {
                conn = getDatabaseConnection();
                DbCommand cStmt = CreateDBCommand(conn, SQL_GET_REPORT);
                DbParameter dbParam  = cStmt.CreateParameter();
                PopulateDBParameter(dbParam, "ACCOUNT_NBR", accountNbr);
                cStmt.Parameters.Add(dbParam);
                rs = cStmt.ExecuteReader();
                // Only the first row is mapped; if the query returns none, reportDto stays null
                // and null is returned.
                if (rs.Read())
                {
                    reportDto = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in  ODReportDaoDb2sp.getReport() -Data["+StringUtil.GiveStringOfParas(logMap)+"] "+ e.Message,e);
                throw new DaoException("Exception in ODReportDaoDb2sp.getReport() - " + e.Message,e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending  ODReportDaoDb2sp.getReport()");
            return reportDto;
        }

        /// <summary>
        /// Maps one reader row into a new ODReportDto and replaces DB NULLs with defaults. Account
        /// number becomes -1, provider id and UID become 0, text columns become an empty string and
        /// the timestamp becomes DateTime.MinValue.
        /// </summary>
        private ODReportDto rsToDto(DbDataReader rs)
        {
            ODReportDto reportDto = new ODReportDto();
            reportDto.setAccountNbr(rs["ACCOUNT_NBR"] == DBNull.Value ? -1 : Convert.ToInt32(rs["ACCOUNT_NBR"]));
            reportDto.setSrvcProviderId(rs["SRVC_PRVDR_ID"] == DBNull.Value ? 0 : Convert.ToInt32(rs["SRVC_PRVDR_ID"]));
            reportDto.setUID(rs["UID"] == DBNull.Value ? 0 : Convert.ToInt32(rs["UID"]));
            reportDto.setBondF(rs["BOND_F"] == DBNull.Value ? "" : Convert.ToString(rs["BOND_F"]));
            reportDto.setPreparerName(rs["PREPARER_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["PREPARER_NAME"]));
            reportDto.setPreparerPhone(rs["PREPARER_PHONE"] == DBNull.Value ? "" : Convert.ToString(rs["PREPARER_PHONE"]));
            reportDto.setPreparerPhoneExt(rs["PREPARER_PHONE_EXT"] == DBNull.Value ? "" : Convert.ToString(rs["PREPARER_PHONE_EXT"]));
            reportDto.setPreparerFax(rs["PREPARER_FAX"] == DBNull.Value ? "" : Convert.ToString(rs["PREPARER_FAX"]));
            reportDto.setInternetAddr(rs["INTERNET_ADDR"] == DBNull.Value ? "" : Convert.ToString(rs["INTERNET_ADDR"]));
            reportDto.setCellNo(rs["CELL_NO"] == DBNull.Value ? "" : Convert.ToString(rs["CELL_NO"]));
            reportDto.setLastUpdTs(rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
            reportDto.setLastUpdUserid(rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
            return reportDto;
        }

    }
}
