/*
 * Writes rows to the batch mail log table and produces its UID1 key, which the insert computes as
 * MAX(UID1) + 1 inside the statement under UPDLOCK and HOLDLOCK and returns through OUTPUT
 * INSERTED.UID1. insertMcsBatchMailLogDto first fills Uid1 from getMcsBatchMailNextUID, which
 * reads MAX(UID1) on its own connection and adds one, then runs the insert on a second connection
 * and replaces Uid1 with the returned value. Each method opens and closes its own connection, and
 * no transaction spans the two calls. Database errors are logged and rethrown, as DaoException
 * from the insert and as a plain Exception from the lookup.
 */
using System;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    public class McsBatchMailLogDaoSql : BasicDao, McsBatchMailLogDao
    {
        /// <summary>
        /// The key subquery returns 1 on an empty table through ISNULL and MAX + 1 otherwise, so a
        /// highest UID1 of 41 gives 42. The UPDLOCK and HOLDLOCK hints hold the lock until the
        /// statement ends, so concurrent inserts each compute a different value, and OUTPUT
        /// INSERTED.UID1 returns the stored key as a one-row result.
        /// </summary>
        private static string SQL_INSERT_MCS_BATCH_MAIL_LOG = "Insert into " + SCHEMA_TRANS + @".MCS_BATCH_MAIL_LOG
            (ACCOUNT_NBR,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MAIL_DOC_TYPE,
             OFFICE_ID,
             RUN_DT,
             SUP_NBR,
             UID1,
             WORKSTATION_ID,
             ELEC_DEL_TYPE_IND)
            OUTPUT INSERTED.UID1
            select
             @ACCOUNT_NBR,
             @FL_EXP_CCYY,
             @FL_EXP_MM,
             @FL_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @MAIL_DOC_TYPE,
             @OFFICE_ID,
             @RUN_DT,
             @SUP_NBR,
             (SELECT ISNULL(MAX(UID1), 0) + 1 FROM " + SCHEMA_TRANS + @".MCS_BATCH_MAIL_LOG WITH (UPDLOCK, HOLDLOCK)),
             @WORKSTATION_ID,
             @ELEC_DEL_TYPE_IND";

        /// <summary>
        /// An instance field rather than static like the insert text; MAX gives one row, holding
        /// NULL when the table is empty.
        /// </summary>
        private string GET_MAX_UID1 = "SELECT MAX(UID1) as MAXUID FROM " + SCHEMA_TRANS + ".MCS_BATCH_MAIL_LOG";

        public McsBatchMailLogDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsBatchMailLogDaoSql));
            _isInitialized = true;
        }

        /*
               Method Name : insertMcsBatchMailLogDto
               Description : To insert the MCS_BATCH_MAIL_LOG table.
         
         */
        public void insertMcsBatchMailLogDto(McsBatchMailLogDto mcsBatchMailLogDto)
        {
            logger.debug("Entering McsBatchMailLogDaoSql.insertMcsBatchMailLogDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                // The insert statement computes UID1 itself under a table lock, and the value it
                // stored is copied back into the dto after it runs.
                mcsBatchMailLogDto.Uid1 = getMcsBatchMailNextUID();
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_BATCH_MAIL_LOG);
                // Thirteen parameters in INSERT column order; the statement computes UID1 itself.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 13);
                int iParam = 0;

                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "ACCOUNT_NBR", mcsBatchMailLogDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "FL_EXP_CCYY", mcsBatchMailLogDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "FL_EXP_MM", mcsBatchMailLogDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "FL_NBR", mcsBatchMailLogDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "LAST_UPD_TS", mcsBatchMailLogDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "LAST_UPD_USERID", mcsBatchMailLogDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "MAIL_DOC_TYPE", mcsBatchMailLogDto.MailDocType);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "OFFICE_ID", mcsBatchMailLogDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "RUN_DT", mcsBatchMailLogDto.RunDt);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "SUP_NBR", mcsBatchMailLogDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "UID1", mcsBatchMailLogDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "WORKSTATION_ID", mcsBatchMailLogDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[iParam++], "ELEC_DEL_TYPE_IND", mcsBatchMailLogDto.ElecDelTypeInd);
                _daoImpl.AddRange(cmd, paramArray);
                // ExecuteScalar reads the single OUTPUT row, and Convert.ToInt32 turns it into the
                // key stored in the DTO.
                mcsBatchMailLogDto.Uid1 = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (DbException dex)
            {
                // Only DbException is caught and wrapped as DaoException; a plain Exception from
                // getMcsBatchMailNextUID passes out as it is.
                logger.fatal("Exception in McsBatchMailLogDaoSql.insertMcsBatchMailLogDto()-Data[" + SerializationUtil.InvokeMethods(mcsBatchMailLogDto) + "]:" + dex.Message);
                throw new DaoException("Exception in McsBatchMailLogDaoSql.insertMcsBatchMailLogDto():" + dex.Message, dex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBatchMailLogDaoSql.insertMcsBatchMailLogDto()");
        }

        /*
        Method Name    : getMcsBatchMailNextUID
        Description    : To Retrieve next uid 1.
        */
        public int getMcsBatchMailNextUID()
        {
            logger.debug("Entering McsBatchMailLogDaoSql.getMcsBatchMailNextUID()");
            int uid = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MAX_UID1);
                rs = cmd.ExecuteReader();

                // MAX always returns exactly one row, so this branch runs whenever the query
                // succeeds; how a NULL maximum on an empty table is read depends on getIntValue.
                if (rs.Read())
                {
                    uid = _daoImpl.getIntValue(rs, "MAXUID");
                }

                // Adds one to the current maximum: 41 becomes 42; this is the same value the
                // insert computes, but without any lock.
                uid = uid + 1;
            }
            catch (DbException dex)
            {
                logger.fatal("Exception in McsBatchMailLogDaoSql.getMcsBatchMailNextUID():" + dex.Message);
                // Wrapped in a plain Exception, unlike the DaoException thrown by the insert, so
                // callers that catch only DaoException do not see this failure.
                throw new Exception("Exception in McsBatchMailLogDaoSql.getMcsBatchMailNextUID():" + dex.Message, dex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsBatchMailLogDaoSql.getMcsBatchMailNextUID()");
            return uid;
        }
    }
}
