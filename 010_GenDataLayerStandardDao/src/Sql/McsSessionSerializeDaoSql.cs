/*
 * Stores and fetches a session text keyed by a user token in the MCS_SESSION_SERIALIZE table
 * through the injected IDao. Each method opens its own connection, binds parameters through
 * PopulateDBParameterNoCase, runs one of the static SQL strings, and disposes the command and
 * closes the connection in finally. There is no catch block, so database exceptions reach the
 * caller as thrown, without the fatal log or DaoException wrapping that the session activity DAO
 * adds. A lookup with no matching token returns null.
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
 public class McsSessionSerializeDaoSql:BasicDao, McsSessionSerializeDao {
		/// <summary>
		/// Assigns the IDao, the logger and the initialized flag, none of which are declared in
		/// this class; every method uses them.
		/// </summary>
		public McsSessionSerializeDaoSql(IDao daoImpl)
			{
				_daoImpl = daoImpl;
				logger = new AppLogger(typeof(McsSessionSerializeDaoSql));
				_isInitialized = true;
			}
		 /// <summary>
		 /// Inserts one row of three values; whether a second row for an existing USER_TOKEN is
		 /// accepted is left to the database, since nothing here checks first.
		 /// </summary>
		 public void insertMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto)
		{
			logger.debug("Entering McsSessionSerializeDaoSql.insertMcsSessionSerializeDto()");
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_SESSION_SERIALIZE);
				// Three slots for three populate calls; the count and the calls have to change
				// together.
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);

				int iDbParamSequence = 0;
				_daoImpl.PopulateDBParameterNoCase(iDbParams[iDbParamSequence++], "SESSION", mcsSessionSerializeDto.Session);
				_daoImpl.PopulateDBParameterNoCase(iDbParams[iDbParamSequence++], "USER_TOKEN", mcsSessionSerializeDto.UserToken);
				_daoImpl.PopulateDBParameterNoCase(iDbParams[iDbParamSequence++], "LAST_UPD_TS", mcsSessionSerializeDto.LastUpdTs); 
				
				_daoImpl.AddRange(dbCmd, iDbParams);
				dbCmd.ExecuteNonQuery();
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

			logger.debug("Exiting McsSessionSerializeDaoSql.insertMcsSessionSerializeDto()");
		}

		/// <summary>
		/// Returns the first row whose USER_TOKEN matches, or null when none does.
		/// </summary>
		public McsSessionSerializeDto getMcsSessionSerializeDto(String UserToken)
		{
			logger.debug("Entering McsSessionSerializeDaoSql.getMcsSessionSerializeDto()");
			Dictionary<string, Object> dbParamMap = new Dictionary<string, Object>();
			
			McsSessionSerializeDto mcsSessionSerializeDto = null;
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			IDataReader rs = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_SESSION_SERIALIZE);
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
				int iDbParamSequence = 0;
				_daoImpl.PopulateDBParameterNoCase(iDbParams[iDbParamSequence++], "USER_TOKEN", UserToken);
				
				_daoImpl.AddRange(dbCmd, iDbParams);
				rs = dbCmd.ExecuteReader();

				if (rs.Read())
				{
					mcsSessionSerializeDto = rsToDto(rs);
				}
			}
			finally
			{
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
			logger.debug("Exiting McsSessionSerializeDaoSql.getMcsSessionSerializeDto()");
			return mcsSessionSerializeDto;
		}
		 
		/// <summary>
		/// The SET clause changes SESSION and LAST_UPD_TS only; USER_TOKEN is bound just for the
		/// WHERE clause, so the token itself is never changed and an unknown token updates nothing.
		/// </summary>
		public void updateMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto)
		{
			logger.debug("Entering McsSessionSerializeDaoSql.updateMcsSessionSerializeDto()");
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_SESSION_SERIALIZE);
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);

				int iDbParamSequence = 0;
				_daoImpl.PopulateDBParameterNoCase(iDbParams[iDbParamSequence++], "SESSION", mcsSessionSerializeDto.Session);
				_daoImpl.PopulateDBParameterNoCase(iDbParams[iDbParamSequence++], "USER_TOKEN", mcsSessionSerializeDto.UserToken);
				_daoImpl.PopulateDBParameterNoCase(iDbParams[iDbParamSequence++], "LAST_UPD_TS", mcsSessionSerializeDto.LastUpdTs); 				

				_daoImpl.AddRange(dbCmd, iDbParams);
				dbCmd.ExecuteNonQuery();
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

			logger.debug("Exiting McsSessionSerializeDaoSql.updateMcsSessionSerializeDto()");
		}

		/// <summary>
		/// Removes the rows for the given token; an unknown token completes without error because
		/// the affected-row count is ignored.
		/// </summary>
		public void deleteMcsSessionSerializeDto(String UserToken)
		{
			logger.debug("Entering McsSessionSerializeDaoSql.deleteMcsSessionSerializeDto()");
			Dictionary<string, Object> dbParamMap = new Dictionary<string, Object>();
			
			IDbConnection dbConn = null;
			IDbCommand dbCmd = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_SESSION_SERIALIZE);
				IDbDataParameter[] iDbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
				int iDbParamSequence = 0;
				_daoImpl.PopulateDBParameterNoCase(iDbParams[iDbParamSequence++], "USER_TOKEN", UserToken);
				
				_daoImpl.AddRange(dbCmd, iDbParams);
				dbCmd.ExecuteNonQuery();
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

			logger.debug("Exiting McsSessionSerializeDaoSql.deleteMcsSessionSerializeDto()");
		}

		/// <summary>
		/// Maps the current row with no try/catch or logging, so a missing column or wrong type
		/// surfaces as whatever exception the IDao getter throws.
		/// </summary>
		private McsSessionSerializeDto rsToDto(IDataReader dr)
		{
			McsSessionSerializeDto mcsSessionSerializeDto = null;
			if (dr!=null)
			{
				mcsSessionSerializeDto = new McsSessionSerializeDto();
				mcsSessionSerializeDto.Session = _daoImpl.getStringValue(dr, "SESSION");
				mcsSessionSerializeDto.UserToken = _daoImpl.getStringValue(dr, "USER_TOKEN");
				mcsSessionSerializeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"); 
				
			}

			return mcsSessionSerializeDto;
		}

		/// <summary>
		/// The column and value lists are positional and must stay aligned.
		/// </summary>
		private static string SQL_INSERT_MCS_SESSION_SERIALIZE = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_SESSION_SERIALIZE
            (SESSION, USER_TOKEN, LAST_UPD_TS) VALUES (@SESSION, @USER_TOKEN, @LAST_UPD_TS)";

		private static string SQL_GET_MCS_SESSION_SERIALIZE = @"Select * from " + SCHEMA_TRANS + @".MCS_SESSION_SERIALIZE WHERE USER_TOKEN=@USER_TOKEN";

		private static string SQL_UPDATE_MCS_SESSION_SERIALIZE = @"UPDATE " + SCHEMA_TRANS + @".MCS_SESSION_SERIALIZE
            SET SESSION = @SESSION,
                LAST_UPD_TS = @LAST_UPD_TS
                WHERE USER_TOKEN =@USER_TOKEN";

		private static string SQL_DELETE_MCS_SESSION_SERIALIZE = @"Delete from " + SCHEMA_TRANS + @".MCS_SESSION_SERIALIZE WHERE USER_TOKEN=@USER_TOKEN";
	}
}
