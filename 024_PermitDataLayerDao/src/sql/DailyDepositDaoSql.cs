/*
 * Reads and writes rows of coo.MCS_DAILY_RECEIPT_TRACK, and reads per-transaction payment totals
 * from that table joined to coo.MCS_PAY, using SQL text held in static fields. Each public method
 * opens its own connection through getDatabaseConnection, builds a command with CreateDBCommand,
 * adds named parameters through CreateDBParameter and PopulateDBParameter, runs it and closes the
 * connection in finally. Receipt-track rows are mapped by rsToDto and payment rows by inline
 * column mapping, with DBNull turned into empty strings, zero or DateTime.MinValue. Failures
 * during the database work are logged with the inputs and rethrown as a DaoException that keeps
 * the original exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql 
{
	/// <summary> This class is responsible for interacting with database and provide method to retrieve
	/// 	insert and update daily deposit
	/// </summary>
	public class DailyDepositDaoSql : BasicDaoSql, DailyDepositDao
	{

		/// <summary>
		/// Holds no instance state; the logger and every SQL string are static, so all instances
		/// behave the same.
		/// </summary>
		public DailyDepositDaoSql()
		{
		}


		/// <summary> This method is used to insert a daily deposit for User
		/// 
		/// </summary>
		/// <param name="dailyDepositDto">				daily deposit
		/// </param>
		public void  insertOrUpdateDailyDeposit(DailyDepositDto dailyDepositDto)
		{

			logger.debug("Entering in DailyDepositDaoDb2sp.insertOrUpdateDailyDeposit()");
			DbCommand cstmt = null;
			DbCommand cstmt1 = null;

			DbConnection conn = null;
			DbDataReader rset = null;

			try
			{

				// Upsert in two round trips on one connection: a COUNT(*) over USER_ID, OPEN_DT
				// and FINANCIAL_TRANS decides whether a row with that key exists, then either
				// UPDATE or INSERT runs with the same key values taken from the DTO.
				conn = getDatabaseConnection();
				cstmt = CreateDBCommand(conn, GET_FROM_DAILY_RECEIPT);
				DbParameter[] inpParam = CreateDBParameter(cstmt, 3);
				PopulateDBParameter(inpParam[0], "USER_ID_IN", dailyDepositDto.getUserId());
				PopulateDBParameter(inpParam[1], "OPEN_DT_IN", dailyDepositDto.getOpenDt());
				PopulateDBParameter(inpParam[2], "FINANCIAL_TRANS_IN", dailyDepositDto.getFinancialTrans());

				cstmt.Parameters.AddRange(inpParam);

				// COUNT(*) always yields one row, so ExecuteScalar returns a number rather than
				// null; a count of 1 selects the update branch and 0 the insert branch, while a
				// count above 1 still runs one UPDATE that changes every matching row.
				int totalCount = Convert.ToInt32(cstmt.ExecuteScalar());
				

				if (totalCount > 0)
				{

					// A separate command is built for the write so its SQL and seven parameters
					// stay apart from the three count parameters already on cstmt.
					cstmt1 = CreateDBCommand(conn, UPDATE_DAILY_DEPOSIT);
					// The literal "Update" must match exactly, because setStatement compares it
					// with a case-sensitive Equals and sends anything else down the insert branch.
					setStatement("Update", cstmt1, dailyDepositDto);
					cstmt1.ExecuteNonQuery();


				}
				else
				{

					cstmt1 = CreateDBCommand(conn, INSERT_DAILY_DEPOSIT);
					setStatement("Insert", cstmt1, dailyDepositDto);
					cstmt1.ExecuteNonQuery();
				}


			}
			catch (Exception exe)
			{

				// StringUtil.InvokeMethods puts the DTO's values into the log line, and the
				// DaoException carries exe as its inner exception for the caller.
				logger.fatal("Exception DailyDepositDaoDb2sp.insertOrUpdateDailyDeposit()-Data[" + StringUtil.InvokeMethods(dailyDepositDto) + "]" + exe.Message, exe);
				throw new DaoException("Exception : DailyDepositDaoDb2sp.insertOrUpdateDailyDeposit(): " + exe.Message, exe);

			}
			finally
			{
				if (rset != null)
				{
					rset.Close();
				}

				// Closing in finally releases the connection whether the write succeeded or the
				// DaoException is propagating.
				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Ending of DailyDepositDaoDb2sp.insertOrUpdateDailyDeposit()");

		}



		/// <summary> To get Daily Deposit
		/// 
		/// </summary>
		/// <param name="userId">       user id    
		/// </param>
		/// <param name="openDt">       open date    
		/// </param>
        public DailyDepositDto getDailyDeposit(String userId, DateTime openDt)
		{
			logger.debug("Entering in DailyDepositDaoDb2sp.getDailyDeposit()");

			DbCommand cStmt = null;
			DbConnection conn = null;
            DbDataReader rs = null;
            DailyDepositDto dailyDepositDto = null;

			// paramMap only feeds the failure log line; the query takes its values from inpParam.
			Dictionary<String, Object> paramMap = new Dictionary<string, Object>();

			paramMap.Add("userId", userId);
			paramMap.Add("openDt", openDt);

			try
			{
				conn = getDatabaseConnection();
				// GET_DAILY_DEPOSIT filters on USER_ID and OPEN_DT alone, so rows with different
				// FINANCIAL_TRANS can all match; OPEN_DT is compared with = against the full
				// DateTime, so the time part must match too.
				cStmt = CreateDBCommand(conn, GET_DAILY_DEPOSIT);
				DbParameter[] inpParam = CreateDBParameter(cStmt, 2);
				PopulateDBParameter(inpParam[0], "USER_ID_IN", userId);
				PopulateDBParameter(inpParam[1], "OPEN_DT_IN", openDt);

				cStmt.Parameters.AddRange(inpParam);


				rs = cStmt.ExecuteReader();

				// Only the first row read is mapped, and the SQL has no ORDER BY choosing it; with
				// no matching row dailyDepositDto stays null and null is returned.
				if (rs.Read())
				{
					dailyDepositDto = rsToDto(rs);
				}

			}
			catch (Exception exe)
			{

				logger.fatal("Exception DailyDepositDaoDb2sp.getDailyDeposit()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]" + exe.Message, exe);
				throw new DaoException("Exception : DailyDepositDaoDb2sp.getDailyDeposit(): " + exe.Message, exe);

			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Ending of DailyDepositDaoDb2sp.getDailyDeposit()");


            return dailyDepositDto;

		}



		/// <summary> To get Payment details for daily ledger
		/// 
		/// </summary>
		/// <param name="fromReceiptDt">       from date    
		/// </param>
		/// <param name="ToReceiptDt">         to date    
		/// </param>

		public PaymentDto[] getPayDetailsForDailySummary(DateTime fromReceiptDt, DateTime ToReceiptDt)
		{

			logger.debug("Entering in DailyDepositDaoDb2sp.getPayDetailsForDailySummary()");
			DbConnection conn = null;
			DbCommand cStmt = null;
			DbDataReader rs = null;
			// The untyped ArrayList is turned into a PaymentDto[] by ToArray(typeof(PaymentDto))
			// at the end, giving a zero-length array rather than null when no row matches.
			ArrayList payDetailsList = new ArrayList();

			Dictionary<String, Object> paramMap = new Dictionary<string, Object>();

			paramMap.Add("fromReceiptDt", fromReceiptDt);
			paramMap.Add("ToReceiptDt", ToReceiptDt);

			
			try
			{
				conn = getDatabaseConnection();
				// FETCH_DAILY_PAY_DETAILS returns one row per user, financial transaction,
				// indicator set, reference number and open date, summing each payment kind from
				// MCS_PAY for unreconciled receipt-track rows whose FINANCIAL_TRANS is above zero.
				cStmt = CreateDBCommand(conn, FETCH_DAILY_PAY_DETAILS);

				DbParameter[] inpParam = CreateDBParameter(cStmt, 2);
				PopulateDBParameter(inpParam[0], "FROM_RECEIPT_DT", fromReceiptDt);
				PopulateDBParameter(inpParam[1], "TO_RECEIPT_DT", ToReceiptDt);

				cStmt.Parameters.AddRange(inpParam);


				rs = cStmt.ExecuteReader();


				// Each aggregate maps to one PaymentDto amount, for example MAIL_AMT, the sum of
				// PAY_CHECK_M, goes to PayCheckM; a NULL sum becomes 0 and a NULL text column
				// becomes an empty string.
				while (rs.Read())
				{
					PaymentDto paymentDto = new PaymentDto();
					paymentDto.setUserid((rs["UID"] == DBNull.Value) ? "" : Convert.ToString(rs["UID"]));
					paymentDto.setFinancialTrans((rs["FIN_TRANS_ID"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["FIN_TRANS_ID"]));
					paymentDto.setPayCashM((rs["CASH_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["CASH_AMT"]));
					paymentDto.setPayWireTfrM((rs["WIRE_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["WIRE_AMT"]));
					paymentDto.setPayCheckM((rs["MAIL_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["MAIL_AMT"]));
					paymentDto.setPayEscrowM((rs["ESCROW_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["ESCROW_AMT"]));
					paymentDto.setPrepayM((rs["PREPAY_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["PREPAY_AMT"]));
					paymentDto.setPayCreditCardM((rs["CREDIT_CARD_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["CREDIT_CARD_AMT"]));
					paymentDto.setPayEscrowNbrInd(((rs["PAY_ESCROW_NBR_IND"] == DBNull.Value) ? "" : rs["PAY_ESCROW_NBR_IND"].ToString()));
					paymentDto.setPayReceiptNbrInd((rs["PAY_RECEIPT_NBR_IND"] == DBNull.Value) ? "" : Convert.ToString(rs["PAY_RECEIPT_NBR_IND"]));
					paymentDto.setPayWireTfrNbrInd((rs["PAY_WIRE_TFR_NBR_IND"] == DBNull.Value) ? "" : Convert.ToString(rs["PAY_WIRE_TFR_NBR_IND"]));
					paymentDto.setPayRefNbr((rs["PAY_REF_NBR"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["PAY_REF_NBR"]));
					// OPEN_DT needs no DBNull fallback here, because the WHERE clause compares
					// A.OPEN_DT with both bounds and a NULL fails those comparisons; the value
					// passes through getProperDate and is converted to DateTime again before being
					// stored.
					paymentDto.setOpenTs(Convert.ToDateTime(getProperDate(Convert.ToDateTime(rs["OPEN_DT"]))));
					
					payDetailsList.Add(paymentDto);
				}

			}
			catch (Exception exe)
			{

				logger.fatal("Exception DailyDepositDaoDb2sp.getPayDetailsForDailySummary()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]" + exe.Message, exe);
				throw new DaoException("Exception : DailyDepositDaoDb2sp.getPayDetailsForDailySummary(): " + exe.Message, exe);

			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Ending of DailyDepositDaoDb2sp.getPayDetailsForDailySummary()");
			return (PaymentDto[])payDetailsList.ToArray(typeof(PaymentDto));


		}

		/// <summary> To get Payment details for total refund batch
		/// 
		/// </summary>
		/// <param name="fromDate">       from date    
		/// </param>
		/// <param name="toDate">         to date    
		/// </param>
        public PaymentDto[] getPayDetailsForDailySummaryRefundBatch(DateTime fromDate, DateTime toDate)
		{
			logger.debug("Entering in DailyDepositDaoDb2sp.getPayDetailsForDailySummaryRefundBatch()");

			DbConnection conn = null;
			DbCommand cStmt = null;
			DbDataReader rs = null;
			ArrayList payDetailsList = new ArrayList();

			Dictionary<String, Object> paramMap = new Dictionary<string, Object>();

			paramMap.Add("fromDate", fromDate);
			paramMap.Add("toDate", toDate);

	
		
			try
			{
				conn = getDatabaseConnection();
                // FETCH_DAILY_PAY_DETAILS_REFUNDBATCH leaves OPEN_DT out of both SELECT and GROUP
                // BY, so rows for one user and transaction from different open dates in the range
                // merge into one summed row, and no open timestamp is set on these DTOs.
                cStmt = CreateDBCommand(conn, FETCH_DAILY_PAY_DETAILS_REFUNDBATCH);

				DbParameter[] inpParam = CreateDBParameter(cStmt, 2);
				// FROM_DT and TO_DT must match the @FROM_DT and @TO_DT placeholders in the
				// refund-batch SQL.
				PopulateDBParameter(inpParam[0], "FROM_DT", fromDate);
				PopulateDBParameter(inpParam[1], "TO_DT", toDate);

				cStmt.Parameters.AddRange(inpParam);


				rs = cStmt.ExecuteReader();

				while (rs.Read())
				{
					PaymentDto paymentDto = new PaymentDto();
                    // USER_ID arrives here as stored, without the ltrim the two daily-summary
                    // queries apply to UID.
                    paymentDto.setUserid((rs["UID"] == DBNull.Value) ? "" : Convert.ToString(rs["UID"]));
                    paymentDto.setFinancialTrans((rs["FIN_TRANS_ID"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["FIN_TRANS_ID"]));
					paymentDto.setPayCashM((rs["CASH_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["CASH_AMT"]));
					paymentDto.setPayWireTfrM((rs["WIRE_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["WIRE_AMT"]));
					paymentDto.setPayCheckM((rs["MAIL_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["MAIL_AMT"]));
					paymentDto.setPayEscrowM((rs["ESCROW_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["ESCROW_AMT"]));
					paymentDto.setPrepayM((rs["PREPAY_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["PREPAY_AMT"]));
					paymentDto.setPayCreditCardM((rs["CREDIT_CARD_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["CREDIT_CARD_AMT"]));
					paymentDto.setPayEscrowNbrInd(((rs["PAY_ESCROW_NBR_IND"] == DBNull.Value) ? "" : rs["PAY_ESCROW_NBR_IND"].ToString()));
					paymentDto.setPayReceiptNbrInd((rs["PAY_RECEIPT_NBR_IND"] == DBNull.Value) ? "" : Convert.ToString(rs["PAY_RECEIPT_NBR_IND"]));
					paymentDto.setPayWireTfrNbrInd((rs["PAY_WIRE_TFR_NBR_IND"] == DBNull.Value) ? "" : Convert.ToString(rs["PAY_WIRE_TFR_NBR_IND"]));
					paymentDto.setPayRefNbr((rs["PAY_REF_NBR"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["PAY_REF_NBR"]));
					
					payDetailsList.Add(paymentDto);
				}

			}
			catch (Exception exe)
			{

				logger.fatal("Exception DailyDepositDaoDb2sp.getPayDetailsForDailySummaryRefundBatch()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]" + exe.Message, exe);
				throw new DaoException("Exception : DailyDepositDaoDb2sp.getPayDetailsForDailySummaryRefundBatch(): " + exe.Message, exe);

			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

            logger.debug("Ending in DailyDepositDaoDb2sp.getPayDetailsForDailySummaryRefundBatch()");
            return (PaymentDto[])payDetailsList.ToArray(typeof(PaymentDto));

		}

		/// <summary> To get Daily deposit for financial transaction
		/// 
		/// </summary>
		/// <param name="financialTrans">       financial transaction    
		/// </param>
        public DailyDepositDto getDailyDepositForFinancialTrans(int financialTrans)
		{
			logger.debug("Entering in DailyDepositDaoDb2sp.getDailyDepositForFinancialTrans()");

			DbCommand cStmt = null;
			DbConnection conn = null;
			DbDataReader rs = null;
            DailyDepositDto dailyDepositDto = null;

			Dictionary<String, Object> paramMap = new Dictionary<string, Object>();

			paramMap.Add("financialTrans", financialTrans);

			try
			{
				conn = getDatabaseConnection();
				// The query orders by USER_ID, so when several users share the transaction the row
				// with the lowest USER_ID is the one mapped and the rest are ignored.
				cStmt = CreateDBCommand(conn, GET_DAILY_DEPOSIT_FOR_FINANCIAL_TRANS);

				DbParameter[] inpParam = CreateDBParameter(cStmt, 1);
				PopulateDBParameter(inpParam[0], "FINANCIAL_TRANS_IN", financialTrans);


				cStmt.Parameters.AddRange(inpParam);


				rs = cStmt.ExecuteReader();

				// No row for the transaction leaves dailyDepositDto null, which is what the caller
				// receives.
				if (rs.Read())
				{
					dailyDepositDto = rsToDto(rs);
				}

			}
			catch (Exception exe)
			{

				logger.fatal("Exception DailyDepositDaoDb2sp.getDailyDepositForFinancialTrans()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]" + exe.Message, exe);
				throw new DaoException("Exception : DailyDepositDaoDb2sp.getDailyDepositForFinancialTrans(): " + exe.Message, exe);

			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Ending of DailyDepositDaoDb2sp.getDailyDepositForFinancialTrans()");


            return dailyDepositDto;

		}
	
	
		

		/// <summary>
		/// Adds the seven named parameters that INSERT_DAILY_DEPOSIT and UPDATE_DAILY_DEPOSIT both
		/// reference, so their names must stay in step with the @ placeholders in those strings.
		/// Only the exact value "Update" takes the first branch; any other methodName, including
		/// "update", fills the parameters the insert way, and a null methodName throws.
		/// </summary>
		private void  setStatement(String methodName, DbCommand cStmt, DailyDepositDto paymentDto)
		{

			DbParameter[] inpParam;

			if (methodName.Equals("Update"))
			{
				// This branch passes USER_ID_IN, PAY_TYPE_IN and RECONSILE_F_IN through
				// PopulateDBParameterToUpper; the insert branch uses it only for USER_ID_IN and
				// passes pay type and reconcile flag through PopulateDBParameter.
				inpParam = CreateDBParameter(cStmt, 7);
				PopulateDBParameterToUpper(inpParam[0], "USER_ID_IN", paymentDto.getUserId());
				PopulateDBParameter(inpParam[1], "OPEN_DT_IN", paymentDto.getOpenDt());
				PopulateDBParameterToUpper(inpParam[2], "PAY_TYPE_IN", paymentDto.getPayType());
				PopulateDBParameter(inpParam[3], "AMOUNT_IN", paymentDto.getAmount());
				PopulateDBParameterToUpper(inpParam[4], "RECONSILE_F_IN", paymentDto.getReconsileF());
				PopulateDBParameter(inpParam[5], "LAST_UPD_TS_IN", paymentDto.getLastUpdTs());
				PopulateDBParameter(inpParam[6], "FINANCIAL_TRANS_IN", paymentDto.getFinancialTrans());


			}
			else
			{

				inpParam = CreateDBParameter(cStmt, 7);
				PopulateDBParameterToUpper(inpParam[0], "USER_ID_IN", paymentDto.getUserId());
				PopulateDBParameter(inpParam[1], "OPEN_DT_IN", paymentDto.getOpenDt());
				PopulateDBParameter(inpParam[2], "PAY_TYPE_IN", paymentDto.getPayType());
				PopulateDBParameter(inpParam[3], "AMOUNT_IN", paymentDto.getAmount());
				PopulateDBParameter(inpParam[4], "RECONSILE_F_IN", paymentDto.getReconsileF());
				PopulateDBParameter(inpParam[5], "LAST_UPD_TS_IN", paymentDto.getLastUpdTs());
				PopulateDBParameter(inpParam[6], "FINANCIAL_TRANS_IN", paymentDto.getFinancialTrans());

			}


			// The parameters are only attached here; the caller executes cStmt.
			cStmt.Parameters.AddRange(inpParam);



		}


        /// <summary>
        /// Maps the reader's current row by column name, so the caller must already have called
        /// Read(); it relies on the SELECT * queries returning USER_ID, OPEN_DT, PAY_TYPE, AMOUNT,
        /// RECONSILE_F, LAST_UPD_TS and FINANCIAL_TRANS, and returns null for a null reader.
        /// </summary>
        private DailyDepositDto rsToDto(DbDataReader rs)
        {
            DailyDepositDto cashierStationDto = null;

            if (rs != null)
            {

                cashierStationDto = new DailyDepositDto();
                cashierStationDto.setUserId((rs["USER_ID"] == DBNull.Value) ? "" : Convert.ToString(rs["USER_ID"]));
                // NULL dates become DateTime.MinValue and NULL numbers 0, so callers must test for
                // those values rather than null; AMOUNT is read as a double.
                cashierStationDto.setOpenDt((rs["OPEN_DT"] == DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(rs["OPEN_DT"]));
                cashierStationDto.setPayType((rs["PAY_TYPE"] == DBNull.Value) ? "" : Convert.ToString(rs["PAY_TYPE"]));
                cashierStationDto.setAmount((rs["AMOUNT"] == DBNull.Value) ? 0 : Convert.ToDouble(rs["AMOUNT"]));
                cashierStationDto.setReconsileF((rs["RECONSILE_F"] == DBNull.Value) ? "" : Convert.ToString(rs["RECONSILE_F"]));
                cashierStationDto.setLastUpdTs((rs["LAST_UPD_TS"] == DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
                cashierStationDto.setFinancialTrans((rs["FINANCIAL_TRANS"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["FINANCIAL_TRANS"]));
            }

            return cashierStationDto;
        }


		/// <summary> To delete daily receipt track
		/// 
		/// </summary>
		/// <param name="financialTrans">       financial transaction    
		/// </param>
		


		public  int deleteDailyReceptTrack(int financialTrans)
		{
			logger.debug("Entering in DailyDepositDaoDb2sp.deleteDailyReceptTrack()");


			DbConnection conn = null;
			DbCommand cStmt = null;
			DbDataReader rs = null;
			// Receives the row count ExecuteNonQuery reports for the DELETE; it stays 0 when no
			// row has the given FINANCIAL_TRANS.
			Int32 recordsFetched = 0;
			
			Dictionary<String, Object> paramMap = new Dictionary<string, Object>();

			paramMap.Add("financialTrans", financialTrans);

			try
			{
				conn = getDatabaseConnection();
				// Removes every receipt-track row for the transaction, whatever its USER_ID or
				// OPEN_DT.
				cStmt = CreateDBCommand(conn, DEL_DAILY_RECEIPT_TRACK);

				DbParameter[] inpParam = CreateDBParameter(cStmt, 1);
				PopulateDBParameter(inpParam[0], "FINANCIAL_TRANS_IN", financialTrans);

				cStmt.Parameters.AddRange(inpParam);


				recordsFetched = cStmt.ExecuteNonQuery();

			}
			catch (Exception exe)
			{

				logger.fatal("Exception DailyDepositDaoDb2sp.deleteDailyReceptTrack() -" + "Data[" + StringUtil.GiveStringOfParas(paramMap) + 
					"] Exception : " + exe.Message , exe);
				throw new DaoException("Exception : DailyDepositDaoDb2sp.deleteDailyReceptTrack(): " + exe.Message, exe);

			}
			finally
			{
				
				if (rs != null)
				{
					rs.Close();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Ending of DailyDepositDaoDb2sp.deleteDailyReceptTrack()");

			return recordsFetched;

		}

        /// <summary>
        /// Single-day overload: FETCH_DAILY_PAY_DETAILS_FOR_DAILY_LEDGER keeps rows whose OPEN_DT,
        /// rendered as mm/dd/yyyy text by style 101, equals paymentDate rendered the same way, so
        /// any time of day on that date matches; the column mapping is the same as in the range
        /// overload.
        /// </summary>
        public PaymentDto[] getPayDetailsForDailySummary(DateTime paymentDate)
        {


            logger.debug("Entering in DailyDepositDaoDb2sp.getPayDetailsForDailySummary()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            ArrayList payDetailsList = new ArrayList();

            Dictionary<String, Object> paramMap = new Dictionary<string, Object>();

            paramMap.Add("paymentDate", paymentDate);


            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, FETCH_DAILY_PAY_DETAILS_FOR_DAILY_LEDGER);

                DbParameter[] inpParam = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(inpParam[0], "PAYMENT_DT", paymentDate);

                cStmt.Parameters.AddRange(inpParam);


                rs = cStmt.ExecuteReader();


                while (rs.Read())
                {
                    PaymentDto paymentDto = new PaymentDto();
                    paymentDto.setUserid((rs["UID"] == DBNull.Value) ? "" : Convert.ToString(rs["UID"]));
                    paymentDto.setFinancialTrans((rs["FIN_TRANS_ID"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["FIN_TRANS_ID"]));
                    paymentDto.setPayCashM((rs["CASH_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["CASH_AMT"]));
                    paymentDto.setPayWireTfrM((rs["WIRE_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["WIRE_AMT"]));
                    paymentDto.setPayCheckM((rs["MAIL_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["MAIL_AMT"]));
                    paymentDto.setPayEscrowM((rs["ESCROW_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["ESCROW_AMT"]));
                    paymentDto.setPrepayM((rs["PREPAY_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["PREPAY_AMT"]));
                    paymentDto.setPayCreditCardM((rs["CREDIT_CARD_AMT"] == DBNull.Value) ? 0 : Convert.ToDecimal(rs["CREDIT_CARD_AMT"]));
                    paymentDto.setPayEscrowNbrInd(((rs["PAY_ESCROW_NBR_IND"] == DBNull.Value) ? "" : rs["PAY_ESCROW_NBR_IND"].ToString()));
                    paymentDto.setPayReceiptNbrInd((rs["PAY_RECEIPT_NBR_IND"] == DBNull.Value) ? "" : Convert.ToString(rs["PAY_RECEIPT_NBR_IND"]));
                    paymentDto.setPayWireTfrNbrInd((rs["PAY_WIRE_TFR_NBR_IND"] == DBNull.Value) ? "" : Convert.ToString(rs["PAY_WIRE_TFR_NBR_IND"]));
                    paymentDto.setPayRefNbr((rs["PAY_REF_NBR"] == DBNull.Value) ? 0 : Convert.ToInt32(rs["PAY_REF_NBR"]));
                    // The equality test on A.OPEN_DT excludes NULL open dates, so this conversion
                    // always receives a value.
                    paymentDto.setOpenTs(Convert.ToDateTime(getProperDate(Convert.ToDateTime(rs["OPEN_DT"]))));

                    payDetailsList.Add(paymentDto);
                }

            }
            catch (Exception exe)
            {

                logger.fatal("Exception DailyDepositDaoDb2sp.getPayDetailsForDailySummary()-Data[" + StringUtil.GiveStringOfParas(paramMap) + "]" + exe.Message, exe);
                throw new DaoException("Exception : DailyDepositDaoDb2sp.getPayDetailsForDailySummary(): " + exe.Message, exe);

            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Ending of DailyDepositDaoDb2sp.getPayDetailsForDailySummary()");
            return (PaymentDto[])payDetailsList.ToArray(typeof(PaymentDto));
        }

	

	
		/// <summary>
		/// Static, so every instance writes through the same logger.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(DailyDepositDaoSql));
		
		/// <summary>
		/// Counts rows carrying the full upsert key; insertOrUpdateDailyDeposit fills the three
		/// placeholders.
		/// </summary>
		private static string GET_FROM_DAILY_RECEIPT = "SELECT COUNT(*) AS record_count " +
													"FROM coo.MCS_DAILY_RECEIPT_TRACK " +
													"WHERE USER_ID = @USER_ID_IN " +
													"AND OPEN_DT=@OPEN_DT_IN " +
													"AND FINANCIAL_TRANS = @FINANCIAL_TRANS_IN";
        
        /// <summary>
        /// Columns and VALUES placeholders pair up by position; a column added here needs a
        /// matching parameter in the insert branch of setStatement.
        /// </summary>
        private static string INSERT_DAILY_DEPOSIT =
				"INSERT INTO coo.MCS_DAILY_RECEIPT_TRACK(USER_ID,OPEN_DT,PAY_TYPE,AMOUNT,RECONSILE_F,LAST_UPD_TS,FINANCIAL_TRANS) " +
                "VALUES(@USER_ID_IN,@OPEN_DT_IN,@PAY_TYPE_IN,@AMOUNT_IN,@RECONSILE_F_IN,@LAST_UPD_TS_IN,@FINANCIAL_TRANS_IN)";
        
        /// <summary>
        /// Only PAY_TYPE, AMOUNT, RECONSILE_F and LAST_UPD_TS change; USER_ID, OPEN_DT and
        /// FINANCIAL_TRANS form the WHERE key and are never rewritten.
        /// </summary>
        private static string UPDATE_DAILY_DEPOSIT = "UPDATE coo.MCS_DAILY_RECEIPT_TRACK SET " +
					"PAY_TYPE = @PAY_TYPE_IN," +
					"AMOUNT = @AMOUNT_IN," + 
					"RECONSILE_F = @RECONSILE_F_IN," + 
					"LAST_UPD_TS = @LAST_UPD_TS_IN WHERE USER_ID = @USER_ID_IN AND OPEN_DT = @OPEN_DT_IN AND FINANCIAL_TRANS = @FINANCIAL_TRANS_IN";
        
        /// <summary>
        /// SELECT * feeds rsToDto, which reads columns by name, so renaming one of the seven mapped
        /// columns breaks the mapping.
        /// </summary>
        private static string GET_DAILY_DEPOSIT = " SELECT * FROM coo.MCS_DAILY_RECEIPT_TRACK WHERE USER_ID = @USER_ID_IN AND OPEN_DT = @OPEN_DT_IN ";
        
        /// <summary>
        /// Style 102 renders dates as yyyy.mm.dd text, which sorts in date order and drops the
        /// time, so both bounds are inclusive whole days; ltrim shapes the returned UID and the
        /// ordering, while grouping uses the untrimmed USER_ID.
        /// </summary>
        private static string FETCH_DAILY_PAY_DETAILS = " SELECT ltrim(B.USER_ID) AS UID,B.FINANCIAL_TRANS AS FIN_TRANS_ID, " + 
														" SUM(B.PAY_CASH_M) AS CASH_AMT, SUM(B.PAY_WIRE_TFR_M) AS WIRE_AMT, " + 
														" SUM(B.PAY_CHECK_M) AS MAIL_AMT, " + 
														" SUM(B.PAY_ESCROW_M) AS ESCROW_AMT, " + 
														" SUM(B.PAY_CREDIT_CARD_M) AS CREDIT_CARD_AMT, " + 
														" SUM(B.PREPAY_M) AS PREPAY_AMT, B.PAY_ESCROW_NBR_IND,B.PAY_RECEIPT_NBR_IND,"+
														"B.PAY_WIRE_TFR_NBR_IND,B.PAY_REF_NBR,A.OPEN_DT " +
														" FROM coo.MCS_DAILY_RECEIPT_TRACK A ,coo.MCS_PAY "+
														" B " +
														" WHERE A.FINANCIAL_TRANS = B.FINANCIAL_TRANS " +
														" AND A.RECONSILE_F = 'N' " +
														" AND A.FINANCIAL_TRANS > 0 " +
														" AND CONVERT(VARCHAR(10), A.OPEN_DT, 102) >= CONVERT(VARCHAR(10),@FROM_RECEIPT_DT, 102) "+
														"AND CONVERT(VARCHAR(10), A.OPEN_DT, 102) <= CONVERT(VARCHAR(10),@TO_RECEIPT_DT, 102) " +
														"GROUP BY B.USER_ID,B.FINANCIAL_TRANS,B.PAY_ESCROW_NBR_IND,B.PAY_RECEIPT_NBR_IND,"+
														"B.PAY_WIRE_TFR_NBR_IND,B.PAY_REF_NBR,A.OPEN_DT " +
														" ORDER BY ltrim(B.USER_ID),B.FINANCIAL_TRANS, A.OPEN_DT ";
       
        /// <summary>
        /// The open date is rendered as mm/dd/yyyy text and compared with BETWEEN against the
        /// DateTime parameters; since datetime outranks varchar in SQL Server's type precedence,
        /// that text is converted back to a midnight datetime, and both ends are inclusive.
        /// </summary>
        private static string FETCH_DAILY_PAY_DETAILS_REFUNDBATCH = " SELECT B.USER_ID AS UID,B.FINANCIAL_TRANS AS FIN_TRANS_ID, " + 
																	" SUM(B.PAY_CASH_M) AS CASH_AMT, SUM(B.PAY_WIRE_TFR_M) AS WIRE_AMT, " + 
																	" SUM(B.PAY_CHECK_M) AS MAIL_AMT, " + 
																	" SUM(B.PAY_ESCROW_M) AS ESCROW_AMT, " + 
																	" SUM(B.PAY_CREDIT_CARD_M) AS CREDIT_CARD_AMT, " + 
																	" SUM(B.PREPAY_M) AS PREPAY_AMT, B.PAY_ESCROW_NBR_IND,B.PAY_RECEIPT_NBR_IND,"+
																	"B.PAY_WIRE_TFR_NBR_IND,B.PAY_REF_NBR " +
																	" FROM coo.MCS_DAILY_RECEIPT_TRACK A ,coo.MCS_PAY "+
																	" B " +
																	" WHERE A.FINANCIAL_TRANS = B.FINANCIAL_TRANS " +
																	" AND A.RECONSILE_F = 'N' " +
																	" AND A.FINANCIAL_TRANS > 0 "+
																	"AND CONVERT(VARCHAR(12), A.OPEN_DT, 101) between @FROM_DT AND @TO_DT "+
																	"GROUP BY B.USER_ID,B.FINANCIAL_TRANS,B.PAY_ESCROW_NBR_IND,B.PAY_RECEIPT_NBR_IND,"+
																	"B.PAY_WIRE_TFR_NBR_IND,B.PAY_REF_NBR " +
																	" ORDER BY B.USER_ID,B.FINANCIAL_TRANS ";

		/// <summary>
		/// The ORDER BY decides which row getDailyDepositForFinancialTrans returns when several
		/// users share a transaction.
		/// </summary>
		private static string  GET_DAILY_DEPOSIT_FOR_FINANCIAL_TRANS = "SELECT * FROM coo.MCS_DAILY_RECEIPT_TRACK WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN ORDER BY USER_ID";

		/// <summary>
		/// Matches on FINANCIAL_TRANS alone, so one call clears the transaction for every user and
		/// open date.
		/// </summary>
		private static string DEL_DAILY_RECEIPT_TRACK = " DELETE FROM coo.MCS_DAILY_RECEIPT_TRACK WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN ";
        
        /// <summary>
        /// Same select list, join, filters and grouping as FETCH_DAILY_PAY_DETAILS; only the date
        /// test differs, an equality on style 101 text instead of a 102 range.
        /// </summary>
        private static string FETCH_DAILY_PAY_DETAILS_FOR_DAILY_LEDGER = " SELECT ltrim(B.USER_ID) AS UID,B.FINANCIAL_TRANS AS FIN_TRANS_ID, " +
                                                        " SUM(B.PAY_CASH_M) AS CASH_AMT, SUM(B.PAY_WIRE_TFR_M) AS WIRE_AMT, " +
                                                        " SUM(B.PAY_CHECK_M) AS MAIL_AMT, " +
                                                        " SUM(B.PAY_ESCROW_M) AS ESCROW_AMT, " +
                                                        " SUM(B.PAY_CREDIT_CARD_M) AS CREDIT_CARD_AMT, " +
                                                        " SUM(B.PREPAY_M) AS PREPAY_AMT, B.PAY_ESCROW_NBR_IND,B.PAY_RECEIPT_NBR_IND," +
                                                        "B.PAY_WIRE_TFR_NBR_IND,B.PAY_REF_NBR,A.OPEN_DT " +
                                                        " FROM coo.MCS_DAILY_RECEIPT_TRACK A ,coo.MCS_PAY " +
                                                        " B " +
                                                        " WHERE A.FINANCIAL_TRANS = B.FINANCIAL_TRANS " +
                                                        " AND A.RECONSILE_F = 'N' " +
                                                        " AND A.FINANCIAL_TRANS > 0 " +
                                                        " AND CONVERT(VARCHAR(10), A.OPEN_DT, 101) = CONVERT(VARCHAR(10), @PAYMENT_DT, 101) " +
                                                        "GROUP BY B.USER_ID,B.FINANCIAL_TRANS,B.PAY_ESCROW_NBR_IND,B.PAY_RECEIPT_NBR_IND," +
                                                        "B.PAY_WIRE_TFR_NBR_IND,B.PAY_REF_NBR,A.OPEN_DT " +
                                                        " ORDER BY ltrim(B.USER_ID),B.FINANCIAL_TRANS, A.OPEN_DT ";
    }
}
