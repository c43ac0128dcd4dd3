/*
 * Reads and writes rows of the CD_TVR_CODE table, keyed by year and month, through the injected
 * IDao, which supplies connections, commands, parameters and typed column readers. Every method
 * opens its own connection, runs one statement and closes the connection in a finally block, so no
 * connection is shared between calls. Reads join each row to the CD_TABLE_OF entries named
 * 'TVRMONTH' to pick up the month's text, and rsToDto maps each row to a CdTVRCodeDto. The two
 * lookups by year build their SQL by appending optional month and code filters, and they add
 * matching parameters in the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
	public class CdTVRCodeDaoSql : BasicDao, CdTVRCodeDao
	{
		/// <summary>
		/// Fills the inherited _daoImpl, logger and _isInitialized fields, so the instance works as
		/// soon as it is constructed and all database access goes through the given IDao.
		/// </summary>
		public CdTVRCodeDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(CdTVRCodeDaoSql));
			_isInitialized = true;
		}

		/// <summary>
		/// Removes every row for the given year and month, whatever its code, because the statement
		/// filters on YEAR and MONTH only.
		/// </summary>
		public void deleteCdTVRCodeDto(int tvrCodeYear, string tvrCodeMonth)
		{
			logger.debug("Entering CdTVRCodeDaoSql.deleteCdTVRCodeDto()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_DELETE_CD_TVR_CDOE);
				// The array size of 2 must equal the number of PopulateIDbDataParameter calls
				// below, which fill the slots in order through idx.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
				int idx = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "YEAR", tvrCodeYear);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "MONTH", tvrCodeMonth);
				_daoImpl.AddRange(dbCommand, parameters);
				dbCommand.ExecuteNonQuery();
			}
			catch (Exception exc)
			{
				logger.fatal("Exception in CdTVRCodeDaoSql.deleteCdTVRCodeDto():" + exc.Message);
				// Failures are rethrown as a plain Exception with the original as the inner
				// exception, so a caller that catches only DaoException will not catch them here.
				throw new Exception("Exception in CdTVRCodeDaoSql.deleteCdTVRCodeDto():" + exc.Message, exc);
			}
			finally
			{
				// The command is disposed before the connection is closed, and each step runs only
				// if it was created before the failure.
				if (dbCommand != null)
					dbCommand.Dispose();
				if (databaseConnection != null)
					databaseConnection.Close();
			}
			logger.debug("Exiting CdTVRCodeDaoSql.deleteCdTVRCodeDto()");
		}
		/// <summary>
		/// Returns one DTO per joined row, newest year first and then by numeric month descending,
		/// or an empty list when the table has no matching rows.
		/// </summary>
		public List<CdTVRCodeDto> getAllCdTvrCodeDtoList()
		{
			logger.debug("Entering CdTVRCodeDaoSql().getAllCdTvrCodeDtoList()");
			List<CdTVRCodeDto> CdTVRCodeDaoList = new List<CdTVRCodeDto>();
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dr = null;
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_GET_TVRCodeDTO_LISTs);
				dr = dbCommand.ExecuteReader();
				while (dr.Read())
				{
					CdTVRCodeDaoList.Add(rsToDto(dr));
				}
			}
			catch (Exception exe)
			{
				logger.fatal("Exception in CdTVRCodeDaoSql().getAllCdTvrCodeDtoList():" + exe);
				// Read failures are wrapped in DaoException, unlike the write methods, which throw
				// a plain Exception.
				throw new DaoException("Exception in CdTVRCodeDaoSql().getAllCdTvrCodeDtoList():" + exe.Message, exe);
			}
			finally
			{
				if (dbCommand != null)
					dbCommand.Dispose();
				if (dr != null)
					dr.Close();
				if (databaseConnection != null)
					databaseConnection.Close();
			}
			logger.debug("Exiting CdTVRCodeDaoSql().getAllCdTvrCodeDtoList()");
			return CdTVRCodeDaoList;
		}
		public bool getCdTvrCodeDto(int tvrCodeYear, string tvrCodeMonth, string tvrCode)
		{
			logger.debug("Entering CdTVRCodeDaoSql().getCdTvrCodeDto()");
			bool result = false;
			int totalCount;
			// Starts at 1 for the YEAR parameter that the base statement always needs, and each
			// optional filter adds one.
			int totalRecords = 1;
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			string sqlstatement = SQL_GET_TVRCodDTO_LISTs;
			try
			{
				int idx = 0;
				// The same IsNotNull tests are repeated when parameters are bound, so the SQL
				// text, the array size and the bound parameters stay in step.
				if (StringUtil.IsNotNull(tvrCodeMonth))
				{
					sqlstatement = sqlstatement + " AND  MONTH = @MONTH";
					totalRecords++;
				}
				if (StringUtil.IsNotNull(tvrCode))
				{
					sqlstatement = sqlstatement + " AND  CODE = @CODE";
					totalRecords++;
				}
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, sqlstatement.ToString());
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, totalRecords);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "YEAR", tvrCodeYear);
				if (StringUtil.IsNotNull(tvrCodeMonth))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[idx++], "MONTH", tvrCodeMonth);
				}
				if (StringUtil.IsNotNull(tvrCode))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[idx++], "CODE", tvrCode);
				}
				_daoImpl.AddRange(dbCommand, parameters);
				// ExecuteScalar returns the first column of the first row, which is T.YEAR in this
				// select, or null when nothing matches. Convert.ToInt32 turns null into 0, so no
				// match leaves result false.
				totalCount = System.Convert.ToInt32(dbCommand.ExecuteScalar());
				if(totalCount > 0)
                {
					result = true;
                }
			}
			catch (Exception exc)
			{
				logger.fatal("Exception in CdTVRCodeDaoSql().getCdTvrCodeDto():" + exc);
				throw new DaoException("Exception in CdTVRCodeDaoSql().getCdTvrCodeDto():" + exc.Message, exc);
			}
			finally
			{
				if (dbCommand != null)
					dbCommand.Dispose();
				if (databaseConnection != null)
					databaseConnection.Close();
			}
			logger.debug("Exiting CdTVRCodeDaoSql().getCdTvrCodeDto()");
			return result;
		}
		/// <summary>
		/// Uses the same filter building as getCdTvrCodeDto but returns the mapped first row. When
		/// nothing matches, it returns a new, empty DTO instead of null.
		/// </summary>
		public CdTVRCodeDto getCdTvrCodeDtoDetails(int tvrCodeYear, string tvrCodeMonth, string tvrCode)
		{
			logger.debug("Entering CdTVRCodeDaoSql().getCdTvrCodeDto()");
			CdTVRCodeDto returnDTO = new CdTVRCodeDto();
			int totalRecords = 1;
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			IDataReader dr = null;
			string sqlstatement = SQL_GET_TVRCodDTO_LISTs;
			try
			{
				int idx = 0;
				if (StringUtil.IsNotNull(tvrCodeMonth))
				{
					sqlstatement = sqlstatement + " AND  MONTH = @MONTH";
					totalRecords++;
				}
				if (StringUtil.IsNotNull(tvrCode))
				{
					sqlstatement = sqlstatement + " AND  CODE = @CODE";
					totalRecords++;
				}
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, sqlstatement.ToString());
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, totalRecords);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "YEAR", tvrCodeYear);
				if (StringUtil.IsNotNull(tvrCodeMonth))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[idx++], "MONTH", tvrCodeMonth);
				}
				if (StringUtil.IsNotNull(tvrCode))
				{
					_daoImpl.PopulateIDbDataParameter(parameters[idx++], "CODE", tvrCode);
				}
				_daoImpl.AddRange(dbCommand, parameters);
				dr = dbCommand.ExecuteReader();
				// Only the first matching row is read, and any further rows are ignored.
				if (dr.Read())
				{
					returnDTO = rsToDto(dr);
				}
			}
			catch (Exception exc)
			{
				logger.fatal("Exception in CdTVRCodeDaoSql().getCdTvrCodeDto():" + exc);
				throw new DaoException("Exception in CdTVRCodeDaoSql().getCdTvrCodeDto():" + exc.Message, exc);
			}
			finally
			{
				if (dbCommand != null)
					dbCommand.Dispose();
				if (databaseConnection != null)
					databaseConnection.Close();
			}
			logger.debug("Exiting CdTVRCodeDaoSql().getCdTvrCodeDto()");
			return returnDTO;
		}
		/// <summary>
		/// Copies the named columns of the reader's current row into a new DTO, or returns null if
		/// the reader is null. The caller must already have called Read.
		/// </summary>
		private CdTVRCodeDto rsToDto(IDataReader dr)
		{
			CdTVRCodeDto cdTVRCodeDto = null;
			if (dr != null)
			{
				cdTVRCodeDto = new CdTVRCodeDto();
				cdTVRCodeDto.Code = _daoImpl.getStringValue(dr, "CODE");
				// Month holds TABLE_E, the text of the joined lookup entry, while MonthNo holds
				// the raw T.MONTH value aliased as MONTHNO.
				cdTVRCodeDto.Month = _daoImpl.getStringValue(dr, "TABLE_E");
				cdTVRCodeDto.Year = _daoImpl.getIntValue(dr, "YEAR");
				cdTVRCodeDto.MonthNo = _daoImpl.getIntValue(dr, "MONTHNO");
				cdTVRCodeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				cdTVRCodeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				cdTVRCodeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				cdTVRCodeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				cdTVRCodeDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			}
			return cdTVRCodeDto;
		}
		/// <summary>
		/// Rewrites every row that matches the DTO's Month and Year, setting the code and the audit
		/// columns from the DTO.
		/// </summary>
		public void updateCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto)
		{
			logger.debug("Entering CdTVRCodeDaoSql.updateCdTVRCodeDto()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_UPDATE_CD_SRVC_FEE_TYPE);
				// All eight names bound below appear in the update statement: MONTH and YEAR in
				// the WHERE clause, the other six in SET.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 8);
				int idx = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "CODE", cdTVRCodeDto.Code);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "MONTH", cdTVRCodeDto.Month);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "YEAR", cdTVRCodeDto.Year);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "CREATE_TS", cdTVRCodeDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "CREATE_USERID", cdTVRCodeDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "LAST_UPD_TS", cdTVRCodeDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "LAST_UPD_USERID", cdTVRCodeDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "WORKSTATION_ID", cdTVRCodeDto.WorkstationId);
				_daoImpl.AddRange(dbCommand, parameters);
				dbCommand.ExecuteNonQuery();
			}
			catch (Exception exc)
			{
				logger.fatal("Exception in CdTVRCodeDaoSql.updateCdTVRCodeDto():" + exc.Message);
				throw new Exception("Exception in CdTVRCodeDaoSql.updateCdTVRCodeDto():" + exc.Message, exc);
			}
			finally
			{
				if (dbCommand != null)
					dbCommand.Dispose();
				if (databaseConnection != null)
					databaseConnection.Close();
			}
			logger.debug("Exiting CdTVRCodeDaoSql.updateCdTVRCodeDto()");
		}
		/// <summary>
		/// Adds one row from the DTO's eight fields, bound in the same order as the column list of
		/// the insert statement.
		/// </summary>
		public void insertCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto)
		{
			logger.debug("Entering CdTVRCodeDaoSql.insertCdTVRCodeDto()");
			IDbConnection databaseConnection = null;
			IDbCommand dbCommand = null;
			try
			{
				databaseConnection = _daoImpl.getDatabaseConnection();
				dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, SQL_INSERT_CD_SRVC_FEE_TYPE);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 8);
				int idx = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "CODE", cdTVRCodeDto.Code);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "MONTH", cdTVRCodeDto.Month);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "YEAR", cdTVRCodeDto.Year);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "CREATE_TS", cdTVRCodeDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "CREATE_USERID", cdTVRCodeDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "LAST_UPD_TS", cdTVRCodeDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "LAST_UPD_USERID", cdTVRCodeDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[idx++], "WORKSTATION_ID", cdTVRCodeDto.WorkstationId);
				_daoImpl.AddRange(dbCommand, parameters);
				dbCommand.ExecuteNonQuery();
			}
			catch (Exception exc)
			{
				logger.fatal("Exception in CdTVRCodeDaoSql.insertCdTVRCodeDto():" + exc.Message);
				throw new Exception("Exception in CdTVRCodeDaoSql.insertCdTVRCodeDto():" + exc.Message, exc);
			}
			finally
			{
				if (dbCommand != null)
					dbCommand.Dispose();
				if (databaseConnection != null)
					databaseConnection.Close();
			}
			logger.debug("Exiting CdTVRCodeDaoSql.insertCdTVRCodeDto()");
		}

		/// <summary>
		/// The schema prefix is joined into each statement once, when the static fields are
		/// initialized.
		/// </summary>
		private static string SQL_DELETE_CD_TVR_CDOE = @"Delete from " + SCHEMA_CD + @".CD_TVR_CODE
            where YEAR =@YEAR AND MONTH =@MONTH";

		/// <summary>
		/// MONTH is returned twice, as the raw MONTHNO and as an int MONTH, and the ORDER BY uses
		/// the int alias so that months sort by number. The join keeps only rows whose month has a
		/// 'TVRMONTH' lookup entry.
		/// </summary>
		private static string SQL_GET_TVRCodeDTO_LISTs = @"Select T.YEAR, T.CODE, T.MONTH AS MONTHNO, C.TABLE_E, CONVERT(int, T.MONTH) AS MONTH, T.WORKSTATION_ID, T.CREATE_TS,T.CREATE_USERID,
T.LAST_UPD_TS, T.LAST_UPD_USERID  from " + SCHEMA_CD + @".CD_TVR_CODE T , " + SCHEMA_CD + @".CD_TABLE_OF C 
where T.MONTH = C.TABLE_CD and C.TABLE_NAME ='TVRMONTH' order by T.YEAR desc, MONTH desc";

		private static string SQL_GET_TVRCodDTO_LISTs = @"Select T.YEAR, T.CODE, T.MONTH AS MONTHNO, C.TABLE_E, T.WORKSTATION_ID, T.CREATE_TS,T.CREATE_USERID,
T.LAST_UPD_TS, T.LAST_UPD_USERID  from " + SCHEMA_CD + @".CD_TVR_CODE T , " + SCHEMA_CD + @".CD_TABLE_OF C 
where T.MONTH = C.TABLE_CD and C.TABLE_NAME ='TVRMONTH' AND YEAR =@YEAR";

		private static string SQL_INSERT_CD_SRVC_FEE_TYPE = @"Insert into " + SCHEMA_CD + @".CD_TVR_CODE
            (
             CODE,
             MONTH,
             YEAR,
             CREATE_TS,
             CREATE_USERID, 
             LAST_UPD_TS,
             LAST_UPD_USERID,
             WORKSTATION_ID)
            values
            (@CODE,@MONTH,@YEAR,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@WORKSTATION_ID)";

		/// <summary>
		/// CODE is in the SET list and not the key, so an update can change the code of a
		/// year-month row.
		/// </summary>
		private static string SQL_UPDATE_CD_SRVC_FEE_TYPE = @"Update " + SCHEMA_CD +  @".CD_TVR_CODE
            set CODE =@CODE,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                WORKSTATION_ID =@WORKSTATION_ID
            where MONTH =@MONTH and YEAR = @YEAR
";
	}
}
