/*
 * Reads and writes rows of the MV_ROLE_TAB table, which links a role ID to a tab ID, and can
 * append copies of those rows to MV_ROLE_TAB_HIST. Every public method works the same way: it
 * opens its own connection through the injected IDao, builds a command from one of the static SQL
 * strings at the bottom, binds named parameters, executes, and closes everything in a finally
 * block. No connection or transaction is shared between calls, so writing a current row and its
 * history row are two separate database operations. Rows coming back are mapped column by column
 * into DTOs or report value objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access for role-to-tab links. All SQL runs through the IDao passed to the constructor,
    /// which supplies connections, commands, parameters and typed column readers.
    /// </summary>
    public class MvRoleTabDaoSql : BasicDao, MvRoleTabDao
    {
        /// <summary>
        /// Stores the IDao and a logger in the inherited BasicDao fields and sets _isInitialized.
        /// The methods below call into _daoImpl without checking it, so a null daoImpl only fails
        /// later, on the first database call.
        /// </summary>
        public MvRoleTabDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvRoleTabDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row with all eight columns taken from the DTO. The DTO itself must not be
        /// null, because its properties are read while the parameters are filled.
        /// </summary>
        public void insertMvRoleTabDto(MvRoleTabDto mvRoleTabDto)
        {
            logger.debug("Entering MvRoleTabDaoSql.insertMvRoleTabDto()");
            IDbConnection conn = null; IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_ROLE_TAB);

                // The count passed here must equal the number of PopulateIDbDataParameter calls
                // below. Each call uses parms[index++], so adding a column without raising this
                // number would index past the array.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 8);

                int index = 0;

                _daoImpl.PopulateIDbDataParameter(parms[index++], "CREATE_TS", mvRoleTabDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "CREATE_USERID", mvRoleTabDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_TS", mvRoleTabDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_USERID", mvRoleTabDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "ROLE_ID", mvRoleTabDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "TAB_ID", mvRoleTabDto.TabId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "WORKSTATION_ID", mvRoleTabDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "OFFICE_ID", mvRoleTabDto.OfficeId);
                // The parameter names match the @ placeholders in SQL_INSERT_MV_ROLE_TAB, so the
                // order of the populate calls does not have to follow the column list.
                _daoImpl.AddRange(command, parms);
                command.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleTabDaoSql.insertMvRoleTabDto():" + e.Message);
                // Wraps the failure in a plain Exception whose message starts with the method name
                // and keeps the original as InnerException. Callers only see the generic type, so
                // they must inspect InnerException to tell one database error from another.
                throw new Exception("Exception in MvRoleTabDaoSql.insertMvRoleTabDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the connection opened above is closed even
                // when the insert throws.
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql.insertMvRoleTabDto()");
        }

        /// <summary>
        /// Looks up a single link by its two key columns. It returns null when no row matches, so
        /// callers must check for null rather than expect an exception.
        /// </summary>
        public MvRoleTabDto getMvRoleTabDto(int roleId, int tabId)
        {
            logger.debug("Entering MvRoleTabDaoSql.getMvRoleTabDto()");
            MvRoleTabDto mvRoleTabDto = null;
            IDbConnection conn = null; IDbCommand command = null; IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_ROLE_TAB);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 2);

                int index = 0;

                _daoImpl.PopulateIDbDataParameter(parms[index++], "ROLE_ID", roleId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "TAB_ID", tabId);
                _daoImpl.AddRange(command, parms);
                reader = command.ExecuteReader();

                // Only the first row is read. If the key pair matched more than one row, the rest
                // would be ignored.
                if (reader.Read())
                {
                    mvRoleTabDto = rsToDto(reader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleTabDaoSql.getMvRoleTabDto():" + e.Message);
                throw new Exception("Exception in MvRoleTabDaoSql.getMvRoleTabDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql.getMvRoleTabDto()");
            return mvRoleTabDto;
        }

        /// <summary>
        /// Updates the audit columns, workstation and office of the row with the DTO's ROLE_ID and
        /// TAB_ID. CREATE_TS and CREATE_USERID are not in the SET list and keep their stored
        /// values.
        /// </summary>
        public void updateMvRoleTabDto(MvRoleTabDto mvRoleTabDto)
        {
            logger.debug("Entering MvRoleTabDaoSql.updateMvRoleTabDto()");
            IDbConnection conn = null; IDbCommand command = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_ROLE_TAB);
                // Six parameters: four values from the SET clause plus the two keys from the WHERE
                // clause.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 6);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_TS", mvRoleTabDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_USERID", mvRoleTabDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "WORKSTATION_ID", mvRoleTabDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "ROLE_ID", mvRoleTabDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "TAB_ID", mvRoleTabDto.TabId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "OFFICE_ID", mvRoleTabDto.OfficeId);
                _daoImpl.AddRange(command, parms);

                // The affected-row count is discarded. If no row has that key pair, the update
                // changes nothing and raises no error.
                command.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleTabDaoSql.updateMvRoleTabDto():" + e.Message);
                throw new Exception("Exception in MvRoleTabDaoSql.updateMvRoleTabDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql.updateMvRoleTabDto()");
        }

        /// <summary>
        /// Deletes the link for one role and tab. As with the update, deleting a pair that does not
        /// exist completes without error because the row count is not checked.
        /// </summary>
        public void deleteMvRoleTabDto(int roleId, int tabId)
        {
            logger.debug("Entering MvRoleTabDaoSql.deleteMvRoleTabDto()");
            IDbConnection conn = null; IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_ROLE_TAB);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 2);
                int index = 0;

               _daoImpl.PopulateIDbDataParameter(parms[index++], "ROLE_ID", roleId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "TAB_ID", tabId);
                _daoImpl.AddRange(command, parms);

                    command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleTabDaoSql.deleteMvRoleTabDto():" + e.Message);
                throw new Exception("Exception in MvRoleTabDaoSql.deleteMvRoleTabDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql.deleteMvRoleTabDto()");
        }


        /// <summary>
        /// Copies the current row of an open reader into a new MvRoleTabDto, reading each column by
        /// name. The caller must already have called Read and got true. Null is returned only when
        /// the reader itself is null, never for an empty result. The column names must exist in the
        /// SELECT * result of MV_ROLE_TAB.
        /// </summary>
        private MvRoleTabDto rsToDto(IDataReader dr)
        {
            MvRoleTabDto mvRoleTabDto = null;
            if (dr != null)
            {
                mvRoleTabDto = new MvRoleTabDto();
                mvRoleTabDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvRoleTabDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvRoleTabDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvRoleTabDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvRoleTabDto.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
                mvRoleTabDto.TabId = _daoImpl.getIntValue(dr, "TAB_ID");
                mvRoleTabDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvRoleTabDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return mvRoleTabDto;
        }

        /// <summary>
        /// Same mapping as rsToDto, but it fills an MvRoleTabHistDto. UID1 is not read, so the
        /// history object's Uid stays at its default value.
        /// </summary>
        private MvRoleTabHistDto rsToDtoHist(IDataReader dr)
        {
            MvRoleTabHistDto mvRoleTabDto = null;
            if (dr != null)
            {
                mvRoleTabDto = new MvRoleTabHistDto();
                mvRoleTabDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvRoleTabDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvRoleTabDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvRoleTabDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvRoleTabDto.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
                mvRoleTabDto.TabId = _daoImpl.getIntValue(dr, "TAB_ID");
                mvRoleTabDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvRoleTabDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return mvRoleTabDto;
        }

        /// <summary>
        /// Returns every tab link for one role, one DTO per row from rsToDto. When the role has no
        /// links, the result is an empty list, not null.
        /// </summary>
        public List<MvRoleTabDto> getMvRoleTabDtoList(int roleId)
        {
            logger.debug("Entering MvRoleTabDaoSql().getMvRoleTabDtoList()");
            List<MvRoleTabDto> mvRoleTabDtoList = new List<MvRoleTabDto>();
            IDbConnection conn = null; IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_ROLE_TAB_LIST);

                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 1);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parms[index++], "ROLE_ID", roleId);
                _daoImpl.AddRange(command, parms);
                dr = command.ExecuteReader();

                // Each row is mapped while the reader is on that row. rsToDto does not advance the
                // reader, so this loop's Read is the only thing that moves it forward.
                while (dr.Read())
                {
                    mvRoleTabDtoList.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // This catch logs e.ToString(), which includes the stack trace, where the insert,
                // get, update and delete methods log only e.Message. The rethrown message uses
                // only e.Message.
                logger.fatal("Exception in MvRoleTabDaoSql().getMvRoleTabDtoList():" + e?.ToString());
                throw new Exception("Exception in MvRoleTabDaoSql().getMvRoleTabDtoList():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql().getMvRoleTabDtoList()");
            return mvRoleTabDtoList;
        }

        /// <summary>
        /// Inserts a history row with the same eight columns as the current table plus UID1. The
        /// caller must set Uid first. getMvRoleTabUidSeq reads the next value of a sequence whose
        /// name refers to this column, so a caller can take it from there.
        /// </summary>
        public void insertMvRoleTabDtoHist(MvRoleTabHistDto mvRoleTabDto)
        {
            logger.debug("Entering MvRoleTabDaoSql.insertMvRoleTabDtoHist()");
            IDbConnection conn = null; IDbCommand command = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_ROLE_TAB_HIST);

                // Nine parameters: the eight columns shared with MV_ROLE_TAB plus UID1.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 9);

                int index = 0;

                _daoImpl.PopulateIDbDataParameter(parms[index++], "CREATE_TS", mvRoleTabDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "CREATE_USERID", mvRoleTabDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_TS", mvRoleTabDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "LAST_UPD_USERID", mvRoleTabDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "ROLE_ID", mvRoleTabDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "TAB_ID", mvRoleTabDto.TabId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "WORKSTATION_ID", mvRoleTabDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "OFFICE_ID", mvRoleTabDto.OfficeId);
                // The parameter name UID1 matches both the @UID1 placeholder and the column name
                // in SQL_INSERT_MV_ROLE_TAB_HIST.
                _daoImpl.PopulateIDbDataParameter(parms[index++], "UID1", mvRoleTabDto.Uid);
                _daoImpl.AddRange(command, parms);

                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleTabDaoSql.insertMvRoleTabDtoHist():" + e.Message);
                throw new Exception("Exception in MvRoleTabDaoSql.insertMvRoleTabDtoHist():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql.insertMvRoleTabDtoHist()");
        }

        /// <summary>
        /// Runs the SQL Server NEXT VALUE FOR statement once and returns the value as an int. Each
        /// call uses up one sequence value, even if the caller never inserts a row with it.
        /// </summary>
        public int getMvRoleTabUidSeq()
        {
            logger.debug("Entering MvRoleTabDaoSql().getMvRoleTabUidSeq()");
            int uid = 0;
            IDbConnection conn = null; IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, GET_MV_ROLE_TAB_HIST_UID_SEQ);

                dr = command.ExecuteReader();

                if (dr.Read())
                {
                    // A missing row or a DBNull result both give 0. If the sequence type allows
                    // values beyond the int range, Convert.ToInt32 throws OverflowException, which
                    // the catch below wraps like any other failure.
                    uid = dr["seq"] == DBNull.Value ? 0 : Convert.ToInt32(dr["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleTabDaoSql().getMvRoleTabUidSeq():" + e?.ToString());
                throw new Exception("Exception in MvRoleTabDaoSql().getMvRoleTabUidSeq():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql().getMvRoleTabUidSeq()");
            return uid;
        }

        /// <summary>
        /// Builds a report of role-tab links, joined to role names and tab details, from both the
        /// current table and the history table. Current rows carry the RECORD_TYPE 'Current' and
        /// history rows carry 'History'. A roleId of "ALL" (any letter case) or a blank value
        /// returns every role. Any other value limits both halves of the query to that role.
        /// </summary>
        public List<CdRoleTabVo> getRoleTabsForRolesFunctionsReport(string roleId)
        {
            logger.debug("Entering MvRoleTabDaoSql().getRoleTabsForRolesFunctionsReport()");
            List<CdRoleTabVo> cdRoleTabVoList = new List<CdRoleTabVo>();
            IDbConnection conn = null; IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                int paramCount = 0;
                string selectList = RoleTabDtoList;
                string selectList1 = RoleTabHistDtoList;
                string selCriteria = string.Empty;
                // Example: roleId "7" is not "ALL" and not blank, so both SELECTs get AND
                // R.ROLE_ID = @ROLE_ID and paramCount becomes 1. With "all" or "", paramCount
                // stays 0 and neither SELECT is filtered.
                if (!StringUtil.equalsIgnoreCase(roleId, "ALL"))
                {
                    if (StringUtil.isNotBlank(roleId))
                    {
                        selectList = selectList + "  AND R.ROLE_ID =@ROLE_ID ";
                        paramCount++;
                        selectList1 = selectList1 + " AND R.ROLE_ID =@ROLE_ID ";
                    }
                }
                // RoleTabHistDtoList begins with UNION, so this joins the two filtered SELECTs
                // into one statement. The ORDER BY goes last and sorts the combined result by tab
                // name, newest update first. UNION also removes rows that are identical in every
                // selected column.
                selCriteria = selectList + selectList1 + "  ORDER BY TAB_NAME,LAST_UPD_TS DESC";

                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, selCriteria);

                // When paramCount is 0, an empty array is created and added, so the unfiltered
                // query runs with no parameters.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, paramCount);

                int index = 0;
                if (!StringUtil.equalsIgnoreCase(roleId, "ALL") )
                {
                    if (StringUtil.isNotBlank(roleId))
                    {
                        // One named parameter fills both @ROLE_ID placeholders, the one in the
                        // current SELECT and the one in the history SELECT. The roleId string is
                        // bound as passed, not converted to an int here.
                        _daoImpl.PopulateIDbDataParameter(parms[index++], "ROLE_ID", roleId);
                    }
                }
                _daoImpl.AddRange(command, parms);
                dr = command.ExecuteReader();
                // Each row becomes a new CdRoleTabVo. Every column read here must appear in both
                // SELECT lists, because UNION needs the same columns in both halves.
                while (dr.Read())
                {
                    CdRoleTabVo cdRoleTabVO = new CdRoleTabVo();
                    cdRoleTabVO.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
                    cdRoleTabVO.TabLevel = _daoImpl.getIntValue(dr, "TAB_LEVEL");
                    cdRoleTabVO.LstUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                    cdRoleTabVO.LstUpdUser = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                    cdRoleTabVO.RoleName = _daoImpl.getStringValue(dr, "ROLE_NAME");
                    cdRoleTabVO.TabName = _daoImpl.getStringValue(dr, "TAB_NAME");
                    // RECORD_TYPE is the literal 'Current' or 'History' written into each half of
                    // the UNION, so it shows which table the row came from.
                    cdRoleTabVO.RecordType = _daoImpl.getStringValue(dr, "RECORD_TYPE");
                    cdRoleTabVO.AppType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                    cdRoleTabVO.TabParent = _daoImpl.getIntValue(dr, "TAB_PARENT");
                    cdRoleTabVO.TabSeq = _daoImpl.getIntValue(dr, "TAB_SEQ_NBR");
                    cdRoleTabVO.TabId = _daoImpl.getIntValue(dr, "TAB_ID");
                    cdRoleTabVoList.Add(cdRoleTabVO);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvRoleTabDaoSql().getRoleTabsForRolesFunctionsReport():" + e?.ToString());
                throw new Exception("Exception in MvRoleTabDaoSql().getRoleTabsForRolesFunctionsReport():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleTabDaoSql().getRoleTabsForRolesFunctionsReport()");
            return cdRoleTabVoList;
        }

        /// <summary>
        /// Reports whether any role held by the user includes a tab with the given TAB_NAME. It
        /// matches on the tab's name, not its ID. There is no catch block here, so database errors
        /// reach the caller unwrapped and unlogged, while the finally block still releases the
        /// command, reader and connection.
        /// </summary>
        public bool isTabAssignedToUser(string userId, string tabTxt)
        {
            logger.debug("Entering MvRoleFunctionDaoSql().isFunctionAssignedToUser()");
            bool userAssigned = false;
            IDbConnection conn = null; IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_IS_TAB_ASSIGNED_TO_USER);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 2);
                int index = 0;

                _daoImpl.PopulateIDbDataParameter(parms[index++], "USER_ID", userId);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "TAB_TXT", tabTxt);
                _daoImpl.AddRange(command, parms);
                dr = command.ExecuteReader();
                // COUNT(1) without GROUP BY always returns exactly one row, so this loop runs once
                // and sets the result from that count. When nothing matches, the count is 0 and
                // the result is false.
                while (dr.Read())
                {
                    // The count can be above 1 when the user holds the tab through several roles.
                    // Anything greater than zero counts as assigned.
                    userAssigned = _daoImpl.getIntValue(dr, "TOTAL_COUNT") > 0 ? true : false;
                }
            }
            finally
            {
                // The command is disposed before the reader is closed. The reader is checked for
                // null because ExecuteReader may never have been reached.
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvRoleFunctionDaoSql().isFunctionAssignedToUser()");
            return userAssigned;
        }

        /// <summary>
        /// The statement strings are static and interpolated with BasicDao.SCHEMA_CD once, when the
        /// type is initialized. They therefore use whatever schema value was in place at that
        /// moment.
        /// </summary>
        private static string SQL_INSERT_MV_ROLE_TAB =
   $@"Insert into {BasicDao.SCHEMA_CD}.MV_ROLE_TAB
            (CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             ROLE_ID,
             TAB_ID,
             WORKSTATION_ID,
            OFFICE_ID)
            values
            (@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@ROLE_ID,@TAB_ID,@WORKSTATION_ID,@OFFICE_ID)";

        /// <summary>
        /// SELECT * returns every column of MV_ROLE_TAB, and rsToDto then picks out the ones it
        /// needs by name.
        /// </summary>
        private static string SQL_GET_MV_ROLE_TAB = $@"Select * from {BasicDao.SCHEMA_CD}.MV_ROLE_TAB
            where ROLE_ID =@ROLE_ID
              and TAB_ID =@TAB_ID";

        /// <summary>
        /// ROLE_ID and TAB_ID appear only in the WHERE clause, so this statement cannot move a link
        /// to a different role or tab. That takes a delete followed by an insert.
        /// </summary>
        private static string SQL_UPDATE_MV_ROLE_TAB =
           $@"Update {BasicDao.SCHEMA_CD}.MV_ROLE_TAB
            set  LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                WORKSTATION_ID =@WORKSTATION_ID,
                OFFICE_ID=@OFFICE_ID
            where ROLE_ID =@ROLE_ID
              and TAB_ID =@TAB_ID";

        private static string SQL_DELETE_MV_ROLE_TAB = $@"Delete from {BasicDao.SCHEMA_CD}.MV_ROLE_TAB
            where ROLE_ID =@ROLE_ID
              and TAB_ID =@TAB_ID";

        /// <summary>
        /// UID1 is listed first in the columns and the values. The parameters are bound by name, so
        /// the order used in insertMvRoleTabDtoHist does not have to match.
        /// </summary>
        private static string SQL_INSERT_MV_ROLE_TAB_HIST =
            $@"Insert into {BasicDao.SCHEMA_CD}.MV_ROLE_TAB_HIST
            (UID1,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             ROLE_ID,
             TAB_ID,
             WORKSTATION_ID,
            OFFICE_ID)
            values
            (@UID1,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@ROLE_ID,@TAB_ID,@WORKSTATION_ID,@OFFICE_ID)";


        /// <summary>
        /// Filters on ROLE_ID only and has no ORDER BY, so the list comes back in whatever order
        /// the database returns it.
        /// </summary>
        private static string SQL_GET_ROLE_TAB_LIST = $@"Select * from {BasicDao.SCHEMA_CD}.MV_ROLE_TAB
            where ROLE_ID =@ROLE_ID";

        /// <summary>
        /// The alias seq is the column name that getMvRoleTabUidSeq reads.
        /// </summary>
        private static string GET_MV_ROLE_TAB_HIST_UID_SEQ = $@"SELECT NEXT VALUE FOR {BasicDao.SCHEMA_CD}.SEQ_MV_ROLE_TAB_HIST__UID1 AS seq";

        /// <summary>
        /// The first half of the report query, using comma joins whose links are set in the WHERE
        /// clause. A link row whose role or tab is missing from MV_ROLE or CD_TAB drops out of the
        /// report. The WHERE clause is left open, so the method can append AND conditions.
        /// </summary>
        private static string RoleTabDtoList =
            $@"SELECT RTab.ROLE_ID,
		RTab.TAB_ID,
		RTab.LAST_UPD_TS,
		RTab.LAST_UPD_USERID,
		R.ROLE_NAME,
		CTab.TAB_NAME,
        CTab.TAB_LEVEL,
        CTab.TAB_PARENT,
        CTab.TAB_SEQ_NBR,
         CTab.APPLICATION_TYPE,
		'Current' as RECORD_TYPE
        FROM {BasicDao.SCHEMA_CD}.MV_ROLE_TAB RTab,{BasicDao.SCHEMA_CD}.MV_ROLE R,{BasicDao.SCHEMA_CD}.CD_TAB CTab
        WHERE  RTab.ROLE_ID=R.ROLE_ID
       AND RTab.TAB_ID = CTab.TAB_ID";
        /// <summary>
        /// The second half of the report query. It begins with UNION and mirrors RoleTabDtoList
        /// column for column against MV_ROLE_TAB_HIST. It must always be appended after
        /// RoleTabDtoList.
        /// </summary>
        private static string RoleTabHistDtoList =
            $@"
          UNION
        SELECT RTabHist.ROLE_ID,
		RTabHist.TAB_ID,
		RTabHist.LAST_UPD_TS,
		RTabHist.LAST_UPD_USERID,
		R.ROLE_NAME,
		CTab.TAB_NAME,
        CTab.TAB_LEVEL,
        CTab.TAB_PARENT,
        CTab.TAB_SEQ_NBR,
       CTab.APPLICATION_TYPE,
	  'History' as RECORD_TYPE
       FROM {BasicDao.SCHEMA_CD}.MV_ROLE_TAB_HIST RTabHist,{BasicDao.SCHEMA_CD}.MV_ROLE R,{BasicDao.SCHEMA_CD}.CD_TAB CTab
      WHERE  RTabHist.ROLE_ID=R.ROLE_ID
       AND RTabHist.TAB_ID = CTab.TAB_ID";

        /// <summary>
        /// Counts the rows that join a user's roles through MV_ROLE_TAB to a CD_TAB row with the
        /// given name. The result is the single TOTAL_COUNT column that isTabAssignedToUser reads.
        /// </summary>
        private static string SQL_IS_TAB_ASSIGNED_TO_USER =
            $@"  SELECT Count(1) AS TOTAL_COUNT
                                                                    FROM   {BasicDao.SCHEMA_CD}.MV_USER_ROLE USER_ROLE,
                                                                           {BasicDao.SCHEMA_CD}.MV_ROLE_TAB ROLE_TAB,
                                                                           {BasicDao.SCHEMA_CD}.CD_TAB TAB
                                                                    WHERE  USER_ROLE.ROLE_ID = ROLE_TAB.ROLE_ID
                                                                            AND TAB.TAB_ID = ROLE_TAB.TAB_ID
                                                                            AND TAB.TAB_NAME = @TAB_TXT
                                                                            AND USER_ROLE.USER_ID = @USER_ID";

    }
}
