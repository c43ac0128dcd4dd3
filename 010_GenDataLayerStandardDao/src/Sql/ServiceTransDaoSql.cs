/*
 * Keeps the MCS_SRVC_TRANS table in the transaction schema, whose rows tie a service transaction
 * id to a session number. A caller draws a new id from a database sequence with
 * getNewServiceTransID, puts it on a ServiceTransDto and stores the row with insertServiceTransId.
 * Other methods find a session's ids (latest updated, lowest, highest or all rows), find the
 * session of an id, or rewrite a row. Every public method gets its own connection from the IDao
 * passed to the constructor, binds named parameters to one of the SQL strings held in the fields,
 * and closes the connection in finally. Failures are logged as fatal and rethrown wrapped.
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
	public class ServiceTransDaoSql : BasicDao, ServiceTransDao
	{
		/// <summary>
		/// Despite the field name, this reads the next value of the service transaction id
		/// sequence, not a session sequence. The single column is aliased seq so that
		/// getNewServiceTransID can read it by name.
		/// </summary>
		private static string SQL_GET_SESSION_NBR = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_SRVC_TRANS__SRVC_TRANS_ID AS seq";
		/// <summary>
		/// When a session has several rows, the one with the latest LAST_UPD_TS is picked; rows
		/// with equal timestamps leave the choice to the database.
		/// </summary>
		private string SQL_GET_TRANS_NBR = @"SELECT TOP 1 SRVC_TRANS_ID FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS 
                            WHERE SESSION_NBR=@SESSION_NBR ORDER BY LAST_UPD_TS DESC";

		/// <summary>
		/// The id is not generated here: the caller must supply it, normally from
		/// getNewServiceTransID, before calling insertServiceTransId.
		/// </summary>
		private static string SQL_INSERT_SERVICE_TRANS_ID = @" INSERT INTO " + SCHEMA_TRANS + @".MCS_SRVC_TRANS (SRVC_TRANS_ID,
                                                     SESSION_NBR,
                                                     LAST_UPD_TS, 
                                                     LAST_UPD_USERID,
                                                     OFFICE_ID,WORKSTATION_ID) VALUES         
                                                    (@SRVC_TRANS_ID,@SESSION_NBR,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@WORKSTATION_ID)";

		private string SQL_GET_SESSION_ID = @"SELECT SESSION_NBR FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS 
                            WHERE SRVC_TRANS_ID =@SRVC_TRANS_ID ";
		/// <summary>
		/// MIN with no GROUP BY still returns one row when the session has no rows, with a NULL
		/// value.
		/// </summary>
		private string SQL_GET_OLD_TRANS_ID = @"SELECT MIN(SRVC_TRANS_ID) AS SRVC_TRANS_ID FROM "+ SCHEMA_TRANS + @".MCS_SRVC_TRANS 
                             WHERE SESSION_NBR =@SESSION_NBR ";
		/// <summary>
		/// With no matching rows this returns one NULL, which getMaxServiceTransId turns into 0.
		/// </summary>
		private string SQL_GET_MAX_TRANS_ID = @" SELECT MAX(SRVC_TRANS_ID) AS SRVC_TRANS_ID FROM " + SCHEMA_TRANS + @".MCS_SRVC_TRANS  
             WHERE SESSION_NBR =@SESSION_NBR ";
		/// <summary>
		/// Rows come back newest id first, and getBySessionID keeps that order.
		/// </summary>
		private static string SQL_GET_DTO_LIST = " SELECT *  FROM " + SCHEMA_TRANS + ".MCS_SRVC_TRANS  WHERE  SESSION_NBR =@SESSION_NBR ORDER BY SRVC_TRANS_ID DESC";

		/// <summary>
		/// Rows are matched on SRVC_TRANS_ID, and OFFICE_ID is not touched. An id with no row
		/// updates nothing and raises no error.
		/// </summary>
		private static string SQL_UPDATE_MCS_SRVC_TRANS = "Update " + SCHEMA_TRANS + @".MCS_SRVC_TRANS
            set LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                SESSION_NBR =@SESSION_NBR,WORKSTATION_ID=@WORKSTATION_ID
            where SRVC_TRANS_ID =@SRVC_TRANS_ID";
		

		/// <summary>
		/// Sets the _daoImpl, logger and _isInitialized fields inherited from BasicDao. Every
		/// method uses _daoImpl for connections, commands and parameters, so a usable IDao must be
		/// passed in.
		/// </summary>
		public ServiceTransDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(ServiceTransDaoSql));
			_isInitialized = true;
		}

		//Get NewServiceTransID
		public int getNewServiceTransID()
		{
			logger.debug("Entering in  ServiceTransDaoSql.getNewServiceTransID()");
			// Stays 0 if the sequence query returns no row.
			int result = 0;
			IDbConnection cnx = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			try
			{
				cnx = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(cnx, SQL_GET_SESSION_NBR);
				dr = dbCmd.ExecuteReader();
				if (dr.Read())
				{
					result = Convert.ToInt32(((IDataRecord)dr)["seq"]);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in fetching ServiceTransDaoSql().getNewServiceTransID() from database." + ex.Message, ex);
				throw new DaoException("Exception @ ServiceTransDaoSql.getNewServiceTransID() @ " + ex.Message, ex);
			}
			finally
			{
				if (cnx != null)
					cnx.Close();
				if (dr != null)
					dr.Close();
			}
			logger.debug("Ending ServiceTransDaoSql.getNewServiceTransID()");
			return result;
		}

		//InsertServiceTransId
		public bool insertServiceTransId(ServiceTransDto stDto)
		{
		
			logger.debug("Entering in  ServiceTransDaoSql.insertServiceTransId()");
			IDbConnection cnx = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			bool result = false;
			try
			{
				cnx = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(cnx, SQL_INSERT_SERVICE_TRANS_ID);
				IDbDataParameter[] dbParam = _daoImpl.CreateIDbDataParameter(dbCmd, 6);
				_daoImpl.PopulateIDbDataParameter(dbParam[0], "SRVC_TRANS_ID", stDto.getServiceTransId());
				_daoImpl.PopulateIDbDataParameter(dbParam[1], "SESSION_NBR", stDto.getSessionNbr());
				_daoImpl.PopulateIDbDataParameter(dbParam[2], "LAST_UPD_TS", stDto.getLastUpdTs());
				string lastUpdUserId = stDto.getLastUpdUserId();
				// Null or empty ids become "-". Longer ids are trimmed, uppercased and cut to 14
				// characters: "abcdefghijklmnop" (16) becomes "ABCDEFGHIJKLMN". Ids of 14
				// characters or fewer are left as they are.
				if (lastUpdUserId != null && !lastUpdUserId.Equals(""))
				{
					if (lastUpdUserId.Length > 14)
						lastUpdUserId = lastUpdUserId.ToUpper().Trim().Substring(0, Math.Min(14, lastUpdUserId.Trim().Length));
				}
				else
				{
					lastUpdUserId = "-";
				}
				// Short ids are uppercased here but never trimmed, so " ab " is stored as " AB ".
				_daoImpl.PopulateIDbDataParameter(dbParam[3], "LAST_UPD_USERID", lastUpdUserId.ToUpper());
				_daoImpl.PopulateIDbDataParameter(dbParam[4], "OFFICE_ID", stDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(dbParam[5], "WORKSTATION_ID", stDto.WorkStationId);
				_daoImpl.AddRange(dbCmd, dbParam);
				dbCmd.ExecuteNonQuery();
				result = true;
			}
			catch (Exception ex)
			{
				// The log line includes the DTO's data as rendered by
				// SerializationUtil.InvokeMethods, so the failing row can be identified.
				logger.fatal("Exception in fetching ServiceTransDaoSql().insertServiceTransId() -Data[" + SerializationUtil.InvokeMethods(stDto) + "]" + ex.Message, ex);
				throw new DaoException("Exception @ ServiceTransDaoSql.insertServiceTransId() @ " + ex.Message, ex);
			}
			finally
			{
				if (dbCmd != null)
					dbCmd.Dispose();
				if (cnx != null)
					cnx.Close();
				if (dr != null)
					dr.Close();
			}
			logger.debug("Ending ServiceTransDaoSql.insertServiceTransId()");
			return result;
		}

		//GetTransactionIdFor
		public ServiceTransDto getTransactionIdFor(int session_Nbr)
		{
			logger.debug("Entering in  ServiceTransDaoSql.getTransactionIdFor()");
			// Only ServiceTransId is set on the returned DTO. When the session has no rows, the
			// DTO comes back as newly constructed.
			ServiceTransDto transNbr = new ServiceTransDto();
			IDataReader dr = null;
			IDbConnection cnx = null;
			IDbCommand dbCmd = null;
			Dictionary<string, object> inputParamMap = new Dictionary<string, object>();
			// The map is used only to render the parameters in the failure log.
			inputParamMap.Add("session_Nbr", session_Nbr);
			try
			{
				cnx = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(cnx, SQL_GET_TRANS_NBR);
				IDbDataParameter dbParam1 = dbCmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(dbParam1, "SESSION_NBR", session_Nbr);
				dbCmd.Parameters.Add(dbParam1);
				dr = dbCmd.ExecuteReader();
				if (dr.Read())
				{
					transNbr.setServiceTransId(_daoImpl.getIntValue(dr, "SRVC_TRANS_ID"));
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in fetching ServiceTransDaoSql().getTransactionIdFor()-Data[" + SerializationUtil.GiveStringOfParas(inputParamMap) + "] " + ex.Message, ex);
				throw new DaoException("Exception @ ServiceTransDaoSql.getTransactionIdFor() @ " + ex.Message, ex);
			}
			finally
			{
				if (cnx != null)
					cnx.Close();
				if (dr != null)
					dr.Close();
			}
			logger.debug("Ending ServiceTransDaoSql.getTransactionIdFor()");
			return transNbr;
		}

		//GetSessionID
		public ServiceTransDto getSessionId(long serviceTransId)
		{
			logger.debug("Entering in  ServiceTransDaoSql.getSessionId()");
			// Only SessionNbr is set. An unknown id returns the DTO as newly constructed.
			ServiceTransDto sessionNbrDto = new ServiceTransDto();
			IDataReader dr = null;
			IDbConnection cnx = null;
			IDbCommand dbCmd = null;
			Dictionary<string, object> inputParamMap = new Dictionary<string, object>();
			inputParamMap.Add("serviceTransId", serviceTransId);
			try
			{
				cnx = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(cnx, SQL_GET_SESSION_ID);
				IDbDataParameter dbParam1 = dbCmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(dbParam1, "SRVC_TRANS_ID", serviceTransId);
				dbCmd.Parameters.Add(dbParam1);
				dr = dbCmd.ExecuteReader();
				if (dr.Read())
				{
					sessionNbrDto.setSessionNbr(_daoImpl.getIntValue(dr, "SESSION_NBR"));
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in fetching ServiceTransDaoSql().getSessionId()-Data[" + SerializationUtil.GiveStringOfParas(inputParamMap) + "]" + ex.Message, ex);
				throw new DaoException("Exception @ ServiceTransDaoSql.getSessionId() @ " + ex.Message, ex);
			}
			finally
			{
				if (cnx != null)
					cnx.Close();
				if (dr != null)
					dr.Close();
			}
			logger.debug("Ending ServiceTransDaoSql.getSessionId()");
			return sessionNbrDto;
		}

		//GetOldServiceTransId
		public int getOldServiceTransId(int sessionNbr)
		{
			logger.debug("Entering in  ServiceTransDaoSql.getOldServiceTransId()");
			int result = 0;
			IDbConnection cnx = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			Dictionary<string, object> inputParamMap = new Dictionary<string, object>();
			inputParamMap.Add("sessionNbr", sessionNbr);
			try
			{
				cnx = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(cnx, SQL_GET_OLD_TRANS_ID);
				IDbDataParameter dbParam1 = dbCmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(dbParam1, "SESSION_NBR", sessionNbr);
				dbCmd.Parameters.Add(dbParam1);
				dr = dbCmd.ExecuteReader();
				if (dr.Read())
				{
					// Reads the MIN result; see SQL_GET_OLD_TRANS_ID for what comes back when the
					// session has no rows.
					result = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in fetching ServiceTransDaoSql().getOldServiceTransId() -Data[" + SerializationUtil.GiveStringOfParas(inputParamMap) + "]" + ex.Message, ex);
				throw new DaoException("Exception @ ServiceTransDaoSql.getOldServiceTransId() @ " + ex.Message, ex);
			}
			finally
			{
				if (cnx != null)
					cnx.Close();
				if (dr != null)
					dr.Close();
			}
			logger.debug("Ending ServiceTransDaoSql.getOldServiceTransId()");
			return result;
		}

		//GetMaxServiceTransId
		public int getMaxServiceTransId(int sessionNbr)
		{
			logger.debug("Entering in  ServiceTransDaoSql.getMaxServiceTransId()");
			int result = 0;
			IDbConnection cnx = null;
			IDbCommand dbCmd = null;
			Dictionary<string, object> inputParamMap = new Dictionary<string, object>();
			inputParamMap.Add("sessionNbr", sessionNbr);
			try
			{
				cnx = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(cnx, SQL_GET_MAX_TRANS_ID);
				IDbDataParameter dbParam1 = dbCmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(dbParam1, "SESSION_NBR", sessionNbr);
				dbCmd.Parameters.Add(dbParam1);
				// ExecuteScalar returns DBNull when the session has no rows, and that case maps to
				// 0. For ids 101 and 105 the result is 105.
				result = (dbCmd.ExecuteScalar() == DBNull.Value) ? 0 : Convert.ToInt32(dbCmd.ExecuteScalar());
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in fetching ServiceTransDaoSql().getMaxServiceTransId()-Data[" + SerializationUtil.GiveStringOfParas(inputParamMap) + "] " + ex.Message, ex);
				throw new DaoException("Exception @ ServiceTransDaoSql.getMaxServiceTransId() @ " + ex.Message, ex);
			}
			finally
			{
				if (cnx != null)
					cnx.Close();
			}
			logger.debug("Ending ServiceTransDaoSql.getMaxServiceTransId()");
			return result;
		}


		public List<ServiceTransDto> getBySessionID(int sessionId)
		{
			logger.debug("Entering ServiceTransDaoSql().getBySessionID()");
			List<ServiceTransDto> listServiceTransDto = new List<ServiceTransDto>();
			IDbConnection connection = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;

			try
			{
				connection = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(connection, SQL_GET_DTO_LIST);
				IDbDataParameter[] dbParam = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
				int paramCtr = 0;
				_daoImpl.PopulateIDbDataParameter(dbParam[paramCtr++], "SESSION_NBR", sessionId);
				_daoImpl.AddRange(dbCmd, dbParam);
				dr = dbCmd.ExecuteReader();
				// Each row becomes one DTO in the query's order, highest id first. A session with
				// no rows gives an empty list, not null.
				while (dr.Read())
				{
					listServiceTransDto.Add(rsToDto(dr));
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in ServiceTransDaoSql().getBySessionID():" + ex);
				throw new DaoException("Exception in ServiceTransDaoSql().getBySessionID():" + ex.Message, ex);
			}
			finally
			{
				if (dbCmd != null)
					dbCmd.Dispose();
				if (dr != null)
					dr.Close();
				if (connection != null)
					connection.Close();
			}
			logger.debug("Exiting ServiceTransDaoSql().getBySessionID()");
			return listServiceTransDto;
		}
		/// <summary>
		/// Copies the current row of the reader, so the caller must already have advanced it with
		/// Read. Returns null only when dr is null.
		/// </summary>
		private ServiceTransDto rsToDto(IDataReader dr)
		{
			ServiceTransDto serviceTransDto = null;
			if (dr != null)
			{
				serviceTransDto = new ServiceTransDto();
				serviceTransDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				serviceTransDto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				serviceTransDto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
				serviceTransDto.ServiceTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
				serviceTransDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			}
			return serviceTransDto;
		}

		/// <summary>
		/// Overwrites timestamp, user id, session and workstation of the row whose id is on the
		/// DTO. The user id is stored exactly as given, with none of the trimming done on insert.
		/// </summary>
		public void updateMcsSrvcTransDto(ServiceTransDto mcsSrvcTransDto)
		{
			logger.debug("Entering McsSrvcTransDaoSql.updateMcsSrvcTransDto()");
			IDbConnection connection = null;
			IDbCommand dbCmd = null;
			try
			{
				connection = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_SRVC_TRANS);
				IDbDataParameter[] dbParam = _daoImpl.CreateIDbDataParameter(dbCmd, 5);
				int paramCtr = 0;
				_daoImpl.PopulateIDbDataParameter(dbParam[paramCtr++], "LAST_UPD_TS", mcsSrvcTransDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(dbParam[paramCtr++], "LAST_UPD_USERID", mcsSrvcTransDto.LastUpdUserId);
				_daoImpl.PopulateIDbDataParameter(dbParam[paramCtr++], "SESSION_NBR", mcsSrvcTransDto.SessionNbr);
				_daoImpl.PopulateIDbDataParameter(dbParam[paramCtr++], "SRVC_TRANS_ID", mcsSrvcTransDto.ServiceTransId);
				_daoImpl.PopulateIDbDataParameter(dbParam[paramCtr++], "WORKSTATION_ID", mcsSrvcTransDto.WorkStationId);
				_daoImpl.AddRange(dbCmd, dbParam);
				dbCmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in McsSrvcTransDaoSql.updateMcsSrvcTransDto():" + ex.Message);
				// This method wraps failures in a plain Exception rather than DaoException, so
				// callers that catch only DaoException will not catch them.
				throw new Exception("Exception in McsSrvcTransDaoSql.updateMcsSrvcTransDto():" + ex.Message, ex);
			}
			finally
			{
				if (dbCmd != null)
					dbCmd.Dispose();
				if (connection != null)
					connection.Close();
			}
			logger.debug("Exiting McsSrvcTransDaoSql.updateMcsSrvcTransDto()");
		}
	}
}
