/*
 * Runs refund searches and refund-issued reports against the database through the inherited
 * _daoImpl helper. The inquiry method chooses one of six SQL texts by refund type and status. It
 * then adds one filter for each criterion the caller supplied and binds the parameters in the same
 * order the filters were counted. Finally it has the helper count and page the rows into a
 * DataSet. The two report methods bind a from/to date pair to a fixed query and map each reader
 * row to a RefundIssuedDto. Each method opens its own connection and closes it in a finally block,
 * and each logs any failure and wraps it in a new exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class McsRefundTransDaoSql : BasicDao, McsRefundTransDao
    {
        #region public methods

        /// <summary>
        /// Returns one page of refunds matching the given criteria. The sentinel values are -1 for
        /// CAN, 0 for InvoiceNbr and both amounts, an empty string for RefundStatus,
        /// DateTime.MinValue for either date, and a CaseNbr of 0 or less; each of these leaves its
        /// filter out. totalCount is both input and output: pass -1 to have the matching row count
        /// computed and written back, or pass a known count so the count query is skipped on later
        /// pages.
        /// </summary>
        public DataSet getRefundDtosForInquiry(string RefundType, int CAN, int InvoiceNbr, string RefundStatus,
                                               DateTime StatusDateFrom, DateTime StatusDateTo, decimal RefundAmt, decimal RefundAmtUsd,
                                               int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int CaseNbr = 0)
        {
            List<UpdateRefundDto> RefundKeyList = new List<UpdateRefundDto>();
            logger.debug("Entering RefundTransDaoSql.getRefundDtosForInquiry()");
            IDbConnection cn = null;
            IDbCommand cmd = null;

            // Only SortDirection.ASC gives ascending order; every other enum value sorts
            // descending.
            string newsortDirection = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";
            IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
            DataSet DatSet = new DataSet();
            
            bool isEscrow = false;
            // Default text, used when RefundType is none of E, Q or A (including empty). Refunds
            // whose TRANS_TYPE_IND is not SC or PP are joined to invoice payments and invoices. SC
            // and PP refunds are joined to escrow instead; their escrow pay type becomes a label
            // in PROGRAM_TXN_DATA and INV_ID is 0. The union is wrapped as the derived table temp,
            // so filters appended later must use unqualified column names. It already ends in
            // "where 1=1", so filters can follow an existing WHERE.
            String selectQuery = "select * from (SELECT R.REFUND_M_CAD,\r\n                         R.REFUND_M_USD,\r\n                          R.REFUND_STATUS_IND,\r\n                          R.REFUND_STATUS_DT,\r\n                          R.REFUND_APPV_USERID,\r\n                          R.CREATE_TS,\r\n                          R.REFUND_TRANS,\r\n                          R.FINANCIAL_TRANS,\r\n                          R.TRANS_TYPE_IND,\r\n                          R.REASON_CD,\r\n                          R.APPLY_REFUND_FEE_F,\r\n                          I.PROGRAM_TXN_DATA,\r\n                          I.CAN,\r\n                          R.REFUND_TYPE_IND,\r\n                          R.WARRANT_NBR,\r\n                          P.INV_ID,\r\n                          R.LAST_UPD_TS ,R.DUPLICATE_F, P.INV_ID INVOICE_NBR\r\n                         FROM MCS_REFUND_TRANS R,\r\n                          MV_INVOICE_PAY  P,\r\n                          MCS_INVOICE         I                  \r\n\r\n                        WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS\r\n                        AND P.INV_ID       = I.INVOICE_NBR\r\n                        and TRANS_TYPE_IND not in ( 'SC','PP')\r\n                        union\r\n        SELECT R.REFUND_M_CAD,\r\n                         R.REFUND_M_USD,\r\n                          R.REFUND_STATUS_IND,\r\n                          R.REFUND_STATUS_DT,\r\n                          R.REFUND_APPV_USERID,\r\n                          R.CREATE_TS,\r\n                          R.REFUND_TRANS,\r\n                          R.FINANCIAL_TRANS,\r\n                          R.TRANS_TYPE_IND,\r\n                          R.REASON_CD,\r\n                          R.APPLY_REFUND_FEE_F,\r\n                          ( \r\n                             CASE \r\n                                 WHEN E.ESCROW_PAY_TYPE IN ('CIIPR', 'UIIPR','CIOPR','UIOPR')\r\n                                      THEN 'PRE-PAID TO REFUND' \r\n                                 WHEN E.ESCROW_PAY_TYPE IN ('CIISC', 'UIISC','CIOSC','UIOSC')\r\n                                      THEN 'STORED CREDIT TO REFUND'\r\n                                 END\r\n                          ) as PROGRAM_TXN_DATA,\r\n                          E.CAN,\r\n                          R.REFUND_TYPE_IND,\r\n                          R.WARRANT_NBR,\r\n                          0 as INV_ID,\r\n                          R.LAST_UPD_TS ,R.DUPLICATE_F, E.INV_ID INVOICE_NBR\r\n                         FROM MCS_REFUND_TRANS R,\r\n                         MV_CUST_CR_ESCROW E \r\n                        WHERE\r\n                        R.ESCROW_NBR = E.ESCROW_NBR                \r\n                        and TRANS_TYPE_IND in ( 'SC','PP')\r\n                        ) as temp where 1=1 ";

            // Type A text. The refund's FINANCIAL_TRANS is joined directly to an invoice number,
            // and the client row is restricted to the one with the highest UID1 for the invoice's
            // CAN, so each CAN contributes a single client row.
            string selectQueryAi ="SELECT DISTINCT C.CAN,C.TIN,R.REFUND_M_CAD,R.REFUND_M_USD, I.INVOICE_NBR AS INV_ID , R.REFUND_STATUS_IND, R.REFUND_STATUS_DT, R.REFUND_APPV_USERID, R.CREATE_TS, R.REFUND_TRANS,R.FINANCIAL_TRANS,R.TRANS_TYPE_IND,R.REASON_CD,R.APPLY_REFUND_FEE_F, I.PROGRAM_TXN_DATA, R.WARRANT_NBR, R.DUPLICATE_F, I.INVOICE_NBR INVOICE_NBR " +
"                      FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R," + SCHEMA_TRANS + ".MCS_INVOICE I," + SCHEMA_TRANS + ".MCS_CLIENT C" +
"                      WHERE R.FINANCIAL_TRANS = I.INVOICE_NBR " +
"                      AND C.CAN = I.CAN" +
"                     " +
"                      AND C.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT " +
"                      WHERE CAN = I.CAN)";
            
            // Type A with status DUP. A row is kept only if its warrant number belongs to some
            // (warrant, CAN) group with more than one pending type A refund, and its CAN also
            // belongs to some such group. The two IN lists are checked separately, so the warrant
            // and the CAN need not come from the same group. Empty warrant numbers never count.
            string selectQueryAidup = "SELECT DISTINCT C.CAN,C.TIN,R.REFUND_M_CAD,R.REFUND_M_USD, I.INVOICE_NBR AS INV_ID , R.REFUND_STATUS_IND, R.REFUND_STATUS_DT, R.REFUND_APPV_USERID, R.CREATE_TS, R.REFUND_TRANS,R.FINANCIAL_TRANS,R.TRANS_TYPE_IND,R.REASON_CD,R.APPLY_REFUND_FEE_F, I.PROGRAM_TXN_DATA, R.WARRANT_NBR, R.DUPLICATE_F, I.INVOICE_NBR INVOICE_NBR " +
			"                      FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R," + SCHEMA_TRANS + ".MCS_INVOICE I," + SCHEMA_TRANS + ".MCS_CLIENT C" +
			"                      WHERE R.FINANCIAL_TRANS = I.INVOICE_NBR " +
			"                      AND C.CAN = I.CAN" +
			"                      AND R.WARRANT_NBR IN (SELECT REF.WARRANT_NBR" +
			"                             FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF," + SCHEMA_TRANS + ".MCS_INVOICE INV" +
			"                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND " +
			"                             REF.REFUND_TYPE_IND = 'A'" +
			"                                    AND REF.REFUND_STATUS_IND = 'PEN'" +
			"                                    AND REF.WARRANT_NBR!=''" +
			"                                    GROUP BY REF.WARRANT_NBR,INV.CAN" +
			"                                    having COUNT(*)  > 1) " +
			"                                AND I.CAN in (SELECT INV.CAN" +
			"                             FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF," + SCHEMA_TRANS + ".MCS_INVOICE INV" +
			"                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND " +
			"                             REF.REFUND_TYPE_IND = 'A'" +
			"                                    AND REF.REFUND_STATUS_IND = 'PEN'" +
			"                                    AND REF.WARRANT_NBR!=''" +
			"                                    group by REF.WARRANT_NBR,INV.CAN " +
			"                                    having COUNT(*)  > 1)" +
			"                     " +
			"                      AND C.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT " +
			"                      WHERE CAN = I.CAN)";
			
			// Type A with status PEN. This is the same shape as the DUP text, but the groups must
			// have exactly one pending type A refund, which keeps single pending refunds apart
			// from duplicated ones.
			string selectQueryAipen = "SELECT DISTINCT C.CAN,C.TIN,R.REFUND_M_CAD,R.REFUND_M_USD, I.INVOICE_NBR AS INV_ID , R.REFUND_STATUS_IND, R.REFUND_STATUS_DT, R.REFUND_APPV_USERID, R.CREATE_TS, R.REFUND_TRANS,R.FINANCIAL_TRANS,R.TRANS_TYPE_IND,R.REASON_CD,R.APPLY_REFUND_FEE_F, I.PROGRAM_TXN_DATA, R.WARRANT_NBR, R.DUPLICATE_F, I.INVOICE_NBR INVOICE_NBR " +
			"                      FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS R," + SCHEMA_TRANS + ".MCS_INVOICE I," + SCHEMA_TRANS + ".MCS_CLIENT C" +
			"                      WHERE R.FINANCIAL_TRANS = I.INVOICE_NBR " +
			"                      AND C.CAN = I.CAN" +
			"                      AND R.WARRANT_NBR IN (SELECT REF.WARRANT_NBR" +
			"                             FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF," + SCHEMA_TRANS + ".MCS_INVOICE INV" +
			"                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND " +
			"                             REF.REFUND_TYPE_IND = 'A'" +
			"                                    AND REF.REFUND_STATUS_IND = 'PEN'" +
			"                                    AND REF.WARRANT_NBR!=''" +
			"                                    GROUP BY REF.WARRANT_NBR,INV.CAN" +
			"                                    having COUNT(*)  = 1)" +
			"                      AND I.CAN in (SELECT INV.CAN" +
			"                             FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS REF," + SCHEMA_TRANS + ".MCS_INVOICE INV" +
			"                             WHERE REF.FINANCIAL_TRANS = INV.INVOICE_NBR AND " +
			"                             REF.REFUND_TYPE_IND = 'A'" +
			"                                    AND REF.REFUND_STATUS_IND = 'PEN'" +
			"                                    AND REF.WARRANT_NBR!=''" +
			"                                    group by REF.WARRANT_NBR,INV.CAN " +
			"                                    having COUNT(*)  = 1)" +
			"                      AND C.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT " +
			"                      WHERE CAN = I.CAN)";
            
           // Type Q text. Refunds are joined through invoice payment and invoice to the latest
           // client row, and also to the tax return sharing the same FINANCIAL_TRANS, which
           // supplies RETURN_TYPE_IND.
           string selectQueryQ = "SELECT DISTINCT C.CAN, C.TIN, R.REFUND_M_CAD, R.REFUND_STATUS_IND,P.INV_ID , R.REFUND_STATUS_DT, R.REFUND_APPV_USERID, R.CREATE_TS, R.REFUND_TRANS,R.FINANCIAL_TRANS, I.PROGRAM_TXN_DATA, T.RETURN_TYPE_IND, R.WARRANT_NBR, R.DUPLICATE_F\r\n                    FROM " + SCHEMA_TRANS + ".MCS_REFUND_TRANS  R, " + SCHEMA_TRANS + ".MV_INVOICE_PAY P," + SCHEMA_TRANS + ".MCS_INVOICE  I," + SCHEMA_TRANS + ".MCS_CLIENT  C," + SCHEMA_TRANS + ".MCS_IF_TAX_RETURN  T\r\n                    WHERE R.FINANCIAL_TRANS = P.FINANCIAL_TRANS \r\n                    AND R.FINANCIAL_TRANS = T.FINANCIAL_TRANS \r\n                    AND P.INV_ID  = I.INVOICE_NBR \r\n                    AND I.CAN = C.CAN \r\n                    AND C.UID1 = (SELECT MAX(UID1) FROM MCS_CLIENT WHERE CAN = C.CAN)";

            // Type E text. The refund's FINANCIAL_TRANS is matched to a client balance UID1, then
            // linked through escrow deposit, invoice and fleet by CAN. For each escrow invoice it
            // keeps only the payment row whose PAY_REF_ID equals the highest PAY_REF_NBR.
            string selectQueryE = "SELECT DISTINCT C.CAN,\r\n                                      F.TIN,\r\n                                      R.REFUND_M_CAD,\r\n                                      R.REFUND_STATUS_IND,\r\n                                      R.REFUND_STATUS_DT,\r\n                                      R.REFUND_APPV_USERID,\r\n                                      R.CREATE_TS,\r\n                                      R.REFUND_TRANS,\r\n                                      R.FINANCIAL_TRANS,\r\n                                      I.PROGRAM_TXN_DATA, \r\n                                      P.INV_ID,\r\n                                      R.WARRANT_NBR,\r\n                                      R.DUPLICATE_F \r\n                                    FROM MCS_REFUND_TRANS  R, \r\n                                       MV_INVOICE_PAY P, \r\n                                       MCS_INVOICE I,\r\n                                       MCS_CLIENT_BAL C,\r\n                                       MCS_ESCROW_DEPOSIT E,\r\n                                       MCS_IF_FL F\r\n                                    WHERE R.FINANCIAL_TRANS = C.UID1 \r\n                                    AND E.CAN = C.CAN\r\n                                        AND I.CAN = C.CAN\r\n                                        AND I.INVOICE_NBR =  P.INV_ID  \r\n                                        AND E.FINANCIAL_TRANS = P.FINANCIAL_TRANS                         \r\n                                        AND E.INVOICE_NBR = P.INV_ID       \r\n                                        AND P.PAY_REF_ID = (SELECT MAX(PAY_REF_NBR) FROM MV_INVOICE_PAY WHERE INVOICE_NBR = E.INVOICE_NBR)\r\n                                        AND F.CAN = C.CAN \r\n                                        AND F.FL_NBR = E.FL_NBR\r\n                                        AND F.FL_EXP_CCYY = E.FL_EXP_CCYY";


            try
            {
                string whereClause = " ";
                // Counts placeholders so the helper can size the parameter array. Every increment
                // here must have a matching populate call below, in the same order.
                int noOfParameter = 0;
                String dupStatus = " ";
                string dupRefundStatus = string.Empty;
                string dupRefundType = string.Empty;
                string topquery = " `";
                // True only for the default union text, whose outer query needs unqualified column
                // names instead of the R., C. and I. prefixes.
                bool ifTranstable = false;
                

                // RefundType is trimmed and upper-cased only for this choice, so " a " selects the
                // A texts. A null RefundType throws here, and the catch block wraps that failure.
                if (RefundType.ToString().Trim().ToUpper() == "E")
                    topquery = selectQueryE;
                else if (RefundType.ToString().Trim().ToUpper() == "Q")
                    topquery = selectQueryQ;
                else if (RefundType.ToString().Trim().ToUpper() == "A")
                {
					// DUP is not a stored status. It switches to the duplicate text and is
					// replaced by a PEN status and an A type, which are counted and bound later as
					// separate parameters.
					if (StringUtil.equalsIgnoreCase(RefundStatus, "DUP"))
					{
						dupRefundStatus = "PEN";
						dupRefundType = "A";
						// Clearing the status keeps the REFUND_STATUS_IND_IN filter and its
						// parameter from being added for DUP.
						RefundStatus = string.Empty;
						topquery = selectQueryAidup;
					}
					else if (StringUtil.equalsIgnoreCase(RefundStatus, "PEN")){
						topquery = selectQueryAipen;
					}
                    else topquery = selectQueryAi;
                }
                else
                {
                    ifTranstable = true;
                    topquery = selectQuery;
                }

                // Here the untrimmed check is on length only. Whitespace alone is treated as
                // empty, but a non-blank value is bound later exactly as passed, not upper-cased.
                if (RefundType.ToString().Trim().Length > 0)
                {
                    if (ifTranstable)
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " REFUND_TYPE_IND = @REFUND_TYPE_IND_IN ");
                    else
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " R.REFUND_TYPE_IND = @REFUND_TYPE_IND_IN ");

                    noOfParameter++;
                }

                // -1 means no CAN filter, so a CAN of 0 still filters.
                if (CAN != -1)
                {
                    if (ifTranstable)
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " CAN = @CAN_IN ");
                    else
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " C.CAN = @CAN_IN ");

                    noOfParameter++;
                }

                // 0 means no invoice filter.
                if (InvoiceNbr != 0)
                {
                    if (ifTranstable)
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " INVOICE_NBR = @INVOICE_NBR_IN ");
                    else
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " I.INVOICE_NBR = @INVOICE_NBR_IN ");

                    noOfParameter++;
                }

                // A null RefundStatus throws here unless the DUP branch has already replaced it.
                if (RefundStatus.ToString().Trim().Length > 0)
                {

                    if (ifTranstable)
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " REFUND_STATUS_IND = @REFUND_STATUS_IND_IN ");
                    else
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " R.REFUND_STATUS_IND = @REFUND_STATUS_IND_IN ");

                    noOfParameter++;
                }
                // The range filter applies only when both ends are set; if only one date is given,
                // no date filter is applied.
                if (StatusDateFrom != DateTime.MinValue && StatusDateTo != DateTime.MinValue)
                {
                    if (ifTranstable)
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " (REFUND_STATUS_DT) BETWEEN @REFUND_STATUS_DT_FROM_IN AND @REFUND_STATUS_DT_TO_IN ");
                    else
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " (R.REFUND_STATUS_DT) BETWEEN @REFUND_STATUS_DT_FROM_IN AND @REFUND_STATUS_DT_TO_IN ");

                    // BETWEEN uses two placeholders, so this single condition counts twice.
                    noOfParameter++;
                    noOfParameter++;
                }
                // A zero CAD amount means no filter, so refunds of exactly 0 cannot be searched
                // for.
                if (RefundAmt != 0.0M)
                {
                    if (ifTranstable)
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " REFUND_M_CAD = @REFUND_M_IN ");
                    else
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " R.REFUND_M_CAD = @REFUND_M_IN ");

                    noOfParameter++;
                }
                // The USD amount follows the same rule: zero skips the filter.
                if (RefundAmtUsd != 0.0M)
                {
                    if (ifTranstable)
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " REFUND_M_USD = @REFUND_M_USD ");
                    else
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " R.REFUND_M_USD = @REFUND_M_USD ");

                    noOfParameter++;
                }
                // The case number is matched against WARRANT_NBR.
                if (CaseNbr > 0)
                {
                    if (ifTranstable)
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " WARRANT_NBR = @WARRANT_NBR ");
                    else
                        whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " R.WARRANT_NBR = @WARRANT_NBR ");

                    noOfParameter++;
                }
                
                // These two counts exist only on the DUP path and pair with the REFUND_STATUS_IND
                // and REFUND_TYPE_IND binds near the end. For example, type A, CAN 5 and status
                // DUP give 4 parameters: type, CAN, PEN and A.
                if (dupRefundStatus.ToString().Trim().Length > 0)
                {
                    noOfParameter++;
                }
                if (dupRefundType.ToString().Trim().Length > 0)
                {
                    noOfParameter++;
                }
                // The sort column is concatenated into the SQL text, not bound. Anything outside
                // letters, digits, underscore and dot, such as "CREATE_TS DESC", falls back to
                // CREATE_TS.
                if (string.IsNullOrEmpty(sortExpression) || !Regex.IsMatch(sortExpression, "^[A-Za-z0-9_.]+$"))
                {
                    sortExpression = "CREATE_TS";
                }
                // A requested CAN sort is also redirected to CREATE_TS.
                if (sortExpression == "CAN")
                {
                    sortExpression = "CREATE_TS";
                }
                // ORDER BY goes after all filters, so no condition may be appended once this runs.
                whereClause = whereClause + " ORDER BY " + sortExpression + " " + newsortDirection + "";

                string query = topquery + whereClause;

                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, query);
               
                // The array length comes from noOfParameter, so each populate call below must
                // match one counted filter.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, noOfParameter);
              
                // count2 walks the array in the same order the filters were counted. For example,
                // with CAN 5, a date range and RefundAmt 10, index 0 is CAN_IN, 1 and 2 are the
                // dates, and 3 is REFUND_M_IN.
                int count2 = 0;
                if (RefundType.ToString().Trim().Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "REFUND_TYPE_IND_IN", RefundType);
                }
                if (CAN != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "CAN_IN", CAN);
                }
                if (InvoiceNbr != 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "INVOICE_NBR_IN", InvoiceNbr);
                }
                if (RefundStatus.ToString().Trim().Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "REFUND_STATUS_IND_IN", RefundStatus);
                }
                if (StatusDateFrom != DateTime.MinValue && StatusDateTo != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "REFUND_STATUS_DT_FROM_IN", StatusDateFrom);
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "REFUND_STATUS_DT_TO_IN", StatusDateTo);
                }
                if (RefundAmt != 0.0M)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "REFUND_M_IN", RefundAmt);
                }
                if (RefundAmtUsd != 0.0M)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "REFUND_M_USD", RefundAmtUsd);
                }
                if (CaseNbr > 0)
                {
                    // The case number is bound as a string to match the text WARRANT_NBR column.
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "WARRANT_NBR", CaseNbr.ToString());
                }
                
                // The DUP-only values are bound last, after all caller filters.
                if (dupRefundStatus.ToString().Trim().Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "REFUND_STATUS_IND", dupRefundStatus);
                }
                if (dupRefundType.ToString().Trim().Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count2++], "REFUND_TYPE_IND", dupRefundType);
                }


                // -1 asks for a fresh count of the full filtered query. Any other value is trusted
                // as the total and passed on to the paging call.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(cn, parameters, query);
                }

                // The helper builds the paged command from the full query plus the page position,
                // size, sort and total. Fill then loads the page into the DataSet.
                adapter.SelectCommand = _daoImpl.givePaged(cn, parameters, query, currentindex, count, sortExpression, newsortDirection, totalCount);
                adapter.Fill(DatSet);
            }
            catch (Exception ex)
            {
                // The message and original exception are both kept, so callers see the inner
                // error.
                logger.fatal("Exception in fetching RefundTransDaoSql.getRefundDtosForInquiry() " + ex.Message, ex);
                throw new Exception("Exception while RefundTransDaoSql.getRefundDtosForInquiry() from database." + ex.Message, ex);
            }
            finally
            {
                // Only the connection is closed here; a failure while closing is logged and
                // rethrown like a query failure.
                try
                {
                    if (cn != null)
                        cn.Close();

                }
                catch (Exception ex)
                {
                    logger.fatal("Exception occured in RefundTransDaoSql.getRefundDtosForInquiry()  : " + ex.Message, ex);   
                    throw new Exception("Exception : RefundTransDaoSql.getRefundDtosForInquiry() : " + ex.Message, ex);
                }
            }
            logger.debug("Ending RefundTransDaoSql.getRefundDtosForInquiry()");
            return DatSet;
        }



        /// <summary>
        /// To Get refund issued details.
        /// </summary>
        public List<RefundIssuedDto> getRefundRequestedDetails(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering in  McsRefundTransDaoSql.getRefundRequestedDetails()");
            List<RefundIssuedDto> refundIssuedList = new List<RefundIssuedDto>();
            RefundIssuedDto refundIssueDto = null;
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                // The SQL comes from the GET_REFUND_ISSUED_DETAIL member and expects the FROMDATE
                // and TODATE parameters.
                cmd = _daoImpl.CreateIDbCommand(cn, GET_REFUND_ISSUED_DETAIL);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                // Fresh parameters from the command replace whatever the helper put in the two
                // slots.
                for (int i = 0; i < 2; i++)
                    parameters[i] = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "FROMDATE", fromDate);
                // The upper bound is shifted forward one day, unlike
                // getPrepaymentRefundIssuedDetails, which passes toDate unchanged.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TODATE", toDate.AddDays(1));
                // The parameters are attached only after both are populated.
                _daoImpl.AddRange(cmd, parameters);
                reader = cmd.ExecuteReader();
                // Each row becomes one DTO. An empty result gives an empty list, not null.
                while (reader != null && reader.Read())
                {
                    refundIssueDto = new RefundIssuedDto();
                    refundIssueDto.setRefundM(_daoImpl.getDecimalValue(reader, "REFUND_M_USD"));
                    refundIssueDto.setRegistrantName(_daoImpl.getStringValue(reader, "REGISTRANT_NAME"));
                    refundIssueDto.setDbaName(_daoImpl.getStringValue(reader, "FL_DBA_NAME"));
                    refundIssueDto.setCan(_daoImpl.getIntValue(reader, "CAN"));
                    refundIssueDto.setFleetNbr(_daoImpl.getIntValue(reader, "FL_NBR"));
                    refundIssueDto.setReturnYear(_daoImpl.getIntValue(reader, "RETURN_YEAR"));
                    refundIssueDto.setReturnQtr(_daoImpl.getIntValue(reader, "RETURN_QTR"));
                    refundIssueDto.ToReturnYear = _daoImpl.getIntValue(reader, "TO_RETURN_YEAR");
                    refundIssueDto.ToReturnQtr = _daoImpl.getIntValue(reader, "TO_RETURN_QTR");
                    refundIssueDto.FuelType = _daoImpl.getStringValue(reader, "FUEL_TYPE");
                    refundIssueDto.RefundStatus = _daoImpl.getStringValue(
 reader, "REFUND_STATUS_IND");
                    // LAST_PAID_DT is read as a string into LastUpdTs, not as a date.
                    refundIssueDto.LastUpdTs = _daoImpl.getStringValue(reader, "LAST_PAID_DT");
                    refundIssueDto.ReturnType = _daoImpl.getStringValue(reader, "Return_Type");
                    refundIssuedList.Add(refundIssueDto);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, then wrapped in a plain Exception, while
                // getPrepaymentRefundIssuedDetails throws DaoException.
                logger.fatal("Exception in fetching McsRefundTransDaoSql.getRefundRequestedDetails() from database." + ex.Message, ex);
                throw new Exception("Exception while McsRefundTransDaoSql.getRefundRequestedDetails() from database." + ex.Message, ex);
            }
            finally
            {
                // The reader is closed before the command and connection, since it depends on
                // both.
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (cn != null)
                    cn.Close();
            }
            logger.debug("Ending McsRefundTransDaoSql.getRefundRequestedDetails()");
            // Rows keep the order the query returned them in.
            return refundIssuedList;
        }
        /// <summary>
        /// To get Prepayment Refund issued records
        /// </summary>
        public RefundIssuedDto[] getPrepaymentRefundIssuedDetails(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering in RefundTransDaoSql.getPrepaymentRefundIssuedDetails()");
            List<RefundIssuedDto> refundIssuedList = new List<RefundIssuedDto>();
            RefundIssuedDto refundIssueDto = null;
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cn, GET_PREPAYMENT_REFUND_ISSUED_RECORDS);
                // This repeats the text the helper was given and fixes the command type as plain
                // text.
                cmd.CommandText = GET_PREPAYMENT_REFUND_ISSUED_RECORDS;
                cmd.CommandType = CommandType.Text;
                // A plain two-slot array is built here instead of calling the helper's
                // CreateIDbDataParameter.
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                for (int i = 0; i < 2; i++)
                    parameters[i] = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "FROMDATE", fromDate);
                // toDate is passed as is, with no extra day added.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "TODATE", toDate);
                _daoImpl.AddRange(cmd, parameters);
                reader = cmd.ExecuteReader();
                while (reader != null && reader.Read())
                {
                    refundIssueDto = new RefundIssuedDto();
                    refundIssueDto.setCan(_daoImpl.getIntValue(reader, "CAN"));
                    refundIssueDto.setFleetNbr(_daoImpl.getIntValue(reader, "FL_NBR"));
                    refundIssueDto.setRegistrantName(_daoImpl.getStringValue(reader, "REGISTRANT_NAME"));
                    refundIssueDto.setDbaName(_daoImpl.getStringValue(reader, "FL_DBA_NAME"));
                    refundIssueDto.setRefundM(_daoImpl.getDecimalValue(reader, "REFUND_M_USD"));
                    // The fleet expiry year and month fill the return year and quarter fields, so
                    // the quarter holds a month number here.
                    refundIssueDto.setReturnYear(_daoImpl.getIntValue(reader, "FL_EXP_CCYY"));
                    refundIssueDto.setReturnQtr(_daoImpl.getIntValue(reader, "FL_EXP_MM"));
                    refundIssuedList.Add(refundIssueDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching RefundTransDaoSql.getPrepaymentRefundIssuedDetails() from database." + ex.Message, ex);
                // Failures are wrapped in DaoException with the original as inner exception.
                throw new DaoException("Exception while RefundTransDaoSql.getPrepaymentRefundIssuedDetails() from database." + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs in the same reader, command, connection order as
                // getRefundRequestedDetails.
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (cn != null)
                    cn.Close();
            }
            logger.debug("Ending of RefundTransDaoSql.getPrepaymentRefundIssuedDetails()");
            // The list is copied into an array; no rows give an empty array.
            return refundIssuedList.ToArray();
        }
        #endregion
    }
}
