/*
 * Allocates service transaction ids from a database sequence and inserts service transaction rows
 * tied to a session number. It also looks up a session's transaction ids: the one on its most
 * recently updated row, the smallest and the largest. Every method opens its own connection
 * through the base class, runs one fixed SQL text with at most six parameters, and closes what it
 * opened in finally. Database errors are logged as fatal, with the session number or the DTO data
 * in the message, and rethrown as DaoException. Nothing here ties the id drawn by
 * getNewServiceTransID to the insert, so the DTO passed to insertServiceTransId must already hold
 * its ids.
 */
using GenUtil.Dto;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace GenDataLayer.Dao.Sql
{
    public class ServiceTransDaoSql : BasicDaoSql, ServiceTransDao
    {
        private static AppLogger logger = new AppLogger(typeof(ServiceTransDaoSql));

        /// <summary>
        /// Draws the next value from the service transaction id sequence. Every run consumes a
        /// value, even when that id is never inserted afterwards.
        /// </summary>
        private static String SQL_GET_SESSION_NBR = "SELECT NEXT VALUE FOR dbo.SEQ_MCS_SRVC_TRANS__SRVC_TRANS_ID AS seq";

        /// <summary>
        /// The parameter names bound in insertServiceTransId must match these six placeholders one
        /// for one.
        /// </summary>
        private static String SQL_INSERT_SERVICE_TRANS_ID = " INSERT INTO dbo.MCS_SRVC_TRANS (SRVC_TRANS_ID,\r\n                                                     SESSION_NBR,\r\n                                                     LAST_UPD_TS, \r\n                                                     LAST_UPD_USERID,\r\n                                                     OFFICE_ID,\r\n                                                     WORKSTATION_ID ) VALUES         \r\n                                                    (@SRVC_TRANS_ID,\r\n                                                     @SESSION_NBR,\r\n                                                     @LAST_UPD_TS, \r\n                                                     @LAST_UPD_USERID,\r\n                                                     @OFFICE_ID,\r\n                                                     @WORKSTATION_ID)";

        /// <summary>
        /// TOP(1) with ORDER BY LAST_UPD_TS DESC picks the most recently updated row of the
        /// session. When timestamps are equal, the database decides which row comes first.
        /// </summary>
        private string SQL_GET_TRANS_NBR = "SELECT top(1) SRVC_TRANS_ID FROM dbo.MCS_SRVC_TRANS \r\n                            WHERE SESSION_NBR=@SESSION_NBR ORDER BY LAST_UPD_TS DESC";

        /// <summary>
        /// MIN always returns exactly one row, even for a session with no rows, and the value is
        /// NULL in that case.
        /// </summary>
        private string SQL_GET_OLD_TRANS_ID = "SELECT MIN(SRVC_TRANS_ID) AS SRVC_TRANS_ID FROM dbo.MCS_SRVC_TRANS \r\n                             WHERE SESSION_NBR = @SESSION_NBR ";

        /// <summary>
        /// Like MIN above, MAX yields a NULL value when the session has no rows, and
        /// getMaxServiceTransId maps that NULL to 0.
        /// </summary>
        private string SQL_GET_MAX_TRANS_ID = " SELECT MAX(SRVC_TRANS_ID) AS SRVC_TRANS_ID FROM \r\n            MCS_SRVC_TRANS  \r\n             WHERE SESSION_NBR = @SESSION_NBR ";

        /// <summary>
        /// Returns the next sequence value, or 0 if the query yields no row. Convert.ToInt32 throws
        /// OverflowException once the value leaves int range, and the general catch rethrows that
        /// as DaoException.
        /// </summary>
        public int getNewServiceTransID()
        {
            logger.debug("Entering in  ServiceTransDaoSql.getNewServiceTransID()");
            int serviceTransdI = 0;
            DbConnection dbconn = null;
            DbDataReader sqldatareader = null;
            try
            {
                dbconn = getDatabaseConnection();
                sqldatareader = CreateDBCommand(dbconn, SQL_GET_SESSION_NBR).ExecuteReader();
                if (sqldatareader.Read())
                {
                    serviceTransdI = Convert.ToInt32(sqldatareader["seq"]);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in fetching ServiceTransDaoSql().getNewServiceTransID() from database." + dbe.Message, dbe);
                throw new DaoException("DbException @ ServiceTransDaoSql.getNewServiceTransID() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ServiceTransDaoSql().getNewServiceTransID() from database." + e.Message, e);
                throw new DaoException("Exception @ ServiceTransDaoSql.getNewServiceTransID() @ " + e.Message, e);
            }
            finally
            {
                if (dbconn != null)
                {
                    dbconn.Close();
                }
                if (sqldatareader != null)
                {
                    sqldatareader.Close();
                }
            }
            logger.debug("Ending ServiceTransDaoSql.getNewServiceTransID()");
            return serviceTransdI;
        }

        /// <summary>
        /// Inserts one row with the ids, timestamp, office and workstation taken from the DTO. It
        /// returns true once ExecuteNonQuery completes. A DbException is rethrown as DaoException,
        /// other exceptions pass through unwrapped, and so false never comes back.
        /// </summary>
        public bool insertServiceTransId(ServiceTransDto stDto)
        {
            logger.debug("Entering in  ServiceTransDaoSql.insertServiceTransId()");
            DbConnection dbconn = null;
            DbCommand dbCommand = null;
            DbDataReader sqldatareader = null;
            bool isInserted = false;
            try
            {
                dbconn = getDatabaseConnection();

                dbCommand = CreateDBCommand(dbconn, SQL_INSERT_SERVICE_TRANS_ID);

                DbParameter[] dbParameter = CreateDBParameter(dbCommand, 6);

                PopulateDBParameter(dbParameter[0], "SRVC_TRANS_ID", stDto.getServiceTransId());
                PopulateDBParameter(dbParameter[1], "SESSION_NBR", stDto.getSessionNbr());
                PopulateDBParameter(dbParameter[2], "LAST_UPD_TS", stDto.getLastUpdTs());
                // The user id is fitted to 14 characters: null or empty becomes "-", and longer
                // values are uppercased, trimmed and cut to 14. For example, "abcdefghijklmnopq"
                // (17 characters) becomes "ABCDEFGHIJKLMN". Values of 14 characters or fewer keep
                // their spaces and are only uppercased when bound below.
                string updateUser = stDto.getLastUpdUserId();
                if (updateUser != null && !updateUser.Equals(""))
                {
                    if (updateUser.Length > 14)
                    {
                        updateUser = updateUser.ToUpper().Trim();
                        // Math.Min covers values that trimming shrinks below 14. For example, "
                        // abcdefghijkl  " has 16 characters and trims to 12, so Substring takes
                        // all 12.
                        updateUser = updateUser.Substring(0, Math.Min(14, updateUser.Length));
                    }
                }
                else
                {
                    updateUser = "-";
                }
                // ToUpper here applies on every path, and it leaves the "-" default unchanged.
                PopulateDBParameter(dbParameter[3], "LAST_UPD_USERID", updateUser.ToUpper());
                PopulateDBParameter(dbParameter[4], "OFFICE_ID", stDto.OfficeId);
                PopulateDBParameter(dbParameter[5], "WORKSTATION_ID", stDto.WorkStationId);
                dbCommand.Parameters.AddRange(dbParameter);
                dbCommand.ExecuteNonQuery();
                isInserted = true;
            }
            catch (DbException dbe)
            {
                // The -Data[...] part of the log line is built from the DTO by
                // AppUtil.InvokeMethods, so the failed row's values are recorded.
                logger.fatal("Exception in fetching ServiceTransDaoSql().insertServiceTransId() -Data[" + AppUtil.InvokeMethods(stDto) + "] " + dbe.Message, dbe);
                throw new DaoException("DbException @ ServiceTransDaoSql.insertServiceTransId() @ " + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbconn != null)
                {
                    dbconn.Close();
                }
                if (sqldatareader != null)
                {
                    sqldatareader.Close();
                }
            }
            logger.debug("Ending ServiceTransDaoSql.insertServiceTransId()");
            return isInserted;
        }

        /// <summary>
        /// Returns a new DTO whose service transaction id is set only when the session has at least
        /// one row. Otherwise the DTO is returned without setServiceTransId having been called.
        /// </summary>
        public ServiceTransDto getTransactionIdFor(int session_Nbr)
        {
            logger.debug("Entering in  ServiceTransDaoSql.getTransactionIdFor()");
            ServiceTransDto serviceTransDto = new ServiceTransDto();
            DbDataReader transReader = null;
            DbConnection sqlconn = null;
            // logDict holds only the session number and is used only for the error log text.
            Dictionary<String, Object> logDict = new Dictionary<String, Object>();
            logDict.Add("session_Nbr", session_Nbr);
            try
            {
                sqlconn = getDatabaseConnection();
                DbCommand dbCommand = CreateDBCommand(sqlconn, SQL_GET_TRANS_NBR);
                DbParameter dbParameter = dbCommand.CreateParameter();
                PopulateDBParameter(dbParameter, "SESSION_NBR", session_Nbr);
                dbCommand.Parameters.Add(dbParameter);
                transReader = dbCommand.ExecuteReader();
                if (transReader.Read())
                {
                    serviceTransDto.setServiceTransId(getIntValue(transReader, "SRVC_TRANS_ID"));
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in fetching ServiceTransDaoSql().getTransactionIdFor()-Data[" + AppUtil.GiveStringOfParas(logDict) + "] " + dbe.Message, dbe);
                throw new DaoException("DbException @ ServiceTransDaoSql.getTransactionIdFor() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ServiceTransDaoSql().getTransactionIdFor()-Data[" + AppUtil.GiveStringOfParas(logDict) + "] " + e.Message, e);
                throw new DaoException("Exception @ ServiceTransDaoSql.getTransactionIdFor() @ " + e.Message, e);
            }
            finally
            {
                if (sqlconn != null)
                {
                    sqlconn.Close();
                }

                if (transReader != null)
                {
                    transReader.Close();
                }
            }
            logger.debug("Ending ServiceTransDaoSql.getTransactionIdFor()");
            return serviceTransDto;
        }

        /// <summary>
        /// Returns the smallest transaction id of the session. Because MIN always yields a row,
        /// Read succeeds even for an unknown session, and the NULL value is handed to getIntValue.
        /// Only DbException is wrapped; other exceptions propagate unchanged.
        /// </summary>
        public int getOldServiceTransId(int sessionNbr)
        {
            logger.debug("Entering in  ServiceTransDaoSql.getOldServiceTransId()");
            int oldServiceTransId = 0;
            DbConnection sqlconn = null;
            DbDataReader transReader = null;
            Dictionary<String, Object> logDict = new Dictionary<String, Object>();
            logDict.Add("sessionNbr", sessionNbr);
            try
            {
                sqlconn = getDatabaseConnection();
                DbCommand dbCommand = CreateDBCommand(sqlconn, SQL_GET_OLD_TRANS_ID);
                DbParameter dbParameter = dbCommand.CreateParameter();
                PopulateDBParameter(dbParameter, "SESSION_NBR", sessionNbr);
                dbCommand.Parameters.Add(dbParameter);
                transReader = dbCommand.ExecuteReader();
                if (transReader.Read())
                {
                    oldServiceTransId = getIntValue(transReader, "SRVC_TRANS_ID");
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in fetching ServiceTransDaoSql().getOldServiceTransId() -Data[" + AppUtil.GiveStringOfParas(logDict) + "]" + dbe.Message, dbe);
                throw new DaoException("DbException @ ServiceTransDaoSql.getOldServiceTransId() @ " + dbe.Message, dbe);
            }
            finally
            {
                if (sqlconn != null)
                {
                    sqlconn.Close();
                }
                if (transReader != null)
                {
                    transReader.Close();
                }
            }
            logger.debug("Ending ServiceTransDaoSql.getOldServiceTransId()");
            return oldServiceTransId;
        }

        /// <summary>
        /// Returns the largest transaction id of the session, or 0 when the session has none.
        /// </summary>
        public int getMaxServiceTransId(int sessionNbr)
        {
            logger.debug("Entering in  ServiceTransDaoSql.getMaxServiceTransId()");
            int maxServiceTransId = 0;
            DbConnection sqlconn = null;
            DbCommand dbCommand = null;
            Dictionary<String, Object> logDict = new Dictionary<String, Object>();
            logDict.Add("sessionNbr", sessionNbr);
            try
            {
                sqlconn = getDatabaseConnection();
                dbCommand = CreateDBCommand(sqlconn, SQL_GET_MAX_TRANS_ID);
                DbParameter dbParameter = dbCommand.CreateParameter();
                PopulateDBParameter(dbParameter, "SESSION_NBR", sessionNbr);
                dbCommand.Parameters.Add(dbParameter);
                // MAX gives NULL for a session with no rows, ExecuteScalar returns that as
                // DBNull.Value, and it maps to 0. Any other value is converted with
                // Convert.ToInt32, so ids 7, 9 and 12 for a session give 12.
                maxServiceTransId = dbCommand.ExecuteScalar() == DBNull.Value ? 0 : Convert.ToInt32(dbCommand.ExecuteScalar());
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in fetching ServiceTransDaoSql().getMaxServiceTransId()-Data[" + AppUtil.GiveStringOfParas(logDict) + "] " + dbe.Message, dbe);
                throw new DaoException("DbException @ ServiceTransDaoSql.getMaxServiceTransId() @ " + dbe.Message, dbe);
            }
            finally
            {
                if (sqlconn != null)
                {
                    sqlconn.Close();
                }
            }
            logger.debug("Ending ServiceTransDaoSql.getMaxServiceTransId()");
            return maxServiceTransId;
        }
    }
}
