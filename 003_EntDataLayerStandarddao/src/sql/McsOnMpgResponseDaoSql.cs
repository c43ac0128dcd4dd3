/*
 * Reads and writes rows of the MCS_ON_MPG_RESPONSE table as McsOnMpgResponseDto objects, through
 * an IDao supplied at construction that provides connections, commands, parameters and typed
 * column readers. Each public method opens its own connection, builds a command from one of the
 * static SQL strings, fills the parameters in sequence, runs the command and releases the command,
 * reader and connection in a finally block. Both lookups use rsToDto to turn the current row into
 * a DTO. Insert draws a new UID from a database sequence through getMcsOnMpgResponseUidSeq when
 * the DTO has none. Database errors are logged and rethrown as a plain Exception that wraps the
 * original.
 */
using System;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using System.Collections.Generic;
using System.Data.Common;

namespace EntDataLayer.Standard.dao.sql
{
    /// <summary>
    /// Each method works on its own connection and keeps no row data between calls, so the only
    /// state shared across calls is the IDao and the logger set in the constructor.
    /// </summary>
    public class McsOnMpgResponseDaoSql : BasicDao, McsOnMpgResponseDao
    {
        /// <summary>
        /// Every connection, command, parameter and column read in this class goes through the IDao
        /// stored here, so the database provider and connection settings come from whoever builds
        /// this object.
        /// </summary>
        public McsOnMpgResponseDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsOnMpgResponseDaoSql));
            _isInitialized = true;
        }
        #region SQL_INSERT_SQL
        /// <summary>
        /// Static field initializers run once when the type is initialized, so the SCHEMA value at
        /// that moment is fixed into this text for the life of the process. The 29 columns here,
        /// their @ placeholders and the 29 Populate calls in insertMcsOnMpgResponseDto must stay in
        /// the same set and order when a column is added or removed.
        /// </summary>
        private static string SQL_INSERT_MCS_ON_MPG_RESPONSE = "Insert into "+SCHEMA+@".MCS_ON_MPG_RESPONSE
            (ACCESSID,
             ACCESSPASSWORD,
             AMOUNT,
             AUTH_CD,
             CARD_HOLDERNAME,
             CARD_NBR,
             CARD_TYPE,
             CODE1,
             CODE2,
             CONFIRMATION_NBR,
             CREATE_TS,
             CREATE_USERID,
             EFF_DT,
             ENCODED_MESSAGE,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MESSAGE2,
             OPERTATION_NAMETYPE,
             PROVIDER,
             PROVIDER_URL,
             REF_NBR,
             RESULT1,
             RESULT2,
             RESULT3,
             CODE3,
             TERMINAL_ID,
             TRANSACTION_ID,
             TXNDATETIME,
             UID)
            values
            (@ACCESSID,
             @ACCESSPASSWORD,
             @AMOUNT,
             @AUTH_CD,
             @CARD_HOLDERNAME,
             @CARD_NBR,
             @CARD_TYPE,
             @CODE1,
             @CODE2,
             @CONFIRMATION_NBR,
             @CREATE_TS,
             @CREATE_USERID,
             @EFF_DT,
             @ENCODED_MESSAGE,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @MESSAGE2,
             @OPERTATION_NAMETYPE,
             @PROVIDER,
             @PROVIDER_URL,
             @REF_NBR,
             @RESULT1,
             @RESULT2,
             @RESULT3,
             @CODE3,
             @TERMINAL_ID,
             @TRANSACTION_ID,
             @TXNDATETIME,
             @UID)";
        #endregion SQL_INSERT_SQL

        #region SQL_GET_SQL
        /// <summary>
        /// Selects every column, so rsToDto can read each column it maps by name from the same row.
        /// </summary>
        private static string SQL_GET_MCS_ON_MPG_RESPONSE = "Select * from "+SCHEMA+@".MCS_ON_MPG_RESPONSE
            where UID = @UID";
        #endregion SQL_GET_SQL

        #region SQL_UPDATE_SQL
        /// <summary>
        /// Overwrites all 28 non-key columns, CREATE_TS and CREATE_USERID included, with the DTO's
        /// values. A caller that passes a partly filled DTO replaces the stored values of the
        /// fields it left empty.
        /// </summary>
        private static string SQL_UPDATE_MCS_ON_MPG_RESPONSE = "Update "+SCHEMA+@".MCS_ON_MPG_RESPONSE
            set ACCESSID = @ACCESSID,
                ACCESSPASSWORD = @ACCESSPASSWORD,
                AMOUNT = @AMOUNT,
                AUTH_CD = @AUTH_CD,
                CARD_HOLDERNAME = @CARD_HOLDERNAME,
                CARD_NBR = @CARD_NBR,
                CARD_TYPE = @CARD_TYPE,
                CODE1 = @CODE1,
                CODE2 = @CODE2,
                CONFIRMATION_NBR = @CONFIRMATION_NBR,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                EFF_DT = @EFF_DT,
                ENCODED_MESSAGE = @ENCODED_MESSAGE,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MESSAGE2 = @MESSAGE2,
                OPERTATION_NAMETYPE = @OPERTATION_NAMETYPE,
                PROVIDER = @PROVIDER,
                PROVIDER_URL = @PROVIDER_URL,
                REF_NBR = @REF_NBR,
                RESULT1 = @RESULT1,
                RESULT2 = @RESULT2,
                RESULT3 = @RESULT3,
                CODE3 = @CODE3,
                TERMINAL_ID = @TERMINAL_ID,
                TRANSACTION_ID = @TRANSACTION_ID,
                TXNDATETIME = @TXNDATETIME
            where UID = @UID
