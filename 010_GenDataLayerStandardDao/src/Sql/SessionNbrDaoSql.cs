/*
 * Hands out session numbers from a database sequence and records them in the MCS_SESSION table of
 * the transaction schema. A caller draws a number with getNewSessionNbr, sets it on a
 * SessionNbrDto and passes that to insertSessionNbr. Both methods open their own connection from
 * the IDao given to the constructor and close it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Data;
namespace GenDataLayer.Standard.Dao.Sql
{
	public class SessionNbrDaoSql : BasicDao, SessionNbrDao
	{
		/// <summary>
		/// The next sequence value is aliased seq and read back as a scalar.
		/// </summary>
		private static string SQL_GET_SESSION_NBR = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS +".SEQ_MCS_SESSION__SESSION_NBR AS seq";

		/// <summary>
		/// The caller supplies SESSION_NBR, normally from getNewSessionNbr.
		/// </summary>
		private static string SQL_INSERT_SESSION_NBR = " INSERT INTO "+ SCHEMA_TRANS + @".MCS_SESSION (SESSION_NBR,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)
                 VALUES(@SESSION_NBR,@WORKSTATION_ID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID)";


		public SessionNbrDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(SessionNbrDaoSql));
			_isInitialized = true;
		}
		
		//Get NewSessionNbr
		public int getNewSessionNbr()
		{
			logger.debug("Entering in  SessionNbrDaoSql.getNewSessionNbr()");
			int result = 0;
			IDbConnection cnx = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			try
			{
				cnx = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(cnx, SQL_GET_SESSION_NBR);
				// The sequence value comes back as one scalar and is converted to int.
				result = Convert.ToInt32(dbCmd.ExecuteScalar());
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in fetching SessionNbrDaoSql.getNewSessionNbr() from database." + ex.Message, ex);
				throw new DaoException("Exception @ ServiceTransDaoSql.getNewSessionNbr() @ " + ex.Message, ex);
			}
			finally
			{
				if (cnx != null)
					cnx.Close();
				if (dr != null)
					dr.Close();
			}
			logger.debug("Ending SessionNbrDaoSql.getNewSessionNbr()");
			return result;
		}

		//InsertSessionNbr
		public bool insertSessionNbr(SessionNbrDto snDto)
		{
			logger.debug("Entering SessionNbrDaoSql.insertSessionNbr()");
			IDbConnection cnx = null;
			IDbCommand dbCmd = null;
			IDataReader dr = null;
			bool result = false;
			try
			{
				cnx = _daoImpl.getDatabaseConnection();
				dbCmd = _daoImpl.CreateIDbCommand(cnx, SQL_INSERT_SESSION_NBR);
				IDbDataParameter[] dbParam = new IDbDataParameter[5];
				for (int i = 0; i < 5; i++)
					dbParam[i] = dbCmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(dbParam[0], "SESSION_NBR", snDto.getSessionNbr());
				_daoImpl.PopulateIDbDataParameter(dbParam[1], "WORKSTATION_ID", snDto.WorkStationId);
				// The timestamp is the local time at insert; any timestamp on the DTO is not used.
				_daoImpl.PopulateIDbDataParameter(dbParam[2], "LAST_UPD_TS", DateTime.Now);
				string lastUpdUserId = snDto.getLastUpdUserId();
				if (lastUpdUserId != null && !lastUpdUserId.Equals(""))
				{
					// Ids over 14 characters are trimmed and cut to 14 before being uppercased
					// below: "abcdefghijklmnop" becomes "ABCDEFGHIJKLMN". Null or empty ids become
					// "-".
					if (lastUpdUserId.Length > 14)
						lastUpdUserId = lastUpdUserId.Trim().Substring(0, Math.Min(14, lastUpdUserId.Trim().Length));
				}
				else
				{
					lastUpdUserId = "-";
				}
				// Shorter ids are uppercased but not trimmed.
				_daoImpl.PopulateIDbDataParameter(dbParam[3], "LAST_UPD_USERID", lastUpdUserId.ToUpper());
				_daoImpl.PopulateIDbDataParameter(dbParam[4], "OFFICE_ID", snDto.OfficeId);
				_daoImpl.AddRange(dbCmd, dbParam);
				dbCmd.ExecuteNonQuery();
				result = true;
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in fetching SessionNbrDaoSql().insertSessionNbr()-Data[" + SerializationUtil.InvokeMethods(snDto) + "] " + ex.Message, ex);
				throw new DaoException("Exception @ ServiceTransDaoSql.insertSessionNbr() @ " + ex.Message, ex);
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
			logger.debug("Ending SessionNbrDaoSql.insertSessionNbr()");
			return result;
		}


	}
}
