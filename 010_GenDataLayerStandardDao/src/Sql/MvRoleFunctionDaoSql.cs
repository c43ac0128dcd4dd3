/*
 * Maps rows of the MV_ROLE_FUNCTION table, which pairs a role id with a function id plus audit
 * columns, to and from MvRoleFunctionDto, and writes MV_ROLE_FUNCTION_HIST rows keyed by a
 * sequence value. Every public method follows the same pattern: get a connection from the injected
 * IDao, build a command from one of the static SQL strings, fill and attach its parameters,
 * execute, then release the command, any reader and the connection in a finally block. No method
 * catches exceptions, so a database error propagates to the caller after cleanup runs, and the
 * "Exiting" debug line is then not logged. A history insert needs its Uid set first, for example
 * from getMvRoleFunctionUidSeq.
 */
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// No fields are declared here, so _daoImpl, logger, _isInitialized and SCHEMA_CD must come
    /// from BasicDao, since MvRoleFunctionDao, if it is an interface, cannot supply them.
    /// </summary>
    public class MvRoleFunctionDaoSql : BasicDao, MvRoleFunctionDao
    {
        /// <summary>
        /// Every later call goes through daoImpl, and a null argument is not checked here, so it
        /// would only fail at the first database call.
        /// </summary>
        public MvRoleFunctionDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new Utility.Standard.Util.AppLogger(typeof(MvRoleFunctionDaoSql));
            // The flag is set only after the IDao and logger are assigned.
            _isInitialized = true;
        }

        /// <summary>
        /// Writes all eight columns of one row. Nothing checks for an existing FUNCTION_ID and
        /// ROLE_ID pair first, so whether a duplicate is refused depends on the table's own
        /// constraints. A null mvRoleFunctionDto throws a NullReferenceException on its first
        /// property read, after the connection is opened, and the finally block still closes it.
        /// </summary>
        public void insertMvRoleFunctionDto(MvRoleFunctionDto mvRoleFunctionDto)
        {
            logger.debug("Entering MvRoleFunctionDaoSql.insertMvRoleFunctionDto()");
            System.Data.IDbConnection connection = null;
            System.Data.IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_ROLE_FUNCTION);
                // The array size must equal the number of PopulateIDbDataParameter calls below;
                // adding a column means raising this count and adding a matching placeholder to
                // SQL_INSERT_MV_ROLE_FUNCTION.
                System.Data.IDbDataParameter[] oracleParam = _daoImpl.CreateIDbDataParameter(command, 8);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "CREATE_TS", mvRoleFunctionDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "CREATE_USERID", mvRoleFunctionDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "FUNCTION_ID", mvRoleFunctionDto.FunctionId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "LAST_UPD_TS", mvRoleFunctionDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "LAST_UPD_USERID", mvRoleFunctionDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "ROLE_ID", mvRoleFunctionDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "WORKSTATION_ID", mvRoleFunctionDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "OFFICE_ID", mvRoleFunctionDto.OfficeId);

                // Parameters are attached only after all are filled, so the command never runs
                // with a partly built set.
                _daoImpl.AddRange(command, oracleParam);
                command.ExecuteNonQuery();

            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvRoleFunctionDaoSql.insertMvRoleFunctionDto()");
        }

        /// <summary>
        /// Looks up one row by its two-part key. The result stays null when no row matches; if
        /// several rows match, only the first one read is mapped and the rest are ignored.
        /// </summary>
        public MvRoleFunctionDto getMvRoleFunctionDto(int functionId, int roleId)
        {
            logger.debug("Entering MvRoleFunctionDaoSql.getMvRoleFunctionDto()");
            MvRoleFunctionDto mvRoleFunctionDto = null;
            System.Data.IDbConnection connection = null;
            System.Data.IDbCommand command = null;
            System.Data.IDataReader reader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_ROLE_FUNCTION);
                // Two parameters, matching the @FUNCTION_ID and @ROLE_ID placeholders in
                // SQL_GET_MV_ROLE_FUNCTION.
                System.Data.IDbDataParameter[] oracleParam = _daoImpl.CreateIDbDataParameter(command, 2);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "FUNCTION_ID", functionId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "ROLE_ID", roleId);

                _daoImpl.AddRange(command, oracleParam);
                reader = command.ExecuteReader();

                // A single Read instead of a loop: the lookup expects at most one row per key.
                if (reader.Read())
                {
                    mvRoleFunctionDto = rsToDto(reader);
                }
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();

            }
            logger.debug("Exiting MvRoleFunctionDaoSql.getMvRoleFunctionDto()");
            return mvRoleFunctionDto;
        }

        /// <summary>
        /// Only LAST_UPD_TS, LAST_UPD_USERID, WORKSTATION_ID and OFFICE_ID change. CREATE_TS and
        /// CREATE_USERID on the DTO are never sent, so the creation audit values on the row are
        /// kept. FunctionId and RoleId pick the row and cannot be changed this way.
        /// </summary>
        public void updateMvRoleFunctionDto(MvRoleFunctionDto mvRoleFunctionDto)
        {
            logger.debug("Entering MvRoleFunctionDaoSql.updateMvRoleFunctionDto()");
            System.Data.IDbConnection connection = null;
            System.Data.IDbCommand command = null;

            try
            {

                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_ROLE_FUNCTION);

                // Six parameters: four SET values and the two WHERE key values of
                // SQL_UPDATE_MV_ROLE_FUNCTION.
                System.Data.IDbDataParameter[] oracleParam = _daoImpl.CreateIDbDataParameter(command, 6);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "LAST_UPD_TS", mvRoleFunctionDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "LAST_UPD_USERID", mvRoleFunctionDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "WORKSTATION_ID", mvRoleFunctionDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "FUNCTION_ID", mvRoleFunctionDto.FunctionId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "ROLE_ID", mvRoleFunctionDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "OFFICE_ID", mvRoleFunctionDto.OfficeId);

                _daoImpl.AddRange(command, oracleParam);
                // The affected-row count is discarded, so a key that matches no row ends without
                // an error and the caller cannot tell that nothing was updated.
                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvRoleFunctionDaoSql.updateMvRoleFunctionDto()");
        }

        /// <summary>
        /// Removes the row for one function and role pair. As with the update, a pair that matches
        /// no row completes without an error because the returned count is not checked.
        /// </summary>
        public void deleteMvRoleFunctionDto(int functionId, int roleId)
        {
            logger.debug("Entering MvRoleFunctionDaoSql.deleteMvRoleFunctionDto()");
            System.Data.IDbConnection connection = null;
            System.Data.IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_ROLE_FUNCTION);
                System.Data.IDbDataParameter[] oracleParam = _daoImpl.CreateIDbDataParameter(command, 2);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "FUNCTION_ID", functionId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "ROLE_ID", roleId);

                _daoImpl.AddRange(command, oracleParam);
                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvRoleFunctionDaoSql.deleteMvRoleFunctionDto()");
        }


        // HELPER METHODS
        private MvRoleFunctionDto rsToDto(System.Data.IDataReader dr)
        {
            // Returns null only when the reader itself is null; otherwise a new DTO is built from
            // the current row, so the caller must already have called Read and got true.
            MvRoleFunctionDto mvRoleFunctionDto = null;
            if (dr != null)
            {
                mvRoleFunctionDto = new MvRoleFunctionDto();
                // Each column is fetched by name through the IDbDataParameter-side helpers, so the
                // "Select *" queries must keep returning columns with these exact names.
                mvRoleFunctionDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvRoleFunctionDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvRoleFunctionDto.FunctionId = _daoImpl.getIntValue(dr, "FUNCTION_ID");
                mvRoleFunctionDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvRoleFunctionDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvRoleFunctionDto.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
                mvRoleFunctionDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvRoleFunctionDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return mvRoleFunctionDto;
        }

        /// <summary>
        /// Builds the history DTO from the same eight columns that rsToDto reads, under the same
        /// null-reader rule; UID1 is not read into it.
        /// </summary>
        private MvRoleFunctionHistDto rsToDtoHist(System.Data.IDataReader dr)
        {
            MvRoleFunctionHistDto mvRoleFunctionDto = null;
            if (dr != null)
            {
                mvRoleFunctionDto = new MvRoleFunctionHistDto();
                mvRoleFunctionDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvRoleFunctionDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvRoleFunctionDto.FunctionId = _daoImpl.getIntValue(dr, "FUNCTION_ID");
                mvRoleFunctionDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvRoleFunctionDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvRoleFunctionDto.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
                mvRoleFunctionDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mvRoleFunctionDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return mvRoleFunctionDto;
        }

        /// <summary>
        /// Returns every row for one role, one DTO per row in the order the reader yields them; the
        /// SQL has no ORDER BY, so that order is whatever the database returns. A role with no rows
        /// gives an empty list, never null.
        /// </summary>
        public System.Collections.Generic.List<MvRoleFunctionDto> getMvRoleFunctionDtoList(int roleId)
        {
            logger.debug("Entering MvRoleFunctionDaoSql().getMvRoleFunctionDtoList()");
            // The list is created before the try block, so even a query that returns nothing
            // yields a usable empty list.
            System.Collections.Generic.List<MvRoleFunctionDto> mvRoleFunctionDtoList = new System.Collections.Generic.List<MvRoleFunctionDto>();
            System.Data.IDbConnection connection = null;
            System.Data.IDbCommand command = null;
            System.Data.IDataReader reader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_ROLE_FUNCTION_BY_ROLEID);
                System.Data.IDbDataParameter[] oracleParam = _daoImpl.CreateIDbDataParameter(command, 1);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "ROLE_ID", roleId);

                _daoImpl.AddRange(command, oracleParam);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    mvRoleFunctionDtoList.Add(rsToDto(reader));
                }
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();

            }
            logger.debug("Exiting MvRoleFunctionDaoSql().getMvRoleFunctionDtoList()");
            return mvRoleFunctionDtoList;
        }


        /// <summary>
        /// Copies a MvRoleFunctionHistDto into MV_ROLE_FUNCTION_HIST. It takes the same eight
        /// values as the main insert plus Uid, which goes into UID1. The caller must set Uid, for
        /// example from getMvRoleFunctionUidSeq, before calling.
        /// </summary>
        public void insertMvRoleFunctionHistDto(MvRoleFunctionHistDto mvRoleFunctionDto)
        {
            logger.debug("Entering MvRoleFunctionDaoSql.insertMvRoleFunctionHistDto()");
            System.Data.IDbConnection connection = null;
            System.Data.IDbCommand command = null;


            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_ROLE_FUNCTION_HIST);
                // Nine parameters: the eight shared columns plus UID1; this count must track the
                // placeholder list in SQL_INSERT_MV_ROLE_FUNCTION_HIST.
                System.Data.IDbDataParameter[] oracleParam = _daoImpl.CreateIDbDataParameter(command, 9);

                int i = 0;

                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "CREATE_TS", mvRoleFunctionDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "CREATE_USERID", mvRoleFunctionDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "FUNCTION_ID", mvRoleFunctionDto.FunctionId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "LAST_UPD_TS", mvRoleFunctionDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "LAST_UPD_USERID", mvRoleFunctionDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "ROLE_ID", mvRoleFunctionDto.RoleId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "WORKSTATION_ID", mvRoleFunctionDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "OFFICE_ID", mvRoleFunctionDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "UID1", mvRoleFunctionDto.Uid);
                
                _daoImpl.AddRange(command, oracleParam);
                command.ExecuteNonQuery();

            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvRoleFunctionDaoSql.insertMvRoleFunctionHistDto()");
        }

        /// <summary>
        /// Draws the next value from the history sequence with a parameterless query and returns it
        /// as the Uid for a history row. It returns 0 when no row comes back or the value is
        /// DBNull. Each call uses up one sequence value even if the caller never inserts a row with
        /// it.
        /// </summary>
        public int getMvRoleFunctionUidSeq()
        {
            logger.debug("Entering MvRoleFunctionDaoSql().getMvRoleFunctionUidSeq()");
            int id = 0;
            System.Data.IDbConnection connection = null;
            System.Data.IDbCommand command = null;
            System.Data.IDataReader reader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // No parameters are created because the sequence query takes no input.
                command = _daoImpl.CreateIDbCommand(connection, GET_MV_ROLE_FUNCTION_HIST_UID_SEQ);
              
                reader = command.ExecuteReader();

                if (reader.Read())
                {
                    // The column is read by its alias "seq", set in
                    // GET_MV_ROLE_FUNCTION_HIST_UID_SEQ. Convert.ToInt32 throws an
                    // OverflowException if the sequence value goes beyond the int range.
                    id = reader["seq"] == System.DBNull.Value ? 0 : System.Convert.ToInt32(reader["seq"]);
                }
            }
            finally
            {
                  if (command != null) command.Dispose();
                  if (reader != null) reader.Close();
                  if (connection != null) connection.Close();
            }
            logger.debug("Exiting MvRoleFunctionDaoSql().getMvRoleFunctionUidSeq()");
            return id;
        }

        /// <summary>
        /// Answers whether any role held by userId grants the function whose text is functionTxt,
        /// by joining the user-role, role-function and function tables and counting matches. For
        /// example, a user holding roles 3 and 7, both mapped to that function, gives TOTAL_COUNT 2
        /// and returns true. No match gives 0 and returns false.
        /// </summary>
        public bool isFunctionAssignedToUser(string userId, string functionTxt)
        {
            logger.debug("Entering MvRoleFunctionDaoSql().isFunctionAssignedToUser()");
            bool result = false;
            System.Data.IDbConnection connection = null;
            System.Data.IDbCommand command = null;
            System.Data.IDataReader reader = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_IS_FUNCTION_ASSIGNED_TO_USER);
                // USER_ID and FUNCTION_TXT are passed as strings, so they are compared as text,
                // not as numeric ids.
                System.Data.IDbDataParameter[] oracleParam = _daoImpl.CreateIDbDataParameter(command, 2);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "USER_ID", userId);
                _daoImpl.PopulateIDbDataParameter(oracleParam[i++], "FUNCTION_TXT", functionTxt);

                _daoImpl.AddRange(command, oracleParam);
                reader = command.ExecuteReader();

                // COUNT with no GROUP BY returns exactly one row, so the loop sets result once; if
                // more rows ever came back, the last row would decide the result.
                while (reader.Read())
                {
                    // Any count above zero means assigned; the number of matching roles beyond
                    // that is not kept.
                    result = _daoImpl.getIntValue(reader, "TOTAL_COUNT") > 0;
                }
                
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();

            }
            logger.debug("Exiting MvRoleFunctionDaoSql().isFunctionAssignedToUser()");
            return result;
        }

        // SQLs
        private static string SQL_INSERT_MV_ROLE_FUNCTION = @"Insert into " + SCHEMA_CD + @".MV_ROLE_FUNCTION
            (CREATE_TS,
             CREATE_USERID,
             FUNCTION_ID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             ROLE_ID,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            (@CREATE_TS,@CREATE_USERID,@FUNCTION_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@ROLE_ID,@WORKSTATION_ID,@OFFICE_ID)";

        /// <summary>
        /// Selects every column so that rsToDto can read all eight by name; the two key conditions
        /// single out at most one row per pair if the pair is unique in the table.
        /// </summary>
        private static string SQL_GET_MV_ROLE_FUNCTION = @"Select * from " + SCHEMA_CD + @".MV_ROLE_FUNCTION
            where FUNCTION_ID =@FUNCTION_ID
              and ROLE_ID =@ROLE_ID";

        /// <summary>
        /// The WHERE clause uses the key columns bound from the DTO, so the DTO must carry the
        /// existing FunctionId and RoleId of the row to change.
        /// </summary>
        private static string SQL_UPDATE_MV_ROLE_FUNCTION = @"Update " + SCHEMA_CD + @".MV_ROLE_FUNCTION
            set LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                WORKSTATION_ID =@WORKSTATION_ID,
                OFFICE_ID=@OFFICE_ID
                where FUNCTION_ID =@FUNCTION_ID
                and ROLE_ID =@ROLE_ID";

        /// <summary>
        /// Deletes every row whose FUNCTION_ID and ROLE_ID both match.
        /// </summary>
        private static string SQL_DELETE_MV_ROLE_FUNCTION = @"Delete from " + SCHEMA_CD + @".MV_ROLE_FUNCTION
            where FUNCTION_ID =@FUNCTION_ID
              and ROLE_ID =@ROLE_ID";

        /// <summary>
        /// The column list puts UID1 first, and each value is tied to its column by its @
        /// placeholder name.
        /// </summary>
        private static string SQL_INSERT_MV_ROLE_FUNCTION_HIST = @"Insert into " + SCHEMA_CD + @".MV_ROLE_FUNCTION_HIST
            (UID1,
              CREATE_TS,
             CREATE_USERID,
             FUNCTION_ID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             ROLE_ID,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            (@UID1,@CREATE_TS,@CREATE_USERID,@FUNCTION_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@ROLE_ID,@WORKSTATION_ID,@OFFICE_ID)";
   
        /// <summary>
        /// Used by getMvRoleFunctionDtoList; filters on ROLE_ID alone, so it returns every function
        /// mapped to the role.
        /// </summary>
        private static string SQL_GET_ROLE_FUNCTION_BY_ROLEID = @"Select * from " + SCHEMA_CD + @".MV_ROLE_FUNCTION
            where ROLE_ID =@ROLE_ID";

        
        /// <summary>
        /// NEXT VALUE FOR is SQL Server sequence syntax; the alias seq is the name read back in
        /// getMvRoleFunctionUidSeq.
        /// </summary>
        private static string GET_MV_ROLE_FUNCTION_HIST_UID_SEQ = @"SELECT NEXT VALUE FOR " + SCHEMA_CD + @".SEQ_MV_ROLE_FUNCTION_HIST__UID1 AS seq";

        /// <summary>
        /// Joins the three tables through the comma-separated FROM list with join conditions in
        /// WHERE; SCHEMA_CD is put into each table name when this static string is first built.
        /// </summary>
        private static string SQL_IS_FUNCTION_ASSIGNED_TO_USER = @"  SELECT Count(1) AS TOTAL_COUNT
                                                                    FROM   " + SCHEMA_CD + @".MV_USER_ROLE USER_ROLE,
                                                                           " + SCHEMA_CD + @".MV_ROLE_FUNCTION ROLE_FUNCTION,
                                                                           " + SCHEMA_CD + @".CD_FUNCTION FUNC
                                                                    WHERE  USER_ROLE.ROLE_ID = ROLE_FUNCTION.ROLE_ID
                                                                            AND FUNC.FUNCTION_ID = ROLE_FUNCTION.FUNCTION_ID
                                                                            AND FUNC.FUNCTION_TXT = @FUNCTION_TXT
                                                                            AND USER_ROLE.USER_ID = @USER_ID";
    }
}
