/*
 * Reads supplement records for permits from the database and returns them either as
 * ODSupplementDto objects mapped row by row through rsToDto or as DataSets filled by a
 * provider-specific data adapter. Each method takes the same path: open a connection with
 * getDatabaseConnection, build a command from SQL text, size a parameter array with
 * CreateDBParameter, fill each slot with PopulateDBParameter, and then execute. In a finally
 * block, each method then releases whichever of the reader, command and connection was created.
 * Failures are logged with input values gathered in a name-value dictionary and rethrown as
 * DaoException. getSupplementData alone assembles its SQL at run time and hands counting and
 * paging to givePagedCount and givePaged.
 */
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
	public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
	{
		/// <summary>
		/// Looks up a single permit by number through one PERMIT_NBR parameter and maps the result
		/// with rsToDto.
		/// </summary>
		public ODSupplementDto getIssuedVCEDtoByVCENbr(String permitNbr)
		{
			logger.debug("Entering ODSupplementDaoSql.getIssuedVCEDtoByVCENbr()");

			// The dictionary feeds only the failure log, so the logged data shows which permit
			// number was being queried.
			Dictionary<string, object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("permitNbr", permitNbr);

			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader rs = null;

			ODSupplementDto odPermit = null;

			int dynaParaCount = 1;
			int counter = 0;
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_GET_ISSUED_VCE_DTO_BY_VCE_NBR);

				// Create Parameters.
				DbParameter[] dbparam = CreateDBParameter(cmd, dynaParaCount);

				// counter starts at 0 and is post-incremented, so this fills slot 0 of the
				// one-slot array sized by dynaParaCount.
				PopulateDBParameter(dbparam[counter++], "PERMIT_NBR", permitNbr);

				// Adding all the dbparameter to DbCommand.
				cmd.Parameters.AddRange(dbparam);

				// Execute Query.
				rs = cmd.ExecuteReader();

				// Each row read overwrites odPermit, so when the query yields several rows the
				// last one is returned, and when it yields none the method returns null.
				while (rs.Read())
				{
					odPermit = rsToDto(rs);
				}
			}
			catch (Exception sqe)
			{
				logger.fatal("Excepton ODSupplementDaoSql.getIssuedVCEDtoByVCENbr()-Data[" + StringUtil.GiveStringOfParas(fieldValues) + "]" + sqe.Message);
				throw new DaoException("Exception : ODSupplementDaoSql.getIssuedVCEDtoByVCENbr() : " );
			}
			finally
			{
				// Cleanup runs on success and failure alike. Each handle is null-checked because
				// an exception can occur before it is assigned, and the reader is closed before
				// the connection it reads from.
				if (rs != null)
				{
					rs.Close();
				}

				if (cmd != null)
				{
					cmd.Cancel();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting ODPermitDaoDb2sp.getIssuedVCEDtoByVCENbr()");
			return odPermit;
		}

		/// <summary>
		/// Returns one DTO per row for the application number, in the order the query yields them.
		/// The list is created up front, so an application with no supplements gives an empty list
		/// rather than null.
		/// </summary>
		public List<ODSupplementDto> getSupplementDtosByApplicationNbr(int applNbr)
		{
			logger.debug("Entering ODSupplementDaoSql.getSupplementDtosByApplicationNbr()");

			DbConnection conn = null;
			DbDataReader rs = null;
			DbCommand cmd = null;

			List<ODSupplementDto> List = new List<ODSupplementDto>();

			int dynaParaCount = 1;
			int counter = 0;

			String strSql = "";
			// The stored statement is trimmed of surrounding whitespace before it becomes the
			// command text.
			strSql = SQL_GET_SUPPLEMENT_DTO_BY_APPLNBR.Trim();

			Dictionary<string, object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("applNbr", applNbr);
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, strSql);

				DbParameter[] dbparam = CreateDBParameter(cmd, dynaParaCount);

				PopulateDBParameter(dbparam[counter++], "APPLICATION_NBR", applNbr);

				cmd.Parameters.AddRange(dbparam);

				// Execute the query.
				rs = cmd.ExecuteReader();
				while (rs.Read())
				{
					// rsToDto maps the reader's current row, so it must be called inside the Read
					// loop, once per row.
					List.Add(rsToDto(rs));
				}
			}
			catch (Exception exc)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getSupplementDtosByApplicationNbr()-Data[" + StringUtil.GiveStringOfParas(fieldValues) + "]" + exc.Message, exc);
				throw new DaoException("Exception in ODSupplementDaoSql.getSupplementDtosByApplicationNbr()-" + exc.Message, exc);
			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}

				if (cmd != null)
				{
					cmd.Cancel();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting from ODSupplementDaoSql.getSupplement() ");
			return List;
		}

		/// <summary>
		/// Fills a DataSet with the bulk-selection rows for one application. The DataSet exists
		/// before the query runs, so no matching rows still gives a DataSet, never null.
		/// </summary>
		public DataSet getDataForBulkSupplimentSelectionByApplicationNbr(int applNbr)
		{
			logger.debug("Entering ODSupplementDaoSql.getDataForBulkSupplimentSelectionByApplicationNbr()");

			DbConnection conn = null;
			DbCommand cmd = null;
			DataSet ds = new DataSet();

			int dynaParaCount = 1;
			int counter = 0;

			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_GET_PERMIT_DTO_FOR_BULK_TRANSACTION_BY_APP_NBR);

				DbParameter[] dbparam = CreateDBParameter(cmd, dynaParaCount);

				PopulateDBParameter(dbparam[counter++], "APPLICATION_NBR", applNbr);

				cmd.Parameters.AddRange(dbparam);

				// The adapter comes from the provider factory named by getProviderName, so its
				// type follows the configured provider. It runs the already parameterised command
				// through SelectCommand.
				DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
				da.SelectCommand = cmd;
				da.Fill(ds);
			}
			catch (Exception exc)
			{
				// The dictionary is built only on failure, since it serves only the log entry.
				Dictionary<string, object> fieldValues = new Dictionary<string, object>();
				fieldValues.Add("applNbr", applNbr);
				logger.fatal("Exception in  ODSupplementDaoSql.getDataForBulkSupplimentSelectionByApplicationNbr()-Data[" + StringUtil.GiveStringOfParas(fieldValues) + "]" + exc.Message, exc);
				throw new DaoException("Exception in ODSupplementDaoSql.getDataForBulkSupplimentSelectionByApplicationNbr()-" + exc.Message, exc);
			}
			finally
			{
				// No reader is opened here because Fill reads the results itself, so cleanup
				// covers only the command, which is disposed, and the connection.
				if (cmd != null)
				{
					cmd.Dispose();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}

			logger.debug("Exiting from ODSupplementDaoSql.getDataForBulkSupplimentSelectionByApplicationNbr() ");
			return ds;
		}

		/// <summary>
		/// The supplements of the given applications with their permits, the latest supplement of
		/// each application first. No application number gives an empty DataSet.
		/// </summary>
		public DataSet GetSupplimentByApplicationNbrs(List<int> applicationNbrs)
		{
			logger.debug("Entering ODSupplementDaoSql.GetSupplimentByApplicationNbrs()");

			DbConnection conn = null;
			DbCommand cmd = null;
			DataSet ds = new DataSet();

			// Returning before a connection is opened means a null or empty list costs no database
			// round trip.
			if (applicationNbrs == null || applicationNbrs.Count == 0)
			{
				return ds;
			}

			int dynaParaCount = applicationNbrs.Count;
			int counter = 0;

			try
			{
				// One placeholder is generated per number, so two numbers give
				// "@APPLICATION_NBR_0, @APPLICATION_NBR_1". That text goes into the {0} slot of
				// SQL_GET_SUPPLEMENT_BY_APPLICATION_NBRS, so the numbers are bound as parameters
				// rather than written into the statement.
				List<string> paraNames = new List<string>();
				for (int i = 0; i < dynaParaCount; i++)
				{
					paraNames.Add("@APPLICATION_NBR_" + i);
				}

				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, string.Format(SQL_GET_SUPPLEMENT_BY_APPLICATION_NBRS, string.Join(", ", paraNames)));

				DbParameter[] dbparam = CreateDBParameter(cmd, dynaParaCount);

				// counter follows list order, so slot i gets the name APPLICATION_NBR_i and the
				// i-th number, matching the placeholder made for it. For [12, 34], slot 0 holds 12
				// and slot 1 holds 34.
				foreach (int applNbr in applicationNbrs)
				{
					PopulateDBParameter(dbparam[counter], "APPLICATION_NBR_" + counter, applNbr);
					counter++;
				}

				cmd.Parameters.AddRange(dbparam);

				DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
				da.SelectCommand = cmd;
				da.Fill(ds);
			}
			catch (Exception exc)
			{
				Dictionary<string, object> fieldValues = new Dictionary<string, object>();
				// string.Join renders the list for the log as comma-separated text, for example
				// "12,34".
				fieldValues.Add("applicationNbrs", string.Join(",", applicationNbrs));
				logger.fatal("Exception in  ODSupplementDaoSql.GetSupplimentByApplicationNbrs()-Data[" + StringUtil.GiveStringOfParas(fieldValues) + "]" + exc.Message, exc);
				throw new DaoException("Exception in ODSupplementDaoSql.GetSupplimentByApplicationNbrs()-" + exc.Message, exc);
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

			logger.debug("Exiting from ODSupplementDaoSql.GetSupplimentByApplicationNbrs() ");
			return ds;
		}

		/// <summary>
		/// Builds a supplement search from whichever filters are set, counts the matches on
		/// request, and returns one page of rows sorted by SortExpression. A filter is unset when
		/// it is blank, zero or less, or DateTime.MinValue, while applNbr switches between two
		/// query shapes. totalCount is passed by reference so the count can be carried from page to
		/// page.
		/// </summary>
		public DataSet getSupplementData(int accountno, short permityear, String permitNbr, String permitcode,
			String regName, String userId, int applNbr, DateTime expiryFrom, DateTime expiryto, short permitMm, int CurrentIndex, String SortExpression, SortDirection sortDirection, int blockSize, ref int totalCount, string languagePreferences, string CurrentAction)
		{
			logger.debug("Entering in ODSupplementDaoSql.getSupplementData()");

			DataSet SPResults = new DataSet();
			DbConnection conn = null;
			DbCommand cmd = null;

			try
			{
				DbDataAdapter daOdsup = null;
				DbCommand lSqlComm = null;

				conn = getDatabaseConnection();
				cmd = conn.CreateCommand();
				int SQLparamsCount = 0;
				int counter = 0;

				daOdsup = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

				string permitNameSelect = string.Empty;
				string permitTypeJoinClause = string.Empty;
				// Any direction other than Ascending sorts DESC.
				String strSortOrder = sortDirection.ToString() == "Ascending" ? "ASC" : "DESC";
				// baseJuris limits the permit type join to that jurisdiction's rows. Of those
				// rows, only the one with the highest PERMIT_SEQ_NBR for the permit code is
				// joined.
				String baseJuris = UtilSettings.BaseJuris;

				// The French preference reads PERMIT_NAME_F, but both names are aliased to
				// PERMIT_NAME, so callers see one column name in either language.
				string permitName = languagePreferences.Equals(Constants.LanguagePreferences.FRENCH)
					? "PERMIT_NAME_F"
					: "PERMIT_NAME";

				permitNameSelect = "PT." + permitName + " AS PERMIT_NAME, ";

				// Inner Join for Permit Type
				permitTypeJoinClause = " INNER JOIN coo.CD_PERMIT_TYPE PT ON " +
										 "					  PT.PERMIT_CD = SUP.PERMIT_CD  " +
										 "					  AND PT.PERMIT_SEQ_NBR =  (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = '" + baseJuris + "' AND PERMIT_CD = PT.PERMIT_CD)";

				// The inner SELECT joins each supplement to the client rows with the highest UID1
				// for its account, to the current permit row ODOW, and to the history row HIST
				// with the latest PERMIT_TS. Status, original flag and identical count fall back
				// to HIST when their own ODOW column is null. Effective and expiry dates switch to
				// HIST when ODOW.PERMIT_EFF_DT is null, and expiry takes DT3, else DT2, else DT.
				// string.Format fills {0} and {1}, so any literal brace added to this text must be
				// doubled.
				string strSql = "Select * from (" +
				"				SELECT " +
				"				" + permitNameSelect + " " +
				"				CASE" +
				"					WHEN ODOW.PERMIT_EFF_DT IS NULL THEN" +
				"					(" +
				"						HIST.PERMIT_EFF_DT" +
				"					)" +
				"					ELSE \n ODOW.PERMIT_EFF_DT" +
				"				END AS PERMIT_EFF_DT," +
				"				CASE" +
				"					WHEN ODOW.PERMIT_EFF_DT IS NULL THEN" +
				"					(" +
				"						CASE" +
				"							WHEN HIST.PERMIT_EXP_DT3 IS NOT NULL THEN HIST.PERMIT_EXP_DT3" +
				"							WHEN HIST.PERMIT_EXP_DT2 IS NOT NULL THEN HIST.PERMIT_EXP_DT2" +
				"							ELSE HIST.PERMIT_EXP_DT" +
				"						END" +
				"					)" +
				"					ELSE " +
				"						CASE" +
				"								WHEN ODOW.PERMIT_EXP_DT3 IS NOT NULL THEN ODOW.PERMIT_EXP_DT3" +
				"								WHEN ODOW.PERMIT_EXP_DT2 IS NOT NULL THEN ODOW.PERMIT_EXP_DT2" +
				"								ELSE ODOW.PERMIT_EXP_DT" +
				"						END" +
				"				END AS PERMIT_EXP_DT," +
				"				CASE" +
				"					WHEN ODOW.PERMIT_STATUS IS NULL THEN" +
				"					(" +
				"						HIST.PERMIT_STATUS" +
				"					)" +
				"					ELSE ODOW.PERMIT_STATUS" +
				"				END AS PERMIT_STATUS,	\n" +
				"			" +
				"				CASE" +
				"					WHEN ODOW.ORIGINAL_APPLICATION_F IS NULL THEN" +
				"					(" +
				"						HIST.ORIGINAL_APPLICATION_F" +
				"					)" +
				"					ELSE ODOW.ORIGINAL_APPLICATION_F" +
				"				END AS ORIGINAL_APPLICATION_F," +
				"				CASE" +
				"					WHEN ODOW.NBR_OF_IDENTICAL_PERMIT IS NULL THEN " +
				"					(" +
				"						HIST.NBR_OF_IDENTICAL_PERMIT" +
				"					)" +
				"					ELSE ODOW.NBR_OF_IDENTICAL_PERMIT" +
				"				END AS NBR_OF_IDENTICAL_PERMIT,			" +
				"				SUP.SUP_NBR," +
				"				SUP.SEQ_NBR," +
				"				SUP.APPLICATION_NBR," +
				"				SUP.ACCOUNT_NBR," +
				"				SUP.PERMIT_CCYY," +
				"				SUP.PERMIT_CD," +
				"				SUP.PERMIT_MM," +
				"				SUP.PERMIT_NBR," +
				"				BC.BUS_NAME" +
				"		FROM    coo.MCS_PERMIT_ODOW_SUP SUP " +
				"				INNER JOIN  dbo.MCS_BUS_CLIENT BC ON \n " +
				"							BC.CAN = SUP.ACCOUNT_NBR" +
				"							AND BC.UID1 = (SELECT Max(UID1)" +
				"											FROM dbo.MCS_BUS_CLIENT" +
				"											WHERE CAN = SUP.ACCOUNT_NBR)" +
				"				INNER JOIN  dbo.MCS_CLIENT MC ON  \n " +
				"							MC.CAN = SUP.ACCOUNT_NBR" +
				"							AND MC.UID1 = (SELECT Max(UID1)" +
				"											FROM dbo.MCS_CLIENT" +
				"											WHERE CAN = SUP.ACCOUNT_NBR)" +
				"				" + permitTypeJoinClause + "\n" +
				"				LEFT JOIN  coo.MCS_PERMIT_ODOW ODOW ON\n" +
				"							SUP.ACCOUNT_NBR = ODOW.ACCOUNT_NBR" +
				"							AND SUP.PERMIT_CD = ODOW.PERMIT_CD" +
				"							AND SUP.PERMIT_CCYY = ODOW.PERMIT_CCYY" +
				"							AND SUP.PERMIT_MM = ODOW.PERMIT_MM" +
				"							AND SUP.SEQ_NBR = ODOW.SEQ_NBR" +
				"							AND SUP.SUP_NBR = ODOW.SUP_NBR" +
				"				LEFT JOIN  coo.MCS_PERMIT_ODOW_HIST HIST ON" +
				"												HIST.ACCOUNT_NBR=SUP.ACCOUNT_NBR" +
				"												AND HIST.PERMIT_CD=SUP.PERMIT_CD" +
				"												AND HIST.PERMIT_CCYY=SUP.PERMIT_CCYY \n" +
				"												AND HIST.PERMIT_MM = SUP.PERMIT_MM \n" +
				"												AND HIST.SEQ_NBR=SUP.SEQ_NBR" +
				"												AND HIST.SUP_NBR=SUP.SUP_NBR" +
				"												AND HIST.PERMIT_TS=(SELECT MAX(HIST1.PERMIT_TS) " +
				"                                                                        FROM  coo.MCS_PERMIT_ODOW_HIST HIST1" +
				"							                                            WHERE HIST1.ACCOUNT_NBR=SUP.ACCOUNT_NBR " +
				"							                                            AND HIST1.PERMIT_CD = SUP.PERMIT_CD" +
				"							                                            AND HIST1.PERMIT_CCYY = SUP.PERMIT_CCYY" +
				"							                                            AND HIST1.PERMIT_MM = SUP.PERMIT_MM" +
				"							                                            AND HIST1.SEQ_NBR = SUP.SEQ_NBR        " +
				"							                                            AND HIST1.SUP_NBR = SUP.SUP_NBR)" +
				"						{0}) result" +
				"						{1}";

				String whereClause;
				String whereClause2;

				// An applNbr of 0 or more selects the closed supplements of that application, and
				// the outer filter keeps rows whose resolved ORIGINAL_APPLICATION_F is Y; the
				// outer filter can test that column because the inner query exposes it. A negative
				// applNbr instead keeps, per permit, the closed supplement with the highest
				// SUP_NBR and leaves {1} empty.
				if (applNbr > -1)
				{
					whereClause = " WHERE SUP.APPLICATION_NBR = @APPLICATION_NBR AND SUP.SUP_STAT_IND = '" + ODOWConstants.SupplementStatusCode.CLOSED + "' ";
					whereClause2 = " WHERE  ORIGINAL_APPLICATION_F = 'Y' ";
					SQLparamsCount++;
				}
				else
				{
					whereClause = " WHERE SUP.SUP_NBR = (SELECT Max(SUP_NBR)" +
									"									FROM  coo.MCS_PERMIT_ODOW_SUP" +
									"									WHERE ACCOUNT_NBR = SUP.ACCOUNT_NBR" +
									"										AND PERMIT_CD = SUP.PERMIT_CD" +
									"										AND PERMIT_CCYY = SUP.PERMIT_CCYY" +
									"										AND PERMIT_MM = SUP.PERMIT_MM" +
									"										AND SEQ_NBR = SUP.SEQ_NBR" +
									"										AND SUP_STAT_IND = '" + ODOWConstants.SupplementStatusCode.CLOSED + "')";
					whereClause2 = string.Empty;
				}

				// Each optional filter appends an AND condition and raises SQLparamsCount, and the
				// same tests repeat below, in the same order, to fill the slots. Both sequences
				// must stay in step. For example, applNbr 7 and accountno 100 with nothing else
				// give a count of 2, with APPLICATION_NBR in slot 0 and ACCOUNT_NBR in slot 1.
				if (accountno > 0)
				{
					whereClause = whereClause + " AND SUP.ACCOUNT_NBR = @ACCOUNT_NBR ";
					SQLparamsCount++;
				}

				if (StringUtil.isNotBlank(permitcode))
				{
					whereClause = whereClause + " AND SUP.PERMIT_CD = @PERMIT_CD ";
					SQLparamsCount++;
				}

				if (permityear > 0)
				{
					whereClause = whereClause + " AND SUP.PERMIT_CCYY = @PERMIT_CCYY ";
					SQLparamsCount++;
				}

				if (permitMm > 0)
				{
					whereClause = whereClause + " AND SUP.PERMIT_MM = @PERMIT_MM";
					SQLparamsCount++;
				}

				if (StringUtil.isNotBlank(permitNbr))
				{
					whereClause = whereClause + " AND SUP.PERMIT_NBR = @PERMIT_NBR ";
					SQLparamsCount++;
				}

				if (!StringUtil.isEmpty(userId))
				{
					whereClause = whereClause + " AND SUP.CREATE_USERID = @CREATE_USERID ";
					SQLparamsCount++;
				}

				// The date range applies only when both ends are set, and either end at
				// DateTime.MinValue drops it. For ODOW and HIST separately, a row passes when its
				// effective date is null or its period overlaps the range, meaning the latest
				// expiry is on or after fromdate and the effective date is on or before todate.
				// The four conditions share two parameters, so the count rises by 2.
				if (!(expiryFrom == DateTime.MinValue) && !(expiryto == DateTime.MinValue))
				{
					whereClause = whereClause + " AND (ODOW.PERMIT_EFF_DT IS NULL OR (CASE WHEN ODOW.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN ODOW.PERMIT_EXP_DT2 IS NULL THEN ODOW.PERMIT_EXP_DT ELSE ODOW.PERMIT_EXP_DT2 END) ELSE ODOW.PERMIT_EXP_DT3 END) >= @fromdate )";
					whereClause = whereClause + " AND (ODOW.PERMIT_EFF_DT IS NULL OR ODOW.PERMIT_EFF_DT <= @todate) ";
					whereClause = whereClause + " AND (HIST.PERMIT_EFF_DT IS NULL OR (CASE WHEN HIST.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN HIST.PERMIT_EXP_DT2 IS NULL THEN HIST.PERMIT_EXP_DT ELSE HIST.PERMIT_EXP_DT2 END) ELSE HIST.PERMIT_EXP_DT3 END) >= @fromdate )";
					whereClause = whereClause + " AND (HIST.PERMIT_EFF_DT IS NULL OR HIST.PERMIT_EFF_DT <= @todate) ";
					SQLparamsCount = SQLparamsCount + 2;
				}

				// The business name is matched as a substring, because its value is wrapped in %
				// wildcards when bound below.
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					whereClause = whereClause + " AND BC.BUS_NAME LIKE @BUS_NAME ";
					SQLparamsCount++;
				}

				object[] param = new object[] { 
					whereClause,//0
					whereClause2//1
				};

				// whereClause lands inside the subquery, where table aliases such as SUP, ODOW and
				// HIST are visible. whereClause2 lands after the alias result, where only the
				// selected column names are visible.
				string strFormattedSQLQuery = string.Format(strSql, param);

				lSqlComm = CreateDBCommand(conn, strFormattedSQLQuery);

				// The array is sized from the count gathered while the clauses were built, and
				// counter then walks it from slot 0.
				DbParameter[] dbparam = CreateDBParameter(lSqlComm, SQLparamsCount);

				if (applNbr > -1)
				{
					PopulateDBParameter(dbparam[counter++], "APPLICATION_NBR", applNbr);
				}

				if (accountno > 0)
				{
					PopulateDBParameter(dbparam[counter++], "ACCOUNT_NBR", accountno);
				}

				if (StringUtil.isNotBlank(permitcode))
				{
					PopulateDBParameter(dbparam[counter++], "PERMIT_CD", permitcode);
				}

				if (permityear > 0)
				{
					PopulateDBParameter(dbparam[counter++], "PERMIT_CCYY", permityear);
				}
				if (permitMm > 0)
				{
					PopulateDBParameter(dbparam[counter++], "PERMIT_MM", permitMm);
				}

				if (StringUtil.isNotBlank(permitNbr))
				{
					PopulateDBParameter(dbparam[counter++], "PERMIT_NBR", permitNbr);
				}

				if (!StringUtil.isEmpty(userId))
				{
					PopulateDBParameter(dbparam[counter++], "CREATE_USERID", userId);
				}

				if (!(expiryFrom == DateTime.MinValue) && !(expiryto == DateTime.MinValue))
				{
					// Both dates are bound together, matching the two extra slots counted for the
					// range.
					PopulateDBParameter(dbparam[counter++], "fromdate", expiryFrom);
					PopulateDBParameter(dbparam[counter++], "todate", expiryto);
				}

				if (!StringUtil.isBlank(regName) && regName != null)
				{
					// Surrounding the name with % turns the LIKE into a contains match, so "Acme"
					// also matches "Big Acme Ltd".
					PopulateDBParameter(dbparam[counter++], "BUS_NAME", "%" + regName + "%");
				}

				// A totalCount of -1 or 0 asks for a fresh count over the same filtered query and
				// parameters. Any other value is kept, so later pages skip the count query.
				if ((totalCount == -1) || (totalCount == 0))
				{
					totalCount = givePagedCount(conn, dbparam, strFormattedSQLQuery);
				}

				// givePaged is given the filtered query, its parameters, the start index, the sort
				// column and direction and the block size, and the command it returns becomes the
				// adapter's select command for this page.
				daOdsup.SelectCommand = givePaged(conn, dbparam, strFormattedSQLQuery, CurrentIndex, SortExpression, strSortOrder, blockSize);
				daOdsup.Fill(SPResults);
				logger.debug("Ending in ODSupplementDaoSql.getSupplementData()");
				return SPResults;
			}
			catch (Exception exception)
			{
				Dictionary<string, object> fieldValues = new Dictionary<string, object>();
				fieldValues.Add("accountno", accountno);
				fieldValues.Add("permitcode", permitcode);
				fieldValues.Add("permityear", permityear);
				fieldValues.Add("permitNumber", permitNbr);
				fieldValues.Add("regName", regName);
				fieldValues.Add("expiryFrom", expiryFrom);
				fieldValues.Add("expiryTo", expiryto);
				fieldValues.Add("permitMm" , permitMm);
				logger.fatal("Exception in ODSupplementDaoSql.getSupplementData() -Data[" + StringUtil.GiveStringOfParas(fieldValues)
					+ "] Exception : " + exception);
				throw new DaoException("SQLException : ODSupplementDaoSql.getSupplementData() : " + exception.Message, exception);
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
		}

		/// <summary>
		/// Returns every row the fixed query yields for the six account, permit, sequence,
		/// supplement type and month values, each mapped through rsToDto. If the query yields no
		/// rows, the list comes back empty.
		/// </summary>
		public List<ODSupplementDto> getTotalsupplementsbysuppType(int accountNbr, String permitcd,
		   short permityear, int seqno, String SuppType, short permitMm)
		{
			logger.debug("entering ODSupplementDaoSql.getTotalsupplementsbysuppType()");

			List<ODSupplementDto> lst = new List<ODSupplementDto>();

			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader rs = null;

			Dictionary<string, object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("accountNbr", accountNbr);
			fieldValues.Add("permitcd", permitcd);
			fieldValues.Add("permityear", permityear);
			fieldValues.Add("seqno", seqno);
			fieldValues.Add("SuppType", SuppType);
			fieldValues.Add("permitMm", permitMm);
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_FETCH_TOTAL_SUPPLEMENT);

				// Slots are filled by fixed index, so the array size of 6 must change with any
				// parameter added or removed.
				DbParameter[] dbparam = CreateDBParameter(cmd, 6);
				PopulateDBParameter(dbparam[0], "ACCOUNT_NBR_IN", accountNbr);
				PopulateDBParameter(dbparam[1], "PERMIT_CD", permitcd);
				PopulateDBParameter(dbparam[2], "PERMIT_CCYY", permityear);
				PopulateDBParameter(dbparam[3], "SEQ_NBR", seqno);
				PopulateDBParameter(dbparam[4], "SUP_TYPE_IND", SuppType);
				PopulateDBParameter(dbparam[5], "PERMIT_MM", permitMm);

				cmd.Parameters.AddRange(dbparam);

				rs = cmd.ExecuteReader();
				while (rs.Read())
				{
					lst.Add(rsToDto(rs));
				}
			}
			catch (Exception exc)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getTotalsupplementsbysuppType() -Data[" + StringUtil.GiveStringOfParas(fieldValues)
					+ "] Exception : " + exc);
				throw new DaoException("Exception : ODSupplementDaoSql.getTotalsupplementsbysuppType() : " + exc.Message, exc);
			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}

				if (cmd != null)
				{
					cmd.Cancel();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("exiting ODSupplementDaoSql.getTotalsupplementsbysuppType()" + lst);
			return lst;
		}

		/// <summary>
		/// Reads the supplement that SQL_FETCH_PREV_SUPPLEMENT finds for the permit key and supNbr,
		/// and returns null when the query yields no row.
		/// </summary>
		public ODSupplementDto getPrevsupplement(int accountNbr, String permitcd, short permityear, int seqno,
			short permitMm, short supNbr)
		{
			logger.debug("entering ODSupplementDaoSql.getPrevsupplement()");

			ODSupplementDto dto = null;

			DbConnection conn = null;
			DbCommand cmd = null;
			DbDataReader rs = null;

			Dictionary<string, object> fieldValues = new Dictionary<string, object>();
			fieldValues.Add("accountNbr", accountNbr);
			fieldValues.Add("permitcd", permitcd);
			fieldValues.Add("permityear", permityear);
			fieldValues.Add("seqno", seqno);
			fieldValues.Add("permitMm", permitMm);
			try
			{
				conn = getDatabaseConnection();
				cmd = CreateDBCommand(conn, SQL_FETCH_PREV_SUPPLEMENT);

				// Six slots are bound by fixed position, the last being SUP_NBR, so the array size
				// must track any change to this list.
				DbParameter[] dbparam = CreateDBParameter(cmd, 6);
				PopulateDBParameter(dbparam[0], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(dbparam[1], "PERMIT_CD", permitcd);
				PopulateDBParameter(dbparam[2], "PERMIT_CCYY", permityear);
				PopulateDBParameter(dbparam[3], "SEQ_NBR", seqno);
				PopulateDBParameter(dbparam[4], "PERMIT_MM", permitMm);
				PopulateDBParameter(dbparam[5], "SUP_NBR", supNbr);

				cmd.Parameters.AddRange(dbparam);

				rs = cmd.ExecuteReader();
				// Read is called once, so only the first row is mapped and any later rows are
				// ignored.
				if (rs.Read())
				{
					dto = rsToDto(rs);
				}
			}
			catch (Exception exc)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getPrevsupplement -Data[" + StringUtil.GiveStringOfParas(fieldValues)
					+ "] Exception : " + exc);
				throw new DaoException("Exception : ODSupplementDaoSql.getPrevsupplement() : " + exc.Message, exc);
			}
			finally
			{
				if (rs != null)
				{
					rs.Close();
				}

				if (cmd != null)
				{
					cmd.Cancel();
				}

				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("exiting ODSupplementDaoSql.getPrevsupplement()" + dto);
			return dto;
		}
	}
}
