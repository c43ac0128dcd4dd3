/*
 * Stores and reads mobile session tokens and writes two kinds of mobile error log rows, running
 * fixed SQL statements through an injected IDao. Each public method gets its own connection from
 * the IDao, builds a command, binds named parameters, executes it, and disposes or closes the
 * command, any reader and the connection in a finally block. The token and method-level error
 * inserts take their key from a database sequence. getTokenSeq or getMCSMBLErrorSeq reads that key
 * on a separate connection while the insert's parameters are being bound. The IDao passed to the
 * constructor is used by every method, so it must be usable before the first call.
 */
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MobileDao for a SQL database using SQL Server's NEXT VALUE FOR sequence syntax.
    /// It keeps no per-call state: methods share only the IDao and the logger, so any method can be
    /// called on its own.
    /// </summary>
    public class MobileDaoSql : BasicDao, MobileDao
    {
        #region Statement Strings

        /// <summary>
        /// Each execution uses up one sequence value, whether or not the insert that follows
        /// succeeds. The alias seq is the column name getTokenSeq reads.
        /// </summary>
        private static string GET_MCS_MD_TOKEN_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_MD_TOKEN__UID1 AS seq";
        /// <summary>
        /// The @ names here must match the names passed to PopulateIDbDataParameter in
        /// InsertMCSMDTokenDto. The explicit column list means table column order does not matter
        /// for this insert.
        /// </summary>
        private static string INSERT_INTO_MCS_MD_TOKEN = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_MD_TOKEN
                                                            (
                                                            UID1,
                                                            TOKEN_ID,
                                                            USER_ID,
                                                            START_TS,
                                                            END_TS
                                                            )
                                                            VALUES
                                                            (
                                                            @UID1,
                                                            @TOKEN_ID,
                                                            @USER_ID,
                                                            @START_TS,
                                                            @END_TS
                                                            )";
        /// <summary>
        /// SELECT * returns every column, but rsToDto reads only four of them by name, so column
        /// order and extra columns do not matter.
        /// </summary>
        private static string FETCH_TOKEN_SQL = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_MD_TOKEN WHERE TOKEN_ID = @TOKEN_ID";

        /// <summary>
        /// Supplies the MUID key for INSERT_INTO_MCS_MBL_ERROR_LOG, with the same
        /// one-value-per-call behaviour as the token sequence.
        /// </summary>
        private static string GET_MCS_MBL_ERROR_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_MBL_ERROR_LOG__MUID AS seq";
        /// <summary>
        /// There is no column list, so the eleven values fill the table's columns by position. The
        /// table must have exactly these columns in this order, from MUID through OFFICE_ID, or the
        /// insert fails or stores values in the wrong columns.
        /// </summary>
        private static string INSERT_INTO_MCS_MBL_ERROR_LOG = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_MBL_ERROR_LOG
                                                                VALUES
                                                                (
                                                                    @MUID,
                                                                    @USER_ID,
                                                                    @SERVICE_NAME,
                                                                    @REQUEST_DATA,
                                                                    @ERROR_MSG,
                                                                    @WORKSTATION_ID,
                                                                    @CREATE_TS,
                                                                    @CREATE_USERID,
                                                                    @LAST_UPD_TS,
                                                                    @LAST_UPD_USERID,
                                                                    @OFFICE_ID
                                                                )";

        /// <summary>
        /// This insert is also positional with eleven values and has no key value, so the table's
        /// first column must be the one that takes USER_ID.
        /// </summary>
        private static string INSERT_INTO_MCS_MLB_USER_ERR_LOG = @"INSERT INTO MCS_MLB_USER_ERR_LOG
                                                                VALUES
                                                                (
                                                                    @USER_ID,
                                                                    @DEVICE_INFO,
                                                                    @PAGE_NAME,
                                                                    @METHOD_NAME,
                                                                    @ERROR_MSG,
                                                                    @WORKSTATION_ID,
                                                                    @CREATE_TS,
                                                                    @CREATE_USERID,
                                                                    @LAST_UPD_TS,
                                                                    @LAST_UPD_USERID,
                                                                    @OFFICE_ID
                                                                )";

        /// <summary>
        /// The WHERE clause matches on USER_ID only, so one call sets END_TS on every token row of
        /// that user, not on a single token.
        /// </summary>
        private static string TO_EXPIRE_USER_MCS_MD_TOKEN = @"UPDATE " + SCHEMA_TRANS + @".MCS_MD_TOKEN
                                                            SET END_TS = @END_TS WHERE USER_ID =  @USER_ID";
        #endregion Statement Strings

        #region Constructor

        /// <summary>
        /// Stores the IDao that supplies every connection, command, parameter and value read in
        /// this class, and creates a logger tagged with this type.
        /// </summary>
        public MobileDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(MobileDaoSql));
            _isInitialized = true;
        }

        #endregion Constructor

        #region Token

        /*******************************************************************
                        Function/SP NAME:getTokenSeq

                        INPUT:


                        OUTPUT :

                        Output Type: int

                        Description: This method use to get Next Seqencer

                        ********************************************************************/
        public int getTokenSeq()
        {
            logger.debug("Entering MobileDaoSql().getTokenSeq()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            int inputOutputToTranSeqFetchValue = 0;
            try
            {
                // This connection is separate from any connection an insert caller holds, so
                // reading a key while an insert is being prepared keeps two connections in use at
                // the same time.
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_MCS_MD_TOKEN_SEQ);

                reader = command.ExecuteReader();
                // The sequence query returns one row. If no row comes back, the method returns 0
                // rather than failing.
                if (reader.Read())
                {
                    // A DBNull value gives 0. Convert.ToInt32 throws OverflowException for a
                    // sequence value above the int range, such as 2147483648, and the catch below
                    // wraps that exception.
                    inputOutputToTranSeqFetchValue = reader["seq"] == DBNull.Value ? 0 : Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception ex1)
            {
                logger.fatal("Exception in MobileDaoSql().getTokenSeq():" + ex1);
                // The new exception adds the method name to the message and keeps the original as
                // InnerException, so callers can still reach the database error.
                throw new Exception("Exception in MobileDaoSql().getTokenSeq():" + ex1.Message, ex1);
            }
            finally
            {
                // The finally block runs on both success and failure, so the command, reader and
                // connection are released even when the catch rethrows.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MobileDaoSql().getTokenSeq()");
            return inputOutputToTranSeqFetchValue;
        }

        /*******************************************************************
                         Function/SP NAME:InsertMCSMDTokenDto

                         INPUT: MTokenDto

                         OUTPUT : void

                         Output Type: void

                         Description: This Method Use To Store Token In MCS_MD_TOKEN Table

                        ********************************************************************/
        public void InsertMCSMDTokenDto(MTokenDto tokenDto)
        {
            // Logs at info level, while the sequence and error-log methods log at debug.
            logger.info("Entering into MobileDaoSql.InsertMCSMDTokenDto()");
            IDbConnection objIDBConnection = null;
            IDbCommand objIDBCommand = null;
            string query = INSERT_INTO_MCS_MD_TOKEN;
            try
            {
                objIDBConnection = _daoImpl.getDatabaseConnection();
                objIDBCommand = _daoImpl.CreateIDbCommand(objIDBConnection, query);

                var parameterCount = 0;

                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // Adding a column means raising this count, or the next parameterCount++ index
                // runs past the array.
                IDbDataParameter[] statementParams = _daoImpl.CreateIDbDataParameter(objIDBCommand, 5);

                // getTokenSeq runs before any field of tokenDto is read. A null tokenDto therefore
                // still uses up a sequence value and then throws NullReferenceException on the
                // next line.
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "UID1", getTokenSeq());
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "TOKEN_ID", tokenDto.TOKEN_ID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "USER_ID", tokenDto.USER_ID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "START_TS", tokenDto.START_TS);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "END_TS", tokenDto.END_TS);
                // Parameters are attached only after all five are filled, so the command never
                // carries a partly bound set.
                _daoImpl.AddRange(objIDBCommand, statementParams);

                // The affected-row count is not checked. A failed insert shows up only as an
                // exception.
                objIDBCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excetion from MobileDaoSql.InsertMCSMDTokenDto(): " + e);
                throw e;
            }
            finally
            {
                if (objIDBCommand != null)
                {
                    objIDBCommand.Dispose();
                }
                if (objIDBConnection != null)
                {
                    objIDBConnection.Close();
                }
            }
            logger.info("Exiting from MobileDaoSql.InsertMCSMDTokenDto()");
        }

        /*******************************************************************
                        Function/SP NAME:FetchTokenDetails

                        INPUT: string

                        OUTPUT : MTokenDto

                        Output Type: MTokenDto

                        Description: This Method Use To fetchToken For TokenID

                        ********************************************************************/
        public MTokenDto FetchTokenDetails(string tokenID)
        {
            logger.info("Entering into MobileDaoSql.FetchTokenDetails()");
            // Starting with an empty DTO means an unknown tokenID returns an empty MTokenDto
            // rather than null. Callers must check its fields, such as TOKEN_ID, to detect "not
            // found".
            MTokenDto mcsMdToken = new MTokenDto();
            IDbConnection objIDBConnection = null;
            IDbCommand objIDBCommand = null;
            IDataReader objIDataReader = null;
            String query = FETCH_TOKEN_SQL;

            try
            {
                objIDBConnection = _daoImpl.getDatabaseConnection();
                objIDBCommand = _daoImpl.CreateIDbCommand(objIDBConnection, query);

                var parameterCount = 0;

                IDbDataParameter[] statementParams = _daoImpl.CreateIDbDataParameter(objIDBCommand, 1);

                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "TOKEN_ID", tokenID);
                _daoImpl.AddRange(objIDBCommand, statementParams);

                objIDataReader = objIDBCommand.ExecuteReader();
                // Only the first matching row is mapped. If several rows share a TOKEN_ID, the
                // others are ignored.
                if (objIDataReader.Read())
                {
                    mcsMdToken = rsToDto(objIDataReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception from MobileDaoSql.FetchTokenDetails(): " + e);
                // A bare throw rethrows the original exception with its stack trace after logging,
                // with no wrapping.
                throw;
            }
            finally
            {
                if (objIDBCommand != null)
                {
                    objIDBCommand.Dispose();
                }
                if (objIDataReader != null)
                {
                    objIDataReader.Close();
                }
                if (objIDBConnection != null)
                {
                    objIDBConnection.Close();
                }
            }
            logger.info("Exiting from MobileDaoSql.FetchTokenDetails()");
            return mcsMdToken;
        }

        /*******************************************************************
                         Function/SP NAME:rsToDto

                         INPUT: IDataReader

                         OUTPUT : MTokenDto

                         Output Type: MTokenDto

                         Description: This method use To get the data

                        ********************************************************************/
        private MTokenDto rsToDto(IDataReader dr)
        {
            // The result is null only when dr itself is null, which FetchTokenDetails never
            // passes. UID1 is not read, so the returned DTO never carries the row key.
            MTokenDto mcsMDTokenDto = null;
            if (dr != null)
            {
                mcsMDTokenDto = new MTokenDto();
                mcsMDTokenDto.TOKEN_ID = _daoImpl.getStringValue(dr, "TOKEN_ID");
                mcsMDTokenDto.USER_ID = _daoImpl.getStringValue(dr, "USER_ID");
                // START_TS and END_TS are read through getDateTimeValue, so how a NULL timestamp
                // turns into a value depends on the IDao.
                mcsMDTokenDto.START_TS = _daoImpl.getDateTimeValue(dr, "START_TS");
                mcsMDTokenDto.END_TS = _daoImpl.getDateTimeValue(dr, "END_TS");
            }
            return mcsMDTokenDto;
        }
        #endregion Token

        #region Method Level Error

        /*******************************************************************
                        Function/SP NAME:getMCSMBLErrorSeq

                        INPUT:


                        OUTPUT :

                        Output Type: int

                        Description: This method use to get next value of MUID

                        ********************************************************************/
        public int getMCSMBLErrorSeq()
        {
            // Works like getTokenSeq, with the same single-row read, DBNull-to-0 mapping, int
            // overflow behaviour and wrapped exception, but against the error-log sequence.
            logger.debug("Entering MobileDaoSql().getMCSMBLErrorSeq()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            int inputOutputToTranSeqFetchValue = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, GET_MCS_MBL_ERROR_SEQ);

                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    // As in getTokenSeq, a value outside the int range throws from Convert.ToInt32
                    // and is wrapped by the catch below.
                    inputOutputToTranSeqFetchValue = reader["seq"] == DBNull.Value ? 0 : Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception ex1)
            {
                logger.fatal("Exception in MobileDaoSql().getMCSMBLErrorSeq():" + ex1);
                throw new Exception("Exception in MobileDaoSql().getMCSMBLErrorSeq():" + ex1.Message, ex1);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MobileDaoSql().getMCSMBLErrorSeq()");
            return inputOutputToTranSeqFetchValue;
        }

        /*******************************************************************
                        Function/SP NAME:InsertIntoMobileErrorLog

                        INPUT: MobileErrorLogDto

                        OUTPUT :

                        Output Type: Void

                        Description: This method use to insert method level error for MBL

                        ********************************************************************/
        public void InsertIntoMobileErrorLog(MobileErrorLogDto mblErrorLogDto)
        {
            // This method has no catch block, so any database or null-DTO exception reaches the
            // caller unlogged and unwrapped. Cleanup still runs in finally.
            logger.debug("Entering MobileDaoSql.InsertIntoMobileErrorLog()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            string query = INSERT_INTO_MCS_MBL_ERROR_LOG;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, query);
                var parameterCount = 0;

                // The count of 11 must match both the Populate calls below and the number of
                // values in the positional INSERT.
                IDbDataParameter[] statementParams = _daoImpl.CreateIDbDataParameter(command, 11);

                // MUID comes from getMCSMBLErrorSeq on its own connection, so a sequence failure
                // arrives here as the wrapped exception from that method.
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "MUID", getMCSMBLErrorSeq());
                // The binding order here does not have to match the VALUES order, since each value
                // is passed with its placeholder name. The table's column order does have to
                // match, as noted on the statement.
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "USER_ID", mblErrorLogDto.USER_ID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "SERVICE_NAME", mblErrorLogDto.SERVICE_NAME);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "REQUEST_DATA", mblErrorLogDto.REQUEST_DATA);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "ERROR_MSG", mblErrorLogDto.ERROR_MSG);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "WORKSTATION_ID", mblErrorLogDto.WORKSTATION_ID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "CREATE_TS", mblErrorLogDto.CREATE_TS);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "CREATE_USERID", mblErrorLogDto.CREATE_USERID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "LAST_UPD_TS", mblErrorLogDto.LAST_UPD_TS);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "LAST_UPD_USERID", mblErrorLogDto.LAST_UPD_USERID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "OFFICE_ID", mblErrorLogDto.OFFICE_ID);
                _daoImpl.AddRange(command, statementParams);
                // The affected-row count is ignored, so success means only that no exception was
                // thrown.
                command.ExecuteNonQuery();
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("exiting MobileDaoSql.InsertIntoMobileErrorLog()");
        }
        #endregion Method Level Error

        #region User Faced Error

        /*******************************************************************
                        Function/SP NAME:InsertIntoMobileUserFacedErrorLog

                        INPUT: MobileUserErrorLogDto

                        OUTPUT :

                        Output Type: Void

                        Description: This method use to insert user faced error for MBL

                        ********************************************************************/
        public void InsertIntoMobileUserFacedErrorLog(MobileUserErrorLogDto mblUserErrorLogDto)
        {
            // Like InsertIntoMobileErrorLog, this method has no catch block, so exceptions pass to
            // the caller unlogged here.
            logger.debug("Entering MobileDaoSql.InsertIntoMobileUserFacedErrorLog()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            string query = INSERT_INTO_MCS_MLB_USER_ERR_LOG;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, query);
                var parameterCount = 0;

                // Eleven parameters match the eleven positional values. This table takes no
                // sequence key from this class.
                IDbDataParameter[] statementParams = _daoImpl.CreateIDbDataParameter(command, 11);

                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "USER_ID", mblUserErrorLogDto.USER_ID);
                // Several DTO properties have names unlike their columns: DeviceInfo feeds
                // DEVICE_INFO, Page feeds PAGE_NAME, MethodName feeds METHOD_NAME and ErrMessage
                // feeds ERROR_MSG.
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "DEVICE_INFO", mblUserErrorLogDto.DeviceInfo);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "PAGE_NAME", mblUserErrorLogDto.Page);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "METHOD_NAME", mblUserErrorLogDto.MethodName);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "ERROR_MSG", mblUserErrorLogDto.ErrMessage);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "WORKSTATION_ID", mblUserErrorLogDto.WORKSTATION_ID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "CREATE_TS", mblUserErrorLogDto.CREATE_TS);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "CREATE_USERID", mblUserErrorLogDto.CREATE_USERID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "LAST_UPD_TS", mblUserErrorLogDto.LAST_UPD_TS);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "LAST_UPD_USERID", mblUserErrorLogDto.LAST_UPD_USERID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "OFFICE_ID", mblUserErrorLogDto.OFFICE_ID);

                _daoImpl.AddRange(command, statementParams);
                // The affected-row count is ignored here too.
                command.ExecuteNonQuery();
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (reader != null)
                    reader.Close();
                if (command != null)
                    command.Dispose();
            }
            logger.debug("exiting MobileDaoSql.InsertIntoMobileUserFacedErrorLog()");
        }
        #endregion User Faced Error

        /*******************************************************************        Function/SP NAME:ToExprieMCSMDTokenDto

                        Input Parameters : MTokenDto

                        Output Parameters: void

                        Description: This function is used to expire the User Token

                        ********************************************************************/
        public void ToExprieMCSMDTokenDto(MTokenDto tokenDto)
        {
            // Only USER_ID and END_TS are read from tokenDto, so TOKEN_ID and START_TS have no
            // effect on which rows change. For example, a user with three token rows gets all
            // three END_TS values set to tokenDto.END_TS.
            logger.debug("Entering in MobileDaoSql.ToExprieMCSMDTokenDto()");
            IDbConnection iDbConnection = null;
            IDbCommand command = null;
            try
            {
                iDbConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(iDbConnection, TO_EXPIRE_USER_MCS_MD_TOKEN);
                var parameterCount = 0;

                // Two parameters match the two placeholders in TO_EXPIRE_USER_MCS_MD_TOKEN.
                IDbDataParameter[] statementParams = _daoImpl.CreateIDbDataParameter(command, 2);
                // USER_ID is bound before END_TS, the reverse of their order in the statement.
                // Each value is passed with its placeholder name.
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "USER_ID", tokenDto.USER_ID);
                _daoImpl.PopulateIDbDataParameter(statementParams[parameterCount++], "END_TS", tokenDto.END_TS);
                _daoImpl.AddRange(command, statementParams);
                // If USER_ID matches no rows, nothing changes and no error is raised, because the
                // row count is not checked.
                command.ExecuteNonQuery();
            }
            catch (Exception sqlex)
            {
                logger.fatal("Exception in MobileDaoSql.ToExprieMCSMDTokenDto()-" + sqlex.Message, sqlex);
                // The exception is logged and then wrapped with the method name, keeping the
                // original as InnerException, as getTokenSeq does.
                throw new Exception("Exception in MobileDaoSql.ToExprieMCSMDTokenDto()-" + sqlex.Message, sqlex);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (iDbConnection != null)
                {
                    iDbConnection.Close();
                }
            }
            logger.debug("Ending of MobileDaoSql.ToExprieMCSMDTokenDto()");
        }

    }
}
