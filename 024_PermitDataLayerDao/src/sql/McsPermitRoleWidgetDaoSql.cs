/*
 * Reads and writes rows of the coo.MCS_PERMIT_ROLE_WIDGET table, each pairing a role ID and a
 * widget type with audit columns and a workstation ID. Each public method opens its own connection
 * through the inherited getDatabaseConnection, builds a command from one of the static SQL
 * strings, fills a parameter array sized to that statement's placeholders, and runs it. The read
 * methods turn each result row into a McsPermitRoleWidgetDto through rsToDto. A DbException is
 * logged with the input data and rethrown as a DaoException that keeps the original as its inner
 * exception, and the finally blocks release the command, reader and connection whether or not the
 * call failed.
 */
using System;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitGenUtil.Util;
using System.Collections.Generic;

namespace PermitDataLayer.Dao.sql {
  public class McsPermitRoleWidgetDaoSql : BasicDaoSql, McsPermitRoleWidgetDao {

    /// <summary>
    /// One logger is shared by every instance; it receives debug entry and exit messages and a
    /// fatal message when a database call fails.
    /// </summary>
    private static AppLogger logger = new AppLogger(typeof(McsPermitRoleWidgetDaoSql));

    /// <summary>
    /// There are seven named placeholders and insertMcsPermitRoleWidgetDto binds one parameter for
    /// each, so adding a column means raising the count passed to CreateDBParameter as well.
    /// </summary>
    private static string SQL_INSERT_MCS_PERMIT_ROLE_WIDGET =
            @"Insert into coo.MCS_PERMIT_ROLE_WIDGET
            (CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             ROLE_ID,
             WIDGET_TYPE,
             WORKSTATION_ID)
            values
            (@CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @ROLE_ID,
             @WIDGET_TYPE,
             @WORKSTATION_ID)";

    /// <summary>
    /// Looks up a row by the pair ROLE_ID and WIDGET_TYPE. Select * is enough because rsToDto picks
    /// columns by name, not by position.
    /// </summary>
    private static string SQL_GET_MCS_PERMIT_ROLE_WIDGET =
            @"Select * from coo.MCS_PERMIT_ROLE_WIDGET
            where ROLE_ID = @ROLE_ID
              and WIDGET_TYPE = @WIDGET_TYPE";

    /// <summary>
    /// Filters on ROLE_ID alone, so it returns every widget row of one role.
    /// </summary>
    private static string SQL_GET_MCS_PERMIT_ROLE = @"Select * from coo.MCS_PERMIT_ROLE_WIDGET
            where ROLE_ID = @ROLE_ID";

    /// <summary>
    /// ROLE_ID and WIDGET_TYPE appear only in the where clause, so an update never moves a row to
    /// another key; it changes only the rows matched by that pair.
    /// </summary>
    private static string SQL_UPDATE_MCS_PERMIT_ROLE_WIDGET =
            @"Update coo.MCS_PERMIT_ROLE_WIDGET
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                WORKSTATION_ID = @WORKSTATION_ID
            where ROLE_ID = @ROLE_ID
              and WIDGET_TYPE = @WIDGET_TYPE
";

    /// <summary>
    /// Removes the rows that match both key columns; a pair with no row deletes nothing and raises
    /// no error.
    /// </summary>
    private static string SQL_DELETE_MCS_PERMIT_ROLE_WIDGET =
            @"Delete from coo.MCS_PERMIT_ROLE_WIDGET
            where ROLE_ID = @ROLE_ID
              and WIDGET_TYPE = @WIDGET_TYPE";

