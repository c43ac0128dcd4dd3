/*
 * Runs two report queries over permit supplements and turns the results into a DataSet or a list
 * of LedgerReportVO objects. getDataforEscortType builds one SQL text for PR permits and one for
 * SN and CF permits, adds the same filters to both, joins them with UNION and fills a single
 * table. getAllsupplementforLedgerReport adds filters to one of two class-level base queries and
 * maps each reader row into a LedgerReportVO. Both methods first count the active filters to size
 * a parameter array, then fill that array by repeating the same checks in the same order. Both
 * close the connection in finally and wrap any failure in a DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI.WebControls;
using GenUtil.Util;
using PermitGenUtil.Util;
namespace PermitDataLayer.Dao.sql
{
	public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
	{
		/// <summary>
		/// Finds escort-requiring supplements by unioning PR permits (prPermitSql) with SN and CF permits
		/// (snCfPermitSql). DateTime.MinValue on either date and a blank origin, destination or legalName
		/// each mean "no filter". Returns a single table in the DataSet.
		/// </summary>
		public DataSet getDataforEscortType(DateTime fromTravelDate, DateTime toTravelDate, string legalName, string origin, string destination, string escortType)
		{
			logger.debug("Entering in ODSupplementDao.getDataforEscortType()");
			DataSet dataSet = new DataSet();
			DbConnection dbConnection = null;
			// Holds the inputs only so the catch block can write them into the fatal log message.
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("fromTravelDate", fromTravelDate);
			dictionary.Add("toTravelDate", toTravelDate);
			dictionary.Add("legalName", legalName);
			dictionary.Add("origin", origin);
			dictionary.Add("destination", destination);
			dictionary.Add("escortType", escortType);
			try
			{
				DbDataAdapter dbDataAdapter = null;
				DbCommand dbCommand = null;
				// The escort code is matched against OP, PC and PR ignoring case. A recognised
				// code becomes a one-item IN list, so "PC" becomes 'PC'. Any other value falls
				// back to all three codes.
				if (StringUtil.equalsIgnoreCaseOr(escortType, new string[3]
				{
					"OP",
					"PC",
					"PR"
				}))
				{
					escortType = "'" + escortType + "'";
				}
				else
				{
					escortType = " 'OP','PC','PR' ";
				}
				// PR permits only. GROUP BY gives one row per supplement key and escort type, and
				// MAX picks one value for every other column. The client join takes the row with
				// the highest UID1 and the route join the highest SEQ_NBR. Width joins the
				// multi-lane and two-lane widths as "a - b". TravelDateRange shows only the first
				// period as dd/mm/yyyy (style 103). Wrapping everything in the derived table
				// Escort lets the appended WHERE use aliases such as efectivedate1 and Origin.
				string prPermitSql = "SELECT *\r\nFROM   (SELECT DISTINCT sup.ACCOUNT_NBR      AS AccountNbr,\r\n\t\t\t\t\t\t sup.PERMIT_CD,\r\n\t\t\t\t\t\t  sup.PERMIT_MM,\r\n\t\t\t\t\t\t  sup.PERMIT_CCYY,\r\n\t\t\t\t\t\t  sup.SUP_NBR,\r\n\t\t\t\t\t\t  sup.SEQ_NBR,\r\n\t\t\t\t\t   MAX( sup.PERMIT_SEQ_NBR) PermitSeqNo,\r\n\t\t\t\t\t\tMAX( permit.PERMIT_EFF_DT) efectivedate1,\r\n\t\t\t\t\t\t MAX( permit.PERMIT_EXP_DT) expirydate1,\r\n\t\t\t\t\t   MAX(  permit.PERMIT_EFF_DT2) efectivedate2,\r\n\t\t\t\t\t   MAX(  permit.PERMIT_EXP_DT2) expirydate2,\r\n\t\t\t\t\t   MAX(  permit.PERMIT_EFF_DT3) efectivedate3,\r\n\t\t\t\t\t   MAX(  permit.PERMIT_EXP_DT3) expirydate3,\r\n\t\t\t\t\t   MAX( ( CONVERT(VARCHAR(10), permit.PERMIT_EFF_DT,103) + ' - ' + CONVERT(VARCHAR(10), permit.PERMIT_EXP_DT, 103))) AS TravelDateRange,\r\n\t\t\t\t\t   MAX( client.BUS_NAME)         AS LegalName,\r\n\t\t\t\t\t   MAX( rout.ORIGIN         )    AS Origin,\r\n\t\t\t\t\t   MAX( rout.DESTINATION    )   AS Destination,\r\n\t\t\t\t\t   MAX( rout.TOTAL_DIST     )    AS TravelDistance,\r\n\t\t\t\t\t\tcond.ESCORT_TYPE        AS EscortCategery,\r\n\t\t\t\t\t  MAX( bridge.N_AGVWR )         AS NAGWVR,\r\n\t\t\t\t\t\tMAX( bridge.R_AGVWR )         AS RAGWVR,\r\n\t\t\t\t\t\t MAX( bridge.E_AGVWR )         AS EAGWVR,\r\n\t\t\t\t\t   MAX(bridge.N_TOTAL_GVW)      AS NTotalWeight,\r\n\t\t\t\t\t\tMAX(bridge.R_TOTAL_GVW)      AS RTotalWeight,\r\n\t\t\t\t\t\tMAX(bridge.E_TOTAL_GVW)      AS ETotalWeight,\r\n\t\t\t\t\t   MAX( loadchart.ALLWD_HEIGHT)  AS OverallHeight,\r\n\t\t\t\t\t   MAX( loadchart.ALLWD_LENGTH)  AS OverallLength,\r\n\t\t\t\t\t\tCONVERT(VARCHAR, MAX(loadchart.ALLWD_WIDTH_MULTI_LANE)) + ' - ' + CONVERT(VARCHAR,MAX( loadchart.ALLWD_WIDTH_TWO_LANE) )   AS OverallWidth\r\n\t\tFROM coo.MCS_PERMIT_ODOW permit\r\n\t\t\t   INNER JOIN coo.MCS_PERMIT_ODOW_SUP sup\r\n\t\t\t\t\t   ON permit.ACCOUNT_NBR = sup.ACCOUNT_NBR\r\n\t\t\t\t\t\t  AND permit.PERMIT_CD = sup.PERMIT_CD\r\n\t\t\t\t\t\t  AND permit.PERMIT_MM = sup.PERMIT_MM\r\n\t\t\t\t\t\t  AND permit.PERMIT_CCYY = sup.PERMIT_CCYY\r\n\t\t\t\t\t\t  AND permit.SUP_NBR = sup.SUP_NBR\r\n\t\t\t\t\t\t  AND permit.SEQ_NBR = sup.SEQ_NBR\r\n\t\t\t\t\t\t  AND permit.PERMIT_CD like 'pr%'\r\n\t\t\t   INNER JOIN dbo.MCS_BUS_CLIENT client\r\n\t\t\t\t\t   ON client.CAN = permit.ACCOUNT_NBR\r\n\t\t\t\t\t\t  AND client.UID1 = (SELECT Max(UID1)\r\n\t\t\t\t\t\t\t\t\t\t\tFROM   MCS_BUS_CLIENT\r\n\t\t\t\t\t\t\t\t\t\t\tWHERE  CAN = sup.ACCOUNT_NBR)\r\n\t\t\t   INNER JOIN coo.MCS_PERMIT_ROUTE rout\r\n\t\t\t\t\t   ON rout.ROUTE_UID = sup.ROUTE_UID\r\n\t\t\t\t\t\t  AND rout.SEQ_NBR = (SELECT Max(seq_nbr)\r\n\t\t\t\t\t\t\t\t\t\t\t  FROM   coo.MCS_PERMIT_ROUTE\r\n\t\t\t\t\t\t\t\t\t\t\t  WHERE  route_UID = rout.ROUTE_UID)\r\n\t\t\t   INNER JOIN coo.MCS_PERMIT_ODOW_COND cond\r\n\t\t\t\t\t   ON cond.ACCOUNT_NBR = permit.ACCOUNT_NBR\r\n\t\t\t\t\t\t  AND cond.PERMIT_CD = permit.PERMIT_CD\r\n\t\t\t\t\t\t  AND cond.PERMIT_CCYY = permit.PERMIT_CCYY\r\n\t\t\t\t\t\t  AND cond.PERMIT_MM = permit.PERMIT_MM\r\n\t\t\t\t\t\t  AND cond.SEQ_NBR = permit.SEQ_NBR\r\n\t\t\t\t\t\t  AND cond.SUP_NBR = permit.SUP_NBR\r\n\t\t\t\t\t\t  AND cond.ESCORT_TYPE IN ( " + escortType + " )\r\n\t\t\t\t\t\t  AND cond.COND_APPLY_F='Y'  \r\n\t\t\t   INNER JOIN coo.MCS_PERMIT_ODOW_LOAD_DIM loaddim\r\n\t\t\t\t\t   ON loaddim.LD_UID = sup.LD_UID\r\n\t\t\t   INNER JOIN coo.MCS_PERMIT_LOAD_CHART_VAL loadchart\r\n\t\t\t\t\t   ON loadchart.LOAD_CHART_UID = loaddim.LOAD_CHART_UID\r\n\t\t\t   LEFT JOIN coo.MCS_PERMIT_BRIDGE_CALC bridge\r\n\t\t\t\t\t  ON bridge.AXLE_UID = loadchart.AXLE_UID GROUP BY sup.ACCOUNT_NBR, sup.PERMIT_CD,\r\n\t\t\t\t\t\t  sup.PERMIT_MM,\r\n\t\t\t\t\t\t  sup.PERMIT_CCYY,\r\n\t\t\t\t\t\t  sup.SUP_NBR,\r\n\t\t\t\t\t\t  sup.SEQ_NBR, cond.ESCORT_TYPE ) AS Escort ";
				// SN and CF permits, with the same column list and order as the PR query so the
				// UNION lines up. Dimensions come straight from the load-dimension row, and the
				// bridge join uses its AXLE_UID. TravelDateRange adds the second and third periods
				// when present, giving "d1 - d2 AND d3 - d4" for a two-period permit.
				string snCfPermitSql = "SELECT * FROM (SELECT distinct  \r\n\t   sup.ACCOUNT_NBR as AccountNbr,\r\n\t   sup.PERMIT_CD,\r\n\t   sup.PERMIT_MM,\r\n\t   sup.PERMIT_CCYY,\r\n\t   sup.SUP_NBR,\r\n\t   sup.SEQ_NBR,\r\n\t  MAX( sup.PERMIT_SEQ_NBR) PermitSeqNo,\r\n\t MAX(  permit.PERMIT_EFF_DT) efectivedate1,\r\n\t MAX( permit.PERMIT_EXP_DT ) expirydate1,\r\n\t MAX( permit.PERMIT_EFF_DT2 ) efectivedate2,\r\n\t MAX( permit.PERMIT_EXP_DT2) expirydate2,\r\n\t MAX(  permit.PERMIT_EFF_DT3) efectivedate3,\r\n\t MAX(  permit.PERMIT_EXP_DT3) expirydate3,\r\n\t   MAX((Convert(varchar(10),permit.PERMIT_EFF_DT,103) + ' - ' + Convert(varchar(10), permit.PERMIT_EXP_DT,103) +\r\n\t\tcase when permit.PERMIT_EFF_DT2 IS not null then ' AND ' + Convert(varchar(10), permit.PERMIT_EFF_DT2,103) else '' END  \r\n\t\t+ case when permit.PERMIT_EXP_DT2 IS not null then ' - ' + Convert(varchar(10), permit.PERMIT_EXP_DT2,103) else '' END +\r\n\t\tcase when permit.PERMIT_EFF_DT3 IS not null then ' AND ' + Convert(varchar(10), permit.PERMIT_EFF_DT3,103) else '' END  \r\n\t\t+ case when permit.PERMIT_EXP_DT3 IS not null then ' - ' + Convert(varchar(10), permit.PERMIT_EXP_DT3,103) else '' END\r\n\t   )) as TravelDateRange,\r\n\t MAX(  client.BUS_NAME) as LegalName,\r\n\t  MAX( rout.ORIGIN) as Origin,\r\n\t MAX(  rout.DESTINATION) as Destination,\r\n\t MAX(  rout.TOTAL_DIST) as TravelDistance,\r\n\t   cond.ESCORT_TYPE as EscortCategery,\r\n\t   MAX( bridge.N_AGVWR )         AS NAGWVR,\r\n\t MAX( bridge.R_AGVWR )         AS RAGWVR,\r\n\t  MAX( bridge.E_AGVWR )         AS EAGWVR,\r\n\t  MAX(bridge.N_TOTAL_GVW)      AS NTotalWeight,\r\n\t  MAX(bridge.R_TOTAL_GVW)      AS RTotalWeight,\r\n\t  MAX(bridge.E_TOTAL_GVW)      AS ETotalWeight,\r\n\t  MAX( loaddim.OVER_ALL_HEIGHT) as OverallHeight,\r\n\t  MAX( loaddim.OVER_ALL_LENGTH ) as OverallLength,\r\n\t   Convert(varchar,MAX(loaddim.OVER_ALL_WIDTH)) as OverallWidth\r\nFROM   coo.MCS_PERMIT_ODOW permit inner join\r\n\t   coo.MCS_PERMIT_ODOW_SUP sup on permit.ACCOUNT_NBR = sup.ACCOUNT_NBR\r\n\t   AND permit.PERMIT_CD = sup.PERMIT_CD\r\n\t   AND permit.PERMIT_MM = sup.PERMIT_MM\r\n\t   AND permit.PERMIT_CCYY = sup.PERMIT_CCYY\r\n\t   AND permit.SUP_NBR = sup.SUP_NBR\r\n\t   AND permit.SEQ_NBR = sup.SEQ_NBR \r\n\t   AND (permit.PERMIT_CD like 'SN%' or permit.PERMIT_CD like 'CF%')\r\n\t   inner join dbo.MCS_BUS_CLIENT client on   client.CAN = permit.ACCOUNT_NBR             \r\n\t   AND client.UID1 = (SELECT MAX(UID1) FROM MCS_BUS_CLIENT \r\n\t\t\t\t\t\t\t\t\t\t   WHERE CAN = sup.ACCOUNT_NBR)\r\n\t   inner join coo.MCS_PERMIT_ROUTE rout on   rout.ROUTE_UID = sup.ROUTE_UID\r\n\t   AND rout.SEQ_NBR = (select max(seq_nbr) from coo.MCS_PERMIT_ROUTE where route_UID = rout.ROUTE_UID)\r\n\t   inner join coo.MCS_PERMIT_ODOW_COND cond on \r\n\t\tpermit.ACCOUNT_NBR = cond.ACCOUNT_NBR\r\n\t   AND permit.PERMIT_CD = cond.PERMIT_CD\r\n\t   AND permit.PERMIT_CCYY = cond.PERMIT_CCYY\r\n\t   AND permit.PERMIT_MM = cond.PERMIT_MM\r\n\t   AND permit.SEQ_NBR = cond.SEQ_NBR\r\n\t   AND permit.SUP_NBR = cond.SUP_NBR       \r\n\t   AND cond.ESCORT_TYPE IN (" + escortType + ")\r\n\t   AND cond.COND_APPLY_F='Y' \r\n\t   inner join coo.MCS_PERMIT_ODOW_LOAD_DIM loaddim on   loaddim.LD_UID = sup.LD_UID\r\n\t   left join coo.MCS_PERMIT_BRIDGE_CALC bridge on bridge.AXLE_UID = loaddim.AXLE_UID GROUP BY sup.ACCOUNT_NBR, sup.PERMIT_CD,\r\n\t\t\t\t\t\t  sup.PERMIT_MM,\r\n\t\t\t\t\t\t  sup.PERMIT_CCYY,\r\n\t\t\t\t\t\t  sup.SUP_NBR,\r\n\t\t\t\t\t\t  sup.SEQ_NBR, cond.ESCORT_TYPE ) AS Escort";
				dbConnection = getDatabaseConnection();
				dbConnection.CreateCommand();
				int filterCount = 0;
				int paramIndex = 0;
				// The adapter comes from the provider factory named by getProviderName. It only
				// runs the command once that command is set as its SelectCommand.
				dbDataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
				string prQuery = prPermitSql;
				string snCfQuery = snCfPermitSql;
				// whereWritten records whether WHERE has been written yet. The first active filter writes
				// WHERE and each later one writes AND. Both halves get identical predicates so the
				// UNION columns and filters stay aligned.
				bool whereWritten = false;
				// Both halves compare only the date part of the first effective date, so a time of
				// day on fromTravelDate has no effect.
				if (fromTravelDate != DateTime.MinValue)
				{
					prQuery += " WHERE ";
					snCfQuery += " WHERE ";
					whereWritten = true;
					prQuery += "convert(date,efectivedate1) >= convert(date,@fromTravelDate) ";
					snCfQuery += " convert(date,efectivedate1) >=convert(date, @fromTravelDate) ";
					filterCount++;
				}
				if (toTravelDate != DateTime.MinValue)
				{
					if (!whereWritten)
					{
						prQuery += " WHERE ";
						snCfQuery += " WHERE ";
						whereWritten = true;
					}
					else
					{
						prQuery += " AND ";
						snCfQuery += " AND ";
					}
					// PR rows test the first expiry date. SN and CF rows test their latest
					// non-null expiry: expirydate3 if set, else expirydate2, else expirydate1. A
					// permit with a second period and no third is therefore tested on expirydate2.
					prQuery += " convert(date,expirydate1) <= convert(date,@toTravelDate) ";
					snCfQuery += " case when expirydate3 IS not null then convert(date,expirydate3)  else (CASE WHEN expirydate2 IS NOT NULL THEN convert(date,expirydate2)  else convert(date,expirydate1) END) END <= convert(date,@toTravelDate) ";
					filterCount++;
				}
				if (StringUtil.isNotBlank(origin))
				{
					if (!whereWritten)
					{
						prQuery += " WHERE ";
						snCfQuery += " WHERE ";
						whereWritten = true;
					}
					else
					{
						prQuery += " AND ";
						snCfQuery += " AND ";
					}
					// An exact match on the MAX route origin alias, with no wildcard.
					prQuery += " Origin = @Origin";
					snCfQuery += " Origin = @Origin";
					filterCount++;
				}
				if (StringUtil.isNotBlank(destination))
				{
					if (!whereWritten)
					{
						prQuery += " WHERE ";
						snCfQuery += " WHERE ";
						whereWritten = true;
					}
					else
					{
						prQuery += " AND ";
						snCfQuery += " AND ";
					}
					prQuery += " Destination = @Destination";
					snCfQuery += " Destination = @Destination";
					filterCount++;
				}
				// Both parts of the check must pass, so a null or blank legal name adds no filter.
				if (!StringUtil.isBlank(legalName) && legalName != null)
				{
					if (!whereWritten)
					{
						prQuery += " WHERE ";
						snCfQuery += " WHERE ";
						whereWritten = true;
					}
					else
					{
						prQuery += " AND ";
						snCfQuery += " AND ";
					}
					prQuery += " LegalName LIKE @LegalName";
					snCfQuery += " LegalName LIKE  @LegalName";
					filterCount++;
				}
				// UNION removes rows that appear in both halves. Both halves use the same @ names,
				// so one set of parameters serves them both.
				prQuery = prQuery + " union " + snCfQuery;
				dbCommand = CreateDBCommand(dbConnection, prQuery);
				// filterCount counts the active filters and must equal the number of PopulateDBParameter
				// calls below. The conditions here must mirror those used to build the SQL, in the
				// same order, or the array index runs out or leaves a slot unset.
				DbParameter[] paramArray = CreateDBParameter(dbCommand, filterCount);
				if (fromTravelDate != DateTime.MinValue)
				{
					PopulateDBParameter(paramArray[paramIndex++], "fromTravelDate", fromTravelDate);
				}
				if (toTravelDate != DateTime.MinValue)
				{
					PopulateDBParameter(paramArray[paramIndex++], "toTravelDate", toTravelDate);
				}
				if (StringUtil.isNotBlank(origin))
				{
					PopulateDBParameter(paramArray[paramIndex++], "Origin", origin);
				}
				if (StringUtil.isNotBlank(destination))
				{
					PopulateDBParameter(paramArray[paramIndex++], "Destination", destination);
				}
				if (!StringUtil.isBlank(legalName) && legalName != null)
				{
					// Appending "%" turns LIKE into a prefix match, so "North" matches every legal
					// name that starts with North.
					PopulateDBParameter(paramArray[paramIndex++], "LegalName", legalName + "%");
				}
				dbDataAdapter.SelectCommand = dbCommand;
				dbCommand.Parameters.AddRange((Array)paramArray);
				// Fill adds one table holding the combined rows. No filters at all means every
				// escort row for the chosen codes is returned.
				dbDataAdapter.Fill(dataSet);
				logger.debug("Ending in ODSupplementDao.getDataforEscortType()");
				return dataSet;
			}
			catch (Exception ex)
			{
				// The log entry includes the input values. The new DaoException keeps the original
				// exception as its inner exception.
				logger.fatal("Exception in ODSupplementDao.getDataforEscortType() -Data[" + StringUtil.GiveStringOfParas(dictionary) + "] Exception : " + ex);
				throw new DaoException("SQLException : ODSupplementDao.getDataforEscortType() : " + ex.Message, ex);
			}
			finally
			{
				// Runs on success and on failure, after Fill has finished. The connection is
				// closed only if it is not already closed.
				if (dbConnection != null && dbConnection.State != ConnectionState.Closed)
				{
					dbConnection.Close();
				}
			}
		}

		/// <summary>
		/// Returns one LedgerReportVO per row. reportType "S" selects the summary query, and any
		/// other value selects the detail query. DateTime.MinValue turns off a date filter. A blank
		/// or "O" office and a null or empty UserID turn off their filters.
		/// </summary>
		public List<LedgerReportVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, string UserID, string officeID, bool isSuperRole, bool isSummary, string reportType)
		{
			logger.debug("Entering ODSupplementDao.getAllsupplementforLedgerReport()");
			DbConnection dbConnection = null;
			DbCommand dbCommand = null;
			DbDataReader dbDataReader = null;
			LedgerReportVO ledgerReportVO = null;
			List<LedgerReportVO> ledgerReports = new List<LedgerReportVO>();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// UserID, isSuperRole and isSummary are not added here, so the log message leaves them
			// out.
			dictionary.Add("FIN_PAY_DT", paymentDate);
			dictionary.Add("FROM_DATE", fromDate);
			dictionary.Add("TO_DATE", toDate);
			dictionary.Add("OFFICE_ID", officeID);
			try
			{
				int filterCount = 0;
				string filterClause = "";
				dbConnection = getDatabaseConnection();
				if (!fromDate.Equals(DateTime.MinValue))
				{
					// Each predicate starts with AND, so the base query text must end inside a
					// WHERE clause that already has a condition.
					filterClause += " AND F.FIN_PAY_DT >= @FROM_DATE";
					filterCount++;
				}
				if (!toDate.Equals(DateTime.MinValue))
				{
					// TO_DATE is bound to toDate plus one day and compared with <. A toDate at
					// midnight of day D therefore keeps every payment made on D.
					filterClause += " AND F.FIN_PAY_DT < @TO_DATE";
					filterCount++;
				}
				// A payment date adds two bounds, paymentDate and paymentDate plus one day, and so
				// a one-day window. It uses two parameters and counts twice. These bounds are
				// ANDed with any from and to dates.
				if (!paymentDate.Equals(DateTime.MinValue))
				{
					filterClause += " AND F.FIN_PAY_DT >= @FIN_PAY_DT";
					filterCount++;
				}
				if (!paymentDate.Equals(DateTime.MinValue))
				{
					filterClause += " AND F.FIN_PAY_DT < @FIN_PAY_TO_DT";
					filterCount++;
				}
				// The office code is trimmed only for this check. The parameter below is bound to
				// the untrimmed value.
				if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
				{
					filterClause += " AND S.OFFICE_ID = @OFFICE_ID";
					filterCount++;
				}
				if (UserID != null && !UserID.Equals(string.Empty))
				{
					filterClause += " AND F.LAST_UPD_USERID = @LAST_UPD_USERID";
					filterCount++;
				}
				string groupByClause = string.Empty;
				string summaryRegroupClause = string.Empty;
				groupByClause = " GROUP BY \r\n\t\t\tF.FIN_PAY_DT,\r\n\t\t\tF.OFFICE_ID,\r\n\t\t\tF.LAST_UPD_USERID,\r\n\t\t\tI.INV_ID,\r\n\t\t\tS.INDVIDUAL_FEE,\r\n\t\t\tS.ACCOUNT_NBR,\r\n\t\t\tS.PERMIT_CCYY,\r\n\t\t\tS.PERMIT_MM,\r\n\t\t\tS.SUP_NBR,\r\n\t\t\tS.PAYMENT_DT,\r\n\t\t\tS.SUP_TYPE_IND,\r\n\t\t\tS.SEQ_NBR,\r\n\t\t\tS.PERMIT_CD,\r\n\t\t\tW.ORIGINAL_APPLICATION_F,\r\n\t\t\tW.NBR_OF_IDENTICAL_PERMIT\r\n";
				// Closes the derived table A that the summary base query opens. It keeps only rows
				// whose ORIGINAL_APPLICATION_F is 'Y' and regroups them on the outer aliases such
				// as PAYMENT_DATE, OFFICE_IDL and USERID.
				summaryRegroupClause = "\r\n\t\t\t)\r\n\t\t\tA WHERE\r\n\t\t\tORIGINAL_APPLICATION_F = 'Y' \r\n\r\n\t\t\tGROUP BY A.PAYMENT_DATE,\r\n\t\t\t\t\tA.OFFICE_IDL,\r\n\t\t\t\t\tA.USERID,\r\n\t\t\t\t\tA.INV_ID,\r\n\t\t\t\t\tA.INDVIDUAL_FEE,\r\n\t\t\t\t\tA.ACCOUNT_NBR,\r\n\t\t\t\t\tA.PERMIT_CCYY,\r\n\t\t\t\t\tA.PERMIT_MM,\r\n\t\t\t\t\tA.SUP_NBR,\r\n\t\t\t\t\tA.PAYMENT_DT,\r\n\t\t\t\t\tA.SUP_TYPE_IND,\r\n\t\t\t\t\tA.SEQ_NBR,\r\n\t\t\t\t\tA.PERMIT_CD,\r\n\t\t\t\t\tA.ORIGINAL_APPLICATION_F,\r\n\t\t\t\t\tA.NBR_OF_IDENTICAL_PERMIT\r\n\t\t\t\t\t\t\t\r\n";
				string sql = string.Empty;
				// This is an exact, case-sensitive comparison, so "s" gets the detail query. Both
				// modes add the same filter and GROUP BY text.
				if (reportType == "S")
				{
					sql = SQL_SEARCH_FOR_SUMMARY_DAILY_RECEIPT + filterClause + groupByClause + summaryRegroupClause;
				}
				else
				{
					sql = SQL_SEARCH_FOR_DAILY_DETAIL + filterClause + groupByClause;
				}
				dbCommand = CreateDBCommand(dbConnection, sql);
				// The array is sized by filterCount before the post-increment takes effect, so its length
				// equals the active filter count. The checks below must mirror those above, in the
				// same order.
				DbParameter[] paramArray = CreateDBParameter(dbCommand, filterCount++);
				int paramIndex = 0;
				if (!fromDate.Equals(DateTime.MinValue))
				{
					PopulateDBParameter(paramArray[paramIndex++], "FROM_DATE", fromDate);
				}
				if (!toDate.Equals(DateTime.MinValue))
				{
					PopulateDBParameter(paramArray[paramIndex++], "TO_DATE", toDate.AddDays(1.0));
				}
				if (!paymentDate.Equals(DateTime.MinValue))
				{
					PopulateDBParameter(paramArray[paramIndex++], "FIN_PAY_DT", paymentDate);
				}
				if (!paymentDate.Equals(DateTime.MinValue))
				{
					PopulateDBParameter(paramArray[paramIndex++], "FIN_PAY_TO_DT", paymentDate.AddDays(1.0));
				}
				if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
				{
					PopulateDBParameter(paramArray[paramIndex++], "OFFICE_ID", officeID);
				}
				if (UserID != null && !UserID.Equals(string.Empty))
				{
					PopulateDBParameter(paramArray[paramIndex++], "LAST_UPD_USERID", UserID);
				}
				dbCommand.Parameters.AddRange((Array)paramArray);
				// The columns are read by alias, so both query shapes must expose PAYMENT_DATE,
				// OFFICE_IDL, USERID, TOTAL_FEES and the key columns under these names.
				dbDataReader = dbCommand.ExecuteReader();
				while (dbDataReader.Read())
				{
					ledgerReportVO = new LedgerReportVO();
					int intValue = getIntValue(dbDataReader, "ACCOUNT_NBR");
					ledgerReportVO.AccountNbr = intValue;
					short shortValue = getShortValue(dbDataReader, "PERMIT_CCYY");
					ledgerReportVO.PermitYear = shortValue;
					short shortValue2 = getShortValue(dbDataReader, "PERMIT_MM");
					ledgerReportVO.PermitMm = shortValue2;
					short shortValue3 = getShortValue(dbDataReader, "SUP_NBR");
					ledgerReportVO.SuppNbr = shortValue3;
					ledgerReportVO.PaymentD = getDateTimeValue(dbDataReader, "PAYMENT_DATE");
					ledgerReportVO.InvoiceNbr = getIntValue(dbDataReader, "INV_ID");
					ledgerReportVO.OfficeId = getStringValue(dbDataReader, "OFFICE_IDL");
					ledgerReportVO.LastUpdUserid = getStringValue(dbDataReader, "USERID");
					ledgerReportVO.SupType = getStringValue(dbDataReader, "SUP_TYPE_IND");
					ledgerReportVO.SeqNo = getIntValue(dbDataReader, "SEQ_NBR");
					ledgerReportVO.PermitCD = getStringValue(dbDataReader, "PERMIT_CD");
					// The TOTAL_FEES column fills AdminFeeAmount, and INDVIDUAL_FEE fills
					// IndvidualFee.
					ledgerReportVO.AdminFeeAmount = getDecimalValue(dbDataReader, "TOTAL_FEES");
					ledgerReportVO.IndvidualFee = getDecimalValue(dbDataReader, "INDVIDUAL_FEE");
					ledgerReports.Add(ledgerReportVO);
				}
			}
			catch (DbException ex)
			{
				logger.fatal("Exception occured in ODSupplementDao.getAllsupplementforLedgerReport()-Data[" + AppUtil.GiveStringOfParas(dictionary) + "] " + ex);
				throw new DaoException("Exception @ ODSupplementDao.getAllsupplementforLedgerReport() @ " + ex.Message, ex);
			}
			catch (Exception ex2)
			{
				logger.fatal("Exception occured in ODSupplementDao.getAllsupplementforLedgerReport()-Data[" + AppUtil.GiveStringOfParas(dictionary) + "] " + ex2);
				throw new DaoException("Exception @ ODSupplementDao.getAllsupplementforLedgerReport() @ " + ex2.Message, ex2);
			}
			finally
			{
				// The connection is closed before the reader.
				if (dbConnection != null)
				{
					dbConnection.Close();
				}
				if (dbDataReader != null)
				{
					dbDataReader.Close();
				}
			}
			// This line runs only when no exception was thrown. A query with no rows returns an
			// empty list, not null.
			logger.debug("exiting ODSupplementDao.getAllsupplementforLedgerReport()");
			return ledgerReports;
		}
	}
}
