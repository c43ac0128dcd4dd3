/*
 * Reads permit supplement records for renewal lookups, document-collection searches, a paged and
 * sortable cancel-payment listing, cancel-bill data and financial-transaction lookups. Each method
 * opens its own connection with getDatabaseConnection, builds a parameterised command through
 * CreateDBCommand, CreateDBParameter and PopulateDBParameter, reads the rows, and closes what it
 * opened in a finally block. Single-row lookups map only the first row with rsToDto, and list
 * lookups map every row. Methods with optional filters make two passes over the same conditions in
 * the same order: one appends SQL clauses and counts them, the other binds the values. Failures
 * are logged with a dictionary of the inputs and rethrown wrapped around the original exception.
 */
using System;
using System.Collections.Generic;

using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitGenUtil.Util;
using System.Data;
using System.Data.Common;



namespace PermitDataLayer.Dao.sql
{
	public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
	{
		/// <summary>
		/// Binds all six keys, including month and supplement number, to the fixed
		/// SQL_FETCH_SUPPLEMENT_FOR_NEXT_YEAR query and maps at most one row into a DTO. Returns
		/// null when the query finds no row.
		/// </summary>
		public ODSupplementDto getNextYearRenewalSupplement(int accountno, string permitcode, short permityear, int seqno, short permitMm, short supNbr)
		{
			logger.debug("entering ODSupplementDaoSql.getNextYearRenewalSupplement()");//BUG_ID_2102 permitMm param added //CR_24300 BUG_ID_3444 
			ODSupplementDto supplementDto = null;
			DbConnection connection = null;
			DbCommand dbCommand = null;
			DbDataReader dbReader = null;
			// This dictionary is never sent to the database; it only feeds the fatal log message,
			// so the error log shows which key failed.
			Dictionary<string, object> inputParameters = new Dictionary<string, object>();
			inputParameters.Add("accountNbr", accountno);
			inputParameters.Add("permitcd", permitcode);
			inputParameters.Add("permityear", permityear);
			inputParameters.Add("seqno", seqno);
			inputParameters.Add("permitMm", permitMm);
			inputParameters.Add("supNo", supNbr);
			try
			{
				connection = getDatabaseConnection();
				dbCommand = CreateDBCommand(connection, SQL_FETCH_SUPPLEMENT_FOR_NEXT_YEAR);
				DbParameter[] dbParamArray = new DbParameter[6];
				// CreateDBParameter returns a fresh array of six parameter objects made from the
				// command, so the array allocated on the line above is replaced. The six
				// PopulateDBParameter calls must fill indexes 0 to 5 exactly, because every slot
				// is added to the command.
				dbParamArray = CreateDBParameter(dbCommand, 6);
				PopulateDBParameter(dbParamArray[0], "ACCOUNT_NBR_IN", accountno);
				PopulateDBParameter(dbParamArray[1], "PERMIT_CD", permitcode);
				PopulateDBParameter(dbParamArray[2], "PERMIT_CCYY", permityear);
				PopulateDBParameter(dbParamArray[3], "SEQ_NBR", seqno);
				PopulateDBParameter(dbParamArray[4], "PERMIT_MM", permitMm);
				PopulateDBParameter(dbParamArray[5], "SUP_NO", supNbr);
				dbCommand.Parameters.AddRange(dbParamArray);
				dbReader = dbCommand.ExecuteReader();
				// Only the first row is read, so if the query matches several rows the rest are
				// ignored and the caller gets whichever row the database returns first.
				if (dbReader.Read())
				{
					supplementDto = rsToDto(dbReader);
				}

			}
			catch (Exception ex)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getNextYearRenewalSupplement() -Data[" + StringUtil.GiveStringOfParas(inputParameters) + "] Exception : " + ex);
				throw new DaoException("Exception : ODSupplementDaoSql.getNextYearRenewalSupplement() : " + ex.Message, ex);
			}
			finally
			{
				// Resources are released reader first, then command, then connection, because the
				// reader must be closed before its connection. Each call is guarded because an
				// exception can occur before any of them is assigned.
				if (dbReader != null) dbReader.Close();
				if (dbCommand != null) dbCommand.Cancel();
				if (connection != null) connection.Close();
			}
			logger.debug("exiting ODSupplementDaoSql.getNextYearRenewalSupplement()" + supplementDto);//BUG_ID_2102
			return supplementDto;
		}

