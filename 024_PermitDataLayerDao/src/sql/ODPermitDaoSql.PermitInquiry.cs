/*
 * Runs a paged permit inquiry, a lookup of permit years for an account, a permit delete and a
 * permit history lookup against the coo schema. Each method opens its own connection from
 * getDatabaseConnection, binds named parameters and closes the connection in a finally block. Each
 * method also logs its inputs on failure and rethrows as DaoException. The inquiry builds its SQL
 * in pieces: a fixed join, one AND clause per filled-in filter, extra tables when load-dimension
 * or route filters are used, then a ROW_NUMBER expression that returns one page. Each filter is
 * tested twice with the same condition, once to add its clause and once to bind its value, so the
 * two tests must stay in step.
 */
using System;
using GenUtil.Dto.OO;
using GenUtil.Util;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;


namespace PermitDataLayer.Dao.sql
{
	public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
	{
		/// <summary>
		/// Returns one page of matching permits as the first table of a new DataSet. Zero,
		/// negative, blank or out-of-range arguments switch their filter off rather than matching
		/// empty values. With no filters set, every permit passing the fixed join conditions is
		/// eligible, ordered by the sort column. IssuedLoc, IssuedDate and the two date bounds
		/// filter the query but are not recorded in searchParams, so they do not show in the
		/// failure log.
		/// </summary>
		public DataSet getDsPermitDtosForInquiry(int can, int AccountNo, string permitno, string permitcd, int permityr, int usdot, string vin, string IssuedLoc, string IssuedDate, string regName, string sortexpression, SortDirection direction, int pagesize, int pageindex, string permitStartDt, string permitEndDt, string loadType, double Length, double Height, double Width, double GrossWeight, string heightComperator, string widthComperator, string lengthComperator, double frontOverHang, double rearOverHang, string frontOverHangComperator, string rearOverHangComperator, string VinId, string UnitNo, string PlateNo, string From, string To)
		{
			logger.debug("Entering in ODPermitDaoSql.getDsPermitDtosForInquiry()");
			// searchParams is read only when the query fails, to write the inputs into the fatal
			// log message.
			Dictionary<string, object> searchParams = new Dictionary<string, object>();
			searchParams.Add("can", can);
			searchParams.Add("AccountNo", AccountNo);
			searchParams.Add("permitno", permitno);
			searchParams.Add("permitcd", permitcd);
			searchParams.Add("permityr", permityr);
			searchParams.Add("usdot", usdot);
			searchParams.Add("regName", regName);
			searchParams.Add("sortexpression", sortexpression);
			searchParams.Add("direction", direction);
			searchParams.Add("pageindex", pageindex);
			searchParams.Add("pagesize", pagesize);
			searchParams.Add("permitStartDt", permitStartDt);
			searchParams.Add("permitEndDt", permitEndDt);
			searchParams.Add("loadType", loadType);
			searchParams.Add("Length", Length);
			searchParams.Add("Height", Height);
			searchParams.Add("Width", Width);
			searchParams.Add("GrossWeight", GrossWeight);
			searchParams.Add("heightComperator", heightComperator);
			searchParams.Add("widthComperator", widthComperator);
			searchParams.Add("lengthComperator", lengthComperator);
			searchParams.Add("frontOverHang", frontOverHang);
			searchParams.Add("frontOverHangComperator", frontOverHangComperator);
			searchParams.Add("rearOverHang", rearOverHang);
			searchParams.Add("rearOverHangComperator", rearOverHangComperator);
			searchParams.Add("VinId", VinId);
			searchParams.Add("UnitNo", UnitNo);
			searchParams.Add("PlateNo", PlateNo);
			searchParams.Add("from", From);
			searchParams.Add("to", To);

			DbConnection cn = null;
			DbCommand cmd = null;
			DataSet ds = new DataSet();
			// Any direction other than Ascending, including the default value, sorts descending.
			string sortOrder = direction == SortDirection.Ascending ? "ASC" : "DESC";

			// Known column names get the alias of the joined table that owns them, because columns
			// such as ACCOUNT_NBR exist in several joined tables. For example "permit_nbr" becomes
			// "A.permit_nbr", and "VIN_ID" becomes "D.VIN_ID". Any other name is left unchanged.
			if (StringUtil.equalsIgnoreCaseOr(sortexpression, "ACCOUNT_NBR", "PERMIT_NBR", "SEQ_NBR", "PERMIT_CCYY", "PERMIT_CD"))
			{
				sortexpression = "A." + sortexpression;
			}
			else if (StringUtil.equalsIgnoreCaseOr(sortexpression, "SUP_NBR"))
			{
				sortexpression = "B." + sortexpression;
			}
			else if (StringUtil.equalsIgnoreCaseOr(sortexpression, "UNIT_NBR"))
			{
				sortexpression = "D." + sortexpression;
			}
			else if (StringUtil.equalsIgnoreCaseOr(sortexpression, "VIN_ID"))
			{
				sortexpression = "D." + sortexpression;
			}
			// The sort column is pasted into the SQL text, not bound, so only letters, digits,
			// underscores and dots are accepted. Null or anything else, such as "PERMIT_NBR DESC"
			// with its space, falls back to A.ACCOUNT_NBR.
			if (sortexpression == null || !Regex.IsMatch(sortexpression, "^[A-Za-z0-9_.]+$"))
			{
				sortexpression = "A.ACCOUNT_NBR";
			}
			// A permit number of "0" counts as no permit number.
			bool hasPermitNo = StringUtil.isNotBlank(permitno) && permitno != "0";
			string sqlSelect = "";
			// The common table expression numbers every matching row in the requested order. Its
			// closing parenthesis is added only after the WHERE text is complete.
			string sqlCountAndSelect = @"WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression +
				" " + sortOrder +
				")Row" +
				",A.ACCOUNT_NBR, A.PERMIT_NBR ,D.VIN_ID,D.UNIT_NBR,A.PERMIT_CD,A.PERMIT_CCYY,A.SEQ_NBR,B.SUP_NBR,A.PERMIT_STATUS,A.PERMIT_ISSUE_TS,BC.BUS_NAME,B.SUP_TYPE_IND";
			string from = " FROM coo.MCS_PERMIT_ODOW A,coo.MCS_PERMIT_ODOW_SUP B,coo.MCS_PERMIT_ODOW_VEH C, coo.MCS_PERMIT_VEH D, coo.MCS_PERMIT_BUS_CLIENT BC, coo.MCS_PERMIT_CLIENT PC ";
			// The joins keep only vehicle rows whose unit is 'PU1' or 'TRP'. Through the MAX
			// subqueries they also keep only the highest BUS_UID business row and the highest
			// ACCOUNT_UID client row per account, so each supplement appears once per qualifying
			// vehicle.
			string SqlSearch = " where A.Account_nbr = B.Account_nbr" +
				" and  A.PERMIT_CD = B.PERMIT_CD" +
				" and  A.PERMIT_CCYY = B.PERMIT_CCYY" +
				" and  A.SEQ_NBR = B.SEQ_NBR" +
				" and  B.ACCOUNT_NBR = C.ACCOUNT_NBR" +
				" and  B.PERMIT_CD = C.PERMIT_CD" +
				" and  B.PERMIT_CCYY = C.PERMIT_CCYY" +
				" and  B.SEQ_NBR = C.SEQ_NBR" +
				" and  B.SUP_NBR = C.AMENDMENT_NBR" +
				" and  c.veh_id = d.veh_id and  c.VEH_UID = d.UID1" +
				" and  (c.UNIT_NBR = 'PU1' or c.UNIT_NBR = 'TRP') " +
				" and  BC.ACCOUNT_NBR = B.ACCOUNT_NBR" +
				" and  BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = B.ACCOUNT_NBR) " +
				" and BC.ACCOUNT_NBR = PC.ACCOUNT_NBR " +
				" AND PC.ACCOUNT_UID = (SELECT MAX(ACCOUNT_UID) FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = PC.ACCOUNT_NBR)";
			try
			{
				cn = getDatabaseConnection();
				DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
				// parameterCount counts the placeholders added below and later sizes the parameter
				// array, so every appended placeholder must increment it exactly once.
				int parameterCount = 0;
				if (AccountNo > 0)
				{
					SqlSearch += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
					parameterCount++;
				}
				if (can > 0)
				{
					SqlSearch += " AND PC.MCS_CAN = @MCS_CAN ";
					parameterCount++;
				}
				if (hasPermitNo)
				{
					SqlSearch += " AND A.PERMIT_NBR = @PERMIT_NBR ";
					parameterCount++;
				}
				if (StringUtil.isNotBlank(permitcd))
				{
					SqlSearch += " AND A.PERMIT_CD = @PERMIT_CD ";
					parameterCount++;
				}
				if (permityr > 0)
				{
					SqlSearch += "AND A.PERMIT_CCYY = @PERMIT_CCYY";
					parameterCount++;
				}
				// Only a positive USDOT number filters; 0 and negatives are ignored.
				if (usdot > -1 && usdot != 0)
				{
					SqlSearch += " AND PC.USDOT_NBR = @USDOT_NBR ";
					parameterCount++;
				}
				if (StringUtil.isNotBlank(VinId))
				{
					SqlSearch += " AND D.VIN_ID = @VIN_ID";
					parameterCount++;
				}
				if (StringUtil.isNotBlank(PlateNo))
				{
					SqlSearch += " AND D.LICENSE_NBR = @LICENSE_NBR";
					parameterCount++;
				}
				if (StringUtil.isNotBlank(UnitNo))
				{
					SqlSearch += " AND D.UNIT_NBR = @UNIT_NBR";
					parameterCount++;
				}
				if (StringUtil.isNotBlank(IssuedLoc))
				{
					SqlSearch += " AND A.ISSUED_TO = @ISSUED_TO ";
					parameterCount++;
				}
				if (StringUtil.isDateInRange(IssuedDate))
				{
					// Style 21 renders as yyyy-mm-dd followed by the time, so CHAR(10) keeps only
					// the date and the time of issue is ignored.
					SqlSearch += " AND CONVERT(CHAR(10),A.PERMIT_ISSUE_TS,21) = CONVERT(CHAR(10),@PERMIT_ISSUE_TS,21)";
					parameterCount++;
				}
				if (StringUtil.isDateInRange(permitStartDt))
				{
					// The effective date is compared as a yyyy-mm-dd string against the parameter,
					// which is formatted the same way when bound.
					SqlSearch += " AND CONVERT(CHAR(10), CAST(A.PERMIT_EFF_DT as DATETIME), 21) = @PERMIT_EFF_DT";
					parameterCount++;
				}
				if (StringUtil.isDateInRange(permitEndDt))
				{
					SqlSearch += " AND CONVERT(CHAR(10),A.PERMIT_EXP_DT,21) = CONVERT(CHAR(10),@PERMIT_EXP_DT,21)";
					parameterCount++;
				}
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					// The name is matched as a prefix because the bound value gets a trailing %.
					SqlSearch = SqlSearch + " AND BC.BUS_NAME LIKE @BUS_NAME ";
					parameterCount++;
				}
				if (!StringUtil.isBlank(loadType) && loadType != null)
				{
					// Alias L exists only because the load-dimension table is joined further down
					// under a condition that includes loadType.
					SqlSearch = SqlSearch + " AND L.LD_CD LIKE  @LD_CD ";
					parameterCount++;
				}
				if (Length > 0)
				{
					// The comparator goes through safeComparator before it enters the SQL text,
					// while the measured value itself stays a bound parameter.
					SqlSearch = SqlSearch + " AND A.OA_LENGTH " + safeComparator(lengthComperator) + " @OA_LENGTH";
					parameterCount++;
				}
				if (Width > 0)
				{
					SqlSearch = SqlSearch + " AND A.OA_WIDTH " + safeComparator(widthComperator) + " @OA_WIDTH";
					parameterCount++;
				}
				if (Height > 0)
				{
					SqlSearch = SqlSearch + " AND A.OA_HEIGHT " + safeComparator(heightComperator) + " @OA_HEIGHT";
					parameterCount++;
				}
				if (GrossWeight > 0)
				{
					SqlSearch += " AND A.GROSS_WGT = @GROSS_WGT ";
					parameterCount++;
				}
				if (frontOverHang > 0)
				{
					SqlSearch += " AND L.FNT_OH " + safeComparator(frontOverHangComperator) + " @FNT_OH ";
					parameterCount++;
				}
				if (rearOverHang > 0)
				{
					SqlSearch += " AND L.RAR_OH " + safeComparator(rearOverHangComperator) + " @RAR_OH ";
					parameterCount++;
				}
				// The load-dimension table is joined only when a filter that uses it, or one of
				// the size and weight filters, is set, so unfiltered searches skip that join.
				if (!StringUtil.isBlank(loadType) || Length > 0 || Height > 0 || Width > 0 || GrossWeight > 0 || frontOverHang > 0 || rearOverHang > 0)
				{
					from += ", coo.MCS_PERMIT_ODOW_LOAD_DIM L ";
					SqlSearch += " AND B.LD_UID = L.LD_UID ";
				}
				// From is bound with a trailing % and To with a leading %, so the route sequence
				// must start with From and end with To. With both set, both conditions must hold.
				if (StringUtil.isNotBlank(From))
				{
					SqlSearch += " AND R.R_SEQ Like @R_SEQ_FROM";
					parameterCount++;
				}
				if (StringUtil.isNotBlank(To))
				{
					SqlSearch += " AND R.R_SEQ Like @R_SEQ_TO";
					parameterCount++;
				}
				// Route rows are linked only when a route filter is used, and supplements without
				// a positive ROUTE_UID are then excluded.
				if (StringUtil.isNotBlank(From) || StringUtil.isNotBlank(To))
				{
					SqlSearch += " AND R.R_UID = B.ROUTE_UID AND B.ROUTE_UID > 0 and B.ROUTE_UID is not null ";
				}
				if (StringUtil.isNotBlank(From) || StringUtil.isNotBlank(To))
				{
					from += ", coo.MCS_PERMIT_ROUTE R ";
				}
				// FROM is prepended only now because the conditional branches above may have
				// appended the L and R tables to it.
				SqlSearch = from + SqlSearch;
				sqlSelect = sqlCountAndSelect + SqlSearch + ")";

				// Page bounds are inclusive and one-based. For example, PageIndex 3 with PageSize
				// 20 gives (3-1)*20+1 = 41 through 3*20 = 60.
				sqlSelect += " SELECT *  FROM TempEntries  WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";

				cmd = CreateDBCommand(cn, sqlSelect);
				// Two more slots are reserved for PageIndex and PageSize, which are always bound.
				parameterCount = parameterCount + 2;

				DbParameter[] dbParameters = CreateDBParameter(cmd, parameterCount);
				// i advances only for filters that are bound, so parameters fill the array densely
				// in the order of the tests below.
				int i = 0;
				if (can > 0)
				{
					PopulateDBParameter(dbParameters[i++], "MCS_CAN", can);
				}
				if (AccountNo > 0)
				{
					PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", AccountNo);
				}
				if (hasPermitNo)
				{
					PopulateDBParameter(dbParameters[i++], "PERMIT_NBR", permitno);
				}
				if (StringUtil.isNotBlank(permitcd))
				{
					PopulateDBParameter(dbParameters[i++], "PERMIT_CD", permitcd);
				}
				if (permityr > 0)
				{
					PopulateDBParameter(dbParameters[i++], "PERMIT_CCYY", permityr);
				}
				if (usdot > -1 && usdot != 0)
				{
					PopulateDBParameter(dbParameters[i++], "USDOT_NBR", usdot);
				}
				if (StringUtil.isNotBlank(VinId))
				{
					PopulateDBParameter(dbParameters[i++], "VIN_ID", VinId);
				}
				if (StringUtil.isNotBlank(PlateNo))
				{
					PopulateDBParameter(dbParameters[i++], "LICENSE_NBR", PlateNo);
				}
				if (StringUtil.isNotBlank(UnitNo))
				{
					PopulateDBParameter(dbParameters[i++], "UNIT_NBR", UnitNo);
				}
				if (StringUtil.isNotBlank(IssuedLoc))
				{
					PopulateDBParameterToUpper(dbParameters[i++], "ISSUED_TO", IssuedLoc);
				}
				if (StringUtil.isDateInRange(IssuedDate))
				{
					// The date strings are parsed with Convert.ToDateTime, which uses the current
					// culture, then formatted as yyyy-MM-dd to match the CONVERT style-21
					// comparison.
					PopulateDBParameter(dbParameters[i++], "PERMIT_ISSUE_TS", Convert.ToDateTime(IssuedDate).ToString("yyyy-MM-dd"));
				}
				if (StringUtil.isDateInRange(permitStartDt))
				{
					PopulateDBParameter(dbParameters[i++], "PERMIT_EFF_DT", Convert.ToDateTime(permitStartDt).ToString("yyyy-MM-dd"));
				}
				if (StringUtil.isDateInRange(permitEndDt))
				{
					PopulateDBParameter(dbParameters[i++], "PERMIT_EXP_DT", Convert.ToDateTime(permitEndDt).ToString("yyyy-MM-dd"));
				}
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					PopulateDBParameter(dbParameters[i++], "BUS_NAME", regName + "%");
				}
				if (!StringUtil.isBlank(loadType) && loadType != null)
				{
					// The load code is wrapped in % on both sides, so it matches anywhere in
					// LD_CD.
					PopulateDBParameter(dbParameters[i++], "LD_CD", "%" + loadType + "%");
				}
				if (Length > 0)
				{
					PopulateDBParameter(dbParameters[i], "OA_LENGTH", Length);
					i++;
				}
				if (Height > 0)
				{
					PopulateDBParameter(dbParameters[i], "OA_HEIGHT", Height);
					i++;
				}
				if (Width > 0)
				{
					PopulateDBParameter(dbParameters[i], "OA_WIDTH", Width);
					i++;
				}
				if (GrossWeight > 0)
				{
					PopulateDBParameter(dbParameters[i], "GROSS_WGT", GrossWeight);
					i++;
				}
				if (frontOverHang > 0)
				{
					PopulateDBParameter(dbParameters[i], "FNT_OH", frontOverHang);
					i++;
				}
				if (rearOverHang > 0)
				{
					PopulateDBParameter(dbParameters[i], "RAR_OH", rearOverHang);
					i++;
				}
				if (StringUtil.isNotBlank(From))
				{
					PopulateDBParameter(dbParameters[i++], "R_SEQ_FROM", From + "%");
				}
				if (StringUtil.isNotBlank(To))
				{
					PopulateDBParameter(dbParameters[i++], "R_SEQ_TO", "%" + To);
				}
				// The page parameters always take the last two slots, after all optional filters.
				PopulateDBParameter(dbParameters[i++], "PageIndex", pageindex);
				PopulateDBParameter(dbParameters[i++], "PageSize", pagesize);
				cmd.Parameters.AddRange(dbParameters);
				adapter.SelectCommand = cmd;
				// Fill runs the paged select and puts the rows into a new table of ds.
				adapter.Fill(ds);

			}
			catch (Exception e)
			{
				logger.fatal("Exception occurred in ODPermitDaoSql.getDsPermitDtosForInquiry()-Data[" + StringUtil.GiveStringOfParas(searchParams) + "] : " + e.Message, e);
				throw new DaoException("Exception : ODPermitDaoSql.getDsPermitDtosForInquiry() : " + e.Message, e);
			}
			finally
			{
				// The connection is closed only if it is not already closed, on both success and
				// failure.
				if (cn != null && cn.State != ConnectionState.Closed)
				{
					cn.Close();
				}
			}
			logger.debug("Ending in ODPermitDaoSql.getDsPermitDtosForInquiry() ");
			return ds;
		}

		/// <summary>
		/// Returns the trimmed comparator only when it is one of the seven listed operators,
		/// because the result is concatenated into SQL text. Anything else, including null or
		/// blank, becomes "=". For example, " &gt;= " gives "&gt;=", while "LIKE" gives "=".
		/// </summary>
		private static string safeComparator(string comparator)
		{
			string trimmed = comparator == null ? "" : comparator.Trim();
			switch (trimmed)
			{
				case "=":
				case "<":
				case ">":
				case "<=":
				case ">=":
				case "<>":
				case "!=":
					return trimmed;
				default:
					return "=";
			}
		}

		/// <summary>
		/// Gets the permit years of an account from the database
		/// </summary>
		/// <param name="accountNbr">account number</param>
		/// <returns>returns an array of year</returns>
		public int[] searchUniquepPermitYears(int accountNbr)
		{
			logger.debug("Entering ODPermitDaoSql.searchUniquepPermitYears()");

			// Collects one year per row returned by SQL_SEARCH_PERMIT_YEAR. Years are kept in
			// reader order, and no duplicates are removed in this method.
			List<int> permityear = new List<int>();
			DbConnection cn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;
			Dictionary<string, object> searchParams = new Dictionary<string, object>();
			searchParams.Add("accountNbr", accountNbr);
			try
			{
				cn = getDatabaseConnection();
				cmd = CreateDBCommand(cn, SQL_SEARCH_PERMIT_YEAR);
				DbParameter[] dbParameters = CreateDBParameter(cmd, 1);
				PopulateDBParameter(dbParameters[0], "ACCOUNT_NBR", accountNbr);
				cmd.Parameters.AddRange(dbParameters);
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					// Convert.ToInt32 throws on a DBNull year, which ends up as DaoException.
					permityear.Add(Convert.ToInt32(dr["PERMIT_CCYY"]));
				}


			}
			catch (Exception e)
			{
				logger.fatal("Exception occured in ODPermitDaoSql.searchUniquepPermitYears()-Data[" + StringUtil.GiveStringOfParas(searchParams) + "] : " + e.Message, e);
				throw new DaoException("SQLException : ODPermitDaoSql.searchUniquepPermitYears() : " + e.Message, e);
			}
			finally
			{
				// The reader is closed before the command and connection it depends on. Each step
				// is skipped if its object was never created.
				if (dr != null)
				{
					dr.Close();
				}
				if (cmd != null)
				{
					cmd.Cancel();
				}
				if (cn != null)
				{
					cn.Close();
				}
			}
			logger.debug("Exiting ODPermitDaoSql.searchUniquepPermitYears()");
			return permityear.ToArray();
		}
		/// <summary>
		/// To Delete ODOW Permits
		/// </summary>
		public void deletePermitOdow(int accountNumber, short permityear, int seqno, string permitcode, short permitMm)
		{
			logger.debug("Entering ODPermitDaoSql.deletePermitOdow()");

			DbConnection cn = null;
			DbCommand cmdDelete = null;
			Dictionary<string, object> inputParameterDictionary = new Dictionary<string, object>();
			inputParameterDictionary.Add("accountNumber", accountNumber);
			inputParameterDictionary.Add("permitcode", permitcode);
			inputParameterDictionary.Add("permityear", permityear);
			inputParameterDictionary.Add("seqno", seqno);
			inputParameterDictionary.Add("permitMm", permitMm);

			try
			{
				cn = getDatabaseConnection();

				// The delete is keyed on account, permit code, year, sequence and month, all bound
				// as named parameters.
				cmdDelete = CreateDBCommand(cn, SQL_DELETE_PERMIT_ODOW);
				DbParameter[] params2 = CreateDBParameter(cmdDelete, 5);
				PopulateDBParameter(params2[0], "ACCOUNT_NBR", accountNumber);
				PopulateDBParameter(params2[1], "PERMIT_CD", permitcode);
				PopulateDBParameter(params2[2], "PERMIT_CCYY", permityear);
				PopulateDBParameter(params2[3], "SEQ_NBR", seqno);
				PopulateDBParameter(params2[4], "PERMIT_MM", permitMm);

				cmdDelete.Parameters.AddRange(params2);
				// The affected row count is not checked, so deleting a permit that does not exist
				// completes without error.
				cmdDelete.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				logger.fatal("Exception occured in ODPermitDaoSql.deletePermitOdow()-Data[" + StringUtil.GiveStringOfParas(inputParameterDictionary) + "] :" + ex.Message, ex);
				throw new DaoException("Exception : ODPermitDaoSql.deletePermitOdow() : " + ex.Message, ex);
			}
			finally
			{
				// The command is disposed here, while the read methods in this class cancel theirs
				// instead.
				if (cmdDelete != null)
				{
					cmdDelete.Dispose();
				}
				if (cn != null)
				{
					cn.Close();
				}
			}
			logger.debug("Exiting ODPermitDaoSql.deletePermitOdow()");
		}

		/// <summary>
		/// Returns the history record for the given permit key, timestamp and month, or null when
		/// no row matches. Only the first row the reader yields is used.
		/// </summary>
		public ODPermitHistDto getPermitHistDto(int accountNo, string permitCode, short year, int seqNo, DateTime permitts, short permitMm)
		{
			logger.debug("Entering ODPermitDaoSql.getPermitHistDto()");
			DbConnection cn = null;
			DbCommand cmd = null;
			DbDataReader dr = null;
			ODPermitHistDto dto = null;
			Dictionary<string, object> searchParams = new Dictionary<string, object>();
			searchParams.Add("ACCOUNT_NBR", accountNo);
			searchParams.Add("PERMIT_CD", permitCode);
			searchParams.Add("PERMIT_CCYY", year);
			searchParams.Add("SEQ_NBR", seqNo);
			searchParams.Add("PERMIT_TS", permitts);
			// i indexes the first five parameters; the sixth is placed directly at index 5, which
			// is where i stands after five increments.
			int i = 0;
			searchParams.Add("permitMm", permitMm);

			try
			{
				cn = getDatabaseConnection();
				cmd = CreateDBCommand(cn, SQL_GET_PERMIT_HIST_DTO);
				DbParameter[] dbParameters = CreateDBParameter(cmd, 6);
				PopulateDBParameter(dbParameters[i++], "ACCOUNT_NBR", accountNo);
				PopulateDBParameter(dbParameters[i++], "PERMIT_CD", permitCode);
				PopulateDBParameter(dbParameters[i++], "PERMIT_CCYY", year);
				PopulateDBParameter(dbParameters[i++], "SEQ_NBR", seqNo);
				PopulateDBParameter(dbParameters[i++], "PERMIT_TS", permitts);
				PopulateDBParameter(dbParameters[5], "PERMIT_MM", permitMm);

				cmd.Parameters.AddRange(dbParameters);

				dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					dto = new ODPermitHistDto();
					// The instance created on the line above is replaced by the one rsToHistDto
					// returns from the current reader row.
					dto = rsToHistDto(dr);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Excepton ODPermitDaoSql.getPermitHistDto()-Data[" + StringUtil.GiveStringOfParas(searchParams) + "]" + e.Message, e);
				throw new DaoException("Exception : ODPermitDaoSql.getPermitHistDto() : " + e.Message, e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				if (cmd != null)
				{
					cmd.Cancel();
				}
				if (cn != null)
				{
					cn.Close();
				}

			}
			logger.debug("Exiting ODPermitDaoSql.getPermitHistDto()");
			// dto is still null here if the reader returned no rows.
			return dto;
		}
	}
}
