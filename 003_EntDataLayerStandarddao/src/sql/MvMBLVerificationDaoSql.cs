/*
 * Stores and looks up mobile verification codes in the MV_MBL_VERIFICATION table under the
 * BasicDao.SCHEMA_TRANS schema. Each query method gets its own connection from the injected IDao,
 * builds a parameterised command from one of the static SQL strings at the bottom, runs it, and
 * closes the command, reader and connection in finally. GenerateVerificationCode inserts a row
 * with a random six-digit code and returns that code as text. The two lookups map a matching row
 * to a MobileVerificationDto through rsToDto, and DeleteAllAuthCodeOfUser ends a user's codes by
 * stamping END_TS rather than removing rows. Failures are logged and rethrown as a plain Exception
 * that keeps the original as its inner exception.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Works through the inherited _daoImpl, logger and _isInitialized members, so the constructor
    /// must have assigned them before any query method is called.
    /// </summary>
    public class MvMBLVerificationDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, MvMBLVerificationDao
    {
        /// <summary>
        /// The given IDao supplies connections, commands, parameters and typed column reads for
        /// every method below.
        /// </summary>
        public MvMBLVerificationDaoSql(Utility.Standard.Interface.IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvMBLVerificationDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Reads the next value of the AUTH_CD sequence. No insert here uses it, because
        /// GenerateVerificationCode picks its code at random.
        /// </summary>
        public int getAUTH_CDSeq()
        {
            logger.debug("Entering MvMBLVerificationDaoSql().getAUTH_CDSeq()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int seq = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MV_MBL_VERIFICATION_SEQ);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // Returns 0 both when no row comes back and when the value is NULL, so callers
                    // cannot tell these apart. Convert.ToInt32 throws OverflowException for a
                    // value above int.MaxValue, and the catch below wraps it.
                    seq = rs["seq"] == DBNull.Value ? 0 : Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvMBLVerificationDaoSql().getAUTH_CDSeq():" + ex);
                throw new Exception("Exception in MvMBLVerificationDaoSql().getAUTH_CDSeq():" + ex.Message, ex);
            }
            finally
            {
                // Each resource is null-checked because the try can fail before it is assigned; if
                // getDatabaseConnection throws, cmd and rs are still null.
                if (cmd != null)
                    cmd.Dispose();

                if (rs != null)
                    rs.Close();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvMBLVerificationDaoSql().getAUTH_CDSeq()");
            return seq;

        }


        public String GenerateVerificationCode(MobileVerificationDto mblVerificationDto)
        {
            logger.info("Entering into MvMBLVerificationDaoSql.GenerateVerificationCode()");
            string verificationNumber = string.Empty;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            string query = INSERT_INTO_MV_MBL_VERIFICATION;
            int columnIndex = 0;

            try
            {
                //Getting new AuthCode: six random digits, not guessable from another user's code
                int authCode = System.Security.Cryptography.RandomNumberGenerator.GetInt32(100000, 1000000);
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);
                // The six parameters are filled in the INSERT's column order, with the
                // post-increment walking columnIndex from 0 to 5. The names must match the @
                // placeholders in INSERT_INTO_MV_MBL_VERIFICATION.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 6);
                // GetInt32's upper bound is exclusive, so the code runs from 100000 to 999999 and
                // always has exactly six digits with no leading zero.
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "AUTH_CD", authCode);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "USER_ID", mblVerificationDto.UserId);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "START_TS", mblVerificationDto.StartTs);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "END_TS", mblVerificationDto.EndTs);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "CREATE_TS", mblVerificationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "CREATE_USERID", mblVerificationDto.CreateUserId);
                _daoImpl.AddRange(cmd, param);
                cmd.ExecuteNonQuery();

                // The code is turned into text only after ExecuteNonQuery succeeds. If the insert
                // throws, the caller gets the wrapped exception and never sees a code.
                verificationNumber = Convert.ToString(authCode);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvMBLVerificationDaoSql.GenerateVerificationCode()-" + ex.Message, ex);
                throw new Exception("Exception in MvMBLVerificationDaoSql.GenerateVerificationCode()-" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.info("Existing into MvMBLVerificationDaoSql.GenerateVerificationCode()");
            return verificationNumber;
        }


        /// <summary>
        /// Finds the row whose AUTH_CD equals the given text. The result is never null: when
        /// nothing matches, the caller gets the empty DTO created below, so it must check fields
        /// such as UserId itself.
        /// </summary>
        public MobileVerificationDto GetVerificationDto(string authCode)
        {
            logger.info("Entering into MvMBLVerificationDaoSql.GetVerificationDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            string query = GET_MV_MBL_VERIFICATION;
            // This stays the return value when rs.Read() finds no row.
            MobileVerificationDto mblVerificationDto = new MobileVerificationDto();
            int columnIndex = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "AUTH_CD", authCode);
                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();


                // Only the first row is mapped. The query has no ORDER BY, so if two rows share a
                // code, which one comes first is up to the database.
                if (rs.Read())
                {
                    mblVerificationDto = rsToDto(rs);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvMBLVerificationDaoSql.GetVerificationDto()-" + ex.Message, ex);
                throw new Exception("Exception in MvMBLVerificationDaoSql.GetVerificationDto()-" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.info("Entering into MvMBLVerificationDaoSql.GetVerificationDto()");
            return mblVerificationDto;
        }

        /// <summary>
        /// Returns the user's row with the latest START_TS, or an empty DTO when the user has none.
        /// The query does not filter on END_TS, so a row already ended by DeleteAllAuthCodeOfUser
        /// can still be returned, and callers must compare EndTs with the current time.
        /// </summary>
        public MobileVerificationDto GetVerificationDtoByUserid(string UserID)
        {
            logger.info("Entering into MvMBLVerificationDaoSql.GetVerificationDtoByUserid()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            string query = GET_MV_MBL_VERIFICATION_BY_USERID;
            MobileVerificationDto mblVerificationDto = new MobileVerificationDto();
            int columnIndex = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "USER_ID", UserID);
                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();


                if (rs.Read())
                {
                    mblVerificationDto = rsToDto(rs);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvMBLVerificationDaoSql.GetVerificationDtoByUserid()-" + ex.Message, ex);
                throw new Exception("Exception in MvMBLVerificationDaoSql.GetVerificationDtoByUserid()-" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.info("Entering into MvMBLVerificationDaoSql.GetVerificationDtoByUserid()");
            return mblVerificationDto;
        }

        /// <summary>
        /// No row is removed: every row for the user gets END_TS set to DateTime.Now, the local
        /// server clock. The rows remain readable by both lookups.
        /// </summary>
        public void DeleteAllAuthCodeOfUser(string UserID)
        {
            logger.info("Entering into MvMBLVerificationDaoSql.DeleteAllAuthCodeOfUser()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            string query = DELETE_EXISING_CODE;
            int columnIndex = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);
                // Two parameters, END_TS first and USER_ID second, matching the order in
                // DELETE_EXISING_CODE.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "END_TS", DateTime.Now);
                _daoImpl.PopulateIDbDataParameter(param[columnIndex++], "USER_ID", UserID);
                _daoImpl.AddRange(cmd, param);
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvMBLVerificationDaoSql.DeleteAllAuthCodeOfUser()-" + ex.Message, ex);
                throw new Exception("Exception in MvMBLVerificationDaoSql.DeleteAllAuthCodeOfUser()-" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.info("Entering into MvMBLVerificationDaoSql.DeleteAllAuthCodeOfUser()");
        }

        /// <summary>
        /// Copies six columns by name through the _daoImpl typed readers into a new DTO. AUTH_CD is
        /// read as a string even though GenerateVerificationCode writes it as an int, so callers
        /// compare codes as text.
        /// </summary>
        private MobileVerificationDto rsToDto(IDataReader rs)
        {
            MobileVerificationDto mblVerificationDto = new MobileVerificationDto();
            mblVerificationDto.UserId = _daoImpl.getStringValue(rs, "USER_ID");
            mblVerificationDto.AuthCode = _daoImpl.getStringValue(rs, "AUTH_CD");
            mblVerificationDto.StartTs = _daoImpl.getDateTimeValue(rs, "START_TS");
            mblVerificationDto.EndTs = _daoImpl.getDateTimeValue(rs, "END_TS");
            mblVerificationDto.CreateUserId = _daoImpl.getStringValue(rs, "CREATE_USERID");
            mblVerificationDto.CreateTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
            return mblVerificationDto;
        }

        /// <summary>
        /// The alias seq is the column name getAUTH_CDSeq reads back.
        /// </summary>
        private static string GET_MV_MBL_VERIFICATION_SEQ = "SELECT NEXT VALUE FOR " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".SEQ_MV_MBL_VERIFICATION__AUTH_CD AS seq";

        /// <summary>
        /// Each @ name here must equal a name passed to PopulateIDbDataParameter in
        /// GenerateVerificationCode. A mismatch makes ExecuteNonQuery fail, and the exception comes
        /// back wrapped.
        /// </summary>
        private static string INSERT_INTO_MV_MBL_VERIFICATION = "INSERT INTO " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + @".MV_MBL_VERIFICATION
                                                                (   
                                                                    AUTH_CD,
                                                                    USER_ID,
                                                                    START_TS,
                                                                    END_TS,
                                                                    CREATE_TS,
                                                                    CREATE_USERID)

                                                                VALUES
                                                                (
                                                                    @AUTH_CD,
                                                                    @USER_ID,
                                                                    @START_TS,
                                                                    @END_TS,
                                                                    @CREATE_TS,
                                                                    @CREATE_USERID
                                                                    
                                                                )";

        /// <summary>
        /// Selects every column, so rsToDto depends on the table having USER_ID, AUTH_CD, START_TS,
        /// END_TS, CREATE_USERID and CREATE_TS.
        /// </summary>
        private static string GET_MV_MBL_VERIFICATION = "SELECT * FROM " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".MV_MBL_VERIFICATION WHERE AUTH_CD = @AUTH_CD";

        /// <summary>
        /// TOP(1) combined with ORDER BY START_TS DESC picks the most recently started code. With
        /// two rows at START_TS 10:00 and 10:05, the 10:05 row is returned.
        /// </summary>
        private static string GET_MV_MBL_VERIFICATION_BY_USERID = "SELECT TOP(1) * FROM " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + ".MV_MBL_VERIFICATION WHERE USER_ID=@USER_ID ORDER BY START_TS DESC";

        /// <summary>
        /// Updates all of the user's rows, including ones already ended, so every END_TS is
        /// overwritten with the same new time.
        /// </summary>
        private static string DELETE_EXISING_CODE = "UPDATE " + Utility.Standard.DataLayer.Abstract.BasicDao.SCHEMA_TRANS + @".MV_MBL_VERIFICATION
                                                        SET END_TS = @END_TS
                                                        WHERE USER_ID = @USER_ID";

    }
}
