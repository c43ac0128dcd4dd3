/*
 * Holds the SQL text behind a dashboard's data access as static string fields, with schema names
 * joined in from the imported constants when the class initialises. The queries cover office
 * inventory, per-user transaction counts, pending work, revenue, activity logs, batch status,
 * account summaries, delinquency and balances, permit statistics, payments, audits and licences.
 * Values such as @FROM_DATE, @TO_DATE, @LOGIN_USERID, @OFFICE_ID and @ACCOUNT_NBR are bound by the
 * caller, and most date windows are half-open: the start is included and the end is not. Some
 * texts are parenthesised single-row fragments meant to be combined, some end inside a WHERE
 * clause for callers to extend, and a few must be joined in a fixed order.
 */
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.IFTAConstants;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class DashboardDaoSql : BasicDao, DashboardDao
    {
        private static readonly string GET_INVT_BY_OFFICE =
            @"SELECT 
                                                               (SELECT TOP 1 TABLE_E FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME IN ('IRPINVTYPE', 'IFTINVTYPE','IFINVTYPES','INVTYPE','PRMTINVTYPE','CMVINVTYPE') AND TABLE_CD = A.PROD_TYPE) AS INVENTORY_TYPE,
                                                               (SELECT TOP 1 TABLE_F FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME IN ('IRPINVTYPE', 'IFTINVTYPE','IFINVTYPES','INVTYPE','PRMTINVTYPE','CMVINVTYPE') AND TABLE_CD = A.PROD_TYPE) AS INVENTORY_TYPE_F,
                                                               PLATE_ISSUE_LOC_IND,
                                                               PROD_EXP_CCYY,
                                                               APP_TYPE,
                                                               A.PROD_TYPE,
                                                               (SELECT Count(1)
                                                                FROM   " + SCHEMA_TRANS + @".MCS_INVENTORY
                                                                WHERE  LAST_UPD_TS >= @FROM_DATE AND LAST_UPD_TS < @TO_DATE
                                                                       AND PROD_TYPE = A.PROD_TYPE and APP_TYPE = a.APP_TYPE
                                                                       AND PLATE_ISSUE_LOC_IND = A.PLATE_ISSUE_LOC_IND
                                                                       AND PROD_STATUS_IND IN ( 'ALO' )) AS ISSUED_PLATE,
                                                               (SELECT Count(1)
                                                                FROM   " + SCHEMA_TRANS + @".MCS_INVENTORY
                                                                WHERE  PROD_TYPE = A.PROD_TYPE
                                                                       AND PLATE_ISSUE_LOC_IND = A.PLATE_ISSUE_LOC_IND
                                                                       AND PROD_EXP_CCYY = A.PROD_EXP_CCYY and APP_TYPE = a.APP_TYPE
                                                                       AND PROD_STATUS_IND IN ( 'RDY' )) AS AVAILABLE_PLATE
                                                        FROM   " + SCHEMA_TRANS + @".MCS_INVENTORY A
                                                        WHERE  PLATE_ISSUE_LOC_IND = @OFFICE_ID
                                                               AND (PROD_EXP_CCYY = 0 OR PROD_EXP_CCYY >= @PROD_YEAR)
                                                        GROUP  BY PROD_TYPE,
                                                                  PLATE_ISSUE_LOC_IND,
                                                                  PROD_EXP_CCYY,
                                                                  APP_TYPE
                                                        ORDER BY APP_TYPE, PROD_TYPE, PROD_EXP_CCYY";

        /// <summary>
        /// Counts IRP supplements not in status 'D' that the user created or last updated, as a
        /// single parenthesised 'IRP' row. Both sides are cast to DATE, so whole days are compared
        /// and the time parts of the parameters are ignored. With a window from Monday 10:00 to the
        /// next Monday 10:00, rows from Monday 00:00 count, and nothing from the final Monday
        /// counts, even before 10:00. If the window's start and end fall on the same day, the count
        /// is 0.
        /// </summary>
        private static readonly string GET_IRP_TRANS_FOR_THE_WEEK =
            @"(SELECT 'IRP'    AS APP_TYPE,
                                                                               Count(1) AS T_TRANS
                                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP
                                                                        WHERE  SUP_STAT_IND NOT IN ( 'D' )
                                                                               AND CAST(LAST_UPD_TS AS DATE) >= CAST(@FROM_DATE AS DATE)
                                                                               AND CAST(LAST_UPD_TS AS DATE) < CAST(@TO_DATE AS DATE)
                                                                               AND ( CREATE_USERID = @LOGIN_USERID
                                                                                      OR LAST_UPD_USERID = @LOGIN_USERID ))";

        /// <summary>
        /// Reads the same table with the same status and user filters as the IRP count, but tags
        /// the row 'CRS' and compares full timestamps. Using the same window as the IRP example, a
        /// row at 09:00 on the final Monday counts here, and a row at 08:00 on the first Monday
        /// does not. The two counts can therefore differ for identical parameters. Because both
        /// texts are parenthesised single-row selects, they can be placed side by side as operands
        /// of a larger statement.
        /// </summary>
        private static readonly string GET_IRP_TRANS_FOR_THE_WEEK_CRS =
            @"(SELECT 'CRS'    AS APP_TYPE,
                                                                               Count(1) AS T_TRANS
                                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP
                                                                        WHERE  SUP_STAT_IND NOT IN ( 'D' )
                                                                               AND LAST_UPD_TS >= @FROM_DATE
                                                                               AND LAST_UPD_TS < @TO_DATE
                                                                               AND ( CREATE_USERID = @LOGIN_USERID
                                                                                      OR LAST_UPD_USERID = @LOGIN_USERID ))";
        /// <summary>
        /// The inner query yields one count from supplements and one from tax returns, each tagged
        /// 'IFTA'. The outer SUM/GROUP BY folds them into a single row, so it can be combined with
        /// the other per-application queries.
        /// </summary>
        private static readonly string GET_IFTA_TRANS_FOR_THE_WEEK =
            @"(SELECT APP_TYPE,
                                                                               Sum(T_TRANS) AS T_TRANS
                                                                        FROM   (SELECT 'IFTA'   AS APP_TYPE,
                                                                                       Count(1) AS T_TRANS
                                                                                FROM   " + IftaSCHEMA_TRANS + @".MCS_IF_SUP
                                                                                WHERE  LAST_UPD_TS >= @FROM_DATE
                                                                                       AND LAST_UPD_TS < @TO_DATE
                                                                                       AND ( CREATE_USERID = @LOGIN_USERID
                                                                                              OR LAST_UPD_USERID = @LOGIN_USERID )
                                                                                UNION ALL
                                                                                SELECT 'IFTA'   AS APP_TYPE,
                                                                                       Count(1) AS T_TRANS
                                                                                FROM   " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN
                                                                                WHERE  LAST_UPD_TS >= @FROM_DATE
                                                                                       AND LAST_UPD_TS < @TO_DATE
                                                                                       AND ( CREATE_USERID = @LOGIN_USERID
                                                                                              OR LAST_UPD_USERID = @LOGIN_USERID )) AS T1
                                                                        GROUP  BY APP_TYPE)";
        /// <summary>
        /// Same shape as the IFTA query. Supplement and tax-return counts are tagged 'FTAX' and
        /// summed into one row.
        /// </summary>
        private static readonly string GET_FUELTAX_TRANS_FOR_THE_WEEK =
            @"(SELECT APP_TYPE,
                                                                                    Sum(T_TRANS) AS T_TRANS
                                                                            FROM   (SELECT 'FTAX'   AS APP_TYPE,
                                                                                            Count(1) AS T_TRANS
                                                                                    FROM   " + FuelTaxSCHEMA_TRANS + @".MCS_FT_SUP
                                                                                    WHERE  LAST_UPD_TS >= @FROM_DATE
                                                                                            AND LAST_UPD_TS < @TO_DATE
                                                                                            AND ( CREATE_USERID = @LOGIN_USERID
                                                                                                    OR LAST_UPD_USERID = @LOGIN_USERID )
                                                                                    UNION ALL
                                                                                    SELECT 'FTAX'   AS APP_TYPE,
                                                                                            Count(1) AS T_TRANS
                                                                                    FROM   " + FuelTaxSCHEMA_TRANS + @".MCS_FT_TAX_RETURN
                                                                                    WHERE  LAST_UPD_TS >= @FROM_DATE
                                                                                            AND LAST_UPD_TS < @TO_DATE
                                                                                            AND ( CREATE_USERID = @LOGIN_USERID
                                                                                                    OR LAST_UPD_USERID = @LOGIN_USERID )) AS T2
                                                                            GROUP  BY APP_TYPE)";
        /// <summary>
        /// Counts permit supplements the user created or last updated in the half-open date window,
        /// tagged 'O/O'.
        /// </summary>
        private static readonly string GET_OO_FOR_THE_WEEK =
            @"(SELECT 'O/O'   AS APP_TYPE,
                                                                       Count(1) AS T_TRANS
                                                                FROM   " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP
                                                                WHERE  LAST_UPD_TS >= @FROM_DATE
                                                                       AND LAST_UPD_TS < @TO_DATE
                                                                       AND ( CREATE_USERID = @LOGIN_USERID
                                                                              OR LAST_UPD_USERID = @LOGIN_USERID ))";

        /// <summary>
        /// The caller fills this with String.Format. The text contains only {0} and {7}, so the
        /// argument list must reach index 7 and any literal braces would need doubling.
        /// TRANSACTION_DESC zero-pads its parts. For example, fleet 7, month 3, year 2024,
        /// supplement 12 gives 'XXX # 007 # 03/2024 # 012'. RESUME_TRANS_PARAM carries the same
        /// fields unpadded, with the year last, so the two strings cannot be parsed the same way.
        /// The installment suffix is decided once, when the class initialises the static field. The
        /// MAX(UID1) filter keeps only the latest business-client row, so each supplement appears
        /// once per name.
        /// </summary>
        private static readonly string SQL_SEARCH_PENDING_TRANS_FOR_WIP = @"(SELECT Case When (A.OLD_CARRIER_TYPE_IND in ('" + CMVFleetTypes.Annual_Trailer_Fleet + "','" + CMVFleetTypes.Foreign_Power_Fleet + "','" + CMVFleetTypes.Full_Fee_Fleet + "','" + CMVFleetTypes.Full_Fee_Power + "','" + CMVFleetTypes.Logo_Fleet_Type + "','" + CMVFleetTypes.Permanent_Trailer_Fleet + "','" + CMVFleetTypes.Rental_Trailer_Fleet + @"') )
			                                                                        Then '" + CMVFleetTypesDesc.INTRASTATE + @"'
			                                                                        Else
			                                                                        '" + CMVFleetTypesDesc.IRP + @"' End AS APP_TYPE, A.OLD_CARRIER_TYPE_IND,
                                                                                    A.ACCOUNT_NBR,
                                                                                    A.SUP_STAT_IND AS STAT_IND,
                                                                                    A.INVOICE_NBR,
                                                                                    (I.INVOICE_AMT_DUE_USD + I.INVOICE_AMT_DUE_CAD) AS INVOICE_AMT,
                                                                                    I.INVOICE_DT AS INVOICE_DATE,       
                                                                                    ISNULL(B.BUS_NAME,'') AS LEGAL_NAME,
                                                                                    (A.SUP_TYPE_IND + ' # ' + RIGHT('000' + CAST(A.FL_NBR AS VARCHAR(3)), 3) + ' # ' + RIGHT('00' + CAST(A.FL_EXP_MM AS varchar(2)), 2) + '/' + CAST(A.FL_EXP_CCYY AS varchar(4)) + ' # ' + RIGHT('000' + CAST(A.SUP_NBR AS VARCHAR(3)), 3)" + (Constants.IsInstallmentPlanAllowed ? "+ (select case when a.QUAT_PAY_F ='Y' then ' # QR:1' else '' end)" : string.Empty) + @") AS TRANSACTION_DESC,
                                                                                    (A.SUP_TYPE_IND + ' # ' + CAST(A.FL_NBR AS varchar(3)) + ' # ' + CAST(A.FL_EXP_MM AS varchar(2)) + ' # ' + CAST(A.SUP_NBR AS varchar(3)) + ' # ' + CAST(A.FL_EXP_CCYY AS varchar(4))) AS RESUME_TRANS_PARAM,  
                                                                                    ((SELECT MAX(TABLE_E) FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME = 'SUPPSTS' AND TABLE_CD = A.SUP_STAT_IND)+'/'+ISNULL((SELECT MAX(TABLE_E) FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME = 'QUEUESTAT' AND TABLE_CD = WP.STATUS_IND),' ')) AS SUP_STATUS, 
                                                                                    cast(A.LAST_UPD_TS as date) as TRANSACTION_DATE                                    
                                                                                    -- INTO #temp 
                                                                                    FROM " + SCHEMA_TRANS + ".MCS_IR_SUP A INNER JOIN " + SCHEMA_TRANS + @".MCS_BUS_CLIENT B ON A.ACCOUNT_NBR = B.CAN
LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_IR_WEB_PROCESS WP ON A.ACCOUNT_NBR=WP.ACCOUNT_NBR AND A.FL_NBR=WP.FL_NBR AND A.FL_EXP_CCYY=WP.FL_EXP_CCYY AND A.FL_EXP_MM=WP.FL_EXP_MM AND A.SUP_NBR=WP.SUP_NBR
LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE I ON a.INVOICE_NBR = I.INVOICE_NBR
                                                                                    WHERE ( A.SUP_STAT_IND NOT IN ('R', 'C', 'D' ))
                                                                                    AND A.SUP_TYPE_IND NOT IN ( 'AFF' )
                                                                                    AND A.LAST_UPD_TS >= @FROM_DATE AND A.LAST_UPD_TS < @TO_DATE
                                                                                    AND B.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT WHERE CAN = B.CAN) 
                                                                                    {0} {7}
                                                                                ) ";

        /// <summary>
        /// Returns active service-provider clients (type 'S'), using the latest row of both client
        /// tables per CAN. The schema name and the table name are split across a line break. SQL
        /// Server accepts whitespace around the dot.
        /// </summary>
        public static readonly string SQL_SEARCH_SERVICE_PROVIDERS = @"
                                SELECT DISTINCT CL.CAN,BCL.BUS_NAME,BCL.DBA_NAME,BCL.CONTACT_NAME,BCL.EMAIL_ADDR,BCL.BUS_PHONE,BCL.CELL_PHONE
                                FROM " + SCHEMA_TRANS + @"
                                .MCS_CLIENT AS CL INNER JOIN " + SCHEMA_TRANS + ".MCS_BUS_CLIENT BCL ON BCL.CAN=CL.CAN AND BCL.UID1=(SELECT MAX(BCL2.UID1) FROM " + SCHEMA_TRANS + @".MCS_BUS_CLIENT BCL2 WHERE BCL.CAN=BCL2.CAN) AND
                                CL.UID1=(SELECT MAX(CL2.UID1) FROM " + SCHEMA_TRANS + @".MCS_CLIENT CL2 WHERE CL.CAN= CL2.CAN) WHERE CL.CLIENT_STATUS='A' AND CL.CLIENT_TYPE= 'S'";
        
        /// <summary>
        /// Revenue by deposit date for one office, excluding deposits with status 'D'. One row per
        /// calendar year, so a window spanning a new year returns two rows that the caller must add
        /// together.
        /// </summary>
        private static readonly string GET_REVENUE_FOR_WEEK = @"SELECT SUM(DP.TOTAL_DEPOSIT_AMT_USD + DP.TOTAL_DEPOSIT_AMT_CAD) AS PAY_AMT, 
														YEAR(D.DEPOSIT_DT) AS PAY_YEAR 
														FROM      " + SCHEMA_TRANS + @".MV_DEPOSIT D, 
														 " + SCHEMA_TRANS + @".MV_DEPOSIT_PAY_TYPE DP
														WHERE    D.DEP_ID = DP.DEP_ID
                                                        AND      D.DEP_STAT_IND != 'D'
														AND      D.DEPOSIT_DT >=@FROM_DATE AND D.DEPOSIT_DT <@TO_DATE
														AND      D.LOC_ID = @OFFICE_ID
														GROUP BY YEAR(D.DEPOSIT_DT) ";

        /// <summary>
        /// Revenue by payment date. EXISTS counts a payment once even if it settles several
        /// invoices; a join would repeat its amount. Like the deposit version, it returns one row
        /// per calendar year.
        /// </summary>
        private static readonly string GET_REVENUE_FOR_WEEK_BY_PAYMENT_DATE= @"SELECT SUM(FIN_PAY_AMT_USD+FIN_PAY_AMT_CAD) AS PAY_AMT, YEAR(FIN_PAY_DT) AS PAY_YEAR FROM " + SCHEMA_TRANS + @".MV_FIN_PAY FP WHERE FIN_PAY_DT >= @FROM_DATE AND FIN_PAY_DT < @TO_DATE
                AND OFFICE_ID=@OFFICE_ID
                AND EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MV_INVOICE_PAY WHERE FINANCIAL_TRANS=FP.FINANCIAL_TRANS AND INV_PAY_STAT='P')
                GROUP BY YEAR(FIN_PAY_DT)";


        /// <summary>
        /// Defines CTE T1 only; it is not a full statement. GET_DAILY_ACTIVITY_LOG2 must be
        /// appended right after it, because that text reads from T1. Supplement types other than
        /// 'AAC' and 'AFL' get a NULL ACT_TYPE. They stay in T1 so they still add to the supplement
        /// total.
        /// </summary>
        private static readonly string GET_DAILY_ACTIVITY_LOG1 = @"WITH T1
                                                                        AS (SELECT 'IRP'    AS APP_TYPE,
                                                                                CASE
                                                                                    WHEN SUP_TYPE_IND = 'AAC' THEN 'NEW ACCOUNT(S) CREATED'
                                                                                    WHEN SUP_TYPE_IND = 'AFL' THEN 'NEW FLEET(S) CREATED'
                                                                                END      AS ACT_TYPE,
                                                                                Count(*) AS TOTAL_COUNT
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP
                                                                            WHERE  CREATE_TS >= @FROM_DATE
                                                                                AND CREATE_TS < @TO_DATE
                                                                                AND ( CREATE_USERID = @LOGIN_USERID
                                                                                        OR LAST_UPD_USERID = @LOGIN_USERID )
                                                                            GROUP  BY SUP_TYPE_IND)
                                                                       ";

        /// <summary>
        /// Same CTE as GET_DAILY_ACTIVITY_LOG1 but tagged 'CRS'. It must be followed by
        /// GET_DAILY_ACTIVITY_LOG2_CRS so the APP_TYPE values match.
        /// </summary>
        private static readonly string GET_DAILY_ACTIVITY_LOG_CRS = @"WITH T1
                                                                        AS (SELECT 'CRS'    AS APP_TYPE,
                                                                                CASE
                                                                                    WHEN SUP_TYPE_IND = 'AAC' THEN 'NEW ACCOUNT(S) CREATED'
                                                                                    WHEN SUP_TYPE_IND = 'AFL' THEN 'NEW FLEET(S) CREATED'
                                                                                END      AS ACT_TYPE,
                                                                                Count(*) AS TOTAL_COUNT
                                                                            FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP
                                                                            WHERE  CREATE_TS >= @FROM_DATE
                                                                                AND CREATE_TS < @TO_DATE
                                                                                AND ( CREATE_USERID = @LOGIN_USERID
                                                                                        OR LAST_UPD_USERID = @LOGIN_USERID )
                                                                            GROUP  BY SUP_TYPE_IND)
                                                                       ";

        /// <summary>
        /// The first branch lists only the 'AAC'/'AFL' rows. The second sums every T1 row,
        /// including NULL-typed ones, so 2 AAC, 1 AFL and 4 other supplements give 'NEW
        /// SUPPLEMENT(S) CREATED' = 7. ISNULL turns an empty T1 into 0. HAVING removes the vehicle
        /// row when there are none. The 'PAID' row filters on PAYMENT_DT, not CREATE_TS.
        /// </summary>
        private static readonly string GET_DAILY_ACTIVITY_LOG2 = @"                                                         
                                                                (SELECT *
                                                                    FROM   T1
                                                                    WHERE  ACT_TYPE IS NOT NULL)
                                                                UNION
                                                                (SELECT 'IRP'   AS APP_TYPE,
                                                                        'NEW SUPPLEMENT(S) CREATED'    AS ACT_TYPE,
                                                                        Isnull(Sum(T1.TOTAL_COUNT), 0) AS TOTAL_COUNT
                                                                    FROM   T1
                                                                    WHERE  T1.TOTAL_COUNT IS NOT NULL)
                                                                UNION
                                                                (SELECT 'IRP'   AS APP_TYPE,
                                                                        'VEHICLE(S) ADDED' AS ACT_TYPE,
                                                                        Count(*)           AS TOTAL_COUNT
                                                                    FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                                                    WHERE  SRVC_TYPE_IND IN ( 'AAC', 'AFL', 'AVE', 'AXT' )
                                                                        AND CREATE_TS >= @FROM_DATE
                                                                        AND CREATE_TS < @TO_DATE
                                                                        AND ( CREATE_USERID = @LOGIN_USERID
                                                                                OR LAST_UPD_USERID = @LOGIN_USERID )
                                                                    HAVING Count(*) > 0)
                                                                UNION
                                                                (SELECT 'IRP'   AS APP_TYPE,
                                                                        'SUPPLEMENT(S) PAID' AS ACT_TYPE,
                                                                        Count(*)             AS TOTAL_COUNT
                                                                    FROM    " + SCHEMA_TRANS + @".MCS_IR_SUP
                                                                    WHERE  SUP_STAT_IND IN ( 'P' )
                                                                        AND PAYMENT_DT >= @FROM_DATE
                                                                        AND PAYMENT_DT < @TO_DATE
                                                                        AND ( CREATE_USERID = @LOGIN_USERID
                                                                                OR LAST_UPD_USERID = @LOGIN_USERID ))
                                                               ";

        /// <summary>
        /// CRS counterpart of GET_DAILY_ACTIVITY_LOG2; it must follow GET_DAILY_ACTIVITY_LOG_CRS.
        /// Its totals follow the same rules: ISNULL gives 0 for an empty T1, and HAVING drops a
        /// zero vehicle count.
        /// </summary>
        private static readonly string GET_DAILY_ACTIVITY_LOG2_CRS = @"                                                         
                                                                (SELECT *
                                                                    FROM   T1
                                                                    WHERE  ACT_TYPE IS NOT NULL)
                                                                UNION
                                                                (SELECT 'CRS'   AS APP_TYPE,
                                                                        'NEW SUPPLEMENT(S) CREATED'    AS ACT_TYPE,
                                                                        Isnull(Sum(T1.TOTAL_COUNT), 0) AS TOTAL_COUNT
                                                                    FROM   T1
                                                                    WHERE  T1.TOTAL_COUNT IS NOT NULL)
                                                                UNION
                                                                (SELECT 'CRS'   AS APP_TYPE,
                                                                        'VEHICLE(S) ADDED' AS ACT_TYPE,
                                                                        Count(*)           AS TOTAL_COUNT
                                                                    FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                                                    WHERE  SRVC_TYPE_IND IN ( 'AAC', 'AFL', 'AVE', 'AXT' )
                                                                        AND CREATE_TS >= @FROM_DATE
                                                                        AND CREATE_TS < @TO_DATE
                                                                        AND ( CREATE_USERID = @LOGIN_USERID
                                                                                OR LAST_UPD_USERID = @LOGIN_USERID )
                                                                    HAVING Count(*) > 0)
                                                                UNION
                                                                (SELECT 'CRS'   AS APP_TYPE,
                                                                        'SUPPLEMENT(S) PAID' AS ACT_TYPE,
                                                                        Count(*)             AS TOTAL_COUNT
                                                                    FROM    " + SCHEMA_TRANS + @".MCS_IR_SUP
                                                                    WHERE  SUP_STAT_IND IN ( 'P' )
                                                                        AND PAYMENT_DT >= @FROM_DATE
                                                                        AND PAYMENT_DT < @TO_DATE
                                                                        AND ( CREATE_USERID = @LOGIN_USERID
                                                                                OR LAST_UPD_USERID = @LOGIN_USERID ))
                                                               ";

        /// <summary>
        /// GETDATE()-1 subtracts one day, so only batches started in the last 24 hours are shown.
        /// Status 'E' rows sort before 'S'. This field is not readonly, so it can be reassigned at
        /// run time.
        /// </summary>
        private static string SQL_BATCHPROCESS=@"select TABLE_Name as APP_TYPE,
                                                 TABLE_E as BATCH_PROCESS_NAME,
                                                 START_TS AS DATE,
                                                 STATUS 
                                                 from " + SCHEMA_TRANS + @".MCS_BATCH_PROCESS m 
                                                 inner join "+ SCHEMA_CD +@".CD_TABLE_OF c 
                                                 on m.BATCH_CD=c.TABLE_CD 
                                                 and c.TABLE_NAME in ('ENTBATCH', 'IRPBATCH','OOBATCH', 'IFTABATCH','FTAXBATCH') 
                                                    where status in('E','S') 
                                                            and  START_TS>= GETDATE()-1 
                                                                ORDER BY CASE 
                                                                    WHEN status = 'E' THEN 1 
                                                                                ELSE 2
                                                                         END,
                                                                         status DESC";

        /// <summary>
        /// Same window and code tables as SQL_BATCHPROCESS, for statuses 'C' and 'P', with 'C'
        /// sorted first. This field is also not readonly.
        /// </summary>
        private static string SQL_PASS_BATCHPROCESS = @"select TABLE_Name as APP_TYPE,
                                                        TABLE_E as BATCH_PROCESS_NAME,
                                                        START_TS as DATE,
                                                        STATUS 
                                                        from " + SCHEMA_TRANS + @".MCS_BATCH_PROCESS m
                                                        inner join " + SCHEMA_CD+@".CD_TABLE_OF c 
                                                        on m.BATCH_CD=c.TABLE_CD
                                                        and c.TABLE_NAME in ('ENTBATCH', 'IRPBATCH','OOBATCH', 'IFTABATCH','FTAXBATCH') 
                                                            where status in('C','P')
                                                                    and  START_TS>= GETDATE()-1 
                                                                        ORDER BY CASE WHEN status = 'C' THEN 1 
                                                                            ELSE 2
                                                                        END,
                                                                        status DESC";

        /// <summary>
        /// Has no account filter of its own and ends inside a WHERE clause. Callers append further
        /// "AND ..." conditions. The trailing space keeps the appended text from running into the
        /// last token. The vehicle count matches on fleet number and expiry; the weight-group count
        /// matches on fleet number only.
        /// </summary>
        private static readonly string GET_IRP_SUMMARY_INFO =
            @"SELECT F.ACCOUNT_NBR,
                                                                       (SELECT TABLE_E
                                                                                     FROM " + SCHEMA_CD + @".CD_TABLE_OF
                                                                                     WHERE  TABLE_NAME = 'IACCSTS'
                                                                                            AND TABLE_CD = CL.AC_STAT_IND) AS ACC_STATUS_DESC,
                                                                       F.FL_NBR,
                                                                       F.FL_EXP_CCYY,
                                                                       F.FL_EXP_MM,
                                                                       F.FL_CARRIER_TYPE_IND,
                                                                       F.OLD_ACCOUNT_NBR,
                                                                       F.FL_DBA_NAME,
                                                                       (SELECT TABLE_E FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME='FLTSTS' AND TABLE_CD = FL_STATUS_IND) AS FL_STATUS_IND,
                                                                       (SELECT Count(1)
                                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_WGT_GROUP
                                                                        WHERE  ACCOUNT_NBR = F.ACCOUNT_NBR
                                                                               AND FL_NBR = F.FL_NBR) AS WGT_COUNT,
                                                                               (SELECT Count(1)
                                                                        FROM   " + SCHEMA_TRANS + @".MCS_IR_FL_VEH
                                                                        WHERE  ACCOUNT_NBR = F.ACCOUNT_NBR
                                                                               AND FL_NBR = F.FL_NBR
                                                                               AND FL_EXP_CCYY = F.FL_EXP_CCYY
                                                                               AND FL_EXP_MM = F.FL_EXP_MM
                                                                               AND VEH_STATUS_IND='A') AS TOTAL_VEHICLE_COUNT
                                                                FROM   " + SCHEMA_TRANS + @".MCS_IR_FL F, " + SCHEMA_TRANS + @".MCS_IR_CLIENT CL
                                                                WHERE  CL.ACCOUNT_NBR = F.ACCOUNT_NBR ";

        /// <summary>
        /// Keeps only the latest AC_SEQ_NBR row per account, and active fleets expiring this
        /// calendar year or later. DISTINCT removes repeats that differ in no selected column. The
        /// trailing space lets callers append more conditions.
        /// </summary>
        private static readonly string GET_IFTA_SUMMARY_INFO =
            @"SELECT DISTINCT FL.*,
                                                                                    (SELECT TABLE_E
                                                                                     FROM " + SCHEMA_CD +
                                                                                            @".CD_TABLE_OF
                                                                                     WHERE  TABLE_NAME = 'ACCSTS'
                                                                                            AND TABLE_CD = CL.AC_STAT_IND)   AS ACC_STATUS_DESC,
                                                                                    (SELECT TABLE_E
                                                                                     FROM " + SCHEMA_CD +
                                                                                            @".CD_TABLE_OF
                                                                                     WHERE  TABLE_NAME = 'IFFLTSTS'
                                                                                            AND TABLE_CD = FL.FL_STATUS_IND) AS FL_STATUS_DESC,
                                                                                    CL.OLD_ACCOUNT_NBR
                                                                    FROM " + IftaSCHEMA_TRANS + @".MCS_IF_FL FL,
                                                                            " + IftaSCHEMA_TRANS + @".MCS_IF_CLIENT CL
                                                                    WHERE  FL.CAN = CL.CAN
                                                                           AND CL.AC_SEQ_NBR IN (SELECT Max(AC_SEQ_NBR)
                                                                                                 FROM " + IftaSCHEMA_TRANS + @".MCS_IF_CLIENT
                                                                                                 WHERE  CAN = CL.CAN)
                                                                           AND FL.FL_STATUS_IND = 'A'
                                                                           AND Fl.FL_EXP_CCYY >= Year(Getdate()) ";
        /// <summary>
        /// A location with no expiry date counts as current. CONVERT(DATE, ...) drops the time, so
        /// a location expiring today is still included. The trailing space lets callers append more
        /// conditions.
        /// </summary>
        private static readonly string GET_FUEL_TAX_SUMMARY_INFO =
    @"SELECT FT.*,
                                                                           (SELECT TABLE_E
                                                                            FROM  " + SCHEMA_CD +
                                                                                @".CD_TABLE_OF
                                                                            WHERE  TABLE_NAME = 'ACCSTS'
                                                                                   AND TABLE_CD = CL.AC_STAT_IND) AS ACC_STATUS_DESC,
                                                                           (SELECT TABLE_E
                                                                            FROM  " + SCHEMA_CD +
                                                                                @".CD_TABLE_OF
                                                                            WHERE  TABLE_NAME = 'IFFLTSTS'
                                                                                   AND TABLE_CD = LOC_STATUS_IND) AS LOC_STATUS_DESC
                                                                    FROM " + FuelTaxSCHEMA_TRANS +
                                                                                @".MCS_FT_LOCATION FT,
                                                                            " + FuelTaxSCHEMA_TRANS +
                                                                                @".MCS_FT_CLIENT CL
                                                                    WHERE  FT.CAN = CL.CAN
                                                                           AND CL.AC_SEQ_NBR IN (SELECT Max(AC_SEQ_NBR)
                                                                                                 FROM " + FuelTaxSCHEMA_TRANS +
                                                                                                @".MCS_FT_CLIENT
                                                                                                 WHERE  CAN = CL.CAN)
                                                                           AND FT.LOC_STATUS_IND = 'A'
                                                                           AND ( FT.LOC_EXP_DT IS NULL
                                                                                  OR FT.LOC_EXP_DT >= CONVERT(DATE, Getdate()) ) ";

        /// <summary>
        /// Both the business-client and the permit-client rows are reduced to their latest version.
        /// This gives at most one row per account.
        /// </summary>
        private static readonly string GET_PERMIT_SUMMARY_INFO =
            @"SELECT PMT_CLI.ACCOUNT_NBR,
                                                                           BUS_CLI.DBA_NAME,
                                                                           (SELECT TABLE_E FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME='OACCSTS' AND TABLE_CD =  PMT_CLI.AC_STAT_IND) AS ACC_STATUS_DESC
                                                                    FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_CLIENT PMT_CLI,
                                                                            " + SCHEMA_TRANS + @".MCS_BUS_CLIENT BUS_CLI
                                                                    WHERE  BUS_CLI.CAN = PMT_CLI.ACCOUNT_NBR
                                                                           AND BUS_CLI.UID1 = (SELECT Max(UID1)
                                                                                               FROM  " + SCHEMA_TRANS + @".MCS_BUS_CLIENT
                                                                                               WHERE  CAN = BUS_CLI.CAN)
                                                                           AND PMT_CLI.ACCOUNT_UID = (SELECT Max(ACCOUNT_UID)
                                                                                                      FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_CLIENT
                                                                                                      WHERE  ACCOUNT_NBR = PMT_CLI.ACCOUNT_NBR)";

        /// <summary>
        /// Quarter-status rows for the account whose status is one of the four delinquency codes.
        /// Each row is joined to the fleet of the same return year.
        /// </summary>
        private static readonly string GET_IFTA_DELINQUENT_INFO = @"SELECT A.* FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_STATUS A INNER JOIN " + IftaSCHEMA_TRANS + @".MCS_IF_FL B ON (A.CAN=B.CAN AND A.FL_NBR=B.FL_NBR AND A.RETURN_YEAR=B.FL_EXP_CCYY)
                                                                WHERE A.CAN = @ACCOUNT_NBR
                                                                AND A.QTR_STATUS IN ('NFWL','NFRP','NPRP','NPFL') 
                                                                ";

        /// <summary>
        /// Same status codes as the IFTA query. It has no fleet join, and results come newest first
        /// within each location.
        /// </summary>
        private static readonly string GET_FTAX_DELINQUENT_INFO = @"SELECT * FROM " + FuelTaxSCHEMA_TRANS + @".MCS_FT_TAX_RETURN_STATUS 
                                                                WHERE CAN = @ACCOUNT_NBR
                                                                AND QTR_STATUS IN ('NFWL','NFRP','NPRP','NPFL') 
                                                                ORDER BY LOC_NBR DESC, RETURN_YEAR DESC, RETURN_QTR DESC, FUEL_TYPE DESC";

        /// <summary>
        /// Excludes audit returns, which have their own query. Unlike the total-due query, it has
        /// no RETURN_STATUS filter, so settled returns appear as well. RESUME_TRANS_PARAM is built
        /// from the return's type, fleet, year, quarter and fuel type, separated by ' # '.
        /// </summary>
        private static readonly string GET_IFTA_OUTSTANDING_BALANCE_INFO = @"SELECT TR.*, INV.INVOICE_AMT_DUE_USD,
                (TR.RETURN_TYPE_IND + ' # ' + CAST(TR.FL_NBR AS varchar(3)) + ' # ' + CAST(TR.RETURN_YEAR AS varchar(4)) + ' # ' + CAST(TR.RETURN_QTR AS varchar(1))+ ' # '+ TR.FUEL_TYPE) AS RESUME_TRANS_PARAM,
                'TAX' as APP_TYPE
                FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN TR, " + SCHEMA_TRANS + @".MCS_INVOICE INV, " + IftaSCHEMA_TRANS + @".MCS_IF_FL B
                                                                                WHERE TR.CAN = @ACCOUNT_NBR  
                                                                                AND TR.CAN = B.CAN
                                                                                AND TR.FL_NBR = B.FL_NBR
                                                                                AND TR.RETURN_YEAR = B.FL_EXP_CCYY
                                                                                AND TR.RETURN_TYPE_IND NOT IN ('AUDT') 
                                                                                AND TR.INVOICE_NBR = INV.INVOICE_NBR";

        /// <summary>
        /// Only returns in 'PART' or 'CALC' status are included. The highest amendment of each
        /// period is listed first.
        /// </summary>
        private static readonly string GET_FTAX_OUTSTANDING_BALANCE_INFO = @"SELECT TR.*, INV.INVOICE_AMT_DUE_USD FROM " + FuelTaxSCHEMA_TRANS + @".MCS_FT_TAX_RETURN TR, " + SCHEMA_TRANS + @".MCS_INVOICE INV 
                                                                                WHERE TR.CAN = @ACCOUNT_NBR 
                                                                                AND TR.RETURN_STATUS IN ('PART','CALC') 
                                                                                AND TR.INVOICE_NBR = INV.INVOICE_NBR 
                                                                                ORDER BY TR.LOC_NBR DESC, TR.RETURN_YEAR DESC, TR.RETURN_QTR DESC, TR.FUEL_TYPE DESC, TR.AMENDMENT_NBR DESC";

        /// <summary>
        /// Audit returns are matched to the fleet through TO_RETURN_YEAR, not the return year.
        /// </summary>
        private static readonly string GET_IFTA_OUTSTANDING_BALANCE_INFO_AUDIT = @"SELECT TR.*,
                                                                            INV.INVOICE_AMT_DUE_USD
                                                                     FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_AUDIT TR," + IftaSCHEMA_TRANS + @".MCS_IF_FL B, 
                                                                            " + SCHEMA_TRANS + @".MCS_INVOICE INV
                                                                     WHERE TR.CAN = @ACCOUNT_NBR  AND TR.CAN = B.CAN
       AND TR.FL_NBR = B.FL_NBR
       AND TR.To_RETURN_YEAR = B.FL_EXP_CCYY
                                                                            AND TR.AUDIT_STATUS IN ( 'PART','CALC' )
                                                                            AND TR.INVOICE_NBR = INV.INVOICE_NBR";

        /// <summary>
        /// The fee sub-select must return a single row per 'REI' fee type. If it returns more, SQL
        /// Server raises an error.
        /// </summary>
        private static readonly string GET_IFTA_SUPPLEMENT_FEE_DETAIL = @"SELECT (SELECT SRVC_FEE_AMT
                                                                        FROM " + SCHEMA_CD + @".CD_SRVC_FEE_TYPE
                                                                        WHERE  SRVC_FEE_TYPE = 'REI') AS SRVC_FEE_AMT,
                                                                       S.*
                                                                FROM   " + IftaSCHEMA_TRANS + @".MCS_IF_SUP S," + IftaSCHEMA_TRANS + @".MCS_IF_FL B
                                                                WHERE  S.CAN = @ACCOUNT_NBR AND S.CAN = B.CAN
       AND S.FL_NBR = B.FL_NBR
       AND S.FL_EXP_CCYY = B.FL_EXP_CCYY
                                                                       AND S.SUP_TYPE_IND = 'REI'
                                                                       AND S.SUP_STAT_IND = '" +
                                                                                       SupplementStatusCode.CLOSED + @"'";

        /// <summary>
        /// One row per listed queue status that has at least one entry. Statuses with a zero count
        /// are absent, not returned as 0.
        /// </summary>
        private static readonly string GET_PERMIT_QUEUE_INFO = @"SELECT (SELECT TABLE_E FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME='OOAPPSTS' AND TABLE_CD = STATUS) AS PERMIT_STATUS,COUNT(STATUS) AS COUNT FROM " + OOSCHEMA_TRANS + @".MCS_WORK_QUEUE 
                                                                                        WHERE STATUS IN('A','D','S','R','F')
                                                                                        GROUP BY STATUS";
        /// <summary>
        /// Compares, per issue day and permit code, all finished permits (X) with those counted as
        /// auto-issued (Y). Only the latest supplement of each permit is counted. CONVERT to style
        /// 101 and back truncates the timestamp to midnight, so all permits issued on one day group
        /// together. X and Y are inner-joined on day and code, so a day/code with no Y row does not
        /// appear at all. It does not show up as zero. COUNT returns int, so the percentage uses
        /// integer division before ROUND: 3 auto-issued of 7 gives 300/7 = 42, not 42.86. Results
        /// are sorted by date, newest first, then by total ascending (column 4).
        /// </summary>
        private static readonly string GET_PERMIT_STATUS_INFO =
            @"SELECT  CONVERT(date, X.DT) AS DT,
                                                                                  MONTH(X.DT) AS MM,                                                                    
																								  X.PERMIT_CD  PERMIT_TYPE,
                                                                                  X.TOTAL,
                                                                                  ISNULL(Y.TOTAL,0) AUTO_ISSUE,
                                                                                  ROUND(( (ISNULL(Y.TOTAL,0) * 100 )/X.TOTAL),2) AS AUTO_ISSUED_PER
                                                                        FROM
                                                                          (SELECT
																										        CONVERT(DATETIME, CONVERT(VARCHAR(10), PERMIT_ISSUE_TS, 101))AS DT ,
                                                                            B.PERMIT_CD,
                                                                            COUNT(1) AS TOTAL
                                                                          FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP B
                                                                              INNER JOIN " + OOSCHEMA_TRANS + @".MCS_PERMIT_WEB_PROCESS D 
                                                                              ON D.ACCOUNT_NBR = B.ACCOUNT_NBR
                                                                              AND D.PERMIT_CD = B.PERMIT_CD
                                                                              AND D.PERMIT_CCYY = B.PERMIT_CCYY
                                                                              AND D.PERMIT_MM = B.PERMIT_MM
                                                                              AND D.SEQ_NBR = B.SEQ_NBR
                                                                              AND D.SUP_NBR = B.SUP_NBR
                                                                          WHERE B.SUP_STAT_IND = 'C'
                                                                            AND B.SUP_NBR = (select max(S.SUP_NBR)
                                                                                              from " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP S 
                                                                                                    WHERE  S.ACCOUNT_NBR = B.ACCOUNT_NBR
                                                                                                       AND S.PERMIT_CD = B.PERMIT_CD
                                                                                                       AND S.PERMIT_CCYY = B.PERMIT_CCYY
                                                                                                       AND S.PERMIT_MM = B.PERMIT_MM
                                                                                                       AND S.SEQ_NBR = B.SEQ_NBR)
                                                                          AND B.SUP_TYPE_IND!='CPT'
                                                                          AND NOT EXISTS
                                                                            (SELECT 1
                                                                            FROM " + OOSCHEMA_TRANS + @".MCS_WORK_QUEUE_REASONS QR
                                                                             WHERE QR.QUEUE_ID   = B.QUEUE_ID
                                                                              AND QR.REASON_UID   = 1
                                                                              AND( QR.REASON_VALUE = 'Y' AND EXISTS(
                                                                             SELECT 1 FROM " + SCHEMA_CD + @".MV_USER U
                                                                             WHERE U.USER_ID = QR.CREATE_USERID
                                                                             AND U.USER_TYPE ='I')
                                                                            ))
                                                                          AND B.LAST_UPD_USERID NOT LIKE '%CONVERT%'
                                                                          AND ISNULL(B.SUPPORT_USERID,'-') <> PERMIT_NBR
                                                                          GROUP BY  
                                                                            CONVERT(DATETIME, CONVERT(VARCHAR(10), B.PERMIT_ISSUE_TS, 101)),
                                                                            B.PERMIT_CD
                                                                          )AS X,

                                                                          (SELECT 
																																								   CONVERT(DATETIME, CONVERT(VARCHAR(10), A.PERMIT_ISSUE_TS, 101)) AS DT,
                                                                            A.PERMIT_CD,
                                                                            COUNT(1) AS TOTAL
                                                                          FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP A
                                                                              INNER JOIN " + OOSCHEMA_TRANS + @".MCS_PERMIT_WEB_PROCESS B 
                                                                              ON A.ACCOUNT_NBR = B.ACCOUNT_NBR
                                                                              AND A.PERMIT_CD = B.PERMIT_CD
                                                                              AND A.PERMIT_CCYY = B.PERMIT_CCYY
                                                                              AND A.PERMIT_MM = B.PERMIT_MM
                                                                              AND A.SEQ_NBR = B.SEQ_NBR
                                                                              AND A.SUP_NBR = B.SUP_NBR
                                                                            WHERE A.SUP_STAT_IND IN ( 'P', 'C' )
                                                                              AND A.LAST_UPD_USERID NOT LIKE '%CONVERT%'
                                                                              AND A.SUP_NBR  = (select max(S.SUP_NBR)
                                                                                                from " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP S 
                                                                                                     WHERE  S.ACCOUNT_NBR = A.ACCOUNT_NBR
                                                                                                        AND S.PERMIT_CD = A.PERMIT_CD
                                                                                                        AND S.PERMIT_CCYY = A.PERMIT_CCYY
                                                                                                        AND S.PERMIT_MM = A.PERMIT_MM
                                                                                                        AND S.SEQ_NBR = A.SEQ_NBR)
                                                                           AND A.SUP_TYPE_IND!='CPT'
                                                                           AND NOT EXISTS
                                                                            (SELECT 1
                                                                             FROM " + OOSCHEMA_TRANS + @".MCS_WORK_QUEUE_REASONS QR
                                                                             WHERE QR.QUEUE_ID   = A.QUEUE_ID
                                                                              AND QR.REASON_UID   = 1
                                                                              AND( QR.REASON_VALUE = 'Y' OR EXISTS(
                                                                             SELECT 1 FROM " + SCHEMA_CD + @".MV_USER U
                                                                             WHERE U.USER_ID = QR.CREATE_USERID
                                                                             AND U.USER_TYPE ='I')
                                                                            ))
                                                                          GROUP BY   
                                                                             CONVERT(DATETIME, CONVERT(VARCHAR(10), A.PERMIT_ISSUE_TS, 101)),
                                                                            A.PERMIT_CD
                                                                          )AS Y
                                                                        WHERE X.DT      = Y.DT 
                                                                        AND X.PERMIT_CD = Y.PERMIT_CD 
                                                                         AND  X.DT >= @PERMIT_DATE
                                                                        ORDER BY 1 DESC,
                                                                          4";

        /// <summary>
        /// Applications with status 'I' for the account, with the fee to pay. The inner join drops
        /// supplements that have no queue row.
        /// </summary>
        private static readonly string GET_PERMIT_APP_PAYABLE_INFO = @"SELECT S.APPLICATION_NBR AS APPLICATION_NO,
                                                                       (SELECT PERMIT_NAME FROM " + OOSCHEMA_CD + @".CD_PERMIT_TYPE WHERE 
                                                                        PERMIT_CD = S.PERMIT_CD AND PERMIT_SEQ_NBR=S.PERMIT_SEQ_NBR) AS PERMIT_TYPE,
                                                                       Q.CREATE_TS     AS SUBMITTED_ON,
                                                                       S.PERMIT_EFF_DT AS EFFECTIVE_DATE,
                                                                       S.INDVIDUAL_FEE AS TOTAL_FEES
                                                                FROM    " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP S,
                                                                        " + OOSCHEMA_TRANS + @".MCS_WORK_QUEUE Q
                                                                WHERE  S.QUEUE_ID = Q.QUEUE_ID
                                                                       AND S.SUP_STAT_IND = 'I'
                                                                       AND S.ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// The LEFT JOIN keeps open applications with no queue row; their SUBMITTED_ON and STATUS
        /// are NULL.
        /// </summary>
        private static readonly string GET_PERMIT_APPLICATION_INFO = @"SELECT S.APPLICATION_NBR AS APPLICATION_NO,
                                                                       (SELECT PERMIT_NAME FROM " + OOSCHEMA_CD + @".CD_PERMIT_TYPE WHERE PERMIT_CD = S.PERMIT_CD AND PERMIT_SEQ_NBR=S.PERMIT_SEQ_NBR)    AS PERMIT_TYPE,
                                                                       Q.CREATE_TS     AS SUBMITTED_ON,
                                                                       S.PERMIT_EFF_DT AS EFFECTIVE_DATE,
                                                                       (SELECT TABLE_E FROM " + SCHEMA_CD + @".CD_TABLE_OF WHERE TABLE_NAME='OOAPPSTS' AND TABLE_CD=Q.STATUS) AS STATUS
                                                                FROM   " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP S LEFT JOIN
                                                                       " + OOSCHEMA_TRANS + @".MCS_WORK_QUEUE Q
                                                                   ON  S.QUEUE_ID = Q.QUEUE_ID WHERE
                                                                       S.SUP_STAT_IND = 'O' 
                                                                       AND S.ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// Keeps fleets expiring in the current month or later. In June 2024, 06/2024 and 01/2025
        /// pass; 05/2024 does not.
        /// </summary>
        private static readonly string GET_IRP_INVOICED_SUPP_SUMMARY_INFO = @"select s.FL_NBR,s.FL_EXP_MM,s.FL_EXP_CCYY,s.SUP_NBR,s.SUP_TYPE_IND, s.SUP_STAT_IND, e.INVOICE_AMT_DUE_USD, e.INVOICE_DT 
                                                                        from  " + SCHEMA_TRANS + @".MCS_IR_SUP s,  " + SCHEMA_TRANS + @".MCS_INVOICE e , " + SCHEMA_TRANS + @".MCS_IR_FL F where s.ACCOUNT_NBR=F.ACCOUNT_NBR and s.FL_NBR=F.FL_NBR and s.FL_EXP_CCYY=F.FL_EXP_CCYY and s.FL_EXP_MM=F.FL_EXP_MM and s.ACCOUNT_NBR=@ACCOUNT_NBR and s.SUP_STAT_IND in ('I','P') and
                                                                        s.ACCOUNT_NBR = e.CAN and s.INVOICE_NBR=e.INVOICE_NBR
                                                                        AND ((s.fl_exp_ccyy = year(getdate()) and s.fl_exp_mm >= month(getdate())) or (s.fl_exp_ccyy > year(getdate())))
                                                                        
                                                                       ";

        /// <summary>
        /// The comma-joined cor table cannot be named in the ON clauses, so its link is made in
        /// WHERE. Each available escrow row for the session gives one more output row.
        /// </summary>
        private static readonly string GET_AUDIT_OUTSTNDG_SUMMARY_INFO = @"select sp.FL_NBR, sp.FL_EXP_CCYY,sp.FL_EXP_MM, inv.INVOICE_AMT_DUE_USD, cor.MLG_FROM_DT, cor.MLG_TO_DT, CR.CR_AMT_CUR, sp.CREATE_TS,SP.SUP_STAT_IND from
                                                        " + SCHEMA_TRANS + @".MCS_IR_CORRECTION cor," + SCHEMA_TRANS + @".MCS_IR_SUP sp
                                                    LEFT outer join  " + SCHEMA_TRANS + @".MCS_INVOICE inv on 
                                                        sp.ACCOUNT_NBR = inv.CAN and
                                                        sp.INVOICE_NBR = inv.INVOICE_NBR
                                                    LEFT outer join " + SCHEMA_TRANS + @".MV_CUST_CR_ESCROW CR on 
                                                        CR.CAN = sp.ACCOUNT_NBR and 
                                                        CR.PRE_PAY_SESSION_NBR = sp.SESSION_NBR and 
                                                        CR.ESCROW_STAT_IND='AVL'
                                                    WHERE
                                                        sp.UID1 = cor.COR_UID and
                                                        sp.SUP_STAT_IND in ('O','I') and
                                                        sp.SUP_TYPE_IND = 'AUD' and
                                                        sp.ACCOUNT_NBR = @CAN";

        static string GET_TOTAL_OUTSTANDING_DUE_FOR_IFTA = @" SELECT Sum(amount) AS Total_Due
                FROM   (SELECT INV.INVOICE_AMT_DUE_USD AS amount
                        FROM   " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN TR,
                               " + SCHEMA_TRANS + @".MCS_INVOICE INV, " + IftaSCHEMA_TRANS + @".MCS_IF_FL B
                        WHERE  TR.CAN = @CAN
                               AND TR.CAN = B.CAN
                               AND TR.FL_NBR = B.FL_NBR
                               AND TR.RETURN_YEAR = B.FL_EXP_CCYY
                               AND  (@SRVC_PRVDR_ID = 0  or B.SRVC_PRVDR_ID =  @SRVC_PRVDR_ID)
                               AND TR.RETURN_STATUS IN ( 'PART', 'CALC' )
                               AND TR.RETURN_TYPE_IND NOT IN ( 'AUDT' )
                               AND TR.INVOICE_NBR = INV.INVOICE_NBR
                        UNION All
                        SELECT INV.INVOICE_AMT_DUE_USD AS amount
                        FROM   " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN_AUDIT TR,
                               " + SCHEMA_TRANS + @".MCS_INVOICE INV, " + IftaSCHEMA_TRANS + @".MCS_IF_FL B
                        WHERE  TR.CAN = @CAN
                               AND TR.CAN = B.CAN
                               AND TR.FL_NBR = B.FL_NBR
                               AND TR.TO_RETURN_YEAR = B.FL_EXP_CCYY
                               AND  (@SRVC_PRVDR_ID = 0  or B.SRVC_PRVDR_ID =  @SRVC_PRVDR_ID)
                               AND TR.AUDIT_STATUS IN ( 'PART', 'CALC' )
                               AND TR.INVOICE_NBR = INV.INVOICE_NBR ) AS x 
                ";

        /// <summary>
        /// There is no fleet or provider filter here. It also gives NULL when nothing is due.
        /// </summary>
        static string GET_TOTAL_OUTSTANDING_DUE_FOR_FTAX = @" SELECT Sum(amount) AS Total_Due
                FROM   (SELECT INV.INVOICE_AMT_DUE_USD AS amount
                        FROM   " + FuelTaxSCHEMA_TRANS + @".MCS_FT_TAX_RETURN TR,
                               " + SCHEMA_TRANS + @".MCS_INVOICE INV
                        WHERE  TR.CAN = @CAN
                               AND TR.RETURN_STATUS IN ( 'PART', 'CALC' )
                               AND TR.INVOICE_NBR = INV.INVOICE_NBR
                        ) AS x 
                ";

        private static readonly string GET_PEMIT_INSURANCE_DETS = @"SELECT PMT_CLI.ACCOUNT_NBR,PMT_CLI.AC_STAT_IND
                                                                   FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_CLIENT PMT_CLI
                                                                   WHERE  PMT_CLI.ACCOUNT_NBR =  @ACCOUNT_NBR
                                                                          AND PMT_CLI.ACCOUNT_UID = (SELECT Max(ACCOUNT_UID)
                                                                                             FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_CLIENT
                                                                                             WHERE  ACCOUNT_NBR =  @ACCOUNT_NBR) ";

        /// <summary>
        /// Takes the latest row of each vehicle first, then keeps it only if active. A vehicle
        /// whose latest row is inactive is not listed.
        /// </summary>
        private static readonly string GET_PEMIT_VEH_DETS = @"SELECT *
                                                            FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_VEH V1
                                                            WHERE  V1.ACCOUNT_NBR = @ACCOUNT_NBR
                                                                    AND V1.UID1 = (SELECT Max(V2.UID1)
                                                                                FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_VEH V2
                                                                                WHERE  V2.ACCOUNT_NBR = V1.ACCOUNT_NBR
                                                                                        AND V2.VEH_ID = V1.VEH_ID)
                                                                    AND (V1.VEH_STATUS_IND = 'A')";

        /// <summary>
        /// Keeps the latest supplement per permit. END_DATE is compared with the current date and
        /// time, so a permit ending today at midnight is already excluded.
        /// </summary>
        private static readonly string GET_ACTIVE_PEMIT_DETS = @"SELECT *
                                                                    FROM   (SELECT SUP.PERMIT_NBR,
                                                                        (SELECT  PERMIT_NAME FROM " + OOSCHEMA_CD + @".CD_PERMIT_TYPE WHERE  PERMIT_CD=SUP.PERMIT_CD AND PERMIT_SEQ_NBR=SUP.PERMIT_SEQ_NBR) AS Permit_Name,
                                                                        SUP.PERMIT_ISSUE_TS,
                                                                        SUP.PERMIT_EFF_DT AS EFFECTIVE_DATE,
                                                                        SUP.PERMIT_EXP_DT AS END_DATE
                                                                FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP SUP
                                                                WHERE  SUP.ACCOUNT_NBR = @ACCOUNT_NBR
                                                                       AND SUP.SUP_STAT_IND = 'C'
                                                                       AND SUP.PERMIT_STATUS IN ('I')
                                                                       AND SUP.SUP_TYPE_IND NOT IN( 'HPT', 'CPT' )
                                                                       AND SUP.SUP_NBR = (SELECT Max(B.SUP_NBR)
                                                                                      FROM " + OOSCHEMA_TRANS + @".MCS_PERMIT_ODOW_SUP B
                                                                                      WHERE  SUP.ACCOUNT_NBR = B.ACCOUNT_NBR
                                                                                             AND SUP.PERMIT_CD = B.PERMIT_CD
                                                                                             AND SUP.PERMIT_CCYY = B.PERMIT_CCYY
                                                                                             AND SUP.PERMIT_MM = B.PERMIT_MM
                                                                                             AND SUP.SEQ_NBR = B.SEQ_NBR)) A
                                                                    WHERE  A.END_DATE >= Getdate()";

        /// <summary>
        /// Used as an existence check: any row means the account has an IFTA fleet under that
        /// provider.
        /// </summary>
        private static string FETCH_CAN_LIST_FOR_SRVC_PRVDR = "SELECT CAN " +
                                                                " FROM  " + IftaSCHEMA_TRANS + ".MCS_IF_FL WHERE SRVC_PRVDR_ID =  @SRVC_PRVDR_ID AND CAN=@CAN ";
        /// <summary>
        /// The same existence check against IRP fleets.
        /// </summary>
        private static string FETCH_CAN_LIST_FOR_SRVC_PRVDR_IRP = "SELECT ACCOUNT_NBR " +
                                                                        " FROM  " + SCHEMA_TRANS + ".MCS_IR_FL WHERE SRVC_PRVDR_ID =  @SRVC_PRVDR_ID AND ACCOUNT_NBR=@ACCOUNT_NBR ";
         /// <summary>
         /// Takes the provider's latest link to the account and requires it to have no expiry date.
         /// </summary>
         private static string FETCH_CAN_LIST_FOR_SRVC_PRVDR_PERMIT = @"SELECT *
