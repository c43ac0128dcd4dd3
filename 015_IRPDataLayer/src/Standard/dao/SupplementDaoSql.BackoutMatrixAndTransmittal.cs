/*
 * Holds the backout-matrix lookups and the transmittal and audit queries of the supplement
 * data-access class. Three private lookups turn a three-letter supplement type code into a
 * MatrixKeys key, one lookup for each backout case: plain, cancel billing and cancel payment.
 * getFutureSupplementArray works the other way, turning a status string with one character per
 * position back into the type codes whose position holds a given status. The public readers each
 * open a connection through _daoImpl, bind named parameters, map rows into SupplementDto objects
 * and release reader, command and connection in a finally block. Every method logs its inputs at
 * fatal level on failure and rethrows a wrapped Exception naming itself.
 */
namespace IRPDataLayer.Standard.Dao
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using IDbCommand = System.Data.IDbCommand;
	using IDataReader = System.Data.IDataReader;
	using IDbConnection = System.Data.IDbConnection;
	using IDbDataParameter = System.Data.IDbDataParameter;

	using MatrixKeys = Utility.Standard.Util.IRP.MatrixKeys;

	using static Utility.Standard.Util.Constants;

	using SupplementDto = Utility.Standard.Dto.IRP.SupplementDto;

	using AppLogger = Utility.Standard.Util.AppLogger;
	using StringUtil = Utility.Standard.Util.StringUtil;
	using SerializationUtil = Utility.Standard.Util.SerializationUtil;

	using BasicDao = Utility.Standard.DataLayer.Abstract.BasicDao;

	/// <summary>
	/// This class is used for performance database operation for supplement table.
	/// </summary>
	public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Returns the plain backout matrix key for a supplement type code by walking an if/else
        /// chain of 27 codes, one MatrixKeys constant per code; a code outside that list matches no
        /// branch.
        /// </summary>
        private string getMatrixRow(string suppType)
		{
			// The empty string is the result for any code not in the chain, so callers must treat
			// "" as "no matrix row" rather than as a key.
			string retVal = "";
			// Used only to serialise the input into the fatal log line when the lookup throws.
			Dictionary<string, object> parasList = new Dictionary<string, object>();
			parasList.Add("suppType", suppType);

			logger.debug("Entering in SupplementDaoSql.getMatrixRow()");

			try
			{
				// The codes are distinct, so at most one branch assigns; the chain order only
				// affects how many comparisons run before a match, e.g. "CMB" is tested last.
				if (StringUtil.equals("AJU", suppType))
				{
					retVal = MatrixKeys.BACKOUT_ADD_JURISDICTION;
				}
				else if (StringUtil.equals("AVE", suppType))
				{
					retVal = MatrixKeys.BACKOUT_ADD_VEHICLE;
				}
				else if (StringUtil.equals("AXV", suppType))
				{
					retVal = MatrixKeys.BACKOUT_ADD_WITH_TRANSFER_VEHICLE;
				}
				else if (StringUtil.equals("CWT", suppType))
				{
					retVal = MatrixKeys.BACKOUT_AMEND_WGT_GROUP;
				}
				else if (StringUtil.equals("CVF", suppType))
				{
					retVal = MatrixKeys.BACKOUT_AMEND_WITH_FEE_VEHICLE;
				}
				else if (StringUtil.equals("CVN", suppType))
				{
					retVal = MatrixKeys.BACKOUT_AMEND_WITH_OUT_FEE_VEHICLE;
				}
				else if (StringUtil.equals("CFF", suppType))
				{
					retVal = MatrixKeys.BACKOUT_CHANGE_COMMDTY_AND_CARRIER_TYPE;
				}
				else if (StringUtil.equals("DEV", suppType))
				{
					retVal = MatrixKeys.BACKOUT_DELETE_VEHICLE;
				}
				else if (StringUtil.equals("RTG", suppType))
				{
					retVal = MatrixKeys.BACKOUT_DUPLICATE_PLATE;
				}
				else if (StringUtil.equals("RST", suppType))
				{
					retVal = MatrixKeys.BACKOUT_DUPLICATE_STICKER;
				}
				else if (StringUtil.equals("RCC", suppType))
				{
					retVal = MatrixKeys.BACKOUT_DUPLICATE_CAB_CARD;
				}
				else if (StringUtil.equals("XFF", suppType))
				{
					retVal = MatrixKeys.BACKOUT_FLEET_TO_FLEET_TRANSFER;
				}
				else if (StringUtil.equals("AFF", suppType))
				{
					retVal = MatrixKeys.BACKOUT_FLEET_TO_FLEET_TRANSFER_FROM;
				}
				else if (StringUtil.equals("SFN", suppType))
				{
					retVal = MatrixKeys.BACKOUT_NAME_CHANGE;
				}
				else if (StringUtil.equals("AAC", suppType))
				{
					retVal = MatrixKeys.BACKOUT_NEW_ACCOUNT;
				}
				else if (StringUtil.equals("AFL", suppType))
				{
					retVal = MatrixKeys.BACKOUT_NEW_FLEET;
				}
				else if (StringUtil.equals("RWC", suppType))
				{
					retVal = MatrixKeys.BACKOUT_RENEWAL;
				}
				else if (StringUtil.equals("RNC", suppType))
				{
					retVal = MatrixKeys.BACKOUT_STRAIGHT_RENEWAL;
				}
				else if (StringUtil.equals("REI", suppType))
				{
					retVal = MatrixKeys.BACKOUT_RENEWAL_FOR_REINSTATEMENT;
				}
				else if (StringUtil.equals("CFN", suppType))
				{
					retVal = MatrixKeys.BACKOUT_CHANGE_FLEET_NAME;
				}
				else if (StringUtil.equals("AUD", suppType))
				{
					retVal = MatrixKeys.BACKOUT_AUDIT;
				}
				else if (StringUtil.equals("EOD", suppType))
				{
					retVal = MatrixKeys.BACKOUT_ERROR_CORRECTION_DO;
				}
				else if (StringUtil.equals("EOU", suppType))
				{
					retVal = MatrixKeys.BACKOUT_ERROR_CORRECTION_UNDO;
				}
				else if (StringUtil.equals("VCV", suppType))
				{
					retVal = MatrixKeys.BACKOUT_VIN_CORRECTION;
				}
				else if (StringUtil.equals("SHP", suppType))
				{
					retVal = MatrixKeys.BACKOUT_SECOND_HALF_PAYMENT;
				}
				else if (StringUtil.equals("VRE", suppType))
				{
					retVal = MatrixKeys.BACKOUT_VEHICLE_REINSTATEMENT;
				}
				else if (StringUtil.equals("CMB", suppType))
				{
					retVal = MatrixKeys.BACKOUT_COMBINE_SUPPLEMENT;
				}
			}
			catch (Exception exp)
			{
				// The branches only compare strings and read constants, so this handler re-wraps
				// whatever StringUtil.equals or MatrixKeys might throw, keeping the original as
				// the inner exception.
				logger.fatal("Exception in SupplementDaoSql.getMatrixRow()-Data[" + SerializationUtil.GiveStringOfParas(parasList) + "]");
				throw new Exception("Exception @ SupplementDaoSql.getMatrixRow() @ " + exp.Message, exp);
			}

			logger.debug("Ending from SupplementDaoSql.getMatrixRow()");

			return retVal;
		}

		/// <summary>
		/// Same 27-code chain as getMatrixRow, but each branch yields the BACKOUTBILLING_ variant
		/// of the key, used when the backout also cancels billing; unknown codes again return "".
		/// </summary>
		private string getMatrixRowForCancelBilling(string suppType)
		{
			// Stays empty when no code matches, matching the convention of the other two lookups.
			string retVal = "";
			Dictionary<string, object> parasList = new Dictionary<string, object>();
			parasList.Add("suppType", suppType);

			logger.debug("Entering in SupplementDaoSql.getMatrixRowForCancelBilling()");

			try
			{
				if (StringUtil.equals("AJU", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_ADD_JURISDICTION;
				}
				else if (StringUtil.equals("AVE", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_ADD_VEHICLE;
				}
				else if (StringUtil.equals("AXV", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_ADD_WITH_TRANSFER_VEHICLE;
				}
				else if (StringUtil.equals("CWT", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_AMEND_WGT_GROUP;
				}
				else if (StringUtil.equals("CVF", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_AMEND_WITH_FEE_VEHICLE;
				}
				else if (StringUtil.equals("CVN", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_AMEND_WITH_OUT_FEE_VEHICLE;
				}
				else if (StringUtil.equals("CFF", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_CHANGE_COMMDTY_AND_CARRIER_TYPE;
				}
				else if (StringUtil.equals("DEV", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_DELETE_VEHICLE;
				}
				else if (StringUtil.equals("RTG", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_DUPLICATE_PLATE;
				}
				else if (StringUtil.equals("RST", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_DUPLICATE_STICKER;
				}
				else if (StringUtil.equals("RCC", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_DUPLICATE_CAB_CARD;
				}
				else if (StringUtil.equals("XFF", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_FLEET_TO_FLEET_TRANSFER;
				}
				else if (StringUtil.equals("AFF", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_FLEET_TO_FLEET_TRANSFER_FROM;
				}
				else if (StringUtil.equals("SFN", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_NAME_CHANGE;
				}
				else if (StringUtil.equals("AAC", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_NEW_ACCOUNT;
				}
				else if (StringUtil.equals("AFL", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_NEW_FLEET;
				}
				else if (StringUtil.equals("RWC", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_RENEWAL;
				}
				else if (StringUtil.equals("RNC", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_STRAIGHT_RENEWAL;
				}
				else if (StringUtil.equals("REI", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_RENEWAL_FOR_REINSTATEMENT;
				}
				else if (StringUtil.equals("CFN", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_CHANGE_FLEET_NAME;
				}
				else if (StringUtil.equals("AUD", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_AUDIT;
				}
				else if (StringUtil.equals("EOD", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_ERROR_CORRECTION_DO;
				}
				else if (StringUtil.equals("EOU", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_ERROR_CORRECTION_UNDO;
				}
				else if (StringUtil.equals("VCV", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_VIN_CORRECTION;
				}
				else if (StringUtil.equals("SHP", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_SECOND_HALF_PAYMENT;
				}
				else if (StringUtil.equals("VRE", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_VEHICLE_REINSTATEMENT;
				}
				else if (StringUtil.equals("CMB", suppType))
				{
					retVal = MatrixKeys.BACKOUTBILLING_COMBINE_SUPPLEMENT;
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in SupplementDaoSql.getMatrixRowForCancelBilling()-Data[" + SerializationUtil.GiveStringOfParas(parasList) + "]");
				throw new Exception("Exception @ SupplementDaoSql.getMatrixRowForCancelBilling() @ " + exp.Message, exp);
			}

			logger.debug("Ending from SupplementDaoSql.getMatrixRowForCancelBilling()");

			return retVal;
		}

		/// <summary>
		/// Third copy of the chain, yielding BACKOUTCANCEL_ keys for backouts that cancel a
		/// payment; adding a new supplement type means adding a branch here, in the two lookups
		/// above and in getFutureSupplementArray's position array.
		/// </summary>
		private string getMatrixRowForCancelPayment(string suppType)
		{
			string retVal = "";
			// Only feeds the fatal log message if the lookup throws.
			Dictionary<string, object> paraslist = new Dictionary<string, object>();
			paraslist.Add("suppType", suppType);

			logger.debug("Entering in SupplementDaoSql.getMatrixRowForCancelPayment()");

			try
			{
				if (StringUtil.equals("AJU", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_ADD_JURISDICTION;
				}
				else if (StringUtil.equals("AVE", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_ADD_VEHICLE;
				}
				else if (StringUtil.equals("AXV", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_ADD_WITH_TRANSFER_VEHICLE;
				}
				else if (StringUtil.equals("CWT", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_AMEND_WGT_GROUP;
				}
				else if (StringUtil.equals("CVF", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_AMEND_WITH_FEE_VEHICLE;
				}
				else if (StringUtil.equals("CVN", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_AMEND_WITH_OUT_FEE_VEHICLE;
				}
				else if (StringUtil.equals("CFF", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_CHANGE_COMMDTY_AND_CARRIER_TYPE;
				}
				else if (StringUtil.equals("DEV", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_DELETE_VEHICLE;
				}
				else if (StringUtil.equals("RTG", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_DUPLICATE_PLATE;
				}
				else if (StringUtil.equals("RST", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_DUPLICATE_STICKER;
				}
				else if (StringUtil.equals("RCC", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_DUPLICATE_CAB_CARD;
				}
				else if (StringUtil.equals("XFF", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_FLEET_TO_FLEET_TRANSFER;
				}
				else if (StringUtil.equals("AFF", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_FLEET_TO_FLEET_TRANSFER_FROM;
				}
				else if (StringUtil.equals("SFN", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_NAME_CHANGE;
				}
				else if (StringUtil.equals("AAC", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_NEW_ACCOUNT;
				}
				else if (StringUtil.equals("AFL", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_NEW_FLEET;
				}
				else if (StringUtil.equals("RWC", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_RENEWAL;
				}
				else if (StringUtil.equals("RNC", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_STRAIGHT_RENEWAL;
				}
				else if (StringUtil.equals("REI", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_RENEWAL_FOR_REINSTATEMENT;
				}
				else if (StringUtil.equals("CFN", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_CHANGE_FLEET_NAME;
				}
				else if (StringUtil.equals("AUD", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_AUDIT;
				}
				else if (StringUtil.equals("EOD", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_ERROR_CORRECTION_DO;
				}
				else if (StringUtil.equals("EOU", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_ERROR_CORRECTION_UNDO;
				}
				else if (StringUtil.equals("VCV", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_VIN_CORRECTION;
				}
				else if (StringUtil.equals("SHP", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_SECOND_HALF_PAYMENT;
				}
				else if (StringUtil.equals("VRE", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_VEHICLE_REINSTATEMENT;
				}
				else if (StringUtil.equals("CMB", suppType))
				{
					retVal = MatrixKeys.BACKOUTCANCEL_COMBINE_SUPPLEMENT;
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception in SupplementDaoSql.getMatrixRowForCancelPayment()-Data[" + SerializationUtil.GiveStringOfParas(paraslist) + "]");
				throw new Exception("Exception @ SupplementDaoSql.getMatrixRowForCancelPayment() @ " + exp.Message, exp);
			}

			logger.debug("Ending from SupplementDaoSql.getMatrixRowForCancelPayment()");

			return retVal;
		}

		/// <summary>
		/// Reads statusRow as one status character per supplement type, in the order of
		/// suppTypeMeaning, and returns the type codes whose character equals status, in position
		/// order.
		/// </summary>
		private string[] getFutureSupplementArray(string statusRow, string status)
		{
			logger.debug("Entering from SupplementDaoSql.getFutureSupplementArray()");

			// fromIndex moves the search forward, foundIndex holds each hit, and matches becomes
			// the length of the result array.
			int fromIndex = 0, foundIndex, matches = 0;

			Dictionary<string, object> parasList = new Dictionary<string, object>();
			parasList.Add("statusRow", statusRow);
			parasList.Add("status", status);

			// finding the number of ocurrances.
			do
			{
				// Counts occurrences by restarting the search one past each hit; for statusRow
				// "YNY" and status "Y", hits are at 0 and 2, then the search from 3 returns -1,
				// giving matches = 2.
				foundIndex = statusRow.IndexOf(status, fromIndex);
				if (foundIndex >= 0)
				{
					matches++;
					fromIndex = foundIndex + 1;
				}
			} while (foundIndex >= 0);

			// Sized from the count before the fill loop runs, so the fill loop must find exactly
			// as many single-character matches as IndexOf did.
			string[] suppTypes = new string[matches];

			try
			{
				// Index i of this array names the supplement type whose status sits at character i
				// of statusRow; the order is not the order of the lookup chains above (CWT is at
				// index 16, after RNC), so positions must follow this array.
				string[] suppTypeMeaning = new string[] {"AJU", "AVE", "AXV", "CVF", "CVN", "CFF", "DEV", "RTG",
				"RST", "RCC", "XFF", "SFN", "AAC", "AFL", "RWC", "RNC", "CWT", "AFF", "REI", "CFN", "AUD", "EOD",
				"EOU", "VCV", "SHP", "VRE", "CMB"};

				// Next free slot in suppTypes; it advances only on a match, so the result has no
				// gaps.
				int resultIndex = 0;

				// statusRow must be at most 27 characters; a longer row makes suppTypeMeaning[i]
				// throw IndexOutOfRangeException, which the handler below logs and wraps.
				for (int i = 0; i < statusRow.Length; i++)
				{
					// Compares one character at a time, so status is expected to be a single
					// character; with "YNY" and "Y" this stores suppTypeMeaning[0] and [2], giving
					// {"AJU", "AXV"}.
					if (StringUtil.equals(statusRow.Substring(i, 1), status))
						suppTypes[resultIndex++] = suppTypeMeaning[i];
				}
			}
			catch (Exception exp)
			{
				// The handler covers only the fill loop; the counting loop above runs outside it,
				// so a null statusRow fails there with an unwrapped exception.
				logger.fatal("Exception in SupplementDaoSql.getFutureSupplementArray()-Data[" + SerializationUtil.GiveStringOfParas(parasList) + "]");
				throw new Exception("Exception @ SupplementDaoSql.getFutureSupplementArray() @ " + exp.Message, exp);
			}

			logger.debug("Ending from SupplementDaoSql.getFutureSupplementArray()");
			return suppTypes;
		}

		/// <summary>
		/// This method gets the supplement row linked to the given financial transaction.
		/// </summary>
		/// <param name="financialTransId">to filter records.</param>
		/// <returns>SupplementDto of matched row.</returns>
		public SupplementDto getSupplementDtoForFinancialTrans(int financialTransId)
		{
			// Runs SQL_GET_SUPP_FOR_FINANCALTRANS with the financial transaction id bound as
			// FINANCIAL_TRANS_IN and copies the matching row's account, fleet, supplement,
			// session, invoice and payment columns into one SupplementDto.
			logger.debug("Extering SupplementDao.getSupplementDtoForFinancialTrans()");
			// Returned as null when the query yields no rows.
			SupplementDto retVal = null;

			IDataReader rs = null;
			IDbConnection conn = null;
			IDbCommand stmt = null;

			// Kept only for the fatal log line in the handler.
			Dictionary<string, object> parasList = new Dictionary<string, object>();
			parasList.Add("financialTransId", financialTransId);

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_FINANCALTRANS);

				// Creates one parameter slot on the command; its name must match the placeholder
				// in the SQL text.
				IDbDataParameter[] dparams = _daoImpl.CreateIDbDataParameter(stmt, 1);
				_daoImpl.PopulateIDbDataParameter(dparams[0], "FINANCIAL_TRANS_IN", financialTransId);

				_daoImpl.AddRange(stmt, dparams);

				rs = stmt.ExecuteReader();

				// Each row builds a fresh DTO that replaces the previous one, so if several rows
				// match, the last row read is returned.
				while (rs.Read())
				{
					retVal = new SupplementDto();
					retVal.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
					retVal.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
					retVal.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
					retVal.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
					retVal.setSuppNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
					retVal.setSuppTypeInd(_daoImpl.getStringValue(rs, "SUP_TYPE_IND"));
					retVal.setSuppStateInd(_daoImpl.getStringValue(rs, "SUP_STAT_IND"));
					retVal.setSessionNbr(_daoImpl.getIntValue(rs, "SESSION_NBR"));
					retVal.setBillReceiptD(_daoImpl.getDateTimeValue(rs, "BILL_RECEIPT_DT"));
					retVal.setInvoiceNbrInd(_daoImpl.getIntValue(rs, "INVOICE_NBR"));
					retVal.setPaymentOption(_daoImpl.getStringValue(rs, "PAY_OPTION"));
					retVal.setFirstHalfYrM(_daoImpl.getDecimalValue(rs, "FIRST_HALF_YR_M"));
					retVal.setSecondHaldYrM(_daoImpl.getDecimalValue(rs, "SECOND_HALF_YR_M"));
					retVal.setRemmitedD(_daoImpl.getDateTimeValue(rs, "REMITTED_DT"));
				}
			}
			catch (Exception exp)
			{
				// The exception text is appended to the log as well as carried as the inner
				// exception of the rethrown one.
				logger.fatal("Exception occured at SupplementDao.getSupplementDtoForFinancialTrans()-Data[" + SerializationUtil.GiveStringOfParas(parasList) + "] @ " + exp);
				throw new Exception("Exception @ SupplementDaoSql.getSupplementDtoForFinancialTrans() @ " + exp.Message, exp);
			}
			finally
			{
				// Runs on success and failure alike; each resource is null-checked because an
				// early failure, e.g. in getDatabaseConnection, leaves later ones unassigned.
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (stmt != null)
					stmt.Dispose();
			}

			logger.debug("Exiting SupplementDao.getSupplementDtoForFinancialTrans()");

			return retVal;
		}

		/// <summary>
		/// This method gets the supplements for the transmittal within the given date range.
		/// </summary>
		/// <param name="fromDt">Start date of the range</param>
		/// <param name="toDt">End date of the range</param>
		/// <param name="actionCode">supplement, audit or error correction</param>
		/// <returns>Array of SupplementDto</returns>
		public SupplementDto[] getSupplementsDetailForTransmittal(DateTime fromDt, DateTime toDt, char actionCode)
		{
			// Picks one of three transmittal queries by actionCode, binds the date range and maps
			// every returned row with rsToDto into an array.
			logger.debug("Entering SupplementDao.getSupplementsDetailForTransmittal()");

			SupplementDto dto = null;
			// Untyped list collected here and converted to a typed array at the end.
			ArrayList supplements = new ArrayList();

			IDataReader rs = null;
			IDbConnection conn = null;
			IDbCommand stmt = null;

			Dictionary<string, object> parasList = new Dictionary<string, object>();
			parasList.Add("fromDt", fromDt);
			parasList.Add("toDt", toDt);
			parasList.Add("actionCode", actionCode);

			try
			{
				// When the base jurisdiction setting equals "ID", ignoring case, each of the three
				// queries is swapped for its _CMV variant; otherwise the standard text is used.
				string SQL_GET_SUPP_FOR_TRANSMITTAL_STR = StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") ? SQL_GET_SUPP_FOR_TRANSMITTAL_CMV : SQL_GET_SUPP_FOR_TRANSMITTAL;
				string SQL_GET_SUPP_FOR_AUD_TRANSMITTAL_STR = StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") ? SQL_GET_SUPP_FOR_AUD_TRANSMITTAL_CMV : SQL_GET_SUPP_FOR_AUD_TRANSMITTAL;
				string SQL_GET_SUPP_FOR_ERR_CORR_TRANSMITTAL_STR = StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") ? SQL_GET_SUPP_FOR_ERR_CORR_TRANSMITTAL_CMV : SQL_GET_SUPP_FOR_ERR_CORR_TRANSMITTAL;
				// 'S' selects the supplement query, 'A' the audit query and 'E' the
				// error-correction query; only these three values open a connection and create a
				// command.
				if (actionCode == 'S')
				{
					conn = _daoImpl.getDatabaseConnection();
					stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_TRANSMITTAL_STR);
				}
				else if (actionCode == 'A')
				{
					conn = _daoImpl.getDatabaseConnection();
					stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_AUD_TRANSMITTAL_STR);
				}
				else if (actionCode == 'E')
				{
					conn = _daoImpl.getDatabaseConnection();
					stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_ERR_CORR_TRANSMITTAL_STR);
				}
				// Two parameters are bound in order, and their names must match the placeholders
				// shared by all six query texts.
				IDbDataParameter[] dparams = _daoImpl.CreateIDbDataParameter(stmt, 2);
				_daoImpl.PopulateIDbDataParameter(dparams[0], "FROM_DT_IN", fromDt);
				// The upper bound sent is one day after toDt; with toDt at midnight of day D the
				// query receives midnight of day D+1, so rows stamped during day D can fall inside
				// the range.
				_daoImpl.PopulateIDbDataParameter(dparams[1], "TO_DT_IN", toDt.AddDays(1));
				_daoImpl.AddRange(stmt, dparams);

				rs = stmt.ExecuteReader();

				// Each row becomes its own DTO through rsToDto, so the result keeps the query's
				// row order.
				while (rs.Read())
				{
					dto = rsToDto(rs);
					supplements.Add(dto);
				}
			}
			catch (Exception exp)
			{
				logger.fatal("Exception occured at SupplementDaoSql.getSupplementsDetailForTransmittal() -Data[" + SerializationUtil.GiveStringOfParas(parasList) + "]@ " + exp);
				throw new Exception("Exception @ SupplementDaoSql.getSupplementsDetailForTransmittal() @ " + exp.Message, exp);
			}
			finally
			{
				// Same cleanup as the other readers, run whether the query succeeded or threw.
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (stmt != null)
					stmt.Dispose();
			}

			// Releases unused list capacity before the copy to an array.
			supplements.TrimToSize();

			logger.debug("Exiting SupplementDaoSql.getSupplementsDetailForTransmittal()");

			// ToArray with the element type yields a SupplementDto[]; no rows gives an empty
			// array, not null.
			return (SupplementDto[])supplements.ToArray(typeof(SupplementDto));
		}

		/// <summary>
		/// This method returns the supplements of the given fleet for audit.
		/// </summary>
		/// <param name="accountNo">account number.</param>
		/// <param name="FleetNo">fleet number.</param>
		/// <param name="FleetExpYyCc">fleet expire CCYY</param>
		/// <param name="FleetExpMm">fleet expire MM</param>
		/// <returns>SupplementDto array.</returns>
		public SupplementDto[] fetchSupplementForAudit(int accountNo, short FleetNo, short FleetExpYyCc, short FleetExpMm)
		{
			// Returns every supplement of one fleet, identified by account, fleet number and fleet
			// expiry year and month, using SQL_GET_SUPP_FOR_AUDIT.
			logger.debug("Entering SupplementDao.fetchSupplementForAudit()");

			// Collects one DTO per row; an empty list yields an empty array.
			ArrayList SupplementList = new ArrayList();

			IDataReader rs = null;
			IDbConnection conn = null;
			IDbCommand stmt = null;

			Dictionary<string, object> parasList = new Dictionary<string, object>();
			parasList.Add("accountNo", accountNo);
			parasList.Add("FleetNo", FleetNo);
			parasList.Add("FleetExpYyCc", FleetExpYyCc);
			parasList.Add("FleetExpMm", FleetExpMm);

			try
			{
				conn = _daoImpl.getDatabaseConnection();
				stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_SUPP_FOR_AUDIT);

				// All four key parts are required by the query; their order here matches dparams
				// indexes 0 to 3, and the names must match the SQL placeholders.
				IDbDataParameter[] dparams = _daoImpl.CreateIDbDataParameter(stmt, 4);
				_daoImpl.PopulateIDbDataParameter(dparams[0], "ACCOUNT_NBR_IN", accountNo);
				_daoImpl.PopulateIDbDataParameter(dparams[1], "FL_NBR_IN", FleetNo);
				_daoImpl.PopulateIDbDataParameter(dparams[2], "FL_EXP_CCYY_IN", FleetExpYyCc);
				_daoImpl.PopulateIDbDataParameter(dparams[3], "FL_EXP_MM_IN", FleetExpMm);
				_daoImpl.AddRange(stmt, dparams);

				rs = stmt.ExecuteReader();

				// rsToDto does the column mapping, so this result has the same shape as the
				// transmittal query's rows.
				while (rs.Read())
				{
					SupplementDto dto = rsToDto(rs);
					SupplementList.Add(dto);
				}
			}
			catch (Exception exp)
			{
				// Logs the four key values with the exception before wrapping it.
				logger.fatal("Exception occured in SupplementDaoSql.fetchSupplementForAudit()-Data[" + SerializationUtil.GiveStringOfParas(parasList) + "] " + exp);
				throw new Exception("Exception @ SupplementDaoSql.fetchSupplementForAudit() @ " + exp.Message, exp);
			}
			finally
			{
				// Cleanup runs on both paths, with each resource null-checked in case acquisition
				// failed part way.
				if (conn != null)
					conn.Close();
				if (rs != null)
					rs.Close();
				if (stmt != null)
					stmt.Dispose();
			}
			// Trims the list's capacity before it is copied out.
			SupplementList.TrimToSize();

			logger.debug("Exiting SupplementDaoSql.fetchSupplementForAudit()");

			// Converts to a typed SupplementDto[] in query order.
			return (SupplementDto[])SupplementList.ToArray(typeof(SupplementDto));
		}
	}
}
