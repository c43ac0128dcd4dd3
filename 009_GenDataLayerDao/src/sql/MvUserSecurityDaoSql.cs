/*
 * Reads user security data, starting with the most recent MV_USER_SECURITY row for a user. That
 * row becomes an MvUserSecurityDto with its stored password, secret question and secret answer
 * turned back into usable values. It also finds the users tied to a single-sign-on id, one record
 * per role. Which conversion rsToDto applies depends on IrpSettings.PasswordEncryptionPhase at the
 * moment the row is read. The function-access check is handed to MvRoleFunctionDaoSql unchanged.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenDataLayer.Dao.Sql;


namespace GenDataLayer.Dao.Sql
{
    public class MvUserSecurityDaoSql : BasicDaoSql, MvUserSecurityDao
	{
		private static AppLogger logger = new AppLogger(typeof(MvUserSecurityDaoSql));

		#region Select Queries
		/// <summary>
		/// TOP 1 with PASSWORD_EFF_TS descending keeps only the most recently effective entry when
		/// a user has several.
		/// </summary>
		private static string SQL_GET_DTO_BY_USERID = @"SELECT TOP 1 * FROM dbo.MV_USER_SECURITY
            WHERE USER_ID = @USER_ID ORDER BY PASSWORD_EFF_TS DESC";
		/// <summary>
		/// The INNER JOIN drops security rows that have no MV_USER row, while the LEFT JOINs keep
		/// users with no role, giving a NULL ROLE_NAME. DISTINCT removes repeated user/role pairs,
		/// so a user with two roles yields two rows.
		/// </summary>
		private static string SQL_GET_USERS_BY_SSO_OID = @"SELECT DISTINCT U.USER_ID, U.USER_STATUS_IND, S.SSO_OID, U.ACCOUNT_NBR, R.ROLE_NAME
            FROM dbo.MV_USER_SECURITY S
            INNER JOIN dbo.MV_USER U ON U.USER_ID = S.USER_ID
            LEFT JOIN dbo.MV_USER_ROLE UR ON UR.USER_ID = U.USER_ID
            LEFT JOIN dbo.MV_ROLE R ON R.ROLE_ID = UR.ROLE_ID
            WHERE S.SSO_OID = @SSO_OID";
		#endregion

		#region private methods
		/// <summary>
		/// Maps the current row into a new DTO; returns null only for a null reader.
		/// </summary>
		private MvUserSecurityDto rsToDto(DbDataReader dr)
		{
			MvUserSecurityDto mvUserSecurityDto = null;

			if (dr != null)
			{
				mvUserSecurityDto = new MvUserSecurityDto();

				mvUserSecurityDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
				mvUserSecurityDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
				mvUserSecurityDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
				mvUserSecurityDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
				mvUserSecurityDto.PasswordEffTs = getDateTimeValue(dr, "PASSWORD_EFF_TS");
				mvUserSecurityDto.PasswordExpDt = getDateTimeValue(dr, "PASSWORD_EXP_DT");
                mvUserSecurityDto.PasswordResetReqF = getStringValue(dr, "PASSWORD_RESET_REQ_F");
				mvUserSecurityDto.UserId = getStringValue(dr, "USER_ID");
                
                // When the flag equals "Y" ignoring case, the three values are decrypted using
                // LastUpdTs and an environment-variable setting, so LastUpdTs must already be set
                // above. Otherwise the password is Base64-decoded and the question and answer are
                // taken as stored.
                if (StringUtil.equalsIgnoreCase(IrpSettings.PasswordEncryptionPhase, "Y"))
                {
                    mvUserSecurityDto.UserPassword = AppUtil.getPasswordDecrypted(getStringValue(dr, "USER_PASSWORD"), mvUserSecurityDto.LastUpdTs, UtilSettings.EnvironmentVariableForUserCredentials);
                    // A blank answer or question becomes null and is not passed to decryption.
                    mvUserSecurityDto.UserSecretAnswer =
                        StringUtil.isNotBlank(getStringValue(dr, "USER_SECRET_ANSWER")) ?
                        AppUtil.getPasswordDecrypted(getStringValue(dr, "USER_SECRET_ANSWER"), mvUserSecurityDto.LastUpdTs, UtilSettings.EnvironmentVariableForUserCredentials) :
                        null;
                    mvUserSecurityDto.UserSecretQuestion =
                         StringUtil.isNotBlank(getStringValue(dr, "USER_SECRET_QUESTION")) ?
                        AppUtil.getPasswordDecrypted(getStringValue(dr, "USER_SECRET_QUESTION"), mvUserSecurityDto.LastUpdTs, UtilSettings.EnvironmentVariableForUserCredentials) :
                        null;
                }
                else
                {
                    mvUserSecurityDto.UserPassword = (new Base64Decoder()).GetDecoded(getStringValue(dr, "USER_PASSWORD"));
                    mvUserSecurityDto.UserSecretAnswer = getStringValue(dr, "USER_SECRET_ANSWER");
                    mvUserSecurityDto.UserSecretQuestion = getStringValue(dr, "USER_SECRET_QUESTION");
                }
				mvUserSecurityDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
				mvUserSecurityDto.OfficeId = getStringValue(dr, "OFFICE_ID");
			}//	end of if (dr != null)
			return mvUserSecurityDto;
		}//  end of rsToDto
		#endregion
		//	end of private methods section

		#region Public methods
		#region SELECT METHODS
		/// <summary>
		/// returns the row that matches with the given input
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId)
		{
			logger.debug("Entering MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId()");
			MvUserSecurityDto mvUserSecurityDto = null;
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_GET_DTO_BY_USERID);
				DbParameter[] dbParam = CreateDBParameter(cmd, 1);
				int i = 0;
				PopulateDBParameter(dbParam[i++], "USER_ID", userId);
				cmd.Parameters.AddRange(dbParam);
				dr = cmd.ExecuteReader();
				// TOP 1 means at most one row can match; a user with no security row gets null.
				if (dr.Read())
				{
					mvUserSecurityDto = rsToDto(dr);
				}//	end of if (dr.Read())
			}
			catch (DbException dbEx)
			{
				logger.fatal("Exception in MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId():" + dbEx);
				throw new Exception("Exception in MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId():" + dbEx.Message, dbEx);
			}
			finally
			{
				if (cmd != null)
					cmd.Dispose();
				if (dr != null)
					dr.Close();
				if (conn != null)
					conn.Close();
			}
            logger.debug("Exiting MvUserSecurityDaoSql().getMvUserSecurityDtoByUserId()");
            return mvUserSecurityDto;

        }//	end of getMvUserSecurityDtoByUserId()

		/// <summary>
		/// The users whose SSO id is psuid, one record per role held (RoleName null when none).
		/// </summary>
		public async Task<IEnumerable<PsuidUserRecord>> GetUsersByPsuidAsync(string psuid)
		{
			logger.debug("Entering MvUserSecurityDaoSql().GetUsersByPsuidAsync()");
			List<PsuidUserRecord> records = new List<PsuidUserRecord>();
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_GET_USERS_BY_SSO_OID);
				DbParameter[] dbParam = CreateDBParameter(cmd, 1);
				PopulateDBParameter(dbParam[0], "SSO_OID", psuid);
				cmd.Parameters.AddRange(dbParam);
				// Only command execution and row reads are awaited; the connection setup and
				// cleanup in finally run synchronously.
				dr = await cmd.ExecuteReaderAsync();
				while (await dr.ReadAsync())
				{
					PsuidUserRecord record = new PsuidUserRecord();
					record.UserId = getStringValue(dr, "USER_ID");
					record.UserStatusInd = getStringValue(dr, "USER_STATUS_IND");
					record.SsoOid = getStringValue(dr, "SSO_OID");
					// ACCOUNT_NBR is read as a raw object and converted to text. A null or DBNull
					// value gives null rather than an empty string.
					object accountNbr = getObjectValue(dr, "ACCOUNT_NBR");
					record.AccountNbr = accountNbr == null || accountNbr == DBNull.Value ? null : Convert.ToString(accountNbr);
					// ROLE_NAME comes from the LEFT JOIN, so it has no value for a user who holds
					// no role.
					record.RoleName = getStringValue(dr, "ROLE_NAME");
					records.Add(record);
				}
			}
			catch (DbException dbEx)
			{
				logger.fatal("Exception in MvUserSecurityDaoSql().GetUsersByPsuidAsync():" + dbEx);
				throw new Exception("Exception in MvUserSecurityDaoSql().GetUsersByPsuidAsync():" + dbEx.Message, dbEx);
			}
			finally
			{
				if (cmd != null)
					cmd.Dispose();
				if (dr != null)
					dr.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserSecurityDaoSql().GetUsersByPsuidAsync()");
			return records;
		}

		/// <summary>
		/// True when one of the user's roles is granted the function with this URL (the same
		/// check as MvRoleFunctionDao).
		/// </summary>
		public bool isFunctionAssignedToUser(string userId, string functionUrl)
		{
			// Creates a new MvRoleFunctionDaoSql on each call and returns its answer unchanged.
			return new MvRoleFunctionDaoSql().isFunctionAssignedToUser(userId, functionUrl);
		}
        #endregion
        #endregion
        //	end of public methods section

    }//	end of class MvUserSecurityDaoSql
}//	end of namespace
