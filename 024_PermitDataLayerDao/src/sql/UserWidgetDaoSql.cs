/*
 * Stores and reads per-user widget layout rows (size, position, visibility, location and
 * workstation) in the coo.MCS_PERMIT_USER_WIDGET table. Each public method follows the same
 * sequence: it opens a connection from the base class, builds a command from one of the static SQL
 * strings, fills a fixed-size parameter array and attaches it, then executes. A user id plus a
 * widget type identifies one row, and both the single-row read and the update select by that pair.
 * Read paths turn each reader row into a DTO through rsToDto. Database errors are logged together
 * with the input data and rethrown as DaoException, and the finally blocks release the command and
 * connection whether or not the call failed.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Data access for user widget rows. It relies on the BasicDaoSql helpers for connections,
    /// commands, parameters and typed column reads, and has no instance state of its own.
    /// </summary>
    public class UserWidgetDaoSql : BasicDaoSql, UserWidgetDao
    {
        #region "Constants and Variable Declarations"
        /// <summary>
        /// One logger is shared by all instances. Every public method writes an entry and exit
        /// debug line, and writes a fatal line on database errors.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(UserWidgetDaoSql));

        /// <summary>
        /// Thirteen columns paired with thirteen named placeholders. If a column is added or
        /// removed here, the size passed to CreateDBParameter and the list of PopulateDBParameter
        /// calls in insertUserWidgetDto must change with it.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_USER_WIDGET = @"Insert into coo.MCS_PERMIT_USER_WIDGET
            (CREATE_TS,
             CREATE_USERID,
             HT,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOC_ID,
             POS_FROM_LEFT,
             POS_FROM_TOP,
             USER_ID,
             VIS_F,
             WD,
             WIDGET_TYPE,
             WORKSTATION_ID)
            values
            (@CREATE_TS,
             @CREATE_USERID,
             @HT,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LOC_ID,
             @POS_FROM_LEFT,
             @POS_FROM_TOP,
             @USER_ID,
             @VIS_F,
             @WD,
             @WIDGET_TYPE,
             @WORKSTATION_ID)";
        /// <summary>
        /// Inserts one row built from every field of the DTO, including USER_ID and WIDGET_TYPE.
        /// The method does not check whether a row for that pair already exists.
        /// </summary>
        public void insertUserWidgetDto(UserWidgetDto mcsPermitUserWidgetDto)
        {
            logger.debug("Entering McsPermitUserWidgetDaoSql.insertUserWidgetDto()");
            DbConnection conn = null;
            DbCommand sqlStmt = null;
            try
            {
                conn = getDatabaseConnection();
                sqlStmt = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_USER_WIDGET);
                // The array size must equal the number of PopulateDBParameter calls below. If
                // there are more calls than slots, inputParams[i++] throws
                // IndexOutOfRangeException. If there are fewer calls, the array holds parameters
                // that were never filled.
                DbParameter[] inputParams = CreateDBParameter(sqlStmt, 13);
                int i = 0;
                PopulateDBParameter(inputParams[i++], "CREATE_TS", mcsPermitUserWidgetDto.getCreateTs());
                PopulateDBParameter(inputParams[i++], "CREATE_USERID", mcsPermitUserWidgetDto.getCreateUserid());
                PopulateDBParameter(inputParams[i++], "HT", mcsPermitUserWidgetDto.getHt());
                PopulateDBParameter(inputParams[i++], "LAST_UPD_TS", mcsPermitUserWidgetDto.getLastUpdTs());
                PopulateDBParameter(inputParams[i++], "LAST_UPD_USERID", mcsPermitUserWidgetDto.getLastUpdUserid());
                PopulateDBParameter(inputParams[i++], "LOC_ID", mcsPermitUserWidgetDto.getLocId());
                PopulateDBParameter(inputParams[i++], "POS_FROM_LEFT", mcsPermitUserWidgetDto.getPosFromLeft());
                PopulateDBParameter(inputParams[i++], "POS_FROM_TOP", mcsPermitUserWidgetDto.getPosFromTop());
                PopulateDBParameter(inputParams[i++], "USER_ID", mcsPermitUserWidgetDto.getUserId());
                PopulateDBParameter(inputParams[i++], "VIS_F", mcsPermitUserWidgetDto.getVisF());
                PopulateDBParameter(inputParams[i++], "WD", mcsPermitUserWidgetDto.getWd());
                PopulateDBParameter(inputParams[i++], "WIDGET_TYPE", mcsPermitUserWidgetDto.getWidgetType());
                PopulateDBParameter(inputParams[i++], "WORKSTATION_ID", mcsPermitUserWidgetDto.getWorkstationId());
                // The parameters are attached only after every slot has been populated, and the
                // whole array is added in one AddRange call.
                sqlStmt.Parameters.AddRange(inputParams);
                sqlStmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The DTO's contents, as produced by StringUtil.InvokeMethods, go into the log so
                // the failing values can be seen. The exception is then wrapped so callers deal
                // with DaoException. Only DbException is caught; any other exception propagates
                // unwrapped, but the finally block still runs.
                logger.fatal("Exception in McsPermitUserWidgetDaoSql.insertUserWidgetDto()-Data[" + StringUtil.InvokeMethods(mcsPermitUserWidgetDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsPermitUserWidgetDaoSql.insertUserWidgetDto():" + e.Message, e);
            }
            finally
            {
                // Both null checks are needed because an exception can occur before conn or
                // sqlStmt is assigned. In that case only the objects that were actually created
                // are released.
                if (sqlStmt != null)
                    sqlStmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPermitUserWidgetDaoSql.insertUserWidgetDto()");
        }

        /// <summary>
        /// Select * brings back every column, and rsToDto then picks its columns by name. A column
        /// that rsToDto reads must therefore exist in the table.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_USER_WIDGET = @"Select * from coo.MCS_PERMIT_USER_WIDGET
            where USER_ID = @USER_ID
              and WIDGET_TYPE = @WIDGET_TYPE";

        /// <summary>
        /// Looks up the widget row for one user and widget type. It returns null when no row
        /// matches.
        /// </summary>
        public UserWidgetDto getUserWidgetDto(String userId, String widgetType)
        {
            logger.debug("Entering McsPermitUserWidgetDaoSql.getUserWidgetDto()");
            // This dictionary is used only to build the error log text. It plays no part in the
            // query itself.
            Dictionary<String, Object> inputData = new Dictionary<String, Object>();
            inputData.Add("userId", userId);
            inputData.Add("widgetType", widgetType);
            UserWidgetDto dto = null;
            DbConnection conn = null;
            DbCommand sqlStmt = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                sqlStmt = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_USER_WIDGET);
                DbParameter[] inputParams = CreateDBParameter(sqlStmt, 2);
                int i = 0;
                PopulateDBParameter(inputParams[i++], "USER_ID", userId);
                PopulateDBParameter(inputParams[i++], "WIDGET_TYPE", widgetType);
                sqlStmt.Parameters.AddRange(inputParams);
                dr = sqlStmt.ExecuteReader();
                // Only the first row is mapped. Extra rows for the same pair are ignored, and if
                // there are no rows at all, dto stays null.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitUserWidgetDaoSql.getUserWidgetDto()-Data[" + StringUtil.GiveStringOfParas(inputData) + "]" + e.Message, e);
                throw new DaoException("Exception in McsPermitUserWidgetDaoSql.getUserWidgetDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed, then the reader is closed, then the connection is
                // closed. All three steps run on both the success path and the failure path.
                if (sqlStmt != null)
                    sqlStmt.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPermitUserWidgetDaoSql.getUserWidgetDto()");
            return dto;
        }

        /// <summary>
        /// This query filters by user only, so it returns every widget type stored for that user.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_USER_WIDGETS = @"Select * from coo.MCS_PERMIT_USER_WIDGET
            where USER_ID = @USER_ID";

        /// <summary>
        /// Returns every widget row stored for the user. When nothing matches, the result is an
        /// empty list, not null.
        /// </summary>
        public List<UserWidgetDto> getUserWidgetDtos(String userId)
        {
            logger.debug("Entering McsPermitUserWidgetDaoSql.getUserWidgetDtos()");
            Dictionary<String, Object> inputData = new Dictionary<String, Object>();
            inputData.Add("userId", userId);
            DbConnection conn = null;
            DbCommand sqlStmt = null;
            DbDataReader dr = null;
            List<UserWidgetDto> dtos = new List<UserWidgetDto>();
            try
            {
                conn = getDatabaseConnection();
                sqlStmt = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_USER_WIDGETS);
                DbParameter[] inputParams = CreateDBParameter(sqlStmt, 1);
                int i = 0;
                PopulateDBParameter(inputParams[i++], "USER_ID", userId);
                sqlStmt.Parameters.AddRange(inputParams);
                dr = sqlStmt.ExecuteReader();
                // Each reader row produces one DTO, added in the order the reader returns the
                // rows. The query has no ORDER BY.
                while (dr.Read())
                {
                    dtos.Add(rsToDto(dr));
                }

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitUserWidgetDaoSql.getUserWidgetDtos()-Data[" + StringUtil.GiveStringOfParas(inputData) + "]" + e.Message, e);
                throw new DaoException("Exception in McsPermitUserWidgetDaoSql.getUserWidgetDtos():" + e.Message, e);
            }
            finally
            {
                if (sqlStmt != null)
                    sqlStmt.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPermitUserWidgetDaoSql.getUserWidgetDtos()");
            return dtos;
        }

        /// <summary>
        /// USER_ID and WIDGET_TYPE appear only in the WHERE clause, so this statement can never
        /// change them. Every other column, including CREATE_TS and CREATE_USERID, is overwritten
        /// with whatever the DTO carries.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_USER_WIDGET = @"Update coo.MCS_PERMIT_USER_WIDGET
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                HT = @HT,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LOC_ID = @LOC_ID,
                POS_FROM_LEFT = @POS_FROM_LEFT,
                POS_FROM_TOP = @POS_FROM_TOP,
                VIS_F = @VIS_F,
                WD = @WD,
                WORKSTATION_ID = @WORKSTATION_ID
            where USER_ID = @USER_ID
              and WIDGET_TYPE = @WIDGET_TYPE
";
        /// <summary>
        /// Rewrites the row that matches the DTO's user id and widget type. If no row matches,
        /// ExecuteNonQuery affects zero rows, and because its return value is ignored, the call
        /// completes with no error and inserts nothing.
        /// </summary>
        public void updateUserWidgetDto(UserWidgetDto mcsPermitUserWidgetDto)
        {
            logger.debug("Entering McsPermitUserWidgetDaoSql.updateUserWidgetDto()");
            DbConnection conn = null;
            DbCommand sqlStmt = null;
            try
            {
                conn = getDatabaseConnection();
                sqlStmt = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_USER_WIDGET);
                // There are eleven SET values plus the two key values, thirteen in total. This is
                // the same count as the insert, but the fields fall into different places in the
                // statement.
                DbParameter[] inputParams = CreateDBParameter(sqlStmt, 13);
                int i = 0;
                PopulateDBParameter(inputParams[i++], "CREATE_TS", mcsPermitUserWidgetDto.getCreateTs());
                PopulateDBParameter(inputParams[i++], "CREATE_USERID", mcsPermitUserWidgetDto.getCreateUserid());
                PopulateDBParameter(inputParams[i++], "HT", mcsPermitUserWidgetDto.getHt());
                PopulateDBParameter(inputParams[i++], "LAST_UPD_TS", mcsPermitUserWidgetDto.getLastUpdTs());
                PopulateDBParameter(inputParams[i++], "LAST_UPD_USERID", mcsPermitUserWidgetDto.getLastUpdUserid());
                PopulateDBParameter(inputParams[i++], "LOC_ID", mcsPermitUserWidgetDto.getLocId());
                PopulateDBParameter(inputParams[i++], "POS_FROM_LEFT", mcsPermitUserWidgetDto.getPosFromLeft());
                PopulateDBParameter(inputParams[i++], "POS_FROM_TOP", mcsPermitUserWidgetDto.getPosFromTop());
                PopulateDBParameter(inputParams[i++], "VIS_F", mcsPermitUserWidgetDto.getVisF());
                PopulateDBParameter(inputParams[i++], "WD", mcsPermitUserWidgetDto.getWd());
                PopulateDBParameter(inputParams[i++], "WORKSTATION_ID", mcsPermitUserWidgetDto.getWorkstationId());
                // These two values feed the WHERE clause that selects the row to update. They are
                // not part of the SET list.
                PopulateDBParameter(inputParams[i++], "USER_ID", mcsPermitUserWidgetDto.getUserId());
                PopulateDBParameter(inputParams[i++], "WIDGET_TYPE", mcsPermitUserWidgetDto.getWidgetType());
                sqlStmt.Parameters.AddRange(inputParams);
                sqlStmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitUserWidgetDaoSql.updateUserWidgetDto()-Data[" + StringUtil.InvokeMethods(mcsPermitUserWidgetDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsPermitUserWidgetDaoSql.updateUserWidgetDto():" + e.Message, e);
            }
            finally
            {
                if (sqlStmt != null)
                    sqlStmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPermitUserWidgetDaoSql.updateUserWidgetDto()");
        }
        /// <summary>
        /// Maps the reader's current row by column name, so the caller must have called Read() and
        /// received true first. HT, LOC_ID and WD are read as int, POS_FROM_LEFT and POS_FROM_TOP
        /// as double, and the timestamps as DateTime. A null reader yields a null DTO.
        /// </summary>
        private UserWidgetDto rsToDto(DbDataReader dr)
        {
            UserWidgetDto dto = null;
            if (dr != null)
            {
                dto = new UserWidgetDto();
                dto.setCreateTs(getDateTimeValue(dr, "CREATE_TS"));
                dto.setCreateUserid(getStringValue(dr, "CREATE_USERID"));
                dto.setHt(getIntValue(dr, "HT"));
                dto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                dto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                dto.setLocId(getIntValue(dr, "LOC_ID"));
                dto.setPosFromLeft(getDoubleValue(dr, "POS_FROM_LEFT"));
                dto.setPosFromTop(getDoubleValue(dr, "POS_FROM_TOP"));
                dto.setUserId(getStringValue(dr, "USER_ID"));
                dto.setVisF(getStringValue(dr, "VIS_F"));
                dto.setWd(getIntValue(dr, "WD"));
                dto.setWidgetType(getStringValue(dr, "WIDGET_TYPE"));
                dto.setWorkstationId(getStringValue(dr, "WORKSTATION_ID"));
            }
            return dto;
        }
        #endregion
    }
}
