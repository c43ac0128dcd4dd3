/*
 * Maps rows of the CD_APP table to and from CdAppDto objects through an injected IDao that
 * supplies connections, commands, parameters and typed column reads. Each public method opens its
 * own connection, builds a parameterised command from a static SQL string, runs it and closes
 * everything in a finally block, so no connection is held between calls. Read methods turn each
 * reader row into a DTO through rsToDto. Only DbException is caught; it is logged as fatal and
 * rethrown wrapped in System.Exception, while any other exception escapes unchanged.
 * searchByRoleIds builds its WHERE clause at run time from a comma-separated list of role ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{    
	/// <summary>
	/// Data access object for CD_APP; the connection source, logger and schema name come from
	/// BasicDao and the injected IDao.
	/// </summary>
	public class CdAppDaoSql : BasicDao, CdAppDao
	{		    
		/// <summary>
		/// Stores the IDao that every method uses, creates a logger tagged with this type and sets
		/// the inherited initialised flag; nothing is opened here.
		/// </summary>
		public CdAppDaoSql(IDao daoImpl)
		{		  
			this._daoImpl = daoImpl;
			this.logger = new AppLogger(typeof(CdAppDaoSql));   
              _isInitialized=true;
		}
			
		/// <summary>
		/// The schema prefix from BasicDao is joined in once, when the type is initialised, so
		/// every statement in this class uses the same schema.
		/// </summary>
		private static string SQL_INSERT_CD_APP = @"Insert into " + SCHEMA_CD + @".CD_APP
            (APP_DESC,
             APP_DISABLED_F,
             APP_ID,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             WORKSTATION_ID)
            values
            (@APP_DESC,@APP_DISABLED_F,@APP_ID,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@WORKSTATION_ID)";

		/// <summary>
		/// Inserts one CD_APP row with all eight columns taken from the DTO; the caller supplies
		/// the timestamps and user ids, since none are set here.
		/// </summary>
		public void insertCdAppDto(CdAppDto cdAppDto)
		{    
			logger.debug("Entering CdAppDaoSql.insertCdAppDto()");
			IDbConnection dbConn = null;
			IDbCommand    dbCommand = null;			
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	             
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_INSERT_CD_APP);	  
				// The count passed here must equal the number of PopulateIDbDataParameter calls
				// below; adding a column means raising the count, adding a placeholder and adding
				// a populate call.
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand,8);
				// parmCount++ fills the slots in order 0 to 7, so the order of these calls decides
				// which array slot holds which named value.
				int parmCount =0;
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"APP_DESC",cdAppDto.AppDesc);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"APP_DISABLED_F",cdAppDto.AppDisabledF);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"APP_ID",cdAppDto.AppId);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"CREATE_TS",cdAppDto.CreateTs);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"CREATE_USERID",cdAppDto.CreateUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LAST_UPD_TS",cdAppDto.LastUpdTs);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LAST_UPD_USERID",cdAppDto.LastUpdUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"WORKSTATION_ID",cdAppDto.WorkstationId);
				this._daoImpl.AddRange(dbCommand, parms);				
				dbCommand.ExecuteNonQuery();
			}
			catch(DbException ex)
			{
				logger.fatal("Exception in CdAppDaoSql.insertCdAppDto():" + ex.Message);
				// The original DbException is kept as the inner exception, and its message is
				// copied into the new one so callers see the failing method name.
				throw new System.Exception("Exception in CdAppDaoSql.insertCdAppDto():" + ex.Message, ex);
			}
			finally 
			{		
				if(dbCommand != null) dbCommand.Dispose();
				// The finally block runs on success and on failure, so the command is disposed and
				// the connection closed even when the insert throws.
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdAppDaoSql.insertCdAppDto()");			
		}
		
		private static string SQL_GET_CD_APP = @"Select * from " + SCHEMA_CD + @".CD_APP
            where APP_ID =@APP_ID";
				
		/// <summary>
		/// Looks up one application by APP_ID and returns null when no row matches.
		/// </summary>
		public CdAppDto getCdAppDto(String appId)
		{    
			logger.debug("Entering CdAppDaoSql.getCdAppDto()");
			CdAppDto value = null;
			IDbConnection dbConn = null;
			IDbCommand   dbCommand = null;
            IDataReader dr =null;
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	              
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_GET_CD_APP);	  
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand,1);
				int parmCount =0;
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"APP_ID",appId);
				this._daoImpl.AddRange(dbCommand, parms);				
				dr = dbCommand.ExecuteReader();

				// Only the first row is read; if several rows share the APP_ID, the rest are
				// ignored.
				if (dr.Read())
				{ 
					value = this.rsToDto(dr);
				}
			}
			catch(DbException ex)
			{
				logger.fatal("Exception in CdAppDaoSql.getCdAppDto():" + ex.Message);
				throw new System.Exception("Exception in CdAppDaoSql.getCdAppDto():" + ex.Message, ex);
			}
			finally 
			{		
				if(dbCommand != null) dbCommand.Dispose();
				if(dr != null) dr.Close();
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdAppDaoSql.getCdAppDto()");
			return value;
		}

		/// <summary>
		/// Every column except APP_ID is overwritten, including the creation fields, so the DTO
		/// passed in must carry the current creation values or they are replaced.
		/// </summary>
		private static string SQL_UPDATE_CD_APP = @"Update " + SCHEMA_CD + @".CD_APP
            set APP_DESC =@APP_DESC,
                APP_DISABLED_F =@APP_DISABLED_F,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                WORKSTATION_ID =@WORKSTATION_ID
            where APP_ID =@APP_ID
";

				
		/// <summary>
		/// Overwrites the row whose APP_ID equals cdAppDto.AppId; if no row matches, the statement
		/// changes nothing and no error is raised here.
		/// </summary>
		public void updateCdAppDto(CdAppDto cdAppDto)
		{    
			logger.debug("Entering CdAppDaoSql.updateCdAppDto()");
			IDbConnection dbConn = null;
			IDbCommand   dbCommand = null;			
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	              
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_UPDATE_CD_APP);	   
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand,8);
				int parmCount =0;
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"APP_DESC",cdAppDto.AppDesc);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"APP_DISABLED_F",cdAppDto.AppDisabledF);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"CREATE_TS",cdAppDto.CreateTs);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"CREATE_USERID",cdAppDto.CreateUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LAST_UPD_TS",cdAppDto.LastUpdTs);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LAST_UPD_USERID",cdAppDto.LastUpdUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"WORKSTATION_ID",cdAppDto.WorkstationId);
				// APP_ID is added last, matching its place in the WHERE clause after the seven SET
				// columns.
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"APP_ID",cdAppDto.AppId);
				this._daoImpl.AddRange(dbCommand, parms);				
				dbCommand.ExecuteNonQuery();
			}
			catch(DbException ex)
			{
				logger.fatal("Exception in CdAppDaoSql.updateCdAppDto():" + ex.Message);
				throw new System.Exception("Exception in CdAppDaoSql.updateCdAppDto():" + ex.Message, ex);
			}
			finally 
			{		
				if(dbCommand != null) dbCommand.Dispose();
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdAppDaoSql.updateCdAppDto()");			
		}	

		private static string SQL_DELETE_CD_APP = @"Delete from " + SCHEMA_CD + @".CD_APP
            where APP_ID =@APP_ID";
				
		/// <summary>
		/// Deletes every row whose APP_ID equals appId; when none match, nothing happens and
		/// nothing is thrown.
		/// </summary>
		public void deleteCdAppDto(String appId)
		{    
			logger.debug("Entering CdAppDaoSql.deleteCdAppDto()");
			IDbConnection dbConn = null;
			IDbCommand   dbCommand = null;			
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	              
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_DELETE_CD_APP);	   
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand,1);
				int parmCount =0;
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"APP_ID",appId);
				this._daoImpl.AddRange(dbCommand, parms);				
				dbCommand.ExecuteNonQuery();
			}
			catch(DbException ex)
			{
				logger.fatal("Exception in CdAppDaoSql.deleteCdAppDto():" + ex.Message);
				throw new System.Exception("Exception in CdAppDaoSql.deleteCdAppDto():" + ex.Message, ex);
			}
			finally 
			{		
				if(dbCommand != null) dbCommand.Dispose();
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdAppDaoSql.deleteCdAppDto()");			
		}
				
        /// <summary>
        /// Copies the current reader row into a new DTO by column name, using getDateTimeValue for
        /// the two timestamps and getStringValue for the rest; it returns null only when the reader
        /// itself is null. The caller must already have called Read.
        /// </summary>
        private  CdAppDto rsToDto(IDataReader dr)
        {
         CdAppDto cdAppDto = null;
         if (dr != null)
          {
          cdAppDto =new CdAppDto();
            cdAppDto.AppDesc=_daoImpl.getStringValue(dr,"APP_DESC");
            cdAppDto.AppDisabledF=_daoImpl.getStringValue(dr,"APP_DISABLED_F");
            cdAppDto.AppId=_daoImpl.getStringValue(dr,"APP_ID");
            cdAppDto.CreateTs=_daoImpl.getDateTimeValue(dr,"CREATE_TS");
            cdAppDto.CreateUserid=_daoImpl.getStringValue(dr,"CREATE_USERID");
            cdAppDto.LastUpdTs=_daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
            cdAppDto.LastUpdUserid=_daoImpl.getStringValue(dr,"LAST_UPD_USERID");
            cdAppDto.WorkstationId=_daoImpl.getStringValue(dr,"WORKSTATION_ID");
          }
	  return cdAppDto;
        }

		private static string SQL_GET_CD_APP_LIST = @"Select * from " + SCHEMA_CD + @".CD_APP";
				
		/// <summary>
		/// Returns every CD_APP row in reader order; an empty table gives an empty list, never
		/// null.
		/// </summary>
		public List<CdAppDto> getCdAppDtoList()
		{    
			logger.debug("Entering CdAppDaoSql.getCdAppDtoList()");   
			List<CdAppDto> cdAppDtoList= new List<CdAppDto>();
			IDbConnection dbConn = null;
			IDbCommand   dbCommand = null;
            IDataReader dr =null;
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	            
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_GET_CD_APP_LIST);
				dr = dbCommand.ExecuteReader();
				
				while (dr.Read())
				{
					cdAppDtoList.Add(this.rsToDto(dr));					
				}				
			}
			catch(DbException ex)
			{
				// This method logs the full exception text from ToString, while most other methods
				// log only the message.
				logger.fatal("Exception in CdAppDaoSql.getCdAppDtoList():" + ex?.ToString());
				throw new System.Exception("Exception in CdAppDaoSql.getCdAppDtoList():" + ex.Message, ex);
			}
			finally 
			{		
				if(dbCommand != null) dbCommand.Dispose();
				if(dr != null) dr.Close();
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdAppDaoSql.getCdAppDtoList()");
			return cdAppDtoList;
		}
			
        /// <summary>
        /// The base query has no filter; searchByRoleIds appends one only when role ids are given.
        /// </summary>
        private static string SQL_GET_CD_APP_BY_ROLE = @"select * from " + SCHEMA_CD + @".CD_APP";

        /// <summary>
        /// Returns the applications linked to any of the listed roles through MV_APP_ROLE; a blank
        /// rolestr returns every application.
        /// </summary>
        public List<CdAppDto> searchByRoleIds(string rolestr)
        {
            logger.debug("Entering CdAppDaoSql().searchByRoleIds()");
            List<CdAppDto> cdAppDtoList = new List<CdAppDto>();
            IDbConnection dbConn = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            try
            {
                String sqlwhere = SQL_GET_CD_APP_BY_ROLE;
                string[] roleIds = null;
                // With a blank input roleIds stays null, so no WHERE clause and no parameters are
                // added.
                if (StringUtil.isNotBlank(rolestr))
                {
                    roleIds = rolestr.Split(',');
                    string[] parmNames = new string[roleIds.Length];
                    // One placeholder per id: for "10,'20'" the split gives two ids, so the clause
                    // ends in ROLE_ID IN (@ROLE_ID0,@ROLE_ID1). An empty segment, as in "10,,20",
                    // still gets its own placeholder.
                    for (int i = 0; i < roleIds.Length; i++) parmNames[i] = "@ROLE_ID" + i;
                    // Only the generated placeholder names are joined into the SQL text; the id
                    // values travel as parameters.
                    sqlwhere += @" where APP_ID in (select DISTINCT APP_ID FROM " + SCHEMA_CD + @".MV_APP_ROLE WHERE ROLE_ID IN (" + String.Join(",", parmNames) + @"))";                    
                }
                dbConn = this._daoImpl.getDatabaseConnection();
                dbCommand = this._daoImpl.CreateIDbCommand(dbConn, sqlwhere);
                // Parameters are added only when the filter clause was appended, so the
                // placeholder count and the parameter count stay equal.
                if (roleIds != null)
                {
                    IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand, roleIds.Length);
                    for (int i = 0; i < roleIds.Length; i++)
                        this._daoImpl.PopulateIDbDataParameter(parms[i], "ROLE_ID" + i, roleIds[i].Trim().Trim('\''));
                    this._daoImpl.AddRange(dbCommand, parms);
                }
                dr = dbCommand.ExecuteReader();

                while (dr.Read())
                {
                    cdAppDtoList.Add(this.rsToDto(dr));
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CdAppDaoSql().searchByRoleIds():" + ex?.ToString());
                throw new System.Exception("Exception in CdAppDaoSql().searchByRoleIds():" + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdAppDaoSql().searchByRoleIds()");
            return cdAppDtoList;
        }

        private static string SQL_GET_PROG_CODE = @"Select * from " + SCHEMA_CD + @".CD_APP
            where APP_DESC =@APP_DESC";

        /// <summary>
        /// Finds the APP_ID of the first CD_APP row whose APP_DESC equals the given text exactly;
        /// it returns null when none matches.
        /// </summary>
        public string getProgAreaFromDesc(string progAreaDesc)
        {
            logger.debug("Entering CdAppDaoSql().getProgAreaFromDesc()");
            string progAreaCode = null;
            IDbConnection dbConn = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                dbCommand = this._daoImpl.CreateIDbCommand(dbConn, SQL_GET_PROG_CODE);
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand, 1);
                int parmCount = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[parmCount++], "APP_DESC", progAreaDesc);
                _daoImpl.AddRange(dbCommand, parms);
                dr = dbCommand.ExecuteReader();

                if (dr.Read())
                {
                    // The whole row is mapped only to read its AppId; any other matching rows are
                    // not read.
                    progAreaCode = this.rsToDto(dr).AppId;
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CdAppDaoSql().getProgAreaFromDesc():" + ex?.ToString());
                throw new System.Exception("Exception in CdAppDaoSql().getProgAreaFromDesc():" + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdAppDaoSql().getProgAreaFromDesc()");
            return progAreaCode;
        }

    }
}
