/*
 * Builds and runs the SQL Server queries for permit reprint screens: a paged list of reprintable
 * permit supplements, and a count plus a page of superload-coded permits for bridge-analysis
 * reprints. Each method starts from a fixed join and appends one filter fragment for every input
 * that is not at its "unset" sentinel value. It sizes a parameter array from the number of
 * fragments added, then fills that array in the same order. Each call opens its own connection and
 * closes it in finally. Any failure is rethrown as a DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;

using PermitGenUtil.Util;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    #region Summary
    /******************************************************************
     * File: ODPermitDaoSql.cs
     * Project: MCS
     *
     *
    ********************************************************************/
    #endregion

    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        #region Method

        /// <summary>
        /// Returns one page of reprintable supplements. totalCount is in/out: -1 asks for a fresh
        /// count, and any other value is returned unchanged. A filter is left off when its input is
        /// at its sentinel: accountNo -1 or 0, permitYear -1, blank permitVceType, blank or "-1"
        /// permitVceNo, blank legalName, permitMm of 0 or less, negative supNbr, or issueDate equal
        /// to DateTime.MinValue.
        /// </summary>
        public DataSet getDSForReprintPermit(int accountNo, short permitYear, string permitVceType, string permitVceNo, int supNbr, string legalName, DateTime issueDate, string original, int CurIndex, string sortExp, SortDirection sortDir, ref int totalCount, short permitMm)
        {
            logger.debug("Entering in ODPermitDaoSql.getDSForReprintPermit()");
            DataSet resultDataSet = new DataSet();

            DbConnection dbCn = null;
            DbCommand dbCmd = null;

            SessionContext sessionContext = UtilSettings.SessionContext;
            string sortDirection = (sortDir == SortDirection.Ascending) ? "ASC" : "DESC";

            // passParameters is only used to build the text of the failure log; it binds nothing
            // to the SQL.
            Dictionary<string, object> passParameters = new Dictionary<string, object>();
            passParameters.Add("accountno", accountNo);
            passParameters.Add("permitYear", permitYear);
            passParameters.Add("permitVceType", permitVceType);
            passParameters.Add("permitVceNo", permitVceNo);
            passParameters.Add("legalName", legalName);
            passParameters.Add("original", original);
            passParameters.Add("CurIndex", CurIndex);
            passParameters.Add("sortExp", sortExp);
            passParameters.Add("sortDir", sortDir);
            passParameters.Add("totalCount", totalCount);
            passParameters.Add("permitMm", permitMm);
            passParameters.Add("SUP_NBR", supNbr);
            passParameters.Add("PERMIT_ISSUE_TS", issueDate);//R3.6

            try
            {
                // French users get the _F name column and others get the English one, aliased to
                // the same names so the result's column names never depend on language.
                string permitName = sessionContext.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? "PT.PERMIT_NAME_F AS PERMIT_NAME" : "PT.PERMIT_NAME AS PERMIT_NAME";
                string supTypeName = sessionContext.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? "TC.TABLE_F AS SUP_TYPE_DESC" : "TC.TABLE_E AS SUP_TYPE_DESC";


                //show only those permits for reprint that have valid supplements

                string strSelect = @"SELECT A.ACCOUNT_NBR,B.APPLICATION_NBR, A.PERMIT_CD,A.PERMIT_CCYY , A.PERMIT_MM ,A.SEQ_NBR,B.PERMIT_NBR, B.SUP_NBR,A.PERMIT_EFF_DT,
						ISNULL(A.PERMIT_EXP_DT3,ISNULL(A.PERMIT_EXP_DT2,A.PERMIT_EXP_DT)) AS PERMIT_EXP_DT
						,A.PERMIT_EFF_DT2,A.PERMIT_EFF_DT3,A.PERMIT_STATUS, BC.BUS_NAME,B.SUP_TYPE_IND,B.PERMIT_SEQ_NBR, A.REQUEST_NBR,B.LAST_UPD_USERID,B.FLEET_PERMIT_F, " + permitName + ", " + supTypeName + @"
					   FROM coo.MCS_PERMIT_ODOW A, coo.MCS_PERMIT_ODOW_SUP B, dbo.MCS_BUS_CLIENT BC,coo.CD_PERMIT_TYPE PT,dbo.CD_TABLE_OF TC WHERE B.PERMIT_NBR IS NOT NULL AND B.PERMIT_NBR != '0' 
						AND A.ACCOUNT_NBR = B.ACCOUNT_NBR 
						AND A.PERMIT_CD = B.PERMIT_CD 
						AND A.PERMIT_CCYY = B.PERMIT_CCYY 
						AND A.PERMIT_MM = B.PERMIT_MM 
						AND A.SEQ_NBR = B.SEQ_NBR 
						AND B.SUP_TYPE_IND NOT IN('" + ODOWConstants.PermitSupplementType.HOLD_PERMIT + "','" + ODOWConstants.PermitSupplementType.CANCEL_PERMIT + @"')
						AND (A.PERMIT_STATUS IN ('I','DR','D') OR (A.PERMIT_STATUS IN ('','C','H') AND A.SUP_NBR>0))
						AND B.SUP_STAT_IND = 'C' 
						AND BC.CAN = A.ACCOUNT_NBR 
						AND BC.UID1 = (SELECT MAX(UID1) FROM MCS_BUS_CLIENT WHERE CAN = A.ACCOUNT_NBR) AND PT.BASE_JUR = '" + UtilSettings.BaseJuris + "' " +
                        @" and  B.PERMIT_CD = PT.PERMIT_CD 
						AND PT.PERMIT_SEQ_NBR =  B.PERMIT_SEQ_NBR  
						AND TC.TABLE_NAME ='PMTTRNS'
						AND TC.TABLE_CD = B.SUP_TYPE_IND";
                // The base query keeps supplements that have a permit number other than '0', a
                // type other than hold or cancel, and SUP_STAT_IND 'C'. The permit status must be
                // I, DR or D, or else blank, C or H with a SUP_NBR above 0. BC.UID1 = MAX(UID1)
                // picks one business-client row per account, and the ISNULL chain reports
                // PERMIT_EXP_DT3, else DT2, else DT. unionQuery stays empty unless an issue date
                // is given.
                string unionQuery = "";

                //R3.6 - changes start for Issue Date
                if (issueDate != DateTime.MinValue)
                {
                    // With an issue date, the live-table half is limited to the highest SUP_NBR of
                    // each permit key.
                    strSelect = strSelect + " AND B.SUP_NBR = ( select MAX(SUP_NBR) from coo.MCS_PERMIT_ODOW_SUP sup " +
                                            @" where sup.ACCOUNT_NBR = B.ACCOUNT_NBR and 
											 sup.PERMIT_CCYY = B.PERMIT_CCYY and
											 sup.PERMIT_CD = B.PERMIT_CD and 
											 sup.PERMIT_MM = B.PERMIT_MM and 
											 sup.SEQ_NBR = B.SEQ_NBR )";





                    // The history half uses the same select list against MCS_PERMIT_ODOW_HIST. It
                    // matches each supplement to the history row with the same key and SUP_NBR
                    // that has the latest PERMIT_TS. UNION then drops any row that appears
                    // identically in both halves.
                    unionQuery = @" SELECT A.ACCOUNT_NBR,B.APPLICATION_NBR, A.PERMIT_CD,A.PERMIT_CCYY , A.PERMIT_MM ,A.SEQ_NBR,B.PERMIT_NBR, B.SUP_NBR,A.PERMIT_EFF_DT,
						ISNULL(A.PERMIT_EXP_DT3,ISNULL(A.PERMIT_EXP_DT2,A.PERMIT_EXP_DT)) AS PERMIT_EXP_DT,
						A.PERMIT_EFF_DT2,
						A.PERMIT_EFF_DT3,
						A.PERMIT_STATUS,
						 BC.BUS_NAME,B.SUP_TYPE_IND,B.PERMIT_SEQ_NBR, A.REQUEST_NBR,B.LAST_UPD_USERID,B.FLEET_PERMIT_F,
						" + permitName + ", " + supTypeName + @"
						   FROM   coo.MCS_PERMIT_ODOW_HIST A, coo.MCS_PERMIT_ODOW_SUP B, dbo.MCS_BUS_CLIENT BC,coo.CD_PERMIT_TYPE PT,dbo.CD_TABLE_OF TC WHERE  B.PERMIT_NBR IS NOT NULL AND B.PERMIT_NBR != '0' 
						AND A.ACCOUNT_NBR = B.ACCOUNT_NBR 
						AND A.PERMIT_CD = B.PERMIT_CD 
						AND A.PERMIT_CCYY = B.PERMIT_CCYY 
						AND A.PERMIT_MM = B.PERMIT_MM 
						AND A.SEQ_NBR = B.SEQ_NBR
                         and A.SUP_NBR = B.SUP_NBR and
						 A.PERMIT_TS=(SELECT MAX(HIST.PERMIT_TS)
						FROM coo.MCS_PERMIT_ODOW_HIST HIST
						WHERE HIST.ACCOUNT_NBR=B.ACCOUNT_NBR
						AND HIST.PERMIT_CD = B.PERMIT_CD 
						AND HIST.PERMIT_CCYY = B.PERMIT_CCYY 
						AND HIST.PERMIT_MM = B.PERMIT_MM 
						AND HIST.SEQ_NBR = B.SEQ_NBR        
						AND HIST.SUP_NBR = B.SUP_NBR) 
						AND B.SUP_TYPE_IND NOT IN( 'HPT', 'CPT' )
						AND B.SUP_STAT_IND = 'C' 
						AND BC.CAN = A.ACCOUNT_NBR 
						AND BC.UID1 = (SELECT Max(UID1) 
						  FROM   MCS_BUS_CLIENT 
						   WHERE  CAN = A.ACCOUNT_NBR) AND PT.BASE_JUR = '" + UtilSettings.BaseJuris + "'" +
                                @" and B.PERMIT_CD = PT.PERMIT_CD 
						AND PT.PERMIT_SEQ_NBR = B.PERMIT_SEQ_NBR  
						AND TC.TABLE_NAME ='PMTTRNS'
						AND TC.TABLE_CD = B.SUP_TYPE_IND";
                }
                //End R3.6
                int paramIndex = 0;
                // paramCount must end up equal to the number of PopulateDBParameter calls below,
                // because the array is created at that size and then filled by position.
                int paramCount = 0;

                dbCn = getDatabaseConnection();

                DbDataAdapter dbAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                string whereCondition = "";

                // The same tests are repeated, in the same order, when the parameters are filled
                // below. Any filter added, removed or reordered here must be changed there too, or
                // values land in the wrong slots.
                if (accountNo != -1 && accountNo != 0)
                {
                    whereCondition = whereCondition + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paramCount++;
                }

                if (permitYear != -1)
                {
                    whereCondition = whereCondition + " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    paramCount++;
                }
                if (StringUtil.isNotBlank(permitVceType))
                {
                    whereCondition = whereCondition + " AND A.PERMIT_CD = @PERMIT_CD ";
                    paramCount++;
                }

                if (StringUtil.isNotBlank(permitVceNo) && permitVceNo != "-1")
                {
                    whereCondition = whereCondition + " AND B.PERMIT_NBR = @PERMIT_NBR ";
                    paramCount++;
                }
                if (!StringUtil.isBlank(legalName) && legalName != null)
                {
                    whereCondition = whereCondition + " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    paramCount++;
                }
                if (permitMm > 0)
                {
                    whereCondition = whereCondition + " AND A.PERMIT_MM = @PERMIT_MM ";
                    paramCount++;
                }
                if (supNbr > -1)
                {
                    whereCondition = whereCondition + " AND B.SUP_NBR = @SUP_NBR ";
                    paramCount++;
                }

                //R3.6 - changes start for Issue Date
                if (issueDate != DateTime.MinValue)
                {
                    // The range is half-open: the start is inclusive and the end exclusive. It
                    // needs two parameters, so the count grows by 2.
                    whereCondition = whereCondition + " AND A.PERMIT_ISSUE_TS >= @PERMIT_ISSUE_TS_FR AND A.PERMIT_ISSUE_TS < @PERMIT_ISSUE_TS_TO ";
                    paramCount = paramCount + 2;
                }
                //End R3.6
                //R3.6
                strSelect += whereCondition;
                // The filters are appended to both halves, which reuse the same parameter names,
                // so each value is counted and bound only once.
                if (issueDate != DateTime.MinValue)
                {
                    unionQuery += whereCondition;
                    strSelect = strSelect + " UNION " + unionQuery;
                }
                //End R3.6

                string cmdText = string.Format(strSelect, permitName, supTypeName);
                dbCmd = CreateDBCommand(dbCn, cmdText);
                DbParameter[] parameters = CreateDBParameter(dbCmd, paramCount);


                if (accountNo != -1 && accountNo != 0)
                {
                    PopulateDBParameter(parameters[paramIndex++], "ACCOUNT_NBR", accountNo);
                }
                if (permitYear != -1)
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_CCYY", permitYear);
                }
                if (StringUtil.isNotBlank(permitVceType))
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_CD", permitVceType);
                }
                if (StringUtil.isNotBlank(permitVceNo) && permitVceNo != "-1")
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_NBR", permitVceNo);
                }
                if (!StringUtil.isBlank(legalName) && legalName != null)
                {
                    // The trailing % makes this a prefix match: "North" becomes "North%" and
                    // matches any name starting with North.
                    PopulateDBParameter(parameters[paramIndex++], "BUS_NAME", legalName + "%");
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_MM", permitMm);
                }
                if (supNbr > -1)
                {
                    PopulateDBParameter(parameters[paramIndex++], "SUP_NBR", supNbr);
                }
                if (issueDate != DateTime.MinValue)//R3.6
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_ISSUE_TS_FR", issueDate);
                    // For an issue date D with no time part, the bounds are D and D plus one day,
                    // so every timestamp on that day matches and midnight of the next day does
                    // not.
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_ISSUE_TS_TO", issueDate.AddDays(1));
                }

                // Counting only when totalCount is -1 lets a caller skip the count query on later
                // pages by passing back the total it received on the first call.
                if (totalCount == -1)
                    totalCount = givePagedCount(dbCn, parameters, cmdText);

                // The parameter array goes to givePagedCount and givePaged together with cmdText
                // rather than being added to dbCmd here. The sort column, direction and CurIndex
                // are passed to givePaged as well.
                dbAdapter.SelectCommand = givePaged(dbCn, parameters, cmdText, CurIndex, sortExp, sortDirection);

                dbAdapter.Fill(resultDataSet);

            }
            catch (DbException dbEx)
            {
                // A DbException is wrapped without being logged; any other exception is logged
                // with the call's inputs before being wrapped.
                throw new DaoException("Exception : ODPermitDaoSql.getDSForReprintPermit(): " + dbEx.Message, dbEx);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODPermitDaoSql.getDSForReprintPermit()-Data[" + StringUtil.GiveStringOfParas(passParameters) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getDSForReprintPermit() : " + ex.Message, ex);
            }
            finally
            {
                // The command and connection are released whether or not the fill succeeded.
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbCn != null)
                    dbCn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getDSForReprintPermit()");
            return resultDataSet;
        }

        /// <summary>
        /// Counts the rows that getDSForReprintBridgeAnalysis pages through, using the same join
        /// and filters. A filter is skipped when accountno is -1, permityear is -1, permitno is "",
        /// or permitMm is 0 or less.
        /// </summary>
        public int getDSForReprintBridgeAnalysisCount(int accountno, short permityear, string permitno, short permitMm)
        {

            logger.debug("Entering in ODPermitDaoSql.getDSForReprintBridgeAnalysisCount()");
            DbDataReader resultDataReader = null;
            DbConnection dbCn = null;
            DbCommand dbCmd = null;

            int recordCount = 0;
            // Only these two permit codes are counted.
            List<string> ptypeCode = new List<string>();
            //Superload permit codes: only include newly created superload permits
            ptypeCode.Add("OSSL");
            ptypeCode.Add("OSLS");

            Dictionary<string, object> passParameters = new Dictionary<string, object>();
            passParameters.Add("accountno", accountno);
            passParameters.Add("permitcode", ptypeCode);
            passParameters.Add("permityear", permityear);
            passParameters.Add("permitno", permitno);
            passParameters.Add("permitMm", permitMm);
            try
            {
                int paramIndex = 0;
                int paramCount = 0;

                dbCn = getDatabaseConnection();

                string strSelect = @" SELECT COUNT(*) AS RecordCount";

                // The join is on the full permit key, so each supplement is one row: a permit with
                // three supplements counts as three.
                string whereClause = @" FROM coo.MCS_PERMIT_ODOW A, coo.MCS_PERMIT_ODOW_SUP B WHERE A.PERMIT_NBR IS NOT NULL AND A.PERMIT_NBR != 0 
						AND A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.PERMIT_CD = B.PERMIT_CD 
						AND A.PERMIT_CCYY = B.PERMIT_CCYY AND A.SEQ_NBR = B.SEQ_NBR   AND A.PERMIT_MM = B.PERMIT_MM ";

                if (accountno != -1)
                {
                    whereClause = whereClause + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paramCount++;
                }
                if (permityear != -1)
                {
                    whereClause = whereClause + " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    paramCount++;
                }

                if (ptypeCode != null)
                {
                    // The permit-code fragment adds no entry to the parameter array, so paramCount
                    // is not raised here.
                    whereClause = whereClause + addQueryArray("AND A.PERMIT_CD", ptypeCode.ToArray());
                }
                if (permitno != "")
                {
                    whereClause = whereClause + " AND A.PERMIT_NBR = @PERMIT_NBR ";
                    paramCount++;

                }
                if (permitMm > 0)
                {
                    whereClause = whereClause + " AND A.PERMIT_MM = @PERMIT_MM ";
                    paramCount++;
                }

                string cmdText = strSelect + whereClause;
                dbCmd = CreateDBCommand(dbCn, cmdText);
                DbParameter[] parameters = CreateDBParameter(dbCmd, paramCount);


                if (accountno != -1)
                {
                    PopulateDBParameter(parameters[paramIndex++], "ACCOUNT_NBR", accountno);
                }
                if (permityear != -1)
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_CCYY", permityear);
                }
                if (permitno != "")
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_NBR", permitno);

                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_MM", permitMm);
                }

                // Unlike getDSForReprintPermit, the parameters are added directly to this command.
                dbCmd.Parameters.AddRange(parameters);

                resultDataReader = dbCmd.ExecuteReader();

                // COUNT(*) yields a single row. A DBNull value maps to 0, and if no row is read,
                // recordCount stays 0.
                while (resultDataReader.Read())
                {
                    recordCount = resultDataReader["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(resultDataReader["RecordCount"]);

                }

            }
            catch (Exception ex)
            {
                // Every failure, DbException included, is logged with the inputs and then wrapped.
                logger.fatal("Exception occured in ODPermitDaoSql.getDSForReprintBridgeAnalysisCount()-Data[" + StringUtil.GiveStringOfParas(passParameters) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getDSForReprintBridgeAnalysisCount() : " + ex.Message, ex);
            }
            finally
            {
                if (resultDataReader != null)
                    resultDataReader.Dispose();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbCn != null)
                    dbCn.Close();
            }
            return recordCount;

        }

        /// <summary>
        /// Returns one page of the rows counted by getDSForReprintBridgeAnalysisCount, sorted by
        /// sortexpression in the given direction. pageindex starts at 1, and pagesize is the number
        /// of rows per page.
        /// </summary>
        public DataSet getDSForReprintBridgeAnalysis(int accountno, short permityear, string permitno, string sortexpression, SortDirection direction, int pagesize, int pageindex, short permitMm)
        {

            logger.debug("Entering in ODPermitDaoSql.getDSForReprintBridgeAnalysis()");
            DataSet resultDataSet = new DataSet();

            DbConnection dbCn = null;
            DbCommand dbCmd = null;


            List<string> ptypeCode = new List<string>();
            ptypeCode.Add("OSSL");
            ptypeCode.Add("OSLS");
            string addsortdirection = (direction == SortDirection.Ascending) ? "ASC" : "DESC";

            // The sort expression is concatenated into the SQL, so only letters, digits,
            // underscore and dot are accepted. Anything else, including null, falls back to
            // PERMIT_NBR.
            if (sortexpression == null || !Regex.IsMatch(sortexpression, "^[A-Za-z0-9_.]+$"))
                sortexpression = "PERMIT_NBR";

            //added this line for fixed defect 1691
            if (StringUtil.equalsIgnoreCaseOr(sortexpression, new string[] { "ACCOUNT_NBR", "PERMIT_CD", "PERMIT_CCYY", "SEQ_NBR", "PERMIT_NBR", "PERMIT_MM" }))
                sortexpression = "A." + sortexpression;
            else if (StringUtil.equalsIgnoreCaseOr(sortexpression, new string[] { "SUP_NBR" }))
                sortexpression = "B." + sortexpression;

            Dictionary<string, object> passParameters = new Dictionary<string, object>();
            passParameters.Add("accountno", accountno);
            passParameters.Add("permitcode", ptypeCode);
            passParameters.Add("permityear", permityear);
            passParameters.Add("pageindex", pageindex);
            passParameters.Add("pagesize", pagesize);
            passParameters.Add("permitMm", permitMm);

            try
            {
                int paramIndex = 0;
                // ROW_NUMBER numbers the filtered rows in sort order, and that Row column is what
                // the outer select pages on.
                string strSelect = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + addsortdirection + ")Row,A.ACCOUNT_NBR,A.PERMIT_CD,A.PERMIT_CCYY,A.SEQ_NBR,A.PERMIT_NBR, B.SUP_NBR,A.PERMIT_EFF_DT,A.PERMIT_STATUS, B.TRIP_PERMIT,A.PERMIT_MM";
                string whereClause = @" FROM coo.MCS_PERMIT_ODOW A, coo.MCS_PERMIT_ODOW_SUP B WHERE A.PERMIT_NBR IS NOT NULL AND A.PERMIT_NBR != 0 
						AND A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.PERMIT_CD = B.PERMIT_CD 
						AND A.PERMIT_CCYY = B.PERMIT_CCYY AND A.SEQ_NBR = B.SEQ_NBR   AND A.PERMIT_MM = B.PERMIT_MM ";

                int paramCount = 0;

                dbCn = getDatabaseConnection();

                DbDataAdapter dbAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                if (accountno != -1)
                {
                    whereClause = whereClause + " AND A.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    paramCount++;
                }
                if (permityear != -1)
                {
                    whereClause = whereClause + " AND A.PERMIT_CCYY = @PERMIT_CCYY ";
                    paramCount++;
                }

                if (ptypeCode != null)
                {
                    whereClause = whereClause + addQueryArray("AND A.PERMIT_CD", ptypeCode.ToArray());
                }
                if (permitno != "")
                {
                    whereClause = whereClause + "AND A.PERMIT_NBR = @PERMIT_NBR";
                    paramCount++;

                }
                if (permitMm > 0)
                {
                    whereClause = whereClause + " AND A.PERMIT_MM = @PERMIT_MM ";
                    paramCount++;
                }

                // The outer select keeps Rows (PageIndex - 1) * PageSize + 1 through PageIndex *
                // PageSize. For example, page 3 of size 20 returns Rows 41 to 60, and page 1
                // returns 1 to 20.
                strSelect = strSelect + whereClause + " )" + "SELECT *  FROM TempEntries WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";

                dbCmd = CreateDBCommand(dbCn, strSelect);
                // Two slots beyond the filters hold PageIndex and PageSize; they are filled last,
                // after every filter value.
                DbParameter[] parameters = CreateDBParameter(dbCmd, paramCount + 2);


                if (accountno != -1)
                {
                    PopulateDBParameter(parameters[paramIndex++], "ACCOUNT_NBR", accountno);
                }
                if (permityear != -1)
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_CCYY", permityear);
                }
                if (permitno != "")
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_NBR", permitno);

                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[paramIndex++], "PERMIT_MM", permitMm);
                }

                PopulateDBParameter(parameters[paramIndex++], "PageIndex", pageindex);

                PopulateDBParameter(parameters[paramIndex++], "PageSize", pagesize);

                dbAdapter.SelectCommand = dbCmd;
                dbCmd.Parameters.AddRange(parameters);

                dbAdapter.Fill(resultDataSet);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ODPermitDaoSql.getDSForReprintBridgeAnalysis()-Data[" + StringUtil.GiveStringOfParas(passParameters) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getDSForReprintBridgeAnalysis() : " + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbCn != null)
                    dbCn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getDSForReprintBridgeAnalysis()");
            return resultDataSet;

        }
        #endregion

    }
}
