/*
 * Reads and writes rows of the MV_USER_SECURITY table, keyed by user id and password-effective
 * timestamp, through an injected IDao helper that opens connections, builds commands and binds
 * named parameters. Each public method opens its own connection and runs one statement from the
 * static SQL strings. It disposes the command and closes the connection in a finally block, and
 * rethrows any failure wrapped with the method name. When the PasswordEncryptionPhase setting
 * equals "Y" in any case, writes encrypt the password, secret question and secret answer through
 * appUtil, passing the row's LAST_UPD_TS, and rsToDto decrypts them with the LAST_UPD_TS read
 * back. The stored timestamp and the encrypted values must therefore be written together. The SSO
 * registration code is encrypted and decrypted with one fixed date instead of a row timestamp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;

using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Holds no per-call state, so the injected helpers and settings are the only data shared
    /// between calls, and the rows read or written are carried in MvUserSecurityDto objects.
    /// </summary>
    public class MvUserSecurityDaoSql : BasicDao, MvUserSecurityDao
    {
        /// <summary>
        /// Supplies the user-type lookup and the encrypt and decrypt calls used for the credential
        /// columns and the SSO registration code.
        /// </summary>
        private readonly IAppUtil appUtil;
        /// <summary>
        /// PasswordEncryptionPhase is read again on every call. A change to it affects the next
        /// read or write, and rows written under one value are read back under whatever the value
        /// is at read time.
        /// </summary>
        private readonly IIrpSettings irpSettings;

        /// <summary>
        /// Sets the data-access helper, the logger and the initialized flag used by the methods
        /// below, then keeps the two injected services.
        /// </summary>
        public MvUserSecurityDaoSql(IDao daoImpl, IAppUtil appUtil, IIrpSettings irpSettings)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvUserSecurityDaoSql));
            _isInitialized = true;
            this.appUtil = appUtil;
            this.irpSettings = irpSettings;
        }

        /// <summary>
        /// Lists 13 columns and 13 named values, so insertMvUserSecurityDto must create and fill
        /// exactly 13 parameters with these names.
        /// </summary>
        private static String SQL_INSERT_MV_USER_SECURITY = @"Insert into " + SCHEMA_CD + @".MV_USER_SECURITY
            (CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PASSWORD_EFF_TS,
             PASSWORD_EXP_DT,
             PASSWORD_RESET_REQ_F,
             USER_ID,
             USER_PASSWORD,
             USER_SECRET_ANSWER,
             USER_SECRET_QUESTION,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            (@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@PASSWORD_EFF_TS,@PASSWORD_EXP_DT,@PASSWORD_RESET_REQ_F,@USER_ID,@USER_PASSWORD,@USER_SECRET_ANSWER,@USER_SECRET_QUESTION,@WORKSTATION_ID,@OFFICE_ID)";

        /// <summary>
        /// Matches at most the row whose user id and password-effective timestamp both equal the
        /// given values, so the pair acts as the row key for the get, update and delete methods.
        /// </summary>
        private static String SQL_GET_MV_USER_SECURITY = @"Select * from " + SCHEMA_CD + @".MV_USER_SECURITY
            where PASSWORD_EFF_TS =@PASSWORD_EFF_TS
              and USER_ID =@USER_ID";

        /// <summary>
        /// Returns every row for a user, newest PASSWORD_EFF_TS first, so one user's password
        /// history comes back as a list.
        /// </summary>
        private static String SQL_PREV_PW_MV_USER_SECURITY = @"Select * from " + SCHEMA_CD + @".MV_USER_SECURITY where
           USER_ID =@USER_ID ORDER BY PASSWORD_EFF_TS DESC";

        /// <summary>
        /// Has the same 13 columns as the insert with CREATE_USERID moved to the end. Values are
        /// matched by their @ names in the SQL text, not by position.
        /// </summary>
        private static String SQL_RESET_MV_USER_SECURITY = @"Insert into " + SCHEMA_CD + @".MV_USER_SECURITY
                (CREATE_TS,            
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PASSWORD_EFF_TS,
             PASSWORD_EXP_DT,
             PASSWORD_RESET_REQ_F,
             USER_ID,
             USER_PASSWORD,
             USER_SECRET_ANSWER,
             USER_SECRET_QUESTION,
             WORKSTATION_ID,
             OFFICE_ID,
             CREATE_USERID)
            values
            (@CREATE_TS,@LAST_UPD_TS,@LAST_UPD_USERID,@PASSWORD_EFF_TS,@PASSWORD_EXP_DT,@PASSWORD_RESET_REQ_F,@USER_ID,@USER_PASSWORD,@USER_SECRET_ANSWER,@USER_SECRET_QUESTION,@WORKSTATION_ID,@OFFICE_ID,@CREATE_USERID)";

        /// <summary>
        /// Removes the row for one user id and password-effective timestamp pair. No other row of
        /// that user is touched.
        /// </summary>
        private static String SQL_DELETE_MV_USER_SECURITY = @"Delete from " + SCHEMA_CD + @".MV_USER_SECURITY
            where PASSWORD_EFF_TS =@PASSWORD_EFF_TS
              and USER_ID =@USER_ID";

        /// <summary>
        /// Updates only the user's row or rows whose LAST_UPD_TS equals that user's latest one. The
        /// subquery counts rows only when the joined MV_USER row has a non-empty USER_EMAIL.
        /// Without such an email the MAX is NULL, the comparison matches nothing, and no row
        /// changes.
        /// </summary>
        private static String SQL_UPDATE_MV_USER_SECURITY_SSO = @"UPDATE MV_USER_SECURITY 
                              SET SSO_REG_CODE = @SSO_REG_CODE  
                                    ,SSO_REG_CODE_EXP_DT = @SSO_REG_CODE_EXP_DATE
                              WHERE USER_ID = @USER_ID
                              AND LAST_UPD_TS = (
                                  SELECT MAX(mus.LAST_UPD_TS) 
                                  FROM MV_USER_SECURITY mus 
                                  INNER JOIN MV_USER u ON mus.USER_ID = u.USER_ID 
                                  WHERE mus.USER_ID = @USER_ID
                                  AND u.USER_EMAIL IS NOT NULL 
                                  AND u.USER_EMAIL != '' )";

        /// <summary>
        /// Uses the same latest-LAST_UPD_TS rule without the email filter. The inner join still
        /// needs a matching MV_USER row, or MAX is NULL and nothing is updated.
        /// </summary>
        private static string SQL_UPDATE_MV_USER_SECURITY_SSOOID = @"UPDATE " + SCHEMA_CD + @".MV_USER_SECURITY 
                              SET SSO_OID = @SSO_OID, SSO_TYPE = @SSO_TYPE, PASSWORD_EXP_DT = @PASSWORD_EXP_DT
                              WHERE USER_ID = @USER_ID
                              AND LAST_UPD_TS = (
                                  SELECT MAX(mus.LAST_UPD_TS) 
                                  FROM MV_USER_SECURITY mus 
                                  INNER JOIN MV_USER u ON mus.USER_ID = u.USER_ID 
                                  WHERE mus.USER_ID = @USER_ID )";

        /// <summary>
        /// Rewrites the credential, workstation, office and last-update columns of one keyed row.
        /// It leaves PASSWORD_EFF_TS, PASSWORD_EXP_DT, the reset flag and the creation columns as
        /// they were.
        /// </summary>
        private static String SQL_UPDATE_MV_USER_SECURITY = @"Update " + SCHEMA_CD + @".MV_USER_SECURITY
            set LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,       
                USER_SECRET_ANSWER =@USER_SECRET_ANSWER,
                USER_SECRET_QUESTION =@USER_SECRET_QUESTION,
                USER_PASSWORD=@USER_PASSWORD,
                WORKSTATION_ID =@WORKSTATION_ID,
                OFFICE_ID =@OFFICE_ID
            where PASSWORD_EFF_TS =@PASSWORD_EFF_TS
              and USER_ID =@USER_ID";

        /// <summary>
        /// Sorted newest PASSWORD_EFF_TS first, so the single row read by
        /// getMvUserSecurityDtoByUserId is the user's most recent one.
        /// </summary>
        private static String SQL_GET_DTO_BY_USERID = @"Select * from " + SCHEMA_CD + @".MV_USER_SECURITY
            where USER_ID =@USER_ID ORDER BY PASSWORD_EFF_TS DESC";

        /// <summary>
        /// Inserts one new row from the DTO. The user type decides whether a password is stored at
        /// all, and the encryption setting decides whether credentials are stored encrypted.
        /// </summary>
        public void insertMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto, String UserType)
        {
            logger.debug("Entering MvUserSecurityDaoSql.insertMvUserSecurityDto()");
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                // The returned value is compared with "T" in both branches below. Any other value,
                // null included, stores an empty password.
                string passwordauth = appUtil.getAuthenticationbyUserType(UserType);
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_USER_SECURITY);

                // Thirteen slots match the thirteen SQL values. Each branch of the encryption
                // check fills exactly three of them, so index ends at 13 either way.
                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 13);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "CREATE_TS", mvUserSecurityDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "CREATE_USERID", mvUserSecurityDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "LAST_UPD_TS", mvUserSecurityDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "LAST_UPD_USERID", mvUserSecurityDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_EFF_TS", mvUserSecurityDto.PasswordEffTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_EXP_DT", mvUserSecurityDto.PasswordExpDt);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_RESET_REQ_F", mvUserSecurityDto.PasswordResetReqF);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", mvUserSecurityDto.UserId);
                // Both branches bind the password, secret answer and secret question in the same
                // positions, so the parameters after them stay aligned.
                if (StringUtil.equalsIgnoreCase(irpSettings.PasswordEncryptionPhase, "Y"))
                {
                    if (passwordauth == "T")
                    {
                        // LastUpdTs is passed to the encryption call. rsToDto later decrypts with
                        // the LAST_UPD_TS read from this same row, which is bound above from the
                        // same DTO value.
                        _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_PASSWORD", appUtil.getPasswordEncrypted(mvUserSecurityDto.UserPassword, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials));
                    }
                    else
                    {
                        // An empty password is stored here. On read, rsToDto turns a blank
                        // USER_PASSWORD into an empty string without trying to decrypt it.
                        _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_PASSWORD", string.Empty);
                    }
                    logger.debug("MvUserSecurityDaoSql.insertMvUserSecurityDto() : ----Starting to Encrypt User Secret Answer with Password EncryptionPhase= 'Y'.----");
                    // A null answer is kept null so the column stays empty, and only a non-null
                    // answer goes through encryption.
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_ANSWER", mvUserSecurityDto.UserSecretAnswer == null ? mvUserSecurityDto.UserSecretAnswer : appUtil.getPasswordEncrypted(mvUserSecurityDto.UserSecretAnswer, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials));
                    logger.debug("MvUserSecurityDaoSql.insertMvUserSecurityDto() : ----Ending to Encrypt User Secret Answer with Password EncryptionPhase= 'Y'.----");

                    logger.debug("MvUserSecurityDaoSql.insertMvUserSecurityDto() : ----Starting to Encrypt User Secret Question with Password EncryptionPhase= 'Y'.----");
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_QUESTION", mvUserSecurityDto.UserSecretQuestion == null ? mvUserSecurityDto.UserSecretQuestion : appUtil.getPasswordEncrypted(mvUserSecurityDto.UserSecretQuestion, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials));
                    logger.debug("MvUserSecurityDaoSql.insertMvUserSecurityDto() : ----Starting to Encrypt User Secret Question with Password EncryptionPhase= 'Y'.----");
                }
                else
                {
                    // With the encryption phase off, the password is stored as given, but the
                    // user-type rule still applies.
                    if (passwordauth == "T")
                    {
                        _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_PASSWORD", mvUserSecurityDto.UserPassword);
                    }
                    else
                    {
                        _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_PASSWORD", string.Empty);
                    }

                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_ANSWER", mvUserSecurityDto.UserSecretAnswer);
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_QUESTION", mvUserSecurityDto.UserSecretQuestion);
                }
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "WORKSTATION_ID", mvUserSecurityDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "OFFICE_ID", mvUserSecurityDto.OfficeId);
                // Parameters are attached only after all thirteen are filled, so the statement
                // runs with the complete set.
                _daoImpl.AddRange(command, dpArray);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.insertMvUserSecurityDto():" + e.Message);
                // The original exception is kept as the inner exception. Callers see only a plain
                // Exception whose message starts with the method name.
                throw new Exception("Exception in MvUserSecurityDaoSql.insertMvUserSecurityDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike, so each call releases its command and
                // connection before returning or rethrowing.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql.insertMvUserSecurityDto()");
        }

        /// <summary>
        /// Returns an empty list when the user has no rows. A failure does not return partial data,
        /// because the exception is rethrown.
        /// </summary>
        public List<MvUserSecurityDto> getMvUserSecurityDtos(String userId)
        {
            List<MvUserSecurityDto> dtos = new List<MvUserSecurityDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            MvUserSecurityDto mvUserSecurityDto = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_PREV_PW_MV_USER_SECURITY);

                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 1);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", userId);
                _daoImpl.AddRange(command, dpArray);
                dr = command.ExecuteReader();

                // Each row becomes its own DTO through rsToDto, so every list entry is decrypted
                // the same way as the single-row reads.
                while (dr.Read())
                {
                    mvUserSecurityDto = rsToDto(dr);
                    dtos.Add(mvUserSecurityDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.getMvUserSecurityDtos():" + e.Message);
                throw new Exception("Exception in MvUserSecurityDaoSql.getMvUserSecurityDtos():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql.getMvUserSecurityDtos()");

            return dtos;
        }

        /// <summary>
        /// Returns null when no row matches the user id and effective-timestamp pair.
        /// </summary>
        public MvUserSecurityDto getMvUserSecurityDto(DateTime passwordEffTs, String userId)
        {
            logger.debug("Entering MvUserSecurityDaoSql.getMvUserSecurityDto()");

            MvUserSecurityDto mvUserSecurityDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_USER_SECURITY);

                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 2);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_EFF_TS", passwordEffTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", userId);
                _daoImpl.AddRange(command, dpArray);
                dr = command.ExecuteReader();

                // Only the first row is read, and the key columns allow at most one match.
                if (dr.Read())
                {
                    mvUserSecurityDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.getMvUserSecurityDto():" + e.Message);
                throw new Exception("Exception in MvUserSecurityDaoSql.getMvUserSecurityDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql.getMvUserSecurityDto()");

            return mvUserSecurityDto;
        }

        /// <summary>
        /// Inserts a new password row for the user instead of changing the current one. It also
        /// overwrites the caller's DTO with freshly computed expiry, effective and creation times,
        /// and the caller can read these values after the call.
        /// </summary>
        public void resetPWMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto)
        {
            logger.debug("Entering MvUserSecurityDaoSql.resetPWMvUserSecurityDto()");
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_RESET_MV_USER_SECURITY);

                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 13);

                int index = 0;
                string date;
                // The interval constant minus one becomes the day offset. For example, an interval
                // of 90 gives 89 days, so a reset made at 10:30 on day D expires at midnight
                // starting day D+89.
                int PW_INTERVAL = Convert.ToInt16(Constants.UtilSettings.INTERNAL_USER_INTERVAL) - 1;
                DateTime time = DateTime.Now;
                time = time.AddDays(PW_INTERVAL);
                // Formatting to a short date string and parsing it back drops the time of day.
                // Both steps use the current culture, so the format and the parse must agree.
                date = time.ToShortDateString();
                mvUserSecurityDto.PasswordExpDt = Convert.ToDateTime(date);
                // PasswordEffTs and CreateTs each take their own DateTime.Now, so the two may
                // differ by a few ticks. The new effective timestamp becomes the key of the
                // inserted row.
                mvUserSecurityDto.PasswordEffTs = System.DateTime.Now;
                mvUserSecurityDto.CreateTs = System.DateTime.Now;
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "CREATE_TS", mvUserSecurityDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "CREATE_USERID", mvUserSecurityDto.CreateUserid);
                // LastUpdTs is not reset here. The caller's value is written and is also the
                // timestamp passed to every encryption call below, which keeps it paired with the
                // encrypted columns.
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "LAST_UPD_TS", mvUserSecurityDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "LAST_UPD_USERID", mvUserSecurityDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_EXP_DT", mvUserSecurityDto.PasswordExpDt);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_RESET_REQ_F", mvUserSecurityDto.PasswordResetReqF);
                bool encryptPhase = StringUtil.equalsIgnoreCase(irpSettings.PasswordEncryptionPhase, "Y");
                // Unlike insertMvUserSecurityDto, this call does not consult the user type. The
                // password is encrypted whenever the phase is on and stored as given otherwise.
                _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_PASSWORD", encryptPhase ? appUtil.getPasswordEncrypted(mvUserSecurityDto.UserPassword, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials) : mvUserSecurityDto.UserPassword);
                // A null answer or question stays null in either phase. Non-null values are
                // encrypted only when the phase is on.
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_SECRET_ANSWER", (encryptPhase && mvUserSecurityDto.UserSecretAnswer != null) ? appUtil.getPasswordEncrypted(mvUserSecurityDto.UserSecretAnswer, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials) : mvUserSecurityDto.UserSecretAnswer);
                _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_QUESTION", (encryptPhase && mvUserSecurityDto.UserSecretQuestion != null) ? appUtil.getPasswordEncrypted(mvUserSecurityDto.UserSecretQuestion, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials) : mvUserSecurityDto.UserSecretQuestion);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "WORKSTATION_ID", mvUserSecurityDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_EFF_TS", mvUserSecurityDto.PasswordEffTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", mvUserSecurityDto.UserId);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "OFFICE_ID", mvUserSecurityDto.OfficeId);
                _daoImpl.AddRange(command, dpArray);
                command.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.resetPWMvUserSecurityDto():" + e.Message);
                throw new Exception("Exception in MvUserSecurityDaoSql.resetPWMvUserSecurityDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql.resetPWMvUserSecurityDto()");
        }

        /// <summary>
        /// Rewrites the credentials of the row found by user id and PasswordEffTs, so the DTO must
        /// carry the effective timestamp of an existing row.
        /// </summary>
        public void updateMvUserSecurityDto(MvUserSecurityDto mvUserSecurityDto)
        {
            logger.debug("Entering MvUserSecurityDaoSql.updateMvUserSecurityDto()");
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_USER_SECURITY);

                // Nine slots match the nine SQL parameters. Each branch fills exactly three of
                // them, in a different order, which is allowed because they are bound by name.
                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 9);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "LAST_UPD_TS", mvUserSecurityDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "LAST_UPD_USERID", mvUserSecurityDto.LastUpdUserid);
                if (StringUtil.equalsIgnoreCase(irpSettings.PasswordEncryptionPhase, "Y"))
                {
                    logger.debug("MvUserSecurityDaoSql.updateMvUserSecurityDto() : ----Starting to Encrypt User Secret Question with Password EncryptionPhase= 'Y'.----");
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_QUESTION", mvUserSecurityDto.UserSecretQuestion == null ? mvUserSecurityDto.UserSecretQuestion : appUtil.getPasswordEncrypted(mvUserSecurityDto.UserSecretQuestion, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials));
                    logger.debug("MvUserSecurityDaoSql.updateMvUserSecurityDto() : ----Ending to Encrypt User Secret Question with Password EncryptionPhase= 'Y'.----");
                    logger.debug("MvUserSecurityDaoSql.updateMvUserSecurityDto() : ----Starting to Encrypt User Secret answer with Password EncryptionPhase= 'Y'.----");
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_ANSWER", mvUserSecurityDto.UserSecretAnswer == null ? mvUserSecurityDto.UserSecretAnswer : appUtil.getPasswordEncrypted(mvUserSecurityDto.UserSecretAnswer, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials));
                    logger.debug("MvUserSecurityDaoSql.updateMvUserSecurityDto() : ----Starting to Encrypt User Secret answer with Password EncryptionPhase= 'Y'.----");
                    // The password is encrypted with the new LastUpdTs, and the same statement
                    // writes that LastUpdTs to LAST_UPD_TS. This keeps later decryption in rsToDto
                    // working.
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_PASSWORD", appUtil.getPasswordEncrypted(mvUserSecurityDto.UserPassword, mvUserSecurityDto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials));
                }
                else
                {
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_ANSWER", mvUserSecurityDto.UserSecretAnswer);
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_SECRET_QUESTION", mvUserSecurityDto.UserSecretQuestion);
                    _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "USER_PASSWORD", mvUserSecurityDto.UserPassword);
                }
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "WORKSTATION_ID", mvUserSecurityDto.WorkstationId);
                // These two values form the WHERE key. If no row matches, nothing changes and no
                // error is raised, because the affected-row count is not checked.
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_EFF_TS", mvUserSecurityDto.PasswordEffTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", mvUserSecurityDto.UserId);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "OFFICE_ID", mvUserSecurityDto.OfficeId);
                _daoImpl.AddRange(command, dpArray);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.updateMvUserSecurityDto():" + e.Message);
                throw new Exception("Exception in MvUserSecurityDaoSql.updateMvUserSecurityDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql.updateMvUserSecurityDto()");
        }

        /// <summary>
        /// Deletes the single row for the given user id and effective timestamp.
        /// </summary>
        public void deleteMvUserSecurityDto(DateTime passwordEffTs, String userId)
        {
            logger.debug("Entering MvUserSecurityDaoSql.deleteMvUserSecurityDto()");
            IDbConnection connection = null;
            IDbCommand command = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_USER_SECURITY);

                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 2);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_EFF_TS", passwordEffTs);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", userId);
                _daoImpl.AddRange(command, dpArray);
                // The affected-row count is ignored, so deleting a row that does not exist
                // completes silently.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql.deleteMvUserSecurityDto():" + e.Message);
                throw new Exception("Exception in MvUserSecurityDaoSql.deleteMvUserSecurityDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql.deleteMvUserSecurityDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row and returns null only when the reader itself
        /// is null. The caller must have already advanced it with Read.
        /// </summary>
        MvUserSecurityDto rsToDto(IDataReader dr)
        {
            MvUserSecurityDto dto = null;

            if (dr != null)
            {
                dto = new MvUserSecurityDto();
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.PasswordEffTs = _daoImpl.getDateTimeValue(dr, "PASSWORD_EFF_TS");
                dto.PasswordExpDt = _daoImpl.getDateTimeValue(dr, "PASSWORD_EXP_DT");
                dto.PasswordResetReqF = _daoImpl.getStringValue(dr, "PASSWORD_RESET_REQ_F");
                dto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                // A NULL SSO_REG_CODE becomes DBNull, whose ToString is an empty string, and that
                // is what gets decrypted. The fixed date matches the one used when
                // updateRegistrationCode encrypts the code.
                dto.SsoRegistrationCode = appUtil.getPasswordDecrypted(dr["SSO_REG_CODE"].ToString(), new DateTime(2001, 01, 01), this.irpSettings.EnvironmentVariableForUserCredentials);
                dto.SsoRegistrationExpiry = _daoImpl.getDateTimeValue(dr, "SSO_REG_CODE_EXP_DT");
                dto.SsoOid = _daoImpl.getStringValue(dr, "SSO_OID");
                dto.SsoType = _daoImpl.getStringValue(dr, "SSO_TYPE");
                // Reads with the setting as it is now. A row written while the phase had another
                // value is still decrypted, or not, according to the current value.
                if (StringUtil.equalsIgnoreCase(irpSettings.PasswordEncryptionPhase, "Y"))
                {
                    logger.debug("MvUserSecurityDaoSql.rsToDto() : ----Starting to Decrypt User Secret Answer with Password EncryptionPhase= 'Y'.----");
                    string encryptedpassword = _daoImpl.getStringValue(dr, "USER_PASSWORD");
                    // A blank or whitespace-only password, such as the empty value stored for user
                    // types other than "T", is returned as an empty string without a decryption
                    // call.
                    if (!StringUtil.isEmptyTrim(encryptedpassword))
                    {
                        dto.UserPassword = appUtil.getPasswordDecrypted(encryptedpassword, dto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials);
                    }
                    else
                    {
                        dto.UserPassword = string.Empty;
                    }

                    // The secret answer and question are passed to decryption without a blank
                    // check, so null or empty columns rely on how getPasswordDecrypted handles
                    // them.
                    dto.UserSecretAnswer = appUtil.getPasswordDecrypted(_daoImpl.getStringValue(dr, "USER_SECRET_ANSWER"), dto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials);
                    logger.debug("MvUserSecurityDaoSql.rsToDto() : ----Ending to Decrypt User Secret Answer with Password EncryptionPhase= 'Y'.----");
                    logger.debug("MvUserSecurityDaoSql.rsToDto() : ----Starting to Decrypt User Secret Question with Password EncryptionPhase= 'Y'.----");
                    dto.UserSecretQuestion = appUtil.getPasswordDecrypted(_daoImpl.getStringValue(dr, "USER_SECRET_QUESTION"), dto.LastUpdTs, irpSettings.EnvironmentVariableForUserCredentials);
                    logger.debug("MvUserSecurityDaoSql.rsToDto() : ----Starting to Decrypt User Secret Question with Password EncryptionPhase= 'Y'.----");
                }
                else
                {
                    // Without the encryption phase the password is stored as given (insertMvUserSecurityDto), and read so.
                    dto.UserPassword = _daoImpl.getStringValue(dr, "USER_PASSWORD");
                    dto.UserSecretAnswer = _daoImpl.getStringValue(dr, "USER_SECRET_ANSWER");
                    dto.UserSecretQuestion = _daoImpl.getStringValue(dr, "USER_SECRET_QUESTION");
                }
                // Workstation and office are read as plain strings in both phases.
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }

            return (dto);
        }

        /// <summary>
        /// Returns the user's most recent row by PASSWORD_EFF_TS, or null if the user has no rows.
        /// </summary>
        public MvUserSecurityDto getMvUserSecurityDtoByUserId(String userId)
        {
            logger.debug("Entering MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId()");

            MvUserSecurityDto dto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_DTO_BY_USERID);

                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 1);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", userId);
                _daoImpl.AddRange(command, dpArray);
                dr = command.ExecuteReader();

                // Only the first row of the newest-first result is mapped, and older password rows
                // are ignored.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId():" + e);
                throw new Exception("Exception in MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId()");

            return (dto);
        }

        /// <summary>
        /// Stores an encrypted SSO registration code and its expiry on the user's latest row. It
        /// changes nothing for a user without a non-empty email in MV_USER.
        /// </summary>
        public void updateRegistrationCode(string user, string registrationCode, DateTime regCodeexptime)
        {
            logger.debug("Entering MvUserSecurityDaoSql().updateRegistrationCode()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_USER_SECURITY_SSO);

                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 3);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", user);
                // Encrypts with the same fixed date that rsToDto uses for decryption, so the
                // stored code can be read back regardless of the row's LAST_UPD_TS.
                _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "SSO_REG_CODE", appUtil.getPasswordEncrypted(registrationCode, new DateTime(2001, 01, 01), this.irpSettings.EnvironmentVariableForUserCredentials));
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "SSO_REG_CODE_EXP_DATE ", regCodeexptime);
                _daoImpl.AddRange(command, dpArray);
                // The affected-row count is not checked, so the method returns normally even when
                // the email rule matched no row.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql().updateRegistrationCode():" + e);
                throw new Exception("Exception in MvUserSecurityDaoSql().updateRegistrationCode():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql().updateRegistrationCode()");
        }

        /// <summary>
        /// Records the SSO identity and type on the user's latest row and sets that row's password
        /// expiry to one configured date.
        /// </summary>
        public void updateSsoOid(string user, string SsoOid, string SsoType)
        {
            logger.debug("Entering MvUserSecurityDaoSql().updateSsoOid()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_USER_SECURITY_SSOOID);

                IDbDataParameter[] dpArray = _daoImpl.CreateIDbDataParameter(command, 4);

                int index = 0;
                // The expiry comes from a configured string and is the same for every user. If the
                // string cannot be converted, the exception is rethrown before any update runs.
                DateTime expdate = StringUtil.ConvertToDateTime(Constants.UtilSettings.PasswordExpDt);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "USER_ID", user);
                _daoImpl.PopulateDBParameterNoCase(dpArray[index++], "SSO_OID", SsoOid);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "SSO_TYPE", SsoType);
                _daoImpl.PopulateIDbDataParameter(dpArray[index++], "PASSWORD_EXP_DT", expdate);
                _daoImpl.AddRange(command, dpArray);
                // Updates every row that shares the user's maximum LAST_UPD_TS. The call completes
                // normally when none match.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvUserSecurityDaoSql().updateSsoOid():" + e);
                throw new Exception("Exception in MvUserSecurityDaoSql().updateSsoOid():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting MvUserSecurityDaoSql().updateSsoOid()");
        }
    }
}
