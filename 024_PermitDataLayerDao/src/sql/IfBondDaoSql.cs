/*
 * Reads and writes bond rows in coo.MCS_IF_BOND and appends rows to its history table
 * coo.MCS_IF_BOND_HIST, using plain ADO.NET commands on connections from getDatabaseConnection in
 * the base class. Each public method opens its own connection, builds one command from a static
 * SQL string, binds named parameters, and closes the connection in a finally block, so no
 * connection or command is shared between calls. Most reads send each row through rsToDto, while
 * GetBondHistory maps its history row inline. Writes fill their parameters through
 * setStatementForInsert, setStatementForUpdate or setStatementForInsertHistory. Each public method
 * logs a failure and rethrows it as a DaoException that wraps the original error.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// This class is a subclass of the BasicDaoSql class through which it will make all database operations required for
    /// persisting IfBond instance
    /// This is the IfBond DAO class for SQL Server
    /// </summary>
    public class IfBondDaoSql : BasicDaoSql, IfBondDao
    {

        #region Data Members for class

        /// <summary>
        /// One logger is shared by all instances. Methods log entry at debug level and failures at
        /// fatal level before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(IfBondDaoSql));

        /// <summary>
        /// Selects the single bond for a CAN and FL_NBR pair. SELECT * is fine here because rsToDto
        /// reads columns by name, but every column name it reads must exist in the table.
        /// </summary>
        private static string SQL_GET_BOND_DETAILS = @"SELECT * FROM coo.MCS_IF_BOND 
                                                      WHERE CAN = @CAN AND FL_NBR = @FL_NBR ";

        /// <summary>
        /// Has eighteen placeholders, each bound by name in setStatementForInsert. A new column
        /// needs a placeholder here, a parameter with the same name there, and a larger parameter
        /// array.
        /// </summary>
        private static string SQL_INSERT_BOND_DETAILS = @"INSERT INTO coo.MCS_IF_BOND(CAN, FL_NBR,
                                                         CALC_BOND_M, CALC_DT, PERMANENT_BOND_F, BOND_EFF_DT, 
                                                         BOND_STATUS, BOND_STATUS_DT, CASH_BOND_M,CASH_BOND_POST_DT,
                                                         SURETY_BOND_M, SURETY_BOND_COMPANY, SURETY_BOND_EXP_DT,
                                                         SURETY_BOND_NBR, CREATE_TS,CREATE_USERID,
                                                         LAST_UPD_TS, LAST_UPD_USERID) 
                                                         VALUES(@CAN, @FL_NBR, @CALC_BOND_M, @CALC_DT, 
                                                                @PERMANENT_BOND_F,@BOND_EFF_DT, @BOND_STATUS, 
                                                                @BOND_STATUS_DT, @CASH_BOND_M, @CASH_BOND_POST_DT, 
                                                                @SURETY_BOND_M, @SURETY_BOND_COMPANY,@SURETY_BOND_EXP_DT, 
                                                                @SURETY_BOND_NBR, @CREATE_TS, @CREATE_USERID, 
                                                                @LAST_UPD_TS, @LAST_UPD_USERID)";

        /// <summary>
        /// Rewrites every non-key column except CREATE_TS and CREATE_USERID, so the creation audit
        /// values written at insert survive every update. The row is found by the CAN and FL_NBR
        /// pair in the WHERE clause.
        /// </summary>
        private static string SQL_UPDATE_BOND_DETAILS = @"UPDATE coo.MCS_IF_BOND 
                                                        SET CALC_BOND_M = @CALC_BOND_M, 
                                                        CALC_DT = @CALC_DT, 
                                                        PERMANENT_BOND_F = @PERMANENT_BOND_F, 
                                                        BOND_EFF_DT = @BOND_EFF_DT, 
                                                        BOND_STATUS = @BOND_STATUS, 
                                                        BOND_STATUS_DT = @BOND_STATUS_DT, 
                                                        CASH_BOND_M = @CASH_BOND_M, 
                                                        CASH_BOND_POST_DT = @CASH_BOND_POST_DT, 
                                                        SURETY_BOND_M = @SURETY_BOND_M, 
                                                        SURETY_BOND_COMPANY = @SURETY_BOND_COMPANY, 
                                                        SURETY_BOND_EXP_DT = @SURETY_BOND_EXP_DT, 
                                                        SURETY_BOND_NBR = @SURETY_BOND_NBR,
                                                        LAST_UPD_TS = @LAST_UPD_TS, 
                                                        LAST_UPD_USERID = @LAST_UPD_USERID 
                                                        WHERE CAN = @CAN AND FL_NBR = @FL_NBR";

        /// <summary>
        /// Same columns as the bond insert plus BOND_UID. All nineteen placeholders are bound by
        /// name in setStatementForInsertHistory, which adds BOND_UID last even though it is third
        /// here.
        /// </summary>
        private static string SQL_INSERT_BOND_HISTORY_DETAILS = @"INSERT INTO coo.[MCS_IF_BOND_HIST]
                                    (CAN, FL_NBR, BOND_UID, CALC_BOND_M, CALC_DT, PERMANENT_BOND_F, BOND_EFF_DT,
                                     BOND_STATUS, BOND_STATUS_DT, CASH_BOND_M, CASH_BOND_POST_DT, SURETY_BOND_M, 
                                     SURETY_BOND_COMPANY,SURETY_BOND_EXP_DT, SURETY_BOND_NBR, CREATE_TS, 
                                     CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID)
                                     VALUES 
                                    (@CAN, @FL_NBR, @BOND_UID, @CALC_BOND_M, @CALC_DT, @PERMANENT_BOND_F, 
                                     @BOND_EFF_DT,@BOND_STATUS, @BOND_STATUS_DT, @CASH_BOND_M, @CASH_BOND_POST_DT, 
                                     @SURETY_BOND_M, @SURETY_BOND_COMPANY,@SURETY_BOND_EXP_DT, @SURETY_BOND_NBR, 
                                     @CREATE_TS, @CREATE_USERID, @LAST_UPD_TS, @LAST_UPD_USERID)";

        private static string SQL_GET_BOND = @"SELECT * FROM coo.MCS_IF_BOND 
                                              WHERE MONTH(SURETY_BOND_EXP_DT)=@MONTH_IN 
                                              AND YEAR(SURETY_BOND_EXP_DT)=@YEAR_IN";

        /// <summary>
        /// Returns every bond that has a surety expiry date, with no month or year restriction.
        /// </summary>
        private static string SQL_GET_ALL_BOND = @"SELECT * FROM coo.MCS_IF_BOND where SURETY_BOND_EXP_DT is not null";

        /// <summary>
        /// Returns all bonds for one CAN across its FL_NBR values. Every row shares that one CAN,
        /// so the ORDER BY does not set an order among the rows.
        /// </summary>
        private static string GET_BOND_DETAILS = "SELECT * FROM coo.MCS_IF_BOND WHERE CAN=@CAN ORDER BY CAN  ";

        /// <summary>
        /// The correlated subquery picks the highest BOND_UID recorded for the same CAN, so only
        /// the latest history entry comes back. If two rows shared that highest BOND_UID, both
        /// would be returned, and GetBondHistory reads only the first.
        /// </summary>
        private static string GET_BOND_HISTORY_DETAILS = @"SELECT * FROM coo.MCS_IF_BOND_HIST B WHERE B.CAN=@CAN AND BOND_UID=(SELECT MAX(H.BOND_UID) FROM coo.MCS_IF_BOND_HIST H WHERE H.CAN=B.CAN)";

        #endregion

        #region Methods for class

        /// <summary>
        /// This method gets Bond with given CAN and flNbr
        /// </summary>
        /// <param name="can"></param>
        /// <param name="flNbr"></param>
        /// <returns></returns>
        public IfBondDto getBondDetails(int can, int flNbr)
        {
            logger.debug("Entering in IfBondDaoDb2sp.getBondDetails()");

            // paraMap only feeds the fatal log message below. Query parameters are bound
            // separately on the command.
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("can", can);
            paraMap.Add("flNbr", flNbr);

            IfBondDto resultsIfBondDto = null;

            DbConnection con = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                con = getDatabaseConnection();
                stmt = con.CreateCommand();

                stmt.CommandType = CommandType.Text;
                stmt.CommandText = SQL_GET_BOND_DETAILS;
                // Parameters are created from the command itself, so each has the provider's own
                // parameter type.
                DbParameter[] parms = new DbParameter[2];
                for (int i = 0; i <= 1; i++)
                {
                    parms[i] = stmt.CreateParameter();
                }

                // Each name passed to getParameterString matches a placeholder in
                // SQL_GET_BOND_DETAILS; binding is by name.
                parms[0].ParameterName = getParameterString("CAN");
                parms[0].Value = can;
                parms[1].ParameterName = getParameterString("FL_NBR");
                parms[1].Value = flNbr;

                stmt.Parameters.AddRange(parms);

                rs = stmt.ExecuteReader();

                // Only the first row is read, since the CAN and FL_NBR pair is used as the lookup
                // key. When no row matches, resultsIfBondDto stays null and null is returned, so
                // callers must check for it.
                if (rs.Read())
                {
                    resultsIfBondDto = rsToDto(rs);
                }

            }
            catch (Exception ex)
            {
                // The parameter values are logged with the error, then the exception is wrapped in
                // a DaoException so callers see one exception type from this class.
                logger.fatal("Exception in IfBondDaoDb2sp.getBondDetails()-Data[" + StringUtil.GiveStringOfParas(paraMap) + "]" + ex.Message, ex);
                throw new DaoException("Exception : IfBondDaoDb2sp.getBondDetails(): " + ex.Message, ex);

            }
            finally
            {
                // The finally block runs after both success and failure, so the connection is
                // closed either way.
                if (con != null)
                {
                    con.Close();
                    con.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                    rs.Dispose();
                }
            }
            return resultsIfBondDto; ;
        }

        /// <summary>
        /// This method converts ResultSet to IfBondDto
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        private IfBondDto rsToDto(DbDataReader rs)
        {
            // Copies one reader row into a new IfBondDto. The reader must already be on a row,
            // which means Read returned true. DBNull becomes -1 for CAN and FL_NBR, 0 for amounts,
            // DateTime.MinValue for dates and "" for strings. For example, a row with null
            // CASH_BOND_M and CASH_BOND_POST_DT yields 0 and DateTime.MinValue, so a caller cannot
            // tell a stored zero from a missing amount.
            IfBondDto ifBondDto = new IfBondDto();
            ifBondDto.setCan(rs["CAN"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["CAN"]));
            ifBondDto.setFlNbr(rs["FL_NBR"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["FL_NBR"]));
            ifBondDto.setCalcBondAmount(rs["CALC_BOND_M"] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs["CALC_BOND_M"]));
            ifBondDto.setCalcDate(rs["CALC_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CALC_DT"]));
            // String columns pass through Convert.ToString unchanged here, with no trimming or
            // case change on read.
            ifBondDto.setPermanentBondFlag(rs["PERMANENT_BOND_F"] == System.DBNull.Value ? "" : Convert.ToString(rs["PERMANENT_BOND_F"]));
            ifBondDto.setBondEffDate(rs["BOND_EFF_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["BOND_EFF_DT"]));
            ifBondDto.setBondStatus(rs["BOND_STATUS"] == System.DBNull.Value ? "" : Convert.ToString(rs["BOND_STATUS"]));
            ifBondDto.setBondStatusDate(rs["BOND_STATUS_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["BOND_STATUS_DT"]));
            ifBondDto.setCashBondAmount(rs["CASH_BOND_M"] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs["CASH_BOND_M"]));
            ifBondDto.setCashBondPostedDate(rs["CASH_BOND_POST_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CASH_BOND_POST_DT"]));
            ifBondDto.setSuretyBondAmount(rs["SURETY_BOND_M"] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs["SURETY_BOND_M"]));
            ifBondDto.setSuretyBondCompany(rs["SURETY_BOND_COMPANY"] == System.DBNull.Value ? "" : Convert.ToString(rs["SURETY_BOND_COMPANY"]));
            ifBondDto.setSuretyBondExpiryDate(rs["SURETY_BOND_EXP_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["SURETY_BOND_EXP_DT"]));
            ifBondDto.setSuretyBondNbr(rs["SURETY_BOND_NBR"] == System.DBNull.Value ? "" : Convert.ToString(rs["SURETY_BOND_NBR"]));
            ifBondDto.setCreateTs(rs["CREATE_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CREATE_TS"]));
            ifBondDto.setCreateUserId(rs["CREATE_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["CREATE_USERID"]));
            ifBondDto.setLastupdTs(rs["LAST_UPD_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
            ifBondDto.setLastupdUserId(rs["LAST_UPD_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
            return ifBondDto;

        }


        /// <summary>
        /// This method persists the IfBondDTO to the database
        /// </summary>
        /// <param name="ifBondDto"></param>
        /// <returns></returns>
        public bool insertBondDetails(IfBondDto ifBondDto)
        {
            logger.debug("Entering in IfBondDaoDb2sp.insertBondDetails() ");
            

            // rslt is never changed, so the method returns true or throws a DaoException.
            bool rslt = true;
            DbConnection conn = null;
            DbCommand pStmt = null;

            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                pStmt.CommandType = CommandType.Text;
                pStmt.CommandText = SQL_INSERT_BOND_DETAILS;

                // Parameters must be added before ExecuteNonQuery runs, because the statement text
                // holds only placeholders.
                setStatementForInsert(ifBondDto, pStmt);
                // The affected row count is not checked. Any error raised by the insert is caught
                // below and rethrown as a DaoException.
                pStmt.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // The DTO is passed to StringUtil.InvokeMethods to build the log text, so the
                // failing values appear in the fatal log.
                logger.fatal("Exception in IfBondDaoDb2sp.insertBondDetails() -Data[" + StringUtil.InvokeMethods(ifBondDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception : IfBondDaoDb2sp.insertBondDetails() : " + ex.Message, ex);
            }

            finally
            {
                // The command is disposed before the connection is closed, and each step is
                // guarded because either may be null if getDatabaseConnection or CreateCommand
                // threw.
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending in IfBondDaoDb2sp.insertBondDetails() ");
            return rslt;




        }

        /// <summary>
        /// This method updates the details of IfBondDTO to the database
        /// </summary>
        /// <param name="ifBondDto"></param>
        /// <returns></returns>
        public bool updateBondDetails(IfBondDto ifBondDto)
        {
            logger.debug("Entering in IfBondDaoDb2sp.updateBondDetails()");

            
            // rslt stays true, so success is signalled by returning normally rather than by the
            // return value.
            bool rslt = true;
            DbCommand pStmt = null;
            DbConnection conn = null;
            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                pStmt.CommandType = CommandType.Text;
                pStmt.CommandText = SQL_UPDATE_BOND_DETAILS;

                // Binds the fourteen SET values and the two key values in one pass.
                setStatementForUpdate(ifBondDto, pStmt);
                // The returned row count is ignored. An update whose key pair matches no row
                // raises no error and the method still returns true, so insertBondDetails must be
                // used to create a new row.
                pStmt.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IfBondDaoDb2sp.updateBondDetails() -Data[" + StringUtil.InvokeMethods(ifBondDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception : IfBondDaoDb2sp.updateBondDetails() : " + ex.Message, ex);

            }

            finally
            {
                // The connection is closed only if it exists and is not already closed. The
                // command is left to the connection's lifetime here.
                if (conn != null && conn.State!= System.Data.ConnectionState.Closed)
                {
                    conn.Close();
                }
            }

            logger.debug("Ending in IfBondDaoDb2sp.updateBondDetails()");
            return rslt;
        }

        /// <summary>
        /// This method sets the parameters for insert prepared statement
        /// </summary>
        /// <param name="ifBondDto"></param>
        /// <param name="pStmt"></param>
        /// <returns></returns>
        private void setStatementForInsert(IfBondDto ifBondDto, DbCommand pStmt)
        {

            // One parameter per placeholder in SQL_INSERT_BOND_DETAILS. The array size of 18 and
            // the loop bound of 17 must change together.
            DbParameter[] parms = new DbParameter[18];
            for (int i = 0; i <= 17; i++)
            {
                parms[i] = pStmt.CreateParameter();
            }

            parms[0].ParameterName = getParameterString("CAN");
            parms[0].Value = ifBondDto.getCan();
            parms[1].ParameterName = getParameterString("FL_NBR");
            parms[1].Value = ifBondDto.getFlNbr();
            parms[2].ParameterName = getParameterString("CALC_BOND_M");
            parms[2].Value = ifBondDto.getCalcBondAmount();
            parms[3].ParameterName = getParameterString("CALC_DT");
            // Every date value passes through getProperDate from the base class before binding,
            // the same way in all three parameter builders.
            parms[3].Value = getProperDate(ifBondDto.getCalcDate());
            parms[4].ParameterName = getParameterString("PERMANENT_BOND_F");
            // String values are upper-cased before storage, so "abc surety" is stored as "ABC
            // SURETY". If a getter returned null, ToUpper would throw a NullReferenceException,
            // which the caller's try block turns into a DaoException.
            parms[4].Value = ifBondDto.getPermanentBondFlag().ToUpper();
            parms[5].ParameterName = getParameterString("BOND_EFF_DT");
            parms[5].Value = getProperDate(ifBondDto.getBondEffDate());
            parms[6].ParameterName = getParameterString("BOND_STATUS");
            parms[6].Value = ifBondDto.getBondStatus().ToUpper();
            parms[7].ParameterName = getParameterString("BOND_STATUS_DT");
            parms[7].Value = getProperDate(ifBondDto.getBondStatusDate());
            parms[8].ParameterName = getParameterString("CASH_BOND_M");
            parms[8].Value = ifBondDto.getCashBondAmount();
            parms[9].ParameterName = getParameterString("CASH_BOND_POST_DT");
            parms[9].Value = getProperDate(ifBondDto.getCashBondPostedDate());
            parms[10].ParameterName = getParameterString("SURETY_BOND_M");
            parms[10].Value = ifBondDto.getSuretyBondAmount();
            parms[11].ParameterName = getParameterString("SURETY_BOND_COMPANY");
            parms[11].Value = ifBondDto.getSuretyBondCompany().ToUpper();
            parms[12].ParameterName = getParameterString("SURETY_BOND_EXP_DT");
            parms[12].Value = getProperDate(ifBondDto.getSuretyBondExpiryDate());
            parms[13].ParameterName = getParameterString("SURETY_BOND_NBR");
            // SURETY_BOND_NBR is stored exactly as given, without upper-casing, unlike the other
            // string columns.
            parms[13].Value = ifBondDto.getSuretyBondNbr();
            parms[14].ParameterName = getParameterString("CREATE_TS");
            parms[14].Value = getProperDate(ifBondDto.getCreateTs());
            parms[15].ParameterName = getParameterString("CREATE_USERID");
            parms[15].Value = ifBondDto.getCreateUserId().ToUpper();
            parms[16].ParameterName = getParameterString("LAST_UPD_TS");
            parms[16].Value = getProperDate(ifBondDto.getLastupdTs());
            parms[17].ParameterName = getParameterString("LAST_UPD_USERID");
            parms[17].Value = ifBondDto.getLastupdUserId().ToUpper();
            // All parameters are added at once. Calling this twice on one command would add every
            // name a second time.
            pStmt.Parameters.AddRange(parms);
        }

        /// <summary>
        /// This method sets the parameters for update prepared statement
        /// </summary>
        /// <param name="ifBondDto"></param>
        /// <param name="pStmt"></param>
        /// <returns></returns>
        private void setStatementForUpdate(IfBondDto ifBondDto, DbCommand pStmt)
        {

            // Fourteen SET values plus the two WHERE keys. The creation columns are not bound
            // because the update statement does not touch them.
            DbParameter[] parms = new DbParameter[16];
            for (int i = 0; i <= 15; i++)
            {
                parms[i] = pStmt.CreateParameter();
            }

            parms[0].ParameterName = getParameterString("CALC_BOND_M");
            parms[0].Value = ifBondDto.getCalcBondAmount();
            parms[1].ParameterName = getParameterString("CALC_DT");
            parms[1].Value = getProperDate(ifBondDto.getCalcDate());
            parms[2].ParameterName = getParameterString("PERMANENT_BOND_F");
            parms[2].Value = ifBondDto.getPermanentBondFlag().ToUpper();
            parms[3].ParameterName = getParameterString("BOND_EFF_DT");
            parms[3].Value = getProperDate(ifBondDto.getBondEffDate());
            parms[4].ParameterName = getParameterString("BOND_STATUS");
            parms[4].Value = ifBondDto.getBondStatus().ToUpper();
            parms[5].ParameterName = getParameterString("BOND_STATUS_DT");
            parms[5].Value = getProperDate(ifBondDto.getBondStatusDate());
            parms[6].ParameterName = getParameterString("CASH_BOND_M");
            parms[6].Value = ifBondDto.getCashBondAmount();
            parms[7].ParameterName = getParameterString("CASH_BOND_POST_DT");
            parms[7].Value = getProperDate(ifBondDto.getCashBondPostedDate());
            parms[8].ParameterName = getParameterString("SURETY_BOND_M");
            parms[8].Value = ifBondDto.getSuretyBondAmount();
            parms[9].ParameterName = getParameterString("SURETY_BOND_COMPANY");
            parms[9].Value = ifBondDto.getSuretyBondCompany().ToUpper();
            parms[10].ParameterName = getParameterString("SURETY_BOND_EXP_DT");
            parms[10].Value = getProperDate(ifBondDto.getSuretyBondExpiryDate());
            parms[11].ParameterName = getParameterString("SURETY_BOND_NBR");
            parms[11].Value = ifBondDto.getSuretyBondNbr();
            parms[12].ParameterName = getParameterString("LAST_UPD_TS");
            parms[12].Value = getProperDate(ifBondDto.getLastupdTs());
            parms[13].ParameterName = getParameterString("LAST_UPD_USERID");
            parms[13].Value = ifBondDto.getLastupdUserId().ToUpper();
            // The key parameters come last, matching where they appear in the statement text.
            // Binding is still by name, so each name must match its placeholder.
            parms[14].ParameterName = getParameterString("CAN");
            parms[14].Value = ifBondDto.getCan();
            parms[15].ParameterName = getParameterString("FL_NBR");
            parms[15].Value = ifBondDto.getFlNbr();
            pStmt.Parameters.AddRange(parms);
        }


        /// <summary>
        /// This method persists the IfBondHistoryDTO to the database
        /// </summary>
        /// <param name="ifBondHistoryDto"></param>
        /// <returns></returns>
        public bool insertBondHistoryDetails(IfBondHistoryDto ifBondHistoryDto)
        {
            

            // rslt is never changed, so the method returns true or throws a DaoException.
            bool rslt = true;
            DbConnection conn = null;
            DbCommand pStmt = null;
            logger.debug("Entering in IfBondDaoDb2sp0.insertBondHistoryDetails()");

            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                pStmt.CommandType = CommandType.Text;
                pStmt.CommandText = SQL_INSERT_BOND_HISTORY_DETAILS;

                // Adds all nineteen named parameters, including BOND_UID, before execution.
                setStatementForInsertHistory(ifBondHistoryDto, pStmt);
                pStmt.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IfBondDaoDb2sp.insertBondHistoryDetails() -Data[" + StringUtil.InvokeMethods(ifBondHistoryDto) + "]" + ex.Message, ex);
                throw new DaoException("Exception : IfBondDaoDb2sp.insertBondHistoryDetails() : " + ex.Message, ex);
            }
            finally
            {
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending in IfBondDaoDb2sp.insertBondHistoryDetails()");
            return rslt;




        }

        /// <summary>
        /// This method executes the stored procedure to return sequence value
        /// </summary>
        /// <returns></returns>
        public int ExecuteBondHistorySEQ()
        {
            
            // The value 9 is returned unchanged if the procedure yields no rows.
            int result = 9;
            DbConnection conn = null;
            DbCommand cstmt = null;
            DbDataReader rs = null;
            logger.debug("Entering in IfBondDaoDb2sp. ExecuteBondHistorySEQ() ");

            try
            {
                conn = getDatabaseConnection();
                cstmt = conn.CreateCommand();
                // Runs the stored procedure with no parameters and reads the value from its result
                // set, not from an output parameter.
                cstmt.CommandText = "IF_BOND_UID_SEQUENCE";
                cstmt.CommandType = CommandType.StoredProcedure;

                rs = cstmt.ExecuteReader();

                // Every returned row overwrites result, so the last row's "seq" value is the one
                // returned. A null "seq" would make Convert.ToInt32 return 0.
                while (rs.Read())
                {
                    result = Convert.ToInt32(rs["seq"]);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception : IfBondDaoDb2sp.ExecuteBondHistorySEQ() : " + ex.Message, ex);
                throw new DaoException("Exception : IfBondDaoDb2sp.ExecuteBondHistorySEQ() : " + ex.Message, ex);
            }
            finally
            {
                // The reader is closed first, then the command is disposed, then the connection is
                // closed, releasing resources in reverse order of creation.
                if (rs != null)
                {
                    rs.Close();
                }
                if (cstmt != null)
                {
                    cstmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending in IfBondDaoDb2sp.ExecuteBondHistorySEQ()");
            return result;
        }

        /// <summary>
        /// This method sets the parameters for insert prepared statement
        /// </summary>
        /// <param name="ifBondHistoryDto"></param>
        /// <param name="pStmt"></param>
        /// <returns></returns>
        public void setStatementForInsertHistory(IfBondHistoryDto ifBondHistoryDto, DbCommand pStmt)
        {

            // Nineteen parameters: the eighteen bond columns plus BOND_UID. The array size and the
            // loop bound of 18 must change together.
            DbParameter[] parms = new DbParameter[19];
            for (int i = 0; i <= 18; i++)
            {
                parms[i] = pStmt.CreateParameter();
            }

            parms[0].ParameterName = getParameterString("CAN");
            parms[0].Value = ifBondHistoryDto.getCan();
            parms[1].ParameterName = getParameterString("FL_NBR");
            parms[1].Value = ifBondHistoryDto.getFlNbr();
            parms[2].ParameterName = getParameterString("CALC_BOND_M");
            parms[2].Value = ifBondHistoryDto.getCalcBondAmount();
            parms[3].ParameterName = getParameterString("CALC_DT");
            parms[3].Value = getProperDate(ifBondHistoryDto.getCalcDate());
            parms[4].ParameterName = getParameterString("PERMANENT_BOND_F");
            parms[4].Value = ifBondHistoryDto.getPermanentBondFlag().ToUpper();
            parms[5].ParameterName = getParameterString("BOND_EFF_DT");
            parms[5].Value = getProperDate(ifBondHistoryDto.getBondEffDate());
            parms[6].ParameterName = getParameterString("BOND_STATUS");
            // Unlike the other builders, the status is also trimmed here, so " active " is stored
            // as "ACTIVE".
            parms[6].Value = ifBondHistoryDto.getBondStatus().ToString().Trim().ToUpper();
            parms[7].ParameterName = getParameterString("BOND_STATUS_DT");
            parms[7].Value = getProperDate(ifBondHistoryDto.getBondStatusDate());
            parms[8].ParameterName = getParameterString("CASH_BOND_M");
            parms[8].Value = ifBondHistoryDto.getCashBondAmount();
            parms[9].ParameterName = getParameterString("CASH_BOND_POST_DT");
            parms[9].Value = getProperDate(ifBondHistoryDto.getCashBondPostedDate());
            parms[10].ParameterName = getParameterString("SURETY_BOND_M");
            parms[10].Value = ifBondHistoryDto.getSuretyBondAmount();
            parms[11].ParameterName = getParameterString("SURETY_BOND_COMPANY");
            parms[11].Value = ifBondHistoryDto.getSuretyBondCompany().ToUpper();
            parms[12].ParameterName = getParameterString("SURETY_BOND_EXP_DT");
            parms[12].Value = getProperDate(ifBondHistoryDto.getSuretyBondExpiryDate());
            parms[13].ParameterName = getParameterString("SURETY_BOND_NBR");
            parms[13].Value = ifBondHistoryDto.getSuretyBondNbr();
            parms[14].ParameterName = getParameterString("CREATE_TS");
            parms[14].Value = getProperDate(ifBondHistoryDto.getCreateTs());
            parms[15].ParameterName = getParameterString("CREATE_USERID");
            parms[15].Value = ifBondHistoryDto.getCreateUserId().ToUpper();
            parms[16].ParameterName = getParameterString("LAST_UPD_TS");
            parms[16].Value = getProperDate(ifBondHistoryDto.getLastupdTs());
            parms[17].ParameterName = getParameterString("LAST_UPD_USERID");
            parms[17].Value = ifBondHistoryDto.getLastupdUserId().ToUpper();
            // BOND_UID is added last although it is the third placeholder in the SQL. This works
            // only because parameters are matched by name.
            parms[18].ParameterName = getParameterString("BOND_UID");
            parms[18].Value = ifBondHistoryDto.getBondUID();
            pStmt.Parameters.AddRange(parms);

        }

        /// <summary>
        /// This method gets BondList for particular Month and Year
        /// </summary>
        /// <param name="Mnth"></param>
        /// <param name="Year"></param>
        /// <returns></returns>
        public List<IfBondDto> SelectBondForReport(int Mnth, int Year)
        {
            logger.debug("Entering in IfBondDaoDb2sp.SelectBondForReport()");

            // paraMap only feeds the fatal log message on failure.
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("Mnth", Mnth);
            paraMap.Add("Year", Year);

            DbConnection con = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            List<IfBondDto> listbondDTO = new List<IfBondDto>();

            try
            {
                con = getDatabaseConnection();
                stmt = con.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = SQL_GET_BOND;
                // The names here are literal strings rather than built with getParameterString,
                // and they carry the same names as the @MONTH_IN and @YEAR_IN placeholders.
                DbParameter[] parms = new DbParameter[2];
                parms[0] = stmt.CreateParameter();
                parms[0].ParameterName = "MONTH_IN";
                parms[0].Value =Mnth;
                parms[1] = stmt.CreateParameter();
                parms[1].ParameterName ="YEAR_IN";
                parms[1].Value = Year;
                stmt.Parameters.AddRange(parms);
                rs = stmt.ExecuteReader();
                // Every matching row is mapped. When nothing matches, an empty list is returned,
                // never null.
                while (rs.Read())
                {
                    listbondDTO.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IfBondDaoDb2sp.SelectBondForReport()-Data[" + StringUtil.GiveStringOfParas(paraMap) + "]" + ex.Message, ex);
                throw new DaoException("Exception : IfBondDaoDb2sp.SelectBondForReport(): " + ex.Message, ex);

            }
            finally
            {
                if (con != null)
                {
                    con.Close();
                    con.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                    rs.Dispose();
                }
            }
            return listbondDTO;
        }

        /// <summary>
        /// This method gets BondList of bonds having a surety bond expiry date
        /// </summary>
        /// <returns></returns>
        public List<IfBondDto> getBonds()
        {
            logger.debug("Entering in IfBondDaoDb2sp.getBonds()");

            DbConnection con = null;
            DbDataReader rs = null;
            List<IfBondDto> listbondDTO = new List<IfBondDto>();

            try
            {
                con = getDatabaseConnection();
                // The query has no parameters; the filter on a non-null expiry is fixed in
                // SQL_GET_ALL_BOND.
                DbCommand stmt = con.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = SQL_GET_ALL_BOND;
                rs = stmt.ExecuteReader();
                // Rows are mapped through the same rsToDto as single lookups, so they get the same
                // null handling. No rows gives an empty list.
                while (rs.Read())
                {
                    listbondDTO.Add(rsToDto(rs));
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, no parameter data is logged, because this query takes
                // none.
                logger.fatal("Exception in IfBondDaoDb2sp.getBonds()" + ex);
                throw new DaoException("Exception : IfBondDaoDb2sp.getBonds()" + ex.Message, ex);

            }
            finally
            {
                if (con != null)
                {
                    con.Close();
                    con.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                    rs.Dispose();
                }
            }
            return listbondDTO;
        }

        /// <summary>
        /// This method fetches Bonds based on canList
        /// </summary>
        /// <param name="CanList"></param>
        /// <returns></returns>
        public IfBondDto[] GetBondDetailReport(int[] CanList)
        {
            logger.debug("Entering in IfBondDaoDb2sp.GetBondDetailReport()");

            // paraMap holds the whole array only for the failure log message.
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("CanList", CanList);

            DbConnection con = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            IfBondDto result = null;

            List<IfBondDto> listIFbondDTO = new List<IfBondDto>();

            try
            {
                con = getDatabaseConnection();
                stmt = con.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = GET_BOND_DETAILS;
                // A one-element array is reused across iterations, and each pass puts a freshly
                // created parameter in it.
                DbParameter[] parms = new DbParameter[1];

                // Runs one query per CAN on the same command and connection. An empty CanList runs
                // no query and yields an empty array. A null CanList makes the foreach throw,
                // which becomes a DaoException. A CAN listed twice returns its rows twice.
                foreach (int can in CanList)
                {
                    parms[0] = stmt.CreateParameter();
                    parms[0].ParameterName = getParameterString("CAN");
                    parms[0].Value = can;
                    stmt.Parameters.AddRange(parms);

                    // Each CAN can return several rows, one per FL_NBR, and all of them are
                    // appended.
                    rs = stmt.ExecuteReader();

                    while (rs.Read())
                    {
                        result = rsToDto(rs);
                        listIFbondDTO.Add(result);
                    }

                    // The reader must be closed before the next ExecuteReader, because a command
                    // cannot run again while its reader is still open.
                    if (rs != null)
                    {
                        rs.Close();
                    }

                    // Clearing the parameters keeps the next AddRange from leaving two @CAN
                    // parameters on the command.
                    stmt.Parameters.Clear();


                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IfBondDaoDb2sp.GetBondDetailReport()-Data[" + StringUtil.GiveStringOfParas(paraMap) + "]" + ex.Message, ex);
                throw new DaoException("Exception : IIfBondDaoDb2sp.GetBondDetailReport()" + ex.Message, ex);
            }
            finally
            {
                if (con != null)
                {
                    con.Close();
                    con.Dispose();
                }
                // On the normal path the last reader is already closed in the loop. This closes it
                // again, or closes a reader left open if an exception interrupted the loop.
                if (rs != null)
                {
                    rs.Close();
                    rs.Dispose();
                }
            }
            // The array keeps the order of CanList, with each CAN's rows grouped together.
            return listIFbondDTO.ToArray();
        }

        /// <summary>
        /// This method gets HistroyBond with particular CAN
        /// </summary>
        /// <param name="Can"></param>
        /// <returns></returns>
        public IfBondHistoryDto GetBondHistory(int Can)
        {
            logger.debug("Entering in IfBondDaoDb2sp.GetBondHistory()");

            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("Can", Can);

            DbConnection con = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            // The DTO is created before the query, so when the CAN has no history the caller gets
            // an empty IfBondHistoryDto rather than null, unlike getBondDetails.
            IfBondHistoryDto result = new IfBondHistoryDto();

            try
            {
                con = getDatabaseConnection();
                stmt = con.CreateCommand();
                stmt.CommandType = CommandType.Text;
                stmt.CommandText = GET_BOND_HISTORY_DETAILS;
                DbParameter[] parms = new DbParameter[1];
                parms[0] = stmt.CreateParameter();
                parms[0].ParameterName = getParameterString("CAN");
                parms[0].Value = Can;

                stmt.Parameters.AddRange(parms);

                rs = stmt.ExecuteReader();

                // Only the first row is read, which is the latest entry selected by the
                // MAX(BOND_UID) subquery.
                if (rs.Read())
                {
                    // Uses the same null defaults as rsToDto. BOND_UID is also mapped, and a null
                    // BOND_UID becomes -1.
                    result.setCan(rs["CAN"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["CAN"]));
                    result.setFlNbr(rs["FL_NBR"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["FL_NBR"]));
                    result.setBondUID(rs["BOND_UID"] == System.DBNull.Value ? -1 : Convert.ToInt32(rs["BOND_UID"]));
                    result.setCalcBondAmount(rs["CALC_BOND_M"] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs["CALC_BOND_M"]));
                    result.setCalcDate(rs["CALC_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CALC_DT"]));
                    result.setPermanentBondFlag(rs["PERMANENT_BOND_F"] == System.DBNull.Value ? "" : Convert.ToString(rs["PERMANENT_BOND_F"]));
                    result.setBondEffDate(rs["BOND_EFF_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["BOND_EFF_DT"]));
                    result.setBondStatus(rs["BOND_STATUS"] == System.DBNull.Value ? "" : Convert.ToString(rs["BOND_STATUS"]));
                    result.setBondStatusDate(rs["BOND_STATUS_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["BOND_STATUS_DT"]));
                    result.setCashBondAmount(rs["CASH_BOND_M"] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs["CASH_BOND_M"]));
                    result.setCashBondPostedDate(rs["CASH_BOND_POST_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CASH_BOND_POST_DT"]));
                    result.setSuretyBondAmount(rs["SURETY_BOND_M"] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs["SURETY_BOND_M"]));
                    result.setSuretyBondCompany(rs["SURETY_BOND_COMPANY"] == System.DBNull.Value ? "" : Convert.ToString(rs["SURETY_BOND_COMPANY"]));
                    result.setSuretyBondExpiryDate(rs["SURETY_BOND_EXP_DT"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["SURETY_BOND_EXP_DT"]));
                    result.setSuretyBondNbr(rs["SURETY_BOND_NBR"] == System.DBNull.Value ? "" : Convert.ToString(rs["SURETY_BOND_NBR"]));
                    result.setCreateTs(rs["CREATE_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["CREATE_TS"]));
                    result.setCreateUserId(rs["CREATE_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["CREATE_USERID"]));
                    result.setLastupdTs(rs["LAST_UPD_TS"] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                    result.setLastupdUserId(rs["LAST_UPD_USERID"] == System.DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));

                }

            }
            catch (Exception ex)
            {
                // The CAN is logged with the error before it is wrapped in a DaoException.
                logger.fatal("Exception in IfBondDaoDb2sp.GetBondHistory()-Data[" + StringUtil.GiveStringOfParas(paraMap) + "]" + ex.Message, ex);
                throw new DaoException("Exception : IfBondDaoDb2sp.GetBondHistory(): " + ex.Message, ex);

            }
            finally
            {
                if (con != null)
                {
                    con.Close();
                    con.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                    rs.Dispose();
                }
            }
            return result;
        }

        #endregion
    }
}
