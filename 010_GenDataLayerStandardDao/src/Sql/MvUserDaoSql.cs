using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;


namespace GenDataLayer.Standard.Dao.Sql {
	/// <summary> The Sql class for Table "MV_USER".
	/// <p>
	/// (template developed by MVAddBoSql.vm)
	/// (generated on 08-08-2011 at 04:56:15 PM)
	/// </summary>
	public class MvUserDaoSql : BasicDao, MvUserDao {

		/// <summary>
		/// All database access goes through the given IDao. Each method opens and closes its own
		/// connection.
		/// </summary>
		public MvUserDaoSql(IDao daoImpl) {
			this._daoImpl = daoImpl;
			logger = new AppLogger(typeof(MvUserDaoSql));
			_isInitialized = true;
		}

		/// <summary> Insert a record into the MvUser_BO </summary>
		/// <param name="mvUserDto"> to insert
		/// </param>
		public void insertMvUserDto(MvUserDto mvUserDto) {

			logger.debug("Entering MvUserDaoSql.insertMvUserDto()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_USER);
				// The count of 34 must match the number of Populate calls below. Each call takes
				// the next slot through i++.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 34);

				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ADDR_LINE1", mvUserDto.AddrLine1);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ADDR_LINE2", mvUserDto.AddrLine2);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CITY", mvUserDto.City);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CNTY_CD", mvUserDto.CntyCd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CNTY", mvUserDto.Cnty);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "COUNTRY", mvUserDto.Country);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mvUserDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mvUserDto.CreateUserid);
				// The printer, email and preference values are bound with
				// PopulateDBParameterNoCase, unlike the other columns.
				_daoImpl.PopulateDBParameterNoCase(parameters[i++], "DEFAULT_PRINTER", mvUserDto.DefaultPrinter);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "JUR", mvUserDto.Jur);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mvUserDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mvUserDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "POST_CD", mvUserDto.PostCd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_BEGIN_DT", mvUserDto.UserBeginDt);
				_daoImpl.PopulateDBParameterNoCase(parameters[i++], "USER_EMAIL", mvUserDto.UserEmail);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_END_DT", mvUserDto.UserEndDt);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", mvUserDto.UserId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_NAME", mvUserDto.UserName);
				_daoImpl.PopulateDBParameterNoCase(parameters[i++], "USER_PREFER", mvUserDto.UserPrefer);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_STATUS_IND", mvUserDto.UserStatusInd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_STATUS_TS", mvUserDto.UserStatusTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_TYPE", mvUserDto.UserType);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mvUserDto.WorkstationId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_LANG_PREF", mvUserDto.UserLanguagePreference);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LOGIN_ATTEMPT_COUNT", mvUserDto.LoginAttemptCount);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "REPORTING_SRVC_ID", mvUserDto.ReportingServiceId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "MAINFRAME_USERID", mvUserDto.MainframeUserId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mvUserDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "IS_FIRST_LOGIN_IND", mvUserDto.IsFirstLoginInd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mvUserDto.AccountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_EXISTS_F", mvUserDto.UserExistsF);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "PERM_ISSUE_LOC_ID", mvUserDto.PermitIssue);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "DEFAULT_LOC_ID", mvUserDto.DefaultLocation);				
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_PROFILE_IMAGE", mvUserDto.User_Profile_Image);
 				// All parameters are attached at once after every slot has been filled.
 				_daoImpl.AddRange(cmd, parameters);
				cmd.ExecuteNonQuery();
			} finally {
				// The command is disposed before the connection is closed. The finally block runs
				// on both success and exception, so the connection is released even when the SQL
				// fails.
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}

			logger.debug("Exiting MvUserDaoSql.insertMvUserDto()");
		}

		/// <summary> Get the designated record from the MvUser_BO
		/// </summary>
		/// <param name="userId">
		/// </param> 
		/// <returns> MvUserDto  
		/// </returns>
		public MvUserDto getMvUserDto(String userId) {
			logger.debug("Entering MvUserDaoSql.getMvUserDto()");

			MvUserDto mvUserDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_USER);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", userId);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();

				// Only the first row is mapped. If no user matches, null is returned.
				if (rs.Read()) {
					mvUserDto = rsToDto(rs);
				}
			} finally {
				// The reader is closed after the command is disposed but before the connection is
				// closed.
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}

			logger.debug("Exiting MvUserDaoSql.getMvUserDto()");
			return mvUserDto;
		}

		/// <summary>
		/// This method retrieves the user ids of all internal users from the table
		/// </summary>
		/// <returns> List of ListItemVo holding the user ids
		/// </returns> 
		public List<ListItemVo> getAllMvUserForInternal() {
			logger.debug("Entering MvUserDaoSql.getAllMvUserForInternal()");
            List<ListItemVo> mvUserDtoArrayListForInternal = new List<ListItemVo>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ALL_MV_USER_INTERNAL);

				rs = cmd.ExecuteReader();

				while (rs.Read()) {
					mvUserDtoArrayListForInternal.Add(new ListItemVo(_daoImpl.getStringValue(rs, "USER_ID")));
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}

			logger.debug("Exiting MvUserDaoSql.getAllMvUserForInternal()");
			return mvUserDtoArrayListForInternal;
		}

		/// <summary> Update the designated record in the MvUser_BO </summary>
		/// <param name="mvUserDto">  
		/// </param>
		public void updateMvUserDto(MvUserDto mvUserDto) {
			logger.debug("Entering MvUserDaoSql.updateMvUserDto()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_USER);
				// Unlike insert, this binds no CREATE_TS, CREATE_USERID or USER_EXISTS_F. Those
				// columns are left as they were.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 31);

				int i = 0;

				// IsFirstLoginInd must not be null here, because Trim is called on it. A blank
				// value is stored as "Y", and the change is also written back onto the caller's
				// dto.
				if (mvUserDto.IsFirstLoginInd.Trim().Equals(""))
					mvUserDto.IsFirstLoginInd = "Y";

				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ADDR_LINE1", mvUserDto.AddrLine1);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ADDR_LINE2", mvUserDto.AddrLine2);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CITY", mvUserDto.City);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CNTY_CD", mvUserDto.CntyCd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CNTY", mvUserDto.Cnty);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "COUNTRY", mvUserDto.Country);
				_daoImpl.PopulateDBParameterNoCase(parameters[i++], "DEFAULT_PRINTER", mvUserDto.DefaultPrinter);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "JUR", mvUserDto.Jur);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mvUserDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mvUserDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "POST_CD", mvUserDto.PostCd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_BEGIN_DT", mvUserDto.UserBeginDt);
				_daoImpl.PopulateDBParameterNoCase(parameters[i++], "USER_EMAIL", mvUserDto.UserEmail);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_END_DT", mvUserDto.UserEndDt);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_NAME", mvUserDto.UserName);
				_daoImpl.PopulateDBParameterNoCase(parameters[i++], "USER_PREFER", mvUserDto.UserPrefer);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_STATUS_IND", mvUserDto.UserStatusInd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_STATUS_TS", mvUserDto.UserStatusTs);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_TYPE", mvUserDto.UserType);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mvUserDto.WorkstationId);
				// USER_ID is bound here but is used only in the WHERE clause to pick the row.
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", mvUserDto.UserId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_LANG_PREF", mvUserDto.UserLanguagePreference);
				//set loginAttemptCount
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LOGIN_ATTEMPT_COUNT", mvUserDto.LoginAttemptCount);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "REPORTING_SRVC_ID", mvUserDto.ReportingServiceId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "MAINFRAME_USERID", mvUserDto.MainframeUserId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mvUserDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "IS_FIRST_LOGIN_IND", mvUserDto.IsFirstLoginInd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mvUserDto.AccountNo);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "PERM_ISSUE_LOC_ID", mvUserDto.PermitIssue);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "DEFAULT_LOC_ID", mvUserDto.DefaultLocation);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_PROFILE_IMAGE", mvUserDto.User_Profile_Image);
				_daoImpl.AddRange(cmd, parameters);
				cmd.ExecuteNonQuery();
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql.updateMvUserDto()");
		}

		/// <summary> Delete the designated record in the MvUser_BO </summary>
		/// <param name="userId">  
		/// </param>
		public void deleteMvUserDto(String userId) {
			logger.debug("Entering MvUserDaoSql.deleteMvUserDto()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_USER);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);

				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", userId);
				_daoImpl.AddRange(cmd, parameters);
				cmd.ExecuteNonQuery();
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql.deleteMvUserDto()");
		}

		/// <summary> Given a IDataReader will return the associated Dto. </summary>
		/// <param name="dr">
		///            IDataReader
		/// </param> 
		/// <returns> MvUserDto
		/// </returns>
		private MvUserDto rsToDto(IDataReader dr) {
			MvUserDto mvUserDto = null;
			// A null reader gives a null dto rather than an exception.
			if (dr != null) {
				mvUserDto = new MvUserDto();
				mvUserDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
				mvUserDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
				mvUserDto.City = _daoImpl.getStringValue(dr, "CITY");
				mvUserDto.CntyCd = _daoImpl.getStringValue(dr, "CNTY_CD");
				mvUserDto.Cnty = _daoImpl.getStringValue(dr, "CNTY");
				mvUserDto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
				mvUserDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				mvUserDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				mvUserDto.DefaultPrinter = _daoImpl.getStringValue(dr, "DEFAULT_PRINTER");
				mvUserDto.Jur = _daoImpl.getStringValue(dr, "JUR");
				mvUserDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mvUserDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mvUserDto.PostCd = _daoImpl.getStringValue(dr, "POST_CD");
				mvUserDto.UserBeginDt = _daoImpl.getDateTimeValue(dr, "USER_BEGIN_DT");
				mvUserDto.UserEmail = _daoImpl.getStringValue(dr, "USER_EMAIL");
				mvUserDto.UserEndDt = _daoImpl.getDateTimeValue(dr, "USER_END_DT");
				mvUserDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
				mvUserDto.UserName = _daoImpl.getStringValue(dr, "USER_NAME");
				mvUserDto.UserPrefer = _daoImpl.getStringValue(dr, "USER_PREFER");
				mvUserDto.UserStatusInd = _daoImpl.getStringValue(dr, "USER_STATUS_IND");
				mvUserDto.UserStatusTs = _daoImpl.getDateTimeValue(dr, "USER_STATUS_TS");
				mvUserDto.UserType = _daoImpl.getStringValue(dr, "USER_TYPE");
				mvUserDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
				//provide back the default language
				mvUserDto.UserLanguagePreference = _daoImpl.getStringValue(dr, "USER_LANG_PREF");
				//populate login count
				mvUserDto.LoginAttemptCount = _daoImpl.getIntValue(dr, "LOGIN_ATTEMPT_COUNT");
				mvUserDto.ReportingServiceId = _daoImpl.getStringValue(dr, "REPORTING_SRVC_ID");
				mvUserDto.MainframeUserId = _daoImpl.getStringValue(dr, "MAINFRAME_USERID");
				mvUserDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				mvUserDto.IsFirstLoginInd = _daoImpl.getStringValue(dr, "IS_FIRST_LOGIN_IND");
				// ACCOUNT_NBR is read as an int, matching the int account number used in the
				// searches.
				mvUserDto.AccountNo = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
				mvUserDto.UserExistsF = _daoImpl.getStringValue(dr, "USER_EXISTS_F");
				mvUserDto.PermitIssue = _daoImpl.getStringValue(dr, "PERM_ISSUE_LOC_ID");
				mvUserDto.DefaultLocation = _daoImpl.getStringValue(dr, "DEFAULT_LOC_ID");
				mvUserDto.User_Profile_Image = _daoImpl.getStringValue(dr, "USER_PROFILE_IMAGE");
				// PS_USER_EMAIL is read here but is never written by insert or update. It is
				// changed only through updatePsUserEmail.
				mvUserDto.PsUserEmail = _daoImpl.getStringValue(dr, "PS_USER_EMAIL");
			}

			return mvUserDto;
		}

		/// <summary>
		/// This method retrieves user information from the given parameters. These parameter values which are blank or null are not included for the
		/// searching criteria. Based on USER_TYPE, USER_NAME, STATUS, ACCOUNT_NO and USER_ID.
		/// </summary>
		/// <param name="locid">The locid.</param>
		/// <param name="userType">Type of the user</param>
		/// <param name="status">Status of the Users</param>
		/// <param name="accountNo">Account No of the users</param>
		/// <param name="userName">Name of the User</param>
		/// <param name="userId">Id of the given User</param>
		/// <returns> list of Userdto from the given parameters</returns>
		public List<MvUserDto> getMvUserDtoList(String userId, String userName, int accountNo, string status, string role, string userType, String locid) {
			logger.debug("Entering MvUserDaoSql().getMvUserDtoList()");

			//creating a list to hold the MvUserDto objects and declaring the database variables
			List<MvUserDto> dtoResultList = new List<MvUserDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				//creating a variable, to hold the no of parameters used in the search criteria
				int size = 0;

				//executing the query to get the userDto list
				string sql = SQL_GET_USER_LIST;

				// The filters are appended after the base WHERE clause, so each one starts with
				// AND.
				if (StringUtil.isNotBlank(userId)) {
					sql += " AND M.USER_ID LIKE @USER_ID ";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(userName)) {
					sql += " AND M.USER_NAME like @USER_NAME ";
					size = size + 1;
				}

				// Zero or a negative account number means "no account filter".
				if (accountNo > 0) {
					sql += " AND M.ACCOUNT_NBR =@ACCOUNT_NBR";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(status)) {
					sql += " AND M.USER_STATUS_IND=@USER_STATUS_IND";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(role)) {
					sql += " AND CR.ROLE_ID=@ROLE_ID";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(userType)) {
					sql += " AND USER_TYPE=@USER_TYPE";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(locid)) {
					// This filter is qualified with L., the same as in the paged search.
					sql += " AND  L.LOC_ID =@LOC_ID";
					size = size + 1;
				}


				conn = _daoImpl.getDatabaseConnection();

				cmd = _daoImpl.CreateIDbCommand(conn, sql);
				// size must equal the number of clauses appended above. Each clause is added only
				// for a non-blank value, or for an account number above zero.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, size);
				int i = 0;
				if (StringUtil.isNotBlank(userId)) {
					//if the given id is not blank
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", userId + "%");
				}

				if (StringUtil.isNotBlank(userName)) {
					//if the given name is not equal to null
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_NAME", _daoImpl.getNameSearchWildCard(userName));
				}

				if (accountNo > 0) {
					//if the given accountno is greater than 0
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
				}

				if (StringUtil.isNotBlank(status)) {
					//if the given status is not null
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_STATUS_IND", status);
				}

				if (StringUtil.isNotBlank(role)) {
					//if the given role is not null
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ROLE_ID", role);
				}

				if (StringUtil.isNotBlank(userType)) {
					//if the given user type  is not null
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_TYPE", userType);
				}

				if (StringUtil.isNotBlank(locid)) {
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "LOC_ID", locid);
				}


				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					//Adding the data to MvUserdto until the rs fully populates
					MvUserDto dto = rsToDto(rs);
					dto.RoleName = _daoImpl.getStringValue(rs, "ROLE_NAME");
					dtoResultList.Add(dto);
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql().getMvUserDtoList()");
			return dtoResultList;
		}

		public List<MvUserDto> getMvUserRoleDtoListByLocID(string locId) {
			logger.debug("Entering ClassName().getMvUserRoleDtoListByLocID()");

			List<MvUserDto> mvUserRoleResultList = new List<MvUserDto>(); ;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, UserDtobyLocationID);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
				int i = 0;
				//gets executed 
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "loc_id", locId);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					mvUserRoleResultList.Add(rsToDto(rs));
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting ClassName().getMvUserRoleDtoListByLocID()");
			return mvUserRoleResultList;
		}

		public List<MvUserDto> getMvUserRoleDtoListByCAN(int accountNo) {
			logger.debug("Entering ClassName().getMvUserRoleDtoListByCAN()");

			List<MvUserDto> mvUserRoleResultList = new List<MvUserDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, UserDtobyCAN);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
				int i = 0;
				//gets executed 
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					mvUserRoleResultList.Add(rsToDto(rs));
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting ClassName().getMvUserRoleDtoListByCAN()");
			return mvUserRoleResultList;
		}


		/// <summary>
		/// this method is used to get the dataSet of the user dto List
		/// </summary>
		/// <param name="locid">The locid.</param>
		/// <param name="userType">Type of the user</param>
		/// <param name="sortDirection">Direction to sort</param>
		/// <param name="count">Number of user to display in the page</param>
		/// <param name="currentIndex">current Page index </param>
		/// <param name="userId">UserId of the user</param>
		/// <param name="userName">Name of the user</param>
		/// <param name="accountNo">Account Number of a user</param>
		/// <param name="status">Status of the user</param>
		/// <param name="role">Role of a user</param>
		/// <param name="sortExpression">Sorting Expression</param>
		/// <param name="totalCount">Total Number of user list in the DataGrid to display</param>
		/// <returns>Dataset of the user list</returns>
		public DataSet getMvUserDataSet(string userId, string userName, int accountNo, string status, string role, string userType, string locid, int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount) {
			logger.debug("Entering MvUserDaoSql().getMvUserDataSet()");

			//Declaring the variables
			IDbConnection conn = null;
			IDbCommand cmd = null;
			DataSet dataSet = new DataSet();
			IDbDataAdapter dataAdapter = null;

			try {
				dataAdapter = _daoImpl.CreateIDbDataAdapter();
				//to check the no of parameters we are getting in the search criteria to execute the query
				int size = 0;

				//intailising and assiginga query
				string sql = SQL_GET_USER_LIST;

				//assigning the sorting order to the string
				string orderBy = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

				if (StringUtil.isNotBlank(userId)) {
					sql += " AND M.USER_ID LIKE @USER_ID ";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(userName)) {
					sql += " AND M.USER_NAME LIKE @USER_NAME ";
					size = size + 1;
				}

				if (accountNo > 0) {
					sql += " AND M.ACCOUNT_NBR =@ACCOUNT_NBR";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(status)) {
					sql += " AND M.USER_STATUS_IND=@USER_STATUS_IND";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(role)) {
					sql += " AND CR.ROLE_ID=@ROLE_ID";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(userType)) {
					sql += " AND USER_TYPE=@USER_TYPE";
					size = size + 1;
				}

				if (StringUtil.isNotBlank(locid)) {
					// This filter is qualified with L. because SQL_GET_USER_LIST also returns a
					// column aliased LOC_ID.
					sql += " AND  L.LOC_ID =@LOC_ID";
					size = size + 1;
				}


				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, sql);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, size);
				int i = 0;

				if (StringUtil.isNotBlank(userId)) {
					//if the given param is nor blanksetting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", userId + "%");
				}

				if (StringUtil.isNotBlank(userName)) {
					//if the given param is nor blanksetting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_NAME", _daoImpl.getNameSearchWildCard(userName));
				}

				if (accountNo > 0) {
					//if the given param is nor blanksetting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
				}

				if (StringUtil.isNotBlank(status)) {
					//if the given param is nor blanksetting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_STATUS_IND", status);
				}

				if (StringUtil.isNotBlank(role)) {
					//if the given param is nor blanksetting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ROLE_ID", role);
				}

				if (StringUtil.isNotBlank(userType)) {
					//if the given param is nor blanksetting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_TYPE", userType);
				}

				if (StringUtil.isNotBlank(locid)) {
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "LOC_ID", locid);
				}

				// A totalCount of -1 asks for a fresh row count. Any other value is taken as
				// already known, for example from an earlier page, and is passed through unchanged
				// to save a second count query.
				if (totalCount == -1) {
					totalCount = _daoImpl.givePagedCount(conn, parameters, sql);
				}

				// The adapter fills from the paged command built from the same SQL and parameters.
				// The local cmd is only disposed if it was set.
				dataAdapter.SelectCommand = _daoImpl.givePaged(conn, parameters, sql, currentIndex, count, sortExpression, orderBy, totalCount);

				//Filling the dataset with data
				dataAdapter.Fill(dataSet);
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql().getMvUserDataSet()");
			return dataSet;
		}

		/// <summary>
		/// Gets a map containing the userid and user names for distinct internal users with the given status.
		/// </summary>
		/// <param name="status">Status of the users</param>
		/// <returns> A map containing the userId and user names for distinct internal users with the given status.
		///</returns>
		public Dictionary<string, string> getInternalUsersDictionary(String status) {
			logger.debug("Entering MvUserDaoSql.getInternalUsersDictionary()");
			Dictionary<string, string> mvUserDictionary = new Dictionary<string, string>();

			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DISTINCT_INTERNAL_USERS);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "USER_STATUS_IND", status);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					// Dictionary.Add throws ArgumentException if the same USER_ID arrives twice.
					// DISTINCT applies to the id and name pair together.
					mvUserDictionary.Add(_daoImpl.getStringValue(rs, "USER_ID"), _daoImpl.getStringValue(rs, "USER_NAME"));
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql.getInternalUsersDictionary()");
			return mvUserDictionary;
		}

		/// <summary>
		/// Gets all the user roles for security Report, the current roles together with the role history
		/// </summary>
		/// <param name="userId">User Id of a user</param>
		/// <param name="userStatus">Status of the user</param>
		/// <param name="userType">User type</param>
		/// <param name="userRole">User role</param>
		/// <param name="startDateFrom">Start Date From</param>
		/// <param name="startDateTo">Start Date To</param>
		/// <param name="toDateFrom">End Date From</param>
		/// <param name="toDateTo">End Date To</param>
		/// <returns>user role list</returns>
		public List<MvUserVo> getMvUserRolesForSecurityReport(String userId, String userStatus, String userType, String userRole, String startDateFrom, String startDateTo, String toDateFrom, String toDateTo) {
			logger.debug("Entering MvUserDaoSql().getMvUserRolesForSecurityReport()");

			List<MvUserVo> mvUserRolsVoList = new List<MvUserVo>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				//to check the no of parameters we are getting in the search criteria to execute the query
				int size = 0;
				string sql = UserDtoList;
				String sqlHist = UserHistDtoList;
				String SQLDto = "";

				//userID
				if (StringUtil.isNotBlank(userId)) {
					// A value of "ALL" in any letter case adds no filter, the same as a blank
					// value.
					if (!StringUtil.equalsIgnoreCase(userId, "ALL")) {
						//if the given userid is not ALL
						sql += " AND Usr.USER_ID =@USER_ID ";
						// Each filter is counted once even though its parameter name is used in
						// both halves of the UNION. The single named parameter is bound to both
						// references.
						size++;
						sqlHist += " AND Usr.USER_ID =@USER_ID ";
					}
				}

				if (StringUtil.isNotBlank(userStatus)) {
					if (!StringUtil.equalsIgnoreCase(userStatus, "ALL")) {
						//if the given userStatus is not ALL
						sql += " AND Usr.USER_STATUS_IND =@USER_STATUS_IND ";
						size++;
						sqlHist += " AND Usr.USER_STATUS_IND =@USER_STATUS_IND ";
					}
				}

				if (StringUtil.isNotBlank(userType)) {
					if (!StringUtil.equalsIgnoreCase(userType, "ALL")) {
						//if the given userType is not ALL
						sql += " AND Usr.USER_TYPE  =@USER_TYPE  ";
						size++;
						sqlHist += " AND Usr.USER_TYPE =@USER_TYPE ";
					}
				}

				if (StringUtil.isNotBlank(userRole)) {
					if (!StringUtil.equalsIgnoreCase(userRole, "ALL")) {
						//if the given userRole is not ALL
						sql += " AND UsrRole.ROLE_ID  =@ROLE_ID  ";
						size++;
						sqlHist += " AND UsrRoleHist.ROLE_ID  =@ROLE_ID ";
					}
				}

				if (StringUtil.isNotBlank(startDateFrom)) {
					//if the given start date from is not null
					sql += " AND UsrRole.CREATE_TS  >=@ROLE_BEGIN_DT_FROM  ";
					size++;
					// The begin-date filters use CREATE_TS in both tables. This is the time the
					// role row was created.
					sqlHist += " AND UsrRoleHist.CREATE_TS  >= @ROLE_BEGIN_DT_FROM  ";
				}

				if (StringUtil.isNotBlank(startDateTo)) {
					// if the give start date to is not null
					sql += " AND UsrRole.CREATE_TS  < @ROLE_BEGIN_DT_TO  ";
					size++;
					sqlHist += " AND UsrRoleHist.CREATE_TS  < @ROLE_BEGIN_DT_TO  ";
				}

				if (StringUtil.isNotBlank(toDateFrom)) {
					//If the given ToDatefrom is not null
					sql += " AND 1=2 ";
					sqlHist += " AND UsrRoleHist.LAST_UPD_TS  >= @ROLE_END_DT_FROM  ";
					size++;
				}

				if (StringUtil.isNotBlank(toDateTo)) {
					//If the given ToDate To is not null
					sql += " AND 1=2 ";
					sqlHist += " AND UsrRoleHist.LAST_UPD_TS < @ROLE_END_DT_TO  ";
					size++;
				}

				// Current role rows come before the history rows because of the UNION. They are
				// then ordered by user, by record type ('UR' sorts before 'URH') and by newest
				// CREATE_TS first, so each user's current roles are listed ahead of that user's
				// past roles.
				SQLDto = sql + sqlHist + " ORDER BY USER_ID, record_type,CREATE_TS DESC";
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQLDto);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, size);
				// Parameters must be filled in the same order and under the same conditions as the
				// SQL clauses counted into size. A mismatch leaves an array slot unset or indexes
				// past the end.
				int i = 0;

				if (StringUtil.isNotBlank(userId)) {
					if (!StringUtil.equalsIgnoreCase(userId, "ALL")) {
						//if the given userid is not ALL setting the data to database
						_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", userId);
					}
				}

				if (StringUtil.isNotBlank(userStatus)) {
					if (!StringUtil.equalsIgnoreCase(userStatus, "ALL")) {
						//if the given userStatus is not ALL setting the database
						_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_STATUS_IND", userStatus);
					}
				}

				if (StringUtil.isNotBlank(userType)) {
					if (!StringUtil.equalsIgnoreCase(userType, "ALL")) {
						//if the given userType is not ALL setting the data to database
						_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_TYPE", userType);
					}
				}

				if (StringUtil.isNotBlank(userRole)) {
					if (!StringUtil.equalsIgnoreCase(userRole, "ALL")) {
						//if the given userRole is not ALL setting the data to database
						_daoImpl.PopulateIDbDataParameter(parameters[i++], "ROLE_ID", userRole);
					}
				}

				if (StringUtil.isNotBlank(startDateFrom)) {
					//if the given startDateFrom is not null setting the data from the database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ROLE_BEGIN_DT_FROM", StringUtil.ConvertToDateTime(startDateFrom));
				}

				if (StringUtil.isNotBlank(startDateTo)) {
					//if the given StartDateTo is not null setting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ROLE_BEGIN_DT_TO", StringUtil.ConvertToDateTime(startDateTo).AddDays(1));
				}

				if (StringUtil.isNotBlank(toDateFrom)) {
					//if the given ToDateFrom is not null setting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ROLE_END_DT_FROM", StringUtil.ConvertToDateTime(toDateFrom));
				}

				if (StringUtil.isNotBlank(toDateTo)) {
					//if the given ToDateTo is not null setting the data to database
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "ROLE_END_DT_TO", StringUtil.ConvertToDateTime(toDateTo).AddDays(1));
				}

				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					//Mapping the data from the database using the MvUserVo objects
					MvUserVo vo = new MvUserVo();
					vo.UserId = _daoImpl.getStringValue(rs, "USER_ID");
					vo.UserType = _daoImpl.getStringValue(rs, "USER_TYPE");
					vo.UserStatusInd = _daoImpl.getStringValue(rs, "USER_STATUS_IND");
					vo.CreateTs = _daoImpl.getDateTimeValue(rs, "CREATE_TS");
					// END_DT is always NULL for current roles and is the history row's LAST_UPD_TS
					// for past roles.
					vo.UserEndDt = _daoImpl.getDateTimeValue(rs, "END_DT");
					vo.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
					vo.RoleName = _daoImpl.getStringValue(rs, "ROLE_NAME");
					vo.LastUpdUserid = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
					vo.OfficeId = _daoImpl.getStringValue(rs, "LOC_ID");
					vo.PermitIssue = _daoImpl.getStringValue(rs, "LOC_NAME");
					// The report reuses MvUserVo fields. Jur carries the record type ('UR' or
					// 'URH'), PermitIssue carries LOC_NAME and OfficeId carries LOC_ID.
					vo.Jur = _daoImpl.getStringValue(rs, "RECORD_TYPE");
					vo.RoleDesc = _daoImpl.getStringValue(rs, "ROLE_DESC");
					mvUserRolsVoList.Add(vo);
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql().getMvUserRolesForSecurityReport()");
			return mvUserRolsVoList;
		}

		/// <summary>
		/// Gets the active internal users having a role at the given location
		/// </summary>
		/// <param name="locId">Location ID</param>
		/// <returns>Returns the active internal users for the loc id</returns>
		public List<MvUserDto> getActiveInternalUsersfromLocId(String locId) {
			logger.debug("Entering MvUserDaoSql().getActiveInternalUsersfromLocId()");

			List<MvUserDto> userIdList = new List<MvUserDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, GET_INTERNAL_ACTIVE_USERS_LOC_ID);

				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
				int i = 0;
				//setting the data into database using populateIdbdataparameter
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "LOC_ID", locId);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					//adding the data to the MvUserdto object
					MvUserDto mvUserDto = rsToDto(rs);
					userIdList.Add(mvUserDto);
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql().getActiveInternalUsersfromLocId()");
			return userIdList;
		}

		/// <summary>
		/// SELECT	 TOP 10 *
		///   FROM  	 MV_USER
		///   WHERE  	 USER_ID LIKE '@USER_ID%'
		///   AND   	 USER_TYPE = 'I'
		///   AND   	 USER_STATUS_IND = 'A'
		/// </summary>
		/// <param name="prefixText"> Prefix text</param>
		/// <returns>List of matching active internal users</returns> 
		public List<MvUserDto> getInternalUsersAutoPopulate(String prefixText) {
			logger.debug("Entering MvUserDaoSql.getInternalUsersAutoPopulate()");

			List<MvUserDto> dtoResultList = new List<MvUserDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				conn = _daoImpl.getDatabaseConnection();

				//to check the no of parameters we are getting in the search criteria to execute the query
				int size = 0;
				String sql = SQL_GET_INTERNAL_USERS_AUTO_COMPLETE;
				if (StringUtil.isNotBlank(prefixText)) {
					sql += " AND USER_ID LIKE @USER_ID";
					size++;
				}
				cmd = _daoImpl.CreateIDbCommand(conn, sql);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, size);

				// With a blank prefix no filter is added, and the query returns up to 10 active
				// internal users.
				if (StringUtil.isNotBlank(prefixText)) {
					_daoImpl.PopulateIDbDataParameter(parameters[0], "USER_ID", prefixText + "%");
				}
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					dtoResultList.Add(rsToDto(rs));
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql.getInternalUsersAutoPopulate()");
			return dtoResultList;
		}

		/// <summary>
		/// Gets the users having the given roles and statuses, optionally restricted to a location
		/// </summary>
		/// <param name="roles">Role of the user</param>
		/// <param name="userStatuses">User status</param>
		/// <param name="locId">Location ID</param>
		/// <returns>List of userDtos</returns>
		public List<MvUserDto> getMvUserDtosByRoles(String[] roles, string[] userStatuses, String locId) {
			logger.debug("Entering MvUserDaoSql().getMvUserDtosByRoles()");

			List<MvUserDto> dtoResultList = new List<MvUserDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try {
				int size = 0;
				String sql = SQL_GET_USERS_BY_ROLE;
				// roles and userStatuses must not be null. An empty array adds no filter for that
				// column.
				if (roles.Length > 0) {
					// addQueryArray builds the clause for the array values. Those values are not
					// counted in size, so they are not passed as parameters here.
					sql += _daoImpl.addQueryArray(" AND R.ROLE_NAME", roles);
				}
				if (userStatuses.Length > 0) {
					sql += _daoImpl.addQueryArray(" AND U.USER_STATUS_IND", userStatuses);
				}
				if (StringUtil.isNotBlank(locId)) {
					sql = sql + " AND UR.LOC_ID=@LOC_ID";
					size++;
				}
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, sql);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, size);

				// Only one parameter can exist, so index 0 is used directly.
				if (StringUtil.isNotBlank(locId)) {
					_daoImpl.PopulateIDbDataParameter(parameters[0], "LOC_ID", locId);
				}
				_daoImpl.AddRange(cmd, parameters);

				rs = cmd.ExecuteReader();
				while (rs.Read()) {
					MvUserDto mvUserDto = rsToDto(rs);
					dtoResultList.Add(mvUserDto);
				}
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvUserDaoSql().getMvUserDtosByRoles()");
			return dtoResultList;
		}

		/// <summary>
		/// This api is to update  the PsUserEmail based on the users searched without  LOC_ID
		/// </summary>
		/// <param name="userId">User Id of a user</param>
		/// <param name="psUserEmail">PsUserEmail of a user </param>
		public void updatePsUserEmail(string userId, string psUserEmail) {
			logger.debug("Entering MvUserDaoSql.updatePsUserEmail()");

			IDbConnection conn = null;
			IDbCommand cmd = null;
			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_PS_USER_EMAIL);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);

				int i = 0;
				//populating the sql parameters
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "PS_USER_EMAIL", psUserEmail);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "USER_ID", userId);

				_daoImpl.AddRange(cmd, parameters);
				//executing the sqql
				cmd.ExecuteNonQuery();
			} finally {
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}

			logger.debug("Exiting MvUserDaoSql.updatePsUserEmail()");
		}

		private static string SQL_INSERT_MV_USER = "INSERT INTO " + SCHEMA_CD + @".MV_USER
			(ADDR_LINE1, ADDR_LINE2, CITY, CNTY_CD, CNTY, COUNTRY, CREATE_TS, CREATE_USERID, DEFAULT_PRINTER, JUR,
			 LAST_UPD_TS, LAST_UPD_USERID, LOGIN_ATTEMPT_COUNT, POST_CD, USER_BEGIN_DT, USER_EMAIL, USER_END_DT, USER_ID,
			 USER_NAME, USER_PREFER, USER_STATUS_IND, USER_STATUS_TS, USER_TYPE, WORKSTATION_ID, USER_LANG_PREF,
			 REPORTING_SRVC_ID, MAINFRAME_USERID, OFFICE_ID, IS_FIRST_LOGIN_IND, ACCOUNT_NBR, USER_EXISTS_F,
			 PERM_ISSUE_LOC_ID, DEFAULT_LOC_ID, USER_PROFILE_IMAGE)
			VALUES (@ADDR_LINE1, @ADDR_LINE2, @CITY, @CNTY_CD, @CNTY, @COUNTRY, @CREATE_TS, @CREATE_USERID, @DEFAULT_PRINTER, @JUR,
			 @LAST_UPD_TS, @LAST_UPD_USERID, @LOGIN_ATTEMPT_COUNT, @POST_CD, @USER_BEGIN_DT, @USER_EMAIL, @USER_END_DT, @USER_ID,
			 @USER_NAME, @USER_PREFER, @USER_STATUS_IND, @USER_STATUS_TS, @USER_TYPE, @WORKSTATION_ID, @USER_LANG_PREF,
			 @REPORTING_SRVC_ID, @MAINFRAME_USERID, @OFFICE_ID, @IS_FIRST_LOGIN_IND, @ACCOUNT_NBR, @USER_EXISTS_F,
			 @PERM_ISSUE_LOC_ID, @DEFAULT_LOC_ID, @USER_PROFILE_IMAGE)";

		/// <summary>
		/// This selects all columns, and rsToDto depends on that because it reads every mapped
		/// column by name.
		/// </summary>
		private static string SQL_GET_MV_USER = "Select * from " + SCHEMA_CD + ".MV_USER where USER_ID =@USER_ID ";

		private static string SQL_GET_ALL_MV_USER = "Select USER_ID from " + SCHEMA_CD + ".MV_USER";

		private static string SQL_UPDATE_MV_USER = "Update " + SCHEMA_CD + @".MV_USER
			set ADDR_LINE1 =@ADDR_LINE1,
				ADDR_LINE2 =@ADDR_LINE2,
				CITY =@CITY,
				CNTY_CD =@CNTY_CD,
				CNTY =@CNTY,
				COUNTRY =@COUNTRY,
				DEFAULT_PRINTER =@DEFAULT_PRINTER,
				JUR =@JUR,
				LAST_UPD_TS =@LAST_UPD_TS,
				LAST_UPD_USERID =@LAST_UPD_USERID,
				POST_CD =@POST_CD,
				USER_BEGIN_DT =@USER_BEGIN_DT,
				USER_EMAIL =@USER_EMAIL,
				USER_END_DT =@USER_END_DT,
				USER_NAME =@USER_NAME,
				USER_PREFER =@USER_PREFER,
				USER_STATUS_IND =@USER_STATUS_IND,
				USER_STATUS_TS =@USER_STATUS_TS,
				USER_TYPE =@USER_TYPE,
				WORKSTATION_ID =@WORKSTATION_ID,
				USER_LANG_PREF =@USER_LANG_PREF,
				LOGIN_ATTEMPT_COUNT=@LOGIN_ATTEMPT_COUNT,
				REPORTING_SRVC_ID=@REPORTING_SRVC_ID,
				MAINFRAME_USERID=@MAINFRAME_USERID,
				OFFICE_ID=@OFFICE_ID,
				IS_FIRST_LOGIN_IND=@IS_FIRST_LOGIN_IND,
				ACCOUNT_NBR=@ACCOUNT_NBR,
				PERM_ISSUE_LOC_ID=@PERM_ISSUE_LOC_ID,
				DEFAULT_LOC_ID = @DEFAULT_LOC_ID,
				USER_PROFILE_IMAGE=@USER_PROFILE_IMAGE
			where USER_ID =@USER_ID";

		private static string SQL_DELETE_MV_USER = "Delete from " + SCHEMA_CD + ".MV_USER where USER_ID =@USER_ID";

		private static string SQL_GET_ALL_MV_USER_INTERNAL = "Select USER_ID from " + SCHEMA_CD + ".MV_USER WHERE USER_TYPE='I'";

		/// <summary>
		/// This is a join of users, user roles, roles and locations. A user appears once per role
		/// assignment, and the service account ids from UtilSettings are always excluded. LOC_ID is
		/// returned as "id - name".
		/// </summary>
		private static string SQL_GET_USER_LIST = "Select M.*,CR.ROLE_NAME,CR.ROLE_DESC,(L.LOC_ID+' - '+L.LOC_NAME) as 'LOC_ID' from "
			+ SCHEMA_CD + ".MV_USER M," + SCHEMA_CD + ".MV_USER_ROLE R," + SCHEMA_CD + ".MV_ROLE CR," + SCHEMA_CD + ".CD_LOCATION L"
			+ " where  R.ROLE_ID=CR.ROLE_ID and R.USER_ID = M.USER_ID and R.LOC_ID = L.LOC_ID and M.USER_ID not in ('"
			+ UtilSettings.WebUserId + "','" + UtilSettings.KIOSKUserId + "','" + UtilSettings.webUserIDIRP + "','" + UtilSettings.webUserIDOO + "')";

		/// <summary>
		/// The subquery with DISTINCT returns each user once, however many roles the user holds at
		/// the location.
		/// </summary>
		private static string UserDtobyLocationID = "select * from " + SCHEMA_CD + ".MV_USER where USER_ID in (select distinct USER_ID from "
			+ SCHEMA_CD + ".MV_USER_ROLE where loc_id =@Loc_id)";

		private static string UserDtobyCAN = "SELECT * FROM " + SCHEMA_CD + ".MV_USER WHERE ACCOUNT_NBR =@ACCOUNT_NBR";

		private static string UserDtobyUserId = "SELECT * FROM " + SCHEMA_CD + ".MV_USER WHERE USER_ID =@USER_ID";

		private static string SQL_GET_DISTINCT_INTERNAL_USERS = "Select DISTINCT USER_ID, USER_NAME from " + SCHEMA_CD
			+ ".MV_USER WHERE USER_TYPE='I' AND USER_STATUS_IND=@USER_STATUS_IND";

		private static string UserDtoList = @"SELECT Usr.USER_ID,
				Usr.USER_TYPE,
				Usr.USER_STATUS_IND,
				R.ROLE_NAME,
				R.ROLE_DESC,
				UsrRole.CREATE_TS,
				L.LOC_NAME,
				NULL AS END_DT,
				USR.LAST_UPD_TS,
				USR.LAST_UPD_USERID,
				UsrRole.LOC_ID,
				'UR' as RECORD_TYPE FROM " + SCHEMA_CD + ".MV_USER Usr," + SCHEMA_CD + ".MV_USER_ROLE UsrRole," + SCHEMA_CD + ".MV_ROLE R," + SCHEMA_CD + @".CD_LOCATION L
			WHERE  Usr.USER_ID = UsrRole.USER_ID
			AND R.ROLE_ID = UsrRole.ROLE_ID
			AND L.LOC_ID=UsrRole.LOC_ID";

		private static string UserHistDtoList = @"
			UNION
			SELECT Usr.USER_ID,
				Usr.USER_TYPE,
				Usr.USER_STATUS_IND,
				R.ROLE_NAME,
				R.ROLE_DESC,
				UsrRoleHist.CREATE_TS,
				L.LOC_NAME,
				UsrRoleHist.LAST_UPD_TS AS END_DT,
				UsrRoleHist.LAST_UPD_TS,
				USR.LAST_UPD_USERID,
				UsrRoleHist.LOC_ID,
				'URH' as RECORD_TYPE FROM " + SCHEMA_CD + ".MV_USER Usr," + SCHEMA_CD + ".MV_USER_ROLE_HIST UsrRoleHist," + SCHEMA_CD + ".MV_ROLE R," + SCHEMA_CD + @".CD_LOCATION L
			WHERE Usr.USER_ID = UsrRoleHist.USER_ID
			AND R.ROLE_ID = UsrRoleHist.ROLE_ID
			AND L.LOC_ID=UsrRoleHist.LOC_ID";

		/// <summary>
		/// This joins through user roles, so a user with several roles at the location is returned
		/// once per role.
		/// </summary>
		private static string GET_INTERNAL_ACTIVE_USERS_LOC_ID = "SELECT U.* FROM " + SCHEMA_CD + ".MV_USER U, " + SCHEMA_CD + @".MV_USER_ROLE UR
			WHERE  U.USER_ID = UR.USER_ID
			AND U.USER_TYPE = 'I'
			AND USER_STATUS_IND = 'A'
			AND Ur.LOC_ID = @LOC_ID";

		/// <summary>
		/// TOP 10 limits the auto-complete list to ten rows, in no guaranteed order.
		/// </summary>
		private static string SQL_GET_INTERNAL_USERS_AUTO_COMPLETE = "Select TOP 10 * from " + SCHEMA_CD + ".MV_USER WHERE USER_TYPE='I' AND USER_STATUS_IND='A'";

		private static string SQL_GET_USERS_BY_ROLE = "SELECT U.* FROM " + SCHEMA_CD + ".MV_USER_ROLE UR, " + SCHEMA_CD + ".MV_USER U, " + SCHEMA_CD + @".MV_ROLE R
WHERE UR.USER_ID=U.USER_ID
AND UR.ROLE_ID=R.ROLE_ID";

		private static string SQL_UPDATE_PS_USER_EMAIL = "UPDATE " + SCHEMA_CD + ".MV_USER SET PS_USER_EMAIL = @PS_USER_EMAIL WHERE USER_ID = @USER_ID";
	}
}
