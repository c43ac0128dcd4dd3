/*
 * Reads and writes rows of the MCS_DOCUMENT table in the SCHEMA_TRANS schema: insert, fetch by
 * DOC_NBR, update, delete, fetch by QUEUE_ID, and drawing the next document number from a database
 * sequence. Each public method opens its own connection through _daoImpl, builds a command with
 * parameters, runs it and closes everything in a finally block. Any failure is logged as fatal and
 * rethrown as a new System.Exception whose message names the method and whose inner exception is
 * the original. Both fetch methods share rsToDto to turn the current reader row into a
 * McsDocumentDto.
 */
using System.Collections.Generic;
using Utility.Standard.Interface;

using Utility.Standard.DataLayer.Abstract;

namespace GenDataLayer.Standard.Dao.Sql
{
	public class McsDocumentDaoSql: BasicDao,McsDocumentDao
	{
		/// <summary>
		/// The supplied IDao is the only source of connections, commands, parameters and typed
		/// column readers for every method; the constructor also creates the logger and sets
		/// _isInitialized.
		/// </summary>
		public McsDocumentDaoSql(IDao daoImpl)
		{
		   this._daoImpl = daoImpl;	   
		   logger = new Utility.Standard.Util.AppLogger(typeof(McsDocumentDaoSql));    	   
		   this._isInitialized = true;
		}

		/// <summary>
		/// The ten @ parameter names match the names passed to PopulateIDbDataParameter in
		/// insertMcsDocumentDto; SCHEMA_TRANS is joined into the text once, when the static field
		/// is initialized.
		/// </summary>
		private static string SQL_INSERT_MCS_DOCUMENT = "Insert into " + SCHEMA_TRANS + @".MCS_DOCUMENT
            (ACCOUNT_NBR,
             APPLICATION_TYPE,
             DOC_NBR,
             DOC_REF_NBR,
             DOC_STAT_IND,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,WORKSTATION_ID,QUEUE_ID)
            values
            (@ACCOUNT_NBR,@APPLICATION_TYPE,@DOC_NBR,@DOC_REF_NBR,@DOC_STAT_IND,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@WORKSTATION_ID,@QUEUE_ID)";		
		
		/// <summary>
		/// Select * is safe for rsToDto because it reads each column by name, so column order in
		/// the table does not matter.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT = "Select * from " + SCHEMA_TRANS + @".MCS_DOCUMENT
            where DOC_NBR =@DOC_NBR";
		
		/// <summary>
		/// Every column except DOC_NBR is overwritten; DOC_NBR only selects the row, so a DTO whose
		/// number matches no row changes nothing.
		/// </summary>
		private static string SQL_UPDATE_MCS_DOCUMENT = "Update " + SCHEMA_TRANS + @".MCS_DOCUMENT
            set ACCOUNT_NBR =@ACCOUNT_NBR,
                APPLICATION_TYPE =@APPLICATION_TYPE,
                DOC_REF_NBR =@DOC_REF_NBR,
                DOC_STAT_IND =@DOC_STAT_IND,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OFFICE_ID =@OFFICE_ID,WORKSTATION_ID=@WORKSTATION_ID,QUEUE_ID=@QUEUE_ID
            where DOC_NBR =@DOC_NBR
";		
		
		private static string SQL_DELETE_MCS_DOCUMENT = "Delete from " + SCHEMA_TRANS + @".MCS_DOCUMENT
            where DOC_NBR =@DOC_NBR";		
		
