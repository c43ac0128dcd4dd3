/*
 * Stores and reads saved ad hoc SQL queries in the MCS_AD_HOC table through an injected IDao,
 * which supplies connections, commands, parameter arrays and typed column readers. Each public
 * method opens its own connection, fills a fixed-size parameter array in order, executes, and in a
 * finally block disposes the command and closes the connection, so calls share no state beyond the
 * IDao and the logger. Read paths turn rows into AdHocDto objects through rsToDto, and getMaxId
 * gives the next ID a caller can pass to insertAdHocDto. fetchUserQuery instead runs
 * caller-supplied SQL text, optionally capped with a TOP clause, and returns it as a DataSet.
 * Failures are logged at fatal level and rethrown wrapped with the method name, with the original
 * kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Summary description for AdHocDaoSql.
    /// </summary>
    public class AdHocDaoSql : BasicDao,AdHocDao
    {
        /// <summary>
        /// Every data-access method below goes through the IDao passed here, so it must be non-null
        /// before any call.
        /// </summary>
        public AdHocDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(AdHocDaoSql));
            _isInitialized = true;
        }
        public void insertAdHocDto(AdHocDto adHocDto)
        {
            logger.debug("Entering in AdHocDaoSql.insertAdHocDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            int index = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, INSERT_AD_HOC_DTO);
                // The array size 8 matches the eight Populate calls below; index moves up by one
                // per call, so adding a column means raising this count as well.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 8);
                // ID is not generated by the insert statement; the caller must supply a unique
                // value, for example the result of getMaxId.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ID", adHocDto.Id);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", adHocDto.UserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SQL_QUERY", adHocDto.SqlQuery);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NICK_NAME", adHocDto.NickName);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", adHocDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", adHocDto.LastUpdts);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", adHocDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", adHocDto.WorkStationId);
                _daoImpl.AddRange(command, parameters);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocDaoSql.insertAdHocDto()-" + e.Message, e);
                // The new exception keeps the original as InnerException, so callers still see the
                // underlying provider error.
                throw new Exception("Exception in AdHocDaoSql.insertAdHocDto()-" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure; the command is disposed before its connection is
                // closed.
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of AdHocDaoSql.insertAdHocDto()");
        }

        public void updateAdHocDto(AdHocDto adHocDto)
        {
            logger.debug("Entering in AdHocDaoSql.updateAdHocDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            int index = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // UPDATE_AD_HOC_DTO keys on @ID, so the DTO must carry the ID of an existing row;
                // if no row matches, zero rows change and no error is raised, because the
                // affected-row count is ignored.
                command = _daoImpl.CreateIDbCommand(connection, UPDATE_AD_HOC_DTO);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 8);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", adHocDto.UserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SQL_QUERY", adHocDto.SqlQuery);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NICK_NAME", adHocDto.NickName);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", adHocDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", adHocDto.LastUpdts);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", adHocDto.LastUpdUserId);
                // ID is bound seventh here but fills the WHERE clause; each value meets its
                // placeholder through the name passed to PopulateIDbDataParameter.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ID", adHocDto.Id);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", adHocDto.WorkStationId);
                _daoImpl.AddRange(command, parameters);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocDaoSql.updateAdHocDto()-" + e.Message, e);
                throw new Exception("Exception in AdHocDaoSql.updateAdHocDto()-" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of AdHocDaoSql.updateAdHocDto()");
        }

        public List<AdHocDto> fetchAdHocDtos(string userId, Boolean isSupperUser)
        {
            logger.debug("Entering in AdHocDaoSql.fetchAdHocDtos()");
            String sqlQuery = FETCH_AD_HOC_DTOS;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            List<AdHocDto> vec = new List<AdHocDto>();

            try
            {
                // Counts the parameters to allocate: 1 for the caller's USER_ID, raised to 2 when
                // the extra superuser clause is added.
                int i = 1;
                if (isSupperUser)
                {
                    // Widens WHERE USER_ID = @USER_ID into an OR, so a superuser gets their own
                    // rows plus the rows stored under the fixed id bound below.
                    sqlQuery = sqlQuery + " or USER_ID = @SUSER_ID";
                    i++;
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, i);
                int x = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[x++], "USER_ID", userId);
                // Only bound when the OR clause was appended, so the parameter count always
                // matches the placeholders in sqlQuery.
                if (isSupperUser)
                    _daoImpl.PopulateIDbDataParameter(parameters[x++], "SUSER_ID", "CELTIC");
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                // Every row is mapped; with no matches the method returns an empty list, never
                // null.
                while (rs.Read())
                {
                    vec.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocDaoSql.fetchAdHocDtos()-" + e.Message, e);
                throw new Exception("Exception in AdHocDaoSql.fetchAdHocDtos()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of AdHocDaoSql.fetchAdHocDtos()");
            return vec;
        }

        public AdHocDto fetchAdHocDtoByNickName(String nickName, String userId, Boolean isSupperUser)
        {
            logger.debug("Entering in AdHocDaoSql.fetchAdHocDtoByNickName()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            AdHocDto adHocDto = null;
            int index = 0;

            try
            {
                // Unlike fetchAdHocDtos, which adds the fixed id to the caller's own, a superuser
                // here is looked up only under the fixed id and the passed userId is ignored.
                if (isSupperUser)
                {
                    userId = "CELTIC";
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, FETCH_AD_HOC_DTO_BY_NICK_NAME);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NICK_NAME", nickName);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", userId);
                _daoImpl.AddRange(command, parameters);
                rs = command.ExecuteReader();
                // Only the first matching row is read; if there is none, the method returns null.
                if (rs.Read())
                {
                    adHocDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocDaoSql.fetchAdHocDtoByNickName()-" + e.Message, e);
                throw new Exception("Exception in AdHocDaoSql.fetchAdHocDtoByNickName()-" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of AdHocDaoSql.fetchAdHocDtoByNickName()");
            return adHocDto;
        }

        public DataSet fetchUserQuery(String query, int count)
        {
            logger.debug("Entering in AdHocDaoSql.fetchUserQuery()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDbDataAdapter da = null;
            DataSet ds = new DataSet();

            // The uppercase copy is used only to detect DISTINCT regardless of case, while the
            // text inserted into the final query comes from the original string.
            String upperQuery = query.ToUpper();
            // The query is assumed to start with a six-character SELECT keyword, so scanning and
            // insertion begin at offset 6.
            int iIndex = 6;    // 6 is the length of the string 'SELECT'.
            // to get the index of DISTINCT in the query
            for (int n = 6; n < query.Length - 6; n++)
            {
                // Spaces after SELECT are skipped; the first non-space character decides whether
                // DISTINCT follows, and the loop stops there either way.
                if (upperQuery.Substring(n, 1) == " ")
                {
                    continue;
                }
                else if (upperQuery.Substring(n, 8) == "DISTINCT")
                {
                    iIndex = n + 8;
                    break;
                }
                else
                {
                    break;
                }
            }
            String fetchQuery = "";
            // Worked example: "SELECT DISTINCT A FROM T" with count 10 finds DISTINCT at 7, so
            // iIndex is 15 and the result is "SELECT DISTINCT TOP 10 A FROM T"; "SELECT A FROM T"
            // keeps iIndex 6 and becomes "SELECT TOP 10 A FROM T"; count 0 runs the query
            // unchanged.
            if (count != 0)
                fetchQuery = query.Substring(0, iIndex) + " TOP " + count.ToString() + query.Substring(iIndex, query.Length - iIndex);
            else
                fetchQuery = query;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // The command is built from the final text with no parameters, so whatever SQL the
                // caller passed is what runs.
                command = _daoImpl.CreateIDbCommand(connection, fetchQuery);
                da = _daoImpl.CreateIDbDataAdapter();
                da.SelectCommand = command;
                // Fill loads every result set of the command into ds as tables, which the method
                // returns to the caller.
                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocDaoSql.fetchUserQuery()-" + e.Message, e);
                throw new Exception("Exception in AdHocDaoSql.fetchUserQuery()-" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
                // The adapter is released through the IDao after the command and connection have
                // been cleaned up.
                if (da != null)
                {
                    _daoImpl.DisposeIDbDataAdapter(da);
                }
            }
            logger.debug("Ending of AdHocDaosSql.fetchUserQuery()");
            return ds;
        }

        public void DeleteAdhoc(String nickName, String userId)
        {
            logger.debug("Entering AdHocDaoSql.DeleteAdhoc()");
            IDbConnection connection = null;
            IDbCommand command = null;
            Dictionary<String, Object> dc = new Dictionary<String, Object>();
            dc.Add("nickName", nickName);
            dc.Add("userId", userId);
            int index = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DEL_ADHOC);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "NICK_NAME", nickName);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "USER_ID", userId);
                _daoImpl.AddRange(command, parameters);
                // Removes every row matching both nick name and user; if none match, nothing
                // happens and no error is raised.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocDaoSql.DeleteAdhoc() " + e.Message, e);
                throw new Exception("Exception @ AdHocDaoSql.DeleteAdhoc() @ " + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting AdHocDaoSql.DeleteAdhoc()");
        }

        public int getMaxId()
        {
            logger.debug("Entering AdHocDaoSql.getMaxId()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader rs = null;
            // Starts at -1 so that if the reader returns no row, the increment below gives 0.
            int maxid = -1;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_MAX_ID);
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    maxid = _daoImpl.getIntValue(rs, "MAX_ID");
                }
                // Turns the current maximum into the next free ID, e.g. a table whose highest ID
                // is 41 yields 42.
                maxid++;
            } catch (Exception e)
            {
                logger.fatal("Exception in AdHocDaoSql.getMaxId()" + e.Message, e);
                throw new Exception("Exception in AdHocDaoSql.getMaxId()" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            return maxid;
        }

        #region Private Area

        /// <summary>
        /// Maps the reader's current row, so the caller must have called Read() and got true first;
        /// columns are looked up by name, not position.
        /// </summary>
        private AdHocDto rsToDto(IDataReader rs)
        {
            AdHocDto adHocDto = new AdHocDto();
            adHocDto.setId(_daoImpl.getIntValue(rs, "ID"));
            adHocDto.setUserId(_daoImpl.getStringValue(rs, "USER_ID"));
            adHocDto.setSqlQuery(_daoImpl.getStringValue(rs, "SQL_QUERY"));
            adHocDto.setNickName(_daoImpl.getStringValue(rs, "NICK_NAME"));
            adHocDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            adHocDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
            adHocDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            adHocDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            return adHocDto;
        }

        /// <summary>
        /// The SQL strings are static fields built once when the type initializes, so the
        /// SCHEMA_TRANS value at that moment is fixed into them for all instances.
        /// </summary>
        static String INSERT_AD_HOC_DTO =
            " INSERT INTO " + SCHEMA_TRANS + ".MCS_AD_HOC("
                 + @"ID,     
                                 USER_ID,                     
                                 SQL_QUERY,                   
                                 NICK_NAME,
                                 OFFICE_ID,                   
                                 LAST_UPD_TS,                 
                                 LAST_UPD_USERID,WORKSTATION_ID)             
                 VALUES(" +
          "@ID," +
          "@USER_ID," +
          "@SQL_QUERY," +
          "@NICK_NAME," +
          "@OFFICE_ID," +
          "@LAST_UPD_TS," +
          "@LAST_UPD_USERID, @WORKSTATION_ID)";

        static String UPDATE_AD_HOC_DTO =
            " UPDATE " + SCHEMA_TRANS + ".MCS_AD_HOC            "
                 + @"
                 SET        USER_ID = @USER_ID,                
                            SQL_QUERY = @SQL_QUERY,            
                            NICK_NAME = @NICK_NAME, 
                            OFFICE_ID= @OFFICE_ID, 
                            LAST_UPD_TS = @LAST_UPD_TS,        
                            LAST_UPD_USERID = @LAST_UPD_USERID,
WORKSTATION_ID = @WORKSTATION_ID
                 WHERE      ID = @ID";

        /// <summary>
        /// fetchAdHocDtos may append an OR condition to this text, so it has to end with its WHERE
        /// clause.
        /// </summary>
        static String FETCH_AD_HOC_DTOS =
            " SELECT *" + @"
                 FROM  " + SCHEMA_TRANS + @".MCS_AD_HOC                  
                 WHERE     USER_ID = @USER_ID";

        static String FETCH_AD_HOC_DTO_BY_NICK_NAME =
            " SELECT * FROM  " + SCHEMA_TRANS + ".MCS_AD_HOC " +
            " WHERE NICK_NAME = @NICK_NAME AND USER_ID = @USER_ID";
        static String SQL_DEL_ADHOC = "DELETE FROM " + SCHEMA_TRANS + ".MCS_AD_HOC WHERE NICK_NAME = @NICK_NAME AND USER_ID= @USER_ID";
        /// <summary>
        /// The single aggregate column is aliased MAX_ID so getMaxId can read it by name.
        /// </summary>
        static String GET_MAX_ID = "SELECT MAX(ID) AS MAX_ID FROM " + SCHEMA_TRANS + ".MCS_AD_HOC";
        #endregion
    }
	
}