		#region Method added - 09/12/2006

		/**
		 * To get list of supplements depending upon business end consignee .
		 **/
        public ODSupplementDto[] getSuppDtoforDocCollection(int accountNumber, string permitCd, short permitCcyy, short supNbr, string regName, short permitMm)//CR_24300
		{
			// Builds its WHERE clause at run time from whichever filters hold a usable value,
			// binds only those values, and returns every matching row with the business name
			// copied onto each DTO. An input is skipped when it is zero or less, an empty permit
			// code, a negative supplement number or a blank name.
			logger.debug("Entering in ODSupplementDaoSql.getSuppDtoforDocCollection()");//CR_24300 BUG_ID_3444
			DbConnection connection = null;
			DbDataReader dbReader = null;
			DbCommand dbCommand = null;
            List<ODSupplementDto> dtos = new List<ODSupplementDto>();
			int counter = 0;
			int counter2 = 0;
			string sqlGetSuplementDto = "";
			// The base query is trimmed and every filter is appended with a leading AND, so
			// GET_SUPPLEMENT_DTO must already end inside a WHERE clause for the combined text to
			// parse.
			sqlGetSuplementDto = GET_SUPPLEMENT_DTO.Trim();
			Dictionary<string, object> inputParameters = new Dictionary<string, object>();
			inputParameters.Add("accountNumber", accountNumber);
			inputParameters.Add("permitCd", permitCd);
			inputParameters.Add("permitCcyy", permitCcyy);
			inputParameters.Add("supNbr", supNbr);
			inputParameters.Add("regName", regName);
			inputParameters.Add("permitMm", permitMm);//CR_24300 BUG_ID_3444
			try
			{
				connection = getDatabaseConnection();
				// First pass: each condition that holds appends one clause and raises counter by
				// one, so counter ends equal to the number of placeholders in the SQL. For
				// example, account 100, empty permit code, year 0, supplement -1, name "Ab" and
				// month 0 give counter 2, with the ACCOUNT_NBR_IN and BUS_NAME clauses.
				if (accountNumber > 0)
				{
					sqlGetSuplementDto += " AND S.ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
					counter++;
				}
				if (permitCd != "")
				{
					sqlGetSuplementDto += " AND S.PERMIT_CD = @PERMIT_CD_IN ";
					counter++;
				}
				if (permitCcyy > 0)
				{
					sqlGetSuplementDto += " AND S.PERMIT_CCYY = @PERMIT_CCYY_IN";
					counter++;
				}
				// The test is greater than or equal to zero, so supplement number 0 is a real
				// filter. A caller that wants no supplement filter must pass a negative number.
				if (supNbr >= 0)
				{
					sqlGetSuplementDto += " AND S.SUP_NBR = @SUP_NBR_IN";
					counter++;
				}
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					sqlGetSuplementDto += " AND BC.BUS_NAME LIKE @BUS_NAME";
					counter++;
				}
				if (permitMm > 0)//CR_24300 BUG_ID_3444
				{
					sqlGetSuplementDto += " AND S.PERMIT_MM = @PERMIT_MM ";
					counter++;
				}

				// The command is built from the finished SQL text, and the parameter array is
				// sized to counter so it has exactly one slot per appended placeholder.
				dbCommand = CreateDBCommand(connection, sqlGetSuplementDto);
				DbParameter[] dbParamArray = new DbParameter[counter];
				dbParamArray = CreateDBParameter(dbCommand, counter);
				// Second pass: the same six conditions, in the same order as the first pass, fill
				// the array through counter2. If a condition changes in one pass and not the
				// other, the array is left with an empty slot or an index runs past its end.
				if (accountNumber > 0)
				{
					PopulateDBParameter(dbParamArray[counter2++], "ACCOUNT_NBR_IN", accountNumber);
				}
				if (permitCd != "")
				{
					PopulateDBParameter(dbParamArray[counter2++], "PERMIT_CD_IN", permitCd);
				}
				if (permitCcyy > 0)
				{
					PopulateDBParameter(dbParamArray[counter2++], "PERMIT_CCYY_IN", permitCcyy);
				}
				if (supNbr >= 0)
				{
					PopulateDBParameter(dbParamArray[counter2++], "SUP_NBR_IN", supNbr);
				}
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					// A percent sign is appended to the name, so LIKE matches business names that
					// begin with the given text. With regName "Ab", names starting with "Ab"
					// match.
					PopulateDBParameter(dbParamArray[counter2++], "BUS_NAME", regName + "%");
				}

