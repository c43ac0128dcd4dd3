/*
 * Reads and writes rows of the MCS_IR_AUDITJURSUMMARY table in the transaction schema, turning
 * them into McsIrAuditjursummaryDto objects and back. Each public method opens its own connection
 * through the injected data-access helper, builds a command from one fixed SQL string, binds named
 * parameters, runs it and closes everything in a finally block. Insert fills in a missing ID by
 * first asking the database sequence for its next value, so a new row takes two round trips on two
 * separate connections. Failures are logged at fatal level with the input data and rethrown as a
 * general Exception wrapping the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public class McsIrAuditjursummaryDaoSql : BasicDao, IRPDataLayer.Standard.Dao.McsIrAuditjursummaryDao
    {
		/// <summary>
		/// Stores the helper that supplies connections, commands, parameters and typed column
		/// reads; every method below goes through it, so it must be set before any call.
		/// </summary>
		public McsIrAuditjursummaryDaoSql(Utility.Standard.Interface.IDao daoImpl)
		{
			this._daoImpl = daoImpl;
			logger = new Utility.Standard.Util.AppLogger(typeof(McsIrAuditjursummaryDaoSql));
			_isInitialized = true;
		}

        /// <summary>
        /// Static SQL strings are built once, when the class is first used, so the schema name in
        /// BasicDao.SCHEMA_TRANS is fixed from then on. The column list and the @ names here must
        /// match the thirteen parameters bound in the insert method.
        /// </summary>
        private static String SQL_INSERT_MCS_IR_AUDITJURSUMMARY = "Insert into " + BasicDao.SCHEMA_TRANS + ".MCS_IR_AUDITJURSUMMARY\r\n            (CHMEMBER,\r\n             EFFECTIVEMONTH,\r\n             EFFECTIVEYEAR,\r\n             ID,\r\n             JUR,\r\n             LASTCHANGEDATE,\r\n             NETFEEDUE,\r\n             NETTAXDUE,\r\n             NETTOTALDUE,\r\n             PROCESSDATE,\r\n             PROCESSOFFICE,\r\n             PROCESSOPERATOR,\r\n             STATUS)\r\n            values\r\n            ( @CHMEMBER,\r\n\t\t\t\t@EFFECTIVEMONTH,\r\n\t\t\t\t@EFFECTIVEYEAR,\r\n\t\t\t\t@ID,\r\n\t\t\t\t@JUR,\r\n\t\t\t\t@LASTCHANGEDATE,\r\n\t\t\t\t@NETFEEDUE,\r\n\t\t\t\t@NETTAXDUE,\r\n\t\t\t\t@NETTOTALDUE,\r\n\t\t\t\t@PROCESSDATE,\r\n\t\t\t\t@PROCESSOFFICE,\r\n\t\t\t\t@PROCESSOPERATOR,\r\n\t\t\t\t@STATUS)";

        public void insertMcsIrAuditjursummaryDto(McsIrAuditjursummaryDto mcsIrAuditjursummaryDto)
        {
            logger.debug("Entering McsIrAuditjursummaryDaoSql.insertMcsIrAuditjursummaryDto()");
            IDbConnection conn = null;
			IDbCommand cmd=null;
			try
			{
                // An ID of 0 means "not yet assigned", and the DTO passed in is changed so the
                // caller sees the new ID afterwards. Any nonzero ID is inserted as given, so a
                // caller that sets its own ID bypasses the sequence and must avoid collisions.
                if (mcsIrAuditjursummaryDto.Id == 0)
                {
					mcsIrAuditjursummaryDto.Id= getMcsIrAuditjursummaryDto();
                }
				conn = this._daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn,SQL_INSERT_MCS_IR_AUDITJURSUMMARY);
				// The 13 here must equal the number of parameters bound below, because parmCount
				// indexes into this array; adding a column means changing the SQL, this count and
				// the binding list together.
				IDbDataParameter   [] parms = _daoImpl.CreateIDbDataParameter(cmd,13);
				int parmCount = 0;
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "CHMEMBER", mcsIrAuditjursummaryDto.Chmember);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "EFFECTIVEMONTH", mcsIrAuditjursummaryDto.Effectivemonth);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "EFFECTIVEYEAR", mcsIrAuditjursummaryDto.Effectiveyear);
				// The bound ID is the value after the sequence step above, so a DTO that arrived
				// with ID 0 is stored under the sequence number, for example 1042, never 0.
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ID", mcsIrAuditjursummaryDto.Id);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "JUR", mcsIrAuditjursummaryDto.Jur);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "LASTCHANGEDATE", mcsIrAuditjursummaryDto.Lastchangedate);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "NETFEEDUE", mcsIrAuditjursummaryDto.Netfeedue);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "NETTAXDUE", mcsIrAuditjursummaryDto.Nettaxdue);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "NETTOTALDUE", mcsIrAuditjursummaryDto.Nettotaldue);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PROCESSDATE", mcsIrAuditjursummaryDto.Processdate);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PROCESSOFFICE", mcsIrAuditjursummaryDto.Processoffice);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PROCESSOPERATOR", mcsIrAuditjursummaryDto.Processoperator);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "STATUS", mcsIrAuditjursummaryDto.Status);
				_daoImpl.AddRange(cmd,parms);
				// The row count is not checked; success is judged only by the absence of an
				// exception, such as a key or constraint violation from the database.
				cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The log entry includes the DTO data alongside the error message, while the
                // rethrown exception carries only the message text plus the original as its inner
                // exception.
                logger.fatal("Exception in McsIrAuditjursummaryDaoSql.insertMcsIrAuditjursummaryDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditjursummaryDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsIrAuditjursummaryDaoSql.insertMcsIrAuditjursummaryDto():" + ex.Message,ex);
            }
			finally
			{
                // Both checks guard against failures that happen before the command or connection
                // was created; the command is disposed before the connection is closed.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
			logger.debug("Exiting McsIrAuditjursummaryDaoSql.insertMcsIrAuditjursummaryDto()");
		}

		/// <summary>
		/// Each run of this query consumes one sequence value, even if the insert that asked for it
		/// later fails, so IDs can have gaps.
		/// </summary>
		private static String GET_MCS_IR_AUDITS_JUR_SUMMARY_ID_SEQ = "SELECT NEXT VALUE FOR " + BasicDao.SCHEMA_TRANS + ".SEQ_MCS_IR_AUDITJURSUMMARY__ID AS seq";

		/// <summary>
		/// Returns the next sequence value, or 0 if the query yields no row. Because insert treats
		/// 0 as "unassigned", a 0 returned here would be inserted as the ID 0.
		/// </summary>
		public int getMcsIrAuditjursummaryDto() 
        {
			logger.debug("Entering McsIrAuditjursummaryDaoSql.getMcsIrAuditjursummaryDto()");
			int seqValue = 0;
			IDbConnection conn = null;
            IDbCommand cmd=null;
            IDataReader rs = null;
			try 
			{
				conn = this._daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn,GET_MCS_IR_AUDITS_JUR_SUMMARY_ID_SEQ);
				// The sequence query runs with CommandType.Text because its text is
				// a SELECT, so any change to how the command is built must keep the reader
				// returning the "seq" column this method reads.
				cmd.CommandType = CommandType.Text;
				rs= cmd.ExecuteReader();
                if (rs.Read())
                {
					// Convert.ToInt32 throws if the sequence value exceeds the int range or is
					// DBNull, and the catch below turns that into the wrapped exception.
					seqValue = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditjursummaryDaoSql.getMcsIrAuditjursummaryDto():" + ex);
                throw new Exception("Exception in McsIrAuditjursummaryDaoSql.getMcsIrAuditjursummaryDto():" + ex.Message,ex);
            }
			finally
			{
                // Here the command is disposed before the reader is closed, and the connection is
                // closed last.
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
			logger.debug("Exiting McsIrAuditjursummaryDaoSql.getMcsIrAuditjursummaryDto()");
			return seqValue;
		}

        private static String SQL_GET_MCS_IR_AUDITJURSUMMARY = "Select * from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_AUDITJURSUMMARY\r\n            where ID = @ID";

        /// <summary>
        /// Looks up one row by primary key and returns null when no row matches, so callers must
        /// check for null rather than expect an exception.
        /// </summary>
        public McsIrAuditjursummaryDto getMcsIrAuditjursummaryDto(int id)
        {
            logger.debug("Entering McsIrAuditjursummaryDaoSql.getMcsIrAuditjursummaryDto()");
            // This map exists only so the catch block can log the requested ID; it is not bound to
            // the command.
            Dictionary<string, object> paramsMap = new Dictionary<string, object>();
            paramsMap.Add("id",id);
            McsIrAuditjursummaryDto mcsIrAuditjursummaryDto = null;
			IDbConnection conn = null;
            IDbCommand cmd=null;
            IDataReader rs = null;
			try 
			{
				conn = this._daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn,SQL_GET_MCS_IR_AUDITJURSUMMARY);
				IDbDataParameter   [] parms = _daoImpl.CreateIDbDataParameter(cmd,1);
				int parmCount = 0;
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ID", id);
				_daoImpl.AddRange(cmd,parms);
				rs= cmd.ExecuteReader();
                // Only the first row is read; since ID is the key in the WHERE clause at most one
                // row is expected.
                if (rs.Read())
                {
					mcsIrAuditjursummaryDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditjursummaryDaoSql.getMcsIrAuditjursummaryDto()-Data["+SerializationUtil.GiveStringOfParas(paramsMap)+"]:" + ex.Message);
                throw new Exception("Exception in McsIrAuditjursummaryDaoSql.getMcsIrAuditjursummaryDto():" + ex.Message,ex);
            }
			finally
			{
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
			logger.debug("Exiting McsIrAuditjursummaryDaoSql.getMcsIrAuditjursummaryDto()");
			return mcsIrAuditjursummaryDto;
		}

        /// <summary>
        /// ID appears only in the WHERE clause, so an update can change every column except the key
        /// itself.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_AUDITJURSUMMARY = "Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_AUDITJURSUMMARY\r\n            set CHMEMBER = @CHMEMBER,\r\n                EFFECTIVEMONTH = @EFFECTIVEMONTH,\r\n                EFFECTIVEYEAR = @EFFECTIVEYEAR,\r\n                JUR = @JUR,\r\n                LASTCHANGEDATE = @LASTCHANGEDATE,\r\n                NETFEEDUE = @NETFEEDUE,\r\n                NETTAXDUE = @NETTAXDUE,\r\n                NETTOTALDUE = @NETTOTALDUE,\r\n                PROCESSDATE = @PROCESSDATE,\r\n                PROCESSOFFICE = @PROCESSOFFICE,\r\n                PROCESSOPERATOR = @PROCESSOPERATOR,\r\n                STATUS = @STATUS\r\n            where ID = @ID\r\n";

        /// <summary>
        /// Writes every column from the DTO, so fields the caller left unset overwrite the stored
        /// values. An ID matching no row completes without error because the affected row count is
        /// not examined.
        /// </summary>
        public void updateMcsIrAuditjursummaryDto (McsIrAuditjursummaryDto mcsIrAuditjursummaryDto)
        {
            logger.debug("Entering McsIrAuditjursummaryDaoSql.updateMcsIrAuditjursummaryDto()");
            IDbConnection conn = null;
			IDbCommand cmd=null;
			try
			{
				conn = this._daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn,SQL_UPDATE_MCS_IR_AUDITJURSUMMARY);
				// Thirteen slots cover the twelve SET columns plus the ID for the WHERE clause;
				// the ID is bound last here, unlike insert, but the parameters are matched by
				// name.
				IDbDataParameter   [] parms = _daoImpl.CreateIDbDataParameter(cmd,13);
				int parmCount = 0;
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "CHMEMBER", mcsIrAuditjursummaryDto.Chmember);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "EFFECTIVEMONTH", mcsIrAuditjursummaryDto.Effectivemonth);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "EFFECTIVEYEAR", mcsIrAuditjursummaryDto.Effectiveyear);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "JUR", mcsIrAuditjursummaryDto.Jur);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "LASTCHANGEDATE", mcsIrAuditjursummaryDto.Lastchangedate);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "NETFEEDUE", mcsIrAuditjursummaryDto.Netfeedue);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "NETTAXDUE", mcsIrAuditjursummaryDto.Nettaxdue);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "NETTOTALDUE", mcsIrAuditjursummaryDto.Nettotaldue);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PROCESSDATE", mcsIrAuditjursummaryDto.Processdate);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PROCESSOFFICE", mcsIrAuditjursummaryDto.Processoffice);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "PROCESSOPERATOR", mcsIrAuditjursummaryDto.Processoperator);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "STATUS", mcsIrAuditjursummaryDto.Status);
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ID", mcsIrAuditjursummaryDto.Id);
				_daoImpl.AddRange(cmd,parms);
				cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditjursummaryDaoSql.updateMcsIrAuditjursummaryDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrAuditjursummaryDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsIrAuditjursummaryDaoSql.updateMcsIrAuditjursummaryDto():" + ex.Message,ex);
            }
			finally
			{
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
			logger.debug("Exiting McsIrAuditjursummaryDaoSql.updateMcsIrAuditjursummaryDto()");
		}

        private static String SQL_DELETE_MCS_IR_AUDITJURSUMMARY = "Delete from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_AUDITJURSUMMARY\r\n            where ID = @ID";	

        /// <summary>
        /// Deletes by primary key; deleting an ID that does not exist finishes normally, as the
        /// affected row count is discarded.
        /// </summary>
        public void deleteMcsIrAuditjursummaryDto(int id)
        {
            logger.debug("Entering McsIrAuditjursummaryDaoSql.deleteMcsIrAuditjursummaryDto()");
            Dictionary<string, object> paramsMap = new Dictionary<string, object>();
            paramsMap.Add("id",id);
            IDbConnection conn = null;
			IDbCommand cmd=null;
            try
            {
				conn = this._daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn,SQL_DELETE_MCS_IR_AUDITJURSUMMARY);
				IDbDataParameter   [] parms = _daoImpl.CreateIDbDataParameter(cmd,1);
				int parmCount = 0;
				_daoImpl.PopulateIDbDataParameter(parms[parmCount++], "ID", id);
				_daoImpl.AddRange(cmd,parms);
				cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrAuditjursummaryDaoSql.deleteMcsIrAuditjursummaryDto()-Data["+SerializationUtil.GiveStringOfParas(paramsMap)+"]:" + ex.Message);
                throw new Exception("Exception in McsIrAuditjursummaryDaoSql.deleteMcsIrAuditjursummaryDto():" + ex.Message,ex);
            }
			finally
			{
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
			logger.debug("Exiting McsIrAuditjursummaryDaoSql.deleteMcsIrAuditjursummaryDto()");
		}

        /// <summary>
        /// Copies the current row of an already positioned reader into a new DTO, so the caller
        /// must call Read and get true first. A null reader yields null.
        /// </summary>
        private McsIrAuditjursummaryDto rsToDto(IDataReader dr)
        {
            logger.debug("Entering McsIrAuditjursummaryDaoSql.rsToDto()");
            McsIrAuditjursummaryDto mcsIrAuditjursummaryDto = null;
            if (dr != null)
            {
                mcsIrAuditjursummaryDto = new McsIrAuditjursummaryDto();
                // Each column is read by name through the helper's typed getters, so these names
                // must match the table's column names, and the getter types set how values such as
                // EFFECTIVEMONTH and NETFEEDUE arrive in the DTO.
                mcsIrAuditjursummaryDto.Chmember = _daoImpl.getStringValue(dr,"CHMEMBER");
                mcsIrAuditjursummaryDto.Effectivemonth = _daoImpl.getShortValue(dr,"EFFECTIVEMONTH");
                mcsIrAuditjursummaryDto.Effectiveyear = _daoImpl.getShortValue(dr,"EFFECTIVEYEAR");
                mcsIrAuditjursummaryDto.Id = _daoImpl.getIntValue(dr,"ID");
                mcsIrAuditjursummaryDto.Jur = _daoImpl.getStringValue(dr,"JUR");
                mcsIrAuditjursummaryDto.Lastchangedate = _daoImpl.getDateTimeValue(dr,"LASTCHANGEDATE");
                mcsIrAuditjursummaryDto.Netfeedue = _daoImpl.getDecimalValue(dr,"NETFEEDUE");
                mcsIrAuditjursummaryDto.Nettaxdue = _daoImpl.getDecimalValue(dr,"NETTAXDUE");
                mcsIrAuditjursummaryDto.Nettotaldue = _daoImpl.getDecimalValue(dr,"NETTOTALDUE");
                mcsIrAuditjursummaryDto.Processdate = _daoImpl.getDateTimeValue(dr,"PROCESSDATE");
                mcsIrAuditjursummaryDto.Processoffice = _daoImpl.getStringValue(dr,"PROCESSOFFICE");
                mcsIrAuditjursummaryDto.Processoperator = _daoImpl.getStringValue(dr,"PROCESSOPERATOR");
                mcsIrAuditjursummaryDto.Status = _daoImpl.getStringValue(dr,"STATUS");
            }
            logger.debug("Exiting McsIrAuditjursummaryDaoSql.rsToDto()");
            return mcsIrAuditjursummaryDto;
        }
    }
}
