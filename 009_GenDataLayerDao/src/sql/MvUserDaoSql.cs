/*
 * Looks up one MV_USER row by user id and turns it into an MvUserDto. getMvUserDto gets a
 * connection from the base class and binds the id as a named parameter. It reads at most the first
 * result row and hands it to rsToDto, returning null when no row matches. A DbException is logged
 * and rethrown inside a plain Exception that keeps it as the inner exception. The command, reader
 * and connection are released in finally on every path.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenDataLayer.Dao.Sql;


namespace GenDataLayer.Dao.Sql
{
	public class MvUserDaoSql : BasicDaoSql, MvUserDao
	{
		/// <summary>
		/// Static, so one logger is shared by all instances; it records entry, exit and database
		/// failures.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(MvUserDaoSql));
		private static string SQL_GET_MV_USER = @"Select * from dbo.MV_USER
          where USER_ID = @USER_ID ";

		public MvUserDto getMvUserDto(string userId)
		{
			logger.debug("Entering MvUserDaoSql.getMvUserDto()");
			MvUserDto mvUserDto = null;
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_GET_MV_USER);
				// The array size of 1 must equal the number of parameters filled below; the index
				// i starts at 0 and fills slot 0.
				DbParameter[] dbParam = CreateDBParameter(cmd, 1);
				int i = 0;
				PopulateDBParameter(dbParam[i++], "USER_ID", userId);
				cmd.Parameters.AddRange(dbParam);
				dr = cmd.ExecuteReader();
				// Only the first matching row is mapped and any later rows are ignored; with no
				// row, mvUserDto stays null and null is returned.
				if (dr.Read())
				{
					mvUserDto = rsToDto(dr);
				}//	end of if (dr.Read())
			}
			catch (DbException dbEx)
			{
				// Only DbException is caught here; any other exception leaves the method unwrapped
				// and unlogged.
				logger.fatal("Exception in MvUserDaoSql.getMvUserDto():" + dbEx.Message);
				throw new Exception("Exception in MvUserDaoSql.getMvUserDto():" + dbEx.Message, dbEx);
			}
			finally
			{
				// Each resource is checked for null because an earlier step may have failed; if
				// getDatabaseConnection throws, all three are still null when this block runs.
				if (cmd != null)
					cmd.Dispose();
				if (dr != null)
					dr.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql.getMvUserDto()");
			return mvUserDto;
		}

		/// <summary>
		/// Copies the reader's current row into a new DTO by column name, so it must run after
		/// Read() has returned true. It returns null only when the reader itself is null.
		/// </summary>
		private MvUserDto rsToDto(DbDataReader dr)
		{
			MvUserDto mvUserDto = null;
			if (dr != null)
			{
				mvUserDto = new MvUserDto();
				mvUserDto.AddrLine1 = getStringValue(dr, "ADDR_LINE1");
				mvUserDto.AddrLine2 = getStringValue(dr, "ADDR_LINE2");
				mvUserDto.City = getStringValue(dr, "CITY");
				mvUserDto.CntyCd = getStringValue(dr, "CNTY_CD");
				mvUserDto.Cnty = getStringValue(dr, "CNTY");
				mvUserDto.Country = getStringValue(dr, "COUNTRY");
				mvUserDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
				mvUserDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
				mvUserDto.DefaultPrinter = getStringValue(dr, "DEFAULT_PRINTER");
				mvUserDto.Jur = getStringValue(dr, "JUR");
				mvUserDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
				mvUserDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
				mvUserDto.PostCd = getStringValue(dr, "POST_CD");
				mvUserDto.UserBeginDt = getDateTimeValue(dr, "USER_BEGIN_DT");
				mvUserDto.UserEmail = getStringValue(dr, "USER_EMAIL");
				mvUserDto.UserEndDt = getDateTimeValue(dr, "USER_END_DT");
				mvUserDto.UserId = getStringValue(dr, "USER_ID");
				mvUserDto.UserName = getStringValue(dr, "USER_NAME");
				mvUserDto.UserPrefer = getStringValue(dr, "USER_PREFER");
				mvUserDto.UserStatusInd = getStringValue(dr, "USER_STATUS_IND");
				mvUserDto.UserStatusTs = getDateTimeValue(dr, "USER_STATUS_TS");
				mvUserDto.UserType = getStringValue(dr, "USER_TYPE");
				mvUserDto.WorkstationId = getStringValue(dr, "WORKSTATION_ID");
				mvUserDto.UserLanguagePreference = getStringValue(dr, "USER_LANG_PREF");
				// LOGIN_ATTEMPT_COUNT and ACCOUNT_NBR go through the base class's int helper, and
				// the date columns through the DateTime helper; all other columns are read as
				// strings.
				mvUserDto.LoginAttemptCount = getIntValue(dr, "LOGIN_ATTEMPT_COUNT");
				mvUserDto.ReportingServiceId = getStringValue(dr, "REPORTING_SRVC_ID");
				mvUserDto.MainframeUserId = getStringValue(dr, "MAINFRAME_USERID");
				mvUserDto.OfficeId = getStringValue(dr, "OFFICE_ID");
				mvUserDto.IsFirstLoginInd = getStringValue(dr, "IS_FIRST_LOGIN_IND");
				mvUserDto.AccountNo = getIntValue(dr, "ACCOUNT_NBR");
				mvUserDto.UserExistsF = getStringValue(dr, "USER_EXISTS_F");
				mvUserDto.PermitIssue	= getStringValue(dr, "PERM_ISSUE_LOC_ID");
				mvUserDto.DefaultLocation	= getStringValue(dr,"DEFAULT_LOC_ID");
				mvUserDto.User_Profile_Image = getStringValue(dr, "USER_PROFILE_IMAGE");
			}//	end of if (dr != null)
			return mvUserDto;
		}//  end of rsToDto
	}//	end of MvUserDaoSql
}//	end of namespace