				if (permitMm > 0)//CR_24300 BUG_ID_3444
				{
					PopulateDBParameter(dbParamArray[counter2++], "PERMIT_MM", permitMm);
				}
				
				dbCommand.Parameters.AddRange(dbParamArray);
				dbReader = dbCommand.ExecuteReader();
				// Every row is mapped through rsToDto and then given BUS_NAME as its registered
				// name, so the base query must select that column.
				while (dbReader.Read())
				{
					ODSupplementDto supplementDtoRead = rsToDto(dbReader);
					supplementDtoRead.setRegName(getStringValue(dbReader, "BUS_NAME"));
					dtos.Add(supplementDtoRead);
				}
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getSuppDtoforDocCollection()-Data[" + StringUtil.GiveStringOfParas(inputParameters) + "]" + exception.Message, exception);
				throw new DaoException("Exception in ODSupplementDaoSql.getSuppDtoforDocCollection()" + exception.Message, exception);
			}
			finally
			{
				if (dbReader != null) dbReader.Close();
				if (connection != null) connection.Close();
			}
			logger.debug("Exiting from ODSupplementDaoSql.getSuppDtoforDocCollection() ");
            // With no matching rows the result is an empty array, not null.
            return dtos.ToArray();
		}
		#endregion
		/// <summary>
		/// Returns one page of payment-cancellable supplements for an account as a DataSet and,
		/// when asked, the total row count through totalCount. The sort expression picks one of
		/// three query shapes. Only PERMIT_NAME and SUP_TYPE_DESC add a joined column under that
		/// name; any other sort uses the plain query.
		/// </summary>
		public DataSet getSupplementsForCancelPayment(int accountNbr, short permitYear, string permitNbr, string permitType, short permitMm, ref int totalCount, int CurrentIndex, string SortExpression, System.Web.UI.WebControls.SortDirection sortDirection, int blockSize, string languagePreferences, string baseJur)
		{
			logger.debug("Entering ODSupplementDaoSql.getSupplementsForCancelPayment()");//CR_24300 BUG_ID_3444
			Dictionary<string, object> inputParameters = new Dictionary<string, object>();
			inputParameters.Add("accountNbr", accountNbr);
			inputParameters.Add("permitYear", permitYear);
			inputParameters.Add("permitNbr", permitNbr);
			inputParameters.Add("permitType", permitType);
			inputParameters.Add("permitMm", permitMm);
			// The web control's sort direction becomes the SQL keyword handed on to givePaged; any
			// value other than Ascending becomes DESC.
			string sortDirec = (sortDirection == System.Web.UI.WebControls.SortDirection.Ascending) ? "ASC" : "DESC";
			string sql = string.Empty;
			DbCommand dbCommand = null;
			DbConnection connection = null;
			DataSet returnDataSet = new DataSet();
            List<ODSupplementDto> dtos = new List<ODSupplementDto>();
			try
			{
				DbDataAdapter dbAdaptor = null;
				dbAdaptor = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
				string select = string.Empty;
				string join = string.Empty;
				// The alias names the supplement table in whichever query is chosen, so the
				// optional year, number and type filters appended later attach to the right table.
				// It is A by default and S in the SUP_TYPE_DESC branch.
				string alias = "A";
				bool hasBaseJur = false;
				// Sorting by permit name joins the permit-type table and selects the French or the
				// default name column under the alias PERMIT_NAME, so the result always has a
				// column with the name of the sort expression.
				if (StringUtil.equalsIgnoreCase(SortExpression, "PERMIT_NAME"))
				{
					string permitNameColumn = languagePreferences.Equals(Constants.LanguagePreferences.FRENCH) ? "PERMIT_NAME_F" : "PERMIT_NAME";
					select = "PT." + permitNameColumn + " AS PERMIT_NAME,";//BUG_ID_2408
					// The subquery picks the highest PERMIT_SEQ_NBR for the permit code under
					// @BASE_JUR. That adds a second placeholder, which is why hasBaseJur is set
					// and an extra parameter is bound later.
					join = @" INNER JOIN coo.CD_PERMIT_TYPE PT ON 
												  PT.PERMIT_CD = ODOW.PERMIT_CD  
												  AND PT.PERMIT_SEQ_NBR =  (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = PT.PERMIT_CD)";
					hasBaseJur = true;
					sql = "SELECT " + select + @" A.*, BC.BUS_NAME,ODOW.REQUEST_NBR
					   FROM 
						coo.MCS_PERMIT_ODOW_SUP A, 
						dbo.MCS_BUS_CLIENT BC,
						dbo.MCS_CLIENT MC, coo.MCS_PERMIT_ODOW ODOW
						" + join + @"
						WHERE
						A.SUP_STAT_IND IN ('P','C')
						AND A.ACCOUNT_NBR = ODOW.ACCOUNT_NBR
						AND A.PERMIT_CD  = ODOW.PERMIT_CD
						AND A.PERMIT_CCYY = ODOW.PERMIT_CCYY AND A.PERMIT_MM = ODOW.PERMIT_MM 
						AND A.SEQ_NBR = ODOW.SEQ_NBR
						AND A.SUP_NBR = ODOW.SUP_NBR
						AND A.PERMIT_MM = ODOW.PERMIT_MM
						AND A.ACCOUNT_NBR = @ACCOUNT_NBR
						AND BC.CAN = A.ACCOUNT_NBR
						AND BC.UID1 = (SELECT Max(UID1)
									   FROM   MCS_BUS_CLIENT
									   WHERE  CAN = A.ACCOUNT_NBR)
						AND MC.CAN = A.ACCOUNT_NBR
						AND MC.UID1 = (SELECT Max(UID1)
										FROM   MCS_CLIENT
										WHERE  CAN = A.ACCOUNT_NBR)";
				}
				else if (StringUtil.equalsIgnoreCase(SortExpression, "SUP_TYPE_DESC"))
				{
					// Every character outside letters, digits and underscore is removed before the
					// preference is spliced into a column name, so the text cannot add SQL of its
					// own. For example, "FR'x" becomes "FRx" and selects PMTTRNS.TABLE_FRx.
					string languageSuffix = languagePreferences == null ? null : System.Text.RegularExpressions.Regex.Replace(languagePreferences, "[^A-Za-z0-9_]", "");
					select = "PMTTRNS.TABLE_" + languageSuffix + " AS SUP_TYPE_DESC,";//BUG_ID_2408
					join = @" INNER JOIN dbo.CD_TABLE_OF PMTTRNS ON
											  S.SUP_TYPE_IND = PMTTRNS.TABLE_CD AND PMTTRNS.TABLE_NAME = 'PMTTRNS'";
					// This query names the supplement table S rather than A, so the alias is
					// switched to keep the appended filters aimed at the supplement table.
					alias = "S";
					sql = "SELECT " + select + @" S.*, BC.BUS_NAME,B.REQUEST_NBR
						FROM 
						 coo.MCS_PERMIT_ODOW B,
						 MCS_BUS_CLIENT BC,
						 MCS_CLIENT MC,
						  coo.MCS_PERMIT_ODOW_SUP S 
						 " + join + @"
						 WHERE
						 S.SUP_STAT_IND IN ('P','C')
						 AND S.ACCOUNT_NBR = B.ACCOUNT_NBR
						 AND S.PERMIT_CD  = B.PERMIT_CD
						 AND S.PERMIT_CCYY = B.PERMIT_CCYY AND S.PERMIT_MM = B.PERMIT_MM 
						 AND S.SEQ_NBR = B.SEQ_NBR
						 AND S.SUP_NBR = B.SUP_NBR
						 AND S.PERMIT_MM = B.PERMIT_MM
						 AND S.ACCOUNT_NBR = @ACCOUNT_NBR
						 AND BC.CAN = S.ACCOUNT_NBR
						 AND BC.UID1 = (SELECT Max(UID1)
										FROM   MCS_BUS_CLIENT
										WHERE  CAN = S.ACCOUNT_NBR)
						 AND MC.CAN = S.ACCOUNT_NBR
						 AND MC.UID1 = (SELECT Max(UID1)
										 FROM   MCS_CLIENT
										 WHERE  CAN = S.ACCOUNT_NBR)";
				}
				else
				{
					// In the default branch select and join are still empty, so the query returns
					// only the supplement columns, the business name and the request number.
					sql = "SELECT " + select + @" A.*, BC.BUS_NAME,ODOW.REQUEST_NBR
					   FROM 
						coo.MCS_PERMIT_ODOW_SUP A, 
						MCS_BUS_CLIENT BC,
						MCS_CLIENT MC, coo.MCS_PERMIT_ODOW ODOW

						" + join + @"
						WHERE
						A.SUP_STAT_IND IN ('P','C')
						AND A.ACCOUNT_NBR = ODOW.ACCOUNT_NBR
						AND A.PERMIT_CD  = ODOW.PERMIT_CD
						AND A.PERMIT_CCYY = ODOW.PERMIT_CCYY AND A.PERMIT_MM = ODOW.PERMIT_MM 
						AND A.SEQ_NBR = ODOW.SEQ_NBR
						AND A.SUP_NBR = ODOW.SUP_NBR
						AND A.PERMIT_MM = ODOW.PERMIT_MM
						AND A.ACCOUNT_NBR = @ACCOUNT_NBR
						AND BC.CAN = A.ACCOUNT_NBR
						AND BC.UID1 = (SELECT Max(UID1)
									   FROM   MCS_BUS_CLIENT
									   WHERE  CAN = A.ACCOUNT_NBR)
						AND MC.CAN = A.ACCOUNT_NBR
						AND MC.UID1 = (SELECT Max(UID1)
										FROM   MCS_CLIENT
										WHERE  CAN = A.ACCOUNT_NBR)";
				}
				connection = getDatabaseConnection();
				// Counter starts at 1 for the ACCOUNT_NBR placeholder that every branch contains.
				// It rises by one for BASE_JUR and for each optional filter. For example, a
				// permit-name sort with a nonzero year, an empty permit number and type "X" gives
				// 4.
				int counter =  1;
				if (hasBaseJur)
				{
					counter++;
				}
				if (permitYear != 0)
				{
					counter++;
					sql += " AND " + alias + ".PERMIT_CCYY = @PERMIT_CCYY";
				}
				if (permitNbr != "")
				{
					counter++;
					sql += " AND " + alias + ".PERMIT_NBR = @PERMIT_NBR";
				}
				// Unlike permitNbr, the type is trimmed before the test, so a type made only of
				// spaces adds no filter. When the filter is added, the untrimmed value is bound.
				if (permitType.Trim() != "")
				{
					sql += " AND " + alias + ".PERMIT_CD = @PERMIT_CD";
					counter++;
				}
				dbCommand = CreateDBCommand(connection, sql);
				// The command only produces the parameter objects. The array is never added to it;
				// it goes to givePagedCount and givePaged together with the connection and the
				// finished SQL text.
				DbParameter[] dbParamArray = new DbParameter[counter];
				dbParamArray = CreateDBParameter(dbCommand, counter);
				int i = 0;
				// The binding order must follow the counting above: ACCOUNT_NBR, then BASE_JUR
				// when joined, then year, number and type. A null base jurisdiction is bound as an
				// empty string.
				PopulateDBParameter(dbParamArray[i++], "ACCOUNT_NBR", accountNbr);
				if (hasBaseJur)
				{
					PopulateDBParameter(dbParamArray[i++], "BASE_JUR", baseJur ?? "");
				}
				if (permitYear != 0)
				{
					PopulateDBParameter(dbParamArray[i++], "PERMIT_CCYY", permitYear);

				}
				if (permitNbr != "")
				{
					PopulateDBParameter(dbParamArray[i++], "PERMIT_NBR", permitNbr);
				}
				if (permitType.Trim() != "")
				{
					PopulateDBParameter(dbParamArray[i++], "PERMIT_CD", permitType);
				}
				// The count query runs only when the caller passes -1 or 0. A caller paging
				// through results can pass back the earlier total to skip it, and a real total of
				// 0 is counted again on every call.
				if (totalCount == -1 || totalCount == 0)
				{
					totalCount = givePagedCount(connection, dbParamArray, sql);
				}
				// givePaged builds the command for the requested block from the current index,
				// sort expression, direction and block size, and the adapter fills the DataSet
				// from it.
				dbAdaptor.SelectCommand = givePaged(connection, dbParamArray, sql, CurrentIndex, SortExpression, sortDirec, blockSize);
				dbAdaptor.Fill(returnDataSet);
			}
			catch (DbException dbException)
			{
				logger.fatal("DbException in ODSupplementDaoSql.getSupplementsForCancelPayment()-Data[" + StringUtil.GiveStringOfParas(inputParameters) + "]" + dbException.Message, dbException);
				throw new DaoException("DbException in ODSupplementDaoSql.getSupplementsForCancelPayment()" + dbException.Message, dbException);
			}
			catch (Exception exception)
			{
				// Failures that are not DbException are logged the same way but rethrown as a
				// plain Exception rather than a DaoException, so callers catching only
				// DaoException will miss them.
				logger.fatal("Exception in ODSupplementDaoSql.getSupplementsForCancelPayment()-Data[" + StringUtil.GiveStringOfParas(inputParameters) + "]"  +exception.Message, exception);
				throw new Exception("Exception in ODSupplementDaoSql.getSupplementsForCancelPayment()" + exception.Message, exception);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if (connection != null) connection.Close();
			}
			logger.debug("Exiting from ODSupplementDaoSql.getSupplementsForCancelPayment()");
			return returnDataSet;
		}
		/// <summary>
		/// Loads cancel-bill rows for one supplement into a DataSet with no paging. Five keys are
		/// always bound, and the permit number and permit code are added only when they are not
		/// empty.
		/// </summary>
		public DataSet getSupplementsForCancelBill(int accountNbr, short permitYear, string permitNbr, string permitType, int seqno, short supNbr, short permitMm)//CR_24300 BUG_ID_3444
		{
			logger.debug("Entering ODSupplementDaoSql.getSupplementsForCancelBill()");
			Dictionary<string, object> inputParameters = new Dictionary<string, object>();
			inputParameters.Add("accountNbr", accountNbr);
			inputParameters.Add("permitYear", permitYear);
			inputParameters.Add("permitNbr", permitNbr);
			inputParameters.Add("permitType", permitType);
			inputParameters.Add("seqno", seqno);
			inputParameters.Add("supNbr", supNbr);
			inputParameters.Add("permitMm", permitMm);//CR_24300 BUG_ID_3444
			DbCommand dbCommand = null;
			DbConnection connection = null;
			DataSet returnDataSet = new DataSet();
			List<ODSupplementDto> dtos = new List<ODSupplementDto>();
			try
			{
				DbDataAdapter dbAdaptor = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter ();
				string sql = GET_DATA_FOR_CANCEL_BILL;
				connection = getDatabaseConnection();
				// Counter starts at 5 for the five fixed parameters bound below, so
				// GET_DATA_FOR_CANCEL_BILL must contain those five placeholders, and each optional
				// filter adds one.
				int counter = 5;
				if (permitNbr != "")
				{
					counter++;
					sql += " AND A.PERMIT_NBR = @PERMIT_NBR_IN";
				}
				if (permitType.Trim() != "")
				{
					sql += " AND A.PERMIT_CD = @PERMIT_CD_IN";
					counter++;
				}
				dbCommand = CreateDBCommand(connection, sql);
				DbParameter[] dbParamArray = new DbParameter[counter];
				dbParamArray = CreateDBParameter(dbCommand, counter);
				int i = 0;
				PopulateDBParameter(dbParamArray[i++], "ACCOUNT_NBR_IN", accountNbr);
				// Year, sequence, supplement number and month are bound even when they are zero,
				// because the base query always uses them. Zero is therefore matched as a value,
				// not treated as "no filter" as in the other methods.
				PopulateDBParameter(dbParamArray[i++], "PERMIT_CCYY_IN", permitYear);
				PopulateDBParameter(dbParamArray[i++], "SEQ_NBR_IN", seqno);
				PopulateDBParameter(dbParamArray[i++], "SUP_NBR_IN", supNbr);
				PopulateDBParameter(dbParamArray[i++], "PERMIT_MM", permitMm);//CR_24300 BUG_ID_3444
				if (permitNbr != "")
				{
					PopulateDBParameter(dbParamArray[i++], "PERMIT_NBR_IN", permitNbr);
				}
				if (permitType.Trim() != "")
				{
					PopulateDBParameter(dbParamArray[i++], "PERMIT_CD_IN", permitType);
				}
				dbCommand.Parameters.AddRange(dbParamArray);
				// Here the parameters are added to the command itself and the adapter runs that
				// command directly, so the finally block disposes of the same command that
				// produced the data.
				dbAdaptor.SelectCommand = dbCommand;
				dbAdaptor.Fill(returnDataSet);
			}
			catch (DbException dbException)
			{
				logger.fatal("DbException in ODSupplementDaoSql.getSupplementsForCancelBill()-Data[" + StringUtil.GiveStringOfParas(inputParameters) + "]" + dbException.Message, dbException);
				throw new DaoException("DbException in ODSupplementDaoSql.getSupplementsForCancelBill()" + dbException.Message, dbException);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in ODSupplementDaoSql.getSupplementsForCancelBill()-Data[" + StringUtil.GiveStringOfParas(inputParameters) + "]"  +exception.Message, exception);
				throw new Exception("Exception in ODSupplementDaoSql.getSupplementsForCancelBill()" + exception.Message, exception);
			}
			finally
			{
				if (dbCommand != null) dbCommand.Dispose();
				if (connection != null) connection.Close();
			}
			logger.debug("Exiting from ODSupplementDaoSql.getSupplementsForCancelBill()");
			return returnDataSet;

		}

		/// <summary>
		/// Runs SQL_GET_SUPP_FOR_FINANCALTRANS with the financial transaction id and maps the first
		/// row through the full rsToDto mapper. Returns null when no supplement is linked to that
		/// id.
		/// </summary>
		public ODSupplementDto getSupplementDtoForFinancialTrans(int financialTransId)
		{
			logger.debug("Extering ODSupplementDaoSql.getSupplementDtoForFinancialTrans()");
			ODSupplementDto odSupplementDto = null;
			System.Data.Common.DbDataReader dataReader = null;
			DbConnection connection = null;
			DbCommand dbCommand = null;
			Dictionary<string, object> inputParameters = new Dictionary<string, object>();
			inputParameters.Add("financialTransId", financialTransId);
			try
			{
				connection = getDatabaseConnection();

				dbCommand = CreateDBCommand(connection, SQL_GET_SUPP_FOR_FINANCALTRANS);

				DbParameter[] dbParamArray = new DbParameter[1];
				dbParamArray = CreateDBParameter(dbCommand, 1);
				PopulateDBParameter(dbParamArray[0], "FINANCIAL_TRANS_IN", financialTransId);
				dbCommand.Parameters.AddRange(dbParamArray);
				dataReader = dbCommand.ExecuteReader();
				// When several supplements share the transaction id, only the first row read is
				// returned; getSupplementDtosByFinancialTrans returns all of them.
				if (dataReader.Read())
				{
					odSupplementDto = rsToDto(dataReader);

				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in ODSupplementDaoSql.getSupplementDtoForFinancialTrans()-Data[" + OdowUtil.GiveStringOfParas(inputParameters) + "] : " + ex);
				throw new DaoException("Exception : ODSupplementDaoSql.getSupplementDtoForFinancialTrans(): " + ex.Message, ex);
			}
			finally
			{
				if (dataReader != null) dataReader.Close();
				if (dbCommand != null) dbCommand.Cancel();
				if (connection != null) connection.Close();
			}
			logger.debug("Exiting ODSupplementDaoSql.getSupplementDtoForFinancialTrans()");
			return odSupplementDto;
		}
        /// <summary>
        /// Get account number, permit cd, permit year, Sup nbr and seq nbr
        /// from permit_odow_sup table based on fin trans id
        /// </summary>
        public List<ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId)
        {
            // Unlike getSupplementDtoForFinancialTrans, every row is read, and each is mapped
            // through rsToDtoSpecificColumns instead of rsToDto. With no match the result is an
            // empty list, not null.
            logger.debug("Extering ODSupplementDaoSql.getSupplementDtosByFinancialTrans()");
            List<ODSupplementDto> odSupplementDtos = new List<ODSupplementDto>();
            DbDataReader dataReader = null;
            DbConnection connection = null;
            DbCommand dbCommand = null;
            Dictionary<string, object> inputParameters = new Dictionary<string, object>();
            inputParameters.Add("financialTransId", financialTransId);
            try
            {
                connection = getDatabaseConnection();

                dbCommand = CreateDBCommand(connection, SQL_GET_SUPPS_BY_FINANCALTRANS);

                DbParameter[] dbParamArray = new DbParameter[1];
                dbParamArray = CreateDBParameter(dbCommand, 1);
                PopulateDBParameter(dbParamArray[0], "FINANCIAL_TRANS_IN", financialTransId);
                dbCommand.Parameters.AddRange(dbParamArray);
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Each row becomes a separate DTO, in the order the reader returns them.
                    odSupplementDtos.Add(rsToDtoSpecificColumns(dataReader));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getSupplementDtosByFinancialTrans()-Data[" + OdowUtil.GiveStringOfParas(inputParameters) + "] : " + ex);
                throw new DaoException("Exception : ODSupplementDaoSql.getSupplementDtosByFinancialTrans(): " + ex.Message, ex);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Cancel();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting ODSupplementDaoSql.getSupplementDtosByFinancialTrans()");
            return odSupplementDtos;
        }


        /// <summary>
        /// Maps one reader row to a supplement DTO by reading a fixed set of named columns, so any
        /// query whose rows pass through here must return every column named below. It reads the
        /// current row only, so the caller must already have advanced the reader with Read.
        /// </summary>
        public ODSupplementDto rsToDtoSpecificColumns(DbDataReader rs)
        {
            ODSupplementDto odSupplementDto = null;
            // A null reader gives a null DTO instead of an exception. The only caller in this
            // class always passes a reader that has just returned a row.
            if (rs != null)
            {
                odSupplementDto = new ODSupplementDto();
                odSupplementDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                odSupplementDto.setPermitCode(getStringValue(rs, "PERMIT_CD"));
                odSupplementDto.setPermitYear(getShortValue(rs, "PERMIT_CCYY"));
                odSupplementDto.setSupplimentSeqNbr(getIntValue(rs, "SEQ_NBR"));
                odSupplementDto.setSuppNbr(getShortValue(rs, "SUP_NBR"));
                odSupplementDto.setSuppTypeInd(getStringValue(rs, "SUP_TYPE_IND"));
                odSupplementDto.setSuppStateInd(getStringValue(rs, "SUP_STAT_IND"));
                odSupplementDto.setFinancialTrans(getIntValue(rs, "FINANCIAL_TRANS"));
                odSupplementDto.setSessionNbr(getIntValue(rs, "SESSION_NBR"));
                odSupplementDto.setInvoiceNbr(getIntValue(rs, "INVOICE_NBR"));
                odSupplementDto.setAdminFeeAmount(getDoubleValue(rs, "ADMIN_FEE_AMT"));
                odSupplementDto.setWaiverF(getStringValue(rs, "WAIVER_F"));

                //MD FC for ODOW
                odSupplementDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
                odSupplementDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                odSupplementDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odSupplementDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));

                //MID ONEST 
                odSupplementDto.ApplicationNbr = getIntValue(rs, "APPLICATION_NBR");
                // The fee is read as a decimal while the admin fee above is read as a double, so
                // the two amounts reach the DTO with different numeric types.
                odSupplementDto.IndividualFee = getDecimalValue(rs, "INDVIDUAL_FEE");
                odSupplementDto.PermitNbr = getStringValue(rs, "PERMIT_NBR");
                odSupplementDto.PermitMm = getShortValue(rs, "PERMIT_MM");
                odSupplementDto.PermitCount = getIntValue(rs, "PERMIT_COUNT");
                odSupplementDto.NoOfLoads = getIntValue(rs,"NO_OF_LOADS");
                odSupplementDto.FarmPlateNbr = getStringValue(rs, "FARM_PLATE_NBR");
            }
            return odSupplementDto;
        }
    }
}