FROM   " + OOSCHEMA_TRANS + @".MCS_PERMIT_SRVC_PROVIDER A
WHERE  UID = (SELECT Max(UID)
              FROM    " + OOSCHEMA_TRANS + @".MCS_PERMIT_SRVC_PROVIDER
              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                     AND SRVC_PRVDR_ID = A.SRVC_PRVDR_ID)
       AND A.SPROVIDER_EXP_DT IS NULL 
       AND SRVC_PRVDR_ID = @SRVC_PRVDR_ID";

        /// <summary>
        /// The four-table join repeats a payment once per invoice and per method, so
        /// COUNT(DISTINCT) is needed. The date casts compare whole days.
        /// </summary>
        static string GET_TOTAL_PAY_TYPE_COUNT = @" SELECT   fpm.PAY_TYPE,count(distinct fpay.FINANCIAL_TRANS) as CNT 
													FROM " + SCHEMA_TRANS + @".mv_fin_pay fpay, 
                                                                         " + SCHEMA_TRANS + @".MV_FIN_Pay_method fpm,
                                                                         " + SCHEMA_TRANS + @".MCS_INVOICE inv,  
                                                                         " + SCHEMA_TRANS + @".MV_INVOICE_PAY ipay 
													WHERE  fpay.FINANCIAL_TRANS= fpm.FINANCIAL_TRANS
													    and inv.INVOICE_STATUS='P' 
													    AND ipay.FINANCIAL_TRANS=fpay.FINANCIAL_TRANS 
													    AND ipay.FINANCIAL_TRANS = fpm.FINANCIAL_TRANS 
													    AND ipay.INV_ID= inv.INVOICE_NBR  
                                                                        AND inv.OFFICE_ID = @OFFICE_ID 
                                                                        AND CAST(fpay.fin_pay_dt AS DATE) = CAST(@FIN_PAY_DT AS DATE)
													GROUP BY fpm.PAY_TYPE; ";

        static string GET_TOTAL_OPEN_AND_INVOICE_TRANSACTIONS = @"SELECT TOP 20 *FROM(SELECT T1.LAST_UPD_USERID,
               T1.SUP_STAT_IND,
               COUNT(*) AS TOTAL_COUNT
        FROM   ((SELECT LAST_UPD_USERID,
                        SUP_STAT_IND
                 FROM " + SCHEMA_TRANS + @".MCS_IR_SUP
                 WHERE  SUP_STAT_IND IN ( 'O', 'I' )
                        AND OFFICE_ID = @OFFICE_ID
                        AND SUP_TYPE_IND NOT IN( 'AFF' )
                        AND(LAST_UPD_TS > @LAST_UPD_TS
                              AND LAST_UPD_TS <= CURRENT_TIMESTAMP ))
                -- UNION ALL
                -- (SELECT LAST_UPD_USERID,
                --         SUP_STAT_IND
                --  FROM " + IftaSCHEMA_TRANS + @".MCS_IF_SUP
                --  WHERE  SUP_STAT_IND IN ( 'O', 'I' )
                --         AND OFFICE_ID = @OFFICE_ID
                --         AND(LAST_UPD_TS > @LAST_UPD_TS
                --               AND LAST_UPD_TS <= CURRENT_TIMESTAMP ))
                -- UNION ALL
                -- (SELECT LAST_UPD_USERID,
                --         CASE
                --           WHEN RETURN_STATUS = 'WEBP' THEN 'I'
                --           WHEN RETURN_STATUS = 'OPEN' THEN 'O'
                --         END AS SUP_STAT_IND
                --  FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN
                --  WHERE  RETURN_STATUS IN ( 'WEBP', 'OPEN' )
                --         AND OFFICE_ID = @OFFICE_ID
                --         AND(LAST_UPD_TS > @LAST_UPD_TS
                --               AND LAST_UPD_TS <= CURRENT_TIMESTAMP ))
        ) AS T1
        GROUP BY T1.LAST_UPD_USERID,
                  T1.SUP_STAT_IND) AS T2
       PIVOT(SUM(T2.TOTAL_COUNT)
             FOR T2.SUP_STAT_IND IN ([O],
                                     [I]) ) AS PIV;";

        /// <summary>
        /// Per-user count and total of paid payments for one day at a cash-drawer location. TOP 20
        /// has no ORDER BY, so which users are returned is not fixed.
        /// </summary>
        static string GET_PAYMENT_DETAILS_PERUSER = @"SELECT TOP 20 
                          A.LAST_UPD_USERID , 
                          COUNT(*)         AS TOTAL_COUNT, 
                          SUM(FIN_PAY_AMT_USD + FIN_PAY_AMT_CAD) AS TOTAL_AMOUNT 
                          FROM    
                          " + SCHEMA_TRANS + @".MV_FIN_PAY A, 
                                   " + SCHEMA_TRANS + @".MV_CASH_DR B 
                          WHERE     CAST(FIN_PAY_DT as DATE) =  CAST(@FIN_PAY_DT as DATE)
                          AND      A.CASH_DR_ID = B.CASH_DR_ID 
                          AND      EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MV_INVOICE_PAY C WHERE A.FINANCIAL_TRANS = C.FINANCIAL_TRANS 
                          AND      C.INV_PAY_STAT = 'P') 
                          AND      B.LOC_ID = @LOC_ID
                          GROUP BY CAST(FIN_PAY_DT as DATE), 
                                   A.LAST_UPD_USERID;";

        /// <summary>
        /// Active fleets whose supplement 0 is closed ('C'), ordered by expiry year and fleet
        /// number.
        /// </summary>
        static string SQL_GET_FLEET_NON_FILER_FIRST = @"SELECT can, 
                       fl_nbr, 
                       fl_exp_ccyy, 
                       fl_eff_dt, 
                       fl_status_ind, 
                       fl_status_eff_dt, 
                       fl_contact_name, 
                       fl_phone, 
                       fl_phone_ext, 
                       fl_cell_nbr, 
                       fl_fax, 
                       internet_addr, 
                       e_filer_f, 
                       ifta_veh_count, 
                       license_type, 
                       fl_dba_name, 
                       fl_dba_short_name, 
                       registrant_name, 
                       reg_short_name, 
                       srvc_prvdr_id, 
                       pwr_of_attorney_f, 
                       poa_eff_dt, 
                       poa_exp_dt, 
                       mcs_comment, 
                       liability_date, 
                       tin, 
                       usdot_nbr, 
                       last_upd_ts, 
                       last_upd_userid 
                FROM   " + IftaSCHEMA_TRANS + @".mcs_if_fl f 
                WHERE  f.can = @CAN 
                       AND fl_status_ind IN ( 'A' ) 
                       AND can IN (SELECT s.can 
                                   FROM   " + IftaSCHEMA_TRANS + @".mcs_if_sup s 
                                   WHERE  s.can = f.can 
                                          AND s.fl_nbr = f.fl_nbr 
                                          AND s.sup_nbr = 0 
                                          AND s.sup_stat_ind = 'C') 
                ORDER  BY fl_exp_ccyy, 
                          fl_nbr";


        /// <summary>
        /// Every tax return for one fleet and year.
        /// </summary>
        static string SQL_GET_IF_TAXRET_FOR_SUMMARY = @" SELECT * FROM " + IftaSCHEMA_TRANS + @".MCS_IF_TAX_RETURN
                WHERE CAN = @CAN
                    AND FL_NBR = @FL_NBR
                    AND RETURN_YEAR = @RETURN_YEAR";

        /// <summary>
        /// Fuel types for one fleet and expiry year.
        /// </summary>
        static string GET_IF_ALL_FUEL_TYPES_SQL = @" SELECT * FROM " + IftaSCHEMA_TRANS + @".MCS_IF_FUEL_TYPES 
                 WHERE 
                 CAN = @CAN AND 
                 FL_NBR = @FL_NBR AND 
                 FL_EXP_CCYY = @FL_EXP_CCYY";

        /// <summary>
        /// Open audits updated in the date window, using the latest assignment of each audit.
        /// </summary>
        static string SQL_GET_AT_AUD_SCHEDULE_ASSIGNED = @"Select S.AUD_ID, S.ACCOUNT_NBR, D.TAX_PAYER_NAME, S.CNTY_CD, S.AUD_SEL_DT, A.LAST_UPD_TS, d.CASE_NBR, 
                     S.AUD_STAT_IND, A.AUD_USER_ID, T.APPLICATION, I.TOTAL_MLG_Q, A.OPERATION_TYPE,S.FRML_HEARING_REQ_F,S.INFRML_HEARING_REQ_F,
                     A.SUPV_USER_ID, A.LAST_UPD_USERID, A.QCR_USERID, A.ADMIN_USERID, A.QCR_SUPV_USERID, A.HEARING_OFFICER, A.GENERAL_COUNSELOR
              from 
                    " + SCHEMA_TRANS + @".AT_AUD_SCHEDULE S, 
                    " + SCHEMA_TRANS + @".AT_AUD_ASSIGN A, 
                    " + SCHEMA_TRANS + @".AT_AUD_DET D,
                    " + SCHEMA_TRANS + @".MCS_AUDIT_SAMPLING T,
					" + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS I
              where S.AUD_ID = A.AUD_ID
                    AND A.AUD_ID = D.AUD_ID
                    AND A.AUD_SEQ_NBR = (Select Max(AUD_SEQ_NBR) from " + SCHEMA_TRANS + @".AT_AUD_ASSIGN
                    where AUD_ID = A.AUD_ID)
                    AND S.SAMPLE_ID = T.SAMPLE_ID
                    AND S.ACCOUNT_NBR = I.ACCOUNT_NBR
					AND S.SAMPLE_ID=I.SAMPLE_ID
                    AND S.AUD_STAT_IND NOT IN('COMP')
                    AND S.LAST_UPD_TS >= @FROM_DATE AND S.LAST_UPD_TS < @TO_DATE";

        /// <summary>
        /// No status or date filter; callers are expected to append conditions.
        /// </summary>
        static string SQL_GET_AT_AUD_SCHEDULE_ASSIGN = @"Select S.AUD_ID, S.ACCOUNT_NBR, D.TAX_PAYER_NAME, S.CNTY_CD, S.AUD_SEL_DT,S.FL_NBR,S.FL_EXP_MM,S.FL_EXP_CCYY, A.LAST_UPD_TS, d.CASE_NBR, 
                     S.AUD_STAT_IND, A.AUD_USER_ID, T.APPLICATION, I.TOTAL_MLG_Q, A.OPERATION_TYPE,S.FRML_HEARING_REQ_F,S.INFRML_HEARING_REQ_F,S.NOPA_DT,
