/*
 * Reads and writes permit bond records in MCS_PERMIT_BOND and its history table
 * MCS_PERMIT_BOND_HIST, using parameterized SQL held in static strings. Each data-access method
 * opens its own connection with getDatabaseConnection, builds a command with CreateDBCommand,
 * fills a DbParameter array (through one of the setStatement helpers or inline), runs the command
 * and closes the connection in a finally block, so no connection or command is shared between
 * calls. Reads turn database NULLs into fixed defaults, either in rsToDto or in the inline mapping
 * in GetBondHistory. Any failure is logged together with the input values and rethrown wrapped in
 * a DaoException. The two inquiry methods apply the same date range and optional status filter,
 * one returning the total count and the other one page of rows, so a paged grid can use both
 * together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using GenUtil.Util;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements ODBondDao using helpers from BasicDaoSql for connections, commands and parameter
    /// arrays. The class holds no instance fields, only static SQL text and a logger, so all
    /// per-call state lives in local variables inside each method.
    /// </summary>
    public class ODBondDaoSql : BasicDaoSql, ODBondDao
    {
        /// <summary>
        /// Shared by all instances. Each method that opens a connection logs entry and exit at
        /// debug level and logs failures at fatal level before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODBondDaoSql));

        /// <summary>
        /// Returns every column of the bond rows for one account. getBondDetails maps only the
        /// first row returned, and there is no ORDER BY, so the query does not fix which row comes
        /// first when several rows share an ACCOUNT_NBR.
        /// </summary>
        private static string SQL_GET_BOND_DETAILS = "SELECT * FROM MCS_PERMIT_BOND WHERE ACCOUNT_NBR = @ACCOUNT_NBR ";
        
        /// <summary>
        /// Has seventeen named placeholders, which setStatementForInsert fills. Adding a column
        /// means adding a placeholder here, adding a matching parameter there, and raising the
        /// array size of 17 in that method.
        /// </summary>
        private static string SQL_INSERT_BOND_DETAILS = @"INSERT INTO coo.MCS_PERMIT_BOND(ACCOUNT_NBR, 
                                                         CASH_BOND_NBR, CASH_BOND_POST_DT, CASH_BOND_M, BONDHOLDER_NAME, 
                                                         BOND_EFF_DT,BOND_STATUS, BOND_STATUS_DT, SURETY_BOND_M,SURETY_BOND_COMPANY,
                                                         SURETY_BOND_EXP_DT, SURETY_BOND_NBR, MCS_COMMENT,
                                                         CREATE_TS, CREATE_USERID,LAST_UPD_TS,
                                                         LAST_UPD_USERID) 
                                                         VALUES(@ACCOUNT_NBR, @CASH_BOND_NBR, @CASH_BOND_POST_DT, @CASH_BOND_M, 
                                                                @BONDHOLDER_NAME,@BOND_EFF_DT,@BOND_STATUS, @BOND_STATUS_DT, 
                                                                @SURETY_BOND_M, @SURETY_BOND_COMPANY, @SURETY_BOND_EXP_DT, 
                                                                @SURETY_BOND_NBR, @MCS_COMMENT,@CREATE_TS, 
                                                                @CREATE_USERID, @LAST_UPD_TS, @LAST_UPD_USERID)";

        /// <summary>
        /// History rows carry the same bond columns as the live table plus BOND_UID. The UID is
        /// supplied from the DTO rather than generated by this statement.
        /// setStatementForInsertHistory binds all eighteen placeholders.
        /// </summary>
        private static string SQL_INSERT_BOND_HISTORY_DETAILS = @"INSERT INTO coo.[MCS_PERMIT_BOND_HIST]
                                    (ACCOUNT_NBR, BOND_UID,CASH_BOND_NBR,CASH_BOND_POST_DT,CASH_BOND_M,BONDHOLDER_NAME
                                     ,BOND_EFF_DT,BOND_STATUS,BOND_STATUS_DT,SURETY_BOND_M,SURETY_BOND_COMPANY,SURETY_BOND_EXP_DT
                                     ,SURETY_BOND_NBR,MCS_COMMENT,CREATE_TS,CREATE_USERID,LAST_UPD_TS,LAST_UPD_USERID)
                                     VALUES 
                                    (@ACCOUNT_NBR,@BOND_UID,@CASH_BOND_NBR,@CASH_BOND_POST_DT,@CASH_BOND_M,@BONDHOLDER_NAME
                                     ,@BOND_EFF_DT,@BOND_STATUS,@BOND_STATUS_DT,@SURETY_BOND_M,@SURETY_BOND_COMPANY,@SURETY_BOND_EXP_DT
                                     ,@SURETY_BOND_NBR,@MCS_COMMENT,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID)";

        /// <summary>
        /// Overwrites every bond column except CREATE_TS and CREATE_USERID, which keep the values
        /// written at insert. It applies to all rows matching ACCOUNT_NBR. setStatementForUpdate
        /// binds these fifteen placeholders.
        /// </summary>
        private static string SQL_UPDATE_BOND_DETAILS = @"UPDATE coo.MCS_PERMIT_BOND
                                                        SET CASH_BOND_NBR = @CASH_BOND_NBR,
                                                            CASH_BOND_POST_DT = @CASH_BOND_POST_DT,
                                                            CASH_BOND_M = @CASH_BOND_M,
                                                            BONDHOLDER_NAME = @BONDHOLDER_NAME,
                                                            BOND_EFF_DT = @BOND_EFF_DT,
                                                            BOND_STATUS = @BOND_STATUS,
                                                            BOND_STATUS_DT = @BOND_STATUS_DT,
                                                            SURETY_BOND_M = @SURETY_BOND_M,
                                                            SURETY_BOND_COMPANY = @SURETY_BOND_COMPANY,
                                                            SURETY_BOND_EXP_DT = @SURETY_BOND_EXP_DT,
                                                            SURETY_BOND_NBR = @SURETY_BOND_NBR,
                                                            MCS_COMMENT = @MCS_COMMENT,                                                            
                                                            LAST_UPD_TS = @LAST_UPD_TS,
                                                            LAST_UPD_USERID = @LAST_UPD_USERID
                                                            WHERE ACCOUNT_NBR = @ACCOUNT_NBR";


        /// <summary>
        /// Keeps only the account's history rows whose BOND_UID equals the largest UID recorded for
        /// that account. For example, with UIDs 4, 9 and 12 for an account, only the row with 12 is
        /// returned. An account with no history rows yields an empty result.
        /// </summary>
        private static string GET_BOND_HISTORY_DETAILS = "SELECT * FROM coo.MCS_PERMIT_BOND_HIST B WHERE B.ACCOUNT_NBR=@ACCOUNT_NBR AND BOND_UID=(SELECT MAX(H.BOND_UID) FROM MCS_PERMIT_BOND_HIST H WHERE H.ACCOUNT_NBR=B.ACCOUNT_NBR)";

        /// <summary>
        /// This method returns the Bond information for the given account no.
        /// </summary>
        ///<param name="accno"> accout no</param>
        ///<returns>ODBondDto</returns>
        public ODBondDto getBondDetails(int accno)
        {
            logger.debug("Entering in ODBondDaoDb2sp.getBondDetails()");
            // Stays null when no row matches, so an unknown account gives the caller null rather
            // than an empty DTO.
            ODBondDto odBondDto = null;
            DbConnection conn = null;
            DbCommand pStmt = null;
            DbDataReader rs = null;

            // Used only to put the account number into the fatal log message if the query fails.
            Dictionary<String, Object> data = new Dictionary<string, object>();
            data.Add("accno", accno);

            try
            {
                conn = getDatabaseConnection();
                pStmt = CreateDBCommand(conn, SQL_GET_BOND_DETAILS);
                // A one-element array, because the query has exactly one placeholder.
                DbParameter[] parms = CreateDBParameter(pStmt, 1);
                PopulateDBParameter(parms[0], DaoConstants.ACCOUNT_NBR, accno);
                pStmt.Parameters.AddRange(parms);

                rs = pStmt.ExecuteReader();

                // Only the first row is mapped, and rsToDto runs inside the try so the DTO is
                // complete before the finally block closes the reader.
                if (rs.Read())
                {
                    odBondDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                // The original exception is logged and also kept as the inner exception of the
                // DaoException, so callers still see the underlying database error.
                logger.fatal("Exception in ODBondDaoDb2sp.getBondDetails()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex);
                throw new DaoException("Exception : ODBondDaoDb2sp.getBondDetails(): " + ex.Message, ex);
            }
            finally
            {
                
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                    rs.Dispose();
                }
                
            }
            logger.debug("Ending of ODBondDaoDb2sp.getBondDetails()");
            return odBondDto;

        }

        /// <summary>
        /// This method Inserts the Bond Dto.
        /// </summary>
        ///<param name="odBondDto"> ODBondDto</param>
        ///<returns>bool</returns>
        public bool insertBondDetails(ODBondDto odBondDto)
        {
            logger.debug("Entering in ODBondDaoDb2sp.insertBondDetails()");
            // Never set to false. Success returns true and any failure leaves through the
            // DaoException thrown in the catch, so a caller never receives false.
            bool retVal = true;
            DbConnection conn = null;
            DbCommand pStmt = null;

            try
            {
                conn = getDatabaseConnection();
                pStmt = CreateDBCommand(conn, SQL_INSERT_BOND_DETAILS);
                // Binds all seventeen values before execution. If a DTO getter throws, the command
                // never runs and the error is wrapped like a database failure.
                setStatementForInsert(odBondDto, pStmt);
                // The affected-row count is not used. An error reported by the database surfaces
                // as an exception and is rethrown as a DaoException.
                pStmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODBondDaoDb2sp.insertBondDetails()-Data[" + StringUtil.InvokeMethods(odBondDto) + "] : " + ex.Message, ex);
                throw new DaoException("Exception : ODBondDaoDb2sp.insertBondDetails(): " + ex.Message, ex);
            }
            finally
            {
                // The command is disposed and the connection closed even when execution throws, so
                // a failed insert does not leave the connection open.
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODBondDaoDb2sp.insertBondDetails()");
            return retVal;

        }

        /// <summary>
        /// This method sets the values to the statement.
        /// </summary>
        /// <param name="odBondDto">
        ///         BondDto.
        /// </param>
        /// <param name="pStmt">
        ///         PreparedStatement.
        /// </param>
        /// <exception cref="SQLException">
        ///         If any database related Erroers occur.
        /// </exception>
        private void setStatementForInsert(ODBondDto odBondDto, DbCommand pStmt)
        {
            // The array size must equal the number of placeholders in SQL_INSERT_BOND_DETAILS. A
            // shorter array makes one of the indexed assignments below throw
            // IndexOutOfRangeException.
            DbParameter[] parms = CreateDBParameter(pStmt, 17);

            PopulateDBParameter(parms[0], DaoConstants.ACCOUNT_NBR, odBondDto.getAccNo());

            PopulateDBParameter(parms[1], DaoConstants.CASH_BOND_NBR, odBondDto.getCashBondNo());

            PopulateDBParameter(parms[2], DaoConstants.CASH_BOND_POST_DT, odBondDto.getCashBondPostedDate());

            PopulateDBParameter(parms[3], DaoConstants.CASH_BOND_M, odBondDto.getCashBondAmount());

            PopulateDBParameter(parms[4], DaoConstants.BONDHOLDER_NAME, odBondDto.getBondholderName());

            PopulateDBParameter(parms[5], DaoConstants.BOND_EFF_DT, odBondDto.getBondEffDate());

            // Status, surety company, surety bond number and comment go through
            // PopulateDBParameterToUpper. The bondholder name and both user ids are passed
            // unchanged by this insert.
            PopulateDBParameterToUpper(parms[6], DaoConstants.BOND_STATUS, odBondDto.getBondStatus());

            PopulateDBParameter(parms[7], DaoConstants.BOND_STATUS_DT, odBondDto.getBondStatusDate());

            PopulateDBParameter(parms[8], DaoConstants.SURETY_BOND_M, odBondDto.getSuretyBondAmount());

            PopulateDBParameterToUpper(parms[9], DaoConstants.SURETY_BOND_COMPANY, odBondDto.getSuretyBondCompany());

            PopulateDBParameter(parms[10], DaoConstants.SURETY_BOND_EXP_DT, odBondDto.getSuretyBondExpiryDate());

            PopulateDBParameterToUpper(parms[11], DaoConstants.SURETY_BOND_NBR, odBondDto.getSuretyBondNbr());

            PopulateDBParameterToUpper(parms[12], DaoConstants.MCS_COMMENT, odBondDto.getComment());

            // Both timestamps and both user ids come from the DTO. Nothing here stamps the current
            // time or user, so the caller must set them before inserting.
            PopulateDBParameter(parms[13], DaoConstants.CREATE_TS, odBondDto.getCreateTs());

            PopulateDBParameter(parms[14], DaoConstants.CREATE_USERID, odBondDto.getCreateUserId());
                        
            PopulateDBParameter(parms[15], DaoConstants.LAST_UPD_TS, odBondDto.getLastupdTs());

            PopulateDBParameter(parms[16], DaoConstants.LAST_UPD_USERID, odBondDto.getLastupdUserId());

            pStmt.Parameters.AddRange(parms);
        }

        /// <summary>
        /// This method Inserts the Bond History Dto.
        /// </summary>
        ///<param name="odBondHistoryDto"> Bond History Dto</param>
        ///<returns>bool</returns>
        public bool insertBondHistoryDetails(ODBondHistoryDto odBondHistoryDto)
        {
            logger.debug("Entering in ODBondDaoDb2sp.insertBondHistoryDetails()");
            // Same contract as insertBondDetails: true on success, and a DaoException on any
            // failure.
            bool retVal = true;
            DbConnection conn = null;
            DbCommand pStmt = null;

            try
            {
                conn = getDatabaseConnection();
                pStmt = CreateDBCommand(conn, SQL_INSERT_BOND_HISTORY_DETAILS);
                // setStatementForInsertHistory is public, but here it binds onto a fresh command
                // on a new connection. The history insert therefore does not share a transaction
                // with any other call in this class.
                setStatementForInsertHistory(odBondHistoryDto, pStmt);
                pStmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODBondDaoDb2sp.insertBondHistoryDetails()-Data[" + StringUtil.InvokeMethods(odBondHistoryDto) + "] : " + ex.Message, ex);
                throw new DaoException("Exception : ODBondDaoDb2sp.insertBondHistoryDetails(): " + ex.Message, ex);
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
            logger.debug("Ending of ODBondDaoDb2sp.insertBondHistoryDetails()");
            return retVal;
        }

        /// <summary>
        /// This method returns the next bond history id from the sequence stored procedure
        /// </summary>
        /// <returns>int</returns>
        public int ExecuteBondHistorySEQ()
        {
            logger.debug("Entering in ODBondDaoDb2sp.ExecuteBondHistorySEQ()");

            // Returned unchanged if the procedure produces no row.
            int uidVal = 9;
            DbConnection conn = null;
            DbCommand pStmt   = null;
            DbDataReader rs   = null;

            try
            {
                conn = getDatabaseConnection();
                pStmt = conn.CreateCommand();
                // The procedure is run by name with no parameters. Its result set must contain a
                // column named seq, otherwise the indexer below throws and the call fails with a
                // DaoException.
                pStmt.CommandText = "PERMIT_BOND_UID_SEQUENCE";
                pStmt.CommandType = CommandType.StoredProcedure;

                rs = pStmt.ExecuteReader();
                // If the procedure returned several rows, the loop keeps the value from the last
                // one.
                while (rs.Read())
                {
                    // Convert.ToInt32 throws on DBNull or on a value outside the Int32 range, and
                    // the catch turns that into a DaoException.
                    uidVal = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception : ODBondDaoDb2sp.ExecuteBondHistorySEQ(): " + e.Message, e);
                throw new DaoException("Exception : ODBondDaoDb2sp.ExecuteBondHistorySEQ(): " + e.Message, e);
            }
            finally
            {
                // The reader, command and connection are released in reverse order of creation,
                // whether or not the read succeeded.
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODBondDaoDb2sp.ExecuteBondHistorySEQ()");
            return uidVal;
        }

        /// <summary>
        /// This method Updates the Bond Dto.
        /// </summary>
        ///<param name="odBondDto"> ODBondDto</param>
        ///<returns>bool</returns>
        public bool updateBondDetails(ODBondDto odBondDto)
        {
            logger.debug("Entering in ODBondDaoDb2sp.updateBondDetails()");
            // True even when no row matched the account, because the count returned by
            // ExecuteNonQuery is discarded.
            bool retVal = true;
            DbConnection conn = null;
            DbCommand pStmt = null;

            try
            {
                conn = getDatabaseConnection();
                pStmt = CreateDBCommand(conn, SQL_UPDATE_BOND_DETAILS);
                // setStatementForUpdate trims the status and bondholder name, so a null in either
                // throws inside the try and reaches the caller as a DaoException.
                setStatementForUpdate(odBondDto, pStmt);
                pStmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODBondDaoDb2sp.updateBondDetails()-Data[" + StringUtil.InvokeMethods(odBondDto) + "] " + ex);
                throw new DaoException("Exception : ODBondDaoDb2sp.updateBondDetails(): " + ex.Message, ex);
            }
            finally
            {
                // Closes the connection only if it is not already closed, including after a failed
                // execution.
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODBondDaoDb2sp.updateBondDetails()");
            return retVal;
        }

        /// <summary>
        /// This method converts a DataReader to Dto.
        /// </summary>
        ///<param name="rs"> DataReader.</param>
        ///<returns>ODBondDto</returns>
        private ODBondDto rsToDto(DbDataReader rs)
        {
            // Maps one row by column name and replaces each NULL with a fixed default: -1 for the
            // account number, 0 for amounts, an empty string for text and DateTime.MinValue for
            // dates. As a result, callers cannot tell a NULL column from a stored empty string or
            // zero amount.
            ODBondDto odBondDto = new ODBondDto();

            odBondDto.setAccNo(rs[DaoConstants.ACCOUNT_NBR] == System.DBNull.Value ? -1 : Convert.ToInt32(rs[DaoConstants.ACCOUNT_NBR]));
            odBondDto.setBondEffDate(rs[DaoConstants.BOND_EFF_DT] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.BOND_EFF_DT]));
            odBondDto.setBondStatus(rs[DaoConstants.BOND_STATUS] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.BOND_STATUS]));
            odBondDto.setBondStatusDate(rs[DaoConstants.BOND_STATUS_DT] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.BOND_STATUS_DT]));
            odBondDto.setCashBondNo(rs[DaoConstants.CASH_BOND_NBR] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.CASH_BOND_NBR]));
            odBondDto.setCashBondAmount(rs[DaoConstants.CASH_BOND_M] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs[DaoConstants.CASH_BOND_M]));
            odBondDto.setCashBondPostedDate(rs[DaoConstants.CASH_BOND_POST_DT] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.CASH_BOND_POST_DT]));
            // BONDHOLDER_NAME is looked up by a literal string rather than a DaoConstants entry.
            // The same literal appears in the history mapping and in both binders, so renaming the
            // column means changing every copy.
            odBondDto.setBondholderName(rs["BONDHOLDER_NAME"] == System.DBNull.Value ? "" : Convert.ToString(rs["BONDHOLDER_NAME"]));
            odBondDto.setSuretyBondAmount(rs[DaoConstants.SURETY_BOND_M] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs[DaoConstants.SURETY_BOND_M]));
            odBondDto.setSuretyBondCompany(rs[DaoConstants.SURETY_BOND_COMPANY] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.SURETY_BOND_COMPANY]));
            odBondDto.setSuretyBondExpiryDate(rs[DaoConstants.SURETY_BOND_EXP_DT] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.SURETY_BOND_EXP_DT]));
            odBondDto.setSuretyBondNbr(rs[DaoConstants.SURETY_BOND_NBR] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.SURETY_BOND_NBR]));
            odBondDto.setCreateTs(rs[DaoConstants.CREATE_TS] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.CREATE_TS]));
            odBondDto.setCreateUserId(rs[DaoConstants.CREATE_USERID] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.CREATE_USERID]));
            odBondDto.setLastupdTs(rs[DaoConstants.LAST_UPD_TS] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.LAST_UPD_TS]));
            odBondDto.setLastupdUserId(rs[DaoConstants.LAST_UPD_USERID] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.LAST_UPD_USERID]));
            odBondDto.setComment(rs[DaoConstants.MCS_COMMENT] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.MCS_COMMENT]));
            
            return odBondDto;
        }

        /// <summary>
        /// This method sets the values to the statement for history.
        /// </summary>
        /// <param name="odBondHistoryDto">
        ///         BondHistoryDto.
        /// </param>
        /// <param name="pStmt">
        ///         PreparedStatement.
        /// </param>
        /// <exception cref="SQLException">
        ///         If any database related Erroers occur.
        /// </exception>
        public void setStatementForInsertHistory(ODBondHistoryDto odBondHistoryDto, DbCommand pStmt)
        {
            // Eighteen parameters for the eighteen placeholders in
            // SQL_INSERT_BOND_HISTORY_DETAILS, with BOND_UID bound at index 16.
            DbParameter[] parms = CreateDBParameter(pStmt, 18);

            PopulateDBParameter(parms[0], DaoConstants.ACCOUNT_NBR, odBondHistoryDto.getAccNo());

            PopulateDBParameter(parms[1], DaoConstants.BOND_EFF_DT, odBondHistoryDto.getBondEffDate());

            // Status and bondholder name are trimmed before upper-casing, so ' open ' is stored as
            // 'OPEN'. Trim throws if either getter returns null.
            PopulateDBParameterToUpper(parms[2], DaoConstants.BOND_STATUS, odBondHistoryDto.getBondStatus().Trim());

            PopulateDBParameter(parms[3], DaoConstants.BOND_STATUS_DT, odBondHistoryDto.getBondStatusDate());

            PopulateDBParameter(parms[4], DaoConstants.CASH_BOND_NBR, odBondHistoryDto.getCashBondNo());

            PopulateDBParameter(parms[5], DaoConstants.CASH_BOND_M, odBondHistoryDto.getCashBondAmount());

            PopulateDBParameter(parms[6], DaoConstants.CASH_BOND_POST_DT, odBondHistoryDto.getCashBondPostedDate());

            PopulateDBParameterToUpper(parms[7], "BONDHOLDER_NAME", odBondHistoryDto.getBondholderName().Trim());

            PopulateDBParameter(parms[8], DaoConstants.SURETY_BOND_M, odBondHistoryDto.getSuretyBondAmount());

            PopulateDBParameterToUpper(parms[9], DaoConstants.SURETY_BOND_COMPANY, odBondHistoryDto.getSuretyBondCompany());

            PopulateDBParameter(parms[10], DaoConstants.SURETY_BOND_EXP_DT, odBondHistoryDto.getSuretyBondExpiryDate());

            // Unlike the live-table insert, this method stores the surety bond number and comment
            // as given, while it upper-cases the create and update user ids.
            PopulateDBParameter(parms[11], DaoConstants.SURETY_BOND_NBR, odBondHistoryDto.getSuretyBondNbr());
            
            PopulateDBParameter(parms[12], DaoConstants.CREATE_TS, odBondHistoryDto.getCreateTs());

            PopulateDBParameterToUpper(parms[13], DaoConstants.CREATE_USERID, odBondHistoryDto.getCreateUserId());

            PopulateDBParameter(parms[14], DaoConstants.LAST_UPD_TS, odBondHistoryDto.getLastupdTs());

            PopulateDBParameterToUpper(parms[15], DaoConstants.LAST_UPD_USERID, odBondHistoryDto.getLastupdUserId());

            // The UID is taken from the DTO as set by the caller; this method does not request one
            // itself.
            PopulateDBParameter(parms[16], DaoConstants.BOND_UID, odBondHistoryDto.getBondUID());

            PopulateDBParameter(parms[17], DaoConstants.MCS_COMMENT, odBondHistoryDto.getComment());

            pStmt.Parameters.AddRange(parms);
        }

        /// <summary>
        /// This method sets the values to the statement for update.
        /// </summary>
        /// <param name="odBondDto">
        ///         BondDto.
        /// </param>
        /// <param name="pStmt">
        ///         PreparedStatement.
        /// </param>
        private void setStatementForUpdate(ODBondDto odBondDto, DbCommand pStmt)
        {
            // Fifteen parameters for the fifteen placeholders in SQL_UPDATE_BOND_DETAILS.
            // ACCOUNT_NBR appears only in the WHERE clause, so it selects which rows change rather
            // than changing them.
            DbParameter[] parms = CreateDBParameter(pStmt, 15);

            PopulateDBParameter(parms[0], DaoConstants.ACCOUNT_NBR, odBondDto.getAccNo());

            PopulateDBParameter(parms[1], DaoConstants.BOND_EFF_DT, odBondDto.getBondEffDate());

            PopulateDBParameterToUpper(parms[2], DaoConstants.BOND_STATUS, odBondDto.getBondStatus().Trim());

            PopulateDBParameter(parms[3], DaoConstants.BOND_STATUS_DT, odBondDto.getBondStatusDate());

            PopulateDBParameter(parms[4], DaoConstants.CASH_BOND_NBR, odBondDto.getCashBondNo());

            PopulateDBParameter(parms[5], DaoConstants.CASH_BOND_M, odBondDto.getCashBondAmount());

            PopulateDBParameter(parms[6], DaoConstants.CASH_BOND_POST_DT, odBondDto.getCashBondPostedDate());

            // The bondholder name is trimmed but not upper-cased here, while the history binder
            // upper-cases it.
            PopulateDBParameter(parms[7], "BONDHOLDER_NAME", odBondDto.getBondholderName().Trim());

            PopulateDBParameter(parms[8], DaoConstants.SURETY_BOND_M, odBondDto.getSuretyBondAmount());

            PopulateDBParameterToUpper(parms[9], DaoConstants.SURETY_BOND_COMPANY, odBondDto.getSuretyBondCompany());

            PopulateDBParameter(parms[10], DaoConstants.SURETY_BOND_EXP_DT, odBondDto.getSuretyBondExpiryDate());

            PopulateDBParameter(parms[11], DaoConstants.SURETY_BOND_NBR, odBondDto.getSuretyBondNbr());

            PopulateDBParameter(parms[12], DaoConstants.LAST_UPD_TS, odBondDto.getLastupdTs());

            PopulateDBParameterToUpper(parms[13], DaoConstants.LAST_UPD_USERID, odBondDto.getLastupdUserId());

            // LAST_UPD_USERID and the comment are upper-cased. CREATE_TS and CREATE_USERID get no
            // parameter because the update leaves them unchanged.
            PopulateDBParameterToUpper(parms[14], DaoConstants.MCS_COMMENT, odBondDto.getComment());

            pStmt.Parameters.AddRange(parms);
        }

        /// <summary>
        /// This method returns the count of Bond records for the inquiry.
        /// </summary>
        /// <param name="fromDate">From Date.</param>
        /// <param name="toDate">To Date.</param>
        /// <param name="bondStatus">Bond Status.</param>
        /// <returns>int</returns>
        public int getBondDtoCountForInquiry(DateTime fromDate, DateTime toDate, String bondStatus)
        {
            logger.debug("Entering in ODBondDaoDb2sp.getBondDtoCountForInquiry()");
            DbConnection conn = null;
            DbCommand pStmt = null;
            DbDataReader rs = null;
            // Stays 0 if the reader yields no row.
            int recordsCnt = 0;

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("fromDate", fromDate);
            data.Add("toDate", toDate);
            data.Add("bondStatus", bondStatus);

            // COUNT(*) returns one row even when nothing matches, so a date range with no bonds
            // produces 0 rather than an empty result.
            string sql = "(SELECT COUNT (*) AS RecordCount ";
            // The upper bound is inclusive (<=), so rows dated exactly at toDate are counted.
            // Both dates are sent as strings and cast to DATETIME in SQL, so the string format
            // from DateToString must be one the server can parse.
            string fromClause = "FROM coo.MCS_PERMIT_BOND B WHERE  (BOND_EFF_DT IS NOT NULL) AND  (BOND_EFF_DT >= CAST(@FROM_DATE AS DATETIME)) AND  (BOND_EFF_DT <= CAST(@TO_DATE AS DATETIME)) ";
            string query = "";

            try
            {
                conn = getDatabaseConnection();

                // Counts the optional parameters. The array below holds the two date parameters
                // plus this count, for example 3 with a status filter and 2 without.
                int colCnt = 0;
               
                // A blank status means no status filter. A given status is compared exactly as
                // passed in, without the trimming or upper-casing the writers apply to stored
                // values.
                if (StringUtil.isNotBlank(bondStatus))
                {
                    fromClause += " AND BOND_STATUS = @BOND_STATUS";
                    colCnt++;
                }

                // The closing parenthesis matches the one that opens sql.
                query = sql + fromClause + ")";

                pStmt = CreateDBCommand(conn, query);

                DbParameter[] parms = CreateDBParameter(pStmt, colCnt + 2);

                int pindex = 0;

                // pindex advances once for each bound parameter and ends equal to the array
                // length. Adding a filter without raising colCnt makes parms[pindex++] run past
                // the end of the array.
                PopulateDBParameter(parms[pindex++], DaoConstants.FROM_DATE, StringUtil.DateToString(fromDate));
                PopulateDBParameter(parms[pindex++], DaoConstants.TO_DATE, StringUtil.DateToString(toDate));


                if (StringUtil.isNotBlank(bondStatus))
                {
                    PopulateDBParameter(parms[pindex++], DaoConstants.BOND_STATUS, bondStatus);
                }

                pStmt.Parameters.AddRange(parms);

                rs = pStmt.ExecuteReader();

                while (rs.Read())
                {
                    recordsCnt = rs["RecordCount"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODBondDaoDb2sp.getBondDtoCountForInquiry()-Data[" + StringUtil.GiveStringOfParas(data) + "] Exception : " + ex.Message, ex);
                throw new DaoException("Exception : ODBondDaoDb2sp.getBondDtoCountForInquiry(): " + ex.Message, ex);
            }
            finally
            {
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending of ODBondDaoDb2sp.getBondDtoCountForInquiry()");
            return recordsCnt;
        }

        #region getDsBondDtosForInquiry
        ///<summary>
        /// This method returns the DataSet of Bond information (account no, bond status, bond effective date) for one page.
        /// </summary>
        /// <param name="fromDate">from date.</param>
        /// <param name="toDate">to date.</param>
        /// <param name="bondStatus">bond status.</param>
        /// <param name="sortexpression">
        ///         sort expression.
        /// </param>
        /// <param name="direction">
        ///         sort direction.
        /// </param>
        /// <param name="pagesize">
        ///         number of rows in the grid view.
        /// </param>
        /// <param name="pageindex">
        ///         current page index.
        /// </param>
        /// <returns>
        ///         The DataSet of bond information.
        /// </returns>
        public DataSet getDsBondDtosForInquiry(DateTime fromDate, DateTime toDate, String bondStatus, String sortexpression, System.Web.UI.WebControls.SortDirection direction, int pagesize, int pageindex)
        {
            logger.debug("Entering in ODBondDaoDb2sp.getDsBondDtosForInquiry()");
            DbConnection conn = null;
            DbCommand pStmt = null;
            DataSet ds = new DataSet();

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("fromDate", fromDate);
            data.Add("toDate", toDate);
            data.Add("bondStatus", bondStatus);
            data.Add("sortexpression", sortexpression);
            data.Add("direction", direction);
            data.Add("pageindex", pageindex);
            data.Add("pagesize", pagesize);


            // Any direction other than Ascending sorts descending.
            string orderBy = direction == System.Web.UI.WebControls.SortDirection.Ascending ? "ASC" : "DESC";

            // A sort key matching ACCOUNT_NBR is prefixed with the table alias B, so it refers to
            // the aliased table in the CTE.
            if (StringUtil.equalsIgnoreCaseOr(sortexpression, "ACCOUNT_NBR"))
            {
                sortexpression = "B." + sortexpression;
            }

            // The sort key is pasted into the SQL text rather than bound as a parameter, so only
            // letters, digits, underscores and dots are let through, and anything else (or null)
            // falls back to B.ACCOUNT_NBR. For example, 'B.BOND_EFF_DT' is kept, while
            // 'BOND_EFF_DT DESC' contains a space and is replaced.
            if (sortexpression == null || !Regex.IsMatch(sortexpression, @"^[A-Za-z0-9_\.]+$"))
            {
                sortexpression = "B.ACCOUNT_NBR";
            }

            string sql = "";

            // ROW_NUMBER numbers the filtered rows from 1 in the chosen order. The outer SELECT
            // then keeps a single page, so paging is done by the server and only that page is
            // returned.
            string selectClause = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + orderBy + ")Row,B.ACCOUNT_NBR , B.BOND_STATUS, B.BOND_EFF_DT ";
          
            // The upper bound here is inclusive (<=), the same as in the count query, so the
            // count and the page rows agree for the same dates.
            string fromClause = " FROM coo.MCS_PERMIT_BOND B  WHERE  (BOND_EFF_DT IS NOT NULL) AND  (BOND_EFF_DT >= CAST(@FROM_DATE AS DATETIME)) AND  (BOND_EFF_DT <= CAST(@TO_DATE AS DATETIME)) ";
            
            try
            {
                conn = getDatabaseConnection();

                // The adapter comes from the provider factory named by getProviderName, so it
                // belongs to the same provider family as the connection's commands.
                DbDataAdapter adap = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                int colCnt = 0;
              
                // Uses the same optional status filter as the count query, so the count and the
                // pages cover the same rows.
                if (StringUtil.isNotBlank(bondStatus))
                {
                    fromClause += " AND BOND_STATUS = @BOND_STATUS ";
                    colCnt++;
                }
          
                sql = selectClause + fromClause + ")";

                // Page pageindex with size pagesize covers rows (pageindex-1)*pagesize+1 through
                // pageindex*pagesize; with pageindex 3 and pagesize 10 that is rows 21 to 30.
                // pageindex is 1-based: 0 gives the range -9 to 0 and returns no rows, and a page
                // past the end returns an empty table.
                sql += " SELECT *  FROM TempEntries  WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";

                pStmt = CreateDBCommand(conn, sql);

                // Four fixed parameters (both dates, page index and page size) plus the optional
                // status.
                colCnt = colCnt + 4;
                DbParameter[] parms = CreateDBParameter(pStmt, colCnt);
                int pindex = 0;

                if (StringUtil.isNotBlank(bondStatus))
                {
                    PopulateDBParameter(parms[pindex++], DaoConstants.BOND_STATUS, bondStatus);
                }

                PopulateDBParameter(parms[pindex++], DaoConstants.FROM_DATE, StringUtil.DateToString(fromDate));
                PopulateDBParameter(parms[pindex++], DaoConstants.TO_DATE, StringUtil.DateToString(toDate));
                PopulateDBParameter(parms[pindex++], "PageIndex", pageindex);
                PopulateDBParameter(parms[pindex++], "PageSize", pagesize);

                pStmt.Parameters.AddRange(parms);

                adap.SelectCommand = pStmt;

                // Fill runs the select and adds one table to ds holding Row, ACCOUNT_NBR,
                // BOND_STATUS and BOND_EFF_DT for the requested page.
                adap.Fill(ds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODBondDaoDb2sp.getDsBondDtosForInquiry()-Data[" + StringUtil.GiveStringOfParas(data) + "] : " + ex.Message, ex);
                throw new DaoException("Exception : ODBondDaoDb2sp.getDsBondDtosForInquiry(): " + ex.Message, ex);
            }
            finally
            {
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }

            }

            logger.debug("Ending of ODBondDaoDb2sp.getDsBondDtosForInquiry()");
            return ds;
        }
        #endregion
        #region GetBondHistory

        /// <summary>
        /// This method returns the latest Bond history information for the given
        /// account no.
        /// </summary>
        ///<param name="accno"> Account no.</param>
        ///<returns>
        ///         The Bond history dto with the given account no.
        ///</returns>
        public ODBondHistoryDto GetBondHistory(int accno)
        {
            logger.debug("Entering in ODBondDaoDb2sp.GetBondHistory()");
            // Stays null when the account has no history rows.
            ODBondHistoryDto odBondHistoryDto = null;
            DbConnection conn = null;
            DbCommand pStmt = null;
            DbDataReader rs = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accno", accno);

            try
            {
                conn = getDatabaseConnection();
                pStmt = CreateDBCommand(conn, GET_BOND_HISTORY_DETAILS);

                DbParameter[] parms = CreateDBParameter(pStmt, 1);
                PopulateDBParameter(parms[0], DaoConstants.ACCOUNT_NBR, accno);

                pStmt.Parameters.AddRange(parms);

                rs = pStmt.ExecuteReader();

                // The query keeps only rows carrying the account's highest BOND_UID, and only the
                // first of them is mapped.
                if (rs.Read())
                {
                    // Mapped inline with the same NULL defaults as rsToDto, plus BOND_UID, which
                    // becomes -1 when NULL.
                    odBondHistoryDto = new ODBondHistoryDto();
                    odBondHistoryDto.setAccNo(rs[DaoConstants.ACCOUNT_NBR] == System.DBNull.Value ? -1 : Convert.ToInt32(rs[DaoConstants.ACCOUNT_NBR]));
                    odBondHistoryDto.setBondUID(rs[DaoConstants.BOND_UID] == System.DBNull.Value ? -1 : Convert.ToInt32(rs[DaoConstants.BOND_UID]));

                    odBondHistoryDto.setCashBondNo(rs[DaoConstants.CASH_BOND_NBR] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.CASH_BOND_NBR]));
                    odBondHistoryDto.setCashBondPostedDate(rs[DaoConstants.CASH_BOND_POST_DT] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.CASH_BOND_POST_DT]));
                    odBondHistoryDto.setCashBondAmount(rs[DaoConstants.CASH_BOND_M] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs[DaoConstants.CASH_BOND_M]));
                    odBondHistoryDto.setBondholderName(rs["BONDHOLDER_NAME"] == System.DBNull.Value ? "" : Convert.ToString(rs["BONDHOLDER_NAME"]));                    
                    odBondHistoryDto.setBondEffDate(rs[DaoConstants.BOND_EFF_DT] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.BOND_EFF_DT]));
                    odBondHistoryDto.setBondStatus(rs[DaoConstants.BOND_STATUS] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.BOND_STATUS]));
                    odBondHistoryDto.setBondStatusDate(rs[DaoConstants.BOND_STATUS_DT] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.BOND_STATUS_DT]));
                    odBondHistoryDto.setSuretyBondAmount(rs[DaoConstants.SURETY_BOND_M] == System.DBNull.Value ? 0 : Convert.ToDecimal(rs[DaoConstants.SURETY_BOND_M]));
                    odBondHistoryDto.setSuretyBondCompany(rs[DaoConstants.SURETY_BOND_COMPANY] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.SURETY_BOND_COMPANY]));
                    odBondHistoryDto.setSuretyBondExpiryDate(rs[DaoConstants.SURETY_BOND_EXP_DT] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.SURETY_BOND_EXP_DT]));
                    odBondHistoryDto.setSuretyBondNbr(rs[DaoConstants.SURETY_BOND_NBR] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.SURETY_BOND_NBR]));                    
                    odBondHistoryDto.setComment(rs[DaoConstants.MCS_COMMENT] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.MCS_COMMENT]));
                    odBondHistoryDto.setCreateTs(rs[DaoConstants.CREATE_TS] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.CREATE_TS]));
                    odBondHistoryDto.setCreateUserId(rs[DaoConstants.CREATE_USERID] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.CREATE_USERID]));                    
                    odBondHistoryDto.setLastupdTs(rs[DaoConstants.LAST_UPD_TS] == System.DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs[DaoConstants.LAST_UPD_TS]));
                    odBondHistoryDto.setLastupdUserId(rs[DaoConstants.LAST_UPD_USERID] == System.DBNull.Value ? "" : Convert.ToString(rs[DaoConstants.LAST_UPD_USERID]));                    
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODBondDaoDb2sp.GetBondHistory()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODBondDaoDb2sp.GetBondHistory(): " + ex.Message, ex);
            }
            finally
            {
                // The connection and reader are closed here whether or not the read succeeded.
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                    rs.Dispose();
                }
                if (pStmt != null)
                {
                    pStmt.Cancel();
                }
            }
            logger.debug("Ending of ODBondDaoDb2sp.GetBondHistory()");
            return odBondHistoryDto;
        }
        #endregion
       
    }
}
