using System;
using System.Data.Common;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenDataLayer.Dao.Sql;


namespace GenDataLayer.Dao.Sql
{
    public class MvUserSecurityDaoSql : BasicDaoSql, MvUserSecurityDao
	{
		private static AppLogger logger = new AppLogger(typeof(MvUserSecurityDaoSql));

		#region Select Queries
		private static string SQL_GET_DTO_BY_USERID = @"SELECT TOP 1 * FROM dbo.MV_USER_SECURITY
            WHERE USER_ID = @USER_ID ORDER BY PASSWORD_EFF_TS DESC";
		#endregion

		#region private methods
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
                
                if (StringUtil.equalsIgnoreCase(IrpSettings.PasswordEncryptionPhase, "Y"))
                {
                    mvUserSecurityDto.UserPassword = AppUtil.getPasswordDecrypted(getStringValue(dr, "USER_PASSWORD"), mvUserSecurityDto.LastUpdTs, UtilSettings.EnvironmentVariableForUserCredentials);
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
        #endregion
        #endregion
        //	end of public methods section

    }//	end of class MvUserSecurityDaoSql
}//	end of namespace
