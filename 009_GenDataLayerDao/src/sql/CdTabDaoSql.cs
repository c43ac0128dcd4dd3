/*
 * Reads and writes rows of the dbo.CD_TAB table through provider-neutral ADO.NET DbConnection,
 * DbCommand and DbDataReader objects obtained from the BasicDaoSql helpers. Each public method
 * opens its own connection and builds a command from one of the static SQL strings, sometimes
 * extended with extra WHERE clauses or numbered IN-list placeholders. It fills a parameter array
 * whose size must equal the number of values it binds, executes, and maps rows through rsToDto
 * into CdTabDto or through convertToMenuListVo into MenuListVo. Only DbException is caught: it is
 * logged and rethrown wrapped in Exception, while the finally blocks release the command, the
 * reader and the connection on every path. No state is shared between calls beyond the static
 * logger and the SQL constants.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;
using GenUtil.Util;
namespace GenDataLayer.Dao.Sql {
	/// <summary>
	/// Implements CdTabDao using the connection, command and parameter helpers inherited from
	/// BasicDaoSql. Because every method opens and closes its own connection, the methods can be
	/// called independently and in any order.
	/// </summary>
	public class CdTabDaoSql : BasicDaoSql, CdTabDao {
		/// <summary>
		/// One logger shared by all instances. Every public method logs its entry and exit at debug
		/// level and logs DbException details at fatal level.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(CdTabDaoSql));
		/// <summary>
		/// Each @ placeholder here needs a parameter of the same name from insertCdTabDto. Adding a
		/// column therefore means adding a column name, a placeholder and a PopulateDBParameter
		/// call, and raising the array size there.
		/// </summary>
		private static String SQL_INSERT_CD_TAB =
			"Insert into dbo.CD_TAB\r\n" +
			"            (APPLICATION_TYPE,\r\n" +
			"             CREATE_TS,\r\n" +
			"             CREATE_USERID,\r\n" +
			"             FUNCTION_ID,\r\n" +
			"             LAST_UPD_TS,\r\n" +
			"             LAST_UPD_USERID,\r\n" +
			"             TAB_DESC,\r\n" +
			"             TAB_DISABLED_F,\r\n" +
			"             TAB_EFF_DT,\r\n" +
			"             TAB_EXP_DT,\r\n" +
			"             TAB_ID,\r\n" +
			"             TAB_LEVEL,\r\n" +
			"             TAB_NAME,\r\n" +
			"             TAB_NAME_F,\r\n" +
			"             TAB_PARENT,\r\n" +
			"             TAB_SEQ_NBR,\r\n" +
			"             WORKSTATION_ID)\r\n" +
			"            values\r\n" +
			"            (@APPLICATION_TYPE,\r\n" +
			"             @CREATE_TS,\r\n" +
			"             @CREATE_USERID,\r\n" +
			"             @FUNCTION_ID,\r\n" +
			"             @LAST_UPD_TS,\r\n" +
			"             @LAST_UPD_USERID,\r\n" +
			"             @TAB_DESC,\r\n" +
			"             @TAB_DISABLED_F,\r\n" +
			"             @TAB_EFF_DT,\r\n" +
			"             @TAB_EXP_DT,\r\n" +
			"             @TAB_ID,\r\n" +
			"             @TAB_LEVEL,\r\n" +
			"             @TAB_NAME,\r\n" +
			"             @TAB_NAME_F,\r\n" +
			"             @TAB_PARENT,\r\n" +
			"             @TAB_SEQ_NBR,\r\n" +
			"             @WORKSTATION_ID);";
		/// <summary>
		/// Used by getCdTabDto, which keeps only the first returned row.
		/// </summary>
		private static String SQL_GET_CD_TAB =
			"Select * from dbo.CD_TAB\r\n" +
			"            where TAB_ID = @TAB_ID";
		/// <summary>
		/// Returns one row holding the highest TAB_ID under the alias MAX_TAB_ID, which getMaxTabId
		/// reads by that name.
		/// </summary>
		private static String SQL_GET_MAX_TAB_ID = "Select Max(TAB_ID) as MAX_TAB_ID from dbo.CD_TAB";
		/// <summary>
		/// TAB_ID appears only in the WHERE clause, so an update never changes a row's key.
		/// CREATE_TS and CREATE_USERID are not in the SET list, so the creation audit columns keep
		/// their inserted values.
		/// </summary>
		private static String SQL_UPDATE_CD_TAB =
			"Update dbo.CD_TAB\r\n" +
			"            set APPLICATION_TYPE = @APPLICATION_TYPE,\r\n" +
			"                FUNCTION_ID = @FUNCTION_ID,\r\n" +
			"                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
			"                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
			"                TAB_DESC = @TAB_DESC,\r\n" +
			"                TAB_DISABLED_F = @TAB_DISABLED_F,\r\n" +
			"                TAB_EFF_DT = @TAB_EFF_DT,\r\n" +
			"                TAB_EXP_DT = @TAB_EXP_DT,\r\n" +
			"                TAB_LEVEL = @TAB_LEVEL,\r\n" +
			"                TAB_NAME = @TAB_NAME,\r\n" +
			"                TAB_NAME_F = @TAB_NAME_F,\r\n" +
			"                TAB_PARENT = @TAB_PARENT,\r\n" +
			"                TAB_SEQ_NBR = @TAB_SEQ_NBR,\r\n" +
			"                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
			"            where TAB_ID = @TAB_ID";
		/// <summary>
		/// If no row has the given TAB_ID, no rows are affected and no error results.
		/// </summary>
		private static String SQL_DELETE_CD_TAB =
			"Delete from dbo.CD_TAB\r\n" +
			"            where TAB_ID = @TAB_ID";
		/// <summary>
		/// "Where 1=1" is always true, so getCdTabDtoList can append each optional filter with a
		/// leading " AND" whether or not an earlier filter was added.
		/// </summary>
		private static String SQL_GET_CD_TAB_DTO_LIST =
			"Select * from dbo.CD_TAB Where 1=1";
		private static String SQL_GET_CD_TAB_DTO_BY_NAME =
			"Select * from dbo.CD_TAB\r\n" +
			"            where TAB_NAME = @TAB_NAME ";
		/// <summary>
		/// Exact match on the application type, with no wildcard; used by the single-argument
		/// getCdTabDtoList.
		/// </summary>
		private static String SQL_GET_TAB_DTO_LIST_BY_APP_TYPE =
			"Select * from dbo.CD_TAB\r\n" +
			"            where APPLICATION_TYPE = @APPLICATION_TYPE";
		/// <summary>
		/// Base query for searchByRolesAppType, which appends either a role subquery or an ORDER BY
		/// clause.
		/// </summary>
		private static String SQL_GET_TABS_BY_ROLES_APPTYPE =
			"select * from dbo.CD_TAB where APPLICATION_TYPE=@APPLICATION_TYPE";

		/// <summary>
		/// The join with MV_ROLE_TAB selects tabs granted to the role itself or to any role listed
		/// as assumed by it in MV_ASSUMED_ROLE. DISTINCT stops a tab reachable through several
		/// roles from appearing more than once. Rows are ordered by highest TAB_LEVEL first, then
		/// sequence, then parent.
		/// </summary>
		private static String SQL_GET_TABS_BY_ROLEID =
			"SELECT DISTINCT A.* FROM dbo.CD_TAB A, dbo.MV_ROLE_TAB B WHERE A.TAB_ID = B.TAB_ID " +
			"AND (ROLE_ID = @ROLE_ID " +
			"\t\t\tOR ROLE_ID IN (SELECT ASSUMED_ROLE_ID FROM dbo.MV_ASSUMED_ROLE " +
			"\t\t\t\t\t\tWHERE ROLE_ID = @ROLE_ID) ) " +
			"AND APPLICATION_TYPE = @APPLICATION_TYPE ORDER BY TAB_LEVEL DESC, TAB_SEQ_NBR, TAB_PARENT ";
		/// <summary>
		/// Used by getCdTabDtoByFunctionID, which keeps only the first returned row.
		/// </summary>
		private static String SQL_GET_CD_TAB_BY_FUNCTION_ID =
			"Select * from dbo.CD_TAB\r\n" +
			"            where FUNCTION_ID = @FUNCTION_ID";
		/// <summary>
		/// Inserts one row with every value taken from the DTO, including TAB_ID, so the caller
		/// must supply the key.
		/// </summary>
		public void insertCdTabDto(CdTabDto cdTabDto) {
			logger.debug("Entering CdTabDaoSql.insertCdTabDto()");
			DbConnection conn = null;
			DbCommand dbStatement = null;
			try {
				conn = getDatabaseConnection();
				dbStatement = CreateDBCommand(conn, SQL_INSERT_CD_TAB);
				// The size 17 must equal the number of PopulateDBParameter calls below, because
				// each call takes the next slot through i++. One slot too few throws
				// IndexOutOfRangeException.
				DbParameter[] parameters = CreateDBParameter(dbStatement, 17);
				int i = 0;
				PopulateDBParameter(parameters[i++], "APPLICATION_TYPE", cdTabDto.ApplicationType);
				PopulateDBParameter(parameters[i++], "CREATE_TS", cdTabDto.CreateTs);
				PopulateDBParameter(parameters[i++], "CREATE_USERID", cdTabDto.CreateUserid);
				PopulateDBParameter(parameters[i++], "FUNCTION_ID", cdTabDto.FunctionId);
				PopulateDBParameter(parameters[i++], "LAST_UPD_TS", cdTabDto.LastUpdTs);
				PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", cdTabDto.LastUpdUserid);
				PopulateDBParameter(parameters[i++], "TAB_DESC", cdTabDto.TabDesc);
				PopulateDBParameter(parameters[i++], "TAB_DISABLED_F", cdTabDto.TabDisabledF);
				PopulateDBParameter(parameters[i++], "TAB_EFF_DT", cdTabDto.TabEffDt);
				PopulateDBParameter(parameters[i++], "TAB_EXP_DT", cdTabDto.TabExpDt);
				PopulateDBParameter(parameters[i++], "TAB_ID", cdTabDto.TabId);
				PopulateDBParameter(parameters[i++], "TAB_LEVEL", cdTabDto.TabLevel);
				PopulateDBParameter(parameters[i++], "TAB_NAME", cdTabDto.TabName);
				PopulateDBParameter(parameters[i++], "TAB_NAME_F", cdTabDto.TabNamef);
				PopulateDBParameter(parameters[i++], "TAB_PARENT", cdTabDto.TabParent);
				PopulateDBParameter(parameters[i++], "TAB_SEQ_NBR", cdTabDto.TabSeqNbr);
				PopulateDBParameter(parameters[i++], "WORKSTATION_ID", cdTabDto.WorkstationId);
				dbStatement.Parameters.AddRange(parameters);
				dbStatement.ExecuteNonQuery();
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql.insertCdTabDto():" + e.Message);
				throw new Exception("Exception in CdTabDaoSql.insertCdTabDto():" + e.Message, e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql.insertCdTabDto()");
		}
		/// <summary>
		/// Returns the row with the given TAB_ID mapped to a CdTabDto, or null when no row matches.
		/// </summary>
		public CdTabDto getCdTabDto(int tabId) {
			logger.debug("Entering CdTabDaoSql.getCdTabDto()");
			CdTabDto cdTabDto = null;
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			try {
				conn = getDatabaseConnection();
				dbStatement = CreateDBCommand(conn, SQL_GET_CD_TAB);
				DbParameter[] parameters = CreateDBParameter(dbStatement, 1);
				int i = 0;
				PopulateDBParameter(parameters[i++], "TAB_ID", tabId);
				dbStatement.Parameters.AddRange(parameters);
				rs = dbStatement.ExecuteReader();
				// Only the first row is read. If the reader is empty, cdTabDto stays null and null
				// is returned.
				if (rs.Read()) {
					cdTabDto = rsToDto(rs);
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql.getCdTabDto():" + e.Message);
				throw new Exception("Exception in CdTabDaoSql.getCdTabDto():" + e.Message, e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql.getCdTabDto()");
			return cdTabDto;
		}
		/// <summary>
		/// Overwrites every non-key column of the row whose TAB_ID equals cdTabDto.TabId. If no row
		/// has that id, nothing changes and no error is raised.
		/// </summary>
		public void updateCdTabDto(CdTabDto cdTabDto) {
			logger.debug("Entering CdTabDaoSql.updateCdTabDto()");
			DbConnection conn = null;
			DbCommand dbStatement = null;
			try {
				conn = getDatabaseConnection();
				dbStatement = CreateDBCommand(conn, SQL_UPDATE_CD_TAB);
				// The size must equal the number of PopulateDBParameter calls below, since i
				// advances once per call.
				DbParameter[] parameters = CreateDBParameter(dbStatement, 17);
				int i = 0;
				PopulateDBParameter(parameters[i++], "APPLICATION_TYPE", cdTabDto.ApplicationType);
				PopulateDBParameter(parameters[i++], "CREATE_TS", cdTabDto.CreateTs);
				PopulateDBParameter(parameters[i++], "CREATE_USERID", cdTabDto.CreateUserid);
				PopulateDBParameter(parameters[i++], "FUNCTION_ID", cdTabDto.FunctionId);
				PopulateDBParameter(parameters[i++], "LAST_UPD_TS", cdTabDto.LastUpdTs);
				PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", cdTabDto.LastUpdUserid);
				PopulateDBParameter(parameters[i++], "TAB_DESC", cdTabDto.TabDesc);
				PopulateDBParameter(parameters[i++], "TAB_DISABLED_F", cdTabDto.TabDisabledF);
				PopulateDBParameter(parameters[i++], "TAB_EFF_DT", cdTabDto.TabEffDt);
				PopulateDBParameter(parameters[i++], "TAB_EXP_DT", cdTabDto.TabExpDt);
				PopulateDBParameter(parameters[i++], "TAB_LEVEL", cdTabDto.TabLevel);
				PopulateDBParameter(parameters[i++], "TAB_NAME", cdTabDto.TabName);
				PopulateDBParameter(parameters[i++], "TAB_NAME_F", cdTabDto.TabNamef);
				PopulateDBParameter(parameters[i++], "TAB_PARENT", cdTabDto.TabParent);
				PopulateDBParameter(parameters[i++], "TAB_SEQ_NBR", cdTabDto.TabSeqNbr);
				PopulateDBParameter(parameters[i++], "WORKSTATION_ID", cdTabDto.WorkstationId);
				// This value feeds the WHERE clause and so selects which row is overwritten.
				PopulateDBParameter(parameters[i++], "TAB_ID", cdTabDto.TabId);
				dbStatement.Parameters.AddRange(parameters);
				dbStatement.ExecuteNonQuery();
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql.updateCdTabDto():" + e.Message);
				throw new Exception("Exception in CdTabDaoSql.updateCdTabDto():" + e.Message, e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql.updateCdTabDto()");
		}
		/// <summary>
		/// Deletes by key. A missing id affects no rows and raises nothing.
		/// </summary>
		public void deleteCdTabDto(int tabId) {
			logger.debug("Entering CdTabDaoSql.deleteCdTabDto()");
			DbConnection conn = null;
			DbCommand dbStatement = null;
			try {
				conn = getDatabaseConnection();
				dbStatement = CreateDBCommand(conn, SQL_DELETE_CD_TAB);
				DbParameter[] parameters = CreateDBParameter(dbStatement, 1);
				int i = 0;
				PopulateDBParameter(parameters[i++], "TAB_ID", tabId);
				dbStatement.Parameters.AddRange(parameters);
				dbStatement.ExecuteNonQuery();
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql.deleteCdTabDto():" + e.Message);
				throw new Exception("Exception in CdTabDaoSql.deleteCdTabDto():" + e.Message, e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql.deleteCdTabDto()");
		}
		/// <summary>
		/// Returns the largest TAB_ID as read through getIntValue. maxTabId starts at 0 and keeps
		/// that value if the reader yields no row.
		/// </summary>
		public int getMaxTabId() {
			logger.debug("Entering CdTabDaoSql.getMaxTabId()");
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			int maxTabId = 0;
			try {
				conn = getDatabaseConnection();
				dbStatement = CreateDBCommand(conn, SQL_GET_MAX_TAB_ID);
				// The query takes no parameters, so none are created or added.
				rs = dbStatement.ExecuteReader();
				if (rs.Read()) {
					maxTabId = getIntValue(rs, "MAX_TAB_ID");
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql.getMaxTabId():" + e.Message);
				throw new Exception("Exception in CdTabDaoSql.getMaxTabId():" + e.Message, e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql.getMaxTabId()");
			return maxTabId;
		}
		/// <summary>
		/// Copies the reader's current row into a new CdTabDto column by column, so the caller must
		/// already have advanced it with a successful Read. A null reader yields null rather than
		/// an exception.
		/// </summary>
		private CdTabDto rsToDto(DbDataReader dr) {
			CdTabDto cdTabDto = null;
			if (dr != null) {
				cdTabDto = new CdTabDto();
				cdTabDto.ApplicationType = getStringValue(dr, "APPLICATION_TYPE");
				cdTabDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
				cdTabDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
				cdTabDto.FunctionId = getIntValue(dr, "FUNCTION_ID");
				cdTabDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
				cdTabDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
				cdTabDto.TabDesc = getStringValue(dr, "TAB_DESC");
				cdTabDto.TabDisabledF = getStringValue(dr, "TAB_DISABLED_F");
				cdTabDto.TabEffDt = getDateTimeValue(dr, "TAB_EFF_DT");
				cdTabDto.TabExpDt = getDateTimeValue(dr, "TAB_EXP_DT");
				cdTabDto.TabId = getIntValue(dr, "TAB_ID");
				cdTabDto.TabLevel = getIntValue(dr, "TAB_LEVEL");
				cdTabDto.TabName = getStringValue(dr, "TAB_NAME");
				cdTabDto.TabNamef = getStringValue(dr, "TAB_NAME_F");
				cdTabDto.TabParent = getIntValue(dr, "TAB_PARENT");
				cdTabDto.TabSeqNbr = getIntValue(dr, "TAB_SEQ_NBR");
				cdTabDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
			}
			return cdTabDto;
		}
		/// <summary>
		/// Lists tabs filtered by an optional name and an optional description. A blank argument
		/// drops its filter, so two blanks return the whole table.
		/// </summary>
		public List<CdTabDto> getCdTabDtoList(String tabName, String tabDesc) {
			logger.debug("Entering CdTabDaoSql().getCdTabDtoList()");
			List<CdTabDto> cdTabDtoList = new List<CdTabDto>();
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			try {
				int paraCount = 0;
				conn = getDatabaseConnection();
				String sql = SQL_GET_CD_TAB_DTO_LIST;
				// paraCount counts only the filters actually appended, so the parameter array
				// below is exactly as large as the number of placeholders in sql.
				if (StringUtil.isNotBlank(tabName)) {
					sql = sql + " AND TAB_NAME like @TAB_NAME";
					paraCount += 1;
				}
				if (StringUtil.isNotBlank(tabDesc)) {
					sql = sql + " AND TAB_DESC like @TAB_DESC";
					paraCount += 1;
				}
				dbStatement = CreateDBCommand(conn, sql);
				// When both filters are blank, paraCount is 0 and an empty array is created and
				// added.
				DbParameter[] parameters = CreateDBParameter(dbStatement, paraCount);
				int i = 0;
				// The same isNotBlank tests are repeated so parameters are filled in step with the
				// placeholders chosen above. Changing one test without the other misaligns the
				// array.
				if (StringUtil.isNotBlank(tabName)) {
					// Only a leading "%" is added, so LIKE matches names that end with tabName.
					// For tabName "Admin", "SysAdmin" matches but "AdminTools" does not; the
					// description filter below works the same way.
					PopulateDBParameter(parameters[i++], "TAB_NAME", "%" + tabName);
				}
				if (StringUtil.isNotBlank(tabDesc)) {
					PopulateDBParameter(parameters[i++], "TAB_DESC", "%" + tabDesc);
				}
				dbStatement.Parameters.AddRange(parameters);
				rs = dbStatement.ExecuteReader();
				// Each Read advances one row, and the mapper builds a new DTO for that row, so the
				// list holds one separate object per row in database order.
				while (rs.Read()) {
					cdTabDtoList.Add(rsToDto(rs));
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql().getCdTabDtoList():"
						+ e);
				throw new Exception("Exception in CdTabDaoSql().getCdTabDtoList():" + e.Message,
						e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql().getCdTabDtoList()");
			return cdTabDtoList;
		}
		/// <summary>
		/// Returns the first tab whose TAB_NAME equals tabName exactly, narrowed to appType when
		/// appType is not blank. Returns null when nothing matches.
		/// </summary>
		public CdTabDto getCdTabDtoByName(String tabName, String appType) {
			logger.debug("Entering CdTabDaoSql().getCdTabDtoByName()");
			CdTabDto cdTabVo = null;
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			try {
				conn = getDatabaseConnection();
				// Starts at 1 because TAB_NAME is always bound, even when tabName is blank; the
				// application type adds a second slot only when it is used.
				int paraCount = 1;
				String sql = SQL_GET_CD_TAB_DTO_BY_NAME;
				if (StringUtil.isNotBlank(appType)) {
					sql = sql + " AND APPLICATION_TYPE=@APPLICATION_TYPE";
					paraCount += 1;
				}
				dbStatement = CreateDBCommand(conn, sql);
				DbParameter[] parameters = CreateDBParameter(dbStatement, paraCount);
				int i = 0;
				PopulateDBParameter(parameters[i++], "TAB_NAME", tabName);
				if (StringUtil.isNotBlank(appType)) {
					PopulateDBParameter(parameters[i++], "APPLICATION_TYPE",
							appType);
				}
				dbStatement.Parameters.AddRange(parameters);
				rs = dbStatement.ExecuteReader();
				if (rs.Read()) {
					cdTabVo = rsToDto(rs);
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql().getCdTabDtoByName():"
						+ e);
				throw new Exception("Exception in CdTabDaoSql().getCdTabDtoByName():" + e.Message,
						e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql().getCdTabDtoByName()");
			return cdTabVo;
		}

		/// <summary>
		/// Overload that lists every tab whose APPLICATION_TYPE equals appType. An empty list comes
		/// back when none match.
		/// </summary>
		public List<CdTabDto> getCdTabDtoList(String appType) {
			logger.debug("Entering CdTabDaoSql().getCdTabDtoList()");
			List<CdTabDto> cdTabDtoList = new List<CdTabDto>();
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			try {
				conn = getDatabaseConnection();
				dbStatement = CreateDBCommand(conn, SQL_GET_TAB_DTO_LIST_BY_APP_TYPE);
				DbParameter[] parameters = CreateDBParameter(dbStatement, 1);
				int i = 0;
				PopulateDBParameter(parameters[i++], "APPLICATION_TYPE", appType);
				dbStatement.Parameters.AddRange(parameters);
				rs = dbStatement.ExecuteReader();
				while (rs.Read()) {
					cdTabDtoList.Add(rsToDto(rs));
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql().getCdTabDtoList():"
						+ e);
				throw new Exception("Exception in CdTabDaoSql().getCdTabDtoList():" + e.Message,
						e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql().getCdTabDtoList()");
			return cdTabDtoList;
		}
		/// <summary>
		/// Returns tabs of appType as MenuListVo. With isAssigned true, only tabs linked in
		/// MV_ROLE_TAB to one of the comma-separated role ids in roleStr are returned, and no ORDER
		/// BY is added. With isAssigned false, roleStr filters nothing and all tabs of the type
		/// come back sorted by level descending, then sequence, then parent.
		/// </summary>
		public List<MenuListVo> searchByRolesAppType(String roleStr, String appType, bool isAssigned) {
			logger.debug("Entering CdTabDaoSql().searchByRolesAppType()");
			List<MenuListVo> tabList = new List<MenuListVo>();
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			try {
				conn = getDatabaseConnection();
				int paraCount = 1;// app type
				// A blank roleStr is replaced by "-1" before splitting, so the single resulting
				// placeholder is bound to that value rather than to an empty or whitespace string.
				if (StringUtil.isBlank(roleStr)) {
					roleStr = "-1";
				}
				String[] roleIds = roleStr.Split(',');
				String sql = SQL_GET_TABS_BY_ROLES_APPTYPE;
				if (isAssigned) {
					// Example: roleStr "3, 7" splits into "3" and " 7", giving "ROLE_ID
					// IN(@ROLE_ID0,@ROLE_ID1)" and paraCount 3 (one for the type plus two roles).
					// The values are trimmed below to "3" and "7".
					sql += " AND TAB_ID IN (SELECT DISTINCT (TAB_ID) FROM dbo.MV_ROLE_TAB "
							+ "WHERE ROLE_ID IN(" + inPlaceholders("ROLE_ID", roleIds.Length) + "))";
					paraCount += roleIds.Length;
				} else {
					sql += " ORDER BY TAB_LEVEL DESC,TAB_SEQ_NBR,TAB_PARENT";
				}
				dbStatement = CreateDBCommand(conn, sql);
				DbParameter[] parameters = CreateDBParameter(dbStatement, paraCount);
				int index = 0;
				// The application type takes slot 0 and the role values follow from index 1
				// onward, which is why paraCount counts both.
				PopulateDBParameter(parameters[index++], "APPLICATION_TYPE", appType);
				if (isAssigned) {
					// Parameter names ROLE_ID0, ROLE_ID1 and so on use the same numbering as
					// inPlaceholders, so each @ROLE_ID placeholder in the SQL finds its value.
					for (int r = 0; r < roleIds.Length; r++) {
						PopulateDBParameter(parameters[index++], "ROLE_ID" + r, roleIds[r].Trim());
					}
				}
				dbStatement.Parameters.AddRange(parameters);
				rs = dbStatement.ExecuteReader();
				while (rs.Read()) {
					tabList.Add(convertToMenuListVo(rs));
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql().searchByRolesAppType():"+ e);
				throw new Exception("Exception in CdTabDaoSql().searchByRolesAppType():" + e.Message,
						e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql().searchByRolesAppType()");
			return tabList;
		}
		/// <summary>
		/// Same column mapping as rsToDto, but into MenuListVo for the menu queries. It does not
		/// check dr for null and reads whatever row the reader is currently on.
		/// </summary>
		MenuListVo convertToMenuListVo(DbDataReader dr) {
			MenuListVo menuListVo = new MenuListVo();
			menuListVo.ApplicationType = getStringValue(dr, "APPLICATION_TYPE");
			menuListVo.CreateTs = getDateTimeValue(dr, "CREATE_TS");
			menuListVo.CreateUserid = getStringValue(dr, "CREATE_USERID");
			menuListVo.FunctionId = getIntValue(dr, "FUNCTION_ID");
			menuListVo.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
			menuListVo.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
			menuListVo.TabDesc = getStringValue(dr, "TAB_DESC");
			menuListVo.TabDisabledF = getStringValue(dr, "TAB_DISABLED_F");
			menuListVo.TabEffDt = getDateTimeValue(dr, "TAB_EFF_DT");
			menuListVo.TabExpDt = getDateTimeValue(dr, "TAB_EXP_DT");
			menuListVo.TabId = getIntValue(dr, "TAB_ID");
			menuListVo.TabLevel = getIntValue(dr, "TAB_LEVEL");
			menuListVo.TabName = getStringValue(dr, "TAB_NAME");
			menuListVo.TabNamef = getStringValue(dr, "TAB_NAME_F");
			menuListVo.TabParent = getIntValue(dr, "TAB_PARENT");
			menuListVo.TabSeqNbr = getIntValue(dr, "TAB_SEQ_NBR");
			menuListVo.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
			return menuListVo;
		}
		/// <summary>
		/// Returns tabs whose TAB_ID appears in the comma-separated tabIdStr, ordered by
		/// application type, then level descending, then sequence and parent.
		/// </summary>
		public List<MenuListVo> searchByTabIds(String tabIdStr) {
			logger.debug("Entering CdTabDaoSql().searchByTabIds()");
			List<MenuListVo> tabList = new List<MenuListVo>();
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			try {
				conn = getDatabaseConnection();
				// A blank string becomes "-1", giving one placeholder bound to that value.
				if (StringUtil.isBlank(tabIdStr)) {
					tabIdStr = "-1";
				}
				String[] tabIds = tabIdStr.Split(',');
				// For tabIdStr "5,9,12" the clause becomes "TAB_ID IN
				// (@TAB_ID0,@TAB_ID1,@TAB_ID2)" and three parameters are created. A duplicate id
				// only repeats a value in the IN list and does not duplicate rows.
				String sql = "Select * from dbo.CD_TAB WHERE TAB_ID IN (" + inPlaceholders("TAB_ID", tabIds.Length) + ") "
						+ "ORDER BY APPLICATION_TYPE, TAB_LEVEL DESC, TAB_SEQ_NBR, TAB_PARENT ";
				dbStatement = CreateDBCommand(conn, sql);
				DbParameter[] parameters = CreateDBParameter(dbStatement, tabIds.Length);
				// t serves as both the array index and the name suffix, so slot t always carries
				// the t-th id, trimmed of surrounding spaces.
				for (int t = 0; t < tabIds.Length; t++) {
					PopulateDBParameter(parameters[t], "TAB_ID" + t, tabIds[t].Trim());
				}
				dbStatement.Parameters.AddRange(parameters);
				rs = dbStatement.ExecuteReader();
				while (rs.Read()) {
					tabList.Add(convertToMenuListVo(rs));
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql().searchByTabIds():" + e);
				throw new Exception("Exception in CdTabDaoSql().searchByTabIds():" + e.Message, e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql().searchByTabIds()");
			return tabList;
		}
		private static String inPlaceholders(String name, int count) {
			String[] names = new String[count];
			for (int k = 0; k < count; k++) {
				names[k] = "@" + name + k;
			}
			return String.Join(",", names);
		}
		/**
		 * Method is used to find all the tabs associated with a role.
		 *
		 * @param roleId
		 *            the int with role id
		 * @param applicationType
		 *            the applicationType
		 * @return list of vo
		 */
		public List<MenuListVo> getMenuTabs(int roleId, String applicationType) {
			logger.debug("Entering CdTabDaoSql().getMenuTabs(int roleId, String applicationType)()");
			List<MenuListVo> tabList = new List<MenuListVo>();
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			try {
				conn = getDatabaseConnection();
				dbStatement = CreateDBCommand(conn, SQL_GET_TABS_BY_ROLEID);
				// Two parameters suffice even though @ROLE_ID occurs twice in the SQL, because
				// both occurrences share one name and one value.
				DbParameter[] parameters = CreateDBParameter(dbStatement, 2);
				int i = 0;
				PopulateDBParameter(parameters[i++], "ROLE_ID", roleId);
				PopulateDBParameter(parameters[i++], "APPLICATION_TYPE", applicationType);
				dbStatement.Parameters.AddRange(parameters);
				rs = dbStatement.ExecuteReader();
				while (rs.Read()) {
					tabList.Add(convertToMenuListVo(rs));
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql().getMenuTabs(int roleId, String applicationType)():" + e);
				throw new Exception("Exception in CdTabDaoSql().getMenuTabs(int roleId, String applicationType)():" + e.Message, e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql().getMenuTabs(int roleId, String applicationType)()");
			return tabList;
		}
		/// <summary>
		/// Returns the first tab whose FUNCTION_ID equals functionId, or null when none matches. If
		/// several tabs share the id, which one comes first depends on the database's row order,
		/// since the query has no ORDER BY.
		/// </summary>
		public CdTabDto getCdTabDtoByFunctionID(int functionId) {
			logger.debug("Entering CdTabDaoSql.getCdTabDtoByFunctionID()");
			CdTabDto cdTabDto = null;
			DbConnection conn = null;
			DbCommand dbStatement = null;
			DbDataReader rs = null;
			try {
				conn = getDatabaseConnection();
				dbStatement = CreateDBCommand(conn, SQL_GET_CD_TAB_BY_FUNCTION_ID);
				DbParameter[] parameters = CreateDBParameter(dbStatement, 1);
				int i = 0;
				PopulateDBParameter(parameters[i++], "FUNCTION_ID", functionId);
				dbStatement.Parameters.AddRange(parameters);
				rs = dbStatement.ExecuteReader();
				if (rs.Read()) {
					cdTabDto = rsToDto(rs);
				}
			} catch (DbException e) {
				logger.fatal("Exception in CdTabDaoSql.getCdTabDtoByFunctionID():" + e.Message);
				throw new Exception("Exception in CdTabDaoSql.getCdTabDtoByFunctionID():" + e.Message, e);
			} finally {
				if (dbStatement != null) {
					dbStatement.Dispose();
				}
				if (rs != null) {
					rs.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting CdTabDaoSql.getCdTabDtoByFunctionID()");
			return cdTabDto;
		}
	}
}
