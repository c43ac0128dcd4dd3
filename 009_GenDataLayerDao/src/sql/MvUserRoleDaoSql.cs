/*
 * Reads user-role links from MV_USER_ROLE in four ways. It can return full role rows for one user,
 * or user ids for one role name. It can also limit those user ids to active users, and return
 * active user ids for a list of role names. Each public method opens a connection, binds named
 * parameters, reads every row, closes resources in finally and wraps a DbException in an Exception
 * that keeps it as the inner exception. Only the multi-select method builds its SQL at run time,
 * with one generated parameter per role name.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenDataLayer.Dao.Sql;


namespace GenDataLayer.Dao.Sql
{
	public class MvUserRoleDaoSql : BasicDaoSql, MvUserRoleDao
	{
        private static AppLogger logger = new AppLogger(typeof(MvUserRoleDaoSql));
		#region Select Queries
        /// <summary>
        /// Rows come back newest effective date first, so callers receive each user's roles ordered
        /// by CD_EFF_DT descending.
        /// </summary>
        private static string SQL_GET_USER_ROLE_DTO_BY_USERID = @"Select * from dbo.MV_USER_ROLE
            where USER_ID = @USER_ID ORDER BY CD_EFF_DT DESC";
		#endregion

		/// <summary>
		/// When several MV_ROLE rows share the name, MAX keeps only the highest ROLE_ID. When none
		/// match, the subquery yields NULL, the equality never holds and the result is empty.
		/// </summary>
		private static string SQL_GET_USERS_IN_ROLE = @"Select USER_ID from dbo.MV_USER_ROLE
            where ROLE_ID = (Select MAX(ROLE_ID) from MV_ROLE where ROLE_NAME = @ROLE_NAME)";
		/// <summary>
		/// Same role lookup as above, plus EXISTS keeps only users whose MV_USER row has
		/// USER_STATUS_IND 'A'; a role link with no MV_USER row is dropped.
		/// </summary>
		private static string SQL_GET_ACTIVE_USERS_IN_ROLE = @"Select USER_ID from dbo.MV_USER_ROLE UR
               where ROLE_ID = (Select MAX(ROLE_ID) from dbo.MV_ROLE where ROLE_NAME = @ROLE_NAME)
              and exists (select *from dbo.MV_USER where USER_ID=UR.USER_ID and USER_STATUS_IND='A')";


		#region private methods
		/// <summary>
		/// Maps the reader's current row into a new MvUserRoleDto by column name; returns null only
		/// for a null reader.
		/// </summary>
		private MvUserRoleDto rsToDto(DbDataReader dr)
		{
			MvUserRoleDto mvUserRoleDto = null;

			if (dr != null)
			{
				mvUserRoleDto = new MvUserRoleDto();
				mvUserRoleDto.CdEffDt = getDateTimeValue(dr, "CD_EFF_DT");
				mvUserRoleDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
				mvUserRoleDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
				mvUserRoleDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
				mvUserRoleDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
				mvUserRoleDto.LocId = getStringValue(dr, "LOC_ID");
				mvUserRoleDto.RoleId = getIntValue(dr, "ROLE_ID");
				mvUserRoleDto.UserId = getStringValue(dr, "USER_ID");
				mvUserRoleDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
				mvUserRoleDto.OfficeId = getStringValue(dr, "OFFICE_ID");
			}//	end of if (dr != null)
			return mvUserRoleDto;
		}//  end of rsToDto


		#endregion
		//	end of private methods section

		#region Public methods
		#region SELECT METHODS
		/// <summary>
		/// returns the rows that match with the given input
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public List<MvUserRoleDto> getMvUserRoleDtoListByUserId(string userId)
		{
			logger.debug("Entering MvUserRoleDaoSql().getMvUserRoleDtoListByUserId()");
			List<MvUserRoleDto> list = new List<MvUserRoleDto>();
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_GET_USER_ROLE_DTO_BY_USERID);
				DbParameter[] dbParam = CreateDBParameter(cmd, 1);
				int i = 0;
				PopulateDBParameter(dbParam[i++], "USER_ID", userId);
				cmd.Parameters.AddRange(dbParam);
				dr = cmd.ExecuteReader();
				// Every row is mapped, unlike the single-row lookups; a user with no roles gets an
				// empty list, never null.
				while (dr.Read())
				{
					list.Add(rsToDto(dr));
				}//	end of if (dr.Read())
			}
			catch (DbException dbEx)
			{
				logger.fatal("Exception in MvUserRoleDaoSql().getMvUserRoleDtoListByUserId():" + dbEx);
				throw new Exception("Exception in MvUserRoleDaoSql().List<MvUserRoleDto> getMvUserRoleDtoListByUserId():" + dbEx.Message, dbEx);
			}
			finally
			{
				if (cmd != null)
					cmd.Dispose();
				if (dr != null)
					dr.Close();
				if (conn != null)
					conn.Close();
            }
            logger.debug("Exiting MvUserRoleDaoSql().List<MvUserRoleDto> getMvUserRoleDtoListByUserId()");
            return list;
        }

        /// <summary>
        /// Gets the list of the users attached to a specific role
        /// </summary>
        /// <param name="roleName">the role name to find for</param>
        /// <returns>a list of user ids</returns>
        public List<string> getMvUsersInRole(string roleName)
        {
            logger.debug("Entering MvUserRoleDaoSql().getMvUsersInRole()");
            List<String> list = new List<string>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_USERS_IN_ROLE);
                DbParameter[] dbParam = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameter(dbParam[i++], "ROLE_NAME", roleName);
                cmd.Parameters.AddRange(dbParam);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The column is read by name and turned into text with ToString, so a DBNull
                    // value would be added as an empty string.
                    list.Add(dr["USER_ID"].ToString());
                }//	end of if (dr.Read())
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in MvUserRoleDaoSql().getMvUsersInRole():" + dbEx);
                throw new Exception("Exception in MvUserRoleDaoSql().List<string> getMvUsersInRole():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvUserRoleDaoSql().List<string> getMvUsersInRole()");
            return list;
        }//	end of getMvUsersInRole

        /// <summary>
        /// Gets the list of the active users attached to a specific role
        /// </summary>
        /// <param name="roleName">the role name to find for</param>
        /// <returns>a list of user ids</returns>
        public List<string> getMvActiveUsersInRole(string roleName)
        {
            logger.debug("Entering MvUserRoleDaoSql().getMvActiveUsersInRole()");
            List<String> list = new List<string>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_ACTIVE_USERS_IN_ROLE);
                DbParameter[] dbParam = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameter(dbParam[i++], "ROLE_NAME", roleName);
                cmd.Parameters.AddRange(dbParam);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The active-status filter is applied in SQL, so every row read here is
                    // already an active user.
                    list.Add(dr["USER_ID"].ToString());
                }//	end of if (dr.Read())
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in MvUserRoleDaoSql().getMvActiveUsersInRole():" + dbEx);
                throw new Exception("Exception in MvUserRoleDaoSql().List<string> getMvActiveUsersInRole():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvUserRoleDaoSql().List<string> getMvActiveUsersInRole()");
            return list;
        }//	end of getMvActiveUsersInRole

        #region Fetch all active users with given roles
        /// <summary>
        /// fetches details of active users with one or multiple roles
        /// </summary>
        /// <param name="roleName">Example: "REVSEC|CNHSECTY"</param>
        /// <returns></returns>
        public List<string> getMvActiveUsersInRoleForMultiSelect(string roleName)
        {
            logger.debug("Entering MvUserRoleDaoSql().getMvActiveUsersInRoleForMultiSelect()");
            List<String> list = new List<string>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            // Base query with no WHERE; the role filter and the active-user clause are appended
            // below. It is a local, so each call starts from the same text.
            string SQL_GET_ACTIVE_USERS_IN_ROLE_FOR_MULTISELECT = @"SELECT USER_ID FROM dbo.MV_USER_ROLE UR";
            try
            {
                string queryWithWhereClause = "";
                string[] roleNames = null;
                // A null or blank roleName skips the role filter, so the query then returns every
                // active user who has any role row.
                if (StringUtil.isNotBlank(roleName))
                {
                    // Commas and pipes both separate names, and empty pieces are dropped:
                    // "REVSEC|CNHSECTY" gives two names, and "A,,B" gives ["A","B"].
                    roleNames = roleName.Split(new char[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
                    StringBuilder paramNames = new StringBuilder();
                    for (int j = 0; j < roleNames.Length; j++)
                    {
                        // Trims whitespace, then single quotes, then whitespace again, so "
                        // 'REVSEC' " becomes REVSEC. The cleaned value is later bound as a
                        // parameter, not placed in the SQL text.
                        roleNames[j] = roleNames[j].Trim().Trim('\'').Trim();
                        if (j > 0)
                            paramNames.Append(", ");
                        // Builds the placeholder list; two names give "@ROLE_NAME0, @ROLE_NAME1".
                        paramNames.Append("@ROLE_NAME" + j);
                    }
                    queryWithWhereClause = ConcateSqlQueryUtil.concateSqlQuery(queryWithWhereClause, "ROLE_ID IN (SELECT ROLE_ID FROM dbo.MV_ROLE WHERE ROLE_NAME IN ({0})) \n");
                    // string.Format fills {0} with the placeholder list, so only parameter names
                    // enter the SQL text. Two names yield "ROLE_NAME IN (@ROLE_NAME0,
                    // @ROLE_NAME1)".
                    queryWithWhereClause = string.Format(queryWithWhereClause, paramNames.ToString());
                }

                // With no role clause, the EXISTS condition starts the WHERE itself; otherwise it
                // is joined with AND. The role clause text passed above ends in a space and
                // newline, which separates it from AND.
                string andClauseForUsers = (string.IsNullOrEmpty(queryWithWhereClause) ? " WHERE" : "AND") + " EXISTS (SELECT * FROM dbo.MV_USER WHERE USER_ID=UR.USER_ID AND USER_STATUS_IND='A')";

                SQL_GET_ACTIVE_USERS_IN_ROLE_FOR_MULTISELECT = SQL_GET_ACTIVE_USERS_IN_ROLE_FOR_MULTISELECT + queryWithWhereClause + andClauseForUsers;

                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_ACTIVE_USERS_IN_ROLE_FOR_MULTISELECT);
                // Parameters are added only when names were parsed. Their count and the index j
                // match the placeholders generated above one for one.
                if (roleNames != null && roleNames.Length > 0)
                {
                    DbParameter[] dbParam = CreateDBParameter(cmd, roleNames.Length);
                    for (int j = 0; j < roleNames.Length; j++)
                    {
                        // The name is passed without the @ prefix, as in the other methods here
                        // (USER_ID for @USER_ID); ROLE_NAME0 pairs with @ROLE_NAME0.
                        PopulateDBParameter(dbParam[j], "ROLE_NAME" + j, roleNames[j]);
                    }
                    cmd.Parameters.AddRange(dbParam);
                }
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    list.Add(dr["USER_ID"].ToString());
                }//	end of if (dr.Read())
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in MvUserRoleDaoSql().getMvActiveUsersInRoleForMultiSelect():" + dbEx);
                throw new Exception("Exception in MvUserRoleDaoSql().List<string> getMvActiveUsersInRoleForMultiSelect():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvUserRoleDaoSql().List<string> getMvActiveUsersInRoleForMultiSelect()");
            return list;
        }//	end of getMvActiveUsersInRoleForMultiSelect
        #endregion
        #endregion
        #endregion
        //	end of public methods section
    }
}