		/// <summary>
		/// Inserts one row from the DTO; when DocNbr is 0 the row gets the next sequence value
		/// instead.
		/// </summary>
		public void insertMcsDocumentDto(Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto) 
		{
			logger.debug("Entering McsDocumentDaoSql.insertMcsDocumentDto()");
			System.Data.IDbConnection conn = null;
			System.Data.IDbCommand cmd = null;
			try 
			{
				// A DocNbr of 0 means "not yet assigned"; the new number is fetched on a separate
				// connection before this one opens and is written back into the caller's DTO, so
				// the caller can read it afterwards, even if the insert itself then fails.
				if (mcsDocumentDto.DocNbr == 0)
				{
				   mcsDocumentDto.DocNbr = getmcsDocumentNbrSeq();
				}
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, 
					SQL_INSERT_MCS_DOCUMENT);
				// The array size of 10 must equal the number of PopulateIDbDataParameter calls
				// below, because n walks the array from index 0 to 9.
				System.Data.IDbDataParameter[] parms = 
					_daoImpl.CreateIDbDataParameter(cmd, 10);	
							
				int n = 0;
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"ACCOUNT_NBR", mcsDocumentDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"APPLICATION_TYPE", mcsDocumentDto.ApplicationType);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"DOC_NBR", mcsDocumentDto.DocNbr);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"DOC_REF_NBR", mcsDocumentDto.DocRefNbr);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"DOC_STAT_IND", mcsDocumentDto.DocStatInd);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"LAST_UPD_TS", mcsDocumentDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"LAST_UPD_USERID", mcsDocumentDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"OFFICE_ID", mcsDocumentDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"WORKSTATION_ID", mcsDocumentDto.WorkStationId);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"QUEUE_ID", mcsDocumentDto.QueueId);
				_daoImpl.AddRange(cmd, parms); 
				cmd.ExecuteNonQuery();
			}
			catch (System.Exception e) 
			{
				logger.fatal("Exception in McsDocumentDaoSql.insertMcsDocumentDto():" 
					+ e.Message);
				// The original exception is kept as the inner exception, so its stack trace
				// survives the rewrap.
				throw new System.Exception(
					"Exception in McsDocumentDaoSql.insertMcsDocumentDto():" 
					+ e.Message, e);
			}
			finally 
			{
			    // Runs on success and failure alike, so the connection is closed even when the
			    // insert throws.
			    if (cmd != null) cmd.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug("Exiting McsDocumentDaoSql.insertMcsDocumentDto()");
		}		
		
		/// <summary>
		/// Returns null when no row has the given DOC_NBR; a database error raises an exception
		/// instead.
		/// </summary>
		public Utility.Standard.Dto.Enterprise.McsDocumentDto getMcsDocumentDto(
			int docNbr) 
		{
			logger.debug("Entering McsDocumentDaoSql.getMcsDocumentDto()");
			Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto = null;
			System.Data.IDbConnection conn = null;
			System.Data.IDbCommand cmd = null;
			System.Data.IDataReader dr = null;
			try 
			{	    
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, 
					SQL_GET_MCS_DOCUMENT);
				System.Data.IDbDataParameter[] parms = 
					_daoImpl.CreateIDbDataParameter(cmd, 1);
				int n = 0;
				_daoImpl.PopulateIDbDataParameter(
					parms[n++], "DOC_NBR", docNbr);
				_daoImpl.AddRange(cmd, parms);
				dr = cmd.ExecuteReader();
				// Only the first row returned is mapped; any further rows are not read.
				if (dr.Read()) 
				{
					mcsDocumentDto = rsToDto(dr);
				}
			}
			catch (System.Exception e) 
			{
				logger.fatal("Exception in McsDocumentDaoSql.getMcsDocumentDto():" 
					+ e.Message);
				throw new System.Exception(
					"Exception in McsDocumentDaoSql.getMcsDocumentDto():" 
					+ e.Message, e);
			}
			finally 
			{
	            if (cmd != null) cmd.Dispose();
				if (dr != null) dr.Close();			
                if (conn != null) conn.Close();
			}
			logger.debug("Exiting McsDocumentDaoSql.getMcsDocumentDto()");	   
			return mcsDocumentDto;
		}		
		
		/// <summary>
		/// Overwrites the stored row whose DOC_NBR equals mcsDocumentDto.DocNbr with every other
		/// field of the DTO.
		/// </summary>
		public void updateMcsDocumentDto(Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto) 
		{
			logger.debug("Entering McsDocumentDaoSql.updateMcsDocumentDto()");
			System.Data.IDbConnection conn = null;
			System.Data.IDbCommand cmd = null;
			try 
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, 
					SQL_UPDATE_MCS_DOCUMENT);
				System.Data.IDbDataParameter[] parms = 
					_daoImpl.CreateIDbDataParameter(cmd, 10);		
								
				int n = 0;
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"ACCOUNT_NBR", mcsDocumentDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"APPLICATION_TYPE", mcsDocumentDto.ApplicationType);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"DOC_REF_NBR", mcsDocumentDto.DocRefNbr);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"DOC_STAT_IND", mcsDocumentDto.DocStatInd);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"LAST_UPD_TS", mcsDocumentDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"LAST_UPD_USERID", mcsDocumentDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"OFFICE_ID", mcsDocumentDto.OfficeId);
				// DOC_NBR is bound here only for the where clause; it is never changed by this
				// update.
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"DOC_NBR", mcsDocumentDto.DocNbr);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"WORKSTATION_ID", mcsDocumentDto.WorkStationId);
				_daoImpl.PopulateIDbDataParameter(parms[n++], 
					"QUEUE_ID", mcsDocumentDto.QueueId);
				_daoImpl.AddRange(cmd, parms);
				// The affected-row count is not checked, so updating a missing document returns
				// normally.
				cmd.ExecuteNonQuery();
			}
			catch (System.Exception e) 
			{
				logger.fatal("Exception in McsDocumentDaoSql.updateMcsDocumentDto():" 
					+ e.Message);
				throw new System.Exception(
					"Exception in McsDocumentDaoSql.updateMcsDocumentDto():" 
					+ e.Message, e);
			}
			finally 
			{
	            if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();			
			}
			logger.debug("Exiting McsDocumentDaoSql.updateMcsDocumentDto()");
		}		
		
		/// <summary>
		/// Deletes by document number; a number with no row returns normally, because the affected
		/// count is not checked.
		/// </summary>
		public void deleteMcsDocumentDto(int docNbr) 
		{
			logger.debug("Entering McsDocumentDaoSql.deleteMcsDocumentDto()");
			System.Data.IDbConnection conn = null;
			System.Data.IDbCommand cmd = null;
			try {	      	  
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, 
					SQL_DELETE_MCS_DOCUMENT);
				System.Data.IDbDataParameter[] parms = 
					_daoImpl.CreateIDbDataParameter(cmd, 1);		
								
				int n = 0;
				_daoImpl.PopulateIDbDataParameter(parms[n++], "DOC_NBR", docNbr);
				_daoImpl.AddRange(cmd, parms);
				cmd.ExecuteNonQuery();
			}
			catch (System.Exception e) 
			{
				logger.fatal("Exception in McsDocumentDaoSql.deleteMcsDocumentDto():" 
					+ e.Message);
				throw new System.Exception(
					"Exception in McsDocumentDaoSql.deleteMcsDocumentDto():" 
					+ e.Message, e);
			}
			finally 
			{      
				if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();				
			}
			logger.debug("Exiting McsDocumentDaoSql.deleteMcsDocumentDto()");
		}		
		
		/// <summary>
		/// The caller must already have called Read() and got true; the result is null only when dr
		/// itself is null.
		/// </summary>
		private Utility.Standard.Dto.Enterprise.McsDocumentDto rsToDto(System.Data.IDataReader dr) 
		{
			Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto = 
				null;
			if (dr != null) 
			{
				mcsDocumentDto = new Utility.Standard.Dto.Enterprise.McsDocumentDto();
								
				// Column types follow the getter used: AccountNbr and DocNbr as int, DocRefNbr and
				// QueueId as long, LastUpdTs as DateTime, the rest as strings.
				mcsDocumentDto.AccountNbr = _daoImpl.getIntValue(
					dr, "ACCOUNT_NBR");
				mcsDocumentDto.ApplicationType = _daoImpl.getStringValue(
					dr, "APPLICATION_TYPE");
				mcsDocumentDto.DocNbr = _daoImpl.getIntValue(
					dr, "DOC_NBR");
				mcsDocumentDto.DocRefNbr = _daoImpl.getLongValue(
					dr, "DOC_REF_NBR");
				mcsDocumentDto.DocStatInd = _daoImpl.getStringValue(
					dr, "DOC_STAT_IND");
				mcsDocumentDto.LastUpdTs = _daoImpl.getDateTimeValue(
					dr, "LAST_UPD_TS");
				mcsDocumentDto.LastUpdUserid = _daoImpl.getStringValue(
					dr, "LAST_UPD_USERID");
				mcsDocumentDto.OfficeId = _daoImpl.getStringValue(
					dr, "OFFICE_ID");
				mcsDocumentDto.WorkStationId = _daoImpl.getStringValue(
					dr, "WORKSTATION_ID");
				mcsDocumentDto.QueueId = _daoImpl.getLongValue(
					dr, "QUEUE_ID");			
				
			}
			return mcsDocumentDto;
		}		
		
	/// <summary>
	/// NEXT VALUE FOR is SQL Server sequence syntax; each execution uses up one value, even if the
	/// row it was drawn for is never inserted.
	/// </summary>
	private static string GET_DOCUMENT_NBR_SEQ =
		"SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_DOCUMENT__DOC_NBR AS seq";
	
	/// <summary>
	/// Returns 0 if the query yields no row, which callers cannot tell apart from "unassigned" in
	/// insertMcsDocumentDto.
	/// </summary>
	public int getmcsDocumentNbrSeq()
	{
		logger.debug("Entering McsDocumentDaoSql.getmcsDocumentNbrSeq()");
		int nextSeq = 0;
		System.Data.IDbConnection conn = null;
		System.Data.IDbCommand cmd = null;
		System.Data.IDataReader dr = null;
		try
		{
			conn = _daoImpl.getDatabaseConnection();
			cmd = _daoImpl.CreateIDbCommand(conn, GET_DOCUMENT_NBR_SEQ);
			dr = cmd.ExecuteReader();
			if (dr.Read())
			{
				// Convert.ToInt32 throws OverflowException once the sequence passes int.MaxValue
				// (2147483647); the catch below wraps that like any other error.
				nextSeq = System.Convert.ToInt32(dr["seq"]);
			}	
		}
		catch(System.Exception e)
		{
			// Unlike the other methods, this logs the whole exception, including its stack trace,
			// not only its message.
			logger.fatal("Exception in McsDocumentDaoSql.getmcsDocumentNbrSeq():" + e);
			throw new System.Exception(
				"Exception in McsDocumentDaoSql.getmcsDocumentNbrSeq():" 
				+ e.Message, e);
		}
		finally
		{  
			if (dr != null)	dr.Close();
			if (cmd != null) cmd.Dispose();
			if (conn != null) conn.Close();
		}
		logger.debug("Exiting McsDocumentDaoSql.getmcsDocumentNbrSeq()");
		return nextSeq;
	}
        /// <summary>
        /// The alias D is not referenced elsewhere in the statement; the filter is on QUEUE_ID
        /// alone.
        /// </summary>
        private static string SQL_GET_MCS_DOCUMENT_BY_QUEUE_ID = "Select * from " + SCHEMA_TRANS + @".MCS_DOCUMENT D
            where QUEUE_ID = @QUEUE_ID ";

        /// <summary>
        /// Looks up a document by queue id, returning null when no row has that QUEUE_ID.
        /// </summary>
        public Utility.Standard.Dto.Enterprise.McsDocumentDto getMcsDocumentDtoByQueueId(long queueId)
        {
            logger.debug("Entering McsDocumentDaoSql.getMcsDocumentDtoByQueueId()");
            Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto =
                null;
            System.Data.IDbConnection conn = null;
            System.Data.IDbCommand cmd = null;
            System.Data.IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
	       	    cmd = _daoImpl.CreateIDbCommand(conn, 
		           SQL_GET_MCS_DOCUMENT_BY_QUEUE_ID);
	       
                System.Data.IDbDataParameter[] parms = 
                   _daoImpl.CreateIDbDataParameter(cmd, 1);
                
                int n = 0;
                _daoImpl.PopulateIDbDataParameter(
	                 parms[n++], "QUEUE_ID", queueId);
	       
                _daoImpl.AddRange(cmd, parms);
            
                dr = cmd.ExecuteReader();
                // If several documents share the queue id, only the first row the database returns
                // is mapped; without an order by, which row comes first is up to the database.
                if (dr.Read())
                {
                   mcsDocumentDto = rsToDto(dr);
                }
           }
           catch (System.Exception e)
           {
               logger.fatal("Exception in McsDocumentDaoSql.getMcsDocumentDtoByQueueId():"
	               + e.Message);
               throw new System.Exception(
                   "Exception in McsDocumentDaoSql.getMcsDocumentDtoByQueueId():" 
                   + e.Message, e);
           }
           finally
           {
               if (cmd != null) cmd.Dispose();
               if (dr != null) dr.Close();			
               if (conn != null) conn.Close();
           }
	    
           logger.debug("Exiting McsDocumentDaoSql.getMcsDocumentDtoByQueueId()");
		    
           return mcsDocumentDto;
        }		
	}
}
