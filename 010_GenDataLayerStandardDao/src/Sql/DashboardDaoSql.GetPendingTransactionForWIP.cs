/*
 * Reads dashboard data through the shared _daoImpl helper: a paged, filtered list of pending
 * transactions across several applications, a paged list of service providers, and revenue rows
 * for a date range and office. The pending-transaction query starts from a base query and gets one
 * UNION branch for each enabled application flag. Its numbered placeholders are then filled with
 * account and user filters through string.Format, and the parameters those filters need are bound.
 * Both paged methods share one pattern: open a connection, compute the total row count only when
 * the caller's ref totalCount is zero or less, then have givePaged produce the command for the
 * requested page and sort, which a data adapter fills into a DataSet. Every method logs failures,
 * rethrows them wrapped in a new Exception, and closes its connection in finally.
 */
using Utility.Standard.Util;
using System;
using System.Data;
using Utility.Standard.DataLayer.Abstract; 
using System.Data.SqlClient; 
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;


namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class DashboardDaoSql : BasicDao, DashboardDao
    {
        /// <summary>
        /// Returns one page of transactions, across the enabled applications, whose status is not
        /// among each branch's excluded codes and that were updated between startDate and endDate,
        /// both whole days included. accountNbr above zero restricts rows to that account, and a
        /// non-blank loggedInUserId restricts them to rows the user created or last updated; both
        /// can apply at once. totalCount works in both directions: pass a positive value from an
        /// earlier page to skip the count query, or zero or less to have it computed and written
        /// back.
        /// </summary>
        public DataSet getPendingTransactionForWIP(string loggedInUserId, int accountNbr, DateTime startDate, DateTime endDate, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getPendingTransactionForWIP() ");
            IDbConnection dbConn = null;
            IDbCommand dbCommand = null;

            DataSet dsPendingSups = new DataSet();
            IDbDataAdapter dbAdapSups = null;
            // Any value other than ASC gives descending order; the text is passed to givePaged
            // together with sortingText.
            String orderByStr = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {

                // The adapter has no command until givePaged returns one near the end of the try
                // block.
                dbAdapSups = _daoImpl.CreateIDbDataAdapter();
                // Each enabled application below appends one UNION branch to this text. Every
                // appended branch returns the same twelve columns in the same order: APP_TYPE,
                // OLD_CARRIER_TYPE_IND, account number, STAT_IND, INVOICE_NBR, INVOICE_AMT,
                // INVOICE_DATE, LEGAL_NAME, TRANSACTION_DESC, RESUME_TRANS_PARAM, SUP_STATUS,
                // TRANSACTION_DATE. UNION matches columns by position and drops rows that are
                // identical across branches. The finished text goes through string.Format, so any
                // literal brace added to a fragment would need doubling.
                string sString = SQL_SEARCH_PENDING_TRANS_FOR_WIP;

                #region IFTA 
                // Adds three branches: supplements as 'IFTA', tax returns as 'TAX' and audits as
                // 'IFTAAUDIT'. Each joins its table to the business client, the code table and the
                // invoice by WHERE equalities, so a row is dropped when it has no matching invoice
                // or no code-table entry for its status. The client row used is the one with the
                // highest UID1 for the CAN, which gives one legal name per account.
                // TRANSACTION_DESC pads numbers to three digits, so FL_NBR 7 becomes
                // RIGHT('0007',3) = '007', while RESUME_TRANS_PARAM keeps the raw numbers.
                if (Constants.IsIFTAAppPresent)
                    sString = sString + @" UNION
                                                                                        (
                                                                                                (SELECT 'IFTA' AS APP_TYPE ,'' AS OLD_CARRIER_TYPE_IND, 
                                                                                                        A.CAN,
                                                                                                        A.SUP_STAT_IND AS STAT_IND,
                                                                                                        A.INVOICE_NBR,  
                                                                                                        I.INVOICE_AMT_DUE_USD AS INVOICE_AMT,
                                                                                                        I.INVOICE_DT AS INVOICE_DATE,   
                                                                                                        ISNULL(B.BUS_NAME,'') AS LEGAL_NAME,
                                                                                                        (A.SUP_TYPE_IND + ' # ' +   RIGHT('000' + CAST(A.FL_NBR AS VARCHAR(3)), 3) + '#' +  CAST(A.FL_EXP_CCYY AS varchar(4)) + ' # ' + RIGHT('000' + CAST(A.SUP_NBR AS VARCHAR(3)), 3)) AS TRANSACTION_DESC,
                                                                                                        (A.SUP_TYPE_IND + ' # ' + CAST(A.FL_NBR AS varchar(3)) + ' # ' + CAST(A.SUP_NBR AS varchar(3)) + ' # ' + CAST(A.FL_EXP_CCYY AS varchar(4))) AS RESUME_TRANS_PARAM,  
                                                                                                        TABLE_E AS SUP_STATUS, 
                                                                                                        cast(A.LAST_UPD_TS as date) as TRANSACTION_DATE                                    
                                                                                                        FROM " + IftaSCHEMA_TRANS + ".MCS_IF_SUP A, " + SCHEMA_TRANS + ".MCS_BUS_CLIENT B, " + SCHEMA_CD + @".CD_TABLE_OF, 
                                                                                                        " + SCHEMA_TRANS + @".MCS_INVOICE I
                                                                                                        WHERE ( A.SUP_STAT_IND NOT IN ('C','R' ))
                                                                                                        AND TABLE_NAME = 'SUPPSTS' AND TABLE_CD = A.SUP_STAT_IND
                                                                                                        AND A.LAST_UPD_TS >= @FROM_DATE AND A.LAST_UPD_TS < @TO_DATE
                                                                                                        AND A.CAN = B.CAN
                                                                                                        AND A.INVOICE_NBR = i.INVOICE_NBR
                                                                                                        AND B.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = B.CAN)
                                                                                                        {1} {8})
                                                                                            UNION
                                                                                                (SELECT 'TAX' as APP_TYPE , '' AS OLD_CARRIER_TYPE_IND,
                                                                                                        A.CAN,
                                                                                                        A.RETURN_STATUS AS STAT_IND,
                                                                                                        A.INVOICE_NBR,  
                                                                                                        I.INVOICE_AMT_DUE_USD AS INVOICE_AMT,
                                                                                                        A.INVOICED_DT AS INVOICE_DATE,   
                                                                                                        ISNULL(B.BUS_NAME,'') AS LEGAL_NAME,
                                                                                                        (A.RETURN_TYPE_IND + ' # ' + CAST(A.RETURN_YEAR AS varchar(4)) + ' # ' + CAST(A.RETURN_QTR AS varchar(1)) + ' # ' + A.FUEL_TYPE + ' # ' + CAST(A.AMENDMENT_NBR AS VARCHAR(1))) AS TRANSACTION_DESC,
                                                                                                        (A.RETURN_TYPE_IND + ' # ' + CAST(A.FL_NBR AS varchar(3)) + ' # ' + CAST(A.RETURN_YEAR AS varchar(4)) + ' # ' + CAST(A.RETURN_QTR AS varchar(1))+ ' # '+ A.FUEL_TYPE) AS RESUME_TRANS_PARAM,  
                                                                                                        TABLE_E AS SUP_STATUS, 
                                                                                                        cast(A.LAST_UPD_TS as date) as TRANSACTION_DATE                                    
                                                                                                        FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN A, " + SCHEMA_TRANS + ".MCS_BUS_CLIENT B, " + SCHEMA_CD + @".CD_TABLE_OF, 
                                                                                                        " + SCHEMA_TRANS + @".MCS_INVOICE I 
                                                                                                        WHERE ( A.RETURN_STATUS NOT IN ('CLOS','PAID'))
                                                                                                        AND TABLE_NAME = 'IFTAXRTSTAT' AND TABLE_CD = A.RETURN_STATUS
                                                                                                        AND A.LAST_UPD_TS >= @FROM_DATE AND A.LAST_UPD_TS < @TO_DATE
                                                                                                        AND A.INVOICE_NBR = i.INVOICE_NBR
                                                                                                        AND A.CAN = B.CAN AND A.RETURN_TYPE_IND NOT IN ('AUDT')
                                                                                                        AND B.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = B.CAN)
                                                                                                        {2} {9})
                                                                                            UNION
                                                                                                (SELECT 'IFTAAUDIT' as APP_TYPE , '' AS OLD_CARRIER_TYPE_IND,
                                                                                                        A.CAN,
                                                                                                        A.AUDIT_STATUS AS STAT_IND,
                                                                                                         A.INVOICE_NBR,  
                                                                                                        I.INVOICE_AMT_DUE_USD AS INVOICE_AMT,
                                                                                                        I.INVOICE_DT AS INVOICE_DATE,   
                                                                                                        ISNULL(B.BUS_NAME,'') AS LEGAL_NAME,
                                                                                                        ('AUDT # ' + CAST(A.FROM_RETURN_YEAR AS varchar(4)) + ' # ' + CAST(A.FROM_RETURN_QTR AS varchar(4)) + ' # ' + A.FUEL_TYPE) AS TRANSACTION_DESC,
                                                                                                        (A.FUEL_TYPE + ' # ' + CAST(A.FL_NBR AS varchar(3)) + ' # ' + CAST(A.FROM_RETURN_YEAR AS varchar(4)) + ' # ' + CAST(A.FROM_RETURN_QTR AS varchar(1)) + ' # '+ CAST(A.AUDIT_UID AS varchar) ) AS RESUME_TRANS_PARAM,  
                                                                                                        TABLE_E AS SUP_STATUS, 
                                                                                                        cast(A.LAST_UPD_TS as date) AS TRANSACTION_DATE                                    
                                                                                                        FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN_AUDIT A, " + SCHEMA_TRANS + ".MCS_BUS_CLIENT B, " + SCHEMA_CD + @".CD_TABLE_OF, 
                                                                                                        " + SCHEMA_TRANS + @".MCS_INVOICE I 
                                                                                                        WHERE (A.AUDIT_STATUS NOT IN ('CLOS','PAID' ))
                                                                                                        AND TABLE_NAME = 'IFTAXRTSTAT' AND TABLE_CD = A.AUDIT_STATUS
                                                                                                        AND A.LAST_UPD_TS >= @FROM_DATE AND A.LAST_UPD_TS < @TO_DATE
                                                                                                        AND A.CAN = B.CAN
                                                                                                        AND A.INVOICE_NBR = i.INVOICE_NBR
                                                                                                        AND B.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = B.CAN)
                                                                                                        {3} {10})
                                                                                        )";
                #endregion

                #region Fuel TAX
                // Adds the 'FTAX' branch over fuel-tax returns, using the same join pattern, so
                // rows without an invoice or a code-table match are dropped. Its description ends
                // with the location number padded to three digits, for example LOC_NBR 5 giving
                // '005'. Its resume parameter puts the raw LOC_NBR second. Placeholders {5} and
                // {12} receive the account and user filters.
                if (Constants.IsFuelTaxAppPresent)
                    sString = sString + @" UNION
                                                                                                (SELECT 'FTAX'                                  AS APP_TYPE,'' AS OLD_CARRIER_TYPE_IND,
                                                                                           A.CAN,
                                                                                           A.RETURN_STATUS                         AS STAT_IND,
                                                                                           A.INVOICE_NBR,  
                                                                                           I.INVOICE_AMT_DUE_USD AS INVOICE_AMT,
                                                                                           I.INVOICE_DT AS INVOICE_DATE,   
                                                                                           Isnull(B.BUS_NAME, '')                  AS LEGAL_NAME,
                                                                                           ( A.RETURN_TYPE_IND + ' # '
                                                                                             + Cast(A.RETURN_YEAR AS VARCHAR(4)) + ' # '
                                                                                             + Cast(A.RETURN_QTR AS VARCHAR(1)) + ' # '
                                                                                             + A.FUEL_TYPE + ' # '
                                                                                             + CAST(A.AMENDMENT_NBR AS VARCHAR(1)) + ' # '
                                                                                             + RIGHT('000' + CAST(A.LOC_NBR AS VARCHAR(3)), 3))                       AS TRANSACTION_DESC,
                                                                                           ( A.RETURN_TYPE_IND + ' # '
                                                                                             + Cast(A.LOC_NBR AS VARCHAR(3)) + ' # '
                                                                                             + Cast(A.RETURN_YEAR AS VARCHAR(4)) + ' # '
                                                                                             + Cast(A.RETURN_QTR AS VARCHAR(1)) + ' # '
                                                                                             + A.FUEL_TYPE )                       AS RESUME_TRANS_PARAM,
                                                                                            TABLE_E AS SUP_STATUS,
                                                                                           Cast(A.LAST_UPD_TS AS DATE)             AS TRANSACTION_DATE
                                                                                    FROM   " + FuelTaxSCHEMA_TRANS + @".MCS_FT_TAX_RETURN A,
                                                                                           " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B,
                                                                                           " + SCHEMA_CD + @".CD_TABLE_OF, 
                                                                                           " + SCHEMA_TRANS + @".MCS_INVOICE I 
                                                                                    WHERE  ( A.RETURN_STATUS NOT IN ( 'CLOS','PAID') )
                                                                                           AND A.LAST_UPD_TS >= @FROM_DATE AND A.LAST_UPD_TS < @TO_DATE
                                                                                           AND TABLE_NAME = 'IFTAXRTSTAT'AND TABLE_CD = A.RETURN_STATUS
                                                                                           AND A.CAN = B.CAN
                                                                                           AND A.INVOICE_NBR = i.INVOICE_NBR
                                                                                           AND B.UID1 = (SELECT Max(UID1)
                                                                                                         FROM   " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                                                                         WHERE  CAN = B.CAN) 
                                                                                                        {5} {12})";
                #endregion

                #region INTRASTATE IRP PAYMENT PLANS
                // Labels each payment plan row 'INTRASTATE' when the supplement's
                // OLD_CARRIER_TYPE_IND is one of the listed fleet-type constants, and 'IRP'
                // otherwise. Only plans with a non-empty invoice number, a status other than 'P',
                // and an invoice in a cart whose status equals Constants.CartStatus.OPEN are kept.
                // The date range tests the plan's LAST_UPD_TS. SUP_STATUS comes from a scalar
                // subquery, so an unmatched status yields NULL and the row is kept. A plan invoice
                // that sits in several open carts produces identical rows, which UNION collapses.
                // The plan number is cut to one character, so PLAN_NBR 3 gives '03' and then '3'.
                if (Constants.IsInstallmentPlanAllowed)
                    sString = sString + @"UNION 
                                        (
                                        SELECT 
                                        	Case When (A.OLD_CARRIER_TYPE_IND in ('" + Constants.CMVFleetTypes.Annual_Trailer_Fleet + "','" + Constants.CMVFleetTypes.Foreign_Power_Fleet + "','" + Constants.CMVFleetTypes.Full_Fee_Fleet + "','" + Constants.CMVFleetTypes.Full_Fee_Power + "','" + Constants.CMVFleetTypes.Logo_Fleet_Type + "','" + Constants.CMVFleetTypes.Permanent_Trailer_Fleet + "','" + Constants.CMVFleetTypes.Rental_Trailer_Fleet + @"') ) Then 'INTRASTATE' Else 'IRP' End AS APP_TYPE, 
                                        	A.OLD_CARRIER_TYPE_IND,
                                            A.ACCOUNT_NBR,
                                            PP.PAY_PLAN_STATUS AS STAT_IND,
                                            PP.INVOICE_NBR,
                                            I.INVOICE_AMT_DUE_USD AS INVOICE_AMT,
                                            I.INVOICE_DT AS INVOICE_DATE, 
                                            ISNULL(B.BUS_NAME,'') AS LEGAL_NAME,
                                            (A.SUP_TYPE_IND + ' # ' + RIGHT('000' + CAST(A.FL_NBR AS VARCHAR(3)), 3) + ' # ' + RIGHT('00' + CAST(A.FL_EXP_MM AS varchar(2)), 2) + '/' + CAST(A.FL_EXP_CCYY AS varchar(4)) + ' # ' + RIGHT('000' + CAST(A.SUP_NBR AS VARCHAR(3)), 3) + ' # ' + 'QR:' + RIGHT('0' + CAST(PP.PLAN_NBR AS VARCHAR(1)), 1 )) AS TRANSACTION_DESC,
                                            (A.SUP_TYPE_IND + ' # ' + CAST(A.FL_NBR AS varchar(3)) + ' # ' + CAST(A.FL_EXP_MM AS varchar(2)) + ' # ' + CAST(A.SUP_NBR AS varchar(3)) + ' # ' + CAST(A.FL_EXP_CCYY AS varchar(4))  + ' # ' + CAST(PP.PLAN_NBR AS VARCHAR(1))) AS RESUME_TRANS_PARAM,  
                                            ((SELECT MAX(TABLE_E) FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME = 'SUPPSTS' AND TABLE_CD = PP.PAY_PLAN_STATUS)) AS SUP_STATUS, 
                                            cast(PP.LAST_UPD_TS as date) as TRANSACTION_DATE                                    
                                        	 FROM " + SCHEMA_TRANS + @".MCS_IR_PAYMENT_PLAN PP 
                                        		INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_SUP A ON A.ACCOUNT_NBR= PP.ACCOUNT_NBR AND 
                                        									A.FL_NBR=PP.FL_NBR AND 
                                        									A.FL_EXP_CCYY=PP.FL_EXP_CCYY AND 
                                        									A.FL_EXP_MM=PP.FL_EXP_MM AND 
                                        									A.SUP_NBR=PP.SUP_NBR
                                        		INNER JOIN " + SCHEMA_TRANS + @".MV_CART_INVOICE_PAY P ON P.INV_ID = PP.INVOICE_NBR 
                                        		INNER JOIN " + SCHEMA_TRANS + @".MV_CART C ON C.CART_ID = P.CART_ID
                                        		INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B ON A.ACCOUNT_NBR = B.CAN
                                                INNER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE I ON PP.INVOICE_NBR = I.INVOICE_NBR
                                        where PP.INVOICE_NBR <>'' AND 
                                        PP.PAY_PLAN_STATUS != 'P' AND
                                        P.INV_ID = PP.INVOICE_NBR AND 
                                        C.CART_STAT_IND = '" + Constants.CartStatus.OPEN + @"' AND 
                                        PP.LAST_UPD_TS >= @FROM_DATE AND PP.LAST_UPD_TS < @TO_DATE AND
                                        B.UID1 = ( SELECT MAX(UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = B.CAN )
                                          {6} {13}
                                        ) ";
                #endregion INTRASTATE IRP PAYMENT PLANS

                #region LICENSE
                // The 'LIC' branch inner-joins the business client but left-joins the invoice, so
                // license supplements without an invoice still appear, with NULL INVOICE_AMT and
                // INVOICE_DATE. It excludes statuses R, C and D and supplement type 'TAF'. Status
                // text comes from a scalar subquery and is NULL when no code matches. The branch
                // reuses placeholder {1}, so it gets the same A.CAN account filter as the IFTA
                // supplement branch, and {7} carries its user filter.
                if (Constants.IsLicenseAppPresent)
                    sString = sString + @"UNION                    
                    (SELECT 'LIC' AS APP_TYPE ,'' AS OLD_CARRIER_TYPE_IND,
                                                                                    A.CAN,
                                                                                    A.SUP_STAT_IND AS STAT_IND,
                                                                                    A.INVOICE_NBR,
                                                                                    I.INVOICE_AMT_DUE_USD AS INVOICE_AMT,
                                                                                    I.INVOICE_DT AS INVOICE_DATE,       
                                                                                    ISNULL(B.BUS_NAME, '') AS LEGAL_NAME,
                                                                                    (A.SUP_TYPE_IND + ' # ' + CAST(A.LIC_ID AS varchar(10)) + '#' + CAST(A.LIC_EXP_CCYY AS varchar(4)) + ' # ' + RIGHT('000' + CAST(A.SUP_NBR AS VARCHAR(3)), 3)) AS TRANSACTION_DESC,
                                                                                    (A.SUP_TYPE_IND + ' # ' + CAST(A.LIC_ID AS varchar(10)) + ' # ' + CAST(A.SUP_NBR AS varchar(3)) + ' # ' + CAST(A.LIC_EXP_CCYY AS varchar(4))) AS RESUME_TRANS_PARAM,
                                                                                    (SELECT MAX(TABLE_E) FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME = 'SUPPSTS' AND TABLE_CD = A.SUP_STAT_IND) AS SUP_STATUS, 
                                                                                    cast(A.LAST_UPD_TS as date) as TRANSACTION_DATE
                                                                                    FROM " + LicSCHEMA_TRANS + ".MCS_LIC_SUP A INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B ON A.CAN = B.CAN
                                                                                    LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE I ON a.INVOICE_NBR = I.INVOICE_NBR 
                                                                                    WHERE(A.SUP_STAT_IND NOT IN('R', 'C', 'D'))
                                                                                    AND A.SUP_TYPE_IND NOT IN ( 'TAF' )
                                                                                    AND A.LAST_UPD_TS >= @FROM_DATE AND A.LAST_UPD_TS < @TO_DATE
                                                                                    AND B.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = B.CAN) 
                                                                                    {1}{7})";

                #endregion

                // The connection is closed in finally whatever happens after this point.
                dbConn = _daoImpl.getDatabaseConnection();

                // Starts at two for FROM_DATE and TO_DATE and grows by one for each optional
                // filter. It sizes the parameter array, so it must equal the number of
                // PopulateIDbDataParameter calls below, or an index falls outside the array.
                int sqlParamCnt = 2;

                // Account-only filter: arguments 0 to 6 get an account condition and arguments 7
                // to 13 get nothing. Argument 6, used by the payment plan branch over MCS_IR_SUP,
                // compares A.ACCOUNT_NBR. The IFTA, fuel-tax and license branches get A.CAN,
                // because their tables name the account column that way.
                if (accountNbr > 0 && StringUtil.isBlank(loggedInUserId))
                {
                    sString = string.Format(sString, " AND A.ACCOUNT_NBR=@ACCOUNT_NBR", " AND A.CAN=@ACCOUNT_NBR", " AND A.CAN=@ACCOUNT_NBR", " AND A.CAN=@ACCOUNT_NBR"
                        , " AND A.ACCOUNT_NBR=@ACCOUNT_NBR", " AND A.CAN=@ACCOUNT_NBR"
                        , " AND A.ACCOUNT_NBR=@ACCOUNT_NBR"
                            , string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                    // Accounts for the ACCOUNT_NBR parameter.
                    sqlParamCnt++;
                }
                else if (accountNbr == 0 && StringUtil.isNotBlank(loggedInUserId))
                {
                    // User-only filter, used when accountNbr is exactly zero: arguments 0 to 6 are
                    // empty and arguments 7 to 13 keep rows the user created or last updated.
                    sString = string.Format(sString, string.Empty, string.Empty, string.Empty, string.Empty
                        , string.Empty, string.Empty
                        , string.Empty,
                        " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)");
                    // Accounts for the LOGIN_USERID parameter.
                    sqlParamCnt++;
                }
                else if (accountNbr > 0 && StringUtil.isNotBlank(loggedInUserId))
                {
                    // Both filters: account conditions in arguments 0 to 6 and user conditions in
                    // arguments 7 to 13. They are joined by AND, so a row must match both.
                    sString = string.Format(sString, " AND A.ACCOUNT_NBR=@ACCOUNT_NBR", " AND A.CAN=@ACCOUNT_NBR", " AND A.CAN=@ACCOUNT_NBR", " AND A.CAN=@ACCOUNT_NBR"
                        , " AND A.ACCOUNT_NBR=@ACCOUNT_NBR", " AND A.CAN=@ACCOUNT_NBR"
                        , " AND A.ACCOUNT_NBR=@ACCOUNT_NBR"
                         , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)"
                            , " AND (A.CREATE_USERID = @LOGIN_USERID OR A.LAST_UPD_USERID = @LOGIN_USERID)");
                    // Two extra parameters follow: ACCOUNT_NBR and LOGIN_USERID.
                    sqlParamCnt++;
                    sqlParamCnt++;
                }

                // This command is never executed here; it is passed only to CreateIDbDataParameter
                // and disposed in finally. The paged helpers below receive the SQL text and the
                // parameter array directly.
                dbCommand = _daoImpl.CreateIDbCommand(dbConn, sString);
                IDbDataParameter[] dbAttributes = _daoImpl.CreateIDbDataParameter(dbCommand, sqlParamCnt);

                // Parameters are filled in the order sqlParamCnt counted them: the two dates, then
                // the account, then the user id.
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbAttributes[index++], "FROM_DATE", startDate.Date);
                // The end date becomes midnight of the following day, and the branches test >=
                // FROM_DATE and < TO_DATE. So the whole end day is included whatever its time of
                // day, and equal start and end dates select exactly that one day.
                _daoImpl.PopulateIDbDataParameter(dbAttributes[index++], "TO_DATE", endDate.Date.AddDays(1));
                // Bound whenever accountNbr is above zero, which matches the two format branches
                // that add an account condition.
                if (accountNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbAttributes[index++], "ACCOUNT_NBR", accountNbr);
                }
                // The id is bound in upper case, so the comparison uses the upper-case form of
                // what the caller passed.
                if (StringUtil.isNotBlank(loggedInUserId))
                    _daoImpl.PopulateIDbDataParameter(dbAttributes[index++], "LOGIN_USERID", loggedInUserId.ToUpper());
                // A positive count from the caller is used as it is, without checking; zero or
                // negative triggers a fresh count that is written back through ref.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(dbConn, dbAttributes, sString);
                }
                // givePaged receives the page position, page size, sort text and direction along
                // with the total, and returns the command the adapter runs.
                dbAdapSups.SelectCommand =
                    _daoImpl.givePaged(dbConn, dbAttributes, sString, currentIndex, Count, sortingText, orderByStr, totalCount);


                // Loads the requested page into dsPendingSups.
                dbAdapSups.Fill(dsPendingSups);
            }
            catch (Exception e)
            {
                // Every failure, including one from building the SQL or binding parameters, is
                // logged and rethrown as a plain Exception. The original exception is kept as
                // InnerException and its message is appended, so callers cannot catch the
                // provider's own exception type directly.
                logger.fatal("Exception while fetching DashboardDaoSql.getPendingTransactionForWIP() from database.", e); throw new Exception("Exception while DashboardDaoSql.getPendingTransactionForWIP() from database." + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure that happens before the connection or the
                // command was created.
                if (dbConn != null) dbConn.Close();
                if (dbCommand != null) dbCommand.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getPendingTransactionForWIP() ");
            // Reached only on success, because the catch always throws.
            return dsPendingSups;
        }

        /// <summary>
        /// Returns one page from a fixed query that takes no parameters. totalCount follows the
        /// same reuse rule as in getPendingTransactionForWIP.
        /// </summary>
        public DataSet getServiceProvidersDataWidget(int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getServiceProvidersData() ");
            IDbConnection dbConn = null;

            DataSet dsServiceProviders = new DataSet();
            IDbDataAdapter dbAdapSups = _daoImpl.CreateIDbDataAdapter();
            string sString = SQL_SEARCH_SERVICE_PROVIDERS;
            string orderByStr = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                if (totalCount <= 0)
                {
                    // null is passed for the parameters because this query binds none.
                    totalCount = _daoImpl.givePagedCount(dbConn, null, sString);
                }
                dbAdapSups.SelectCommand =
                    _daoImpl.givePaged(dbConn, null, sString, currentIndex, Count, sortingText, orderByStr, totalCount);
                dbAdapSups.Fill(dsServiceProviders);

            }
            catch (Exception e) { logger.fatal("Exception while fetching DashboardDaoSql.getServiceProvidersDataWidget() from database.", e); throw new Exception("Exception while DashboardDaoSql.getServiceProvidersDataWidget() from database." + e.Message, e); }
            finally
            {
                // Only the connection needs closing, because no command is created directly in
                // this method.
                if (dbConn != null) dbConn.Close();
            }
            logger.debug("Existing of DashboardDaoSql.getServiceProvidersData() ");
            return dsServiceProviders;
        }

        /// <summary>
        /// Returns revenue rows for officeId between fromDate and toDate, with both days counted
        /// whole. Each result row becomes one WidgetsVO holding an amount and a year.
        /// </summary>
        public List<WidgetsVO> getRevenueForWeek(DateTime fromDate, DateTime toDate, string officeId)
        {
            logger.debug("Entering of DashboardDaoSql.getRevenueForWeek() ");
            List<WidgetsVO> widgetVOs = new List<WidgetsVO>();
            IDbConnection dbConn = null;
            IDbCommand dbCommand = null;
            IDataReader dataReader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConn, GET_REVENUE_FOR_WEEK);
                // The array holds exactly three parameters, filled in the order below.
                IDbDataParameter[] dbAttributes = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbAttributes[index++], "FROM_DATE", fromDate.Date);
                // TO_DATE is the midnight after toDate, so a range that ends there covers all of
                // toDate.
                _daoImpl.PopulateIDbDataParameter(dbAttributes[index++], "TO_DATE", toDate.Date.AddDays(1));
                _daoImpl.PopulateIDbDataParameter(dbAttributes[index++], "OFFICE_ID", officeId);

                // Unlike the paged methods, this one attaches the parameters to its own command
                // and executes it directly.
                _daoImpl.AddRange(dbCommand, dbAttributes);
                dataReader = dbCommand.ExecuteReader();
                // One object is added per row in reader order; an empty result gives an empty
                // list, not null.
                while (dataReader.Read())
                {
                    WidgetsVO widgetsVO = new WidgetsVO();
                    widgetsVO.FinPayAmt = _daoImpl.getDecimalValue(dataReader, "PAY_AMT");
                    widgetsVO.FinPayYear = _daoImpl.getShortValue(dataReader, "PAY_YEAR");
                    widgetVOs.Add(widgetsVO);
                }
            }
            catch (Exception e) { logger.fatal("Exception while fetching DashboardDaoSql.getRevenueForWeek() from database.", e); throw new Exception("Exception while DashboardDaoSql.getRevenueForWeek() from database." + e.Message, e); }
            finally
            {
                // The reader is closed first, then the command is cancelled, then the connection
                // is closed and the command is disposed. Each step is guarded for a failure that
                // happened before that object was created.
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConn != null) dbConn.Close();
                if (dbCommand != null) dbCommand.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getRevenueForWeek() ");
            // Reached only when every row was read, because the catch always throws.
            return widgetVOs;
        }
    }
}