    /// <summary>
    /// Writes one new row from the DTO's seven properties; the affected-row count returned by
    /// ExecuteNonQuery is not checked.
    /// </summary>
    public void insertMcsPermitRoleWidgetDto(McsPermitRoleWidgetDto mcsPermitRoleWidgetDto) {
      logger.debug("Entering McsPermitRoleWidgetDaoSql.insertMcsPermitRoleWidgetDto()");
      DbConnection conn = null;
      DbCommand cmd = null;
      try {
        conn = getDatabaseConnection();
        cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_ROLE_WIDGET);
        // The array length must equal the number of PopulateDBParameter calls below; the
        // post-increment of i walks it from index 0 to 6.
        DbParameter[] parameters = CreateDBParameter(cmd, 7);
        int i=0;
        PopulateDBParameter(parameters[i++], "CREATE_TS", mcsPermitRoleWidgetDto.CreateTs);
        PopulateDBParameter(parameters[i++], "CREATE_USERID", mcsPermitRoleWidgetDto.CreateUserid);
        PopulateDBParameter(parameters[i++], "LAST_UPD_TS", mcsPermitRoleWidgetDto.LastUpdTs);
        PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", mcsPermitRoleWidgetDto.LastUpdUserid);
        PopulateDBParameter(parameters[i++], "ROLE_ID", mcsPermitRoleWidgetDto.RoleId);
        PopulateDBParameter(parameters[i++], "WIDGET_TYPE", mcsPermitRoleWidgetDto.WidgetType);
        PopulateDBParameter(parameters[i++], "WORKSTATION_ID", mcsPermitRoleWidgetDto.WorkstationId);
        cmd.Parameters.AddRange(parameters);
        cmd.ExecuteNonQuery();
      } catch (DbException e) {
        logger.fatal("Exception in McsPermitRoleWidgetDaoSql.insertMcsPermitRoleWidgetDto()-Data[" + 
                StringUtil.InvokeMethods(mcsPermitRoleWidgetDto) + "]:" + e.Message);
        throw new DaoException("Exception in McsPermitRoleWidgetDaoSql.insertMcsPermitRoleWidgetDto():" +
                e.Message, e);
      } finally {
        if(cmd != null) {
          cmd.Dispose();
        }
        if(conn != null) {
          conn.Close();
        }
      }
      logger.debug("Exiting McsPermitRoleWidgetDaoSql.insertMcsPermitRoleWidgetDto()");
    }

