/*
 * Reads and writes menu tab records in the CD_TAB table and maps them to CdTabDto or MenuListVo
 * objects, plus one query that returns permit types as CdPermitTypesDto. All database work goes
 * through the injected IDao, which supplies the connection, the command, the parameter array, the
 * named parameter binding and the typed column reads. Each public method follows the same
 * sequence: open a connection, create a command from a SQL text, size a parameter array, fill it
 * in placeholder order, attach it with AddRange, execute, map rows, then release the command,
 * reader and connection in finally. Between calls the class keeps only the dao and logger set in
 * the constructor, and SQL texts held in static fields that are built once with the schema
 * constants. Methods that take comma-separated id lists pass them through toIdList and concatenate
 * the result into IN clauses, while every other value is bound as a named parameter; exceptions
 * reach the caller after the finally block has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.OO;
using static Utility.Standard.Util.Constants;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// This class contains all database call related to CdTab
    /// </summary>
    public class CdTabDaoSql : BasicDao, CdTabDao
    {
        /// <summary>
        /// cd tab dao sql
        /// 
        /// </summary>
        /// <param name="daoImpl"></param>
        public CdTabDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            // The constructor stores the injected IDao in the _daoImpl field inherited from
            // BasicDao. Every method below calls through it, so a null daoImpl is only noticed as
            // a NullReferenceException at the first database call, not here.
            _daoImpl = daoImpl;
            logger = new Utility.Standard.Util.AppLogger(typeof(CdTabDaoSql));
            // _isInitialized is set only after both dependencies are assigned, so it is never true
            // while _daoImpl or logger is still unset.
            _isInitialized = true;
        }

        /// <summary>
        /// The sql statement to insert record into CD_TAB table.
        /// </summary>
        private static string SQL_INSERT_CD_TAB = $@"Insert into {SCHEMA_CD}.CD_TAB
            (APPLICATION_TYPE,
             CREATE_TS,
             CREATE_USERID,
             FUNCTION_ID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             TAB_DESC,
             TAB_DISABLED_F,
             TAB_EFF_DT,
             TAB_EXP_DT,
             TAB_ID,
             TAB_LEVEL,
             TAB_NAME,
             TAB_NAME_F,
             TAB_PARENT,
             TAB_SEQ_NBR,
             WORKSTATION_ID)
            values
            (@APPLICATION_TYPE,@CREATE_TS,@CREATE_USERID,@FUNCTION_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@TAB_DESC,@TAB_DISABLED_F,@TAB_EFF_DT,@TAB_EXP_DT,@TAB_ID,@TAB_LEVEL,@TAB_NAME,@TAB_NAME_F,@TAB_PARENT,@TAB_SEQ_NBR,@WORKSTATION_ID);";

        /// <summary>
        /// Inserts a cdTabDto record into CD_TAB table
        /// </summary>
        /// <param name="cdTabDto"></param>
        public void insertCdTabDto(CdTabDto cdTabDto)
        {
            // The insert writes all seventeen CD_TAB columns from the DTO, including TAB_ID, so
            // the caller must supply the key value; no key is generated in this method. Both audit
            // timestamps and user ids are also taken from the DTO as they are.
            logger.debug("Entering CdTabDaoSql.insertCdTabDto()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_CD_TAB);

                // The size 17 has to match the number of PopulateIDbDataParameter calls below. If
                // the size were smaller, dbParams[index++] would throw IndexOutOfRangeException at
                // the first slot past the end.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 17);
                int index = 0;
                // Each name passed here corresponds to an @placeholder in SQL_INSERT_CD_TAB, and
                // index++ fills slots 0 through 16 in the order the calls are written.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "APPLICATION_TYPE", cdTabDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CREATE_TS", cdTabDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CREATE_USERID", cdTabDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FUNCTION_ID", cdTabDto.FunctionId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_TS", cdTabDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_USERID", cdTabDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_DESC", cdTabDto.TabDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_DISABLED_F", cdTabDto.TabDisabledF);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_EFF_DT", cdTabDto.TabEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_EXP_DT", cdTabDto.TabExpDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_ID", cdTabDto.TabId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_LEVEL", cdTabDto.TabLevel);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_NAME", cdTabDto.TabName);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_NAME_F", cdTabDto.TabNamef);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_PARENT", cdTabDto.TabParent);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_SEQ_NBR", cdTabDto.TabSeqNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WORKSTATION_ID", cdTabDto.WorkstationId);
                // AddRange attaches the filled array to the command, so it must run before
                // ExecuteNonQuery; otherwise the placeholders in the SQL text have no values.
                _daoImpl.AddRange(dbCmd, dbParams);

                // The insert runs through ExecuteNonQuery. The command
                // is then disposed before the connection closes.
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                // This block also runs when an exception escapes an earlier step, and the null
                // checks cover a failure that happens before the connection or the command has
                // been created.
                if (dbCmd != null) dbCmd.Dispose(); if (dbConn != null) dbConn.Close();
            }
            // The exit message is logged only on success, because an exception leaves the method
            // through finally without reaching this line.
            logger.debug("Exiting CdTabDaoSql.insertCdTabDto()");
        }

        /// <summary>
        /// The sql statement to select record from CD_TAB table.
        /// </summary>
        private static string SQL_GET_CD_TAB = $@"Select * from {SCHEMA_CD}.CD_TAB
            where TAB_ID =@TAB_ID";

        /// <summary>
        /// retrieves a specific cdTabDto record from CD_TAB table.
        /// </summary>
        /// <param name="tabId"></param>
        /// <returns></returns>
        public CdTabDto getCdTabDto(int tabId)
        {
            // Looks up a single row by TAB_ID using SQL_GET_CD_TAB and returns null when no row
            // matches, so callers have to handle a null result.
            logger.debug("Entering CdTabDaoSql.getCdTabDto()");
            CdTabDto cdTabDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader datareader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_CD_TAB);

                // There is one placeholder, so there is one slot, and tabId is bound as a
                // parameter rather than written into the SQL text.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_ID", tabId);
                _daoImpl.AddRange(dbCmd, dbParams);

                datareader = dbCmd.ExecuteReader();

                // Only the first row is mapped. Because TAB_ID is the filter, a second row would
                // appear only if the table held duplicate ids.
                if (datareader.Read())
                {
                    cdTabDto = rsToDto(datareader);
                }
            }
            finally
            {
                // Release order is command, then reader, then connection, and each step is skipped
                // if the object was never created.
                if (dbCmd != null) dbCmd.Dispose(); if (datareader != null) datareader.Close(); if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting CdTabDaoSql.getCdTabDto()");
            return cdTabDto;
        }

        /// <summary>
        /// The sql statement to select max TAB_ID from CD_TAB table.
        /// </summary>
        private static string SQL_GET_MAX_TAB_ID = $@"Select Max(TAB_ID) as MAX_TAB_ID from {SCHEMA_CD}.CD_TAB";
        /// <summary>
        /// The sql statement to update record in CD_TAB table.
        /// </summary>
        private static string SQL_UPDATE_CD_TAB = $@"Update {SCHEMA_CD}.CD_TAB
            set APPLICATION_TYPE =@APPLICATION_TYPE,
                FUNCTION_ID =@FUNCTION_ID,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                TAB_DESC =@TAB_DESC,
                TAB_DISABLED_F =@TAB_DISABLED_F,
                TAB_EFF_DT =@TAB_EFF_DT,
                TAB_EXP_DT =@TAB_EXP_DT,
                TAB_LEVEL =@TAB_LEVEL,
                TAB_NAME =@TAB_NAME,
                TAB_NAME_F =@TAB_NAME_F,
                TAB_PARENT =@TAB_PARENT,
                TAB_SEQ_NBR =@TAB_SEQ_NBR,
                WORKSTATION_ID =@WORKSTATION_ID
            where TAB_ID =@TAB_ID";

        /// <summary>
        /// updates a specific cdTabDto record in CD_TAB table.
        /// </summary>
        /// <param name="cdTabDto"></param>
        public void updateCdTabDto(CdTabDto cdTabDto)
        {
            // SQL_UPDATE_CD_TAB sets every column except TAB_ID, CREATE_TS and CREATE_USERID, so
            // the creation audit values stay as they were inserted, and TAB_ID only selects the
            // row. An id that matches no row changes nothing and raises no error, because the row
            // count from ExecuteNonQuery is discarded.
            logger.debug("Entering CdTabDaoSql.updateCdTabDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_CD_TAB);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 17);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "APPLICATION_TYPE", cdTabDto.ApplicationType);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CREATE_TS", cdTabDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CREATE_USERID", cdTabDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FUNCTION_ID", cdTabDto.FunctionId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_TS", cdTabDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_USERID", cdTabDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_DESC", cdTabDto.TabDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_DISABLED_F", cdTabDto.TabDisabledF);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_EFF_DT", cdTabDto.TabEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_EXP_DT", cdTabDto.TabExpDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_LEVEL", cdTabDto.TabLevel);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_NAME", cdTabDto.TabName);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_NAME_F", cdTabDto.TabNamef);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_PARENT", cdTabDto.TabParent);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_SEQ_NBR", cdTabDto.TabSeqNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WORKSTATION_ID", cdTabDto.WorkstationId);
                // TAB_ID is the WHERE key. A DTO carrying the id of a different row overwrites
                // that row with this DTO's values.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_ID", cdTabDto.TabId);
                _daoImpl.AddRange(dbCmd, dbParams);

                // The affected-row count is ignored, so an update of zero rows cannot be told
                // apart from an update of one row.
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdTabDaoSql.updateCdTabDto()");
        }

        /// <summary>
        /// The sql statement to delete record from CD_TAB table.
        /// </summary>
        private static string SQL_DELETE_CD_TAB = $@"Delete from {SCHEMA_CD}.CD_TAB
            where TAB_ID =@TAB_ID";

        /// <summary>
        /// deletes a specific cdTabDto record from CD_TAB table.
        /// </summary>
        /// <param name="tabId"></param>
        public void deleteCdTabDto(int tabId)
        {
            // Deletes by TAB_ID through a bound parameter. An id with no matching row deletes
            // nothing and returns silently, since the count from ExecuteNonQuery is not checked.
            logger.debug("Entering CdTabDaoSql.deleteCdTabDto()");

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_CD_TAB);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_ID", tabId);
                _daoImpl.AddRange(dbCmd, dbParams);

                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdTabDaoSql.deleteCdTabDto()");
        }

        /// <summary>
        /// gets max Tab Id from database
        /// </summary>
        public int getMaxTabId()
        {
            // SQL_GET_MAX_TAB_ID aggregates over the whole table and has no placeholders, so no
            // parameter array is created or attached in this method.
            logger.debug("Entering CdTabDaoSql.getMaxTabId()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader datareader = null;
            int maxTabId = 0;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MAX_TAB_ID);
                datareader = dbCmd.ExecuteReader();

                // An aggregate without GROUP BY always returns exactly one row, even from an empty
                // table, where MAX_TAB_ID is NULL. The result then depends on how getIntValue
                // treats NULL, and the initial 0 stays only if Read returns false.
                if (datareader.Read())
                {
                    maxTabId = _daoImpl.getIntValue(datareader, "MAX_TAB_ID");
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (datareader != null) datareader.Close(); if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting CdTabDaoSql.getMaxTabId()");
            return maxTabId;
        }

        /// <summary>
        ///  Converts result set to cdTab dto.
        /// 
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private CdTabDto rsToDto(IDataReader dr)
        {
            // Maps the reader's current row, so the caller must already have called Read and
            // received true. Columns are read by name, which means any query that uses this
            // mapping must return all seventeen CD_TAB columns; Select * from CD_TAB supplies
            // them. A null reader gives a null result.
            CdTabDto cdTabDto = null;

            if (dr != null)
            {
                cdTabDto = new CdTabDto();
                cdTabDto.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
                cdTabDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                cdTabDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                cdTabDto.FunctionId = _daoImpl.getIntValue(dr, "FUNCTION_ID");
                cdTabDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                cdTabDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                cdTabDto.TabDesc = _daoImpl.getStringValue(dr, "TAB_DESC");
                cdTabDto.TabDisabledF = _daoImpl.getStringValue(dr, "TAB_DISABLED_F");
                cdTabDto.TabEffDt = _daoImpl.getDateTimeValue(dr, "TAB_EFF_DT");
                cdTabDto.TabExpDt = _daoImpl.getDateTimeValue(dr, "TAB_EXP_DT");
                cdTabDto.TabId = _daoImpl.getIntValue(dr, "TAB_ID");
                cdTabDto.TabLevel = _daoImpl.getIntValue(dr, "TAB_LEVEL");
                cdTabDto.TabName = _daoImpl.getStringValue(dr, "TAB_NAME");
                cdTabDto.TabNamef = _daoImpl.getStringValue(dr, "TAB_NAME_F");
                cdTabDto.TabParent = _daoImpl.getIntValue(dr, "TAB_PARENT");
                cdTabDto.TabSeqNbr = _daoImpl.getIntValue(dr, "TAB_SEQ_NBR");
                cdTabDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return cdTabDto;
        }

        /// <summary>
        /// The sql statement to get all record from CD_TAB table.
        /// </summary>
        private static string SQL_GET_CD_TAB_DTO_LIST = $@"Select * from {SCHEMA_CD}.CD_TAB Where 1=1";
        /// <summary>
        /// gets cd tab dto list
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="tabDesc"></param>
        /// <returns></returns>
        public List<CdTabDto> getCdTabDtoList(String tabName, String tabDesc)
        {
            // The base text SQL_GET_CD_TAB_DTO_LIST ends in Where 1=1, so each optional filter can
            // be appended with a leading AND without checking whether it is the first condition.
            logger.debug("Entering CdTabDaoSql().getCdTabDtoList()");
            List<CdTabDto> cdTabDtoList = new List<CdTabDto>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                // parameterCounter counts the filters that get appended, so the array size later
                // equals the number of placeholders in the text: 0, 1 or 2.
                int parameterCounter = 0;

                String selectSQL = SQL_GET_CD_TAB_DTO_LIST;
                if (StringUtil.isNotBlank(tabName))
                {
                    selectSQL += " AND TAB_NAME like @TAB_NAME ";
                    parameterCounter++;
                }
                if (StringUtil.isNotBlank(tabDesc))
                {
                    selectSQL += " AND TAB_DESC like @TAB_DESC";
                    parameterCounter++;
                }
                // ORDER BY is appended after all filters and has to remain the last clause added;
                // a filter appended after it would produce invalid SQL.
                selectSQL += " ORDER BY TAB_ID";

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, selectSQL);

                // When both arguments are blank, no parameter array is created and the command
                // returns the whole table in TAB_ID order.
                if (parameterCounter > 0)
                {
                    IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, parameterCounter);
                    int index = 0;
                    // These isNotBlank checks repeat the ones used to build the SQL, in the same
                    // order, so index fills the slots in placeholder order. Changing one set of
                    // checks without the other would leave the size, the placeholders and the
                    // slots out of step.
                    if (StringUtil.isNotBlank(tabName))
                    {
                        // The pattern is "%" followed by the value, with no trailing %, so LIKE
                        // matches values that end with the text. For example, "Admin" becomes
                        // "%Admin", which matches "SysAdmin" but not "Admin Tools". Case
                        // sensitivity follows the database collation.
                        _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_NAME", "%" + tabName);
                    }
                    if (StringUtil.isNotBlank(tabDesc))
                    {
                        _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_DESC", "%" + tabDesc);
                    }
                    _daoImpl.AddRange(dbCmd, dbParams);
                }

                dr = dbCmd.ExecuteReader();

                // Each row read is added to the list, and an empty result returns an empty list,
                // never null.
                while (dr.Read())
                {
                    cdTabDtoList.Add(rsToDto(dr));
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dr != null) dr.Close(); if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting CdTabDaoSql().getCdTabDtoList()");
            return cdTabDtoList;
        }

        /// <summary>
        /// The sql statement to select record from CD_TAB table based on TAB_NAME.
        /// </summary>
        private static string SQL_GET_CD_TAB_DTO_BY_NAME = $@"Select * from {SCHEMA_CD}.CD_TAB
            where TAB_NAME =@TAB_NAME ";

        /// <summary>
        /// gets cd tab dto by name
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="appType"></param>
        /// <returns></returns>
        public CdTabDto getCdTabDtoByName(string tabName, string appType)
        {
            // TAB_NAME is always bound, and APPLICATION_TYPE is bound only when appType is not
            // blank. parameterSize starts at 1 and becomes 2 in the second case, matching the
            // placeholders in the text.
            logger.debug("Entering CdTabDaoSql().getCdTabDtoByName()");
            CdTabDto cdTabDto = null;

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                int parameterSize = 1;
                String selectSQL = SQL_GET_CD_TAB_DTO_BY_NAME;
                if (StringUtil.isNotBlank(appType))
                {
                    // The text in SQL_GET_CD_TAB_DTO_BY_NAME ends with a space, which keeps the
                    // appended AND separate from the TAB_NAME placeholder.
                    selectSQL = selectSQL + " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                    parameterSize++;
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, selectSQL);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, parameterSize);
                int index = 0;
                // tabName is bound without a blank check, so a blank name goes to the database as
                // it is.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "TAB_NAME", tabName);
                if (StringUtil.isNotBlank(appType))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[index++], "APPLICATION_TYPE", appType);
                }
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                // Only the first matching row is returned. With no ORDER BY, the database decides
                // which row comes first when several rows share a name.
                if (dr.Read())
                {
                    cdTabDto = rsToDto(dr);
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dr != null) dr.Close(); if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting CdTabDaoSql().getCdTabDtoByName()");
            return cdTabDto;
        }

        /// <summary>
        /// The sql statement to select records from CD_TAB table based on APPLICATION_TYPE.
        /// </summary>
        private static string SQL_GET_TAB_DTO_LIST_BY_APP_TYPE = $@"Select * from {SCHEMA_CD}.CD_TAB
            where APPLICATION_TYPE =@APPLICATION_TYPE order by TAB_ID";

        /// <summary>
        /// gets cd tab dto list
        /// </summary>
        /// <param name="appType"></param>
        /// <returns></returns>
        public List<CdTabDto> getCdTabDtoList(string appType)
        {
            // This overload binds appType without the blank check used by getCdTabDtoByName, so a
            // blank value reaches the database as the filter. Rows come back sorted by TAB_ID, and
            // no match gives an empty list.
            logger.debug("Entering CdTabDaoSql().getCdTabDtoList()");
            List<CdTabDto> cdTabDtoList = new List<CdTabDto>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_TAB_DTO_LIST_BY_APP_TYPE);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "APPLICATION_TYPE", appType);
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    cdTabDtoList.Add(rsToDto(dr));
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dr != null) dr.Close(); if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting CdTabDaoSql().getCdTabDtoList()");
            return cdTabDtoList;
        }

        /// <summary>
        /// search tabs by roles
        /// </summary>
        /// <param name="roleStr"></param>
        /// <param name="appType"></param>
        /// <param name="isAssigned"></param>
        /// <returns></returns>
        public List<MenuListVo> searchByRolesAppType(String roleStr, String appType, Boolean isAssigned)
        {
            // Returns tabs of one application type. When isAssigned is true, the result is limited
            // to tabs linked to the given roles in MV_ROLE_TAB; when it is false, all tabs of that
            // type are returned, and roleStr has no effect on the query.
            logger.debug("Entering CdTabDaoSql().searchByRolesAppType()");
            List<MenuListVo> dataList = new List<MenuListVo>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                // A blank role string becomes "-1", so the IN list below is never empty; an empty
                // IN () would be invalid SQL.
                if (StringUtil.isBlank(roleStr))
                {
                    roleStr = "-1";
                }
                // toIdList reduces roleStr to comma-joined integers, which are then concatenated
                // directly into the SQL text. For example, "'3','7'" becomes "3,7", which gives
                // ROLE_ID IN(3,7).
                roleStr = toIdList(roleStr);

                // 1. Getting information of Tabs associated to Roles based on APP_TYPE viz. Inspections & Orders
                String strSQL = SQL_GET_TABS_BY_ROLES_APPTYPE;
                // Only the else branch appends ORDER BY, so the assigned branch returns rows in
                // whatever order the database produces.
                if (isAssigned)
                {
                    // DISTINCT in the subquery, together with IN, means each tab appears once,
                    // however many of the listed roles link to it.
                    strSQL = strSQL + " AND TAB_ID IN (SELECT DISTINCT (TAB_ID) FROM " + SCHEMA_CD + ".MV_ROLE_TAB WHERE ROLE_ID IN(" + roleStr + "))";
                }
                else
                {
                    // The sort puts the deepest TAB_LEVEL first, then orders by TAB_SEQ_NBR and
                    // then by TAB_PARENT.
                    strSQL = strSQL + " ORDER BY TAB_LEVEL DESC,TAB_SEQ_NBR,TAB_PARENT";
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, strSQL);
                // Both branches contain only the APPLICATION_TYPE placeholder, so one slot fits
                // either text.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "APPLICATION_TYPE", appType);
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    dataList.Add(convertToMenuListVo(dr));
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dr != null) dr.Close(); if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdTabDaoSql().searchByRolesAppType()");
            return dataList;
        }

        /// <summary>
        /// keeps only the numeric ids of a comma separated id list
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string toIdList(string ids)
        {
            // Splits the input on commas, trims spaces and then single quotes from each piece, and
            // keeps each piece that int.TryParse accepts, rewritten with ToString. Other pieces
            // are dropped silently. For example, " '12', 13 ,abc" gives the pieces "'12'", "13"
            // and "abc", and the result is "12,13".
            List<string> safeIds = new List<string>();
            foreach (string id in ids.Split(','))
            {
                int value;
                // The services pass StringUtil.getCommaSeparatedStringFromArray's list, which quotes each id ('12','13').
                if (int.TryParse(id.Trim().Trim('\''), out value))
                {
                    safeIds.Add(value.ToString());
                }
            }
            // If no piece parses, the result is "-1", so the IN list built from it is never empty.
            // Duplicate ids are kept, and a negative id such as -1 passes through unchanged.
            return safeIds.Count > 0 ? String.Join(",", safeIds) : "-1";
        }

        /// <summary>
        /// convert To Menu ListVo
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private MenuListVo convertToMenuListVo(IDataReader dr)
        {
            // Reads the same seventeen columns as rsToDto, but into a MenuListVo. It expects a
            // reader already positioned on a row by a successful Read, and it reads every column
            // by name.
            MenuListVo menuListVo = new MenuListVo();
            menuListVo.ApplicationType = _daoImpl.getStringValue(dr, "APPLICATION_TYPE");
            menuListVo.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
            menuListVo.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
            menuListVo.FunctionId = _daoImpl.getIntValue(dr, "FUNCTION_ID");
            menuListVo.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
            menuListVo.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            menuListVo.TabDesc = _daoImpl.getStringValue(dr, "TAB_DESC");
            menuListVo.TabDisabledF = _daoImpl.getStringValue(dr, "TAB_DISABLED_F");
            menuListVo.TabEffDt = _daoImpl.getDateTimeValue(dr, "TAB_EFF_DT");
            menuListVo.TabExpDt = _daoImpl.getDateTimeValue(dr, "TAB_EXP_DT");
            menuListVo.TabId = _daoImpl.getIntValue(dr, "TAB_ID");
            menuListVo.TabLevel = _daoImpl.getIntValue(dr, "TAB_LEVEL");
            menuListVo.TabName = _daoImpl.getStringValue(dr, "TAB_NAME");
            menuListVo.TabNamef = _daoImpl.getStringValue(dr, "TAB_NAME_F");
            menuListVo.TabParent = _daoImpl.getIntValue(dr, "TAB_PARENT");
            menuListVo.TabSeqNbr = _daoImpl.getIntValue(dr, "TAB_SEQ_NBR");
            menuListVo.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            return menuListVo;
        }

        /// <summary>
        /// The sql statement to get records from CD_TAB table based on APPLICATION_TYPE.
        /// </summary>
        private static string SQL_GET_TABS_BY_ROLES_APPTYPE = $@"select * from { SCHEMA_CD}.CD_TAB where APPLICATION_TYPE=@APPLICATION_TYPE";

        /// <summary>
        /// search by tab ids
        /// </summary>
        /// <param name="tabIdStr"></param>
        /// <returns></returns>
        public List<MenuListVo> searchByTabIds(String tabIdStr)
        {
            // The id list is concatenated into the IN clause after toIdList, so this query binds
            // no parameters and creates no parameter array.
            logger.debug("Entering CdTabDaoSql().searchByTabIds()");
            List<MenuListVo> dataList = new List<MenuListVo>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                // A blank string becomes "-1", which toIdList keeps, so the IN list always has at
                // least one value.
                if (StringUtil.isBlank(tabIdStr))
                {
                    tabIdStr = "-1";
                }
                tabIdStr = toIdList(tabIdStr);

                // For example, input "5,9" produces TAB_ID IN ( 5,9). Results are sorted by
                // application type first, then deepest level, sequence number and parent.
                String strSQL = "Select * from " + SCHEMA_CD + ".CD_TAB WHERE TAB_ID IN ( " + tabIdStr
                    + ")   ORDER BY APPLICATION_TYPE, TAB_LEVEL DESC, TAB_SEQ_NBR, TAB_PARENT ";

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, strSQL);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    dataList.Add(convertToMenuListVo(dr));
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dr != null) dr.Close(); if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdTabDaoSql().searchByTabIds()");
            return dataList;
        }

        /// <summary>
        /// The sql statement to get tabs from CD_TAB table based on roles.
        /// </summary>
        private static string SQL_GET_TABS_BY_ROLEID = $@"SELECT DISTINCT A.* FROM {SCHEMA_CD}.CD_TAB A, {SCHEMA_CD}.MV_ROLE_TAB B WHERE A.TAB_ID = B.TAB_ID AND ROLE_ID =@ROLE_ID 	AND APPLICATION_TYPE =@APPLICATION_TYPE ORDER BY TAB_LEVEL DESC, TAB_SEQ_NBR, TAB_PARENT ";

        /// <summary>
        /// gets menu tabs
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="applicationType"></param>
        /// <returns></returns>
        public List<MenuListVo> getMenuTabs(int roleId, String applicationType)
        {
            // Joins CD_TAB to MV_ROLE_TAB for one role id and one application type, both bound as
            // parameters. DISTINCT A.* removes duplicate tabs when the role has more than one link
            // row for the same tab, and the ordering matches the unassigned branch of
            // searchByRolesAppType.
            logger.debug("Entering CdTabDaoSql().getMenuTabs(int roleId, String applicationType)()");
            List<MenuListVo> dataList = new List<MenuListVo>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                // 1. Getting information of Tabs associated to Roles based on APP_TYPE viz. Inspections & Orders
                String strSQL = SQL_GET_TABS_BY_ROLEID;
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, strSQL);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ROLE_ID", roleId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "APPLICATION_TYPE", applicationType);
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    dataList.Add(convertToMenuListVo(dr));
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dr != null) dr.Close(); if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdTabDaoSql().getMenuTabs(int roleId, String applicationType)()");
            return dataList;
        }

        /// <summary>
        /// The sql statement to get CdTab by FunctionId from CD_TAB table.
        /// </summary>
        private static string SQL_GET_CD_TAB_BY_FUNCTION_ID = $@"Select * from {SCHEMA_CD}.CD_TAB
            where FUNCTION_ID =@FUNCTION_ID";

        /// <summary>
        /// retrieves a specific CdTabDto record by FunctionId from CD_TAB table.
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public CdTabDto getCdTabDtoByFunctionID(int functionId)
        {
            // Returns the first row whose FUNCTION_ID equals functionId, or null if there is none.
            // There is no ORDER BY, so when several tabs share a function id, the database picks
            // which one is returned.
            logger.debug("Entering CdTabDaoSql.getCdTabDtoByFunctionID()");
            CdTabDto cdTabDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader datareader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_CD_TAB_BY_FUNCTION_ID);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "FUNCTION_ID", functionId);
                _daoImpl.AddRange(dbCmd, dbParams);

                datareader = dbCmd.ExecuteReader();

                if (datareader.Read())
                {
                    cdTabDto = rsToDto(datareader);
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (datareader != null) datareader.Close(); if (dbConn != null) dbConn.Close();
            }

            logger.debug("Exiting CdTabDaoSql.getCdTabDtoByFunctionID()");
            return cdTabDto;
        }

        /// <summary>
        /// search by not in tab ids
        /// </summary>
        /// <param name="tabIdStr"></param>
        /// <returns></returns>
        public List<MenuListVo> searchByNotInTabIds(String tabIdStr)
        {
            // Returns every tab whose id is not in the list, sorted the same way as
            // searchByTabIds. With blank input the list becomes "-1", so NOT IN (-1) returns every
            // tab whose id is not -1. The list contains only integers from toIdList, so no NULL
            // can enter it.
            logger.debug("Entering CdTabDaoSql().searchByNotInTabIds()");
            List<MenuListVo> dataList = new List<MenuListVo>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                if (StringUtil.isBlank(tabIdStr))
                {
                    tabIdStr = "-1";
                }
                tabIdStr = toIdList(tabIdStr);

                String strSQL = "Select * from " + SCHEMA_CD + ".CD_TAB WHERE TAB_ID NOT IN ( " + tabIdStr
                    + ")   ORDER BY APPLICATION_TYPE, TAB_LEVEL DESC, TAB_SEQ_NBR, TAB_PARENT ";

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, strSQL);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    dataList.Add(convertToMenuListVo(dr));
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dr != null) dr.Close(); if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdTabDaoSql().searchByNotInTabIds()");
            return dataList;
        }

        /// <summary>
        /// search available menus by search string
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="searchTabArray"></param>
        /// <returns></returns>
        public List<Tuple<CdTabDto, String, String, String>> searchAvailableMenusBySearchString(int roleId, string[] searchTabArray)
        {
            // Returns level-4 tabs linked to roleId whose description, or whose parent's
            // description, matches every search term. Each result is paired with the names of its
            // three ancestor tabs.
            logger.debug("Entering CdTabDaoSql().searchAvailableMenusBySearchString()");
            List<Tuple<CdTabDto, String, String, String>> dataList = new List<Tuple<CdTabDto, String, String, String>>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            // GET_MENU_LIST_AS_SEARCH_STRING joins the tab to MV_ROLE_TAB for @ROLE_ID, excludes
            // application type 'CVW' and keeps only TAB_LEVEL 4. It inner-joins the parent (TAB1),
            // the grandparent (TAB2) and the great-grandparent (TAB3), so a level-4 tab with any
            // ancestor row missing is dropped. TAB_LEVEL_1 holds the great-grandparent's name and
            // TAB_LEVEL_3 holds the parent's name.
            string strSQL = GET_MENU_LIST_AS_SEARCH_STRING;
            try
            {
                // n is the number of the next placeholder. It starts at 1 because slot 0 of the
                // array holds ROLE_ID, and after the loop n equals 1 + 2 × the number of terms,
                // which is exactly the total parameter count.
                int n = 1;
                // An empty array appends no clauses and leaves n at 1, so only the role id is
                // bound. A null array throws NullReferenceException at Length inside the try, and
                // the finally block then runs with all three objects still null.
                for (int i = 0; i < searchTabArray.Length; i++)
                {
                    // Each term appends one AND clause containing two placeholders, so every term
                    // must match, with OR applying only inside a single term. For example, for
                    // ["ab","cd"], n goes 1 → 3 → 5 and the placeholders are SEARCH_REQUEST1
                    // through SEARCH_REQUEST4.
                    strSQL = strSQL + " AND (UPPER(TAB.TAB_DESC) LIKE @SEARCH_REQUEST" + n++ +
                        " OR (TAB.TAB_PARENT IN (select TAB_ID FROM CD_TAB WHERE TAB_DESC LIKE @SEARCH_REQUEST" + n++ + ")))";
                }

                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, strSQL);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, n);
                int index = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ROLE_ID", roleId);
                // Integer division (i-1)/2 maps i = 1 and 2 to term 0 and i = 3 and 4 to term 1,
                // so both placeholders of a clause receive the same value; "ab" becomes "%AB%".
                // The value is upper-cased to compare against UPPER(TAB.TAB_DESC).
                for (int i = 1; i < n; i++)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SEARCH_REQUEST" + i, "%" + searchTabArray[(i - 1) / 2].ToUpper() + "%");
                }
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    // rsToDto reads the TAB.* columns, and the three aliased ancestor names are
                    // read by name from the same row.
                    dataList.Add(new Tuple<CdTabDto, string, string, string>(rsToDto(dr), _daoImpl.getStringValue(dr, "TAB_LEVEL_1"),
                        _daoImpl.getStringValue(dr, "TAB_LEVEL_2"), _daoImpl.getStringValue(dr, "TAB_LEVEL_3")));
                }
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); if (dr != null) dr.Close(); if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdTabDaoSql().searchAvailableMenusBySearchString()");
            return dataList;
        }

        /// <summary>
        /// The Sql statement to get the level 4 menu records of a role from CD_TAB table.
        /// </summary>
        private static readonly string GET_MENU_LIST_AS_SEARCH_STRING =
                    $@"SELECT TAB.*, TAB3.TAB_NAME AS TAB_LEVEL_1, TAB2.TAB_NAME AS TAB_LEVEL_2, TAB1.TAB_NAME AS TAB_LEVEL_3  FROM  {SCHEMA_CD}.CD_TAB TAB, {SCHEMA_CD}.MV_ROLE_TAB ROLETAB, {SCHEMA_CD}.CD_TAB TAB1,  {SCHEMA_CD}.CD_TAB TAB2, {SCHEMA_CD}.CD_TAB TAB3  
                                                                        WHERE TAB.TAB_ID = ROLETAB.TAB_ID 
                                                                        AND  ROLETAB.ROLE_ID = @ROLE_ID AND TAB.APPLICATION_TYPE != 'CVW' AND TAB.TAB_LEVEL = 4 AND TAB1.TAB_ID = TAB.TAB_PARENT AND TAB2.TAB_ID = TAB1.TAB_PARENT AND TAB3.TAB_ID = TAB2.TAB_PARENT ";

        /// <summary>
        /// gets dynamic permit menu list
        /// </summary>
        /// <param name="currentDate"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime currentDate, String role)
        {
            // Returns permit types that are valid on currentDate and tied to the given role,
            // producing one CdPermitTypesDto per row in the order the database returns them.
            logger.debug("Entering in CdTabDaoSql.getDynamicPermitMenuList()");

            List<CdPermitTypesDto> cdPermitTypesDtoList = new List<CdPermitTypesDto>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            Dictionary<String, Object> messageValues = new Dictionary<String, Object>();
            messageValues.Add("currentDate", currentDate);
            messageValues.Add("role", role);

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                // GET_DYNAMIC_MENU_LIST_FOR_PERMIT keeps, for each BASE_JUR and PERMIT_CD, the row
                // whose PERMIT_SEQ_NBR equals the highest sequence among rows with TRANS_STAT_IND
                // 'C'. It also requires PERMIT_STAT_IND 'A' and a CD_PERMIT_DEF row whose PROP_ID
                // is the user-role property constant and whose PROP_VAL equals @ROLE. The base
                // jurisdiction and the property id are written into the text once, when the static
                // field is initialized.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_DYNAMIC_MENU_LIST_FOR_PERMIT);

                int index = 0;
                // The two slots match the two placeholders in the text, @CURRENT_DATE and @ROLE,
                // which are filled in the order below.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                // The single CURRENT_DATE value is used for both date checks. Both bounds are
                // inclusive, and a NULL effective or expiry date leaves that side of the range
                // open.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CURRENT_DATE", currentDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ROLE", role);
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    // Each row is mapped by column name from PMT_TYPE.*, so any column renamed in
                    // CD_PERMIT_TYPE has to be renamed here as well.
                    CdPermitTypesDto cdPermitTypesDto = null;
                    if (dr != null)
                    {
                        cdPermitTypesDto = new CdPermitTypesDto();
                        cdPermitTypesDto.BaseJur = _daoImpl.getStringValue(dr, "BASE_JUR");
                        cdPermitTypesDto.PermitCd = _daoImpl.getStringValue(dr, "PERMIT_CD");
                        cdPermitTypesDto.PermitSeqNbr = _daoImpl.getIntValue(dr, "PERMIT_SEQ_NBR");
                        cdPermitTypesDto.PermitName = _daoImpl.getStringValue(dr, "PERMIT_NAME");
                        cdPermitTypesDto.PermitDesc = _daoImpl.getStringValue(dr, "PERMIT_DESC");
                        cdPermitTypesDto.PermitEffDt = _daoImpl.getDateTimeValue(dr, "PERMIT_EFF_DT");
                        cdPermitTypesDto.PermitExpDt = _daoImpl.getDateTimeValue(dr, "PERMIT_EXP_DT");
                        cdPermitTypesDto.PermitStatInd = _daoImpl.getStringValue(dr, "PERMIT_STAT_IND");
                        cdPermitTypesDto.SecondSeqNbr = _daoImpl.getIntValue(dr, "SECOND_SEQ_NBR");
                        cdPermitTypesDto.ThirdSeqNbr = _daoImpl.getIntValue(dr, "THIRD_SEQ_NBR");
                        cdPermitTypesDto.TransStatusInd = _daoImpl.getStringValue(dr, "TRANS_STAT_IND");
                        cdPermitTypesDto.PermitNameFr = _daoImpl.getStringValue(dr, "PERMIT_NAME_F");
                        cdPermitTypesDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                        cdPermitTypesDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                        cdPermitTypesDto.Office_id = _daoImpl.getStringValue(dr, "OFFICE_ID");
                    }
                    cdPermitTypesDtoList.Add(cdPermitTypesDto);
                }
            }
            finally
            {
                // This finally block closes the reader, disposes the command and closes the
                // connection.
                if (dr != null) dr.Close(); if (dbCmd != null) dbCmd.Dispose(); if (dbConn != null) dbConn.Close();
            }
            // The ending message is logged only when the query and the mapping finish without an
            // exception.
            logger.debug("Ending of CdTabDaoSql.getDynamicPermitMenuList()");
            return cdPermitTypesDtoList;
        }

        /// <summary>
        /// The sql statement to get dynamic menu list.
        /// </summary>
        private static readonly string GET_DYNAMIC_MENU_LIST_FOR_PERMIT = $@"SELECT PMT_TYPE.*
                                                                            FROM    {OOSCHEMA_CD}.CD_PERMIT_TYPE PMT_TYPE
                                                                            WHERE  PMT_TYPE.PERMIT_SEQ_NBR = (SELECT Max(PERMIT_SEQ_NBR)
                                                                                                              FROM    {OOSCHEMA_CD}.CD_PERMIT_TYPE
                                                                                                              WHERE  BASE_JUR = PMT_TYPE.BASE_JUR
                                                                                                                     AND PERMIT_CD = PMT_TYPE.PERMIT_CD
                                                                                                                     AND TRANS_STAT_IND = 'C')
                                                                                   AND PMT_TYPE.BASE_JUR = '{UtilSettings.BaseJuris}'
                                                                                   AND PMT_TYPE.PERMIT_STAT_IND = 'A'
                                                                                   AND PMT_TYPE.PERMIT_SEQ_NBR IN (SELECT PERMIT_SEQ_NBR
                                                                                                                  FROM   {OOSCHEMA_CD}.CD_PERMIT_DEF
                                                                                                                  WHERE  BASE_JUR = PMT_TYPE.BASE_JUR
                                                                                                                         AND PERMIT_CD = PMT_TYPE.PERMIT_CD
                                                                                                                         AND PROP_ID = '{(int)OOPermitDefPropsConstants.OPRMPRP_USER_ROLE}'
                                                                                                                         AND PROP_VAL = @ROLE)
                                                                                   AND (PMT_TYPE.PERMIT_EXP_DT IS NULL OR PMT_TYPE.PERMIT_EXP_DT >= @CURRENT_DATE )
                                                                                   AND (PMT_TYPE.PERMIT_EFF_DT IS NULL OR PMT_TYPE.PERMIT_EFF_DT<=@CURRENT_DATE)";
    }
}
