/*
 * Reads and writes rows of the coo.MCS_PERMIT_SRVC_PROVIDER table, which are keyed by the three
 * columns ACCOUNT_NBR, SRVC_PRVDR_ID and UID. It also answers list queries that keep only the
 * newest unexpired UID per provider, and fetches new UID values from a stored procedure. Each
 * public method opens its own connection through getDatabaseConnection and binds named parameters
 * with the BasicDaoSql helpers. Each runs one statement, maps result rows through rsToDto, logs
 * and wraps any DbException in a DaoException, and then releases the command, reader and
 * connection in finally. Calls share no state beyond the static SQL text and logger. Insert writes
 * the DTO's Uid exactly as given, and getSrvcPrvcUIDSeqId is the only member here that produces a
 * UID value.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;
using System.Data.Common;
using PermitGenUtil.Util;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitSrvcProviderDao on top of BasicDaoSql, whose helpers supply the
    /// connections, commands, parameters and typed column readers used by every method.
    /// </summary>
    public class McsPermitSrvcProviderDaoSql : BasicDaoSql, McsPermitSrvcProviderDao
    {
        /// <summary>
        /// One logger is shared by all instances; every method logs entry and exit at debug level
        /// and logs failures at fatal level before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitSrvcProviderDaoSql));

		/// <summary>
		/// Lists all nine columns, so a DTO must carry every value, including the key fields. The
		/// placeholder names must match the names passed to PopulateDBParameter in
		/// insertMcsPermitSrvcProviderDto.
		/// </summary>
		private static String SQL_INSERT_MCS_PERMIT_SRVC_PROVIDER =
@"Insert into coo.MCS_PERMIT_SRVC_PROVIDER
            (ACCOUNT_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PWR_OF_ATTORNEY_F,
             SPROVIDER_EFF_DT,
             SPROVIDER_EXP_DT,
             SRVC_PRVDR_ID,
             UID)
            values
            (@ACCOUNT_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @PWR_OF_ATTORNEY_F,
             @SPROVIDER_EFF_DT,
             @SPROVIDER_EXP_DT,
             @SRVC_PRVDR_ID,
             @UID)";

		/// <summary>
		/// Matches on the full three-column key. Select * is fine here because rsToDto reads
		/// columns by name rather than by position.
		/// </summary>
		private static String SQL_GET_MCS_PERMIT_SRVC_PROVIDER =
@"Select * from coo.MCS_PERMIT_SRVC_PROVIDER
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and SRVC_PRVDR_ID = @SRVC_PRVDR_ID
              and UID = @UID";

		/// <summary>
		/// Only the six non-key columns are set, and the key columns appear only in the WHERE
		/// clause. An update can therefore never move a row to a different account, provider or
		/// UID; changing those needs a delete and an insert.
		/// </summary>
		private static String SQL_UPDATE_MCS_PERMIT_SRVC_PROVIDER =
@"Update coo.MCS_PERMIT_SRVC_PROVIDER
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                PWR_OF_ATTORNEY_F = @PWR_OF_ATTORNEY_F,
                SPROVIDER_EFF_DT = @SPROVIDER_EFF_DT,
                SPROVIDER_EXP_DT = @SPROVIDER_EXP_DT
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and SRVC_PRVDR_ID = @SRVC_PRVDR_ID
              and UID = @UID
";

		/// <summary>
		/// Deletes by the full key; if no row matches, nothing is removed and no error is raised.
		/// </summary>
		private static String SQL_DELETE_MCS_PERMIT_SRVC_PROVIDER =
@"Delete from coo.MCS_PERMIT_SRVC_PROVIDER
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and SRVC_PRVDR_ID = @SRVC_PRVDR_ID
              and UID = @UID";

        /// <summary>
        /// Holds a stored procedure name rather than SQL text; getSrvcPrvcUIDSeqId runs it with
        /// CommandType.StoredProcedure.
        /// </summary>
        private static String PERMIT_SRVC_PRVDR_UID_SEQUENCE = "coo.PERMIT_SRVC_PRVDR_UID_SEQUENCE";

        /// <summary>
        /// The correlated subquery keeps a row only when its UID equals the largest UID among the
        /// account's rows for that same provider, and that newest row must also have no expiry
        /// date. Example: provider 7 has UID 3 with no expiry and UID 5 with an expiry. MAX is 5,
        /// so row 3 fails the UID test and row 5 fails the IS NULL test, and provider 7 is left out
        /// entirely.
        /// </summary>
        private static String SQL_GET_MCS_PERMIT_SRVC_PROVIDER_DTOS =
@"SELECT * FROM coo.MCS_PERMIT_SRVC_PROVIDER
             A WHERE UID=(SELECT MAX(UID) FROM coo.MCS_PERMIT_SRVC_PROVIDER WHERE ACCOUNT_NBR=@ACCOUNT_NBR
                AND SRVC_PRVDR_ID=A.SRVC_PRVDR_ID) AND A.SPROVIDER_EXP_DT IS NULL";

        /// <summary>
        /// Unlike the query above, this one does no per-provider newest filtering: it returns every
        /// unexpired row with exactly this account and UID.
        /// </summary>
        private static String SQL_GET_MCS_PERMIT_SRVC_PROVIDER_DTOS_BY_ACCOUNT_NBR_UID =
@"SELECT * FROM  coo.MCS_PERMIT_SRVC_PROVIDER A WHERE A.ACCOUNT_NBR=@ACCOUNT_NBR AND A.UID=@UID AND A.SPROVIDER_EXP_DT IS NULL";


        /// <summary>
        /// Joins provider rows to client rows on account number and keeps the newest UID per
        /// provider and account and the newest ACCOUNT_UID per client account. It also requires an
        /// unexpired provider row and AC_STAT_IND 'A'. DISTINCT collapses the remaining rows to one
        /// per account number.
        /// </summary>
        private static string SELECT_SQL_CUST_BY_USER_ID = @"SELECT DISTINCT B.ACCOUNT_NBR
FROM   coo.MCS_PERMIT_SRVC_PROVIDER A,
       coo.MCS_PERMIT_CLIENT B
WHERE  [UID] = (SELECT MAX([UID])
                FROM   coo.MCS_PERMIT_SRVC_PROVIDER
                WHERE  SRVC_PRVDR_ID = A.SRVC_PRVDR_ID
                       AND ACCOUNT_NBR = B.ACCOUNT_NBR)
       AND B.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID)
                            FROM   coo.MCS_PERMIT_CLIENT
                            WHERE  ACCOUNT_NBR = B.ACCOUNT_NBR)
       AND A.ACCOUNT_NBR = B.ACCOUNT_NBR
       AND SPROVIDER_EXP_DT IS NULL
       AND SRVC_PRVDR_ID = @SRVC_PRVDR_ID
       AND B.AC_STAT_IND = 'A' ";

		public void insertMcsPermitSrvcProviderDto(McsPermitSrvcProviderDto mcsPermitSrvcProviderDto)
        {
            logger.debug("Entering McsPermitSrvcProviderDaoSql.insertMcsPermitSrvcProviderDto()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                // The parameter count of 9 must equal the number of PopulateDBParameter calls
                // below, or indexing dbParameters runs past its end.
                command = CreateDBCommand(connection, SQL_INSERT_MCS_PERMIT_SRVC_PROVIDER);
                DbParameter[] dbParameters = CreateDBParameter(command, 9);
                // The index only walks the array in order; each parameter is tied to its
                // placeholder by the name passed, not by its position.
                int i = 0;
                PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", mcsPermitSrvcProviderDto.AccountNbr);
                PopulateDBParameter(dbParameters[i++], "LAST_UPD_TS", mcsPermitSrvcProviderDto.LastUpdTs);
                PopulateDBParameter(dbParameters[i++], "LAST_UPD_USERID", mcsPermitSrvcProviderDto.LastUpdUserid);
                PopulateDBParameter(dbParameters[i++], "OFFICE_ID", mcsPermitSrvcProviderDto.OfficeId);
                PopulateDBParameter(dbParameters[i++], "PWR_OF_ATTORNEY_F", mcsPermitSrvcProviderDto.PwrOfAttorneyF);
                PopulateDBParameter(dbParameters[i++], "SPROVIDER_EFF_DT", mcsPermitSrvcProviderDto.SproviderEffDt);
                PopulateDBParameter(dbParameters[i++], "SPROVIDER_EXP_DT", mcsPermitSrvcProviderDto.SproviderExpDt);
                PopulateDBParameter(dbParameters[i++], "SRVC_PRVDR_ID", mcsPermitSrvcProviderDto.SrvcPrvdrId);
                PopulateDBParameter(dbParameters[i++], "UID", mcsPermitSrvcProviderDto.Uid);
                command.Parameters.AddRange(dbParameters);
                // A duplicate key or any other database rejection surfaces here as a DbException
                // and is handled by the catch below.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The log records the DTO's values through StringUtil.InvokeMethods so the failing
                // row can be identified. Only DbException is caught, so any other exception, such
                // as one from a null DTO, propagates unwrapped.
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.insertMcsPermitSrvcProviderDto()-Data["+StringUtil.InvokeMethods(mcsPermitSrvcProviderDto)+"]:" + e.Message);
                throw new DaoException("Exception in McsPermitSrvcProviderDaoSql.insertMcsPermitSrvcProviderDto():" + e.Message, e);
            }
            finally
            {
                // The finally block runs on both success and failure, so the command and
                // connection are released even when the DaoException is thrown.
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsPermitSrvcProviderDaoSql.insertMcsPermitSrvcProviderDto()");
        }

        /// <summary>
        /// Returns null when no row has this key; callers must check for that rather than expect an
        /// exception.
        /// </summary>
        public McsPermitSrvcProviderDto getMcsPermitSrvcProviderDto(int accountNbr, int srvcPrvdrId, int uid)
        {
            logger.debug("Entering McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDto()");
            // The dictionary is used only to format the error log; it plays no part in the query.
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("srvcPrvdrId", srvcPrvdrId);
            paras.Add("uid", uid);
            McsPermitSrvcProviderDto mcsPermitSrvcProviderDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_MCS_PERMIT_SRVC_PROVIDER);
                DbParameter[] dbParameters = CreateDBParameter(command, 3);
                int i = 0;
                PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParameters[i++], "SRVC_PRVDR_ID", srvcPrvdrId);
                PopulateDBParameter(dbParameters[i++], "UID", uid);
                command.Parameters.AddRange(dbParameters);
                dr = command.ExecuteReader();
                // Only the first row is mapped; because the WHERE clause covers the full key, at
                // most one row is expected.
                if (dr.Read())
                {
                    mcsPermitSrvcProviderDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDto()-Data["+StringUtil.GiveStringOfParas(paras)+"]:" + e.Message);
                throw new DaoException("Exception in McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDto():" + e.Message, e);
            }
            finally
            {
                // The command, then the reader, then the connection are released, and each null
                // check covers a failure before that object was created.
                if (command != null)
                {
                    command.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDto()");
            return mcsPermitSrvcProviderDto;
        }

        /// <summary>
        /// Rewrites the non-key columns of the row matched by the DTO's AccountNbr, SrvcPrvdrId and
        /// Uid with the DTO's current values.
        /// </summary>
        public void updateMcsPermitSrvcProviderDto(McsPermitSrvcProviderDto mcsPermitSrvcProviderDto)
        {
            logger.debug("Entering McsPermitSrvcProviderDaoSql.updateMcsPermitSrvcProviderDto()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_UPDATE_MCS_PERMIT_SRVC_PROVIDER);
                // Nine parameters: six for the SET list and three for the key in the WHERE clause.
                DbParameter[] dbParameters = CreateDBParameter(command, 9);
                int i = 0;
                PopulateDBParameter(dbParameters[i++], "LAST_UPD_TS", mcsPermitSrvcProviderDto.LastUpdTs);
                PopulateDBParameter(dbParameters[i++], "LAST_UPD_USERID", mcsPermitSrvcProviderDto.LastUpdUserid);
                PopulateDBParameter(dbParameters[i++], "OFFICE_ID", mcsPermitSrvcProviderDto.OfficeId);
                PopulateDBParameter(dbParameters[i++], "PWR_OF_ATTORNEY_F", mcsPermitSrvcProviderDto.PwrOfAttorneyF);
                PopulateDBParameter(dbParameters[i++], "SPROVIDER_EFF_DT", mcsPermitSrvcProviderDto.SproviderEffDt);
                PopulateDBParameter(dbParameters[i++], "SPROVIDER_EXP_DT", mcsPermitSrvcProviderDto.SproviderExpDt);
                PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", mcsPermitSrvcProviderDto.AccountNbr);
                PopulateDBParameter(dbParameters[i++], "SRVC_PRVDR_ID", mcsPermitSrvcProviderDto.SrvcPrvdrId);
                PopulateDBParameter(dbParameters[i++], "UID", mcsPermitSrvcProviderDto.Uid);
                command.Parameters.AddRange(dbParameters);
                // The affected-row count is discarded, so a DTO whose key matches no row leaves
                // the table unchanged without any error.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // As in insert, the logged data comes from the DTO's values, and only database
                // errors are wrapped.
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.updateMcsPermitSrvcProviderDto()-Data["+StringUtil.InvokeMethods(mcsPermitSrvcProviderDto)+"]:" + e.Message);
                throw new DaoException("Exception in McsPermitSrvcProviderDaoSql.updateMcsPermitSrvcProviderDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsPermitSrvcProviderDaoSql.updateMcsPermitSrvcProviderDto()");
        }

        /// <summary>
        /// Removes at most the one row with this full key; a key that does not exist is not
        /// reported.
        /// </summary>
        public void deleteMcsPermitSrvcProviderDto(int accountNbr, int srvcPrvdrId, int uid)
        {
            logger.debug("Entering McsPermitSrvcProviderDaoSql.deleteMcsPermitSrvcProviderDto()");
            // These entries only feed the error log message in the catch block.
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("srvcPrvdrId", srvcPrvdrId);
            paras.Add("uid", uid);
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_DELETE_MCS_PERMIT_SRVC_PROVIDER);
                DbParameter[] dbParameters = CreateDBParameter(command, 3);
                int i = 0;
                PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParameters[i++], "SRVC_PRVDR_ID", srvcPrvdrId);
                PopulateDBParameter(dbParameters[i++], "UID", uid);
                command.Parameters.AddRange(dbParameters);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.deleteMcsPermitSrvcProviderDto()-Data["+StringUtil.GiveStringOfParas(paras)+"]:" + e.Message);
                throw new DaoException("Exception in McsPermitSrvcProviderDaoSql.deleteMcsPermitSrvcProviderDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsPermitSrvcProviderDaoSql.deleteMcsPermitSrvcProviderDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row by column name using the BasicDaoSql getters.
        /// The reader must already be positioned on a row by a Read() that returned true; a null
        /// reader yields null.
        /// </summary>
        private McsPermitSrvcProviderDto rsToDto(DbDataReader dr)
        {
            McsPermitSrvcProviderDto mcsPermitSrvcProviderDto = null;
            if (dr != null)
            {
                mcsPermitSrvcProviderDto = new McsPermitSrvcProviderDto();
                mcsPermitSrvcProviderDto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                mcsPermitSrvcProviderDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitSrvcProviderDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitSrvcProviderDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsPermitSrvcProviderDto.PwrOfAttorneyF = getStringValue(dr, "PWR_OF_ATTORNEY_F");
                mcsPermitSrvcProviderDto.SproviderEffDt = getDateTimeValue(dr, "SPROVIDER_EFF_DT");
                mcsPermitSrvcProviderDto.SproviderExpDt = getDateTimeValue(dr, "SPROVIDER_EXP_DT");
                mcsPermitSrvcProviderDto.SrvcPrvdrId = getIntValue(dr, "SRVC_PRVDR_ID");
                mcsPermitSrvcProviderDto.Uid = getIntValue(dr, "UID");
            }
            return mcsPermitSrvcProviderDto;
        }

        /// <summary>
        /// Returns the scalar result of the stored procedure named by
        /// PERMIT_SRVC_PRVDR_UID_SEQUENCE, converted to an int.
        /// </summary>
        public int getSrvcPrvcUIDSeqId()
        {
            logger.debug("Entering in McsPermitSrvcProviderDaoSql.getSrvcPrvcUIDSeqId()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            int nextId = 1;
            try
            {
                connection = getDatabaseConnection();
                // Builds the command directly instead of through CreateDBCommand, because it needs
                // CommandType.StoredProcedure so the text is run as a procedure name rather than
                // parsed as SQL.
                command = connection.CreateCommand();
                command.CommandText = PERMIT_SRVC_PRVDR_UID_SEQUENCE;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // ExecuteScalar returns the first column of the first row. Convert.ToInt32 turns a
                // null result into 0 and throws on DBNull or non-numeric values, and the catch
                // below wraps those failures.
                nextId = Convert.ToInt32(command.ExecuteScalar());
            }
            catch (Exception e)
            {
                // Unlike the other methods, this catch takes every Exception, so conversion errors
                // are also wrapped in a DaoException.
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.getSrvcPrvcUIDSeqId():" + e.Message, e);
                throw new DaoException("Exception : McsPermitSrvcProviderDaoSql.getSrvcPrvcUIDSeqId():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Ending of McsPermitSrvcProviderDaoSql.getSrvcPrvcUIDSeqId()");
            return nextId;
        }

        /// <summary>
        /// Despite the general name, the SQL returns only each provider's newest UID row for the
        /// account, and only when that row is unexpired.
        /// </summary>
        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr)
        {
            logger.debug("Entering McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbr()");
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);
            McsPermitSrvcProviderDto mcsPermitSrvcProviderDto = null;
            // Created before the query, so callers get an empty list, never null, when no rows
            // match.
            List<McsPermitSrvcProviderDto> mcsPermitSrvcProviderDtos = new List<McsPermitSrvcProviderDto>();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_MCS_PERMIT_SRVC_PROVIDER_DTOS);
                DbParameter[] dbParameters = CreateDBParameter(command, 1);
                int i = 0;
                PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNbr);
                command.Parameters.AddRange(dbParameters);
                dr = command.ExecuteReader();
                // Every row becomes its own DTO; nothing is merged or deduplicated here.
                while (dr.Read())
                {
                    mcsPermitSrvcProviderDto = rsToDto(dr);
                    mcsPermitSrvcProviderDtos.Add(mcsPermitSrvcProviderDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbr()-Data["+StringUtil.GiveStringOfParas(paras)+"]:" + e.Message);
                throw new DaoException("Exception in McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbr():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbr()");
            return mcsPermitSrvcProviderDtos;
        }

        /// <summary>
        /// Returns every unexpired row for the account that carries exactly the given UID, which
        /// may include several providers.
        /// </summary>
        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbrUid(int accountNbr, int uid)
        {
            logger.debug("Entering McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbrUid()");
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);
            McsPermitSrvcProviderDto mcsPermitSrvcProviderDto = null;
            List<McsPermitSrvcProviderDto> mcsPermitSrvcProviderDtos = new List<McsPermitSrvcProviderDto>();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_MCS_PERMIT_SRVC_PROVIDER_DTOS_BY_ACCOUNT_NBR_UID);
                // Two parameters, matching the @ACCOUNT_NBR and @UID placeholders.
                DbParameter[] dbParameters = CreateDBParameter(command, 2);
                int i = 0;
                PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(dbParameters[i++], "UID", uid);
                command.Parameters.AddRange(dbParameters);
                dr = command.ExecuteReader();
                // Each result row is mapped and appended; no match leaves the list empty.
                while (dr.Read())
                {
                    mcsPermitSrvcProviderDto = rsToDto(dr);
                    mcsPermitSrvcProviderDtos.Add(mcsPermitSrvcProviderDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbrUid()-Data["+StringUtil.GiveStringOfParas(paras)+"]:" + e.Message);
                throw new DaoException("Exception in McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbrUid():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbrUid()");
            return mcsPermitSrvcProviderDtos;
        }

        public List<string> getCustomerByUserId(string UserId)
        {
            // Despite its name, SrvcPrvdrId collects the account numbers returned by the query,
            // not provider ids.
            List<string> SrvcPrvdrId = new List<string>();
            logger.debug("Entering McsPermitSrvcProviderDaoSql.getCustomerByUserId()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("UserId", UserId);

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SELECT_SQL_CUST_BY_USER_ID);

                DbParameter[] dbParameters = CreateDBParameter(command, 1);
                int i = 0;
                // The string is passed as the parameter value as it stands; any conversion to the
                // column's type is left to the database.
                PopulateDBParameter(dbParameters[i++], "SRVC_PRVDR_ID", UserId);
                command.Parameters.AddRange(dbParameters);

                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    // Only ACCOUNT_NBR is read from each row, and it is read as a string through
                    // getStringValue.
                    SrvcPrvdrId.Add(getStringValue(dr, "ACCOUNT_NBR"));
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.getCustomerByUserId()-Data[" + StringUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new DaoException("Exception in McsPermitSrvcProviderDaoSql.getCustomerByUserId():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting McsPermitSrvcProviderDaoSql.getCustomerByUserId()");
            // DISTINCT in the SQL means each account number appears at most once, and the list is
            // empty when the provider has no qualifying active accounts.
            return SrvcPrvdrId;
        }

    }
}
