/*
 * Reads web payment records from MV_WEB_PAY in two ways. One method returns all rows for a
 * financial transaction id. The other returns the row with the highest PAY_REF_ID among payments
 * linked to an invoice through MV_INVOICE_PAY. Both map each result row with rsToDto and return a
 * list that is empty when nothing matches. The invoice query is built from a fixed prefix, an
 * optional INV_ID condition and a closing join back to MV_WEB_PAY.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.Sql;
using System.Data.Common;

using GenUtil.Util;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao.Sql
{
	public class MvWebPayDaoSql : BasicDaoSql, MvWebPayDao
	{
		#region Private static vars
		private static AppLogger logger = new AppLogger(typeof(MvWebPayDaoSql));
		/// <summary>
		/// Filters on FINANCIAL_TRANS, so all payments recorded for one transaction are returned.
		/// </summary>
		private static string GET_WEB_PAYMENT_BY_FINANCIAL_TRANS = @"SELECT * FROM dbo.MV_WEB_PAY WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS ";
		/// <summary>
		/// Only a prefix: it opens a derived table that getWebPaymentByInvoiceId completes by
		/// appending the optional filter and the closing ") AS MaxSubquery" join.
		/// </summary>
		private static string GET_WEB_PAYMENT_BY_INV_ID = "SELECT WEBPAY.* FROM (SELECT MAX(WEBPAY.PAY_REF_ID) AS MAX_PAY_REF_ID FROM dbo.MV_WEB_PAY WEBPAY INNER JOIN  dbo.MV_INVOICE_PAY INVPAY ON WEBPAY.PAY_REF_ID = INVPAY.PAY_REF_ID ";

		#endregion
		#region private methods
		/// <summary>
		/// Maps the reader's current row into a new MvWebPayDto by column name; returns null only
		/// for a null reader.
		/// </summary>
		private MvWebPayDto rsToDto(DbDataReader dr)
		{
			MvWebPayDto mvWebPayDto = null;

			if (dr != null)
			{
				mvWebPayDto = new MvWebPayDto();
				mvWebPayDto.Auth = getStringValue(dr, "AUTH_CD");
				mvWebPayDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
				mvWebPayDto.CreateUserid = getStringValue(dr, "CREATE_USERID");
				mvWebPayDto.FinTransId = getIntValue(dr, "FINANCIAL_TRANS");
				mvWebPayDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
				mvWebPayDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
				// PAY_AMT is read through the decimal helper; FINANCIAL_TRANS and PAY_REF_ID go
				// through the int helper.
				mvWebPayDto.PayAmt = getDecimalValue(dr, "PAY_AMT");
				mvWebPayDto.PayRefId = getIntValue(dr, "PAY_REF_ID");
				mvWebPayDto.PayStatInd = getStringValue(dr, "PAY_STAT_IND");
				mvWebPayDto.PayType = getStringValue(dr, "PAY_TYPE");
				mvWebPayDto.ReceiveTs = getDateTimeValue(dr, "RECEIVE_TS");
				mvWebPayDto.SendTs = getDateTimeValue(dr, "SEND_TS");
				mvWebPayDto.SettleDt = getDateTimeValue(dr, "SETTLE_DT");
				mvWebPayDto.WebPayUid = getStringValue(dr, "WEB_PAY_UID");
				// Convert.ToString turns DBNull into an empty string, which equals
				// DBNull.Value.ToString(), so a NULL WORKSTATION_ID becomes "" rather than null.
				mvWebPayDto.WorkstationId = Convert.ToString(dr["WORKSTATION_ID"]) == DBNull.Value.ToString() ? "" : Convert.ToString(dr["WORKSTATION_ID"]);
				mvWebPayDto.OfficeId = getStringValue(dr, "OFFICE_ID");
				mvWebPayDto.CcMaskNbr = getStringValue(dr, "CREDIT_CARD_MASK_NBR");
				mvWebPayDto.TransactionId = getStringValue(dr, "TRANSACTION_ID");
				mvWebPayDto.BackoutType = getStringValue(dr, "BACKOUT_TYPE");
				// Same NULL-to-empty-string handling as WORKSTATION_ID above, here for the
				// Trace_Number column.
				mvWebPayDto.TraceNumber = Convert.ToString(dr["Trace_Number"]) == DBNull.Value.ToString() ? "" : Convert.ToString(dr["Trace_Number"]);

			}//	end of if (dr != null)
			return mvWebPayDto;
		}//  end of rsToDto
		#endregion

		#region Public methods
		/// <summary>
		/// get the rows that matches with the given input
		/// </summary>
		/// <param name="finTransId"></param>
		/// <returns></returns>
		public List<MvWebPayDto> getWebPaymentByFinancialTransId(int finTransId)
		{
			logger.debug("Entering MvWebPayDaoSql().getWebPaymentByFinancialTransId()");
			List<MvWebPayDto> list = new List<MvWebPayDto>();
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, GET_WEB_PAYMENT_BY_FINANCIAL_TRANS);
				DbParameter[] dbParam = CreateDBParameter(cmd, 1);
				int i = 0;
				PopulateDBParameter(dbParam[i++], "FINANCIAL_TRANS", finTransId);
				cmd.Parameters.AddRange(dbParam);
				dr = cmd.ExecuteReader();
				// Every matching row is mapped, since one transaction can have several web
				// payments.
				while (dr.Read())
				{
					list.Add(rsToDto(dr));
				}//	end of if (dr.Read())
			}
			catch (DbException dbEx)
			{
				logger.fatal("Exception in MvWebPayDaoSql().getWebPaymentByFinancialTransId():" + dbEx);
				throw new Exception("Exception in MvWebPayDaoSql().getWebPaymentByFinancialTransId():" + dbEx.Message, dbEx);
			}
			finally
			{
				if (cmd != null)
					cmd.Dispose();
				if (dr != null)
					dr.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvWebPayDaoSql().getWebPaymentByFinancialTransId()");
			return list;
		}

		#region Web payment by invoice
		/// <summary>
		/// get the latest web payment for the given invoice
		/// </summary>
		/// <param name="invId"></param>
		/// <returns></returns>
		public List<MvWebPayDto> getWebPaymentByInvoiceId(int invId)
		{
			logger.debug("Entering MvWebPayDaoSql().getWebPaymentByInvoiceId()");
			List<MvWebPayDto> list = new List<MvWebPayDto>();
			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;

			Dictionary<string, object> inputParams = new Dictionary<string, object>();
			inputParams.Add("invId", invId);
			try
			{
                string sqlString = GET_WEB_PAYMENT_BY_INV_ID;
			    string query = "";
			    int noOfWhereClauseValues = 0;
			    int parameterIndex = 0;
			    // Only a positive id adds the INV_ID condition. With invId 0 or less, no filter is
			    // added and the MAX is taken over every web payment that has an invoice link.
			    if (invId > 0)
			    {
			        query = ConcateSqlQueryUtil.concateSqlQuery(query, "INV_ID = @INV_ID \n");
			        noOfWhereClauseValues++;
			    }
                // Closes the derived table and joins back on the maximum PAY_REF_ID, so at most
                // one full row is returned. MAX over no rows is NULL, the join then matches
                // nothing, and the list is empty.
                query = query + ") AS MaxSubquery INNER JOIN MV_WEB_PAY WEBPAY ON MaxSubquery.MAX_PAY_REF_ID = WEBPAY.PAY_REF_ID";

                sqlString = sqlString + query;

				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, sqlString);
				// The array size equals the number of conditions added. With invId 0 or less it is
				// empty, and AddRange adds nothing.
				DbParameter[] dbParam = CreateDBParameter(cmd, noOfWhereClauseValues);

				if (invId > 0)
				{
				    // parameterIndex starts at 0, so the single INV_ID parameter fills slot 0 of
				    // the array created above.
				    PopulateDBParameter(dbParam[parameterIndex++], "INV_ID", invId);
				}

				cmd.Parameters.AddRange(dbParam);
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					list.Add(rsToDto(dr));
				}//	end of if (dr.Read())

			}
			catch (DbException dbEx)
			{
				logger.fatal("Exception in MvWebPayDaoSql().getWebPaymentByInvoiceId():" + dbEx);
				throw new Exception("Exception in MvWebPayDaoSql().getWebPaymentByInvoiceId():" + dbEx.Message, dbEx);
			}
			finally
			{
				if (cmd != null)
					cmd.Dispose();
				if (dr != null)
					dr.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Exiting MvWebPayDaoSql().getWebPaymentByFinancialTransId()");
			return list;
		}
		#endregion

		#endregion
	}
}
