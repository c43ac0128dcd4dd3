using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{

	// ##############################################################
	//		EXCEPTION RULES
	// 1. exceptions may be caught at this level for logging purposes
	//    ex."Error finding transaction id with transaction key" would
	//       not mean anything to a developer at a higher level class
	//		 since they may not be aware of what a transKey is. The lower
	//		 level methods should wrap the exception and send along useful
	//		 information
	// 2. the foundation level should not be throwing exceptions in a try catch block
	// 3. pool/connection checkins should be put in the finally block
	// ##############################################################

	public partial class SupplementDaoSql : BasicDao, SupplementDao
	{
		#region searchInvoice
		/// <summary>
		/// Gets the supplements following the given supplement of an account's fleet
		/// </summary>
		/// <param name="accountNbr">Account number</param>
		/// <param name="fltNo">Fleet number</param>
		/// <param name="fltExpCcyy">Fleet expiration year</param>
		/// <param name="fltExpMm">Fleet expiration month</param>
		/// <param name="suppNo">Supplement number</param>
		/// <returns>array of SupplementDto objects</returns>
		public SupplementDto[] searchFutureSupplements(int accountNbr, short fltNo, short fltExpCcyy, short fltExpMm, short suppNo)
		{
			logger.debug("Entering SupplementDaoSql.searchFutureSupplements(int invoiceNbr)");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			SupplementDto supplementDto = null;
			ArrayList dtoList = new ArrayList();
			// Inputs are collected before the try block so the catch handler can log them when the
			// call fails.
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("fltNo", fltNo);
			dataMap.Add("fltExpCcyy", fltExpCcyy);
			dataMap.Add("fltExpMm", fltExpMm);
			dataMap.Add("suppNo", suppNo);

			try
			{
				conn = _daoImpl.getDatabaseConnection();

				// holds parameters and query string
				cmd = _daoImpl.CreateIDbCommand(conn, FETCH_FUTURE_SUPPLEMENTS);
				// The array size must equal the number of parameters populated below. Each index
				// is filled explicitly, so a longer array would leave unset slots.
				IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 5);

				// set parameters for statement
				_daoImpl.PopulateIDbDataParameter(prms[0], "ACCOUNT_NBR_IN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(prms[1], "FL_NBR_IN", fltNo);
				_daoImpl.PopulateIDbDataParameter(prms[2], "FL_EXP_CCYY_IN", fltExpCcyy);
				_daoImpl.PopulateIDbDataParameter(prms[3], "FL_EXP_MM_IN", fltExpMm);
				_daoImpl.PopulateIDbDataParameter(prms[4], "SUP_NBR_IN", suppNo);

				// Parameters are attached only after all are populated, so the command never runs
				// with a partial set.
				_daoImpl.AddRange(cmd, prms);

				// get a database result
				reader = cmd.ExecuteReader();

				// pull data off 
				while (reader.Read())
				{
					// A new DTO is created for each row, because reusing one instance would make
					// every list entry point to the last row.
					supplementDto = new SupplementDto();
					short suppNbr = _daoImpl.getShortValue(reader, "SUP_NBR");
					supplementDto.setSuppNbr(suppNbr);

					string suppType = _daoImpl.getStringValue(reader, "SUP_TYPE_IND");
					supplementDto.setSuppTypeInd(suppType);

					string suppStatus = _daoImpl.getStringValue(reader, "SUP_STAT_IND");
					supplementDto.setSuppStateInd(suppStatus);

					supplementDto.setPaymentD(_daoImpl.getDateTimeValue(reader, "PAYMENT_DT"));
					dtoList.Add(supplementDto);
				}

			}
			catch (Exception e)
			{
				// The input values go into the log only, so the failure can be traced to the exact
				// account, fleet and supplement.
				string msgData = SerializationUtil.GiveStringOfParas(dataMap);
				logger.fatal("Exception in  SupplementDaoSql.searchFutureSupplements() -" +
					"Data[" + msgData + "] Exception @ " + e);
				// The original exception is kept as the inner exception, so callers still see the
				// database error behind the wrapped message.
				throw new Exception("Exception @ SupplementDaoSql.searchFutureSupplements() @ " +
					e.Message, e);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (reader != null) reader.Close();
				if (cmd != null) cmd.Dispose();
			}

			// Trimming drops unused capacity before the copy. With no rows, the result is an empty
			// array, never null.
			dtoList.TrimToSize();
			logger.debug("Ending SupplementDaoSql.searchFutureSupplements(int invoiceNbr)");
			// The typed ToArray returns a SupplementDto[] that callers can use without casting
			// each element.
			return (SupplementDto[])dtoList.ToArray(typeof(SupplementDto));
		}

		/// <summary>
		/// Returns the latest payment date from a single-row query. Callers get DateTime.MinValue
		/// when no row comes back, and must treat that as "no payments" rather than a real date.
		/// </summary>
		public DateTime getMaxPaymentDt()
		{
			logger.debug("entering SupplementDaoSql.getMaxPaymentDt()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			// MinValue is the sentinel for an empty result; it is only overwritten when a row is
			// read.
			DateTime paymentDt = DateTime.MinValue;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MAX_PAYMENT_DT);
				reader = cmd.ExecuteReader();
				// Only the first row is read, because the query yields one aggregate value.
				if (reader.Read())
				{
					paymentDt = _daoImpl.getDateTimeValue(reader, "MAX_DATE");
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception occured in SupplementDaoSql.getMaxPaymentDt() " + e);
				throw new Exception("Exception @ SupplementDaoSql.getMaxPaymentDt() @ " + e.Message, e);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (reader != null) reader.Close();
				if (cmd != null) cmd.Dispose();
			}
			logger.debug("exiting SupplementDaoSql.getMaxPaymentDt()");
			return paymentDt;
		}
		#endregion

		/// <summary>
		/// This method is used to get list of ACC_NBR nbfor given paymentDt
		/// </summary>
		/// <param name="paymentDt">Payment date</param>
		/// <returns>array of SupplementDto objects</returns>
		public SupplementDto[] getAccountsForLedger(DateTime paymentDt)
		{
			logger.debug("Entering SupplementDaoSql.getAccountsForLedger()");
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			SupplementDto dto = null;
			ArrayList dtoList = new ArrayList();
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			// The payment date is the only input, so it is the only value logged on failure.
			dataMap.Add("paymentDt", paymentDt);

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ACCOUNTS_FOR_LEDGER);
				// One parameter, matching the single PAYMENT_DT_IN placeholder.
				IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 1);

				// set parameters for statement
				_daoImpl.PopulateIDbDataParameter(prms[0], "PAYMENT_DT_IN", paymentDt);
				_daoImpl.AddRange(cmd, prms);
				reader = cmd.ExecuteReader();

				// pull data off 
				while (reader.Read())
				{
					// Each row carries the full fleet key (account, fleet, expiration year and
					// month, supplement), so ledger posting can address the exact supplement.
					dto = new SupplementDto();

					int accountNbr = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
					dto.setAccountNbr(accountNbr);

					short fltNbr = _daoImpl.getShortValue(reader, "FL_NBR");
					dto.setFltNbr(fltNbr);

					short fltExpCcyy = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
					dto.setFltExpCcYy(fltExpCcyy);

					short fltExpMm = _daoImpl.getShortValue(reader, "FL_EXP_MM");
					dto.setFltExpMm(fltExpMm);

					short suppNbr = _daoImpl.getShortValue(reader, "SUP_NBR");
					dto.setSuppNbr(suppNbr);

					dto.setPaymentD(_daoImpl.getDateTimeValue(reader, "PAYMENT_DT"));
					dtoList.Add(dto);
				}

			}
			catch (Exception e)
			{
				string msgData = SerializationUtil.GiveStringOfParas(dataMap);
				logger.fatal("Exception occured in SupplementDaoSql.getAccountsForLedger()" +
						"-Data[" + msgData + "] " + e);
				throw new Exception("Exception @ SupplementDaoSql.getAccountsForLedger() @ " + e.Message, e);
			}
			finally
			{
				if (conn != null) conn.Close();
				if (reader != null) reader.Close();
				if (cmd != null) cmd.Dispose();
			}
			// With no supplements paid on the date, the result is an empty array, never null.
			dtoList.TrimToSize();
			logger.debug("exiting SupplementDaoSql.getAccountsForLedger()");
			return (SupplementDto[])dtoList.ToArray(typeof(SupplementDto));
		}
	}
}
