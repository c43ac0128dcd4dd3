/*
 * Reads role data in two ways: a flat list of role names for a fixed application id written into
 * the SQL, and a list of full MvRoleDto rows filtered by name and description. Each method opens
 * its own connection from BasicDaoSql, runs one reader over the results and closes everything in a
 * finally block. Calls share no state beyond the static logger and the query text. Rows become
 * DTOs through rsToDto, which reads columns by name.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenDataLayer.Dao.Sql;
using System.Data.Common;

namespace GenDataLayer.Dao.Sql
{
    public class MvRoleDaoSql : BasicDaoSql, MvRoleDao
    {
        private static AppLogger logger = new AppLogger(typeof(MvRoleDaoSql));

        private String SQL_GET_ROLES_IN_APP = "SELECT R.ROLE_NAME FROM dbo.MV_APP_ROLE A,dbo.MV_ROLE R WHERE A.ROLE_ID = R.ROLE_ID AND A.APP_ID='O/O' ";
        
        /// <summary>
        /// Returns the ROLE_NAME of every role linked through the application-role table to the
        /// application id in the SQL text, in whatever order the database returns them. The list is
        /// empty when no role is linked.
        /// </summary>
        public List<string> getRolesinApp(string baseJuris)
        {
            logger.debug("Entering MvRoleDaoSql.getRolesinApp()");
            Dictionary<String, Object> sqlParams = new Dictionary<String, Object>();
            List<string> roleList =new List<string>();            
            
            sqlParams.Add("BaseJur", baseJuris);
           
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader resultSet = null;

            try
            {

                connection = getDatabaseConnection();
                statement = CreateDBCommand(connection, SQL_GET_ROLES_IN_APP);
                resultSet = statement.ExecuteReader();
                while (resultSet.Read())
                {
                    roleList.Add(getStringValue(resultSet,"ROLE_NAME"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleDaoSql.getRolesinApp():" + e);
                // Unlike the inquiry method below, this catches every exception type, so a failure
                // while reading a row is also logged and wrapped.
                throw new Exception("Exception in MvRoleDaoSql.getRolesinApp():" + e.Message, e);
            }
            finally
            {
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
            logger.debug("Exiting MvRoleDaoSql.getRolesinApp()");
            return roleList;
        }

        /* The query for getMvRoleDtoListForInquiry*/
        private static String SQL_GET_MV_ROLE_DTO_LIST = "Select * from dbo.MV_ROLE WHERE 1=1";
        /// <summary>
        /// Searches roles by substring. Each non-blank argument adds a LIKE condition and a blank
        /// one is left out, so two blank arguments return every row of the table.
        /// </summary>
        public List<MvRoleDto> getMvRoleDtoListForInquiry(String roleName, String roleDesc)
        {
            logger.debug("Entering MvRoleDaoSql.getMvRoleDtoListForInquiry()");
            List<MvRoleDto> mvRoleDtoList = new List<MvRoleDto>();
            DbConnection connection = null;
            DbCommand statement = null;
            DbDataReader resultSet = null;

            try
            {
                connection = getDatabaseConnection();
                // Starting from WHERE 1=1 lets each optional filter be appended as " AND ..."
                // without tracking whether it is the first condition. For example, roleName "adm"
                // with a blank roleDesc gives "... WHERE 1=1 AND ROLE_NAME like @ROLE_NAME" and
                // parameterCounter 1.
                String query = SQL_GET_MV_ROLE_DTO_LIST;
                int parameterCounter = 0;
                if (StringUtil.isNotBlank(roleName))
                {
                    query = query + " AND ROLE_NAME like @ROLE_NAME";
                    parameterCounter++;
                }

                if (StringUtil.isNotBlank(roleDesc))
                {
                    query = query + " AND ROLE_DESC like @ROLE_DESC";
                    parameterCounter++;
                }

                statement = CreateDBCommand(connection, query);
                // The array is sized by parameterCounter, so the checks below must repeat the same
                // conditions in the same order as the ones above. Otherwise index i runs past the
                // array or leaves an entry unfilled.
                DbParameter[] roleParams = CreateDBParameter(statement, parameterCounter);
                int i = 0;

                if (StringUtil.isNotBlank(roleName))
                {
                    // The argument is wrapped in % so it matches anywhere in the column; with
                    // roleName "adm" the bound value is "%adm%". Any % or _ the caller types also
                    // acts as a LIKE wildcard.
                    PopulateDBParameter(roleParams[i++], "ROLE_NAME", "%" + roleName + "%");
                }

                if (StringUtil.isNotBlank(roleDesc))
                {
                    PopulateDBParameter(roleParams[i++], "ROLE_DESC", "%" + roleDesc + "%");
                }

                statement.Parameters.AddRange(roleParams);

                resultSet = statement.ExecuteReader();
                while (resultSet.Read())
                {
                    mvRoleDtoList.Add(rsToDto(resultSet));
                }
            }
            catch (DbException e)
            {
                // Only DbException is wrapped; other exceptions pass through unchanged once the
                // finally block has run.
                logger.fatal("Exception in MvRoleDaoSql.getMvRoleDtoListForInquiry():" + e);
                throw new Exception("Exception in MvRoleDaoSql.getMvRoleDtoListForInquiry():" + e.Message, e);
            }
            finally
            {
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
            logger.debug("Exiting MvRoleDaoSql.getMvRoleDtoListForInquiry()");
            return mvRoleDtoList;
        }

        /// <summary>
        /// Builds one DTO from the current row of a reader already moved by Read, and returns null
        /// only for a null reader. The SELECT * inquiry query supplies every column named here.
        /// </summary>
        private MvRoleDto rsToDto(DbDataReader dr)
        {
            MvRoleDto mvRoleDto = null;

            if (dr != null)
            {
                mvRoleDto = new MvRoleDto();
                mvRoleDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mvRoleDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                mvRoleDto.DefaultTabId = getIntValue(dr, "DEFAULT_TAB_ID");
                mvRoleDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mvRoleDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mvRoleDto.RoleDesc = getStringValue(dr, "ROLE_DESC");
                mvRoleDto.RoleDisabledF = getStringValue(dr, "ROLE_DISABLED_F");
                mvRoleDto.RoleId = getIntValue(dr, "ROLE_ID");
                mvRoleDto.RoleName = getStringValue(dr, "ROLE_NAME");
                mvRoleDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
                mvRoleDto.OfficeId = getStringValue(dr, "OFFICE_ID");
            }
            return mvRoleDto;
        }

    }
}
