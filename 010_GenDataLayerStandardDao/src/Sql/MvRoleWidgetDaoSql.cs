/*
 * Reads and writes rows of the MV_ROLE_WIDGET table and its MV_ROLE_WIDGET_HIST history table
 * through an injected IDao helper, and reads ids from a database sequence. Every public method
 * follows the same steps: open a connection, build a command from one of the static SQL strings,
 * bind parameters into an array, then execute it and map any rows with rsToDto or inline code.
 * Failures are logged at fatal level and rethrown as a plain Exception that names the method and
 * carries the original as its inner exception. Each call opens and closes its own connection, so
 * no state is shared between calls apart from the injected helper and the logger.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvRoleWidgetDao on top of BasicDao; the _daoImpl, logger and _isInitialized
    /// members it sets are not declared in this class.
    /// </summary>
    public class MvRoleWidgetDaoSql : BasicDao, MvRoleWidgetDao
    {
        /// <summary>
        /// The caller supplies the IDao that creates connections, commands and parameters and reads
        /// typed column values; the instance is marked initialized as soon as it is stored.
        /// </summary>
        public MvRoleWidgetDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvRoleWidgetDaoSql));
            _isInitialized = true;
        }
		    /// <summary>
		    /// The insert lists eight columns and eight matching @ placeholders, all prefixed by
		    /// the SCHEMA_CD schema name, and the method below binds one parameter for each.
		    /// </summary>
		    private static String SQL_INSERT_MV_ROLE_WIDGET = "Insert into "+SCHEMA_CD+".MV_ROLE_WIDGET\r\n            (CREATE_TS,\r\n             CREATE_USERID,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             ROLE_ID,\r\n             WIDGET_TYPE,\r\n             WORKSTATION_ID,\r\n             OFFICE_ID)\r\n            values\r\n            (@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@ROLE_ID,@WIDGET_TYPE,@WORKSTATION_ID,@OFFICE_ID)";

        /// <summary>
        /// Writes one new row whose values are taken field by field from the DTO, including both
        /// creation and last-update audit values; no key is generated here.
        /// </summary>
        public void insertMvRoleWidgetDto(MvRoleWidgetDto mvRoleWidgetDto)
        {
            logger.debug("Entering MvRoleWidgetDaoSql.insertMvRoleWidgetDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_INSERT_MV_ROLE_WIDGET);

                // The array size of 8 must equal the number of PopulateIDbDataParameter calls,
                // because iCount indexes into this array; adding a column means raising this count
                // as well.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd,8);

                int iCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"CREATE_TS",mvRoleWidgetDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"CREATE_USERID",mvRoleWidgetDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"LAST_UPD_TS",mvRoleWidgetDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"LAST_UPD_USERID",mvRoleWidgetDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"ROLE_ID",mvRoleWidgetDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"WIDGET_TYPE",mvRoleWidgetDto.WidgetType);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"WORKSTATION_ID",mvRoleWidgetDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"OFFICE_ID",mvRoleWidgetDto.OfficeId);

                // Parameters are attached to the command only after all of them are filled, and
                // ExecuteNonQuery then runs the insert without reading any row count.
                _daoImpl.AddRange(cmd,parameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleWidgetDaoSql.insertMvRoleWidgetDto():" + e.Message);
                // The original exception is kept as the inner exception, so callers still get the
                // underlying database error, with the method name prefixed to its message.
                throw new Exception("Exception in MvRoleWidgetDaoSql.insertMvRoleWidgetDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure; the command is disposed and the connection
                // closed even when getDatabaseConnection or CreateIDbCommand failed partway, since
                // both are checked for null first.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRoleWidgetDaoSql.insertMvRoleWidgetDto()");
        }

        /// <summary>
        /// Filters by role and by a fixed list of nine widget type codes written into the SQL text;
        /// rows with any other code are never returned by this query.
        /// </summary>
        private static String SQL_GET_MV_ROLE_WIDGET = "Select * from "+SCHEMA_CD+".MV_ROLE_WIDGET\r\n            where ROLE_ID =@ROLE_ID\r\n              and WIDGET_TYPE In ('REV','DAL','TPC','INV','OTU','CRE','CSR','OTC','INF')";

        /// <summary>
        /// Returns the first matching row as a DTO, or null when the role has no row with one of
        /// the listed widget types; any further rows are ignored because Read is called only once.
        /// </summary>
        public MvRoleWidgetDto getMvRoleWidgetDto(int roleId)
        {
            logger.debug("Entering MvRoleWidgetDaoSql.getMvRoleWidgetDto()");
            MvRoleWidgetDto mvRoleWidgetDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_GET_MV_ROLE_WIDGET);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd,1);

                int iCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"ROLE_ID",roleId);

                _daoImpl.AddRange(cmd,parameters);
                rs = cmd.ExecuteReader();
                // Read must succeed before rsToDto runs, because rsToDto maps whatever row the
                // reader is currently on.
                if (rs.Read())
                {
                mvRoleWidgetDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleWidgetDaoSql.getMvRoleWidgetDto():" + e.Message);
                throw new Exception("Exception in MvRoleWidgetDaoSql.getMvRoleWidgetDto():" + e.Message, e);
            }
            finally
            {
                // The finally block disposes the command, then closes the reader and the
                // connection; each step is skipped when that object was never created.
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRoleWidgetDaoSql.getMvRoleWidgetDto()");
            return mvRoleWidgetDto;
        }

        /// <summary>
        /// The WHERE clause matches on ROLE_ID alone, so every row of that role gets the same seven
        /// column values, widget type included; for example, a role with three rows ends up with
        /// three rows that carry one widget type.
        /// </summary>
        private static String SQL_UPDATE_MV_ROLE_WIDGET = "Update "+SCHEMA_CD+".MV_ROLE_WIDGET\r\n            set LAST_UPD_TS =@LAST_UPD_TS,\r\n                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n                WORKSTATION_ID =@WORKSTATION_ID,\r\n                WIDGET_TYPE =@WIDGET_TYPE,\r\n                OFFICE_ID=@OFFICE_ID,\r\n                CREATE_TS=@CREATE_TS,\r\n               CREATE_USERID=@CREATE_USERID\r\n            where ROLE_ID =@ROLE_ID";

        /// <summary>
        /// Binds eight values; ROLE_ID is used only in the WHERE clause while the other seven
        /// overwrite columns, and the populate order differs from the order of the SQL text.
        /// </summary>
        public void updateMvRoleWidgetDto(MvRoleWidgetDto mvRoleWidgetDto)
        {
            logger.debug("Entering MvRoleWidgetDaoSql.updateMvRoleWidgetDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_UPDATE_MV_ROLE_WIDGET);

                // The count of 8 covers the seven SET values plus the ROLE_ID key.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd,8);

                int iCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"CREATE_TS",mvRoleWidgetDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"CREATE_USERID",mvRoleWidgetDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"LAST_UPD_TS",mvRoleWidgetDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"LAST_UPD_USERID",mvRoleWidgetDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"WORKSTATION_ID",mvRoleWidgetDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"ROLE_ID",mvRoleWidgetDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"WIDGET_TYPE",mvRoleWidgetDto.WidgetType);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"OFFICE_ID", mvRoleWidgetDto.OfficeId);

                _daoImpl.AddRange(cmd,parameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleWidgetDaoSql.updateMvRoleWidgetDto():" + e.Message);
                throw new Exception("Exception in MvRoleWidgetDaoSql.updateMvRoleWidgetDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRoleWidgetDaoSql.updateMvRoleWidgetDto()");
        }

        /// <summary>
        /// Deletes by the pair of ROLE_ID and WIDGET_TYPE, so only that one widget assignment is
        /// removed and the role's other widget rows remain.
        /// </summary>
        private static String SQL_DELETE_MV_ROLE_WIDGET = "Delete from "+SCHEMA_CD+".MV_ROLE_WIDGET\r\n            where ROLE_ID =@ROLE_ID AND WIDGET_TYPE =@WIDGET_TYPE";

        /// <summary>
        /// No result is returned; when no row matches, the delete simply affects nothing and no
        /// exception is raised.
        /// </summary>
        public void deleteMvRoleWidgetDto(int roleId, string widgetType)
        {
            logger.debug("Entering MvRoleWidgetDaoSql.deleteMvRoleWidgetDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_DELETE_MV_ROLE_WIDGET);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd,2);

                int iCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"ROLE_ID",roleId);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"WIDGET_TYPE",widgetType);

                _daoImpl.AddRange(cmd,parameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleWidgetDaoSql.deleteMvRoleWidgetDto():" + e.Message);
                throw new Exception("Exception in MvRoleWidgetDaoSql.deleteMvRoleWidgetDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRoleWidgetDaoSql.deleteMvRoleWidgetDto()");
        }

        /// <summary>
        /// Copies the eight MV_ROLE_WIDGET columns from the reader's current row into a new DTO; a
        /// null reader yields null rather than an exception.
        /// </summary>
        private MvRoleWidgetDto rsToDto(IDataReader dr)
        {
            MvRoleWidgetDto mvRoleWidgetDto = null;

            // Conversion of each column, including DBNull handling, is left to the typed getters
            // on _daoImpl, and a column missing from the result set fails inside those getters.
            if (dr != null)
            {
                mvRoleWidgetDto = new MvRoleWidgetDto();
	                mvRoleWidgetDto.CreateTs = _daoImpl.getDateTimeValue(dr,"CREATE_TS");
	                mvRoleWidgetDto.CreateUserid = _daoImpl.getStringValue(dr,"CREATE_USERID");
	                mvRoleWidgetDto.LastUpdTs = _daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
	                mvRoleWidgetDto.LastUpdUserid = _daoImpl.getStringValue(dr,"LAST_UPD_USERID");
	                mvRoleWidgetDto.RoleId = _daoImpl.getIntValue(dr,"ROLE_ID");
	                mvRoleWidgetDto.WidgetType = _daoImpl.getStringValue(dr,"WIDGET_TYPE");
	                mvRoleWidgetDto.WorkstationId = _daoImpl.getStringValue(dr,"WORKSTATION_ID");
	                mvRoleWidgetDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return mvRoleWidgetDto;
        }

	    /// <summary>
	    /// Unlike SQL_GET_MV_ROLE_WIDGET, this query has no widget type filter, so every row of the
	    /// role is returned.
	    /// </summary>
	    private static String SQL_GET_ROLE_WIDGET_BY_ROLEID = "Select * from "+SCHEMA_CD+".MV_ROLE_WIDGET\r\n            where ROLE_ID =@ROLE_ID";

        /// <summary>
        /// Collects one DTO per row for the role; the list is created before the query, so a role
        /// with no rows yields an empty list, never null.
        /// </summary>
        public List<MvRoleWidgetDto> getMvRoleWidgetDtoList(int roleId)
        {
            List<MvRoleWidgetDto> mvRoleWidgetDtos = new List<MvRoleWidgetDto>();
            logger.debug("Entering MvRoleWidgetDaoSql().getMvRoleWidgetDtoList()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ROLE_WIDGET_BY_ROLEID);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int iCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++], "ROLE_ID", roleId);

                _daoImpl.AddRange(cmd,parameters);
                rs = cmd.ExecuteReader();
                // Each loop pass maps the row that Read has just advanced to; row order is
                // whatever the database returns, because this query has no ORDER BY.
                while (rs.Read())
                {
                    mvRoleWidgetDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleWidgetDaoSql().getMvRoleWidgetDtoList():" + e);
                throw new Exception("Exception in MvRoleWidgetDaoSql().getMvRoleWidgetDtoList():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRoleWidgetDaoSql().getMvRoleWidgetDtoList()");
            return mvRoleWidgetDtos;
        }

        /// <summary>
        /// Joins to CD_WIDGET on widget type and selects only Role.* columns, so rsToDto sees the
        /// same column names as for a plain table read; rows whose widget type has no CD_WIDGET
        /// entry drop out of the inner join.
        /// </summary>
        private static String GET_WIDGETS_GIVEN_ROLE_ID = "Select Role.* from "+SCHEMA_CD+".MV_ROLE_WIDGET Role,"+SCHEMA_CD+".CD_WIDGET Code\r\n            where ROLE_ID =@ROLE_ID\r\n              and Role.WIDGET_TYPE=Code.WIDGET_TYPE ORDER BY CODE.VW_LOC DESC ";

        /// <summary>
        /// Returns the role's widgets sorted by the CD_WIDGET VW_LOC column in descending order; a
        /// widget type listed twice in CD_WIDGET would produce a duplicate DTO.
        /// </summary>
        public List<MvRoleWidgetDto> getWidgetsGivenRoleId(int roleid)
        {
            List<MvRoleWidgetDto> mvRoleWidgetDtos = new List<MvRoleWidgetDto>();
            logger.debug("Entering MvRoleWidgetDaoSql.getWidgetsGivenRoleId()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_WIDGETS_GIVEN_ROLE_ID);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

                int iCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++], "ROLE_ID", roleid);

                _daoImpl.AddRange(cmd,parameters);
                rs = cmd.ExecuteReader();
                // The sort order set by ORDER BY CODE.VW_LOC DESC is kept, since rows are appended
                // to the list in the order they are read.
                while (rs.Read())
                {
                    mvRoleWidgetDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleWidgetDaoSql().getWidgetsGivenRoleId():" + e);
                throw new Exception("Exception in MvRoleWidgetDaoSql().getWidgetsGivenRoleId():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRoleWidgetDaoSql().getWidgetsGivenRoleId()");
            return mvRoleWidgetDtos;
        }

        /// <summary>
        /// Has nine columns: the eight of the main table plus UID1, whose value must come from the
        /// caller because the insert does not generate it.
        /// </summary>
        private static String SQL_INSERT_MV_ROLE_WIDGET_HIST = "Insert into "+SCHEMA_CD+".MV_ROLE_WIDGET_HIST\r\n            (UID1,\r\n            CREATE_TS,\r\n             CREATE_USERID,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             ROLE_ID,\r\n             WIDGET_TYPE,\r\n             WORKSTATION_ID,\r\n             OFFICE_ID)\r\n            values\r\n            (@UID1, @CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@ROLE_ID,@WIDGET_TYPE,@WORKSTATION_ID,@OFFICE_ID)";

        /// <summary>
        /// Writes one history row from a MvRoleWidgetHistDto; the value for UID1 is taken from the
        /// DTO as given.
        /// </summary>
        public void insertMvRoleWidgetHistDto(MvRoleWidgetHistDto mvRoleWidgetHistDto)
        {
            logger.debug("Entering MvRoleWidgetDaoSql.insertMvRoleWidgetHistDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn,SQL_INSERT_MV_ROLE_WIDGET_HIST);

                // Nine parameters, one per column in the history insert; the array size and the
                // number of populate calls must stay equal.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd,9);

                int iCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"UID1",mvRoleWidgetHistDto.Uid1);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"CREATE_TS",mvRoleWidgetHistDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"CREATE_USERID",mvRoleWidgetHistDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"LAST_UPD_TS",mvRoleWidgetHistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"LAST_UPD_USERID",mvRoleWidgetHistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"ROLE_ID",mvRoleWidgetHistDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"WIDGET_TYPE",mvRoleWidgetHistDto.WidgetType);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"WORKSTATION_ID",mvRoleWidgetHistDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[iCount++],"OFFICE_ID",mvRoleWidgetHistDto.OfficeId);

                _daoImpl.AddRange(cmd,parameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleWidgetDaoSql.insertMvRoleWidgetHistDto():" + e.Message);
                throw new Exception("Exception in MvRoleWidgetDaoSql.insertMvRoleWidgetHistDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvRoleWidgetDaoSql.insertMvRoleWidgetHistDto()");
        }

        /// <summary>
        /// Asks the database for the next value of the SCHEMA_CD sequence in one SELECT and names
        /// the result seq so it can be read by name below.
        /// </summary>
        private static String GET_MV_ROLE_WIDGET_HIST_UID_SEQ = "SELECT NEXT VALUE FOR "+SCHEMA_CD+".SEQ_MV_ROLE_WIDGET_HIST__UID1 AS seq";

        /// <summary>
        /// Each call advances the sequence by one step whether or not the value is later used, and
        /// no parameters are bound because the query takes none.
        /// </summary>
        public int getMvRoleWidgetUidSeq()
        {
            logger.debug("Entering MvRoleTabDaoSql().getMvRoleWidgetUidSeq()");
            int retVal = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MV_ROLE_WIDGET_HIST_UID_SEQ);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // Yields 0 when the reader has no row or the value is DBNull; otherwise
                    // Convert.ToInt32 converts it and throws if the value does not fit in an int.
                    retVal = rs["seq"] == System.DBNull.Value ? 0 : Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleTabDaoSql().getMvRoleWidgetUidSeq():" + e);
                throw new Exception("Exception in MvRoleTabDaoSql().getMvRoleWidgetUidSeq():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql().getMvRoleWidgetUidSeq()");
            return retVal;
        }

        /// <summary>
        /// First half of a report query: current rows joined to MV_ROLE and CD_WIDGET, tagged with
        /// the literal RECORD_TYPE 'Current'; the trailing spaces let an AND condition be appended
        /// directly.
        /// </summary>
        private static String RoleTabDtoList = "SELECT W.ROLE_ID\r\n           ,W.WIDGET_TYPE\r\n           ,W.WORKSTATION_ID\r\n           ,W.CREATE_TS\r\n           ,W.CREATE_USERID\r\n           ,W.LAST_UPD_TS\r\n           ,W.LAST_UPD_USERID\r\n           ,W.SUPPORT_USERID\r\n           ,W.OFFICE_ID,\r\n       'Current' AS RECORD_TYPE\r\nFROM   "+SCHEMA_CD+".MV_ROLE_WIDGET W,\r\n       "+SCHEMA_CD+".MV_ROLE R,\r\n       "+SCHEMA_CD+".CD_WIDGET CTab\r\nWHERE  W.ROLE_ID = R.ROLE_ID\r\n       AND W.WIDGET_TYPE = CTab.WIDGET_TYPE\r\n        ";

        /// <summary>
        /// Second half, starting with UNION, which reads the history table with the same column
        /// list and tags rows 'History'; both halves must keep the same column count and order for
        /// the UNION to work.
        /// </summary>
        private static String RoleTabHistDtoList = "\r\n          UNION\r\n       SELECT  WH.ROLE_ID\r\n           ,WH.WIDGET_TYPE\r\n           ,WH.WORKSTATION_ID\r\n           ,WH.CREATE_TS\r\n           ,WH.CREATE_USERID\r\n           ,WH.LAST_UPD_TS\r\n           ,WH.LAST_UPD_USERID\r\n           ,WH.SUPPORT_USERID\r\n           ,WH.OFFICE_ID,\r\n       'History' AS RECORD_TYPE\r\nFROM   "+SCHEMA_CD+".MV_ROLE_WIDGET_HIST WH,\r\n       "+SCHEMA_CD+".MV_ROLE R,\r\n       "+SCHEMA_CD+".CD_WIDGET CTab\r\nWHERE  WH.ROLE_ID = R.ROLE_ID\r\n       AND WH.WIDGET_TYPE = CTab.WIDGET_TYPE ";

        /// <summary>
        /// Builds a report of current and history widget rows for one role or for all roles,
        /// returning each row as a MvRoleWidgetHistDto with its RECORD_TYPE.
        /// </summary>
        public List<MvRoleWidgetHistDto> getDataForRoleFunctionReport(String roleId)
        {
            List<MvRoleWidgetHistDto> roleTabList = new List<MvRoleWidgetHistDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                int paramsCount = 0;
                String paramstr = RoleTabDtoList;
                String paramStrHist = RoleTabHistDtoList;
                String sqlText = String.Empty;
                // The string ALL, matched case-insensitively, and a blank roleId both leave both
                // halves unfiltered; any other value adds the same ROLE_ID condition to each half.
                if (!StringUtil.equalsIgnoreCase(roleId, "ALL"))
                {
                    if (StringUtil.isNotBlank(roleId))
                    {
                        paramstr = paramstr + "  AND R.ROLE_ID =@ROLE_ID ";
                        paramsCount++;
                        paramStrHist = paramStrHist + " AND R.ROLE_ID =@ROLE_ID ";
                    }
                }
                // The ORDER BY is appended after both halves and so sorts the combined UNION
                // result; for example, for roleId 12 the text is the current half AND
                // R.ROLE_ID=@ROLE_ID, then the history half with the same condition, then the
                // sort.
                sqlText = paramstr + paramStrHist + "  order by WIDGET_TYPE, LAST_UPD_TS desc";
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlText);
                // paramsCount is 0 or 1; with ALL or a blank roleId an empty array is created and
                // no parameter is bound.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramsCount);
                int iCount = 0;
                // The same two checks as above must hold here, so that a parameter is bound
                // exactly when @ROLE_ID appears in the SQL text; one parameter serves both
                // occurrences, and roleId is bound as the string it was given.
                if (!StringUtil.equalsIgnoreCase(roleId, "ALL"))
                {
                    if (StringUtil.isNotBlank(roleId))
                    {
                        _daoImpl.PopulateIDbDataParameter(parameters[iCount++], "ROLE_ID", roleId);
                    }
                }

                // With an empty array this adds nothing, and the query runs over all roles.
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    var mvWi = new MvRoleWidgetHistDto();
                    mvWi.RoleId = _daoImpl.getIntValue(rs, "ROLE_ID");
                    mvWi.WidgetType = _daoImpl.getStringValue(rs, "WIDGET_TYPE");
                    mvWi.WorkstationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                    mvWi.CreateTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
                    mvWi.CreateUserid = _daoImpl.getStringValue(rs, "CREATE_USERID");
                    mvWi.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                    mvWi.LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                    mvWi.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    // RECORD_TYPE holds the Current or History tag from the SQL, which tells
                    // callers which table the row came from; SUPPORT_USERID is selected but not
                    // mapped.
                    mvWi.recordType = _daoImpl.getStringValue(rs, "RECORD_TYPE");
                    roleTabList.Add(mvWi);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleWidgetDaoSql.getDataForRoleFunctionReport():" + e.Message);
                throw new Exception("Exception in MvRoleWidgetDaoSql.getDataForRoleFunctionReport():" + e.Message, e);
            }
            finally
            {
                // Here the reader is closed before the command is disposed, and the connection is
                // closed last.
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvRoleWidgetDaoSql.getDataForRoleFunctionReport()");
            return roleTabList;
        }
    }
}
