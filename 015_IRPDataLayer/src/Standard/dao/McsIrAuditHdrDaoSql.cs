/*
 * Reads and writes rows of the MCS_IR_AUDIT_HDR, MCS_IR_AUDIT_SUMMARY_HEADER and
 * MCS_IR_AUDIT_SUMMARY_DETAIL tables for the IDao passed to the constructor. Every public method
 * follows the same pattern: it opens its own connection from _daoImpl, builds a command from one
 * of the SQL strings, binds named parameters with PopulateIDbDataParameter and AddRange, executes,
 * and closes everything in finally. The three insert methods first fill a zero key from the
 * matching sequence method, which runs on a separate connection before the insert opens its own.
 * Header reads map rows through rsToDto. Failures are logged as fatal and rethrown wrapped, with
 * the original exception kept as the inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{

	/// <summary>
	/// This class handles all database interactions for MCS_IR_AUDIT_HDR
	/// </summary>
	public class McsIrAuditHdrDaoSql : BasicDao, McsIrAuditHdrDao 
	{
		private static String SQL_INSERT_MCS_IR_AUDIT_HDR =
			"Insert into " + SCHEMA + ".MCS_IR_AUDIT_HDR\r\n            (ACCOUNT_NBR,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             FL_NBR,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             PAYMENT_DT,\r\n             TOTAL_AMT,\r\n             TOTAL_JUR,\r\n             UID,\r\n             UPLD_DT,WORKSTATION_ID)\r\n            values\r\n            ( @ACCOUNT_NBR,\r\n\t\t\t\t@CREATE_TS,\r\n\t\t\t\t@CREATE_USERID,\r\n\t\t\t\t@FL_NBR,\r\n\t\t\t\t@LAST_UPD_TS,\r\n\t\t\t\t@LAST_UPD_USERID,\r\n\t\t\t\t@OFFICE_ID,\r\n\t\t\t\t@PAYMENT_DT,\r\n\t\t\t\t@TOTAL_AMT,\r\n\t\t\t\t@TOTAL_JUR,\r\n\t\t\t\t@UID,\r\n\t\t\t\t@UPLD_DT, @WORKSTATION_ID)";

		/// <summary>
		/// Select * is enough because rsToDto reads columns by name, not by position.
		/// </summary>
		private static String SQL_GET_MCS_IR_AUDIT_HDR = 
			"Select * from " + SCHEMA + ".MCS_IR_AUDIT_HDR\r\n            where UID = @UID";

		/// <summary>
		/// Sets every column except UID, which serves only as the match key. It uses the same 13
		/// parameter names as the insert, so both methods bind the same set.
		/// </summary>
		private static String SQL_UPDATE_MCS_IR_AUDIT_HDR = 
			"Update " + SCHEMA + ".MCS_IR_AUDIT_HDR\r\n            set ACCOUNT_NBR = @ACCOUNT_NBR,\r\n                CREATE_TS = @CREATE_TS,\r\n                CREATE_USERID = @CREATE_USERID,\r\n                FL_NBR = @FL_NBR,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                OFFICE_ID = @OFFICE_ID,\r\n                PAYMENT_DT = @PAYMENT_DT,\r\n                TOTAL_AMT = @TOTAL_AMT,\r\n                TOTAL_JUR = @TOTAL_JUR,\r\n                UPLD_DT = @UPLD_DT,WORKSTATION_ID= @WORKSTATION_ID\r\n            where UID = @UID";

		/// <summary>
		/// Removes at most the rows whose UID equals the bound value. A UID with no match deletes
		/// nothing.
		/// </summary>
		private static String SQL_DELETE_MCS_IR_AUDIT_HDR = 
			"Delete from " + SCHEMA + ".MCS_IR_AUDIT_HDR\r\n            where UID = @UID";

		/// <summary>
		/// Holds only a qualified object name, not SQL text. getMcsIrAuditHdrUidSeq runs it with
		/// CommandType.StoredProcedure and reads a result column named seq from it.
		/// </summary>
		private static String GET_MCS_IR_AUDIT_HDR_UID_SEQ = SCHEMA + ".SEQUENCE_MCS_IR_AUD_HDR";

		// Gets the Audit Hdr before transmittal
		private static String SQL_GET_AUDIT_HDR_FOR_TRANSMITTAL = "SELECT *\r\n             FROM   " + SCHEMA +
		                                                          ".MCS_IR_AUDIT_HDR\r\n             WHERE  PAYMENT_DT >= @FROM_DT_IN\r\n                    AND PAYMENT_DT < @TO_DT_IN ";
		/// <summary>
		/// Has no WHERE clause of its own. getMcsIrAuditHdrDS appends its filter fragment and ORDER
		/// BY after a separating space.
		/// </summary>
		private static String GET_ALL_MCS_IR_AUDIT_HDR_REOCORDS = "SELECT * FROM " + SCHEMA + ".MCS_IR_AUDIT_HDR";
		/// <summary>
		/// Sorts by UPLD_DT descending, so the first row read is the most recent upload for the
		/// account and fleet pair.
		/// </summary>
		private static String SQL_GET_MCS_IR_AUDIT_HDR_CHK = "Select * from " + SCHEMA + ".MCS_IR_AUDIT_HDR\r\n            where  ACCOUNT_NBR = @ACCOUNT_NBR and FL_NBR = @FL_NBR order by UPLD_DT desc ";

		/// <summary>
		/// Inserts seven columns, matched one-for-one by the seven parameters bound in
		/// insertMcsIrAuditSummaryHeaderDto.
		/// </summary>
		private static String SQL_INSERT_MCS_IR_AUDIT_SUMMARY_HEADER = "Insert into " + SCHEMA + ".MCS_IR_AUDIT_SUMMARY_HEADER\r\n            (DESCRIPTION,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             RECORD_COUNT,\r\n             RECORD_TYPE,\r\n             RUN_NBR)\r\n            values\r\n            (@DESCRIPTION,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @OFFICE_ID,\r\n             @RECORD_COUNT,\r\n             @RECORD_TYPE,\r\n             @RUN_NBR)";

		/// <summary>
		/// Runs as plain SQL text and aliases the next sequence value as seq, the column name the
		/// reader expects. It is qualified with SCHEMA_TRANS, not SCHEMA.
		/// </summary>
		private static String GET_MCS_IR_AUDIT_ID_SEQ =  "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_AUDIT_SUMMARY_HEADER__RUN_NBR AS seq";

		/// <summary>
		/// Inserts sixteen columns, and insertMcsIrAuditSummaryDetailDto allocates exactly sixteen
		/// parameters for them.
		/// </summary>
		private static String SQL_INSERT_MCS_IR_AUDIT_SUMMARY_DETAIL = "Insert into " + SCHEMA + ".MCS_IR_AUDIT_SUMMARY_DETAIL\r\n            (ACCOUNT_NBR,\r\n             FL_DBA_NAME,\r\n             FL_EXP_CCYY,\r\n             FL_EXP_MM,\r\n             FL_NBR,\r\n             IFTA_ACCT_NBR,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             NO_OF_VEH,\r\n             OFFICE_ID,\r\n             RECORD_TYPE,\r\n             REGISTRANT_NAME,\r\n             REQUIREMENT_CCYY,\r\n             RUN_NBR,\r\n             TIN,\r\n             UID)\r\n            values\r\n            (@ACCOUNT_NBR,\r\n             @FL_DBA_NAME,\r\n             @FL_EXP_CCYY,\r\n             @FL_EXP_MM,\r\n             @FL_NBR,\r\n             @IFTA_ACCT_NBR,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @NO_OF_VEH,\r\n             @OFFICE_ID,\r\n             @RECORD_TYPE,\r\n             @REGISTRANT_NAME,\r\n             @REQUIREMENT_CCYY,\r\n             @RUN_NBR,\r\n             @TIN,\r\n             @UID)";

		/// <summary>
		/// Follows the same NEXT VALUE FOR pattern as the run-number sequence and feeds the detail
		/// UID when the caller leaves it at zero.
		/// </summary>
		private static String GET_MCS_IR_AUDIT_SUMMARY_ID_SEQ =  "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_AUDIT_SUMMARY_DETAIL__UID AS seq";

		/// <summary>
		/// MCS_IR_AUDIT_HDR Dao
		/// </summary>
		public McsIrAuditHdrDaoSql( IDao daoImpl) 
		{
			// Every method below relies on this IDao for connections, commands, parameters,
			// adapters and typed column getters. No connection is opened here.
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(McsIrAuditHdrDaoSql));
			_isInitialized = true;
		}

		#region MCS_IR_AUDIT_HDR Methods
		/// <summary>
		/// Returns the next header UID. If the call produces no row, the result stays 0, and
		/// insertMcsIrAuditHdrDto would then write UID 0.
		/// </summary>
		public int getMcsIrAuditHdrUidSeq()
		{
			logger.debug("Entering McsIrAuditHdrDaoSql.getMcsIrAuditHdrUidSeq()" );
			
			int sequence = 0;

			
			IDbConnection conn = null;
			IDbCommand command = null;	
			IDataReader reader = null;

			try
			{
				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, GET_MCS_IR_AUDIT_HDR_UID_SEQ);
				// Because the command type is StoredProcedure, the provider calls
				// GET_MCS_IR_AUDIT_HDR_UID_SEQ by name instead of parsing it as a query.
				command.CommandType = CommandType.StoredProcedure;
				reader = command.ExecuteReader();

				if(reader.Read())
				{
					// Convert.ToInt32 accepts any numeric type the database returns, such as
					// decimal or long. A value outside the int range throws OverflowException,
					// which the catch below wraps.
					sequence = Convert.ToInt32(reader["seq"]);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsIrAuditHdrDaoSql.getMcsIrAuditHdrUidSeq():" + e);
				throw new Exception("Exception in McsIrAuditHdrDaoSql.getMcsIrAuditHdrUidSeq():" + e.Message, e);
			}
			finally
			{
				// Each resource is released only if it was created, so a failure at any step still
				// closes whatever was opened before it.
				if(command != null)
				{
					command.Dispose();
				}
				
				if(reader != null)
				{
					reader.Close();
				}

				if (conn != null)
				{
                    conn.Close();
				}
			}

			logger.debug("Exiting McsIrAuditHdrDaoSql.getMcsIrAuditHdrUidSeq()");
			return sequence;
		}

		/// <summary>
		/// Inserts one header row. The caller's DTO is changed in place when its Uid is 0, so after
		/// the call it holds the generated key.
		/// </summary>
		public void insertMcsIrAuditHdrDto(McsIrAuditHdrDto mcsIrAuditHdrDto)
		{
			logger.debug("Entering McsIrAuditHdrDaoSql.insertMcsIrAuditHdrDto()" );
			
			IDbConnection conn = null;
			IDbCommand command = null;

			try
			{
				// Zero means no key yet. Any other Uid is written exactly as supplied, so the
				// caller controls uniqueness in that case.
				if (mcsIrAuditHdrDto.Uid == 0)
					mcsIrAuditHdrDto.Uid = getMcsIrAuditHdrUidSeq();

				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_AUDIT_HDR);
				// The array size must equal the number of bind calls below. Adding a column means
				// changing the SQL, this count and the bind list together, or index runs past the
				// array.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 13);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parms[index++],"ACCOUNT_NBR", mcsIrAuditHdrDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"CREATE_TS", mcsIrAuditHdrDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"CREATE_USERID", mcsIrAuditHdrDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"FL_NBR", mcsIrAuditHdrDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"LAST_UPD_TS", mcsIrAuditHdrDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"LAST_UPD_USERID", mcsIrAuditHdrDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"OFFICE_ID", mcsIrAuditHdrDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"PAYMENT_DT", mcsIrAuditHdrDto.PaymentDt);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"TOTAL_AMT", mcsIrAuditHdrDto.TotalAmt);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"TOTAL_JUR", mcsIrAuditHdrDto.TotalJur);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"UID", mcsIrAuditHdrDto.Uid);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"UPLD_DT", mcsIrAuditHdrDto.UpldDt);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"WORKSTATION_ID", mcsIrAuditHdrDto.WorkStationId);


				// Parameters are attached only after all of them are populated. ExecuteNonQuery's
				// row count is not examined.
				_daoImpl.AddRange(command, parms); 
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				// The log line includes the DTO as rendered by SerializationUtil.InvokeMethods.
				// The rethrown exception carries only the message and the inner exception.
				logger.fatal("Exception in McsIrAuditHdrDaoSql.insertMcsIrAuditHdrDto()" + "-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditHdrDto) + "]:" + e.Message);
				throw new Exception("Exception in McsIrAuditHdrDaoSql.insertMcsIrAuditHdrDto():" + e.Message, e);
			}
			finally
			{
				if(command != null)
				{
					command.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}

				
			}

			logger.debug("Exiting McsIrAuditHdrDaoSql.insertMcsIrAuditHdrDto()");
		}

		/// <summary>
		/// Returns the header with the given UID, or null when no row matches.
		/// </summary>
		public McsIrAuditHdrDto getMcsIrAuditHdrDto(int uid)
		{
			logger.debug("Entering McsIrAuditHdrDaoSql.getMcsIrAuditHdrDto()");

			// This dictionary exists only to show the inputs in the error log. It plays no part in
			// the query.
			Dictionary<String, object> PassedinData = new Dictionary<String, object>();
			PassedinData.Add("uid", uid);

			McsIrAuditHdrDto mcsIrAuditHdrDto = null;
			
			IDbConnection conn = null;
			IDbCommand command = null;
			IDataReader dr = null;

			try
			{
				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_AUDIT_HDR);
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 1);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parms[index++],"UID", uid);
				_daoImpl.AddRange(command, parms);                

				dr = command.ExecuteReader();

				// Only the first row is mapped. Any further rows with the same UID are ignored.
				if (dr.Read())
				{
					mcsIrAuditHdrDto = rsToDto(dr);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsIrAuditHdrDaoSql.getMcsIrAuditHdrDto()" + "-Data[" + SerializationUtil.GiveStringOfParas(PassedinData) + "]:" + e.Message);
				throw new Exception("Exception in McsIrAuditHdrDaoSql.getMcsIrAuditHdrDto():" + e.Message, e);
			}
			finally
			{
				if(dr != null)
				{
					dr.Close();
				}

				if(command != null)
				{
					command.Dispose();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting McsIrAuditHdrDaoSql.getMcsIrAuditHdrDto()");
			return mcsIrAuditHdrDto;
		}

		/// <summary>
		/// Overwrites every column of the row matched by Uid. The affected-row count is not
		/// checked, so a Uid with no matching row completes without error and changes nothing.
		/// </summary>
		public void updateMcsIrAuditHdrDto(McsIrAuditHdrDto mcsIrAuditHdrDto)
		{
			logger.debug("Entering McsIrAuditHdrDaoSql.updateMcsIrAuditHdrDto()" );
			
			IDbConnection conn = null;
			IDbCommand command = null;
			
			try
			{
				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_AUDIT_HDR);
				// Thirteen slots: twelve SET values plus the UID used in the WHERE clause.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 13);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parms[index++],"ACCOUNT_NBR", mcsIrAuditHdrDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"CREATE_TS", mcsIrAuditHdrDto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"CREATE_USERID", mcsIrAuditHdrDto.CreateUserid);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"FL_NBR", mcsIrAuditHdrDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"LAST_UPD_TS", mcsIrAuditHdrDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"LAST_UPD_USERID", mcsIrAuditHdrDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"OFFICE_ID", mcsIrAuditHdrDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"PAYMENT_DT", mcsIrAuditHdrDto.PaymentDt);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"TOTAL_AMT", mcsIrAuditHdrDto.TotalAmt);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"TOTAL_JUR", mcsIrAuditHdrDto.TotalJur);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"UPLD_DT", mcsIrAuditHdrDto.UpldDt);

                // UID is bound before WORKSTATION_ID, while the statement uses them in the
                // opposite order. Matching therefore depends on the parameter names, not their
                // positions.
                _daoImpl.PopulateIDbDataParameter(parms[index++], "UID", mcsIrAuditHdrDto.Uid);
                _daoImpl.PopulateIDbDataParameter(parms[index++],"WORKSTATION_ID", mcsIrAuditHdrDto.WorkStationId);

				_daoImpl.AddRange(command, parms);                
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsIrAuditHdrDaoSql.updateMcsIrAuditHdrDto()" + "-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditHdrDto) +"]:" + e.Message);
				throw new Exception("Exception in McsIrAuditHdrDaoSql.updateMcsIrAuditHdrDto():" + e.Message, e);
			}
			finally
			{
				if(command != null)
				{
					command.Dispose();
				}

				if (conn != null)
				{
					conn.Close();
				}

				
			}

			logger.debug("Exiting McsIrAuditHdrDaoSql.updateMcsIrAuditHdrDto()");
		}

		/// <summary>
		/// Deletes by UID and, like the update, reports nothing about whether a row was removed.
		/// </summary>
		public void deleteMcsIrAuditHdrDto(int uid)
		{
			logger.debug("Entering McsIrAuditHdrDaoSql.deleteMcsIrAuditHdrDto()" );
			
			Dictionary<String, object> PassedinData = new Dictionary<String, object>();
			PassedinData.Add("uid", uid);


			IDbConnection conn = null;
			IDbCommand command = null;
			
			try
			{
				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_AUDIT_HDR);
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 1);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parms[index++],"UID", uid);
				_daoImpl.AddRange(command, parms);                
				command.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsIrAuditHdrDaoSql.deleteMcsIrAuditHdrDto()" + "-Data[" + SerializationUtil.GiveStringOfParas(PassedinData) + "]:" + e.Message);
				throw new Exception("Exception in McsIrAuditHdrDaoSql.deleteMcsIrAuditHdrDto():" + e.Message, e);
			}
			finally
			{
				if(command != null)
				{
					command.Dispose();
				}
				
				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting McsIrAuditHdrDaoSql.deleteMcsIrAuditHdrDto()");
		}
        
		/// <summary>
		/// Maps the reader's current row, so the caller must already have called Read and received
		/// true. A null reader yields null without reading anything.
		/// </summary>
		private McsIrAuditHdrDto rsToDto(IDataReader dr)
		{
			logger.debug("Entering McsIrAuditHdrDaoSql.rsToDto()" );

			McsIrAuditHdrDto mcsIrAuditHdrDto = null;
			if (dr != null)
			{
				mcsIrAuditHdrDto = new McsIrAuditHdrDto();
				// Each getter is chosen to match the DTO property's type. FL_NBR and TOTAL_JUR are
				// read as short, ACCOUNT_NBR and UID as int, and TOTAL_AMT as decimal.
				mcsIrAuditHdrDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
				mcsIrAuditHdrDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				mcsIrAuditHdrDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
				mcsIrAuditHdrDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
				mcsIrAuditHdrDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mcsIrAuditHdrDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mcsIrAuditHdrDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				mcsIrAuditHdrDto.PaymentDt = _daoImpl.getDateTimeValue(dr, "PAYMENT_DT");
				mcsIrAuditHdrDto.TotalAmt = _daoImpl.getDecimalValue(dr, "TOTAL_AMT");
				mcsIrAuditHdrDto.TotalJur = _daoImpl.getShortValue(dr, "TOTAL_JUR");
				mcsIrAuditHdrDto.Uid = _daoImpl.getIntValue(dr, "UID");
				mcsIrAuditHdrDto.UpldDt = _daoImpl.getDateTimeValue(dr, "UPLD_DT");
				mcsIrAuditHdrDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");


			}

			logger.debug("Exiting McsIrAuditHdrDaoSql.rsToDto()");
			return mcsIrAuditHdrDto;
		}


		#endregion
        
		// Gets the Audit Hdr before transmittal
		public McsIrAuditHdrDto[] getAuditHdrDetailForTransmittal(DateTime fromDt, DateTime toDt)
		{
			// Returns every header whose PAYMENT_DT falls between the start of fromDt and the end
			// of the day of toDt. No rows gives an empty array.
			logger.debug("Entering McsIrAuditHdrDaoSql.getAuditHdrDetailForTransmittal()");
			McsIrAuditHdrDto mcsIrAuditHdrDto = null;
			ArrayList arrayList = new ArrayList();
			IDataReader dr = null;
			IDbConnection conn = null;
			IDbCommand command = null;

			Dictionary<String, object> PassedinData = new Dictionary<String, object>();
			PassedinData.Add("fromDt", fromDt);
			PassedinData.Add("toDt", toDt);
            
			try
			{
                conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, SQL_GET_AUDIT_HDR_FOR_TRANSMITTAL);
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 2);
				_daoImpl.PopulateIDbDataParameter(parms[0], "FROM_DT_IN", fromDt);
				// One day is added to toDt, and the SQL uses a strict less-than. If toDt is
				// midnight of day D, the bound is midnight of D+1, so a payment at 15:30 on D is
				// included. A time of day on toDt moves the bound to that time on the next day.
				// fromDt is used unchanged.
				_daoImpl.PopulateIDbDataParameter(parms[1], "TO_DT_IN", toDt.AddDays(1));
				_daoImpl.AddRange(command, parms);
				dr = command.ExecuteReader();

				while (dr.Read())
				{
					// Each row becomes a new DTO collected in arrayList, so the array order is
					// whatever order the database returns, since the query has no ORDER BY.
					mcsIrAuditHdrDto = rsToDto(dr);
					arrayList.Add(mcsIrAuditHdrDto);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception occured at McsIrAuditHdrDaoSql.getAuditHdrDetailForTransmittal() -Data[" + SerializationUtil.GiveStringOfParas(PassedinData) + "]@ " + e);
				throw new Exception("Exception @ McsIrAuditHdrDaoSql.getAuditHdrDetailForTransmittal() @ " + e.Message, e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				if (command != null)
				{
					command.Dispose();
				}
				if (conn != null)
				{
                    conn.Close();
				}
			}
			arrayList.TrimToSize();
			
			logger.debug("Exiting McsIrAuditHdrDaoSql.getAuditHdrDetailForTransmittal()");

			// ToArray with the element type yields a typed McsIrAuditHdrDto array. An empty list
			// gives a zero-length array, not null.
			return (McsIrAuditHdrDto[])arrayList.ToArray(typeof(McsIrAuditHdrDto));
			
		}

        /// <summary>
        /// Returns one page of headers as a DataSet. A value of -1 for account_nbr or fleet_no, or
        /// DateTime.MinValue for uploadDate, turns that filter off. When totalCount comes in as -1,
        /// it is computed and written back through the ref parameter. Any other value is trusted
        /// and passed on to givePaged.
        /// </summary>
        public System.Data.DataSet getMcsIrAuditHdrDS(Int32 account_nbr, Int16 fleet_no, DateTime uploadDate, Int32 currentindex, string sortExpression, SortDirection SortDirection, Int32 count, ref Int32 totalCount)
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            System.Data.IDbConnection conn = null;
            System.Data.IDbCommand command = null;
            System.Data.IDbDataAdapter dAdapter = null;
            logger.debug("Entering  in McsIrAuditHdrDaoSql.getMcsIrAuditHdrDS()");
             // Any direction other than Ascending, including values added later, sorts descending.
             string sortDirectionStr = (SortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            // sortExpression is pasted into the SQL, so only text that starts with a letter or
            // underscore and continues with letters, digits, underscores or dots gets through. For
            // example, UPLD_DT is kept, but "UPLD_DT desc" (which has a space), null and empty all
            // become UID.
            if (!Regex.IsMatch(sortExpression ?? "", @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                sortExpression = "UID";
            }
            int paramCount = 0;
            string whereClause = "";

            try
            {
                int index = 0;
                dAdapter = _daoImpl.CreateIDbDataAdapter();

				// Each active filter adds its fragment through ConcateSqlQueryUtil and increments
				// paramCount, so the parameter array gets exactly one slot per placeholder.
				if( ( account_nbr != -1 ) )
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause , " ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
					paramCount++;
				}
                        
				if( ( fleet_no != -1 ) )
				{
					whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause , " FL_NBR = @FL_NBR_IN ");
					paramCount++;
				}

                if (uploadDate != System.DateTime.MinValue)
                {
                    // This filter uses two placeholders, so it counts twice. The window runs from
                    // uploadDate up to, but not including, one day later.
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " UPLD_DT >= @UPLD_DT and UPLD_DT < @UPLD_DT_IN ");
                    paramCount++;
                    paramCount++;
                }

                // Build the query
                whereClause = whereClause + " ORDER BY " + sortExpression + " " + sortDirectionStr;
                // With no filters active, the query is the bare select followed only by the ORDER
                // BY.
                string sqlQuery = GET_ALL_MCS_IR_AUDIT_HDR_REOCORDS + " " + whereClause;

                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, sqlQuery);
                // The array is sized from paramCount. A filter that adds a placeholder without
                // counting it, or the reverse, breaks the bind pass below.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, paramCount);

				// This pass must test the same conditions in the same order as the WHERE pass. For
				// example, with account 5, fleet -1 and an upload date, paramCount is 3: slot 0
				// holds the account and slots 1 and 2 hold the date bounds.
				if( ( account_nbr != -1 ) )
				{
					_daoImpl.PopulateIDbDataParameter(parms[index++], "ACCOUNT_NBR_IN", account_nbr);
				}
                
				if( ( fleet_no != -1 ) )
				{
					_daoImpl.PopulateIDbDataParameter(parms[index++], "FL_NBR_IN", fleet_no);
				}

                if (uploadDate != System.DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "UPLD_DT", uploadDate);
                    _daoImpl.PopulateIDbDataParameter(parms[index++], "UPLD_DT_IN", uploadDate.AddDays(1));
                }

                // Counting runs only when the caller passes -1. This lets later page requests
                // reuse the total from the first request instead of running the count again.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parms, sqlQuery);
                }

                // givePaged builds the command the adapter executes, from the full query, its
                // parameters, the page start and size, the sort and the total. Fill then runs it
                // into dataSet.
                dAdapter.SelectCommand = _daoImpl.givePaged(conn, parms, sqlQuery, currentindex, count, sortExpression, sortDirectionStr, totalCount);
                dAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  McsIrAuditHdrDaoSql.getMcsIrAuditHdrDS() @ " + e.Message, e);
                throw new Exception("Exception @ McsIrAuditHdrDaoSql.getMcsIrAuditHdrDS() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (command != null)
                {
                    command.Dispose();
                }
            }
            logger.debug("exiting McsIrAuditHdrDaoSql.getMcsIrAuditHdrDS()");
            return dataSet;
        }




        #region getMcsIrAuditHdrDtoforcheck
        /// <summary>
        /// Returns the most recently uploaded header for the account and fleet pair, or null if
        /// none exists. Unlike the header methods above, failures here are rethrown as
        /// DaoException.
        /// </summary>
        public McsIrAuditHdrDto getMcsIrAuditHdrDtoforcheck(Int32 account_nbr, Int16 fleet_no)
        {
            logger.debug("Entering McsIrAuditHdrDaoSql.getMcsIrAuditHdrDtoforcheck()");

            Dictionary<String, object> PassedinData = new Dictionary<String, object>();
            PassedinData.Add("account_nbr", account_nbr);
            PassedinData.Add("", fleet_no);

            McsIrAuditHdrDto mcsIrAuditHdrDto = null;

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_AUDIT_HDR_CHK);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(parms[index++], "ACCOUNT_NBR", account_nbr);
                _daoImpl.PopulateIDbDataParameter(parms[index++], "FL_NBR", fleet_no);
                _daoImpl.AddRange(command, parms);

                dr = command.ExecuteReader();

                // Because the query sorts by UPLD_DT descending, reading only the first row picks
                // the latest upload.
                if (dr.Read())
                {
                    mcsIrAuditHdrDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrAuditHdrDaoSql.getMcsIrAuditHdrDtoforcheck()-Data[" + SerializationUtil.GiveStringOfParas(PassedinData) + "]:" + e.Message);
                throw new DaoException("Exception in McsIrAuditHdrDaoSql.getMcsIrAuditHdrDtoforcheck():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                if (command != null)
                {
                    command.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting McsIrAuditHdrDaoSql.getMcsIrAuditHdrDtoforcheck()");
            return mcsIrAuditHdrDto;
        }
        #endregion

		#region MCS_IR_AUDIT_SUMMARY_HEADER Methods
		/// <summary>
		/// Inserts one summary header row. A RunNbr of 0 is replaced with the next run-number
		/// sequence value, written back to the caller's DTO.
		/// </summary>
		public void insertMcsIrAuditSummaryHeaderDto(McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeaderDto)
		{
			logger.debug("Entering McsIrAuditSummaryHeaderDaoSql.insertMcsIrAuditSummaryHeaderDto()" );
			
			IDbConnection conn = null;
			IDbCommand command = null;

			try
			{
				if (mcsIrAuditSummaryHeaderDto.RunNbr == 0)
				{
					mcsIrAuditSummaryHeaderDto.RunNbr = getMcsIrAuditIdSeq();
				}
				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_AUDIT_SUMMARY_HEADER);
				// Seven slots, one for each placeholder in SQL_INSERT_MCS_IR_AUDIT_SUMMARY_HEADER.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 7);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parms[index++],"DESCRIPTION", mcsIrAuditSummaryHeaderDto.Description);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"LAST_UPD_TS", mcsIrAuditSummaryHeaderDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"LAST_UPD_USERID", mcsIrAuditSummaryHeaderDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"OFFICE_ID", mcsIrAuditSummaryHeaderDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"RECORD_COUNT", mcsIrAuditSummaryHeaderDto.RecordCount);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"RECORD_TYPE", mcsIrAuditSummaryHeaderDto.RecordType);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"RUN_NBR", mcsIrAuditSummaryHeaderDto.RunNbr);
                _daoImpl.AddRange(command, parms); 
				command.ExecuteNonQuery();
			}
			catch(DbException e)
			{
				logger.fatal("Exception in McsIrAuditSummaryHeaderDaoSql.insertMcsIrAuditSummaryHeaderDto()" + "-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditSummaryHeaderDto) + "]:" + e.Message);
				throw new DaoException("Exception in McsIrAuditSummaryHeaderDaoSql.insertMcsIrAuditSummaryHeaderDto():" + e.Message, e);
			}
			finally
			{
				if(command != null)
				{
					command.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting McsIrAuditSummaryHeaderDaoSql.insertMcsIrAuditSummaryHeaderDto()");
		}

		#endregion
        
        
		/// <summary>
		/// Returns the next value of the run-number sequence, or 0 if no row comes back. The
		/// command type is left at its default, so the SELECT text is executed directly.
		/// </summary>
		public int getMcsIrAuditIdSeq()
		{
			logger.debug("Entering McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq()" );
			
			int sequence = 0;
			
			IDbConnection conn = null;
			IDbCommand command = null;
			IDataReader reader = null;

			try
			{
				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, GET_MCS_IR_AUDIT_ID_SEQ);
				reader = command.ExecuteReader();

				if(reader.Read())
				{
					sequence = Convert.ToInt32(reader["seq"]);
				}
			}
			catch(DbException e)
			{
				logger.fatal("DbException in McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq():" + e);
				throw new Exception("DbException in McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq():" + e.Message, e);
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq():" + e);
				throw new Exception("Exception in McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq():" + e.Message, e);
			}
			finally
			{
				if(command != null)
				{
					command.Dispose();
				}
				
				if(reader != null)
				{
					reader.Close();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting McsIrAuditSummaryHeaderDaoSql.getMcsIrAuditIdSeq()");
			return sequence;
		}

		#region MCS_IR_AUDIT_SUMMARY_DETAIL Methods
		/// <summary>
		/// Inserts one summary detail row, filling a zero Uid from getMcsIrAuditSummaryIdSeq.
		/// RunNbr is not generated here and is written exactly as supplied.
		/// </summary>
		public void insertMcsIrAuditSummaryDetailDto(McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto)
		{
			logger.debug("Entering McsIrAuditSummaryDetailDaoSql.insertMcsIrAuditSummaryDetailDto()" );
			
			IDbConnection conn = null;
			IDbCommand command = null;

			try
			{
				if (mcsIrAuditSummaryDetailDto.Uid == 0)
				{
					mcsIrAuditSummaryDetailDto.Uid = getMcsIrAuditSummaryIdSeq();
				}
				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_AUDIT_SUMMARY_DETAIL);
				// Sixteen slots, one for each column of SQL_INSERT_MCS_IR_AUDIT_SUMMARY_DETAIL.
				// The two counts must change together.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 16);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parms[index++],"ACCOUNT_NBR", mcsIrAuditSummaryDetailDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"FL_DBA_NAME", mcsIrAuditSummaryDetailDto.FlDbaName);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"FL_EXP_CCYY", mcsIrAuditSummaryDetailDto.FlExpCcyy);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"FL_EXP_MM", mcsIrAuditSummaryDetailDto.FlExpMm);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"FL_NBR", mcsIrAuditSummaryDetailDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"IFTA_ACCT_NBR", mcsIrAuditSummaryDetailDto.IftaAcctNbr);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"LAST_UPD_TS", mcsIrAuditSummaryDetailDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"LAST_UPD_USERID", mcsIrAuditSummaryDetailDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"NO_OF_VEH", mcsIrAuditSummaryDetailDto.NoOfVeh);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"OFFICE_ID", mcsIrAuditSummaryDetailDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"RECORD_TYPE", mcsIrAuditSummaryDetailDto.RecordType);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"REGISTRANT_NAME", mcsIrAuditSummaryDetailDto.RegistrantName);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"REQUIREMENT_CCYY", mcsIrAuditSummaryDetailDto.RequirementCcyy);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"RUN_NBR", mcsIrAuditSummaryDetailDto.RunNbr);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"TIN", mcsIrAuditSummaryDetailDto.Tin);
				_daoImpl.PopulateIDbDataParameter(parms[index++],"UID", mcsIrAuditSummaryDetailDto.Uid);
                _daoImpl.AddRange(command, parms); 
				command.ExecuteNonQuery();
			}
			catch(DbException e)
			{
				logger.fatal("Exception in McsIrAuditSummaryDetailDaoSql.insertMcsIrAuditSummaryDetailDto()" + "-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditSummaryDetailDto) + "]:" + e.Message);
				throw new DaoException("Exception in McsIrAuditSummaryDetailDaoSql.insertMcsIrAuditSummaryDetailDto():" + e.Message, e);
			}
			finally
			{
				if(command != null)
				{
					command.Dispose();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting McsIrAuditSummaryDetailDaoSql.insertMcsIrAuditSummaryDetailDto()");
		}
        
		#endregion
        
        
		/// <summary>
		/// Returns the next detail UID from its sequence, or 0 if no row is read. It uses the same
		/// text-command, two-catch and cleanup pattern as getMcsIrAuditIdSeq.
		/// </summary>
		public int getMcsIrAuditSummaryIdSeq()
		{
			logger.debug("Entering McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryIdSeq()" );
			
			int sequence = 0;
			
			IDbConnection conn = null;
			IDbCommand command = null;
			IDataReader reader = null;

			try
			{
				conn = _daoImpl.getDatabaseConnection();
                
				command = _daoImpl.CreateIDbCommand(conn, GET_MCS_IR_AUDIT_SUMMARY_ID_SEQ);
				reader = command.ExecuteReader();

				if(reader.Read())
				{
					// The value is read from the seq alias defined in
					// GET_MCS_IR_AUDIT_SUMMARY_ID_SEQ. Renaming the alias in the SQL without
					// changing this lookup makes the read fail.
					sequence = Convert.ToInt32(reader["seq"]);
				}
			}
			catch(DbException e)
			{
				logger.fatal("DbException in McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryIdSeq():" + e);
				throw new Exception("DbException in McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryIdSeq():" + e.Message, e);
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryIdSeq():" + e);
				throw new Exception("Exception in McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryIdSeq():" + e.Message, e);
			}
			finally
			{
				if(command != null)
				{
					command.Dispose();
				}
				
				if(reader != null)
				{
					reader.Close();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting McsIrAuditSummaryDetailDaoSql.getMcsIrAuditSummaryIdSeq()");
			return sequence;
		}
    }
}
