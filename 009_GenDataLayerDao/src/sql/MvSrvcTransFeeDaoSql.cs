/*
 * Stores, reads, changes and removes rows of the service transaction fee table, where each row is
 * identified by the pair of fee name and service transaction id. Insert and update bind all
 * fourteen DTO properties as named parameters, while read and delete take only the two key values.
 * rsToDto reads the same fourteen columns back onto a DTO. Every method opens its own connection
 * through BasicDaoSql and closes it in a finally block. Only DbException is caught, logged with
 * its message and rethrown wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System.Data.Common;

namespace GenDataLayer.Dao.Sql
{
    /* Data access for all the methods dealing with queries in MV_SRVC_TRANS_FEE table */
    public class MvSrvcTransFeeDaoSql : BasicDaoSql, MvSrvcTransFeeDao
    {
        private static AppLogger logger = new AppLogger(typeof(MvSrvcTransFeeDaoSql));

        /* SQL to insert MV_SRVC_TRANS_FEE record */
        private static String SQL_INSERT_MV_SRVC_TRANS_FEE =
            "Insert into dbo.MV_SRVC_TRANS_FEE\r\n" +
            "            (CREATE_TS,\r\n" +
            "             CREATE_USERID,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             OR_AMT,\r\n" +
            "             OR_AUTH,\r\n" +
            "             OVER_F,\r\n" +
            "             SRVC_FEE_AMT,\r\n" +
            "             SRVC_TRANS_DT,\r\n" +
            "             SRVC_TRANS_FEE_NM,\r\n" +
            "             SRVC_TRANS_GL_CD,\r\n" +
            "             SRVC_TRANS_ID,\r\n" +
            "             WORKSTATION_ID)\r\n" +
            "            values\r\n" +
            "            (@CREATE_TS,\r\n" +
            "             @CREATE_USERID,\r\n" +
            "             @LAST_UPD_TS,\r\n" +
            "             @LAST_UPD_USERID,\r\n" +
            "             @OFFICE_ID,\r\n" +
            "             @OR_AMT,\r\n" +
            "             @OR_AUTH,\r\n" +
            "             @OVER_F,\r\n" +
            "             @SRVC_FEE_AMT,\r\n" +
            "             @SRVC_TRANS_DT,\r\n" +
            "             @SRVC_TRANS_FEE_NM,\r\n" +
            "             @SRVC_TRANS_GL_CD,\r\n" +
            "             @SRVC_TRANS_ID,\r\n" +
            "             @WORKSTATION_ID)";

        /* method to insert MV_SRVC_TRANS_FEE */
        public void insertMvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto)
        {
            // Writes one new row from every DTO property. All fourteen values come from the
            // caller, including CREATE_TS, LAST_UPD_TS and both user ids, so nothing here stamps
            // times or users. Nothing is returned.
            logger.debug("Entering MvSrvcTransFeeDaoSql.insertMvSrvcTransFeeDto()");

            DbConnection connection = null;
            DbCommand statement = null;

            try
            {
                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, SQL_INSERT_MV_SRVC_TRANS_FEE);
                // The length 14 must equal the PopulateDBParameter calls that follow. Adding a
                // column means adding a placeholder to the SQL, adding a call, and raising this
                // count, all together.
                DbParameter[] parms = CreateDBParameter(statement, 14);
                int i = 0;
                // Each name is the placeholder from SQL_INSERT_MV_SRVC_TRANS_FEE without its @
                // prefix, the same form every method in this class uses.
                PopulateDBParameter(parms[i++], "CREATE_TS", mvSrvcTransFeeDto.CreateTs);
                PopulateDBParameter(parms[i++], "CREATE_USERID", mvSrvcTransFeeDto.CreateUserid);
                PopulateDBParameter(parms[i++], "LAST_UPD_TS", mvSrvcTransFeeDto.LastUpdTs);
                PopulateDBParameter(parms[i++], "LAST_UPD_USERID", mvSrvcTransFeeDto.LastUpdUserid);
                PopulateDBParameter(parms[i++], "OFFICE_ID", mvSrvcTransFeeDto.OfficeId);
                PopulateDBParameter(parms[i++], "OR_AMT", mvSrvcTransFeeDto.OrAmt);
                PopulateDBParameter(parms[i++], "OR_AUTH", mvSrvcTransFeeDto.OrAuth);
                PopulateDBParameter(parms[i++], "OVER_F", mvSrvcTransFeeDto.OverF);
                PopulateDBParameter(parms[i++], "SRVC_FEE_AMT", mvSrvcTransFeeDto.SrvcFeeAmt);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_DT", mvSrvcTransFeeDto.SrvcTransDt);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_FEE_NM", mvSrvcTransFeeDto.SrvcTransFeeNm);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_GL_CD", mvSrvcTransFeeDto.SrvcTransGlCd);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_ID", mvSrvcTransFeeDto.SrvcTransId);
                PopulateDBParameter(parms[i++], "WORKSTATION_ID", mvSrvcTransFeeDto.WorkstationId);
                statement.Parameters.AddRange(parms);
                // The affected-row count returned by ExecuteNonQuery is not checked, so success
                // means only that no DbException was thrown.
                statement.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only e.Message goes to the log here, not the full exception text, but the
                // wrapped exception keeps the original as its inner exception.
                logger.fatal("Exception in MvSrvcTransFeeDaoSql.insertMvSrvcTransFeeDto():" + e.Message);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql.insertMvSrvcTransFeeDto():" + e.Message, e);
            }
            finally
            {
                if (statement != null)
                {
                    statement.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.insertMvSrvcTransFeeDto()");
        }

        /* The query for getMvSrvcTransFeeDto*/
        private static String SQL_GET_MV_SRVC_TRANS_FEE =
            "Select * from dbo.MV_SRVC_TRANS_FEE\r\n" +
            "            where SRVC_TRANS_FEE_NM = @SRVC_TRANS_FEE_NM\r\n" +
            "              and SRVC_TRANS_ID = @SRVC_TRANS_ID";
        /// <summary>
        /// Looks up a row by its key pair and returns it as a DTO. Returns null when no row has
        /// that name and id.
        /// </summary>
        public MvSrvcTransFeeDto getMvSrvcTransFeeDto(String srvcTransFeeNm, int srvcTransId)
        {
            logger.debug("Entering MvSrvcTransFeeDaoSql.getMvSrvcTransFeeDto()");
            MvSrvcTransFeeDto mvSrvcTransFeeDto = null;

            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader resultSet = null;

            try
            {
                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, SQL_GET_MV_SRVC_TRANS_FEE);
                DbParameter[] parms = CreateDBParameter(statement, 2);
                int i = 0;
                PopulateDBParameter(parms[i++], "SRVC_TRANS_FEE_NM", srvcTransFeeNm);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_ID", srvcTransId);
                statement.Parameters.AddRange(parms);
                resultSet = statement.ExecuteReader();
                // A single Read takes the first row the reader yields; any later rows are not
                // looked at, and the query has no ORDER BY.
                if (resultSet.Read())
                {
                    mvSrvcTransFeeDto = rsToDto(resultSet);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvSrvcTransFeeDaoSql.getMvSrvcTransFeeDto():" + e.Message);
                // Wrapping turns the DbException into a plain Exception, so a caller that catches
                // only DbException will not see it and must inspect InnerException instead.
                throw new Exception("Exception in MvSrvcTransFeeDaoSql.getMvSrvcTransFeeDto():" + e.Message, e);
            }
            finally
            {
                // Runs whether or not the query threw, so the reader and connection are closed on
                // both paths.
                if (statement != null)
                {
                    statement.Dispose();
                }

                if (resultSet != null)
                {
                    resultSet.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.getMvSrvcTransFeeDto()");
            return mvSrvcTransFeeDto;
        }

        /* SQL to update MV_SRVC_TRANS_FEE record */
        private static String SQL_UPDATE_MV_SRVC_TRANS_FEE =
            "Update dbo.MV_SRVC_TRANS_FEE\r\n" +
            "            set CREATE_TS = @CREATE_TS,\r\n" +
            "                CREATE_USERID = @CREATE_USERID,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                OFFICE_ID = @OFFICE_ID,\r\n" +
            "                OR_AMT = @OR_AMT,\r\n" +
            "                OR_AUTH = @OR_AUTH,\r\n" +
            "                OVER_F = @OVER_F,\r\n" +
            "                SRVC_FEE_AMT = @SRVC_FEE_AMT,\r\n" +
            "                SRVC_TRANS_DT = @SRVC_TRANS_DT,\r\n" +
            "                SRVC_TRANS_GL_CD = @SRVC_TRANS_GL_CD,\r\n" +
            "                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
            "            where SRVC_TRANS_FEE_NM = @SRVC_TRANS_FEE_NM\r\n" +
            "              and SRVC_TRANS_ID = @SRVC_TRANS_ID\r\n";

        /* method to update MV_SRVC_TRANS_FEE */
        public void updateMvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto)
        {
            // Overwrites every non-key column of the row whose fee name and transaction id match
            // the DTO. The key columns are used only in the WHERE clause and cannot be changed
            // through this method. CREATE_TS and CREATE_USERID are overwritten as well, so the DTO
            // must still hold the original creation values or they will be replaced.
            logger.debug("Entering MvSrvcTransFeeDaoSql.updateMvSrvcTransFeeDto()");

            DbConnection connection = null;
            DbCommand statement = null;

            try
            {
                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, SQL_UPDATE_MV_SRVC_TRANS_FEE);
                // Again 14: twelve SET values followed by the two key values for the WHERE clause,
                // matching the order of the placeholders in the SQL text.
                DbParameter[] parms = CreateDBParameter(statement, 14);
                int i = 0;
                PopulateDBParameter(parms[i++], "CREATE_TS", mvSrvcTransFeeDto.CreateTs);
                PopulateDBParameter(parms[i++], "CREATE_USERID", mvSrvcTransFeeDto.CreateUserid);
                PopulateDBParameter(parms[i++], "LAST_UPD_TS", mvSrvcTransFeeDto.LastUpdTs);
                PopulateDBParameter(parms[i++], "LAST_UPD_USERID", mvSrvcTransFeeDto.LastUpdUserid);
                PopulateDBParameter(parms[i++], "OFFICE_ID", mvSrvcTransFeeDto.OfficeId);
                PopulateDBParameter(parms[i++], "OR_AMT", mvSrvcTransFeeDto.OrAmt);
                PopulateDBParameter(parms[i++], "OR_AUTH", mvSrvcTransFeeDto.OrAuth);
                PopulateDBParameter(parms[i++], "OVER_F", mvSrvcTransFeeDto.OverF);
                PopulateDBParameter(parms[i++], "SRVC_FEE_AMT", mvSrvcTransFeeDto.SrvcFeeAmt);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_DT", mvSrvcTransFeeDto.SrvcTransDt);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_GL_CD", mvSrvcTransFeeDto.SrvcTransGlCd);
                PopulateDBParameter(parms[i++], "WORKSTATION_ID", mvSrvcTransFeeDto.WorkstationId);
                // The two key properties are bound last because they feed the WHERE clause; they
                // select the row rather than change it.
                PopulateDBParameter(parms[i++], "SRVC_TRANS_FEE_NM", mvSrvcTransFeeDto.SrvcTransFeeNm);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_ID", mvSrvcTransFeeDto.SrvcTransId);
                statement.Parameters.AddRange(parms);
                // If no row has this key pair, the statement changes 0 rows and the method still
                // returns normally, because the count is not checked.
                statement.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvSrvcTransFeeDaoSql.updateMvSrvcTransFeeDto():" + e.Message);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql.updateMvSrvcTransFeeDto():" + e.Message, e);
            }
            finally
            {
                if (statement != null)
                {
                    statement.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.updateMvSrvcTransFeeDto()");
        }

        /* The query for deleteMvSrvcTransFeeDto*/
        private static String SQL_DELETE_MV_SRVC_TRANS_FEE =
            "Delete from dbo.MV_SRVC_TRANS_FEE\r\n" +
            "            where SRVC_TRANS_FEE_NM = @SRVC_TRANS_FEE_NM\r\n" +
            "              and SRVC_TRANS_ID = @SRVC_TRANS_ID";
        /// <summary>
        /// Removes the row for the key pair. A pair that matches nothing removes nothing and raises
        /// no error, since the affected count is ignored.
        /// </summary>
        public void deleteMvSrvcTransFeeDto(String srvcTransFeeNm, int srvcTransId)
        {
            logger.debug("Entering MvSrvcTransFeeDaoSql.deleteMvSrvcTransFeeDto()");

            DbConnection connection = null;
            DbCommand statement = null;

            try
            {

                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, SQL_DELETE_MV_SRVC_TRANS_FEE);
                // Two entries, one for each key placeholder in the DELETE text.
                DbParameter[] parms = CreateDBParameter(statement, 2);
                int i = 0;
                PopulateDBParameter(parms[i++], "SRVC_TRANS_FEE_NM", srvcTransFeeNm);
                PopulateDBParameter(parms[i++], "SRVC_TRANS_ID", srvcTransId);
                statement.Parameters.AddRange(parms);
                statement.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in MvSrvcTransFeeDaoSql.deleteMvSrvcTransFeeDto():" + e.Message);
                throw new Exception("Exception in MvSrvcTransFeeDaoSql.deleteMvSrvcTransFeeDto():" + e.Message, e);
            }
            finally
            {
                if (statement != null)
                {
                    statement.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting MvSrvcTransFeeDaoSql.deleteMvSrvcTransFeeDto()");
        }

        /// <summary>
        /// Mirrors the insert binding: reads the fourteen columns of the current row into a new
        /// DTO, so the reader must already have been moved by Read. Returns null only when given a
        /// null reader.
        /// </summary>
        private MvSrvcTransFeeDto rsToDto(DbDataReader dr)
        {
            MvSrvcTransFeeDto mvSrvcTransFeeDto = null;

            if (dr != null)
            {
                mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                mvSrvcTransFeeDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mvSrvcTransFeeDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                mvSrvcTransFeeDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mvSrvcTransFeeDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mvSrvcTransFeeDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mvSrvcTransFeeDto.OrAmt = getDecimalValue(dr, "OR_AMT");
                mvSrvcTransFeeDto.OrAuth = getStringValue(dr, "OR_AUTH");
                mvSrvcTransFeeDto.OverF = getStringValue(dr, "OVER_F");
                mvSrvcTransFeeDto.SrvcFeeAmt = getDecimalValue(dr, "SRVC_FEE_AMT");
                mvSrvcTransFeeDto.SrvcTransDt = getDateTimeValue(dr, "SRVC_TRANS_DT");
                mvSrvcTransFeeDto.SrvcTransFeeNm = getStringValue(dr, "SRVC_TRANS_FEE_NM");
                mvSrvcTransFeeDto.SrvcTransGlCd = getStringValue(dr, "SRVC_TRANS_GL_CD");
                // SRVC_TRANS_ID is read as an int, matching the int srvcTransId that the lookup
                // and delete methods use as part of the key.
                mvSrvcTransFeeDto.SrvcTransId = getIntValue(dr, "SRVC_TRANS_ID");
                mvSrvcTransFeeDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
            }
            return mvSrvcTransFeeDto;
        }
    }
}
