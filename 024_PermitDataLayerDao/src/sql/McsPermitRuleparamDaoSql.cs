/*
 * Reads and writes rows of coo.MCS_PERMIT_RULEPARAM through parameterized SQL built on the
 * BasicDaoSql helpers, and maps each result row to a McsPermitRuleparamDto via rsToDto. Every
 * method follows the same path: open a connection, build a command from one of the static SQL
 * strings (some extended at run time), fill a parameter array by running index, execute, and then
 * dispose the command and close the connection in a finally block. The single-row insert, get,
 * update and delete methods are keyed on PARAM_ID. The list queries select by permit code and
 * sequence, by screen or user control through a left join to coo.MCS_PERMIT_SPL_FIELD, by the
 * latest sequence per PARAM_ID, or by a set of parameter names. getPermitRuldparamIdSequence calls
 * a stored procedure to obtain a PARAM_ID value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// McsPermitRuleparamDaoSql implements sql resources specific to MCS_PERMIT_RULEPARAM.
    /// </summary>
    public class McsPermitRuleparamDaoSql : BasicDaoSql, McsPermitRuleparamDao
    {

        // set logger
        /// <summary>
        /// Logger for McsPermitRuleparamDaoSql
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitRuleparamDaoSql));

        /// <summary>
        /// SQL Insert statement for MCS_PERMIT_RULEPARAM
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_RULEPARAM =
            "Insert into coo.MCS_PERMIT_RULEPARAM (" +
            "DATA_TYPE," +
            "LAST_UPD_TS," +
            "LAST_UPD_USERID," +
            "PARAM_CATEGORY," +
            "PARAM_DESC," +
            "PARAM_ID," +
            "PARAM_NAME," +
            "PARAM_TYPE," +
            "PERMIT_CD," +
            "PERMIT_SEQ_NBR,"+
            "STATUS,OFFICE_ID" +
            ") values (" +
            "@DATA_TYPE," +
            "@LAST_UPD_TS," +
            "@LAST_UPD_USERID," +
            "@PARAM_CATEGORY," +
            "@PARAM_DESC," +
            "@PARAM_ID," +
            "@PARAM_NAME," +
            "@PARAM_TYPE," +
            "@PERMIT_CD," +
            "@PERMIT_SEQ_NBR," +
            "@STATUS,@OFFICE_ID" +
            ")";

        /// <summary>
        /// SQL Select statement for MCS_PERMIT_RULEPARAM
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_RULEPARAM =
            "Select * from coo.MCS_PERMIT_RULEPARAM " +
            "where PARAM_ID = @PARAM_ID";

        /// <summary>
        /// SQL Update statement for MCS_PERMIT_RULEPARAM
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_RULEPARAM =
            "Update coo.MCS_PERMIT_RULEPARAM " +
            "set DATA_TYPE = @DATA_TYPE," +
            "LAST_UPD_TS = @LAST_UPD_TS," +
            "LAST_UPD_USERID = @LAST_UPD_USERID," +
            "PARAM_CATEGORY = @PARAM_CATEGORY," +
            "PARAM_DESC = @PARAM_DESC," +
            "PARAM_NAME = @PARAM_NAME," +
            "PARAM_TYPE = @PARAM_TYPE," +
            "PERMIT_CD = @PERMIT_CD," +
            "PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR," +
            "STATUS = @STATUS,OFFICE_ID=@OFFICE_ID" +
            " where PARAM_ID = @PARAM_ID" +
            "";

        /// <summary>
        /// SQL Delete statement for MCS_PERMIT_RULEPARAM
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_RULEPARAM =
            "Delete from coo.MCS_PERMIT_RULEPARAM " +
            "where PARAM_ID = @PARAM_ID";

        /// <summary>
        /// Stored procedure that gives the next PARAM_ID
        /// </summary>
        private static string PERMIT_RULEPARAM_ID_SEQUENCE = "coo.PERMIT_RULEPARAM_ID_SEQUENCE";

        /// <summary>
        /// Base query for GetPermitRuleparamsByRules, which appends a WHERE clause to it; the alias
        /// pr is required because the appended correlated subquery refers to pr.PARAM_ID.
        /// </summary>
        private const string SQL_PERMIT_RULEPARAM =
               "Select * from coo.MCS_PERMIT_RULEPARAM as pr";

        /// <summary>
        /// AND binds tighter than OR, so this returns the rows for the given code and sequence,
        /// plus the rows for the same code at sequence 1 whose PARAM_TYPE is '1'. For example, code
        /// X and sequence 3 gives every X/3 row and the X/1 type '1' rows. When the sequence is 1,
        /// the second branch adds no new rows.
        /// </summary>
        private const string SQL_PERMIT_RULEPARAM_BY_PERMIT = "Select * from coo.MCS_PERMIT_RULEPARAM " +
                                        "WHERE PERMIT_CD =@PERMIT_CD AND PERMIT_SEQ_NBR =@PERMIT_SEQ_NBR " +
                                        "or(PERMIT_CD =@PERMIT_CD AND PERMIT_SEQ_NBR =1 and PARAM_TYPE='1')";

        /// <summary>
        /// The first branch keeps the sequence 1, type '1' rows with no condition on the joined
        /// table. The second branch needs b.FIELD_STAT_IND to equal the status, so a row at the
        /// requested sequence with no matching special-field row (all b columns null) is dropped.
        /// Because the join is on code, sequence and PARAM_NAME = FIELD_NAME, several matching
        /// field rows give several copies of the same a row.
        /// </summary>
        private const string SQL_PERMIT_RULEPARAM_BY_PERMIT_WITH_STATUS = @"SELECT a.*
FROM   coo.MCS_PERMIT_RULEPARAM a
       left JOIN coo.MCS_PERMIT_SPL_FIELD b
               ON a.PERMIT_CD = b.PERMIT_CD
                  AND a.PERMIT_SEQ_NBR = b.PERMIT_SEQ_NBR
                  AND a.PARAM_NAME = b.FIELD_NAME
WHERE ( a.PERMIT_CD = @PERMIT_CD
             AND a.PERMIT_SEQ_NBR = 1
             AND a.PARAM_TYPE = '1' ) OR 
      (a.PERMIT_CD = @PERMIT_CD
       AND a.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR
       AND b.FIELD_STAT_IND = @FIELD_STAT_IND)";

        /// <summary>
        /// The second branch's parenthesis is left open on purpose. The GetPermitRuleparamByScreen
        /// overloads append their extra AND filters and then a closing " )", so those filters
        /// narrow only the requested-sequence branch and never the sequence 1, type '1' branch.
        /// Using this string unchanged would give unbalanced SQL.
        /// </summary>
        private const string SQL_PERMIT_RULEPARAM_BY_SCREEN = @"SELECT a.*
FROM   coo.MCS_PERMIT_RULEPARAM a
       left JOIN coo.MCS_PERMIT_SPL_FIELD b
               ON a.PERMIT_CD = b.PERMIT_CD
                  AND a.PERMIT_SEQ_NBR = b.PERMIT_SEQ_NBR
                  AND a.PARAM_NAME = b.FIELD_NAME
WHERE ( a.PERMIT_CD = @PERMIT_CD
             AND a.PERMIT_SEQ_NBR = 1
             AND a.PARAM_TYPE = '1' ) OR 
      (a.PERMIT_CD = @PERMIT_CD
       AND a.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /// <summary>
        /// GetMissingRuleParamsByNewPermit appends a PARAM_NAME IN list to this query; the sequence
        /// is bound under the name PERMIT_OLD_SEQ_NBR, not PERMIT_SEQ_NBR.
        /// </summary>
        private const string SQL_PERMIT_RULEPARAM_MISSING = @"select * from coo.MCS_PERMIT_RULEPARAM a
                                                            where a.PERMIT_CD=@PERMIT_CD and a.PERMIT_SEQ_NBR=@PERMIT_OLD_SEQ_NBR";

        /// <summary>
        /// A data access method to insert data into MCS_PERMIT_RULEPARAM
        /// </summary>
        /// <param name="mcsPermitRuleparamDto">The Dto object which contains the data to be inserted into MCS_PERMIT_RULEPARAM</param>
        public void insertMcsPermitRuleparamDto(McsPermitRuleparamDto mcsPermitRuleparamDto)
        {

            // Inserts one row from the dto. PARAM_ID is not generated here and is taken as given
            // from mcsPermitRuleparamDto.ParamId. Only DbException is caught and wrapped, so any
            // other failure (for example a null dto) propagates unchanged.
            logger.debug("Entering McsPermitRuleparamDaoSql.insertMcsPermitRuleparamDto()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbParameter[] dbParameters;


            // Each resource is assigned inside the try, so the null checks in finally also cover a
            // failure that happens before the command or connection exists.
            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                dbCommand = this.CreateDBCommand(dbConnection, SQL_INSERT_MCS_PERMIT_RULEPARAM);

                // create database command parameters
                dbParameters = this.CreateDBParameter(dbCommand, 12);

                // The array holds exactly 12 slots, one for each placeholder in
                // SQL_INSERT_MCS_PERMIT_RULEPARAM. Adding a column means raising that count and
                // adding a Populate call, otherwise the index runs past the array.
                int parameterIndex = 0;

                // populate database command parameters

                this.PopulateDBParameter(dbParameters[parameterIndex++], "DATA_TYPE", mcsPermitRuleparamDto.DataType);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "LAST_UPD_TS", mcsPermitRuleparamDto.LastUpdTs);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "LAST_UPD_USERID", mcsPermitRuleparamDto.LastUpdUserid);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PARAM_CATEGORY", mcsPermitRuleparamDto.ParamCategory);
                // PARAM_DESC, PARAM_NAME and PARAM_TYPE go through PopulateDBParameterNoCase,
                // while the other columns use PopulateDBParameter. Keep the same split in
                // updateMcsPermitRuleparamDto so both statements store these values the same way.
                this.PopulateDBParameterNoCase(dbParameters[parameterIndex++], "PARAM_DESC", mcsPermitRuleparamDto.ParamDesc);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PARAM_ID", mcsPermitRuleparamDto.ParamId);
                this.PopulateDBParameterNoCase(dbParameters[parameterIndex++], "PARAM_NAME", mcsPermitRuleparamDto.ParamName);
                this.PopulateDBParameterNoCase(dbParameters[parameterIndex++], "PARAM_TYPE", mcsPermitRuleparamDto.ParamType);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_CD", mcsPermitRuleparamDto.PermitCd);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_SEQ_NBR", mcsPermitRuleparamDto.PermitSeqNbr);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "STATUS", mcsPermitRuleparamDto.Status);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "OFFICE_ID", mcsPermitRuleparamDto.OfficeId);


                // The parameters are attached only after all of them are filled, so the command
                // never runs with a partly bound set.
                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbCommand.ExecuteNonQuery();

                logger.debug("Exiting McsPermitRuleparamDaoSql.insertMcsPermitRuleparamDto()");

            }
            catch (DbException e)
            {
                // The log line includes the dto's data from StringUtil.InvokeMethods. The new
                // Exception keeps the DbException as InnerException, so callers can still reach
                // the provider error.
                logger.fatal("Exception in McsPermitRuleparamDaoSql.insertMcsPermitRuleparamDto()" +
                                  "-Data[" + StringUtil.InvokeMethods(mcsPermitRuleparamDto) +
                                  "]:" + e.Message);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".insertMcsPermitRuleparamDto():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                // The connection is closed in finally so it is released whether the insert
                // succeeds or throws.
                if (dbConnection != null)
                    dbConnection.Close();

            }
        }

        /// <summary>
        /// A data access method to get data from MCS_PERMIT_RULEPARAM
        /// </summary>
        /// <param name="paramId">The field which is used to retrieve data from</param>
        /// <returns>The Dto object which contains data from the select operation in MCS_PERMIT_RULEPARAM</returns>
        public McsPermitRuleparamDto getMcsPermitRuleparamDto(int paramId)
        {

            // Looks up a row by PARAM_ID and returns null when no row matches. The dictionary is
            // used only to put the key into the failure log.
            logger.debug("Entering McsPermitRuleparamDaoSql.getMcsPermitRuleparamDto()");

            // declare a Dictionary to hold parameters passed in   
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("paramId", paramId);
            McsPermitRuleparamDto mcsPermitRuleparamDto = null;
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            DbParameter[] dbParameters;


            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                dbCommand = this.CreateDBCommand(dbConnection, SQL_GET_MCS_PERMIT_RULEPARAM);
                // One parameter for the single @PARAM_ID placeholder.
                dbParameters = this.CreateDBParameter(dbCommand, 1);

                int parameterIndex = 0;
                // populate database command parameters
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PARAM_ID", paramId);

                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbDataReader = dbCommand.ExecuteReader();

                // Only the first row is read. If more than one row shares the PARAM_ID, the others
                // are ignored.
                if (dbDataReader.Read())
                {
                    mcsPermitRuleparamDto = rsToDto(dbDataReader);
                }


                logger.debug("Exiting McsPermitRuleparamDaoSql.getMcsPermitRuleparamDto()");
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitRuleparamDaoSql.getMcsPermitRuleparamDto()" +
                                  "-Data[" + StringUtil.GiveStringOfParas(parameters) +
                                  "]:" + e.Message);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".getMcsPermitRuleparamDto():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                if (dbDataReader != null)
                    dbDataReader.Close();

                if (dbConnection != null)
                    dbConnection.Close();

            }
            // Returns null both when the reader has no row and when rsToDto gets no reader; a
            // thrown DbException never reaches this line.
            return mcsPermitRuleparamDto;
        }

        /// <summary>
        /// A data access method to update data in MCS_PERMIT_RULEPARAM
        /// </summary>
        /// <param name="mcsPermitRuleparamDto">The Dto object which contains the data to be inserted into MCS_PERMIT_RULEPARAM</param>
        public void updateMcsPermitRuleparamDto(McsPermitRuleparamDto mcsPermitRuleparamDto)
        {

            // Overwrites every column except PARAM_ID for the rows whose PARAM_ID matches the dto.
            // The affected-row count from ExecuteNonQuery is discarded, so updating a missing key
            // completes with no change and no error.
            logger.debug("Entering McsPermitRuleparamDaoSql.updateMcsPermitRuleparamDto()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbParameter[] dbParameters;


            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                dbCommand = this.CreateDBCommand(dbConnection, SQL_UPDATE_MCS_PERMIT_RULEPARAM);

                // create database command parameters
                dbParameters = this.CreateDBParameter(dbCommand, 12);

                // As with the insert, the 12 slots match the 12 named placeholders: 11 in the SET
                // list and PARAM_ID in the WHERE clause. Each parameter is bound by name, so the
                // order here differs from the order in the SQL text.
                int parameterIndex = 0;

                // populate database command parameters

                this.PopulateDBParameter(dbParameters[parameterIndex++], "DATA_TYPE", mcsPermitRuleparamDto.DataType);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "LAST_UPD_TS", mcsPermitRuleparamDto.LastUpdTs);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "LAST_UPD_USERID", mcsPermitRuleparamDto.LastUpdUserid);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PARAM_CATEGORY", mcsPermitRuleparamDto.ParamCategory);
                this.PopulateDBParameterNoCase(dbParameters[parameterIndex++], "PARAM_DESC", mcsPermitRuleparamDto.ParamDesc);
                this.PopulateDBParameterNoCase(dbParameters[parameterIndex++], "PARAM_NAME", mcsPermitRuleparamDto.ParamName);
                this.PopulateDBParameterNoCase(dbParameters[parameterIndex++], "PARAM_TYPE", mcsPermitRuleparamDto.ParamType);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_CD", mcsPermitRuleparamDto.PermitCd);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_SEQ_NBR", mcsPermitRuleparamDto.PermitSeqNbr);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "STATUS", mcsPermitRuleparamDto.Status);
                // PARAM_ID is bound only for the WHERE clause, because the SET list does not
                // include it and the key is never changed here.
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PARAM_ID", mcsPermitRuleparamDto.ParamId);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "OFFICE_ID", mcsPermitRuleparamDto.OfficeId);

                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbCommand.ExecuteNonQuery();

                logger.debug("Exiting McsPermitRuleparamDaoSql.updateMcsPermitRuleparamDto()");

            }
            catch (DbException e)
            {
                // The update's failure log records the full dto, the same way as the insert.
                logger.fatal("Exception in McsPermitRuleparamDaoSql.updateMcsPermitRuleparamDto()" +
                                  "-Data[" + StringUtil.InvokeMethods(mcsPermitRuleparamDto) +
                                  "]:" + e.Message);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".updateMcsPermitRuleparamDto():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                if (dbConnection != null)
                    dbConnection.Close();

            }
        }

        /// <summary>
        /// A data access method to delete from MCS_PERMIT_RULEPARAM
        /// </summary>
        /// <param name="paramId">The field which is used to retrieve data from</param>
        public void deleteMcsPermitRuleparamDto(int paramId)
        {

            // Deletes every row whose PARAM_ID matches. A key with no rows completes silently,
            // because the affected-row count is not checked.
            logger.debug("Entering McsPermitRuleparamDaoSql.deleteMcsPermitRuleparamDto()");

            // declare a Dictionary to hold parameters passed in   
            Dictionary<string, Object> parameters = new Dictionary<string, Object>();
            parameters.Add("paramId", paramId);
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbParameter[] dbParameters;


            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                dbCommand = this.CreateDBCommand(dbConnection, SQL_DELETE_MCS_PERMIT_RULEPARAM);
                // One parameter for the single @PARAM_ID placeholder in
                // SQL_DELETE_MCS_PERMIT_RULEPARAM.
                dbParameters = this.CreateDBParameter(dbCommand, 1);

                int parameterIndex = 0;
                // populate database command parameters
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PARAM_ID", paramId);

                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbCommand.ExecuteNonQuery();

                // Only DbException is wrapped here, and the key is logged from the parameters
                // dictionary.
                logger.debug("Exiting McsPermitRuleparamDaoSql.deleteMcsPermitRuleparamDto()");
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitRuleparamDaoSql.deleteMcsPermitRuleparamDto()" +
                                  "-Data[" + StringUtil.GiveStringOfParas(parameters) +
                                  "]:" + e.Message);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".deleteMcsPermitRuleparamDto():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                if (dbConnection != null)
                    dbConnection.Close();

            }
        }

        /// <summary>
        /// A method to create Dto from DbDataReader
        /// </summary>
        /// <param name="dr">The DbDataReader object from which to populate Dto</param>
        /// <returns>McsPermitRuleparamDto object with values from DbDataReader</returns>
        private McsPermitRuleparamDto rsToDto(DbDataReader dr)
        {
            // Builds a dto from the reader's current row, so the caller must already have called
            // Read and got true. Columns are read by name, so both Select * and a.* results map
            // the same way. A null reader gives null rather than an empty dto.
            McsPermitRuleparamDto mcsPermitRuleparamDto = null;

            if (dr != null)
            {
                mcsPermitRuleparamDto = new McsPermitRuleparamDto();
                mcsPermitRuleparamDto.DataType = this.getStringValue(dr, "DATA_TYPE");
                mcsPermitRuleparamDto.LastUpdTs = this.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitRuleparamDto.LastUpdUserid = this.getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitRuleparamDto.ParamCategory = this.getStringValue(dr, "PARAM_CATEGORY");
                mcsPermitRuleparamDto.ParamDesc = this.getStringValue(dr, "PARAM_DESC");
                // PARAM_ID and PERMIT_SEQ_NBR are read as integers; all other columns except
                // LAST_UPD_TS are read as strings.
                mcsPermitRuleparamDto.ParamId = this.getIntValue(dr, "PARAM_ID");
                mcsPermitRuleparamDto.ParamName = this.getStringValue(dr, "PARAM_NAME");
                mcsPermitRuleparamDto.ParamType = this.getStringValue(dr, "PARAM_TYPE");
                mcsPermitRuleparamDto.PermitCd = this.getStringValue(dr, "PERMIT_CD");
                mcsPermitRuleparamDto.PermitSeqNbr = this.getIntValue(dr, "PERMIT_SEQ_NBR");
                mcsPermitRuleparamDto.Status = this.getStringValue(dr, "STATUS");
                mcsPermitRuleparamDto.OfficeId = this.getStringValue(dr, "OFFICE_ID");
            }
            return mcsPermitRuleparamDto;
        }
        /// <summary>
        /// Overrided function to get permitruleparambasedonruleparamids
        /// </summary>
        public List<McsPermitRuleparamDto> GetPermitRuleparamsByRules(List<McsPermitRuleDto> permitRuleDtos)
        {
            // For each distinct non-zero ParamId in the rules, returns the rule-parameter rows at
            // the highest PERMIT_SEQ_NBR recorded for that PARAM_ID. If every ParamId is 0, or the
            // list is empty, it returns an empty list without opening a connection. A null list
            // makes Any throw, and that error is wrapped by the catch below.
            logger.debug("Entering McsPermitRuleparamDaoSql.GetPermitRuleparamsByRule()");
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtos = new List<McsPermitRuleparamDto>();

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            try
            {

                // Zero is treated as "no parameter". The check also prevents building an empty IN
                // () list.
                if (permitRuleDtos.Any(a => a.ParamId != 0))
                {
                    // A correlated subquery against the pr alias keeps only the rows whose
                    // sequence equals the maximum for their PARAM_ID. Ties at that maximum all
                    // come back.
                    string sql = " and  PERMIT_SEQ_NBR =(select MAX(PERMIT_SEQ_NBR) from coo.MCS_PERMIT_RULEPARAM where PARAM_ID=pr.PARAM_ID)";
                    var ids = new StringBuilder();
                    ids.Append(" WHERE PARAM_ID IN ( ");
                    // The ids are ints, so only their numeric text is put into the SQL. Distinct
                    // removes repeats: ParamIds 5, 0, 3, 5 become 5, 3.
                    var response = permitRuleDtos
                    .Where(a => a.ParamId != 0)
                    .Select(a => a.ParamId).Distinct().ToList();
                    // Every id except the last gets a trailing comma. Continuing the example, the
                    // clause becomes " WHERE PARAM_ID IN ( 5,3)", and then the max-sequence filter
                    // is appended.
                    for (int i = 0; i < response.Count; i++)
                    {
                        if (i == response.Count - 1)
                        {
                            ids.Append(response[i].ToString() + string.Empty);
                        }
                        else
                        {
                            ids.Append(response[i].ToString() + ',');
                        }
                    }
                    ids.Append(")");


                    // open database connection
                    dbConnection = this.getDatabaseConnection();

                    // create database command
                    dbCommand = this.CreateDBCommand(dbConnection, SQL_PERMIT_RULEPARAM + ids.ToString() + sql);

                    // execute database command
                    dbDataReader = dbCommand.ExecuteReader();

                    // One dto is added for each returned row; no de-duplication is done beyond the
                    // Distinct on the ids.
                    while (dbDataReader.Read())
                    {
                        mcsPermitRuleparamDtos.Add(rsToDto(dbDataReader));
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the single-row methods, this catch wraps any Exception, including errors
                // raised while the SQL is built.
                logger.fatal("Exception in McsPermitRuleparamDaoSql.GetPermitRuleparamsByRule():" + e);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".GetPermitRuleparamsByRule():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                // The reader opened inside the if block is closed here together with the command
                // and the connection.
                if (dbDataReader != null)
                    dbDataReader.Close();

                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Exiting McsPermitRuleparamDaoSql.GetPermitRuleparamsByRule()");
            return mcsPermitRuleparamDtos;
        }

        /// <summary>
        /// Overrided function to get permitruleparam based on permitcode and 
        /// permit sequence
        /// </summary>
        public List<McsPermitRuleparamDto> GetPermitRuleparamBypermit
            (string permitcode, int permitsequence)
        {
            // Runs SQL_PERMIT_RULEPARAM_BY_PERMIT, so the result mixes the requested code/sequence
            // rows with that code's sequence 1 rows of PARAM_TYPE '1'.
            logger.debug("Entering McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtos = new List<McsPermitRuleparamDto>();

            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                dbCommand = this.CreateDBCommand(dbConnection, SQL_PERMIT_RULEPARAM_BY_PERMIT);
                // The query uses @PERMIT_CD twice, but named parameters mean one binding serves
                // both uses, so two slots are enough.
                DbParameter[] dbParameters = this.CreateDBParameter(dbCommand, 2);

                int parameterIndex = 0;

                // populate database command parameters
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_CD", permitcode);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_SEQ_NBR", permitsequence);

                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbDataReader = dbCommand.ExecuteReader();

                // Rows are returned in whatever order the database produces, because the query has
                // no ORDER BY.
                while (dbDataReader.Read())
                {
                    mcsPermitRuleparamDtos.Add(rsToDto(dbDataReader));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit():" + e);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".GetPermitRuleparamBypermit():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                // The connection is closed in finally so it is released whether the query succeeds
                // or throws.
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Exiting McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit()");
            return mcsPermitRuleparamDtos;

        }
        /// <summary>
        /// Overrided function to get permitruleparam based on permitcode and 
        /// permit sequence
        /// </summary>
        public List<McsPermitRuleparamDto> GetPermitRuleparamBypermit
            (string permitcode, int permitsequence,string Status)
        {
            // Same as the two-argument overload, except the requested-sequence rows must also have
            // a matching special-field row whose FIELD_STAT_IND equals Status. The sequence 1,
            // type '1' rows are returned whatever their status.
            logger.debug("Entering McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtos = new List<McsPermitRuleparamDto>();

            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                dbCommand = this.CreateDBCommand(dbConnection, SQL_PERMIT_RULEPARAM_BY_PERMIT_WITH_STATUS);
                // Three slots, for @PERMIT_CD, @PERMIT_SEQ_NBR and @FIELD_STAT_IND.
                DbParameter[] dbParameters = this.CreateDBParameter(dbCommand, 3);

                int parameterIndex = 0;

                // populate database command parameters
                 this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_CD", permitcode);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_SEQ_NBR", permitsequence);
                // The status value is matched only against b.FIELD_STAT_IND, not against the rule
                // parameter's own STATUS column.
                this.PopulateDBParameter(dbParameters[parameterIndex++], "FIELD_STAT_IND", Status);

                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbDataReader = dbCommand.ExecuteReader();

                while (dbDataReader.Read())
                {
                    mcsPermitRuleparamDtos.Add(rsToDto(dbDataReader));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit():" + e);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".GetPermitRuleparamBypermit():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Exiting McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit()");
            return mcsPermitRuleparamDtos;

        }
        /// <summary>
        /// Overrided function to get permitruleparam based on permitcode and 
        /// permit sequence
        /// </summary>
        public List<McsPermitRuleparamDto> GetPermitRuleparamByScreen
            (string permitcode, int permitsequence, List<int> screenID, List<int> userControlId)
        {
            // Builds on SQL_PERMIT_RULEPARAM_BY_SCREEN: optional screen and user-control filters
            // are appended to the requested-sequence branch, and then that branch's parenthesis is
            // closed.
            logger.debug("Entering McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtos = new List<McsPermitRuleparamDto>();

            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                var sqlString = SQL_PERMIT_RULEPARAM_BY_SCREEN;
                // A null or empty list adds no filter. With no filters at all, the
                // requested-sequence branch does not require a matching special-field row.
                if (screenID != null && screenID.Count > 0)
                {
                    // The screen ids are ints converted to text, so only numbers are spliced into
                    // the SQL. Any non-empty filter on b columns means a row needs a matching
                    // special-field row to pass.
                    sqlString = sqlString + " AND b.SCREEN_ID in (" + StringUtil.getCommaSeparatedStringFromList(screenID.Select(a => a.ToString()).ToList()) + ")";
                }
                if (userControlId != null && userControlId.Count > 0)
                {
                    // Both filters can apply together; a row must then match both a listed screen
                    // and a listed user control.
                    sqlString = sqlString + " AND b.USERCONTROL_ID in (" + StringUtil.getCommaSeparatedStringFromList(userControlId.Select(a => a.ToString()).ToList()) + ")"; 
                }
                // This closes the parenthesis that SQL_PERMIT_RULEPARAM_BY_SCREEN leaves open. It
                // must come after every appended filter, so that the filters stay inside the
                // second OR branch.
                sqlString = sqlString + " )";
                dbCommand = this.CreateDBCommand(dbConnection, sqlString);
                // Only two parameters are bound, because the screen and user-control values are
                // inlined as text rather than passed as parameters.
                DbParameter[] dbParameters = this.CreateDBParameter(dbCommand, 2);

                int parameterIndex = 0;

                // populate database command parameters
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_CD", permitcode);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_SEQ_NBR", permitsequence);

                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbDataReader = dbCommand.ExecuteReader();

                while (dbDataReader.Read())
                {
                    mcsPermitRuleparamDtos.Add(rsToDto(dbDataReader));
                }

            }
            catch (Exception e)
            {
                // Failures here are logged and wrapped under the GetPermitRuleparamBypermit name,
                // not this method's own name.
                logger.fatal("Exception in McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit():" + e);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".GetPermitRuleparamBypermit():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Exiting McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit()");
            return mcsPermitRuleparamDtos;

        }

        /// <summary>
        /// Overrided function to get permitruleparam based on permitcode and 
        /// permit sequence
        /// </summary>
        public List<McsPermitRuleparamDto> GetPermitRuleparamByScreen
            (string permitcode, int permitsequence, List<int> screenID, List<int> userControlId,string Status)
        {
            // Same as the four-argument overload, with a FIELD_STAT_IND condition that always
            // applies to the requested-sequence branch, so those rows always need a matching
            // special-field row.
            logger.debug("Entering McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtos = new List<McsPermitRuleparamDto>();

            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                var sqlString = SQL_PERMIT_RULEPARAM_BY_SCREEN;
                // The status filter is appended before the optional filters but still before the
                // closing parenthesis, so it constrains only the second OR branch.
                sqlString = sqlString + " AND b.FIELD_STAT_IND = @FIELD_STAT_IND";
                if (screenID != null && screenID.Count > 0)
                {
                    sqlString = sqlString + " AND b.SCREEN_ID in (" + StringUtil.getCommaSeparatedStringFromList(screenID.Select(a => a.ToString()).ToList()) + ")";
                }
                if (userControlId != null && userControlId.Count > 0)
                {
                    sqlString = sqlString + " AND b.USERCONTROL_ID in (" + StringUtil.getCommaSeparatedStringFromList(userControlId.Select(a => a.ToString()).ToList()) + ")";
                }
                // The closing parenthesis must come after all three appended conditions.
                sqlString = sqlString + " )";
                dbCommand = this.CreateDBCommand(dbConnection, sqlString);
                DbParameter[] dbParameters = this.CreateDBParameter(dbCommand, 3);
                int parameterIndex = 0;

                // populate database command parameters
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_CD", permitcode);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_SEQ_NBR", permitsequence);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "FIELD_STAT_IND", Status);
                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbDataReader = dbCommand.ExecuteReader();

                while (dbDataReader.Read())
                {
                    mcsPermitRuleparamDtos.Add(rsToDto(dbDataReader));
                }

            }
            catch (Exception e)
            {
                // Failures are logged and wrapped under the GetPermitRuleparamBypermit name.
                logger.fatal("Exception in McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit():" + e);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".GetPermitRuleparamBypermit():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Exiting McsPermitRuleparamDaoSql.GetPermitRuleparamBypermit()");
            return mcsPermitRuleparamDtos;

        }
        /// <summary>
        /// Overrided method getPermitRuldparamIdSequence()
        /// </summary>
        public int getPermitRuldparamIdSequence()
        {
            // Asks the coo.PERMIT_RULEPARAM_ID_SEQUENCE stored procedure for a value and returns
            // it as an int. The command is created directly rather than through CreateDBCommand,
            // because it must be marked as a stored procedure.
            logger.debug("Entering McsPermitRuleparamDaoSql.getPermit_RuldparamIdSequence()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            // Stays 0 unless the call succeeds; on failure the method throws rather than returning
            // this value.
            int paramId = 0;

            try
            {
                // open database connection
                dbConnection = this.getDatabaseConnection();

                // create database command
                dbCommand = dbConnection.CreateCommand();
                dbCommand.CommandText = PERMIT_RULEPARAM_ID_SEQUENCE;
                // Without CommandType.StoredProcedure, the procedure name would be sent as plain
                // SQL text.
                dbCommand.CommandType = CommandType.StoredProcedure;


                // execute database command
                paramId = Convert.ToInt32(dbCommand.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRuleparamDaoSql.getPermit_RuldparamIdSequence():" + e);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".getPermit_RuldparamIdSequence():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbDataReader != null)
                    dbDataReader.Close();

                if (dbCommand != null)
                    dbCommand.Dispose();

                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Exiting McsPermitRuleparamDaoSql.getPermit_RuldparamIdSequence()");
            return paramId;
        }
        /// <summary>
        /// Overrided function to get MissingRuleParamsByNewPermit
        /// </summary>
        public List<McsPermitRuleparamDto> GetMissingRuleParamsByNewPermit
            (string permitcode, int permitsequence, string[] paramnamearray)
        {
            // Returns the rows of the given code at the given sequence whose PARAM_NAME is in
            // paramnamearray. The sequence is bound as PERMIT_OLD_SEQ_NBR, so callers pass the
            // sequence that holds the names they want to read.
            logger.debug("Entering McsPermitRuleparamDaoSql.GetMissingRuleParamsByNewPermit()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            List<McsPermitRuleparamDto> mcsPermitRuleparamDtos = new List<McsPermitRuleparamDto>();

            try
            {
                string sql = SQL_PERMIT_RULEPARAM_MISSING;

                // Each name gets its own numbered placeholder rather than inlined text. For names
                // A and B, the clause is " AND a.PARAM_NAME  in(@PARAM_NAME0,@PARAM_NAME1) ".
                sql +=  " AND a.PARAM_NAME  in(" + string.Join(",", paramnamearray.Select((n, i) => "@PARAM_NAME" + i).ToArray()) + ") ";

                // open database connection
                dbConnection = this.getDatabaseConnection();
                // create database command
                dbCommand = this.CreateDBCommand(dbConnection, sql);

                // The slot count is the two fixed parameters plus one per name; with two names
                // that is 4, filled in the same order the placeholders were numbered.
                DbParameter[] dbParameters = this.CreateDBParameter(dbCommand, 2 + paramnamearray.Length);

                int parameterIndex = 0;

                // populate database command parameters
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_CD", permitcode);
                this.PopulateDBParameter(dbParameters[parameterIndex++], "PERMIT_OLD_SEQ_NBR", permitsequence);
                // Each name is bound to its own @PARAM_NAMEn placeholder.
                for (int i = 0; i < paramnamearray.Length; i++)
                    this.PopulateDBParameter(dbParameters[parameterIndex++], "PARAM_NAME" + i, paramnamearray[i]);

                dbCommand.Parameters.AddRange(dbParameters);

                // execute database command
                dbDataReader = dbCommand.ExecuteReader();

                // One dto is added for each row whose name matched; a name with no row simply adds
                // nothing.
                while (dbDataReader.Read())
                {
                    mcsPermitRuleparamDtos.Add(rsToDto(dbDataReader));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRuleparamDaoSql.GetMissingRuleParamsByNewPermit():" + e);
                throw new Exception("Exception in McsPermitRuleparamDaoSql" +
                                  ".GetMissingRuleParamsByNewPermit():" + e.Message, e);
            }
            finally
            {
                // close database command and database connection

                if (dbCommand != null)
                    dbCommand.Dispose();

                // The connection is closed in finally so it is released even when the query fails.
                if (dbConnection != null)
                    dbConnection.Close();

            }
            logger.debug("Exiting McsPermitRuleparamDaoSql.GetMissingRuleParamsByNewPermit()");
            return mcsPermitRuleparamDtos;

        }
    }
}
