/*
 * Provides SQL Server access to the coo.MCS_OO_CRED_ASSIGN table: inserting, fetching by UID,
 * updating, deleting, building joined print-list rows, and drawing new UID values from a stored
 * procedure. Each public method opens its own connection with getDatabaseConnection, builds a
 * command with the inherited helpers, binds named parameters in the order the SQL text lists them,
 * and closes everything in a finally block. Only DbException is caught; it is logged with the
 * input data and rethrown as System.Exception with the original as inner exception. rsToDto and
 * rsToDtoVo turn the current reader row into a plain DTO or an enriched value object that also
 * carries invoice, supplement, business-name and print settings.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public class McsOoCredAssignDaoSql : BasicDaoSql, McsOoCredAssignDao
	{
		private static AppLogger logger = new AppLogger(typeof(McsOoCredAssignDaoSql));
		
		/// <summary>
		/// Column list and value list must stay in the same order, and the count of placeholders
		/// (17) must match the size passed to CreateDBParameter in insertMcsOoCredAssignDto; UID is
		/// written explicitly, so the caller supplies it.
		/// </summary>
		private static string SQL_INSERT_MCS_OO_CRED_ASSIGN = "Insert into coo.MCS_OO_CRED_ASSIGN\r\n            (ACCOUNT_NBR,\r\n             CREATE_TS,\r\n             CREATE_USERID,\r\n             DOC_REF_NBR_1,\r\n             DOC_REF_NBR_2,\r\n             DOC_TYPE,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             PERMIT_CCYY,\r\n             PERMIT_CD,\r\n             PERMIT_NBR,\r\n             SEQ_NBR,\r\n             STATUS,\r\n             SUP_NBR,\r\n             UID,\r\n             PERMIT_MM)\r\n            values\r\n            (@ACCOUNT_NBR,\r\n             @CREATE_TS,\r\n             @CREATE_USERID,\r\n             @DOC_REF_NBR_1,\r\n             @DOC_REF_NBR_2,\r\n             @DOC_TYPE,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @OFFICE_ID,\r\n             @PERMIT_CCYY,\r\n             @PERMIT_CD,\r\n             @PERMIT_NBR,\r\n             @SEQ_NBR,\r\n             @STATUS,\r\n             @SUP_NBR,\r\n             @UID,\r\n             @PERMIT_MM)";

		private static string SQL_GET_MCS_OO_CRED_ASSIGN = "Select * from coo.MCS_OO_CRED_ASSIGN\r\n            where UID = @UID";

        /// <summary>
        /// Deliberately incomplete: the text stops inside the EXISTS subquery's WHERE, so
        /// getMcsOoCredAssignDtoVosByRequestNbr must append the filter, the closing parenthesis and
        /// the join conditions for the four comma-joined tables before the statement is valid.
        /// </summary>
        private static string SQL_GET_MCS_OO_CRED_ASSIGN_BY_FIELDS = "Select A.*,B.INVOICE_NBR,B.INVOICE_DT,C.SUP_EFF_DT,C.SUP_TYPE_IND,C.PAYMENT_DT,C.SUP_STAT_IND,C.APPLICATION_NBR,D.BUS_NAME \r\n                    from coo.MCS_OO_CRED_ASSIGN A, dbo.MCS_INVOICE B ,coo.MCS_PERMIT_ODOW_SUP C, dbo.MCS_BUS_CLIENT D \r\n                  where EXISTS (SELECT 1 FROM coo.MCS_PERMIT_ODOW o WHERE ";
	    /// <summary>
	    /// Overwrites every column, including the create timestamp and user, with the DTO's values;
	    /// UID is only the row key and is not changed.
	    /// </summary>
	    private static string SQL_UPDATE_MCS_OO_CRED_ASSIGN = "Update coo.MCS_OO_CRED_ASSIGN\r\n            set ACCOUNT_NBR = @ACCOUNT_NBR,\r\n                CREATE_TS = @CREATE_TS,\r\n                CREATE_USERID = @CREATE_USERID,\r\n                DOC_REF_NBR_1 = @DOC_REF_NBR_1,\r\n                DOC_REF_NBR_2 = @DOC_REF_NBR_2,\r\n                DOC_TYPE = @DOC_TYPE,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                OFFICE_ID = @OFFICE_ID,\r\n                PERMIT_CCYY = @PERMIT_CCYY,\r\n                PERMIT_CD = @PERMIT_CD,\r\n                PERMIT_NBR = @PERMIT_NBR,\r\n                SEQ_NBR = @SEQ_NBR,\r\n                STATUS = @STATUS,\r\n                SUP_NBR = @SUP_NBR,\r\n                PERMIT_MM = @PERMIT_MM\r\n            where UID = @UID";

		private static string SQL_DELETE_MCS_OO_CRED_ASSIGN = "Delete from coo.MCS_OO_CRED_ASSIGN\r\n            where UID = @UID";

		/// <summary>
		/// Name of a stored procedure that getNextUid runs to get the next UID; it is not a SQL
		/// statement.
		/// </summary>
		private static string SP_INSERT_MCS_OO_CRED_ASSIGN_UID_SEQUENCES = "coo.MCS_OO_CRED_ASSIGN_UID_SEQUENCE";

		/// <summary>
		/// Inserts one row from the DTO. The DTO's Uid must already be set, for example from
		/// getNextUid, because the row key is taken from it as is.
		/// </summary>
		public void insertMcsOoCredAssignDto(McsOoCredAssignDto mcsOoCredAssignDto)
		{
			logger.debug("Entering McsOoCredAssignDaoSql.insertMcsOoCredAssignDto()");

			DbConnection conn = null;
			DbCommand cmd = null;
			try
			{
				conn = getDatabaseConnection();	
				cmd = CreateDBCommand(conn, SQL_INSERT_MCS_OO_CRED_ASSIGN);
				// The array size must equal the number of PopulateDBParameter calls below; adding
				// a column means raising 17 and adding one more call, or the indexer overruns or
				// leaves an unfilled parameter.
				DbParameter[] parameters = CreateDBParameter(cmd, 17);
                int i = 0;
                PopulateDBParameter(parameters[i++], "ACCOUNT_NBR", mcsOoCredAssignDto.AccountNbr);
                PopulateDBParameter(parameters[i++], "CREATE_TS", mcsOoCredAssignDto.CreateTs);
                PopulateDBParameter(parameters[i++], "CREATE_USERID", mcsOoCredAssignDto.CreateUserid);
                PopulateDBParameter(parameters[i++], "DOC_REF_NBR_1", mcsOoCredAssignDto.DocRefNbr1);
                PopulateDBParameter(parameters[i++], "DOC_REF_NBR_2", mcsOoCredAssignDto.DocRefNbr2);
                PopulateDBParameter(parameters[i++], "DOC_TYPE", mcsOoCredAssignDto.DocType);
                PopulateDBParameter(parameters[i++], "LAST_UPD_TS", mcsOoCredAssignDto.LastUpdTs);
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", mcsOoCredAssignDto.LastUpdUserid);
                PopulateDBParameter(parameters[i++], "OFFICE_ID", mcsOoCredAssignDto.OfficeId);
                PopulateDBParameter(parameters[i++], "PERMIT_CCYY", mcsOoCredAssignDto.PermitCcyy);
                PopulateDBParameter(parameters[i++], "PERMIT_CD", mcsOoCredAssignDto.PermitCd);
                PopulateDBParameter(parameters[i++], "PERMIT_NBR", mcsOoCredAssignDto.PermitNbr);
                PopulateDBParameter(parameters[i++], "SEQ_NBR", mcsOoCredAssignDto.SeqNbr);
                PopulateDBParameter(parameters[i++], "STATUS", mcsOoCredAssignDto.Status);
                PopulateDBParameter(parameters[i++], "SUP_NBR", mcsOoCredAssignDto.SupNbr);
                PopulateDBParameter(parameters[i++], "UID", mcsOoCredAssignDto.Uid);
                PopulateDBParameter(parameters[i++], "PERMIT_MM", mcsOoCredAssignDto.PermitMm);
				cmd.Parameters.AddRange(parameters);
				cmd.ExecuteNonQuery();
			}
			catch (DbException de)
			{
				// The whole DTO is rendered into the log message so the failing data can be seen;
				// only database errors reach this block, other exceptions pass through untouched
				// while the finally block still releases resources.
				logger.fatal("Exception in McsOoCredAssignDaoSql.insertMcsOoCredAssignDto()-Data[" + StringUtil.InvokeMethods(mcsOoCredAssignDto) + "]:" + de.Message);
				throw new System.Exception("Exception in McsOoCredAssignDaoSql.insertMcsOoCredAssignDto():"+de.Message, de);				
			}
			finally
			{		
				// Null checks are needed because either getDatabaseConnection or CreateDBCommand
				// can throw before the variable is assigned.
				if (cmd != null) 
				{
					cmd.Dispose();
				}
				if (conn != null) 
				{
					conn.Close();
				}
			}
			logger.debug("Exiting McsOoCredAssignDaoSql.insertMcsOoCredAssignDto()");
		}
		
		/// <summary>
		/// Returns the row whose UID matches, or null when none exists; if more than one row
		/// matched, only the first one read would be mapped.
		/// </summary>
		public McsOoCredAssignDto getMcsOoCredAssignDto(int uid)
		{
			logger.debug("Entering McsOoCredAssignDaoSql.getMcsOoCredAssignDto()");		
			
			// This dictionary is built only so the search value can be written to the log if the
			// query fails.
			Dictionary<string,object> searchParms = new Dictionary<string,object>();
			searchParms.Add("uid", uid);
			
			McsOoCredAssignDto mcsOoCredAssignDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_OO_CRED_ASSIGN);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameter(parms[i++], "UID", uid);
                cmd.Parameters.AddRange(parms);
                dr = cmd.ExecuteReader();
                // A single Read is enough because UID is the lookup key; with no row,
                // mcsOoCredAssignDto stays null and is returned as such.
                if (dr.Read())
                {
                    mcsOoCredAssignDto = rsToDto(dr);
                }
            }
            catch (DbException de)
            {
                logger.fatal("Exception in McsOoCredAssignDaoSql.getMcsOoCredAssignDto()-Data["
                    + StringUtil.GiveStringOfParas(searchParms) + "]:" + de.Message);
                throw new System.Exception("Exception in McsOoCredAssignDaoSql.getMcsOoCredAssignDto():" + de.Message, de);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                // The reader is closed only if it was opened and not already closed; the command
                // is disposed first and the connection closed last.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsOoCredAssignDaoSql.getMcsOoCredAssignDto()");
            return mcsOoCredAssignDto;
        }

        /// <summary>
        /// Builds a list of print candidates for the given numbers. When fromRePrint is true the
        /// numbers are matched on the REQUEST_NBR column of MCS_PERMIT_ODOW, otherwise on
        /// FINANCIAL_TRANS; an empty result gives an empty list, never null.
        /// </summary>
        public List<McsOoCredAssignDtoVo> getMcsOoCredAssignDtoVosByRequestNbr(int[] RequestNbrs, bool fromRePrint)
        {
            logger.debug("Entering McsOoCredAssignDaoSql.getMcsOoCredAssignDtosByPermit()");

            Dictionary<string, object> searchParms = new Dictionary<string, object>();
           
            // Only for the failure log; the array is logged, not used as a bound parameter.
            searchParms.Add("REQUEST_NBR", RequestNbrs);
            string query = SQL_GET_MCS_OO_CRED_ASSIGN_BY_FIELDS;
            List<McsOoCredAssignDtoVo> assignDtoList = new List<McsOoCredAssignDtoVo>();

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                conn = getDatabaseConnection();
                if (fromRePrint)
                {
                    // The text returned by addQueryArray becomes the first condition inside the
                    // EXISTS subquery, right after the open WHERE left by
                    // SQL_GET_MCS_OO_CRED_ASSIGN_BY_FIELDS.
                    query += addQueryArray("REQUEST_NBR", RequestNbrs, true);
                    // Reprint filter: the EXISTS links the assignment to a permit row by account,
                    // permit code, year and sequence; the rest joins supplement C, invoice B and
                    // client D, keeps only rows whose STATUS is the empty string, takes the client
                    // row with the highest UID1 for the account, and keeps only the highest-UID
                    // assignment per supplement key, so each supplement yields at most one row.
                    query += @" and A.ACCOUNT_NBR=o.ACCOUNT_NBR and 
                    A.PERMIT_CD=o.PERMIT_CD and A.PERMIT_CCYY=o.PERMIT_CCYY and A.SEQ_NBR=o.SEQ_NBR)-- and A.SUP_NBR=o.SUP_NBR)
                    AND C.SUP_NBR=A.SUP_NBR AND A.STATUS like ''
                    AND C.ACCOUNT_NBR = A.ACCOUNT_NBR
                    AND C.PERMIT_CD = A.PERMIT_CD
                    AND C.PERMIT_CCYY = A.PERMIT_CCYY
                    AND C.SEQ_NBR = A.SEQ_NBR
                    AND C.SUP_NBR = A.SUP_NBR
                    AND C.PERMIT_MM = A.PERMIT_MM
                    AND B.INVOICE_NBR=C.INVOICE_NBR
                    AND D.CAN=A.ACCOUNT_NBR
                    AND D.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN=D.CAN)
                    AND A.UID = (SELECT MAX(UID) FROM coo.MCS_OO_CRED_ASSIGN CA where 
                    CA.ACCOUNT_NBR=C.ACCOUNT_NBR AND CA.PERMIT_CD=C.PERMIT_CD AND CA.PERMIT_CCYY=C.PERMIT_CCYY
                    AND CA.SEQ_NBR=C.SEQ_NBR AND CA.SUP_NBR=C.SUP_NBR AND CA.PERMIT_MM=C.PERMIT_MM)";
                }
                else
                {
                    // Same open WHERE is completed here, but the permit rows are selected by
                    // FINANCIAL_TRANS instead of REQUEST_NBR.
                    query += addQueryArray("FINANCIAL_TRANS", RequestNbrs, true);
                    // Unlike the reprint branch, the EXISTS here also requires a matching SUP_NBR
                    // and there is no latest-UID filter on the assignment, so several assignments
                    // for one supplement can all be returned.
                    query += @" and A.ACCOUNT_NBR=o.ACCOUNT_NBR and A.PERMIT_CD=o.PERMIT_CD and A.PERMIT_CCYY=o.PERMIT_CCYY 
                    and A.SEQ_NBR=o.SEQ_NBR and A.SUP_NBR=o.SUP_NBR) AND C.SUP_NBR=A.SUP_NBR AND A.STATUS like ''
                    AND C.ACCOUNT_NBR = A.ACCOUNT_NBR
                    AND C.PERMIT_CD = A.PERMIT_CD
                    AND C.PERMIT_CCYY = A.PERMIT_CCYY
                    AND C.SEQ_NBR = A.SEQ_NBR
                    AND C.SUP_NBR = A.SUP_NBR
                    AND C.PERMIT_MM = A.PERMIT_MM
                    AND B.INVOICE_NBR=C.INVOICE_NBR
                    AND D.CAN=A.ACCOUNT_NBR
                    AND D.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN=D.CAN)";
                }
                cmd = CreateDBCommand(conn, query);
                // No parameters are bound, so whatever values the filter needs must already be in
                // the query text produced by addQueryArray.
                DbParameter[] parms = CreateDBParameter(cmd, 0);                
                cmd.Parameters.AddRange(parms);
                dr = cmd.ExecuteReader();
                // Every returned row is mapped with rsToDtoVo, which reads the joined invoice,
                // supplement and business columns that only this query selects.
                while (dr.Read())
                {
                    assignDtoList.Add(rsToDtoVo(dr));
                }
            }
            catch (DbException de)
            {
                logger.fatal("Exception in McsOoCredAssignDaoSql.getMcsOoCredAssignDtosByPermit()-Data["
                    + StringUtil.GiveStringOfParas(searchParms) + "]:" + de.Message);
                throw new System.Exception("Exception in McsOoCredAssignDaoSql.getMcsOoCredAssignDtosByPermit():"+de.Message, de);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsOoCredAssignDaoSql.getMcsOoCredAssignDtosByPermit()");
            return assignDtoList;
        }

        /// <summary>
        /// Writes all DTO fields over the row identified by Uid; a Uid with no row updates nothing
        /// and raises no error.
        /// </summary>
        public void updateMcsOoCredAssignDto(McsOoCredAssignDto mcsOoCredAssignDto)
        {
            logger.debug("Entering McsOoCredAssignDaoSql.updateMcsOoCredAssignDto()");

            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_OO_CRED_ASSIGN);
                DbParameter[] parameters = CreateDBParameter(cmd, 17);
                int i = 0;
                PopulateDBParameter(parameters[i++], "ACCOUNT_NBR", mcsOoCredAssignDto.AccountNbr);
                PopulateDBParameter(parameters[i++], "CREATE_TS", mcsOoCredAssignDto.CreateTs);
                PopulateDBParameter(parameters[i++], "CREATE_USERID", mcsOoCredAssignDto.CreateUserid);
                PopulateDBParameter(parameters[i++], "DOC_REF_NBR_1", mcsOoCredAssignDto.DocRefNbr1);
                PopulateDBParameter(parameters[i++], "DOC_REF_NBR_2", mcsOoCredAssignDto.DocRefNbr2);
                PopulateDBParameter(parameters[i++], "DOC_TYPE", mcsOoCredAssignDto.DocType);
                PopulateDBParameter(parameters[i++], "LAST_UPD_TS", mcsOoCredAssignDto.LastUpdTs);
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", mcsOoCredAssignDto.LastUpdUserid);
                PopulateDBParameter(parameters[i++], "OFFICE_ID", mcsOoCredAssignDto.OfficeId);
                PopulateDBParameter(parameters[i++], "PERMIT_CCYY", mcsOoCredAssignDto.PermitCcyy);
                PopulateDBParameter(parameters[i++], "PERMIT_CD", mcsOoCredAssignDto.PermitCd);
                PopulateDBParameter(parameters[i++], "PERMIT_NBR", mcsOoCredAssignDto.PermitNbr);
                PopulateDBParameter(parameters[i++], "SEQ_NBR", mcsOoCredAssignDto.SeqNbr);
                // Only the first character of Status is stored; Status must therefore be non-null
                // and at least one character long, or Substring throws before the command runs,
                // and that exception is not wrapped by the catch below.
                PopulateDBParameter(parameters[i++], "STATUS", mcsOoCredAssignDto.Status.Substring(0,1));
                PopulateDBParameter(parameters[i++], "SUP_NBR", mcsOoCredAssignDto.SupNbr);
                // UID is bound even though it is not updated, because the WHERE clause needs it to
                // pick the row.
                PopulateDBParameter(parameters[i++], "UID", mcsOoCredAssignDto.Uid);
                PopulateDBParameter(parameters[i++], "PERMIT_MM", mcsOoCredAssignDto.PermitMm);
				cmd.Parameters.AddRange(parameters);
				cmd.ExecuteNonQuery();
			}
			catch (DbException de)
			{
				logger.fatal("Exception in McsOoCredAssignDaoSql.updateMcsOoCredAssignDto()-Data[" + StringUtil.InvokeMethods(mcsOoCredAssignDto) + "]:" + de.Message);
				throw new System.Exception("Exception in McsOoCredAssignDaoSql.updateMcsOoCredAssignDto():"+de.Message, de);				
			}
			finally
			{		
				if (cmd != null) 
				{
					cmd.Dispose();
				}
				if (conn != null) 
				{
					conn.Close();
				}
			}
			logger.debug("Exiting McsOoCredAssignDaoSql.updateMcsOoCredAssignDto()");
		}
		
		/// <summary>
		/// Deletes the row with this UID; a UID that does not exist deletes nothing and is not
		/// reported.
		/// </summary>
		public void deleteMcsOoCredAssignDto(int uid)
		{
			logger.debug("Entering McsOoCredAssignDaoSql.deleteMcsOoCredAssignDto()");
			
			Dictionary<string,object> searchParms = new Dictionary<string,object>();
			searchParms.Add("uid", uid);
			
			DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_OO_CRED_ASSIGN);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameter(parms[i++], "UID", uid);
                cmd.Parameters.AddRange(parms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException de)
            {
                logger.fatal("Exception in McsOoCredAssignDaoSql.deleteMcsOoCredAssignDto()-Data["
                    + StringUtil.GiveStringOfParas(searchParms) + "]:" + de.Message);
                throw new System.Exception("Exception in McsOoCredAssignDaoSql.deleteMcsOoCredAssignDto():"+de.Message, de);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsOoCredAssignDaoSql.deleteMcsOoCredAssignDto()");
        }

        /// <summary>
        /// Maps the current reader row to a plain DTO, returning null for a null reader; the caller
        /// must have positioned the reader with Read first.
        /// </summary>
        private McsOoCredAssignDto rsToDto(DbDataReader dr)
        {
            McsOoCredAssignDto mcsOoCredAssignDto = null;
            if (dr != null)
            {
                mcsOoCredAssignDto = new McsOoCredAssignDto();                
                mcsOoCredAssignDto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                mcsOoCredAssignDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mcsOoCredAssignDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                mcsOoCredAssignDto.DocRefNbr1 = getStringValue(dr, "DOC_REF_NBR_1");
                mcsOoCredAssignDto.DocRefNbr2 = getStringValue(dr, "DOC_REF_NBR_2");
                mcsOoCredAssignDto.DocType = getStringValue(dr, "DOC_TYPE");
                mcsOoCredAssignDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsOoCredAssignDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsOoCredAssignDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsOoCredAssignDto.PermitCcyy = getShortValue(dr, "PERMIT_CCYY");
                mcsOoCredAssignDto.PermitCd = getStringValue(dr, "PERMIT_CD");
                mcsOoCredAssignDto.PermitNbr = getStringValue(dr, "PERMIT_NBR");
                mcsOoCredAssignDto.SeqNbr = getIntValue(dr, "SEQ_NBR");
                mcsOoCredAssignDto.Status = getStringValue(dr, "STATUS");
                mcsOoCredAssignDto.SupNbr = getShortValue(dr, "SUP_NBR");
                mcsOoCredAssignDto.Uid = getIntValue(dr, "UID");
                mcsOoCredAssignDto.PermitMm = getShortValue(dr, "PERMIT_MM");
            }
            return mcsOoCredAssignDto;
        }

        /// <summary>
        /// Maps a row from the joined print query to the value object, adding print flags and the
        /// invoice, supplement and business columns that rsToDto does not read.
        /// </summary>
        private McsOoCredAssignDtoVo rsToDtoVo(DbDataReader dr)
        {
            McsOoCredAssignDtoVo mcsOoCredAssignDto = null;
            if (dr != null)
            {
                mcsOoCredAssignDto = new McsOoCredAssignDtoVo();
                mcsOoCredAssignDto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
                mcsOoCredAssignDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mcsOoCredAssignDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                mcsOoCredAssignDto.DocRefNbr1 = getStringValue(dr, "DOC_REF_NBR_1");
                mcsOoCredAssignDto.DocRefNbr2 = getStringValue(dr, "DOC_REF_NBR_2");
                mcsOoCredAssignDto.DocType = getStringValue(dr, "DOC_TYPE");
                mcsOoCredAssignDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsOoCredAssignDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsOoCredAssignDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsOoCredAssignDto.PermitCcyy = getShortValue(dr, "PERMIT_CCYY");
                mcsOoCredAssignDto.PermitCd = getStringValue(dr, "PERMIT_CD");
                mcsOoCredAssignDto.PermitNbr = getStringValue(dr, "PERMIT_NBR");
                mcsOoCredAssignDto.SeqNbr = getIntValue(dr, "SEQ_NBR");
                mcsOoCredAssignDto.Status = getStringValue(dr, "STATUS");
                mcsOoCredAssignDto.SupNbr = getShortValue(dr, "SUP_NBR");
                mcsOoCredAssignDto.Uid = getIntValue(dr, "UID");

                // set print selection criteria;
                mcsOoCredAssignDto.SelectForPrinting = false;

                // check DocType is not SHIP and Permit Type Code in duplex list
                if( !mcsOoCredAssignDto.DocType.Equals("SHIP") )
                {
                    var batchCertificates = ODOWSettings.SingleTripBatchCertificates;
                    var towticketCertificates = ODOWSettings.TowTruckCertificates;
                    string dbPermitCD = getStringValue(dr, "PERMIT_CD");
                    // The settings are split on commas without trimming, so with a setting of
                    // "AB,CD" a code "CD" matches, but with "AB, CD" the entry is " CD" and "CD"
                    // would not match.
                    if (batchCertificates.Split(',').Contains(dbPermitCD)
                        || towticketCertificates.Split(',').Contains(dbPermitCD))
                    {
                        mcsOoCredAssignDto.DuplexPrinting = true;
                    }
                    else
                    {
                        mcsOoCredAssignDto.DuplexPrinting = false;
                    }
                }
                else
                {
                    mcsOoCredAssignDto.DuplexPrinting = false;
                }
                // check DocType = SHIP and set
                if (mcsOoCredAssignDto.DocType.Equals("SHIP"))
                {
                    mcsOoCredAssignDto.Option = "Non-Secured Only";
                }
                else
                {
                    mcsOoCredAssignDto.Option = "Both";
                }
                // These columns come from the invoice, supplement and business-client tables
                // joined in getMcsOoCredAssignDtoVosByRequestNbr, so this mapper works only on
                // that query's rows.
                mcsOoCredAssignDto.InvoiceNbr = getIntValue(dr, "INVOICE_NBR");
                mcsOoCredAssignDto.InvoiceDate = getDateTimeValue(dr, "INVOICE_DT");
                mcsOoCredAssignDto.SupEffDate = getDateTimeValue(dr, "SUP_EFF_DT");
                mcsOoCredAssignDto.SupTypeInd = getStringValue(dr, "SUP_TYPE_IND");
                mcsOoCredAssignDto.PaymentDate = getDateTimeValue(dr, "PAYMENT_DT");
                mcsOoCredAssignDto.SupStatInd = getStringValue(dr, "SUP_STAT_IND");
                mcsOoCredAssignDto.LegalName = getStringValue(dr, "BUS_NAME");
                mcsOoCredAssignDto.ApplicationNbr = getIntValue(dr, "APPLICATION_NBR");
                mcsOoCredAssignDto.PermitMm = getShortValue(dr, "PERMIT_MM");
            }
            return mcsOoCredAssignDto;
        }

        /// <summary>
        /// Runs the UID sequence procedure and returns the first column of its first result row as
        /// an int, for use as the Uid of a row about to be inserted.
        /// </summary>
        public int getNextUid()
        {
            int newUid = 0;
            logger.debug("Entering McsOoCredAssignDaoSql.getNextUid()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                // The command is built directly rather than through CreateDBCommand because it
                // must be marked as a stored procedure, and it takes no parameters.
                cmd = conn.CreateCommand();
                cmd.CommandText = SP_INSERT_MCS_OO_CRED_ASSIGN_UID_SEQUENCES;
                cmd.CommandType = CommandType.StoredProcedure;
                // Convert.ToInt32 turns a null scalar, which ExecuteScalar gives when the
                // procedure returns no rows, into 0; a DBNull value throws InvalidCastException,
                // which is not caught here.
                newUid = System.Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (DbException de)
            {
                logger.fatal("Exception in McsOoCredAssignDaoSql.getNextUid():" + de.Message);
                throw new System.Exception("Exception in McsOoCredAssignDaoSql.getNextUid():" + de.Message, de);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsOoCredAssignDaoSql.getNextUid()");
            return newUid;
        }
    }
}
