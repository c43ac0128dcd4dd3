/*
 * Maps rows of the CD_BANKS table to and from CdBanksDto objects, using an injected IDao for
 * connections, commands, parameters and typed column reads. Each public method opens its own
 * connection, runs one parameterised static SQL statement and closes the command, reader and
 * connection in a finally block. Both read paths keep only rows whose EFF_DT is before the
 * database's current time and whose EXP_DT is later or null, while update and delete match on
 * BANK_CD alone. A DbException is logged as fatal and rethrown as DaoException with the original
 * as its inner exception; other exceptions pass through.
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
	/// Data access object for CD_BANKS; the schema name, logger field and IDao field come from
	/// BasicDao.
	/// </summary>
	public class CdBanksDaoSql : BasicDao, CdBanksDao
	{		    
		/// <summary>
		/// Stores the IDao that every method uses, creates a logger for this type and sets the
		/// inherited initialised flag.
		/// </summary>
		public CdBanksDaoSql(IDao daoImpl)
		{		  
			this._daoImpl = daoImpl;
			this.logger = new AppLogger(typeof(CdBanksDaoSql));   
              _isInitialized=true;
		}
			
		/// <summary>
		/// The insert lists nine columns and does not include EFF_DT or EXP_DT, so those columns
		/// get whatever the table supplies for an insert that omits them.
		/// </summary>
		private static string SQL_INSERT_CD_BANKS = @"Insert into " + SCHEMA_CD + @".CD_BANKS
            (ACCOUNT_NBR,
             BANK_CD,
             BANK_NAME,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOCATION,
             RECON_BY)
            values
            (@ACCOUNT_NBR,
             @BANK_CD,
             @BANK_NAME,
             @CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LOCATION,
             @RECON_BY)";

		/// <summary>
		/// Inserts one bank row with every value copied from the DTO, including its timestamps and
		/// user ids.
		/// </summary>
		public void insertCdBanksDto(CdBanksDto cdBanksDto)
		{    
			logger.debug("Entering CdBanksDaoSql.insertCdBanksDto()");
			IDbConnection dbConn = null;
			IDbCommand    dbCommand = null;			
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	             
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_INSERT_CD_BANKS);	  
				// Nine slots for nine populate calls; the count and the calls must change
				// together.
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand,9);
				int parmCount =0;
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"ACCOUNT_NBR",cdBanksDto.AccountNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"BANK_CD",cdBanksDto.BankCd);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"BANK_NAME",cdBanksDto.BankName);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"CREATE_TS",cdBanksDto.CreateTs);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"CREATE_USERID",cdBanksDto.CreateUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LAST_UPD_TS",cdBanksDto.LastUpdTs);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LAST_UPD_USERID",cdBanksDto.LastUpdUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LOCATION",cdBanksDto.Location);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"RECON_BY",cdBanksDto.ReconBy);
				this._daoImpl.AddRange(dbCommand, parms);				
				dbCommand.ExecuteNonQuery();
			}
			catch(DbException ex)
			{
				logger.fatal("Exception in CdBanksDaoSql.insertCdBanksDto():" + ex.Message);
				// Unlike CdAppDaoSql, failures here surface as DaoException, so callers can catch
				// that type for CD_BANKS errors.
				throw new DaoException("Exception in CdBanksDaoSql.insertCdBanksDto():" + ex.Message, ex);
			}
			finally 
			{		
				if(dbCommand != null) dbCommand.Dispose();
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdBanksDaoSql.insertCdBanksDto()");			
		}
		
		/// <summary>
		/// GETDATE() is the SQL Server current time, so the filter depends on the database clock; a
		/// bank that is not yet effective or has expired is treated as absent.
		/// </summary>
		private static string SQL_GET_CD_BANKS = @"Select * from " + SCHEMA_CD + @".CD_BANKS
            where BANK_CD = @BANK_CD AND EFF_DT < GETDATE() AND  (EXP_DT  > GETDATE() OR EXP_DT IS NULL)";

        /// <summary>
        /// Returns the currently effective bank with this code, or null when no such row exists or
        /// every matching row falls outside its date range.
        /// </summary>
        public CdBanksDto getCdBanksDto(String bankCd)
        {
            logger.debug("Entering CdBanksDaoSql.getCdBanksDto()");
            Dictionary<string, Object> exceptionPrams = new Dictionary<string, Object>();
            exceptionPrams.Add("bankCd", bankCd);
            CdBanksDto value = null;
            IDbConnection dbConn = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            try
            {
                dbConn = this._daoImpl.getDatabaseConnection();
                dbCommand = this._daoImpl.CreateIDbCommand(dbConn, SQL_GET_CD_BANKS);
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand, 1);
                int parmCount = 0;
                this._daoImpl.PopulateIDbDataParameter(parms[parmCount++], "BANK_CD", bankCd);
                this._daoImpl.AddRange(dbCommand, parms);
                
                
                dr = dbCommand.ExecuteReader();               

                // Only the first qualifying row is mapped; later rows with the same code and
                // overlapping dates are ignored.
                if (dr.Read())
                {
                    value = this.rsToDto(dr);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CdBanksDaoSql.getCdBanksDto()" + ex.Message);
                throw new DaoException("Exception in CdBanksDaoSql.getCdBanksDto():" + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dr != null) dr.Close();
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Exiting CdBanksDaoSql.getCdBanksDto()");
            return value;
        }

		/// <summary>
		/// BANK_CD is the key and is not changed; the other eight columns, creation fields
		/// included, are overwritten from the DTO.
		/// </summary>
		private static string SQL_UPDATE_CD_BANKS = @"Update " + SCHEMA_CD + @".CD_BANKS
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                BANK_NAME = @BANK_NAME,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LOCATION = @LOCATION,
                RECON_BY = @RECON_BY
            where BANK_CD = @BANK_CD
";

				
		/// <summary>
		/// Updates every row with the DTO's BankCd, with no date filter, so expired or future-dated
		/// rows with that code are changed as well.
		/// </summary>
		public void updateCdBanksDto(CdBanksDto cdBanksDto)
		{    
			logger.debug("Entering CdBanksDaoSql.updateCdBanksDto()");
			IDbConnection dbConn = null;
			IDbCommand   dbCommand = null;			
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	              
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_UPDATE_CD_BANKS);	   
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand,9);
				int parmCount =0;
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"ACCOUNT_NBR",cdBanksDto.AccountNbr);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"BANK_NAME",cdBanksDto.BankName);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"CREATE_TS",cdBanksDto.CreateTs);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"CREATE_USERID",cdBanksDto.CreateUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LAST_UPD_TS",cdBanksDto.LastUpdTs);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LAST_UPD_USERID",cdBanksDto.LastUpdUserid);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"LOCATION",cdBanksDto.Location);
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"RECON_BY",cdBanksDto.ReconBy);
				// BANK_CD is added last, matching its place in the WHERE clause after the eight
				// SET columns.
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"BANK_CD",cdBanksDto.BankCd);
				this._daoImpl.AddRange(dbCommand, parms);				
				dbCommand.ExecuteNonQuery();
			}
			catch(DbException ex)
			{
				logger.fatal("Exception in CdBanksDaoSql.updateCdBanksDto():" + ex.Message);
				throw new DaoException("Exception in CdBanksDaoSql.updateCdBanksDto():" + ex.Message, ex);
			}
			finally 
			{		
				if(dbCommand != null) dbCommand.Dispose();
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdBanksDaoSql.updateCdBanksDto()");			
		}	

		private static string SQL_DELETE_CD_BANKS = @"Delete from " + SCHEMA_CD + @".CD_BANKS
            where BANK_CD = @BANK_CD";
				
		/// <summary>
		/// Deletes all rows with this bank code, whatever their effective or expiry dates.
		/// </summary>
		public void deleteCdBanksDto(String bankCd)
		{    
			logger.debug("Entering CdBanksDaoSql.deleteCdBanksDto()");
            Dictionary<string, Object> exceptionPrams = new Dictionary<string, Object>();
            exceptionPrams.Add("bankCd", bankCd);
            IDbConnection dbConn = null;
			IDbCommand   dbCommand = null;			
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	              
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_DELETE_CD_BANKS);	   
				IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(dbCommand,1);
				int parmCount =0;
				this._daoImpl.PopulateIDbDataParameter(parms[parmCount++],"BANK_CD",bankCd);
				this._daoImpl.AddRange(dbCommand, parms);				
				dbCommand.ExecuteNonQuery();
			}
			catch(DbException ex)
			{
				logger.fatal("Exception in CdBanksDaoSql.deleteCdBanksDto():" + ex.Message);
				throw new DaoException("Exception in CdBanksDaoSql.deleteCdBanksDto():" + ex.Message, ex);
			}
			finally 
			{		
				if(dbCommand != null) dbCommand.Dispose();
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdBanksDaoSql.deleteCdBanksDto()");			
		}

		        /// <summary>
		        /// Copies the current reader row into a new DTO by column name; EFF_DT and EXP_DT
		        /// are not read, so the DTO carries no effective dates. It returns null only for a
		        /// null reader.
		        /// </summary>
		        private  CdBanksDto rsToDto(IDataReader dr)
        {
         CdBanksDto cdBanksDto = null;
         if (dr != null)
          {
          cdBanksDto =new CdBanksDto();
            cdBanksDto.AccountNbr=_daoImpl.getStringValue(dr,"ACCOUNT_NBR");
            cdBanksDto.BankCd=_daoImpl.getStringValue(dr,"BANK_CD");
            cdBanksDto.BankName=_daoImpl.getStringValue(dr,"BANK_NAME");
            cdBanksDto.CreateTs=_daoImpl.getDateTimeValue(dr,"CREATE_TS");
            cdBanksDto.CreateUserid=_daoImpl.getStringValue(dr,"CREATE_USERID");
            cdBanksDto.LastUpdTs=_daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
            cdBanksDto.LastUpdUserid=_daoImpl.getStringValue(dr,"LAST_UPD_USERID");
            cdBanksDto.Location=_daoImpl.getStringValue(dr,"LOCATION");
            cdBanksDto.ReconBy=_daoImpl.getStringValue(dr,"RECON_BY");
          }
	  return cdBanksDto;
        }
        /// <summary>
        /// Uses the same effective-date filter as the single lookup, so the list and getCdBanksDto
        /// agree on which banks exist.
        /// </summary>
        private static string SQL_GET_ALL_CD_BANKS = @"Select * from " + SCHEMA_CD + @".CD_BANKS WHERE EFF_DT < GETDATE() AND  (EXP_DT  > GETDATE() OR EXP_DT IS NULL)";
		/// <summary>
		/// Returns every currently effective bank in reader order, or an empty list when none
		/// qualify.
		/// </summary>
		public List<CdBanksDto> getAllBanksList()
		{    
			logger.debug("Entering CdBanksDaoSql.getAllBanksList()");
			IDbConnection dbConn = null;
			IDbCommand   dbCommand = null;
			IDataReader dr =null;
			List<CdBanksDto> resultList= new List<CdBanksDto>();
			try
			{   
				dbConn = this._daoImpl.getDatabaseConnection();	              
				dbCommand = this._daoImpl.CreateIDbCommand(dbConn,SQL_GET_ALL_CD_BANKS);	
				dr =  dbCommand.ExecuteReader();
				while(dr.Read())
				{
					resultList.Add(this.rsToDto(dr));
				}	
				
			}
			catch(DbException ex)
			{
				logger.fatal("Exception in CdBanksDaoSql.getAllBanksList():" + ex.Message);
				throw new DaoException("Exception in CdBanksDaoSql.getAllBanksList():" + ex.Message, ex);
			}
			finally 
			{		
				// Here the reader is closed before the command is disposed, and the connection is
				// closed last.
				if(dr != null) dr.Close();
				if(dbCommand != null) dbCommand.Dispose();
				if(dbConn != null) dbConn.Close();
			}
			logger.debug("Exiting CdBanksDaoSql.getAllBanksList()");
			return resultList;
		}
				
	}
}
