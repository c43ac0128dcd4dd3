/*
 * Looks up one CD_FUNCTION row by its exact FUNCTION_TXT and maps it to a CdFunctionDto, or
 * returns null when no row matches. getCdFunctionDto opens a connection, binds the single
 * parameter, reads at most one row and hands it to rsToDto. rsToDto copies each column by name.
 * Database errors are logged and rethrown wrapped in a plain Exception.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.Data.Common;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// DAO for TABLE = CD_FUNCTION
    /// </summary>
    public class CdFunctionDaoSql : BasicDaoSql, CdFunctionDao
    {
        private static AppLogger logger = new AppLogger(typeof(CdFunctionDaoSql));

        /// <summary>
        /// Constructor
        /// </summary>
        public CdFunctionDaoSql()
        {
        }

        /// <summary>
        /// Matches on FUNCTION_TXT by equality; Select * is used, so rsToDto has to find every
        /// column it reads by name in the result.
        /// </summary>
        private static string SQL_GET_FUNCTION_BY_NAME =
        @"Select * from dbo.CD_FUNCTION
            where FUNCTION_TXT = @FUNCTION_TXT";

        /// <summary>
        /// The method will retrieve the values in the table and return the CdFunctionDto object.
        /// </summary>
        /// 
        /// <param name="function">The data to search for.</param>
        /// 
        /// <returns>CdFunctionDto containing the retrieved values.</returns>
        /// 
        /// <exception cref="Exception">Any errors from database will throw Exception.</exception>
        /// 
        public CdFunctionDto getCdFunctionDto(String function)
        {
            logger.debug("Entering CdFunctionDaoSql().getCdFunctionDto()");

            // Stays null when the reader yields no row, so callers have to handle a null result
            // for an unknown function text.
            CdFunctionDto cdFunctionDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_GET_FUNCTION_BY_NAME);

                DbParameter[] parameters = CreateDBParameter(cmd, 1);

                var parameter_index = 0;
                PopulateDBParameter(parameters[parameter_index++], "FUNCTION_TXT", function);

                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();
                // Only the first row is read; if several rows share the same FUNCTION_TXT, the
                // rest are ignored.
                if (dr.Read())
                {
                    cdFunctionDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdFunctionDaoSql().getCdFunctionDto():" + e);
                // Only DbException is wrapped; the original is kept as the inner exception. Other
                // exception types pass through unchanged, and the finally block still runs.
                throw new Exception("Exception in CdFunctionDaoSql().getCdFunctionDto():" + e.Message, e);
            }
            finally
            {
                // Each resource is null-checked because a failure can happen before it was
                // created, for example when getDatabaseConnection throws.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdFunctionDaoSql().getCdFunctionDto()");

            return cdFunctionDto;
        }

        /// <summary>
        /// Returns null for a null reader; otherwise it reads eleven named columns from the current
        /// row into a new DTO.
        /// </summary>
        private CdFunctionDto rsToDto(DbDataReader dr)
        {
            CdFunctionDto dto = null;

            if (dr != null)
            {
                dto = new CdFunctionDto();

                dto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                dto.FeeRelatedInd = getStringValue(dr, "FEE_RELATED_IND");
                dto.FunctionDisabledF = getStringValue(dr, "FUNCTION_DISABLED_F");
                dto.FunctionId = getIntValue(dr, "FUNCTION_ID");
                dto.FunctionTxt = getStringValue(dr, "FUNCTION_TXT");
                dto.FunctionUrl = getStringValue(dr, "FUNCTION_URL");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.Target = getStringValue(dr, "TARGET");
                dto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
            }
            return dto;
        }
    }
}
