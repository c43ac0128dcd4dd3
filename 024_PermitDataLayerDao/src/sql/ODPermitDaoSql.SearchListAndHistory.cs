/*
 * Searches permit supplement records and reads permit history rows, returning either a paged
 * DataSet or history DTOs. getPermitDtoListForSearch builds one SQL text from a shared select
 * list, two FROM blocks and one filter string. The first block joins supplements to the current
 * permit table, and the second joins supplements that have no current row to their latest history
 * row. The same filters are appended to both halves of a UNION, and parameters are counted while
 * the filters are written, then filled in a second pass under the same conditions, so the two
 * passes must stay in step. getPermitHistDtos and getPermitHistDtoForEnq run stored SQL constants
 * keyed by account, permit code, year, month, sequence and supplement number, map each row with
 * rsToHistDto, and close the connection and dispose the command in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using GenUtil.Util;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using static GenUtil.Util.Constants;
using PermitDataLayer.Dao;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODPermitDaoSql : BasicDaoSql, ODPermitDao
    {
        /// <summary>
        /// Returns one page of matching rows as a DataSet and, when totalCount comes in as -1 or 0,
        /// sets it to the full match count. String filters are skipped when equal to "" and numeric
        /// ones when zero or below. invoiceNbr is the exception: it is skipped only at -1 or below,
        /// so invoice 0 can be searched. The application value picks an extra status filter,
        /// distinctFields optionally wraps the whole query in SELECT DISTINCT, and
        /// languagePreferences chooses the description column used for sorting.
        /// </summary>
        public DataSet getPermitDtoListForSearch(int accountNbr, int cvor, string nscNbr, string legalName, string permitCode, string permitCategory, bool useNotIn, string basejur, int appNbr, string appStatus,
                                    string IssuedLocation, string PermitNbr, string PermitStatus, int ExpiryYear, short permitMm, string SupType, string startDate, string endDate, int CurrentIndex,
                                    string SortExpression, SortDirection sortDirection, int count, ref int totalCount, string application = "~APPLICATIONENQUIRY",
                                    string issueFromDate = "", string issueToDate = "", int invoiceNbr = -1, int srvcProviderCan = 0, string distinctFields = "", string languagePreferences = LanguagePreferences.ENGLISH)
        {
            logger.debug("Entering in ODPermitDaoSql.getPermitDtoListForSearch()");
            DataSet ds = new DataSet();
            DbConnection dbCon = null;
            DbCommand dbCmd = null;
            DbDataAdapter dbda = null;
            // Only Ascending maps to ASC; any other SortDirection value sorts descending.
            string appendSortDirection = (sortDirection == SortDirection.Ascending ? "ASC" : "DESC");
            // count1 walks the parameter array in the fill pass, and criteriaCount sizes it. Every
            // filled parameter must have been counted, or parameters[count1++] goes out of range.
            int count1 = 0;
            int criteriaCount = 0;
            // Set only for the PERMIT_NAME sort, whose join needs @SORT_BASE_JUR filled at the end
            // of the fill pass.
            bool sortByBaseJur = false;


            try
            {

                string sortExp = string.Empty;
                string sortTable = string.Empty;

                // For the four sort keys handled here, a column named exactly as the sort key is
                // put first in the select list. The raw columns come back under other aliases,
                // such as PERMIT_APP_STATUS1 and SUP_TYPE_IND1. For any other key, no extra column
                // or join is added and SortExpression goes to givePaged as is.
                if (StringUtil.equalsIgnoreCase(SortExpression, "PERMIT_APP_STATUS"))
                {
                    // The description column is chosen by appending the language preference to
                    // TABLE_, so the sorted value is the code's text in the user's language rather
                    // than the code itself.
                    sortExp = "OOAPPSTS.TABLE_" + languagePreferences + " AS PERMIT_APP_STATUS,";
                    sortTable = @" INNER JOIN dbo.CD_TABLE_OF OOAPPSTS ON 
											  ODOW.PERMIT_APP_STATUS = OOAPPSTS.TABLE_CD AND OOAPPSTS.TABLE_NAME = 'OOAPPSTS'";
                }
                else if (StringUtil.equalsIgnoreCase(SortExpression, "SUP_TYPE_IND"))
                {
                    sortExp = "PMTTRNS.TABLE_" + languagePreferences + " AS SUP_TYPE_IND,";
                    sortTable = @" INNER JOIN dbo.CD_TABLE_OF PMTTRNS ON
											  SUP.SUP_TYPE_IND = PMTTRNS.TABLE_CD AND PMTTRNS.TABLE_NAME = 'PMTTRNS'";
                }
                else if (StringUtil.equalsIgnoreCase(SortExpression, "PERMIT_NAME"))
                {
                    // French selects the PERMIT_NAME_F column; every other preference uses
                    // PERMIT_NAME.
                    string singularIndicator = languagePreferences.Equals(GenUtil.Util.Constants.LanguagePreferences.FRENCH) ? "PERMIT_NAME_F"
                        : "PERMIT_NAME";
                    sortExp = "PT." + singularIndicator + " AS PERMIT_NAME,";
                    // The permit type join keeps, per permit code, only the row with the highest
                    // PERMIT_SEQ_NBR for the sort jurisdiction.
                    sortTable = @" INNER JOIN coo.CD_PERMIT_TYPE PT ON 
											  PT.PERMIT_CD = SUP.PERMIT_CD  
											  AND PT.PERMIT_SEQ_NBR =  (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = @SORT_BASE_JUR AND PERMIT_CD = PT.PERMIT_CD)";
                    sortByBaseJur = true;
                    // Counts @SORT_BASE_JUR here because it belongs to the sort join, not to any
                    // filter.
                    criteriaCount++;
                }
                else if (StringUtil.equalsIgnoreCaseOr(SortExpression, new string[] { "PERMIT_EXP_DT" }))
                {
                    // Sorts on the last expiry date that is set: PERMIT_EXP_DT3 if not null, else
                    // PERMIT_EXP_DT2, else PERMIT_EXP_DT. For example, DT3 null with DT2 present
                    // gives DT2.
                    sortExp = " ISNULL(ODOW.PERMIT_EXP_DT3,ISNULL(ODOW.PERMIT_EXP_DT2,ODOW.PERMIT_EXP_DT)) AS PERMIT_EXP_DT,";
                }



                // The select list is shared by both UNION halves, so both expose the same columns.
                // ODOW aliases the current table in one half and the history table in the other.
                // PARENT_RIN is forced to 0 unless the client's indicator is the CVOR value.
                string sqlQuery1 = @" SELECT " + sortExp + @"
					                ODOW.AC_UID,
                                    SUP.ACCOUNT_NBR,
                                    SUP.PERMIT_CD,
                                    SUP.PERMIT_CCYY,
                                    SUP.PERMIT_MM,
                                    SUP.SEQ_NBR,
                                    SUP.SUP_NBR AS SUP_NBR_S, 
                                    SUP.PERMIT_NBR ,SUP.APPLICATION_NBR ,SUP.SUP_TYPE_IND as SUP_TYPE_IND1,
					                SUP.INVOICE_NBR,
                                    ODOW.CONSECUTIVE_DAYS,
                                    ODOW.CONTACT_UID,
					                ODOW.SRVC_PROVIDER_MAILING_ADDR_F,ODOW.CREATE_TS,ODOW.CREATE_USERID,ODOW.CRED_LANG_PREF,
					                ODOW.ESCORT_F,ODOW.EVALUATION_ONLY_F,ODOW.EXEMPTION_CODE,ODOW.FARM_PLT_VEH_F,ODOW.GROSS_WGT,ODOW.ISSUED_TO,
					                ODOW.ISSUED_TO_LIMIT,ODOW.LAST_UPD_TS,ODOW.LAST_UPD_USERID,ODOW.LESSOR COLLATE DATABASE_DEFAULT AS LESSOR ,
					                ODOW.MAILING_ADDR_UID,ODOW.NBR_OF_IDENTICAL_PERMIT,ODOW.OFFICE_ID,ODOW.ORIGINAL_APPLICATION_F,
					                ODOW.PERMIT_APP_STATUS as PERMIT_APP_STATUS1,
					                ODOW.PERMIT_STATUS,
					                ODOW.PERMIT_APP_STATUS_DT,
					                ODOW.PERMIT_EFF_DT AS PERMIT_EFF_DT1,ODOW.PERMIT_EFF_DT2,ODOW.PERMIT_EFF_DT3,
					                ODOW.PERMIT_EXP_DT AS PERMIT_EXP_DTS,ODOW.PERMIT_EXP_DT2 AS PERMIT_EXP_DT2S,ODOW.PERMIT_EXP_DT3 AS PERMIT_EXP_DT3S,
					                ODOW.PERMIT_ISSUE_TS,
					                ODOW.PERMIT_STATUS_DT,ODOW.REQUEST_DT,
					                ODOW.REQUEST_NBR,ODOW.REQUEST_TYPE,ODOW.REQUESTOR_NAME,ODOW.ROUTING_REQUIRED_F,ODOW.SAFETY_USDOT,
					                ODOW.SRVC_LOCATION ,ODOW.SUP_NBR,ODOW.TOTAL_AXLES,ODOW.WEEKEND_TRAVEL_F,
					                CASE WHEN CLIENT.PARENT_RIN_IND <> '" + RinCvorInd.CVOR + @"' THEN 0  ELSE CLIENT.PARENT_RIN END AS PARENT_RIN,
					                CLIENT.NSC,
					                CLIENT.PARENT_RIN_IND,
					                BUS.BUS_NAME ";
                // Current half: supplements are inner-joined to their current permit row on all
                // six key columns, and to the client and business rows with the highest UID1 per
                // CAN. The base WHERE keeps rows whose SESSION_NBR is not -1, or whose status
                // indicator is neither O nor I.
                string sqlQuery2 = sqlQuery1 + @" 
                                                       FROM coo.MCS_PERMIT_ODOW_SUP SUP
                                                       INNER JOIN coo.MCS_PERMIT_ODOW ODOW ON
															ODOW.ACCOUNT_NBR=SUP.ACCOUNT_NBR
															AND ODOW.PERMIT_CD=SUP.PERMIT_CD
															AND ODOW.PERMIT_CCYY=SUP.PERMIT_CCYY 
															AND ODOW.PERMIT_MM = SUP.PERMIT_MM 
															AND ODOW.SEQ_NBR=SUP.SEQ_NBR
                                                            AND ODOW.SUP_NBR=SUP.SUP_NBR
                                                       INNER JOIN  dbo.MCS_CLIENT CLIENT ON
															SUP.ACCOUNT_NBR=CLIENT.CAN
															AND CLIENT.UID1=(SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN=CLIENT.CAN)
													   INNER JOIN  dbo.MCS_BUS_CLIENT BUS ON
															    CLIENT.CAN=BUS.CAN
															    AND BUS.UID1= (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN=BUS.CAN)
													   " + sortTable + @"
				               WHERE (SUP.SESSION_NBR!=-1 or (SUP.SUP_STAT_IND!='O' and SUP.SUP_STAT_IND!='I'))";

                // History half: the LEFT JOIN to the current table plus ODOWTemp.ACCOUNT_NBR IS
                // NULL keeps only supplements with no current row, and the PERMIT_TS test picks
                // their newest history row. A supplement with no history row fails that equality,
                // because a comparison with a null PERMIT_TS is never true, so it is dropped.
                string sqlQuery3 = sqlQuery1 + @" 
                                                       FROM coo.MCS_PERMIT_ODOW_SUP SUP
                                                       LEFT JOIN coo.MCS_PERMIT_ODOW ODOWTemp ON
															ODOWTemp.ACCOUNT_NBR=SUP.ACCOUNT_NBR
															AND ODOWTemp.PERMIT_CD=SUP.PERMIT_CD
															AND ODOWTemp.PERMIT_CCYY=SUP.PERMIT_CCYY 
															AND ODOWTemp.PERMIT_MM = SUP.PERMIT_MM 
															AND ODOWTemp.SEQ_NBR=SUP.SEQ_NBR
                                                            AND ODOWTemp.SUP_NBR=SUP.SUP_NBR
                                                       LEFT JOIN coo.MCS_PERMIT_ODOW_HIST ODOW ON
															ODOW.ACCOUNT_NBR=SUP.ACCOUNT_NBR
															AND ODOW.PERMIT_CD=SUP.PERMIT_CD
															AND ODOW.PERMIT_CCYY=SUP.PERMIT_CCYY 
															AND ODOW.PERMIT_MM = SUP.PERMIT_MM 
															AND ODOW.SEQ_NBR=SUP.SEQ_NBR
                                                            AND ODOW.SUP_NBR=SUP.SUP_NBR
                                                      INNER JOIN  dbo.MCS_CLIENT CLIENT ON
															SUP.ACCOUNT_NBR=CLIENT.CAN
															AND CLIENT.UID1=(SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN=CLIENT.CAN)
													   INNER JOIN  dbo.MCS_BUS_CLIENT BUS ON
															    CLIENT.CAN=BUS.CAN
															    AND BUS.UID1= (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN=BUS.CAN)
													   " + sortTable + @"
				               WHERE (SUP.SESSION_NBR!=-1 or (SUP.SUP_STAT_IND!='O' and SUP.SUP_STAT_IND!='I'))
                                                             AND ODOWTemp.ACCOUNT_NBR IS NULL
                                                             AND ODOW.PERMIT_TS=(SELECT MAX(HIST1.PERMIT_TS) 
                                                                                        FROM coo.MCS_PERMIT_ODOW_HIST HIST1
								                                                        WHERE HIST1.ACCOUNT_NBR=SUP.ACCOUNT_NBR 
								                                                        AND HIST1.PERMIT_CD = SUP.PERMIT_CD
								                                                        AND HIST1.PERMIT_CCYY = SUP.PERMIT_CCYY
								                                                        AND HIST1.PERMIT_MM = SUP.PERMIT_MM
								                                                        AND HIST1.SEQ_NBR = SUP.SEQ_NBR        
								                                                        AND HIST1.SUP_NBR = SUP.SUP_NBR)";


                // Built once and appended to both halves, so each filter applies to current and
                // history rows alike. Each named parameter therefore appears twice in the text but
                // is supplied once.
                string sqlWhere = string.Empty;

                // The three enquiry values restrict results to supplements with status indicator
                // C; ~AccInquirySearch is compared case-insensitively and the others exactly.
                // Application enquiry, or a blank value, requires the original-application flag to
                // be Y. Any other value adds no filter.
                if (application == "~TRANSACTIONENQUIRY")
                {
                    sqlWhere += " AND  SUP.SUP_STAT_IND='C'";
                }
                else if (application == "~PERMITENQUIRY")
                {
                    sqlWhere += " AND  SUP.SUP_STAT_IND='C'";
                }
                else if (StringUtil.equalsIgnoreCase(application, "~AccInquirySearch"))
                {
                    sqlWhere += " AND  SUP.SUP_STAT_IND='C'";
                }
                else if (application == "~APPLICATIONENQUIRY" || application.Trim() == "")
                {
                    application = "~APPLICATIONENQUIRY";
                    sqlWhere += " AND ODOW.ORIGINAL_APPLICATION_F='Y'";
                }


                // Each filter below adds to criteriaCount. The matching PopulateDBParameter block
                // further down must test the same condition, in the same order.
                if (accountNbr > 0)
                {
                    sqlWhere += " AND ODOW.ACCOUNT_NBR= @ACCOUNT_NBR";
                    criteriaCount++;
                }

                if (cvor > 0)
                {
                    // A CVOR search matches only clients whose parent indicator is C and whose
                    // parent RIN equals the given number.
                    sqlWhere += " AND CLIENT.PARENT_RIN_IND='C' AND CLIENT.PARENT_RIN=@PARENT_RIN";
                    criteriaCount++;
                }
                if (nscNbr != "")
                {
                    sqlWhere += " AND CLIENT.NSC=@NSC";
                    criteriaCount++;
                }
                if (legalName != "")
                {
                    // The parameter gets a trailing % when filled, so this is a prefix match:
                    // legalName North matches any business name starting with North.
                    sqlWhere += " AND BUS.BUS_NAME LIKE  @BUS_NAME";
                    criteriaCount++;
                }
                // An explicit permit code takes precedence; permitCategory is used only when
                // permitCode is empty.
                if (permitCode != "")
                {
                    sqlWhere += " AND ODOW.PERMIT_CD =  @PERMIT_CD";
                    criteriaCount++;
                }
                else if (permitCategory != "") //suppress check
                {
                    // Matches, or with useNotIn excludes, permit codes whose property 101 value
                    // equals the category in the given base jurisdiction. @PROP_VAL is one
                    // parameter, so the whole permitCategory string is compared as a single value.
                    sqlWhere += " AND ODOW.PERMIT_CD " + (useNotIn ? "NOT IN" : "IN") + @" (SELECT DISTINCT( PERMIT_CD) FROM coo.CD_PERMIT_DEF
								                            WHERE PROP_ID=101
								                            AND BASE_JUR=@BASE_JUR
								                            AND PROP_VAL IN (@PROP_VAL))";
                    // Two parameters for this filter: BASE_JUR and PROP_VAL.
                    criteriaCount += 2;
                }
                if (appNbr > 0)
                {
                    sqlWhere += @"  AND SUP.APPLICATION_NBR=@APPLICATION_NBR";
                    criteriaCount++;
                }
                if (appStatus != "")
                {
                    sqlWhere += " AND ODOW.PERMIT_APP_STATUS=@PERMIT_APP_STATUS";
                    criteriaCount++;
                }
                if (IssuedLocation != "")
                {
                    sqlWhere += " AND ODOW.SRVC_LOCATION=@SRVC_LOCATION";
                    criteriaCount++;
                }
                if (PermitNbr != "")
                {
                    sqlWhere += @"  AND SUP.PERMIT_NBR=@PERMIT_NBR";
                    criteriaCount++;
                }
                if (PermitStatus != "")
                {
                    sqlWhere += " AND ODOW.PERMIT_STATUS=@PERMIT_STATUS";
                    criteriaCount++;
                }
                // ExpiryYear filters on the supplement's PERMIT_CCYY, not on any expiry date
                // column.
                if (ExpiryYear > 0)
                {
                    sqlWhere += " AND SUP.PERMIT_CCYY=@PERMIT_CCYY";
                    criteriaCount++;
                }
                if (SupType != "")
                {
                    sqlWhere += " AND SUP.SUP_TYPE_IND=@SUP_TYPE_IND";
                    criteriaCount++;
                }
                if (startDate != "")
                {
                    // Converting to DATE drops any time part, so a permit effective on the start
                    // date itself passes the >= test. Only PERMIT_EFF_DT is checked, not the later
                    // effective dates.
                    sqlWhere += @" AND  CONVERT(DATE, ODOW.PERMIT_EFF_DT, 103) >=@PERMIT_EFF_DT";
                    criteriaCount++;
                }
                if (endDate != "")//suppress check
                {
                    // Compares the last expiry date that is set, in the same DT3, DT2, DT order as
                    // the PERMIT_EXP_DT sort, so an extended permit is judged by its latest date.
                    sqlWhere += @" AND CONVERT(DATE, CASE WHEN ODOW.PERMIT_EXP_DT3 IS NULL THEN ( CASE WHEN ODOW.PERMIT_EXP_DT2 IS NULL THEN ODOW.PERMIT_EXP_DT ELSE ODOW.PERMIT_EXP_DT2 END) else ODOW.PERMIT_EXP_DT3 END,103)<=@PERMIT_EXP_DT";
                    criteriaCount++;
                }
                if (issueFromDate != "")
                {
                    // Issue timestamps are cut to the date, so both bounds are inclusive whole
                    // days. A from and to of the same day return everything issued that day.
                    sqlWhere += @" AND  CONVERT(DATE, ODOW.PERMIT_ISSUE_TS, 103) >=@PERMIT_ISSUE_TS_FROM";
                    criteriaCount++;
                }
                if (issueToDate != "")
                {
                    sqlWhere += @" AND CONVERT(DATE, ODOW.PERMIT_ISSUE_TS,103)<=@PERMIT_ISSUE_TS_TO";
                    criteriaCount++;
                }
                // A permitMm of 0 or below means any month.
                if (permitMm > 0)
                {
                    sqlWhere += @" AND SUP.PERMIT_MM = @PERMIT_MM";
                    criteriaCount++;
                }
                // -1 is the no-filter default, so an invoice number of 0 is still searched for.
                if (invoiceNbr > -1)
                {
                    sqlWhere += @" AND SUP.INVOICE_NBR = @INVOICE_NBR";
                    criteriaCount++;
                }
                if (srvcProviderCan > 0)
                {
                    sqlWhere += @" AND SUP.SRVC_PROVIDER_CAN= @SRVC_PROVIDER_CAN";
                    criteriaCount++;
                }

                // The test is case-insensitive, so D or d also excludes permit codes containing
                // CF. This filter takes no parameter, so criteriaCount is not raised.
                if (StringUtil.equalsIgnoreCaseOr(PermitStatus, new string[] { "D" }))
                {
                    sqlWhere += @" AND SUP.PERMIT_CD not like '%CF%'";
                }
                // UNION rather than UNION ALL, so rows identical in every column appear once.
                string sqlQuery = sqlQuery2 + " " + sqlWhere + @"
                                    UNION
                                " + sqlQuery3 + " " + sqlWhere;


                // The data adapter comes from the factory for ProviderName. dbCmd is built on the
                // text before any DISTINCT wrapping, while the text actually run is passed to
                // givePagedCount and givePaged.
                dbCon = getDatabaseConnection();
                dbda = DbProviderFactories.GetFactory(ProviderName).CreateDataAdapter();
                dbCmd = CreateDBCommand(dbCon, sqlQuery);

                // Sized to criteriaCount. The array is handed to the paging helpers rather than
                // added to dbCmd here.
                DbParameter[] parameters = CreateDBParameter(dbCmd, criteriaCount);

                // Fill pass: its conditions and order mirror the filter pass, so
                // parameters[count1++] lines up with criteriaCount.
                if (accountNbr > 0)
                {
                    PopulateDBParameter(parameters[count1++], "ACCOUNT_NBR", accountNbr);
                }
                if (cvor > 0)
                {
                    PopulateDBParameter(parameters[count1++], "PARENT_RIN", cvor);
                }
                if (nscNbr != "")
                {
                    PopulateDBParameter(parameters[count1++], "NSC", nscNbr);
                }
                if (legalName != "")
                {
                    // Adds the % that turns the LIKE filter into a prefix match.
                    PopulateDBParameter(parameters[count1++], "BUS_NAME", legalName + "%");
                }
                if (permitCode != "")
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_CD", permitCode);
                }
                else if (permitCategory != "")//suppress check
                {
                    // basejur is used only here and for the PERMIT_NAME sort; on its own it
                    // filters nothing.
                    PopulateDBParameter(parameters[count1++], "BASE_JUR", basejur);
                    PopulateDBParameter(parameters[count1++], "PROP_VAL", permitCategory);
                }
                if (appNbr > 0)
                {
                    PopulateDBParameter(parameters[count1++], "APPLICATION_NBR", appNbr);
                }
                if (appStatus != "")
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_APP_STATUS", appStatus);
                }
                if (IssuedLocation != "")
                {
                    PopulateDBParameter(parameters[count1++], "SRVC_LOCATION", IssuedLocation);
                }
                if (PermitNbr != "")
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_NBR", PermitNbr);
                }
                if (PermitStatus != "")
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_STATUS", PermitStatus);
                }
                if (ExpiryYear > 0)
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_CCYY", ExpiryYear);
                }
                if (SupType != "")
                {
                    PopulateDBParameter(parameters[count1++], "SUP_TYPE_IND", SupType);
                }
                if (startDate != "")
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_EFF_DT", StringUtil.ConvertToDateTime(startDate));
                }
                if (endDate != "")//suppress check
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_EXP_DT", StringUtil.ConvertToDateTime(endDate));
                }
                if (issueFromDate != "")
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_ISSUE_TS_FROM", StringUtil.ConvertToDateTime(issueFromDate));
                }
                if (issueToDate != "")
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_ISSUE_TS_TO", StringUtil.ConvertToDateTime(issueToDate));
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(parameters[count1++], "PERMIT_MM", permitMm);
                }
				 if (invoiceNbr > -1)
                {
                    PopulateDBParameter(parameters[count1++], "INVOICE_NBR", invoiceNbr);
                }
                if (srvcProviderCan > 0)
                {
                    PopulateDBParameter(parameters[count1++], "SRVC_PROVIDER_CAN", srvcProviderCan);
                }
                if (sortByBaseJur)
                {
                    // A null basejur is sent as an empty string for the sort join.
                    PopulateDBParameter(parameters[count1++], "SORT_BASE_JUR", basejur ?? string.Empty);
                }


                //Added for Distinct Record
                if (!StringUtil.isEmptyTrim(distinctFields))
                {
                    // The union becomes a derived table named dis, and only the listed columns
                    // come back, with duplicates removed.
                    sqlQuery = "select distinct " + distinctFields + " from (" + sqlQuery + @") dis";
                }

                // Counting runs only when the caller passes -1 or 0, so later pages can pass back
                // the known total and skip the count query. A search whose real total is 0 is
                // recounted on every call.
                if (totalCount == -1 || totalCount == 0)
                {
                    totalCount = givePagedCount(dbCon, parameters, sqlQuery);
                }
                // givePaged builds the page command from CurrentIndex, SortExpression, the
                // direction and count, and Fill runs it into ds.
                dbda.SelectCommand = givePaged(dbCon, parameters, sqlQuery, CurrentIndex, SortExpression, appendSortDirection, count);
                dbda.Fill(ds);
            }
            catch (DbException ex)
            {
                // Database errors are wrapped in DaoException without logging the inputs.
                throw (new DaoException("Exception : ODPermitDaoSql.getPermitDtoListForSearch(): " + ex.Message, ex));
            }
            catch (Exception ex)//suppress check
            {
                // Any other error logs every search input, then rethrows the original exception
                // unchanged, keeping its stack trace.
                Dictionary<string, object> dictionaryData = new Dictionary<string, object>();
                dictionaryData.Add("AccountNbr", accountNbr);
                dictionaryData.Add("CVOR", cvor);
                dictionaryData.Add("NscNbr", nscNbr);
                dictionaryData.Add("LegalName", legalName);
                dictionaryData.Add("PermitCode", permitCode);
                dictionaryData.Add("PermitCategory", permitCategory);
                dictionaryData.Add("BaseJur", basejur);
                dictionaryData.Add("ApplicationNumber", appNbr);
                dictionaryData.Add("ApplicationStatus", appStatus);
                dictionaryData.Add("IssuedLocation", IssuedLocation);
                dictionaryData.Add("PermitVCENumber", PermitNbr);
                dictionaryData.Add("PermitVCEStatus", PermitStatus);
                dictionaryData.Add("ExpiryYear", ExpiryYear);
                dictionaryData.Add("SupType", SupType);
                dictionaryData.Add("StartDate", startDate);
                dictionaryData.Add("EndDate", endDate);
                dictionaryData.Add("Count", count);
                dictionaryData.Add("permitMm", permitMm);
                dictionaryData.Add("issueFromDate", issueFromDate);
                dictionaryData.Add("issueToDate", issueToDate);
                dictionaryData.Add("invoiceNbr", invoiceNbr);
                dictionaryData.Add("srvcProviderCan", srvcProviderCan);
                dictionaryData.Add("distinctFields", distinctFields);
                dictionaryData.Add("languagePreferences", languagePreferences);

                logger.fatal("Excepton in ODPermitDaoSql.getPermitDtoListForSearch()-Data[" + StringUtil.GiveStringOfParas(dictionaryData) + "] Exception : " + ex.Message, ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure. The connection is closed, and a DataSet that was
                // already filled stays usable.
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
            // Reached only when no exception escaped.
            logger.debug("Ending of ODPermitDaoSql.getPermitDtoListForSearch()");
            return ds;
        }

        /// <summary>
        /// Returns every history row for one supplement key, in the order SQL_GET_PERMIT_HIST_DTOS
        /// gives them, each mapped by rsToHistDto. With no match the list is empty, not null.
        /// </summary>
        public List<ODPermitHistDto> getPermitHistDtos(int accountNo, string permitCode, short year, int seqNo, short permitMm, short supNbr)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitHistDtos()");
            DbConnection dbCon = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;
            ODPermitHistDto odPermitHistDto = new ODPermitHistDto();
            List<ODPermitHistDto> odPermitHistDtos = new List<ODPermitHistDto>();
            // Filled before the try so the catch can log the key values that were requested.
            Dictionary<string, object> dictionaryData = new Dictionary<string, object>();
            dictionaryData.Add("ACCOUNT_NBR", accountNo);
            dictionaryData.Add("PERMIT_CD", permitCode);
            dictionaryData.Add("PERMIT_CCYY", year);
            dictionaryData.Add("SEQ_NBR", seqNo);
            dictionaryData.Add("SUP_NBR", supNbr);
            dictionaryData.Add("PERMIT_MM", permitMm);
            int i = 0;
            try
            {

                dbCon = getDatabaseConnection();
                dbCmd = CreateDBCommand(dbCon, SQL_GET_PERMIT_HIST_DTOS);
                // All six key parameters are always sent, unlike getPermitHistDtoForEnq, which
                // leaves out SUP_NBR when it is below zero.
                DbParameter[] parameters = CreateDBParameter(dbCmd, 6);
                PopulateDBParameter(parameters[i++], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(parameters[i++], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[i++], "PERMIT_CCYY", year);
                PopulateDBParameter(parameters[i++], "SEQ_NBR", seqNo);
                PopulateDBParameter(parameters[i++], "SUP_NBR", supNbr);
                PopulateDBParameter(parameters[i++], "PERMIT_MM", permitMm);
                // Unlike in the search method, the parameters are attached to this command before
                // it runs.
                dbCmd.Parameters.AddRange(parameters);
                rs = dbCmd.ExecuteReader();

                while (rs.Read())
                {
                    odPermitHistDtos.Add(rsToHistDto(rs));
                }

            }
            catch (Exception ex)
            {
                // Every failure is logged with the key and rethrown as DaoException, so callers
                // see one exception type.
                logger.fatal("Excepton ODPermitDaoSql.getPermitHistDtos()-Data[" + StringUtil.GiveStringOfParas(dictionaryData) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitHistDtos() : " + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getPermitHistDtos()");
            return odPermitHistDtos;
        }

        /// <summary>
        /// Returns the newest history row for the key, or a new empty ODPermitHistDto when none
        /// matches, so callers get an object rather than null. A supNbr of -1 or below widens the
        /// match to every supplement of the permit.
        /// </summary>
        public ODPermitHistDto getPermitHistDtoForEnq(int accountNo, string permitCode, short year, int seqNo, short permitMm, int supNbr)
        {
            logger.debug("Entering ODPermitDaoSql.getPermitHistDtoForEnq()");

            DbConnection dbCon = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;

            ODPermitHistDto odPermitHistDto = new ODPermitHistDto();
            string sql = SQL_GET_PERMIT_HIST_DTO_FOR_ENQ;
            Dictionary<string, object> dictionaryData = new Dictionary<string, object>();
            dictionaryData.Add("ACCOUNT_NBR", accountNo);
            dictionaryData.Add("PERMIT_CD", permitCode);
            dictionaryData.Add("PERMIT_CCYY", year);
            dictionaryData.Add("SEQ_NBR", seqNo);
            dictionaryData.Add("PERMIT_MM", permitMm);
            dictionaryData.Add("SUP_NBR", supNbr);

            int paramCounter = 0;

            try
            {

                dbCon = getDatabaseConnection();

                // Five key parameters are always sent; the sixth exists only when SUP_NBR filters.
                int count = 5; // 5 for ACCOUNNT_NBR, CCYY , MM, PERMIT_CD, SEQ_NBR         
                // Example: supNbr 2 gives count 6 plus the SUP_NBR condition, while supNbr -1
                // gives count 5 and the latest row across all supplements.
                if (supNbr > -1)//suppress check
                {
                    count = count + 1; // 1 for supNbr
                    // Rebuilt from the constant so the condition is added once and comes before
                    // the ORDER BY appended next.
                    sql = SQL_GET_PERMIT_HIST_DTO_FOR_ENQ + " AND SUP_NBR = @SUP_NBR";
                }

                // Newest PERMIT_TS first, so the single rs.Read() below takes the latest history
                // entry.
                sql += " ORDER BY PERMIT_TS DESC"; // latest transactions

                dbCmd = CreateDBCommand(dbCon, sql);
                DbParameter[] parameters = CreateDBParameter(dbCmd, count);
                PopulateDBParameter(parameters[paramCounter++], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(parameters[paramCounter++], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameters[paramCounter++], "PERMIT_CCYY", year);
                PopulateDBParameter(parameters[paramCounter++], "SEQ_NBR", seqNo);
                PopulateDBParameter(parameters[paramCounter++], "PERMIT_MM", permitMm);
                // Must test the same condition as the count above, or the parameter array is
                // overrun or left with an unfilled slot.
                if (supNbr > -1)
                {
                    PopulateDBParameter(parameters[paramCounter++], "SUP_NBR", supNbr);
                }
                dbCmd.Parameters.AddRange(parameters);

                rs = dbCmd.ExecuteReader();

                // Only the first row is read; any later ones are ignored.
                if (rs.Read())
                {
                    odPermitHistDto = rsToHistDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton ODPermitDaoSql.getPermitHistDtoForEnq()-Data[" + StringUtil.GiveStringOfParas(dictionaryData) + "]" + ex.Message, ex);
                throw new DaoException("Exception : ODPermitDaoSql.getPermitHistDtoForEnq() : " + ex.Message, ex);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
                if (dbCon != null)
                {
                    dbCon.Close();
                }
            }
            logger.debug("Exiting ODPermitDaoSql.getPermitHistDtoForEnq()");
            return odPermitHistDto;
        }
    }
}