    /// <summary>
    /// Returns the row for one role and widget type, or null when no row matches, because the DTO
    /// stays null unless Read returns true.
    /// </summary>
    public McsPermitRoleWidgetDto getMcsPermitRoleWidgetDto(string roleId, string widgetType) {
      logger.debug("Entering McsPermitRoleWidgetDaoSql.getMcsPermitRoleWidgetDto()");
      // This dictionary is used only to describe the inputs in the fatal log message if the query
      // fails.
      Dictionary<string, object> queryKeyAccess = new Dictionary<string, object>();
      queryKeyAccess.Add("roleId", roleId);
      queryKeyAccess.Add("widgetType", widgetType);
      McsPermitRoleWidgetDto mcsPermitRoleWidgetDto = null;
      DbConnection conn = null;
      DbCommand cmd = null;
      DbDataReader dr = null;

      try {
        conn = getDatabaseConnection();
        cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_ROLE_WIDGET);
        DbParameter[] parameters = CreateDBParameter(cmd, 2);
        int i=0;
        PopulateDBParameter(parameters[i++], "ROLE_ID", roleId);
        PopulateDBParameter(parameters[i++], "WIDGET_TYPE", widgetType);
        cmd.Parameters.AddRange(parameters);
        dr = cmd.ExecuteReader();
        // This is an if, not a while: when several rows share the key pair, only the first one the
        // database returns is mapped.
        if (dr.Read()) {
          mcsPermitRoleWidgetDto=rsToDto(dr);
        }
      } catch (DbException e) {
        logger.fatal("Exception in McsPermitRoleWidgetDaoSql.getMcsPermitRoleWidgetDto()-Data[" +
                StringUtil.GiveStringOfParas(queryKeyAccess) + "]:" + e.Message);
        throw new DaoException("Exception in McsPermitRoleWidgetDaoSql.getMcsPermitRoleWidgetDto():" +
                e.Message, e);
      } finally {
        // Each release step is guarded because the command, reader or connection can still be null
        // if getDatabaseConnection, CreateDBCommand or ExecuteReader threw.
        if (cmd != null) {
          cmd.Dispose();
        }
        if (dr != null) {
          dr.Close();
        }
        if (conn != null) {
          conn.Close();
        }
      }
      logger.debug("Exiting McsPermitRoleWidgetDaoSql.getMcsPermitRoleWidgetDto()");
      return mcsPermitRoleWidgetDto;
    }

    /// <summary>
    /// Overwrites the audit columns and WORKSTATION_ID of the row whose ROLE_ID and WIDGET_TYPE
    /// match the DTO; if no row matches, nothing changes and no error is reported.
    /// </summary>
    public void updateMcsPermitRoleWidgetDto(McsPermitRoleWidgetDto mcsPermitRoleWidgetDto) {
      logger.debug("Entering McsPermitRoleWidgetDaoSql.updateMcsPermitRoleWidgetDto()");
      DbConnection conn = null;
      DbCommand cmd = null;
      try {
        conn = getDatabaseConnection();
        cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_ROLE_WIDGET);
        DbParameter[] parameters = CreateDBParameter(cmd, 7);
        int i=0;
        PopulateDBParameter(parameters[i++], "CREATE_TS", mcsPermitRoleWidgetDto.CreateTs);
        PopulateDBParameter(parameters[i++], "CREATE_USERID", mcsPermitRoleWidgetDto.CreateUserid);
        PopulateDBParameter(parameters[i++], "LAST_UPD_TS", mcsPermitRoleWidgetDto.LastUpdTs);
        PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", mcsPermitRoleWidgetDto.LastUpdUserid);
        PopulateDBParameter(parameters[i++], "WORKSTATION_ID", mcsPermitRoleWidgetDto.WorkstationId);
        // ROLE_ID and WIDGET_TYPE are bound last and feed only the where clause, so the DTO's key
        // properties select the row rather than change it.
        PopulateDBParameter(parameters[i++], "ROLE_ID", mcsPermitRoleWidgetDto.RoleId);
        PopulateDBParameter(parameters[i++], "WIDGET_TYPE", mcsPermitRoleWidgetDto.WidgetType);
        cmd.Parameters.AddRange(parameters);
        cmd.ExecuteNonQuery();
      } catch (DbException e) {
        logger.fatal("Exception in McsPermitRoleWidgetDaoSql.updateMcsPermitRoleWidgetDto()-Data[" + 
                     StringUtil.InvokeMethods(mcsPermitRoleWidgetDto) + "]:" + e.Message);
        throw new DaoException("Exception in McsPermitRoleWidgetDaoSql.updateMcsPermitRoleWidgetDto():" + e.Message, e);
      } finally {
        if(cmd != null) {
          cmd.Dispose();
        }
        if(conn != null) {
          conn.Close();
        }
      }
      logger.debug("Exiting McsPermitRoleWidgetDaoSql.updateMcsPermitRoleWidgetDto()");
    }

    /// <summary>
    /// Deletes by key pair without reading the row first; the dictionary built below is used only
    /// for the failure log.
    /// </summary>
    public void deleteMcsPermitRoleWidgetDto(string roleId, string widgetType) {
      logger.debug("Entering McsPermitRoleWidgetDaoSql.deleteMcsPermitRoleWidgetDto()");
      Dictionary<string, object> queryKeyAccess = new Dictionary<string, object>();
      queryKeyAccess.Add("roleId", roleId);
      queryKeyAccess.Add("widgetType", widgetType);
      DbConnection conn = null;
      DbCommand cmd = null;
      try {
        conn = getDatabaseConnection();
        cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_ROLE_WIDGET);
        DbParameter[] parameters = CreateDBParameter(cmd, 2);
        int i=0;
        PopulateDBParameter(parameters[i++], "ROLE_ID", roleId);
        PopulateDBParameter(parameters[i++], "WIDGET_TYPE", widgetType);
        cmd.Parameters.AddRange(parameters);
        cmd.ExecuteNonQuery();
      } catch (DbException e) {
        logger.fatal("Exception in McsPermitRoleWidgetDaoSql.deleteMcsPermitRoleWidgetDto()-Data[" +
                StringUtil.GiveStringOfParas(queryKeyAccess) + "]:" + e.Message);
        throw new DaoException("Exception in McsPermitRoleWidgetDaoSql.deleteMcsPermitRoleWidgetDto():" +
                e.Message, e);
      } finally {
        if (cmd != null) {
          cmd.Dispose();
        }
        if (conn != null) {
          conn.Close();
        }
      }
      logger.debug("Exiting McsPermitRoleWidgetDaoSql.deleteMcsPermitRoleWidgetDto()");
    }

    /// <summary>
    /// Maps the reader's current row into a new DTO by column name through the inherited
    /// getDateTimeValue and getStringValue helpers. Callers invoke it only after Read returned
    /// true, so each call maps exactly one row; a null reader yields null.
    /// </summary>
    private McsPermitRoleWidgetDto rsToDto(DbDataReader dr) {

      McsPermitRoleWidgetDto mcsPermitRoleWidgetDto = null;
      if (dr != null) {
        mcsPermitRoleWidgetDto = new McsPermitRoleWidgetDto();
        mcsPermitRoleWidgetDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
        mcsPermitRoleWidgetDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
        mcsPermitRoleWidgetDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
        mcsPermitRoleWidgetDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
        mcsPermitRoleWidgetDto.RoleId = getStringValue(dr, "ROLE_ID");
        mcsPermitRoleWidgetDto.WidgetType = getStringValue(dr, "WIDGET_TYPE");
        mcsPermitRoleWidgetDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
      }
      return mcsPermitRoleWidgetDto;
    }

    /// <summary>
    /// Returns every widget row for the value given as roleName, which is bound to the ROLE_ID
    /// placeholder. The list is created before the query runs, so a role with no rows gives an
    /// empty list rather than null.
    /// </summary>
    public List<McsPermitRoleWidgetDto> getMcsPermitRoleWidgetDtos(string roleName) {
      logger.debug("Entering McsPermitRoleWidgetDaoSql.getMcsPermitRoleWidgetDto()");
      Dictionary<string, object> queryKeyAccess = new Dictionary<string, object>();
      queryKeyAccess.Add("roleName",roleName);
      List<McsPermitRoleWidgetDto> dtos = new List<McsPermitRoleWidgetDto>();
      DbConnection conn = null;
      DbCommand cmd = null;
      DbDataReader dr = null;

      try {
        conn = getDatabaseConnection();
        cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_ROLE);
        DbParameter[] parameters = CreateDBParameter(cmd, 1);
        int i=0;
        PopulateDBParameter(parameters[i++], "ROLE_ID", roleName);
        cmd.Parameters.AddRange(parameters);
        dr = cmd.ExecuteReader();
        // Each Read advances to the next row and rsToDto builds a fresh DTO for it, so the list
        // follows whatever order the database returns, since the query has no order by clause.
        while (dr.Read()) {
          dtos.Add(rsToDto(dr));
        }
      } catch (DbException e) {
        logger.fatal("Exception in McsPermitRoleWidgetDaoSql.getMcsPermitRoleWidgetDto()-Data[" +
                StringUtil.GiveStringOfParas(queryKeyAccess) + "]:" + e.Message);
        throw new DaoException("Exception in McsPermitRoleWidgetDaoSql.getMcsPermitRoleWidgetDto():" +
                e.Message, e);
      } finally {
        if (cmd != null) {
          cmd.Dispose();
        }
        if (dr != null) {
          dr.Close();
        }
        if (conn != null) {
          conn.Close();
        }
      }
      logger.debug("Exiting McsPermitRoleWidgetDaoSql.getMcsPermitRoleWidgetDto()");
      return dtos;
    }

    }
}
