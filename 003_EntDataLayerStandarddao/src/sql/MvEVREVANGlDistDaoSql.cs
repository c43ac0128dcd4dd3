/*
 * Maps rows of the MV_EVREVAN_GL_DIST table to and from MvEVREVANGlDistDto objects. It offers
 * insert, fetch, update and delete of one row by its five key columns (FINANCIAL_TRANS, GL_CD,
 * SESSION_NBR, SRVC_FEE_TYPE, SRVC_TRANS_ID), list reads by financial transaction, CASH_DR_ID or
 * deposit id, and bulk updates of the sent reference and audit columns. Every public method takes
 * a connection from the injected IDao, builds a command from one of the static SQL strings, fills
 * named parameters through the same IDao, executes it, and closes the command, reader and
 * connection in finally. Read methods turn rows into DTOs through rsToDto.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Utility.Standard.Dto.Enterprise;
using System.Data;
using Utility.Standard.DataLayer;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{

/**
 * Class for all SQL void database accesss (DAO) methods for Mv_Evrevan_Gl_Dist table.
 */
	public class MvEVREVANGlDistDaoSql : BasicDao, MvEVREVANGlDistDao
	{

		/// <summary>
		/// Static SQL strings are built once, when the class's static fields are initialized, so
		/// SCHEMA_TRANS and the PAID status constant are fixed into the text at that point. This
		/// insert names all twelve columns, and each @ placeholder must match a parameter name
		/// filled in insertMvEvrevanGlDistDto.
		/// </summary>
		private static string SQL_INSERT_MV_EVREVAN_GL_DIST = $"Insert into {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST\r\n            (FINANCIAL_TRANS,\r\n             GL_AMT,\r\n             GL_CD,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             OPEN_ITEM_KEY,\r\n             SENT_REFERENCE_ID,\r\n             SESSION_NBR,\r\n             SRVC_FEE_TYPE,\r\n             SRVC_TRANS_ID,\r\n             WORKSTATION_ID)\r\n            values\r\n            (@FINANCIAL_TRANS,\r\n             @GL_AMT,\r\n             @GL_CD,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @OFFICE_ID,\r\n             @OPEN_ITEM_KEY,\r\n             @SENT_REFERENCE_ID,\r\n             @SESSION_NBR,\r\n             @SRVC_FEE_TYPE,\r\n             @SRVC_TRANS_ID,\r\n             @WORKSTATION_ID)";
		/// <summary>
		/// Selects with * so that rsToDto finds every column it reads by name; the WHERE clause
		/// uses the same five key columns as the update and delete statements.
		/// </summary>
		private static string SQL_GET_MV_EVREVAN_GL_DIST = $"Select * from {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST\r\n            where FINANCIAL_TRANS = @FINANCIAL_TRANS\r\n              and GL_CD = @GL_CD\r\n              and SESSION_NBR = @SESSION_NBR\r\n              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE\r\n              and SRVC_TRANS_ID = @SRVC_TRANS_ID";
		/// <summary>
		/// Sets only the seven non-key columns; the five key columns appear only in the WHERE
		/// clause, so a row's key cannot be changed through this statement.
		/// </summary>
		private static string SQL_UPDATE_MV_EVREVAN_GL_DIST = $"Update {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST\r\n            set GL_AMT = @GL_AMT,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                OFFICE_ID = @OFFICE_ID,\r\n                OPEN_ITEM_KEY = @OPEN_ITEM_KEY,\r\n                SENT_REFERENCE_ID = @SENT_REFERENCE_ID,\r\n               \r\n                WORKSTATION_ID = @WORKSTATION_ID\r\n            where FINANCIAL_TRANS = @FINANCIAL_TRANS\r\n              and GL_CD = @GL_CD\r\n              and SESSION_NBR = @SESSION_NBR\r\n              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE\r\n              and SRVC_TRANS_ID = @SRVC_TRANS_ID\r\n";
		/// <summary>
		/// Deletes by the same five-column key used by the get and update statements.
		/// </summary>
		private static string SQL_DELETE_MV_EVREVAN_GL_DIST = $"Delete from {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST\r\n            where FINANCIAL_TRANS = @FINANCIAL_TRANS\r\n              and GL_CD = @GL_CD\r\n              and SESSION_NBR = @SESSION_NBR\r\n              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE\r\n              and SRVC_TRANS_ID = @SRVC_TRANS_ID";
		/// <summary>
		/// Returns the distribution rows of every financial transaction whose MV_FIN_PAY row
		/// carries the given CASH_DR_ID. The correlated subquery keeps only the MV_INVOICE_PAY row
		/// with the highest INV_ID among that transaction's PAID rows. For example, if transaction
		/// 500 has invoice pays 7 (PAID) and 9 (not PAID), the subquery yields 7 and only row 7
		/// joins. A transaction with no PAID invoice pay gets NULL from Max, the equality fails,
		/// and its distribution rows are left out.
		/// </summary>
		private static string SQL_GET_MV_EVREVAN_GL_DIST_BY_CASH_DR_ID = $"SELECT DIST.*\r\n                                                                            FROM   {SCHEMA_TRANS}.MV_FIN_PAY FIN_PAY,\r\n                                                                                   {SCHEMA_TRANS}.MV_INVOICE_PAY INV_PAY,\r\n                                                                                   {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST DIST\r\n                                                                            WHERE  FIN_PAY.FINANCIAL_TRANS = INV_PAY.FINANCIAL_TRANS\r\n                                                                                   AND INV_PAY.INV_ID = (SELECT Max(T1.INV_ID)\r\n                                                                                                         FROM   {SCHEMA_TRANS}.MV_INVOICE_PAY T1\r\n                                                                                                         WHERE  T1.FINANCIAL_TRANS = INV_PAY.FINANCIAL_TRANS\r\n                                                                                                                AND T1.INV_PAY_STAT = '{Utility.Standard.Util.Constants.InvoiceStatus.PAID}')\r\n                                                                                   AND FIN_PAY.FINANCIAL_TRANS = DIST.FINANCIAL_TRANS\r\n                                                                                   AND FIN_PAY.CASH_DR_ID = @CASH_DR_ID\r\n                                                                            ORDER  BY DIST.FINANCIAL_TRANS";
		/// <summary>
		/// Uses the UPDATE ... FROM join form with the same join and PAID filter as the CASH_DR_ID
		/// select, so it changes exactly the rows that select would return. Only SENT_REFERENCE_ID
		/// and the three audit columns change; amounts and keys stay as they are.
		/// </summary>
		private static string SQL_UPDATE_MV_EVREVAN_GL_DIST_BY_CASH_DR_ID = $"UPDATE DIST\r\n                                                                                SET    DIST.SENT_REFERENCE_ID = @SENT_REFERENCE_ID,\r\n                                                                                       DIST.LAST_UPD_TS = @LAST_UPD_TS,\r\n                                                                                       DIST.LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                                                                                       DIST.OFFICE_ID = @OFFICE_ID\r\n                                                                                FROM   {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST DIST,\r\n                                                                                       {SCHEMA_TRANS}.MV_FIN_PAY FIN_PAY,\r\n                                                                                       {SCHEMA_TRANS}.MV_INVOICE_PAY INV_PAY\r\n                                                                                WHERE  FIN_PAY.FINANCIAL_TRANS = INV_PAY.FINANCIAL_TRANS\r\n                                                                                       AND INV_PAY.INV_ID = (SELECT Max(T1.INV_ID)\r\n                                                                                                             FROM   {SCHEMA_TRANS}.MV_INVOICE_PAY T1\r\n                                                                                                             WHERE  T1.FINANCIAL_TRANS = INV_PAY.FINANCIAL_TRANS\r\n                                                                                                                    AND T1.INV_PAY_STAT = '{Utility.Standard.Util.Constants.InvoiceStatus.PAID}')\r\n                                                                                       AND FIN_PAY.FINANCIAL_TRANS = DIST.FINANCIAL_TRANS\r\n                                                                                       AND FIN_PAY.CASH_DR_ID = @CASH_DR_ID";
		/// <summary>
		/// Same as the CASH_DR_ID select, but MV_CD_RECON is joined to reach the transactions from
		/// a DEP_ID. Every CASH_DR_ID that RECON links to the deposit contributes its transactions.
		/// </summary>
		private static string SQL_GET_MV_EVREVAN_GL_DIST_BY_DEPOSIT_ID = $"SELECT DIST.*\r\n                                                                            FROM   {SCHEMA_TRANS}.MV_FIN_PAY FIN_PAY,\r\n                                                                                   {SCHEMA_TRANS}.MV_INVOICE_PAY INV_PAY,\r\n                                                                                   {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST DIST,\r\n                                                                                   {SCHEMA_TRANS}.MV_CD_RECON RECON\r\n                                                                            WHERE  FIN_PAY.FINANCIAL_TRANS = INV_PAY.FINANCIAL_TRANS\r\n                                                                                   AND INV_PAY.INV_ID = (SELECT Max(T1.INV_ID)\r\n                                                                                                         FROM   {SCHEMA_TRANS}.MV_INVOICE_PAY T1\r\n                                                                                                         WHERE  T1.FINANCIAL_TRANS = INV_PAY.FINANCIAL_TRANS\r\n                                                                                                                AND T1.INV_PAY_STAT = '{Utility.Standard.Util.Constants.InvoiceStatus.PAID}')\r\n                                                                                   AND FIN_PAY.FINANCIAL_TRANS = DIST.FINANCIAL_TRANS\r\n                                                                                   AND FIN_PAY.CASH_DR_ID = RECON.CASH_DR_ID\r\n                                                                                   AND RECON.DEP_ID = @DEP_ID\r\n                                                                            ORDER  BY DIST.FINANCIAL_TRANS";
		/// <summary>
		/// Bulk counterpart of the deposit select; its FROM and WHERE clauses repeat that select's
		/// joins, so a change to one should be mirrored in the other.
		/// </summary>
		private static string SQL_UPDATE_MV_EVREVAN_GL_DIST_BY_DEPOSIT_ID = $"UPDATE DIST\r\n                                                                                SET    DIST.SENT_REFERENCE_ID = @SENT_REFERENCE_ID,\r\n                                                                                       DIST.LAST_UPD_TS = @LAST_UPD_TS,\r\n                                                                                       DIST.LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                                                                                       DIST.OFFICE_ID = @OFFICE_ID\r\n                                                                                FROM   {SCHEMA_TRANS}.MV_FIN_PAY FIN_PAY,\r\n                                                                                   {SCHEMA_TRANS}.MV_INVOICE_PAY INV_PAY,\r\n                                                                                   {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST DIST,\r\n                                                                                   {SCHEMA_TRANS}.MV_CD_RECON RECON\r\n                                                                                WHERE  FIN_PAY.FINANCIAL_TRANS = INV_PAY.FINANCIAL_TRANS\r\n                                                                                       AND INV_PAY.INV_ID = (SELECT Max(T1.INV_ID)\r\n                                                                                                             FROM   {SCHEMA_TRANS}.MV_INVOICE_PAY T1\r\n                                                                                                             WHERE  T1.FINANCIAL_TRANS = INV_PAY.FINANCIAL_TRANS\r\n                                                                                                                    AND T1.INV_PAY_STAT = '{Utility.Standard.Util.Constants.InvoiceStatus.PAID}')\r\n                                                                                       AND FIN_PAY.FINANCIAL_TRANS = DIST.FINANCIAL_TRANS\r\n                                                                                       AND FIN_PAY.CASH_DR_ID = RECON.CASH_DR_ID\r\n                                                                                       AND RECON.DEP_ID = @DEP_ID";
		/// <summary>
		/// Returns every distribution row of one transaction without an ORDER BY, so callers must
		/// not rely on row order here, unlike the two join queries, which sort by FINANCIAL_TRANS.
		/// </summary>
		private static string SQL_GET_MV_EVREVAN_GL_DIST_BY_FINANCIAL_TRANS = $"SELECT *\r\n                                                                            FROM   {SCHEMA_TRANS}.MV_EVREVAN_GL_DIST\r\n                                                                            WHERE  FINANCIAL_TRANS = @FINANCIAL_TRANS";

		/// <summary>
		/// Stores the IDao that every method uses for connections, commands, parameters and column
		/// reads, and creates the logger used for entry, exit and failure messages.
		/// </summary>
		public MvEVREVANGlDistDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(MvEVREVANGlDistDaoSql));
			_isInitialized = true;
		}

		/// <summary>
		/// Writes one new row from the DTO. All twelve columns, key columns included, come straight
		/// from the DTO's properties.
		/// </summary>
		public void insertMvEvrevanGlDistDto(MvEVREVANGlDistDto mvEvrevanGlDistDto)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.insertMvEvrevanGlDistDto()");
			IDbConnection conn = null;
			IDbCommand cmd = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_EVREVAN_GL_DIST);
                // The array size must equal the number of PopulateIDbDataParameter calls below.
                // Adding a column means raising this count, adding a populate call and adding the
                // column and placeholder to SQL_INSERT_MV_EVREVAN_GL_DIST.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 12);
                // The running index i places each parameter in the next array slot. The order of
                // the calls matters only for the slot; binding is by the names given, which must
                // match the @ placeholders.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FINANCIAL_TRANS", mvEvrevanGlDistDto.FinancialTrans);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "GL_AMT", mvEvrevanGlDistDto.GlAmt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD", mvEvrevanGlDistDto.GlCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mvEvrevanGlDistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mvEvrevanGlDistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mvEvrevanGlDistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OPEN_ITEM_KEY", mvEvrevanGlDistDto.OpenItemKey);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SENT_REFERENCE_ID", mvEvrevanGlDistDto.SentReferenceId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SESSION_NBR", mvEvrevanGlDistDto.SessionNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SRVC_FEE_TYPE", mvEvrevanGlDistDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SRVC_TRANS_ID", mvEvrevanGlDistDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mvEvrevanGlDistDto.WorkstationId);
                _daoImpl.AddRange(cmd, parms);
				// The affected-row count is not examined; a database error arrives as an exception
				// instead.
				cmd.ExecuteNonQuery();
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.insertMvEvrevanGlDistDto():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.insertMvEvrevanGlDistDto():" + ex.Message, ex);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.insertMvEvrevanGlDistDto()");
		}

		/// <summary>
		/// Looks up one row by its full five-column key and returns it as a DTO, or null when no
		/// row matches.
		/// </summary>
		public MvEVREVANGlDistDto getMvEvrevanGlDistDto(Int32 financialTrans, String glCd, Int32 sessionNbr, String srvcFeeType, Int32 srvcTransId)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDto()");

			MvEVREVANGlDistDto returnDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_EVREVAN_GL_DIST);
				// Five parameters, one per key column in the WHERE clause of
				// SQL_GET_MV_EVREVAN_GL_DIST.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parms [i++], "FINANCIAL_TRANS", financialTrans);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "GL_CD", glCd);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "SESSION_NBR", sessionNbr);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "SRVC_FEE_TYPE", srvcFeeType);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "SRVC_TRANS_ID", srvcTransId);
				_daoImpl.AddRange(cmd, parms);
				reader = cmd.ExecuteReader();
				// Reads at most the first row; returnDto stays null when the reader is empty.
				if (reader.Read()) {
					returnDto= rsToDto(reader);
				}
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDto():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDto():" + ex.Message, ex);
			} finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDto()");
			return returnDto;
		}

		/// <summary>
		/// Overwrites the seven non-key columns of the row identified by the DTO's five key
		/// properties.
		/// </summary>
		public void updateMvEvrevanGlDistDto(MvEVREVANGlDistDto mvEvrevanGlDistDto)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDto()");
			IDbConnection conn = null;
			IDbCommand cmd = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_EVREVAN_GL_DIST);
                // Twelve parameters: the seven SET values followed by the five key values. The
                // count must stay in step with the populate calls below.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 12);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "GL_AMT", mvEvrevanGlDistDto.GlAmt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mvEvrevanGlDistDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mvEvrevanGlDistDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mvEvrevanGlDistDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OPEN_ITEM_KEY", mvEvrevanGlDistDto.OpenItemKey);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SENT_REFERENCE_ID", mvEvrevanGlDistDto.SentReferenceId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mvEvrevanGlDistDto.WorkstationId);
				_daoImpl.PopulateIDbDataParameter(parms[i++], "FINANCIAL_TRANS", mvEvrevanGlDistDto.FinancialTrans);
				_daoImpl.PopulateIDbDataParameter(parms[i++], "GL_CD", mvEvrevanGlDistDto.GlCd);
				_daoImpl.PopulateIDbDataParameter(parms[i++], "SESSION_NBR", mvEvrevanGlDistDto.SessionNbr);
				_daoImpl.PopulateIDbDataParameter(parms[i++], "SRVC_FEE_TYPE", mvEvrevanGlDistDto.SrvcFeeType);
				_daoImpl.PopulateIDbDataParameter(parms[i++], "SRVC_TRANS_ID", mvEvrevanGlDistDto.SrvcTransId);
				_daoImpl.AddRange(cmd, parms);
				// If no row has the given key, nothing is changed and this method returns
				// normally, because the affected-row count is ignored.
				cmd.ExecuteNonQuery();
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDto():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDto():" + ex.Message, ex);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDto()");
		}

		/// <summary>
		/// Removes the row with the given five-column key. A key that matches nothing deletes
		/// nothing and raises no error from this code.
		/// </summary>
		public void deleteMvEvrevanGlDistDto(Int32 financialTrans, String glCd, Int32 sessionNbr, String srvcFeeType, Int32 srvcTransId)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.deleteMvEvrevanGlDistDto()");

			IDbConnection conn = null;
			IDbCommand cmd = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_EVREVAN_GL_DIST);
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parms [i++], "FINANCIAL_TRANS", financialTrans);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "GL_CD", glCd);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "SESSION_NBR", sessionNbr);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "SRVC_FEE_TYPE", srvcFeeType);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "SRVC_TRANS_ID", srvcTransId);
				_daoImpl.AddRange(cmd, parms);
				cmd.ExecuteNonQuery();
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.deleteMvEvrevanGlDistDto():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.deleteMvEvrevanGlDistDto():" + ex.Message, ex);
			} finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.deleteMvEvrevanGlDistDto()");
		}

		/// <summary>
		/// Copies the current reader row into a new DTO, reading each of the twelve columns by name
		/// through the IDao's typed getters. It returns null only when the reader itself is null.
		/// Callers must have called Read() first, and the query must supply every column read here,
		/// which SELECT * and DIST.* do.
		/// </summary>
		private MvEVREVANGlDistDto rsToDto(IDataReader dr)
		{
			MvEVREVANGlDistDto mvEvrevanGlDistDto = null;
			if (dr != null) {
				mvEvrevanGlDistDto = new MvEVREVANGlDistDto();
				// FINANCIAL_TRANS, SENT_REFERENCE_ID, SESSION_NBR and SRVC_TRANS_ID are read as
				// integers, GL_AMT as a decimal and LAST_UPD_TS as a DateTime; the rest are read
				// as strings.
				mvEvrevanGlDistDto.FinancialTrans = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
				mvEvrevanGlDistDto.GlAmt = _daoImpl.getDecimalValue(dr, "GL_AMT");
				mvEvrevanGlDistDto.GlCd = _daoImpl.getStringValue(dr, "GL_CD");
				mvEvrevanGlDistDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
				mvEvrevanGlDistDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
				mvEvrevanGlDistDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
				mvEvrevanGlDistDto.OpenItemKey = _daoImpl.getStringValue(dr, "OPEN_ITEM_KEY");
				mvEvrevanGlDistDto.SentReferenceId = _daoImpl.getIntValue(dr, "SENT_REFERENCE_ID");
				mvEvrevanGlDistDto.SessionNbr = _daoImpl.getIntValue(dr, "SESSION_NBR");
				mvEvrevanGlDistDto.SrvcFeeType = _daoImpl.getStringValue(dr, "SRVC_FEE_TYPE");
				mvEvrevanGlDistDto.SrvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
				mvEvrevanGlDistDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
			}
			return mvEvrevanGlDistDto;
		}

		/// <summary>
		/// Returns the distribution rows for one CASH_DR_ID, as selected by
		/// SQL_GET_MV_EVREVAN_GL_DIST_BY_CASH_DR_ID, in FINANCIAL_TRANS order. The list is created
		/// before the query, so a CASH_DR_ID with no matches yields an empty list rather than null.
		/// </summary>
		public List<MvEVREVANGlDistDto> getMvEvrevanGlDistDtosByCashDrId(Int32 cashDrId)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByCashDrId()");

			List<MvEVREVANGlDistDto> dtoList = new List<MvEVREVANGlDistDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_EVREVAN_GL_DIST_BY_CASH_DR_ID);
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parms [i++], "CASH_DR_ID", cashDrId);
				_daoImpl.AddRange(cmd, parms);
				reader = cmd.ExecuteReader();
				// Each row read becomes one DTO; rsToDto is given a non-null reader here, so no
				// null entries are added.
				while (reader.Read()) {
					dtoList.Add(rsToDto(reader));
				}
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByCashDrId():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByCashDrId():" + ex.Message, ex);
			} finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByCashDrId()");
			return dtoList;
		}

		/// <summary>
		/// Stamps SENT_REFERENCE_ID and the audit fields on every distribution row tied to the
		/// given CASH_DR_ID in one statement. The set of rows matches
		/// getMvEvrevanGlDistDtosByCashDrId because both use the same join and PAID filter.
		/// </summary>
		public void updateMvEvrevanGlDistDtosByCashDrId(Int32 sentReferenceId, DateTime lastUpdTs, String lastUpdUserId, String officeId, Int32 cashDrId)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDtosByCashDrId()");

			IDbConnection conn = null;
			IDbCommand cmd = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_EVREVAN_GL_DIST_BY_CASH_DR_ID);
				// Four SET values plus the CASH_DR_ID filter make five parameters.
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parms [i++], "SENT_REFERENCE_ID", sentReferenceId);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "LAST_UPD_TS", lastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "LAST_UPD_USERID", lastUpdUserId);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "OFFICE_ID", officeId);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "CASH_DR_ID", cashDrId);
				_daoImpl.AddRange(cmd, parms);
				cmd.ExecuteNonQuery();
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDtosByCashDrId():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDtosByCashDrId():" + ex.Message, ex);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDtosByCashDrId()");
		}

		/// <summary>
		/// Returns the distribution rows reached from a deposit through MV_CD_RECON, in
		/// FINANCIAL_TRANS order, or an empty list when none match.
		/// </summary>
		public List<MvEVREVANGlDistDto> getMvEvrevanGlDistDtosByDepositId(Int32 depositId)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByDepositId()");

			List<MvEVREVANGlDistDto> dtoList = new List<MvEVREVANGlDistDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_EVREVAN_GL_DIST_BY_DEPOSIT_ID);
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
				int i = 0;
				// Binds the single DEP_ID placeholder; the other joins need no parameters.
				_daoImpl.PopulateIDbDataParameter(parms [i++], "DEP_ID", depositId);
				_daoImpl.AddRange(cmd, parms);
				reader = cmd.ExecuteReader();
				while (reader.Read()) {
					dtoList.Add(rsToDto(reader));
				}
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByDepositId():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByDepositId():" + ex.Message, ex);
			} finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByDepositId()");
			return dtoList;
		}

		/// <summary>
		/// Deposit-wide version of the CASH_DR_ID bulk update: every row that
		/// getMvEvrevanGlDistDtosByDepositId would return for the same id gets the new
		/// SENT_REFERENCE_ID and audit values.
		/// </summary>
		public void updateMvEvrevanGlDistDtosByDepositId(Int32 sentReferenceId, DateTime lastUpdTs, String lastUpdUserId, String officeId, Int32 depositID)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDtosByDepositId()");

			IDbConnection conn = null;
			IDbCommand cmd = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_EVREVAN_GL_DIST_BY_DEPOSIT_ID);
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parms [i++], "SENT_REFERENCE_ID", sentReferenceId);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "LAST_UPD_TS", lastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "LAST_UPD_USERID", lastUpdUserId);
				_daoImpl.PopulateIDbDataParameter(parms [i++], "OFFICE_ID", officeId);
				// The DEP_ID parameter name must match the placeholder in
				// SQL_UPDATE_MV_EVREVAN_GL_DIST_BY_DEPOSIT_ID, whatever the C# argument is called.
				_daoImpl.PopulateIDbDataParameter(parms [i++], "DEP_ID", depositID);
				_daoImpl.AddRange(cmd, parms);
				cmd.ExecuteNonQuery();
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDtosByDepositId():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDtosByDepositId():" + ex.Message, ex);
			}
			finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.updateMvEvrevanGlDistDtosByDepositId()");
		}

		/// <summary>
		/// Returns every distribution row of one financial transaction with no join filter, so,
		/// unlike the CASH_DR_ID and deposit reads, rows come back whether or not the transaction
		/// has a PAID invoice pay.
		/// </summary>
		public List<MvEVREVANGlDistDto> getMvEvrevanGlDistDtosByFinancialTrans(Int32 financialTrans)
		{
			logger.debug("Entering MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByFinancialTrans()");

			List<MvEVREVANGlDistDto> dtoList = new List<MvEVREVANGlDistDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;

			try {
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_EVREVAN_GL_DIST_BY_FINANCIAL_TRANS);
				IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 1);
				int i = 0;
				_daoImpl.PopulateIDbDataParameter(parms [i++], "FINANCIAL_TRANS", financialTrans);
				_daoImpl.AddRange(cmd, parms);
				reader = cmd.ExecuteReader();
				// Rows are added in the order the database returns them, which this query leaves
				// unspecified.
				while (reader.Read()) {
					dtoList.Add(rsToDto(reader));
				}
			} catch (DbException ex) {
				logger.fatal("Exception in MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByFinancialTrans():" + ex.Message);
				throw new System.Exception("Exception in MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByFinancialTrans():" + ex.Message, ex);
			} finally {
				if (cmd != null) {
					cmd.Dispose();
				}
				if (reader != null) {
					reader.Close();
				}
				if (conn != null) {
					conn.Close();
				}
			}
			logger.debug("Exiting MvEvrevanGlDistDaoSql.getMvEvrevanGlDistDtosByFinancialTrans()");
			return dtoList;
		}
	}
}
