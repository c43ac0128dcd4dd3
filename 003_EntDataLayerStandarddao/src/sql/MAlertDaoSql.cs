/*
 * Reads and writes mobile-alert settings through an injected IDao. These cover a master list of
 * alert types, each user's copy of that list, a history of master rows keyed by a database
 * sequence, and message texts per alert id. Each method that touches the database asks the IDao
 * for its own connection, command and named parameters. insertAlertsMobileUserDto builds a user's
 * rows from getMAlertDto, and insertMAlertsHistDto draws each history id from getAlertHistSeq.
 * Failures are logged as fatal and rethrown as a new Exception that carries the original as its
 * inner exception.
 */
using Utility.Standard.Interface;
using System.Data;
using Utility.Standard.Util;
using System;
using Utility.Standard.Dto.Mobile;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class MAlertDaoSql : BasicDao, MAlertDao
    {
        public MAlertDaoSql(IDao daoImpl)
        {
            // _daoImpl, logger and _isInitialized are not declared in this class, so they come
            // from BasicDao; the flag is set last, after the other two are in place.
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(MAlertDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Selects every column of the master alert table. rsToDto picks columns by name, so their
        /// order in the table does not matter, but each name it reads must exist.
        /// </summary>
        private static string SELECT_ALERTS_DTO = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_MBL_ALERT";
        /// <summary>
        /// Rows are matched on TYPE alone, so every master row sharing a TYPE gets the same values.
        /// NAME, APPLICATION and the CREATE columns are never changed by this statement, and its
        /// nine @ names are the ones updateMAlertsDto fills.
        /// </summary>
        private static string UPDATE_ALERTS_DTO = "UPDATE " + SCHEMA_TRANS + ".MCS_MBL_ALERT " +
                                               "SET ALLOW=@ALLOW,\r\n" +
                                                    "EMAIL=@EMAIL,\r\n " +
                                                    "MOBILE_NOTIFICATION=@MOBILE_NOTIFICATION,\r\n" +
                                                    "TEXT_MESSAGE=@TEXT_MESSAGE,\r\n" +
                                                    "LAST_UPD_TS=@LAST_UPD_TS,\r\n" +
                                                    "LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
                                                    "OFFICE_ID = @OFFICE_ID,\r\n" +
                                                    "WORKSTATION_ID = @WORKSTATION_ID\r\n" +
                                            "WHERE \r\n" +
                                                "TYPE=@TYPE";

        /// <summary>
        /// Each execution takes the next sequence value, so a number drawn for an insert that later
        /// fails is not handed out again. The result is aliased seq so getAlertHistSeq can read it
        /// by that name.
        /// </summary>
        private static string GET_MCS_MBL_ALERT_HIST_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_MBL_ALERT_HIST__UID1 AS seq";

        /// <summary>
        /// History rows go to SCHEMA while the sequence and the master table sit in SCHEMA_TRANS.
        /// The fourteen placeholders match the fourteen parameters insertMAlertsHistDto creates,
        /// UID1 included.
        /// </summary>
        private static string INSERT_ALERTS_HISTORY_QUERY = " INSERT INTO " + SCHEMA + ".MCS_MBL_ALERT_HIST(\r\n" +
                                                    "UID1,\r\n" +
                                                    "TYPE,     \r\n" +
                                                    "NAME,                     \r\n" +
                                                    "APPLICATION,                   \r\n" +
                                                    "ALLOW,\r\n" +
                                                    "EMAIL,\r\n" +
                                                    "MOBILE_NOTIFICATION,\r\n" +
                                                    "TEXT_MESSAGE,\r\n" +
                                                    "WORKSTATION_ID,                   \r\n" +
                                                    "CREATE_TS,                 \r\n" +
                                                    "CREATE_USERID,\r\n" +
                                                    "LAST_UPD_TS,\r\n" +
                                                    "LAST_UPD_USERID,\r\n" +
                                                    "OFFICE_ID)             \r\n" +
                                    "VALUES(         @UID1,\r\n" +
                                                    "@TYPE,\r\n" +
                                                    "@NAME,                    \r\n" +
                                                    "@APPLICATION,                  \r\n" +
                                                    "@ALLOW,\r\n" +
                                                    "@EMAIL,\r\n" +
                                                    "@MOBILE_NOTIFICATION,\r\n" +
                                                    "@TEXT_MESSAGE,\r\n" +
                                                    "@WORKSTATION_ID,                  \r\n" +
                                                    "@CREATE_TS,                \r\n" +
                                                    "@CREATE_USERID,\r\n" +
                                                    "@LAST_UPD_TS,\r\n" +
                                                    "@LAST_UPD_USERID,\r\n" +
                                                    "@OFFICE_ID)";

/**
         * <p>
         * <b>Objective:</b> This method is used to fetch data from table MCS_MBL_ALERT.
         * </p>       
         * @param:none.
         * @return List<MAlertsDto>
         * @throws: Exception
         * <blockquote>
         * <pre>
         * <font face="Courier New" size="2">
         * List<MAlertsDto> mAlertsDtoList = getMAlertDto();
         * </font>
         * </pre>
         * </blockquote>
         */

        public List<MAlertsDto> getMAlertDto()
        {
            logger.debug("Entering in MAlertDaoSql.getMAlertDto()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader reader = null;
            // The list is created before the try, so an empty table yields an empty list rather
            // than null.
            List<MAlertsDto> mAlertsDtoList = new List<MAlertsDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                selectCommand = _daoImpl.CreateIDbCommand(connection, SELECT_ALERTS_DTO);
                // The whole table is read with no filter or ORDER BY, so list order is whatever
                // the database returns; each row is mapped while the reader is still open.
                reader = selectCommand.ExecuteReader();
                while (reader.Read())
                {
                    mAlertsDtoList.Add(rsToDto(reader));
                }
            }
            catch (Exception e)
            {
                // Logs at fatal, then wraps the error in a plain Exception whose message starts
                // with the method name. Callers lose the original exception type but find it as
                // InnerException.
                logger.fatal("Exception in MAlertDaoSql.getMAlertDto()-" + e.Message, e);
                throw new Exception("Exception in MAlertDaoSql.getMAlertDto()-" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike: the reader is closed first, then the command
                // cancelled, then the connection closed. Each null check covers a failure that
                // came before that object was created.
                if (reader != null)
                    reader.Close();
                if (selectCommand != null)
                    selectCommand.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of MAlertDaoSql.getMAlertDto()");
            return mAlertsDtoList;
        }

        /**
          * 
          * Method: rsToDto
          * @param rs
          * @return
          * 
          */

        private MAlertsDto rsToDto(IDataReader rs)
        {
            // Builds one DTO from the reader's current row. Text columns go through the IDao's
            // getStringValue, while the audit columns use Convert directly. Convert.ToDateTime
            // throws on DBNull, so a null CREATE_TS or LAST_UPD_TS fails the whole read in
            // getMAlertDto. USER_ID is not set here.
            MAlertsDto mAlertsDto = new MAlertsDto();
            mAlertsDto.TYPE = this._daoImpl.getStringValue(rs, "Type");
            mAlertsDto.NAME = this._daoImpl.getStringValue(rs, "NAME");
            mAlertsDto.ALLOW = this._daoImpl.getStringValue(rs, "ALLOW");
            mAlertsDto.APPLICATION = this._daoImpl.getStringValue(rs, "APPLICATION");
            mAlertsDto.EMAIL = this._daoImpl.getStringValue(rs, "EMAIL");
            mAlertsDto.MOBILE_NOTIFICATION = this._daoImpl.getStringValue(rs, "MOBILE_NOTIFICATION");
            mAlertsDto.TEXT_MESSAGE = this._daoImpl.getStringValue(rs, "TEXT_MESSAGE");
            mAlertsDto.CREATE_TS = Convert.ToDateTime(rs["CREATE_TS"]);
            mAlertsDto.CREATE_USERID = Convert.ToString(rs["CREATE_USERID"]);
            mAlertsDto.LAST_UPD_TS = Convert.ToDateTime(rs["LAST_UPD_TS"]);
            mAlertsDto.LAST_UPD_USERID = Convert.ToString(rs["LAST_UPD_USERID"]);
            mAlertsDto.OFFICE_ID = Convert.ToString(rs["OFFICE_ID"]);
            mAlertsDto.WORKSTATION_ID = Convert.ToString(rs["WORKSTATION_ID"]);
            return mAlertsDto;

        }



        /**
         * 
         * Method: updateMAlertsDto
         * @param mAlertsDtoList
         * 
         */

        public void updateMAlertsDto(List<MAlertsDto> mAlertsDtoList)
        {
            // Updates the master rows of one TYPE per DTO, each over a fresh connection and
            // command. Rows before a failing one have already been executed when the error is
            // thrown, and a null list fails at the foreach and is rethrown wrapped.
            logger.debug("Entering in MAlertDaoSql.updateMAlertsDto()");
            IDbConnection connection = null;
            IDbCommand updateCommand = null;
            // i indexes the parameter array and is reset after each row, because the array is
            // rebuilt per row. Without the reset, the second row would start at parameters[9] and
            // run past its nine slots.
            int i = 0;
            try
            {
                foreach (MAlertsDto mAlertsDto in mAlertsDtoList)
                {
                    connection = _daoImpl.getDatabaseConnection();
                    updateCommand = _daoImpl.CreateIDbCommand(connection, UPDATE_ALERTS_DTO);
                    // Nine slots, one for each Populate call below; the count must change whenever
                    // the SQL gains or loses a placeholder.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(updateCommand, 9);
                    // Each name pairs with the same-named @ placeholder in UPDATE_ALERTS_DTO. The
                    // fill order differs from the SQL text, with TYPE first though it sits in the
                    // WHERE, so the pairing is by name.
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "TYPE", mAlertsDto.TYPE);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ALLOW", mAlertsDto.ALLOW);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "EMAIL", mAlertsDto.EMAIL);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "MOBILE_NOTIFICATION", mAlertsDto.MOBILE_NOTIFICATION);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "TEXT_MESSAGE", mAlertsDto.TEXT_MESSAGE);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mAlertsDto.LAST_UPD_TS);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mAlertsDto.LAST_UPD_USERID);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mAlertsDto.OFFICE_ID);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mAlertsDto.WORKSTATION_ID);
                    _daoImpl.AddRange(updateCommand, parameters);
                    // The affected-row count is discarded, so a TYPE with no master row passes
                    // without notice.
                    updateCommand.ExecuteNonQuery();
                    // Each row's connection is closed before the next opens (two open at once in
                    // the caller's transaction make it a distributed one).
                    connection.Close();
                    // Nulling after the close means that, after the last row, the finally block
                    // finds nothing left to cancel or close.
                    connection = null;
                    updateCommand = null;
                    i = 0;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MAlertDaoSql.updateMAlertsDto()-" + e.Message, e);
                throw new Exception("Exception in MAlertDaoSql.updateMAlertsDto()-" + e.Message, e);
            }
            finally
            {
                // These are non-null here only when a row failed after its connection or command
                // was made; the command is cancelled rather than disposed.
                if (updateCommand != null)
                {
                    updateCommand.Cancel();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of MAlertDaoSql.updateMAlertsDto()");
        }

        /// <summary>
        /// Returns the next history id from the sequence. It returns 0 if no row is read or the
        /// column holds DBNull, and a value outside the int range makes Convert.ToInt32 throw.
        /// </summary>
        public int getAlertHistSeq()
        {
            logger.debug("Entering MAlertDaoSql().getAlertHistSeq()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader reader = null;
            int getMax = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                selectCommand = _daoImpl.CreateIDbCommand(connection, GET_MCS_MBL_ALERT_HIST_SEQ);
                reader = selectCommand.ExecuteReader();
                if (reader.Read())
                {
                    // Example: a row holding 42 gives getMax 42, and a DBNull gives 0.
                    getMax = (reader["seq"] == DBNull.Value) ? 0 : Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MAlertDaoSql().getAlertHistSeq():" + e);
                throw new Exception("Exception in MAlertDaoSql().getAlertHistSeq():" + e.Message, e);
            }
            finally
            {
                // Here the command is disposed before the reader is closed, the reverse of the
                // order used by the other readers in this class.
                if (selectCommand != null)
                    selectCommand.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MAlertDaoSql().getAlertHistSeq()");
            return getMax;
        }

        /// <summary>
        /// Writes one history row per DTO, copying all of its fields, including the audit
        /// timestamps it carries rather than the current time, under an id drawn per row from
        /// getAlertHistSeq.
        /// </summary>
        public void insertMAlertsHistDto(List<MAlertsDto> mAlertsDtoList)
        {
            logger.debug("Entering in  MAlertDaoSql.insertMAlertsHistDto()");
            IDbConnection connection = null;
            IDbCommand updateCommand = null;
            int i = 0;
            try
            {
                foreach (MAlertsDto mAlertsDto in mAlertsDtoList)
                {
                    // The id is fetched over a second, separate connection before this insert's
                    // opens, so each history row costs two round trips.
                    int uid1 = this.getAlertHistSeq();
                    connection = _daoImpl.getDatabaseConnection();
                    updateCommand = _daoImpl.CreateIDbCommand(connection, INSERT_ALERTS_HISTORY_QUERY);
                    // Fourteen slots, matching the fourteen placeholders of
                    // INSERT_ALERTS_HISTORY_QUERY.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(updateCommand, 14);

                    // uid1 was drawn before this row's connection opened. If getAlertHistSeq
                    // fails, its wrapped exception is wrapped again here, so the message carries
                    // both method names.
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid1);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "TYPE", mAlertsDto.TYPE);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "NAME", mAlertsDto.NAME);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "APPLICATION", mAlertsDto.APPLICATION);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ALLOW", mAlertsDto.ALLOW);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "EMAIL", mAlertsDto.EMAIL);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "MOBILE_NOTIFICATION", mAlertsDto.MOBILE_NOTIFICATION);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "TEXT_MESSAGE", mAlertsDto.TEXT_MESSAGE);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mAlertsDto.WORKSTATION_ID);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mAlertsDto.CREATE_TS);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mAlertsDto.CREATE_USERID);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mAlertsDto.LAST_UPD_TS);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mAlertsDto.LAST_UPD_USERID);
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mAlertsDto.OFFICE_ID);
                    _daoImpl.AddRange(updateCommand, parameters);
                    updateCommand.ExecuteNonQuery();
                    // Closed and nulled per row, so each iteration opens a fresh connection and
                    // the finally block only sees objects from a row that failed.
                    connection.Close();
                    connection = null;
                    updateCommand = null;
                    // Reset so the next row's new fourteen-slot array is filled from index 0.
                    i = 0;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MAlertDaoSql.insertMAlertsHistDto()-" + e.Message, e);
                throw new Exception("Exception in MAlertDaoSql.insertMAlertsHistDto-" + e.Message, e);
            }
            finally
            {
                // Disposes the command of a failed row; here it is disposed rather than cancelled.
                if (updateCommand != null)
                    updateCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of MAlertDaoSql.insertMAlertsHistDto()");
        }

        /// <summary>
        /// Eleven columns of the per-user table. There are no EMAIL, MOBILE_NOTIFICATION or
        /// TEXT_MESSAGE columns, so only the allow flag is kept per user and type.
        /// </summary>
        private static string INSERT_ALERTS_MOBILE_USER_DTO_QUERY = " INSERT INTO " + SCHEMA_TRANS + ".MCS_MBL_USER_ALERT(\r\n" +
                                                    "USER_ID,\r\n" +
                                                    "TYPE,     \r\n" +
                                                    "NAME,                     \r\n" +
                                                    "APPLICATION,                   \r\n" +
                                                    "ALLOW,\r\n" +
                                                    "WORKSTATION_ID,                   \r\n" +
                                                    "CREATE_TS,                 \r\n" +
                                                    "CREATE_USERID,\r\n" +
                                                    "LAST_UPD_TS,\r\n" +
                                                    "LAST_UPD_USERID,\r\n" +
                                                    "OFFICE_ID)             \r\n" +
                                    "VALUES(         @USER_ID,\r\n" +
                                                    "@TYPE,\r\n" +
                                                    "@NAME,                    \r\n" +
                                                    "@APPLICATION,                  \r\n" +
                                                    "@ALLOW,\r\n" +
                                                    "@WORKSTATION_ID,                  \r\n" +
                                                    "@CREATE_TS,                \r\n" +
                                                    "@CREATE_USERID,\r\n" +
                                                    "@LAST_UPD_TS,\r\n" +
                                                    "@LAST_UPD_USERID,\r\n" +
                                                    "@OFFICE_ID)";

        /// <summary>
        /// Gives a user a personal copy of every master alert row plus two fixed extra types, with
        /// one insert per row, each over its own connection.
        /// </summary>
        public void insertAlertsMobileUserDto(string UserId)
        {
            logger.debug("Entering in  MAlertDaoSql.insertAlertsMobileUserDto()");

            // The master read runs over its own connection and finishes before any insert starts.
            // It sits outside this method's try, so its failure surfaces with only getMAlertDto's
            // wrapping.
            List<MAlertsDto> insertAlertsMobileUserDtoList = this.getMAlertDto();
            // The two extra rows are added only when the master table has rows, since they borrow
            // audit fields from the first one; an empty table means nothing is inserted. Example:
            // three master rows give five inserts, the last two of types MBL_ALT_STATUS and
            // IRP_STATUS, both with ALLOW Y.
            if (insertAlertsMobileUserDtoList.Count > 0)
            {
                insertAlertsMobileUserDtoList.Add(addNewRecordAlertsMobileUserDto("MBL_ALT_STATUS", "MOBILE ALERT", "ENT", "Y", insertAlertsMobileUserDtoList[0]));
                insertAlertsMobileUserDtoList.Add(addNewRecordAlertsMobileUserDto("IRP_STATUS", "IRP ALERT STATUS", "IRP", "Y", insertAlertsMobileUserDtoList[0]));
            }
            IDbConnection connection = null;
            IDbCommand updateCommand = null;
            int i = 0;
            try
            {
                foreach (MAlertsDto mAlertsDto in insertAlertsMobileUserDtoList)
                {
                    connection = this._daoImpl.getDatabaseConnection();
                    updateCommand = this._daoImpl.CreateIDbCommand(connection, INSERT_ALERTS_MOBILE_USER_DTO_QUERY);
                    // Eleven slots, one per column of INSERT_ALERTS_MOBILE_USER_DTO_QUERY; the
                    // unset EMAIL and message fields of the two added rows are never read.
                    IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(updateCommand, 11);
                    // Every row is stored under the given UserId, while the master rows'
                    // CREATE_USERID and LAST_UPD_USERID are kept as they were.
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", UserId);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "TYPE", mAlertsDto.TYPE);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "NAME", mAlertsDto.NAME);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "APPLICATION", mAlertsDto.APPLICATION);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ALLOW", mAlertsDto.ALLOW);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mAlertsDto.WORKSTATION_ID);
                    // Both timestamps are the current time at each insert, so the CREATE_TS and
                    // LAST_UPD_TS copied from the master rows are never written, and each row gets
                    // its own DateTime.Now.
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", DateTime.Now);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mAlertsDto.CREATE_USERID);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", DateTime.Now);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mAlertsDto.LAST_UPD_USERID);
                    this._daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mAlertsDto.OFFICE_ID);
                    this._daoImpl.AddRange(updateCommand, parameters);
                    updateCommand.ExecuteNonQuery();
                    if (connection != null)
                        connection.Close();
                    // Reset so the next row's new array is filled from index 0.
                    i = 0;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MAlertDaoSql.insertAlertsMobileUserDto()-" + e.Message, e);
                throw new Exception("Exception in MAlertDaoSql.insertAlertsMobileUserDto-" + e.Message, e);
            }
            finally
            {
                if (updateCommand != null)
                    updateCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of MAlertDaoSql.insertAlertsMobileUserDto()");
        }


        /// <summary>
        /// Makes a DTO of the given type, name, application and allow flag, copying the audit and
        /// location fields of mAlertsDtoPass. EMAIL, MOBILE_NOTIFICATION, TEXT_MESSAGE and USER_ID
        /// stay unset, and a null mAlertsDtoPass throws NullReferenceException at the first copy.
        /// </summary>
        public MAlertsDto addNewRecordAlertsMobileUserDto(string Type, string Name, string Application, string Allow, MAlertsDto mAlertsDtoPass)
        {
            MAlertsDto mAlertsDto = new MAlertsDto();
            mAlertsDto.TYPE = Type;
            mAlertsDto.NAME = Name;
            mAlertsDto.APPLICATION = Application;
            mAlertsDto.ALLOW = Allow;
            mAlertsDto.CREATE_TS = mAlertsDtoPass.CREATE_TS;
            mAlertsDto.CREATE_USERID = mAlertsDtoPass.CREATE_USERID;
            mAlertsDto.LAST_UPD_TS = mAlertsDtoPass.LAST_UPD_TS;
            mAlertsDto.LAST_UPD_USERID = mAlertsDtoPass.LAST_UPD_USERID;
            mAlertsDto.OFFICE_ID = mAlertsDtoPass.OFFICE_ID;
            mAlertsDto.WORKSTATION_ID = mAlertsDtoPass.WORKSTATION_ID;
            return mAlertsDto;
        }


        /**
         * 
         * Method: rsToDtoWithUserID
         * @param rs
         * @return
         * 
         */

        private MAlertsDto rsToDtoWithUserID(IDataReader rs)
        {
            // Maps a user-alert row. Unlike rsToDto, every column goes through Convert rather than
            // the IDao helpers, and USER_ID is read while EMAIL, MOBILE_NOTIFICATION and
            // TEXT_MESSAGE are not.
            MAlertsDto mAlertsDto = new MAlertsDto();
            mAlertsDto.USER_ID = Convert.ToString(rs["USER_ID"]);
            mAlertsDto.TYPE = Convert.ToString(rs["Type"]);
            mAlertsDto.NAME = Convert.ToString(rs["NAME"]);
            mAlertsDto.ALLOW = Convert.ToString(rs["ALLOW"]);
            mAlertsDto.APPLICATION = Convert.ToString(rs["APPLICATION"]);
            mAlertsDto.CREATE_TS = Convert.ToDateTime(rs["CREATE_TS"]);
            mAlertsDto.CREATE_USERID = Convert.ToString(rs["CREATE_USERID"]);
            mAlertsDto.LAST_UPD_TS = Convert.ToDateTime(rs["LAST_UPD_TS"]);
            mAlertsDto.LAST_UPD_USERID = Convert.ToString(rs["LAST_UPD_USERID"]);
            mAlertsDto.OFFICE_ID = Convert.ToString(rs["OFFICE_ID"]);
            mAlertsDto.WORKSTATION_ID = Convert.ToString(rs["WORKSTATION_ID"]);

            return mAlertsDto;

        }

        /// <summary>
        /// Parameterised on USER_ID, so the id is bound as a value rather than spliced into the SQL
        /// text.
        /// </summary>
        private static string SELECT_ALERTS_DTO_WITH_USER_ID = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_MBL_USER_ALERT where USER_ID=@USER_ID";

        public List<MAlertsDto> getAlertsDtoWithUserID(string USER_ID)
        {
            logger.debug("Entering in MAlertDaoSql.getAlertsDtoWithUserID()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader reader = null;
            List<MAlertsDto> mAlertsDtoList = new List<MAlertsDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                selectCommand = _daoImpl.CreateIDbCommand(connection, SELECT_ALERTS_DTO_WITH_USER_ID);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, 1);
                // A single slot, index 0, holds the user id.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "USER_ID", USER_ID);
                _daoImpl.AddRange(selectCommand, parameters);
                reader = selectCommand.ExecuteReader();
                // A user with no rows gives an empty list, as before insertAlertsMobileUserDto has
                // run for that user.
                while (reader.Read())
                {
                    mAlertsDtoList.Add(rsToDtoWithUserID(reader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MAlertDaoSql.getAlertsDtoWithUserID()-" + e.Message, e);
                throw new Exception("Exception in MAlertDaoSql.getAlertsDtoWithUserID()-" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (selectCommand != null)
                    selectCommand.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of MAlertDaoSql.getAlertsDtoWithUserID()");
            return mAlertsDtoList;
        }
        /// <summary>
        /// Matches on both TYPE and USER_ID, so it touches one user's row of one alert type. Only
        /// ALLOW and the audit columns change.
        /// </summary>
        private static string UPDATE_ALERTS_MOBILE_USER_DTO = "UPDATE " + SCHEMA_TRANS + ".MCS_MBL_USER_ALERT " +
                                               "SET ALLOW=@ALLOW,\r\n" +
                                                    "LAST_UPD_TS=@LAST_UPD_TS,\r\n" +
                                                    "LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
                                                    "OFFICE_ID = @OFFICE_ID,\r\n" +
                                                    "WORKSTATION_ID = @WORKSTATION_ID\r\n" +
                                            "WHERE \r\n" +
                                                "TYPE=@TYPE AND USER_ID=@USER_ID";
        /**
        * 
        * <p><b>Description:</b> updates to MCS_MBL_USER_ALERT
        * @param mdAlertStatusDto
        * @return number of rows updated
        * 
        */
        public int updateAlertsMobileUserDto(MAlertStatusDtoList mdAlertStatusDto)
        {
            // Sets one alert of one user from the request, reading only the first entry of
            // mAlertStatusDtoList. Its STATUS_NAME selects the TYPE and its STATUS_VALUE becomes
            // ALLOW, and an empty list throws at the index and is rethrown wrapped.
            logger.debug("Entering in MAlertDaoSql.updateAlertsMobileUserDto()");
            IDbConnection connection = null;
            IDbCommand updateCommand = null;
            int i = 0;
            int rowUpdated = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                updateCommand = _daoImpl.CreateIDbCommand(connection, UPDATE_ALERTS_MOBILE_USER_DTO);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(updateCommand, 7);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TYPE", mdAlertStatusDto.mAlertStatusDtoList[0].STATUS_NAME);
                // true is stored as Y and false as N, the same Y used for the two rows added by
                // insertAlertsMobileUserDto.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ALLOW", (mdAlertStatusDto.mAlertStatusDtoList[0].STATUS_VALUE ? "Y" : "N"));
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", DateTime.Now);
                // The request's USER_ID, read through BaseReqDto, is both the updater and the row
                // key, so the row changed belongs to the requesting user id.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", ((BaseReqDto)mdAlertStatusDto).USER_ID);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mdAlertStatusDto.Office_ID);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mdAlertStatusDto.Workstation_ID);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", ((BaseReqDto)mdAlertStatusDto).USER_ID);
                _daoImpl.AddRange(updateCommand, parameters);
                // Returns the count of rows changed. It is 0 when the user has no row of that
                // TYPE, for example before insertAlertsMobileUserDto has run for them.
                rowUpdated = updateCommand.ExecuteNonQuery();
                connection = null;
                updateCommand = null;
                i = 0;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MAlertDaoSql.updateAlertsMobileUserDto()-" + e.Message, e);
                throw new Exception("Exception in MAlertDaoSql.updateAlertsMobileUserDto()-" + e.Message, e);
            }
            finally
            {
                if (updateCommand != null)
                {
                    updateCommand.Cancel();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of MAlertDaoSql.updateAlertsMobileUserDto()");
            return rowUpdated;
        }


        /**
          *<p><b>Usage :</b>The method is used to get all the MAlertsMessagesDto alerts</p>
          *
          * @since 2012-Apr-01 
          * @param Integer alert_ID           
          * @return MAlertMessageDto list
          * @justification Fetching the message based on Alert_id and alert_message
          */
        private static string SELECT_ALERT_MESSAGES_DTO = "SELECT ALERT_ID,LANGUAGE_PREFERENCE,MESSAGES FROM " + SCHEMA_TRANS + ".MCS_ALERT_MESSAGE where ALERT_ID=@ALERT_ID";

        /// <summary>
        /// Fetches the message texts of one alert id, each row carrying a LANGUAGE_PREFERENCE and
        /// its text; an id with no rows yields an empty list.
        /// </summary>
        public List<MAlertMessageDto> getMAlertMessagesDto(int Alert_ID)
        {
            logger.debug("Entering in MAlertDaoSql.getMAlertMessagesDto()");
            IDbConnection connection = null;
            IDbCommand selectCommand = null;
            IDataReader reader = null;
            List<MAlertMessageDto> mAlertMessagesDtoList = new List<MAlertMessageDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                selectCommand = _daoImpl.CreateIDbCommand(connection, SELECT_ALERT_MESSAGES_DTO);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(selectCommand, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ALERT_ID", Alert_ID);
                _daoImpl.AddRange(selectCommand, parameters);
                reader = selectCommand.ExecuteReader();
                while (reader.Read())
                {
                    mAlertMessagesDtoList.Add(rsToMAlertMessageDto(reader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MAlertDaoSql.getMAlertMessagesDto()-" + e.Message, e);
                throw new Exception("Exception in MAlertDaoSql.getMAlertMessagesDto()-" + e.Message, e);
            }
            finally
            {
                // Same cleanup order as getMAlertDto: reader, then command cancel, then
                // connection.
                if (reader != null)
                    reader.Close();
                if (selectCommand != null)
                    selectCommand.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Ending of MAlertDaoSql.getMAlertMessagesDto()");
            return mAlertMessagesDtoList;
        }

        /// <summary>
        /// This method converts the critiria to a DTO Object.
        /// </summary>
        /// <param name="rs"></param>
        /// <returns>Utility.Standard.Dto.Mobile.MAlertMessageDto</returns>
        private MAlertMessageDto rsToMAlertMessageDto(IDataReader rs)
        {
            // Reads only the three selected columns, and the column MESSAGES lands in the property
            // MESSAGE.
            MAlertMessageDto mAlertMessageDto = new MAlertMessageDto();
            mAlertMessageDto.ALERT_ID = _daoImpl.getIntValue(rs, "ALERT_ID");
            mAlertMessageDto.LANGUAGE_PREFERENCE = _daoImpl.getStringValue(rs, "LANGUAGE_PREFERENCE");
            mAlertMessageDto.MESSAGE = _daoImpl.getStringValue(rs, "MESSAGES");
            return mAlertMessageDto;
        }
    }

}
