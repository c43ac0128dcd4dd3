/*
 * Maps rows of the MV_USER_ROLE table and its MV_USER_ROLE_HIST history table to and from
 * MvUserRoleDto and MvUserRoleHistDto objects, using the IDao given to the constructor. Every
 * public method follows the same path: it takes a connection from the IDao, builds a command from
 * a static SQL string, creates and fills named parameters, adds them, executes, then disposes the
 * command and closes the connection in finally. Read methods turn reader rows into objects through
 * rsToDto or rsToDtoHist, which look columns up by name. Any failure is logged at fatal level and
 * rethrown as a plain Exception that wraps the original. The history insert calls the sequence
 * method first when the record has no id yet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
	
	namespace GenDataLayer.Standard.Dao.Sql
	{    
		///<summary>
		/// MvUserRoleDaoSql: -DaoSql.cs file, contains all SQL/Database code for
		///  MV_USER_ROLE table.
		/// This file can be edited and modified as needed.
		///</summary> 
		public class MvUserRoleDaoSql : BasicDao, MvUserRoleDao
		{ 
			/// <summary>
			/// Stores the IDao that supplies every connection, command, parameter and column read
			/// used below, along with a logger. No connection is held between calls, since each
			/// method gets and closes its own.
			/// </summary>
			public MvUserRoleDaoSql(IDao daoImpl)
			{  
				_daoImpl = daoImpl; 
				logger = new AppLogger(typeof(MvUserRoleDaoSql));
				_isInitialized = true;
			}
		
			/// <summary>
			/// The schema prefix comes from the inherited SCHEMA_CD and is joined in when the
			/// static field is initialized, so each statement in this class is fixed to one schema
			/// once the type is initialized.
			/// </summary>
			private static String  SQL_INSERT_MV_USER_ROLE = @"Insert into " + SCHEMA_CD + @".MV_USER_ROLE
            (CD_EFF_DT,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOC_ID,
             ROLE_ID,
             USER_ID,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            (@CD_EFF_DT,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@LOC_ID,@ROLE_ID,@USER_ID,@WORKSTATION_ID,@OFFICE_ID)";

			/// <summary> 
            ///  Inserts a Row of data into MV_USER_ROLE.
            /// </summary> 
			public void insertMvUserRoleDto(MvUserRoleDto mvUserRoleDto)
			 {
			    logger.debug("Entering MvUserRoleDaoSql.insertMvUserRoleDto()");
			    IDbConnection conn = null;
			    IDbCommand stmt = null;
			    try { 
					// Each call gets its own connection from the IDao, and the finally block
					// closes it whether the statement succeeds or throws.
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_USER_ROLE);
			    
			    	 // The count of ten matches the ten Populate calls that follow, which fill
			    	 // args by a running index. A column added to the SQL needs a new parameter
			    	 // here, a new Populate call and a higher count.
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 10); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CD_EFF_DT", mvUserRoleDto.CdEffDt);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CREATE_TS", mvUserRoleDto.CreateTs);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CREATE_USERID", mvUserRoleDto.CreateUserid);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LAST_UPD_TS", mvUserRoleDto.LastUpdTs);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LAST_UPD_USERID", mvUserRoleDto.LastUpdUserid);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LOC_ID", mvUserRoleDto.LocId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "ROLE_ID", mvUserRoleDto.RoleId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", mvUserRoleDto.UserId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "WORKSTATION_ID", mvUserRoleDto.WorkstationId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "OFFICE_ID", mvUserRoleDto.OfficeId);
			          
			    		_daoImpl.AddRange(stmt, args );
			    
			        // A duplicate key or constraint failure surfaces here and is wrapped by the
			        // catch below, so callers see a System.Exception whose InnerException holds
			        // the provider's error.
			        stmt.ExecuteNonQuery();
			    }
			    catch (Exception e) { 
					// Only the message is logged here; the new Exception keeps the original as its
					// inner exception, so the original stack trace is still reachable through
					// InnerException.
					logger.fatal("Exception in MvUserRoleDaoSql.insertMvUserRoleDto():" + e.Message); 
					throw new Exception("Exception in MvUserRoleDaoSql.insertMvUserRoleDto():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(conn != null) conn.Close(); }
			
			    logger.debug("Exiting MvUserRoleDaoSql.insertMvUserRoleDto()");
			  }
		
			/// <summary>
			/// The four columns in the WHERE clause are the same key that deleteMvUserRoleDto
			/// takes: effective date, location, role and user.
			/// </summary>
			private static String  SQL_GET_MV_USER_ROLE = @"Select * from " + SCHEMA_CD + @".MV_USER_ROLE
            where CD_EFF_DT =@CD_EFF_DT
              and LOC_ID =@LOC_ID
              and ROLE_ID =@ROLE_ID
              and USER_ID =@USER_ID";

			/// <summary> 
            ///  Gets a specific row of data based on MV_USER_ROLE's primary key.
            /// </summary> 
			public MvUserRoleDto getMvUserRoleDto(DateTime cdEffDt, String locId, int roleId, String userId)
			 {
			    logger.debug("Entering MvUserRoleDaoSql.getMvUserRoleDto()");
			
			    MvUserRoleDto mvUserRoleDto = null;
			    IDbConnection conn = null;  
				IDbCommand stmt = null;
				IDataReader rs = null;
			    
				try {  
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_USER_ROLE);
			    
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 4); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CD_EFF_DT", cdEffDt);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LOC_ID", locId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "ROLE_ID", roleId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", userId);
			          
			    		_daoImpl.AddRange(stmt, args );
			    
			        rs =  stmt.ExecuteReader();
			        
			        // Only the first row is read. If nothing matches, mvUserRoleDto stays null and
			        // null is returned rather than an exception.
			        if (rs.Read())
			        {
			            mvUserRoleDto = rsToDto(rs);
			        }
			
				}
				catch (Exception e) { 
					logger.fatal("Exception in MvUserRoleDaoSql.getMvUserRoleDto():" + e.Message); 
					throw new Exception("Exception in MvUserRoleDaoSql.getMvUserRoleDto():" + e.Message, e);
				}
				finally
				{  if(stmt != null)  stmt.Dispose(); if(rs != null) rs.Close(); if(conn != null) conn.Close(); }
				
				logger.debug("Exiting MvUserRoleDaoSql.getMvUserRoleDto()");
				return mvUserRoleDto;  
			}
		
			/// <summary>
			/// The row is located by effective date, role and user only. LOC_ID is in the SET list,
			/// so an update can move a row to another location, and CREATE_TS and CREATE_USERID are
			/// never changed.
			/// </summary>
			private static String  SQL_UPDATE_MV_USER_ROLE = @"Update " + SCHEMA_CD + @".MV_USER_ROLE
            set LOC_ID =@LOC_ID,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                WORKSTATION_ID =@WORKSTATION_ID,
                OFFICE_ID=@OFFICE_ID
            where CD_EFF_DT =@CD_EFF_DT
              and ROLE_ID =@ROLE_ID
              and USER_ID =@USER_ID
";

			/// <summary> 
            ///  Updates a row of data, based on MV_USER_ROLE's primary key...
            /// </summary> 
			public void updateMvUserRoleDto(MvUserRoleDto mvUserRoleDto)
			 {
			    logger.debug("Entering MvUserRoleDaoSql.updateMvUserRoleDto()");
			    IDbConnection conn = null; 
			    IDbCommand stmt = null;
			    try { 
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_USER_ROLE);
			    
			    	 // Eight parameters match the eight placeholders: five in SET and three in
			    	 // WHERE, with LOC_ID counted once.
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 8); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LAST_UPD_TS", mvUserRoleDto.LastUpdTs);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LAST_UPD_USERID", mvUserRoleDto.LastUpdUserid);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "WORKSTATION_ID", mvUserRoleDto.WorkstationId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CD_EFF_DT", mvUserRoleDto.CdEffDt);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LOC_ID", mvUserRoleDto.LocId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "ROLE_ID", mvUserRoleDto.RoleId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", mvUserRoleDto.UserId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "OFFICE_ID", mvUserRoleDto.OfficeId);
			          
			    		_daoImpl.AddRange(stmt, args );
			    
			        // The affected-row count from ExecuteNonQuery is discarded, so an update whose
			        // key matches no row finishes without error.
			        stmt.ExecuteNonQuery();
			    }
			    catch (Exception e) { 
					logger.fatal("Exception in MvUserRoleDaoSql.updateMvUserRoleDto():" + e.Message); 
					throw new Exception("Exception in MvUserRoleDaoSql.updateMvUserRoleDto():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(conn != null) conn.Close(); }
			
			    logger.debug("Exiting MvUserRoleDaoSql.updateMvUserRoleDto()");
			  }
		
			/// <summary>
			/// Deletes by the same four-column key that getMvUserRoleDto reads by.
			/// </summary>
			private static String  SQL_DELETE_MV_USER_ROLE = @"Delete from " + SCHEMA_CD + @".MV_USER_ROLE
            where CD_EFF_DT =@CD_EFF_DT
              and LOC_ID =@LOC_ID
              and ROLE_ID =@ROLE_ID
              and USER_ID =@USER_ID";

			/// <summary> 
            ///  Deletes a row in MV_USER_ROLE, based on its primary key.
            /// </summary> 
			public void deleteMvUserRoleDto( DateTime cdEffDt, String locId, int roleId, String userId)
			 {
			    logger.debug("Entering MvUserRoleDaoSql.deleteMvUserRoleDto()");
			    IDbConnection conn = null;
				IDbCommand stmt = null;
			    try {
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_USER_ROLE);
			    
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 4); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CD_EFF_DT", cdEffDt);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LOC_ID", locId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "ROLE_ID", roleId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", userId);
			          
			    		_daoImpl.AddRange(stmt, args );
			    
			        // As with the update, a key that matches no row is not reported; the call
			        // simply returns.
			        stmt.ExecuteNonQuery();
			    }
			    catch (Exception e) { 
					logger.fatal("Exception in MvUserRoleDaoSql.deleteMvUserRoleDto():" + e.Message); 
					throw new Exception("Exception in MvUserRoleDaoSql.deleteMvUserRoleDto():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(conn != null) conn.Close(); }
			  	  		
			    logger.debug("Exiting MvUserRoleDaoSql.deleteMvUserRoleDto()");
			  }
		
		
			/// <summary>
			/// Builds one dto from the reader's current row, so callers must have called Read and
			/// got true first. Columns are looked up by name, which makes the column order of
			/// SELECT * irrelevant. A null reader gives back null.
			/// </summary>
			private MvUserRoleDto rsToDto(IDataReader  dr)
			{
			
			  	MvUserRoleDto mvUserRoleDto = null;
			    
			    if (dr != null) {
					mvUserRoleDto = new MvUserRoleDto();			
			        
			        mvUserRoleDto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
			        mvUserRoleDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
			        mvUserRoleDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
			        mvUserRoleDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
			        mvUserRoleDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
			        mvUserRoleDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
			        mvUserRoleDto.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
			        mvUserRoleDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
			        mvUserRoleDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			        mvUserRoleDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
			
			    } 
			
			    return mvUserRoleDto;
		
			}
		
			/// <summary>
			/// Rows come back with the newest effective date first, so index 0 of the returned list
			/// is the latest entry for that user.
			/// </summary>
			private static String  SQL_GET_USER_ROLE_DTO_BY_USERID = @"Select * from " + SCHEMA_CD + @".MV_USER_ROLE
            where USER_ID =@USER_ID ORDER BY CD_EFF_DT DESC";

			/// <summary> 
            ///  Gets the rows of data based on USER_ID.
            /// </summary> 
			public List<MvUserRoleDto> getMvUserRoleDtoListByUserId(String userId)
			 {
			    logger.debug("Entering MvUserRoleDaoSql().getMvUserRoleDtoListByUserId()");
			
			    // The list is created before the query runs, so a user with no rows yields an
			    // empty list, not null.
			    List<MvUserRoleDto> mvUserRoleDtoList = new List<MvUserRoleDto>();
			    IDbConnection conn = null;
			    IDbCommand stmt = null;
			    IDataReader rs = null;
			
			    try {
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_USER_ROLE_DTO_BY_USERID);
			    
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 1); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", userId);
			          
			    	_daoImpl.AddRange(stmt, args );
			    
			       	rs =  stmt.ExecuteReader();
			        
			        while (rs.Read()) {
			            // rsToDto maps the row the reader is positioned on, once per successful
			            // Read.
			            mvUserRoleDtoList.Add(rsToDto(rs));
			        }
			    }
			    catch (Exception e) {
					// Logs the whole exception, including its stack, unlike the insert, get,
					// update and delete methods, which log only e.Message.
					logger.fatal("Exception in MvUserRoleDaoSql().getMvUserRoleDtoListByUserId():" + e);
			    	throw new Exception("Exception in MvUserRoleDaoSql().List<MvUserRoleDto> getMvUserRoleDtoListByUserId():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(rs != null) rs.Close(); if(conn != null) conn.Close(); }
			
			    logger.debug("Exiting MvUserRoleDaoSql().List<MvUserRoleDto> getMvUserRoleDtoListByUserId()");
			    return mvUserRoleDtoList;
			}
		
			/// <summary>
			/// Matches every row for the user and location whose effective date is on or before the
			/// given date. The query sets no order, so when several rows match, which one is read
			/// first is left to the database.
			/// </summary>
			private static String  SQL_SQL1 = @"SELECT *  FROM " + SCHEMA_CD + @".MV_USER_ROLE WHERE  USER_ID =@USER_ID 
                                                                     AND LOC_ID =@LOC_ID 
                                                                     AND CD_EFF_DT <=@CD_EFF_DT";

            public MvUserRoleDto getUserRoleByUserIdLocIdEffDt(string userId, String locId, DateTime cdEffDt)
             {
			    logger.debug("Entering MvUserRoleDaoSql().getUserRoleByUserIdLocIdEffDt()");
			
			    MvUserRoleDto mvUserRoleDto = null;
			    IDbConnection conn = null;
			    IDbCommand stmt = null;
			    IDataReader rs = null;
			
			    try {
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_SQL1);
			    
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 3); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", userId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LOC_ID", locId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CD_EFF_DT", cdEffDt);
			          
			    	_daoImpl.AddRange(stmt, args );
			    
			       	rs =  stmt.ExecuteReader();
			        
			        // Only the first matching row is mapped; no match returns null.
			        if (rs.Read()) 
			        {
			            mvUserRoleDto = rsToDto(rs);
			        }
			    }
			    catch (Exception e) {
					logger.fatal("Exception in MvUserRoleDaoSql().getUserRoleByUserIdLocIdEffDt():" + e);
			    	throw new Exception("Exception in MvUserRoleDaoSql().getUserRoleByUserIdLocIdEffDt():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(rs != null) rs.Close(); if(conn != null) conn.Close(); }
			
			    logger.debug("Exiting MvUserRoleDaoSql().getUserRoleByUserIdLocIdEffDt()");
			    return mvUserRoleDto;
			}
		
			/// <summary>
			/// Matches every row for the user with no order; only the first row read is used below.
			/// </summary>
			private static String  SQL_SQL2 = @"SELECT *  FROM " + SCHEMA_CD + @".MV_USER_ROLE WHERE  USER_ID =@USER_ID";

            public MvUserRoleDto getUserRoleByUserId(String userId)
             {
			    logger.debug("Entering MvUserRoleDaoSql().getUserRoleByUserId()");
			
			    // Starts from an empty dto instead of null, so a user with no rows gets back an
			    // object with default field values, and callers cannot test for null to detect a
			    // miss.
			    MvUserRoleDto mvUserRoleDto = new MvUserRoleDto();
			    IDbConnection conn = null;
			    IDbCommand stmt = null;
			    IDataReader rs = null;
			
			    try {
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_SQL2);
			    
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 1); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", userId);
			          
			    	_daoImpl.AddRange(stmt, args );
			    
			       	rs =  stmt.ExecuteReader();
			        
			        if (rs.Read()) 
			        {
			            mvUserRoleDto = rsToDto(rs);
			        }
			    }
			    catch (Exception e) {
					logger.fatal("Exception in MvUserRoleDaoSql().getUserRoleByUserId():" + e);
			    	throw new Exception("Exception in MvUserRoleDaoSql().getUserRoleByUserId():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(rs != null) rs.Close(); if(conn != null) conn.Close(); }
			
			    logger.debug("Exiting MvUserRoleDaoSql().getUserRoleByUserId()");
			    return mvUserRoleDto;
			}
		
			/// <summary>
			/// Joins users to their role rows and keeps only users whose USER_STATUS_IND is 'A'.
			/// The subquery picks the highest ROLE_ID among roles with the given name, so duplicate
			/// names resolve to one id. When no role has that name, MAX gives NULL, the comparison
			/// matches nothing, and the result is empty.
			/// </summary>
			private static String  SQL_GET_USERS_IN_ROLE = @"SELECT B.USER_ID FROM " + SCHEMA_CD + @".MV_USER A
                                                        INNER JOIN " + SCHEMA_CD + @".MV_USER_ROLE B ON A.USER_ID=B.USER_ID
                                                        WHERE B.ROLE_ID = (Select MAX(ROLE_ID) from " + SCHEMA_CD + @".MV_ROLE where ROLE_NAME =@ROLE_NAME) 
                                                        AND A.USER_STATUS_IND='A'";

			/// <summary> 
            ///  Gets a list of users in the role.
            /// </summary> 
			public List<String> getMvUsersInRole(String roleName)
			 {
			    logger.debug("Entering MvUserRoleDaoSql().getMvUsersInRole()");
			
			    List<String> mvUserIdList = new List<String>();
			    IDbConnection conn = null;
			    IDbCommand stmt = null;
			    IDataReader rs = null;
			
			    try {
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_USERS_IN_ROLE);
			    
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 1); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "ROLE_NAME", roleName);  
			         
			    	 _daoImpl.AddRange(stmt, args );
			    
			       	 rs =  stmt.ExecuteReader();
			        
			        while (rs.Read())
			        {
			            // No DISTINCT is applied, so a user with several rows for the role, for
			            // example at two locations, appears once per row.
			            mvUserIdList.Add(rs["USER_ID"].ToString());
			        }
			    }
			    catch (Exception e) {
					logger.fatal("Exception in MvUserRoleDaoSql().getMvUsersInRole():" + e);
			    	throw new Exception("Exception in MvUserRoleDaoSql().List<string> getMvUsersInRole():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(rs != null) rs.Close(); if(conn != null) conn.Close(); }
			
			    logger.debug("Exiting MvUserRoleDaoSql().List<string> getMvUsersInRole()");
			    return mvUserIdList;
			
			}
		
			/// <summary>
			/// Uses SQL Server's NEXT VALUE FOR. Each execution consumes a value from the sequence
			/// whether or not the caller uses it, so ids can have gaps.
			/// </summary>
			private static string GET_MV_USER_ROLE_HIST_UID_SEQ = @"SELECT NEXT VALUE FOR " + SCHEMA_CD + @".SEQ_MV_USER_ROLE_HIST__UID1 AS seq";

            public int getMvUserRoleUidSeq()
             {
			    logger.debug("Entering MvUserRoleDaoSql().getMvUserRoleUidSeq()");
			    // seqValue stays 0 when the reader returns no row.
			    int seqValue = 0;
			
			    IDbConnection conn = null;
			    IDbCommand stmt = null;
			    IDataReader rs = null;
			
			    try {
					conn = _daoImpl.getDatabaseConnection();
			        // The statement takes no parameters, so the parameter create and add steps
			        // used elsewhere are skipped.
			        stmt = _daoImpl.CreateIDbCommand(conn, GET_MV_USER_ROLE_HIST_UID_SEQ);
			    
			       	rs =  stmt.ExecuteReader();
			        
			        if (rs.Read()) {
			            // A NULL result maps to 0, the same value insertMvUserRoleDtoHist treats
			            // as unassigned. Convert.ToInt32 throws OverflowException, which is
			            // wrapped below, if the sequence value exceeds Int32.MaxValue.
			            seqValue = (rs["seq"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["seq"]);
			        }
			    }
			    catch (Exception e) {
					logger.fatal("Exception in MvUserRoleDaoSql().getMvUserRoleUidSeq():" + e);
			    	throw new Exception("Exception in MvUserRoleDaoSql().getMvUserRoleUidSeq():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(rs != null) rs.Close(); if(conn != null) conn.Close(); }
			
			    logger.debug("Exiting MvUserRoleDaoSql().getMvUserRoleUidSeq()");
			   return seqValue;
			
		  }
		  
			private static String  SQL_INSERT_MV_USER_ROLE_HIST = @"Insert into " + SCHEMA_CD + @".MV_USER_ROLE_HIST
            
            (UID1,
             USER_ID,
             ROLE_ID,
             LOC_ID,
             CD_EFF_DT,
             WORKSTATION_ID,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID)
            values
            (@UID1,@USER_ID,@ROLE_ID,@LOC_ID,@CD_EFF_DT,@WORKSTATION_ID,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID) ";

			/// <summary> 
            ///  Inserts a Row of data into MV_USER_ROLE_HIST.
            /// </summary> 
			public void insertMvUserRoleDtoHist(MvUserRoleHistDto mvUserRoleHistDto)
			 {
			    logger.debug("Entering MvUserRoleDaoSql.insertMvUserRoleDtoHist()");
			    IDbConnection conn = null;
			    IDbCommand stmt = null;
			    try { 
			        int argNum = 0;
			
			        // A Uid of 0 marks a record with no id yet. The sequence is read on its own
			        // connection before this method opens one, and the new value is written back
			        // into the caller's dto, so afterwards Uid holds the inserted id. For example,
			        // a dto arriving with Uid 0 when the sequence returns 57 leaves with Uid 57
			        // and is inserted with UID1 = 57.
			        if (mvUserRoleHistDto.Uid == 0) {
			            mvUserRoleHistDto.Uid = getMvUserRoleUidSeq();
			        }
			
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_USER_ROLE_HIST);
			    
			    	 // Eleven parameters cover the eleven columns, with UID1 filled last so that
			    	 // it carries the id possibly assigned above.
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 11); 
			        
					_daoImpl.PopulateIDbDataParameter(args[argNum++], "ROLE_ID", mvUserRoleHistDto.RoleId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", mvUserRoleHistDto.UserId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LOC_ID", mvUserRoleHistDto.LocId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CD_EFF_DT", mvUserRoleHistDto.CdEffDt);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CREATE_TS", mvUserRoleHistDto.CreateTs);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "CREATE_USERID", mvUserRoleHistDto.CreateUserid);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LAST_UPD_TS", mvUserRoleHistDto.LastUpdTs);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "LAST_UPD_USERID", mvUserRoleHistDto.LastUpdUserid);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "WORKSTATION_ID", mvUserRoleHistDto.WorkstationId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "OFFICE_ID", mvUserRoleHistDto.OfficeId);
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "UID1", mvUserRoleHistDto.Uid);
			          
			    		_daoImpl.AddRange(stmt, args );
			    
			        stmt.ExecuteNonQuery();
			    }
			    catch (Exception e) { 
					// A failure inside getMvUserRoleUidSeq is caught here too, so its message
					// arrives with both methods' prefixes.
					logger.fatal("Exception in MvUserRoleDaoSql.insertMvUserRoleDtoHist():" + e.Message); 
					throw new Exception("Exception in MvUserRoleDaoSql.insertMvUserRoleDtoHist():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(conn != null) conn.Close(); }
			
			    logger.debug("Exiting MvUserRoleDaoSql.insertMvUserRoleDtoHist()");
			  }
		
			/// <summary>
			/// Uses the same newest-first order as the current-row list, but reads from the history
			/// table.
			/// </summary>
			private static String  SQL_GET_USER_ROLE_HIST_DTO_BY_USERID = @"Select * from " + SCHEMA_CD + @".MV_USER_ROLE_HIST
            where USER_ID =@USER_ID ORDER BY CD_EFF_DT DESC";

            public List<MvUserRoleHistDto> getMvUserRoleHistDtoLIst(String userId)
             {
			    logger.debug("Entering MvUserRoleDaoSql.getMvUserRoleHistDtoLIst()");
			
			    IDbConnection conn = null;
			    IDbCommand stmt = null;
			    IDataReader rs = null;
			    List<MvUserRoleHistDto> retVal = new List<MvUserRoleHistDto>();
			
			    try {
					conn = _daoImpl.getDatabaseConnection();
			        stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_USER_ROLE_HIST_DTO_BY_USERID);
			    
			    	 IDbDataParameter[] args = _daoImpl.CreateIDbDataParameter(stmt, 1); 
			        
					int argNum = 0;
			        _daoImpl.PopulateIDbDataParameter(args[argNum++], "USER_ID", userId);
			          
			    	_daoImpl.AddRange(stmt, args );
			    
			       	rs =  stmt.ExecuteReader();
			        
			        while (rs.Read()) {
			            // Each row is mapped by rsToDtoHist, which also reads UID1 into Uid.
			            retVal.Add(rsToDtoHist(rs));
			        }
			
			    }
			    catch (Exception e) { 
					logger.fatal("Exception in MvUserRoleDaoSql.getMvUserRoleHistDtoLIst():" + e.Message); 
					throw new Exception("Exception in MvUserRoleDaoSql.getMvUserRoleHistDtoLIst():" + e.Message, e);
			    }
			    finally
			    {  if(stmt != null)  stmt.Dispose(); if(conn != null) conn.Close(); }
			  	  		
			    logger.debug("Exiting MvUserRoleDaoSql.getMvUserRoleHistDtoLIst()");
			    return retVal;
			}
		
			/// <summary>
			/// Does the same mapping as rsToDto and also reads UID1 into Uid as an int. The reader
			/// must already be positioned on a row, and a null reader gives back null.
			/// </summary>
			private MvUserRoleHistDto rsToDtoHist(IDataReader  dr)
			{
			
			  	MvUserRoleHistDto mvUserRoleHistDto = null;
			    
			    if (dr != null) {
					mvUserRoleHistDto = new MvUserRoleHistDto();			
			        
					mvUserRoleHistDto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
			        mvUserRoleHistDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
			        mvUserRoleHistDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
			        mvUserRoleHistDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
			        mvUserRoleHistDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
			        mvUserRoleHistDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
			        mvUserRoleHistDto.RoleId = _daoImpl.getIntValue(dr, "ROLE_ID");
			        mvUserRoleHistDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
			        mvUserRoleHistDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			        mvUserRoleHistDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
			        mvUserRoleHistDto.Uid = _daoImpl.getIntValue(dr, "UID1"); 
			
			    } 
			
			    return mvUserRoleHistDto;
		
		}
	}
}