S.NOAR_DT,S.NOAA_DT,S.RECONS_AS_F,S.RECONS_AA_F,S.PNLTY_WAIVE_F,S.HEARING_F
              from 
                    " + SCHEMA_TRANS + @".AT_AUD_SCHEDULE S, 
                    " + SCHEMA_TRANS + @".AT_AUD_ASSIGN A, 
                    " + SCHEMA_TRANS + @".AT_AUD_DET D,
                    " + SCHEMA_TRANS + @".MCS_AUDIT_SAMPLING T,
					" + SCHEMA_TRANS + @".MCS_AUDIT_SELECTION_IRP_DTLS I
                   
              where S.AUD_ID = A.AUD_ID
                    AND A.AUD_ID = D.AUD_ID                    
                    AND A.AUD_SEQ_NBR = (Select Max(AUD_SEQ_NBR) from " + SCHEMA_TRANS + @".AT_AUD_ASSIGN
                    where AUD_ID = A.AUD_ID)
                    AND S.SAMPLE_ID = T.SAMPLE_ID
                    AND S.ACCOUNT_NBR = I.ACCOUNT_NBR
					AND S.SAMPLE_ID=I.SAMPLE_ID";

        /// <summary>
        /// Returns a row only if that question type exists for the audit.
        /// </summary>
        static string SQL_GET_AT_AUD_QUEST = @"Select QUE_TYPE from " + SCHEMA_TRANS + @".AT_AUD_QUEST
            where AUD_ID = @AUD_ID
              and QUE_TYPE = @QUE_TYPE";

        /// <summary>
        /// Returns a row only if that module's document exists for the audit.
        /// </summary>
        static string SQL_GET_AT_WEB_DOC = @"Select MODULE_NAME from " + SCHEMA_TRANS + @".AT_WEB_DOC
            where AUD_ID = @AUD_ID
              and MODULE_NAME = @MODULE_NAME";
        
        /// <summary>
        /// The latest supplement per licence and year that also has a matching supplement row.
        /// There is no account filter; callers append one.
        /// </summary>
        private static readonly string GET_LICENSE_SUMMARY_INFO = @"SELECT L1.*
                                                                    FROM " + LicSCHEMA_TRANS + @".MCS_LIC_LICENSE L1,
                                                                         " + LicSCHEMA_TRANS + @".MCS_LIC_SUP S
                                                                    WHERE L1.SUP_NBR =
                                                                    (
                                                                        SELECT MAX(SUP_NBR)
                                                                        FROM " + LicSCHEMA_TRANS + @".MCS_LIC_LICENSE L2
                                                                        WHERE L2.LIC_ID = L1.LIC_ID
                                                                              AND L2.LIC_EXP_CCYY = L1.LIC_EXP_CCYY
                                                                    )
                                                                    AND L1.CAN = S.CAN
                                                                    AND L1.LIC_ID = S.LIC_ID
                                                                    AND L1.LIC_EXP_CCYY = S.LIC_EXP_CCYY
                                                                    AND L1.SUP_NBR = S.SUP_NBR";

        /// <summary>
        /// Invoiced ('I') licence supplements for the account, with the invoice amount and date.
        /// </summary>
        private static readonly string GET_LIC_INVOICED_SUPP_SUMMARY_INFO = @"select s.lic_id,s.Lic_EXP_CCYY,s.SUP_NBR,s.SUP_TYPE_IND, s.SUP_STAT_IND,s.lic_TYPE, e.INVOICE_AMT_DUE_USD, e.INVOICE_DT 
                                                                        from  " + LicSCHEMA_TRANS + @".MCS_LIC_SUP s, " + SCHEMA_TRANS + @".MCS_INVOICE e  where s.CAN=e.CAN  and s.CAN=@CAN and s.SUP_STAT_IND in ('I') and
                                                                       s.INVOICE_NBR=e.INVOICE_NBR ";
    }
}