";
        #endregion SQL_UPDATE_SQL

        #region SQL_DELETE_SQL
        /// <summary>
        /// Removes at most the rows whose UID equals the parameter; an unknown UID matches nothing
        /// and runs without error.
        /// </summary>
        private static string SQL_DELETE_MCS_ON_MPG_RESPONSE = "Delete from "+SCHEMA+@".MCS_ON_MPG_RESPONSE
            where UID = @UID";
        #endregion SQL_DELETE_SQL
        #region SQL_FIND_SQL
        #endregion SQL_FIND_SQL

        /// <summary>
        /// Inserts one row built from every DTO field. A Uid of 0 asks for a generated key, and any
        /// other value is inserted as given, so a UID already present in the table reaches the
        /// database unchanged.
        /// </summary>
        public void insertMcsOnMpgResponseDto(McsOnMpgResponseDto mcsOnMpgResponseDto)
        {
            logger.debug("Entering McsOnMpgResponseDaoSql.insertMcsOnMpgResponseDto");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                // The DTO is changed in place, so the caller sees the generated Uid after return.
                // It is assigned before the insert runs, so it stays on the DTO even when the
                // insert then fails. Example: Uid 0 and a sequence value of 1001 give dto.Uid =
                // 1001 and a row with UID 1001.
                if (mcsOnMpgResponseDto.Uid == 0)
                {
                    // Runs on a separate connection that is opened and closed before the insert
                    // connection is opened. If the sequence query returns no row, the value is 0
                    // and the insert goes ahead with UID 0.
                    mcsOnMpgResponseDto.Uid = getMcsOnMpgResponseUidSeq();
                }
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_ON_MPG_RESPONSE);
                // One slot for each of the 29 placeholders in the INSERT text. iParmIndex fills
                // the slots in column order, so a new column needs both a larger count here and a
                // new Populate call, or the array runs out of slots or keeps an empty one.
                IDbDataParameter[] dbdParm = _daoImpl.CreateIDbDataParameter(dbCmd, 29);
                int iParmIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "ACCESSID", mcsOnMpgResponseDto.Accessid); //ACCESSID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "ACCESSPASSWORD", mcsOnMpgResponseDto.Accesspassword); //ACCESSPASSWORD
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "AMOUNT", mcsOnMpgResponseDto.Amount); //AMOUNT
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "AUTH_CD", mcsOnMpgResponseDto.AuthCd); //AUTH_CD
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CARD_HOLDERNAME", mcsOnMpgResponseDto.CardHoldername); //CARD_HOLDERNAME
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CARD_NBR", mcsOnMpgResponseDto.CardNbr); //CARD_NBR
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CARD_TYPE", mcsOnMpgResponseDto.CardType); //CARD_TYPE
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CODE1", mcsOnMpgResponseDto.Code1); //CODE1
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CODE2", mcsOnMpgResponseDto.Code2); //CODE2
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CONFIRMATION_NBR", mcsOnMpgResponseDto.ConfirmationNbr); //CONFIRMATION_NBR
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CREATE_TS", mcsOnMpgResponseDto.CreateTs); //CREATE_TS
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CREATE_USERID", mcsOnMpgResponseDto.CreateUserid); //CREATE_USERID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "EFF_DT", mcsOnMpgResponseDto.EffDt); //EFF_DT
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "ENCODED_MESSAGE", mcsOnMpgResponseDto.EncodedMessage); //ENCODED_MESSAGE
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "LAST_UPD_TS", mcsOnMpgResponseDto.LastUpdTs); //LAST_UPD_TS
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "LAST_UPD_USERID", mcsOnMpgResponseDto.LastUpdUserid); //LAST_UPD_USERID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "MESSAGE2", mcsOnMpgResponseDto.Message2); //MESSAGE2
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "OPERTATION_NAMETYPE", mcsOnMpgResponseDto.OpertationNametype); //OPERTATION_NAMETYPE
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "PROVIDER", mcsOnMpgResponseDto.Provider); //PROVIDER
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "PROVIDER_URL", mcsOnMpgResponseDto.ProviderUrl); //PROVIDER_URL
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "REF_NBR", mcsOnMpgResponseDto.RefNbr); //REF_NBR
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "RESULT1", mcsOnMpgResponseDto.Result1); //RESULT1
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "RESULT2", mcsOnMpgResponseDto.Result2); //RESULT2
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "RESULT3", mcsOnMpgResponseDto.Result3); //RESULT3
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CODE3", mcsOnMpgResponseDto.Code3); //CODE3
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "TERMINAL_ID", mcsOnMpgResponseDto.TerminalId); //TERMINAL_ID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "TRANSACTION_ID", mcsOnMpgResponseDto.TransactionId); //TRANSACTION_ID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "TXNDATETIME", mcsOnMpgResponseDto.Txndatetime); //TXNDATETIME
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "UID", mcsOnMpgResponseDto.Uid); //UID

                // Parameters are attached only after all 29 are filled, so the command never holds
                // a partly built set.
                _daoImpl.AddRange(dbCmd, dbdParm);

                // The affected-row count is not checked; a failed insert shows up only as a
                // DbException.
                dbCmd.ExecuteNonQuery();

            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in McsOnMpgResponseDaoSql.insertMcsOnMpgResponseDto-Data" + dbex.Message);
                throw new Exception("Exception in McsOnMpgResponseDaoSql.insertMcsOnMpgResponseDto:" + dbex.Message, dbex);
            }
            finally
            {
                // The null checks cover failures before the command or connection was assigned,
                // for example when getting the connection throws.
                if (dbCmd != null)
                    dbCmd.Dispose();

                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting McsOnMpgResponseDaoSql.insertMcsOnMpgResponseDto");
        }

        /// <summary>
        /// Looks up a row by its integer key, returning null when no row has that UID. The string
        /// overload below is chosen instead when a transaction id string is passed.
        /// </summary>
        public McsOnMpgResponseDto getMcsOnMpgResponseDto(int uid)
        {
            logger.debug("Entering McsOnMpgResponseDaoSql.McsOnMpgResponseDto");
            // This dictionary is used only to print the lookup key into the fatal log when the
            // query fails.
            Dictionary<String, object> dParm = new Dictionary<String, object>();
            dParm.Add("uid", uid);

            McsOnMpgResponseDto mcsOnMpgResponseDto = null;

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_ON_MPG_RESPONSE);
                // A single slot for the @UID placeholder in the WHERE clause.
                IDbDataParameter[] dbdParm = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int iParmIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "UID", uid);

                _daoImpl.AddRange(dbCmd, dbdParm);

                dr = dbCmd.ExecuteReader();

                // Only the first row is read. UID is the lookup key, and any further rows are
                // ignored without error.
                if (dr.Read())
                {
                    // rsToDto expects the reader already moved onto a row, which the Read call
                    // above has done.
                    mcsOnMpgResponseDto = rsToDto(dr);
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in McsOnMpgResponseDaoSql.McsOnMpgResponseDto-Data[" + SerializationUtil.GiveStringOfParas(dParm) + "]:" + dbex.Message);
                throw new Exception("Exception in McsOnMpgResponseDaoSql.McsOnMpgResponseDto:" + dbex.Message, dbex);
            }
            finally
            {
                // The command, the reader and the connection are released here whether the read
                // succeeded, found nothing or threw.
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();

                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting McsOnMpgResponseDaoSql.McsOnMpgResponseDto");
            return mcsOnMpgResponseDto;
        }

        /// <summary>
        /// Writes every field of the DTO over the row whose UID equals dto.Uid. If no row has that
        /// UID, nothing changes and no error is raised, because the affected-row count is ignored.
        /// </summary>
        public void updateMcsOnMpgResponseDto(McsOnMpgResponseDto mcsOnMpgResponseDto)
        {
            logger.debug("Entering McsOnMpgResponseDaoSql.updateMcsOnMpgResponseDto");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_ON_MPG_RESPONSE);
                // 28 SET values plus the UID used in the WHERE clause, filled in the same order as
                // the SQL text, with UID last.
                IDbDataParameter[] dbdParm = _daoImpl.CreateIDbDataParameter(dbCmd, 29);
                int iParmIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "ACCESSID", mcsOnMpgResponseDto.Accessid); //ACCESSID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "ACCESSPASSWORD", mcsOnMpgResponseDto.Accesspassword); //ACCESSPASSWORD
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "AMOUNT", mcsOnMpgResponseDto.Amount); //AMOUNT
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "AUTH_CD", mcsOnMpgResponseDto.AuthCd); //AUTH_CD
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CARD_HOLDERNAME", mcsOnMpgResponseDto.CardHoldername); //CARD_HOLDERNAME
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CARD_NBR", mcsOnMpgResponseDto.CardNbr); //CARD_NBR
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CARD_TYPE", mcsOnMpgResponseDto.CardType); //CARD_TYPE
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CODE1", mcsOnMpgResponseDto.Code1); //CODE1
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CODE2", mcsOnMpgResponseDto.Code2); //CODE2
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CONFIRMATION_NBR", mcsOnMpgResponseDto.ConfirmationNbr); //CONFIRMATION_NBR
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CREATE_TS", mcsOnMpgResponseDto.CreateTs); //CREATE_TS
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CREATE_USERID", mcsOnMpgResponseDto.CreateUserid); //CREATE_USERID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "EFF_DT", mcsOnMpgResponseDto.EffDt); //EFF_DT
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "ENCODED_MESSAGE", mcsOnMpgResponseDto.EncodedMessage); //ENCODED_MESSAGE
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "LAST_UPD_TS", mcsOnMpgResponseDto.LastUpdTs); //LAST_UPD_TS
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "LAST_UPD_USERID", mcsOnMpgResponseDto.LastUpdUserid); //LAST_UPD_USERID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "MESSAGE2", mcsOnMpgResponseDto.Message2); //MESSAGE2
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "OPERTATION_NAMETYPE", mcsOnMpgResponseDto.OpertationNametype); //OPERTATION_NAMETYPE
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "PROVIDER", mcsOnMpgResponseDto.Provider); //PROVIDER
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "PROVIDER_URL", mcsOnMpgResponseDto.ProviderUrl); //PROVIDER_URL
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "REF_NBR", mcsOnMpgResponseDto.RefNbr); //REF_NBR
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "RESULT1", mcsOnMpgResponseDto.Result1); //RESULT1
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "RESULT2", mcsOnMpgResponseDto.Result2); //RESULT2
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "RESULT3", mcsOnMpgResponseDto.Result3); //RESULT3
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "CODE3", mcsOnMpgResponseDto.Code3); //CODE3
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "TERMINAL_ID", mcsOnMpgResponseDto.TerminalId); //TERMINAL_ID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "TRANSACTION_ID", mcsOnMpgResponseDto.TransactionId); //TRANSACTION_ID
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "TXNDATETIME", mcsOnMpgResponseDto.Txndatetime); //TXNDATETIME
                // UID fills only the WHERE condition; the UPDATE text never changes the key
                // itself.
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "UID", mcsOnMpgResponseDto.Uid); //UID

                _daoImpl.AddRange(dbCmd, dbdParm);

                dbCmd.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in McsOnMpgResponseDaoSql.updateMcsOnMpgResponseDto-Data" + dbex.Message);
                throw new Exception("Exception in McsOnMpgResponseDaoSql.updateMcsOnMpgResponseDto:" + dbex.Message, dbex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();

                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting McsOnMpgResponseDaoSql.updateMcsOnMpgResponseDto");
        }

        /// <summary>
        /// Deletes by UID and reports nothing back. The caller cannot tell from this method whether
        /// a row existed, because ExecuteNonQuery's count is discarded.
        /// </summary>
        public void deleteMcsOnMpgResponseDto(int uid)
        {
            logger.debug("Entering McsOnMpgResponseDaoSql.deleteMcsOnMpgResponseDto");
            Dictionary<String, object> dParm = new Dictionary<String, object>();
            dParm.Add("uid", uid);

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_ON_MPG_RESPONSE);
                // One slot for the @UID placeholder.
                IDbDataParameter[] dbdParm = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int iParmIndex = 0;
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "UID", uid);

                _daoImpl.AddRange(dbCmd, dbdParm);

                dbCmd.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                // The log line includes the UID through the dParm dictionary, so a failed delete
                // can be traced to the row it targeted.
                logger.fatal("Exception in McsOnMpgResponseDaoSql.deleteMcsOnMpgResponseDto-Data[" + SerializationUtil.GiveStringOfParas(dParm) + "]:" + dbex.Message);
                throw new Exception("Exception in McsOnMpgResponseDaoSql.deleteMcsOnMpgResponseDto:" + dbex.Message, dbex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();

                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting McsOnMpgResponseDaoSql.deleteMcsOnMpgResponseDto");
        }

        /// <summary>
        /// Maps the current reader row to a new DTO and returns null only when the reader itself is
        /// null. Each column is read by name with a typed getter: AMOUNT as decimal, CREATE_TS,
        /// EFF_DT, LAST_UPD_TS and TXNDATETIME as DateTime, UID as int and all the others as
        /// strings. Renaming a column in the table requires changing the matching name here.
        /// </summary>
        private McsOnMpgResponseDto rsToDto(IDataReader reader)
        {
            McsOnMpgResponseDto dto = null;
            if (reader != null)
            {
                // A new DTO is built for each row, so callers never share an instance through this
                // method.
                dto = new McsOnMpgResponseDto();

                dto.Accessid = _daoImpl.getStringValue(reader, "ACCESSID");
                dto.Accesspassword = _daoImpl.getStringValue(reader, "ACCESSPASSWORD");
                dto.Amount = _daoImpl.getDecimalValue(reader, "AMOUNT");
                dto.AuthCd = _daoImpl.getStringValue(reader, "AUTH_CD");
                dto.CardHoldername = _daoImpl.getStringValue(reader, "CARD_HOLDERNAME");
                dto.CardNbr = _daoImpl.getStringValue(reader, "CARD_NBR");
                dto.CardType = _daoImpl.getStringValue(reader, "CARD_TYPE");
                dto.Code1 = _daoImpl.getStringValue(reader, "CODE1");
                dto.Code2 = _daoImpl.getStringValue(reader, "CODE2");
                dto.ConfirmationNbr = _daoImpl.getStringValue(reader, "CONFIRMATION_NBR");
                dto.CreateTs = _daoImpl.getDateTimeValue(reader, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(reader, "CREATE_USERID");
                dto.EffDt = _daoImpl.getDateTimeValue(reader, "EFF_DT");
                dto.EncodedMessage = _daoImpl.getStringValue(reader, "ENCODED_MESSAGE");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                dto.Message2 = _daoImpl.getStringValue(reader, "MESSAGE2");
                dto.OpertationNametype = _daoImpl.getStringValue(reader, "OPERTATION_NAMETYPE");
                dto.Provider = _daoImpl.getStringValue(reader, "PROVIDER");
                dto.ProviderUrl = _daoImpl.getStringValue(reader, "PROVIDER_URL");
                dto.RefNbr = _daoImpl.getStringValue(reader, "REF_NBR");
                dto.Result1 = _daoImpl.getStringValue(reader, "RESULT1");
                dto.Result2 = _daoImpl.getStringValue(reader, "RESULT2");
                dto.Result3 = _daoImpl.getStringValue(reader, "RESULT3");
                dto.Code3 = _daoImpl.getStringValue(reader, "CODE3");
                dto.TerminalId = _daoImpl.getStringValue(reader, "TERMINAL_ID");
                dto.TransactionId = _daoImpl.getStringValue(reader, "TRANSACTION_ID");
                dto.Txndatetime = _daoImpl.getDateTimeValue(reader, "TXNDATETIME");
                dto.Uid = _daoImpl.getIntValue(reader, "UID");
            }
            return dto;
        }

        /// <summary>
        /// Uses the SCHEMA_TRANS prefix rather than SCHEMA, so the sequence can live under a
        /// different schema from the table. NEXT VALUE FOR advances the sequence on each call, even
        /// if the insert that uses the value later fails, so UIDs can have gaps.
        /// </summary>
        private static string GET_MCS_ON_MPG_RESPONSE_UID_SEQUENCE_SEQ =
            "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_ON_MPG_RESPONSE__UID AS seq";

        /// <summary>
        /// Returns the next value of the UID sequence, or 0 if the query yields no row. Insert
        /// treats 0 as "no key yet", so 0 is never a useful UID in this table.
        /// </summary>
        public int getMcsOnMpgResponseUidSeq()
        {
            logger.debug("Entering McsOnMpgResponseDaoSql.McsOnMpgResponseUidSeq");
            int iSeq = 0;

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();

                // The command has no parameters, so no parameter array or AddRange call is needed
                // before running it.
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_MCS_ON_MPG_RESPONSE_UID_SEQUENCE_SEQ);

                dr = dbCmd.ExecuteReader();

                if (dr.Read())
                {
                    // The value is read through the column alias "seq" set in the SQL text, and
                    // Convert.ToInt32 turns the provider's numeric type into an int. It throws if
                    // the value does not fit in an int, and that exception is wrapped by the
                    // general catch below.
                    iSeq = Convert.ToInt32(dr["seq"]);
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("DbException in McsOnMpgResponseDaoSql.McsOnMpgResponseUidSeq:" + dbex);
                throw new Exception("DbException in McsOnMpgResponseDaoSql.McsOnMpgResponseUidSeq:" + dbex.Message,
                                    dbex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsOnMpgResponseDaoSql.McsOnMpgResponseUidSeq:" + ex);
                throw new Exception("Exception in McsOnMpgResponseDaoSql.McsOnMpgResponseUidSeq:" + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();

                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting McsOnMpgResponseDaoSql.McsOnMpgResponseUidSeq");
            return iSeq;
        }

        #region SQL_GET_SQL
        /// <summary>
        /// TRANSACTION_ID is matched exactly. The query has no ORDER BY, so if several rows share a
        /// transaction id, the database decides which one comes back first.
        /// </summary>
        private static string SQL_GET_MCS_ON_MPG_RESPONSE_TRANSACTION_ID = "Select * from "+SCHEMA+@".MCS_ON_MPG_RESPONSE
            where TRANSACTION_ID = @TRANSACTION_ID";
        #endregion SQL_GET_SQL
        /// <summary>
        /// Looks up a row by transaction id instead of UID and returns null when nothing matches.
        /// Only the first row returned is mapped to a DTO.
        /// </summary>
        public McsOnMpgResponseDto getMcsOnMpgResponseDto(string transactionId)
        {
            logger.debug("Entering McsOnMpgResponseDaoSql.McsOnMpgResponseDto");
            Dictionary<String, object> dParm = new Dictionary<String, object>();
            // The transaction id is logged under the key "uid", so the fatal log shows it with
            // that label.
            dParm.Add("uid", transactionId);

            McsOnMpgResponseDto mcsOnMpgResponseDto = null;

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_ON_MPG_RESPONSE_TRANSACTION_ID);
                IDbDataParameter[] dbdParm = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int iParmIndex = 0;
                // The transaction id string is passed as a parameter value rather than joined into
                // the SQL text.
                _daoImpl.PopulateIDbDataParameter(dbdParm[iParmIndex++], "TRANSACTION_ID", transactionId);

                _daoImpl.AddRange(dbCmd, dbdParm);

                dr = dbCmd.ExecuteReader();

                // At most one row is mapped; any other rows with the same transaction id are not
                // read.
                if (dr.Read())
                {
                    mcsOnMpgResponseDto = rsToDto(dr);
                }
            }
            catch (DbException dbex)
            {
                logger.fatal("Exception in McsOnMpgResponseDaoSql.McsOnMpgResponseDto-Data[" + SerializationUtil.GiveStringOfParas(dParm) + "]:" + dbex.Message);
                throw new Exception("Exception in McsOnMpgResponseDaoSql.McsOnMpgResponseDto:" + dbex.Message, dbex);
            }
            finally
            {
                // Releases the command, reader and connection on every exit path, including when
                // no row matched.
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();

                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting McsOnMpgResponseDaoSql.McsOnMpgResponseDto");
            return mcsOnMpgResponseDto;
        }
    }
}
