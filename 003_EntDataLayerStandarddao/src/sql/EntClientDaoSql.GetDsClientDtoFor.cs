/*
 * Builds and runs client searches over the client, business-client and client-address tables,
 * returning either a paged DataSet or an array of client DTOs. Each method picks a base SELECT,
 * appends one condition per supplied filter while counting them, then creates a parameter array of
 * exactly that count. It fills the array in a second pass that repeats the same tests, so the two
 * passes must stay in step. The paged searches can compute a total row count and then let
 * givePaged build the final command, which a data adapter fills. Every method closes its
 * connection in finally and rethrows failures wrapped in a new Exception after logging them.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    public partial class EntClientDaoSql : BasicDao, EntClientDao
    {
        /// <summary>
        /// Paged client search with three query shapes chosen by flags: IsWithoutUSDOT_TIN, then
        /// isHistChk, then isServiceProvider, with a current-revision search as the fallback. The
        /// result is the DataSet filled from givePaged's command. totalCount is in/out: -1 asks for
        /// a fresh count, which is written back, and any other value is passed through unchanged.
        /// </summary>
        public DataSet getDsClientDtoFor(int can, int tin, int usdotNo, int parentRin, string nscNo, string legalnm,
                        string clientType, int currentindex, string sortExpression, SortDirection sortDirection, int count,
                       ref int totalCount, string firstName, string lastName, bool isHistChk, int serviceProviderID, bool isServiceProvider,
                       bool IsWithoutUSDOT_TIN = false)
        {

            logger.debug("Entering in EntClientDaoSql.getDsClientDtoFor()");



            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;

            // Any direction other than ASCENDING, including a default value, becomes "DESC".
            string sortOrder = sortDirection.Equals(SortDirection.ASCENDING) ? "ASC" : "DESC";
            string basicSQL = "";
            // In this mode only active clients (CLIENT_STATUS 'A') are returned, and address C is
            // an inner join to the row with the highest UID1 among that CAN's 'P' addresses. A
            // client with no 'P' address is therefore left out of the result entirely.
            if (IsWithoutUSDOT_TIN == true)
            {
                basicSQL = @"SELECT A.*,
                                        B.BUS_NAME, 
                                        B.DBA_NAME,   
                                        B.FIRST_NAME, 
                                        B.LAST_NAME,
										C.ADDR_LINE1,
										c.ZIP,
										c.CNTY,
										c.JUR,
										c.COUNTRY,
                                        c.CITY
                                        from " + SCHEMA_TRANS + @".MCS_CLIENT A,
                                            " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B,
			                                " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR C			
			                                where
			                                A.CAN = B.CAN
			                                AND A.UID1 = ( (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                                                           WHERE can = A.CAN))
			                                AND B.CAN = C.CAN
			                                AND B.UID1 = ( (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                                           WHERE can = B.CAN))
			                                AND C.UID1 = ( (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                            WHERE  ADDR_TYPE = 'P' and can = C.CAN))
			                                AND A.CLIENT_STATUS = 'A'";
            }
            else
            {

                if (isHistChk)
                {
                    // History mode keeps every MCS_CLIENT revision of a CAN, because the UID1 IN
                    // subquery matches all of them. Each revision is paired with the
                    // MCS_BUS_CLIENT row whose LAST_UPD_TS is the latest not after that client
                    // revision's LAST_UPD_TS. The LEFT JOINs add the newest 'P' and 'M' addresses,
                    // so clients without them still appear, with null CITY/JUR or CITY_M/JUR_M.
                    basicSQL = @"SELECT A.*,
                                B.BUS_NAME, 
                                B.DBA_NAME, 
                                B.LAST_NAME,
								P.CITY, 
								P.JUR,
								M.CITY AS CITY_M, 
								M.JUR AS JUR_M
                                FROM   " + SCHEMA_TRANS + @".MCS_CLIENT A,
                                 " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                                LEFT JOIN " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR P ON P.CAN = B.CAN 
								AND (P.UID1 = (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                            WHERE  ADDR_TYPE in ('P') and can = B.CAN))
								LEFT JOIN " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR M ON M.CAN = B.CAN
								AND (M.UID1 = (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                            WHERE  ADDR_TYPE in ('M') and can = B.CAN))
                                WHERE  A.CAN = B.CAN
                                
                                AND A.UID1 in (SELECT distinct(UID1)
                                FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                WHERE  CAN = A.CAN)
                                AND B.LAST_UPD_TS = (Select MAX(D.LAST_UPD_TS)             
                                                FROM 
                                                 " + SCHEMA_TRANS + @".MCS_BUS_CLIENT D
                                                WHERE D.CAN = B.CAN AND  D.LAST_UPD_TS <= A.LAST_UPD_TS)
                                ";

                }
                else if (isServiceProvider)
                {
                    // Same as the default query below, but restricted to active clients. The
                    // service-provider subquery appended later narrows the result further.
                    basicSQL = @"SELECT A.*,
                                        B.BUS_NAME, 
                                        B.DBA_NAME, 
                                        B.FIRST_NAME, 
                                        B.LAST_NAME,
										P.CITY, 
										P.JUR,
										M.CITY AS CITY_M, 
										M.JUR AS JUR_M
                                 FROM   " + SCHEMA_TRANS + @".MCS_CLIENT A,
                                        " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                                LEFT JOIN " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR P ON P.CAN = B.CAN
								AND (P.UID1 = (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                            WHERE  ADDR_TYPE in ('P') and can = B.CAN))
								LEFT JOIN " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR M ON M.CAN = B.CAN
								AND (M.UID1 = (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                            WHERE  ADDR_TYPE in ('M') and can = B.CAN))
                                 WHERE  A.CAN = B.CAN AND A.CLIENT_STATUS='A'
                                        AND A.UID1 = (SELECT Max(UID1)
                                                      FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                                      WHERE  CAN = A.CAN)
                                        AND B.UID1 = (SELECT Max(UID1)
                                                     FROM   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                     WHERE  CAN = B.CAN) 
                                     
                                 ";
                }
                else
                {
                    // Takes only the latest revision (maximum UID1) of both the client and the
                    // business-client row for each CAN. Each address type is left-joined
                    // separately, so the mailing city and jurisdiction come back under the
                    // CITY_M/JUR_M aliases.
                    basicSQL = @"SELECT A.*,
                                        B.BUS_NAME, 
                                        B.DBA_NAME,   
                                        B.FIRST_NAME, 
                                        B.LAST_NAME,
										P.CITY, 
										P.JUR,
										M.CITY AS CITY_M, 
										M.JUR AS JUR_M
                                 FROM   " + SCHEMA_TRANS + @".MCS_CLIENT A,
                                        " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                                LEFT JOIN " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR P ON P.CAN = B.CAN
								AND (P.UID1 = (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                            WHERE  ADDR_TYPE in ('P') and can = B.CAN))
								LEFT JOIN " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR M ON M.CAN = B.CAN
								AND (M.UID1 = (SELECT Max(UID1)
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR
                                                                            WHERE  ADDR_TYPE in ('M') and can = B.CAN))
                                 WHERE  A.CAN = B.CAN
                                        AND A.UID1 = (SELECT Max(UID1)
                                                      FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                                      WHERE  CAN = A.CAN)
                                        AND B.UID1 = (SELECT Max(UID1)
                                                     FROM   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                     WHERE  CAN = B.CAN) 
                                 ";
                }
            }

            IDbDataAdapter dbAdapter = null;
            DataSet ds = new DataSet();
            try
            {
                // The adapter is created inside try so that a creation failure is logged and
                // wrapped like every other error here.
                dbAdapter = _daoImpl.CreateIDbDataAdapter();
                // The leading space keeps the appended text from running into the last token of
                // basicSQL.
                string strVariable = " ";
                int argCount = 0;
                // Outside the IsWithoutUSDOT_TIN mode, every filter is available and an ORDER BY
                // is appended. In that mode only the legal-name and first-name filters apply, and
                // no ORDER BY is added.
                if (IsWithoutUSDOT_TIN == false)
                {
                    if (isServiceProvider)
                    {
                        // Limits A.CAN to accounts found for @SRVC_PRVDR_ID in whichever
                        // application tables are enabled, with the subqueries joined by UNION. For
                        // example, with IRP and Permit enabled but IFTA not, the text becomes "
                        // AND A.CAN = ( SELECT ... MCS_IR_FL ... UNION SELECT ...
                        // MCS_PERMIT_SRVC_PROVIDER ... ) ".
                        strVariable = (" AND A.CAN = (");

                        int j = 0;
                        if (Constants.IsIRPAppPresent)
                        {
                            strVariable = strVariable + (" SELECT DISTINCT F.ACCOUNT_nBR FROM " + SCHEMA_TRANS + ".MCS_IR_FL F WHERE F.ACCOUNT_NBR = A.CAN AND F.SRVC_PRVDR_ID = @SRVC_PRVDR_ID ");
                            // j only records whether a subquery has already been written, so the
                            // next one is prefixed with UNION. The Permit branch does not
                            // increment it because nothing follows it.
                            j = ++j;
                        }

                        if (Constants.IsIFTAAppPresent)
                        {
                            if (j > 0)
                            {
                                strVariable += (" UNION ");
                            }
                            strVariable = strVariable + (" SELECT IFTA.CAN FROM " + IftaSCHEMA_TRANS + ".MCS_IF_FL IFTA WHERE IFTA.CAN = A.CAN AND IFTA.SRVC_PRVDR_ID = @SRVC_PRVDR_ID ");
                            j = ++j;
                        }

                        if (Constants.IsPermitAppPresent)
                        {
                            if (j > 0)
                            {
                                strVariable += (" UNION ");
                            }
                            strVariable = strVariable + (" SELECT DISTINCT OO.ACCOUNT_NBR FROM " + OOSCHEMA_TRANS + ".MCS_PERMIT_SRVC_PROVIDER OO WHERE  OO.ACCOUNT_NBR = A.CAN AND OO.SRVC_PRVDR_ID = @SRVC_PRVDR_ID ");
                        }

                        // Closes the parenthesis opened by " AND A.CAN = (".
                        strVariable = (strVariable + (" ) "));
                    }
                    // Each condition that is appended adds one to argCount, which later sizes the
                    // parameter array. For example, can=5, legalnm="ACME" and
                    // isServiceProvider=true give argCount 3: CAN, BUS_NAME and SRVC_PRVDR_ID.
                    if (can > 0)
                    {
                        strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.CAN = @CAN ");
                        argCount++;
                    }
                    if (tin > 0)
                    {
                        strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.TIN = @TIN ");
                        argCount++;
                    }
                    if (parentRin > 0)
                    {
                        strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.PARENT_RIN=@PARENT_RIN ");
                        argCount++;
                    }
                    // The name-like filters use LIKE. Their parameter values are upper-cased and
                    // passed through getNameSearchWildCard when they are populated below.
                    if (StringUtil.isNotBlank(nscNo))
                    {
                        strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.NSC LIKE @NSC");
                        argCount++;
                    }
                    if (usdotNo > 0)
                    {
                        strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.USDOT_NBR= @USDOT_NBR ");
                        argCount++;
                    }
                    if (StringUtil.isNotBlank(legalnm))
                    {
                        strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " B.BUS_NAME LIKE @BUS_NAME");
                        argCount++;
                    }
                    // Only type "S" is matched by parameter. Any other non-blank type selects
                    // every client whose type is not 'S', with the literal written into the SQL
                    // text.
                    if (StringUtil.isNotBlank(clientType))
                    {
                        if (clientType == "S")
                        {
                            strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.CLIENT_TYPE = @CLIENT_TYPE");
                        }
                        else
                        {
                            strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.CLIENT_TYPE != 'S'");
                        }
                        argCount++;
                    }
                    // An empty sort expression falls back to "CAN". A null one is left as null
                    // here.
                    if (sortExpression == "")
                    {
                        sortExpression = "CAN";
                    }
                    // The first-name argument is matched against DBA_NAME, not FIRST_NAME.
                    if (StringUtil.isNotBlank(firstName))
                    {
                        strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " B.DBA_NAME LIKE @DBA_NAME");
                        argCount++;
                    }

                    if (StringUtil.isNotBlank(lastName))
                    {
                        strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " B.LAST_NAME LIKE @LAST_NAME");
                        argCount++;
                    }
                    // SRVC_PRVDR_ID is counted once, even though it may appear in up to three
                    // UNION subqueries. A single named parameter serves every occurrence.
                    if (isServiceProvider)
                    {
                        argCount++;
                    }
                    // Both branches append the same ordering, A.CAN followed by the newest
                    // LAST_UPD_TS. The caller's sortExpression reaches only givePaged.
                    if (sortExpression.Contains("BUS_NAME"))
                    {
                        strVariable = strVariable + " ORDER BY  A.CAN, A.LAST_UPD_TS DESC";
                    }
                    else
                    {
                        strVariable = strVariable + " ORDER BY   A.CAN, A.LAST_UPD_TS DESC";
                    }
                }
                else
                {


                    // When both a legal name and a first name are given, either match qualifies
                    // through OR. Otherwise each name that is present is ANDed on its own. The
                    // text starts with "and", so it relies on basicSQL ending inside its WHERE
                    // clause.
                    if (legalnm.Length > 0 && firstName.Length > 0)
                    {
                        strVariable += "and (B.BUS_NAME like @BUS_NAME or B.DBA_NAME like @DBA_NAME)";
                        argCount = 2;
                    }
                    else
                    {
                        if (legalnm.Length > 0)
                        {
                            strVariable += "and B.BUS_NAME like @BUS_NAME";
                            argCount++;
                        }
                        if (firstName.Length > 0)
                        {
                            strVariable += "and B.DBA_NAME like @DBA_NAME";
                            argCount++;
                        }
                    }
                }

                // The final text is the chosen base query plus every appended condition and the
                // ORDER BY, if one was added. The same varQuery is used for both the count and the
                // paged select.
                string varQuery = basicSQL + strVariable;

                dbCon = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, varQuery);
                // The array holds exactly argCount parameters. Each PopulateIDbDataParameter call
                // below consumes the next slot through dbParam, so a condition counted above
                // without a matching populate, or the reverse, leaves the two out of step.
                IDbDataParameter[] argParams = _daoImpl.CreateIDbDataParameter(dbCmd, argCount);
                int dbParam = 0;
                // The !IsWithoutUSDOT_TIN guards mirror the branch above, where these conditions
                // were appended only outside that mode. BUS_NAME and DBA_NAME are unguarded
                // because both modes use them.
                if (!IsWithoutUSDOT_TIN && can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "CAN", can);
                }
                if (!IsWithoutUSDOT_TIN && tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "TIN", tin);
                }
                if (!IsWithoutUSDOT_TIN && parentRin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "PARENT_RIN", parentRin);
                }
                if (!IsWithoutUSDOT_TIN && StringUtil.isNotBlank(nscNo))
                {
                    // The search term is upper-cased before getNameSearchWildCard adjusts it for
                    // the LIKE comparison.
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "NSC", _daoImpl.getNameSearchWildCard(nscNo.ToUpper()));
                }
                if (!IsWithoutUSDOT_TIN && usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "USDOT_NBR", usdotNo);
                }
                if (StringUtil.isNotBlank(legalnm))
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "BUS_NAME", _daoImpl.getNameSearchWildCard(legalnm.ToUpper()));
                }
                if (!IsWithoutUSDOT_TIN && StringUtil.isNotBlank(clientType))
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "CLIENT_TYPE", clientType);
                }

                if (StringUtil.isNotBlank(firstName))
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "DBA_NAME", _daoImpl.getNameSearchWildCard(firstName.ToUpper()));
                }
                if (!IsWithoutUSDOT_TIN && StringUtil.isNotBlank(lastName))
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "LAST_NAME", _daoImpl.getNameSearchWildCard(lastName.ToUpper()));
                }
                // Populated last even though its placeholder comes first in the SQL text.
                // Parameters are bound here by name.
                if (!IsWithoutUSDOT_TIN && isServiceProvider)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "SRVC_PRVDR_ID", serviceProviderID);
                }
                // A sort expression containing any character other than letters, digits or
                // underscore is replaced by "CAN" before it reaches givePaged. For example,
                // "BUS_NAME DESC" contains a space and becomes "CAN".
                if (!string.IsNullOrEmpty(sortExpression) && !Regex.IsMatch(sortExpression, "^[A-Za-z0-9_]+$"))
                {
                    sortExpression = "CAN";
                }
                // The count is computed only when the caller passes -1. The value is returned
                // through the ref parameter, so a caller can reuse it on later page requests.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbCon, argParams, varQuery);
                }
                IDbDataParameter[] argParams1 = argParams;
                // givePaged receives the same connection, parameters and query as the count. It
                // builds the command for the page starting at currentindex with count rows, and
                // Fill then loads that command's rows into ds.
                dbAdapter.SelectCommand = _daoImpl.givePaged(dbCon, argParams1, varQuery, currentindex, count, sortExpression, sortOrder, totalCount);
                dbAdapter.Fill(ds);
            }
            catch (Exception e)
            {
                // The original exception is logged and kept as the inner exception of the new one,
                // whose message carries the method name.
                logger.fatal("Exception occured in EntClientDaoSql.getDsClientDtoFor() @ " + e.Message, e);
                throw new Exception("Exception @ EntClientDaoSql.getDsClientDtoFor() @ " + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure. dbCon is still null if the failure happened
                // before a connection was obtained.
                if (dbCon != null) dbCon.Close();
            }

            logger.debug("Ending in EntClientDaoSql.getDsClientDtoFor() ");

            return ds;
        }

        /// <summary>
        /// Paged search over the latest client and business-client revisions, with no address data.
        /// It can also filter on LEGACY_CUST_ID, and it orders by a caller-chosen column of table
        /// A. totalCount follows the same rule as the other overload: -1 computes it and writes it
        /// back.
        /// </summary>
        public DataSet getDsClientDtoFor(int can, int tin, int usdotNo, long gratisCustId, string busName, string DBAName, string firstName, string lastName
         , int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {

            logger.debug("Entering in EntClientDaoSql.getDsClientDtoFor()");



            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;
            string sortOrder = sortDirection.Equals(SortDirection.ASCENDING) ? "ASC" : "DESC";
            // Both subqueries keep only the highest UID1 per CAN, so at most one row per client
            // pairing appears.
            string basicSQL = @"SELECT A.*,
                                        B.BUS_NAME,B.DBA_NAME,B.FIRST_NAME,B.LAST_NAME 
                                 FROM   " + SCHEMA_TRANS + @".MCS_CLIENT A,
                                        " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B
                                 WHERE  A.CAN = B.CAN
                                        AND A.UID1 = (SELECT Max(UID1)
                                                      FROM   " + SCHEMA_TRANS + @".MCS_CLIENT
                                                      WHERE  CAN = A.CAN)
                                        AND B.UID1 = (SELECT Max(UID1)
                                                     FROM   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                     WHERE  CAN = B.CAN)  
                                 ";


            IDbDataAdapter dbAdapter = null;
            DataSet ds = new DataSet();
            try
            {
                dbAdapter = _daoImpl.CreateIDbDataAdapter();
                // Filters are ANDed in the order they are tested. Each one adds one to argCount,
                // and the same order is repeated when the parameters are populated.
                string strVariable = " ";
                int argCount = 0;
                if (can > 0)
                {
                    strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.CAN = @CAN ");
                    argCount++;
                }
                if (tin > 0)
                {
                    strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " TIN = @TIN ");
                    argCount++;
                }
                if (usdotNo > 0)
                {
                    strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.USDOT_NBR= @USDOT_NBR ");
                    argCount++;
                }

                if (gratisCustId > 0)
                {
                    strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " A.LEGACY_CUST_ID= @LEGACY_CUST_ID ");
                    argCount++;
                }
                if (StringUtil.isNotBlank(busName))
                {
                    strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " BUS_NAME LIKE @BUS_NAME");
                    argCount++;
                }
                if (StringUtil.isNotBlank(DBAName))
                {
                    strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " DBA_NAME LIKE @DBA_NAME");
                    argCount++;
                }

                if (StringUtil.isNotBlank(firstName))
                {
                    strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " FIRST_NAME LIKE @FIRST_NAME");
                    argCount++;
                }

                if (StringUtil.isNotBlank(lastName))
                {
                    strVariable = ConcateSqlQueryUtil.concateSqlQuery(strVariable, " LAST_NAME LIKE @LAST_NAME");
                    argCount++;
                }

                // An empty expression, or any expression with characters outside letters, digits
                // and underscore, becomes "CAN". This is checked before the value is spliced
                // directly into the ORDER BY text as "A." + sortExpression.
                if (sortExpression == "")
                {
                    sortExpression = "CAN";
                }
                else if (sortExpression != null && !Regex.IsMatch(sortExpression, "^[A-Za-z0-9_]+$"))
                {
                    sortExpression = "CAN";
                }

                // The ORDER BY written here uses the caller's column and direction. For example,
                // "BUS_NAME" with descending order yields " ORDER BY   A.BUS_NAME DESC".
                strVariable = strVariable + " ORDER BY   A." + sortExpression + " " + sortOrder;

                string varQuery = basicSQL + strVariable;

                dbCon = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, varQuery);
                // Sized by argCount and filled in the same order the conditions were appended, one
                // slot per supplied filter.
                IDbDataParameter[] argParams = _daoImpl.CreateIDbDataParameter(dbCmd, argCount);
                int dbParam = 0;
                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "CAN", can);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "TIN", tin);
                }
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "USDOT_NBR", usdotNo);
                }

                if (gratisCustId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "LEGACY_CUST_ID", gratisCustId);
                }
                if (StringUtil.isNotBlank(busName))
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "BUS_NAME", _daoImpl.getNameSearchWildCard(busName.ToUpper()));
                }
                if (StringUtil.isNotBlank(DBAName))
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "DBA_NAME", _daoImpl.getNameSearchWildCard(DBAName.ToUpper()));
                }

                if (StringUtil.isNotBlank(firstName))
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "FIRST_NAME", _daoImpl.getNameSearchWildCard(firstName.ToUpper()));
                }

                if (StringUtil.isNotBlank(lastName))
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "LAST_NAME", _daoImpl.getNameSearchWildCard(lastName.ToUpper()));
                }

                // Same count rule as the other overload: only -1 triggers givePagedCount.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbCon, argParams, varQuery);
                }
                IDbDataParameter[] argParams1 = argParams;
                // The validated sortExpression and the sortOrder are passed again, alongside the
                // ORDER BY already inside varQuery.
                dbAdapter.SelectCommand = _daoImpl.givePaged(dbCon, argParams1, varQuery, currentindex, count, sortExpression, sortOrder, totalCount);
                dbAdapter.Fill(ds);

            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in EntClientDaoSql.getDsClientDtoFor() @ " + e.Message, e);
                throw new Exception("Exception @ EntClientDaoSql.getDsClientDtoFor() @ " + e.Message, e);
            }
            finally
            {
                if (dbCon != null) dbCon.Close();
            }

            logger.debug("Ending in EntClientDaoSql.getDsClientDtoFor() ");

            return ds;
        }




        /// <summary>
        /// Unpaged lookup by TIN, USDOT number and CAN, where each value greater than zero adds an
        /// AND condition. With all three zero or negative, SQL_SEARCH_CLIENT runs without extra
        /// filters. Each row is mapped by rsToEntClientDto.
        /// </summary>
        public EntClientDto[] searchClient(int tinNo, int usdotNo, int can)
        {
            logger.debug("entering EntClientDaoSql.searchClient()");


            IDbConnection dbCon = null;
            IDbCommand dbCmd = null;
            IDataReader rsSearchClient = null;
            int argsCount = 0;
            ArrayList lstClients = new ArrayList();
            // Conditions are added with a leading AND, so SQL_SEARCH_CLIENT has to end in a WHERE
            // clause that they can extend.
            string strQuery = SQL_SEARCH_CLIENT;
            try
            {

                if (tinNo > 0)
                {
                    strQuery = strQuery + " AND A.TIN= @TIN";
                    argsCount++;
                }
                if (can > 0)
                {
                    strQuery = strQuery + " AND A.CAN= @CAN";
                    argsCount++;
                }
                if (usdotNo > 0)
                {
                    strQuery = strQuery + " AND A.USDOT_NBR= @USDOT_NBR";
                    argsCount++;
                }
                dbCon = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbCon, strQuery);
                // The conditions are appended in the order TIN, CAN, USDOT but populated in the
                // order CAN, TIN, USDOT. The parameters carry names, and the array is sized by
                // argsCount.
                IDbDataParameter[] argParams = _daoImpl.CreateIDbDataParameter(dbCmd, argsCount);
                int dbParam = 0;

                if (can > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "CAN", can);
                }
                if (tinNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "TIN", tinNo);
                }
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(argParams[dbParam++], "USDOT_NBR", usdotNo);
                }

                // Unlike the paged methods, this one attaches the parameters to dbCmd itself
                // before executing, because no givePaged call builds the command.
                _daoImpl.AddRange(dbCmd, argParams);
                rsSearchClient = dbCmd.ExecuteReader();
                // Each row read from the reader becomes one DTO, in the order the query returns
                // them.
                while (rsSearchClient.Read())
                {
                    EntClientDto clientDto = rsToEntClientDto(rsSearchClient);
                    lstClients.Add(clientDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientDaoSql.searchClient()-" + e.Message, e);
                throw new Exception("Exception in EntClientDaoSql.searchClient()-" + e.Message, e);
            }
            finally
            {
                // The reader is closed before its connection. Both are null-checked because either
                // may not exist if an earlier step failed.
                if (rsSearchClient != null) rsSearchClient.Close();

                if (dbCon != null) dbCon.Close();
            }

            // Converts the untyped ArrayList into a typed array. When nothing matched, the result
            // is an empty array rather than null.
            return ((EntClientDto[])lstClients.ToArray(typeof(EntClientDto)));
        }
    }
}
