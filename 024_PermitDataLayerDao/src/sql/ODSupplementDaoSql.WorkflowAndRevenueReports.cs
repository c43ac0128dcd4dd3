/*
 * Builds and runs the permit supplement report queries: a workflow monitoring query in two shapes,
 * a cart id lookup, a quoted permit code list, and two grouped revenue queries over payment data.
 * Each method joins a base SQL text with optional filter clauses and counts the parameters each
 * clause adds. It then creates that many slots through CreateDBParameter and fills them with
 * PopulateDBParameter under the same conditions that added the clauses. Results come back either
 * as a DataSet filled by a provider data adapter or as values read in a reader loop. Every method
 * logs its inputs from a dictionary on failure, rethrows as DaoException, and closes its
 * connection in finally.
 */
using PermitDataLayer.Dao;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// ODSupplementDaoSql contains the supplement related database access methods
    /// </summary>
    public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
    {
        #region Public Methods

        /// <summary>
        /// Returns one DataSet for report type PIS or PWD. PIS gives closed supplements whose
        /// payment day lies in the date range, with fees, status text, and history values used
        /// where the permit lacks them. PWD gives permits with status 'I' in the issue date range,
        /// with their work queue assignments. A lastUpdDate of DateTime.MinValue and blank filter
        /// strings leave their clauses out, and reportType is compared ignoring case.
        /// </summary>
        public System.Data.DataSet getDataforMonitoringWorkflow(System.DateTime issueFrmDate, System.DateTime issueToDate,System.DateTime lastUpdDate, string srvcLocId, string permitType, string assignedWorkgroup, string assignedUser, string reportType)
        {
            logger.debug("Entering in ODSupplementDao.getDataforMonitoringWorkflow()");
            System.Data.DataSet EvetList = new System.Data.DataSet();
            DbConnection dbConn = null;
            // The dictionary only feeds the failure log message; lastUpdDate and reportType are
            // not added to it.
            System.Collections.Generic.Dictionary<string, object> dict = new System.Collections.Generic.Dictionary<string, object>();
            
            dict.Add("issueFrmDate",issueFrmDate);
            dict.Add("issueToDate",issueToDate);
            dict.Add("srvcLocId", srvcLocId);
            dict.Add("permitType", permitType);
            dict.Add("assignedWorkgroup", assignedWorkgroup);
            dict.Add("assignedUser", assignedUser);
            try
            {
                DbCommand selectCommand = null;
                
                // Only PWD fills this text. It is spliced into both SELECT lists, so the PIS
                // select gets no extra columns. S is the MCS_WORK_QUEUE_ASSIGN alias that both
                // texts join.
                String wfconditioncolumns = string.Empty;
                if (StringUtil.equalsIgnoreCase(reportType, "PWD"))
                {
                      wfconditioncolumns= " ,S.ASSIGN_TO_GROUP , S.ASSIGN_TO_USER , S.CREATE_TS AS WORKGROUP_ENTRY , S.LAST_UPD_TS AS WORKGROUP_EXIT";
                }


                // PWD text. Inner joins keep only permits with PERMIT_STATUS 'I' whose issue day,
                // with the time dropped by convert to date, lies between @FROM_DATE and @TO_DATE
                // inclusive. Each permit must also have a work queue row, an assignment row, a
                // matching user and a permit type. BC takes the client row with the highest UID1
                // for the account, and PERMITTYPE the row with the highest PERMIT_SEQ_NBR for the
                // code in @BASE_JUR. User ids compare under a case-insensitive collation on both
                // sides, and DISTINCT removes rows the joins repeat.
                String SQL_GET_SUPPDETAILS_BY_WORKQUEUEASSIGN_GROUP_USER_DATE_PERMITTYPE = " " +
"SELECT DISTINCT permit.ACCOUNT_NBR,permit.LAST_UPD_USERID, permit.PERMIT_ISSUE_TS,SUP.APPLICATION_NBR,"+Environment.NewLine+
"SUP.SUP_TYPE_IND, QUE.CREATE_USERID, MVUSER.USER_TYPE ,BC.BUS_NAME, PERMITTYPE.PERMIT_NAME, PERMITTYPE.PERMIT_CD, QUE.CREATE_TS " + wfconditioncolumns + " FROM coo.MCS_PERMIT_ODOW permit INNER JOIN coo.MCS_PERMIT_ODOW_SUP SUP ON" +
Environment.NewLine +
"			permit.ACCOUNT_NBR = SUP.ACCOUNT_NBR"+Environment.NewLine+
"		AND permit.PERMIT_CD = SUP.PERMIT_CD"+Environment.NewLine+
"		AND permit.PERMIT_CCYY = SUP.PERMIT_CCYY"+Environment.NewLine+
"		AND permit.SEQ_NBR = SUP.SEQ_NBR"+Environment.NewLine+
"		AND permit.SUP_NBR = SUP.SUP_NBR"+Environment.NewLine+
"		AND permit.PERMIT_MM = SUP.PERMIT_MM"+Environment.NewLine+

"		AND permit.PERMIT_STATUS = 'I'" +Environment.NewLine+
"		AND convert(date,permit.PERMIT_ISSUE_TS,103) BETWEEN @FROM_DATE AND @TO_DATE "+Environment.NewLine+
"		INNER JOIN coo.MCS_WORK_QUEUE QUE ON" +
"			QUE.ACCOUNT_NBR = SUP.ACCOUNT_NBR"+Environment.NewLine+
"		AND QUE.APPLICATION_NBR = SUP.APPLICATION_NBR"+Environment.NewLine+
"	 INNER JOIN dbo.MCS_BUS_CLIENT BC ON"+Environment.NewLine+
"			BC.CAN = permit.ACCOUNT_NBR"+Environment.NewLine+
"		AND BC.UID1=(SELECT MAX(UID1) FROM MCS_BUS_CLIENT BI WHERE BI.CAN = permit.ACCOUNT_NBR)"+Environment.NewLine+
"			INNER JOIN coo.MCS_WORK_QUEUE_ASSIGN S ON S.QUEUE_ID = QUE.QUEUE_ID"+Environment.NewLine+
"			INNER JOIN dbo.MV_USER MVUSER ON QUE.CREATE_USERID collate SQL_Latin1_General_CP1_CI_AS =  MVUSER.USER_ID collate SQL_Latin1_General_CP1_CI_AS"+Environment.NewLine+
"			 INNER JOIN coo.CD_PERMIT_TYPE PERMITTYPE"+Environment.NewLine+
"			   ON PERMITTYPE.PERMIT_CD = permit.PERMIT_CD"+Environment.NewLine+
"				  AND PERMITTYPE.BASE_JUR = @BASE_JUR"+Environment.NewLine+
"				  AND PERMITTYPE.PERMIT_SEQ_NBR = (SELECT Max(PERMIT_SEQ_NBR)"+Environment.NewLine+
"												   FROM   coo.CD_PERMIT_TYPE"+Environment.NewLine+
"												   WHERE  PERMIT_CD = permit.PERMIT_CD"+Environment.NewLine+
"												   AND BASE_JUR = @BASE_JUR)";

                // PIS text. It starts from every supplement and left-joins the permit only when
                // the permit's application status is not the stale dated code and the supplement's
                // payment day is in range. The later inner joins to BC and PERMITTYPE compare
                // permit columns, so supplements without such a permit drop out. A missing permit
                // update user or issue time is taken from the newest history row by PERMIT_TS.
                // NEXT_SUP_TYPE_IND is the type of the supplement numbered one higher; for
                // example, SUP_NBR 2 looks up SUP_NBR 3.
                String sql_get_data_supp_forMonitoringReports = " " +
"SELECT SUP.ACCOUNT_NBR, SUP.PERMIT_CD, SUP.PERMIT_MM, SUP.PERMIT_CCYY, SUP.SEQ_NBR, SUP.SUP_NBR, SUP.SUP_STAT_IND, "+Environment.NewLine+
"SUP.APPLICATION_NBR, SUP.SUP_TYPE_IND, QUE.CREATE_USERID, MVUSER.USER_TYPE ,BC.BUS_NAME, PERMITTYPE.PERMIT_NAME, PERMITTYPE.PERMIT_CD, QUE.CREATE_TS , "+Environment.NewLine+
"SUP.INDVIDUAL_FEE, sup.ADMIN_FEE_AMT , permit.NBR_OF_IDENTICAL_PERMIT,"+Environment.NewLine+
"ST.TABLE_E as PERMIT_STATUS, SUP.PERMIT_NBR,SUP.PAYMENT_DT,"+Environment.NewLine+
"CASE"+Environment.NewLine+
"	WHEN PERMIT.LAST_UPD_USERID IS NULL "+Environment.NewLine+
"		THEN ( SELECT TOP 1 LAST_UPD_USERID"+Environment.NewLine+
"							FROM coo.MCS_PERMIT_ODOW_HIST HIST"+Environment.NewLine+
"									WHERE  HIST.ACCOUNT_NBR = SUP.ACCOUNT_NBR "+Environment.NewLine+
"											AND HIST.PERMIT_CD = SUP.PERMIT_CD "+Environment.NewLine+
"											AND HIST.PERMIT_CCYY = SUP.PERMIT_CCYY "+Environment.NewLine+
"											AND HIST.PERMIT_MM = SUP.PERMIT_MM "+Environment.NewLine+
"											AND HIST.SEQ_NBR = SUP.SEQ_NBR "+Environment.NewLine+
"											AND HIST.SUP_NBR = SUP.SUP_NBR"+Environment.NewLine+
"											ORDER BY HIST.PERMIT_TS DESC  )"+Environment.NewLine+
"	ELSE PERMIT.LAST_UPD_USERID"+Environment.NewLine+
" END AS LAST_UPD_USERID,"+Environment.NewLine+
"case "+Environment.NewLine+
"	when permit.PERMIT_ISSUE_TS is null"+Environment.NewLine+
"		THEN ( SELECT TOP 1 PERMIT_ISSUE_TS"+Environment.NewLine+
"							FROM coo.MCS_PERMIT_ODOW_HIST HIST"+Environment.NewLine+
"									WHERE  HIST.ACCOUNT_NBR = SUP.ACCOUNT_NBR "+Environment.NewLine+
"											AND HIST.PERMIT_CD = SUP.PERMIT_CD "+Environment.NewLine+
"											AND HIST.PERMIT_CCYY = SUP.PERMIT_CCYY "+Environment.NewLine+
"											AND HIST.PERMIT_MM = SUP.PERMIT_MM "+Environment.NewLine+
"											AND HIST.SEQ_NBR = SUP.SEQ_NBR "+Environment.NewLine+
"											AND HIST.SUP_NBR = SUP.SUP_NBR"+Environment.NewLine+
"											ORDER BY HIST.PERMIT_TS DESC  )"+Environment.NewLine+
"	ELSE PERMIT.PERMIT_ISSUE_TS"+Environment.NewLine+
" END AS PERMIT_ISSUE_TS,"+Environment.NewLine+

"( SELECT TOP 1 SUP_TYPE_IND"+Environment.NewLine+
"	FROM coo.MCS_PERMIT_ODOW_SUP s"+Environment.NewLine+
"	WHERE S.ACCOUNT_NBR = SUP.ACCOUNT_NBR"+Environment.NewLine+
"		  AND S.PERMIT_CD = SUP.PERMIT_CD"+Environment.NewLine+
"		  AND S.PERMIT_CCYY = SUP.PERMIT_CCYY"+Environment.NewLine+
"		  AND S.PERMIT_MM = SUP.PERMIT_MM"+Environment.NewLine+
"		  AND S.SEQ_NBR = SUP.SEQ_NBR"+Environment.NewLine+
"		  AND S.SUP_NBR = SUP.SUP_NBR + 1"+Environment.NewLine+
"	ORDER BY LAST_UPD_TS DESC"+Environment.NewLine+
") AS NEXT_SUP_TYPE_IND"+Environment.NewLine+
wfconditioncolumns+
" FROM coo.MCS_PERMIT_ODOW_SUP SUP "+Environment.NewLine+
"	LEFT JOIN   coo.MCS_PERMIT_ODOW PERMIT ON "+Environment.NewLine+
"		permit.ACCOUNT_NBR = SUP.ACCOUNT_NBR"+Environment.NewLine+
"		AND permit.PERMIT_CD = SUP.PERMIT_CD"+Environment.NewLine+
"		AND permit.PERMIT_CCYY = SUP.PERMIT_CCYY"+Environment.NewLine+
"		AND permit.SEQ_NBR = SUP.SEQ_NBR"+Environment.NewLine+
"		AND permit.PERMIT_MM = SUP.PERMIT_MM"+Environment.NewLine+
"		AND permit.PERMIT_APP_STATUS != '"+ODOWConstants.PermitSupplementType.STALE_DATED + "'"+Environment.NewLine+
"		AND convert(date,SUP.PAYMENT_DT,103) BETWEEN @FROM_DATE AND @TO_DATE  "+Environment.NewLine+
"	LEFT JOIN coo.MCS_WORK_QUEUE QUE "+Environment.NewLine+
"			ON QUE.ACCOUNT_NBR = SUP.ACCOUNT_NBR AND QUE.APPLICATION_NBR = SUP.APPLICATION_NBR  "+Environment.NewLine+
"	INNER JOIN dbo.MCS_BUS_CLIENT BC "+Environment.NewLine+
"			ON BC.CAN = permit.ACCOUNT_NBR  AND BC.UID1=(SELECT MAX(UID1) FROM MCS_BUS_CLIENT BI WHERE BI.CAN = permit.ACCOUNT_NBR)"+Environment.NewLine+
"	LEFT JOIN coo.MCS_WORK_QUEUE_ASSIGN S"+Environment.NewLine+
"			ON S.QUEUE_ID = QUE.QUEUE_ID"+Environment.NewLine+
"	LEFT JOIN dbo.MV_USER MVUSER "+Environment.NewLine+
"			ON QUE.CREATE_USERID collate SQL_Latin1_General_CP1_CI_AS =  MVUSER.USER_ID collate SQL_Latin1_General_CP1_CI_AS"+Environment.NewLine+
"	INNER JOIN coo.CD_PERMIT_TYPE PERMITTYPE "+Environment.NewLine+
"			   ON PERMITTYPE.PERMIT_CD = permit.PERMIT_CD "+Environment.NewLine+
"					AND PERMITTYPE.BASE_JUR = @BASE_JUR "+Environment.NewLine+
"					AND PERMITTYPE.PERMIT_SEQ_NBR = (SELECT Max(PERMIT_SEQ_NBR) FROM   coo.CD_PERMIT_TYPE WHERE  PERMIT_CD = permit.PERMIT_CD AND BASE_JUR = @BASE_JUR)"+Environment.NewLine;

                dbConn = getDatabaseConnection();
                dbConn.CreateCommand();

                // The base count of 3 is for @FROM_DATE, @TO_DATE and @BASE_JUR (the site's BaseJuris, as the other
                // permit type joins take it), which both query texts always reference.
                int totalParameters = 3;
                // parameterIndex advances once per bound parameter, so slots fill in binding
                // order. That order differs from the order the names appear in the text, and only
                // the @ names tie each value to its placeholder.
                int parameterIndex = 0;

                // The adapter comes from the configured provider factory, so it matches the
                // connection's provider; Fill runs the select command through it.
                DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

               

                string strSQL = string.Empty;
                // The base text is chosen by reportType, and every filter below is appended to the
                // end of whichever text was chosen. Any other reportType selects neither base
                // text.
                if (StringUtil.equalsIgnoreCase(reportType, "PIS"))
                {
                    strSQL = sql_get_data_supp_forMonitoringReports;
                }
                else if (StringUtil.equalsIgnoreCase(reportType, "PWD"))
                {
                    strSQL = SQL_GET_SUPPDETAILS_BY_WORKQUEUEASSIGN_GROUP_USER_DATE_PERMITTYPE;
                }

                
				
                // These AND clauses follow straight after the last join condition, so in both
                // shapes they extend the PERMITTYPE ON clause. For PIS, that is still before the
                // CD_TABLE_OF join and the WHERE added further down.
                if (StringUtil.isNotBlank(permitType))
                {
                    strSQL += " AND  permit.PERMIT_CD = @PERMIT_CD ";
                    totalParameters++;
                }
               
                // The workgroup and user filters compare against the S assignment alias, which
                // both texts join.
                if (!StringUtil.isBlank(assignedWorkgroup))
                {
                    strSQL += " AND  S.ASSIGN_TO_GROUP = @ASSIGN_TO_GROUP ";
                    totalParameters++;
                }

                if (StringUtil.isNotBlank(assignedUser))
                {
                    strSQL += " AND   S.ASSIGN_TO_USER =  @ASSIGN_TO_USER ";
                    totalParameters++;
                }

                // A lastUpdDate of DateTime.MinValue means no filter. Otherwise the stored update
                // timestamp is cut to its date before it is compared with @LAST_UPD_TS.
                if (lastUpdDate != DateTime.MinValue)
                {
                    strSQL += " AND  convert(date,SUP.LAST_UPD_TS,103) = @LAST_UPD_TS ";
                    totalParameters++;
                }
                
                // PIS finishes its text here in a fixed order: the status lookup join, the WHERE
                // keeping closed supplements, the optional service location, and then ORDER BY,
                // which must come last.
                if (StringUtil.equalsIgnoreCase(reportType, "PIS"))
                {
                    // ST maps the permit status code to its text from table OOPMTSTS, read as
                    // PERMIT_STATUS in the select list. Being a left join, it keeps rows with no
                    // matching code.
                    strSQL += "\n LEFT JOIN dbo.CD_TABLE_OF ST \r\n\t\t\t\t\tON permit.PERMIT_STATUS = ST.TABLE_CD AND ( ST.TABLE_NAME = 'OOPMTSTS' ) ";



                    // The closed status code is written into the text as a literal rather than a
                    // parameter, so it adds nothing to totalParameters.
                    strSQL = strSQL + "\n WHERE SUP.SUP_STAT_IND = '" + ODOWConstants.SupplementStatusCode.CLOSED + "'";
                    if (StringUtil.isNotBlank(srvcLocId))
                    {
                        strSQL += " AND permit.SRVC_LOCATION = @SRVC_LOCATION ";
                        totalParameters++;
                    }
                    // Newest application numbers come first, and within one application the latest
                    // payment comes first.
                    strSQL += " ORDER BY SUP.APPLICATION_NBR DESC,SUP.PAYMENT_DT DESC ";

                }
                else if (StringUtil.equalsIgnoreCase(reportType, "PWD") && StringUtil.isNotBlank(srvcLocId))
                {
                    // PWD has no WHERE of its own, so one is added only when a service location is
                    // given. It filters on the work queue's location, not the permit's.
                    strSQL += " WHERE QUE.SRVC_LOC_ID = @SRVC_LOC_ID ";
                    totalParameters++;
                }
                
				// The command is created only once the text is final, and the parameter array is
				// sized from the running count. Every clause added above therefore needs exactly
				// one binding below.
				selectCommand = CreateDBCommand(dbConn, strSQL);
                DbParameter[] parameters = CreateDBParameter(selectCommand, totalParameters);
                // FROM_DATE and TO_DATE feed the BETWEEN on issue time for PWD and on payment date
                // for PIS.
                if (issueFrmDate != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "FROM_DATE", issueFrmDate);
                }
                if (issueToDate != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "TO_DATE", issueToDate);
                }
                PopulateDBParameter(parameters[parameterIndex++], "BASE_JUR", UtilSettings.BaseJuris);
                if (lastUpdDate != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "LAST_UPD_TS", lastUpdDate);
                }
                if (StringUtil.isNotBlank(permitType))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "PERMIT_CD", permitType);
                }
                if (!StringUtil.isBlank(assignedWorkgroup))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "ASSIGN_TO_GROUP", assignedWorkgroup);
                }
                if (StringUtil.isNotBlank(assignedUser))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "ASSIGN_TO_USER", assignedUser);
                }
                // The service location binds under a different name per report type, matching
                // @SRVC_LOCATION in the PIS WHERE and @SRVC_LOC_ID in the PWD WHERE.
                if (StringUtil.equalsIgnoreCase(reportType, "PIS") && StringUtil.isNotBlank(srvcLocId))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "SRVC_LOCATION", srvcLocId);
                }
                else if (StringUtil.equalsIgnoreCase(reportType, "PWD") && StringUtil.isNotBlank(srvcLocId))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "SRVC_LOC_ID", srvcLocId);
                }
                adapter.SelectCommand = selectCommand;
                // Parameters are attached only after all of them are populated. Fill then runs the
                // select and adds its result as a table in EvetList.
                selectCommand.Parameters.AddRange(parameters);
                adapter.Fill(EvetList);
                logger.debug("Ending in ODSupplementDao.getDataforMonitoringWorkflow()");
                return EvetList;
            }
            catch (Exception e)
            {
                // The log line carries the input dictionary and the full exception text. The
                // DaoException carries only the message but keeps the original exception as its
                // inner exception.
                logger.fatal("Exception in ODSupplementDao.getDataforMonitoringWorkflow() -Data[" + StringUtil.GiveStringOfParas(dict) + "] Exception : " + e);
                throw new DaoException("SQLException : ODSupplementDao.getDataforMonitoringWorkflow() : " + e.Message, e);
            }
            finally
            {
                // The connection is closed in finally whether Fill succeeded or threw, unless it
                // is already closed.
                if (dbConn != null && dbConn.State != System.Data.ConnectionState.Closed)
                {
                    dbConn.Close();
                }
            }
        }

        #endregion

        #region cart
       
        /// <summary>
        /// Will look for the cart id in all supplement tables based on payment start date and end date, account number, service provider.
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="srvsProvider"></param>
        /// <param name="PaymentStartDt"></param>
        /// <param name="PaymentEndDt"></param>
        public List<Int32> getListOfCartId(Int32 accountNumber, String srvsProvider, DateTime PaymentStartDt, DateTime PaymentEndDt, String permitType, String issuedLocation)
        {
            logger.debug("Entering ODSupplementDao.getListOfCartId()");
            DbConnection dbConn = null;
            DbDataReader dbReader = null;
            DbCommand selectCommand = null;

			// Each optional filter appends one AND clause here and counts one parameter. The
			// finished suffix is added after the trimmed SQL_GET_LIST_OF_CART_ID text.
			string SQL_GET_LIST_OF_CART_ID_SUFFIX = string.Empty;
			List<Int32> cartList = new List<Int32>();
			// The base count of 2 covers FROM_DATE and TO_DATE, the only parameters counted
			// outside the optional filters.
			int totalParameters = 2;
			int parameterIndex = 0;
			if (!StringUtil.isEmptyTrim(permitType))
			{
				SQL_GET_LIST_OF_CART_ID_SUFFIX += " AND Sup.PERMIT_CD = @PERMIT_CD ";
				totalParameters++;
			}
			if (!StringUtil.isEmptyTrim(issuedLocation))
			{
				SQL_GET_LIST_OF_CART_ID_SUFFIX += " AND finpay.OFFICE_ID = @OFFICE_ID ";
				totalParameters++;
			}
			// An account number of 0 means no account filter.
			if (accountNumber != 0)
			{
				SQL_GET_LIST_OF_CART_ID_SUFFIX += " AND ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
				totalParameters++;
			}
			if (!StringUtil.isEmptyTrim(srvsProvider))
			{
				SQL_GET_LIST_OF_CART_ID_SUFFIX += " AND SRVC_PROVIDER_CAN = @SRVC_PROVIDER_CAN";
				totalParameters++;
			}
			// The base text is trimmed at both ends, and the suffix, whose first clause begins
			// with a space, is appended directly after it.
			string strSQL = SQL_GET_LIST_OF_CART_ID.Trim() + SQL_GET_LIST_OF_CART_ID_SUFFIX;
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("accountNumber", accountNumber);
            dict.Add("srvsProvider", srvsProvider);
            dict.Add("PaymentStartDt", PaymentStartDt);
            dict.Add("PaymentEndDt", PaymentEndDt);
            dict.Add("permitType", permitType);
            dict.Add("issuedLocation", issuedLocation);
            try
            {
                dbConn = getDatabaseConnection();
                selectCommand = CreateDBCommand(dbConn, strSQL);
                DbParameter[] parameters = CreateDBParameter(selectCommand, totalParameters);
                // Bindings run in a different order from the clauses above, and each slot is
                // matched to its placeholder by name.
                if (accountNumber != 0)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "ACCOUNT_NBR_IN", accountNumber);
                }
                if (!StringUtil.isEmptyTrim(srvsProvider))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "SRVC_PROVIDER_CAN", srvsProvider);
                }
                // The start and end dates are bound only when they are not DateTime.MinValue.
                if (PaymentStartDt != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "FROM_DATE", PaymentStartDt);
                }
                if (PaymentEndDt != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "TO_DATE", PaymentEndDt);
                }
                if (!StringUtil.isEmptyTrim(permitType))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "PERMIT_CD", permitType);
                }
                if (!StringUtil.isEmptyTrim(issuedLocation))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "OFFICE_ID", issuedLocation);
                }
                selectCommand.Parameters.AddRange(parameters);
                // Each row adds its CART_ID through getIntValue. When no rows match, the result is
                // an empty list, not null.
                dbReader = selectCommand.ExecuteReader();
                while (dbReader.Read())
                {
                    cartList.Add(getIntValue(dbReader, "CART_ID"));
                }
            }
            catch(Exception e)
            {
                logger.fatal("Exception in ODSupplementDao.getListOfCartId()-Data[" + StringUtil.GiveStringOfParas(dict) + "]"+e.Message, e);
                throw new DaoException("Exception in ODSupplementDao.getListOfCartId()-"+e.Message, e);
            }
            finally
            {
                // The reader is closed before the connection it reads from.
                if (dbReader != null)
                {
                    dbReader.Close();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            // This line is reached only on success, because the catch block always rethrows.
            logger.debug("Exiting from ODSupplementDao.getListOfCartId() ");
            return cartList;
        }

        #endregion

        #region Admin

        /// <summary>
        /// Will be used to get the permit code as string
        /// </summary>
        public string getPermitCodeListPermitWise(String juris,String permitType,bool allPermits)
        {

            logger.debug("Entering in ODSupplementDaoSql.getPermitCodeListPermitWise()");
            String permitCds = String.Empty;
            DbConnection dbConn = null;
            DbCommand verifyCommand = null;
            DbDataReader returnReader = null;
            // Current_Dt is today's date with the time at midnight, bound as CURRENT_DT.
            DateTime Current_Dt = DateTime.Now.Date;

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("Juris", juris);
            dict.Add("Current_Dt", Current_Dt);
            dict.Add("PROP_VAL_IN", permitType);
            try
            {
                // BASE_JUR and CURRENT_DT always take slots 0 and 1. A third slot exists only when
                // a single permit category is requested.
                int totalParameters = 2;
                string strSQL = GET_PERMIT_CD_STRING_PERMIT_WISE;
                // When allPermits is true, every category except VCE is kept, with VCE written in
                // as a literal, and permitType plays no part. When it is false, only the category
                // passed in permitType is kept.
                if (allPermits) {
                    strSQL = strSQL + "  AND PD.PROP_VAL NOT IN ('"+ODOWConstants.PermitCategory.VCE+"')";

                }
                else {
                    strSQL = strSQL + "  AND PD.PROP_VAL IN (@PROP_VAL_IN)";
                    totalParameters++;
                }
                dbConn = getDatabaseConnection();
                verifyCommand = CreateDBCommand(dbConn, strSQL);
                DbParameter[] parameters = CreateDBParameter(verifyCommand, totalParameters);
                // Here the juris argument, not a site setting, chooses the jurisdiction.
                PopulateDBParameter(parameters[0], "BASE_JUR", juris);
                PopulateDBParameter(parameters[1], "CURRENT_DT", Current_Dt);
                if (!allPermits) {
                    PopulateDBParameter(parameters[2], "PROP_VAL_IN", permitType);
                }
                verifyCommand.Parameters.AddRange(parameters);
                returnReader = verifyCommand.ExecuteReader();
                while (returnReader.Read())
                {
                    // Each code is trimmed, wrapped in single quotes and followed by a comma. For
                    // example, rows AB (with trailing spaces) and CD build 'AB','CD', with a
                    // trailing comma.
                    permitCds = permitCds + "'"+ returnReader["PERMIT_CD"].ToString().Trim() + "',";
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getPermitCodeListPermitWise()-Data[" + StringUtil.GiveStringOfParas(dict) + "] "+ e.Message, e);
                throw new DaoException("Exception in ODSupplementDaoSql.getPermitCodeListPermitWise()" + e.Message, e);
            }
            finally
            {
                if (returnReader != null)
                {
                    returnReader.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Ending of ODSupplementDaoSql.getPermitCodeListPermitWise()");
            // Dropping the final comma turns 'AB','CD', into 'AB','CD', and with no rows the empty
            // string comes back unchanged. This shape fits the permitLists input of the report
            // methods below, which split on commas and strip the quotes.
            return permitCds.Length > 0 ? permitCds.Remove(permitCds.Length - 1) : permitCds;
        }

        #endregion
        #region Reports

        /// <summary>
        /// Get Data for Permit - Group by Year report
        /// </summary>
        /// <param name="permitLists"></param>
        /// <param name="officeId"></param>
        /// <param name="year"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public DataSet getGroupyDataByYear(string permitLists, string officeId, int year, DateTime fromDate, DateTime toDate, string transactionType)
        {
            logger.debug("Entering in ODSupplementDaoSql.getGroupyDataByYear()");
            DataSet EvetList = new DataSet();
            DbConnection dbConn = null;
            DbCommand selectCommand = null;
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("fromDate", fromDate);
            dict.Add("toDate", toDate);
            dict.Add("permitLists", permitLists);
            dict.Add("officeId", officeId);
            dict.Add("year", year);
            dict.Add("transactionType", transactionType);
            try
            {
                dbConn = this.getDatabaseConnection();
                selectCommand = dbConn.CreateCommand();

                DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                getPermitCodeListAsString(ODOWSettings.BaseJuris);
                int paramCount = 0;
                // The grouped query starts from GET_GROUP_DATA_BY_YEAR_DATE. Each optional filter
                // below adds an AND clause, and GROUP BY is appended after all of them.
                string strSQL = GET_GROUP_DATA_BY_YEAR_DATE + " ";

                // The date filter is added only when both ends are given. The binding below uses
                // the same check, so the two checks agree for the count to match.
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    strSQL += " AND F.FIN_PAY_DT >= @FROM_DATE_IN AND F.FIN_PAY_DT < @TO_DATE_IN";
                    paramCount += 2;
                }

                string strPermitLists = string.Empty;
                String[] localpermitListArray = null;
                String[] suppTypeIndArray = null;
                string paramName = "";

                // Each comma-separated permit code gets its own numbered placeholder, so n codes
                // add n parameters. For example, 'A','B' yields
                // @ID_PARAM_PERMIT_CD1,@ID_PARAM_PERMIT_CD2.
                if (StringUtil.isNotBlank(permitLists))
                {
                    int paramId = 1;
                    localpermitListArray = permitLists.Split(',');
                    foreach (string s in localpermitListArray)
                    {
                        paramName = "@ID_PARAM_PERMIT_CD" + paramId;
                        strPermitLists = strPermitLists + paramName + ",";
                        paramId++;
                        paramCount++;
                    }
                    // This removes the comma after the last placeholder. The list always has at
                    // least one entry here, because Split on a non-blank string returns one or
                    // more items.
                    strPermitLists = strPermitLists.ToString().Remove(strPermitLists.LastIndexOf(","), 1);
                    strSQL = strSQL + "  AND S.PERMIT_CD IN (" + strPermitLists + ") ";
                }


                // strPermitLists is reused for the transaction type placeholders, so it is reset
                // first.
                strPermitLists = string.Empty;
                // Transaction types follow the same pattern, numbering @ID_PARAM_SUP_TYPE_IND from
                // 1.
                if (StringUtil.isNotBlank(transactionType))
                {
                    int paramId = 1;
                    suppTypeIndArray = transactionType.Split(',');
                    foreach (string s in suppTypeIndArray)
                    {
                        paramName = "@ID_PARAM_SUP_TYPE_IND" + paramId;
                        strPermitLists = strPermitLists + paramName + ",";
                        paramId++;
                        paramCount++;
                    }
                    strPermitLists = strPermitLists.ToString().Remove(strPermitLists.LastIndexOf(","), 1);
                    strSQL = strSQL + "  AND S.SUP_TYPE_IND IN (" + strPermitLists + ") ";
                }


                // Rows are grouped per payment year and office.
                strSQL += " GROUP BY YEAR(F.FIN_PAY_DT), F.OFFICE_ID ";


                selectCommand = CreateDBCommand(dbConn, strSQL);
                // paramCount now equals the two dates, when both are set, plus one per list item,
                // which is exactly the number bound below.
                DbParameter[] parameters = CreateDBParameter(selectCommand, paramCount);
                int parameterIndex = 0;

                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "FROM_DATE_IN", fromDate);
                }
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    // The end bound is exclusive and set to toDate plus one day, so payments at
                    // any time on toDate count. For example, a toDate at midnight of day D gives
                    // F.FIN_PAY_DT < midnight of D+1.
                    PopulateDBParameter(parameters[parameterIndex++], "TO_DATE_IN", toDate.AddDays(1));
                }

                if (StringUtil.isNotBlank(permitLists))
                {
                    int paramId = 1;
                    paramName = string.Empty;
                    // This walks the same split array used for the text, so the numbering matches
                    // the placeholders. Trim strips only single quotes at both ends, turning 'A'
                    // into A, and leaves any spaces in place.
                    foreach (string s in localpermitListArray)
                    {
                        paramName = "ID_PARAM_PERMIT_CD" + paramId;
                        paramId++;
                        PopulateDBParameter(parameters[parameterIndex++], paramName, s.Trim('\''));
                    }
                }


                if (StringUtil.isNotBlank(transactionType))
                {
                    int paramId = 1;
                    paramName = string.Empty;
                    foreach (string s in suppTypeIndArray)
                    {
                        paramName = "ID_PARAM_SUP_TYPE_IND" + paramId;
                        paramId++;
                        // Type values are numbered in the same order as their placeholders and
                        // stripped of quotes the same way.
                        PopulateDBParameter(parameters[parameterIndex++], paramName, s.Trim('\''));
                    }
                }


                adapter.SelectCommand = selectCommand;
                selectCommand.Parameters.AddRange(parameters);
                // Fill adds the grouped rows as a table in EvetList, which is returned to the
                // caller.
                adapter.Fill(EvetList);

                logger.debug("Ending in ODSupplementDaoSql.getGroupyDataByYear()");
                return EvetList;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getGroupyDataByYear() -Data[" + StringUtil.GiveStringOfParas(dict) + "] Exception : " + e);
                throw new DaoException("SQLException : ODSupplementDaoSql.getGroupyDataByYear() : " + e.Message, e);
            }
            finally
            {
                if (dbConn != null && dbConn.State != System.Data.ConnectionState.Closed)
                {
                    dbConn.Close();
                }
            }
        }

        /// <summary>
        /// Returns revenue rows grouped per supplement, office and payment year. The rows can be
        /// filtered by payment date range, a comma-separated permit code list and a single
        /// transaction type.
        /// </summary>
        public DataSet getDataforRevenue(string permitLists, string officeId, int year, DateTime fromDate, DateTime toDate, string transactionType)
        {
            logger.debug("Entering in ODSupplementDaoSql.getDataforRevenue()");
            DataSet EvetList = new DataSet();
            DbConnection dbConn = null;
            DbCommand selectCommand = null;
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("fromDate", fromDate);
            dict.Add("toDate", toDate);
            dict.Add("permitLists", permitLists);
            dict.Add("officeId", officeId);
            dict.Add("year", year);
            dict.Add("transactionType", transactionType);
            try
            {
                dbConn = this.getDatabaseConnection();
                selectCommand = dbConn.CreateCommand();

                DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                this.getPermitCodeListAsString(ODOWSettings.BaseJuris);

                int paramCount = 0;
                string strSQL = GET_DATA_REVENUE_REPORTS + " ";
          
                // This uses the same half-open range as the grouped year report: both ends must be
                // set, and the end is bound one day later.
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    strSQL += " AND F.FIN_PAY_DT >= @FROM_DATE_IN AND  F.FIN_PAY_DT < @TO_DATE_IN";
                    paramCount += 2;
                }

                string[] permitListArray = null;
                if (StringUtil.isNotBlank(permitLists))
                {
                    string strPermitLists = string.Empty;
                    permitListArray = permitLists.Split(',');
                    // Placeholders are numbered from 1 up to the item count; for example, three
                    // codes give @ID_PARAM_PERMIT_CD1 to @ID_PARAM_PERMIT_CD3. TrimEnd then drops
                    // the trailing comma.
                    for (int paramId = 1; paramId <= permitListArray.Length; paramId++)
                    {
                        strPermitLists = strPermitLists + "@ID_PARAM_PERMIT_CD" + paramId + ",";
                        paramCount++;
                    }
                    strSQL = strSQL + " AND S.PERMIT_CD IN (" + strPermitLists.TrimEnd(',') + ")";
                }
                // Unlike the grouped year report, transactionType is matched as one value with =
                // rather than split into a list.
                if (StringUtil.isNotBlank(transactionType))
                {
                    strSQL = strSQL + " AND S.SUP_TYPE_IND = @SUP_TYPE_IND_IN";
                    paramCount++;
                }

                // Grouping by the full supplement key plus office, payment year, invoice and type
                // gives one row per distinct combination of these.
                strSQL += " GROUP BY F.OFFICE_ID,S.ACCOUNT_NBR,S.PERMIT_CD,S.PERMIT_CCYY,S.PERMIT_MM, S.SEQ_NBR,S.SUP_NBR,YEAR(F.FIN_PAY_DT),S.INVOICE_NBR,S.SUP_TYPE_IND";

                selectCommand = CreateDBCommand(dbConn, strSQL);
                DbParameter[] parameters = CreateDBParameter(selectCommand, paramCount);
                int parameterIndex = 0;
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "FROM_DATE_IN", fromDate);
                }
                if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {
                    PopulateDBParameter(parameters[parameterIndex++], "TO_DATE_IN", toDate.AddDays(1));
                }
                // permitListArray is set only when the code list went into the text, so binding
                // follows the same condition. Each item is trimmed of spaces and then of quotes,
                // so an item written as a space followed by 'B' becomes B.
                if (permitListArray != null)
                {
                    for (int paramId = 1; paramId <= permitListArray.Length; paramId++)
                    {
                        PopulateDBParameter(parameters[parameterIndex++], "ID_PARAM_PERMIT_CD" + paramId, permitListArray[paramId - 1].Trim().Trim('\''));
                    }
                }
                if (StringUtil.isNotBlank(transactionType))
                {
                    PopulateDBParameter(parameters[parameterIndex++], "SUP_TYPE_IND_IN", transactionType);
                }

                adapter.SelectCommand = selectCommand;
                selectCommand.Parameters.AddRange(parameters);
                adapter.Fill(EvetList);

                logger.debug("Ending in ODSupplementDaoSql.getDataforRevenue()");
                return EvetList;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODSupplementDaoSql.getDataforRevenue() -Data[" + StringUtil.GiveStringOfParas(dict) + "] Exception : " + e);
                throw new DaoException("SQLException : ODSupplementDaoSql.getDataforRevenue() : " + e.Message, e);
            }
            finally
            {
                if (dbConn != null && dbConn.State != System.Data.ConnectionState.Closed)
                {
                    dbConn.Close();
                }
                // The exit message is logged in finally, so it also appears after a failure,
                // following the fatal log.
                logger.debug("Exiting from ODSupplementDaoSql.getDataforRevenue() ");
            }
        }

        #endregion

    }
}
