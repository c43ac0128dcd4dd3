/*
 * Allocates session numbers from a database sequence and inserts session rows into MCS_SESSION.
 * Each method opens its own connection through the base class, runs one fixed SQL text, and
 * releases its command and connection in finally. Every failure is logged as fatal and rethrown as
 * DaoException, and the insert's log line includes the DTO's data. Drawing a number and inserting
 * it are separate calls, so the DTO passed to insertSessionNbr must already hold the session
 * number.
 */
using System;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenDataLayer.Dao.Sql
{
    public class SessionNbrDaoSql : BasicDaoSql, SessionNbrDao
    {
        private static AppLogger logger = new AppLogger(typeof(SessionNbrDaoSql));

        /// <summary>
        /// Each run consumes one sequence value, so numbers that are drawn but never inserted leave
        /// gaps.
        /// </summary>
        private static String GET_SESSION_ID_SEQ = "SELECT NEXT VALUE FOR dbo.SEQ_MCS_SESSION__SESSION_NBR AS seq";

        private static String SQL_INSERT_SESSION_NBR = " INSERT INTO dbo.MCS_SESSION (SESSION_NBR, WORKSTATION_ID, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID)\r\n                 VALUES(@SESSION_NBR, @WORKSTATION_ID, @LAST_UPD_TS, @LAST_UPD_USERID, @OFFICE_ID)";

        public SessionNbrDaoSql() : base()
        {

        }

        /// <summary>
        /// Returns the next sequence value, or 0 if no row comes back. A value beyond int range
        /// makes Convert.ToInt32 throw, and that is rethrown as DaoException.
        /// </summary>
        public int getNewSessionNbr()
        {
            logger.debug("Entering in  SessionNbrDaoSql.getNewSessionNbr()");
            int newSessionNbr = 0;
            DbConnection returnConn = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                returnConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(returnConn, GET_SESSION_ID_SEQ);
                dataReader = dbCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    newSessionNbr = Convert.ToInt32(dataReader["seq"]);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in fetching SessionNbrDaoSql.getNewSessionNbr() from database." + dbe.Message, dbe);
                throw new DaoException("Exception @ ServiceTransDaoSql.getNewSessionNbr() @ " + dbe.Message, dbe);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching SessionNbrDaoSql.getNewSessionNbr() from database." + e.Message, e);
                throw new DaoException("Exception @ ServiceTransDaoSql.getNewSessionNbr() @ " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }

                if (returnConn != null)
                {
                    returnConn.Close();
                }

                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }
            logger.debug("Ending SessionNbrDaoSql.getNewSessionNbr()");
            return newSessionNbr;
        }

        /// <summary>
        /// Returns true after the insert. Every exception, database or not, is rethrown as
        /// DaoException, so false never comes back.
        /// </summary>
        public bool insertSessionNbr(SessionNbrDto snDto)
        {
            logger.debug("Entering SessionNbrDaoSql.insertSessionNbr()");
            DbConnection returnConn = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            bool isInserted = false;
            try
            {
                returnConn = getDatabaseConnection();
                dbCommand = CreateDBCommand(returnConn, SQL_INSERT_SESSION_NBR);
                // The five parameters are created one by one with CreateParameter, and their order
                // and names match the placeholders in SQL_INSERT_SESSION_NBR.
                DbParameter[] dbParam = new DbParameter[5];
                for (int i = 0; i <= 4; i++)
                    dbParam[i] = dbCommand.CreateParameter();
                PopulateDBParameter(dbParam[0], "SESSION_NBR", snDto.getSessionNbr());
                PopulateDBParameter(dbParam[1], "WORKSTATION_ID", snDto.WorkStationId);
                // The timestamp comes from this process's local clock at insert time, not from the
                // DTO.
                PopulateDBParameter(dbParam[2], "LAST_UPD_TS", DateTime.Now);
                // Follows the same 14-character rule as the service transaction insert, except
                // that case changes only when the value is bound. For example, "
                // abcdefghijklmnop" (18 characters) trims to 16, is cut to "abcdefghijklmn" and is
                // then uppercased. Null or empty becomes "-".
                string updateUser = snDto.getLastUpdUserId();
                if (updateUser != null && !updateUser.Equals(""))
                {
                    if (updateUser.Length > 14)
                    {
                        updateUser = updateUser.Trim();
                        updateUser = updateUser.Substring(0, Math.Min(14, updateUser.Length));
                    }
                }
                else
                {
                    updateUser = "-";
                }
                PopulateDBParameter(dbParam[3], "LAST_UPD_USERID", updateUser.ToUpper());
                PopulateDBParameter(dbParam[4], "OFFICE_ID", snDto.OfficeId);
                dbCommand.Parameters.AddRange(dbParam);
                dbCommand.ExecuteNonQuery();
                isInserted = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching SessionNbrDaoSql().insertSessionNbr()-Data[" + AppUtil.InvokeMethods(snDto) + "] " + e.Message, e);
                throw new DaoException("Exception @ ServiceTransDaoSql.insertSessionNbr() @ " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (returnConn != null)
                {
                    returnConn.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }
            logger.debug("Ending SessionNbrDaoSql.insertSessionNbr()");
            return isInserted;
        }
    }
}
