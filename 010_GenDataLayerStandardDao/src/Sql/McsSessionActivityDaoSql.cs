/*
 * Reads and writes rows of the MCS_SESSION_ACTIVITY table under the SCHEMA_TRANS schema through an
 * injected IDao, which supplies connections, commands, parameters and typed column reads. Each
 * public method opens its own connection and builds a command from one of the static SQL strings
 * at the end of the class. It fills parameters whose names match the @ placeholders, executes the
 * command, and then disposes the command and closes the connection in a finally block. No state is
 * kept between calls beyond the IDao and the logger. The two lookups map the first returned row to
 * a DTO through rsToDto and return null when nothing matches, and database errors are logged with
 * the input data and rethrown as DaoException.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql{
 /// <summary>
 /// Implements McsSessionActivityDao on top of BasicDao; the fields set in the constructor are not
 /// declared in this class, and every method depends on them being assigned.
 /// </summary>
 public class McsSessionActivityDaoSql:BasicDao, McsSessionActivityDao {
		/// <summary>
		/// Every method calls _daoImpl without a null check, so the IDao passed here has to be
		/// usable for the whole life of the object.
		/// </summary>
		public McsSessionActivityDaoSql(IDao daoImpl)
			{
				_daoImpl = daoImpl;
				logger = new AppLogger(typeof(McsSessionActivityDaoSql));
				_isInitialized = true;
			}
		 /// <summary>
		 /// Writes one new row with all sixteen columns taken from the DTO; SESSION_NBR comes from
		 /// the caller through the DTO, not from this method.
		 /// </summary>
		 public void insertMcsSessionActivityDto(McsSessionActivityDto mcsSessionActivityDto)
		{
			logger.debug("Entering McsSessionActivityDaoSql.insertMcsSessionActivityDto()");
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_SESSION_ACTIVITY);
				// The array size must equal the number of populate calls below: iDbParamSequence
				// runs from 0 to 15 and ends at 16. Adding a column means raising this count,
				// adding a call and extending SQL_INSERT_MCS_SESSION_ACTIVITY together, or the
				// index runs past the array.
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 16);

				int iDbParamSequence = 0;
				// Each name given here has to match an @ placeholder in the SQL text; the DTO
				// property is handed over as is, and any null handling is left to
				// PopulateIDbDataParameter.
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "ACCOUNT_NBR", mcsSessionActivityDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "APP_TYPE", mcsSessionActivityDto.AppType);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "CREATE_TS", mcsSessionActivityDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "CREATE_USERID", mcsSessionActivityDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "FL_EXP_CCYY", mcsSessionActivityDto.FlExpCcyy);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "FL_EXP_MM", mcsSessionActivityDto.FlExpMm);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "FL_NBR", mcsSessionActivityDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "LAST_UPD_TS", mcsSessionActivityDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "LAST_UPD_USERID", mcsSessionActivityDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "OFFICE_ID", mcsSessionActivityDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "PERMIT_CD", mcsSessionActivityDto.PermitCd);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "SESSION_NBR", mcsSessionActivityDto.SessionNbr);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "STATUS", mcsSessionActivityDto.Status);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "SUP_NBR", mcsSessionActivityDto.SupNbr);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "WORKSTATION_ID", mcsSessionActivityDto.WorkstationId);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "BATCH_ID", mcsSessionActivityDto.BatchID);

				// Parameters are attached only after all of them are populated; the affected-row
				// count returned by ExecuteNonQuery is discarded.
				_daoImpl.AddRange(dbCmd, iDbParams);
				dbCmd.ExecuteNonQuery();
			}
			catch(DbException dbEx)
			{
				// Only DbException is caught here; the fatal log includes the whole DTO as
				// rendered by SerializationUtil.InvokeMethods, and the rethrow keeps the original
				// as inner exception. Other exception types leave the method without this log.
				logger.fatal("Exception in McsSessionActivityDaoSql.insertMcsSessionActivityDto()-Data[" + SerializationUtil.InvokeMethods((object)mcsSessionActivityDto) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsSessionActivityDaoSql.insertMcsSessionActivityDto():" + dbEx.Message, dbEx);
			}
			finally
			{
				// Both references start as null, so these checks cover a failure in
				// getDatabaseConnection or CreateIDbCommand before either was assigned; the
				// command is disposed before the connection is closed.
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if(dbConn != null)
				{
					dbConn.Close();
				}
			}

			logger.debug("Exiting McsSessionActivityDaoSql.insertMcsSessionActivityDto()");
		}

		/// <summary>
		/// Returns the row whose SESSION_NBR equals sessionNbr, or null when the query yields no
		/// rows.
		/// </summary>
		public McsSessionActivityDto getMcsSessionActivityDto(Int32 sessionNbr)
		{
			logger.debug("Entering McsSessionActivityDaoSql.getMcsSessionActivityDto()");
			// The map is filled only so the error log can print the lookup key.
			Dictionary<string, Object> dbParamMap = new Dictionary<string, Object>();
			dbParamMap.Add("sessionNbr", sessionNbr);
			McsSessionActivityDto mcsSessionActivityDto = null;
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_SESSION_ACTIVITY);
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
				int iDbParamSequence = 0;
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "SESSION_NBR", sessionNbr);
				
				_daoImpl.AddRange(dbCmd, iDbParams);
				rs = dbCmd.ExecuteReader();

				// Only the first row is mapped; any further rows the reader could return are
				// ignored.
				if (rs.Read())
				{
					mcsSessionActivityDto = rsToDto(rs);
				}
			}
			catch(DbException dbEx)
			{
				logger.fatal("Exception in McsSessionActivityDaoSql.getMcsSessionActivityDto()-Data[" + SerializationUtil.GiveStringOfParas(dbParamMap) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsSessionActivityDaoSql.getMcsSessionActivityDto():" + dbEx.Message, dbEx);
			}
			finally
			{
				// Cleanup disposes the command, then closes the reader, then the connection; each
				// step is skipped when the try block failed before that object was created.
				if(dbCmd != null)
				{
					dbCmd.Dispose();
				}

				if(rs != null)
				{
					rs.Close();
				}

				if (dbConn!=null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsSessionActivityDaoSql.getMcsSessionActivityDto()");
			return mcsSessionActivityDto;
		}
		 
		/// <summary>
		/// Overwrites every non-key column of the row matched by the DTO's SessionNbr; if no row
		/// matches, nothing changes and no error follows because the affected-row count is not
		/// checked.
		/// </summary>
		public void updateMcsSessionActivityDto(McsSessionActivityDto mcsSessionActivityDto)
		{
			logger.debug("Entering McsSessionActivityDaoSql.updateMcsSessionActivityDto()");
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_SESSION_ACTIVITY);
				// Sixteen parameters: fifteen SET values plus SESSION_NBR for the WHERE clause.
				// Their array order differs from the insert, with SESSION_NBR second to last, and
				// each name still has to match its placeholder in SQL_UPDATE_MCS_SESSION_ACTIVITY.
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 16);

				int iDbParamSequence = 0;
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "ACCOUNT_NBR", mcsSessionActivityDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "APP_TYPE", mcsSessionActivityDto.AppType);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "CREATE_TS", mcsSessionActivityDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "CREATE_USERID", mcsSessionActivityDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "FL_EXP_CCYY", mcsSessionActivityDto.FlExpCcyy);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "FL_EXP_MM", mcsSessionActivityDto.FlExpMm);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "FL_NBR", mcsSessionActivityDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "LAST_UPD_TS", mcsSessionActivityDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "LAST_UPD_USERID", mcsSessionActivityDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "OFFICE_ID", mcsSessionActivityDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "PERMIT_CD", mcsSessionActivityDto.PermitCd);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "STATUS", mcsSessionActivityDto.Status);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "SUP_NBR", mcsSessionActivityDto.SupNbr);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "WORKSTATION_ID", mcsSessionActivityDto.WorkstationId);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "SESSION_NBR", mcsSessionActivityDto.SessionNbr);
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "BATCH_ID", mcsSessionActivityDto.BatchID);
				

				_daoImpl.AddRange(dbCmd, iDbParams);
				dbCmd.ExecuteNonQuery();
			}
			catch(DbException dbEx)
			{
				logger.fatal("Exception in McsSessionActivityDaoSql.updateMcsSessionActivityDto()-Data[" + SerializationUtil.InvokeMethods((object)mcsSessionActivityDto) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsSessionActivityDaoSql.updateMcsSessionActivityDto():" + dbEx.Message, dbEx);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if(dbConn != null)
				{
					dbConn.Close();
				}
			}

			logger.debug("Exiting McsSessionActivityDaoSql.updateMcsSessionActivityDto()");
		}

		/// <summary>
		/// Removes the row with the given SESSION_NBR; a number with no row completes without error
		/// since the affected-row count is ignored.
		/// </summary>
		public void deleteMcsSessionActivityDto(Int32 sessionNbr)
		{
			logger.debug("Entering McsSessionActivityDaoSql.deleteMcsSessionActivityDto()");
			Dictionary<string, Object> dbParamMap = new Dictionary<string, Object>();
			dbParamMap.Add("sessionNbr", sessionNbr);
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_SESSION_ACTIVITY);
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
				int iDbParamSequence = 0;
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "SESSION_NBR", sessionNbr);
				
				_daoImpl.AddRange(dbCmd, iDbParams);
				dbCmd.ExecuteNonQuery();
			}
			catch(DbException dbEx)
			{
				logger.fatal("Exception in McsSessionActivityDaoSql.deleteMcsSessionActivityDto()-Data[" + SerializationUtil.GiveStringOfParas(dbParamMap) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsSessionActivityDaoSql.deleteMcsSessionActivityDto():" + dbEx.Message, dbEx);
			}
			finally
			{
				if(dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dbConn!=null)
				{
					dbConn.Close();
				}
			}

			logger.debug("Exiting McsSessionActivityDaoSql.deleteMcsSessionActivityDto()");
		}

		/// <summary>
		/// Marks rows instead of removing them: every row whose LAST_UPD_USERID equals the argument
		/// gets STATUS 'D', so one call may change many rows or none.
		/// </summary>
		public void updateSessionActivityToDeleteByUser(String lastUpdUserId)
		{
			logger.debug("Entering McsSessionActivityDaoSql.updateSessionActivityToDeleteByUser()");
			Dictionary<string, Object> dbParamMap = new Dictionary<string, Object>();
			// The log key here is the column name, while the other methods log under the C#
			// parameter name.
			dbParamMap.Add("LAST_UPD_USERID", lastUpdUserId);
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_STATUS_MCS_SESSION_ACTIVITY_BY_USERID);
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
				int iDbParamSequence = 0;
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "LAST_UPD_USERID", lastUpdUserId);
				
				_daoImpl.AddRange(dbCmd, iDbParams);				
				dbCmd.ExecuteNonQuery();
			}
			catch(DbException dbEx)
			{
				logger.fatal("Exception in McsSessionActivityDaoSql.updateSessionActivityToDeleteByUser()-Data[" + SerializationUtil.GiveStringOfParas(dbParamMap) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsSessionActivityDaoSql.updateSessionActivityToDeleteByUser():" + dbEx.Message, dbEx);
			}
			finally
			{
				if(dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dbConn!=null)
				{
					dbConn.Close();
				}
			}

			logger.debug("Exiting McsSessionActivityDaoSql.updateSessionActivityToDeleteByUser()");
		}

		/// <summary>
		/// Copies the current reader row into a new DTO, so the caller must already have called
		/// Read and got true. Each column is read by name through the IDao typed getters, and any
		/// failure is logged and wrapped as DaoException. A null reader yields null.
		/// </summary>
		private McsSessionActivityDto rsToDto(IDataReader dr)
		{
			logger.debug("Entering McsSessionActivityDaoSql.rsToDto()");
			McsSessionActivityDto mcsSessionActivityDto = null;
			try
			{
				if (dr!=null)
				{
					mcsSessionActivityDto = new McsSessionActivityDto();
					// The getter chosen for each column (getIntValue, getStringValue or
					// getDateTimeValue) has to fit both the column type and the DTO property type.
					mcsSessionActivityDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
					mcsSessionActivityDto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
					mcsSessionActivityDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
					mcsSessionActivityDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
					mcsSessionActivityDto.FlExpCcyy = _daoImpl.getIntValue(dr, "FL_EXP_CCYY");
					mcsSessionActivityDto.FlExpMm = _daoImpl.getIntValue(dr, "FL_EXP_MM");
					mcsSessionActivityDto.FlNbr = _daoImpl.getIntValue(dr, "FL_NBR");
					mcsSessionActivityDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
					mcsSessionActivityDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
					mcsSessionActivityDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
					mcsSessionActivityDto.PermitCd = _daoImpl.getStringValue(dr, "PERMIT_CD");
					mcsSessionActivityDto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
					mcsSessionActivityDto.Status = _daoImpl.getStringValue(dr, "STATUS");
					mcsSessionActivityDto.SupNbr = _daoImpl.getIntValue(dr, "SUP_NBR");
					mcsSessionActivityDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
					mcsSessionActivityDto.BatchID = _daoImpl.getIntValue(dr, "BATCH_ID");
					
				}
			}
			catch(Exception rsEx)
			{
				// This catches every Exception, not only DbException, and the log carries no row
				// data.
				logger.fatal("Exception in McsSessionActivityDaoSql.rsToDto()" + rsEx.Message);
				throw new DaoException("Exception in McsSessionActivityDaoSql.rsToDto():" + rsEx.Message, rsEx);
			}

			logger.debug("Exiting McsSessionActivityDaoSql.rsToDto()");
			return mcsSessionActivityDto;
		}

		/// <summary>
		/// Same flow as getMcsSessionActivityDto but keyed on BATCH_ID; when several rows share the
		/// batch, only the first one the reader returns is mapped.
		/// </summary>
		public McsSessionActivityDto getMcsSessionActivityDtoByBatchID(Int32 BatchID)
		{
			logger.debug("Entering McsSessionActivityDaoSql.getMcsSessionActivityDtoByBatchID()");
			Dictionary<string, Object> dbParamMap = new Dictionary<string, Object>();
			dbParamMap.Add("BatchID", BatchID);
			McsSessionActivityDto mcsSessionActivityDto = null;
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_SESSION_ACTIVITY_BY_BATCHID);
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
				int iDbParamSequence = 0;
				_daoImpl.PopulateIDbDataParameter(iDbParams[iDbParamSequence++], "BATCH_ID", BatchID);

				_daoImpl.AddRange(dbCmd, iDbParams);
				rs = dbCmd.ExecuteReader();

				if (rs.Read())
				{
					mcsSessionActivityDto = rsToDto(rs);
				}
			}
			catch (DbException dbEx)
			{
				logger.fatal("Exception in McsSessionActivityDaoSql.getMcsSessionActivityDtoByBatchID()-Data[" + SerializationUtil.GiveStringOfParas(dbParamMap) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsSessionActivityDaoSql.getMcsSessionActivityDtoByBatchID():" + dbEx.Message, dbEx);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}

				if (rs != null)
				{
					rs.Close();
				}

				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsSessionActivityDaoSql.getMcsSessionActivityDtoByBatchID()");
			return mcsSessionActivityDto;
		}

		/// <summary>
		/// The column list and the values list are positional: the nth column receives the nth
		/// placeholder, so both lists have to be edited together.
		/// </summary>
		private static string SQL_INSERT_MCS_SESSION_ACTIVITY = 
			@"Insert into " + SCHEMA_TRANS + @".MCS_SESSION_ACTIVITY
            (ACCOUNT_NBR,
             APP_TYPE,
             CREATE_TS,
             CREATE_USERID,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PERMIT_CD,
             SESSION_NBR,
             STATUS,
             SUP_NBR,
             WORKSTATION_ID,
             BATCH_ID)
            values
            (@ACCOUNT_NBR,
             @APP_TYPE,
             @CREATE_TS,
             @CREATE_USERID,
             @FL_EXP_CCYY,
             @FL_EXP_MM,
             @FL_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @PERMIT_CD,
             @SESSION_NBR,
             @STATUS,
             @SUP_NBR,
             @WORKSTATION_ID,
             @BATCH_ID)";

		/// <summary>
		/// Select * works here because rsToDto reads columns by name; extra table columns are
		/// ignored, but every column rsToDto asks for must exist.
		/// </summary>
		private static string SQL_GET_MCS_SESSION_ACTIVITY = 
			@"Select * from " + SCHEMA_TRANS + @".MCS_SESSION_ACTIVITY
            where SESSION_NBR = @SESSION_NBR";

		/// <summary>
		/// CREATE_TS and CREATE_USERID are in the SET list, so an update rewrites them from the
		/// DTO, and the caller has to carry the original values to keep them.
		/// </summary>
		private static string SQL_UPDATE_MCS_SESSION_ACTIVITY = 
			@"Update " + SCHEMA_TRANS + @".MCS_SESSION_ACTIVITY
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                APP_TYPE = @APP_TYPE,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                FL_EXP_CCYY = @FL_EXP_CCYY,
                FL_EXP_MM = @FL_EXP_MM,
                FL_NBR = @FL_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                PERMIT_CD = @PERMIT_CD,
                STATUS = @STATUS,
                SUP_NBR = @SUP_NBR,
                WORKSTATION_ID = @WORKSTATION_ID,
                BATCH_ID = @BATCH_ID
            where SESSION_NBR = @SESSION_NBR
";

		/// <summary>
		/// Uses the same key as the single-row lookup and the update.
		/// </summary>
		private static string SQL_DELETE_MCS_SESSION_ACTIVITY = 
			@"Delete from " + SCHEMA_TRANS + @".MCS_SESSION_ACTIVITY
            where SESSION_NBR = @SESSION_NBR";

		/// <summary>
		/// The literal 'D' is the only status value this class writes by itself; every other status
		/// value comes from the DTO.
		/// </summary>
		private static string SQL_UPDATE_STATUS_MCS_SESSION_ACTIVITY_BY_USERID =
			@"update " + SCHEMA_TRANS + @".MCS_SESSION_ACTIVITY
                set STATUS = 'D' where LAST_UPD_USERID = @LAST_UPD_USERID";

		/// <summary>
		/// There is no ORDER BY, so when a batch has several rows, which of them comes first is up
		/// to the database.
		/// </summary>
		private static string SQL_GET_MCS_SESSION_ACTIVITY_BY_BATCHID = 
			@"Select * from " + SCHEMA_TRANS + @".MCS_SESSION_ACTIVITY
            where BATCH_ID = @BATCH_ID";
	}
}
