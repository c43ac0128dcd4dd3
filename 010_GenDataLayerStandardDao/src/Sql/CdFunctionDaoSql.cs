/*
 * Reads and writes rows of the CD_FUNCTION table, and checks whether a role may use a function by
 * joining that table with MV_ROLE_FUNCTION and MV_ROLE. Each public method follows the same path:
 * it gets a connection from the injected IDao, builds a command from one of the static SQL
 * strings, fills a parameter array sized to the placeholders, executes the command, and maps rows
 * to CdFunctionDto through rsToDto. Connections, commands and readers are released in finally
 * blocks. No method catches exceptions, so database errors reach the caller and the "Exiting"
 * debug line is logged only on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    public class CdFunctionDaoSql : BasicDao, CdFunctionDao
    {
        static private string SQL_INSERT_CD_FUNCTION = @"Insert into " + SCHEMA_CD + @".CD_FUNCTION
            (CREATE_TS,
             CREATE_USERID,
             FEE_RELATED_IND,
             FUNCTION_DISABLED_F,
             FUNCTION_ID,
             FUNCTION_TXT,
             FUNCTION_URL,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             TARGET,
             WORKSTATION_ID)
            values
            (@CREATE_TS,@CREATE_USERID,@FEE_RELATED_IND,@FUNCTION_DISABLED_F,@FUNCTION_ID,@FUNCTION_TXT,@FUNCTION_URL,@LAST_UPD_TS,@LAST_UPD_USERID,@TARGET,@WORKSTATION_ID)";

        /// <summary>
        /// Looks up rows by FUNCTION_ID; used by getCdFunctionDto(int).
        /// </summary>
        static private string SQL_GET_CD_FUNCTION = @"Select * from " + SCHEMA_CD + @".CD_FUNCTION
            where FUNCTION_ID =@FUNCTION_ID";

        /// <summary>
        /// Sets every column except CREATE_TS and CREATE_USERID, keyed by FUNCTION_ID, so the
        /// creation audit fields keep the values written at insert time.
        /// </summary>
        static private string SQL_UPDATE_CD_FUNCTION = @"Update " + SCHEMA_CD + @".CD_FUNCTION
            set FEE_RELATED_IND =@FEE_RELATED_IND,
                FUNCTION_DISABLED_F =@FUNCTION_DISABLED_F,
                FUNCTION_TXT =@FUNCTION_TXT,
                FUNCTION_URL =@FUNCTION_URL,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                TARGET =@TARGET,
                WORKSTATION_ID =@WORKSTATION_ID
            where FUNCTION_ID =@FUNCTION_ID
";
        /// <summary>
        /// An ungrouped MAX aggregate returns one row even for an empty table, and MAX_FUNCTION_ID
        /// is the alias that getMaxFunctionId reads by name.
        /// </summary>
        static private string SQL_GET_MAX_FUNCTION_ID = @"SELECT Max(FUNCTION_ID) AS MAX_FUNCTION_ID
                                                          FROM   " + SCHEMA_CD + @".CD_FUNCTION 
                                                          ";
        /// <summary>
        /// Removes the row or rows with the given FUNCTION_ID.
        /// </summary>
        static private string SQL_DELETE_CD_FUNCTION = @"DELETE FROM " + SCHEMA_CD + @".CD_FUNCTION
                                                         WHERE  FUNCTION_ID =@FUNCTION_ID 
                                                         ";

        /// <summary>
        /// The always-true 1=1 lets getCdFunctionDtoList append each optional filter as " AND ..."
        /// without tracking whether a WHERE clause has already been started.
        /// </summary>
        static private string SQL_GET_FUNCTION_LIST = @"Select * from " + SCHEMA_CD + @".CD_FUNCTION Where 1=1";

        /// <summary>
        /// Exact FUNCTION_TXT match; used by the string overload of getCdFunctionDto.
        /// </summary>
        static private string SQL_GET_FUNCTION_BY_NAME = @"Select * from " + SCHEMA_CD + @".CD_FUNCTION
            where FUNCTION_TXT =@FUNCTION_TXT";

        /// <summary>
        /// Joins functions to the role mapping on FUNCTION_ID. DISTINCT keeps a function from
        /// appearing twice when the mapping holds repeated rows for the same role and function.
        /// </summary>
        static private string SQL_ALLOWED_FUNCTIONS_FOR_ROLE =
                    @"SELECT DISTINCT A.* FROM " + SCHEMA_CD + @".CD_FUNCTION A, " + SCHEMA_CD + @".MV_ROLE_FUNCTION B "
                    + @"WHERE A.FUNCTION_ID = B.FUNCTION_ID AND ROLE_ID =@ROLE_ID ";

        /// <summary>
        /// Three-way join from role name through MV_ROLE and MV_ROLE_FUNCTION to CD_FUNCTION. A row
        /// comes back only when the named role is mapped to a function with this URL.
        /// </summary>
        static private string SQL_IS_ALLOWED_FUNCTION_URL =
            @"select F.FUNCTION_URL from " + SCHEMA_CD + @".CD_FUNCTION F, " + SCHEMA_CD + @".MV_ROLE_FUNCTION RF, " + SCHEMA_CD + @".MV_ROLE R
                WHERE R.ROLE_ID=RF.ROLE_ID
                AND RF.FUNCTION_ID=F.FUNCTION_ID
                AND R.ROLE_NAME=@ROLE_NAME
                AND F.FUNCTION_URL=@FUNCTION_URL";

        /// <summary>
        /// Stores the IDao that supplies connections, commands, parameters and typed column reads
        /// for every method, then sets the inherited _isInitialized flag.
        /// </summary>
        public CdFunctionDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdFunctionDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row from the DTO, writing its FunctionId exactly as given. A database error
        /// such as a key conflict propagates after the finally block has closed the connection.
        /// </summary>
        public void insertCdFunctionDto(CdFunctionDto cdFunctionDto)
        {
            logger.debug("Entering CdFunctionDaoSql.insertCdFunctionDto()");
            IDbConnection cn = null;
            IDbCommand cmd = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, SQL_INSERT_CD_FUNCTION);

                // The array is sized to exactly the eleven placeholders, and i advances once per
                // populate call. Adding a column means raising this count too; otherwise
                // dbParams[i++] runs past the end of the array.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 11);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "CREATE_TS", cdFunctionDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "CREATE_USERID", cdFunctionDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FEE_RELATED_IND", cdFunctionDto.FeeRelatedInd);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_DISABLED_F", cdFunctionDto.FunctionDisabledF);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_ID", cdFunctionDto.FunctionId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_TXT", cdFunctionDto.FunctionTxt);
                // FUNCTION_URL is filled through PopulateDBParameterNoCase instead of
                // PopulateIDbDataParameter, here and in updateCdFunctionDto. isAllowedFunctionUrl
                // uses the plain populate for the same column.
                _daoImpl.PopulateDBParameterNoCase(dbParams[i++], "FUNCTION_URL", cdFunctionDto.FunctionUrl);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_TS", cdFunctionDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_USERID", cdFunctionDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "TARGET", cdFunctionDto.Target);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "WORKSTATION_ID", cdFunctionDto.WorkstationId);

                // Parameters are attached only after all of them are filled, so nothing reaches
                // the database before ExecuteNonQuery.
                _daoImpl.AddRange(cmd, dbParams);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                // The command is disposed and the connection closed even when execution throws.
                // There is no catch, so the exception still reaches the caller and the exit log
                // below is skipped.
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql.insertCdFunctionDto()");
        }

        /// <summary>
        /// Returns the highest FUNCTION_ID, or 0 when the reader yields no row. How an empty
        /// table's NULL maximum is converted is left to getIntValue.
        /// </summary>
        public int getMaxFunctionId()
        {
            logger.debug("Entering CdFunctionDaoSql.getMaxFunctionId()");
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int maxFunctionId = 0;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, SQL_GET_MAX_FUNCTION_ID);
                rs = cmd.ExecuteReader();

                if (rs.Read())
                {
                    maxFunctionId = _daoImpl.getIntValue(rs, "MAX_FUNCTION_ID");
                }
            }
            finally
            {
                // The command is disposed first, then the reader is closed, and the connection is
                // closed last; the other reading methods use the same order.
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql.getMaxFunctionId()");
            return maxFunctionId;
        }

        /// <summary>
        /// Returns the row whose FUNCTION_ID matches, or null when none does. Only the first row
        /// read is mapped.
        /// </summary>
        public CdFunctionDto getCdFunctionDto(int functionId)
        {
            logger.debug("Entering CdFunctionDaoSql.getCdFunctionDto()");
            CdFunctionDto cdFunctionDto = null;
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, SQL_GET_CD_FUNCTION);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_ID", functionId);
                _daoImpl.AddRange(cmd, dbParams);

                rs = cmd.ExecuteReader();

                // A single Read, so any further matching rows are ignored.
                if (rs.Read())
                {
                    cdFunctionDto = rsToDto(rs);
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql.getCdFunctionDto()");
            return cdFunctionDto;
        }

        /// <summary>
        /// Rewrites the row matched by the DTO's FunctionId. A FunctionId with no row updates
        /// nothing and raises no error, because the affected-row count from ExecuteNonQuery is
        /// discarded.
        /// </summary>
        public void updateCdFunctionDto(CdFunctionDto cdFunctionDto)
        {
            logger.debug("Entering CdFunctionDaoSql.updateCdFunctionDto()");
            IDbConnection cn = null;
            IDbCommand cmd = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, SQL_UPDATE_CD_FUNCTION);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 11);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "CREATE_TS", cdFunctionDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "CREATE_USERID", cdFunctionDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FEE_RELATED_IND", cdFunctionDto.FeeRelatedInd);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_DISABLED_F", cdFunctionDto.FunctionDisabledF);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_TXT", cdFunctionDto.FunctionTxt);
                _daoImpl.PopulateDBParameterNoCase(dbParams[i++], "FUNCTION_URL", cdFunctionDto.FunctionUrl);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_TS", cdFunctionDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "LAST_UPD_USERID", cdFunctionDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "TARGET", cdFunctionDto.Target);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "WORKSTATION_ID", cdFunctionDto.WorkstationId);
                // FUNCTION_ID is used only in the WHERE clause, so it selects the row to change
                // and is never itself changed.
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_ID", cdFunctionDto.FunctionId);

                _daoImpl.AddRange(cmd, dbParams);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql.updateCdFunctionDto()");
        }

        /// <summary>
        /// Deleting an id that has no row is silent, because the affected-row count is not checked.
        /// </summary>
        public void deleteCdFunctionDto(int functionId)
        {
            logger.debug("Entering CdFunctionDaoSql.deleteCdFunctionDto()");
            IDbConnection cn = null;
            IDbCommand cmd = null;
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, SQL_DELETE_CD_FUNCTION);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_ID", functionId);

                _daoImpl.AddRange(cmd, dbParams);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql.deleteCdFunctionDto()");
        }

        /// <summary>
        /// Maps the reader's current row, so callers must already have had Read() return true.
        /// Returns null only for a null reader. Columns are read by name, so the column order of
        /// SELECT * does not matter, and typing and null handling are left to the _daoImpl
        /// get*Value helpers.
        /// </summary>
        private CdFunctionDto rsToDto(IDataReader dr)
        {
            CdFunctionDto cdFunctionDto = null;
            if (dr != null)
            {
                cdFunctionDto = new CdFunctionDto();
                cdFunctionDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                cdFunctionDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                cdFunctionDto.FeeRelatedInd = _daoImpl.getStringValue(dr, "FEE_RELATED_IND");
                cdFunctionDto.FunctionDisabledF = _daoImpl.getStringValue(dr, "FUNCTION_DISABLED_F");
                cdFunctionDto.FunctionId = _daoImpl.getIntValue(dr, "FUNCTION_ID");
                cdFunctionDto.FunctionTxt = _daoImpl.getStringValue(dr, "FUNCTION_TXT");
                cdFunctionDto.FunctionUrl = _daoImpl.getStringValue(dr, "FUNCTION_URL");
                cdFunctionDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                cdFunctionDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                cdFunctionDto.Target = _daoImpl.getStringValue(dr, "TARGET");
                cdFunctionDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return cdFunctionDto;
        }

        /// <summary>
        /// Both filters are optional: a blank argument, as judged by StringUtil.isNotBlank, drops
        /// that filter, and two blanks return every row in the table.
        /// </summary>
        public List<CdFunctionDto> getCdFunctionDtoList(string functionName, string feeRelated)
        {
            logger.debug("Entering CdFunctionDaoSql().getCdFunctionDtoList()");
            List<CdFunctionDto> cdFunctionDtoList = new List<CdFunctionDto>();
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                // parmCount counts the appended filters so the parameter array matches the
                // placeholders. Example: functionName "Search" with feeRelated blank gives SQL
                // ending "Where 1=1 AND FUNCTION_TXT=@FUNCTION_TXT" and a parmCount of 1.
                int parmCount = 0; //parameter count for showing search criteria
                string searchSql = SQL_GET_FUNCTION_LIST;

                if (StringUtil.isNotBlank(functionName))
                {
                    searchSql += " AND FUNCTION_TXT=@FUNCTION_TXT";
                    parmCount++;
                }

                if (StringUtil.isNotBlank(feeRelated))
                {
                    searchSql += " AND FEE_RELATED_IND=@FEE_RELATED_IND";
                    parmCount++;
                }

                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, searchSql);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, parmCount);
                int i = 0;
                // These are the same tests as above, in the same order, so each filled parameter
                // lines up with the placeholder appended earlier. Changing one block means
                // changing its twin.
                if (StringUtil.isNotBlank(functionName))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_TXT", functionName);
                }
                if (StringUtil.isNotBlank(feeRelated))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FEE_RELATED_IND", feeRelated);
                }
                _daoImpl.AddRange(cmd, dbParams);
                rs = cmd.ExecuteReader();

                // Each matching row becomes one DTO. When no rows match, the method returns an
                // empty list, not null.
                while (rs.Read())
                {
                    cdFunctionDtoList.Add(rsToDto(rs));
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql().getCdFunctionDtoList()");
            return cdFunctionDtoList;
        }

        /// <summary>
        /// Overload chosen for a string argument. It looks up by exact FUNCTION_TXT instead of by
        /// id, returns null when no row matches, and returns only the first of several matches.
        /// </summary>
        public CdFunctionDto getCdFunctionDto(String function)
        {
            logger.debug("Entering CdFunctionDaoSql().getCdFunctionDto()");
            CdFunctionDto cdFunctionDto = null;
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                string searchSql = SQL_GET_FUNCTION_BY_NAME;

                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, searchSql);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_TXT", function);
                _daoImpl.AddRange(cmd, dbParams);
                rs = cmd.ExecuteReader();

                if (rs.Read())
                {
                    cdFunctionDto = rsToDto(rs);
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql().getCdFunctionDto()");
            return cdFunctionDto;

        }

        /// <summary>
        /// Returns the functions mapped to roleId through MV_ROLE_FUNCTION, one DTO per distinct
        /// row. An unmapped or unknown role gives an empty list.
        /// </summary>
        public List<CdFunctionDto> getAllowedFunctionsForRole(int roleId)
        {
            logger.debug("Entering CdFunctionDaoSql().getAllowedFunctionsForRole()");
            List<CdFunctionDto> cdFunctionDtoList = new List<CdFunctionDto>();

            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, SQL_ALLOWED_FUNCTIONS_FOR_ROLE);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ROLE_ID", roleId);
                _daoImpl.AddRange(cmd, dbParams);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    cdFunctionDtoList.Add(rsToDto(dr));
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql().getAllowedFunctionsForRole()");
            return cdFunctionDtoList;
        }


        /// <summary>
        /// Returns true when at least one row links the role name to the URL. The selected column
        /// is never read; only whether Read() succeeds matters.
        /// </summary>
        public bool isAllowedFunctionUrl(String roleName, String functionUrl)
        {
            logger.debug("Entering CdFunctionDaoSql().isAllowedFunctionUrl()");

            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            bool isAllowed = false;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, SQL_IS_ALLOWED_FUNCTION_URL);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "ROLE_NAME", roleName);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "FUNCTION_URL", functionUrl);
                _daoImpl.AddRange(cmd, dbParams);
                rs = cmd.ExecuteReader();

                // Finding one row is enough, so the reader is not advanced further.
                if (rs.Read())
                {
                    isAllowed = true;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql().isAllowedFunctionUrl()");
            return isAllowed;
        }
    } // end class
}
