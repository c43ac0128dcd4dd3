/*
 * Reads and writes UICMASTER rows, getting every connection, command and parameter from an
 * injected IDao. An insert first draws a new UID1 from a database sequence through getUID, stores
 * it on the DTO, then binds twelve named parameters and executes. An update binds the same twelve
 * parameters and matches the row on UID1, so the DTO must already carry its UID from an earlier
 * insert or read. Each method opens its own connection and releases it in finally. Failures are
 * logged as fatal and rethrown as a new Exception that keeps the original as its inner exception.
 */
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
	public class UICMasterDaoSql : BasicDao, UICMasterDao
	{
		/// <summary>
		/// Twelve columns and twelve @-named placeholders; the schema prefix comes from
		/// BasicDao.SCHEMA_TRANS and is joined in once, when the type is initialized.
		/// </summary>
		private static string SQL_INSERT_UICMASTER = "Insert into "+ BasicDao.SCHEMA_TRANS+".UICMASTER\r\n" +
			"            (UID1,\r\n" +
			"             INTERFACETYPE,\r\n" +
			"             OPERATION,\r\n" +
			"             XML_DATA,\r\n" +
			"             STATUS,\r\n" +
			"             FAILURE_CODE,\r\n" +
			"             FAILURE_REASON,\r\n" +
			"             RESPONSE_DATA,\r\n" +
			"             LAST_UPD_TS,\r\n" +
			"             LAST_UPD_USERID,\r\n" +
			"             WORKSTATION,OFFICE_ID)\r\n" +
			"            values\r\n" +
			"            (@UID1,@INTERFACETYPE,@OPERATION,@XML_DATA,@STATUS,@FAILURE_CODE,@FAILURE_REASON,@RESPONSE_DATA,@LAST_UPD_TS,@LAST_UPD_USERID,@WORKSTATION,@OFFICE_ID)" ;

		/// <summary>
		/// Overwrites every non-key column of the row whose UID1 matches; the placeholder names
		/// must match the names bound in UpdateUICMaster.
		/// </summary>
		private static string SQL_UPDATE_UICMASTER = "Update "+ BasicDao.SCHEMA_TRANS+".UICMASTER\r\n" +
			"            set INTERFACETYPE =@INTERFACETYPE,\r\n" +
			"                OPERATION =@OPERATION,\r\n" +
			"                XML_DATA =@XML_DATA,\r\n" +
			"                STATUS =@STATUS,\r\n" +
			"                FAILURE_CODE =@FAILURE_CODE,\r\n" +
			"                FAILURE_REASON =@FAILURE_REASON,\r\n" +
			"                RESPONSE_DATA =@RESPONSE_DATA,\r\n" +
			"                LAST_UPD_TS =@LAST_UPD_TS,\r\n" +
			"                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n" +
			"                WORKSTATION =@WORKSTATION,OFFICE_ID=@OFFICE_ID\r\n" +
			"            where UID1 =@UID1";

		/// <summary>
		/// Returns the next sequence value in a column aliased seq, which getUID reads by that
		/// name.
		/// </summary>
		private static string SQL_UICMASTER = "SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_UICMASTER__UID1 AS seq";

		/// <summary>
		/// Initializes a new instance of the UICMasterDaoSql class.
		/// </summary>
		public UICMasterDaoSql(IDao daoImpl)
		{
			// Every method in this class reaches the database only through this injected IDao.
			_daoImpl = daoImpl;

			logger = new AppLogger(typeof(UICMasterDaoSql));

			_isInitialized = true;
		}

		/// <summary>
		/// This method is used to insert record in uicmaster object
		/// </summary>		
		/// <param name="uicMaster">
		/// This object is of type UICMasterDto	
		/// </param>
		public void InsertUICMaster(UICMasterDto uicMaster)
		{
            logger.debug("Entering UICMasterDaoSql.InsertUICMaster()");

			IDbConnection connection = null;
            IDbCommand command = null;

			try
			{
				// getUID opens and closes its own connection, so the sequence draw is separate
				// from the insert below. The DTO keeps the new UID even if the insert then fails,
				// and that sequence value is not reused.
				uicMaster.UID = getUID();
				connection = _daoImpl.getDatabaseConnection();

				command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_UICMASTER);

				// The array size must equal the number of Populate calls below and the twelve
				// placeholders in the SQL; adding a column means changing all three.
				IDbDataParameter[] parameters= _daoImpl.CreateIDbDataParameter(command,12);
				
				// Each parameterCount++ moves to the next array slot, so the calls fill slots 0
				// through 11 in the order written.
				int parameterCount=0;

				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "UID1", uicMaster.UID);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "INTERFACETYPE", uicMaster.InterfaceType);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "OPERATION", uicMaster.Operation);
				// XML_DATA, FAILURE_REASON and RESPONSE_DATA are bound with
				// PopulateDBParameterNoCase, while the other fields use PopulateIDbDataParameter.
				// The update method uses the same split.
				_daoImpl.PopulateDBParameterNoCase(parameters[parameterCount++], "XML_DATA", uicMaster.RequestXml);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "STATUS", uicMaster.ReturnStatus);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "FAILURE_CODE", uicMaster.FailureCode);
				 
				_daoImpl.PopulateDBParameterNoCase(parameters[parameterCount++], "FAILURE_REASON", uicMaster.FailureReason);
				_daoImpl.PopulateDBParameterNoCase(parameters[parameterCount++], "RESPONSE_DATA", uicMaster.ResponseXml);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "LAST_UPD_TS", uicMaster.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "LAST_UPD_USERID", uicMaster.LastUpdUser);
		   
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "WORKSTATION", uicMaster.WorkStation);


				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "OFFICE_ID", uicMaster.OfficeId);

				_daoImpl.AddRange(command, parameters);

				// The affected-row count is not checked.
				command.ExecuteNonQuery();
			}
			catch(Exception exception)
			{
				// The whole DTO is serialized into the log line before the exception is rethrown,
				// so callers get only the wrapped exception.
				logger.fatal("Exception in UICMasterDaoSql.InsertUICMaster()" + "-Data[" + SerializationUtil.InvokeMethods(uicMaster) + "]" + ":" + exception.Message);
				throw new Exception("Exception in UICMasterDaoSql.InsertUICMaster():" + exception.Message, exception);
			}
			finally
			{
				// The null checks cover a failure that happens before the command or connection
				// was created.
				if(command != null)
					command.Dispose();
				
				if (connection != null)
					connection.Close();
			}

            // Reached only on success, because the catch always rethrows.
            logger.debug("Exiting UICMasterDaoSql.InsertUICMaster()");
		}



		/// <summary>
		/// This method is used to update record in uicmaster object
		/// </summary>		
		/// <param name="uicMaster">
		/// This object is of type UICMasterDto	
		/// </param>
		public void UpdateUICMaster(UICMasterDto uicMaster)
		{
            logger.debug("Entering UICMasterDaoSql.UpdateUICMaster()");

            IDbConnection connection = null;
            IDbCommand command = null;

			try
			{
				// No UID is drawn here, so the row is chosen by the UID already on the DTO. If no
				// row matches, the update affects zero rows, and because that count is ignored, no
				// error is raised.
				connection = _daoImpl.getDatabaseConnection();

				command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_UICMASTER);

				IDbDataParameter[] parameters= _daoImpl.CreateIDbDataParameter(command,12);

				int parameterCount=0;

				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "UID1", uicMaster.UID);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "INTERFACETYPE", uicMaster.InterfaceType);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "OPERATION", uicMaster.Operation);
				_daoImpl.PopulateDBParameterNoCase(parameters[parameterCount++], "XML_DATA", uicMaster.RequestXml);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "STATUS", uicMaster.ReturnStatus);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "FAILURE_CODE", uicMaster.FailureCode);
				_daoImpl.PopulateDBParameterNoCase(parameters[parameterCount++], "FAILURE_REASON", uicMaster.FailureReason);
				_daoImpl.PopulateDBParameterNoCase(parameters[parameterCount++], "RESPONSE_DATA", uicMaster.ResponseXml);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "LAST_UPD_TS", uicMaster.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "LAST_UPD_USERID", uicMaster.LastUpdUser);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "WORKSTATION", uicMaster.WorkStation);
				_daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "OFFICE_ID", uicMaster.OfficeId);

				_daoImpl.AddRange(command, parameters);
				command.ExecuteNonQuery();
			}
			catch(Exception exception)
			{
				logger.fatal("Exception in UICMasterDaoSql.UpdateUICMaster()" + "-Data[" + SerializationUtil.InvokeMethods(uicMaster) + "]" + ":" + exception.Message);
				throw new Exception("Exception in UICMasterDaoSql.UpdateUICMaster():" + exception.Message, exception);
			}
			finally
			{
				if(command != null)
					command.Dispose();
				
				if (connection != null)
					connection.Close();
			}


            logger.debug("Exiting UICMasterDaoSql.UpdateUICMaster()");
		}

		/// <summary>
		/// Retrieves a unique Id.
		/// </summary>
		/// <returns></returns>
		public long getUID()
		{
            logger.debug("Entering UICMasterDaoSql.getUID()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
			// Starts at 1, and that value is returned if the sequence query yields no row.
			long uniqueId = 1;

			try
			{
				connection = _daoImpl.getDatabaseConnection();

				command = _daoImpl.CreateIDbCommand(connection, SQL_UICMASTER);

				reader = command.ExecuteReader();

				// If there were several rows the last one would win, but the sequence query
				// returns a single row.
				while (reader.Read())
				{
					  // The sequence value is converted to Int64 to match the long return type.
					  uniqueId = Convert.ToInt64(reader["seq"]);
				}


			}
			catch(Exception exception)
			{
				logger.fatal("Exception in  UICMasterDaoSql.getUID() - Exception @ " + exception);
				throw new Exception("Exception @ UICMasterDaoSql.getUID() @ " + exception.Message, exception);
			}
			finally
			{
				// Cleanup runs after both success and failure, and each object is released only if
				// it was created.
				if (connection != null)
					connection.Close();

				if (reader != null)
					reader.Close();

				if (command != null)
					command.Dispose();
			}
            logger.debug("Exiting UICMasterDaoSql.getUID()");
			return uniqueId;
		}
	}
}
